/*
 * Edits and solves one amplified Snellius problem, named by NomeProblema, which must be set before
 * the form loads. On load, the problem's section of the temp file fills the ten boxes, with Chiavi
 * and Campi paired index by index. Calculate parses the boxes, turns the gon angles into radians,
 * calls Solutore.SnelliusAmpli and shows P1, P2 and their distance. The section is written back
 * only after a calculation that throws nothing. The close button is drawn by hand on a Graphics
 * created once in the constructor and released in Dispose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using welveVan.Topografia;

namespace welveVan.Utility
{
    /// <summary>
    /// Amplified Snellius intersection: two stations P1 and P2 that see each other, from the known
    /// points A, B, C and the angles AP1B, BP1P2 read at P1 and P1P2B, BP2C read at P2. The inputs
    /// of every problem live in DirTMP\intmet_smeamp.tmp, one "[P:name]" section each, created by
    /// SelezProblema.
    /// </summary>
    public class IntSmelliusAmpli : Form
    {
        /// <summary>
        /// Scaled from a 240x320 layout to the screen, multiplying before the integer division. For
        /// example, on a 480x640 screen it becomes x 244, y 542, width 224, height 96.
        /// </summary>
        private Rectangle BT_Chiudi = new Rectangle(122 * DatiApplicazione.SchermoLarghezza / 240, 271 * DatiApplicazione.SchermoAltezza / 320, 112 * DatiApplicazione.SchermoLarghezza / 240, 48 * DatiApplicazione.SchermoAltezza / 320);
        private Panel panel1;
        private Panel panel2;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label17;
        private Label LB_NomeProblema;
        private TextBox TB_ANord;
        private TextBox TB_AEst;
        private TextBox TB_BNord;
        private TextBox TB_BEst;
        private TextBox TB_CNord;
        private TextBox TB_CEst;
        private TextBox TB_AngAP1B;
        private TextBox TB_AngBP1P2;
        private TextBox TB_AngP1P2B;
        private TextBox TB_AngBP2C;
        private Button button1;
        private TextBox TB_Risultati;
        private Graphics g;
        /// <summary>
        /// Holds -1 while the pointer is outside the close button and 1 while inside. Starting at
        /// -1 means the first move outside causes no redraw.
        /// </summary>
        private int Selezionato = -1;

        public string NomeProblema = "";
        /// <summary>
        /// Keys of a section, in the order SelezProblema writes them, and the boxes they fill.
        /// </summary>
        private string[] Chiavi = { "AN", "AE", "BN", "BE", "CN", "CE", "AP1B", "BP1P2", "P1P2B", "BP2C" };
        /// <summary>
        /// Must list the boxes in the same order as Chiavi, since loading and saving pair them by
        /// position.
        /// </summary>
        private TextBox[] Campi;

        public IntSmelliusAmpli()
        {
            InitializeComponent();
            // Built after InitializeComponent, because before that call every box field is still
            // null.
            Campi = new TextBox[] { TB_ANord, TB_AEst, TB_BNord, TB_BEst, TB_CNord, TB_CEst, TB_AngAP1B, TB_AngBP1P2, TB_AngP1P2B, TB_AngBP2C };
            IntInversaSmelliusPothenot.Scala(this);
            // Paint and the mouse handlers all draw through this one surface rather than through
            // e.Graphics, so it must live as long as the form.
            g = this.CreateGraphics();
        }

        protected override void Dispose(bool disposing)
        {
            g.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.LB_NomeProblema = new System.Windows.Forms.Label();
            this.TB_ANord = new System.Windows.Forms.TextBox();
            this.TB_AEst = new System.Windows.Forms.TextBox();
            this.TB_BNord = new System.Windows.Forms.TextBox();
            this.TB_BEst = new System.Windows.Forms.TextBox();
            this.TB_CNord = new System.Windows.Forms.TextBox();
            this.TB_CEst = new System.Windows.Forms.TextBox();
            this.TB_AngAP1B = new System.Windows.Forms.TextBox();
            this.TB_AngBP1P2 = new System.Windows.Forms.TextBox();
            this.TB_AngP1P2B = new System.Windows.Forms.TextBox();
            this.TB_AngBP2C = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.TB_Risultati = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            //
            // panel2
            //
            this.panel2.BackColor = System.Drawing.Color.Black;
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Location = new System.Drawing.Point(7, 24);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(226, 253);
            this.panel2.TabIndex = 0;
            //
            // panel1
            //
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Location = new System.Drawing.Point(1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(224, 252);
            this.panel1.TabIndex = 0;
            //
            // tabControl1
            //
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(224, 252);
            this.tabControl1.TabIndex = 0;
            //
            // tabPage1
            //
            this.tabPage1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.TB_ANord);
            this.tabPage1.Controls.Add(this.TB_AEst);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.TB_BNord);
            this.tabPage1.Controls.Add(this.TB_BEst);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.TB_CNord);
            this.tabPage1.Controls.Add(this.TB_CEst);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.TB_AngAP1B);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.TB_AngBP1P2);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.TB_AngP1P2B);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.TB_AngBP2C);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(216, 226);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = Trd.Trad("Dati£Input Data");
            //
            // label1
            //
            this.label1.Font = new System.Drawing.Font("Verdana", 9F);
            this.label1.Location = new System.Drawing.Point(60, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 16);
            this.label1.Text = Trd.Trad("Nord£North");
            //
            // label2
            //
            this.label2.Font = new System.Drawing.Font("Verdana", 9F);
            this.label2.Location = new System.Drawing.Point(138, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 16);
            this.label2.Text = Trd.Trad("Est£East");
            //
            // label3
            //
            this.label3.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(4, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 20);
            this.label3.Text = "A";
            //
            // TB_ANord
            //
            this.TB_ANord.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.TB_ANord.Location = new System.Drawing.Point(60, 22);
            this.TB_ANord.Name = "TB_ANord";
            this.TB_ANord.Size = new System.Drawing.Size(74, 21);
            this.TB_ANord.TabIndex = 0;
            this.TB_ANord.Text = "0";
            this.TB_ANord.LostFocus += new System.EventHandler(IntInversaSmelliusPothenot.TB_LostFocus);
            //
            // TB_AEst
            //
            this.TB_AEst.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.TB_AEst.Location = new System.Drawing.Point(138, 22);
            this.TB_AEst.Name = "TB_AEst";
            this.TB_AEst.Size = new System.Drawing.Size(74, 21);
            this.TB_AEst.TabIndex = 1;
            this.TB_AEst.Text = "0";
            this.TB_AEst.LostFocus += new System.EventHandler(IntInversaSmelliusPothenot.TB_LostFocus);
            //
            // label4
            //
            this.label4.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(4, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(54, 20);
            this.label4.Text = "B";
            //
            // TB_BNord
            //
            this.TB_BNord.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.TB_BNord.Location = new System.Drawing.Point(60, 46);
            this.TB_BNord.Name = "TB_BNord";
            this.TB_BNord.Size = new System.Drawing.Size(74, 21);
            this.TB_BNord.TabIndex = 2;
            this.TB_BNord.Text = "0";
            this.TB_BNord.LostFocus += new System.EventHandler(IntInversaSmelliusPothenot.TB_LostFocus);
            //
            // TB_BEst
            //
            this.TB_BEst.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.TB_BEst.Location = new System.Drawing.Point(138, 46);
            this.TB_BEst.Name = "TB_BEst";
            this.TB_BEst.Size = new System.Drawing.Size(74, 21);
            this.TB_BEst.TabIndex = 3;
            this.TB_BEst.Text = "0";
            this.TB_BEst.LostFocus += new System.EventHandler(IntInversaSmelliusPothenot.TB_LostFocus);
            //
            // label5
            //
            this.label5.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(4, 72);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(54, 20);
            this.label5.Text = "C";
            //
            // TB_CNord
            //
            this.TB_CNord.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.TB_CNord.Location = new System.Drawing.Point(60, 70);
            this.TB_CNord.Name = "TB_CNord";
            this.TB_CNord.Size = new System.Drawing.Size(74, 21);
            this.TB_CNord.TabIndex = 4;
            this.TB_CNord.Text = "0";
            this.TB_CNord.LostFocus += new System.EventHandler(IntInversaSmelliusPothenot.TB_LostFocus);
            //
            // TB_CEst
            //
            this.TB_CEst.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.TB_CEst.Location = new System.Drawing.Point(138, 70);
            this.TB_CEst.Name = "TB_CEst";
            this.TB_CEst.Size = new System.Drawing.Size(74, 21);
            this.TB_CEst.TabIndex = 5;
            this.TB_CEst.Text = "0";
            this.TB_CEst.LostFocus += new System.EventHandler(IntInversaSmelliusPothenot.TB_LostFocus);
            //
            // label6
            //
            this.label6.Font = new System.Drawing.Font("Verdana", 9F);
            this.label6.Location = new System.Drawing.Point(4, 102);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(130, 18);
            this.label6.Text = Trd.Trad("Angolo AP1B£AP1B angle");
            //
            // TB_AngAP1B
            //
            this.TB_AngAP1B.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.TB_AngAP1B.Location = new System.Drawing.Point(138, 100);
            this.TB_AngAP1B.Name = "TB_AngAP1B";
            this.TB_AngAP1B.Size = new System.Drawing.Size(74, 21);
            this.TB_AngAP1B.TabIndex = 6;
            this.TB_AngAP1B.Text = "0";
            this.TB_AngAP1B.LostFocus += new System.EventHandler(IntInversaSmelliusPothenot.TB_LostFocus);
            //
            // label7
            //
            this.label7.Font = new System.Drawing.Font("Verdana", 9F);
            this.label7.Location = new System.Drawing.Point(4, 124);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(130, 18);
            this.label7.Text = Trd.Trad("Angolo BP1P2£BP1P2 angle");
            //
            // TB_AngBP1P2
            //
            this.TB_AngBP1P2.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.TB_AngBP1P2.Location = new System.Drawing.Point(138, 122);
            this.TB_AngBP1P2.Name = "TB_AngBP1P2";
            this.TB_AngBP1P2.Size = new System.Drawing.Size(74, 21);
            this.TB_AngBP1P2.TabIndex = 7;
            this.TB_AngBP1P2.Text = "0";
            this.TB_AngBP1P2.LostFocus += new System.EventHandler(IntInversaSmelliusPothenot.TB_LostFocus);
            //
            // label9
            //
            this.label9.Font = new System.Drawing.Font("Verdana", 9F);
            this.label9.Location = new System.Drawing.Point(4, 146);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(130, 18);
            this.label9.Text = Trd.Trad("Angolo P1P2B£P1P2B angle");
            //
            // TB_AngP1P2B
            //
            this.TB_AngP1P2B.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.TB_AngP1P2B.Location = new System.Drawing.Point(138, 144);
            this.TB_AngP1P2B.Name = "TB_AngP1P2B";
            this.TB_AngP1P2B.Size = new System.Drawing.Size(74, 21);
            this.TB_AngP1P2B.TabIndex = 8;
            this.TB_AngP1P2B.Text = "0";
            this.TB_AngP1P2B.LostFocus += new System.EventHandler(IntInversaSmelliusPothenot.TB_LostFocus);
            //
            // label10
            //
            this.label10.Font = new System.Drawing.Font("Verdana", 9F);
            this.label10.Location = new System.Drawing.Point(4, 168);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(130, 18);
            this.label10.Text = Trd.Trad("Angolo BP2C£BP2C angle");
            //
            // TB_AngBP2C
            //
            this.TB_AngBP2C.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.TB_AngBP2C.Location = new System.Drawing.Point(138, 166);
            this.TB_AngBP2C.Name = "TB_AngBP2C";
            this.TB_AngBP2C.Size = new System.Drawing.Size(74, 21);
            this.TB_AngBP2C.TabIndex = 9;
            this.TB_AngBP2C.Text = "0";
            this.TB_AngBP2C.LostFocus += new System.EventHandler(IntInversaSmelliusPothenot.TB_LostFocus);
            //
            // label8
            //
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label8.Location = new System.Drawing.Point(4, 190);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(208, 32);
            this.label8.Text = Trd.Trad("Angoli in gon, letti in senso orario (AP1B in P1 da A verso B)£Angles in gon, read clockwise (AP1B at P1 from A to B)");
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // tabPage2
            //
            this.tabPage2.Controls.Add(this.button1);
            this.tabPage2.Controls.Add(this.TB_Risultati);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(216, 226);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = Trd.Trad("Risultati£Results");
            //
            // button1
            //
            this.button1.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.button1.Location = new System.Drawing.Point(40, 4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(136, 24);
            this.button1.TabIndex = 0;
            this.button1.Text = Trd.Trad("Calcola£Calculate");
            this.button1.Click += new System.EventHandler(this.button1_Click);
            //
            // TB_Risultati
            //
            this.TB_Risultati.Font = new System.Drawing.Font("Verdana", 9F);
            this.TB_Risultati.Location = new System.Drawing.Point(4, 32);
            this.TB_Risultati.Multiline = true;
            this.TB_Risultati.Name = "TB_Risultati";
            this.TB_Risultati.ReadOnly = true;
            this.TB_Risultati.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.TB_Risultati.Size = new System.Drawing.Size(208, 188);
            this.TB_Risultati.TabIndex = 1;
            //
            // label17
            //
            this.label17.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.label17.Location = new System.Drawing.Point(8, 280);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(108, 18);
            this.label17.Text = Trd.Trad("Problema:£Problem:");
            //
            // LB_NomeProblema
            //
            this.LB_NomeProblema.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.LB_NomeProblema.Location = new System.Drawing.Point(8, 296);
            this.LB_NomeProblema.Name = "LB_NomeProblema";
            this.LB_NomeProblema.Size = new System.Drawing.Size(108, 18);
            //
            // IntSmelliusAmpli
            //
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.LB_NomeProblema);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IntSmelliusAmpli";
            this.Load += new System.EventHandler(this.IntSmelliusAmpli_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.IntSmelliusAmpli_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IntSmelliusAmpli_MouseMove);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.IntSmelliusAmpli_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.IntSmelliusAmpli_MouseUp);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);
        }

        private void IntSmelliusAmpli_Paint(object sender, PaintEventArgs e)
        {
            IntInversaSmelliusPothenot.DisegnaContorno(g);
            // Always drawn unhighlighted, whatever Selezionato holds at that moment.
            Varie.Grafica.DisegnaPulsante(g, BT_Chiudi, false, 9, FinLavoro.Comando.Chiudi.ToString());
        }

        private void IntSmelliusAmpli_MouseUp(object sender, MouseEventArgs e)
        {
            // Closes only when the button is released inside the rectangle, not when it is
            // pressed.
            if (BT_Chiudi.Contains(e.X, e.Y)) this.Close();
        }

        /// <summary>
        /// Also wired to MouseDown; the close button is redrawn only when the pointer enters or
        /// leaves it.
        /// </summary>
        private void IntSmelliusAmpli_MouseMove(object sender, MouseEventArgs e)
        {
            // With a rectangle at (244, 542, 224, 96), a point (300, 600) gives 1 and a point (10,
            // 10) gives -1.
            int Sopra = BT_Chiudi.Contains(e.X, e.Y) ? 1 : -1;
            if (Sopra != Selezionato) Varie.Grafica.DisegnaPulsante(g, BT_Chiudi, Sopra == 1, 9, FinLavoro.Comando.Chiudi.ToString());
            Selezionato = Sopra;
        }

        /// <summary>
        /// Fills the boxes from this problem's section ("KEY=value" lines after "[P:name]").
        /// </summary>
        private void IntSmelliusAmpli_Load(object sender, EventArgs e)
        {
            LB_NomeProblema.Text = NomeProblema;
            // Empty NomeProblema is passed through as it stands; the label then shows nothing.
            IntInversaSmelliusPothenot.CaricaSezione(SettaggiGlobali.DirTMP + "intmet_smeamp.tmp", NomeProblema, Chiavi, Campi);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            double EP1, NP1, EP2, NP2;
            // A box that does not hold a number stops the calculation with a warning.
            try
            {
                // Gon to radians: 100 gon is π/2.
                Solutore.SnelliusAmpli(Convert.ToDouble(TB_AEst.Text), Convert.ToDouble(TB_ANord.Text), Convert.ToDouble(TB_BEst.Text), Convert.ToDouble(TB_BNord.Text),
                                       Convert.ToDouble(TB_CEst.Text), Convert.ToDouble(TB_CNord.Text),
                                       Convert.ToDouble(TB_AngAP1B.Text) * Math.PI / 200, Convert.ToDouble(TB_AngBP1P2.Text) * Math.PI / 200,
                                       Convert.ToDouble(TB_AngP1P2B.Text) * Math.PI / 200, Convert.ToDouble(TB_AngBP2C.Text) * Math.PI / 200, out EP1, out NP1, out EP2, out NP2);
                // Solutore takes and returns East before North, while the text lists North first;
                // hence the NP1, EP1, NP2, EP2 order.
                TB_Risultati.Text = string.Format(Trd.Trad("Punto P1:\r\nNord = {0:F3}\r\nEst = {1:F3}\r\n\r\nPunto P2:\r\nNord = {2:F3}\r\nEst = {3:F3}\r\n\r\nDistanza P1P2 = {4:F3}£Point P1:\r\nNorth = {0:F3}\r\nEast = {1:F3}\r\n\r\nPoint P2:\r\nNorth = {2:F3}\r\nEast = {3:F3}\r\n\r\nDistance P1P2 = {4:F3}"),
                                                  NP1, EP1, NP2, EP2, Solutore.Distanza2D(EP1, NP1, EP2, NP2));
            }
            catch (FormatException)
            {
                MessageBox.Show(Trd.Trad("Il valore non è corretto; verificarlo e riprovare£The value is incorrect, check it and try again"));
                return;
            }

            // Reached only when no exception was thrown, so text that fails to parse is never
            // written to the file.
            IntInversaSmelliusPothenot.SalvaSezione(SettaggiGlobali.DirTMP + "intmet_smeamp.tmp", NomeProblema, Chiavi, Campi);
        }
    }
}
