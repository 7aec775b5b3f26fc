/*
 * Windows Forms screen that locates an eccentric station from a known center (North, East), a
 * direction to the center, an eccentricity and a table of far known points with their measured
 * angles. The constructor rescales the designer layout to the screen. Load fills the center fields
 * and a three-column table from the block of staz_fuoricen.tmp named by NomeProblema, then binds
 * the table to the grid. Grid cells are edited through the hidden Cella box, and a 500 ms timer
 * commits its text when the cell moves. Calculate turns every row into an LPunti entry, averages
 * the per-point azimuths into the station position with mean-square errors, writes the report and
 * rewrites this problem's block in the file.
 */
using System;
using System.Windows.Forms;

namespace welveVan.Utility
{
	/// <summary>
	/// Borderless form with no control box; the close button is drawn by hand on g and detected
	/// through the form's mouse handlers instead of being a real control.
	/// </summary>
	public class StazioeFuoricentro : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label LB_NomeProblema;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label21;
		/// <summary>
		/// Created in Load with three Double columns (North, East, Angle); the grid shows it
		/// through a DataView, so removing rows here also updates the grid.
		/// </summary>
		private System.Data.DataTable dt;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.TextBox TB_CentroEst;
		private System.Windows.Forms.TextBox TB_CentroNord;
		private System.Windows.Forms.TextBox TB_Eccentr;
		private System.Windows.Forms.TextBox TB_DirCentro;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.DataGrid DG_PuntiLontani;
		/// <summary>
		/// Kept from CreateGraphics in the constructor and used for all custom drawing, including
		/// outside Paint; it is released in Dispose.
		/// </summary>
		private System.Drawing.Graphics g;
		private System.Windows.Forms.TextBox TB_Risultati;
		/// <summary>
		/// Working record for one far point during a calculation; angles are held in radians and
		/// lengths in the same units as the coordinates.
		/// </summary>
		private struct LPuntiStruct
		{
			public double Nord;
			public double Est;
			/// <summary>
			/// Measured angle converted from gon to radians, with one full turn removed when it
			/// reaches 2π.
			/// </summary>
			public double Angolo;
			public double Dir;
			public double AngRid;
			public double Anomalie;
			public double Scarto;
			public double x;
			public double y;
			public double Lung;
			public double DirCS;
			/// <summary>
			/// True when the table angle was above 400 gon; the second reduced angle is then used
			/// for this point.
			/// </summary>
			public bool Soluzione2;
		}
		/// <summary>
		/// Store for the points of one calculation. It is indexed by ContatoreLPunti, which
		/// is reset before every run, and is enlarged when the table has more rows.
		/// </summary>
		LPuntiStruct[] LPunti = new LPuntiStruct[20];
		int ContatoreLPunti = 0;

		/// <summary>
		/// These rectangles are computed at field initialisation, before the constructor body, so
		/// DatiApplicazione's screen size must already be set; a 240x320 base is scaled by integer
		/// math, e.g. width 112*480/240 = 224 on a 480-wide screen.
		/// </summary>
		System.Drawing.Rectangle Testata = new System.Drawing.Rectangle(0,0,240*DatiApplicazione.SchermoLarghezza/240,22*DatiApplicazione.SchermoAltezza/320);
		System.Drawing.Rectangle BT_Chiudi = new System.Drawing.Rectangle(122*DatiApplicazione.SchermoLarghezza/240,271*DatiApplicazione.SchermoAltezza/320,112*DatiApplicazione.SchermoLarghezza/240,48*DatiApplicazione.SchermoAltezza/320);
		System.Drawing.Rectangle BT_Calcola = new System.Drawing.Rectangle(6*DatiApplicazione.SchermoLarghezza/240,271*DatiApplicazione.SchermoAltezza/320,112*DatiApplicazione.SchermoLarghezza/240,48*DatiApplicazione.SchermoAltezza/320);
		/// <summary>
		/// Selects the [P:name] block in the temp file and fills the label in Load, so it must be
		/// assigned before the form is shown.
		/// </summary>
		public string NomeProblema = "";
		/// <summary>
		/// Hover state of the close button: 1 while the pointer is inside it, -1 otherwise, so it
		/// is redrawn only on a change.
		/// </summary>
		int Selezionato = -1;
		/// <summary>
		/// Overlay editor for the grid: placed over the current cell and written back into the grid
		/// as the user types.
		/// </summary>
		TextBox Cella;
		private System.Windows.Forms.Timer timer1;
		/// <summary>
		/// Both start as new controls that are not on the form, so they are never null before a
		/// focus event replaces them.
		/// </summary>
		TextBox TextBoxDaModificare = new TextBox();
		ComboBox ComboBoxDaModificare = new ComboBox();
		private System.ComponentModel.IContainer components;

