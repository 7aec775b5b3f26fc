/*
 * A window that gathers data received from a surveying instrument into a read-only text box and a
 * raw file named after the job with the instrument's extension. Load opens that file and zeroes
 * the byte counter, and reset empties the file, the text and the counter. Closing rewrites the
 * file with the text box contents, then shows a centred yes/no panel. Yes loads the file into the
 * import and starts processing, and No closes the window. The fields are public and ContatoreByte
 * is static, so they are reachable outside this form.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace welveVan.Strumento
{

    public class RiceviDati : System.Windows.Forms.Form
    {
        public Label LB_NumByte;
        /// <summary>
        /// Set in Load; reset, close and import all reuse this same path.
        /// </summary>
        public string PathDelFileRAW = "";
        private Label LB_NomeStrumento;
        private Label label1;
        public Timer TimerAus;
        private Graphics g = null;
        private Graphics e1 = null;
        /// <summary>
        /// Static, so a single count is shared by every instance; Load and reset both set it back
        /// to zero.
        /// </summary>
        public static int ContatoreByte;
        public StreamWriter FileRAWStrumento;
        public TextBox TB_DatiRicevuti;
        private System.ComponentModel.IContainer components = null;
        private PictureBox PB_Resetta;
        private PictureBox PB_Chiudi;
        private PictureBox Imposta_Strum;
        private Panel PN_Avviso;
        private Button BT_No;
        private Button BT_Si;
        private TextBox textBox3;
        private TextBox textBox2;
        private TextBox textBox1;
        public RiceviDati() { InitializeComponent(); g = this.CreateGraphics(); e1 = this.CreateGraphics(); }
        protected override void Dispose(bool disposing) { g.Dispose(); base.Dispose(disposing); }
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RiceviDati));
            this.LB_NumByte = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.LB_NomeStrumento = new System.Windows.Forms.Label();
            this.TimerAus = new System.Windows.Forms.Timer(this.components);
            this.TB_DatiRicevuti = new System.Windows.Forms.TextBox();
            this.Imposta_Strum = new System.Windows.Forms.PictureBox();
            this.PB_Chiudi = new System.Windows.Forms.PictureBox();
            this.PB_Resetta = new System.Windows.Forms.PictureBox();
            this.PN_Avviso = new System.Windows.Forms.Panel();
            this.BT_No = new System.Windows.Forms.Button();
            this.BT_Si = new System.Windows.Forms.Button();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.Imposta_Strum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Chiudi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Resetta)).BeginInit();
            this.PN_Avviso.SuspendLayout();
            this.SuspendLayout();
            // 
            // LB_NumByte
            // 
            this.LB_NumByte.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_NumByte.ForeColor = System.Drawing.Color.White;
            this.LB_NumByte.Location = new System.Drawing.Point(310, 37);
            this.LB_NumByte.Name = "LB_NumByte";
            this.LB_NumByte.Size = new System.Drawing.Size(132, 27);
            this.LB_NumByte.TabIndex = 3;
            this.LB_NumByte.Text = "0";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(8, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(285, 27);
            this.label1.TabIndex = 2;
            this.label1.Text = "Bytes of received data :";
            // 
            // LB_NomeStrumento
            // 
            this.LB_NomeStrumento.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_NomeStrumento.ForeColor = System.Drawing.Color.White;
            this.LB_NomeStrumento.Location = new System.Drawing.Point(8, 9);
            this.LB_NomeStrumento.Name = "LB_NomeStrumento";
            this.LB_NomeStrumento.Size = new System.Drawing.Size(367, 28);
            this.LB_NomeStrumento.TabIndex = 1;
            this.LB_NomeStrumento.Text = "Name of set total station";
            // 
            // TB_DatiRicevuti
            // 
            this.TB_DatiRicevuti.AcceptsReturn = true;
            this.TB_DatiRicevuti.AcceptsTab = true;
            this.TB_DatiRicevuti.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_DatiRicevuti.ForeColor = System.Drawing.Color.Navy;
            this.TB_DatiRicevuti.Location = new System.Drawing.Point(12, 67);
            this.TB_DatiRicevuti.Multiline = true;
            this.TB_DatiRicevuti.Name = "TB_DatiRicevuti";
            this.TB_DatiRicevuti.ReadOnly = true;
            this.TB_DatiRicevuti.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.TB_DatiRicevuti.Size = new System.Drawing.Size(942, 263);
            this.TB_DatiRicevuti.TabIndex = 4;
            this.TB_DatiRicevuti.WordWrap = false;
            // 
            // Imposta_Strum
            // 
            this.Imposta_Strum.Image = ((System.Drawing.Image)(resources.GetObject("Imposta_Strum.Image")));
            this.Imposta_Strum.Location = new System.Drawing.Point(720, 354);
            this.Imposta_Strum.Name = "Imposta_Strum";
            this.Imposta_Strum.Size = new System.Drawing.Size(65, 65);
            this.Imposta_Strum.TabIndex = 8;
            this.Imposta_Strum.TabStop = false;
            this.Imposta_Strum.Click += new System.EventHandler(this.Imposta_Strum_Click);
            // 
            // PB_Chiudi
            // 
            this.PB_Chiudi.Image = ((System.Drawing.Image)(resources.GetObject("PB_Chiudi.Image")));
            this.PB_Chiudi.Location = new System.Drawing.Point(871, 354);
            this.PB_Chiudi.Name = "PB_Chiudi";
            this.PB_Chiudi.Size = new System.Drawing.Size(64, 64);
            this.PB_Chiudi.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PB_Chiudi.TabIndex = 6;
            this.PB_Chiudi.TabStop = false;
            this.PB_Chiudi.Click += new System.EventHandler(this.PB_Chiudi_Click);
            // 
            // PB_Resetta
            // 
            this.PB_Resetta.Image = ((System.Drawing.Image)(resources.GetObject("PB_Resetta.Image")));
            this.PB_Resetta.Location = new System.Drawing.Point(791, 354);
            this.PB_Resetta.Name = "PB_Resetta";
            this.PB_Resetta.Size = new System.Drawing.Size(64, 64);
            this.PB_Resetta.TabIndex = 5;
            this.PB_Resetta.TabStop = false;
            this.PB_Resetta.Click += new System.EventHandler(this.PB_Resetta_Click);
            // 
            // PN_Avviso
            // 
            this.PN_Avviso.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PN_Avviso.Controls.Add(this.BT_No);
            this.PN_Avviso.Controls.Add(this.BT_Si);
            this.PN_Avviso.Controls.Add(this.textBox3);
            this.PN_Avviso.Controls.Add(this.textBox2);
            this.PN_Avviso.Controls.Add(this.textBox1);
            this.PN_Avviso.Location = new System.Drawing.Point(82, 445);
            this.PN_Avviso.Name = "PN_Avviso";
            this.PN_Avviso.Size = new System.Drawing.Size(726, 234);
            this.PN_Avviso.TabIndex = 9;
            // 
            // BT_No
            // 
            this.BT_No.BackColor = System.Drawing.Color.White;
            this.BT_No.Location = new System.Drawing.Point(407, 171);
            this.BT_No.Name = "BT_No";
            this.BT_No.Size = new System.Drawing.Size(148, 48);
            this.BT_No.TabIndex = 4;
            this.BT_No.Text = "NO";
            this.BT_No.UseVisualStyleBackColor = false;
            this.BT_No.Click += new System.EventHandler(this.BT_No_Click);
            // 
            // BT_Si
            // 
            this.BT_Si.BackColor = System.Drawing.Color.White;
            this.BT_Si.Location = new System.Drawing.Point(561, 171);
            this.BT_Si.Name = "BT_Si";
            this.BT_Si.Size = new System.Drawing.Size(148, 48);
            this.BT_Si.TabIndex = 3;
            this.BT_Si.Text = "SI";
            this.BT_Si.UseVisualStyleBackColor = false;
            this.BT_Si.Click += new System.EventHandler(this.BT_Si_Click);
            // 
            // textBox3
            // 
            this.textBox3.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox3.ForeColor = System.Drawing.Color.White;
            this.textBox3.Location = new System.Drawing.Point(16, 104);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(693, 24);
            this.textBox3.TabIndex = 2;
            this.textBox3.Text = "NO = Non importarli";
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox2.ForeColor = System.Drawing.Color.White;
            this.textBox2.Location = new System.Drawing.Point(16, 78);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(693, 24);
            this.textBox2.TabIndex = 1;
            this.textBox2.Text = "SI = Importa i dati nel libretto";
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.ForeColor = System.Drawing.Color.White;
            this.textBox1.Location = new System.Drawing.Point(16, 22);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(693, 24);
            this.textBox1.TabIndex = 0;
            this.textBox1.Text = "Importare i dati correttamente catturati dallo strumento?";
            // 
            // RiceviDati
            // 
            this.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.ClientSize = new System.Drawing.Size(962, 427);
            this.ControlBox = false;
            this.Controls.Add(this.PN_Avviso);
            this.Controls.Add(this.Imposta_Strum);
            this.Controls.Add(this.PB_Chiudi);
            this.Controls.Add(this.PB_Resetta);
            this.Controls.Add(this.LB_NomeStrumento);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.LB_NumByte);
            this.Controls.Add(this.TB_DatiRicevuti);
            this.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RiceviDati";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.RiceviDati_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Imposta_Strum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Chiudi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Resetta)).EndInit();
            this.PN_Avviso.ResumeLayout(false);
            this.PN_Avviso.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void RiceviDati_Load(object sender, EventArgs e)
        {
            // The raw file is named after the job with the instrument's extension, and creating
            // the writer truncates any existing file of that name. The folder is created on first use.
            System.IO.Directory.CreateDirectory(SettaggiGlobali.DirFileStrum);
            PathDelFileRAW = SettaggiGlobali.DirFileStrum + "\\" + SettaggiGlobali.Lavoro + "." + SettaggiGlobali.EstensioneStrumento;
            FileRAWStrumento = new System.IO.StreamWriter(PathDelFileRAW);
            ContatoreByte = 0;
            // For these two protocols the label keeps its designer text, and any other protocol
            // shows the instrument's title.
            if (IterazioneStrumento.ParametriStrumento.Protocollo == "TOPCON - MEMOTOP2 - IN" | IterazioneStrumento.ParametriStrumento.Protocollo == "TOPCON - MEMOTOP2B - IN")
            {
            }
            else
                LB_NomeStrumento.Text = IterazioneStrumento.ParametriStrumento.Titolo;
        }

        private void PB_Resetta_Click(object sender, System.EventArgs e)
        {
            // The writer is closed first to release its handle, so the file can be deleted and
            // reopened empty.
            FileRAWStrumento.Close();
            if (System.IO.File.Exists(PathDelFileRAW))
                System.IO.File.Delete(PathDelFileRAW);
            FileRAWStrumento = new System.IO.StreamWriter(PathDelFileRAW);
            TB_DatiRicevuti.Text = "";
            LB_NumByte.Text = "0";
            ContatoreByte = 0;
        }

        private void PB_Chiudi_Click(object sender, System.EventArgs e)
        {
            FileRAWStrumento.Close();
            if (System.IO.File.Exists(PathDelFileRAW))
                System.IO.File.Delete(PathDelFileRAW);
            FileRAWStrumento = new System.IO.StreamWriter(PathDelFileRAW);
            // The file ends up holding exactly the text box contents, replacing whatever the
            // writer held before, and closing flushes it before the import can read it.
            FileRAWStrumento.Write(TB_DatiRicevuti.Text);
            FileRAWStrumento.Close();
            if (System.IO.File.Exists(PathDelFileRAW))
            {
                // Mostra il pannello di conferma importazione
                PN_Avviso.Visible = true;
                // Centres the panel: for a 962x427 client area and a 726x234 panel, x = 481 - 363
                // = 118 and y = 213 - 117 = 96.
                PN_Avviso.Location = new Point((ClientSize.Width / 2) - (PN_Avviso.Size.Width / 2), (ClientSize.Height / 2) - (PN_Avviso.Size.Height / 2));
            }
        }

        private void Imposta_Strum_Click(object sender, System.EventArgs e)
        {
            // Any earlier settings dialog is disposed before a fresh one is shown modally, and
            // that one is disposed once it closes.
            if (Finestre.FinInputStrum != null)
                Finestre.FinInputStrum.Dispose();
            Finestre.FinInputStrum = new Libretto.PFGInputStrumento();
            Finestre.FinInputStrum.ShowDialog();
            Finestre.FinInputStrum.Dispose();
        }

        private void BT_No_Click(object sender, EventArgs e)
        {
            // Closing skips the import; the raw file written on close stays on disk.
            Close();
        }

        private void BT_Si_Click(object sender, EventArgs e)
        {
            // Repaints the form before the import call runs on the same thread.
            this.Refresh();
            Topografia.TracciatiImportazione1.CaricaFile(PathDelFileRAW);
            DatiLavoro.ModalitaElaborazione = 0;
            Finestre.FinWork.LanciaElaborazione(Trd.Trad("Elaborazione celerimetrica in corso£Compute ongoing"), true);
        }
    }
}
