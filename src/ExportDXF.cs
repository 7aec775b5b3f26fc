/*
 * Lets the user export the job's field book and borders to a DXF drawing, and set how point labels
 * are placed. On Load the form copies the three label rows of SettaggiGlobali.DatiExportDXF into a
 * three-by-three grid of spinners and sets Finestre.Attiva to 10; closing sets it back to 1. The
 * export button copies the grid back and saves it, checks the name and asks before overwriting. It
 * then calls ScriviFileDXF, which writes the entities and uses ScriviEtichetta for each label and
 * Numero for each number.
 */
using System;
using System.IO;
using System.Globalization;
using System.Windows.Forms;
using welveVan.Libretto;

namespace welveVan
{
    /// <summary>
    /// Writes the job as an ASCII DXF in SettaggiGlobali.DirDisegni: every field-book row as a
    /// POINT (layer STAZIONI or PUNTI) with TEXT labels for name, height and note (layers NOMI,
    /// QUOTE, NOTE), and every border as a POLYLINE of VERTEX records (layer CONTORNI). Only
    /// entities and group codes that CAD.Function.LoadDXF reads are used, so the file loads back
    /// as a drawing. It is also the editor of SettaggiGlobali.DatiExportDXF.
    /// </summary>
    public class ExportDXF : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox Tb_NomeFile;
        private System.Windows.Forms.Label Lb_Estensione;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label LB_Nome;
        private System.Windows.Forms.Label LB_Quota;
        private System.Windows.Forms.Label LB_Nota;
        private System.Windows.Forms.Label LB_Riga1;
        private System.Windows.Forms.Label LB_Riga2;
        private System.Windows.Forms.Label LB_Riga3;
        /// <summary>
        /// The spinners allow one decimal place between -999 and 999, which bounds every label
        /// setting that PB_Esporta_Click writes back.
        /// </summary>
        private System.Windows.Forms.NumericUpDown[] NUD_Etichette = new System.Windows.Forms.NumericUpDown[9];
        private System.Windows.Forms.PictureBox PB_Esporta;
        private System.Windows.Forms.PictureBox PB_Annulla;

