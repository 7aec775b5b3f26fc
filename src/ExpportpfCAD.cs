/*
 * Lets the user save the job under a chosen name in the selviTra export folder. On Load the form
 * proposes the job name and sets Finestre.Attiva to 14; closing sets it back to 1. The export
 * button checks the name, asks before overwriting an existing file, then hands the path to
 * Lavoro.SalvaDatiLavoro and reports the outcome.
 */
using System;
using System.IO;
using System.Windows.Forms;
using welveVan.Libretto;

namespace welveVan
{
    /// <summary>
    /// Export for the desktop program "selviTra Catasto": the job is written, in the job file's
    /// own format (Lavoro.SalvaDatiLavoro), as SettaggiGlobali.DirFilepfCAD + name + ".PGC".
    /// </summary>
    public class ExpportpfCAD : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox Tb_NomeFile;
        private System.Windows.Forms.Label Lb_Estensione;
        private System.Windows.Forms.PictureBox PB_Esporta;
        private System.Windows.Forms.PictureBox PB_Annulla;

        public ExpportpfCAD()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExpportpfCAD));
            this.label3 = new System.Windows.Forms.Label();
            this.Tb_NomeFile = new System.Windows.Forms.TextBox();
            this.Lb_Estensione = new System.Windows.Forms.Label();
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
            this.Tb_NomeFile.Location = new System.Drawing.Point(10, 48);
            this.Tb_NomeFile.Name = "Tb_NomeFile";
            this.Tb_NomeFile.Size = new System.Drawing.Size(286, 29);
            this.Tb_NomeFile.TabIndex = 1;
            // 
            // Lb_Estensione
            // 
            this.Lb_Estensione.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lb_Estensione.ForeColor = System.Drawing.Color.White;
            this.Lb_Estensione.Location = new System.Drawing.Point(312, 51);
            this.Lb_Estensione.Name = "Lb_Estensione";
            this.Lb_Estensione.Size = new System.Drawing.Size(93, 27);
            this.Lb_Estensione.TabIndex = 2;
            this.Lb_Estensione.Text = ".PGC";
            // 
            // PB_Esporta
            // 
            this.PB_Esporta.Image = ((System.Drawing.Image)(resources.GetObject("PB_Esporta.Image")));
            this.PB_Esporta.Location = new System.Drawing.Point(337, 247);
            this.PB_Esporta.Name = "PB_Esporta";
            this.PB_Esporta.Size = new System.Drawing.Size(64, 64);
            this.PB_Esporta.TabIndex = 3;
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
            this.PB_Annulla.TabIndex = 4;
            this.PB_Annulla.TabStop = false;
            this.PB_Annulla.Click += new System.EventHandler(this.PB_Annulla_Click);
            // 
            // ExpportpfCAD
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(483, 323);
            this.ControlBox = false;
            this.Controls.Add(this.PB_Esporta);
            this.Controls.Add(this.PB_Annulla);
            this.Controls.Add(this.Lb_Estensione);
            this.Controls.Add(this.Tb_NomeFile);
            this.Controls.Add(this.label3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExpportpfCAD";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.ExpportpfCAD_Load);
            this.Closed += new System.EventHandler(this.ExpportpfCAD_Closed);
            ((System.ComponentModel.ISupportInitialize)(this.PB_Esporta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Annulla)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void ExpportpfCAD_Load(object sender, System.EventArgs e)
        {
            // Marks this form as window 14 while it is open; ExpportpfCAD_Closed puts 1 back.
            Finestre.Attiva = 14;
            this.Text = Trd.Trad("Esporta selviTra£Export selviTra");
            Tb_NomeFile.Text = SettaggiGlobali.Lavoro;
            label3.Text = Trd.Trad("Nome File: £File name: ");
        }

        private void ExpportpfCAD_Closed(object sender, System.EventArgs e)
        {
            Finestre.Attiva = 1;
        }

        private void PB_Annulla_Click(object sender, System.EventArgs e)
        {
            // Closes without writing anything.
            Close();
        }

        /// <summary>
        /// Writes after the overwrite question, as ExportASCII does. An empty name writes
        /// nothing. SalvaDatiLavoro returns 1 when the file was not written.
        /// </summary>
        private void PB_Esporta_Click(object sender, System.EventArgs e)
        {
            if (Tb_NomeFile.Text.Trim() == "")
            {
                System.Windows.Forms.MessageBox.Show(Trd.Trad("Inserire il nome del file£Enter the file name"), DatiApplicazione.Titolo);
                return;
            }
            // Plain concatenation, so DirFilepfCAD must end with a separator; unlike the DXF
            // export, this form does not create the folder.
            string Path = SettaggiGlobali.DirFilepfCAD + Tb_NomeFile.Text.Trim() + ".PGC";
            if (System.IO.File.Exists(Path) == true)
            {
                // Any answer other than Yes keeps the existing file and ends the export.
                if (System.Windows.Forms.MessageBox.Show(Trd.Trad("Il file è già esistente: sovrascrivere?£The file already exists: overwrite it?"), Trd.Trad("Esporta selviTra£Export selviTra"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.Yes)
                {
                    Win32.sndPlaySound("Chord.WAV", 1);
                    System.Windows.Forms.MessageBox.Show(Trd.Trad("Esportazione terminata:\nNon è stato sovrascritto il file esistente£Export terminated:\nHas not been overwritten the existing file"), DatiApplicazione.Titolo);
                    return;
                }
            }
            // Any return value other than 1 counts as a successful write.
            bool esito = Lavoro.SalvaDatiLavoro(Path, false) != 1;
            // The Notify sound plays on success and on failure.
            Win32.sndPlaySound("Notify.WAV", 1);
            if (esito)
                System.Windows.Forms.MessageBox.Show(Trd.Trad("Esportazione completata:\n£Export completed:\n") + string.Format(Trd.Trad("Il file {0}{1} è stato salvato in {2}£The file {0}{1} was saved in {2}"), Tb_NomeFile.Text.Trim(), ".PGC", SettaggiGlobali.DirFilepfCAD), DatiApplicazione.Titolo);
            else
                System.Windows.Forms.MessageBox.Show(Trd.Trad("Si è verificato un errore nella scrittura del file.\nVerificare i dati e riprovare£There was an error writing file.\nVerify the data and try again."), DatiApplicazione.Titolo);
        }
    }
}
