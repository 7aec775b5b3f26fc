using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace welveVan.Topografia
{
	/// <summary>
	/// Visualizzazione dei grafici dei grafici degli scarti in volta compensazione
	/// </summary>
	public class GraficoScarti : Form
	{
		#region Dichiarazione dati
		private System.Windows.Forms.VScrollBar vScrollBar1;
		public System.Windows.Forms.CheckBox Cb_Altimetria;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label Lb_Titolo;
		private System.Windows.Forms.ImageList Tab;
		public CheckBox Cb_Etichetta;
		private Graphics g;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// NumMaxBarre must stay equal to the three positions StampaDatiGrafici can draw. It also
		/// sets the scroll range. PaginaAtt is the chart currently shown (1 to 5), and numrighe is
		/// the row count of the last chart read.
		/// </summary>
		private int NumeroPg=0;
		private int PaginaAtt=1;
		private int numrighe = 0;
		private int NumMaxBarre = 3;

		/// <summary>
		/// Topmost visible row of each chart. It is set from the scroll bar and reset to 0 when
		/// that chart is chosen from the menu.
		/// </summary>
		private int indTP1 = 0;
		private int indTP2 = 0;
		private int indTP3=0;
		private int indTP4=0;
		private int indTP5=0;

		private Label LB_SCLettAvInd;
		private Label LB_SCRb;
		private Label LB_SCCpRb;
		private Label LB_IntInv;
		private PictureBox pictureBox2;
		private PictureBox pictureBox3;
		private PictureBox pictureBox4;
		private PictureBox pictureBox5;
		private Panel panel1;
		private PictureBox pictureBox1;
		private PictureBox pictureBox6;
		private PictureBox pictureBox7;
		private PictureBox pictureBox8;
		private Label label1;
		private Label label6;
		private Label label4;
		private PictureBox pictureBox10;
		private Label LB_IntAv;
		private Label label5;
		private PictureBox pictureBox9;
		/// <summary>
		/// Design coordinates are given on a 240 x 320 grid and scaled to the real screen size.
		/// Multiplication comes before the integer division. With a width of 480, x 3 becomes
		/// 3*480/240 = 6; dividing first would truncate 3/240 to 0.
		/// </summary>
		private Rectangle Sfondo = new Rectangle(3*DatiApplicazione.SchermoLarghezza/240, 40 * DatiApplicazione.SchermoAltezza/320, 235 * DatiApplicazione.SchermoLarghezza / 240, 240 * DatiApplicazione.SchermoAltezza / 320-25);

		/// <summary>
		/// Slot bounds of a chart in the menu strip, in 240 x 320 design units until the load
		/// scales them to pixels.
		/// </summary>
		struct Rettangolo
		{
			public int Top;
			public int Left;
			public int Right;
			public int Bottom;
		}

		private Rettangolo TP1 = new Rettangolo();
		private Rettangolo TP2 = new Rettangolo();
		private Rettangolo TP3 = new Rettangolo();
		private Rettangolo TP4 = new Rettangolo();
		private Rettangolo TP5 = new Rettangolo();
		private bool T1 = false;
		private bool T2 = false;
		private bool T3 = false;
		private bool T4 = false;
		private bool T5 = false;
		private PictureBox BT_Chiudi;
		#endregion

		#region Inizializzazione costruzione e distruzione
		/// <summary>
		/// Places the controls according to the screen size. Menu labels are spread above and below
		/// the screen centre, and each menu icon lines up with the first icon's X.
		/// </summary>
		public GraficoScarti()
		{
			InitializeComponent();
			
			// The close button sits half its own size in from the bottom-right corner.
			BT_Chiudi.Location = new Point((DatiApplicazione.SchermoLarghezza - BT_Chiudi.Width - (BT_Chiudi.Width / 2)),
											(DatiApplicazione.SchermoAltezza - BT_Chiudi.Height - (BT_Chiudi.Height/2)));

			LB_SCLettAvInd.Location= new Point(DatiApplicazione.SchermoLarghezza / 2 - 350,
												DatiApplicazione.SchermoAltezza / 2 - 256);
			pictureBox2.Location=new Point(LB_SCLettAvInd.Location.X+LB_SCLettAvInd.Size.Width+pictureBox2.Width,
												DatiApplicazione.SchermoAltezza / 2 - 266);
			LB_SCRb.Location = new Point(DatiApplicazione.SchermoLarghezza / 2 - 350,
												DatiApplicazione.SchermoAltezza / 2 - 128);
			pictureBox3.Location = new Point(pictureBox2.Location.X,
												DatiApplicazione.SchermoAltezza / 2-138);
			LB_SCCpRb.Location = new Point(DatiApplicazione.SchermoLarghezza / 2 - 350,
												DatiApplicazione.SchermoAltezza / 2 + 10);
			pictureBox4.Location = new Point(pictureBox2.Location.X,
													DatiApplicazione.SchermoAltezza / 2 + 10);
			LB_IntInv.Location = new Point(DatiApplicazione.SchermoLarghezza / 2 - 350,
												DatiApplicazione.SchermoAltezza / 2 + 128);
			pictureBox5.Location = new Point(pictureBox2.Location.X,
													DatiApplicazione.SchermoAltezza / 2 + 138);
			LB_IntAv.Location = new Point(DatiApplicazione.SchermoLarghezza / 2 - 350,
												DatiApplicazione.SchermoAltezza / 2 + 256);
			pictureBox10.Location = new Point(pictureBox2.Location.X,
													DatiApplicazione.SchermoAltezza / 2 +266);

			pictureBox1.Size=new Size(240 * DatiApplicazione.SchermoLarghezza / 240,22 * DatiApplicazione.SchermoAltezza / 320);
			vScrollBar1.Location = new Point(214 * DatiApplicazione.SchermoLarghezza / 240, 83 * DatiApplicazione.SchermoAltezza / 320);
			vScrollBar1.Size = new Size(16 * DatiApplicazione.SchermoLarghezza / 240, 169 * DatiApplicazione.SchermoAltezza / 320);
			Cb_Altimetria.Location = new Point(6 * DatiApplicazione.SchermoLarghezza / 240, 274 * DatiApplicazione.SchermoAltezza / 320+20);
			Cb_Altimetria.Size = new Size(20 * DatiApplicazione.SchermoLarghezza / 240, 20 * DatiApplicazione.SchermoAltezza / 320);
			Cb_Etichetta.Location = new Point(6 * DatiApplicazione.SchermoLarghezza / 240, 294 * DatiApplicazione.SchermoAltezza / 320);
			Cb_Etichetta.Size = new Size(20 * DatiApplicazione.SchermoLarghezza / 240, 20 * DatiApplicazione.SchermoAltezza / 320);
			label2.Location = new Point(6 * DatiApplicazione.SchermoLarghezza / 240 + 50, 276 * DatiApplicazione.SchermoAltezza / 320+20);
			label2.Size = new Size(68 * DatiApplicazione.SchermoLarghezza / 240, 20 * DatiApplicazione.SchermoAltezza / 320);
			label3.Location = new Point(6 * DatiApplicazione.SchermoLarghezza / 240 + 20, 296 * DatiApplicazione.SchermoAltezza / 320);
			label3.Size = new Size(68 * DatiApplicazione.SchermoLarghezza / 240, 18 * DatiApplicazione.SchermoAltezza / 320);
			ClientSize = new Size(240 * DatiApplicazione.SchermoLarghezza / 240, 320 * DatiApplicazione.SchermoAltezza / 320);

			// The menu panel covers the whole client area, so while it is visible it lies over the
			// chart.
			panel1.Size=ClientSize;
			panel1.Location = new Point(0, 0);

			label2.Font = new Font("Microsoft Sans Serif", 10f * DatiApplicazione.SchermoAltezza / 320f, FontStyle.Regular);
			label3.Font = new Font("Microsoft Sans Serif", 10f * DatiApplicazione.SchermoAltezza / 320f, FontStyle.Regular);

			// All charts are drawn through this Graphics onto the form surface rather than through
			// PaintEventArgs, so every redraw (paint, scroll, option change) uses this one object.
			// Dispose releases it.
			g=CreateGraphics();
		}

		/// <summary>
		/// Releases the drawing Graphics before the base form is disposed.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			g.Dispose();
			base.Dispose (disposing);
		}
		#endregion

		#region Codice generato da Progettazione Windows Form
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraficoScarti));
			this.Lb_Titolo = new System.Windows.Forms.Label();
			this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
			this.Cb_Altimetria = new System.Windows.Forms.CheckBox();
			this.Cb_Etichetta = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.Tab = new System.Windows.Forms.ImageList(this.components);
			this.LB_SCLettAvInd = new System.Windows.Forms.Label();
			this.LB_SCRb = new System.Windows.Forms.Label();
			this.LB_SCCpRb = new System.Windows.Forms.Label();
			this.LB_IntInv = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.pictureBox5 = new System.Windows.Forms.PictureBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pictureBox10 = new System.Windows.Forms.PictureBox();
			this.LB_IntAv = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox6 = new System.Windows.Forms.PictureBox();
			this.pictureBox7 = new System.Windows.Forms.PictureBox();
			this.pictureBox8 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.pictureBox9 = new System.Windows.Forms.PictureBox();
			this.BT_Chiudi = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BT_Chiudi)).BeginInit();
			this.SuspendLayout();
			// 
			// Lb_Titolo
			// 
			this.Lb_Titolo.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F);
			this.Lb_Titolo.ForeColor = System.Drawing.Color.White;
			this.Lb_Titolo.Location = new System.Drawing.Point(14, 56);
			this.Lb_Titolo.Name = "Lb_Titolo";
			this.Lb_Titolo.Size = new System.Drawing.Size(523, 35);
			this.Lb_Titolo.TabIndex = 5;
			this.Lb_Titolo.Text = "SCARTI LETTURE AVANTI - INDIETRO";
			// 
			// vScrollBar1
			// 
			this.vScrollBar1.LargeChange = 1;
			this.vScrollBar1.Location = new System.Drawing.Point(748, 109);
			this.vScrollBar1.Maximum = 91;
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.Size = new System.Drawing.Size(16, 185);
			this.vScrollBar1.TabIndex = 4;
			this.vScrollBar1.Visible = false;
			this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
			// 
			// Cb_Altimetria
			// 
			this.Cb_Altimetria.Location = new System.Drawing.Point(7, 532);
			this.Cb_Altimetria.Name = "Cb_Altimetria";
			this.Cb_Altimetria.Size = new System.Drawing.Size(20, 20);
			this.Cb_Altimetria.TabIndex = 3;
			this.Cb_Altimetria.CheckStateChanged += new System.EventHandler(this.Cb_Altimetria_CheckStateChanged);
			// 
			// Cb_Etichetta
			// 
			this.Cb_Etichetta.Location = new System.Drawing.Point(391, 518);
			this.Cb_Etichetta.Name = "Cb_Etichetta";
			this.Cb_Etichetta.Size = new System.Drawing.Size(20, 20);
			this.Cb_Etichetta.TabIndex = 2;
			this.Cb_Etichetta.Visible = false;
			this.Cb_Etichetta.CheckStateChanged += new System.EventHandler(this.Cb_Etichetta_CheckStateChanged);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(27, 529);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(98, 26);
			this.label2.TabIndex = 1;
			this.label2.Text = "Elevation";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.ForeColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(411, 514);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(68, 24);
			this.label3.TabIndex = 0;
			this.label3.Text = "Label";
			this.label3.Visible = false;
			// 
			// Tab
			// 
			this.Tab.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Tab.ImageStream")));
			this.Tab.TransparentColor = System.Drawing.Color.Transparent;
			this.Tab.Images.SetKeyName(0, "1.bmp");
			this.Tab.Images.SetKeyName(1, "2.bmp");
			this.Tab.Images.SetKeyName(2, "3.bmp");
			this.Tab.Images.SetKeyName(3, "4.bmp");
			this.Tab.Images.SetKeyName(4, "5.bmp");
			this.Tab.Images.SetKeyName(5, "6.bmp");
			this.Tab.Images.SetKeyName(6, "7.bmp");
			this.Tab.Images.SetKeyName(7, "8.bmp");
			this.Tab.Images.SetKeyName(8, "9.bmp");
			this.Tab.Images.SetKeyName(9, "10.bmp");
			// 
			// LB_SCLettAvInd
			// 
			this.LB_SCLettAvInd.AutoSize = true;
			this.LB_SCLettAvInd.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LB_SCLettAvInd.ForeColor = System.Drawing.Color.White;
			this.LB_SCLettAvInd.Location = new System.Drawing.Point(3, 9);
			this.LB_SCLettAvInd.Name = "LB_SCLettAvInd";
			this.LB_SCLettAvInd.Size = new System.Drawing.Size(508, 31);
			this.LB_SCLettAvInd.TabIndex = 7;
			this.LB_SCLettAvInd.Text = "SCARTI LETTURE AVANTI - INDIETRO";
			// 
			// LB_SCRb
			// 
			this.LB_SCRb.AutoSize = true;
			this.LB_SCRb.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LB_SCRb.ForeColor = System.Drawing.Color.White;
			this.LB_SCRb.Location = new System.Drawing.Point(3, 79);
			this.LB_SCRb.Name = "LB_SCRb";
			this.LB_SCRb.Size = new System.Drawing.Size(327, 31);
			this.LB_SCRb.TabIndex = 8;
			this.LB_SCRb.Text = "SCARTI TRA RIBATTUTI";
			// 
			// LB_SCCpRb
			// 
			this.LB_SCCpRb.AutoSize = true;
			this.LB_SCCpRb.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LB_SCCpRb.ForeColor = System.Drawing.Color.White;
			this.LB_SCCpRb.Location = new System.Drawing.Point(3, 152);
			this.LB_SCCpRb.Name = "LB_SCCpRb";
			this.LB_SCCpRb.Size = new System.Drawing.Size(472, 31);
			this.LB_SCCpRb.TabIndex = 9;
			this.LB_SCCpRb.Text = "SCARTI TRA COPPIE DI RIBATTUTI";
			// 
			// LB_IntInv
			// 
			this.LB_IntInv.AutoSize = true;
			this.LB_IntInv.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LB_IntInv.ForeColor = System.Drawing.Color.White;
			this.LB_IntInv.Location = new System.Drawing.Point(3, 232);
			this.LB_IntInv.Name = "LB_IntInv";
			this.LB_IntInv.Size = new System.Drawing.Size(344, 31);
			this.LB_IntInv.TabIndex = 10;
			this.LB_IntInv.Text = "INTERSEZIONE INVERSA";
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(586, 9);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(64, 64);
			this.pictureBox2.TabIndex = 11;
			this.pictureBox2.TabStop = false;
			this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
			// 
			// pictureBox3
			// 
			this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
			this.pictureBox3.Location = new System.Drawing.Point(586, 78);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(64, 64);
			this.pictureBox3.TabIndex = 12;
			this.pictureBox3.TabStop = false;
			this.pictureBox3.Click += new System.EventHandler(this.pictureBox3_Click);
			// 
			// pictureBox4
			// 
			this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
			this.pictureBox4.Location = new System.Drawing.Point(586, 151);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(64, 64);
			this.pictureBox4.TabIndex = 13;
			this.pictureBox4.TabStop = false;
			this.pictureBox4.Click += new System.EventHandler(this.pictureBox4_Click);
			// 
			// pictureBox5
			// 
			this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
			this.pictureBox5.Location = new System.Drawing.Point(586, 231);
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.Size = new System.Drawing.Size(64, 64);
			this.pictureBox5.TabIndex = 14;
			this.pictureBox5.TabStop = false;
			this.pictureBox5.Click += new System.EventHandler(this.pictureBox5_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.pictureBox10);
			this.panel1.Controls.Add(this.LB_IntAv);
			this.panel1.Controls.Add(this.LB_SCLettAvInd);
			this.panel1.Controls.Add(this.pictureBox5);
			this.panel1.Controls.Add(this.LB_SCRb);
			this.panel1.Controls.Add(this.pictureBox4);
			this.panel1.Controls.Add(this.LB_SCCpRb);
			this.panel1.Controls.Add(this.pictureBox3);
			this.panel1.Controls.Add(this.LB_IntInv);
			this.panel1.Controls.Add(this.pictureBox2);
			this.panel1.Location = new System.Drawing.Point(684, 28);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(682, 381);
			this.panel1.TabIndex = 15;
			// 
			// pictureBox10
			// 
			this.pictureBox10.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox10.Image")));
			this.pictureBox10.Location = new System.Drawing.Point(586, 295);
			this.pictureBox10.Name = "pictureBox10";
			this.pictureBox10.Size = new System.Drawing.Size(64, 64);
			this.pictureBox10.TabIndex = 16;
			this.pictureBox10.TabStop = false;
			this.pictureBox10.Click += new System.EventHandler(this.PB_IntAvInd_Click);
			// 
			// LB_IntAv
			// 
			this.LB_IntAv.AutoSize = true;
			this.LB_IntAv.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LB_IntAv.ForeColor = System.Drawing.Color.White;
			this.LB_IntAv.Location = new System.Drawing.Point(3, 295);
			this.LB_IntAv.Name = "LB_IntAv";
			this.LB_IntAv.Size = new System.Drawing.Size(323, 31);
			this.LB_IntAv.TabIndex = 15;
			this.LB_IntAv.Text = "INTERSEZIONE AVANTI";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(614, 50);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(64, 64);
			this.pictureBox1.TabIndex = 15;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
			// 
			// pictureBox6
			// 
			this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
			this.pictureBox6.Location = new System.Drawing.Point(614, 107);
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.Size = new System.Drawing.Size(64, 64);
			this.pictureBox6.TabIndex = 15;
			this.pictureBox6.TabStop = false;
			this.pictureBox6.Visible = false;
			this.pictureBox6.Click += new System.EventHandler(this.pictureBox6_Click);
			// 
			// pictureBox7
			// 
			this.pictureBox7.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox7.Image")));
			this.pictureBox7.Location = new System.Drawing.Point(614, 174);
			this.pictureBox7.Name = "pictureBox7";
			this.pictureBox7.Size = new System.Drawing.Size(64, 64);
			this.pictureBox7.TabIndex = 15;
			this.pictureBox7.TabStop = false;
			this.pictureBox7.Visible = false;
			this.pictureBox7.Click += new System.EventHandler(this.pictureBox7_Click);
			// 
			// pictureBox8
			// 
			this.pictureBox8.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox8.Image")));
			this.pictureBox8.Location = new System.Drawing.Point(614, 248);
			this.pictureBox8.Name = "pictureBox8";
			this.pictureBox8.Size = new System.Drawing.Size(64, 64);
			this.pictureBox8.TabIndex = 16;
			this.pictureBox8.TabStop = false;
			this.pictureBox8.Visible = false;
			this.pictureBox8.Click += new System.EventHandler(this.pictureBox8_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F);
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(14, 180);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(477, 36);
			this.label1.TabIndex = 18;
			this.label1.Text = "SCARTI TRA COPPIE DI RIBATTUTI";
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F);
			this.label6.ForeColor = System.Drawing.Color.White;
			this.label6.Location = new System.Drawing.Point(14, 113);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(330, 34);
			this.label6.TabIndex = 17;
			this.label6.Text = "SCARTI TRA RIBATTUTI";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F);
			this.label4.ForeColor = System.Drawing.Color.White;
			this.label4.Location = new System.Drawing.Point(14, 254);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(383, 40);
			this.label4.TabIndex = 19;
			this.label4.Text = "INTERSEZIONE INVERSA";
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F);
			this.label5.ForeColor = System.Drawing.Color.White;
			this.label5.Location = new System.Drawing.Point(14, 317);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(352, 35);
			this.label5.TabIndex = 20;
			this.label5.Text = "INTERSEZIONE AVANTI";
			// 
			// pictureBox9
			// 
			this.pictureBox9.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox9.Image")));
			this.pictureBox9.Location = new System.Drawing.Point(614, 315);
			this.pictureBox9.Name = "pictureBox9";
			this.pictureBox9.Size = new System.Drawing.Size(64, 64);
			this.pictureBox9.TabIndex = 21;
			this.pictureBox9.TabStop = false;
			this.pictureBox9.Visible = false;
			this.pictureBox9.Click += new System.EventHandler(this.pictureBox9_Click);
			// 
			// BT_Chiudi
			// 
			this.BT_Chiudi.Image = ((System.Drawing.Image)(resources.GetObject("BT_Chiudi.Image")));
			this.BT_Chiudi.Location = new System.Drawing.Point(1315, 514);
			this.BT_Chiudi.Name = "BT_Chiudi";
			this.BT_Chiudi.Size = new System.Drawing.Size(64, 64);
			this.BT_Chiudi.TabIndex = 22;
			this.BT_Chiudi.TabStop = false;
			this.BT_Chiudi.Click += new System.EventHandler(this.pictureBox10_Click);
			// 
			// GraficoScarti
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.ClientSize = new System.Drawing.Size(1391, 582);
			this.ControlBox = false;
			this.Controls.Add(this.BT_Chiudi);
			this.Controls.Add(this.pictureBox9);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.Cb_Etichetta);
			this.Controls.Add(this.Cb_Altimetria);
			this.Controls.Add(this.vScrollBar1);
			this.Controls.Add(this.pictureBox8);
			this.Controls.Add(this.pictureBox7);
			this.Controls.Add(this.pictureBox6);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.Lb_Titolo);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.Name = "GraficoScarti";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.GraficoScarti_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.GraficoScarti_Paint);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BT_Chiudi)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Shows the chart menu and hides every chart title. It then works out which charts have
		/// data, and the form closes when none has.
		/// </summary>
		private void GraficoScarti_Load(object sender, EventArgs e)
		{
			panel1.Visible = true;
			Lb_Titolo.Visible = false;
			pictureBox1.Visible = false;
			label6.Visible = false;
			pictureBox6.Visible = false;
			label1.Visible = false;
			pictureBox7.Visible = false;
			label4.Visible = false;
			pictureBox8.Visible = false;
			label5.Visible = false;
			pictureBox9.Visible = false;

			//Controlla che almeno uno dei gruppi di dati sia selezionato
			if( !SettaggiGlobali.AcIntAv &
				!SettaggiGlobali.AcIntInv &
				!SettaggiGlobali.ScartiCopieRib &
				!SettaggiGlobali.ScartiRib &
				!SettaggiGlobali.ScartiStaz
				) Close();

			//Verifica quali dati e quindi quali grafici visualizzare
			int disponibili=0;
			// A chart counts as available only if its file exists and has at least one line. T1 to
			// T5 record the result.
			if(File.Exists(SettaggiGlobali.DirTMP+"scr5dia.tmp")) //Se esiste il file degli scarti tra staz
			{	
				int ind = 0;
				StreamReader sr = new StreamReader(SettaggiGlobali.DirTMP+"scr5dia.tmp");
				while(sr.ReadLine()!=null) ind++;
				sr.Close();
				if(ind>0)
				{
					disponibili++;
					T1=true;
				}
			}
			if(File.Exists(SettaggiGlobali.DirTMP+"scr4dia.tmp")) //Se esiste il file degli scarti tra ribattute
			{	
				int ind = 0;
				StreamReader sr = new StreamReader(SettaggiGlobali.DirTMP+"scr4dia.tmp");
				while(sr.ReadLine()!=null) ind++;
				sr.Close();
				if(ind>0)
				{
					disponibili++;
					T2=true;
				}
			}
			if(File.Exists(SettaggiGlobali.DirTMP+"scr3dia.tmp")) //Se esiste il file degli scarti tra coppie di ribattute
			{	
				int ind = 0;
				StreamReader sr = new StreamReader(SettaggiGlobali.DirTMP+"scr3dia.tmp");
				while(sr.ReadLine()!=null) ind++;
				sr.Close();
				if(ind>0)
				{
					disponibili++;
					T3=true;
				}
			}
			if(File.Exists(SettaggiGlobali.DirTMP+"intav2ia.tmp")) //Se esiste il file di intersezione avanti-indietro
			{	
				int ind = 0;
				StreamReader sr = new StreamReader(SettaggiGlobali.DirTMP+"intav2ia.tmp");
				while(sr.ReadLine()!=null) ind++;
				sr.Close();
				if(ind>0)
				{
					disponibili++;
					T4=true;
				}
			}
			// The last chart reads Solutore.Agen in memory rather than a file. IndAgen is its
			// entry count.
			if(Solutore.IndAgen>0)
			{
				disponibili++;	//Grafico delle intersezioni inverse
				T5=true;
			}
			// With nothing to chart the form closes without setting up the options or slots.
			if(disponibili==0)	{Close(); return;}

			// Assigning Checked raises CheckStateChanged when the value changes. That handler
			// writes the setting back and redraws.
			Cb_Altimetria.Checked=SettaggiGlobali.GraficiAltimetria;
			Cb_Etichetta.Checked=SettaggiGlobali.GraficiEtichetta;

			int inddispositivo = 0;
			//Per ogni elemento (TabPage) crea un oggetto Rettangolo nelle dimensioni corrette
			TP1.Left=8;TP1.Top=40;TP1.Right=8+40;TP1.Bottom=40+40;
			// Five slots 40 units wide, from x 8 to x 208 on the 240-wide grid, all between y 40
			// and y 80.
			TP2.Left=48;TP2.Top=40;TP2.Right=48+40;TP2.Bottom=40+40;
			TP3.Left=88;TP3.Top=40;TP3.Right=88+40;TP3.Bottom=40+40;
			TP4.Left=128;TP4.Top=40;TP4.Right=128+40;TP4.Bottom=40+40;
			TP5.Left=168;TP5.Top=40;TP5.Right=168+40;TP5.Bottom=40+40;

			// Enabled charts keep their order and are packed at the left. Each disabled chart
			// moves its slot to 168 - 40*n, where n counts the disabled slots placed so far, and
			// every later slot shifts left by 40. For example, with chart 1 disabled, chart 1
			// takes 168-208 and charts 2 to 5 take 8 to 168.
			NumeroPg=0;
			if( SettaggiGlobali.ScartiStaz & T1)
			{
				NumeroPg++;
				PaginaAtt=1;
			}else //Pagina disabilitata viene spostata a destra
			{
				TP1.Left = 168 - (inddispositivo*40);
				TP1.Right = 208 - (inddispositivo * 40);
				inddispositivo ++ ;//Incrementa l'indice di posizionamento
				TP2.Left -= 40; TP2.Right -= 40;
				TP3.Left -= 40; TP3.Right-= 40;
				TP4.Left -= 40; TP4.Right-= 40;
				TP5.Left -= 40; TP5.Right -= 40;
			}
			//Controllo Rib
			if(SettaggiGlobali.ScartiRib & T2 )
			{
				NumeroPg++;
				if(PaginaAtt==0)PaginaAtt=2;
			}else //Pagina disabilitata viene spostata a destra
			{
				TP2.Left = 168 - (inddispositivo * 40);
				TP2.Right = 208 - (inddispositivo * 40);
				inddispositivo++;//Incrementa l'indice di posizionamento
				TP3.Left -= 40; TP3.Right -= 40;
				TP4.Left -= 40; TP4.Right -= 40;
				TP5.Left -= 40; TP5.Right -= 40;
			}
			//Controllo CpRib
			if( SettaggiGlobali.ScartiCopieRib & T3)
			{
				NumeroPg++;
				if(PaginaAtt==0)PaginaAtt=3;
			}else //Pagina disabilitata viene spostata a destra
			{
				TP3.Left = 168 - (inddispositivo * 40);
				TP3.Right = 208 - (inddispositivo * 40);
				inddispositivo++;//Incrementa l'indice di posizionamento
				TP4.Left -= 40; TP4.Right -= 40;
				TP5.Left -= 40; TP5.Right -= 40;
			}
			//Controllo IAvInd
			if(SettaggiGlobali.AcIntAv & T4)
			{
				NumeroPg++;
				if(PaginaAtt==0)PaginaAtt=4;
			}else //Pagina disabilitata viene spostata a destra
			{
				TP4.Left = 168 - inddispositivo * 40;
				TP4.Right = 208 - inddispositivo * 40;
				inddispositivo++;//Incrementa l'indice di posizionamento
				TP5.Left -= 40; TP5.Right -= 40;
			}
			//Controllo IInd
			if(SettaggiGlobali.AcIntInv & T5)
			{
				NumeroPg++;
				if(PaginaAtt==0)PaginaAtt=5;
			}else //Pagina disabilitata viene spostata a destra
			{
				TP5.Left = 168 - inddispositivo * 40;
				TP5.Right = 208 - inddispositivo * 40;
				inddispositivo++;//Incrementa l'indice di posizionamento
			}
			//Converte i valori da integrali a reali secondo l'apparecchio di visualizzazione
			//utilizzato

			TP1.Left=TP1.Left * DatiApplicazione.SchermoLarghezza/240;
			// Converts the slots to screen pixels with the same multiply-then-divide scaling.
			TP1.Top=TP1.Top * DatiApplicazione.SchermoAltezza/320;
			TP1.Right=TP1.Right * DatiApplicazione.SchermoLarghezza/240;
			TP1.Bottom=TP1.Bottom * DatiApplicazione.SchermoAltezza/320;
			TP2.Left=TP2.Left * DatiApplicazione.SchermoLarghezza/240;
			TP2.Top=TP2.Top * DatiApplicazione.SchermoAltezza/320;
			TP2.Right=TP2.Right * DatiApplicazione.SchermoLarghezza/240;
			TP2.Bottom=TP2.Bottom * DatiApplicazione.SchermoAltezza/320;
			TP3.Left=TP3.Left * DatiApplicazione.SchermoLarghezza/240;
			TP3.Top=TP3.Top * DatiApplicazione.SchermoAltezza/320;
			TP3.Right=TP3.Right * DatiApplicazione.SchermoLarghezza/240;
			TP3.Bottom=TP3.Bottom * DatiApplicazione.SchermoAltezza/320;
			TP4.Left=TP4.Left * DatiApplicazione.SchermoLarghezza/240;
			TP4.Top=TP4.Top * DatiApplicazione.SchermoAltezza/320;
			TP4.Right=TP4.Right * DatiApplicazione.SchermoLarghezza/240;
			TP4.Bottom=TP4.Bottom * DatiApplicazione.SchermoAltezza/320;
			TP5.Left=TP5.Left * DatiApplicazione.SchermoLarghezza/240;
			TP5.Top=TP5.Top * DatiApplicazione.SchermoAltezza/320;
			TP5.Right=TP5.Right * DatiApplicazione.SchermoLarghezza/240;
			TP5.Bottom=TP5.Bottom * DatiApplicazione.SchermoAltezza/320;
		}

		/// <summary>
		/// Stores the option in SettaggiGlobali, which GestisciGrafico reads when drawing, then
		/// redraws.
		/// </summary>
		private void Cb_Altimetria_CheckStateChanged(object sender, EventArgs e)
		{
			SettaggiGlobali.GraficiAltimetria=Cb_Altimetria.Checked;
			GestisciGrafico();
		}

		private void Cb_Etichetta_CheckStateChanged(object sender, EventArgs e)
		{
			SettaggiGlobali.GraficiEtichetta=Cb_Etichetta.Checked;
			GestisciGrafico();
		}

		/// <summary>
		/// Painting the background white before each redraw erases the bars of the previous scroll
		/// position or chart.
		/// </summary>
		private void PulisciSfondo()
		{
			//Sfondo
			g.FillRectangle(Grafica.Bru_Bianco,Sfondo);
		}



		/// <summary>
		/// Every paint redraws the current chart, so anything that calls Refresh, such as the menu
		/// handlers, also repaints the chart.
		/// </summary>
		private void GraficoScarti_Paint(object sender, PaintEventArgs e)
		{
			GestisciGrafico();
		}

		#region Stampa e visualizzaziuone grafici
		/// <summary>
		/// Draws three stacked lines in three shades of blue across a 40-unit slot starting at
		/// xinizio, yinizio on the design grid, plus short ticks at both ends.
		/// </summary>
		private void ChiudiIconaGrafica(int xinizio,int yinizio)
		{
			g.DrawLine(Grafica.Pen_BluScuroIcone,(xinizio*DatiApplicazione.SchermoLarghezza/240)+2,(yinizio*DatiApplicazione.SchermoAltezza/320),
				((xinizio+40)*DatiApplicazione.SchermoLarghezza/240)-3,(yinizio*DatiApplicazione.SchermoAltezza/320));
			g.DrawLine(Grafica.Pen_BluIcone,(xinizio*DatiApplicazione.SchermoLarghezza/240)+1,(yinizio*DatiApplicazione.SchermoAltezza/320)+1,
				((xinizio+40)*DatiApplicazione.SchermoLarghezza/240)-2,(yinizio*DatiApplicazione.SchermoAltezza/320)+1);
			g.DrawLine(Grafica.Pen_BluChiaroIcone,(xinizio*DatiApplicazione.SchermoLarghezza/240),(yinizio*DatiApplicazione.SchermoAltezza/320)+2,
				((xinizio+40)*DatiApplicazione.SchermoLarghezza/240)-1,(yinizio*DatiApplicazione.SchermoAltezza/320)+2);
			g.DrawLine(Grafica.Pen_BluIcone,(xinizio*DatiApplicazione.SchermoLarghezza/240)+1,(yinizio*DatiApplicazione.SchermoAltezza/320),
				(xinizio*DatiApplicazione.SchermoLarghezza/240)+1,(yinizio*DatiApplicazione.SchermoAltezza/320)+1);
			g.DrawLine(Grafica.Pen_BluIcone,((xinizio+40)*DatiApplicazione.SchermoLarghezza/240)-2,(yinizio*DatiApplicazione.SchermoAltezza/320),
				((xinizio+40)*DatiApplicazione.SchermoLarghezza/240)-2,(yinizio*DatiApplicazione.SchermoAltezza/320)+1);
			g.DrawLine(Grafica.Pen_BluIcone,(xinizio*DatiApplicazione.SchermoLarghezza/240),(yinizio*DatiApplicazione.SchermoAltezza/320),
				(xinizio*DatiApplicazione.SchermoLarghezza/240),(yinizio*DatiApplicazione.SchermoAltezza/320)+2);
			g.DrawLine(Grafica.Pen_BluIcone,((xinizio+40)*DatiApplicazione.SchermoLarghezza/240)-1,(yinizio*DatiApplicazione.SchermoAltezza/320),
				((xinizio+40)*DatiApplicazione.SchermoLarghezza/240)-1,(yinizio*DatiApplicazione.SchermoAltezza/320)+2);
		}

		/// <summary>
		/// Paints the same pixels as ChiudiIconaGrafica in black.
		/// </summary>
		private void SbiancaIcona(int xinizio,int yinizio)
		{
			g.DrawLine(Grafica.Pen_Nero,(xinizio*DatiApplicazione.SchermoLarghezza/240)+2,(yinizio*DatiApplicazione.SchermoAltezza/320),
				((xinizio+40)*DatiApplicazione.SchermoLarghezza/240)-3,(yinizio*DatiApplicazione.SchermoAltezza/320));
			g.DrawLine(Grafica.Pen_Nero,(xinizio*DatiApplicazione.SchermoLarghezza/240)+1,(yinizio*DatiApplicazione.SchermoAltezza/320)+1,
				((xinizio+40)*DatiApplicazione.SchermoLarghezza/240)-2,(yinizio*DatiApplicazione.SchermoAltezza/320)+1);
			g.DrawLine(Grafica.Pen_Nero,(xinizio*DatiApplicazione.SchermoLarghezza/240),(yinizio*DatiApplicazione.SchermoAltezza/320)+2,
				((xinizio+40)*DatiApplicazione.SchermoLarghezza/240)-1,(yinizio*DatiApplicazione.SchermoAltezza/320)+2);
			g.DrawLine(Grafica.Pen_Nero,(xinizio*DatiApplicazione.SchermoLarghezza/240)+1,(yinizio*DatiApplicazione.SchermoAltezza/320),
				(xinizio*DatiApplicazione.SchermoLarghezza/240)+1,(yinizio*DatiApplicazione.SchermoAltezza/320)+1);
			g.DrawLine(Grafica.Pen_Nero,((xinizio+40)*DatiApplicazione.SchermoLarghezza/240)-2,(yinizio*DatiApplicazione.SchermoAltezza/320),
				((xinizio+40)*DatiApplicazione.SchermoLarghezza/240)-2,(yinizio*DatiApplicazione.SchermoAltezza/320)+1);
			g.DrawLine(Grafica.Pen_Nero,(xinizio*DatiApplicazione.SchermoLarghezza/240),(yinizio*DatiApplicazione.SchermoAltezza/320),
				(xinizio*DatiApplicazione.SchermoLarghezza/240),(yinizio*DatiApplicazione.SchermoAltezza/320)+2);
			g.DrawLine(Grafica.Pen_Nero,((xinizio+40)*DatiApplicazione.SchermoLarghezza/240)-1,(yinizio*DatiApplicazione.SchermoAltezza/320),
				((xinizio+40)*DatiApplicazione.SchermoLarghezza/240)-1,(yinizio*DatiApplicazione.SchermoAltezza/320)+2);
		}

		/// <summary>
		/// Draws small diagonal corner pieces at both ends of a 40-unit slot, starting one pixel
		/// above yinizio.
		/// </summary>
		private void AngoloIconaGrafica(int xinizio,int yinizio)
		{
			g.DrawLine(Grafica.Pen_BluChiaroIcone,(xinizio*DatiApplicazione.SchermoLarghezza/240),(yinizio*DatiApplicazione.SchermoAltezza/320)-1,
				(xinizio*DatiApplicazione.SchermoLarghezza/240),(yinizio*DatiApplicazione.SchermoAltezza/320));
			g.DrawLine(Grafica.Pen_BluIcone,(xinizio*DatiApplicazione.SchermoLarghezza/240)+1,(yinizio*DatiApplicazione.SchermoAltezza/320),
				(xinizio*DatiApplicazione.SchermoLarghezza/240),(yinizio*DatiApplicazione.SchermoAltezza/320)+1);
			g.DrawLine(Grafica.Pen_BluScuroIcone,(xinizio*DatiApplicazione.SchermoLarghezza/240)+2,(yinizio*DatiApplicazione.SchermoAltezza/320),
				(xinizio*DatiApplicazione.SchermoLarghezza/240),(yinizio*DatiApplicazione.SchermoAltezza/320)+2);
			
			g.DrawLine(Grafica.Pen_BluChiaroIcone,((xinizio+40)*DatiApplicazione.SchermoLarghezza/240)-1,(yinizio*DatiApplicazione.SchermoAltezza/320)-1,
				((xinizio+40)*DatiApplicazione.SchermoLarghezza/240)-1,(yinizio*DatiApplicazione.SchermoAltezza/320));
			g.DrawLine(Grafica.Pen_BluIcone,((xinizio+40)*DatiApplicazione.SchermoLarghezza/240)-2,(yinizio*DatiApplicazione.SchermoAltezza/320),
				((xinizio+40)*DatiApplicazione.SchermoLarghezza/240)-1,(yinizio*DatiApplicazione.SchermoAltezza/320)+1);
			g.DrawLine(Grafica.Pen_BluScuroIcone,((xinizio+40)*DatiApplicazione.SchermoLarghezza/240)-3,(yinizio*DatiApplicazione.SchermoAltezza/320),
				((xinizio+40)*DatiApplicazione.SchermoLarghezza/240)-1,(yinizio*DatiApplicazione.SchermoAltezza/320)+2);
			
		}

		private void pictureBox2_Click(object sender, EventArgs e)
		{
			panel1.Visible = false;
			Lb_Titolo.Visible = true;
			pictureBox1.Visible = true;
			Lb_Titolo.Location=new Point(85 * DatiApplicazione.SchermoLarghezza/240,17 * DatiApplicazione.SchermoAltezza/320);
			pictureBox1.Location=new Point((85 * DatiApplicazione.SchermoLarghezza/240)+Lb_Titolo.Width, 14 * DatiApplicazione.SchermoAltezza/320);
			Refresh();

			// Choosing the chart already shown keeps its scroll position, since Refresh above has
			// already repainted it through the Paint handler.
			if(PaginaAtt==1) return;
			// Setting Value raises ValueChanged while PaginaAtt still names the previous chart. If
			// the value changes, that handler resets the previous chart's row index and redraws it
			// before the switch.
			vScrollBar1.Value=0;
			PaginaAtt=1;
			numrighe=0;
			vScrollBar1.Visible= false;
			indTP1 = 0;
			GestisciGrafico();
			// numrighe is only known after GestisciGrafico has read the data, so the scroll bar
			// decision must follow that call.
			if(numrighe>NumMaxBarre) vScrollBar1.Visible=true;
			Cb_Altimetria.Visible=true;label2.Visible=true;
		}

		private void pictureBox1_Click(object sender, EventArgs e)
		{
			panel1.Visible = true;
			Lb_Titolo.Visible = false;
			pictureBox1.Visible = false;
		}

		private void pictureBox3_Click(object sender, EventArgs e)
		{
			panel1.Visible = false;
			label6.Visible = true;
			pictureBox6.Visible = true;
			label6.Location=new Point(85 * DatiApplicazione.SchermoLarghezza/240,17 * DatiApplicazione.SchermoAltezza/320);
			pictureBox6.Location=new Point((85 * DatiApplicazione.SchermoLarghezza/240)+label6.Width, 14 * DatiApplicazione.SchermoAltezza/320);
			Refresh();

			if(PaginaAtt==2) return;
			vScrollBar1.Value=0;
			PaginaAtt=2;
			numrighe=0;
			vScrollBar1.Visible=false;
			indTP2=0;
			GestisciGrafico();
			if(numrighe>NumMaxBarre)vScrollBar1.Visible=true;
			Cb_Altimetria.Visible=true;label2.Visible=true;
		}

		private void pictureBox6_Click(object sender, EventArgs e)
		{
			panel1.Visible = true;
			label6.Visible = false;
			pictureBox6.Visible = false;
		}

		private void pictureBox4_Click(object sender, EventArgs e)
		{
			panel1.Visible = false;
			label1.Visible = true;
			pictureBox7.Visible = true;
			label1.Location=new Point(85 * DatiApplicazione.SchermoLarghezza/240,17 * DatiApplicazione.SchermoAltezza/320);
			pictureBox7.Location=new Point((85 * DatiApplicazione.SchermoLarghezza/240)+label1.Width, 14 * DatiApplicazione.SchermoAltezza/320);
			Refresh();

			if(PaginaAtt==3) return;
			vScrollBar1.Value=0;
			PaginaAtt=3;
			numrighe=0;
			vScrollBar1.Visible=false;
			indTP3=0;
			GestisciGrafico();
			if(numrighe>NumMaxBarre)vScrollBar1.Visible=true;
			// Charts 3 and 4 pass false for the elevation bar, so the elevation option is hidden
			// while they are shown.
			Cb_Altimetria.Visible=false;label2.Visible=false;
		}

		private void pictureBox5_Click(object sender, EventArgs e)
		{
			panel1.Visible = false;
			label4.Visible  = true;
			pictureBox8.Visible = true;
			label4.Location=new Point(85 * DatiApplicazione.SchermoLarghezza/240,17 * DatiApplicazione.SchermoAltezza/320);
			pictureBox8.Location=new Point((85 * DatiApplicazione.SchermoLarghezza/240)+label4.Width, 14 * DatiApplicazione.SchermoAltezza/320);
			Refresh();

			if(PaginaAtt==4) return;
			vScrollBar1.Value=0;
			PaginaAtt=4;
			numrighe=0;
			vScrollBar1.Visible=false;
			indTP4=0;
			GestisciGrafico();
			if(numrighe>NumMaxBarre)vScrollBar1.Visible=true;
			Cb_Altimetria.Visible=false;label2.Visible=false;
		}

		private void PB_IntAvInd_Click(object sender, EventArgs e)
		{
			panel1.Visible = false;
			label5.Visible = true;
			pictureBox9.Visible = true;
			label5.Location=new Point(85 * DatiApplicazione.SchermoLarghezza/240,17 * DatiApplicazione.SchermoAltezza/320);
			pictureBox9.Location=new Point((85 * DatiApplicazione.SchermoLarghezza/240)+label5.Width, 14 * DatiApplicazione.SchermoAltezza/320);
			Refresh();

			if(PaginaAtt==5) return;
			vScrollBar1.Value=0;
			PaginaAtt=5;
			numrighe=0;
			vScrollBar1.Visible=false;
			indTP5=0;
			GestisciGrafico();
			if(numrighe>NumMaxBarre)vScrollBar1.Visible=true;
			Cb_Altimetria.Visible=true;label2.Visible=true;
		}

		private void pictureBox9_Click(object sender, EventArgs e)
		{
			panel1.Visible = true;
			label5.Visible = false;
			pictureBox9.Visible = false;
		}

		private void pictureBox8_Click(object sender, EventArgs e)
		{
			panel1.Visible = true;
			label4.Visible = false;
			pictureBox8.Visible = false;
		}

		private void pictureBox7_Click(object sender, EventArgs e)
		{
			panel1.Visible = true;
			label1.Visible = false;
			pictureBox7.Visible = false;
		}

		private void pictureBox10_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void GestisciGrafico()
		{
			// Only one block below runs per call, because each one tests a different PaginaAtt.
			// The block that runs appends its file name to NomeFile.
			string NomeFile=SettaggiGlobali.DirTMP;
			if(PaginaAtt==1 & File.Exists(NomeFile+"scr5dia.tmp")) //Se esiste il file degli scarti tra staz. e se la pag.è attiva
			{
				double fondoscala_minimo=0.05;
				NomeFile=NomeFile+"scr5dia.tmp";
				PulisciSfondo();
				StreamReader sr = new StreamReader(NomeFile);
				string out1;
				double scarto1=0;
				double scarto2=0;
				double fondoscala = 0;
				double fondoscala2=0.05;
				numrighe=0;
				while((out1=sr.ReadLine())!=null)
				{
					numrighe++;
					// Fields 2 and 3 of each line are the two residuals of the row, and the scale
					// takes the largest of all of them. They are drawn as the planimetric bar
					// (field 2) and the elevation bar (field 3), labelled with field 1.
					scarto1=Convert.ToDouble(string.Format("{0:F3}", Stringhe.TokenF(out1,"|",2) ) );
					scarto2=Convert.ToDouble(string.Format("{0:F3}", Stringhe.TokenF(out1,"|",3) ) );
					if(scarto1 > fondoscala) fondoscala=scarto1;
					if(scarto2 > fondoscala) fondoscala=scarto2;
				}
				sr.Close();
				// An empty file hides the scroll bar and leaves only the blank background.
				if(numrighe<1)
				{
					vScrollBar1.Visible=false;
					return;
				}
				// The full scale grows only when the largest residual passes the minimum. It is
				// then floor(floor(max + 1) * 1.3). For a largest residual of 2.4 this gives 3.4,
				// floored to 3, times 1.3 is 3.9, floored to 3. Below the minimum the scale keeps
				// the starting value set above.
				if(fondoscala>fondoscala_minimo)
				{
					fondoscala++;
					fondoscala2=Math.Floor(Math.Floor(fondoscala)*1.3);
				}
				//Decide la barra di scorrimento verticale
				if(numrighe>NumMaxBarre)
				{
					// Maximum is the number of rows that do not fit, not the row count. For
					// example, 7 rows with 3 bars give Maximum 4.
					vScrollBar1.Maximum=(numrighe-NumMaxBarre);
					vScrollBar1.Visible=true;
				}
				//Disegna la scala
				DisegnaScala(fondoscala2);

				sr = new StreamReader(NomeFile);
				// Skips exactly indTP1 lines so that the next read returns the first visible row.
				// The loop stops at the row index or at Maximum, whichever comes first.
				for(int i = 0;i<vScrollBar1.Maximum;i++)
				{
					if (i>=numrighe)return;
					if (i==indTP1) break;
					sr.ReadLine();
				}//Scorre la lettura
				// Draws up to three consecutive rows from the current position. A file with fewer
				// remaining lines simply stops early.
				if((out1=sr.ReadLine())!=null)
				{
					StampaDatiGrafici(1,Stringhe.TokenF(out1,"|",1),SettaggiGlobali.GraficiAltimetria,Convert.ToDouble(string.Format("{0:F3}", Stringhe.TokenF(out1,"|",3))),Convert.ToDouble(string.Format("{0:F3}", Stringhe.TokenF(out1,"|",2))),fondoscala2);
					if((out1=sr.ReadLine())!=null)
					{
						StampaDatiGrafici(2,Stringhe.TokenF(out1,"|",1),SettaggiGlobali.GraficiAltimetria,Convert.ToDouble(string.Format("{0:F3}", Stringhe.TokenF(out1,"|",3))),Convert.ToDouble(string.Format("{0:F3}", Stringhe.TokenF(out1,"|",2))),fondoscala2);
						if((out1=sr.ReadLine())!=null)StampaDatiGrafici(3,Stringhe.TokenF(out1,"|",1),SettaggiGlobali.GraficiAltimetria,Convert.ToDouble( string.Format("{0:F3}",Stringhe.TokenF(out1,"|",3))),Convert.ToDouble( string.Format("{0:F3}",Stringhe.TokenF(out1,"|",2))),fondoscala2);
					}
				}
				sr.Close();
			}
			if(PaginaAtt==2 && File.Exists(NomeFile+"scr4dia.tmp")) //Se esiste il file degli scarti tra Ribattute
			{
				double fondoscala_minimo=0.1;
				NomeFile=NomeFile+"scr4dia.tmp";
				PulisciSfondo();
				StreamReader sr = new StreamReader(NomeFile);
				string out1;
				double scarto1=0;
				double scarto2=0;
				double fondoscala = 0;
				double fondoscala2=0.1;
				numrighe=0;
				while((out1=sr.ReadLine())!=null)
				{
					numrighe++;
					// In this file, fields 3 and 4 hold the planimetric and elevation residuals.
					// The row label is field 1 followed by field 2 in parentheses.
					scarto1=Convert.ToDouble(Stringhe.TokenF(out1,"|",3) );
					scarto2=Convert.ToDouble(Stringhe.TokenF(out1,"|",4));
					if(scarto1 > fondoscala) fondoscala=scarto1;
					if(scarto2 > fondoscala) fondoscala=scarto2;
				}
				sr.Close();
				if(numrighe<1)
				{
					vScrollBar1.Visible=false;
					return;
				}
				if(fondoscala>fondoscala_minimo)
				{
					fondoscala++;
					fondoscala2=Math.Floor(Math.Floor(fondoscala)*1.3);
				}
				//Decide la barra di scorrimento verticale
				if(numrighe>NumMaxBarre)
				{
					vScrollBar1.Maximum=(numrighe-NumMaxBarre);
					vScrollBar1.Visible=true;
				}
				//Disegna la scala
				DisegnaScala(fondoscala2);

				sr = new StreamReader(NomeFile);
				for(int i = 0;i<vScrollBar1.Maximum;i++)
				{
					if (i>=numrighe)return;
					if (i==indTP2) break;
					sr.ReadLine();
				}//Scorre la lettura
				if((out1=sr.ReadLine())!=null)
				{
					StampaDatiGrafici(1,Stringhe.TokenF(out1,"|",1)+" ("+Stringhe.TokenF(out1,"|",2)+")",SettaggiGlobali.GraficiAltimetria,Convert.ToDouble(string.Format("{0:F3}", Stringhe.TokenF(out1,"|",4))),Convert.ToDouble(string.Format("{0:F3}", Stringhe.TokenF(out1,"|",3))),fondoscala2);
					if((out1=sr.ReadLine())!=null)
					{
						StampaDatiGrafici(2,Stringhe.TokenF(out1,"|",1)+" ("+Stringhe.TokenF(out1,"|",2)+")",SettaggiGlobali.GraficiAltimetria, Convert.ToDouble( string.Format("{0:F3}",Stringhe.TokenF(out1,"|",4) )),Convert.ToDouble( string.Format("{0:F3}",Stringhe.TokenF(out1,"|",3))),fondoscala2);
						if((out1=sr.ReadLine())!=null)StampaDatiGrafici(3,Stringhe.TokenF(out1,"|",1)+" ("+Stringhe.TokenF(out1,"|",2)+")",SettaggiGlobali.GraficiAltimetria,Convert.ToDouble( string.Format("{0:F3}",Stringhe.TokenF(out1,"|",4) )),Convert.ToDouble( string.Format("{0:F3}",Stringhe.TokenF(out1,"|",3)) ),fondoscala2);
					}
				}
				sr.Close();
			}
			if(PaginaAtt==3 & File.Exists(NomeFile+"scr3dia.tmp")) //Se esiste il file degli scarti tra coppie di Ribattute
			{
				double fondoscala_minimo=0.1;
				NomeFile=NomeFile+"scr3dia.tmp";
				PulisciSfondo();
				if(!File.Exists(NomeFile)) //Verifica fine lettura dei file degli scarti tra staz-Rib-CpRib
				{
					vScrollBar1.Visible=false;
					return;
				}
				StreamReader sr = new StreamReader(NomeFile);
				string out1;
				double scarto1=0;
				double fondoscala = 0;
				double fondoscala2=0.1;
				numrighe=0;
				while((out1=sr.ReadLine())!=null)
				{
					numrighe++;
					// Only field 3 is charted from this file, as a single planimetric bar.
					scarto1=Convert.ToDouble(Stringhe.TokenF(out1,"|",3) );
					if(scarto1 > fondoscala) fondoscala=scarto1;
				}
				sr.Close();
				if(numrighe<1)
				{
					vScrollBar1.Visible=false;
					return;
				}
				if(fondoscala>fondoscala_minimo)
				{
					fondoscala++;
					fondoscala2=Math.Floor(Math.Floor(fondoscala)*1.3);
				}
				//Decide la barra di scorrimento verticale
				if(numrighe>NumMaxBarre)
				{
					vScrollBar1.Maximum=(numrighe-NumMaxBarre);
					vScrollBar1.Visible=true;
				}
				//Disegna la scala
				DisegnaScala(fondoscala2);

				sr = new StreamReader(NomeFile);
				for(int i = 0;i<vScrollBar1.Maximum;i++)
				{
					if (i>=numrighe)return;
					if (i==indTP3) break;
					sr.ReadLine();
				}//Scorre la lettura
				if((out1=sr.ReadLine())!=null)
				{
					StampaDatiGrafici(1,Stringhe.TokenF(out1,"|",1)+" ("+Stringhe.TokenF(out1,"|",2)+")",false,0,Convert.ToDouble(string.Format("{0:F3}", Stringhe.TokenF(out1,"|",3))),fondoscala2);
					if((out1=sr.ReadLine())!=null)
					{
						StampaDatiGrafici(2,Stringhe.TokenF(out1,"|",1)+"("+ Stringhe.TokenF(out1,"|",2) +")",false,0,Convert.ToDouble( string.Format("{0:F3}",Stringhe.TokenF(out1,"|",3))),fondoscala2);
						if((out1=sr.ReadLine())!=null)StampaDatiGrafici(3,Stringhe.TokenF(out1,"|",1)+"(" + Stringhe.TokenF(out1,"|",2) +")",false,0,Convert.ToDouble( string.Format("{0:F3}",Stringhe.TokenF(out1,"|",3)) ),fondoscala2);
					}
				}
				sr.Close();
			}
			if(PaginaAtt==4 && File.Exists(NomeFile+"intav2ia.tmp")) //Se esiste il file degli scarti delle intersezioni avanti indietro
			{
				double fondoscala_minimo=0.2;
				NomeFile=NomeFile+"intav2ia.tmp";
				PulisciSfondo();
				if(!File.Exists(NomeFile)) //Verifica fine lettura dei file degli scarti differenze quote
				{
					vScrollBar1.Visible=false;
					return;
				}
				StreamReader sr = new StreamReader(NomeFile);
				string out1;
				double scarto1=0;
				double fondoscala = 0;
				double fondoscala2=0.2;
				numrighe=0;
				while((out1=sr.ReadLine())!=null)
				{
					numrighe++;
					// Field 7 holds the residual. An empty field counts as 0, both for the scale
					// and for the bar.
					scarto1=Convert.ToDouble(Stringhe.TokenF(out1,"|",7) == "" ? "0":Stringhe.TokenF(out1,"|",7));
					if(scarto1 > fondoscala) fondoscala=scarto1;
				}
				sr.Close();
				if(numrighe<1)
				{
					vScrollBar1.Visible=false;
					return;
				}
				if(fondoscala>fondoscala_minimo)
				{
					fondoscala++;
					fondoscala2=Math.Floor(Math.Floor(fondoscala)*1.3);
				}
				//Decide la barra di scorrimento verticale
				if(numrighe>NumMaxBarre)
				{
					vScrollBar1.Maximum=(numrighe-NumMaxBarre);
					vScrollBar1.Visible=true;
				}
				//Disegna la scala
				DisegnaScala(fondoscala2);

				sr = new StreamReader(NomeFile);
				for(int i = 0;i<vScrollBar1.Maximum;i++)
				{
					if (i>=numrighe)return;
					if (i==indTP4) break;
					sr.ReadLine();
				}//Scorre la lettura
				if((out1=sr.ReadLine())!=null)
				{
					StampaDatiGrafici(1,
										string.Format(Trd.Trad("{0} Stazione {1}£{0} Occupied point {1}"),Stringhe.TokenF(out1,"|",1),Stringhe.TokenF(out1,"|",2)),false,0,
										Convert.ToDouble(string.Format("{0:F3}", (Stringhe.TokenF(out1,"|",7) == ""?"0":Stringhe.TokenF(out1,"|",7)) )),
										fondoscala2);
					if((out1=sr.ReadLine())!=null)
					{
						StampaDatiGrafici(2,
										string.Format(Trd.Trad("{0} Stazione {1}£{0} Occupied point {1}"),Stringhe.TokenF(out1,"|",1),Stringhe.TokenF(out1,"|",2)),false,0,
										Convert.ToDouble(string.Format("{0:F3}", (Stringhe.TokenF(out1,"|",7) == ""?"0":Stringhe.TokenF(out1,"|",7)) )),
										fondoscala2);
						if((out1=sr.ReadLine())!=null)StampaDatiGrafici(3,
														string.Format(Trd.Trad("{0} Stazione {1}£{0} Occupied point {1}"),Stringhe.TokenF(out1,"|",1),Stringhe.TokenF(out1,"|",2)),false,0,
														Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF(out1,"|",7) == ""?"0":Stringhe.TokenF(out1,"|",7)) ))
														,fondoscala2);
					}
				}
				sr.Close();
			}
			if(PaginaAtt==5 && Solutore.IndAgen>0 ) //Se esistono gli scarti delle intersezioni inverse
			{
				double fondoscala_minimo=0.2;
				PulisciSfondo();
				if(Solutore.IndAgen<=0)
				{
					vScrollBar1.Visible=false;
					return;
				}
				double fondoscala = 0;
				double fondoscala2=0.2;
				int Index;
				// Entries whose ScartoP or ScartoQ starts with "--" are left out of the scale. An
				// empty residual counts as 0.
				for(int i = 0;i<Solutore.IndAgen;i++)
				{
					if(Solutore.Agen[i].ScartoP.StartsWith("--") | Solutore.Agen[i].ScartoQ.StartsWith("--")) continue;
					if(fondoscala < (Solutore.Agen[i].ScartoP == "" ?0:Convert.ToDouble(Solutore.Agen[i].ScartoP)) ) fondoscala = Solutore.Agen[i].ScartoP == "" ?0:Convert.ToDouble(Solutore.Agen[i].ScartoP); 
					if(fondoscala < (Solutore.Agen[i].ScartoQ == "" ?0:Convert.ToDouble(Solutore.Agen[i].ScartoQ)) ) fondoscala = Solutore.Agen[i].ScartoQ == "" ?0:Convert.ToDouble(Solutore.Agen[i].ScartoQ);
				}
				if(Solutore.IndAgen<=0)
				{
					vScrollBar1.Visible=false;
					return;
				}
				if(fondoscala>fondoscala_minimo)
				{
					fondoscala++;
					fondoscala2=Math.Floor(Math.Floor(fondoscala)*1.3);
				}
				//Decide la barra di scorrimento verticale
				if(Solutore.IndAgen>NumMaxBarre)
				{
					vScrollBar1.Maximum=(Solutore.IndAgen-NumMaxBarre);
					vScrollBar1.Visible=true;
				}
				//Disegna la scala
				DisegnaScala(fondoscala2);
				Index=0;
				for(int i = 0;i<=vScrollBar1.Maximum;i++)
				{
					if (i>=Solutore.IndAgen)return;
					if (i==indTP5) {Index=i;break;}
				}//Scorre la lettura
				while(Index<Solutore.IndAgen && Solutore.Agen[Index].Punti.StartsWith("--")) Index++;
				if(Index<Solutore.IndAgen)
				{
					// ScartoQ is drawn as the elevation bar and ScartoP as the planimetric bar.
					// The label joins Punti with both stations.
					StampaDatiGrafici(1, string.Format(Trd.Trad("{0} Stazione {1} - {2}£{0} Occupied point {1} - {2}"),
											Solutore.Agen[Index].Punti, Solutore.Agen[Index].Stazione1, Solutore.Agen[Index].Stazione2),
											true,Solutore.Agen[Index].ScartoQ == "" ?0:Convert.ToDouble(Solutore.Agen[Index].ScartoQ),Solutore.Agen[Index].ScartoP == "" ?0:Convert.ToDouble(Solutore.Agen[Index].ScartoP),fondoscala2);
					Index++;
					while(Index<Solutore.IndAgen && Solutore.Agen[Index].Punti.StartsWith("--")) Index++;
					if(Index<Solutore.IndAgen)
					{
						StampaDatiGrafici(2,
											string.Format(Trd.Trad("{0} Stazione {1} - {2}£{0} Occupied point {1} - {2}"),
												Solutore.Agen[Index].Punti, Solutore.Agen[Index].Stazione1, Solutore.Agen[Index].Stazione2),
											true,Solutore.Agen[Index].ScartoQ == "" ?0:Convert.ToDouble(Solutore.Agen[Index].ScartoQ),Solutore.Agen[Index].ScartoP == "" ?0:Convert.ToDouble(Solutore.Agen[Index].ScartoP),fondoscala2);
						Index++;
						while(Index<Solutore.IndAgen && Solutore.Agen[Index].Punti.StartsWith("--")) Index++;
						if(Index<Solutore.IndAgen)StampaDatiGrafici(3,
														string.Format(Trd.Trad("{0} Stazione {1} - {2}£{0} Occupied point {1} - {2}"),
															Solutore.Agen[Index].Punti, Solutore.Agen[Index].Stazione1, Solutore.Agen[Index].Stazione2)
														,true,Solutore.Agen[Index].ScartoQ == "" ?0:Convert.ToDouble(Solutore.Agen[Index].ScartoQ),Solutore.Agen[Index].ScartoP == "" ?0:Convert.ToDouble(Solutore.Agen[Index].ScartoP)
														,fondoscala2);
					}
				}
			}
		}

		/// <summary>
		/// Draws one chart row. Posizione 1 to 3 selects the row at y 85, 140 or 195 (55 units
		/// apart), and larger values are ignored. With VisAltim the row holds a yellow elevation
		/// bar above a red planimetric bar, each 17 units tall; otherwise it holds a single red bar
		/// 32 units tall.
		/// </summary>
		private void StampaDatiGrafici(int Posizione,string Ettichetta,bool VisAltim,double Altim,double Planim,double fondoscala)
		{
			if(Posizione>NumMaxBarre) return;
			// Rounds both values to three decimals, so labels show at most three decimals and bar
			// lengths use the same figures.
			Altim=Convert.ToDouble(string.Format("{0:F3}", Altim));Planim=Convert.ToDouble(string.Format("{0:F3}", Planim));
			int b = 8; int x=16;
			int l=0;
			int y = 0; int h = 0;
			int barra_lenght=180;//Lunggezza massima delle barre
			if(Posizione==1)y = 85;
			if(Posizione==2)y = 140;
			if(Posizione==3)y = 195;
			y=y+3;
			g.DrawString(Ettichetta,Grafica.Fnt_VerdanaSmall,Grafica.Bru_Nero,(x*DatiApplicazione.SchermoLarghezza/240)+5,y*DatiApplicazione.SchermoAltezza/320);
			y+=16;
			if(VisAltim) //Visualizza barra per altimetria
			{
				// Bar length is in 240-wide design units. A residual equal to the full scale gives
				// 180, reaching from x 16 to x 196, which is the line DisegnaScala draws as the
				// maximum. For example, 0.5 on a scale of 1 gives 90.
				l=Convert.ToInt32(Altim*barra_lenght/fondoscala); //180 lunghezza massima barra
				Rectangle rett0=new Rectangle(x*DatiApplicazione.SchermoLarghezza/240, y*DatiApplicazione.SchermoAltezza/320-1, l*DatiApplicazione.SchermoLarghezza/240, 17*DatiApplicazione.SchermoAltezza/320);
				g.FillRectangle(Grafica.Bru_Yellow,rett0);
				h = Convert.ToString(Altim).Length*b;
				if(SettaggiGlobali.GraficiEtichetta)
				{
					// On bars longer than 100 units the label is drawn inside the bar,
					// right-aligned against its end. On shorter bars it goes just past the end. h
					// estimates the text width at 8 units per character.
					if(l>100)
					{
						Rectangle rett1=new Rectangle((x+l-h)*DatiApplicazione.SchermoLarghezza/240-5, y*DatiApplicazione.SchermoAltezza/320+1, h*DatiApplicazione.SchermoLarghezza/240+1, 13*DatiApplicazione.SchermoAltezza/320);
						g.DrawString(Convert.ToString(Altim),Grafica.Fnt_Verdana,Grafica.Bru_Nero,rett1.Left+2,rett1.Top-4);
					}
					else
					{
						Rectangle rett1=new Rectangle((x+l)*DatiApplicazione.SchermoLarghezza/240+5, y*DatiApplicazione.SchermoAltezza/320+1, h*DatiApplicazione.SchermoLarghezza/240+1, 13*DatiApplicazione.SchermoAltezza/320);
						g.DrawString(Convert.ToString(Altim),Grafica.Fnt_Verdana,Grafica.Bru_Nero,rett1.Left+2,rett1.Top-4);
					}
				}
				l=Convert.ToInt32(Planim*barra_lenght/fondoscala); //(l)Lunggezza effettiva della barra
				y+=16;
				Rectangle rett2=new Rectangle(x*DatiApplicazione.SchermoLarghezza/240, y*DatiApplicazione.SchermoAltezza/320, l*DatiApplicazione.SchermoLarghezza/240, 17*DatiApplicazione.SchermoAltezza/320);
				g.FillRectangle(Grafica.Bru_Rosso,rett2);
				if(SettaggiGlobali.GraficiEtichetta)
				{
					h=Convert.ToString(Planim).Length*b;
					if(l>100)
					{
						Rectangle rett1=new Rectangle((x+l-h)*DatiApplicazione.SchermoLarghezza/240-5, y*DatiApplicazione.SchermoAltezza/320+2, h*DatiApplicazione.SchermoLarghezza/240+1, 13*DatiApplicazione.SchermoAltezza/320);
						g.DrawString(Convert.ToString(Planim),Grafica.Fnt_Verdana,Grafica.Bru_Nero,rett1.Left+2,rett1.Top-4);
					}
					else
					{
						Rectangle rett1=new Rectangle((x+l)*DatiApplicazione.SchermoLarghezza/240+5, y*DatiApplicazione.SchermoAltezza/320+2, h*DatiApplicazione.SchermoLarghezza/240+1, 13*DatiApplicazione.SchermoAltezza/320);
						g.DrawString(Convert.ToString(Planim),Grafica.Fnt_Verdana,Grafica.Bru_Nero,rett1.Left+2,rett1.Top-4);
					}
				}
			}
			else //Visualizza barra per la planimetria
			{
				l=Convert.ToInt32(Planim*barra_lenght/fondoscala); //(l)Lunggezza effettiva della barra
				Rectangle rett2=new Rectangle(x*DatiApplicazione.SchermoLarghezza/240, y*DatiApplicazione.SchermoAltezza/320, l*DatiApplicazione.SchermoLarghezza/240, 32*DatiApplicazione.SchermoAltezza/320);
				g.FillRectangle(Grafica.Bru_Rosso,rett2);
				h = Convert.ToString(Planim).Length*b;
				y+=8;
				if(SettaggiGlobali.GraficiEtichetta)
				{
					h=Convert.ToString(Planim).Length*b;
					if(l>100)
					{
						Rectangle rett1=new Rectangle((x+l-h)*DatiApplicazione.SchermoLarghezza/240-5, y*DatiApplicazione.SchermoAltezza/320+2, h*DatiApplicazione.SchermoLarghezza/240+1, 13*DatiApplicazione.SchermoAltezza/320);
						g.DrawString(Convert.ToString(Planim),Grafica.Fnt_VerdanaSmall,Grafica.Bru_Nero,rett1.Left+2,rett1.Top-4);
					}
					else
					{
						Rectangle rett1=new Rectangle((x+l)*DatiApplicazione.SchermoLarghezza/240+5, y*DatiApplicazione.SchermoAltezza/320+2, h*DatiApplicazione.SchermoLarghezza/240+1, 13*DatiApplicazione.SchermoAltezza/320);
						g.DrawString(Convert.ToString(Planim),Grafica.Fnt_VerdanaSmall,Grafica.Bru_Nero,rett1.Left+2,rett1.Top-4);
					}
				}
			}
		}

		/// <summary>
		/// Draws the scale for the bar area: vertical lines at x 16, 76, 136 and 196, from y 85 to
		/// y 250. These mark 0, 1/3, 2/3 and the full scale of the 180-unit bar length. The values
		/// are printed below at y 253.
		/// </summary>
		private void DisegnaScala(double fondoscala)
		{
			int b = 7;
			int h = 253;
			//Zero
			g.DrawLine(Grafica.Pen_Nero,16*DatiApplicazione.SchermoLarghezza/240-1, 85 * DatiApplicazione.SchermoAltezza/320, 
				16*DatiApplicazione.SchermoLarghezza/240-1, 250 * DatiApplicazione.SchermoAltezza/320);
			g.DrawLine(Grafica.Pen_Nero,16*DatiApplicazione.SchermoLarghezza/240, 85 * DatiApplicazione.SchermoAltezza/320, 
				16*DatiApplicazione.SchermoLarghezza/240, 250 * DatiApplicazione.SchermoAltezza/320);

			//Max
			g.DrawLine(Grafica.Pen_Nero,196*DatiApplicazione.SchermoLarghezza/240, 85 * DatiApplicazione.SchermoAltezza/320, 
				196*DatiApplicazione.SchermoLarghezza/240, 250 * DatiApplicazione.SchermoAltezza/320);
			//1/3 fs
			g.DrawLine(Grafica.Pen_Nero,76*DatiApplicazione.SchermoLarghezza/240, 85 * DatiApplicazione.SchermoAltezza/320, 
				76*DatiApplicazione.SchermoLarghezza/240, 250 * DatiApplicazione.SchermoAltezza/320);
			//2/3 fs
			g.DrawLine(Grafica.Pen_Nero,136*DatiApplicazione.SchermoLarghezza/240, 85 * DatiApplicazione.SchermoAltezza/320, 
				136*DatiApplicazione.SchermoLarghezza/240, 250 * DatiApplicazione.SchermoAltezza/320);

			// Each value is centred on its line by shifting left by half its character count times
			// 7 pixels. "3.000" has 5 characters, so it moves 5/2*7 = 14 pixels.
			g.DrawString(string.Format("{0:F3}", fondoscala),Grafica.Fnt_Verdana,Grafica.Bru_Nero, (196*DatiApplicazione.SchermoLarghezza/240)-((string.Format("{0:F3}", fondoscala).Length/2)*b), h * DatiApplicazione.SchermoAltezza/320);
			g.DrawString(string.Format("{0:F3}", fondoscala/3 ),Grafica.Fnt_Verdana,Grafica.Bru_Nero, (76*DatiApplicazione.SchermoLarghezza/240)- ((string.Format("{0:F3}", fondoscala/3 ).Length/2)*b), h * DatiApplicazione.SchermoAltezza/320);
			g.DrawString(string.Format("{0:F3}", fondoscala/3*2 ),Grafica.Fnt_Verdana,Grafica.Bru_Nero, (136*DatiApplicazione.SchermoLarghezza/240)- ((string.Format("{0:F3}", fondoscala/3*2 ).Length/2)*b), h * DatiApplicazione.SchermoAltezza/320);
			g.DrawString("0",Grafica.Fnt_Verdana,Grafica.Bru_Nero, (14*DatiApplicazione.SchermoLarghezza/240), h * DatiApplicazione.SchermoAltezza/320);
		}
		#endregion

		/// <summary>
		/// Stores the scroll position as the index of the topmost visible row of the current chart,
		/// then redraws. LargeChange is 1, so the value runs from 0 to Maximum. With 7 rows
		/// (Maximum 4) the window moves from rows 0-2 to rows 4-6.
		/// </summary>
		private void vScrollBar1_ValueChanged(object sender, EventArgs e)
		{
			if (PaginaAtt ==1) indTP1=vScrollBar1.Value;
			if (PaginaAtt ==2) indTP2=vScrollBar1.Value;
			if (PaginaAtt ==3) indTP3=vScrollBar1.Value;
			if (PaginaAtt ==4) indTP4=vScrollBar1.Value;
			if (PaginaAtt ==5) indTP5=vScrollBar1.Value;
			GestisciGrafico();
		}
	}
}
