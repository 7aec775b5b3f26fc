/*
 * Sets up an instrument station from readings taken in this window and leaves the result in the
 * FinLavoro statics. While the window is open, Finestre.Attiva is 40, so the static
 * ScriviDatiElaborati, reached through Finestre.FinAperturaATerra, fills in each reading; the
 * previous code is restored on close. In free-station mode, Add stores each reading to a known
 * point and Compute fits position, orientation and height to all of them. Otherwise, Confirm takes
 * the chosen station and one backsight reading and opens the stake-out. Angles are in gon, with
 * 400 to a full circle.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace welveVan.Strumento
{
    /// <summary>
    /// Station set-up with the instrument. With CreaStazioneLibera (free station) the station is
    /// found from readings to two or more known points: its coordinates go to
    /// FinLavoro.AperturaTerra_* and the readings to FinLavoro.DatiStazioneLibera, and
    /// AzioneAnnulla becomes false. Otherwise (stake-out) the station point and a backsight reading
    /// give the orientation, and the stake-out window opens with them.
    /// Readings arrive through ScriviDatiElaborati while this window is in front (code 40).
    /// </summary>
    public class AperturaATerra : Form
    {
        /// <summary>
        /// Must be set before the form is shown, because Load reads it to choose the titles, the
        /// visible controls and the Confirm action.
        /// </summary>
        public bool CreaStazioneLibera = false;
        /// <summary>
        /// Callers read this after the form closes. Only a completed ConfermaStazioneLibera or
        /// ConfermaApertura clears it.
        /// </summary>
        public bool AzioneAnnulla = true;

        private Label LB_Strumento;
        private Label LB_Stazione;
        private ComboBox CB_Stazione;
        private Label LB_Punto;
        private ComboBox CB_Punto;
        private Label LB_HStazione;
        private TextBox TB_HStazione;
        private Label LB_HPrisma;
        private TextBox TB_HPrisma;
        private Button BT_Misura;
        private Button BT_Angoli;
        private Label LB_D1;
        private TextBox TB_Hz;
        private Label LB_D2;
        private Label LB_Zenith;
        private Label LB_D3;
        private Label LB_Distanza;
        private Button BT_Aggiungi;
        private ListBox LB_Osservazioni;
        private Button BT_Conferma;
        private Button BT_Annulla;

        /// <summary>
        /// Holds Finestre.Attiva as it was before Load set it to 40; FormClosed gives it back.
        /// </summary>
        private int AttivaPrecedente = 1;
        /// <summary>
        /// Book index of each entry of the two point lists.
        /// </summary>
        private List<int> IndiciPunti = new List<int>();
        /// <summary>
        /// These hold the zenith and slope distance of the last reading at full precision. Only Hz
        /// sits in an editable text box, so these two can't be changed by hand. LettDistanza stays
        /// 0 until a full reading arrives.
        /// </summary>
        private double LettZenith = 0;
        private double LettDistanza = 0;

        /// <summary>
        /// One reading to a known point. Punto is the point's index in DatiLavoro.Libretto, and
        /// each reading keeps its own prism and station heights.
        /// </summary>
        private struct Osservazione
        {
            public int Punto;
            public double Hz;
            public double Zenith;
            public double DistIncl;
            public double HPrisma;
            public double HStazione;
        }
        private List<Osservazione> Osservazioni = new List<Osservazione>();

        public AperturaATerra()
        {
            InitializeComponent();
        }

        #region Codice generato da Progettazione Windows Form
        private void InitializeComponent()
        {
            this.LB_Strumento = new System.Windows.Forms.Label();
            this.LB_Stazione = new System.Windows.Forms.Label();
            this.CB_Stazione = new System.Windows.Forms.ComboBox();
            this.LB_Punto = new System.Windows.Forms.Label();
            this.CB_Punto = new System.Windows.Forms.ComboBox();
            this.LB_HStazione = new System.Windows.Forms.Label();
            this.TB_HStazione = new System.Windows.Forms.TextBox();
            this.LB_HPrisma = new System.Windows.Forms.Label();
            this.TB_HPrisma = new System.Windows.Forms.TextBox();
            this.BT_Misura = new System.Windows.Forms.Button();
            this.BT_Angoli = new System.Windows.Forms.Button();
            this.LB_D1 = new System.Windows.Forms.Label();
            this.TB_Hz = new System.Windows.Forms.TextBox();
            this.LB_D2 = new System.Windows.Forms.Label();
            this.LB_Zenith = new System.Windows.Forms.Label();
            this.LB_D3 = new System.Windows.Forms.Label();
            this.LB_Distanza = new System.Windows.Forms.Label();
            this.BT_Aggiungi = new System.Windows.Forms.Button();
            this.LB_Osservazioni = new System.Windows.Forms.ListBox();
            this.BT_Conferma = new System.Windows.Forms.Button();
            this.BT_Annulla = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LB_Strumento
            // 
            this.LB_Strumento.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.LB_Strumento.ForeColor = System.Drawing.Color.White;
            this.LB_Strumento.Location = new System.Drawing.Point(4, 4);
            this.LB_Strumento.Name = "LB_Strumento";
            this.LB_Strumento.Size = new System.Drawing.Size(232, 18);
            // 
            // LB_Stazione
            // 
            this.LB_Stazione.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.LB_Stazione.ForeColor = System.Drawing.Color.White;
            this.LB_Stazione.Location = new System.Drawing.Point(4, 29);
            this.LB_Stazione.Name = "LB_Stazione";
            this.LB_Stazione.Size = new System.Drawing.Size(70, 18);
            this.LB_Stazione.Text = "Stazione";
            // 
            // CB_Stazione
            // 
            this.CB_Stazione.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_Stazione.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.CB_Stazione.Location = new System.Drawing.Point(76, 26);
            this.CB_Stazione.Name = "CB_Stazione";
            this.CB_Stazione.Size = new System.Drawing.Size(160, 22);
            this.CB_Stazione.TabIndex = 0;
            // 
            // LB_Punto
            // 
            this.LB_Punto.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.LB_Punto.ForeColor = System.Drawing.Color.White;
            this.LB_Punto.Location = new System.Drawing.Point(4, 55);
            this.LB_Punto.Name = "LB_Punto";
            this.LB_Punto.Size = new System.Drawing.Size(70, 18);
            this.LB_Punto.Text = "Punto";
            // 
            // CB_Punto
            // 
            this.CB_Punto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_Punto.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.CB_Punto.Location = new System.Drawing.Point(76, 52);
            this.CB_Punto.Name = "CB_Punto";
            this.CB_Punto.Size = new System.Drawing.Size(160, 22);
            this.CB_Punto.TabIndex = 1;
            // 
            // LB_HStazione
            // 
            this.LB_HStazione.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.LB_HStazione.ForeColor = System.Drawing.Color.White;
            this.LB_HStazione.Location = new System.Drawing.Point(4, 81);
            this.LB_HStazione.Name = "LB_HStazione";
            this.LB_HStazione.Size = new System.Drawing.Size(70, 18);
            this.LB_HStazione.Text = "H staz.";
            // 
            // TB_HStazione
            // 
            this.TB_HStazione.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.TB_HStazione.Location = new System.Drawing.Point(76, 78);
            this.TB_HStazione.Name = "TB_HStazione";
            this.TB_HStazione.Size = new System.Drawing.Size(50, 21);
            this.TB_HStazione.TabIndex = 2;
            this.TB_HStazione.Text = "0";
            // 
            // LB_HPrisma
            // 
            this.LB_HPrisma.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.LB_HPrisma.ForeColor = System.Drawing.Color.White;
            this.LB_HPrisma.Location = new System.Drawing.Point(130, 81);
            this.LB_HPrisma.Name = "LB_HPrisma";
            this.LB_HPrisma.Size = new System.Drawing.Size(54, 18);
            this.LB_HPrisma.Text = "H pr.";
            // 
            // TB_HPrisma
            // 
            this.TB_HPrisma.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.TB_HPrisma.Location = new System.Drawing.Point(186, 78);
            this.TB_HPrisma.Name = "TB_HPrisma";
            this.TB_HPrisma.Size = new System.Drawing.Size(50, 21);
            this.TB_HPrisma.TabIndex = 3;
            this.TB_HPrisma.Text = "0";
            // 
            // BT_Misura
            // 
            this.BT_Misura.BackColor = System.Drawing.Color.White;
            this.BT_Misura.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.BT_Misura.Location = new System.Drawing.Point(4, 106);
            this.BT_Misura.Name = "BT_Misura";
            this.BT_Misura.Size = new System.Drawing.Size(114, 26);
            this.BT_Misura.TabIndex = 4;
            this.BT_Misura.Text = "Misura";
            this.BT_Misura.UseVisualStyleBackColor = false;
            this.BT_Misura.Click += new System.EventHandler(this.BT_Misura_Click);
            // 
            // BT_Angoli
            // 
            this.BT_Angoli.BackColor = System.Drawing.Color.White;
            this.BT_Angoli.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.BT_Angoli.Location = new System.Drawing.Point(122, 106);
            this.BT_Angoli.Name = "BT_Angoli";
            this.BT_Angoli.Size = new System.Drawing.Size(114, 26);
            this.BT_Angoli.TabIndex = 5;
            this.BT_Angoli.Text = "Angoli";
            this.BT_Angoli.UseVisualStyleBackColor = false;
            this.BT_Angoli.Click += new System.EventHandler(this.BT_Angoli_Click);
            // 
            // LB_D1
            // 
            this.LB_D1.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.LB_D1.ForeColor = System.Drawing.Color.White;
            this.LB_D1.Location = new System.Drawing.Point(4, 141);
            this.LB_D1.Name = "LB_D1";
            this.LB_D1.Size = new System.Drawing.Size(110, 18);
            this.LB_D1.Text = "Hz";
            // 
            // TB_Hz
            // 
            this.TB_Hz.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.TB_Hz.Location = new System.Drawing.Point(116, 138);
            this.TB_Hz.Name = "TB_Hz";
            this.TB_Hz.Size = new System.Drawing.Size(120, 21);
            this.TB_Hz.TabIndex = 6;
            this.TB_Hz.Text = "0";
            // 
            // LB_D2
            // 
            this.LB_D2.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.LB_D2.ForeColor = System.Drawing.Color.White;
            this.LB_D2.Location = new System.Drawing.Point(4, 164);
            this.LB_D2.Name = "LB_D2";
            this.LB_D2.Size = new System.Drawing.Size(110, 18);
            this.LB_D2.Text = "Zenith";
            // 
            // LB_Zenith
            // 
            this.LB_Zenith.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.LB_Zenith.ForeColor = System.Drawing.Color.White;
            this.LB_Zenith.Location = new System.Drawing.Point(116, 164);
            this.LB_Zenith.Name = "LB_Zenith";
            this.LB_Zenith.Size = new System.Drawing.Size(120, 18);
            this.LB_Zenith.Text = "0";
            // 
            // LB_D3
            // 
            this.LB_D3.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.LB_D3.ForeColor = System.Drawing.Color.White;
            this.LB_D3.Location = new System.Drawing.Point(4, 186);
            this.LB_D3.Name = "LB_D3";
            this.LB_D3.Size = new System.Drawing.Size(110, 18);
            this.LB_D3.Text = "Dist. inclinata";
            // 
            // LB_Distanza
            // 
            this.LB_Distanza.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.LB_Distanza.ForeColor = System.Drawing.Color.White;
            this.LB_Distanza.Location = new System.Drawing.Point(116, 186);
            this.LB_Distanza.Name = "LB_Distanza";
            this.LB_Distanza.Size = new System.Drawing.Size(120, 18);
            this.LB_Distanza.Text = "0";
            // 
            // BT_Aggiungi
            // 
            this.BT_Aggiungi.BackColor = System.Drawing.Color.White;
            this.BT_Aggiungi.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.BT_Aggiungi.Location = new System.Drawing.Point(4, 208);
            this.BT_Aggiungi.Name = "BT_Aggiungi";
            this.BT_Aggiungi.Size = new System.Drawing.Size(232, 24);
            this.BT_Aggiungi.TabIndex = 7;
            this.BT_Aggiungi.Text = "Aggiungi";
            this.BT_Aggiungi.UseVisualStyleBackColor = false;
            this.BT_Aggiungi.Click += new System.EventHandler(this.BT_Aggiungi_Click);
            // 
            // LB_Osservazioni
            // 
            this.LB_Osservazioni.Font = new System.Drawing.Font("Verdana", 7F);
            this.LB_Osservazioni.Location = new System.Drawing.Point(4, 236);
            this.LB_Osservazioni.Name = "LB_Osservazioni";
            this.LB_Osservazioni.Size = new System.Drawing.Size(232, 30);
            this.LB_Osservazioni.TabIndex = 8;
            // 
            // BT_Conferma
            // 
            this.BT_Conferma.BackColor = System.Drawing.Color.White;
            this.BT_Conferma.Font = new System.Drawing.Font("Verdana", 9F);
            this.BT_Conferma.Location = new System.Drawing.Point(4, 270);
            this.BT_Conferma.Name = "BT_Conferma";
            this.BT_Conferma.Size = new System.Drawing.Size(112, 28);
            this.BT_Conferma.TabIndex = 9;
            this.BT_Conferma.Text = "Conferma";
            this.BT_Conferma.UseVisualStyleBackColor = false;
            this.BT_Conferma.Click += new System.EventHandler(this.BT_Conferma_Click);
            // 
            // BT_Annulla
            // 
            this.BT_Annulla.BackColor = System.Drawing.Color.White;
            this.BT_Annulla.Font = new System.Drawing.Font("Verdana", 9F);
            this.BT_Annulla.Location = new System.Drawing.Point(124, 270);
            this.BT_Annulla.Name = "BT_Annulla";
            this.BT_Annulla.Size = new System.Drawing.Size(112, 28);
            this.BT_Annulla.TabIndex = 10;
            this.BT_Annulla.Text = "Annulla";
            this.BT_Annulla.UseVisualStyleBackColor = false;
            this.BT_Annulla.Click += new System.EventHandler(this.BT_Annulla_Click);
            // 
            // AperturaATerra
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.LB_Strumento);
            this.Controls.Add(this.LB_Stazione);
            this.Controls.Add(this.CB_Stazione);
            this.Controls.Add(this.LB_Punto);
            this.Controls.Add(this.CB_Punto);
            this.Controls.Add(this.LB_HStazione);
            this.Controls.Add(this.TB_HStazione);
            this.Controls.Add(this.LB_HPrisma);
            this.Controls.Add(this.TB_HPrisma);
            this.Controls.Add(this.BT_Misura);
            this.Controls.Add(this.BT_Angoli);
            this.Controls.Add(this.LB_D1);
            this.Controls.Add(this.TB_Hz);
            this.Controls.Add(this.LB_D2);
            this.Controls.Add(this.LB_Zenith);
            this.Controls.Add(this.LB_D3);
            this.Controls.Add(this.LB_Distanza);
            this.Controls.Add(this.BT_Aggiungi);
            this.Controls.Add(this.LB_Osservazioni);
            this.Controls.Add(this.BT_Conferma);
            this.Controls.Add(this.BT_Annulla);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AperturaATerra";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Apertura a terra";
            this.Load += new System.EventHandler(this.AperturaATerra_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AperturaATerra_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private void AperturaATerra_Load(object sender, EventArgs e)
        {
            this.Text = CreaStazioneLibera ? Trd.Trad("Stazione libera£Free station") : Trd.Trad("Apertura a terra£Ground orientation");
            LB_Stazione.Text = Trd.Trad("Stazione£Station");
            LB_Punto.Text = CreaStazioneLibera ? Trd.Trad("Punto noto£Known point") : Trd.Trad("Punto indietro£Backsight");
            LB_HStazione.Text = Trd.Trad("H staz.£H stat.");
            LB_HPrisma.Text = Trd.Trad("H pr.£H prism");
            BT_Misura.Text = Trd.Trad("Misura£Measure");
            BT_Angoli.Text = Trd.Trad("Angoli£Angles");
            LB_D1.Text = Trd.Trad("Angolo£Angle");
            LB_D2.Text = Trd.Trad("Zenith£Zenith");
            LB_D3.Text = Trd.Trad("Dist. inclinata£Slope distance");
            BT_Aggiungi.Text = Trd.Trad("Aggiungi£Add");
            BT_Conferma.Text = CreaStazioneLibera ? Trd.Trad("Calcola£Compute") : Trd.Trad("Conferma£Confirm");
            BT_Annulla.Text = Trd.Trad("Annulla£Cancel");
            LB_Strumento.Text = IterazioneStrumento.ParametriStrumento.Titolo;

            // A free station has no station point yet; the stake-out takes no prism height.
            LB_Stazione.Visible = CB_Stazione.Visible = !CreaStazioneLibera;
            LB_HPrisma.Visible = TB_HPrisma.Visible = CreaStazioneLibera;
            BT_Aggiungi.Visible = LB_Osservazioni.Visible = CreaStazioneLibera;
            // Measure needs an instrument that can be queried; Angles needs a positive
            // Trasm_NumCharInterrogaAngoli.
            BT_Misura.Enabled = IterazioneStrumento.StrumentoInterrogabile;
            BT_Angoli.Enabled = IterazioneStrumento.Trasm_NumCharInterrogaAngoli > 0;

            for (int i = 0; i < DatiLavoro.NumPtRil; i++)
            {
                string Rigo = (DatiLavoro.Libretto[i].Tipo == "1" ? "St. " : "Pt. ") + DatiLavoro.Libretto[i].Nome;
                // Every book row is added in order, so IndiciPunti[i] equals i and the same index
                // picks the same point in both lists. Rows of Tipo "1" show as "St.".
                IndiciPunti.Add(i);
                CB_Stazione.Items.Add(Rigo);
                CB_Punto.Items.Add(Rigo);
            }

            // Readings go to this window while it is in front; the one underneath gets them back
            // on close.
            AttivaPrecedente = Finestre.Attiva;
            Finestre.Attiva = 40;
        }

        private void AperturaATerra_FormClosed(object sender, FormClosedEventArgs e)
        {
            // This runs on every close, whether from Confirm, Compute or Cancel, so the window
            // code is restored each time.
            IterazioneStrumento.BloccaEsecuzioneTimerStrumenti();
            Finestre.Attiva = AttivaPrecedente;
        }

        /// <summary>
        /// Writes a reading into the open ground-orientation window. With SoloAngoli the distance
        /// keeps its previous value.
        /// </summary>
        public static void ScriviDatiElaborati(double AngCamp, double Zenith, double DistRid, double DistIncl, double Disl, bool SoloAngoli)
        {
            AperturaATerra f = Finestre.FinAperturaATerra;
            // Hz goes into a rounded text so the user can still edit it before Add or Confirm. The
            // zenith is kept unrounded in LettZenith and only displayed to four decimals.
            f.TB_Hz.Text = Convert.ToString(Math.Round(AngCamp, 4));
            f.LettZenith = Zenith;
            f.LB_Zenith.Text = string.Format("{0:F4}", Zenith);
            // An angle-only reading leaves LettDistanza unchanged, so a later Add pairs the new
            // angles with the last measured distance.
            if (SoloAngoli) return;
            f.LettDistanza = DistIncl;
            f.LB_Distanza.Text = string.Format("{0:F3}", DistIncl);
        }

        private void BT_Misura_Click(object sender, EventArgs e)
        {
            IterazioneStrumento.InviaRichiestaLettura();
        }

        private void BT_Angoli_Click(object sender, EventArgs e)
        {
            IterazioneStrumento.InviaRichiestaAngoli();
        }

        /// <summary>
        /// Adds the current reading to the chosen known point.
        /// </summary>
        private void BT_Aggiungi_Click(object sender, EventArgs e)
        {
            // A slope distance of 0 means nothing has been measured since the window opened, so
            // Add is refused.
            if (CB_Punto.SelectedIndex < 0 || LettDistanza <= 0)
            {
                MessageBox.Show(Trd.Trad("Scegliere il punto noto e misurarlo prima di aggiungerlo£Choose the known point and measure it before adding it"), DatiApplicazione.Titolo);
                return;
            }
            Osservazione o = new Osservazione();
            try
            {
                // The text boxes are parsed in the current culture. Any bad value aborts the whole
                // add, so no half-filled observation is stored.
                o.Hz = Convert.ToDouble(TB_Hz.Text);
                o.HPrisma = Convert.ToDouble(TB_HPrisma.Text);
                o.HStazione = Convert.ToDouble(TB_HStazione.Text);
            }
            catch
            {
                MessageBox.Show(Trd.Trad("Valori non validi: verificarli e riprovare£Invalid values: check and try again"), DatiApplicazione.Titolo);
                return;
            }
            o.Punto = IndiciPunti[CB_Punto.SelectedIndex];
            o.Zenith = LettZenith;
            o.DistIncl = LettDistanza;
            // The same point can be added more than once, and every copy counts as a separate
            // observation in the fit.
            Osservazioni.Add(o);
            LB_Osservazioni.Items.Add(string.Format("{0}  {1:F4}  {2:F4}  {3:F3}", DatiLavoro.Libretto[o.Punto].Nome, o.Hz, o.Zenith, o.DistIncl));
        }

        private void BT_Conferma_Click(object sender, EventArgs e)
        {
            if (CreaStazioneLibera) ConfermaStazioneLibera();
            else ConfermaApertura();
        }

        /// <summary>
        /// Station and orientation fitted to the known points (plane rotation and translation by
        /// least squares); the height is the mean of those the points give.
        /// </summary>
        private void ConfermaStazioneLibera()
        {
            int n = Osservazioni.Count;
            if (n < 2)
            {
                MessageBox.Show(Trd.Trad("Servono almeno due punti noti£At least two known points are needed"), DatiApplicazione.Titolo);
                return;
            }
            // Each point in the instrument's frame (circle zero as north) and in the job's frame.
            double[] x = new double[n], y = new double[n], E = new double[n], N = new double[n];
            double xm = 0, ym = 0, Em = 0, Nm = 0, Quota = 0;
            for (int i = 0; i < n; i++)
            {
                Osservazione o = Osservazioni[i];
                // Zenith and Hz are in gon, so value / 200 × π gives radians. The horizontal
                // distance is slope × sin(zenith), and x, y place the point east and north of the
                // station in the instrument frame.
                double DistOriz = o.DistIncl * Math.Sin(o.Zenith / 200 * Math.PI);
                x[i] = DistOriz * Math.Sin(o.Hz / 200 * Math.PI);
                y[i] = DistOriz * Math.Cos(o.Hz / 200 * Math.PI);
                E[i] = DatiLavoro.Libretto[o.Punto].EST_LOC;
                N[i] = DatiLavoro.Libretto[o.Punto].NORD_LOC;
                xm += x[i] / n; ym += y[i] / n; Em += E[i] / n; Nm += N[i] / n;
                // Each point gives the station ground height as its own height plus prism height
                // minus instrument height minus slope × cos(zenith). For example, 100 + 1.5 − 1.6
                // − 50 × cos(100 gon) = 99.9; the mean of these values is kept.
                Quota += (DatiLavoro.Libretto[o.Punto].QUOTA_ASS + o.HPrisma - o.HStazione - o.DistIncl * Math.Cos(o.Zenith / 200 * Math.PI)) / n;
            }
            // E = E0 + x·cosO + y·sinO,  N = N0 − x·sinO + y·cosO
            double a = 0, b = 0;
            for (int i = 0; i < n; i++)
            {
                // a and b are the cosine and sine sums of a rotation-only least-squares fit on
                // centred coordinates. If every reading maps to one place, both are 0 and Atan2
                // returns 0.
                a += (E[i] - Em) * (x[i] - xm) + (N[i] - Nm) * (y[i] - ym);
                b += (E[i] - Em) * (y[i] - ym) - (N[i] - Nm) * (x[i] - xm);
            }
            double O = Math.Atan2(b, a);
            // Atan2 returns −π to π, so adding 400 before the remainder puts the orientation in 0
            // to 400 gon.
            double Orientamento = (O * 200 / Math.PI + 400) % 400;

            // Example: points (100,200) and (110,200) read at x,y (0,10) and (10,10) give a = 50,
            // b = 0 and O = 0. The station is then at E 105 − 5 = 100 and N 200 − 10 = 190.
            FinLavoro.AperturaTerra_Est = Em - (xm * Math.Cos(O) + ym * Math.Sin(O));
            FinLavoro.AperturaTerra_Nord = Nm - (-xm * Math.Sin(O) + ym * Math.Cos(O));
            FinLavoro.AperturaTerra_Quota = Quota;
            FinLavoro.AperturaTerra_Orientamento = Orientamento;
            // The stored station height is the first observation's, although each observation's
            // own value entered the mean height above.
            FinLavoro.AperturaTerra_Hstaz = Osservazioni[0].HStazione;

            FinLavoro.DatiStazioneLibera.Clear();
            foreach (Osservazione o in Osservazioni)
            {
                DatiLavoro.DatiPunto p = DatiLavoro.Libretto[o.Punto];
                // Each observation yields nine fields, written with Convert.ToString in the
                // current culture, with the computed orientation repeated on every line.
                FinLavoro.DatiStazioneLibera.Add(string.Join("|", new string[] {
                    Convert.ToString(o.Hz), Convert.ToString(o.Zenith), Convert.ToString(o.DistIncl),
                    Convert.ToString(o.HPrisma), Convert.ToString(o.HStazione),
                    Convert.ToString(p.EST_LOC), Convert.ToString(p.NORD_LOC), Convert.ToString(p.QUOTA_ASS),
                    Convert.ToString(Orientamento) }));
            }
            AzioneAnnulla = false;
            Close();
        }

        /// <summary>
        /// Orientation = azimuth station→backsight − Hz read on the backsight; then the stake-out
        /// opens on this station.
        /// </summary>
        private void ConfermaApertura()
        {
            double Hz, HStazione;
            try
            {
                // Values are parsed before the selections are checked, so a bad number is reported
                // first.
                Hz = Convert.ToDouble(TB_Hz.Text);
                HStazione = Convert.ToDouble(TB_HStazione.Text);
            }
            catch
            {
                MessageBox.Show(Trd.Trad("Valori non validi: verificarli e riprovare£Invalid values: check and try again"), DatiApplicazione.Titolo);
                return;
            }
            // The same index in both lists is the same book row, which would leave no direction to
            // the backsight.
            if (CB_Stazione.SelectedIndex < 0 || CB_Punto.SelectedIndex < 0 || CB_Stazione.SelectedIndex == CB_Punto.SelectedIndex)
            {
                MessageBox.Show(Trd.Trad("Scegliere la stazione e un punto indietro diverso£Choose the station and a different backsight point"), DatiApplicazione.Titolo);
                return;
            }
            DatiLavoro.DatiPunto St = DatiLavoro.Libretto[IndiciPunti[CB_Stazione.SelectedIndex]];
            DatiLavoro.DatiPunto Ind = DatiLavoro.Libretto[IndiciPunti[CB_Punto.SelectedIndex]];
            // Atan2 of east over north gives the azimuth from north, clockwise, in gon between
            // −200 and 200.
            double Azimut = Math.Atan2(Ind.EST_LOC - St.EST_LOC, Ind.NORD_LOC - St.NORD_LOC) * 200 / Math.PI;

            FinLavoro.AperturaTerra_Est = St.EST_LOC;
            FinLavoro.AperturaTerra_Nord = St.NORD_LOC;
            FinLavoro.AperturaTerra_Quota = St.QUOTA_ASS;
            // The C# remainder keeps the sign, hence the second + 400 and % 400. For example,
            // azimuth −50 and Hz 30 give −80, which becomes 320.
            FinLavoro.AperturaTerra_Orientamento = ((Azimut - Hz) % 400 + 400) % 400;
            FinLavoro.AperturaTerra_Hstaz = HStazione;
            AzioneAnnulla = false;

            // Closed first, so that the stake-out's window code (41) is not overwritten by this
            // window's restore.
            Close();
            // Any earlier stake-out window is disposed, and the new one is built after the values
            // above are stored in FinLavoro.
            if (Finestre.FinTracciamento != null) Finestre.FinTracciamento.Dispose();
            Finestre.FinTracciamento = new Tracciamento();
            Finestre.FinTracciamento.Show();
        }

        private void BT_Annulla_Click(object sender, EventArgs e)
        {
            // Cancelling leaves the FinLavoro results untouched, and the caller sees AzioneAnnulla
            // true.
            AzioneAnnulla = true;
            Close();
        }
    }
}