        public ExportDXF()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportDXF));
            this.label3 = new System.Windows.Forms.Label();
            this.Tb_NomeFile = new System.Windows.Forms.TextBox();
            this.Lb_Estensione = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.LB_Nome = new System.Windows.Forms.Label();
            this.LB_Quota = new System.Windows.Forms.Label();
            this.LB_Nota = new System.Windows.Forms.Label();
            this.LB_Riga1 = new System.Windows.Forms.Label();
            this.LB_Riga2 = new System.Windows.Forms.Label();
            this.LB_Riga3 = new System.Windows.Forms.Label();
            for (int i = 0; i < 9; i++) this.NUD_Etichette[i] = new System.Windows.Forms.NumericUpDown();
            this.PB_Esporta = new System.Windows.Forms.PictureBox();
            this.PB_Annulla = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Esporta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Annulla)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(12, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(206, 23);
            this.label3.TabIndex = 0;
            this.label3.Text = "File name: ";
            // 
            // Tb_NomeFile
            // 
            this.Tb_NomeFile.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Tb_NomeFile.Location = new System.Drawing.Point(10, 38);
            this.Tb_NomeFile.Name = "Tb_NomeFile";
            this.Tb_NomeFile.Size = new System.Drawing.Size(286, 29);
            this.Tb_NomeFile.TabIndex = 1;
            // 
            // Lb_Estensione
            // 
            this.Lb_Estensione.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lb_Estensione.ForeColor = System.Drawing.Color.White;
            this.Lb_Estensione.Location = new System.Drawing.Point(312, 41);
            this.Lb_Estensione.Name = "Lb_Estensione";
            this.Lb_Estensione.Size = new System.Drawing.Size(93, 27);
            this.Lb_Estensione.TabIndex = 2;
            this.Lb_Estensione.Text = ".DXF";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(12, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(411, 28);
            this.label1.TabIndex = 3;
            this.label1.Text = "Labels:";
            // 
            // LB_Nome, LB_Quota, LB_Nota: column headings
            // 
            this.LB_Nome.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_Nome.ForeColor = System.Drawing.Color.White;
            this.LB_Nome.Location = new System.Drawing.Point(190, 110);
            this.LB_Nome.Name = "LB_Nome";
            this.LB_Nome.Size = new System.Drawing.Size(90, 24);
            this.LB_Nome.TabIndex = 4;
            this.LB_Nome.Text = "Name";
            this.LB_Quota.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_Quota.ForeColor = System.Drawing.Color.White;
            this.LB_Quota.Location = new System.Drawing.Point(285, 110);
            this.LB_Quota.Name = "LB_Quota";
            this.LB_Quota.Size = new System.Drawing.Size(90, 24);
            this.LB_Quota.TabIndex = 5;
            this.LB_Quota.Text = "Height";
            this.LB_Nota.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_Nota.ForeColor = System.Drawing.Color.White;
            this.LB_Nota.Location = new System.Drawing.Point(380, 110);
            this.LB_Nota.Name = "LB_Nota";
            this.LB_Nota.Size = new System.Drawing.Size(90, 24);
            this.LB_Nota.TabIndex = 6;
            this.LB_Nota.Text = "Note";
            // 
            // LB_Riga1, LB_Riga2, LB_Riga3: row headings
            // 
            this.LB_Riga1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_Riga1.ForeColor = System.Drawing.Color.White;
            this.LB_Riga1.Location = new System.Drawing.Point(12, 140);
            this.LB_Riga1.Name = "LB_Riga1";
            this.LB_Riga1.Size = new System.Drawing.Size(175, 24);
            this.LB_Riga1.TabIndex = 7;
            this.LB_Riga1.Text = "Text height (m)";
            this.LB_Riga2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_Riga2.ForeColor = System.Drawing.Color.White;
            this.LB_Riga2.Location = new System.Drawing.Point(12, 172);
            this.LB_Riga2.Name = "LB_Riga2";
            this.LB_Riga2.Size = new System.Drawing.Size(175, 24);
            this.LB_Riga2.TabIndex = 8;
            this.LB_Riga2.Text = "Offset (heights)";
            this.LB_Riga3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_Riga3.ForeColor = System.Drawing.Color.White;
            this.LB_Riga3.Location = new System.Drawing.Point(12, 204);
            this.LB_Riga3.Name = "LB_Riga3";
            this.LB_Riga3.Size = new System.Drawing.Size(175, 24);
            this.LB_Riga3.TabIndex = 9;
            this.LB_Riga3.Text = "Write (1/0)";
            // 
            // NUD_Etichette: row r (0..2) and column c (0 Nome, 1 Quota, 2 Nota) is index r * 3 + c
            // 
            for (int i = 0; i < 9; i++)
            {
                this.NUD_Etichette[i].DecimalPlaces = 1;
                this.NUD_Etichette[i].Increment = new decimal(new int[] { 1, 0, 0, 65536 });
                this.NUD_Etichette[i].Maximum = new decimal(999);
                this.NUD_Etichette[i].Minimum = new decimal(-999);
                this.NUD_Etichette[i].Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.NUD_Etichette[i].Location = new System.Drawing.Point(190 + 95 * (i % 3), 138 + 32 * (i / 3));
                this.NUD_Etichette[i].Name = "NUD_Etichette" + i.ToString();
                this.NUD_Etichette[i].Size = new System.Drawing.Size(85, 26);
                this.NUD_Etichette[i].TabIndex = 10 + i;
            }
            // 
            // PB_Esporta
            // 
            this.PB_Esporta.Image = ((System.Drawing.Image)(resources.GetObject("PB_Esporta.Image")));
            this.PB_Esporta.Location = new System.Drawing.Point(337, 247);
            this.PB_Esporta.Name = "PB_Esporta";
            this.PB_Esporta.Size = new System.Drawing.Size(64, 64);
            this.PB_Esporta.TabIndex = 20;
            this.PB_Esporta.TabStop = false;
            this.PB_Esporta.Click += new System.EventHandler(this.PB_Esporta_Click);
            // 
            // PB_Annulla
            // 
            this.PB_Annulla.Image = ((System.Drawing.Image)(resources.GetObject("PB_Annulla.Image")));
            this.PB_Annulla.Location = new System.Drawing.Point(407, 247);
            this.PB_Annulla.Name = "PB_Annulla";
            this.PB_Annulla.Size = new System.Drawing.Size(64, 64);
            this.PB_Annulla.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PB_Annulla.TabIndex = 21;
            this.PB_Annulla.TabStop = false;
            this.PB_Annulla.Click += new System.EventHandler(this.PB_Annulla_Click);
            // 
            // ExportDXF
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(483, 323);
            this.ControlBox = false;
            this.Controls.Add(this.PB_Esporta);
            this.Controls.Add(this.PB_Annulla);
            this.Controls.AddRange(this.NUD_Etichette);
            this.Controls.Add(this.LB_Riga3);
            this.Controls.Add(this.LB_Riga2);
            this.Controls.Add(this.LB_Riga1);
            this.Controls.Add(this.LB_Nota);
            this.Controls.Add(this.LB_Quota);
            this.Controls.Add(this.LB_Nome);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Lb_Estensione);
            this.Controls.Add(this.Tb_NomeFile);
            this.Controls.Add(this.label3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportDXF";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.ExportDXF_Load);
            this.Closed += new System.EventHandler(this.ExportDXF_Closed);
            ((System.ComponentModel.ISupportInitialize)(this.PB_Esporta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Annulla)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void ExportDXF_Load(object sender, System.EventArgs e)
        {
            // Marks this form as window 10 while it is open; ExportDXF_Closed puts 1 back.
            Finestre.Attiva = 10;
            // Each text passes both languages, separated by £, to Trd.Trad.
            this.Text = Trd.Trad("Esporta DXF£Export DXF");
            // The proposed file name is the current job name.
            Tb_NomeFile.Text = SettaggiGlobali.Lavoro;
            label3.Text = Trd.Trad("Nome File: £File name: ");
            label1.Text = Trd.Trad("Etichette:£Labels:");
            LB_Nome.Text = Trd.Trad("Nome£Name");
            LB_Quota.Text = Trd.Trad("Quota£Height");
            LB_Nota.Text = Trd.Trad("Nota£Note");
            LB_Riga1.Text = Trd.Trad("Altezza testo (m)£Text height (m)");
            LB_Riga2.Text = Trd.Trad("Scostamento (altezze)£Offset (heights)");
            LB_Riga3.Text = Trd.Trad("Scrivi (1/0)£Write (1/0)");
            for (int r = 0; r < 3; r++)
            {
                // A stored setting outside -999..999 makes the NumericUpDown Value setter throw,
                // so the saved values must stay in the spinner range.
                NUD_Etichette[r * 3].Value = (decimal)SettaggiGlobali.DatiExportDXF.DatiExpDXF[r].Nome;
                NUD_Etichette[r * 3 + 1].Value = (decimal)SettaggiGlobali.DatiExportDXF.DatiExpDXF[r].Quota;
                NUD_Etichette[r * 3 + 2].Value = (decimal)SettaggiGlobali.DatiExportDXF.DatiExpDXF[r].Nota;
            }
        }

        private void ExportDXF_Closed(object sender, System.EventArgs e)
        {
            Finestre.Attiva = 1;
        }

        private static string Numero(double Valore)
        {
            // Fixed three decimals with the invariant culture, so the separator is always a point
            // whatever the current culture: 12.34567 gives "12.346" and -0.5 gives "-0.500".
            return Valore.ToString("F3", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// One label of the point at (Est, Nord, Quota). Row 0 of the column is the text height,
        /// row 1 the distance below the point in text heights, row 2 writes the label when not 0.
        /// The text starts half a height right of the point.
        /// </summary>
        private static void ScriviEtichetta(StreamWriter SW, string Layer, int Colore, double Est, double Nord, double Quota, string Testo, double Altezza, double Scostamento, double Scrivi)
        {
            // The height label is never empty, because it is the formatted height; names and notes
            // may be.
            if (Scrivi == 0 || Testo == "") return;
            // With the point at (100, 200, 50), height 0.5 and offset 1, the text is inserted at
            // (100.250, 199.500, 50.000) with height 0.500.
            SW.Write("0\r\nTEXT\r\n8\r\n" + Layer + "\r\n10\r\n" + Numero(Est + Altezza / 2) + "\r\n20\r\n" + Numero(Nord - Scostamento * Altezza) + "\r\n30\r\n" + Numero(Quota) +
                "\r\n40\r\n" + Numero(Altezza) + "\r\n1\r\n" + Testo + "\r\n62\r\n" + Colore.ToString() + "\r\n");
        }

        /// <summary>
        /// Returns true only after the file has been closed. Colours go on every entity and
        /// vertex (62), since the file has no layer table and the drawing colours a vertex by its
        /// own 62 only. Borders are written last: the
        /// reader stores an entity only when the next "0" group arrives and drops the one left
        /// open at ENDSEC, while a POLYLINE is closed by its SEQEND. A border vertex whose name
        /// is not in the field book is left out.
        /// </summary>
        private bool ScriviFileDXF(string Path)
        {
            // Declared outside the try so the catch can dispose a writer that is already open.
            StreamWriter SW = null;
            // Row 0 holds the text heights, row 1 the offsets and row 2 the write flags; each has
            // one value per label column.
            SettaggiGlobali.DatiExportDXF.Punto[] Et = SettaggiGlobali.DatiExportDXF.DatiExpDXF;
            try
            {
                // Makes sure the drawing folder exists before the writer opens Path, which
                // PB_Esporta_Click builds inside it.
                Directory.CreateDirectory(SettaggiGlobali.DirDisegni);
                SW = new StreamWriter(Path);
                // ENTITIES is the only section written; there is no header or table section.
                SW.Write("0\r\nSECTION\r\n2\r\nENTITIES\r\n");
                for (int i = 0; i < DatiLavoro.NumPtRil; i++)
                {
                    DatiLavoro.DatiPunto P = DatiLavoro.Libretto[i];
                    // Stations (Tipo "1") go on layer STAZIONI in colour 1, and all other rows on
                    // layer PUNTI in colour 7.
                    SW.Write("0\r\nPOINT\r\n8\r\n" + (P.Tipo == "1" ? "STAZIONI" : "PUNTI") + "\r\n10\r\n" + Numero(P.EST_LOC) + "\r\n20\r\n" + Numero(P.NORD_LOC) + "\r\n30\r\n" + Numero(P.QUOTA_ASS) + "\r\n62\r\n" + (P.Tipo == "1" ? "1" : "7") + "\r\n");
                    // Each label reads its own column of the three settings rows; names use colour
                    // 5, heights 3 and notes 6.
                    ScriviEtichetta(SW, "NOMI", 5, P.EST_LOC, P.NORD_LOC, P.QUOTA_ASS, P.Nome, Et[0].Nome, Et[1].Nome, Et[2].Nome);
                    ScriviEtichetta(SW, "QUOTE", 3, P.EST_LOC, P.NORD_LOC, P.QUOTA_ASS, Numero(P.QUOTA_ASS), Et[0].Quota, Et[1].Quota, Et[2].Quota);
                    ScriviEtichetta(SW, "NOTE", 6, P.EST_LOC, P.NORD_LOC, P.QUOTA_ASS, P.Nota, Et[0].Nota, Et[1].Nota, Et[2].Nota);
                }
                for (int i = 0; i < DatiLavoro.ContorniLibretto.Count; i++)
                {
                    string Contorno = Convert.ToString(DatiLavoro.ContorniLibretto[i]);
                    string Vertici = "";
                    // Vertex names start at the sixth |-separated field of the border string; the
                    // earlier fields are not read here.
                    for (int t = 6; t <= Stringhe.NumToken(Contorno, "|") + 1; t++)
                    {
                        // The vertex name is the first §-separated part of the field.
                        string Nome = Stringhe.TokenF(Stringhe.TokenF(Contorno, "|", t), "§", 1);
                        if (Nome == "") continue;
                        // NaN stays when the name is not found, since the lookup leaves the refs as they are.
                        double Est = double.NaN, Nord = double.NaN, Quota = double.NaN;
                        Lavoro.CercaCoordaPunto(Nome, ref Est, ref Nord, ref Quota);
                        if (double.IsNaN(Est)) continue;
                        // Vertices are collected first, so a border where no name is found writes
                        // no POLYLINE at all.
                        Vertici += "0\r\nVERTEX\r\n8\r\nCONTORNI\r\n10\r\n" + Numero(Est) + "\r\n20\r\n" + Numero(Nord) + "\r\n30\r\n" + Numero(Quota) + "\r\n62\r\n1\r\n";
                    }
                    if (Vertici == "") continue;
                    // Group 66 = 1 says that vertices follow, the 10/20/30 zero point is the
                    // polyline's own placeholder, and 70 = 0 leaves the polyline open.
                    SW.Write("0\r\nPOLYLINE\r\n8\r\nCONTORNI\r\n66\r\n1\r\n10\r\n0.0\r\n20\r\n0.0\r\n30\r\n0.0\r\n70\r\n0\r\n" + Vertici + "0\r\nSEQEND\r\n8\r\nCONTORNI\r\n");
                }
                SW.Write("0\r\nENDSEC\r\n0\r\nEOF\r\n");
                // Close flushes the buffer; if that throws, the catch returns false.
                SW.Close();
                return true;
            }
            catch
            {
                if (SW != null)
                    SW.Dispose();
                return false;
            }
        }

        private void PB_Annulla_Click(object sender, System.EventArgs e)
        {
            // Closes without keeping spinner changes, since only PB_Esporta_Click copies them
            // back.
            Close();
        }

        /// <summary>
        /// Keeps the label settings (saved to welveVan.INI), then writes the file after the
        /// overwrite question, as ExportASCII does. An empty name writes nothing.
        /// </summary>
        private void PB_Esporta_Click(object sender, System.EventArgs e)
        {
            // The settings are copied and saved before any check, so they are kept even when the
            // export then stops on an empty name or a refused overwrite.
            for (int r = 0; r < 3; r++)
            {
                SettaggiGlobali.DatiExportDXF.DatiExpDXF[r].Nome = (double)NUD_Etichette[r * 3].Value;
                SettaggiGlobali.DatiExportDXF.DatiExpDXF[r].Quota = (double)NUD_Etichette[r * 3 + 1].Value;
                SettaggiGlobali.DatiExportDXF.DatiExpDXF[r].Nota = (double)NUD_Etichette[r * 3 + 2].Value;
            }
            SettaggiGlobali.SalvaImpostazioni();

            // A name made only of spaces counts as empty.
            if (Tb_NomeFile.Text.Trim() == "")
            {
                System.Windows.Forms.MessageBox.Show(Trd.Trad("Inserire il nome del file£Enter the file name"), DatiApplicazione.Titolo);
                return;
            }
            // Plain concatenation, so DirDisegni must end with a separator: with "D/" and " Job1 "
            // the path is "D/Job1.DXF".
            string Path = SettaggiGlobali.DirDisegni + Tb_NomeFile.Text.Trim() + ".DXF";
            if (System.IO.File.Exists(Path) == true)
            {
                if (System.Windows.Forms.MessageBox.Show(Trd.Trad("Il file è già esistente: sovrascrivere?£The file already exists: overwrite it?"), Trd.Trad("Esporta DXF£Export DXF"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.Yes)
                {
                    // On a refusal nothing is written and the existing file stays as it was.
                    Win32.sndPlaySound("Chord.WAV", 1);
                    System.Windows.Forms.MessageBox.Show(Trd.Trad("Esportazione terminata:\nNon è stato sovrascritto il file esistente£Export terminated:\nHas not been overwritten the existing file"), DatiApplicazione.Titolo);
                    return;
                }
            }
            bool esito = ScriviFileDXF(Path);
            // The Notify sound plays whether the write worked or failed.
            Win32.sndPlaySound("Notify.WAV", 1);
            if (esito)
                System.Windows.Forms.MessageBox.Show(Trd.Trad("Esportazione completata:\n£Export completed:\n") + string.Format(Trd.Trad("Il file {0}{1} è stato salvato in {2}£The file {0}{1} was saved in {2}"), Tb_NomeFile.Text.Trim(), ".DXF", SettaggiGlobali.DirDisegni), DatiApplicazione.Titolo);
            else
                System.Windows.Forms.MessageBox.Show(Trd.Trad("Si è verificato un errore nella scrittura del file.\nVerificare i dati e riprovare£There was an error writing file.\nVerify the data and try again."), DatiApplicazione.Titolo);
        }
    }
}
