/*
 * Loads one named problem's inputs from a sectioned temp file into eight boxes and solves for P
 * with Solutore.Pothenot when Calculate is pressed. The boxes are then written back into the same
 * section. Layout is designed at 240x320 and scaled to the real screen once, in the constructor.
 * The close button is drawn by hand on a Graphics kept for the form's life and handled through the
 * mouse events. NomeProblema must be set before the form loads, since Load uses it both for the
 * label and to pick the section.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using welveVan.Topografia;

namespace welveVan.Utility
{
    /// <summary>
    /// Inverse intersection (Snellius-Pothenot): the station P from the known points A, B, C and
    /// the angles APB and BPC read at P. The inputs of every problem live in
    /// DirTMP\intinv_smepot.tmp, one "[P:name]" section each, created by SelezProblema.
    /// </summary>
    public class IntInversaSmelliusPothenot : Form
    {
        /// <summary>
        /// Scaled from 240x320 units like Scala does; on a 480x640 screen it starts at x =
        /// 122·480/240 = 244, y = 271·640/320 = 542 and measures 224 by 96.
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
        private Label label17;
        private Label LB_NomeProblema;
        private TextBox TB_ANord;
        private TextBox TB_AEst;
        private TextBox TB_BNord;
        private TextBox TB_BEst;
        private TextBox TB_CNord;
        private TextBox TB_CEst;
        private TextBox TB_AngAPB;
        private TextBox TB_AngBPC;
        private Button button1;
        private TextBox TB_Risultati;
        private Graphics g;
        /// <summary>
        /// 1 while the pointer is over the close button, -1 otherwise; starting at -1 makes the
        /// first move onto the button redraw it highlighted.
        /// </summary>
        private int Selezionato = -1;

        public string NomeProblema = "";
        /// <summary>
        /// Keys of a section, in the order SelezProblema writes them, and the boxes they fill.
        /// </summary>
        private string[] Chiavi = { "AN", "AE", "BN", "BE", "CN", "CE", "APB", "BPC" };
        /// <summary>
        /// Built after InitializeComponent, since the boxes exist only then; Campi[k] is the box
        /// for Chiavi[k].
        /// </summary>
        private TextBox[] Campi;

        public IntInversaSmelliusPothenot()
        {
            InitializeComponent();
            Campi = new TextBox[] { TB_ANord, TB_AEst, TB_BNord, TB_BEst, TB_CNord, TB_CEst, TB_AngAPB, TB_AngBPC };
            // Must follow InitializeComponent: every location, size and font set there is in
            // 240x320 units and is converted here exactly once.
            Scala(this);
            // Held until Dispose; painting and hover redraws use this Graphics rather than the one
            // passed to Paint.
            g = this.CreateGraphics();
        }

        protected override void Dispose(bool disposing)
        {
            g.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Moves and sizes every control from the 240x320 layout to the real screen; fonts are
        /// scaled only where they are set, on the controls that hold no others.
        /// </summary>
        internal static void Scala(Control c)
        {
            foreach (Control f in c.Controls)
            {
                // Integer arithmetic multiplies before dividing to keep precision, e.g. Left 138
                // on a 480-wide screen gives 276.
                f.Location = new Point(f.Left * DatiApplicazione.SchermoLarghezza / 240, f.Top * DatiApplicazione.SchermoAltezza / 320);
                f.Size = new Size(f.Width * DatiApplicazione.SchermoLarghezza / 240, f.Height * DatiApplicazione.SchermoAltezza / 320);
                // Font scales with height only, e.g. 8.25 pt on a 640-high screen becomes 16.5 pt.
                if (f.Controls.Count == 0 || f is TabControl) f.Font = new Font(f.Font.Name, f.Font.Size * DatiApplicazione.SchermoAltezza / 320, f.Font.Style);
                // Children are placed relative to their parent, so each level is scaled
                // independently by the same ratios.
                Scala(f);
            }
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
            this.label17 = new System.Windows.Forms.Label();
            this.LB_NomeProblema = new System.Windows.Forms.Label();
            this.TB_ANord = new System.Windows.Forms.TextBox();
            this.TB_AEst = new System.Windows.Forms.TextBox();
            this.TB_BNord = new System.Windows.Forms.TextBox();
            this.TB_BEst = new System.Windows.Forms.TextBox();
            this.TB_CNord = new System.Windows.Forms.TextBox();
            this.TB_CEst = new System.Windows.Forms.TextBox();
            this.TB_AngAPB = new System.Windows.Forms.TextBox();
            this.TB_AngBPC = new System.Windows.Forms.TextBox();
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
            this.tabPage1.Controls.Add(this.TB_AngAPB);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.TB_AngBPC);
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
            this.TB_ANord.LostFocus += new System.EventHandler(TB_LostFocus);
            //
            // TB_AEst
            //
            this.TB_AEst.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.TB_AEst.Location = new System.Drawing.Point(138, 22);
            this.TB_AEst.Name = "TB_AEst";
            this.TB_AEst.Size = new System.Drawing.Size(74, 21);
            this.TB_AEst.TabIndex = 1;
            this.TB_AEst.Text = "0";
            this.TB_AEst.LostFocus += new System.EventHandler(TB_LostFocus);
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
            this.TB_BNord.LostFocus += new System.EventHandler(TB_LostFocus);
            //
            // TB_BEst
            //
            this.TB_BEst.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.TB_BEst.Location = new System.Drawing.Point(138, 46);
            this.TB_BEst.Name = "TB_BEst";
            this.TB_BEst.Size = new System.Drawing.Size(74, 21);
            this.TB_BEst.TabIndex = 3;
            this.TB_BEst.Text = "0";
            this.TB_BEst.LostFocus += new System.EventHandler(TB_LostFocus);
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
            this.TB_CNord.LostFocus += new System.EventHandler(TB_LostFocus);
            //
            // TB_CEst
            //
            this.TB_CEst.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.TB_CEst.Location = new System.Drawing.Point(138, 70);
            this.TB_CEst.Name = "TB_CEst";
            this.TB_CEst.Size = new System.Drawing.Size(74, 21);
            this.TB_CEst.TabIndex = 5;
            this.TB_CEst.Text = "0";
            this.TB_CEst.LostFocus += new System.EventHandler(TB_LostFocus);
            //
            // label6
            //
            this.label6.Font = new System.Drawing.Font("Verdana", 9F);
            this.label6.Location = new System.Drawing.Point(4, 104);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(130, 18);
            this.label6.Text = Trd.Trad("Angolo APB£APB angle");
            //
            // TB_AngAPB
            //
            this.TB_AngAPB.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.TB_AngAPB.Location = new System.Drawing.Point(138, 102);
            this.TB_AngAPB.Name = "TB_AngAPB";
            this.TB_AngAPB.Size = new System.Drawing.Size(74, 21);
            this.TB_AngAPB.TabIndex = 6;
            this.TB_AngAPB.Text = "0";
            this.TB_AngAPB.LostFocus += new System.EventHandler(TB_LostFocus);
            //
            // label7
            //
            this.label7.Font = new System.Drawing.Font("Verdana", 9F);
            this.label7.Location = new System.Drawing.Point(4, 128);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(130, 18);
            this.label7.Text = Trd.Trad("Angolo BPC£BPC angle");
            //
            // TB_AngBPC
            //
            this.TB_AngBPC.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.TB_AngBPC.Location = new System.Drawing.Point(138, 126);
            this.TB_AngBPC.Name = "TB_AngBPC";
            this.TB_AngBPC.Size = new System.Drawing.Size(74, 21);
            this.TB_AngBPC.TabIndex = 7;
            this.TB_AngBPC.Text = "0";
            this.TB_AngBPC.LostFocus += new System.EventHandler(TB_LostFocus);
            //
            // label8
            //
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label8.Location = new System.Drawing.Point(4, 156);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(208, 64);
            this.label8.Text = Trd.Trad("Angoli in gon, letti in P in senso orario (APB da A verso B). P non deve stare sul cerchio per A, B, C£Angles in gon, read at P clockwise (APB from A to B). P must not lie on the circle through A, B, C");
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
            // IntInversaSmelliusPothenot
            //
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.LB_NomeProblema);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IntInversaSmelliusPothenot";
            this.Load += new System.EventHandler(this.IntInversaSmelliusPothenot_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.IntInversaSmelliusPothenot_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IntInversaSmelliusPothenot_MouseMove);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.IntInversaSmelliusPothenot_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.IntInversaSmelliusPothenot_MouseUp);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Shaded three-pixel frame on the right, bottom and left edges below the 22-unit header.
        /// </summary>
        internal static void DisegnaContorno(Graphics g)
        {
            // The three edge lines are inset 0, 1 and 2 pixels; they start at 22·H/320 so the
            // scaled header row stays unframed.
            g.DrawLine(Grafica.Pen_Grigio1Cont, DatiApplicazione.SchermoLarghezza - 3, 22 * DatiApplicazione.SchermoAltezza / 320, DatiApplicazione.SchermoLarghezza - 3, DatiApplicazione.SchermoAltezza - 3);
            g.DrawLine(Grafica.Pen_Grigio3Cont, DatiApplicazione.SchermoLarghezza - 2, 22 * DatiApplicazione.SchermoAltezza / 320, DatiApplicazione.SchermoLarghezza - 2, DatiApplicazione.SchermoAltezza - 2);
            g.DrawLine(Grafica.Pen_Grigio2Cont, DatiApplicazione.SchermoLarghezza - 1, 22 * DatiApplicazione.SchermoAltezza / 320, DatiApplicazione.SchermoLarghezza - 1, DatiApplicazione.SchermoAltezza - 1);
            g.DrawLine(Grafica.Pen_Grigio1Cont, 2, DatiApplicazione.SchermoAltezza - 3, DatiApplicazione.SchermoLarghezza - 3, DatiApplicazione.SchermoAltezza - 3);
            g.DrawLine(Grafica.Pen_Grigio3Cont, 1, DatiApplicazione.SchermoAltezza - 2, DatiApplicazione.SchermoLarghezza - 2, DatiApplicazione.SchermoAltezza - 2);
            g.DrawLine(Grafica.Pen_Grigio2Cont, 0, DatiApplicazione.SchermoAltezza - 1, DatiApplicazione.SchermoLarghezza - 1, DatiApplicazione.SchermoAltezza - 1);
            g.DrawLine(Grafica.Pen_Grigio1Cont, 0, 22 * DatiApplicazione.SchermoAltezza / 320, 0, DatiApplicazione.SchermoAltezza - 2);
            g.DrawLine(Grafica.Pen_Bianco, 1, 22 * DatiApplicazione.SchermoAltezza / 320, 1, DatiApplicazione.SchermoAltezza - 2);
            g.DrawLine(Grafica.Pen_Grigio1Cont, 2, 22 * DatiApplicazione.SchermoAltezza / 320, 2, DatiApplicazione.SchermoAltezza - 3);
        }

        private void IntInversaSmelliusPothenot_Paint(object sender, PaintEventArgs e)
        {
            DisegnaContorno(g);
            Varie.Grafica.DisegnaPulsante(g, BT_Chiudi, false, 9, FinLavoro.Comando.Chiudi.ToString());
        }

        private void IntInversaSmelliusPothenot_MouseUp(object sender, MouseEventArgs e)
        {
            if (BT_Chiudi.Contains(e.X, e.Y)) this.Close();
        }

        /// <summary>
        /// Also wired to MouseDown; the close button is redrawn only when the pointer enters or
        /// leaves it.
        /// </summary>
        private void IntInversaSmelliusPothenot_MouseMove(object sender, MouseEventArgs e)
        {
            // Encodes the hover state in the same 1/-1 form as Selezionato so the two can be
            // compared directly.
            int Sopra = BT_Chiudi.Contains(e.X, e.Y) ? 1 : -1;
            // Only an entry or exit changes the drawing, so repeated moves inside or outside cost
            // nothing.
            if (Sopra != Selezionato) Varie.Grafica.DisegnaPulsante(g, BT_Chiudi, Sopra == 1, 9, FinLavoro.Comando.Chiudi.ToString());
            Selezionato = Sopra;
        }

        /// <summary>
        /// Fills the boxes from this problem's section ("KEY=value" lines after "[P:name]").
        /// </summary>
        private void IntInversaSmelliusPothenot_Load(object sender, EventArgs e)
        {
            LB_NomeProblema.Text = NomeProblema;
            CaricaSezione(SettaggiGlobali.DirTMP + "intinv_smepot.tmp", NomeProblema, Chiavi, Campi);
        }

        /// <summary>
        /// Fills Campi from the section "[P:Nome]" of File: each "KEY=value" line goes to the box of
        /// its key in Chiavi. Nothing is read when the file is missing.
        /// </summary>
        internal static void CaricaSezione(string File, string Nome, string[] Chiavi, TextBox[] Campi)
        {
            // With no file the boxes keep their designer value "0".
            if (!System.IO.File.Exists(File)) return;
            StreamReader fil = new StreamReader(File);
            string linea;
            bool Copia = false;
            while ((linea = fil.ReadLine()) != null)
            {
                // Every section header resets Copia, so only lines inside the matching section are
                // used; lines before the first header are skipped.
                if (linea.StartsWith("[P:")) Copia = linea.StartsWith("[P:" + Nome + "]");
                else if (Copia && linea.IndexOf('=') > 0)
                {
                    // The key is the text before the first '=' and the value is everything after
                    // it; lines starting with '=' and unknown keys are ignored, and a repeated key
                    // overwrites the earlier value.
                    int k = Array.IndexOf(Chiavi, linea.Substring(0, linea.IndexOf('=')));
                    if (k >= 0) Campi[k].Text = linea.Substring(linea.IndexOf('=') + 1);
                }
            }
            fil.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            double EP, NP;
            // A box that does not hold a number stops the calculation with a warning.
            try
            {
                // Parsed with the current culture, so the decimal separator must match the device
                // settings.
                double NA = Convert.ToDouble(TB_ANord.Text), EA = Convert.ToDouble(TB_AEst.Text);
                double NB = Convert.ToDouble(TB_BNord.Text), EB = Convert.ToDouble(TB_BEst.Text);
                double NC = Convert.ToDouble(TB_CNord.Text), EC = Convert.ToDouble(TB_CEst.Text);
                // Gon to radians: 100 gon is π/2.
                Solutore.Pothenot(EA, NA, EB, NB, EC, NC, Convert.ToDouble(TB_AngAPB.Text) * Math.PI / 200, Convert.ToDouble(TB_AngBPC.Text) * Math.PI / 200, out EP, out NP);
                // North is printed before East, the reverse of the Pothenot argument order; the
                // three distances let the user check P against A, B and C.
                TB_Risultati.Text = string.Format(Trd.Trad("Punto P:\r\nNord = {0:F3}\r\nEst = {1:F3}\r\n\r\nDistanza PA = {2:F3}\r\nDistanza PB = {3:F3}\r\nDistanza PC = {4:F3}£Point P:\r\nNorth = {0:F3}\r\nEast = {1:F3}\r\n\r\nDistance PA = {2:F3}\r\nDistance PB = {3:F3}\r\nDistance PC = {4:F3}"),
                                                  NP, EP, Solutore.Distanza2D(EP, NP, EA, NA), Solutore.Distanza2D(EP, NP, EB, NB), Solutore.Distanza2D(EP, NP, EC, NC));
            }
            catch (FormatException)
            {
                // The results box and the saved section are left as they were.
                MessageBox.Show(Trd.Trad("Il valore non è corretto; verificarlo e riprovare£The value is incorrect, check it and try again"));
                return;
            }

            // Reached only after a successful calculation, so the saved section always holds
            // values that parsed.
            SalvaSezione(SettaggiGlobali.DirTMP + "intinv_smepot.tmp", NomeProblema, Chiavi, Campi);
        }

        /// <summary>
        /// The file is read whole, then rewritten with the section "[P:Nome]" replaced by the texts
        /// of Campi under their keys; other sections are copied unchanged.
        /// </summary>
        internal static void SalvaSezione(string File, string Nome, string[] Chiavi, TextBox[] Campi)
        {
            // The whole file is read and closed first because the writer below reopens the same
            // path and truncates it.
            ArrayList Righe = new ArrayList();
            StreamReader fil = new StreamReader(File);
            string linea;
            while ((linea = fil.ReadLine()) != null) Righe.Add(linea);
            fil.Close();
            StreamWriter sw = new StreamWriter(File);
            // Lines before the first section header are copied unchanged.
            bool Copia = true;
            foreach (string r in Righe)
            {
                if (r.StartsWith("[P:"))
                {
                    // Inside the matching section Copia is false, so its old key lines are dropped
                    // and replaced by one line per key in Chiavi order, written right after the
                    // header.
                    Copia = !r.StartsWith("[P:" + Nome + "]");
                    sw.WriteLine(Copia ? r : "[P:" + Nome + "]");
                    if (!Copia) for (int k = 0; k < Chiavi.Length; k++) sw.WriteLine(Chiavi[k] + "=" + Campi[k].Text);
                }
                else if (Copia) sw.WriteLine(r);
            }
            sw.Close();
        }

        /// <summary>
        /// Only warns when the text is not a number; the value is left as typed.
        /// </summary>
        internal static void TB_LostFocus(object sender, EventArgs e)
        {
            // Shared by all eight boxes; a bad value is only reported here, and button1_Click
            // rejects it again when Calculate is pressed.
            try
            {
                Convert.ToDouble(((TextBox)sender).Text);
            }
            catch
            {
                MessageBox.Show(Trd.Trad("Il valore non è corretto; verificarlo e riprovare£The value is incorrect, check it and try again"));
            }
        }
    }
}
