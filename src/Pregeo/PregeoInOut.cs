/*
 * Shows a fixed-size dialog that either imports a pipe-delimited survey file into the shared
 * DatiLavoro libretto or previews and saves the libretto in one of three text formats. Load picks
 * the mode from TitoloFinestra. In load mode it reads the file, tags each non-empty line with the
 * code from IdentificaLineaPregeo and caches it in dafile; the confirm button then parses that
 * cache in CaricaDaFile, building points and closed-contour strings. In export mode Load copies
 * the contours and RicaricoAnteprimaFilePregeo fills the text box, which SalvaSuFile writes out as
 * it stands. Callers must set the public fields before the form loads, because Load reads them.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

using welveVan.Libretto;
using welveVan.Libretto.Celerimetrico;

namespace welveVan.Pregeo
{
    /// <summary>
    /// Descrizione di riepilogo per PregeoInOut.
    /// </summary>
    public class PregeoInOut : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label LB_NomeFile;
        /// <summary>
        /// Drawing surface for the form, created in the constructor and disposed in Dispose before
        /// the base form is released.
        /// </summary>
        private System.Drawing.Graphics g;
        /// <summary>
        /// Second drawing surface for the form, also created in the constructor.
        /// </summary>
        private System.Drawing.Graphics e1;
        private System.Windows.Forms.TextBox TB_File;
        private System.Windows.Forms.Label LB_TipoPregeo;

        /// <summary>
        /// File name only. In load mode it is joined to PercorsoFileDaCaricare with a backslash; in
        /// export mode it is joined to SettaggiGlobali.DirFilePregeo. Load also shows it in
        /// LB_NomeFile.
        /// </summary>
        public string NomeFileDaCaricare = "";
        /// <summary>
        /// Selects the behaviour of Load and of the confirm button. If it matches neither
        /// translated title, the export layout is shown, nothing is read or previewed, and the
        /// confirm button does nothing.
        /// </summary>
        public string TitoloFinestra = "";
        /// <summary>
        /// Folder of the file to import. Only the load-mode paths use it.
        /// </summary>
        public string PercorsoFileDaCaricare = "";

        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox PB_Carica;
        private System.Windows.Forms.PictureBox PB_Annulla;
        private System.Windows.Forms.Panel Pnl_TipoEsportazione;
        private System.Windows.Forms.RadioButton RB_P_Plan;
        private System.Windows.Forms.RadioButton RB_P_Altim;
        private System.Windows.Forms.RadioButton RB_P_Altim_Prisma;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Cache of classified lines, each stored as "code|original line", where the code is the
        /// IdentificaLineaPregeo result. Lines with code -1 are kept too, so header, station and
        /// contour lines still reach CaricaDaFile. Load fills it only in load mode and skips empty
        /// lines.
        /// </summary>
        ArrayList dafile = new System.Collections.ArrayList();
        /// <summary>
        /// Passed by reference to FinWork.ControlloRipetizioneAutomatica before and after the
        /// computation that CaricaDaFile starts. Within this class, only those calls use this flag
        /// and RipetiHStazioneAuto.
        /// </summary>
        bool RipetiHPrismaAuto;
        bool RipetiHStazioneAuto;
        /// <summary>
        /// String copy of DatiLavoro.ContorniLibretto, taken when the export window loads. Every
        /// preview builds its contour lines from this copy.
        /// </summary>
        ArrayList TmpContorni = new System.Collections.ArrayList();

        /// <summary>
        /// Format of the preview now in TB_File. It starts at -1, so the first call to
        /// RicaricoAnteprimaFilePregeo always builds a preview.
        /// </summary>
        int FormatoAnteprima = -1;
        // 0 = planimetrico; 1 = altimetrico; 2 = altimetrico con asta

        public PregeoInOut()
        {
            //
            // Necessaria per il supporto di Progettazione Windows Form
            //
            InitializeComponent();

            // Both surfaces are created after InitializeComponent, so the form's handle and
            // controls already exist.
            g = this.CreateGraphics();
            e1 = this.CreateGraphics();

        }

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the first drawing surface before the base class disposes the form's
            // controls.
            g.Dispose();
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form
        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PregeoInOut));
            this.label1 = new System.Windows.Forms.Label();
            this.LB_NomeFile = new System.Windows.Forms.Label();
            this.TB_File = new System.Windows.Forms.TextBox();
            this.LB_TipoPregeo = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.Pnl_TipoEsportazione = new System.Windows.Forms.Panel();
            this.RB_P_Altim_Prisma = new System.Windows.Forms.RadioButton();
            this.RB_P_Altim = new System.Windows.Forms.RadioButton();
            this.RB_P_Plan = new System.Windows.Forms.RadioButton();
            this.PB_Annulla = new System.Windows.Forms.PictureBox();
            this.PB_Carica = new System.Windows.Forms.PictureBox();
            this.Pnl_TipoEsportazione.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Annulla)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Carica)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(12, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 33);
            this.label1.TabIndex = 3;
            this.label1.Text = "File:";
            // 
            // LB_NomeFile
            // 
            this.LB_NomeFile.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_NomeFile.ForeColor = System.Drawing.Color.White;
            this.LB_NomeFile.Location = new System.Drawing.Point(73, 39);
            this.LB_NomeFile.Name = "LB_NomeFile";
            this.LB_NomeFile.Size = new System.Drawing.Size(190, 32);
            this.LB_NomeFile.TabIndex = 5;
            // 
            // TB_File
            // 
            this.TB_File.AcceptsReturn = true;
            this.TB_File.AcceptsTab = true;
            this.TB_File.BackColor = System.Drawing.Color.White;
            this.TB_File.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_File.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.TB_File.Location = new System.Drawing.Point(6, 76);
            this.TB_File.MaxLength = 999999;
            this.TB_File.Multiline = true;
            this.TB_File.Name = "TB_File";
            this.TB_File.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.TB_File.Size = new System.Drawing.Size(964, 293);
            this.TB_File.TabIndex = 0;
            this.TB_File.WordWrap = false;
            // 
            // LB_TipoPregeo
            // 
            this.LB_TipoPregeo.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_TipoPregeo.ForeColor = System.Drawing.Color.White;
            this.LB_TipoPregeo.Location = new System.Drawing.Point(73, 7);
            this.LB_TipoPregeo.Name = "LB_TipoPregeo";
            this.LB_TipoPregeo.Size = new System.Drawing.Size(313, 30);
            this.LB_TipoPregeo.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(12, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 28);
            this.label4.TabIndex = 4;
            this.label4.Text = "Tipo:";
            // 
            // Pnl_TipoEsportazione
            // 
            this.Pnl_TipoEsportazione.Controls.Add(this.RB_P_Altim_Prisma);
            this.Pnl_TipoEsportazione.Controls.Add(this.RB_P_Altim);
            this.Pnl_TipoEsportazione.Controls.Add(this.RB_P_Plan);
            this.Pnl_TipoEsportazione.Location = new System.Drawing.Point(6, 2);
            this.Pnl_TipoEsportazione.Name = "Pnl_TipoEsportazione";
            this.Pnl_TipoEsportazione.Size = new System.Drawing.Size(978, 68);
            this.Pnl_TipoEsportazione.TabIndex = 1;
            this.Pnl_TipoEsportazione.Visible = false;
            // 
            // RB_P_Altim_Prisma
            // 
            this.RB_P_Altim_Prisma.Font = new System.Drawing.Font("Arial", 13F);
            this.RB_P_Altim_Prisma.ForeColor = System.Drawing.Color.White;
            this.RB_P_Altim_Prisma.Location = new System.Drawing.Point(8, 36);
            this.RB_P_Altim_Prisma.Name = "RB_P_Altim_Prisma";
            this.RB_P_Altim_Prisma.Size = new System.Drawing.Size(512, 24);
            this.RB_P_Altim_Prisma.TabIndex = 0;
            this.RB_P_Altim_Prisma.Text = "Altimetric cadastral format with height target rod";
            this.RB_P_Altim_Prisma.Click += new System.EventHandler(this.RicaricoAnteprimaFilePregeo);
            // 
            // RB_P_Altim
            // 
            this.RB_P_Altim.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RB_P_Altim.ForeColor = System.Drawing.Color.White;
            this.RB_P_Altim.Location = new System.Drawing.Point(347, 7);
            this.RB_P_Altim.Name = "RB_P_Altim";
            this.RB_P_Altim.Size = new System.Drawing.Size(249, 24);
            this.RB_P_Altim.TabIndex = 1;
            this.RB_P_Altim.Text = "Altimetric cadastral format";
            this.RB_P_Altim.Click += new System.EventHandler(this.RicaricoAnteprimaFilePregeo);
            // 
            // RB_P_Plan
            // 
            this.RB_P_Plan.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RB_P_Plan.ForeColor = System.Drawing.Color.White;
            this.RB_P_Plan.Location = new System.Drawing.Point(8, 6);
            this.RB_P_Plan.Name = "RB_P_Plan";
            this.RB_P_Plan.Size = new System.Drawing.Size(274, 24);
            this.RB_P_Plan.TabIndex = 2;
            this.RB_P_Plan.Text = "Planimetric cadastral format";
            this.RB_P_Plan.Click += new System.EventHandler(this.RicaricoAnteprimaFilePregeo);
            // 
            // PB_Annulla
            // 
            this.PB_Annulla.Image = ((System.Drawing.Image)(resources.GetObject("PB_Annulla.Image")));
            this.PB_Annulla.Location = new System.Drawing.Point(906, 393);
            this.PB_Annulla.Name = "PB_Annulla";
            this.PB_Annulla.Size = new System.Drawing.Size(64, 64);
            this.PB_Annulla.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PB_Annulla.TabIndex = 8;
            this.PB_Annulla.TabStop = false;
            this.PB_Annulla.Click += new System.EventHandler(this.PB_Annulla_Click);
            // 
            // PB_Carica
            // 
            this.PB_Carica.Image = ((System.Drawing.Image)(resources.GetObject("PB_Carica.Image")));
            this.PB_Carica.Location = new System.Drawing.Point(820, 393);
            this.PB_Carica.Name = "PB_Carica";
            this.PB_Carica.Size = new System.Drawing.Size(64, 64);
            this.PB_Carica.TabIndex = 7;
            this.PB_Carica.TabStop = false;
            this.PB_Carica.Click += new System.EventHandler(this.PB_Carica_Click);
            // 
            // PregeoInOut
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(982, 469);
            this.Controls.Add(this.PB_Annulla);
            this.Controls.Add(this.PB_Carica);
            this.Controls.Add(this.TB_File);
            this.Controls.Add(this.Pnl_TipoEsportazione);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.LB_NomeFile);
            this.Controls.Add(this.LB_TipoPregeo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PregeoInOut";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.ImportPregeo_Load);
            this.Pnl_TipoEsportazione.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PB_Annulla)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Carica)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// The window has two modes chosen by TitoloFinestra: 1 shows the loaded file with its
        /// detected type, and 2 shows the export format choice and a preview. Mode 1 is picked only
        /// when the title equals the translated load title. Both titles are compared with the
        /// translated texts the callers pass, so the strings must be kept in step with the caller.
        /// </summary>
        private void ImportPregeo_Load(object sender, System.EventArgs e)
        {
            // Starts from the export layout; only an exact match with the load title below
            // switches it to 1.
            int ModalitaFinestra = 2;

            // The captions set in the designer are replaced here with the translated texts. Each
            // source string holds an Italian and an English text separated by the pound sign.
            RB_P_Plan.Text = string.Format(Trd.Trad("Pregreo planimetrico£Planimetric cadastral format"));
            RB_P_Altim.Text = string.Format(Trd.Trad("Pregeo altimetrico£Altimetric cadastral format"));
            RB_P_Altim_Prisma.Text = string.Format(Trd.Trad("Pregeo altimetrico con altezza prisma£Altimetric cadastral format with height target rod"));

            // The translated title is compared again further down, so both checks depend on the
            // same Trd.Trad result.
            if (TitoloFinestra == Trd.Trad("Carica file pregeo£Load dat file")) ModalitaFinestra = 1;

            // The labels in the top strip and the radio-button panel occupy the same area, so each
            // mode shows only one group.
            label4.Visible = ModalitaFinestra == 1;
            LB_TipoPregeo.Visible = ModalitaFinestra == 1;
            label1.Visible = ModalitaFinestra == 1;
            LB_NomeFile.Visible = ModalitaFinestra == 1;
            Pnl_TipoEsportazione.Visible = ModalitaFinestra == 2;
            RB_P_Plan.Visible = ModalitaFinestra == 2;
            RB_P_Altim.Visible = ModalitaFinestra == 2;
            RB_P_Altim_Prisma.Visible = ModalitaFinestra == 2;

            // Repaints the new layout before the wait cursor is set and the file is read.
            this.Refresh();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            LB_NomeFile.Text = NomeFileDaCaricare;
            StreamReader f1;
            string Linea = "";
            bool PF = false;
            bool PA = false;
            int TLinea = -1;
            if (TitoloFinestra == Trd.Trad("Carica file pregeo£Load dat file"))
            {
                // Builds the path with a backslash separator and opens the file with the reader's
                // default encoding.
                f1 = new StreamReader(PercorsoFileDaCaricare + "\\" + NomeFileDaCaricare);
                TB_File.Text = "";
                while ((Linea = f1.ReadLine()) != null)
                {
                    // Every line, blank ones included, is echoed to the text box with CRLF, so the
                    // box shows the whole file as it was read.
                    TB_File.Text += Linea + "\r\n";
                    if (Linea != "")
                    {
                        // Only non-empty lines are classified and cached. Codes 0 and 2 mark
                        // planimetric content, and codes 1, 3 and 4 mark altimetric content. The
                        // single-bar operators evaluate every comparison, which does not change
                        // the result.
                        TLinea = IdentificaLineaPregeo(Linea);
                        if (TLinea == 0 | TLinea == 2) PF = true;
                        if (TLinea == 1 | TLinea == 3 | TLinea == 4) PA = true;
                        // Prefixing the code lets CaricaDaFile reuse the classification without
                        // parsing the line again.
                        dafile.Add(TLinea.ToString() + "|" + Linea);
                    }
                }
                f1.Close();

                // The four branches cover every combination of the two flags, so the label is
                // always set. For example, one code-0 line and one code-3 line give the
                // mixed-format text.
                if (PF && !PA) LB_TipoPregeo.Text = Trd.Trad("PREGEO PLANIMETRICO£PLANIMETRIC CADASTRAL FORMAT");
                else if (!PF && PA) LB_TipoPregeo.Text = Trd.Trad("PREGEO ALTIMETRICO£ALTIMETRIC CADASTRAL FORMAT");
                else if (PF && PA) LB_TipoPregeo.Text = Trd.Trad("PREGEO MODALITA' MISTA£MIXED MODALITY CADASTRAL FORMAT");
                else if (!PF && !PA) LB_TipoPregeo.Text = Trd.Trad("DATI NON TROVATI£DATA NOT FOUND");
            }
            else if (TitoloFinestra == Trd.Trad("Esporta file pregeo£Export dat file"))
            {
                // Ripulisco l'array dei contorni e passo i contorni della pianta creata
                TmpContorni.Clear();
                // Each entry is converted to a string, so the preview never depends on later
                // changes to the libretto's contour list.
                for (int i = 0; i < DatiLavoro.ContorniLibretto.Count; i++)
                    TmpContorni.Add(Convert.ToString(DatiLavoro.ContorniLibretto[i]));

                Pnl_TipoEsportazione.Visible = true;
                // Pre-selects the altimetric format with rod height. The direct call below builds
                // that preview, because FormatoAnteprima is still -1.
                RB_P_Altim_Prisma.Checked = true;
                RicaricoAnteprimaFilePregeo(null, null);

            }

            // Restores the normal cursor after either branch, or right away when the title matched
            // neither.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

        }

        /// <summary>
        /// Returns a format code for one line, or -1. Only lines that begin with "1" or "2" get a
        /// code. With "1": three tokens give 1 if the third parses as a double and 0 if it does
        /// not; four tokens give 1. With "2": four tokens give 2; five tokens give 3 if the fifth
        /// parses and 2 if it does not; six or more give 4 if the sixth parses and 3 if it does
        /// not. Parsing uses the current culture.
        /// </summary>
        private int IdentificaLineaPregeo(string Linea)
        {
            // Token counting and extraction are both delegated to Stringhe with the pipe as
            // separator; the count decides every branch below.
            int NTok = Stringhe.NumToken(Linea, "|");


            // StartsWith checks only the first character, so any line whose first character is 1,
            // such as one beginning "10", takes this branch.
            if (Linea.StartsWith("1"))
            {
                // punto planimetrico con o senza distanza
                if (NTok == 3)
                {
                    try
                    {
                        // The conversion is only a test; its value is discarded, and a failure
                        // selects the lower code.
                        Convert.ToDouble(Stringhe.TokenF(Linea, "|", NTok));
                    }
                    catch
                    {
                        return 0;
                    }
                    return 1;
                }
                else if (NTok == 4) return 1;
            }
            else if (Linea.StartsWith("2"))
            {
                // punto altimetrico planimetrico solo angolo++
                if (NTok == 4) return 2;

                // punto altimetrico planimetrico solo angolo+distanza
                else if (NTok == 5)
                {
                    try
                    {
                        Convert.ToDouble(Stringhe.TokenF(Linea, "|", NTok));
                    }
                    catch
                    {
                        return 2;
                    }

                    return 3;
                }
                else if (NTok >= 6)
                {
                    try
                    {
                        // With six or more tokens, only the sixth is tested, whatever follows it.
                        Convert.ToDouble(Stringhe.TokenF(Linea, "|", 6));
                    }
                    catch
                    {
                        return 3;
                    }

                    return 4;
                }

            }

            // Reached by lines with other leading characters and by "1" or "2" lines with a token
            // count that no branch handles.
            return -1;

        }

        /// <summary>
        /// Writes one point into the libretto slot at index NumPtRil and then advances the counter,
        /// so successive calls fill consecutive slots. That slot must already exist in
        /// DatiLavoro.Libretto. Name, note and both heights are stored for every type, and angle,
        /// zenith and slant distance only for type "2".
        /// </summary>
        private void InserisciLineaLibretto(string Tipo, string Nome, string Nota, double HPrisma, double HStazione, string DatiInputBackup,
            double AngoloCampagna, double DistanzaRidotta, double DistanzaInclinata, double Zenith, double Dislivello)
        {

            DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = Tipo;
            DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = Nome;
            DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = Nota;
            DatiLavoro.Libretto[DatiLavoro.NumPtRil].HStazione = HStazione;
            DatiLavoro.Libretto[DatiLavoro.NumPtRil].HPrisma = HPrisma;

            // Every call in this class passes an empty string here.
            DatiLavoro.Libretto[DatiLavoro.NumPtRil].DatiInputBackup = DatiInputBackup;

            if (Tipo == "2")
            {
                // Dato1, Dato2 and Dato3 receive horizontal angle, zenith and slant distance, in
                // that order.
                DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato1 = AngoloCampagna;
                DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato2 = Zenith;
                DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato3 = DistanzaInclinata;
            }

            // Incremented last, so the slot written above is the one just counted.
            DatiLavoro.NumPtRil++;
        }

        /// <summary>
        /// Returns false only when the file exists and the user declines to overwrite it. Otherwise
        /// it creates the folder if needed and writes TB_File exactly as shown, including any
        /// manual edits, then returns true.
        /// </summary>
        private bool SalvaSuFile()
        {
            // Controlla l'esistenza del file da caricare

            if (System.IO.File.Exists(SettaggiGlobali.DirFilePregeo + "//" + NomeFileDaCaricare))
            {
                // Yes is the default button, so pressing Enter overwrites the file.
                if (MessageBox.Show(Trd.Trad("Sovrascrivere il file?£Overwrite the file?"), Trd.Trad("Esporta file pregeo£Export dat file"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    return false;
                }
            }

            System.IO.Directory.CreateDirectory(SettaggiGlobali.DirFilePregeo);
            // The false argument truncates an existing file instead of appending to it.
            StreamWriter OutFile = new StreamWriter(SettaggiGlobali.DirFilePregeo + "//" + NomeFileDaCaricare, false);
            OutFile.Write(TB_File.Text);
            OutFile.Close();

            return true;
        }


        private bool CaricaDaFile()
        {
            // The question is asked only when points already exist; an empty libretto is reset
            // without asking.
            if (DatiLavoro.NumPtRil != 0)
            {
                if (MessageBox.Show(Trd.Trad("Il libretto contiene dei dati: eliminarli?£The project contains data: delete all?"), DatiApplicazione.Titolo,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1) == DialogResult.No) return false;
            }
            // annulla tutti i dati inseriti nel libretto

            bool CaricataStazione = false;
            // The two header settings are saved before the reset and restored after it, so they
            // keep their earlier values. Those values are the base that the file's 0 and 9 lines
            // are merged into below.
            string PregeoLinea0Tmp = SettaggiGlobali.PregeoLinea0;
            string PregeoLinea9Tmp = SettaggiGlobali.PregeoLinea9;
            DatiLavoro.ResettaLibretto();
            SettaggiGlobali.PregeoLinea0 = PregeoLinea0Tmp;
            SettaggiGlobali.PregeoLinea9 = PregeoLinea9Tmp;
            // Restarts point numbering, so the first imported point goes into slot 0.
            DatiLavoro.NumPtRil = 0;
            this.Refresh();


            StreamReader f1 = new StreamReader(PercorsoFileDaCaricare + "\\" + NomeFileDaCaricare);
            string Linea;
            int TLinea = -1;
            string NomePunto = "";
            string Contorno = "";
            string Tmp = "";
            // Walks the cached lines in file order. Contours rely on this order, since a station
            // name from a 6 line is used by the next opening 7 line.
            for (int i = 0; i < dafile.Count; i++)
            {
                // Reset on every line, so a zero value means the field was not present in this
                // line.
                string Nome = "";
                string Nota = "";
                double HPrisma = 0;
                double HStazione = 0;
                double AngoloCampagnaBak = 0;
                double DistanzaRidottaBak = 0;
                double ZenithBak = 0;
                double DistanzaInclinataBak = 0;
                double DislivelloBak = 0;

                // The first token is the cached code. The text after the first pipe is the
                // original line; for example, "3|2|P5|..." gives code 3 and line "2|P5|...".
                TLinea = Convert.ToInt32(Stringhe.TokenF(dafile[i].ToString(), "|", 1));
                int PosPipe = Stringhe.AT(dafile[i].ToString(), "|") + 1;
                Linea = dafile[i].ToString().Substring(PosPipe, dafile[i].ToString().Length - PosPipe);

                if (Linea.StartsWith("0"))
                {
                    // Keeps fields 2, 7, 8 and 9 from the current header setting and takes fields
                    // 3 to 6 from the file's line.
                    SettaggiGlobali.PregeoLinea0 = string.Format("0|{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|",
                        Stringhe.TokenF(SettaggiGlobali.PregeoLinea0, "|", 2),
                        Stringhe.TokenF(Linea, "|", 3),
                        Stringhe.TokenF(Linea, "|", 4),
                        Stringhe.TokenF(Linea, "|", 5),
                        Stringhe.TokenF(Linea, "|", 6),
                        Stringhe.TokenF(SettaggiGlobali.PregeoLinea0, "|", 7),
                        Stringhe.TokenF(SettaggiGlobali.PregeoLinea0, "|", 8),
                        Stringhe.TokenF(SettaggiGlobali.PregeoLinea0, "|", 9));
                }
                else if (Linea.StartsWith("9"))
                {
                    // Takes fields 2 and 5 from the file's line and keeps fields 3, 4, 6, 7 and 8
                    // from the current setting.
                    SettaggiGlobali.PregeoLinea9 = string.Format("9|{0}|{1}|{2}|{3}|{4}|{5}|{6}|",
                        Stringhe.TokenF(Linea, "|", 2),
                        Stringhe.TokenF(SettaggiGlobali.PregeoLinea9, "|", 3),
                        Stringhe.TokenF(SettaggiGlobali.PregeoLinea9, "|", 4),
                        Stringhe.TokenF(Linea, "|", 5),
                        Stringhe.TokenF(SettaggiGlobali.PregeoLinea9, "|", 6),
                        Stringhe.TokenF(SettaggiGlobali.PregeoLinea9, "|", 7),
                        Stringhe.TokenF(SettaggiGlobali.PregeoLinea9, "|", 8));
                }
                else if (Linea.StartsWith("1"))
                {
                    // PUNTO PLANIMETRICO

                    // RECUPERA DATI
                    Nome = Stringhe.TokenF(Linea, "|", 2);
                    // For code 0, token 3 is the note. For code 1, token 3 is the station height
                    // and token 4 the note. A "1" line with code -1 keeps only its name and an
                    // empty note.
                    if (TLinea == 0) Nota = Stringhe.TokenF(Linea, "|", 3);
                    else if (TLinea == 1)
                    {
                        HStazione = Convert.ToDouble(Stringhe.TokenF(Linea, "|", 3));
                        Nota = Stringhe.TokenF(Linea, "|", 4);
                    }

                    // INSERISCI PUNTO
                    InserisciLineaLibretto("1", Nome, Nota, HPrisma, HStazione, "", 0, 0, 0, 0, 0);
                }
                else if (Linea.StartsWith("2"))
                {
                    // PUNTO ALTIMETRICO

                    // RECUPERA DATI
                    Nome = Stringhe.TokenF(Linea, "|", 2);
                    // The angle in token 3 is read for every line that begins with "2", including
                    // lines with code -1.
                    AngoloCampagnaBak = Convert.ToDouble(Stringhe.TokenF(Linea, "|", 3));
                    if (TLinea == 2)
                    {
                        // ALTIMETRICO ANGOLO PIANO
                        DistanzaRidottaBak = Convert.ToDouble(Stringhe.TokenF(Linea, "|", 4));
                        // Code 2 holds angle, reduced distance and note; zenith and slant distance
                        // stay 0 and are filled in below.
                        Nota = Stringhe.TokenF(Linea, "|", 5);
                    }
                    else if (TLinea == 3)
                    {
                        // ALTIMETRICO ANGOLO + ZENITH + DISTANZA INCLINATA
                        ZenithBak = Convert.ToDouble(Stringhe.TokenF(Linea, "|", 4));
                        DistanzaInclinataBak = Convert.ToDouble(Stringhe.TokenF(Linea, "|", 5));
                        // Code 3 holds zenith and slant distance in tokens 4 and 5, with the note
                        // in token 6.
                        Nota = Stringhe.TokenF(Linea, "|", 6);
                    }
                    else if (TLinea == 4)
                    {
                        // ALTIMETRICO ANGOLO + ZENITH + DISTANZA INCLINATA + ALTEZZA PRISMA
                        ZenithBak = Convert.ToDouble(Stringhe.TokenF(Linea, "|", 4));
                        DistanzaInclinataBak = Convert.ToDouble(Stringhe.TokenF(Linea, "|", 5));
                        // Code 4 adds the rod height in token 6, which moves the note to token 7.
                        HPrisma = Convert.ToDouble(Stringhe.TokenF(Linea, "|", 6));
                        Nota = Stringhe.TokenF(Linea, "|", 7);
                    }

                    // SISTEMA DATI
                    if (ZenithBak == 0) ZenithBak = 100; // GRADI CENTESIMALI

                    // A missing slant distance falls back to the reduced one. Example: line
                    // "2|P1|50|25.3|x" with code 2 gets zenith 100, slant 25.3 and elevation
                    // difference 0, and InserisciLineaLibretto stores 50, 100 and 25.3.
                    if (DistanzaInclinataBak == 0) DistanzaInclinataBak = DistanzaRidottaBak;
                    if (ZenithBak == 100) DislivelloBak = 0;
                    else DislivelloBak = DistanzaInclinataBak * Math.Cos(ZenithBak);

                    // INSERISCI PUNTO
                    InserisciLineaLibretto("2", Nome, Nota, HPrisma, HStazione, "", AngoloCampagnaBak, DistanzaRidottaBak, DistanzaInclinataBak, ZenithBak, DislivelloBak);
                }
                else if (Stringhe.TokenF(Linea, "|", 1) == "6")
                {
                    // CARICO CARATTERISTICHE STAZIONE

                    NomePunto = Stringhe.TokenF(Linea, "|", 2);
                }
                else if (Stringhe.TokenF(Linea, "|", 1) == "7")
                {
                    if (CaricataStazione == false)
                    {
                        // Attivo la modalità elaborazione celerimetrica e lancio l'elaborazione
                        DatiLavoro.ModalitaElaborazione = 0;
                        // The flags are set with true before the computation and with false after
                        // it, so the two calls must stay around LanciaElaborazione.
                        Finestre.FinWork.ControlloRipetizioneAutomatica(true, ref RipetiHPrismaAuto, ref RipetiHStazioneAuto);
                        Finestre.FinWork.LanciaElaborazione(Trd.Trad("Elaborazione celerimetrica in corso£Compute ongoing"), false);
                        Finestre.FinWork.ControlloRipetizioneAutomatica(false, ref RipetiHPrismaAuto, ref RipetiHStazioneAuto);
                        CaricataStazione = true;
                    }

                    // A positive second token opens a new contour. Zero or a negative value
                    // continues the current contour.
                    if (Convert.ToInt32(Stringhe.TokenF(Linea, "|", 2)) > 0)
                    {
                        // CARICO CONTORNI CHIUSI

                        if (Contorno != "")
                        {
                            // The previous contour is complete once a new one opens, so it is
                            // checked and stored now.
                            ControlloLinea7(ref Contorno);
                            DatiLavoro.ContorniLibretto.Add(Contorno);
                        }

                        // A new contour begins with the pending station name. The name is then
                        // cleared, so it is used by one contour only.
                        Contorno = NomePunto + "|";
                        NomePunto = "";

                        // Controllo il codice asta
                        int NToken = 0;
                        string SUPX = "";
                        string SUPY = "";
                        string CodiceAsta = "";

                        // Scans from token 3. Tokens that start with "PF" in any case, or that
                        // parse as integers, count as point references. The first token that is
                        // neither becomes the rod code, and NToken records its position. If that
                        // token is not the last, the two tokens just before the last become SUPX
                        // and SUPY.
                        for (int x = 0; x <= (Stringhe.NumToken(Linea, "|") - 3); x++)
                        {
                            try
                            {
                                Tmp = Stringhe.TokenF(Linea, "|", 3 + x);
                                if (!Tmp.ToUpper().StartsWith("PF"))
                                    Convert.ToInt32(Tmp);
                            }
                            catch
                            {
                                CodiceAsta = Tmp;

                                NToken = x + 3;

                                if (NToken != Stringhe.NumToken(Linea, "|"))
                                {
                                    SUPX = Stringhe.TokenF(Linea, "|", Stringhe.NumToken(Linea, "|") - 2);
                                    SUPY = Stringhe.TokenF(Linea, "|", Stringhe.NumToken(Linea, "|") - 1);
                                }
                                break;
                            }
                        }

                        // Header fields are name, SUPX, SUPY, the opening number and a "0.000"
                        // area placeholder. Point fields therefore start at field 6, which is
                        // where ControlloLinea7 reads them.
                        Contorno += SUPX + "|" + SUPY + "|" + Stringhe.TokenF(Linea, "|", 2) + "|0.000|";
                        // Appends the point references before the rod code, each followed by "§"
                        // and the code. If no token stopped the scan, NToken is 0 and no points
                        // are added.
                        for (int x = 0; x < NToken - 3; x++)
                        {
                            // Può' capitare che il numtoken sia inferiore alla posizione impostata nel token questo crea problemi
                            Contorno += Stringhe.TokenF(Linea, "|", 3 + x) + "§" + CodiceAsta + "|";
                        }

                    }
                    else
                    {
                        // A continuation line uses its last token as the tag and appends tokens 3
                        // up to the one before last, each as "point§tag".
                        string InternoEsterno = Stringhe.TokenF(Linea, "|", Stringhe.NumToken(Linea, "|"));
                        for (int x = 0; x < (Stringhe.NumToken(Linea, "|") - 3); x++)
                        {
                            // Può' capitare che il numtoken sia inferiore alla posizione impostata nel token questo crea problemi
                            Contorno += Stringhe.TokenF(Linea, "|", 3 + x) + "§" + InternoEsterno + "|";
                        }
                    }
                }
            }

            // The last contour is flushed here, because contours are otherwise stored only when
            // the next one opens.
            if (Contorno != "")
            {
                ControlloLinea7(ref Contorno);
                DatiLavoro.ContorniLibretto.Add(Contorno);
            }

            this.Refresh();

            // Both answers close this window; Yes also opens a fresh editing window.
            if (MessageBox.Show(Trd.Trad("Visualizzare i dati importati?£View imported data?"), DatiApplicazione.Titolo,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {


                // An editing window left from earlier is disposed before being replaced, so only
                // one exists.
                if (Finestre.FinEdita != null) Finestre.FinEdita.Dispose();
                Finestre.FinEdita = new welveVan.Libretto.FinLavEdita();
                Finestre.FinEdita.Show();
                this.Close();
            }
            else
            {
                this.Close();
            }
            return true;

        }

        /// <summary>
        /// When field 6 and the last field name the same point, and there are more than two point
        /// fields, it computes the enclosed area with the trapezoid formula from coordinates found
        /// by CercaCoordaPunto. It then rewrites the string with that area in field 5, to three
        /// decimals. Otherwise the string is left as it is, "0.000" included.
        /// </summary>
        private void ControlloLinea7(ref string Linea7)
        {
            // CONTROLLA I CONTORNI CHIUSI
            int TTok = Stringhe.NumToken(Linea7, "|");
            // Counts the point fields that follow the five header fields.
            int NCoordinate = TTok - 5; // esclude le prime due coordinate e i primi due campi

            if (Stringhe.TokenF(Stringhe.TokenF(Linea7, "|", 6), "§", 1) == Stringhe.TokenF(Stringhe.TokenF(Linea7, "|", TTok), "§", 1) && NCoordinate > 2)
            {
                // controllo se il punto iniziale coincide con quello finale ------> SE IL CONTORNO E' STATO CHIUSO

                double e1 = 0, n1 = 0, h1 = 0; // coordinate dei punti all'inizio del ciclo  
                double e2 = 0, n2 = 0, h2 = 0; // coordinate dei punti all'inizio del ciclo  
                double SUPERFICIE = 0;

                // The names before "§" are looked up. CercaCoordaPunto returns north, east and
                // height in that order.
                welveVan.Libretto.Lavoro.CercaCoordaPunto(Stringhe.TokenF(Stringhe.TokenF(Linea7, "|", 6), "§", 1), ref n1, ref e1, ref h1);
                welveVan.Libretto.Lavoro.CercaCoordaPunto(Stringhe.TokenF(Stringhe.TokenF(Linea7, "|", TTok), "§", 1), ref n2, ref e2, ref h2);

                // Edge from last point to first point. Because the two name the same point, the
                // north difference is zero and this term adds nothing.
                SUPERFICIE = (e2 + e1) * (n2 - n1) / 2;
                string ContornoSistemato;

                // Sums one trapezoid term for each consecutive pair. Example: A(e0,n0), B(e4,n0),
                // C(e0,n3), then A again gives 0, -6 and 0, and the absolute value is 6.000.
                for (int i = 6; i < TTok; i++)
                {
                    welveVan.Libretto.Lavoro.CercaCoordaPunto(Stringhe.TokenF(Stringhe.TokenF(Linea7, "|", i), "§", 1), ref n1, ref e1, ref h1);
                    welveVan.Libretto.Lavoro.CercaCoordaPunto(Stringhe.TokenF(Stringhe.TokenF(Linea7, "|", i + 1), "§", 1), ref n2, ref e2, ref h2);

                    SUPERFICIE = SUPERFICIE + (e1 + e2) * (n1 - n2) / 2;
                }
                // Taking the absolute value makes clockwise and counter-clockwise contours give
                // the same area.
                SUPERFICIE = Math.Abs(SUPERFICIE);
                ContornoSistemato = Stringhe.TokenF(Linea7, "|", 1) + "|" + Stringhe.TokenF(Linea7, "|", 2) + "|" +
                    Stringhe.TokenF(Linea7, "|", 3) + "|" + Stringhe.TokenF(Linea7, "|", 4) + "|" + string.Format("{0:F3}", SUPERFICIE) + "|";

                // Copies every point field unchanged, so only field 5 differs from the input.
                for (int i = 6; i <= TTok; i++)
                {
                    ContornoSistemato = ContornoSistemato + Stringhe.TokenF(Linea7, "|", i) + "|";
                }

                Linea7 = ContornoSistemato;
            }

            // FINE CONTROLLA I CONTORNI CHIUSI
        }

        /// <summary>
        /// Acts according to the same title check as Load. Import closes the window after
        /// CaricaDaFile returns true. Export plays a sound and closes only when the file was
        /// written. Any other title does nothing.
        /// </summary>
        private void PB_Carica_Click(object sender, System.EventArgs e)
        {
            if (TitoloFinestra == Trd.Trad("Carica file pregeo£Load dat file"))
            {
                if (CaricaDaFile()) Close();
            }
            else if (TitoloFinestra == Trd.Trad("Esporta file pregeo£Export dat file"))
            {
                if (SalvaSuFile())
                {
                    Win32.sndPlaySound("notify.wav", 1u);
                    Close();
                }
            }
        }

        /// <summary>
        /// Closes without importing or saving. In load mode the libretto is not changed.
        /// </summary>
        private void PB_Annulla_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Rebuilds TB_File from the two header lines, every libretto point in the format of the
        /// checked button, and the contour lines produced from TmpContorni. Clicking the format
        /// already shown does nothing, so edits made in the box are kept.
        /// </summary>
        private void RicaricoAnteprimaFilePregeo(object sender, EventArgs e)
        {
            if (RB_P_Plan.Checked && (FormatoAnteprima != 0))
            {
                TB_File.Text = SettaggiGlobali.PregeoLinea0 + "\r\n";
                TB_File.Text += SettaggiGlobali.PregeoLinea9 + "\r\n";

                for (int i = 0; i < DatiLavoro.NumPtRil; i++)
                {
                    // Planimetric rows: type "1" points give name and note. Other points give
                    // name, angle to four decimals, reduced distance to three decimals and note;
                    // for example, angle 123.45678 is written as 123.4568.
                    if (DatiLavoro.Libretto[i].Tipo == "1") 
                        TB_File.Text += string.Format("1|{0}|{1}|\r\n", DatiLavoro.Libretto[i].Nome, DatiLavoro.Libretto[i].Nota);
                    else
                        TB_File.Text += string.Format("2|{0}|{1:F4}|{2:F3}|{3}|\r\n", DatiLavoro.Libretto[i].Nome, DatiLavoro.Libretto[i].AngCampagna, DatiLavoro.Libretto[i].DistRidotta, DatiLavoro.Libretto[i].Nota);
                }

                // GENERA I CONTORNI

                string SupportoDati = "";
                // The contour lines are produced by FilePregeo into SupportoDati and appended
                // after all point rows.
                Libretto.Celerimetrico.FilePregeo.ScriviContorniInStringa(ref SupportoDati, TmpContorni);
                TB_File.Text += SupportoDati;

                FormatoAnteprima = 0;
            }
            else if (RB_P_Altim.Checked && (FormatoAnteprima != 1))
            {
                TB_File.Text = SettaggiGlobali.PregeoLinea0 + "\r\n";
                TB_File.Text += SettaggiGlobali.PregeoLinea9 + "\r\n";

                for (int i = 0; i < DatiLavoro.NumPtRil; i++)
                {
                    // Altimetric rows: type "1" points add the station height to three decimals.
                    // Other points give angle, zenith and slant distance, each to four decimals.
                    if (DatiLavoro.Libretto[i].Tipo == "1") 
                        TB_File.Text += string.Format("1|{0}|{1:F3}|{2}|\r\n", DatiLavoro.Libretto[i].Nome, DatiLavoro.Libretto[i].HStazione, DatiLavoro.Libretto[i].Nota);
                    else
                        TB_File.Text += string.Format("2|{0}|{1:F4}|{2:F4}|{3:F4}|{4}|\r\n", DatiLavoro.Libretto[i].Nome, DatiLavoro.Libretto[i].AngCampagna, DatiLavoro.Libretto[i].Zenith, DatiLavoro.Libretto[i].DistInclinata, DatiLavoro.Libretto[i].Nota);
                }

                // GENERA I CONTORNI

                string SupportoDati = "";
                Libretto.Celerimetrico.FilePregeo.ScriviContorniInStringa(ref SupportoDati, TmpContorni);
                TB_File.Text += SupportoDati;

                FormatoAnteprima = 1;
            }
            else if (RB_P_Altim_Prisma.Checked && (FormatoAnteprima != 2))
            {
                TB_File.Text = SettaggiGlobali.PregeoLinea0 + "\r\n";
                TB_File.Text += SettaggiGlobali.PregeoLinea9 + "\r\n";

                for (int i = 0; i < DatiLavoro.NumPtRil; i++)
                {
                    // Same as the altimetric rows, plus the rod height to three decimals before
                    // the note.
                    if (DatiLavoro.Libretto[i].Tipo == "1") 
                        TB_File.Text += string.Format("1|{0}|{1:F3}|{2}|\r\n", DatiLavoro.Libretto[i].Nome, DatiLavoro.Libretto[i].HStazione, DatiLavoro.Libretto[i].Nota);
                    else
                        TB_File.Text += string.Format("2|{0}|{1:F4}|{2:F4}|{3:F4}|{4:F3}|{5}|\r\n", DatiLavoro.Libretto[i].Nome, DatiLavoro.Libretto[i].AngCampagna, DatiLavoro.Libretto[i].Zenith, DatiLavoro.Libretto[i].DistInclinata, DatiLavoro.Libretto[i].HPrisma, DatiLavoro.Libretto[i].Nota);
                }

                // GENERA I CONTORNI

                string SupportoDati = "";
                Libretto.Celerimetrico.FilePregeo.ScriviContorniInStringa(ref SupportoDati, TmpContorni);
                TB_File.Text += SupportoDati;

                // Recording the format stops another click on this button from rebuilding the
                // preview and wiping manual edits.
                FormatoAnteprima = 2;
            }
        }

    }
}
