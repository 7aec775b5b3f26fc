/*
 * Shows a test panel for the serial link to a total station. It reads the instrument title and
 * transmit settings from IterazioneStrumento to decide which buttons are usable. Each button press
 * goes either to IterazioneStrumento or straight to the port through InterrogazioneStrumento and
 * PFCommConf. Readings come back through the static ScriviDatiElaborati, which writes into the
 * instance held in Finestre.TestTrasmissione rather than into this one. The Nikon MSR button keeps
 * its mode in its own caption, which the reading and target handlers parse later, and every close
 * path stops the instrument timers and sets Finestre.Attiva back to 1.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;


namespace welveVan.Strumento
{
    public class TestComunicazione : Form
    {
        /// <summary>
        /// Drawing surface created in the constructor and released in Dispose.
        /// </summary>
        private System.Drawing.Graphics g;

        private System.Windows.Forms.Timer Tmr_Topcon_GPT3000;
        private System.Windows.Forms.Timer Tmr_TopconGTS300;
        private Button BT_LanciaMisura;
        private Label LB_D1;
        private Label LB_D2;
        private Label LB_D3;
        private Label label1;
        private Label LB_Strumento;
        private Button button3;
        private Button BT_TRK;
        private Button BT_FINE;
        private Button BT_CRS;
        private Button BT_ImportAngoli;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label LB_Dato1;
        private Label LB_Dato2;
        private Label LB_Dato3;
        private Button BTNikonMSR;
        private PictureBox PB_Annulla;
        private System.ComponentModel.IContainer components;


        public TestComunicazione()
        {
            InitializeComponent();
            string Titolo = IterazioneStrumento.ParametriStrumento.Titolo.ToUpper();
            // The button is shown only when the upper-cased title contains NIKON together with
            // NIVO or MSR2; for example "Nikon MSR2" shows it and "Nikon DTM" hides it.
            this.BTNikonMSR.Visible = ((Titolo.IndexOf("NIKON") >=0 & Titolo.IndexOf("NIVO") >=0) | (Titolo.IndexOf("NIKON") >= 0 & Titolo.IndexOf("MSR2") >= 0));
            g = this.CreateGraphics();

        }

        protected override void Dispose(bool disposing)
        {
            // g is released before the base form disposes its controls.
            this.g.Dispose();
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestComunicazione));
            this.Tmr_Topcon_GPT3000 = new System.Windows.Forms.Timer(this.components);
            this.Tmr_TopconGTS300 = new System.Windows.Forms.Timer(this.components);
            this.BT_LanciaMisura = new System.Windows.Forms.Button();
            this.LB_D1 = new System.Windows.Forms.Label();
            this.LB_D2 = new System.Windows.Forms.Label();
            this.LB_D3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.LB_Strumento = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.BT_TRK = new System.Windows.Forms.Button();
            this.BT_FINE = new System.Windows.Forms.Button();
            this.BT_CRS = new System.Windows.Forms.Button();
            this.BT_ImportAngoli = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.LB_Dato1 = new System.Windows.Forms.Label();
            this.LB_Dato2 = new System.Windows.Forms.Label();
            this.LB_Dato3 = new System.Windows.Forms.Label();
            this.BTNikonMSR = new System.Windows.Forms.Button();
            this.PB_Annulla = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Annulla)).BeginInit();
            this.SuspendLayout();

            this.Tmr_Topcon_GPT3000.Interval = 2000;

            this.Tmr_TopconGTS300.Interval = 1000;

            this.BT_LanciaMisura.BackColor = System.Drawing.Color.White;
            this.BT_LanciaMisura.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BT_LanciaMisura.ForeColor = System.Drawing.Color.Black;
            this.BT_LanciaMisura.Location = new System.Drawing.Point(18, 283);
            this.BT_LanciaMisura.Name = "BT_LanciaMisura";
            this.BT_LanciaMisura.Size = new System.Drawing.Size(364, 37);
            this.BT_LanciaMisura.TabIndex = 20;
            this.BT_LanciaMisura.Text = "START BACKSIDE READING";
            this.BT_LanciaMisura.UseVisualStyleBackColor = false;
            this.BT_LanciaMisura.Click += new System.EventHandler(this.BT_LanciaMisura_Click);

            this.LB_D1.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_D1.ForeColor = System.Drawing.Color.White;
            this.LB_D1.Location = new System.Drawing.Point(18, 73);
            this.LB_D1.Name = "LB_D1";
            this.LB_D1.Size = new System.Drawing.Size(242, 25);
            this.LB_D1.TabIndex = 19;
            this.LB_D1.Text = "Angle";
            this.LB_D1.TextAlign = System.Drawing.ContentAlignment.TopRight;

            this.LB_D2.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_D2.ForeColor = System.Drawing.Color.White;
            this.LB_D2.Location = new System.Drawing.Point(24, 113);
            this.LB_D2.Name = "LB_D2";
            this.LB_D2.Size = new System.Drawing.Size(236, 21);
            this.LB_D2.TabIndex = 18;
            this.LB_D2.Text = "Zenith";
            this.LB_D2.TextAlign = System.Drawing.ContentAlignment.TopRight;

            this.LB_D3.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_D3.ForeColor = System.Drawing.Color.White;
            this.LB_D3.Location = new System.Drawing.Point(22, 153);
            this.LB_D3.Name = "LB_D3";
            this.LB_D3.Size = new System.Drawing.Size(238, 25);
            this.LB_D3.TabIndex = 17;
            this.LB_D3.Text = "Slope distance";
            this.LB_D3.TextAlign = System.Drawing.ContentAlignment.TopRight;

            this.label1.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(14, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(326, 27);
            this.label1.TabIndex = 16;
            this.label1.Text = "Current Total station:";

            this.LB_Strumento.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_Strumento.ForeColor = System.Drawing.Color.White;
            this.LB_Strumento.Location = new System.Drawing.Point(405, 17);
            this.LB_Strumento.Name = "LB_Strumento";
            this.LB_Strumento.Size = new System.Drawing.Size(443, 27);
            this.LB_Strumento.TabIndex = 15;

            this.button3.BackColor = System.Drawing.Color.White;
            this.button3.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3.ForeColor = System.Drawing.Color.Black;
            this.button3.Location = new System.Drawing.Point(392, 283);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(364, 37);
            this.button3.TabIndex = 14;
            this.button3.Text = "INITIALIZE COMMUNICATION";
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new System.EventHandler(this.button3_Click_1);

            this.BT_TRK.BackColor = System.Drawing.Color.White;
            this.BT_TRK.Enabled = false;
            this.BT_TRK.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BT_TRK.ForeColor = System.Drawing.Color.Black;
            this.BT_TRK.Location = new System.Drawing.Point(256, 422);
            this.BT_TRK.Name = "BT_TRK";
            this.BT_TRK.Size = new System.Drawing.Size(172, 28);
            this.BT_TRK.TabIndex = 13;
            this.BT_TRK.Text = "TRK";
            this.BT_TRK.UseVisualStyleBackColor = false;
            this.BT_TRK.Visible = false;
            this.BT_TRK.Click += new System.EventHandler(this.BT_TRK_Click);

            this.BT_FINE.BackColor = System.Drawing.Color.White;
            this.BT_FINE.Enabled = false;
            this.BT_FINE.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BT_FINE.ForeColor = System.Drawing.Color.Black;
            this.BT_FINE.Location = new System.Drawing.Point(434, 422);
            this.BT_FINE.Name = "BT_FINE";
            this.BT_FINE.Size = new System.Drawing.Size(158, 28);
            this.BT_FINE.TabIndex = 12;
            this.BT_FINE.Text = "FINE";
            this.BT_FINE.UseVisualStyleBackColor = false;
            this.BT_FINE.Visible = false;
            this.BT_FINE.Click += new System.EventHandler(this.BT_FINE_Click);

            this.BT_CRS.BackColor = System.Drawing.Color.White;
            this.BT_CRS.Enabled = false;
            this.BT_CRS.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BT_CRS.ForeColor = System.Drawing.Color.Black;
            this.BT_CRS.Location = new System.Drawing.Point(598, 422);
            this.BT_CRS.Name = "BT_CRS";
            this.BT_CRS.Size = new System.Drawing.Size(158, 28);
            this.BT_CRS.TabIndex = 11;
            this.BT_CRS.Text = "CRS";
            this.BT_CRS.UseVisualStyleBackColor = false;
            this.BT_CRS.Visible = false;
            this.BT_CRS.Click += new System.EventHandler(this.BT_CRS_Click);

            this.BT_ImportAngoli.BackColor = System.Drawing.Color.White;
            this.BT_ImportAngoli.Enabled = false;
            this.BT_ImportAngoli.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BT_ImportAngoli.ForeColor = System.Drawing.Color.Black;
            this.BT_ImportAngoli.Location = new System.Drawing.Point(22, 228);
            this.BT_ImportAngoli.Name = "BT_ImportAngoli";
            this.BT_ImportAngoli.Size = new System.Drawing.Size(190, 37);
            this.BT_ImportAngoli.TabIndex = 10;
            this.BT_ImportAngoli.Text = "IMPORT ANGLES";
            this.BT_ImportAngoli.UseVisualStyleBackColor = false;
            this.BT_ImportAngoli.Click += new System.EventHandler(this.BT_ImportAngoli_Click);

            this.label2.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(56, 346);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 25);
            this.label2.TabIndex = 9;
            this.label2.Text = "CRS:";
            this.label2.Visible = false;

            this.label3.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(56, 444);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 26);
            this.label3.TabIndex = 8;
            this.label3.Text = "TRK:";
            this.label3.Visible = false;

            this.label4.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(56, 398);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(75, 30);
            this.label4.TabIndex = 7;
            this.label4.Text = "FINE:";
            this.label4.Visible = false;

            this.label5.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(316, 346);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(330, 36);
            this.label5.TabIndex = 6;
            this.label5.Text = "two decimal backside point";
            this.label5.Visible = false;

            this.label6.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(316, 398);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(330, 30);
            this.label6.TabIndex = 5;
            this.label6.Text = "three decimal backside point";
            this.label6.Visible = false;

            this.label7.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(316, 444);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(332, 26);
            this.label7.TabIndex = 4;
            this.label7.Text = "stake out mode";
            this.label7.Visible = false;

            this.LB_Dato1.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_Dato1.ForeColor = System.Drawing.Color.White;
            this.LB_Dato1.Location = new System.Drawing.Point(352, 73);
            this.LB_Dato1.Name = "LB_Dato1";
            this.LB_Dato1.Size = new System.Drawing.Size(76, 25);
            this.LB_Dato1.TabIndex = 3;
            this.LB_Dato1.Text = "0";

            this.LB_Dato2.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_Dato2.ForeColor = System.Drawing.Color.White;
            this.LB_Dato2.Location = new System.Drawing.Point(352, 113);
            this.LB_Dato2.Name = "LB_Dato2";
            this.LB_Dato2.Size = new System.Drawing.Size(76, 21);
            this.LB_Dato2.TabIndex = 2;
            this.LB_Dato2.Text = "0";

            this.LB_Dato3.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_Dato3.ForeColor = System.Drawing.Color.White;
            this.LB_Dato3.Location = new System.Drawing.Point(352, 153);
            this.LB_Dato3.Name = "LB_Dato3";
            this.LB_Dato3.Size = new System.Drawing.Size(76, 25);
            this.LB_Dato3.TabIndex = 1;
            this.LB_Dato3.Text = "0";

            this.BTNikonMSR.ForeColor = System.Drawing.Color.White;
            this.BTNikonMSR.Location = new System.Drawing.Point(151, 441);
            this.BTNikonMSR.Name = "BTNikonMSR";
            this.BTNikonMSR.Size = new System.Drawing.Size(86, 24);
            this.BTNikonMSR.TabIndex = 0;
            this.BTNikonMSR.Text = "MSR1";
            this.BTNikonMSR.Click += new System.EventHandler(this.BTNikonMSR_Click);

            this.PB_Annulla.Image = ((System.Drawing.Image)(resources.GetObject("PB_Annulla.Image")));
            this.PB_Annulla.Location = new System.Drawing.Point(784, 256);
            this.PB_Annulla.Name = "PB_Annulla";
            this.PB_Annulla.Size = new System.Drawing.Size(64, 64);
            this.PB_Annulla.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PB_Annulla.TabIndex = 21;
            this.PB_Annulla.TabStop = false;
            this.PB_Annulla.Click += new System.EventHandler(this.pictureBox1_Click);

            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(860, 339);
            this.ControlBox = false;
            this.Controls.Add(this.PB_Annulla);
            this.Controls.Add(this.BTNikonMSR);
            this.Controls.Add(this.LB_Dato3);
            this.Controls.Add(this.LB_Dato2);
            this.Controls.Add(this.LB_Dato1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.BT_ImportAngoli);
            this.Controls.Add(this.BT_CRS);
            this.Controls.Add(this.BT_FINE);
            this.Controls.Add(this.BT_TRK);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.LB_Strumento);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.LB_D3);
            this.Controls.Add(this.LB_D2);
            this.Controls.Add(this.LB_D1);
            this.Controls.Add(this.BT_LanciaMisura);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TestComunicazione";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.AperturaATerra_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PB_Annulla)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private void AperturaATerra_Load(object sender, EventArgs e)
        {
            label1.Text = Trd.Trad("Stazione totale attuale:£Current total station");
            LB_D1.Text = Trd.Trad("Anolo di campagna:£Angle");
            LB_D3.Text = Trd.Trad("Distanza inclinata:£Slope distance");
            label5.Text = Trd.Trad("Lettura a 2 decimali£Two decimal backside point");
            label6.Text = Trd.Trad("Lettura a 3 decimali£Three decimal backside point");
            label7.Text = Trd.Trad("Modalità tracciamento£Stake out mode");
            BT_ImportAngoli.Text = Trd.Trad("Importa£Import");
            BT_LanciaMisura.Text = Trd.Trad("Lancia lettura£Start backside reading");
            button3.Text = Trd.Trad("Inizializza comunicazione£Tinitialize communication");
            


            // Turns off the WinForms check that throws when a control is changed from a thread
            // other than the one that created it.
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;

            // Marks this form as the active window; the close handlers set the value back to 1.
            Finestre.Attiva = 42;
            // Reading is disabled for instruments that cannot be queried, and each transmit button
            // is enabled only when its code length is positive; CRS, FINE and TRK stay hidden even
            // when enabled.
            if (!IterazioneStrumento.StrumentoInterrogabile) BT_LanciaMisura.Enabled = false;
            if (IterazioneStrumento.Trasm_NumCharInterrogaAngoli > 0) BT_ImportAngoli.Enabled = true;
            if (IterazioneStrumento.Trasm_NumCharCRS > 0) BT_CRS.Enabled = true;
            if (IterazioneStrumento.Trasm_NumCharFINE > 0) BT_FINE.Enabled = true;
            if (IterazioneStrumento.Trasm_NumCharTRK > 0) BT_TRK.Enabled = true;

            LB_Strumento.Text = IterazioneStrumento.ParametriStrumento.Titolo;

            string Titolo = IterazioneStrumento.ParametriStrumento.Titolo.ToUpper();
            // For MSR2 instruments the target is set to 1, matching the button's starting caption
            // "MSR1".
            bool Esito2 = (Titolo.IndexOf("NIKON") >=0 & Titolo.IndexOf("MSR2") >=0);
            if (this.BTNikonMSR.Visible & Esito2)
                IterazioneStrumento.NikonImpostaTarget(1);

        }


        /// <summary>
        /// Being static, it can be called without a reference to this form, but
        /// Finestre.TestTrasmissione must hold the open instance. Angles are shown with four
        /// decimals (12.345678 becomes "12.3457") and the slope distance with three. With
        /// SoloAngoli the distance label keeps its previous value, and DistRid and Disl are not
        /// displayed.
        /// </summary>
        public static void ScriviDatiElaborati(double AngCamp, double Zenith, double DistRid, double DistIncl, double Disl,
            Boolean SoloAngoli)
        {
            Finestre.TestTrasmissione.LB_Dato1.Text = string.Format("{0:F4}", AngCamp);
            Finestre.TestTrasmissione.LB_Dato2.Text = string.Format("{0:F4}", Zenith);
            if (!SoloAngoli) Finestre.TestTrasmissione.LB_Dato3.Text = string.Format("{0:F3}", DistIncl);
        }



        private void button1_Click(object sender, EventArgs e)
        {
            IterazioneStrumento.BloccaEsecuzioneTimerStrumenti();
            Finestre.Attiva = 1;
            Close();
        }

        private void BT_LanciaMisura_Click(object sender, EventArgs e)
        {

            if (BTNikonMSR.Visible)
            {
                // The measurement type follows the caption: "MSR2" gives 2 and "MSR1" gives 1;
                // without the button the type is 0 and averaging is off.
                if (BTNikonMSR.Text.ToUpper().IndexOf("2") >= 0) IterazioneStrumento.Nikon_MSRType = 2;
                else IterazioneStrumento.Nikon_MSRType = 1;
                IterazioneStrumento.Nikon_AveON = true;
            }
            else
            {
                IterazioneStrumento.Nikon_MSRType = 0;
                IterazioneStrumento.Nikon_AveON = false;
            }
            IterazioneStrumento.InviaRichiestaLettura();
        }


        private void button3_Click_1(object sender, EventArgs e)
        {
            // The port is closed before it is set up again, so setup starts from a released port.
            PFCommConf.ChiudiPorta();
            PFCommConf.ImpostaPorta();
        }


        private void BT_ImportAngoli_Click(object sender, EventArgs e)
        {
            IterazioneStrumento.InviaRichiestaAngoli();
        }

        private void BT_CRS_Click(object sender, EventArgs e)
        {
            // Sets the CRS flag in IterazioneStrumento, then writes the configured CRS code of
            // Trasm_NumCharCRS bytes to the instrument; the FINE and TRK handlers follow the same
            // pattern.
            IterazioneStrumento.AzioneConfCRS = true;
            InterrogazioneStrumento.ScriviCodiceStrumento(IterazioneStrumento.Trasm_CharCRS,
                IterazioneStrumento.Trasm_NumCharCRS);
        }

        private void BT_FINE_Click(object sender, EventArgs e)
        {
            IterazioneStrumento.AzioneConfFINE = true;
            InterrogazioneStrumento.ScriviCodiceStrumento(IterazioneStrumento.Trasm_CharFINE,
                IterazioneStrumento.Trasm_NumCharFINE);
        }

        private void BT_TRK_Click(object sender, EventArgs e)
        {
            IterazioneStrumento.AzioneConfTRK = true;
            InterrogazioneStrumento.ScriviCodiceStrumento(IterazioneStrumento.Trasm_CharTRK,
                IterazioneStrumento.Trasm_NumCharTRK);
        }


        private void button1_Click_1(object sender, EventArgs e)
        {
            IterazioneStrumento.BloccaEsecuzioneTimerStrumenti();
            Finestre.Attiva = 1;
            Close();

        }

        private void button2_Click(object sender, EventArgs e)
        {

            // Writes a fixed byte sequence to the port; the count passed must equal the array
            // length, and the two handlers below do the same with 7 and 9 bytes.
            int Caratteri = 13;
            byte[] Dati = new byte[Caratteri];
            Dati[0] = 1;
            Dati[1] = 67;
            Dati[2] = 84;
            Dati[3] = 2;
            Dati[4] = 36;
            Dati[5] = 77;
            Dati[6] = 83;
            Dati[7] = 82;
            Dati[8] = 3;
            Dati[9] = 82;
            Dati[10] = 4;
            Dati[11] = 13;
            Dati[12] = 10;

            PFCommConf.ThreadWritePortProc(ref Dati, Caratteri, false);

        }

        private void button4_Click(object sender, EventArgs e)
        {
            int Caratteri = 7;
            byte[] Dati = new byte[Caratteri];
            Dati[0] = 6;
            Dati[1] = 48;
            Dati[2] = 48;
            Dati[3] = 54;
            Dati[4] = 3;
            Dati[5] = 13;
            Dati[6] = 10;

            PFCommConf.ThreadWritePortProc(ref Dati, Caratteri, false);
        }

        private void button5_Click(object sender, EventArgs e)
        {
            int Caratteri = 9;
            byte[] Dati = new byte[Caratteri];
            Dati[0] = 90;
            Dati[1] = 51;
            Dati[2] = 52;
            Dati[3] = 48;
            Dati[4] = 57;
            Dati[5] = 51;
            Dati[6] = 3;
            Dati[7] = 13;
            Dati[8] = 10;
            PFCommConf.ThreadWritePortProc(ref Dati, Caratteri, false);
        }

        private void BTNikonMSR_Click(object sender, EventArgs e)
        {
            // Toggles the caption: any caption containing "2" becomes MSR1, otherwise MSR2.
            if (BTNikonMSR.Text.IndexOf("2") >= 0)
                BTNikonMSR.Text = "MSR1";
            else
                BTNikonMSR.Text = "MSR2";

            string Titolo = IterazioneStrumento.ParametriStrumento.Titolo.ToUpper();
            bool Esito = (Titolo.IndexOf("NIKON") >= 0 & Titolo.IndexOf("MSR2") >= 0);
            // For titles without MSR2, such as the NIVO case, only the caption changes, and
            // BT_LanciaMisura reads it at the next reading.
            if (!Esito) return;

            IterazioneStrumento.NikonImpostaTarget((BTNikonMSR.Text.ToUpper().IndexOf("2") >= 0) ? 2 : 1);


        }

        /// <summary>
        /// Same close path as the button handlers: stop the timers, reset the active window, then
        /// close.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            IterazioneStrumento.BloccaEsecuzioneTimerStrumenti();
            Finestre.Attiva = 1;
            Close();
        }
    }
}