		public StazioeFuoricentro()
		{
			InitializeComponent();
			// Every position and size is rescaled from the 240x320 design, multiplying before
			// dividing so integer division loses less; e.g. 224*480/240 = 448 on a 480-wide
			// screen.
			panel1.Location = new System.Drawing.Point(DatiApplicazione.SchermoLarghezza/240,DatiApplicazione.SchermoAltezza/320);
			panel1.Size = new System.Drawing.Size(224*DatiApplicazione.SchermoLarghezza/240,252*DatiApplicazione.SchermoAltezza/320);

			tabControl1.Size = new System.Drawing.Size(224*DatiApplicazione.SchermoLarghezza/240,245*DatiApplicazione.SchermoAltezza/320);

			tabPage1.Location = new System.Drawing.Point(4*DatiApplicazione.SchermoLarghezza/240,22*DatiApplicazione.SchermoAltezza/320);
			tabPage1.Size = new System.Drawing.Size(216*DatiApplicazione.SchermoLarghezza/240,226*DatiApplicazione.SchermoAltezza/320);

			panel3.Location = new System.Drawing.Point(3*DatiApplicazione.SchermoLarghezza/240,2*DatiApplicazione.SchermoAltezza/320);
			panel3.Size = new System.Drawing.Size(216*DatiApplicazione.SchermoLarghezza/240,87*DatiApplicazione.SchermoAltezza/320);

			TB_CentroEst.Location = new System.Drawing.Point(110*DatiApplicazione.SchermoLarghezza/240,22*DatiApplicazione.SchermoAltezza/320);
			TB_CentroEst.Size = new System.Drawing.Size(104*DatiApplicazione.SchermoLarghezza/240,21*DatiApplicazione.SchermoAltezza/320);

			TB_CentroNord.Location = new System.Drawing.Point(110*DatiApplicazione.SchermoLarghezza/240,2*DatiApplicazione.SchermoAltezza/320);
			TB_CentroNord.Size = new System.Drawing.Size(104*DatiApplicazione.SchermoLarghezza/240,21*DatiApplicazione.SchermoAltezza/320);
			label10.Location = new System.Drawing.Point(2*DatiApplicazione.SchermoLarghezza/240,12*DatiApplicazione.SchermoAltezza/320);
			label10.Size = new System.Drawing.Size(69*DatiApplicazione.SchermoLarghezza/240,20*DatiApplicazione.SchermoAltezza/320);
			label21.Location = new System.Drawing.Point(74*DatiApplicazione.SchermoLarghezza/240,24*DatiApplicazione.SchermoAltezza/320);
			label21.Size = new System.Drawing.Size(33*DatiApplicazione.SchermoLarghezza/240,18*DatiApplicazione.SchermoAltezza/320);
			label18.Location = new System.Drawing.Point(74*DatiApplicazione.SchermoLarghezza/240,4*DatiApplicazione.SchermoAltezza/320);
			label18.Size = new System.Drawing.Size(34*DatiApplicazione.SchermoLarghezza/240,18*DatiApplicazione.SchermoAltezza/320);
			label23.Location = new System.Drawing.Point(4*DatiApplicazione.SchermoLarghezza/240,64*DatiApplicazione.SchermoAltezza/320);
			label23.Size = new System.Drawing.Size(100*DatiApplicazione.SchermoLarghezza/240,18*DatiApplicazione.SchermoAltezza/320);

			TB_Eccentr.Location = new System.Drawing.Point(110*DatiApplicazione.SchermoLarghezza/240,62*DatiApplicazione.SchermoAltezza/320);
			TB_Eccentr.Size = new System.Drawing.Size(104*DatiApplicazione.SchermoLarghezza/240,21*DatiApplicazione.SchermoAltezza/320);

			TB_DirCentro.Location = new System.Drawing.Point(110*DatiApplicazione.SchermoLarghezza/240,42*DatiApplicazione.SchermoAltezza/320);
			TB_DirCentro.Size = new System.Drawing.Size(104*DatiApplicazione.SchermoLarghezza/240,21*DatiApplicazione.SchermoAltezza/320);
			label24.Location = new System.Drawing.Point(4*DatiApplicazione.SchermoLarghezza/240,44*DatiApplicazione.SchermoAltezza/320);
			label24.Size = new System.Drawing.Size(104*DatiApplicazione.SchermoLarghezza/240,18*DatiApplicazione.SchermoAltezza/320);

			panel4.Location = new System.Drawing.Point(3*DatiApplicazione.SchermoLarghezza/240,91*DatiApplicazione.SchermoAltezza/320);
			panel4.Size = new System.Drawing.Size(216*DatiApplicazione.SchermoLarghezza/240,132*DatiApplicazione.SchermoAltezza/320);
			Cella.Location = new System.Drawing.Point(24*DatiApplicazione.SchermoLarghezza/240,58*DatiApplicazione.SchermoAltezza/320);
			button3.Location = new System.Drawing.Point(86*DatiApplicazione.SchermoLarghezza/240,110*DatiApplicazione.SchermoAltezza/320);
			button3.Size = new System.Drawing.Size(84*DatiApplicazione.SchermoLarghezza/240,20*DatiApplicazione.SchermoAltezza/320);

			button2.Location = new System.Drawing.Point(2*DatiApplicazione.SchermoLarghezza/240,110*DatiApplicazione.SchermoAltezza/320);
			button2.Size = new System.Drawing.Size(84*DatiApplicazione.SchermoLarghezza/240,20*DatiApplicazione.SchermoAltezza/320);
			DG_PuntiLontani.Location = new System.Drawing.Point(2*DatiApplicazione.SchermoLarghezza/240,18*DatiApplicazione.SchermoAltezza/320);
			DG_PuntiLontani.Size = new System.Drawing.Size(208*DatiApplicazione.SchermoLarghezza/240,92*DatiApplicazione.SchermoAltezza/320);
			label11.Location = new System.Drawing.Point(2*DatiApplicazione.SchermoLarghezza/240,0*DatiApplicazione.SchermoAltezza/320);
			label11.Size = new System.Drawing.Size(208*DatiApplicazione.SchermoLarghezza/240,18*DatiApplicazione.SchermoAltezza/320);

			tabPage2.Location = new System.Drawing.Point(4*DatiApplicazione.SchermoLarghezza/240,22*DatiApplicazione.SchermoAltezza/320);
			tabPage2.Size = new System.Drawing.Size(216*DatiApplicazione.SchermoLarghezza/240,226*DatiApplicazione.SchermoAltezza/320);
			TB_Risultati.Location = new System.Drawing.Point(4*DatiApplicazione.SchermoLarghezza/240,8*DatiApplicazione.SchermoAltezza/320);
			TB_Risultati.Size = new System.Drawing.Size(208*DatiApplicazione.SchermoLarghezza/240,172*DatiApplicazione.SchermoAltezza/320);
			button1.Location = new System.Drawing.Point(4*DatiApplicazione.SchermoLarghezza/240,184*DatiApplicazione.SchermoAltezza/320);
			button1.Size = new System.Drawing.Size(208*DatiApplicazione.SchermoLarghezza/240,36*DatiApplicazione.SchermoAltezza/320);

			tabPage3.Location = new System.Drawing.Point(4*DatiApplicazione.SchermoLarghezza/240,22*DatiApplicazione.SchermoAltezza/320);
			tabPage3.Size = new System.Drawing.Size(216*DatiApplicazione.SchermoLarghezza/240,226*DatiApplicazione.SchermoAltezza/320);
			pictureBox1.Location = new System.Drawing.Point(12*DatiApplicazione.SchermoLarghezza/240,8*DatiApplicazione.SchermoAltezza/320);
			pictureBox1.Size = new System.Drawing.Size(200*DatiApplicazione.SchermoLarghezza/240,208*DatiApplicazione.SchermoAltezza/320);

			panel2.Location = new System.Drawing.Point(7*DatiApplicazione.SchermoLarghezza/240,24*DatiApplicazione.SchermoAltezza/320);
			panel2.Size = new System.Drawing.Size(226*DatiApplicazione.SchermoLarghezza/240,246*DatiApplicazione.SchermoAltezza/320);
			label17.Location = new System.Drawing.Point(8*DatiApplicazione.SchermoLarghezza/240,280*DatiApplicazione.SchermoAltezza/320);
			label17.Size = new System.Drawing.Size(108*DatiApplicazione.SchermoLarghezza/240,18*DatiApplicazione.SchermoAltezza/320);
			LB_NomeProblema.Location = new System.Drawing.Point(8*DatiApplicazione.SchermoLarghezza/240,296*DatiApplicazione.SchermoAltezza/320);
			LB_NomeProblema.Size = new System.Drawing.Size(108*DatiApplicazione.SchermoLarghezza/240,18*DatiApplicazione.SchermoAltezza/320);

			this.ClientSize = new System.Drawing.Size(240*DatiApplicazione.SchermoLarghezza/240,320*DatiApplicazione.SchermoAltezza/320);

			// Fonts scale by screen height only, so on a 640-high screen 8.25 becomes 16.5.
			TB_CentroEst.Font = new System.Drawing.Font("Verdana",8.25f*DatiApplicazione.SchermoAltezza/320,System.Drawing.FontStyle.Regular);
			TB_CentroNord.Font = new System.Drawing.Font("Verdana",8.25f*DatiApplicazione.SchermoAltezza/320,System.Drawing.FontStyle.Regular);
			label10.Font = new System.Drawing.Font("Verdana",11.25f*DatiApplicazione.SchermoAltezza/320,System.Drawing.FontStyle.Bold);
			label21.Font = new System.Drawing.Font("Verdana",9f*DatiApplicazione.SchermoAltezza/320,System.Drawing.FontStyle.Regular);
			label18.Font = new System.Drawing.Font("Verdana",9f*DatiApplicazione.SchermoAltezza/320,System.Drawing.FontStyle.Regular);
			label23.Font = new System.Drawing.Font("Verdana",9f*DatiApplicazione.SchermoAltezza/320,System.Drawing.FontStyle.Regular);
			TB_Eccentr.Font = new System.Drawing.Font("Verdana",8.25f*DatiApplicazione.SchermoAltezza/320,System.Drawing.FontStyle.Regular);
			TB_DirCentro.Font = new System.Drawing.Font("Verdana",8.25f*DatiApplicazione.SchermoAltezza/320,System.Drawing.FontStyle.Regular);
			label24.Font = new System.Drawing.Font("Verdana",9f*DatiApplicazione.SchermoAltezza/320,System.Drawing.FontStyle.Regular);

			button3.Font = new System.Drawing.Font("Verdana",8.25f*DatiApplicazione.SchermoAltezza/320,System.Drawing.FontStyle.Regular);
			button2.Font = new System.Drawing.Font("Verdana",8.25f*DatiApplicazione.SchermoAltezza/320,System.Drawing.FontStyle.Regular);
			label11.Font = new System.Drawing.Font("Verdana",9.75f*DatiApplicazione.SchermoAltezza/320,System.Drawing.FontStyle.Regular);
			TB_Risultati.Font = new System.Drawing.Font("Verdana",9.0f*DatiApplicazione.SchermoAltezza/320,System.Drawing.FontStyle.Regular);
			button1.Font = new System.Drawing.Font("Verdana",9.75f*DatiApplicazione.SchermoAltezza/320,System.Drawing.FontStyle.Regular);
			label17.Font = new System.Drawing.Font("Verdana",9.75f*DatiApplicazione.SchermoAltezza/320,System.Drawing.FontStyle.Regular);
			LB_NomeProblema.Font = new System.Drawing.Font("Verdana",9.75f*DatiApplicazione.SchermoAltezza/320,System.Drawing.FontStyle.Bold);
			Cella.Font = new System.Drawing.Font(Cella.Font.Name,Cella.Font.Size*DatiApplicazione.SchermoAltezza/320,Cella.Font.Style);
			tabControl1.Font = new System.Drawing.Font(tabControl1.Font.Name,tabControl1.Font.Size*DatiApplicazione.SchermoAltezza/320,tabControl1.Font.Style);
			// Created last, after the layout is final; the paint and mouse handlers rely on it.
			g = this.CreateGraphics();
		}

