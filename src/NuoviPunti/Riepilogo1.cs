/*
 * A WinForms dialog that shows a computed new survey point and, on confirmation, inserts it into
 * the shared book `DatiLavoro.Libretto` right after the readings of a chosen station. The caller
 * fills the public fields (operation title, new point E/N/Q, up to four reference points) before
 * showing the form. Load fills the combos and shows the title and coordinates. Choosing a station
 * fixes its coordinates and proposes a numeric name. "Preview" sends pipe-delimited drawing
 * strings to a `SoloGrafica` window. "Insert point" computes field angle, zenith and distances and
 * shows them in a panel whose Ok button writes the row.
 */
namespace welveVan.NuoviPunti
{
    using Topografia;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Varie;

    /// <summary>
    /// The form reads the public fields only after it is shown: in Load and in the button handlers.
    /// Setting them after `Show` has no effect on the labels that are already displayed.
    /// </summary>
    public class Riepilogo1 : Form
    {
        private Button button4;
        private Button button6;
        private Button button5;
        private Label label2;
        private Label label15;
        private Label label14;
        private ComboBox CB_NuoviPuntiNote;
        private Label label13;
        private ComboBox CB_NuoviPunti_NomePunto;
        private Label label12;
        private ComboBox CB_NuoviPuntiStazione;
        private Label Lb_Descr;
        private Label Lb_Coordinate;
        private TextBox TB_HPrisma;
        private Panel Pnl_Message;
        private Label Lb_Message;
        private Button Bt_Ok;
        private Panel Pnl_Alert;
        private Label Lb_Alert;
        private Button button1;
        /// <summary>
        /// Created once in the constructor and released in `Dispose`, so it lives as long as the
        /// form.
        /// </summary>
        private Graphics g;

        /// <summary>
        /// Compared by exact string equality against six Italian operation titles in both the
        /// Preview and Insert handlers. Any other value draws only the station-independent setup
        /// and makes Insert do nothing.
        /// </summary>
        public string TitoloOperazione = "";
        public double Pt_E = 0;
        public double Pt_N = 0;
        public double Pt_Q = 0;
        /// <summary>
        /// Reference points of the operation; which of the four are read depends on
        /// `TitoloOperazione`, e.g. only points 1 and 2 for the segment midpoint and all four for
        /// the intersection of two alignments.
        /// </summary>
        public double Pt_E_1 = 0;
        public double Pt_N_1 = 0;
        public double Pt_E_2 = 0;
        public double Pt_N_2 = 0;
        public double Pt_E_3 = 0;
        public double Pt_N_3 = 0;
        public double Pt_E_4 = 0;
        public double Pt_N_4 = 0;
        /// <summary>
        /// Filled only when a station is picked in the station combo; until then the preview draws
        /// the station at 0,0.
        /// </summary>
        public double Pt_E_st = 0;
        public double Pt_N_st = 0;
        /// <summary>
        /// Both stay -1 until "Insert point" runs the station search; `Bt_Ok_Click` relies on those
        /// values, so it must only be reached through that handler.
        /// </summary>
        public int IndNewPt = -1;
        public int IndST = -1;
        /// <summary>
        /// Results of the last "Insert point" calculation, kept so `Bt_Ok_Click` can copy them into
        /// the new book row.
        /// </summary>
        public double ACamp = 0;
        public double DInc = 0;
        public double DRid = 0;
        public double AZen = 0;
        public double HPrism = 0;
        /// <summary>
        /// Copies of field angle, zenith and slope distance that end up in `Dato1`..`Dato3` of the
        /// inserted row.
        /// </summary>
        public double DatiLib_1 = 0;
        public double DatiLib_2 = 0;
        public double DatiLib_3 = 0;

        /// <summary>
        /// The Graphics must be created after `InitializeComponent` so the window handle belongs to
        /// the fully built form.
        /// </summary>
        public Riepilogo1()
        {
            this.InitializeComponent();
            g = CreateGraphics();
        }

