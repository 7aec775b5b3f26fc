/*
 * Shows the product information window. The constructor builds a fixed 240x320 layout and scales
 * it to the screen. Load then fills the labels from DatiApplicazione and Protezione, passing the
 * fixed texts through Trd.Trad. The close button is the only action.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace welveVan
{
    /// <summary>
    /// Product information, read-only: title, version and build, web site, copyright line and the
    /// licence state with the demo point limit.
    /// </summary>
    public class infoprod : Form
    {
        private Label LB_Titolo;
        private Label LB_Versione;
        private Label LB_WebSite;
        private Label LB_Copyright;
        private Label LB_Licenza;
        private Button BT_Chiudi;

        public infoprod()
        {
            InitializeComponent();
            // The layout is drawn on a 240x320 screen and scaled to the real one.
            Varie.Grafica.ScalaControlli(this.Controls);
            // Multiplying before dividing keeps the integer result exact, so a 480x640 screen
            // gives a 480x640 client area. This replaces the 240x320 size set in
            // InitializeComponent.
            this.ClientSize = new Size(240 * DatiApplicazione.SchermoLarghezza / 240, 320 * DatiApplicazione.SchermoAltezza / 320);
        }

        #region Codice generato da Progettazione Windows Form
        private void InitializeComponent()
        {
            this.LB_Titolo = new System.Windows.Forms.Label();
            this.LB_Versione = new System.Windows.Forms.Label();
            this.LB_WebSite = new System.Windows.Forms.Label();
            this.LB_Copyright = new System.Windows.Forms.Label();
            this.LB_Licenza = new System.Windows.Forms.Label();
            this.BT_Chiudi = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LB_Titolo
            // 
            this.LB_Titolo.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold);
            this.LB_Titolo.ForeColor = System.Drawing.Color.White;
            this.LB_Titolo.Location = new System.Drawing.Point(4, 20);
            this.LB_Titolo.Name = "LB_Titolo";
            this.LB_Titolo.Size = new System.Drawing.Size(232, 28);
            this.LB_Titolo.Text = "selviTra Mobile";
            this.LB_Titolo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LB_Versione
            // 
            this.LB_Versione.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.LB_Versione.ForeColor = System.Drawing.Color.White;
            this.LB_Versione.Location = new System.Drawing.Point(4, 60);
            this.LB_Versione.Name = "LB_Versione";
            this.LB_Versione.Size = new System.Drawing.Size(232, 20);
            this.LB_Versione.Text = "Versione";
            this.LB_Versione.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LB_WebSite
            // 
            this.LB_WebSite.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.LB_WebSite.ForeColor = System.Drawing.Color.White;
            this.LB_WebSite.Location = new System.Drawing.Point(4, 88);
            this.LB_WebSite.Name = "LB_WebSite";
            this.LB_WebSite.Size = new System.Drawing.Size(232, 20);
            this.LB_WebSite.Text = "";
            this.LB_WebSite.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LB_Copyright
            // 
            this.LB_Copyright.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.LB_Copyright.ForeColor = System.Drawing.Color.White;
            this.LB_Copyright.Location = new System.Drawing.Point(4, 116);
            this.LB_Copyright.Name = "LB_Copyright";
            this.LB_Copyright.Size = new System.Drawing.Size(232, 20);
            this.LB_Copyright.Text = "© by S.C.S. survey CAD system";
            this.LB_Copyright.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LB_Licenza
            // 
            this.LB_Licenza.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.LB_Licenza.ForeColor = System.Drawing.Color.Yellow;
            this.LB_Licenza.Location = new System.Drawing.Point(4, 160);
            this.LB_Licenza.Name = "LB_Licenza";
            this.LB_Licenza.Size = new System.Drawing.Size(232, 48);
            this.LB_Licenza.Text = "";
            this.LB_Licenza.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // BT_Chiudi
            // 
            this.BT_Chiudi.BackColor = System.Drawing.Color.White;
            this.BT_Chiudi.Font = new System.Drawing.Font("Verdana", 9F);
            this.BT_Chiudi.Location = new System.Drawing.Point(64, 280);
            this.BT_Chiudi.Name = "BT_Chiudi";
            this.BT_Chiudi.Size = new System.Drawing.Size(112, 32);
            this.BT_Chiudi.TabIndex = 0;
            this.BT_Chiudi.Text = "Chiudi";
            this.BT_Chiudi.UseVisualStyleBackColor = false;
            this.BT_Chiudi.Click += new System.EventHandler(this.BT_Chiudi_Click);
            // 
            // infoprod
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.LB_Titolo);
            this.Controls.Add(this.LB_Versione);
            this.Controls.Add(this.LB_WebSite);
            this.Controls.Add(this.LB_Copyright);
            this.Controls.Add(this.LB_Licenza);
            this.Controls.Add(this.BT_Chiudi);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "infoprod";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Info";
            this.Load += new System.EventHandler(this.infoprod_Load);
            this.ResumeLayout(false);
        }
        #endregion

        private void infoprod_Load(object sender, EventArgs e)
        {
            // Each fixed text gives the Italian and English wording joined by £.
            this.Text = Trd.Trad("Informazioni sul prodotto£Product information");
            BT_Chiudi.Text = Trd.Trad("Chiudi£Close");
            // This replaces the designer's placeholder title.
            LB_Titolo.Text = DatiApplicazione.Titolo;
            // Same wording as the system information file (Varie/InfoSys.cs).
            LB_Versione.Text = string.Format(Trd.Trad("Versione Mobile: {0} b{1}£Mobile Version: {0} b{1}"), DatiApplicazione.Versione, DatiApplicazione.Build);
            // The designer leaves this label empty, so this line alone sets it.
            LB_WebSite.Text = DatiApplicazione.WebSite;
            // Demo follows the last Protezione.LicenzaValida, run at start and by the activation
            // dialog.
            if (Protezione.Demo == 1)
                LB_Licenza.Text = Trd.Trad("Versione Dimostrativa£DEMO Version") + "\n" + string.Format(Trd.Trad("Limitata a {0} punti£Limited to {0} points"), Protezione.MaxPointLoad);
            else
                LB_Licenza.Text = Trd.Trad("Prodotto attivato£Product activated");
        }

        private void BT_Chiudi_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
