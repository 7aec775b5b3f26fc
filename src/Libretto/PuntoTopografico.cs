/*
 * Collects what a topographic point needs besides its position, checks it and hands it to the main
 * window through the shared Finestre.FinWork.DatiPuntoTopografico object. Loading fills the note
 * and station lists, and selecting a station proposes its height and the next point name. Confirm
 * checks that the station has a following row to orient on, then copies the fields into the shared
 * object, turns on SelPtTopografico, shows the main window's confirm panel and closes. Cancel
 * replaces the shared object with an empty one instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace welveVan.Libretto
{
    /// <summary>
    /// Inserts a topographic point by its coordinates. The form takes what the coordinates do not
    /// give (station, instrument height, point name, prism height, note), writes it into
    /// FinWork.DatiPuntoTopografico and sets the main window picking: the user then taps a job
    /// point or types E, N, Q in Pnl_ConfermaPtTopografico, and "Insert" there adds the reading
    /// back-computed from the station (FinLavoro.InserisciPuntoTopograficoInLibretto).
    /// </summary>
    public class PuntoTopografico : Form
    {
        private Label LB_Titolo;
        private Label LB_Stazione;
        private ComboBox CB_Stazione;
        private Label LB_HStazione;
        private TextBox TB_HStazione;
        private Label LB_NomePunto;
        private TextBox TB_NomePunto;
        private Label LB_HPrisma;
        private TextBox TB_HPrisma;
        private Label LB_Nota;
        private ComboBox CB_Nota;
        private Label LB_Spiega;
        private Button BT_Conferma;
        private Button BT_Annulla;

        public PuntoTopografico()
        {
            InitializeComponent();
            // The layout is drawn on a 240x320 screen and scaled to the real one.
            Varie.Grafica.ScalaControlli(this.Controls);
            // With integer arithmetic 240 * W / 240 gives back W, so the client area is the full
            // screen, e.g. 480 wide gives 480.
            this.ClientSize = new Size(240 * DatiApplicazione.SchermoLarghezza / 240, 320 * DatiApplicazione.SchermoAltezza / 320);
        }

        #region Codice generato da Progettazione Windows Form
        private void InitializeComponent()
        {
            this.LB_Titolo = new System.Windows.Forms.Label();
            this.LB_Stazione = new System.Windows.Forms.Label();
            this.CB_Stazione = new System.Windows.Forms.ComboBox();
            this.LB_HStazione = new System.Windows.Forms.Label();
            this.TB_HStazione = new System.Windows.Forms.TextBox();
            this.LB_NomePunto = new System.Windows.Forms.Label();
            this.TB_NomePunto = new System.Windows.Forms.TextBox();
            this.LB_HPrisma = new System.Windows.Forms.Label();
            this.TB_HPrisma = new System.Windows.Forms.TextBox();
            this.LB_Nota = new System.Windows.Forms.Label();
            this.CB_Nota = new System.Windows.Forms.ComboBox();
            this.LB_Spiega = new System.Windows.Forms.Label();
            this.BT_Conferma = new System.Windows.Forms.Button();
            this.BT_Annulla = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LB_Titolo
            // 
            this.LB_Titolo.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.LB_Titolo.ForeColor = System.Drawing.Color.White;
            this.LB_Titolo.Location = new System.Drawing.Point(4, 4);
            this.LB_Titolo.Name = "LB_Titolo";
            this.LB_Titolo.Size = new System.Drawing.Size(232, 20);
            this.LB_Titolo.Text = "Punto topografico";
            this.LB_Titolo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LB_Stazione
            // 
            this.LB_Stazione.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.LB_Stazione.ForeColor = System.Drawing.Color.White;
            this.LB_Stazione.Location = new System.Drawing.Point(4, 36);
            this.LB_Stazione.Name = "LB_Stazione";
            this.LB_Stazione.Size = new System.Drawing.Size(100, 20);
            this.LB_Stazione.Text = "Stazione";
            // 
            // CB_Stazione
            // 
            this.CB_Stazione.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_Stazione.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.CB_Stazione.Location = new System.Drawing.Point(108, 33);
            this.CB_Stazione.Name = "CB_Stazione";
            this.CB_Stazione.Size = new System.Drawing.Size(128, 22);
            this.CB_Stazione.TabIndex = 0;
            this.CB_Stazione.SelectedIndexChanged += new System.EventHandler(this.CB_Stazione_SelectedIndexChanged);
            // 
            // LB_HStazione
            // 
            this.LB_HStazione.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.LB_HStazione.ForeColor = System.Drawing.Color.White;
            this.LB_HStazione.Location = new System.Drawing.Point(4, 68);
            this.LB_HStazione.Name = "LB_HStazione";
            this.LB_HStazione.Size = new System.Drawing.Size(100, 20);
            this.LB_HStazione.Text = "H stazione";
            // 
            // TB_HStazione
            // 
            this.TB_HStazione.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.TB_HStazione.Location = new System.Drawing.Point(108, 65);
            this.TB_HStazione.Name = "TB_HStazione";
            this.TB_HStazione.Size = new System.Drawing.Size(128, 22);
            this.TB_HStazione.TabIndex = 1;
            this.TB_HStazione.Text = "0";
            // 
            // LB_NomePunto
            // 
            this.LB_NomePunto.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.LB_NomePunto.ForeColor = System.Drawing.Color.White;
            this.LB_NomePunto.Location = new System.Drawing.Point(4, 100);
            this.LB_NomePunto.Name = "LB_NomePunto";
            this.LB_NomePunto.Size = new System.Drawing.Size(100, 20);
            this.LB_NomePunto.Text = "Nome";
            // 
            // TB_NomePunto
            // 
            this.TB_NomePunto.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.TB_NomePunto.Location = new System.Drawing.Point(108, 97);
            this.TB_NomePunto.Name = "TB_NomePunto";
            this.TB_NomePunto.Size = new System.Drawing.Size(128, 22);
            this.TB_NomePunto.TabIndex = 2;
            // 
            // LB_HPrisma
            // 
            this.LB_HPrisma.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.LB_HPrisma.ForeColor = System.Drawing.Color.White;
            this.LB_HPrisma.Location = new System.Drawing.Point(4, 132);
            this.LB_HPrisma.Name = "LB_HPrisma";
            this.LB_HPrisma.Size = new System.Drawing.Size(100, 20);
            this.LB_HPrisma.Text = "H prisma";
            // 
            // TB_HPrisma
            // 
            this.TB_HPrisma.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.TB_HPrisma.Location = new System.Drawing.Point(108, 129);
            this.TB_HPrisma.Name = "TB_HPrisma";
            this.TB_HPrisma.Size = new System.Drawing.Size(128, 22);
            this.TB_HPrisma.TabIndex = 3;
            this.TB_HPrisma.Text = "0";
            // 
            // LB_Nota
            // 
            this.LB_Nota.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.LB_Nota.ForeColor = System.Drawing.Color.White;
            this.LB_Nota.Location = new System.Drawing.Point(4, 164);
            this.LB_Nota.Name = "LB_Nota";
            this.LB_Nota.Size = new System.Drawing.Size(100, 20);
            this.LB_Nota.Text = "Nota";
            // 
            // CB_Nota
            // 
            this.CB_Nota.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.CB_Nota.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.CB_Nota.Location = new System.Drawing.Point(108, 161);
            this.CB_Nota.Name = "CB_Nota";
            this.CB_Nota.Size = new System.Drawing.Size(128, 22);
            this.CB_Nota.TabIndex = 4;
            // 
            // LB_Spiega
            // 
            this.LB_Spiega.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.LB_Spiega.ForeColor = System.Drawing.Color.Yellow;
            this.LB_Spiega.Location = new System.Drawing.Point(4, 200);
            this.LB_Spiega.Name = "LB_Spiega";
            this.LB_Spiega.Size = new System.Drawing.Size(232, 70);
            this.LB_Spiega.Text = "";
            // 
            // BT_Conferma
            // 
            this.BT_Conferma.BackColor = System.Drawing.Color.White;
            this.BT_Conferma.Font = new System.Drawing.Font("Verdana", 9F);
            this.BT_Conferma.Location = new System.Drawing.Point(4, 280);
            this.BT_Conferma.Name = "BT_Conferma";
            this.BT_Conferma.Size = new System.Drawing.Size(112, 32);
            this.BT_Conferma.TabIndex = 5;
            this.BT_Conferma.Text = "Conferma";
            this.BT_Conferma.UseVisualStyleBackColor = false;
            this.BT_Conferma.Click += new System.EventHandler(this.BT_Conferma_Click);
            // 
            // BT_Annulla
            // 
            this.BT_Annulla.BackColor = System.Drawing.Color.White;
            this.BT_Annulla.Font = new System.Drawing.Font("Verdana", 9F);
            this.BT_Annulla.Location = new System.Drawing.Point(124, 280);
            this.BT_Annulla.Name = "BT_Annulla";
            this.BT_Annulla.Size = new System.Drawing.Size(112, 32);
            this.BT_Annulla.TabIndex = 6;
            this.BT_Annulla.Text = "Annulla";
            this.BT_Annulla.UseVisualStyleBackColor = false;
            this.BT_Annulla.Click += new System.EventHandler(this.BT_Annulla_Click);
            // 
            // PuntoTopografico
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.LB_Titolo);
            this.Controls.Add(this.LB_Stazione);
            this.Controls.Add(this.CB_Stazione);
            this.Controls.Add(this.LB_HStazione);
            this.Controls.Add(this.TB_HStazione);
            this.Controls.Add(this.LB_NomePunto);
            this.Controls.Add(this.TB_NomePunto);
            this.Controls.Add(this.LB_HPrisma);
            this.Controls.Add(this.TB_HPrisma);
            this.Controls.Add(this.LB_Nota);
            this.Controls.Add(this.CB_Nota);
            this.Controls.Add(this.LB_Spiega);
            this.Controls.Add(this.BT_Conferma);
            this.Controls.Add(this.BT_Annulla);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "PuntoTopografico";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Punto topografico";
            this.Load += new System.EventHandler(this.PuntoTopografico_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Clears the point data shared with the main window. Static, because both callers run it
        /// after this modeless form may already be closed.
        /// </summary>
        public static void ResettaDati()
        {
            // A new object drops every field an earlier Confirm may have copied in.
            Finestre.FinWork.DatiPuntoTopografico = new FinLavoro.PuntoTopografico();
        }

        private void PuntoTopografico_Load(object sender, EventArgs e)
        {
            // Each text carries an Italian and an English part split by £, and Trd.Trad picks
            // between them.
            this.Text = Trd.Trad("Punto topografico£Topographic point");
            LB_Titolo.Text = Trd.Trad("Inserimento punto topografico£Insert topographic point");
            LB_Stazione.Text = Trd.Trad("Stazione£Oc. point");
            LB_HStazione.Text = Trd.Trad("H stazione£Station H");
            LB_NomePunto.Text = Trd.Trad("Nome£Name");
            LB_HPrisma.Text = Trd.Trad("H prisma£Prism H");
            LB_Nota.Text = Trd.Trad("Nota£Note");
            LB_Spiega.Text = Trd.Trad("Dopo la conferma toccare un punto sulla mappa o scriverne le coordinate, poi Inserisci.£After confirming tap a point on the map or type its coordinates, then Insert.");
            BT_Conferma.Text = Trd.Trad("Conferma£Confirm");
            BT_Annulla.Text = Trd.Trad("Annulla£Cancel");

            // Notes as loaded from Note.txt, after a blank choice.
            CB_Nota.Items.Add("");
            // The blank first item lets the point carry no note. CB_Nota is a DropDown, so a note
            // can also be typed freely.
            for (int i = 0; i < SettaggiGlobali.IndiceNote; i++) CB_Nota.Items.Add(SettaggiGlobali.Nota[i].Nota);

            // Rows of Tipo "1" are the stations; choosing one fills its height and the next name.
            for (int i = 0; i < DatiLavoro.NumPtRil; i++)
                if (DatiLavoro.Libretto[i].Tipo == "1") CB_Stazione.Items.Add(DatiLavoro.Libretto[i].Nome);
            // Setting the index raises SelectedIndexChanged, which fills the station height and
            // the proposed name. With no stations the defaults stay ("0" heights, empty name), and
            // Confirm then rejects the point.
            if (CB_Stazione.Items.Count > 0) CB_Stazione.SelectedIndex = 0;
        }

        /// <summary>
        /// Proposes the station's instrument height and, as Riepilogo1 does, the number after the
        /// highest numeric name among the station's readings (multiples of 100 are skipped), or
        /// after the station's own number when it has none.
        /// </summary>
        private void CB_Stazione_SelectedIndexChanged(object sender, EventArgs e)
        {
            int St = CercaStazione(CB_Stazione.Text);
            if (St < 0) return;
            TB_HStazione.Text = DatiLavoro.Libretto[St].HStazione.ToString();

            int Massimo = 0;
            int Numero;
            // The scan covers the station's own readings: the rows after it up to the next Tipo
            // "1" row or the end. For example, readings "101", "102", "200" and "A" give 102,
            // because 200 is a multiple of 100 and "A" is not a number, so 103 is proposed.
            for (int i = St + 1; i < DatiLavoro.NumPtRil && DatiLavoro.Libretto[i].Tipo != "1"; i++)
            {
                if (int.TryParse(DatiLavoro.Libretto[i].Nome, out Numero) && Numero % 100 != 0 && Numero > Massimo) Massimo = Numero;
            }
            // With no numeric readings, a station named "300" proposes 301. A non-numeric station
            // name leaves the name empty.
            if (Massimo == 0 && int.TryParse(CB_Stazione.Text, out Numero)) Massimo = Numero;
            TB_NomePunto.Text = Massimo > 0 ? (Massimo + 1).ToString() : "";
        }

        /// <summary>
        /// Returns the first station row with that name, so with duplicate names the earlier
        /// station is always used. Returns -1 when none matches.
        /// </summary>
        private static int CercaStazione(string Nome)
        {
            for (int i = 0; i < DatiLavoro.NumPtRil; i++)
                if (DatiLavoro.Libretto[i].Tipo == "1" && DatiLavoro.Libretto[i].Nome == Nome) return i;
            return -1;
        }

        /// <summary>
        /// The insert orients the new reading on the station's first following row and converts
        /// both heights with Convert.ToDouble, so a station without readings or a height that is
        /// not a number stops here.
        /// </summary>
        private void BT_Conferma_Click(object sender, EventArgs e)
        {
            int St = CercaStazione(CB_Stazione.Text);
            // The row right after the station must exist and must not be another station, since
            // that row is the reading the insert orients on.
            if (St < 0 || St + 1 >= DatiLavoro.NumPtRil || DatiLavoro.Libretto[St + 1].Tipo == "1")
            {
                MessageBox.Show(Trd.Trad("Non sono presenti punti per l'orientamento della stazione£There aren't points for the orientation of the occupied point"), DatiApplicazione.Titolo);
                return;
            }
            double Altezza;
            // Altezza only receives the parse results. Both heights must parse as doubles, and the
            // name must be non-blank after trimming.
            if (TB_NomePunto.Text.Trim() == "" || !double.TryParse(TB_HStazione.Text, out Altezza) || !double.TryParse(TB_HPrisma.Text, out Altezza))
            {
                MessageBox.Show(Trd.Trad("Indicare il nome del punto e le altezze in metri£Enter the point name and the heights in metres"), DatiApplicazione.Titolo);
                return;
            }

            // The fields are written into the existing shared object as text. Only the name is
            // trimmed.
            FinLavoro.PuntoTopografico Dati = Finestre.FinWork.DatiPuntoTopografico;
            Dati.NomeStazione = CB_Stazione.Text;
            Dati.HStazione = TB_HStazione.Text;
            Dati.NomePunto = TB_NomePunto.Text.Trim();
            Dati.HPrisma = TB_HPrisma.Text;
            Dati.Nota = CB_Nota.Text;

            // The main window now takes the position: a tap on a job point or the typed E, N, Q.
            DatiApplicazione.SelPtTopografico = true;
            // SelPtTopografico and the panel are set before Close, so the main window is already
            // waiting for the position when this form goes away.
            Finestre.FinWork.Pnl_ConfermaPtTopografico.Visible = true;
            Finestre.FinWork.Pnl_ConfermaPtTopografico.BringToFront();
            Close();
        }

        private void BT_Annulla_Click(object sender, EventArgs e)
        {
            // Cancelling leaves the shared point empty, so the main window holds no data from an
            // earlier Confirm.
            ResettaDati();
            Close();
        }
    }
}
