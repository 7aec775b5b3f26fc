/*
 * Shows the file named by PercorsoFileDaCaricare and NomeFileDaCaricare and turns its records into
 * field book points. Both fields must be set before the form is shown, because Load opens the file
 * at once. Load also caches the file's non-empty lines in dafile and presets the two combo boxes,
 * which the user may still change. The load picture runs CaricaDaFile, which reads dafile with the
 * chosen layout and separator and rebuilds the book through DatiLavoro. The form closes only when
 * that returns true, and the cancel picture closes without touching any data.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;

namespace welveVan.Libretto
{
    /// <summary>
    /// Import of a text file written by ExportASCII in one of its separator layouts. The file is
    /// shown as it is; "Carica" replaces the field book with its rows.
    /// </summary>
    public class PFGAscii : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label LB_NomeFile;
        private System.Windows.Forms.TextBox TB_File;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox Cb_Separatore;
        private System.Windows.Forms.PictureBox PB_Carica;
        private System.Windows.Forms.PictureBox PB_Annulla;

        /// <summary>
        /// Read only by Load, which opens the file as PercorsoFileDaCaricare + "\" +
        /// NomeFileDaCaricare and shows NomeFileDaCaricare in LB_NomeFile.
        /// </summary>
        public string NomeFileDaCaricare = "";
        public string PercorsoFileDaCaricare = "";

        /// <summary>
        /// The non-empty lines of the file, read once at load.
        /// </summary>
        ArrayList dafile = new ArrayList();

        public PFGAscii()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PFGAscii));
            this.label1 = new System.Windows.Forms.Label();
            this.LB_NomeFile = new System.Windows.Forms.Label();
            this.TB_File = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.Cb_Separatore = new System.Windows.Forms.ComboBox();
            this.PB_Carica = new System.Windows.Forms.PictureBox();
            this.PB_Annulla = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Carica)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Annulla)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(6, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 28);
            this.label1.TabIndex = 0;
            this.label1.Text = "File:";
            // 
            // LB_NomeFile
            // 
            this.LB_NomeFile.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_NomeFile.ForeColor = System.Drawing.Color.White;
            this.LB_NomeFile.Location = new System.Drawing.Point(67, 6);
            this.LB_NomeFile.Name = "LB_NomeFile";
            this.LB_NomeFile.Size = new System.Drawing.Size(404, 28);
            this.LB_NomeFile.TabIndex = 1;
            // 
            // TB_File
            // 
            this.TB_File.BackColor = System.Drawing.Color.White;
            this.TB_File.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_File.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.TB_File.Location = new System.Drawing.Point(6, 37);
            this.TB_File.MaxLength = 999999;
            this.TB_File.Multiline = true;
            this.TB_File.Name = "TB_File";
            this.TB_File.ReadOnly = true;
            this.TB_File.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.TB_File.Size = new System.Drawing.Size(465, 134);
            this.TB_File.TabIndex = 2;
            this.TB_File.WordWrap = false;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(6, 178);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(160, 28);
            this.label3.TabIndex = 3;
            this.label3.Text = "File layout:";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox1.Items.AddRange(new object[] {
            "3) Dati grezzi con separatori",
            "4) Completo a separatori"});
            this.comboBox1.Location = new System.Drawing.Point(172, 175);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(299, 30);
            this.comboBox1.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(6, 216);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(160, 28);
            this.label2.TabIndex = 5;
            this.label2.Text = "Separator";
            // 
            // Cb_Separatore
            // 
            this.Cb_Separatore.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cb_Separatore.Items.AddRange(new object[] {
            "|",
            "/",
            "-",
            "_",
            ","});
            this.Cb_Separatore.Location = new System.Drawing.Point(172, 213);
            this.Cb_Separatore.Name = "Cb_Separatore";
            this.Cb_Separatore.Size = new System.Drawing.Size(82, 30);
            this.Cb_Separatore.TabIndex = 6;
            // 
            // PB_Carica
            // 
            this.PB_Carica.Image = ((System.Drawing.Image)(resources.GetObject("PB_Carica.Image")));
            this.PB_Carica.Location = new System.Drawing.Point(337, 251);
            this.PB_Carica.Name = "PB_Carica";
            this.PB_Carica.Size = new System.Drawing.Size(64, 64);
            this.PB_Carica.TabIndex = 7;
            this.PB_Carica.TabStop = false;
            this.PB_Carica.Click += new System.EventHandler(this.PB_Carica_Click);
            // 
            // PB_Annulla
            // 
            this.PB_Annulla.Image = ((System.Drawing.Image)(resources.GetObject("PB_Annulla.Image")));
            this.PB_Annulla.Location = new System.Drawing.Point(407, 251);
            this.PB_Annulla.Name = "PB_Annulla";
            this.PB_Annulla.Size = new System.Drawing.Size(64, 64);
            this.PB_Annulla.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PB_Annulla.TabIndex = 8;
            this.PB_Annulla.TabStop = false;
            this.PB_Annulla.Click += new System.EventHandler(this.PB_Annulla_Click);
            // 
            // PFGAscii
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(483, 323);
            this.ControlBox = false;
            this.Controls.Add(this.PB_Annulla);
            this.Controls.Add(this.PB_Carica);
            this.Controls.Add(this.Cb_Separatore);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.TB_File);
            this.Controls.Add(this.LB_NomeFile);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PFGAscii";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.PFGAscii_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PB_Carica)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Annulla)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Shows the file and presets layout and separator from its first record: the character
        /// after the leading "1" or "2" is the separator, and a station record with six
        /// separators (or a point record with nine) is the complete layout.
        /// </summary>
        private void PFGAscii_Load(object sender, EventArgs e)
        {
            this.Text = Trd.Trad("Importa da file ASCII£Import from ASCII file");
            label3.Text = Trd.Trad("Formato file:£File layout:");
            label2.Text = Trd.Trad("Separatore£Separator");
            LB_NomeFile.Text = NomeFileDaCaricare;

            // A missing or unreadable file throws from here, inside the Load handler, before any
            // control is filled.
            StreamReader f1 = new StreamReader(PercorsoFileDaCaricare + "\\" + NomeFileDaCaricare);
            System.Text.StringBuilder Testo = new System.Text.StringBuilder();
            string Linea;
            while ((Linea = f1.ReadLine()) != null)
            {
                // Blank lines still go into the displayed text, so the box mirrors the file while
                // dafile keeps only lines that can be records.
                Testo.Append(Linea + "\r\n");
                if (Linea != "") dafile.Add(Linea);
            }
            f1.Close();
            TB_File.Text = Testo.ToString();

            // These defaults, raw layout and "|", remain when no record passes the test below.
            comboBox1.SelectedIndex = 0;
            Cb_Separatore.SelectedIndex = 0;
            for (int i = 0; i < dafile.Count; i++)
            {
                Linea = dafile[i].ToString();
                if (Linea.Length < 2 || !(Linea.StartsWith("1") || Linea.StartsWith("2"))) continue;
                // Only the single character at index 1 is tried, and it must be one of the five
                // listed separators; otherwise the next record is tried. Example:
                // "1,ST1,,1000,2000,50,1.6" gives "," (index 4) and six commas, so layout 1 is
                // chosen and no later record is checked.
                int Sep = Cb_Separatore.Items.IndexOf(Linea.Substring(1, 1));
                if (Sep < 0) continue;
                Cb_Separatore.SelectedIndex = Sep;
                int NSep = Stringhe.NumToken(Linea, Linea.Substring(1, 1));
                if ((Linea.StartsWith("1") && NSep == 6) || (Linea.StartsWith("2") && NSep == 9)) comboBox1.SelectedIndex = 1;
                break;
            }
        }

        /// <summary>
        /// Returns false, leaving the field book untouched, when the user keeps the present data.
        /// Otherwise the book is reset (Pregeo lines 0 and 9 kept, as PregeoInOut does) and
        /// every record of the chosen layout is appended; other lines are skipped. Layout 0
        /// ("3)"): "1 Nome HStazione Nota" and "2 Nome HPrisma Nota Dato1 Dato2 Dato3". Layout 1
        /// ("4)"): "1 Nome Nota E N Q HStazione" and "2 Nome Nota E N Q HPrisma Dato1 Dato2
        /// Dato3". The separator may be longer than one character, as ExportASCII allows.
        /// </summary>
        private bool CaricaDaFile()
        {
            // On No the method returns before anything is changed, and the form stays open.
            if (DatiLavoro.NumPtRil != 0)
            {
                if (MessageBox.Show(Trd.Trad("Il libretto contiene dei dati: eliminarli?£The project contains data: delete all?"), DatiApplicazione.Titolo,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1) == DialogResult.No) return false;
            }

            // The two lines are copied here and written back right after ResettaLibretto, which is
            // how they survive the reset.
            string PregeoLinea0Tmp = SettaggiGlobali.PregeoLinea0;
            string PregeoLinea9Tmp = SettaggiGlobali.PregeoLinea9;
            DatiLavoro.ResettaLibretto();
            SettaggiGlobali.PregeoLinea0 = PregeoLinea0Tmp;
            SettaggiGlobali.PregeoLinea9 = PregeoLinea9Tmp;
            DatiLavoro.NumPtRil = 0;

            // Splitting on the whole combo text lets a longer separator work, and
            // StringSplitOptions.None keeps empty fields, so positions stay fixed. Example in
            // layout 0: "1|S1|1.55|" gives ["1","S1","1.55",""], length 4, so a station is added
            // with height 1.55 and an empty note.
            string[] Sep = new string[] { Cb_Separatore.Text };
            for (int i = 0; i < dafile.Count; i++)
            {
                string[] C = dafile[i].ToString().Split(Sep, StringSplitOptions.None);
                if (comboBox1.SelectedIndex == 0)
                {
                    if (C[0] == "1" && C.Length >= 4)
                        DatiLavoro.ListaPtAdd("1", C[1], 0, 0, 0, C[3], Convert.ToDouble(C[2]), 0, 0, 0, 0, "");
                    else if (C[0] == "2" && C.Length >= 7)
                        DatiLavoro.ListaPtAdd("2", C[1], Convert.ToDouble(C[4]), Convert.ToDouble(C[5]), Convert.ToDouble(C[6]), C[3], 0, Convert.ToDouble(C[2]), 0, 0, 0, "");
                }
                else
                {
                    if (C[0] == "1" && C.Length >= 7)
                        DatiLavoro.ListaPtAdd("1", C[1], 0, 0, 0, C[2], Convert.ToDouble(C[6]), 0, Convert.ToDouble(C[3]), Convert.ToDouble(C[4]), Convert.ToDouble(C[5]), "");
                    else if (C[0] == "2" && C.Length >= 10)
                        DatiLavoro.ListaPtAdd("2", C[1], Convert.ToDouble(C[7]), Convert.ToDouble(C[8]), Convert.ToDouble(C[9]), C[2], 0, Convert.ToDouble(C[6]), Convert.ToDouble(C[3]), Convert.ToDouble(C[4]), Convert.ToDouble(C[5]), "");
                }
            }

            this.Refresh();

            if (MessageBox.Show(Trd.Trad("Visualizzare i dati importati?£View imported data?"), DatiApplicazione.Titolo,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // Any open editor is disposed and a new one is created, so the window shown is
                // built after the import.
                if (Finestre.FinEdita != null) Finestre.FinEdita.Dispose();
                Finestre.FinEdita = new welveVan.Libretto.FinLavEdita();
                Finestre.FinEdita.Show();
            }
            return true;
        }

        private void PB_Carica_Click(object sender, System.EventArgs e)
        {
            // Answering No to the delete question keeps the form open for another try.
            if (CaricaDaFile()) Close();
        }

        private void PB_Annulla_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
