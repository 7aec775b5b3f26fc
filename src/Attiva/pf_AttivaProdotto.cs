/*
 * A fixed dialog, laid out for a 240x320 screen and scaled to the real one, that takes the licence
 * activation code. On Load it sets itself as window 2, fills its captions in the current language
 * and shows the device number read-only. Attiva parses the typed code and has Protezione check the
 * licence again. It then writes the code to the INI file and redraws the status, with an error
 * line on top while demo mode stays on. Chiudi only closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace welveVan.Attiva
{
    /// <summary>
    /// Licence activation. Shows the device number the user gives to the dealer and takes the
    /// activation code back. Attiva stores the typed code as Protezione.SavedCodAttiva, saves it in
    /// welveVan.INI ([GENERAL] NumALSU, as SettaggiGlobali.SalvaImpostazioni writes it) and lets
    /// Protezione.LicenzaValida decide again; only its comparison clears the demo flag.
    /// </summary>
    public class pf_AttivaProdotto : Form
    {
        private Label LB_Titolo;
        private Label LB_Spiega;
        private Label LB_SerNum;
        private TextBox TB_SerNum;
        private Label LB_Codice;
        private TextBox TB_CodAttiva;
        private Label LB_Stato;
        private Button BT_Attiva;
        private Button BT_Chiudi;

        public pf_AttivaProdotto()
        {
            InitializeComponent();
            // The layout is drawn on a 240x320 screen and scaled to the real one.
            Varie.Grafica.ScalaControlli(this.Controls);
            // 240 * W / 240 is exactly W in integer arithmetic, so the client area takes the full
            // screen size: a 480x640 screen gives 480x640.
            this.ClientSize = new Size(240 * DatiApplicazione.SchermoLarghezza / 240, 320 * DatiApplicazione.SchermoAltezza / 320);
        }

        #region Codice generato da Progettazione Windows Form
        private void InitializeComponent()
        {
            this.LB_Titolo = new System.Windows.Forms.Label();
            this.LB_Spiega = new System.Windows.Forms.Label();
            this.LB_SerNum = new System.Windows.Forms.Label();
            this.TB_SerNum = new System.Windows.Forms.TextBox();
            this.LB_Codice = new System.Windows.Forms.Label();
            this.TB_CodAttiva = new System.Windows.Forms.TextBox();
            this.LB_Stato = new System.Windows.Forms.Label();
            this.BT_Attiva = new System.Windows.Forms.Button();
            this.BT_Chiudi = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LB_Titolo
            // 
            this.LB_Titolo.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.LB_Titolo.ForeColor = System.Drawing.Color.White;
            this.LB_Titolo.Location = new System.Drawing.Point(4, 4);
            this.LB_Titolo.Name = "LB_Titolo";
            this.LB_Titolo.Size = new System.Drawing.Size(232, 20);
            this.LB_Titolo.Text = "Attivazione prodotto";
            this.LB_Titolo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LB_Spiega
            // 
            this.LB_Spiega.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.LB_Spiega.ForeColor = System.Drawing.Color.White;
            this.LB_Spiega.Location = new System.Drawing.Point(4, 30);
            this.LB_Spiega.Name = "LB_Spiega";
            this.LB_Spiega.Size = new System.Drawing.Size(232, 48);
            this.LB_Spiega.Text = "";
            // 
            // LB_SerNum
            // 
            this.LB_SerNum.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.LB_SerNum.ForeColor = System.Drawing.Color.White;
            this.LB_SerNum.Location = new System.Drawing.Point(4, 84);
            this.LB_SerNum.Name = "LB_SerNum";
            this.LB_SerNum.Size = new System.Drawing.Size(232, 18);
            this.LB_SerNum.Text = "Numero dispositivo";
            // 
            // TB_SerNum
            // 
            this.TB_SerNum.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.TB_SerNum.Location = new System.Drawing.Point(4, 104);
            this.TB_SerNum.Name = "TB_SerNum";
            this.TB_SerNum.ReadOnly = true;
            this.TB_SerNum.Size = new System.Drawing.Size(232, 23);
            this.TB_SerNum.TabIndex = 2;
            // 
            // LB_Codice
            // 
            this.LB_Codice.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.LB_Codice.ForeColor = System.Drawing.Color.White;
            this.LB_Codice.Location = new System.Drawing.Point(4, 138);
            this.LB_Codice.Name = "LB_Codice";
            this.LB_Codice.Size = new System.Drawing.Size(232, 18);
            this.LB_Codice.Text = "Codice di attivazione";
            // 
            // TB_CodAttiva
            // 
            this.TB_CodAttiva.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.TB_CodAttiva.Location = new System.Drawing.Point(4, 158);
            this.TB_CodAttiva.Name = "TB_CodAttiva";
            this.TB_CodAttiva.Size = new System.Drawing.Size(232, 23);
            this.TB_CodAttiva.TabIndex = 0;
            // 
            // LB_Stato
            // 
            this.LB_Stato.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.LB_Stato.ForeColor = System.Drawing.Color.Yellow;
            this.LB_Stato.Location = new System.Drawing.Point(4, 194);
            this.LB_Stato.Name = "LB_Stato";
            this.LB_Stato.Size = new System.Drawing.Size(232, 76);
            this.LB_Stato.Text = "";
            // 
            // BT_Attiva
            // 
            this.BT_Attiva.BackColor = System.Drawing.Color.White;
            this.BT_Attiva.Font = new System.Drawing.Font("Verdana", 9F);
            this.BT_Attiva.Location = new System.Drawing.Point(4, 280);
            this.BT_Attiva.Name = "BT_Attiva";
            this.BT_Attiva.Size = new System.Drawing.Size(112, 32);
            this.BT_Attiva.TabIndex = 1;
            this.BT_Attiva.Text = "Attiva";
            this.BT_Attiva.UseVisualStyleBackColor = false;
            this.BT_Attiva.Click += new System.EventHandler(this.BT_Attiva_Click);
            // 
            // BT_Chiudi
            // 
            this.BT_Chiudi.BackColor = System.Drawing.Color.White;
            this.BT_Chiudi.Font = new System.Drawing.Font("Verdana", 9F);
            this.BT_Chiudi.Location = new System.Drawing.Point(124, 280);
            this.BT_Chiudi.Name = "BT_Chiudi";
            this.BT_Chiudi.Size = new System.Drawing.Size(112, 32);
            this.BT_Chiudi.TabIndex = 3;
            this.BT_Chiudi.Text = "Chiudi";
            this.BT_Chiudi.UseVisualStyleBackColor = false;
            this.BT_Chiudi.Click += new System.EventHandler(this.BT_Chiudi_Click);
            // 
            // pf_AttivaProdotto
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.LB_Titolo);
            this.Controls.Add(this.LB_Spiega);
            this.Controls.Add(this.LB_SerNum);
            this.Controls.Add(this.TB_SerNum);
            this.Controls.Add(this.LB_Codice);
            this.Controls.Add(this.TB_CodAttiva);
            this.Controls.Add(this.LB_Stato);
            this.Controls.Add(this.BT_Attiva);
            this.Controls.Add(this.BT_Chiudi);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "pf_AttivaProdotto";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Attivazione prodotto";
            this.Load += new System.EventHandler(this.pf_AttivaProdotto_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private void pf_AttivaProdotto_Load(object sender, EventArgs e)
        {
            // 2 is this window's number in Finestre.Attiva; the callers set 1 back after it closes.
            Finestre.Attiva = 2;
            // Each caption passes the Italian and English texts joined by £ to Trd.Trad, so both
            // languages stay in one literal.
            this.Text = Trd.Trad("Attivazione prodotto£Product activation");
            // The header shows the application title, not the translated form caption.
            LB_Titolo.Text = DatiApplicazione.Titolo;
            LB_Spiega.Text = Trd.Trad("Comunicare il numero del dispositivo al rivenditore per ricevere il codice di attivazione.£Give the device number to your dealer to receive the activation code.");
            LB_SerNum.Text = Trd.Trad("Numero dispositivo£Device number");
            LB_Codice.Text = Trd.Trad("Codice di attivazione£Activation code");
            BT_Attiva.Text = Trd.Trad("Attiva£Activate");
            // The box is ReadOnly, so the number read out to the dealer cannot be edited here.
            TB_SerNum.Text = Protezione.SerNumDevice.ToString();
            MostraStato();
        }

        /// <summary>
        /// Tells the licence state as Protezione.Demo has it now.
        /// </summary>
        private void MostraStato()
        {
            if (Protezione.Demo == 1)
            {
                LB_Stato.Text = string.Format(Trd.Trad("Versione Dimostrativa: massimo {0} punti£DEMO Version: {0} points at most"), Protezione.MaxPointLoad);
                BT_Chiudi.Text = Trd.Trad("Continua in demo£Continue in demo");
            }
            else
            {
                LB_Stato.Text = Trd.Trad("Prodotto attivato£Product activated");
                BT_Chiudi.Text = Trd.Trad("Chiudi£Close");
            }
        }

        /// <summary>
        /// The typed code is stored and saved whatever it is; text that is not a whole number
        /// counts as 0. LicenzaValida then sets Demo from its own comparison.
        /// </summary>
        private void BT_Attiva_Click(object sender, EventArgs e)
        {
            // The code is stored before LicenzaValida runs, so the check sees the new value.
            Protezione.SavedCodAttiva = Stringhe.lval(TB_CodAttiva.Text);
            Protezione.LicenzaValida(0);

            // The INI is written after the check whatever its result, so a rejected code is saved
            // as well; the file object serves this one write and is disposed at once.
            welveVan.Varie.FileIni FileIni = new welveVan.Varie.FileIni(SettaggiGlobali.FileIni, 200);
            FileIni.ScriviInt("GENERAL", "NumALSU", Protezione.SavedCodAttiva);
            FileIni.Dispose();

            MostraStato();
            // MostraStato has just set the demo text, so a rejected code reads as the error line
            // above the point limit.
            if (Protezione.Demo == 1)
                LB_Stato.Text = Trd.Trad("Codice di attivazione non valido.£Invalid activation code.") + "\n" + LB_Stato.Text;
        }

        private void BT_Chiudi_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
