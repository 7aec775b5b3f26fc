/*
 * Lets the user pick one survey point from DatiLavoro.Libretto in a grid and hands its name,
 * coordinates, height and note back to the caller through public fields. On load it finds the line
 * for the current input mode in InMode.inf and uses it to name the three measurement columns. It
 * then copies every point into a DataTable with rounded values and preselects the row whose name
 * the caller put in Seleziona. The caller sets Seleziona before showing the form and reads
 * NomePunto, Est, Nord, Quota and Nota after it closes. When the form is cancelled, NomePunto
 * stays empty and Est and Nord stay 0.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace welveVan.Libretto
{
	public class FinVisualLibretto : System.Windows.Forms.Form
	{
        private System.Data.DataTable dt;
        private System.Windows.Forms.DataGrid DG;
        public string NomePunto;
        /// <summary>
        /// In: the name of the point to preselect. Load overwrites it with that point's row index
        /// as text, or leaves the name in place if no point matches.
        /// </summary>
        public string Seleziona;
        public string Quota;
        public string Nota;
        public double Est = 0;
        public double Nord = 0;
        public short ModOperativa = 0;
        private System.Windows.Forms.PictureBox PB_Carica;
        private System.Windows.Forms.PictureBox PB_Annulla;

        public FinVisualLibretto()
        {
            InitializeComponent();
            this.e = this.CreateGraphics();
        }

        /// <summary>
        /// Graphics for the form's surface, created once in the constructor and released in
        /// Dispose.
        /// </summary>
        Graphics e;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            e.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FinVisualLibretto));
            this.DG = new System.Windows.Forms.DataGrid();
            this.PB_Annulla = new System.Windows.Forms.PictureBox();
            this.PB_Carica = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.DG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Annulla)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Carica)).BeginInit();
            this.SuspendLayout();
            // 
            // DG
            // 
            this.DG.BackColor = System.Drawing.Color.White;
            this.DG.DataMember = "";
            this.DG.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.DG.ForeColor = System.Drawing.Color.Black;
            this.DG.GridLineColor = System.Drawing.Color.LightGray;
            this.DG.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.DG.HeaderForeColor = System.Drawing.Color.Black;
            this.DG.Location = new System.Drawing.Point(12, 12);
            this.DG.Name = "DG";
            this.DG.Size = new System.Drawing.Size(956, 447);
            this.DG.TabIndex = 0;
            // 
            // PB_Annulla
            // 
            this.PB_Annulla.Image = ((System.Drawing.Image)(resources.GetObject("PB_Annulla.Image")));
            this.PB_Annulla.Location = new System.Drawing.Point(903, 465);
            this.PB_Annulla.Name = "PB_Annulla";
            this.PB_Annulla.Size = new System.Drawing.Size(64, 64);
            this.PB_Annulla.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PB_Annulla.TabIndex = 2;
            this.PB_Annulla.TabStop = false;
            this.PB_Annulla.Click += new System.EventHandler(this.PB_Annulla_Click);
            // 
            // PB_Carica
            // 
            this.PB_Carica.Image = ((System.Drawing.Image)(resources.GetObject("PB_Carica.Image")));
            this.PB_Carica.Location = new System.Drawing.Point(824, 465);
            this.PB_Carica.Name = "PB_Carica";
            this.PB_Carica.Size = new System.Drawing.Size(64, 64);
            this.PB_Carica.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PB_Carica.TabIndex = 1;
            this.PB_Carica.TabStop = false;
            this.PB_Carica.Click += new System.EventHandler(this.PB_Carica_Click);
            // 
            // FinVisualLibretto
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(980, 541);
            this.ControlBox = false;
            this.Controls.Add(this.PB_Annulla);
            this.Controls.Add(this.PB_Carica);
            this.Controls.Add(this.DG);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FinVisualLibretto";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.PGCLavEdita_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Annulla)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Carica)).EndInit();
            this.ResumeLayout(false);

        }

        private void PGCLavEdita_Load(object sender, System.EventArgs e)
        {
            // Cleared on every load so that a cancelled pick returns an empty name and zero
            // coordinates; Quota and Nota are not cleared and keep earlier values.
            NomePunto = "";
            Est = 0;
            Nord = 0;
            SettaggiGlobali.LastColumnNumber = -1;
            SettaggiGlobali.LastRowNumber = -1;
            // InMode.inf in the program folder: the first line is skipped, later lines are matched
            // on their first '|' token against the mode number, and their second to fourth ','
            // tokens become column headings.
            StreamReader SRV = new StreamReader(SettaggiGlobali.DirProgramma + "InMode.inf");
            string MyContSett = "";
            SRV.ReadLine();
            string Par1 = "";
            string Par2 = "";
            string Par3 = "";

            // Runs before the scan below so that a missing mode is replaced first and the scan can
            // match a line; the fallback is ModalitàImportDiretto, or 5 when that is 0 too, and it
            // is stored globally.
            if (SettaggiGlobali.ModalitaInput == 0)
            {
                int myMod = SettaggiGlobali.ModalitàImportDiretto;
                if (myMod == 0) myMod = 5;
                SettaggiGlobali.ModalitaInput = myMod;
                MessageBox.Show(Trd.Trad("ATTENZIONE!\nNessuna modalità di elaborazione impostata\n\nE' stata impostata la modalita £CAUTION!\nNo processing mode set\n\nIt was set mode ") + myMod.ToString());
            }

            // Every line is read, so if several lines match the mode the last one wins; if none
            // match, Par1 to Par3 stay empty.
            while ((MyContSett = SRV.ReadLine()) != null)
            {
                if (Stringhe.TokenF(MyContSett, "|", 1) == SettaggiGlobali.ModalitaInput.ToString())
                {
                    Par1 = Stringhe.TokenF(MyContSett, ",", 2).Trim();
                    Par2 = Stringhe.TokenF(MyContSett, ",", 3).Trim();
                    Par3 = Stringhe.TokenF(MyContSett, ",", 4).Trim();
                }
            }
            SRV.Close();

            // Column order fixes the cell indexes used in PB_Carica_Click (1 name, 2 east, 3
            // north, 4 height, 8 note). Par1 to Par3 must differ from each other and from the
            // other headings, since a DataTable refuses duplicate column names.
            dt = new System.Data.DataTable();
            dt.Columns.Add(new DataColumn(Trd.Trad("Tipo£Type"), typeof(string)));
            dt.Columns.Add(new DataColumn(Trd.Trad("Nome£Name"), typeof(string)));
            dt.Columns.Add(new DataColumn(Trd.Trad("Est£East"), typeof(Double)));
            dt.Columns.Add(new DataColumn(Trd.Trad("Nord£North"), typeof(Double)));
            dt.Columns.Add(new DataColumn(Trd.Trad("Quota£Height"), typeof(Double)));
            dt.Columns.Add(new DataColumn(Par1, typeof(Double)));
            dt.Columns.Add(new DataColumn(Par2, typeof(Double)));
            dt.Columns.Add(new DataColumn(Par3, typeof(Double)));
            dt.Columns.Add(new DataColumn(Trd.Trad("Nota£Note"), typeof(string)));
            dt.Columns.Add(new DataColumn(Trd.Trad("HS£HS"), typeof(Double)));
            dt.Columns.Add(new DataColumn(Trd.Trad("HP£HP"), typeof(Double)));

            DataRow MyRow;
            int i;
            bool Trovato = false;

            for (i = 0; i < DatiLavoro.NumPtRil; i++)
            {
                MyRow = dt.NewRow();
                MyRow[0] = DatiLavoro.Libretto[i].Tipo;
                MyRow[1] = DatiLavoro.Libretto[i].Nome;
                // Only the first point with the requested name is taken, so with duplicate names
                // the earlier one is preselected.
                if (DatiLavoro.Libretto[i].Nome == Seleziona & !Trovato)
                {
                    Seleziona = i.ToString();
                    Trovato = true;
                }
                // Formatting with F4 and parsing back rounds to four decimals, e.g. 1234.567891
                // becomes 1234.5679; measured values keep six decimals and heights keep three.
                MyRow[2] = Convert.ToDouble(string.Format("{0:F4}", DatiLavoro.Libretto[i].EST_LOC));
                MyRow[3] = Convert.ToDouble(string.Format("{0:F4}", DatiLavoro.Libretto[i].NORD_LOC));
                MyRow[4] = Convert.ToDouble(string.Format("{0:F4}", DatiLavoro.Libretto[i].QUOTA_ASS));
                MyRow[5] = Convert.ToDouble(string.Format("{0:F6}", DatiLavoro.Libretto[i].Dato1));
                MyRow[6] = Convert.ToDouble(string.Format("{0:F6}", DatiLavoro.Libretto[i].Dato2));
                MyRow[7] = Convert.ToDouble(string.Format("{0:F6}", DatiLavoro.Libretto[i].Dato3));
                MyRow[8] = DatiLavoro.Libretto[i].Nota;
                MyRow[9] = Convert.ToDouble(string.Format("{0:F3}", DatiLavoro.Libretto[i].HStazione));
                MyRow[10] = Convert.ToDouble(string.Format("{0:F3}", DatiLavoro.Libretto[i].HPrisma));
                dt.Rows.Add(MyRow);
            }

            this.DG.DataSource = new DataView(dt);
            // A default table style gets one column style per table column, keyed by column name,
            // which the width lines below rely on.
            this.DG.TableStyles.Add(new DataGridTableStyle());

            // Widths scale with screen width over a 240 reference: on a 480-wide screen the Nome
            // column gets 25*480/240 = 50. The lookups call Trd.Trad with the same keys as the
            // column definitions so that the names match.
            this.DG.TableStyles[0].GridColumnStyles[Trd.Trad("Tipo£Type")].Width = (10 * DatiApplicazione.SchermoLarghezza) / 240;
            this.DG.TableStyles[0].GridColumnStyles[Trd.Trad("Nome£Name")].Width = (25 * DatiApplicazione.SchermoLarghezza) / 240;
            this.DG.TableStyles[0].GridColumnStyles[Trd.Trad("Est£East")].Width = (15 * DatiApplicazione.SchermoLarghezza) / 240;
            this.DG.TableStyles[0].GridColumnStyles[Trd.Trad("Nord£North")].Width = (15 * DatiApplicazione.SchermoLarghezza) / 240;
            this.DG.TableStyles[0].GridColumnStyles[Trd.Trad("Quota£Height")].Width = (15 * DatiApplicazione.SchermoLarghezza) / 240;
            this.DG.TableStyles[0].GridColumnStyles[Par1].Width = (15 * DatiApplicazione.SchermoLarghezza) / 240;
            this.DG.TableStyles[0].GridColumnStyles[Par2].Width = (15 * DatiApplicazione.SchermoLarghezza) / 240;
            this.DG.TableStyles[0].GridColumnStyles[Par3].Width = (15 * DatiApplicazione.SchermoLarghezza) / 240;
            this.DG.TableStyles[0].GridColumnStyles[Trd.Trad("Nota£Note")].Width = (40 * DatiApplicazione.SchermoLarghezza) / 240;
            this.DG.TableStyles[0].GridColumnStyles[Trd.Trad("HS£HS")].Width = (10 * DatiApplicazione.SchermoLarghezza) / 240;
            this.DG.TableStyles[0].GridColumnStyles[Trd.Trad("HP£HP")].Width = (10 * DatiApplicazione.SchermoLarghezza) / 240;

            // When no point matched, Seleziona still holds a name; the conversion then normally
            // fails and the empty catch leaves the grid's default selection.
            if (Seleziona != "")
            {
                try
                {
                    this.DG.CurrentRowIndex = Convert.ToInt32(Seleziona);
                }
                catch { }
            }
        }

        private void PB_Annulla_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void PB_Carica_Click(object sender, System.EventArgs e)
        {
            // With no current row there is nothing to pick and the form stays open.
            if (DG.CurrentRowIndex < 0) return;
            NomePunto = DG[DG.CurrentRowIndex, 1].ToString();
            Est = Convert.ToDouble(DG[DG.CurrentRowIndex, 2].ToString());
            Nord = Convert.ToDouble(DG[DG.CurrentRowIndex, 3].ToString());
            // Quota and Nota go back as text, while Est and Nord are parsed back to numbers.
            Quota = DG[DG.CurrentRowIndex, 4].ToString();
            Nota = DG[DG.CurrentRowIndex, 8].ToString();
            this.Close();
        }
	}
}