        /// <summary>
        /// Releases the form's Graphics before the base class tears down the window it was created
        /// from.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            g.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Riepilogo1));
            this.button4 = new Button();
            this.button6 = new Button();
            this.button5 = new Button();
            this.TB_HPrisma = new TextBox();
            this.label2 = new Label();
            this.Lb_Coordinate = new Label();
            this.label15 = new Label();
            this.label14 = new Label();
            this.CB_NuoviPuntiNote = new ComboBox();
            this.label13 = new Label();
            this.CB_NuoviPunti_NomePunto = new ComboBox();
            this.label12 = new Label();
            this.CB_NuoviPuntiStazione = new ComboBox();
            this.Lb_Descr = new Label();
            this.Pnl_Message = new Panel();
            this.Lb_Message = new Label();
            this.Bt_Ok = new Button();
            this.Pnl_Alert = new Panel();
            this.Lb_Alert = new Label();
            this.button1 = new Button();
            this.Pnl_Message.SuspendLayout();
            this.Pnl_Alert.SuspendLayout();
            base.SuspendLayout();
            this.button4.BackColor = Color.White;
            this.button4.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.button4.Location = new Point(12, 0x117);
            this.button4.Name = "button4";
            this.button4.Size = new Size(0xf8, 0x23);
            this.button4.TabIndex = 2;
            this.button4.Text = "Preview";
            this.button4.UseVisualStyleBackColor = false;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            this.button6.BackColor = Color.White;
            this.button6.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.button6.Location = new Point(12, 320);
            this.button6.Name = "button6";
            this.button6.Size = new Size(0xf8, 0x23);
            this.button6.TabIndex = 3;
            this.button6.Text = "Insert point";
            this.button6.UseVisualStyleBackColor = false;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            this.button5.BackColor = Color.White;
            this.button5.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.button5.Location = new Point(12, 0x169);
            this.button5.Name = "button5";
            this.button5.Size = new Size(0xf8, 0x23);
            this.button5.TabIndex = 4;
            this.button5.Text = "Close";
            this.button5.UseVisualStyleBackColor = false;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            this.TB_HPrisma.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.TB_HPrisma.Location = new Point(0x130, 0x94);
            this.TB_HPrisma.Name = "TB_HPrisma";
            this.TB_HPrisma.Size = new Size(190, 0x1d);
            this.TB_HPrisma.TabIndex = 5;
            this.TB_HPrisma.Text = "1.50";
            this.TB_HPrisma.GotFocus += new System.EventHandler(this.TextBoxHaveFocus);
            this.label2.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label2.ForeColor = Color.White;
            this.label2.Location = new Point(8, 0x94);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x11e, 0x1d);
            this.label2.TabIndex = 6;
            this.label2.Text = "Prism H.";
            this.Lb_Coordinate.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Lb_Coordinate.ForeColor = Color.White;
            this.Lb_Coordinate.Location = new Point(8, 0xf4);
            this.Lb_Coordinate.Name = "Lb_Coordinate";
            this.Lb_Coordinate.Size = new Size(0x1e2, 0x20);
            this.Lb_Coordinate.TabIndex = 8;
            this.Lb_Coordinate.Text = "East";
            this.label15.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label15.ForeColor = Color.White;
            this.label15.Location = new Point(12, 0xdd);
            this.label15.Name = "label15";
            this.label15.Size = new Size(0x1e2, 0x17);
            this.label15.TabIndex = 9;
            this.label15.Text = "NEW POINT COORDINATES";
            this.label15.TextAlign = ContentAlignment.TopCenter;
            this.label14.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label14.ForeColor = Color.White;
            this.label14.Location = new Point(8, 0xb7);
            this.label14.Name = "label14";
            this.label14.Size = new Size(0x11e, 0x20);
            this.label14.TabIndex = 10;
            this.label14.Text = "Note:";
            this.CB_NuoviPuntiNote.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.CB_NuoviPuntiNote.Location = new Point(0x130, 0xb7);
            this.CB_NuoviPuntiNote.Name = "CB_NuoviPuntiNote";
            this.CB_NuoviPuntiNote.Size = new Size(190, 0x20);
            this.CB_NuoviPuntiNote.TabIndex = 11;
            this.label13.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label13.ForeColor = Color.White;
            this.label13.Location = new Point(8, 110);
            this.label13.Name = "label13";
            this.label13.Size = new Size(290, 0x20);
            this.label13.TabIndex = 12;
            this.label13.Text = "Name:";
            this.CB_NuoviPunti_NomePunto.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.CB_NuoviPunti_NomePunto.Location = new Point(0x130, 110);
            this.CB_NuoviPunti_NomePunto.Name = "CB_NuoviPunti_NomePunto";
            this.CB_NuoviPunti_NomePunto.Size = new Size(190, 0x20);
            this.CB_NuoviPunti_NomePunto.TabIndex = 13;
            this.label12.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label12.ForeColor = Color.White;
            this.label12.Location = new Point(8, 0x48);
            this.label12.Name = "label12";
            this.label12.Size = new Size(290, 0x20);
            this.label12.TabIndex = 14;
            this.label12.Text = "Oc. point:";
            this.CB_NuoviPuntiStazione.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.CB_NuoviPuntiStazione.Location = new Point(0x130, 0x48);
            this.CB_NuoviPuntiStazione.Name = "CB_NuoviPuntiStazione";
            this.CB_NuoviPuntiStazione.Size = new Size(190, 0x20);
            this.CB_NuoviPuntiStazione.TabIndex = 15;
            this.CB_NuoviPuntiStazione.SelectedIndexChanged += new System.EventHandler(this.CB_NuoviPuntiStazione_SelectedIndexChanged);
            this.Lb_Descr.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Lb_Descr.ForeColor = Color.White;
            this.Lb_Descr.Location = new Point(12, 0x12);
            this.Lb_Descr.Name = "Lb_Descr";
            this.Lb_Descr.Size = new Size(0x1e2, 0x20);
            this.Lb_Descr.TabIndex = 1;
            this.Lb_Descr.Text = "DESCRIPTION OF NEW POINTS";
            this.Lb_Descr.TextAlign = ContentAlignment.TopCenter;
            this.Pnl_Message.BackColor = Color.DimGray;
            this.Pnl_Message.Controls.Add(this.Lb_Message);
            this.Pnl_Message.Controls.Add(this.Bt_Ok);
            this.Pnl_Message.Location = new Point(0x201, 0x15);
            this.Pnl_Message.Name = "Pnl_Message";
            this.Pnl_Message.Size = new Size(0x1b5, 0x14e);
            this.Pnl_Message.TabIndex = 0x10;
            this.Lb_Message.AutoSize = true;
            this.Lb_Message.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Lb_Message.ForeColor = Color.White;
            this.Lb_Message.Location = new Point(20, 0x1a);
            this.Lb_Message.Name = "Lb_Message";
            this.Lb_Message.Size = new Size(60, 0x18);
            this.Lb_Message.TabIndex = 0x12;
            this.Lb_Message.Text = "label1";
            this.Bt_Ok.BackColor = Color.White;
            this.Bt_Ok.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Bt_Ok.Location = new Point(0x124, 0x11e);
            this.Bt_Ok.Name = "Bt_Ok";
            this.Bt_Ok.Size = new Size(0x85, 0x23);
            this.Bt_Ok.TabIndex = 0x11;
            this.Bt_Ok.Text = "Ok";
            this.Bt_Ok.UseVisualStyleBackColor = false;
            this.Bt_Ok.Click += new System.EventHandler(this.Bt_Ok_Click);
            this.Pnl_Alert.BackColor = Color.DimGray;
            this.Pnl_Alert.BorderStyle = BorderStyle.Fixed3D;
            this.Pnl_Alert.Controls.Add(this.Lb_Alert);
            this.Pnl_Alert.Controls.Add(this.button1);
            this.Pnl_Alert.Location = new Point(0x201, 0x169);
            this.Pnl_Alert.Name = "Pnl_Alert";
            this.Pnl_Alert.Size = new Size(0x1b5, 0xc3);
            this.Pnl_Alert.TabIndex = 0x13;
            this.Lb_Alert.AutoSize = true;
            this.Lb_Alert.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Lb_Alert.ForeColor = Color.White;
            this.Lb_Alert.Location = new Point(20, 0x1a);
            this.Lb_Alert.Name = "Lb_Alert";
            this.Lb_Alert.Size = new Size(60, 0x18);
            this.Lb_Alert.TabIndex = 0x12;
            this.Lb_Alert.Text = "label1";
            this.button1.BackColor = Color.White;
            this.button1.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.button1.Location = new Point(0x129, 0x99);
            this.button1.Name = "button1";
            this.button1.Size = new Size(0x85, 0x23);
            this.button1.TabIndex = 0x11;
            this.button1.Text = "Ok";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.BackColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.ClientSize = new Size(0x1f7, 0x199);
            this.ControlBox = false;
            this.Controls.Add(this.Pnl_Alert);
            this.Controls.Add(this.Pnl_Message);
            this.Controls.Add(this.Lb_Descr);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.TB_HPrisma);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.Lb_Coordinate);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.CB_NuoviPuntiNote);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.CB_NuoviPunti_NomePunto);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.CB_NuoviPuntiStazione);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "Riepilogo1";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.Riepilogo1_Load);
            this.Pnl_Message.ResumeLayout(false);
            this.Pnl_Message.PerformLayout();
            this.Pnl_Alert.ResumeLayout(false);
            this.Pnl_Alert.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Called from Load. It builds the station list from the book and the notes list from
        /// Note.txt in the program directory, and sets the visible texts from "Italian£English"
        /// pairs.
        /// </summary>
        private void CaricaCombo()
        {
            DataTable table = new DataTable();

            #region Compilo i dati nella Combo 1, stazioni
            table = this.CreaDT_DatiStazioni();
            label12.Text = Trd.Trad("Stazione£Oc. point");
            label13.Text = Trd.Trad("Nome£Name");
            label2.Text = Trd.Trad("H Prisma£Prism H");
            label14.Text = Trd.Trad("Nota£Note");
            label15.Text = Trd.Trad("COORDINATE NUOVO PUNTO£NEW POIT COORDINATES");
            button4.Text = Trd.Trad("Anteprima£Preview");
            button6.Text = Trd.Trad("Inserisci punto£Insert point");
            button5.Text = Trd.Trad("Chiudi£Close");
            // `DisplayMember` is passed through the same `Trd.Trad` key as the column name built
            // in `CreaDT_DatiStazioni`, so the combo finds that column.
            CB_NuoviPuntiStazione.DisplayMember = Trd.Trad("Stazione£Occupied point");
            CB_NuoviPuntiStazione.DataSource = table;
            #endregion

            #region Acquisisco dati della tipologia....
            // Without Note.txt a message is shown and the notes combo stays unbound; the user can
            // still type a note, and the rest of the form works.
            if (!System.IO.File.Exists(SettaggiGlobali.DirProgramma + "Note.txt"))
                MessageBox.Show(Trd.Trad("Impossibile caricare l'archivio delle note: file inesistente£Unable to load file notes: File doesn't exist"), DatiApplicazione.Titolo);
            else
            {
                DataTable tablenote = new DataTable();
                tablenote = this.CreaDT_NoteTipol(SettaggiGlobali.DirProgramma + "Note.txt");

                CB_NuoviPuntiNote.DisplayMember = Trd.Trad("Nota£Note");

                CB_NuoviPuntiNote.DataSource = tablenote;
            }
            #endregion

        }

        /// <summary>
        /// One-column table holding a leading blank row and then the name of each book row of type
        /// "1", scanned over the first `NumPtRil` rows.
        /// </summary>
        private DataTable CreaDT_DatiStazioni()
        {
            DataTable temp = new DataTable();

            #region colonna 1 : Stazione
            DataColumn Stazione = new DataColumn(Trd.Trad("Stazione£Occupied point"));
            // -1 leaves the station name length unlimited.
            Stazione.MaxLength = -1;
            temp.Columns.Add(Stazione);
            #endregion

            #region Riga vuota
            // The blank first row makes the combo open with no station chosen.
            DataRow riga = temp.NewRow();
            riga[Trd.Trad("Stazione£Occupied point")] = "";
            temp.Rows.Add(riga);
            #endregion

            for (int i = 0; i < DatiLavoro.NumPtRil; i++)
            {
                if (DatiLavoro.Libretto[i].Tipo == "1")
                {
                    DataRow riga2 = temp.NewRow();
                    riga2[Trd.Trad("Stazione£Occupied point")] = DatiLavoro.Libretto[i].Nome.ToString();
                    temp.Rows.Add(riga2);
                }
            }
            return temp;
        }

        /// <summary>
        /// Reads the notes file line by line into a one-column table; the reader is closed only
        /// after the whole file has been read.
        /// </summary>
        private DataTable CreaDT_NoteTipol(string PathFile)
        {
            DataTable temp = new DataTable();

            #region colonna 2 : Note tipologia
            DataColumn Note = new DataColumn(Trd.Trad("Nota£Note"));
            // Values longer than 50 characters are rejected by the DataTable when the row is
            // filled.
            Note.MaxLength = 50;
            temp.Columns.Add(Note);
            #endregion

            StreamReader sr = new StreamReader(PathFile);
            string riga = "";
            #region Riga vuota
            DataRow riga2 = temp.NewRow();
            riga2[Trd.Trad("Nota£Note")] = "";
            temp.Rows.Add(riga2);
            #endregion
            // Each line of Note.txt contributes the piece returned by Stringhe.TokenF with ':' and
            // 2. One row is added per line, after a leading blank row.
            while ((riga = sr.ReadLine()) != null)
            {
                DataRow riga1 = temp.NewRow();
                riga1[Trd.Trad("Nota£Note")] = Stringhe.TokenF(riga, ":", 2);
                temp.Rows.Add(riga1);
            }
            sr.Close();

            return temp;
        }

        /// <summary>
        /// Shows the caller's title and the new point as fixed three-decimal E, N, Q.
        /// </summary>
        private void CaricaDatiDaEsterno()
        {
            Lb_Descr.Text = this.TitoloOperazione;
            Lb_Coordinate.Text = string.Format("E: {0:F3}, N: {1:F3}, Q: {2:F3}", Pt_E, Pt_N, Pt_Q);

        }

        #region Eventi

        /// <summary>
        /// The combos are filled before the external data is shown; binding the station combo can
        /// already raise `SelectedIndexChanged`.
        /// </summary>
        private void Riepilogo1_Load(object sender, EventArgs e)
        {
            CaricaCombo();
            CaricaDatiDaEsterno();
        }

        private void button5_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Picks the station's coordinates and proposes the next point name. For example, if the
        /// rows after station "300" are named 1, 5, 200 and 7, then 200 is skipped as a multiple of
        /// 100, the highest is 7 and "8" is proposed. If no numeric names follow, "301" is
        /// proposed.
        /// </summary>
        private void CB_NuoviPuntiStazione_SelectedIndexChanged(object sender, EventArgs e)
        {
            #region Calcolo il prossimo nome da assegnare
            bool onoff = false;

            int nomveri = 0;

            int nomint = 0;

            for (int i = 0; i < DatiLavoro.NumPtRil; i++)
            {
                // Once the station row has been passed, each following row up to the next station
                // is examined for its numeric name.
                if (onoff == true)
                {
                    // Ciclo dall'inzio delle battute della  stazione selezionata al suo vero inizio per vedere se ci sono 
                    // ptnew in mezzo.

                    if (DatiLavoro.Libretto[i].Tipo == "1")
                        break;

                    try
                    {
                        nomint = Convert.ToInt32(DatiLavoro.Libretto[i].Nome);
                        // Names divisible by 100, including 0, are ignored when searching for the
                        // highest number.
                        if (nomint % 100 == 0)
                            continue;

                        if (nomveri < nomint)
                            nomveri = nomint;
                    }
                    catch
                    { }
                    continue;
                }
                
                // Matching is by exact name among rows of type "1"; when several stations share a
                // name, the last match wins the coordinates.
                if (DatiLavoro.Libretto[i].Tipo == "1" && DatiLavoro.Libretto[i].Nome == CB_NuoviPuntiStazione.Text)
                {
                    Pt_E_st = DatiLavoro.Libretto[i].EST_LOC;
                    Pt_N_st = DatiLavoro.Libretto[i].NORD_LOC;
                    onoff = true;
                }
            }

            // A non-numeric station name with no numeric names after it throws in
            // `Convert.ToInt32`. The empty catch then leaves the name combo unchanged; the same
            // happens when the blank entry is selected.
            try
            {
                // sistemo il nome della stazione
                if (nomveri == 0)
                    nomveri = Convert.ToInt32(CB_NuoviPuntiStazione.Text) + 1;
                else
                    nomveri++;
                CB_NuoviPunti_NomePunto.Text = nomveri.ToString();
            }
            catch { }
            #endregion
        }

        /// <summary>
        /// Builds a fresh preview window and fills its `ListaOggetti` with text commands chosen by
        /// `TitoloOperazione`, then shows it modally.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            // Requires a selected combo entry and a non-empty point name before any drawing is
            // prepared.
            if (CB_NuoviPuntiStazione.SelectedIndex >= 0 & CB_NuoviPunti_NomePunto.Text.Length >= 1)
            {
                // Any earlier preview window is disposed and replaced, so each preview starts from
                // an empty object list.
                if (Finestre.Fin_SoloGrafica != null) Finestre.Fin_SoloGrafica.Dispose();
                Finestre.Fin_SoloGrafica = new SoloGrafica();
                Finestre.Fin_SoloGrafica.ListaOggetti.Clear();
                Finestre.Fin_SoloGrafica.Attiva_NuoviPunti = false;
                Finestre.Fin_SoloGrafica.Attiva_Strumento = true;

                if (this.TitoloOperazione == "PUNTO MEDIO DI UN SEGMENTO")
                {
                    #region Disegno segmento...
                    // Line command: LN, pen R, G, B, a fixed 1, then start E, N and end E, N with
                    // three decimals. Here it is the given segment between points 1 and 2.
                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("LN|{0}|{1}|{2}|1|{3:F3}|{4:F3}|{5:F3}|{6:F3}|", Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_1, Pt_N_1, Pt_E_2, Pt_N_2));
                    #endregion

                    #region disegno di collegamento dalla stazione al nuovo punto...
                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("LN|{0}|{1}|{2}|1|{3:F3}|{4:F3}|{5:F3}|{6:F3}|", Grafica.Pen_Rosso.Color.R, Grafica.Pen_Rosso.Color.G, Grafica.Pen_Rosso.Color.B, Pt_E_st, Pt_N_st, Pt_E, Pt_N));
                    #endregion

                    // Point command: PT, fill R, G, B, outline R, G, B, then E, N. The given
                    // points use a light-blue fill and the station a red fill.
                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("PT|{0}|{1}|{2}|{3}|{4}|{5}|{6:F3}|{7:F3}|", Color.LightSkyBlue.R, Color.LightSkyBlue.G, Color.LightSkyBlue.B, Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_1, Pt_N_1));
                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("PT|{0}|{1}|{2}|{3}|{4}|{5}|{6:F3}|{7:F3}|", Color.LightSkyBlue.R, Color.LightSkyBlue.G, Color.LightSkyBlue.B, Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_2, Pt_N_2));

                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("PT|{0}|{1}|{2}|{3}|{4}|{5}|{6:F3}|{7:F3}|", Color.Red.R, Color.Red.G, Color.Red.B, Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_st, Pt_N_st));
 
                    // Each branch ends with the new point as an NPT command holding only its E and
                    // N.
                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("NPT|{0:F3}|{1:F3}|", Pt_E, Pt_N));
                }
                if (this.TitoloOperazione == "ALLUNGAMENTO DI UN SEGMENTO AB")
                {
                    #region Identifico a quale sei tu e ti assegno il codice da disegnare
                    // The line is drawn from whichever of points 1 and 2 lies farther from the new
                    // point. For example, with A 10 m away and B 4 m away, it runs from A to the
                    // new point, so it covers the whole extended segment.
                    if (Topografia.Solutore.Distanza2D(Pt_E, Pt_N, Pt_E_1, Pt_N_1) > Topografia.Solutore.Distanza2D(Pt_E, Pt_N, Pt_E_2, Pt_N_2))
                    {
                        Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("LN|{0}|{1}|{2}|1|{3:F3}|{4:F3}|{5:F3}|{6:F3}|", Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_1, Pt_N_1, Pt_E, Pt_N));
                    }
                    else
                    {
                        Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("LN|{0}|{1}|{2}|1|{3:F3}|{4:F3}|{5:F3}|{6:F3}|", Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_2, Pt_N_2, Pt_E, Pt_N));
                    }
                    #endregion

                    #region disegno di collegamento dalla stazione al nuovo punto...
                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("LN|{0}|{1}|{2}|1|{3:F3}|{4:F3}|{5:F3}|{6:F3}|", Grafica.Pen_Rosso.Color.R, Grafica.Pen_Rosso.Color.G, Grafica.Pen_Rosso.Color.B, Pt_E_st, Pt_N_st, Pt_E, Pt_N));
                    #endregion

                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("PT|{0}|{1}|{2}|{3}|{4}|{5}|{6:F3}|{7:F3}|", Color.LightSkyBlue.R, Color.LightSkyBlue.G, Color.LightSkyBlue.B, Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_1, Pt_N_1));
                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("PT|{0}|{1}|{2}|{3}|{4}|{5}|{6:F3}|{7:F3}|", Color.LightSkyBlue.R, Color.LightSkyBlue.G, Color.LightSkyBlue.B, Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_2, Pt_N_2));

                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("PT|{0}|{1}|{2}|{3}|{4}|{5}|{6:F3}|{7:F3}|", Color.Red.R, Color.Red.G, Color.Red.B, Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_st, Pt_N_st));

                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("NPT|{0:F3}|{1:F3}|", Pt_E, Pt_N));
                }
                if (this.TitoloOperazione == "INTERSEZIONE DI 2 ALLINEAMENTI")
                {
                    #region Disegno i due allineamenti fino al nuovo punto
                    // The same farther-end rule is applied separately to alignment 1–2 and
                    // alignment 3–4, so each line reaches the intersection.
                    if (Topografia.Solutore.Distanza2D(Pt_E, Pt_N, Pt_E_1, Pt_N_1) > Topografia.Solutore.Distanza2D(Pt_E, Pt_N, Pt_E_2, Pt_N_2))
                    {
                        Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("LN|{0}|{1}|{2}|1|{3:F3}|{4:F3}|{5:F3}|{6:F3}|", Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_1, Pt_N_1, Pt_E, Pt_N));
                    }
                    else
                    {
                        Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("LN|{0}|{1}|{2}|1|{3:F3}|{4:F3}|{5:F3}|{6:F3}|", Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_2, Pt_N_2, Pt_E, Pt_N));
                    }

                    if (Topografia.Solutore.Distanza2D(Pt_E, Pt_N, Pt_E_3, Pt_N_3) > Topografia.Solutore.Distanza2D(Pt_E, Pt_N, Pt_E_4, Pt_N_4))
                    {
                        Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("LN|{0}|{1}|{2}|1|{3:F3}|{4:F3}|{5:F3}|{6:F3}|", Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_3, Pt_N_3, Pt_E, Pt_N));
                    }
                    else
                    {
                        Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("LN|{0}|{1}|{2}|1|{3:F3}|{4:F3}|{5:F3}|{6:F3}|", Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_4, Pt_N_4, Pt_E, Pt_N));
                    }
                    #endregion

                    #region disegno di collegamento dalla stazione al nuovo punto...
                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("LN|{0}|{1}|{2}|1|{3:F3}|{4:F3}|{5:F3}|{6:F3}|", Grafica.Pen_Rosso.Color.R, Grafica.Pen_Rosso.Color.G, Grafica.Pen_Rosso.Color.B, Pt_E_st, Pt_N_st, Pt_E, Pt_N));
                    #endregion

                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("PT|{0}|{1}|{2}|{3}|{4}|{5}|{6:F3}|{7:F3}|", Color.LightSkyBlue.R, Color.LightSkyBlue.G, Color.LightSkyBlue.B, Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_1, Pt_N_1));
                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("PT|{0}|{1}|{2}|{3}|{4}|{5}|{6:F3}|{7:F3}|", Color.LightSkyBlue.R, Color.LightSkyBlue.G, Color.LightSkyBlue.B, Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_2, Pt_N_2));

                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("PT|{0}|{1}|{2}|{3}|{4}|{5}|{6:F3}|{7:F3}|", Color.LightSkyBlue.R, Color.LightSkyBlue.G, Color.LightSkyBlue.B, Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_3, Pt_N_3));
                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("PT|{0}|{1}|{2}|{3}|{4}|{5}|{6:F3}|{7:F3}|", Color.LightSkyBlue.R, Color.LightSkyBlue.G, Color.LightSkyBlue.B, Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_4, Pt_N_4));

                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("PT|{0}|{1}|{2}|{3}|{4}|{5}|{6:F3}|{7:F3}|", Color.Red.R, Color.Red.G, Color.Red.B, Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_st, Pt_N_st));

                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("NPT|{0:F3}|{1:F3}|", Pt_E, Pt_N));
                }
                if (this.TitoloOperazione == "4° PUNTO DI UN PARALLELOGRAMMO")
                {
                    #region disegno del parallelogramma...
                    // The four sides are drawn in the order 1→2, 2→3, 3→new point, new point→1,
                    // closing the figure.
                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("LN|{0}|{1}|{2}|1|{3:F3}|{4:F3}|{5:F3}|{6:F3}|", Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_1, Pt_N_1, Pt_E_2, Pt_N_2));
                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("LN|{0}|{1}|{2}|1|{3:F3}|{4:F3}|{5:F3}|{6:F3}|", Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_2, Pt_N_2, Pt_E_3, Pt_N_3));
                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("LN|{0}|{1}|{2}|1|{3:F3}|{4:F3}|{5:F3}|{6:F3}|", Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_3, Pt_N_3, Pt_E, Pt_N));
                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("LN|{0}|{1}|{2}|1|{3:F3}|{4:F3}|{5:F3}|{6:F3}|", Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E, Pt_N, Pt_E_1, Pt_N_1));
                    #endregion

                    #region disegno di collegamento dalla stazione al nuovo punto...
                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("LN|{0}|{1}|{2}|1|{3:F3}|{4:F3}|{5:F3}|{6:F3}|", Grafica.Pen_Rosso.Color.R, Grafica.Pen_Rosso.Color.G, Grafica.Pen_Rosso.Color.B, Pt_E_st, Pt_N_st, Pt_E, Pt_N));
                    #endregion

                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("PT|{0}|{1}|{2}|{3}|{4}|{5}|{6:F3}|{7:F3}|", Color.LightSkyBlue.R, Color.LightSkyBlue.G, Color.LightSkyBlue.B, Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_1, Pt_N_1));
                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("PT|{0}|{1}|{2}|{3}|{4}|{5}|{6:F3}|{7:F3}|", Color.LightSkyBlue.R, Color.LightSkyBlue.G, Color.LightSkyBlue.B, Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_2, Pt_N_2));

                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("PT|{0}|{1}|{2}|{3}|{4}|{5}|{6:F3}|{7:F3}|", Color.LightSkyBlue.R, Color.LightSkyBlue.G, Color.LightSkyBlue.B, Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_3, Pt_N_3));

                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("PT|{0}|{1}|{2}|{3}|{4}|{5}|{6:F3}|{7:F3}|", Color.Red.R, Color.Red.G, Color.Red.B, Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_st, Pt_N_st));

                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("NPT|{0:F3}|{1:F3}|", Pt_E, Pt_N));
                }
                if (this.TitoloOperazione == "INTERSEZIONE PERPENDICOLARE AD AB DA P")
                {
                    double x1, y1; // queste sono solo variabili di passaggio.

                    #region disegno segmento iniziale..

                    // The result of `IntersezSegmentiR` for segment 1–2 against segment 3–new
                    // point selects the drawing. When it reports true, only segment 1–2 is drawn;
                    // otherwise a line runs from the farther of points 1 and 2 to the new point.
                    switch (Varie.Matematica.IntersezSegmentiR(Pt_E_1, Pt_N_1, Pt_E_2, Pt_N_2, Pt_E_3, Pt_N_3, Pt_E, Pt_N, out x1, out y1))
                    {
                        case true:
                            Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("LN|{0}|{1}|{2}|1|{3:F3}|{4:F3}|{5:F3}|{6:F3}|", Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_1, Pt_N_1, Pt_E_2, Pt_N_2));
                            break;
                        default:
                            if (Topografia.Solutore.Distanza2D(Pt_E_1, Pt_N_1, Pt_E, Pt_N) < Topografia.Solutore.Distanza2D(Pt_E_2, Pt_N_2, Pt_E, Pt_N))
                            {
                                Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("LN|{0}|{1}|{2}|1|{3:F3}|{4:F3}|{5:F3}|{6:F3}|", Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_2, Pt_N_2, Pt_E, Pt_N));
                            }
                            else
                            {
                                Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("LN|{0}|{1}|{2}|1|{3:F3}|{4:F3}|{5:F3}|{6:F3}|", Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_1, Pt_N_1, Pt_E, Pt_N));
                            }
                            break;
                    }
                    #endregion

                    #region disegno di collegamento dalla stazione al nuovo punto...
                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("LN|{0}|{1}|{2}|1|{3:F3}|{4:F3}|{5:F3}|{6:F3}|", Grafica.Pen_Rosso.Color.R, Grafica.Pen_Rosso.Color.G, Grafica.Pen_Rosso.Color.B, Pt_E_st, Pt_N_st, Pt_E, Pt_N));
                    #endregion

                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("PT|{0}|{1}|{2}|{3}|{4}|{5}|{6:F3}|{7:F3}|", Color.LightSkyBlue.R, Color.LightSkyBlue.G, Color.LightSkyBlue.B, Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_1, Pt_N_1));
                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("PT|{0}|{1}|{2}|{3}|{4}|{5}|{6:F3}|{7:F3}|", Color.LightSkyBlue.R, Color.LightSkyBlue.G, Color.LightSkyBlue.B, Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_2, Pt_N_2));

                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("PT|{0}|{1}|{2}|{3}|{4}|{5}|{6:F3}|{7:F3}|", Color.Red.R, Color.Red.G, Color.Red.B, Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_st, Pt_N_st));

                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("NPT|{0:F3}|{1:F3}|", Pt_E, Pt_N));

                }
                // Draws the base 1–2, the two sides from points 1 and 2 to the new point, and the
                // station link.
                if (this.TitoloOperazione == "TRILATERAZIONE")
                {
                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("LN|{0}|{1}|{2}|1|{3:F3}|{4:F3}|{5:F3}|{6:F3}|", Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Rosso.Color.B, Pt_E_1, Pt_N_1, Pt_E_2, Pt_N_2));
                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("LN|{0}|{1}|{2}|1|{3:F3}|{4:F3}|{5:F3}|{6:F3}|", Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Rosso.Color.B, Pt_E_1, Pt_N_1, Pt_E, Pt_N));
                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("LN|{0}|{1}|{2}|1|{3:F3}|{4:F3}|{5:F3}|{6:F3}|", Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Rosso.Color.B, Pt_E_2, Pt_N_2, Pt_E, Pt_N));
                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("LN|{0}|{1}|{2}|1|{3:F3}|{4:F3}|{5:F3}|{6:F3}|", Grafica.Pen_Rosso.Color.R, Grafica.Pen_Rosso.Color.G, Grafica.Pen_Rosso.Color.B, Pt_E_st, Pt_N_st, Pt_E, Pt_N));

                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("PT|{0}|{1}|{2}|{3}|{4}|{5}|{6:F3}|{7:F3}|", Color.LightSkyBlue.R, Color.LightSkyBlue.G, Color.LightSkyBlue.B, Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_1, Pt_N_1));
                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("PT|{0}|{1}|{2}|{3}|{4}|{5}|{6:F3}|{7:F3}|", Color.LightSkyBlue.R, Color.LightSkyBlue.G, Color.LightSkyBlue.B, Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_2, Pt_N_2));

                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("PT|{0}|{1}|{2}|{3}|{4}|{5}|{6:F3}|{7:F3}|", Color.Red.R, Color.Red.G, Color.Red.B, Grafica.Pen_Nero.Color.R, Grafica.Pen_Nero.Color.G, Grafica.Pen_Nero.Color.B, Pt_E_st, Pt_N_st));

                    Finestre.Fin_SoloGrafica.ListaOggetti.Add(String.Format("NPT|{0:F3}|{1:F3}|", Pt_E, Pt_N));
                }

                // The window is disposed right after the modal dialog closes;
                // `Finestre.Fin_SoloGrafica` still holds that disposed instance until the next
                // preview replaces it.
                Finestre.Fin_SoloGrafica.ShowDialog();
                Finestre.Fin_SoloGrafica.Dispose();
            }
            else
                MessageBox.Show(Trd.Trad("Selezionare una stazione per visualizzare l'anteprima£Select an occupied point to preview"),Trd.Trad("Nuovi punti£New points"));
        }

        /// <summary>
        /// Works only for the six known titles. It locates the station and the end of its readings,
        /// derives the orientation from the first reading after the station, and shows the
        /// resulting measurements in the message panel for confirmation.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            if (this.TitoloOperazione == "PUNTO MEDIO DI UN SEGMENTO" || this.TitoloOperazione == "ALLUNGAMENTO DI UN SEGMENTO AB" || this.TitoloOperazione == "INTERSEZIONE DI 2 ALLINEAMENTI" || this.TitoloOperazione == "4° PUNTO DI UN PARALLELOGRAMMO" || this.TitoloOperazione == "INTERSEZIONE PERPENDICOLARE AD AB DA P" || this.TitoloOperazione == "TRILATERAZIONE")
            {
                int i;

                #region Cerco stazione e pt nuovo

                #region Se la combo non ha nessun dato...
                // An empty station shows the alert panel and stops; the panel is moved from its
                // off-form design position to the centre of the client area.
                if (CB_NuoviPuntiStazione.Text == "")
                {
                    this.Pnl_Alert.Visible = true;
                    this.Pnl_Alert.Location = new Point((this.ClientSize.Width / 2) - (this.Pnl_Alert.Size.Width / 2), (this.ClientSize.Height / 2) - (this.Pnl_Alert.Size.Height / 2));
                    this.Lb_Alert.Text = Trd.Trad("ATTENZIONE!\n\nnon è possibile effettuare il calcolo poichè\nnon è stata selezionata la stazione (154)£CAUTION!\n\nImpossible to calculate occupied point isn't selected (154)Dati mancanti£Missing data");
                }
                #endregion
                else
                {
                    #region cerco la stazione
                    // The scan stops at the end of the book; the rows past it may still hold the
                    // blanked rows of a longer job. If no station matches, IndST ends there.
                    for (i = 0; i < DatiLavoro.NumPtRil; i++)
                    {
                        if (DatiLavoro.Libretto[i].Tipo == "1")
                        {
                            if (DatiLavoro.Libretto[i].Nome == CB_NuoviPuntiStazione.Text)
                            {
                                break;
                            }
                        }
                    }
                    // `IndNewPt` ends on the next station row after `IndST`, or on `NumPtRil`,
                    // which is the slot the new row will take. For example, with a station at 4
                    // and the next station at 8, `IndNewPt` is 8.
                    this.IndST = i;
                    i++;
                    while (i < DatiLavoro.NumPtRil && DatiLavoro.Libretto[i].Tipo != "1")
                    {
                        i++;
                    }
                    this.IndNewPt = i;
                    #endregion

                    #region calcolo se posso calcolare
                    // A difference of 1 or less means no reading follows the station, so there is
                    // nothing to orient on.
                    if (IndNewPt - IndST <= 1)
                    {
                        this.Pnl_Alert.Visible = true;
                        this.Pnl_Alert.Location = new Point((this.ClientSize.Width / 2) - (this.Pnl_Alert.Size.Width / 2), (this.ClientSize.Height / 2) - (this.Pnl_Alert.Size.Height / 2));
                        this.Lb_Alert.Text = Trd.Trad("ATTENZIONE!\n\nnon è possibile effettuare il calcolo poichè non sono presenti punti per l'orientamento della stazione (152)£CAUTION!\n\nImpossible to calculate : there aren't points for the orientation of the occupied point (152)Dati mancanti£Missing data");
                    }
                    #endregion
                    else
                    {
                        double AngTeor;

                        // The value from `TrovaAngolo` is taken as radians and turned into gons (π
                        // = 200), then mapped as 100 − angle and wrapped once. For example, π/4
                        // gives 400 − 50 + 100 = 450, and the wrap gives 50. Exactly 400 is left
                        // as 400.
                        AngTeor = 400 - Topografia.Solutore.TrovaAngolo(DatiLavoro.Libretto[IndST].EST_LOC, DatiLavoro.Libretto[IndST].NORD_LOC, DatiLavoro.Libretto[IndST + 1].EST_LOC, DatiLavoro.Libretto[IndST + 1].NORD_LOC) / Math.PI * 200 + 100;
                        if (AngTeor > 400) { AngTeor -= 400; }
                        if (AngTeor < 0) { AngTeor += 400; }

                        // The same conversion is applied to the direction from the station to the
                        // new point.
                        Double AngNuoviPt = 400 - Topografia.Solutore.TrovaAngolo(DatiLavoro.Libretto[IndST].EST_LOC, DatiLavoro.Libretto[IndST].NORD_LOC, Pt_E, Pt_N) / Math.PI * 200 + 100;
                        if (AngNuoviPt > 400) { AngNuoviPt -= 400; }
                        if (AngNuoviPt < 0) { AngNuoviPt += 400; }


                        // The orientation offset is the first reading's field angle minus its
                        // computed angle, and it is added to the new point's angle. For example,
                        // 120 − 50 + 80 gives 150, wrapped once into 0..400.
                        Double AngCamp = DatiLavoro.Libretto[IndST + 1].AngCampagna - AngTeor + AngNuoviPt;
                        if (AngCamp > 400) { AngCamp -= 400; }
                        if (AngCamp < 0) { AngCamp += 400; }


                        Double Hprismad = 0;
                        // The prism height is parsed with the current culture; text that does not
                        // parse counts as 0.
                        try { Hprismad = Convert.ToDouble(this.TB_HPrisma.Text); }
                        catch { Hprismad = 0; }
                        // Height difference between new point plus prism height and station height
                        // plus station instrument height, as `calcze` receives it.
                        Double DeltaQ = (this.Pt_Q + Hprismad) - (DatiLavoro.Libretto[IndST].QUOTA_ASS + DatiLavoro.Libretto[IndST].HStazione);

                        // Horizontal distance between the station and the new point from their
                        // local coordinates.
                        Double DRiad = Topografia.Solutore.Distanza2D(DatiLavoro.Libretto[IndST].EST_LOC, DatiLavoro.Libretto[IndST].NORD_LOC, Pt_E, Pt_N);
                        double ZenNuovPt = 0;

                        // `calcze` fills the zenith from the horizontal distance and the height
                        // difference; the zenith is then used in gons.
                        Topografia.Solutore.calcze(DRiad, DeltaQ, ref ZenNuovPt);

                        // Slope distance is horizontal distance / sin(zenith) with the zenith
                        // converted from gons. For example, at 100 gon the sine is 1 and both
                        // distances are equal.
                        Double DIncl = DRiad / (Math.Sin(ZenNuovPt / (Double)200 * Math.PI));


                        // The panel is only shown here; the row is written when its Ok button is
                        // pressed.
                        Pnl_Message.Visible = true;
                        Pnl_Message.Location = new Point(((this.ClientSize.Width) / 2) - (Pnl_Message.Size.Width / 2), ((this.ClientSize.Height) / 2) - (Pnl_Message.Size.Height / 2));
                        Lb_Message.Text = string.Format(Trd.Trad("Nuovo punto di coordinate\nx = {0:F3}\ny = {1:F3}\nz = {2:F3}\n\nDist. ridotta {3:F3}\nDist. Inclinata {4:F3}\nAzimuth {5:F3}\nAngolo campagna {6:F3}\n\nAppendere il dato alla stazione {7}£New point at coordinates\nx = {0:F3}\ny = {1:F3}\nz = {2:F3}\n\nDist. {3:F3}\nSlope Dist. {4:F3}\nAzimuth {5:F3}\nAngle {6:F3}\n\nHang up append datum to the occupied point {7}"), Pt_E, Pt_N, Pt_Q, DRiad, DIncl, AngNuoviPt, AngCamp, CB_NuoviPuntiStazione.Text);

                        // Stores field angle, zenith and slope distance for `Dato1`..`Dato3`; the
                        // fields below keep the rest for the row.
                        this.ImpostaDatiPerSalvataggio(AngCamp, ZenNuovPt, DRiad, DIncl, DeltaQ);

                        this.ACamp = AngCamp;
                        this.AZen = ZenNuovPt;
                        this.DRid = DRiad;
                        this.DInc = DIncl;
                        this.HPrism = Hprismad;
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Keeps only the field angle, zenith and slope distance.
        /// </summary>
        public void ImpostaDatiPerSalvataggio(double AngCamp, double Zenith, double DistRid, double DistIncl, double Disl)
        {
            DatiLib_1 = AngCamp;
            DatiLib_2 = Zenith;
            DatiLib_3 = DistIncl;
        }

        #endregion

        /// <summary>
        /// Integer arithmetic: the width equals `SchermoLarghezza` and the height is scaled from 22
        /// on a 320-high screen. For example, a 640-high screen gives 44.
        /// </summary>
        Rectangle Testata = new Rectangle(0, 0, 240 * DatiApplicazione.SchermoLarghezza / 240, 22 * DatiApplicazione.SchermoAltezza / 320);
        private TextBox TextBoxDaModificare = new TextBox();
        private ComboBox ComboBoxDaModificare = new ComboBox();

        /// <summary>
        /// Remembers the last text box that gained focus; only `TB_HPrisma` is wired to it.
        /// </summary>
        private void TextBoxHaveFocus(object sender, EventArgs e)
        {
            TextBoxDaModificare = (TextBox)sender;
        }

        private void ComboBoxHaveFocus(object sender, EventArgs e)
        {
            ComboBoxDaModificare = (ComboBox)sender;
        }

        /// <summary>
        /// Opens a slot at `IndNewPt` by copying each row one place up, starting from index
        /// `NumPtRil`. The book must therefore have room for one more row. For example, with 10
        /// rows and `IndNewPt` 6, rows 9..5 move to 10..6, and row 6 is then overwritten.
        /// </summary>
        private void Bt_Ok_Click(object sender, EventArgs e)
        {
            int o = DatiLavoro.NumPtRil;
            // The loop stops after copying row `IndNewPt − 1` into `IndNewPt`, so any field not
            // set below keeps what that previous row held.
            while (!(IndNewPt - 1 == o))
            {
                //setto la nuova riga con quella precedente
                DatiLavoro.Libretto[o] = DatiLavoro.Libretto[o - 1];
                o--;
            }
            //inserisco la nuova riga

            DatiLavoro.Libretto[IndNewPt].Tipo = "2";
            // The new row is type "2", named and annotated from the combos, and placed at the
            // computed coordinates with both local and partial heights set to zero.
            DatiLavoro.Libretto[IndNewPt].Nome = CB_NuoviPunti_NomePunto.Text;
            DatiLavoro.Libretto[IndNewPt].Nota = CB_NuoviPuntiNote.Text;
            DatiLavoro.Libretto[IndNewPt].QUOTA_LOC = 0;
            DatiLavoro.Libretto[IndNewPt].QUOTA_PAR = 0;
            DatiLavoro.Libretto[IndNewPt].EST_LOC = Pt_E;
            DatiLavoro.Libretto[IndNewPt].NORD_LOC = Pt_N;
            DatiLavoro.Libretto[IndNewPt].QUOTA_ASS = Pt_Q;
            DatiLavoro.Libretto[IndNewPt].AngCampagna = this.ACamp;
            DatiLavoro.Libretto[IndNewPt].DistInclinata = this.DInc;
            DatiLavoro.Libretto[IndNewPt].DistRidotta = this.DRid;
            DatiLavoro.Libretto[IndNewPt].Zenith = this.AZen;
            DatiLavoro.Libretto[IndNewPt].DatiInputBackup = "";

            DatiLavoro.Libretto[IndNewPt].Dato1 = this.DatiLib_1;
            DatiLavoro.Libretto[IndNewPt].Dato2 = this.DatiLib_2;
            DatiLavoro.Libretto[IndNewPt].Dato3 = this.DatiLib_3;
            DatiLavoro.Libretto[IndNewPt].HPrisma = this.HPrism;
            // The new reading takes the instrument height of the station it is attached to.
            DatiLavoro.Libretto[IndNewPt].HStazione = DatiLavoro.Libretto[IndST].HStazione;

            // The count is raised only after the row is written, so the new row becomes part of
            // the book.
            DatiLavoro.NumPtRil++;


            Close();
        }

        /// <summary>
        /// Only hides the alert; the form and its data are left as they were.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.Pnl_Alert.Visible = false;
        }
    }
}
