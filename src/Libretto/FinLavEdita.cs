/*
 * Lets the user edit a survey's point list and its parcel borders on three tabs, and shows both as
 * cadastral text. On load, rows from DatiLavoro and column titles from InMode.inf fill two
 * DataTables, each shown in its own DataGrid. Each grid is edited through its own TextBox laid
 * over the current cell: the box's TextChanged writes the value back into the grid, and a timer
 * hides the box once it no longer sits on its cell. Both grids share the row and column markers in
 * SettaggiGlobali, and a tab change resets them to -1. Border records are also kept as
 * pipe-separated strings in TmpContorni, one per border row. Saving rebuilds DatiLavoro's point
 * list from the grid, copies the border strings back if they changed, and writes the work file.
 */
namespace welveVan.Libretto
{
    using static welveVan.Finestre;
    using Pregeo;
    using welveVan.Libretto.Celerimetrico;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;


    /// <summary>
    /// The form has no control box, so it is closed only through its own picture buttons or the
    /// menu handlers.
    /// </summary>
    public class FinLavEdita : System.Windows.Forms.Form
    {


        /// <summary>
        /// Point grid, bound to a DataView of dtLibretto. Salva_Editazione and ElaboraDatiPerPregeo
        /// read its cells by the column positions 0–11 fixed in PGCLavEdita_Load.
        /// </summary>
        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.DataGrid DG_Contorni;
        /// <summary>
        /// Editor box for dataGrid1. dataGrid1_CurrentCellChanged moves it over the current cell,
        /// and timer1_Tick hides it once the cell bounds no longer match its position.
        /// CellaContorni plays the same part for DG_Contorni.
        /// </summary>
        private System.Windows.Forms.TextBox Cella;
        private System.Windows.Forms.TextBox CellaContorni;
        /// <summary>
        /// Twelve columns: type, name, east, north, height, three values whose titles come from
        /// InMode.inf, note, HS, HP, and §tmp§, which holds each point's DatiInputBackup text.
        /// </summary>
        private System.Data.DataTable dtLibretto;
        /// <summary>
        /// Four columns: parcel, vertex count, description and area. Row i always describes the
        /// record TmpContorni[i].
        /// </summary>
        private System.Data.DataTable dtContorni;
        /// <summary>
        /// Enabled by the first cell change in either grid and disabled by PB_Chiudi. It ticks at
        /// the Timer default interval of 100 ms, since none is set.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TabPage TP_Libretto;
        private System.Windows.Forms.TabPage TP_Pregeo;
        private System.Windows.Forms.TabPage TP_Contorni;
        private System.Windows.Forms.TabControl TC_Menu;
        protected internal System.Windows.Forms.TextBox TB_Pregeo;
        public short ModOperativa = 0;
        public string Est = "";
        public string Nord = "";
        public string Quota = "";
        public string Nome = "";
        /// <summary>
        /// Working list of border records as pipe-separated strings, kept index for index with
        /// dtContorni rows by the add and delete handlers. ElaboraDatiPerPregeo formats it, and
        /// Salva_Editazione copies it back.
        /// </summary>
        private System.Collections.ArrayList TmpContorni = new System.Collections.ArrayList();
        /// <summary>
        /// Set by any edit, insert or delete on the point tab. PB_Chiudi offers to save only when
        /// it is true.
        /// </summary>
        private bool Modificato = false;
        /// <summary>
        /// Set by any border edit, insert or delete. Salva_Editazione replaces
        /// DatiLavoro.ContorniLibretto with TmpContorni only when it is true.
        /// </summary>
        private bool ModificatoContorno = false;
        /// <summary>
        /// One-shot flag. It is set just before the add methods move the current cell in code, so
        /// the next CurrentCellChanged in either grid clears it and returns without opening the
        /// editor box.
        /// </summary>
        private bool DisabilitaSpostamentoCella = false;
        /// <summary>
        /// Text built by ElaboraDatiPerPregeo and shown in TB_Pregeo when the second tab is chosen.
        /// </summary>
        private string StringaPregeoElaborata = "";
        private TextBox TextBoxDaModificare = new TextBox();
        /// <summary>
        /// Graphics made by the constructor and released in Dispose. Inside event handlers their
        /// own e parameter hides this field; DisegnaSfondo has no such parameter and draws through
        /// it.
        /// </summary>
        private Graphics e;
        private ComboBox ComboBoxDaModificare = new ComboBox();
        private IContainer components;
        private PictureBox PB_NuovaRiga, PB_Appendi, PB_EliminaRiga, PB_Elimina, PB_Chiudi, PB_Salva;



        public FinLavEdita()
        {
            InitializeComponent();
            e = this.CreateGraphics();
        }



        // CLEAN UP RESOURCES
        protected override void Dispose(bool disposing)
        {
            // Releases the Graphics created in the constructor, and the timer, before the base form
            // disposes its controls.
            e.Dispose();
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }


        // CLEAN UP RESOURCES

