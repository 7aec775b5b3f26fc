/*
 * Fills the dialog from IterazioneStrumento.ParametriStrumento on Load and translates its captions
 * through Trd.Trad. The stored text values pass through PFCommConf helpers, with a default given
 * for speed, data bits and timeout, before they select a list entry. Conferma copies the control
 * texts back as strings, then saves the settings. Annulla only closes the form.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace welveVan.Strumento
{
    /// <summary>
    /// Transmission parameters of the current instrument: port, speed, data bits, parity, stop
    /// bits and read timeout. Conferma writes them into ParametriStrumento, saves the settings and,
    /// with the link in use, re-opens the port with them.
    /// </summary>
    public class Parametri : Form
    {
        private Label LB_Strumento;
        private Label LB_Porta;
        private ComboBox CB_Porta;
        private Label LB_Velocita;
        private ComboBox CB_Velocita;
        private Label LB_BitDati;
        private ComboBox CB_BitDati;
        private Label LB_Parita;
        private ComboBox CB_Parita;
        private Label LB_BitStop;
        private ComboBox CB_BitStop;
        private Label LB_Timeout;
        private NumericUpDown NU_Timeout;
        private Button BT_Conferma;
        private Button BT_Annulla;

        public Parametri()
        {
            InitializeComponent();
        }

        #region Codice generato da Progettazione Windows Form
        private void InitializeComponent()
        {
            this.LB_Strumento = new System.Windows.Forms.Label();
            this.LB_Porta = new System.Windows.Forms.Label();
            this.CB_Porta = new System.Windows.Forms.ComboBox();
            this.LB_Velocita = new System.Windows.Forms.Label();
            this.CB_Velocita = new System.Windows.Forms.ComboBox();
            this.LB_BitDati = new System.Windows.Forms.Label();
            this.CB_BitDati = new System.Windows.Forms.ComboBox();
            this.LB_Parita = new System.Windows.Forms.Label();
            this.CB_Parita = new System.Windows.Forms.ComboBox();
            this.LB_BitStop = new System.Windows.Forms.Label();
            this.CB_BitStop = new System.Windows.Forms.ComboBox();
            this.LB_Timeout = new System.Windows.Forms.Label();
            this.NU_Timeout = new System.Windows.Forms.NumericUpDown();
            this.BT_Conferma = new System.Windows.Forms.Button();
            this.BT_Annulla = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.NU_Timeout)).BeginInit();
            this.SuspendLayout();
            // 
            // LB_Strumento
            // 
            this.LB_Strumento.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
            this.LB_Strumento.ForeColor = System.Drawing.Color.White;
            this.LB_Strumento.Location = new System.Drawing.Point(4, 6);
            this.LB_Strumento.Name = "LB_Strumento";
            this.LB_Strumento.Size = new System.Drawing.Size(232, 20);
            this.LB_Strumento.Text = "";
            // 
            // LB_Porta
            // 
            this.LB_Porta.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.LB_Porta.ForeColor = System.Drawing.Color.White;
            this.LB_Porta.Location = new System.Drawing.Point(4, 40);
            this.LB_Porta.Name = "LB_Porta";
            this.LB_Porta.Size = new System.Drawing.Size(92, 20);
            this.LB_Porta.Text = "Porta";
            // 
            // CB_Porta
            // 
            this.CB_Porta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.CB_Porta.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.CB_Porta.Location = new System.Drawing.Point(100, 37);
            this.CB_Porta.Name = "CB_Porta";
            this.CB_Porta.Size = new System.Drawing.Size(136, 22);
            this.CB_Porta.TabIndex = 0;
            // 
            // LB_Velocita
            // 
            this.LB_Velocita.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.LB_Velocita.ForeColor = System.Drawing.Color.White;
            this.LB_Velocita.Location = new System.Drawing.Point(4, 74);
            this.LB_Velocita.Name = "LB_Velocita";
            this.LB_Velocita.Size = new System.Drawing.Size(92, 20);
            this.LB_Velocita.Text = "Velocità";
            // 
            // CB_Velocita
            // 
            this.CB_Velocita.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_Velocita.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.CB_Velocita.Items.AddRange(new object[] { "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" });
            this.CB_Velocita.Location = new System.Drawing.Point(100, 71);
            this.CB_Velocita.Name = "CB_Velocita";
            this.CB_Velocita.Size = new System.Drawing.Size(136, 22);
            this.CB_Velocita.TabIndex = 1;
            // 
            // LB_BitDati
            // 
            this.LB_BitDati.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.LB_BitDati.ForeColor = System.Drawing.Color.White;
            this.LB_BitDati.Location = new System.Drawing.Point(4, 108);
            this.LB_BitDati.Name = "LB_BitDati";
            this.LB_BitDati.Size = new System.Drawing.Size(92, 20);
            this.LB_BitDati.Text = "Bit dati";
            // 
            // CB_BitDati
            // 
            this.CB_BitDati.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_BitDati.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.CB_BitDati.Items.AddRange(new object[] { "7", "8" });
            this.CB_BitDati.Location = new System.Drawing.Point(100, 105);
            this.CB_BitDati.Name = "CB_BitDati";
            this.CB_BitDati.Size = new System.Drawing.Size(136, 22);
            this.CB_BitDati.TabIndex = 2;
            // 
            // LB_Parita
            // 
            this.LB_Parita.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.LB_Parita.ForeColor = System.Drawing.Color.White;
            this.LB_Parita.Location = new System.Drawing.Point(4, 142);
            this.LB_Parita.Name = "LB_Parita";
            this.LB_Parita.Size = new System.Drawing.Size(92, 20);
            this.LB_Parita.Text = "Parità";
            // 
            // CB_Parita
            // 
            this.CB_Parita.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_Parita.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.CB_Parita.Items.AddRange(new object[] { "None", "Odd", "Even", "Mark", "Space" });
            this.CB_Parita.Location = new System.Drawing.Point(100, 139);
            this.CB_Parita.Name = "CB_Parita";
            this.CB_Parita.Size = new System.Drawing.Size(136, 22);
            this.CB_Parita.TabIndex = 3;
            // 
            // LB_BitStop
            // 
            this.LB_BitStop.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.LB_BitStop.ForeColor = System.Drawing.Color.White;
            this.LB_BitStop.Location = new System.Drawing.Point(4, 176);
            this.LB_BitStop.Name = "LB_BitStop";
            this.LB_BitStop.Size = new System.Drawing.Size(92, 20);
            this.LB_BitStop.Text = "Bit di stop";
            // 
            // CB_BitStop
            // 
            this.CB_BitStop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_BitStop.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.CB_BitStop.Items.AddRange(new object[] { "1", "1.5", "2" });
            this.CB_BitStop.Location = new System.Drawing.Point(100, 173);
            this.CB_BitStop.Name = "CB_BitStop";
            this.CB_BitStop.Size = new System.Drawing.Size(136, 22);
            this.CB_BitStop.TabIndex = 4;
            // 
            // LB_Timeout
            // 
            this.LB_Timeout.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.LB_Timeout.ForeColor = System.Drawing.Color.White;
            this.LB_Timeout.Location = new System.Drawing.Point(4, 210);
            this.LB_Timeout.Name = "LB_Timeout";
            this.LB_Timeout.Size = new System.Drawing.Size(92, 20);
            this.LB_Timeout.Text = "Timeout (ms)";
            // 
            // NU_Timeout
            // 
            this.NU_Timeout.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.NU_Timeout.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.NU_Timeout.Location = new System.Drawing.Point(100, 207);
            this.NU_Timeout.Maximum = new decimal(new int[] { 60000, 0, 0, 0 });
            this.NU_Timeout.Minimum = new decimal(new int[] { 100, 0, 0, 0 });
            this.NU_Timeout.Name = "NU_Timeout";
            this.NU_Timeout.Size = new System.Drawing.Size(136, 22);
            this.NU_Timeout.TabIndex = 5;
            this.NU_Timeout.Value = new decimal(new int[] { 500, 0, 0, 0 });
            // 
            // BT_Conferma
            // 
            this.BT_Conferma.BackColor = System.Drawing.Color.White;
            this.BT_Conferma.Font = new System.Drawing.Font("Verdana", 9F);
            this.BT_Conferma.Location = new System.Drawing.Point(4, 262);
            this.BT_Conferma.Name = "BT_Conferma";
            this.BT_Conferma.Size = new System.Drawing.Size(112, 32);
            this.BT_Conferma.TabIndex = 6;
            this.BT_Conferma.Text = "Conferma";
            this.BT_Conferma.UseVisualStyleBackColor = false;
            this.BT_Conferma.Click += new System.EventHandler(this.BT_Conferma_Click);
            // 
            // BT_Annulla
            // 
            this.BT_Annulla.BackColor = System.Drawing.Color.White;
            this.BT_Annulla.Font = new System.Drawing.Font("Verdana", 9F);
            this.BT_Annulla.Location = new System.Drawing.Point(124, 262);
            this.BT_Annulla.Name = "BT_Annulla";
            this.BT_Annulla.Size = new System.Drawing.Size(112, 32);
            this.BT_Annulla.TabIndex = 7;
            this.BT_Annulla.Text = "Annulla";
            this.BT_Annulla.UseVisualStyleBackColor = false;
            this.BT_Annulla.Click += new System.EventHandler(this.BT_Annulla_Click);
            // 
            // Parametri
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.LB_Strumento);
            this.Controls.Add(this.LB_Porta);
            this.Controls.Add(this.CB_Porta);
            this.Controls.Add(this.LB_Velocita);
            this.Controls.Add(this.CB_Velocita);
            this.Controls.Add(this.LB_BitDati);
            this.Controls.Add(this.CB_BitDati);
            this.Controls.Add(this.LB_Parita);
            this.Controls.Add(this.CB_Parita);
            this.Controls.Add(this.LB_BitStop);
            this.Controls.Add(this.CB_BitStop);
            this.Controls.Add(this.LB_Timeout);
            this.Controls.Add(this.NU_Timeout);
            this.Controls.Add(this.BT_Conferma);
            this.Controls.Add(this.BT_Annulla);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Parametri";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Parametri trasmissione";
            this.Load += new System.EventHandler(this.Parametri_Load);
            ((System.ComponentModel.ISupportInitialize)(this.NU_Timeout)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private void Parametri_Load(object sender, EventArgs e)
        {
            this.Text = Trd.Trad("Parametri trasmissione£Transmission parameters");
            LB_Porta.Text = Trd.Trad("Porta£Port");
            LB_Velocita.Text = Trd.Trad("Velocità£Baud rate");
            LB_BitDati.Text = Trd.Trad("Bit dati£Data bits");
            LB_Parita.Text = Trd.Trad("Parità£Parity");
            LB_BitStop.Text = Trd.Trad("Bit di stop£Stop bits");
            LB_Timeout.Text = Trd.Trad("Timeout (ms)£Timeout (ms)");
            BT_Conferma.Text = Trd.Trad("Conferma£Confirm");
            BT_Annulla.Text = Trd.Trad("Annulla£Cancel");

            IterazioneStrumento.Dati p = IterazioneStrumento.ParametriStrumento;
            LB_Strumento.Text = p.Titolo;
            // CB_Porta is an editable DropDown, so its Text can keep a stored port that
            // GetPortNames does not list.
            CB_Porta.Items.AddRange(SerialPort.GetPortNames());
            CB_Porta.Text = p.Porta;
            string Velocita = PFCommConf.Intero(p.Velocita, 9600).ToString();
            // A stored speed outside the eight listed is appended first, because a DropDownList
            // cannot select an item it does not hold.
            if (!CB_Velocita.Items.Contains(Velocita)) CB_Velocita.Items.Add(Velocita);
            CB_Velocita.SelectedItem = Velocita;
            // Any value other than 7, such as 5 or 9, shows as "8".
            CB_BitDati.SelectedItem = PFCommConf.Intero(p.BitDati, 8) == 7 ? "7" : "8";
            // This works because the Parity enum names match the list items exactly.
            CB_Parita.SelectedItem = PFCommConf.Parita(p.Parita).ToString();
            StopBits Stop = PFCommConf.BitDiStop(p.BitStop);
            // StopBits.None and One both show as "1".
            CB_BitStop.SelectedItem = Stop == StopBits.Two ? "2" : Stop == StopBits.OnePointFive ? "1.5" : "1";
            // The value is clamped to the control's 100 to 60000 range: a stored 50 shows 100 and
            // 90000 shows 60000.
            NU_Timeout.Value = Math.Min(NU_Timeout.Maximum, Math.Max(NU_Timeout.Minimum, PFCommConf.Intero(p.Timeout, 500)));
        }

        private void BT_Conferma_Click(object sender, EventArgs e)
        {
            // Each field is stored as the displayed text, for example "Even" for parity or "1.5"
            // for stop bits.
            IterazioneStrumento.ParametriStrumento.Porta = CB_Porta.Text.Trim();
            IterazioneStrumento.ParametriStrumento.Velocita = CB_Velocita.Text;
            IterazioneStrumento.ParametriStrumento.BitDati = CB_BitDati.Text;
            IterazioneStrumento.ParametriStrumento.Parita = CB_Parita.Text;
            IterazioneStrumento.ParametriStrumento.BitStop = CB_BitStop.Text;
            IterazioneStrumento.ParametriStrumento.Timeout = ((int)NU_Timeout.Value).ToString();
            SettaggiGlobali.SalvaImpostazioni();
            // As after choosing the instrument: the port is re-opened with the new values only
            // when the link is in use.
            if (SettaggiGlobali.ConnessioneAutomatica || SettaggiGlobali.ConnessioneAttiva)
            {
                IterazioneStrumento.InizializzaCodiciGestioneStrumento();
                PFCommConf.ChiudiPorta();
                // The port is closed first, so ImpostaPorta opens it with the values just stored.
                PFCommConf.ImpostaPorta();
            }
            Close();
        }

        private void BT_Annulla_Click(object sender, EventArgs e)
        {
            // Nothing is written, so edits made in the controls are discarded.
            Close();
        }
    }
}