		protected override void Dispose(bool disposing)
		{
			// g is released before the base form is disposed.
			g.Dispose();
			base.Dispose(disposing);
		}

		#region Codice generato da Progettazione Windows Form
		/// <summary>
		/// Metodo richiesto per il supporto della finestra di progettazione. 
		/// Non modificare il contenuto del metodo con l'editor di codice.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.panel3 = new System.Windows.Forms.Panel();
			this.TB_CentroEst = new System.Windows.Forms.TextBox();
			this.TB_CentroNord = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.TB_Eccentr = new System.Windows.Forms.TextBox();
			this.TB_DirCentro = new System.Windows.Forms.TextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.Cella = new System.Windows.Forms.TextBox();
			this.button3 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.DG_PuntiLontani = new System.Windows.Forms.DataGrid();
			this.label11 = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.TB_Risultati = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label17 = new System.Windows.Forms.Label();
			this.LB_NomeProblema = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.panel1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DG_PuntiLontani)).BeginInit();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.tabControl1);
			this.panel1.Location = new System.Drawing.Point(1, 1);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(224, 252);
			this.panel1.TabIndex = 0;
			this.panel1.GotFocus += new System.EventHandler(this.panel1_GotFocus);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(224, 252);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.panel3);
			this.tabPage1.Controls.Add(this.panel4);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(216, 226);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Input Data";
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.panel3.Controls.Add(this.TB_CentroEst);
			this.panel3.Controls.Add(this.TB_CentroNord);
			this.panel3.Controls.Add(this.label10);
			this.panel3.Controls.Add(this.label21);
			this.panel3.Controls.Add(this.label18);
			this.panel3.Controls.Add(this.label23);
			this.panel3.Controls.Add(this.TB_Eccentr);
			this.panel3.Controls.Add(this.TB_DirCentro);
			this.panel3.Controls.Add(this.label24);
			this.panel3.Location = new System.Drawing.Point(3, 3);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(216, 87);
			this.panel3.TabIndex = 0;
			// 
			// TB_CentroEst
			// 
			this.TB_CentroEst.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.TB_CentroEst.Location = new System.Drawing.Point(110, 22);
			this.TB_CentroEst.Name = "TB_CentroEst";
			this.TB_CentroEst.Size = new System.Drawing.Size(104, 21);
			this.TB_CentroEst.TabIndex = 0;
			this.TB_CentroEst.Text = "0";
			this.TB_CentroEst.GotFocus += new System.EventHandler(this.TextBoxHaveFocus);
			this.TB_CentroEst.LostFocus += new System.EventHandler(this.TB_AEst_LostFocus);
			// 
			// TB_CentroNord
			// 
			this.TB_CentroNord.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.TB_CentroNord.Location = new System.Drawing.Point(110, 2);
			this.TB_CentroNord.Name = "TB_CentroNord";
			this.TB_CentroNord.Size = new System.Drawing.Size(104, 21);
			this.TB_CentroNord.TabIndex = 1;
			this.TB_CentroNord.Text = "0";
			this.TB_CentroNord.GotFocus += new System.EventHandler(this.TextBoxHaveFocus);
			this.TB_CentroNord.LostFocus += new System.EventHandler(this.TB_ANord_LostFocus);
			// 
			// label10
			// 
			this.label10.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold);
			this.label10.Location = new System.Drawing.Point(2, 12);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(69, 20);
			this.label10.TabIndex = 2;
			this.label10.Text = "Center";
			// 
			// label21
			// 
			this.label21.Font = new System.Drawing.Font("Verdana", 9F);
			this.label21.Location = new System.Drawing.Point(74, 24);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(33, 14);
			this.label21.TabIndex = 3;
			this.label21.Text = "East";
			this.label21.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label18
			// 
			this.label18.Font = new System.Drawing.Font("Verdana", 9F);
			this.label18.Location = new System.Drawing.Point(74, 4);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(34, 14);
			this.label18.TabIndex = 4;
			this.label18.Text = "North";
			this.label18.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label23
			// 
			this.label23.Font = new System.Drawing.Font("Verdana", 9F);
			this.label23.Location = new System.Drawing.Point(4, 64);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(100, 14);
			this.label23.TabIndex = 5;
			this.label23.Text = "Eccentricity";
			this.label23.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// TB_Eccentr
			// 
			this.TB_Eccentr.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.TB_Eccentr.Location = new System.Drawing.Point(110, 62);
			this.TB_Eccentr.Name = "TB_Eccentr";
			this.TB_Eccentr.Size = new System.Drawing.Size(104, 21);
			this.TB_Eccentr.TabIndex = 6;
			this.TB_Eccentr.Text = "0";
			this.TB_Eccentr.GotFocus += new System.EventHandler(this.TextBoxHaveFocus);
			this.TB_Eccentr.LostFocus += new System.EventHandler(this.TB_BEst_LostFocus);
			// 
			// TB_DirCentro
			// 
			this.TB_DirCentro.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.TB_DirCentro.Location = new System.Drawing.Point(110, 42);
			this.TB_DirCentro.Name = "TB_DirCentro";
			this.TB_DirCentro.Size = new System.Drawing.Size(104, 21);
			this.TB_DirCentro.TabIndex = 7;
			this.TB_DirCentro.Text = "0";
			this.TB_DirCentro.GotFocus += new System.EventHandler(this.TextBoxHaveFocus);
			this.TB_DirCentro.LostFocus += new System.EventHandler(this.TB_BNord_LostFocus);
			// 
			// label24
			// 
			this.label24.Font = new System.Drawing.Font("Verdana", 9F);
			this.label24.Location = new System.Drawing.Point(4, 44);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(104, 14);
			this.label24.TabIndex = 8;
			this.label24.Text = "Dir. to center";
			this.label24.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.panel4.Controls.Add(this.Cella);
			this.panel4.Controls.Add(this.button3);
			this.panel4.Controls.Add(this.button2);
			this.panel4.Controls.Add(this.DG_PuntiLontani);
			this.panel4.Controls.Add(this.label11);
			this.panel4.Location = new System.Drawing.Point(3, 93);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(216, 132);
			this.panel4.TabIndex = 1;
			// 
			// Cella
			// 
			this.Cella.Location = new System.Drawing.Point(24, 58);
			this.Cella.Name = "Cella";
			this.Cella.Size = new System.Drawing.Size(100, 20);
			this.Cella.TabIndex = 0;
			this.Cella.Text = "textBox1";
			this.Cella.Visible = false;
			this.Cella.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			this.Cella.GotFocus += new System.EventHandler(this.TextBoxHaveFocus);
			// 
			// button3
			// 
			this.button3.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.button3.Location = new System.Drawing.Point(106, 110);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(104, 20);
			this.button3.TabIndex = 1;
			this.button3.Text = "Delete line";
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// button2
			// 
			this.button2.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.button2.Location = new System.Drawing.Point(2, 110);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(104, 20);
			this.button2.TabIndex = 2;
			this.button2.Text = "Append line";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// DG_PuntiLontani
			// 
			this.DG_PuntiLontani.DataMember = "";
			this.DG_PuntiLontani.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.DG_PuntiLontani.Location = new System.Drawing.Point(2, 18);
			this.DG_PuntiLontani.Name = "DG_PuntiLontani";
			this.DG_PuntiLontani.Size = new System.Drawing.Size(208, 92);
			this.DG_PuntiLontani.TabIndex = 3;
			this.DG_PuntiLontani.CurrentCellChanged += new System.EventHandler(this.DG_PuntiLontani_CurrentCellChanged);
			// 
			// label11
			// 
			this.label11.Font = new System.Drawing.Font("Verdana", 9.75F);
			this.label11.Location = new System.Drawing.Point(2, 2);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(208, 18);
			this.label11.TabIndex = 4;
			this.label11.Text = "Far know points";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.TB_Risultati);
			this.tabPage2.Controls.Add(this.button1);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(216, 226);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Results";
			// 
			// TB_Risultati
			// 
			this.TB_Risultati.AcceptsReturn = true;
			this.TB_Risultati.Font = new System.Drawing.Font("Verdana", 9F);
			this.TB_Risultati.Location = new System.Drawing.Point(4, 8);
			this.TB_Risultati.Multiline = true;
			this.TB_Risultati.Name = "TB_Risultati";
			this.TB_Risultati.ReadOnly = true;
			this.TB_Risultati.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.TB_Risultati.Size = new System.Drawing.Size(208, 184);
			this.TB_Risultati.TabIndex = 0;
			this.TB_Risultati.WordWrap = false;
			// 
			// button1
			// 
			this.button1.Font = new System.Drawing.Font("Verdana", 9.75F);
			this.button1.Location = new System.Drawing.Point(4, 196);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(208, 24);
			this.button1.TabIndex = 1;
			this.button1.Text = "Calculate";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.pictureBox1);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(216, 226);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "Example Graphic";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(12, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(200, 208);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.Black;
			this.panel2.Controls.Add(this.panel1);
			this.panel2.Location = new System.Drawing.Point(7, 24);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(226, 253);
			this.panel2.TabIndex = 1;
			// 
			// label17
			// 
			this.label17.Font = new System.Drawing.Font("Verdana", 9.75F);
			this.label17.Location = new System.Drawing.Point(8, 280);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(108, 18);
			this.label17.TabIndex = 2;
			this.label17.Text = "Problem:";
			// 
			// LB_NomeProblema
			// 
			this.LB_NomeProblema.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
			this.LB_NomeProblema.Location = new System.Drawing.Point(8, 296);
			this.LB_NomeProblema.Name = "LB_NomeProblema";
			this.LB_NomeProblema.Size = new System.Drawing.Size(108, 18);
			this.LB_NomeProblema.TabIndex = 3;
			// 
			// timer1
			// 
			this.timer1.Interval = 500;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// StazioeFuoricentro
			// 
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.ControlBox = false;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.label17);
			this.Controls.Add(this.LB_NomeProblema);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "StazioeFuoricentro";
			this.Load += new System.EventHandler(this.IntInversaSmelliusPothenot_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.IntInversaSmelliusPothenot_Paint);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IntInversaSmelliusPothenot_MouseMove);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.IntInversaSmelliusPothenot_MouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.IntInversaSmelliusPothenot_MouseUp);
			this.panel1.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.DG_PuntiLontani)).EndInit();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Draws a three-pixel bevel down the right side, along the bottom and down the left side,
		/// starting below the scaled 22-pixel header.
		/// </summary>
		private void DisegnaContorno()
		{
			g.DrawLine(welveVan.Grafica.Pen_Grigio1Cont,DatiApplicazione.SchermoLarghezza-3,22*DatiApplicazione.SchermoAltezza/320,DatiApplicazione.SchermoLarghezza-3,DatiApplicazione.SchermoAltezza-3);
			g.DrawLine(welveVan.Grafica.Pen_Grigio3Cont,DatiApplicazione.SchermoLarghezza-2,22*DatiApplicazione.SchermoAltezza/320,DatiApplicazione.SchermoLarghezza-2,DatiApplicazione.SchermoAltezza-2);
			g.DrawLine(welveVan.Grafica.Pen_Grigio2Cont,DatiApplicazione.SchermoLarghezza-1,22*DatiApplicazione.SchermoAltezza/320,DatiApplicazione.SchermoLarghezza-1,DatiApplicazione.SchermoAltezza-1);
			g.DrawLine(welveVan.Grafica.Pen_Grigio1Cont,2,DatiApplicazione.SchermoAltezza-3,DatiApplicazione.SchermoLarghezza-3,DatiApplicazione.SchermoAltezza-3);
			g.DrawLine(welveVan.Grafica.Pen_Grigio3Cont,1,DatiApplicazione.SchermoAltezza-2,DatiApplicazione.SchermoLarghezza-2,DatiApplicazione.SchermoAltezza-2);
			g.DrawLine(welveVan.Grafica.Pen_Grigio2Cont,0,DatiApplicazione.SchermoAltezza-1,DatiApplicazione.SchermoLarghezza-1,DatiApplicazione.SchermoAltezza-1);
			g.DrawLine(welveVan.Grafica.Pen_Grigio1Cont,0,22*DatiApplicazione.SchermoAltezza/320,0,DatiApplicazione.SchermoAltezza-2);
			g.DrawLine(welveVan.Grafica.Pen_Bianco,1,22*DatiApplicazione.SchermoAltezza/320,1,DatiApplicazione.SchermoAltezza-2);
			g.DrawLine(welveVan.Grafica.Pen_Grigio1Cont,2,22*DatiApplicazione.SchermoAltezza/320,2,DatiApplicazione.SchermoAltezza-3);
		}

		/// <summary>
		/// Redraws the frame and the close button on every paint through the stored g, not through
		/// e.Graphics.
		/// </summary>
		private void IntInversaSmelliusPothenot_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			DisegnaContorno();
			DisegnaPulsanti();
		}
		private void IntInversaSmelliusPothenot_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Strict comparisons, so a release exactly on the button's edge does not count as a
			// click.
			if(e.X > BT_Chiudi.Left & e.X < BT_Chiudi.Right & e.Y > BT_Chiudi.Top & e.Y < BT_Chiudi.Bottom)					//bottone 1
			{
				timer1.Enabled = false;
				// The timer is stopped first so it cannot tick on a closing form; a pressed image
				// "12" is drawn if available, otherwise a red outline, before Close.
				if(welveVan.SettaggiGlobali.CercaImmaginePulsanti("12")) g.DrawImage((System.Drawing.Image)SettaggiGlobali.ConvertiImmagine("12"),BT_Chiudi.Left,BT_Chiudi.Top);
				else g.DrawRectangle(welveVan.Grafica.Pen_Rosso, BT_Chiudi);
				Close();
			}
		}
		/// <summary>
		/// Wired to both MouseDown and MouseMove, so a press inside the button also shows it
		/// highlighted.
		/// </summary>
		private void IntInversaSmelliusPothenot_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.X > BT_Chiudi.Left & e.X < BT_Chiudi.Right & e.Y > BT_Chiudi.Top & e.Y < BT_Chiudi.Bottom)					//bottone 1
			{
				// Redraws only when entering the button (state not already 1), avoiding a repaint
				// on every move inside it.
				if(Selezionato != 1) Varie.Grafica.DisegnaPulsante(g,BT_Chiudi,true,9,FinLavoro.Comando.Chiudi.ToString());
				Selezionato = 1;
			}
			else
			{
				if(Selezionato == 1) Varie.Grafica.DisegnaPulsante(g,BT_Chiudi,false,9,FinLavoro.Comando.Chiudi.ToString());
				Selezionato = -1;
			}
		}
		/// <summary>
		/// Only the close button is drawn here.
		/// </summary>
		private void DisegnaPulsanti()
		{
			Varie.Grafica.DisegnaPulsante(g,BT_Chiudi,false,9,FinLavoro.Comando.Chiudi.ToString());
		}

		private void panel1_GotFocus(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Adds a zero row; a Pos of -1 or out of range appends, while a valid Pos shifts rows down
		/// to open a slot at Pos.
		/// </summary>
		private void AggiungiLineaEdit(int Pos)
		{
			int PosNewRow = -1;
			// PosNewRow is computed but not read afterwards.
			if(Pos >= 0 & Pos < dt.Rows.Count) PosNewRow = Pos - 1;
			else PosNewRow = dt.Rows.Count-1;

			System.Data.DataRow dataRow = dt.NewRow();
			dataRow[0] = 0;
			dataRow[1] = 0;
			dataRow[2] = 0;
			dt.Rows.Add(dataRow);

			// Uses the count after the new row was added. With 3 rows and Pos 1 the table has 4
			// rows, rows 2 and 1 are copied to 3 and 2, and row 1 still holds its old values, now
			// also in row 2.
			if(Pos >= 0 & Pos < dt.Rows.Count)
			{
				for(int i = dt.Rows.Count-2; i >= Pos ; i--)
				{
					for(int j = 0; j <= dt.Columns.Count-1; j++) DG_PuntiLontani[i+1,j] = DG_PuntiLontani[i,j];
				}
				// Column 1 of the target row becomes current, which moves the Cella editor there
				// through CurrentCellChanged.
				DG_PuntiLontani.CurrentCell = new System.Windows.Forms.DataGridCell(Pos,1);
			}
			else DG_PuntiLontani.CurrentCell = new System.Windows.Forms.DataGridCell(dt.Rows.Count-1,1);
		}

		/// <summary>
		/// Builds the table and restores the saved input for this problem before the grid is bound.
		/// </summary>
		private void IntInversaSmelliusPothenot_Load(object sender, System.EventArgs e)
		{
			// The example picture is loaded only when the bitmap exists in the support directory.
			if(System.IO.File.Exists(SettaggiGlobali.DirSupport + "CAT_FC.BMP")) pictureBox1.Image = new System.Drawing.Bitmap(SettaggiGlobali.DirSupport + "CAT_FC.BMP");
			LB_NomeProblema.Text = NomeProblema;

			#region Carico Dati
			dt = new System.Data.DataTable();
			// Column names come from Trd.Trad, and the width lookup below uses the same calls, so
			// the two must stay in step.
			dt.Columns.Add(new System.Data.DataColumn(Trd.Trad("Nord£North"),typeof(System.Double)));
			dt.Columns.Add(new System.Data.DataColumn(Trd.Trad("Est£East"),typeof(System.Double)));
			dt.Columns.Add(new System.Data.DataColumn(Trd.Trad("Angolo£Angle"),typeof(System.Double)));
			// With no temp file the table stays empty and the center boxes keep their designer
			// value "0".
			if(System.IO.File.Exists(SettaggiGlobali.DirTMP + "staz_fuoricen.tmp"))
			{
				#region Carico
				System.Data.DataRow dataRow;
				System.IO.StreamReader sr = new System.IO.StreamReader(SettaggiGlobali.DirTMP + "staz_fuoricen.tmp");
				string Linea = "";
				bool LeggiDati = false;
				// Each "[P:" header switches LeggiDati on only for the block named by
				// NomeProblema, so keys in other blocks are ignored.
				while((Linea = sr.ReadLine())!=null)
				{
					//Controllo legge delle intestazioni
					if(Linea.StartsWith("[P:"))
					{
						// The closing bracket is part of the match, so a header is matched only
						// when its name is followed directly by "]".
						if(Linea.StartsWith("[P:" + NomeProblema + "]")) LeggiDati = true;
						else LeggiDati = false;
					}
					else if(LeggiDati)
					{
					    // Each key takes the rest of the line after its prefix, unchanged, as the
					    // text of its box.
					    if(Linea.StartsWith("CN=")) TB_CentroNord.Text = Linea.Substring(3,Linea.Length-3);
						else if(Linea.StartsWith("CE=")) TB_CentroEst.Text = Linea.Substring(3,Linea.Length-3);
						else if(Linea.StartsWith("DIRC=")) TB_DirCentro.Text = Linea.Substring(5,Linea.Length-5);
						else if(Linea.StartsWith("ECC=")) TB_Eccentr.Text = Linea.Substring(4,Linea.Length-4);
						else if(Linea.StartsWith("P="))
						{
							// A "P=" line whose fields do not parse is skipped by the empty catch;
							// this also drops the bare "P=" line the save writes after each block.
							try
							{
								Linea = Linea.Substring(2,Linea.Length-2);
								dataRow = dt.NewRow();
								// Fields 1 to 3 of the "|"-separated text give North, East and
								// Angle in that order, the order the save writes them.
								dataRow[0] = Convert.ToDouble(welveVan.Stringhe.TokenF(Linea,"|",1));
								dataRow[1] = Convert.ToDouble(welveVan.Stringhe.TokenF(Linea,"|",2));
								dataRow[2] = Convert.ToDouble(welveVan.Stringhe.TokenF(Linea,"|",3));
								dt.Rows.Add(dataRow);
							}
							catch{}
						}
					}
				}
				sr.Close();
				#endregion
			}
			// Binding goes through a DataView of dt, so rows added or removed in dt appear in the
			// grid.
			DG_PuntiLontani.DataSource = new System.Data.DataView(dt);
			// One default table style is added so the columns can be given widths, scaled from 60
			// pixels at the 240 design width.
			DG_PuntiLontani.TableStyles.Add(new System.Windows.Forms.DataGridTableStyle());
			DG_PuntiLontani.TableStyles[0].GridColumnStyles[Trd.Trad("Nord£North")].Width = 60*DatiApplicazione.SchermoLarghezza/240;
			DG_PuntiLontani.TableStyles[0].GridColumnStyles[Trd.Trad("Est£East")].Width = 60*DatiApplicazione.SchermoLarghezza/240;
			DG_PuntiLontani.TableStyles[0].GridColumnStyles[Trd.Trad("Angolo£Angle")].Width = 60*DatiApplicazione.SchermoLarghezza/240;
			#endregion
		}

		/// <summary>
		/// Runs the whole calculation, fills the Results tab and then saves the input back to the
		/// temp file, even when the table is empty.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			string Temp = "";
			int i = 0;
			double Ang = 0; double Ex = 0; double Ey = 0; double Diff = 0;
			double Snord = 0; double Sest = 0; double AngSommSp = 0;
			double Sommascarti = 0; double AngStzA = 0;
			double AngStzB = 0; double ScartoStzB = 0;
			double SommaNordesatti = 0, SommaEstesatti = 0, SommadiScarti = 0, Distanza = 0, Distanzaquad = 0, SommaDistanzaquad = 0;
			double NORD = 0;double EST = 0;
			double SommaCosecantidiScartiperDistanzaquad = 0, SommaSecantidiDistanzaquad = 0;
			double AnglCorrett = 0, AngRid = 0;
			double H = 0;
			double EES = 0;double Cost = 0;

			double ErrAngQuMe = 0, ErrNordQuMe = 0, ErrEstQuMe = 0;
			double ACS = 0;
			// With no rows the results are cleared and only the save below runs.
			if(dt.Rows.Count >= 1)
			{
				// These conversions throw on text the focus checks already complained about.
				// The calculation then stops with a message.
				try
				{
					Ex = Convert.ToDouble(TB_CentroEst.Text);
					Ey = Convert.ToDouble(TB_CentroNord.Text);
					EES = Convert.ToDouble(TB_Eccentr.Text);
					ACS = Convert.ToDouble(TB_DirCentro.Text);
				}
				catch
				{
					System.Windows.Forms.MessageBox.Show(Trd.Trad("I dati del centro non sono corretti; verificarli e riprovare£The center data are wrong, verify them and try again"));
					return;
				}
				// The direction to the center is entered in gon; 400 gon make a full turn, so 100
				// gon becomes π/2.
				ACS = ACS * Math.PI/200;
				#region Informazioni sui punti lontani
				// The store grows only when too small, and the counter is reset, so entries left
				// from a larger earlier run are not read.
				ContatoreLPunti = 0;
				if(LPunti.Length < dt.Rows.Count) LPunti = new LPuntiStruct[dt.Rows.Count];
				i = 0;
				while(i < dt.Rows.Count)
				{
					// Values are read from the grid cells, so edits committed through Cella are
					// included.
					NORD = Convert.ToDouble(DG_PuntiLontani[i,0].ToString());
					EST = Convert.ToDouble(DG_PuntiLontani[i,1].ToString());
					Ang = Convert.ToDouble(DG_PuntiLontani[i,2].ToString());
					Ang = Ang * Math.PI/200;
					// A table angle above 400 gon marks the point for the second solution while
					// keeping the angle: 450 gon gives 2.25π, reduced to 0.25π (50 gon), with
					// Soluzione2 true; exactly 400 gives 0 with Soluzione2 false.
					if(Ang >= 2 * Math.PI) Ang = Ang - 2 * Math.PI;
					//Uso la soluzione2 come memoria di dove il punto lontano viene aiutato
					LPunti[ContatoreLPunti].Soluzione2 = Convert.ToDouble(DG_PuntiLontani[i,2].ToString()) > 400;
					LPunti[ContatoreLPunti].Nord = NORD;
					LPunti[ContatoreLPunti].Est = EST;
					LPunti[ContatoreLPunti].Angolo = Ang;
					ContatoreLPunti++;
					i++;
				}
				#endregion
				i = 0;
				while(i < ContatoreLPunti)				//Calcola i dati dalle misure del punti lontani
				{
					// Dir is the TrovaAngolo result from the center to the far point, and the
					// length is the planar distance between them.
					LPunti[i].Dir = Topografia.Solutore.TrovaAngolo(Ey,Ex,LPunti[i].Nord,LPunti[i].Est);
					Distanza = Topografia.Solutore.Distanza2D(Ex,Ey,LPunti[i].Est,LPunti[i].Nord);
					LPunti[i].Lung = Distanza;
					// Ang is the angle at the center between the direction to the center and the
					// measured angle of this point.
					Ang = ACS - LPunti[i].Angolo;
					Cost = System.Math.Sin(Ang);
					// Small angle at the far point subtended by the eccentricity. Example: EES 2,
					// distance 1000, Ang π/2 gives asin(0.002), about 0.002 rad (0.1273 gon).
					// Math.Asin gives NaN when EES*sin/Distanza is outside -1..1.
					AnglCorrett = System.Math.Asin(EES*Cost/Distanza);
					// The other triangle solution: π minus the small angle minus |Ang|, about
					// 1.5688 rad in the example above.
					AngRid = Math.PI - AnglCorrett - Math.Abs(Ang);
					// Reverses Dir by half a turn and brings it below 2π when it goes past.
					AngStzA = LPunti[i].Dir + Math.PI;
					if(AngStzA >= 2 * Math.PI) AngStzA -= 2 * Math.PI;
					if(AngStzA < 0) AngStzA -= 2 * Math.PI;
					// Soluzione2 decides which of the two angles is stored and added into this
					// point's azimuth.
					if(LPunti[i].Soluzione2 == false)
					{
						LPunti[i].AngRid = AnglCorrett;
						// The sum is brought into [0, 2π) just below and stored as Anomalie.
						AngSommSp = AngStzA + AnglCorrett + ACS - LPunti[i].Angolo;
					}
					else
					{
						LPunti[i].AngRid = AngRid;
						AngSommSp = AngStzA + AngRid + ACS - LPunti[i].Angolo;
					}
					if(AngSommSp >= 2 * Math.PI) AngSommSp -= 2 * Math.PI;
					if(AngSommSp < 0) AngSommSp += 2 * Math.PI;
					LPunti[i].Anomalie = AngSommSp;
					// Deviation of this azimuth from the reversed direction to the center, also
					// kept in [0, 2π); e.g. 0.5 - 3.5 + π gives about 0.1416.
					ScartoStzB = AngSommSp - ACS + Math.PI;
					if(ScartoStzB >= 2 * Math.PI) ScartoStzB -= 2 * Math.PI;
					if(ScartoStzB < 0) ScartoStzB += 2 * Math.PI;
					LPunti[i].Scarto = ScartoStzB;
					SommadiScarti += ScartoStzB;                    //sommatoria degli scarti
					Sommascarti += AngSommSp;
					// Station position from this point alone: East uses the sine and North the
					// cosine of the azimuth, each times the eccentricity.
					LPunti[i].x = Ex + EES * Math.Sin(AngSommSp);
					LPunti[i].y = Ey + EES * Math.Cos(AngSommSp);

					// These two sums give a distance-weighted mean deviation: sum of deviation
					// times length over sum of lengths.
					SommaDistanzaquad += ScartoStzB * Distanza;
					SommaSecantidiDistanzaquad += Distanza;

					// Ang can be negative here, so it is wrapped into [0, 2π) only for DirCS and
					// the report; the sums above used the unwrapped value.
					if(Ang >= 2 * Math.PI) Ang -= 2 * Math.PI;
					if(Ang < 0) Ang += 2 * Math.PI;
					LPunti[i].DirCS = Ang;

					// The report lists each point numbered from 1, with angles converted back to
					// gon and four decimals.
					Temp = Temp + Trd.Trad("Punto lontano T£Distant point T") + Convert.ToString(i+1) + Convert.ToString('\r') + Convert.ToString('\n');
					Temp = Temp + Trd.Trad("Azimuth centro-punto lontano = £Azimuth center-point for away = ") + string.Format("{0:F4}",LPunti[i].Dir * 200 / Math.PI) + Convert.ToString('\r') + Convert.ToString('\n');
					Temp = Temp + Trd.Trad("Distanza centro-punto lontano = £Distance center-point for away = ") + string.Format("{0:F4}",Distanza) + Convert.ToString('\r') + Convert.ToString('\n');
					Temp = Temp + Trd.Trad("Angolo al centro = £Angle at center = ") + string.Format("{0:F4}",Ang * 200 / Math.PI) + Convert.ToString('\r') + Convert.ToString('\n');
					Temp = Temp + Trd.Trad("Angolo al punto lontano = £Angle far away point = ") + string.Format("{0:F4}",LPunti[i].AngRid * 200 / Math.PI) + Convert.ToString('\r') + Convert.ToString('\n');
					Temp = Temp + Trd.Trad("Correzione azimuth (scarto) = £Correction azimuth (deviation) = ") + string.Format("{0:F4}",ScartoStzB * 200 / Math.PI) + Convert.ToString('\r') + Convert.ToString('\n');
					Temp = Temp + Trd.Trad("Azimuth centro-stazione = £Azimuth center-occupied point = ") + string.Format("{0:F4}",AngSommSp * 200 / Math.PI) + Convert.ToString('\r') + Convert.ToString('\n');
					i++;
				}
				// The station azimuth is the plain mean of the per-point azimuths in radians, e.g.
				// 1.0 and 1.2 give 1.1; ContatoreLPunti is at least 1 here because the table has
				// rows.
				AngStzB = Sommascarti/ContatoreLPunti; 
				ScartoStzB = SommadiScarti/ContatoreLPunti;
				// Diff is the East offset (sine) and H the North offset (cosine) of the
				// eccentricity along the mean azimuth.
				Diff = EES * Math.Sin(AngStzB);
				H = EES * Math.Cos(AngStzB);
				Sest = Ex + Diff;
				Snord = Ey + H;

				SommaCosecantidiScartiperDistanzaquad = 0; Distanzaquad = 0;
				SommaNordesatti = 0; SommaEstesatti = 0;
				i = 0;
				while(i < ContatoreLPunti)
				{
					// Residual of each point against the distance-weighted mean deviation; e.g.
					// deviations 0.010 and 0.012 with lengths 100 and 300 give a mean of (1 + 3.6)
					// / 400 = 0.0115.
					Ang = SommaDistanzaquad/SommaSecantidiDistanzaquad - LPunti[i].Scarto;
					SommaCosecantidiScartiperDistanzaquad += Math.Pow(Ang,2) * Math.Pow(LPunti[i].Lung,2);
					// This sums the squared distances of all points, and that is the divisor
					// used for the angular error.
					Distanzaquad += Math.Pow(LPunti[i].Lung,2);
					// SommaNordesatti collects squared East differences and SommaEstesatti squared
					// North differences; the error lines below pair them as East and North.
					SommaNordesatti += Math.Pow(Sest - LPunti[i].x,2);
					SommaEstesatti += Math.Pow(Snord - LPunti[i].y,2);
					i ++;
				}
				// Angular error is the square root of the length-weighted residual squares over
				// the summed squared lengths, then shown in gon.
				ErrAngQuMe = Math.Sqrt(Topografia.Solutore.Dividi(SommaCosecantidiScartiperDistanzaquad,Distanzaquad,0));
				// Position errors divide by the number of points minus one; the square root is
				// taken only when the Dividi result is non-zero, otherwise the error is reported
				// as 0.
				ErrNordQuMe = (Topografia.Solutore.Dividi(SommaEstesatti,ContatoreLPunti-1,0)!=0)?Math.Sqrt(Topografia.Solutore.Dividi(SommaEstesatti,ContatoreLPunti-1,0)):0;
				ErrEstQuMe = (Topografia.Solutore.Dividi(SommaNordesatti,ContatoreLPunti-1,0)!=0)?Math.Sqrt(Topografia.Solutore.Dividi(SommaNordesatti,ContatoreLPunti-1,0)):0;
				Temp = Temp + Convert.ToString('\r') + Convert.ToString('\n');
				Temp = Temp + Trd.Trad("Numeri dei vertici: £Number of vertexes:") + ContatoreLPunti.ToString() + Convert.ToString('\r') + Convert.ToString('\n');
				Temp = Temp + Trd.Trad("Scarto = £Deviation = ") + String.Format("{0:F4}",ScartoStzB * 200 / Math.PI) + Convert.ToString('\r') + Convert.ToString('\n');
				Temp = Temp + Trd.Trad("Azimuth centro-stazione = £Azimuth center-occupied point = ") + String.Format("{0:F4}",AngStzB * 200 / Math.PI) + Convert.ToString('\r') + Convert.ToString('\n');
				Temp = Temp + "l * cos(a) = " + string.Format("{0:F3}",Diff) + Convert.ToString('\r') + Convert.ToString('\n');
				Temp = Temp + "l * sin(a) = " + string.Format("{0:F4}",H) + Convert.ToString('\r') + Convert.ToString('\n');
				Temp = Temp + Trd.Trad("Punto (P): Nord = £Point (P): North = ") + string.Format("{0:F3}",Snord);
				Temp = Temp + Trd.Trad(" Est = £ East = ") + string.Format("{0:F4}",Sest) + Convert.ToString('\r') + Convert.ToString('\n');
				Temp = Temp + Trd.Trad("Errore quadratico medio angolare = £Mean square angular error = ") + string.Format("{0:F4}",ErrAngQuMe * 200 / Math.PI) + "g" + Convert.ToString('\r') + Convert.ToString('\n');
				Temp = Temp + Trd.Trad("Errore quadratico medio in Nord = £Mean square error in North = ") + string.Format("{0:F3}",ErrNordQuMe) + Convert.ToString('\r') + Convert.ToString('\n');
				Temp = Temp + Trd.Trad("Errore quadratico medio in Est = £Mean square error in East = ") + string.Format("{0:F3}",ErrEstQuMe) + Convert.ToString('\r') + Convert.ToString('\n');

				Temp = Temp + Trd.Trad("Stazione (S): Nord = £Occupied point (S): North = ") + string.Format("{0:F3}",Snord) + " ± " + string.Format("{0:F3}",ErrNordQuMe) + " m." + Convert.ToString('\r') + Convert.ToString('\n');
				Temp = Temp + Trd.Trad("                    Est = £                    East = ") + string.Format("{0:F4}",Sest) + " ± " + string.Format("{0:F3}",ErrEstQuMe) + " m." + Convert.ToString('\r') + Convert.ToString('\n');
				Temp = Temp + Convert.ToString('\r') + Convert.ToString('\n');
				TB_Risultati.Text = Temp;
			}
			else 
			{
				TB_Risultati.Text = "";
			}
			// The whole file is read into memory first so it can be reopened for writing at the
			// same path; the file must already exist for this StreamReader to open it.
			System.Collections.ArrayList tmp = new System.Collections.ArrayList();
			System.IO.StreamReader srr = new System.IO.StreamReader(SettaggiGlobali.DirTMP + "staz_fuoricen.tmp");
			string TestoLetto = "";
			while((TestoLetto = srr.ReadLine())!=null)
			{
				tmp.Add(TestoLetto);
			}
			srr.Close();
			// Opening the StreamWriter truncates the file, and every line is then written back
			// from tmp.
			System.IO.StreamWriter sw = new System.IO.StreamWriter(SettaggiGlobali.DirTMP + "staz_fuoricen.tmp");
			// Scrivi is true while copying lines of other problems' blocks and false while
			// skipping the old lines of this problem's block.
			bool Scrivi = true;
			for(int Count = 0; Count < tmp.Count; Count++)
			{
				//Controllo legge delle intestazioni
				if(tmp[Count].ToString().StartsWith("[P:"))
				{
					// Only the header with exactly this problem's name is treated as this
					// problem's block. The load loop matches the same way.
					if(tmp[Count].ToString().StartsWith("[P:" + NomeProblema + "]"))
					{
						// The old block is replaced by the current box texts and grid rows; if the
						// file has no header for this problem, none of the current data are
						// written.
						Scrivi = false;
						sw.WriteLine("[P:" + NomeProblema + "]");
						sw.WriteLine("CN=" + TB_CentroNord.Text);
						sw.WriteLine("CE=" + TB_CentroEst.Text);
						sw.WriteLine("DIRC=" + TB_DirCentro.Text);
						sw.WriteLine("ECC=" + TB_Eccentr.Text);
						string SalvaDatiPuntiRif;
						for(i = 0; i < dt.Rows.Count; i++)
						{
							// Coordinates are saved with three decimals and the angle with four,
							// so reloaded values are rounded to those places.
							SalvaDatiPuntiRif = string.Format("{0:F3}",DG_PuntiLontani[i,0]) + "|" + string.Format("{0:F3}",DG_PuntiLontani[i,1]) + "|" + string.Format("{0:F4}",DG_PuntiLontani[i,2]);
							sw.WriteLine("P=" + SalvaDatiPuntiRif);
						}
						// A bare "P=" closes the block; Load reads it as a failed row and skips
						// it.
						sw.WriteLine("P=");
					}
					else
					{
						// Any other header turns copying back on and is written as is.
						Scrivi = true;
						sw.WriteLine(tmp[Count].ToString());
					}
				}
				else if(Scrivi) sw.WriteLine(tmp[Count].ToString());
			}
			sw.Close();
		}

		/// <summary>
		/// Wired to LostFocus of TB_CentroNord; it only warns when the text is not a number and
		/// leaves the text as it is.
		/// </summary>
		private void TB_ANord_LostFocus(object sender, System.EventArgs e)
		{
			try
			{
				Convert.ToDouble(TB_CentroNord.Text);
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show(Trd.Trad("La coordinata NORD del punto A non è corretta; verificarla e riprovare£The NORTH coordinate of point A is wrong,verify it and try again"));
			}
		}

		/// <summary>
		/// Wired to LostFocus of TB_CentroEst; it warns on text that is not a number and changes
		/// nothing.
		/// </summary>
		private void TB_AEst_LostFocus(object sender, System.EventArgs e)
		{
			try
			{
				Convert.ToDouble(TB_CentroEst.Text);
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show(Trd.Trad("La coordinata EST del punto A non è corretta; verificarla e riprovare£The EAST coordinate of point A is wrong, verify it and try again"));
			}
		}

		/// <summary>
		/// Wired to LostFocus of TB_DirCentro and checks that box only, whatever the message
		/// wording says.
		/// </summary>
		private void TB_BNord_LostFocus(object sender, System.EventArgs e)
		{
			try
			{
				Convert.ToDouble(TB_DirCentro.Text);
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show(Trd.Trad("La coordinata NORD del punto B non è corretta; verificarla e riprovare£The NORTH coordinate of point B is wrong, verify it and try again"));
			}
		}

		/// <summary>
		/// Wired to LostFocus of TB_Eccentr and checks that box only.
		/// </summary>
		private void TB_BEst_LostFocus(object sender, System.EventArgs e)
		{
			try
			{
				Convert.ToDouble(TB_Eccentr.Text);
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show(Trd.Trad("La coordinata EST del punto B non è corretta; verificarla e riprovare£The EAST coordinate of point B is wrong, verify it and try again"));
			}
		}

		/// <summary>
		/// -1 always appends the new zero row at the end.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			AggiungiLineaEdit(-1);
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
			// Asks only when rows exist, and removes the grid's current row index from dt, which
			// the DataView shows at once.
			if(dt.Rows.Count > 0) if(System.Windows.Forms.MessageBox.Show(Trd.Trad("Cancellare la linea selezionata?£Delete selected line?"),Trd.Trad("Conferma£Confirm"),System.Windows.Forms.MessageBoxButtons.OKCancel,System.Windows.Forms.MessageBoxIcon.Question,System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.OK) dt.Rows.RemoveAt(DG_PuntiLontani.CurrentRowIndex);
		}
		private void textBox1_GotFocus(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Runs on every change of Cella, including the assignment made by CurrentCellChanged, and
		/// writes the parsed value straight into the current grid cell.
		/// </summary>
		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
			// All three columns are Double, so in this form the write always happens.
			if(dt.Columns[DG_PuntiLontani.CurrentCell.ColumnNumber].DataType == Type.GetType("System.Double"))
			{
				DG_PuntiLontani[DG_PuntiLontani.CurrentCell.RowNumber,DG_PuntiLontani.CurrentCell.ColumnNumber] = (double)Stringhe.ToDouble(Cella.Text);
			}
		}

		/// <summary>
		/// Moves the Cella editor over the newly selected cell and starts the timer that watches
		/// it.
		/// </summary>
		private void DG_PuntiLontani_CurrentCellChanged(object sender, System.EventArgs e)
		{
			// A row number equal to the row count is the grid's empty new-row line, which is not
			// edited here.
			if(dt.Rows.Count == DG_PuntiLontani.CurrentCell.RowNumber) return;	//se clicca su riga vuota esce
			if(dt.Rows.Count == 0) return;	
			if(!timer1.Enabled) timer1.Enabled = true;
			// The Last position fields are set only while both are negative, so a later selection
			// does not overwrite them until they are reset.
			if(SettaggiGlobali.LastColumnNumber < 0 & SettaggiGlobali.LastRowNumber < 0)
			{
				SettaggiGlobali.LastColumnNumber = DG_PuntiLontani.CurrentCell.ColumnNumber;
				SettaggiGlobali.LastRowNumber = DG_PuntiLontani.CurrentCell.RowNumber;
			}
			// The current position is kept in SettaggiGlobali, which the timer reads to see
			// whether the cell has moved.
			SettaggiGlobali.CurrentRowNumber = DG_PuntiLontani.CurrentCell.RowNumber;
			SettaggiGlobali.CurrentColumnNumber = DG_PuntiLontani.CurrentCell.ColumnNumber;
			System.Drawing.Rectangle rt;
			if(dt.Columns[SettaggiGlobali.CurrentColumnNumber].DataType == Type.GetType("System.Double"))
			{
				double DaVisualizzare = (double)DG_PuntiLontani[SettaggiGlobali.CurrentRowNumber,SettaggiGlobali.CurrentColumnNumber];
				Cella.Text = DaVisualizzare.ToString();
			}
			// Cell bounds are relative to the grid while Cella sits in panel4, so the grid's Top
			// is added; the small offsets make the box cover the cell border.
			rt = DG_PuntiLontani.GetCellBounds(SettaggiGlobali.CurrentRowNumber,SettaggiGlobali.CurrentColumnNumber);
			Cella.Left = rt.Left+1;
			Cella.Top = rt.Top + DG_PuntiLontani.Top - 1;
			Cella.Width = rt.Width+2;
			Cella.Height = rt.Height+2;
			Cella.Visible = true;
			Cella.Focus();
		}

		/// <summary>
		/// Every 500 ms, checks whether the stored cell's bounds have moved away from the overlay,
		/// for example after scrolling.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			try
			{
				System.Drawing.Rectangle rt = DG_PuntiLontani.GetCellBounds(SettaggiGlobali.CurrentRowNumber,SettaggiGlobali.CurrentColumnNumber);
				// When the overlay no longer sits on the cell, its text is committed to the
				// current cell and it is hidden.
				if(rt.Left+1 != Cella.Left | rt.Top+DG_PuntiLontani.Top-1 != Cella.Top)
				{
					if(dt.Columns[DG_PuntiLontani.CurrentCell.ColumnNumber].DataType == Type.GetType("System.Double"))
						DG_PuntiLontani[DG_PuntiLontani.CurrentCell.RowNumber,DG_PuntiLontani.CurrentCell.ColumnNumber] = (double)Stringhe.ToDouble(Cella.Text);
					Cella.Visible = false;
				}
			}
			catch
			{
				// Any exception while reading bounds or writing the cell just hides the overlay.
				Cella.Visible = false;
			}
		}
		/// <summary>
		/// Records the last focused box, which is shared through TextBoxDaModificare.
		/// </summary>
		private void TextBoxHaveFocus(object sender, System.EventArgs e)
		{
			TextBoxDaModificare = (TextBox)sender;
		}
		/// <summary>
		/// The cast requires the sender to be a ComboBox.
		/// </summary>
		private void ComboBoxHaveFocus(object sender, System.EventArgs e)
		{
			ComboBoxDaModificare = (ComboBox)sender;
		}
	}
}