        // FORM DESIGNER VISUAL STUFF
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FinLavEdita));
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.Cella = new System.Windows.Forms.TextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.TC_Menu = new System.Windows.Forms.TabControl();
            this.TP_Libretto = new System.Windows.Forms.TabPage();
            this.TP_Pregeo = new System.Windows.Forms.TabPage();
            this.TP_Contorni = new System.Windows.Forms.TabPage();
            this.TB_Pregeo = new System.Windows.Forms.TextBox();
            this.CellaContorni = new System.Windows.Forms.TextBox();
            this.DG_Contorni = new System.Windows.Forms.DataGrid();
            this.PB_Salva = new System.Windows.Forms.PictureBox();
            this.PB_Chiudi = new System.Windows.Forms.PictureBox();
            this.PB_Elimina = new System.Windows.Forms.PictureBox();
            this.PB_EliminaRiga = new System.Windows.Forms.PictureBox();
            this.PB_NuovaRiga = new System.Windows.Forms.PictureBox();
            this.PB_Appendi = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            this.TC_Menu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG_Contorni)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Salva)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Chiudi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Elimina)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_EliminaRiga)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_NuovaRiga)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Appendi)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackColor = System.Drawing.Color.White;
            this.dataGrid1.DataMember = "";
            this.dataGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGrid1.ForeColor = System.Drawing.Color.Black;
            this.dataGrid1.GridLineColor = System.Drawing.Color.LightGray;
            this.dataGrid1.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dataGrid1.HeaderForeColor = System.Drawing.Color.Black;
            this.dataGrid1.Location = new System.Drawing.Point(7, 32);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(969, 427);
            this.dataGrid1.TabIndex = 5;
            this.dataGrid1.CurrentCellChanged += new System.EventHandler(this.dataGrid1_CurrentCellChanged);
            // 
            // Cella
            // 
            this.Cella.BackColor = System.Drawing.Color.White;
            this.Cella.Font = new System.Drawing.Font("Verdana", 14.25F);
            this.Cella.ForeColor = System.Drawing.Color.Black;
            this.Cella.Location = new System.Drawing.Point(886, 63);
            this.Cella.Name = "Cella";
            this.Cella.Size = new System.Drawing.Size(90, 31);
            this.Cella.TabIndex = 4;
            this.Cella.Text = "test";
            this.Cella.Visible = false;
            this.Cella.TextChanged += new System.EventHandler(this.Cella_TextChanged);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // TC_Menu
            // 
            this.TC_Menu.Controls.Add(this.TP_Libretto);
            this.TC_Menu.Controls.Add(this.TP_Pregeo);
            this.TC_Menu.Controls.Add(this.TP_Contorni);
            this.TC_Menu.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TC_Menu.Location = new System.Drawing.Point(7, 2);
            this.TC_Menu.Name = "TC_Menu";
            this.TC_Menu.SelectedIndex = 0;
            this.TC_Menu.Size = new System.Drawing.Size(340, 29);
            this.TC_Menu.TabIndex = 0;
            this.TC_Menu.SelectedIndexChanged += new System.EventHandler(this.TC_Menu_SelectedIndexChanged);
            // 
            // TP_Libretto
            // 
            this.TP_Libretto.Location = new System.Drawing.Point(4, 32);
            this.TP_Libretto.Name = "TP_Libretto";
            this.TP_Libretto.Size = new System.Drawing.Size(332, 0);
            this.TP_Libretto.TabIndex = 0;
            this.TP_Libretto.Text = "Project";
            // 
            // TP_Pregeo
            // 
            this.TP_Pregeo.Location = new System.Drawing.Point(4, 32);
            this.TP_Pregeo.Name = "TP_Pregeo";
            this.TP_Pregeo.Size = new System.Drawing.Size(332, 0);
            this.TP_Pregeo.TabIndex = 1;
            this.TP_Pregeo.Text = "Cadastral format";
            // 
            // TP_Contorni
            // 
            this.TP_Contorni.Location = new System.Drawing.Point(4, 32);
            this.TP_Contorni.Name = "TP_Contorni";
            this.TP_Contorni.Size = new System.Drawing.Size(332, 0);
            this.TP_Contorni.TabIndex = 2;
            this.TP_Contorni.Text = "Borders";
            // 
            // TB_Pregeo
            // 
            this.TB_Pregeo.AcceptsReturn = true;
            this.TB_Pregeo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.TB_Pregeo.Font = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_Pregeo.ForeColor = System.Drawing.Color.White;
            this.TB_Pregeo.Location = new System.Drawing.Point(7, 33);
            this.TB_Pregeo.MaxLength = 70000;
            this.TB_Pregeo.Multiline = true;
            this.TB_Pregeo.Name = "TB_Pregeo";
            this.TB_Pregeo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.TB_Pregeo.Size = new System.Drawing.Size(969, 427);
            this.TB_Pregeo.TabIndex = 6;
            this.TB_Pregeo.Text = "DAT file";
            this.TB_Pregeo.Visible = false;
            this.TB_Pregeo.WordWrap = false;
            // 
            // CellaContorni
            // 
            this.CellaContorni.BackColor = System.Drawing.Color.White;
            this.CellaContorni.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CellaContorni.ForeColor = System.Drawing.Color.Black;
            this.CellaContorni.Location = new System.Drawing.Point(886, 63);
            this.CellaContorni.Name = "CellaContorni";
            this.CellaContorni.Size = new System.Drawing.Size(90, 31);
            this.CellaContorni.TabIndex = 0;
            this.CellaContorni.Text = "test";
            this.CellaContorni.Visible = false;
            this.CellaContorni.TextChanged += new System.EventHandler(this.CellaContorni_TextChanged);
            // 
            // DG_Contorni
            // 
            this.DG_Contorni.BackColor = System.Drawing.Color.White;
            this.DG_Contorni.CaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DG_Contorni.DataMember = "";
            this.DG_Contorni.ForeColor = System.Drawing.Color.Black;
            this.DG_Contorni.GridLineColor = System.Drawing.Color.LightGray;
            this.DG_Contorni.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.DG_Contorni.HeaderForeColor = System.Drawing.Color.Black;
            this.DG_Contorni.Location = new System.Drawing.Point(7, 33);
            this.DG_Contorni.Name = "DG_Contorni";
            this.DG_Contorni.Size = new System.Drawing.Size(969, 427);
            this.DG_Contorni.TabIndex = 7;
            this.DG_Contorni.Visible = false;
            this.DG_Contorni.CurrentCellChanged += new System.EventHandler(this.DG_Contorni_CurrentCellChanged);
            // 
            // PB_Salva
            // 
            this.PB_Salva.Image = ((System.Drawing.Image)(resources.GetObject("PB_Salva.Image")));
            this.PB_Salva.Location = new System.Drawing.Point(833, 465);
            this.PB_Salva.Name = "PB_Salva";
            this.PB_Salva.Size = new System.Drawing.Size(65, 65);
            this.PB_Salva.TabIndex = 14;
            this.PB_Salva.TabStop = false;
            this.PB_Salva.Click += new System.EventHandler(this.PB_Salva_Click);
            // 
            // PB_Chiudi
            // 
            this.PB_Chiudi.Image = ((System.Drawing.Image)(resources.GetObject("PB_Chiudi.Image")));
            this.PB_Chiudi.Location = new System.Drawing.Point(903, 465);
            this.PB_Chiudi.Name = "PB_Chiudi";
            this.PB_Chiudi.Size = new System.Drawing.Size(65, 65);
            this.PB_Chiudi.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PB_Chiudi.TabIndex = 13;
            this.PB_Chiudi.TabStop = false;
            this.PB_Chiudi.Click += new System.EventHandler(this.PB_Chiudi_Click);
            // 
            // PB_Elimina
            // 
            this.PB_Elimina.Image = ((System.Drawing.Image)(resources.GetObject("PB_Elimina.Image")));
            this.PB_Elimina.Location = new System.Drawing.Point(152, 465);
            this.PB_Elimina.Name = "PB_Elimina";
            this.PB_Elimina.Size = new System.Drawing.Size(65, 65);
            this.PB_Elimina.TabIndex = 11;
            this.PB_Elimina.TabStop = false;
            this.PB_Elimina.Click += new System.EventHandler(this.PB_Elimina_Click);
            // 
            // PB_EliminaRiga
            // 
            this.PB_EliminaRiga.Image = ((System.Drawing.Image)(resources.GetObject("PB_EliminaRiga.Image")));
            this.PB_EliminaRiga.Location = new System.Drawing.Point(82, 466);
            this.PB_EliminaRiga.Name = "PB_EliminaRiga";
            this.PB_EliminaRiga.Size = new System.Drawing.Size(65, 65);
            this.PB_EliminaRiga.TabIndex = 10;
            this.PB_EliminaRiga.TabStop = false;
            this.PB_EliminaRiga.Click += new System.EventHandler(this.PB_EliminaRiga_Click);
            // 
            // PB_NuovaRiga
            // 
            this.PB_NuovaRiga.Image = ((System.Drawing.Image)(resources.GetObject("PB_NuovaRiga.Image")));
            this.PB_NuovaRiga.Location = new System.Drawing.Point(12, 465);
            this.PB_NuovaRiga.Name = "PB_NuovaRiga";
            this.PB_NuovaRiga.Size = new System.Drawing.Size(65, 65);
            this.PB_NuovaRiga.TabIndex = 8;
            this.PB_NuovaRiga.TabStop = false;
            this.PB_NuovaRiga.Click += new System.EventHandler(this.PB_NuovaRiga_Click);
            // 
            // PB_Appendi
            // 
            this.PB_Appendi.Image = ((System.Drawing.Image)(resources.GetObject("PB_Appendi.Image")));
            this.PB_Appendi.Location = new System.Drawing.Point(222, 465);
            this.PB_Appendi.Name = "PB_Appendi";
            this.PB_Appendi.Size = new System.Drawing.Size(65, 65);
            this.PB_Appendi.TabIndex = 9;
            this.PB_Appendi.TabStop = false;
            this.PB_Appendi.Click += new System.EventHandler(this.PB_Appendi_Click);
            // 
            // FinLavEdita
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(980, 541);
            this.ControlBox = false;
            this.Controls.Add(this.PB_Salva);
            this.Controls.Add(this.PB_Chiudi);
            this.Controls.Add(this.PB_Elimina);
            this.Controls.Add(this.PB_EliminaRiga);
            this.Controls.Add(this.PB_NuovaRiga);
            this.Controls.Add(this.PB_Appendi);
            this.Controls.Add(this.TC_Menu);
            this.Controls.Add(this.CellaContorni);
            this.Controls.Add(this.Cella);
            this.Controls.Add(this.dataGrid1);
            this.Controls.Add(this.TB_Pregeo);
            this.Controls.Add(this.DG_Contorni);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FinLavEdita";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.PGCLavEdita_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            this.TC_Menu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DG_Contorni)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Salva)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Chiudi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Elimina)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_EliminaRiga)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_NuovaRiga)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Appendi)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        // FORM DESIGNER VISUAL STUFF


        private void PGCLavEdita_Load(object sender, EventArgs e)
        {
            // Both markers start at -1, so the first cell change in either grid records its
            // position there.
            SettaggiGlobali.LastColumnNumber = -1;
            SettaggiGlobali.LastRowNumber = -1;

            // Label texts go through Trd.Trad, with the alternatives separated by £.
            TP_Libretto.Text = Trd.Trad("Libretto£Project");
            TP_Pregeo.Text = Trd.Trad("Pregeo£Cadastral format");
            TP_Contorni.Text = Trd.Trad("Contorni£Borders");

            // The first line of InMode.inf is skipped. Each later line whose token 1, split on |,
            // equals the input mode supplies the titles of the three mode-dependent columns from
            // tokens 2–4, split on commas. A later matching line overrides an earlier one.
            System.IO.StreamReader Leggi = new System.IO.StreamReader(SettaggiGlobali.DirProgramma + "InMode.inf");
            string reg = "";
            Leggi.ReadLine();
            string TitEle13 = "";
            string TitEle14 = "";
            string TitEle15 = "";
            // The mode is fixed to 5 here before the file is scanned, so only lines keyed 5 match.
            SettaggiGlobali.ModalitaInput = 5;
            while ((reg = Leggi.ReadLine()) != null)
            {
                if (Stringhe.TokenF(reg, "|", 1) == SettaggiGlobali.ModalitaInput.ToString())
                {
                    TitEle13 = Stringhe.TokenF(reg, ",", 2).Trim();
                    TitEle14 = Stringhe.TokenF(reg, ",", 3).Trim();
                    TitEle15 = Stringhe.TokenF(reg, ",", 4).Trim();
                }
            }
            Leggi.Close();
            // TmpContorni is a separate list of strings, so border edits reach
            // DatiLavoro.ContorniLibretto only through Salva_Editazione.
            TmpContorni.Clear();
            for (int i = 0; i < DatiLavoro.ContorniLibretto.Count; i++)
                TmpContorni.Add(Convert.ToString(DatiLavoro.ContorniLibretto[i]));

            dtLibretto = new System.Data.DataTable();
            dtLibretto.Columns.Add(new System.Data.DataColumn(Trd.Trad("Tipo£Type"), typeof(string)));
            dtLibretto.Columns.Add(new System.Data.DataColumn(Trd.Trad("Nome£Name"), typeof(string)));
            dtLibretto.Columns.Add(new System.Data.DataColumn(Trd.Trad("Est£East"), typeof(double)));
            dtLibretto.Columns.Add(new System.Data.DataColumn(Trd.Trad("Nord£North"), typeof(double)));
            dtLibretto.Columns.Add(new System.Data.DataColumn(Trd.Trad("Quota£Height"), typeof(double)));
            dtLibretto.Columns.Add(new System.Data.DataColumn(TitEle13, typeof(double)));
            dtLibretto.Columns.Add(new System.Data.DataColumn(TitEle14, typeof(double)));
            dtLibretto.Columns.Add(new System.Data.DataColumn(TitEle15, typeof(double)));
            dtLibretto.Columns.Add(new System.Data.DataColumn(Trd.Trad("Nota£Note"), typeof(string)));
            dtLibretto.Columns.Add(new System.Data.DataColumn(Trd.Trad("HS£HS"), typeof(double)));
            dtLibretto.Columns.Add(new System.Data.DataColumn(Trd.Trad("HP£HP"), typeof(double)));
            // §tmp§ carries DatiInputBackup through the editor unchanged; its column style gets
            // width 0.
            dtLibretto.Columns.Add(new System.Data.DataColumn("§tmp§", typeof(string)));



            // One row per stored point, for indices 0 to NumPtRil-1.
            for (int i = 0; i < DatiLavoro.NumPtRil; i++)
            {
                DataRow dr = dtLibretto.NewRow();
                dr[0] = DatiLavoro.Libretto[i].Tipo;
                dr[1] = DatiLavoro.Libretto[i].Nome;
                // Values are rounded by formatting and parsing back in the current culture. For
                // example, 12.345678 becomes "12.3457" and then 12.3457; columns 5–7 keep six
                // decimals, HS and HP three.
                dr[2] = Convert.ToDouble(string.Format("{0:F4}", DatiLavoro.Libretto[i].EST_LOC));
                dr[3] = Convert.ToDouble(string.Format("{0:F4}", DatiLavoro.Libretto[i].NORD_LOC));
                dr[4] = Convert.ToDouble(string.Format("{0:F4}", DatiLavoro.Libretto[i].QUOTA_ASS));
                dr[5] = Convert.ToDouble(string.Format("{0:F6}", DatiLavoro.Libretto[i].Dato1));
                dr[6] = Convert.ToDouble(string.Format("{0:F6}", DatiLavoro.Libretto[i].Dato2));
                dr[7] = Convert.ToDouble(string.Format("{0:F6}", DatiLavoro.Libretto[i].Dato3));
                // Null notes and backups become empty strings, so later (string) casts of these
                // cells find text.
                dr[8] = (DatiLavoro.Libretto[i].Nota == null) ? "" : DatiLavoro.Libretto[i].Nota;
                dr[9] = Convert.ToDouble(string.Format("{0:F3}", DatiLavoro.Libretto[i].HStazione));
                dr[10] = Convert.ToDouble(string.Format("{0:F3}", DatiLavoro.Libretto[i].HPrisma));
                dr[11] = (DatiLavoro.Libretto[i].DatiInputBackup == null) ? "" : DatiLavoro.Libretto[i].DatiInputBackup;


                dtLibretto.Rows.Add(dr);
            }

            // Both grids are bound through a DataView, and rows are read and written through the
            // grid indexer by row position.
            dataGrid1.DataSource = new DataView(dtLibretto);

            DataGridTableStyle TableStyleLib = new DataGridTableStyle();
            TableStyleLib.MappingName = Trd.Trad("Libretto£Project");

            DataGridColumnStyle colStyle1 = new DGTBColOrig();
            colStyle1.MappingName = Trd.Trad("Tipo£Type");
            colStyle1.HeaderText = Trd.Trad("Tipo£Type");
            colStyle1.Width = 30;
            TableStyleLib.GridColumnStyles.Add(colStyle1);

            DataGridColumnStyle colStyle2 = new DGTBColOrig();
            colStyle2.MappingName = Trd.Trad("Nome£Name");
            colStyle2.HeaderText = Trd.Trad("Nome£Name");
            colStyle2.Width = 50;
            TableStyleLib.GridColumnStyles.Add(colStyle2);

            DataGridColumnStyle colStyle3 = new DGTBColOrig();
            colStyle3.MappingName = Trd.Trad("Est£East");
            colStyle3.HeaderText = Trd.Trad("Est£East");
            colStyle3.Width = 70;
            TableStyleLib.GridColumnStyles.Add(colStyle3);

            DataGridColumnStyle colStyle4 = new DGTBColOrig();
            colStyle4.MappingName = Trd.Trad("Nord£North");
            colStyle4.HeaderText = Trd.Trad("Nord£North");
            colStyle4.Width = 70;
            TableStyleLib.GridColumnStyles.Add(colStyle4);

            DataGridColumnStyle colStyle5 = new DGTBColOrig();
            colStyle5.MappingName = Trd.Trad("Quota£Height");
            colStyle5.HeaderText = Trd.Trad("Quota£Height");
            colStyle5.Width = 70;
            TableStyleLib.GridColumnStyles.Add(colStyle5);

            DataGridColumnStyle colStyle6 = new DGTBColOrig();
            colStyle6.MappingName = TitEle13;
            colStyle6.HeaderText = TitEle13;
            colStyle6.Width = 70;
            TableStyleLib.GridColumnStyles.Add(colStyle6);

            DataGridColumnStyle colStyle7 = new DGTBColOrig();
            colStyle7.MappingName = TitEle14;
            colStyle7.HeaderText = TitEle14;
            colStyle7.Width = 70;
            TableStyleLib.GridColumnStyles.Add(colStyle7);

            // The widths below are set by column name on this default table style, which sits at
            // index 0.
            dataGrid1.TableStyles.Add(new DataGridTableStyle());

            // Widths scale from a reference width of 240 in integer arithmetic, multiplying before
            // dividing. With SchermoLarghezza 800, the type column gets 10*800/240 = 33 (8000/240
            // truncated), and the name column 100.
            dataGrid1.TableStyles[0].GridColumnStyles[Trd.Trad("Tipo£Type")].Width = 10 * DatiApplicazione.SchermoLarghezza / 240;
            dataGrid1.TableStyles[0].GridColumnStyles[Trd.Trad("Nome£Name")].Width = 30 * DatiApplicazione.SchermoLarghezza / 240;
            dataGrid1.TableStyles[0].GridColumnStyles[Trd.Trad("Est£East")].Width = 20 * DatiApplicazione.SchermoLarghezza / 240;
            dataGrid1.TableStyles[0].GridColumnStyles[Trd.Trad("Nord£North")].Width = 20 * DatiApplicazione.SchermoLarghezza / 240;
            dataGrid1.TableStyles[0].GridColumnStyles[Trd.Trad("Quota£Height")].Width = 20 * DatiApplicazione.SchermoLarghezza / 240;
            dataGrid1.TableStyles[0].GridColumnStyles[Trd.Trad("Nota£Note")].Width = 40 * DatiApplicazione.SchermoLarghezza / 240;
            dataGrid1.TableStyles[0].GridColumnStyles[TitEle13].Width = 20 * DatiApplicazione.SchermoLarghezza / 240;
            dataGrid1.TableStyles[0].GridColumnStyles[TitEle14].Width = 20 * DatiApplicazione.SchermoLarghezza / 240;
            dataGrid1.TableStyles[0].GridColumnStyles[TitEle15].Width = 20 * DatiApplicazione.SchermoLarghezza / 240;
            dataGrid1.TableStyles[0].GridColumnStyles[Trd.Trad("HS£HS")].Width = 10 * DatiApplicazione.SchermoLarghezza / 240;
            dataGrid1.TableStyles[0].GridColumnStyles[Trd.Trad("HP£HP")].Width = 10 * DatiApplicazione.SchermoLarghezza / 240;

            DataGridColumnStyle colStyle8 = new DGTBColOrig();
            colStyle8.MappingName = TitEle15;
            colStyle8.HeaderText = TitEle15;
            colStyle8.Width = 70 * DatiApplicazione.SchermoLarghezza / 240;
            TableStyleLib.GridColumnStyles.Add(colStyle8);

            DataGridColumnStyle colStyle9 = new DGTBColOrig();
            colStyle9.MappingName = "§tmp§";
            colStyle9.HeaderText = "§tmp§";
            // Zero width keeps the backup column out of sight in this style.
            colStyle9.Width = 0;
            TableStyleLib.GridColumnStyles.Add(colStyle9);

            dataGrid1.TableStyles.Add(TableStyleLib);




            //DataGrid Contorni
            dtContorni = new System.Data.DataTable();
            // The four border columns are filled from TmpContorni records in the order listed
            // here.
            dtContorni.Columns.Add(new System.Data.DataColumn(Trd.Trad("Particella£Map unit"), typeof(string)));
            dtContorni.Columns.Add(new System.Data.DataColumn(Trd.Trad("Vertici£Vertes"), typeof(int)));
            dtContorni.Columns.Add(new System.Data.DataColumn(Trd.Trad("Descrizione£Code"), typeof(string)));
            dtContorni.Columns.Add(new System.Data.DataColumn("Area", typeof(double)));

            for (int i = 0; i < DatiLavoro.ContorniLibretto.Count; i++)
            {
                DataRow dr = dtContorni.NewRow();
                // Each record is split on |: token 2 is the parcel, token 4 the vertex count,
                // token 1 the description and token 5 the area. Convert.ToInt32 throws if token 4
                // is not an integer.
                dr[0] = Stringhe.TokenF(Convert.ToString(TmpContorni[i]), "|", 2);
                dr[1] = Convert.ToInt32(Stringhe.TokenF(Convert.ToString(TmpContorni[i]), "|", 4));
                dr[2] = Stringhe.TokenF(Convert.ToString(TmpContorni[i]), "|", 1);
                dr[3] = Stringhe.TokenF(Convert.ToString(TmpContorni[i]), "|", 5);
                dtContorni.Rows.Add(dr);
            }

            DG_Contorni.DataSource = new DataView(dtContorni);
            DG_Contorni.TableStyles.Add(new DataGridTableStyle());
            // Same 240-unit width scaling as the point grid.
            DG_Contorni.TableStyles[0].GridColumnStyles[Trd.Trad("Particella£Map unit")].Width = 18 * DatiApplicazione.SchermoLarghezza / 240;
            DG_Contorni.TableStyles[0].GridColumnStyles[Trd.Trad("Vertici£Vertes")].Width = 15 * DatiApplicazione.SchermoLarghezza / 240;
            DG_Contorni.TableStyles[0].GridColumnStyles[Trd.Trad("Descrizione£Code")].Width = 100 * DatiApplicazione.SchermoLarghezza / 240;
            DG_Contorni.TableStyles[0].GridColumnStyles["Area"].Width = 20 * DatiApplicazione.SchermoLarghezza / 240;
        }



        private void dataGrid1_CurrentCellChanged(object sender, System.EventArgs e)
        {

            // Returns when the cursor is on the grid's blank new-row slot, whose index equals the
            // row count.
            if (dtLibretto.Rows.Count == dataGrid1.CurrentCell.RowNumber) return;
            // Swallows the one move that AggiungiLineaEdit or AggiungiLineaEditContorno makes in
            // code, so the editor box stays hidden after an insert.
            if (DisabilitaSpostamentoCella)
            {
                DisabilitaSpostamentoCella = false;
                return;
            }

            if (dtLibretto.Rows.Count == 0) return;
            // From here on, timer1_Tick watches the editor box.
            if (timer1.Enabled == false) timer1.Enabled = true;


            // The Last markers keep the first cell ever selected; the Current markers follow every
            // move and are what timer1_Tick reads.
            if (SettaggiGlobali.LastColumnNumber < 0 & SettaggiGlobali.LastRowNumber < 0)
            {
                SettaggiGlobali.LastColumnNumber = dataGrid1.CurrentCell.ColumnNumber;
                SettaggiGlobali.LastRowNumber = dataGrid1.CurrentCell.RowNumber;
            }
            SettaggiGlobali.CurrentRowNumber = dataGrid1.CurrentCell.RowNumber;
            SettaggiGlobali.CurrentColumnNumber = dataGrid1.CurrentCell.ColumnNumber;

            // The cell value is shown as text according to its column type. When this text differs
            // from the box's previous text, the assignment raises Cella_TextChanged, which writes
            // it back and sets Modificato.
            if (dtLibretto.Columns[dataGrid1.CurrentCell.ColumnNumber].DataType == System.Type.GetType("System.String")) Cella.Text = (string)dataGrid1[SettaggiGlobali.CurrentRowNumber, SettaggiGlobali.CurrentColumnNumber];
            if (dtLibretto.Columns[SettaggiGlobali.CurrentColumnNumber].DataType == System.Type.GetType("System.Int32"))
            {
                Int32 i = (Int32)dataGrid1[SettaggiGlobali.CurrentRowNumber, SettaggiGlobali.CurrentColumnNumber];
                Cella.Text = i.ToString();
            }
            if (dtLibretto.Columns[SettaggiGlobali.CurrentColumnNumber].DataType == System.Type.GetType("System.Double"))
            {
                Double d = (Double)dataGrid1[SettaggiGlobali.CurrentRowNumber, SettaggiGlobali.CurrentColumnNumber];
                Cella.Text = d.ToString();
            }


            // The box is placed one pixel outside the cell on each side. For a cell at left 100,
            // width 70 in a grid at left 7, the box gets left 106 and width 72.
            Rectangle rect = dataGrid1.GetCellBounds(SettaggiGlobali.CurrentRowNumber, SettaggiGlobali.CurrentColumnNumber);

            Cella.Left = rect.Left + dataGrid1.Left - 1;
            Cella.Top = rect.Top + dataGrid1.Top - 1;
            Cella.Width = rect.Width + 2;
            Cella.Height = rect.Height + 2;
            Cella.Visible = true;
            Cella.Focus();
        }

        /// <summary>
        /// Rebuilds DatiLavoro's point list from the grid, one row at a time, then applies the demo
        /// point limit and the border changes, and writes the work file.
        /// </summary>
        void Salva_Editazione()
        {

            double Est;
            double Nord;
            double Quota;
            double dato1;
            double dato2;
            double dato3;
            double HS;
            double HP;
            string s;
            string nome;
            string Nota;
            string tipo;
            int i;

            // The count starts at zero, so the list is rebuilt only from the grid rows passed to
            // ListaPtAdd.
            DatiLavoro.NumPtRil = 0;

            for (i = 0; i < dtLibretto.Rows.Count; i++)
            {
                // Cells are read by the column positions fixed in PGCLavEdita_Load; the (string)
                // and (double) casts rely on those column types.
                tipo = (string)dataGrid1[i, 0];
                nome = (string)dataGrid1[i, 1];
                Est = (double)dataGrid1[i, 2];
                Nord = (double)dataGrid1[i, 3];
                Quota = (double)dataGrid1[i, 4];
                dato1 = (double)dataGrid1[i, 5];
                dato2 = (double)dataGrid1[i, 6];
                dato3 = (double)dataGrid1[i, 7];
                Nota = (string)dataGrid1[i, 8];
                HS = (double)dataGrid1[i, 9];
                HP = (double)dataGrid1[i, 10];
                s = (string)dataGrid1[i, 11];
                DatiLavoro.ListaPtAdd(tipo, nome, dato1, dato2, dato3, Nota, HS, HP, Est, Nord, Quota, s);

            }

            // In demo mode, once the count reaches Protezione.MaxPointLoad, every point of type
            // "2" whose name does not start with "PF" and whose numeric name is not a multiple of
            // 100 is removed. For example, "205" goes, while "300" and "PF1" stay.
            if (Protezione.Demo == 1)
            {
                bool Chidere = false;

                if (DatiLavoro.NumPtRil >= Protezione.MaxPointLoad)
                {
                    for (i = 0; i < DatiLavoro.NumPtRil; i++)
                    {
                        if (DatiLavoro.Libretto[i].Tipo == "2" & !DatiLavoro.Libretto[i].Nome.Trim().ToUpper().StartsWith("PF"))
                        {
                            if (Convert.ToDouble(DatiLavoro.Libretto[i].Nome) % 100 != 0)
                            {
                                if (Chidere)
                                {
                                    FinWork.EliminaElementoDaLibretto(i);
                                    // Stepping back keeps i on the element that moved into the
                                    // removed slot.
                                    i--;
                                }
                                else
                                {
                                    MessageBox.Show(Trd.Trad("Alcuni punti andranno persi.£Some points will be lost."), Trd.Trad("Versione Dimostrativa£Demo version"), MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                    FinWork.EliminaElementoDaLibretto(i);
                                    i--;
                                }
                                // The warning is shown only before the first removal; later
                                // matches are removed silently.
                                Chidere = true;
                            }
                        }
                    }
                    Chidere = false;
                }
                // If the count is still at or above the limit, the list is emptied after a second
                // warning.
                if (DatiLavoro.NumPtRil >= Protezione.MaxPointLoad)
                {
                    MessageBox.Show(Trd.Trad("Attenzione: la struttura del rilievo potrà essere alterata a causa della forzata eliminazione di punti di orientamento.£Caution: the survey texture can be altered by the forced removing of orientation points."), Trd.Trad("Versione Dimostrativa£Demo version"), MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    DatiLavoro.NumPtRil = 0;
                }
            }

            // Without border edits, DatiLavoro.ContorniLibretto stays as it was loaded.
            if (ModificatoContorno)
            {
                DatiLavoro.ContorniLibretto.Clear();
                for (i = 0; i < TmpContorni.Count; i++)
                {
                    DatiLavoro.ContorniLibretto.Add(TmpContorni[i]);
                }
            }
            FinWork.TimeSaveWork = 100;
            // Saved here with false; PB_Salva and PB_Chiudi call SalvaDatiLavoro again with true
            // after this method returns.
            Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), false);
        }

        /// <summary>
        /// Adds a blank point row. A Pos within the table inserts the row at Pos; any other Pos
        /// (the buttons pass -1) appends it at the end. The cursor then lands on the new row's name
        /// cell.
        /// </summary>
        void AggiungiLineaEdit(int Pos)
        {

            this.Modificato = true;

            int i;
            int j;
            int PosAgg = -1;
            string tmp = "";
            double tDato1 = 0;
            // PosAgg is the row just before the new one: Pos-1 for an insert, otherwise the
            // current last row.
            if (Pos >= 0 & Pos < dtLibretto.Rows.Count) PosAgg = Pos - 1;
            else PosAgg = dtLibretto.Rows.Count - 1;


            if (PosAgg >= 0)
            {
                tDato1 = (double)dtLibretto.Rows[PosAgg].ItemArray[5];
                if (SettaggiGlobali.NumAutomatica == 1)
                {
                    tmp = (string)dtLibretto.Rows[PosAgg].ItemArray[1];
                    // With automatic numbering the new name is the previous row's name plus one,
                    // skipping multiples of 100. For example, "199" gives 200, which is bumped to
                    // 201.
                    int k = Stringhe.ToInt(tmp); k++;
                    if (k % 100 == 0) k++;
                    tmp = k.ToString();
                }
            }
            else
            {
                // With no row before the insert point (an empty table, or an insert at 0), the
                // automatic name is "100".
                if (SettaggiGlobali.NumAutomatica == 1) tmp = "100";
            }
            DataRow dr = dtLibretto.NewRow();
            dr[0] = "2";
            dr[1] = tmp;
            dr[2] = 0;
            dr[3] = 0;
            dr[4] = 0;
            dr[5] = 0;
            dr[6] = 0d;
            dr[7] = 0d;
            dr[8] = "";
            dr[9] = 0d;
            dr[10] = 0d;
            dr[11] = "";
            // The blank values, including the automatic name, are kept so they can be written at
            // Pos after the shift.
            object[] Vuota = dr.ItemArray;
            // The row is always added at the end first. For an insert, the rows are then shifted
            // down through the grid and the blank values written at Pos.
            dtLibretto.Rows.Add(dr);

            // The CurrentCell assignment below would otherwise open the editor box on the new row.
            DisabilitaSpostamentoCella = true;

            if (Pos >= 0 & Pos < dtLibretto.Rows.Count)
            {
                // Works from the bottom up, copying row j into j+1, so no row is overwritten
                // before it has been copied.
                for (j = dtLibretto.Rows.Count - 2; j >= Pos; j--)
                {
                    for (i = 0; i <= dtLibretto.Columns.Count - 1; i++) dataGrid1[j + 1, i] = dataGrid1[j, i];
                }
                for (i = 0; i <= dtLibretto.Columns.Count - 1; i++) dataGrid1[Pos, i] = Vuota[i];

                // Column 1 is the name column.
                dataGrid1.CurrentCell = new System.Windows.Forms.DataGridCell(Pos, 1);
            }
            else
                dataGrid1.CurrentCell = new System.Windows.Forms.DataGridCell(dtLibretto.Rows.Count - 1, 1);

        }

        /// <summary>
        /// Same insert or append as AggiungiLineaEdit on the border grid, with zero and empty
        /// values and no automatic name. It also adds a matching record to TmpContorni so both
        /// lists keep the same indices.
        /// </summary>
        void AggiungiLineaEditContorno(int Pos)
        {
            ModificatoContorno = true;
            int i;
            int j;
            int PosAgg = -1;
            if (Pos >= 0 & Pos < dtContorni.Rows.Count) PosAgg = Pos - 1;
            else PosAgg = dtContorni.Rows.Count - 1;

            DataRow dr = dtContorni.NewRow();
            dr[0] = "";
            dr[1] = 0;
            dr[2] = "";
            dr[3] = 0d;
            dtContorni.Rows.Add(dr);

            DisabilitaSpostamentoCella = true;

            if (Pos >= 0 & Pos < dtContorni.Rows.Count)
            {
                for (j = dtContorni.Rows.Count - 2; j >= Pos; j--)
                {
                    for (i = 0; i <= dtContorni.Columns.Count - 1; i++) DG_Contorni[j + 1, i] = DG_Contorni[j, i];
                }
                DG_Contorni[Pos, 0] = "";
                DG_Contorni[Pos, 1] = 0;
                DG_Contorni[Pos, 2] = "";
                DG_Contorni[Pos, 3] = 0d;

                DG_Contorni.CurrentCell = new System.Windows.Forms.DataGridCell(Pos, 1);
            }
            else
                DG_Contorni.CurrentCell = new System.Windows.Forms.DataGridCell(dtContorni.Rows.Count - 1, 1);

            // The blank record "|||0|0.000|" splits into tokens whose 4th is "0" and 5th "0.000",
            // matching the new row's vertex count and area. For an insert it is shifted into index
            // Pos, for an append added at the end.
            if (Pos >= 0)
            {
                TmpContorni.Add("");
                for (i = TmpContorni.Count - 1; i > Pos; i--) TmpContorni[i] = TmpContorni[i - 1];
                TmpContorni[Pos] = "|||0|0.000|";
            }
            else
            {
                TmpContorni.Add("|||0|0.000|");
            }

        }

        private void FinLavEdita_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            DisegnaSfondo();
        }

        /// <summary>
        /// Fills a white band in coordinates scaled from a 240×320 reference. With SchermoAltezza
        /// 640, the band starts at y = 280*640/320 = 560 and is 39*640/320 = 78 high.
        /// </summary>
        private void DisegnaSfondo()
        {
            Rectangle rct;

            rct = new Rectangle(0 * DatiApplicazione.SchermoLarghezza / 240, 280 * DatiApplicazione.SchermoAltezza / 320, 239 * DatiApplicazione.SchermoLarghezza / 240, 39 * DatiApplicazione.SchermoAltezza / 320);
            e.FillRectangle(Grafica.Bru_Bianco, rct);
        }

        /// <summary>
        /// Returns false only when the user answers No at the first prompt; otherwise it returns
        /// true.
        /// </summary>
        private bool EliminaDatiPerDemo()
        {
            bool Chidere = false;

            if (dataGrid1.DataBindings.Count >= Protezione.MaxPointLoad)
            {
                for (int i = 0; i < dataGrid1.DataBindings.Count; i++)
                {
                    if (dataGrid1[i, 0].ToString() == "2" & !dataGrid1[i, 1].ToString().Trim().ToUpper().StartsWith("PF"))
                    {
                        if (Convert.ToDouble(dataGrid1[i, 1]) % 100 != 0)
                        {
                            if (Chidere)
                            {
                                dataGrid1.DataBindings.RemoveAt(i);
                                i--;
                            }
                            else
                            {
                                if (MessageBox.Show(Trd.Trad("Proseguendo, alcuni punti andranno persi: continuare?£Continuing, some points will be lost: continue?"), Trd.Trad("Versione Dimostrativa£Demo version"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                {
                                    dataGrid1.DataBindings.RemoveAt(i);
                                    i--;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            Chidere = true;
                        }
                    }
                }
                Chidere = false;
            }
            if (dataGrid1.DataBindings.Count >= Protezione.MaxPointLoad)
            {
                MessageBox.Show(Trd.Trad("Attenzione: la struttura del rilievo potrà essere alterata a causa della forzata eliminazione di punti di orientamento.£Caution: the survey texture can be altered by the forced removing of orientation points."), Trd.Trad("Versione Dimostrativa£Demo version"), MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                dataGrid1.DataBindings.Clear();
            }
            return true;
        }

        private void menuItem1_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void menuItem2_Click(object sender, System.EventArgs e)
        {
            if (Protezione.Demo == 1)
            {
            }
        }




        /// <summary>
        /// Saves through Salva_Editazione only, without the extra SalvaDatiLavoro(..., true) call
        /// that PB_Salva makes, then closes.
        /// </summary>
        private void menuItem3_Click(object sender, System.EventArgs e)
        {
            Salva_Editazione();
            this.Close();
        }

        /// <summary>
        /// Each keystroke in the editor box is written straight into the current point cell, parsed
        /// according to the column type.
        /// </summary>
        private void Cella_TextChanged(object sender, System.EventArgs e)
        {


            this.Modificato = true;
            if (dtLibretto.Columns[dataGrid1.CurrentCell.ColumnNumber].DataType == System.Type.GetType("System.String")) dataGrid1[dataGrid1.CurrentCell.RowNumber, dataGrid1.CurrentCell.ColumnNumber] = Cella.Text;
            if (dtLibretto.Columns[dataGrid1.CurrentCell.ColumnNumber].DataType == System.Type.GetType("System.Int32")) dataGrid1[dataGrid1.CurrentCell.RowNumber, dataGrid1.CurrentCell.ColumnNumber] = Stringhe.ToInt(Cella.Text);
            if (dtLibretto.Columns[dataGrid1.CurrentCell.ColumnNumber].DataType == System.Type.GetType("System.Double"))
            {
                dataGrid1[dataGrid1.CurrentCell.RowNumber, dataGrid1.CurrentCell.ColumnNumber] = (double)Stringhe.ToDouble(Cella.Text);
            }

        }

        /// <summary>
        /// Polls the editor box of the visible grid. When the current cell's bounds no longer match
        /// the box's position, for example after the grid scrolls, it writes the box text into the
        /// grid's current cell and hides the box.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            if (TC_Menu.SelectedIndex == 0)
            {
                try
                {
                    Rectangle rect = dataGrid1.GetCellBounds(SettaggiGlobali.CurrentRowNumber, SettaggiGlobali.CurrentColumnNumber);
                    // The box was placed at the bounds minus one pixel, so any other value means
                    // the cell has moved under it.
                    if (rect.Left + dataGrid1.Left - 1 != Cella.Left | rect.Top + dataGrid1.Top - 1 != Cella.Top)
                    {
                        if (dtLibretto.Columns[dataGrid1.CurrentCell.ColumnNumber].DataType == System.Type.GetType("System.String")) dataGrid1[dataGrid1.CurrentCell.RowNumber, dataGrid1.CurrentCell.ColumnNumber] = Cella.Text;
                        if (dtLibretto.Columns[dataGrid1.CurrentCell.ColumnNumber].DataType == System.Type.GetType("System.Int32")) dataGrid1[dataGrid1.CurrentCell.RowNumber, dataGrid1.CurrentCell.ColumnNumber] = Stringhe.ToInt(Cella.Text);
                        if (dtLibretto.Columns[dataGrid1.CurrentCell.ColumnNumber].DataType == System.Type.GetType("System.Double")) dataGrid1[dataGrid1.CurrentCell.RowNumber, dataGrid1.CurrentCell.ColumnNumber] = (double)Stringhe.ToDouble(Cella.Text);
                        Cella.Visible = false;
                    }
                }
                catch
                {
                    // Any exception from the bounds lookup or the write-back hides the box instead
                    // of propagating.
                    Cella.Visible = false;
                }
            }
            else if (TC_Menu.SelectedIndex == 2)
            {

                // On the second tab, nothing is polled.
                try
                {
                    Rectangle rect = DG_Contorni.GetCellBounds(SettaggiGlobali.CurrentRowNumber, SettaggiGlobali.CurrentColumnNumber);
                    if (rect.Left + DG_Contorni.Left - 1 != CellaContorni.Left | rect.Top + DG_Contorni.Top - 1 != CellaContorni.Top)
                    {
                        if (dtContorni.Columns[DG_Contorni.CurrentCell.ColumnNumber].DataType == System.Type.GetType("System.String")) DG_Contorni[DG_Contorni.CurrentCell.RowNumber, DG_Contorni.CurrentCell.ColumnNumber] = CellaContorni.Text;
                        if (dtContorni.Columns[DG_Contorni.CurrentCell.ColumnNumber].DataType == System.Type.GetType("System.Int32")) DG_Contorni[DG_Contorni.CurrentCell.RowNumber, DG_Contorni.CurrentCell.ColumnNumber] = Stringhe.ToInt(CellaContorni.Text);
                        if (dtContorni.Columns[DG_Contorni.CurrentCell.ColumnNumber].DataType == System.Type.GetType("System.Double")) DG_Contorni[DG_Contorni.CurrentCell.RowNumber, DG_Contorni.CurrentCell.ColumnNumber] = (double)Stringhe.ToDouble(CellaContorni.Text);
                        CellaContorni.Visible = false;
                    }
                }
                catch
                {
                    CellaContorni.Visible = false;
                }
            }
        }

        /// <summary>
        /// Resets the shared current-cell markers and shows only the control that belongs to the
        /// chosen tab. Hiding both editor boxes keeps a box from staying over a grid that is no
        /// longer shown.
        /// </summary>
        private void TC_Menu_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SettaggiGlobali.CurrentRowNumber = -1;
            SettaggiGlobali.CurrentColumnNumber = -1;
            if (TC_Menu.SelectedIndex == 0)
            {
                TB_Pregeo.Visible = false;
                DG_Contorni.Visible = false;
                CellaContorni.Visible = false;
                Cella.Visible = false;
                dataGrid1.Visible = true;
            }
            else if (TC_Menu.SelectedIndex == 1)
            {
                dataGrid1.Visible = false;
                Cella.Visible = false;
                DG_Contorni.Visible = false;
                CellaContorni.Visible = false;
                // The cadastral text is rebuilt every time this tab is chosen, so it reflects the
                // grids' current contents.
                if (ElaboraDatiPerPregeo())
                    TB_Pregeo.Text = StringaPregeoElaborata;
                else
                    TB_Pregeo.Text = "Problemi nell'elaborazione del file di pregeo";

                TB_Pregeo.Visible = true;
            }
            else if (TC_Menu.SelectedIndex == 2)
            {
                TB_Pregeo.Visible = false;
                dataGrid1.Visible = false;
                Cella.Visible = false;
                CellaContorni.Visible = false;
                DG_Contorni.Visible = true;
            }
        }

        /// <summary>
        /// Builds the cadastral text. It has the two header lines from SettaggiGlobali, then one
        /// line per point row, then the border records appended by
        /// FilePregeo.ScriviContorniInStringa. Any exception turns into false.
        /// </summary>
        private bool ElaboraDatiPerPregeo()
        {
            StringaPregeoElaborata = "";

            try
            {
                StringaPregeoElaborata = SettaggiGlobali.PregeoLinea0 + "\r\n";
                StringaPregeoElaborata = StringaPregeoElaborata + SettaggiGlobali.PregeoLinea9 + "\r\n";
                for (int i = 0; i < dtLibretto.Rows.Count; i++)
                {
                    // Each point line uses the name, columns 5–7, HP and the note, with three
                    // decimals in the current culture. Name "101", values 12.3456, 0, 0 and HP 1.5
                    // give "2|101|12.346|0.000|0.000|1.500||".
                    StringaPregeoElaborata = StringaPregeoElaborata + string.Format("2|{0}|{1:F3}|{2:F3}|{3:F3}|{4:F3}|{5}|\r\n", (string)dataGrid1[i, 1], (double)dataGrid1[i, 5], (double)dataGrid1[i, 6], (double)dataGrid1[i, 7], (double)dataGrid1[i, 10], (string)dataGrid1[i, 8]);
                }
                // The text is passed by reference, together with the working border list rather
                // than the saved one.
                FilePregeo.ScriviContorniInStringa(ref StringaPregeoElaborata, TmpContorni);

            }
            catch
            {
                // ElaboraDatiPerPregeo returns false; TC_Menu_SelectedIndexChanged then shows a
                // fixed error text in place of the cadastral text.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same flow as dataGrid1_CurrentCellChanged for the border grid, using the same shared
        /// flag and markers.
        /// </summary>
        private void DG_Contorni_CurrentCellChanged(object sender, System.EventArgs e)
        {
            if (dtContorni.Rows.Count == DG_Contorni.CurrentCell.RowNumber) return;
            if (DisabilitaSpostamentoCella)
            {
                DisabilitaSpostamentoCella = false;
                return;
            }

            if (dtContorni.Rows.Count == 0) return;
            if (timer1.Enabled == false) timer1.Enabled = true;

            if (SettaggiGlobali.LastColumnNumber < 0 & SettaggiGlobali.LastRowNumber < 0)
            {
                SettaggiGlobali.LastColumnNumber = DG_Contorni.CurrentCell.ColumnNumber;
                SettaggiGlobali.LastRowNumber = DG_Contorni.CurrentCell.RowNumber;
            }
            SettaggiGlobali.CurrentRowNumber = DG_Contorni.CurrentCell.RowNumber;
            SettaggiGlobali.CurrentColumnNumber = DG_Contorni.CurrentCell.ColumnNumber;

            if (dtContorni.Columns[DG_Contorni.CurrentCell.ColumnNumber].DataType == System.Type.GetType("System.String"))
                CellaContorni.Text = (string)DG_Contorni[SettaggiGlobali.CurrentRowNumber, SettaggiGlobali.CurrentColumnNumber];
            else if
                (dtContorni.Columns[SettaggiGlobali.CurrentColumnNumber].DataType == System.Type.GetType("System.Int32"))
            {
                Int32 i = (Int32)DG_Contorni[SettaggiGlobali.CurrentRowNumber, SettaggiGlobali.CurrentColumnNumber];
                CellaContorni.Text = i.ToString();
            }
            else if (dtContorni.Columns[SettaggiGlobali.CurrentColumnNumber].DataType == System.Type.GetType("System.Double"))
            {
                Double d = (Double)DG_Contorni[SettaggiGlobali.CurrentRowNumber, SettaggiGlobali.CurrentColumnNumber];
                CellaContorni.Text = d.ToString();
            }
            Rectangle rect = DG_Contorni.GetCellBounds(SettaggiGlobali.CurrentRowNumber, SettaggiGlobali.CurrentColumnNumber);

            CellaContorni.Left = rect.Left + DG_Contorni.Left - 1;
            CellaContorni.Top = rect.Top + DG_Contorni.Top - 1;
            CellaContorni.Width = rect.Width + 2;
            CellaContorni.Height = rect.Height + 2;

            // The editor box is hidden on column 2, the description, so that field is not typed
            // into through the box. Focus still moves to the box.
            if (DG_Contorni.CurrentCell.ColumnNumber != 2 & DG_Contorni.CurrentCell.ColumnNumber != 4 & DG_Contorni.CurrentCell.ColumnNumber != 5)
                CellaContorni.Visible = true;
            else
                CellaContorni.Visible = false;

            CellaContorni.Focus();
        }

        private void PB_Chiudi_Click(object sender, EventArgs e)
        {
            // The timer is stopped first, so a tick cannot write into the grid while the save
            // prompt is open.
            this.timer1.Enabled = false;
            this.Refresh();
            // The prompt depends on Modificato alone.
            if (this.Modificato)
            {
                if (MessageBox.Show(Trd.Trad("Salvare le modifiche prima di uscire?£Save changes before exiting?"), Trd.Trad("Edita Punti£Edit Points"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                {
                    this.Salva_Editazione();
                    Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), true);
                }
            }
            // The shared markers are reset so the next editor opened starts without a stale cell
            // position.
            SettaggiGlobali.CurrentRowNumber = -1;
            SettaggiGlobali.CurrentColumnNumber = -1;
            this.Close();
        }

        /// <summary>
        /// Saves without asking, clears Modificato and closes.
        /// </summary>
        private void PB_Salva_Click(object sender, EventArgs e)
        {
            this.Salva_Editazione();
            Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), true);
            this.Modificato = false;

            Close();
        }

        private void PB_NuovaRiga_Click(object sender, EventArgs e)
        {
            if (TC_Menu.SelectedIndex == 0)
            {
                // CurrentRowIndex becomes Pos, so the blank row goes in at the cursor and the rows
                // from there down shift by one.
                AggiungiLineaEdit(this.dataGrid1.CurrentRowIndex);
            }
            else if (TC_Menu.SelectedIndex == 2)
            {
                AggiungiLineaEditContorno(this.DG_Contorni.CurrentRowIndex);
            }
        }

        private void PB_Appendi_Click(object sender, EventArgs e)
        {
            if (TC_Menu.SelectedIndex == 0)
            {
                // -1 falls outside the table, so the row is appended.
                AggiungiLineaEdit(-1);
            }
            else if (TC_Menu.SelectedIndex == 2)
            {
                AggiungiLineaEditContorno(-1);
            }
        }

        private void PB_EliminaRiga_Click(object sender, EventArgs e)
        {
            if (TC_Menu.SelectedIndex == 0)
            {
                // With zero rows, or on the grid's blank new row, there is nothing to remove. The
                // flag is still set, so closing the window will offer to save.
                if (dtLibretto.Rows.Count > 0 && dataGrid1.CurrentRowIndex < dtLibretto.Rows.Count)
                    if (MessageBox.Show(Trd.Trad("Cancellare la linea selezionata?£Delete selected line?"), Trd.Trad("Conferma£Confirm"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                        dtLibretto.Rows.RemoveAt(dataGrid1.CurrentRowIndex);

                Modificato = true;
            }
            else if (TC_Menu.SelectedIndex == 2)
            {
                if (dtContorni.Rows.Count > 0 && DG_Contorni.CurrentRowIndex < dtContorni.Rows.Count)
                    if (MessageBox.Show(Trd.Trad("Cancellare il contorno selezionato?£Delete selected border?"), Trd.Trad("Conferma£Confirm"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                    {
                        // The record is removed before the row, both at the same index, keeping
                        // TmpContorni aligned with dtContorni.
                        TmpContorni.RemoveAt(this.DG_Contorni.CurrentRowIndex);
                        dtContorni.Rows.RemoveAt(this.DG_Contorni.CurrentRowIndex);
                    }
                ModificatoContorno = true;
            }

        }

        private void PB_Elimina_Click(object sender, EventArgs e)
        {
            if (TC_Menu.SelectedIndex == 0)
            {
                // Confirmation texts carry four £-separated alternatives. The flag below is set
                // even when the user cancels.
                if (MessageBox.Show(Trd.Trad("Cancellare tutti i dati?£Delete all data?£Cancelar todos os dados?£删除所有数据?"), Trd.Trad("Conferma£Confirm£Confirma£确认"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                    dtLibretto.Rows.Clear();
                Modificato = true;
            }
            else if (TC_Menu.SelectedIndex == 2)
            {
                if (MessageBox.Show(Trd.Trad("Cancellare tutti i contorni?£Delete all borders?£Eliminar todos os contornos?£删除所有的边界?"), Trd.Trad("Conferma£Confirm£Confirma£确认"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                {
                    dtContorni.Rows.Clear();
                    // Both lists are emptied together, so they stay the same length.
                    TmpContorni.Clear();
                }
                ModificatoContorno = true;
            }

        }

        /// <summary>
        /// Writes the typed text into the current border cell, then into the matching token of that
        /// row's record in TmpContorni.
        /// </summary>
        private void CellaContorni_TextChanged(object sender, EventArgs e)
        {
            ModificatoContorno = true;
            if (dtContorni.Columns[DG_Contorni.CurrentCell.ColumnNumber].DataType == System.Type.GetType("System.String")) DG_Contorni[DG_Contorni.CurrentCell.RowNumber, DG_Contorni.CurrentCell.ColumnNumber] = CellaContorni.Text;
            if (dtContorni.Columns[DG_Contorni.CurrentCell.ColumnNumber].DataType == System.Type.GetType("System.Int32")) DG_Contorni[DG_Contorni.CurrentCell.RowNumber, DG_Contorni.CurrentCell.ColumnNumber] = Stringhe.ToInt(CellaContorni.Text);
            if (dtContorni.Columns[DG_Contorni.CurrentCell.ColumnNumber].DataType == System.Type.GetType("System.Double")) DG_Contorni[DG_Contorni.CurrentCell.RowNumber, DG_Contorni.CurrentCell.ColumnNumber] = (double)Stringhe.ToDouble(CellaContorni.Text);

            // The edited field replaces its own token of the record: column 0 (parcel) is token 2,
            // column 1 (vertices) token 4, column 3 (area) token 5.
            int Tok = DG_Contorni.CurrentCell.ColumnNumber == 0 ? 2 : DG_Contorni.CurrentCell.ColumnNumber == 1 ? 4 : DG_Contorni.CurrentCell.ColumnNumber == 3 ? 5 : 0;
            // For example, the record "|||0|0.000|" with an area edit of 12.5 has token 5 set to
            // "12.500" and becomes "|||0|12.500|". On column 2, Tok is 0 and the record is left as
            // it is.
            string[] Campi = Convert.ToString(TmpContorni[DG_Contorni.CurrentCell.RowNumber]).Split('|');
            if (Tok > 0 && Campi.Length > Tok)
            {
                Campi[Tok - 1] = Tok == 2 ? CellaContorni.Text : Tok == 4 ? Stringhe.ToInt(CellaContorni.Text).ToString() : string.Format("{0:F3}", Stringhe.ToDouble(CellaContorni.Text));
                TmpContorni[DG_Contorni.CurrentCell.RowNumber] = string.Join("|", Campi);
            }
        }
    }
}
