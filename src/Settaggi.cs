/*
 * Settings window that shows a panel for each of three SettaggiGlobali flags (Grafica,
 * Elaborazione, Directory), which must be set before it opens. The first Paint copies the global
 * settings into those panels, and saving, through a Save picture box or the painted Save area,
 * writes them back through SalvaModifiche. Directory paths are edited in Tmp* copies and reach the
 * globals only on save. A two-second timer scans the device root and, when entries match its
 * attribute mask, shows a storage panel whose export button moves the data folders onto a memory
 * card and repoints the globals. Both picture-box actions clear the three flags before closing.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using welveVan.Strumento;


namespace welveVan
{
	/// <summary>
	/// Descrizione di riepilogo per Settaggi.
	/// </summary>
	/// 
    public class Settaggi : System.Windows.Forms.Form
    {
        private Label label2;
        private TreeView TV_ElabUtility;
        private Label label1;
        private Label label4;
        private TreeView TV_ElabVisual;
        private Label label8;
        private ComboBox CB_Dir;
        private Label Lb_Percorso;
        private Button BT_Export;
        private Label label9;
        private Timer timer1;
        private Panel Pnl_SD;
        /// <summary>
        /// Graphics created once in the constructor and released in Dispose; the Paint and Load
        /// handlers take their own parameter also named e, which hides this field inside them.
        /// </summary>
        private Graphics e;
        /// <summary>
        /// Working copies of the directory settings: filled from SettaggiGlobali on the first Paint
        /// with the Directory flag set, changed by the Change and Default buttons, and copied back
        /// only by SalvaModifiche while Pnl_SetDir is visible.
        /// </summary>
        private string TmpDirLavori;
        private string TmpDirLavoriBAK;
        private string TmpDirFileStrum;
        private string TmpDirDisegni;
        private string TmpDirPregeo;
        private string TmpDirAscii;
        private string TmpDirpfCADCatasto;
        private string TmpDirImgRaster;
        private string TmpDirDrv;
        private string TmpDirTAF;
        private string TmpDirMisurate;
        private Panel Pnl_SetGrafica;
        private Label label13;
        private CheckBox CB_Point;
        private Label label3;
        private ComboBox CB_Graf_Parametri;
        private CheckBox CB_Graf_Scala;
        private CheckBox CB_Graf_Nota;
        private CheckBox CB_Graf_Nome;
        private CheckBox CB_Graf_Quota;
        private CheckBox CB_Graf_Poligonale;
        private CheckBox CB_Graf_TriangFiduc;
        private Panel Pnl_SetElab;

        private Label label5;
        private Label label14;

        private Panel Pnl_SetDir;
        private Button BT_Dir_Cambia;
        private Button BT_Dir_Default;
        private Panel panel1;
        private Button BT_Restore;
        private ListView LV_Memory;
        private Label label20;
        private CheckBox CB_Graf_StAvIn;
        private CheckBox CB_Graf_LinLett;
        private PictureBox PB_Chiudi;
        private PictureBox pictureBox2;
        private PictureBox pictureBox3;
        private PictureBox PB_Salva;
        private PictureBox pictureBox4;
        private PictureBox pictureBox5;

        /// <summary>
        /// Hit areas for MouseUp, laid out on a 240x320 grid and scaled to the real screen; the
        /// multiply comes before the integer divide, so on a 480x640 screen BT_Salva becomes (244,
        /// 532, 224, 96).
        /// </summary>
        System.Drawing.Rectangle BT_Annulla = new System.Drawing.Rectangle(6 * DatiApplicazione.SchermoLarghezza/240 , 266*DatiApplicazione.SchermoAltezza/320, 112*DatiApplicazione.SchermoLarghezza/240, 48 * DatiApplicazione.SchermoAltezza/320);
        System.Drawing.Rectangle BT_Salva = new System.Drawing.Rectangle(122*DatiApplicazione.SchermoLarghezza/240, 266 * DatiApplicazione.SchermoAltezza/320, 112 * DatiApplicazione.SchermoLarghezza/240, 48 * DatiApplicazione.SchermoAltezza/320);
        System.Drawing.Rectangle BT_SetGrafica = new System.Drawing.Rectangle(6* DatiApplicazione.SchermoLarghezza/240, 50 * DatiApplicazione.SchermoAltezza/320, 112 * DatiApplicazione.SchermoLarghezza/240, 48 * DatiApplicazione.SchermoAltezza/320);
        private System.Drawing.Rectangle BT_SetElab = new System.Drawing.Rectangle(122 * DatiApplicazione.SchermoLarghezza/240, 50 * DatiApplicazione.SchermoAltezza/320, 112 * DatiApplicazione.SchermoLarghezza/240, 48 * DatiApplicazione.SchermoAltezza/320);
        private System.Drawing.Rectangle BT_SetDirectory = new System.Drawing.Rectangle(6 * DatiApplicazione.SchermoLarghezza/240, 101 * DatiApplicazione.SchermoAltezza/320, 112 * DatiApplicazione.SchermoLarghezza/240, 48 * DatiApplicazione.SchermoAltezza/320);
        private System.Drawing.Rectangle BT_SetConnessione = new System.Drawing.Rectangle(122 * DatiApplicazione.SchermoLarghezza/240, 101 * DatiApplicazione.SchermoAltezza/320, 112 * DatiApplicazione.SchermoLarghezza/240, 48 * DatiApplicazione.SchermoAltezza/320);
        private System.Drawing.Rectangle Testata = new System.Drawing.Rectangle(0, 0, 240 * DatiApplicazione.SchermoLarghezza/240, 22* DatiApplicazione.SchermoAltezza/320);

        /// <summary>
        /// False until Paint has loaded a panel; it decides whether Paint reloads the controls from
        /// the globals and what a click in the Save area does.
        /// </summary>
        bool Edit = false;

        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components;

		public Settaggi()
		{
			//
			// Necessario per il supporto della finestra di progettazione
			//
			InitializeComponent();
            // Created after InitializeComponent so the form's window exists; kept for the form's
            // lifetime and disposed in Dispose.
            e = this.CreateGraphics();
		}

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        protected override void Dispose(System.Boolean disposing)
        {
            // Releases the Graphics taken in the constructor before the base form disposes its
            // controls.
            e.Dispose();
            base.Dispose(disposing);

        }


        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Settaggi));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Compute and displays the ahead intersection of points");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Compute and displays the reverse intersection of points");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Show deviations distances between pairs of backsight points");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Show deviations distances between backsight points");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Show distance deviations of reading between occupied points");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Repeat prism height automatic");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Repeat total station height automatic");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Convert the typology of points in note");
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("Compute average the points");
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("iPAQ file store");
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("SD card");
            this.CB_Graf_Parametri = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.Pnl_SetGrafica = new System.Windows.Forms.Panel();
            this.PB_Salva = new System.Windows.Forms.PictureBox();
            this.PB_Chiudi = new System.Windows.Forms.PictureBox();
            this.CB_Graf_LinLett = new System.Windows.Forms.CheckBox();
            this.label20 = new System.Windows.Forms.Label();
            this.CB_Graf_StAvIn = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.CB_Graf_Scala = new System.Windows.Forms.CheckBox();
            this.CB_Graf_Quota = new System.Windows.Forms.CheckBox();
            this.CB_Graf_Nota = new System.Windows.Forms.CheckBox();
            this.CB_Graf_Nome = new System.Windows.Forms.CheckBox();
            this.CB_Point = new System.Windows.Forms.CheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this.CB_Graf_TriangFiduc = new System.Windows.Forms.CheckBox();
            this.CB_Graf_Poligonale = new System.Windows.Forms.CheckBox();
            this.Pnl_SetElab = new System.Windows.Forms.Panel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.TV_ElabVisual = new System.Windows.Forms.TreeView();
            this.label5 = new System.Windows.Forms.Label();
            this.TV_ElabUtility = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.Pnl_SetDir = new System.Windows.Forms.Panel();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.Pnl_SD = new System.Windows.Forms.Panel();
            this.LV_Memory = new System.Windows.Forms.ListView();
            this.BT_Restore = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.BT_Export = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.BT_Dir_Cambia = new System.Windows.Forms.Button();
            this.Lb_Percorso = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.BT_Dir_Default = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.CB_Dir = new System.Windows.Forms.ComboBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.Pnl_SetGrafica.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Salva)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Chiudi)).BeginInit();
            this.Pnl_SetElab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.Pnl_SetDir.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.Pnl_SD.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // CB_Graf_Parametri
            // 
            this.CB_Graf_Parametri.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CB_Graf_Parametri.Items.AddRange(new object[] {
            "No",
            "Auto",
            "1",
            "2",
            "5",
            "10",
            "20",
            "50",
            "100",
            "200",
            "500",
            "1000"});
            this.CB_Graf_Parametri.Location = new System.Drawing.Point(8, 359);
            this.CB_Graf_Parametri.Name = "CB_Graf_Parametri";
            this.CB_Graf_Parametri.Size = new System.Drawing.Size(224, 32);
            this.CB_Graf_Parametri.TabIndex = 13;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(5, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(175, 21);
            this.label2.TabIndex = 14;
            this.label2.Text = "View";
            // 
            // Pnl_SetGrafica
            // 
            this.Pnl_SetGrafica.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.Pnl_SetGrafica.Controls.Add(this.PB_Salva);
            this.Pnl_SetGrafica.Controls.Add(this.PB_Chiudi);
            this.Pnl_SetGrafica.Controls.Add(this.CB_Graf_LinLett);
            this.Pnl_SetGrafica.Controls.Add(this.label20);
            this.Pnl_SetGrafica.Controls.Add(this.CB_Graf_StAvIn);
            this.Pnl_SetGrafica.Controls.Add(this.label3);
            this.Pnl_SetGrafica.Controls.Add(this.CB_Graf_Scala);
            this.Pnl_SetGrafica.Controls.Add(this.CB_Graf_Quota);
            this.Pnl_SetGrafica.Controls.Add(this.CB_Graf_Nota);
            this.Pnl_SetGrafica.Controls.Add(this.CB_Graf_Nome);
            this.Pnl_SetGrafica.Controls.Add(this.CB_Point);
            this.Pnl_SetGrafica.Controls.Add(this.label13);
            this.Pnl_SetGrafica.Controls.Add(this.CB_Graf_TriangFiduc);
            this.Pnl_SetGrafica.Controls.Add(this.CB_Graf_Poligonale);
            this.Pnl_SetGrafica.Controls.Add(this.CB_Graf_Parametri);
            this.Pnl_SetGrafica.Controls.Add(this.label2);
            this.Pnl_SetGrafica.ForeColor = System.Drawing.Color.White;
            this.Pnl_SetGrafica.Location = new System.Drawing.Point(5, 6);
            this.Pnl_SetGrafica.Name = "Pnl_SetGrafica";
            this.Pnl_SetGrafica.Size = new System.Drawing.Size(553, 487);
            this.Pnl_SetGrafica.TabIndex = 1;
            this.Pnl_SetGrafica.Visible = false;
            // 
            // PB_Salva
            // 
            this.PB_Salva.Image = ((System.Drawing.Image)(resources.GetObject("PB_Salva.Image")));
            this.PB_Salva.Location = new System.Drawing.Point(411, 415);
            this.PB_Salva.Name = "PB_Salva";
            this.PB_Salva.Size = new System.Drawing.Size(64, 64);
            this.PB_Salva.TabIndex = 16;
            this.PB_Salva.TabStop = false;
            this.PB_Salva.Click += new System.EventHandler(this.PB_Salva_Click);
            // 
            // PB_Chiudi
            // 
            this.PB_Chiudi.Image = ((System.Drawing.Image)(resources.GetObject("PB_Chiudi.Image")));
            this.PB_Chiudi.Location = new System.Drawing.Point(481, 415);
            this.PB_Chiudi.Name = "PB_Chiudi";
            this.PB_Chiudi.Size = new System.Drawing.Size(64, 64);
            this.PB_Chiudi.TabIndex = 15;
            this.PB_Chiudi.TabStop = false;
            this.PB_Chiudi.Click += new System.EventHandler(this.BT_Chiudi_Click);
            // 
            // CB_Graf_LinLett
            // 
            this.CB_Graf_LinLett.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CB_Graf_LinLett.ForeColor = System.Drawing.Color.White;
            this.CB_Graf_LinLett.Location = new System.Drawing.Point(282, 205);
            this.CB_Graf_LinLett.Name = "CB_Graf_LinLett";
            this.CB_Graf_LinLett.Size = new System.Drawing.Size(236, 28);
            this.CB_Graf_LinLett.TabIndex = 0;
            this.CB_Graf_LinLett.Text = "Backside points lines";
            // 
            // label20
            // 
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.ForeColor = System.Drawing.Color.White;
            this.label20.Location = new System.Drawing.Point(278, 289);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(210, 27);
            this.label20.TabIndex = 1;
            this.label20.Text = "* Only after computing";
            // 
            // CB_Graf_StAvIn
            // 
            this.CB_Graf_StAvIn.Checked = true;
            this.CB_Graf_StAvIn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB_Graf_StAvIn.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CB_Graf_StAvIn.ForeColor = System.Drawing.Color.White;
            this.CB_Graf_StAvIn.Location = new System.Drawing.Point(282, 247);
            this.CB_Graf_StAvIn.Name = "CB_Graf_StAvIn";
            this.CB_Graf_StAvIn.Size = new System.Drawing.Size(236, 28);
            this.CB_Graf_StAvIn.TabIndex = 2;
            this.CB_Graf_StAvIn.Text = "Reading between oc.pt*";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(4, 326);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(301, 30);
            this.label3.TabIndex = 4;
            this.label3.Text = "Grid Parameters (m)";
            // 
            // CB_Graf_Scala
            // 
            this.CB_Graf_Scala.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CB_Graf_Scala.ForeColor = System.Drawing.Color.White;
            this.CB_Graf_Scala.Location = new System.Drawing.Point(282, 163);
            this.CB_Graf_Scala.Name = "CB_Graf_Scala";
            this.CB_Graf_Scala.Size = new System.Drawing.Size(217, 27);
            this.CB_Graf_Scala.TabIndex = 5;
            this.CB_Graf_Scala.Text = "Scale";
            // 
            // CB_Graf_Quota
            // 
            this.CB_Graf_Quota.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CB_Graf_Quota.ForeColor = System.Drawing.Color.White;
            this.CB_Graf_Quota.Location = new System.Drawing.Point(7, 121);
            this.CB_Graf_Quota.Name = "CB_Graf_Quota";
            this.CB_Graf_Quota.Size = new System.Drawing.Size(134, 36);
            this.CB_Graf_Quota.TabIndex = 6;
            this.CB_Graf_Quota.Text = "Height";
            // 
            // CB_Graf_Nota
            // 
            this.CB_Graf_Nota.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CB_Graf_Nota.ForeColor = System.Drawing.Color.White;
            this.CB_Graf_Nota.Location = new System.Drawing.Point(8, 205);
            this.CB_Graf_Nota.Name = "CB_Graf_Nota";
            this.CB_Graf_Nota.Size = new System.Drawing.Size(134, 28);
            this.CB_Graf_Nota.TabIndex = 7;
            this.CB_Graf_Nota.Text = "Note";
            // 
            // CB_Graf_Nome
            // 
            this.CB_Graf_Nome.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CB_Graf_Nome.ForeColor = System.Drawing.Color.White;
            this.CB_Graf_Nome.Location = new System.Drawing.Point(7, 163);
            this.CB_Graf_Nome.Name = "CB_Graf_Nome";
            this.CB_Graf_Nome.Size = new System.Drawing.Size(120, 25);
            this.CB_Graf_Nome.TabIndex = 8;
            this.CB_Graf_Nome.Text = "Name";
            // 
            // CB_Point
            // 
            this.CB_Point.Checked = true;
            this.CB_Point.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB_Point.Enabled = false;
            this.CB_Point.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CB_Point.ForeColor = System.Drawing.Color.White;
            this.CB_Point.Location = new System.Drawing.Point(8, 79);
            this.CB_Point.Name = "CB_Point";
            this.CB_Point.Size = new System.Drawing.Size(119, 26);
            this.CB_Point.TabIndex = 9;
            this.CB_Point.Text = "Point";
            // 
            // label13
            // 
            this.label13.Font = new System.Drawing.Font("Verdana", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(4, 6);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(546, 36);
            this.label13.TabIndex = 10;
            this.label13.Text = "Graphic";
            // 
            // CB_Graf_TriangFiduc
            // 
            this.CB_Graf_TriangFiduc.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CB_Graf_TriangFiduc.ForeColor = System.Drawing.Color.White;
            this.CB_Graf_TriangFiduc.Location = new System.Drawing.Point(282, 121);
            this.CB_Graf_TriangFiduc.Name = "CB_Graf_TriangFiduc";
            this.CB_Graf_TriangFiduc.Size = new System.Drawing.Size(236, 28);
            this.CB_Graf_TriangFiduc.TabIndex = 11;
            this.CB_Graf_TriangFiduc.Text = "Know points triangle";
            // 
            // CB_Graf_Poligonale
            // 
            this.CB_Graf_Poligonale.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CB_Graf_Poligonale.ForeColor = System.Drawing.Color.White;
            this.CB_Graf_Poligonale.Location = new System.Drawing.Point(282, 79);
            this.CB_Graf_Poligonale.Name = "CB_Graf_Poligonale";
            this.CB_Graf_Poligonale.Size = new System.Drawing.Size(226, 36);
            this.CB_Graf_Poligonale.TabIndex = 12;
            this.CB_Graf_Poligonale.Text = "Polygonal*";
            // 
            // Pnl_SetElab
            // 
            this.Pnl_SetElab.Controls.Add(this.pictureBox4);
            this.Pnl_SetElab.Controls.Add(this.pictureBox2);
            this.Pnl_SetElab.Controls.Add(this.TV_ElabVisual);
            this.Pnl_SetElab.Controls.Add(this.label5);
            this.Pnl_SetElab.Controls.Add(this.TV_ElabUtility);
            this.Pnl_SetElab.Controls.Add(this.label1);
            this.Pnl_SetElab.Controls.Add(this.label4);
            this.Pnl_SetElab.Location = new System.Drawing.Point(571, 10);
            this.Pnl_SetElab.Name = "Pnl_SetElab";
            this.Pnl_SetElab.Size = new System.Drawing.Size(553, 487);
            this.Pnl_SetElab.TabIndex = 8;
            this.Pnl_SetElab.Visible = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(410, 417);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(64, 64);
            this.pictureBox4.TabIndex = 17;
            this.pictureBox4.TabStop = false;
            this.pictureBox4.Click += new System.EventHandler(this.PB_Salva_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(480, 417);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(64, 64);
            this.pictureBox2.TabIndex = 16;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.BT_Chiudi_Click);
            // 
            // TV_ElabVisual
            // 
            this.TV_ElabVisual.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.TV_ElabVisual.CheckBoxes = true;
            this.TV_ElabVisual.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TV_ElabVisual.ForeColor = System.Drawing.Color.White;
            this.TV_ElabVisual.Location = new System.Drawing.Point(2, 239);
            this.TV_ElabVisual.Name = "TV_ElabVisual";
            treeNode1.Name = "";
            treeNode1.Text = "Compute and displays the ahead intersection of points";
            treeNode2.Name = "";
            treeNode2.Text = "Compute and displays the reverse intersection of points";
            treeNode3.Name = "";
            treeNode3.Text = "Show deviations distances between pairs of backsight points";
            treeNode4.Name = "";
            treeNode4.Text = "Show deviations distances between backsight points";
            treeNode5.Name = "";
            treeNode5.Text = "Show distance deviations of reading between occupied points";
            this.TV_ElabVisual.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5});
            this.TV_ElabVisual.ShowRootLines = false;
            this.TV_ElabVisual.Size = new System.Drawing.Size(546, 172);
            this.TV_ElabVisual.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Verdana", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(5, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(504, 37);
            this.label5.TabIndex = 2;
            this.label5.Text = "Compute";
            // 
            // TV_ElabUtility
            // 
            this.TV_ElabUtility.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.TV_ElabUtility.CheckBoxes = true;
            this.TV_ElabUtility.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TV_ElabUtility.ForeColor = System.Drawing.Color.White;
            this.TV_ElabUtility.Location = new System.Drawing.Point(3, 84);
            this.TV_ElabUtility.Name = "TV_ElabUtility";
            treeNode6.Name = "";
            treeNode6.Text = "Repeat prism height automatic";
            treeNode7.Name = "";
            treeNode7.Text = "Repeat total station height automatic";
            treeNode8.Name = "";
            treeNode8.Text = "Convert the typology of points in note";
            treeNode9.Name = "";
            treeNode9.Text = "Compute average the points";
            this.TV_ElabUtility.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode6,
            treeNode7,
            treeNode8,
            treeNode9});
            this.TV_ElabUtility.ShowRootLines = false;
            this.TV_ElabUtility.Size = new System.Drawing.Size(546, 112);
            this.TV_ElabUtility.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(4, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(222, 19);
            this.label1.TabIndex = 4;
            this.label1.Text = "Utility";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(3, 213);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(222, 20);
            this.label4.TabIndex = 5;
            this.label4.Text = "View";
            // 
            // Pnl_SetDir
            // 
            this.Pnl_SetDir.Controls.Add(this.pictureBox5);
            this.Pnl_SetDir.Controls.Add(this.pictureBox3);
            this.Pnl_SetDir.Controls.Add(this.Pnl_SD);
            this.Pnl_SetDir.Controls.Add(this.panel1);
            this.Pnl_SetDir.Controls.Add(this.label14);
            this.Pnl_SetDir.Controls.Add(this.CB_Dir);
            this.Pnl_SetDir.Location = new System.Drawing.Point(571, 505);
            this.Pnl_SetDir.Name = "Pnl_SetDir";
            this.Pnl_SetDir.Size = new System.Drawing.Size(553, 488);
            this.Pnl_SetDir.TabIndex = 7;
            this.Pnl_SetDir.Visible = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(415, 421);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(64, 64);
            this.pictureBox5.TabIndex = 18;
            this.pictureBox5.TabStop = false;
            this.pictureBox5.Click += new System.EventHandler(this.PB_Salva_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(485, 421);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(64, 64);
            this.pictureBox3.TabIndex = 17;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Click += new System.EventHandler(this.BT_Chiudi_Click);
            // 
            // Pnl_SD
            // 
            this.Pnl_SD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.Pnl_SD.Controls.Add(this.LV_Memory);
            this.Pnl_SD.Controls.Add(this.BT_Restore);
            this.Pnl_SD.Controls.Add(this.label9);
            this.Pnl_SD.Controls.Add(this.BT_Export);
            this.Pnl_SD.Location = new System.Drawing.Point(5, 233);
            this.Pnl_SD.Name = "Pnl_SD";
            this.Pnl_SD.Size = new System.Drawing.Size(542, 182);
            this.Pnl_SD.TabIndex = 0;
            this.Pnl_SD.Visible = false;
            // 
            // LV_Memory
            // 
            this.LV_Memory.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LV_Memory.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2});
            this.LV_Memory.Location = new System.Drawing.Point(7, 36);
            this.LV_Memory.Name = "LV_Memory";
            this.LV_Memory.Size = new System.Drawing.Size(532, 102);
            this.LV_Memory.TabIndex = 0;
            this.LV_Memory.UseCompatibleStateImageBehavior = false;
            // 
            // BT_Restore
            // 
            this.BT_Restore.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BT_Restore.ForeColor = System.Drawing.Color.White;
            this.BT_Restore.Location = new System.Drawing.Point(7, 144);
            this.BT_Restore.Name = "BT_Restore";
            this.BT_Restore.Size = new System.Drawing.Size(147, 34);
            this.BT_Restore.TabIndex = 1;
            this.BT_Restore.Text = "Restore";
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(2, 4);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(362, 29);
            this.label9.TabIndex = 2;
            this.label9.Text = "Dispositivi di memorizzazione";
            // 
            // BT_Export
            // 
            this.BT_Export.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BT_Export.ForeColor = System.Drawing.Color.White;
            this.BT_Export.Location = new System.Drawing.Point(392, 143);
            this.BT_Export.Name = "BT_Export";
            this.BT_Export.Size = new System.Drawing.Size(147, 35);
            this.BT_Export.TabIndex = 3;
            this.BT_Export.Text = "Data export";
            this.BT_Export.Click += new System.EventHandler(this.button3_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.panel1.Controls.Add(this.BT_Dir_Cambia);
            this.panel1.Controls.Add(this.Lb_Percorso);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.BT_Dir_Default);
            this.panel1.ForeColor = System.Drawing.Color.White;
            this.panel1.Location = new System.Drawing.Point(4, 72);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(546, 155);
            this.panel1.TabIndex = 1;
            // 
            // BT_Dir_Cambia
            // 
            this.BT_Dir_Cambia.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.BT_Dir_Cambia.Location = new System.Drawing.Point(396, 118);
            this.BT_Dir_Cambia.Name = "BT_Dir_Cambia";
            this.BT_Dir_Cambia.Size = new System.Drawing.Size(147, 34);
            this.BT_Dir_Cambia.TabIndex = 0;
            this.BT_Dir_Cambia.Text = "Change";
            this.BT_Dir_Cambia.Click += new System.EventHandler(this.button2_Click_1);
            // 
            // Lb_Percorso
            // 
            this.Lb_Percorso.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lb_Percorso.Location = new System.Drawing.Point(4, 33);
            this.Lb_Percorso.Name = "Lb_Percorso";
            this.Lb_Percorso.Size = new System.Drawing.Size(536, 82);
            this.Lb_Percorso.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(4, 4);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(161, 23);
            this.label8.TabIndex = 2;
            this.label8.Text = "Path:";
            // 
            // BT_Dir_Default
            // 
            this.BT_Dir_Default.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.BT_Dir_Default.Location = new System.Drawing.Point(3, 118);
            this.BT_Dir_Default.Name = "BT_Dir_Default";
            this.BT_Dir_Default.Size = new System.Drawing.Size(147, 34);
            this.BT_Dir_Default.TabIndex = 3;
            this.BT_Dir_Default.Text = "Default";
            this.BT_Dir_Default.Click += new System.EventHandler(this.button4_Click);
            // 
            // label14
            // 
            this.label14.Font = new System.Drawing.Font("Verdana", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(6, 3);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(538, 34);
            this.label14.TabIndex = 3;
            this.label14.Text = "Directory";
            // 
            // CB_Dir
            // 
            this.CB_Dir.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CB_Dir.Items.AddRange(new object[] {
            "Directory del programma",
            "Directory dei lavori",
            "Directory backup dei lavori",
            "Directory dei disegni",
            "Directory file di pregeo",
            "Directory file ASCII",
            "Directory selviTra Catasto",
            "Directory immagini raster",
            "Directory dei driver"});
            this.CB_Dir.Location = new System.Drawing.Point(5, 38);
            this.CB_Dir.Name = "CB_Dir";
            this.CB_Dir.Size = new System.Drawing.Size(323, 31);
            this.CB_Dir.TabIndex = 5;
            this.CB_Dir.SelectedIndexChanged += new System.EventHandler(this.CB_Dir_SelectedIndexChanged);
            // 
            // timer1
            // 
            this.timer1.Interval = 2000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Settaggi
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(564, 501);
            this.ControlBox = false;
            this.Controls.Add(this.Pnl_SetGrafica);
            this.Controls.Add(this.Pnl_SetDir);
            this.Controls.Add(this.Pnl_SetElab);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Settaggi";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.Settaggi_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Settaggi_Paint);
            this.GotFocus += new System.EventHandler(this.Settaggi_GotFocus);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Settaggi_MouseUp);
            this.Pnl_SetGrafica.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PB_Salva)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Chiudi)).EndInit();
            this.Pnl_SetElab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.Pnl_SetDir.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.Pnl_SD.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }



        private void Settaggi_Load(object sender, System.EventArgs e)
		{
            // Each Trad call receives an Italian and an English text joined by '£', and its result
            // replaces the designer text.
            this.label13.Text = Trd.Trad("Grafica£Graphic");
            this.label5.Text = Trd.Trad("Elaborazione£Compute");
            this.label2.Text = Trd.Trad("Visualizzazione£View");
            // Reuses the text already set on label2, so both "View" headings always match.
            this.label4.Text = label2.Text;
            this.label8.Text = Trd.Trad("Percorso£Path");
            this.BT_Dir_Cambia.Text = Trd.Trad("Modifica£Change");
            this.BT_Restore.Text = Trd.Trad("Ripristina£Restore");
            this.BT_Export.Text = Trd.Trad("Esporta Dati£Data Export");
            this.CB_Point.Text = Trd.Trad("Punto£Point");
            this.CB_Graf_Quota.Text = Trd.Trad("Quota£Height");
            this.CB_Graf_Nome.Text = Trd.Trad("Nome£Name");
            this.CB_Graf_Nota.Text = Trd.Trad("Nota£Note");
            this.CB_Graf_Poligonale.Text = Trd.Trad("Polignale*£Polygonal*");
            this.CB_Graf_TriangFiduc.Text = Trd.Trad("Triangolo fiduciale£Know points triangle");
            this.CB_Graf_Scala.Text = Trd.Trad("Scala£Scale");
            this.CB_Graf_LinLett.Text = Trd.Trad("Linee letture£Backside points line");
            this.CB_Graf_StAvIn.Text = Trd.Trad("Battute staz. AV/IN*£Rwading between oc.pt*");
            this.label3.Text = Trd.Trad("Griglia parametri (m)£Grid parameters (m)");
            this.label20.Text = Trd.Trad("Solo dopo il calcolo*£Only after computing");
            // The node indexes here rely on the order in which InitializeComponent adds the nodes:
            // four utility nodes and five view nodes.
            this.TV_ElabUtility.Nodes[0].Text = Trd.Trad("Ripeti altezza prisma automatica£Repeat prims height automatic");
            this.TV_ElabUtility.Nodes[1].Text = Trd.Trad("Ripeti altezza strumento automatica£Repeat total station automatic");
            this.TV_ElabUtility.Nodes[2].Text = Trd.Trad("Converti la tipologia di punti in nota£Convert the typology of points in notes");
            this.TV_ElabUtility.Nodes[3].Text = Trd.Trad("Esegui la media dei punti ribattuti£Compute average the points");
            this.TV_ElabVisual.Nodes[0].Text = Trd.Trad("Calcola e mostra l'intersezione in avanti dei ribattuti£Compute and displays the ahead intersection of points");
            this.TV_ElabVisual.Nodes[1].Text = Trd.Trad("Calcola e mostra l'intersezione inversa tra i ribattuti£Compute and displays the reverse intersection of points");
            this.TV_ElabVisual.Nodes[2].Text = Trd.Trad("Mostra scarti distanze tra coppie di ribattuti£Show deviations distances between pairs of backsight points");
            this.TV_ElabVisual.Nodes[3].Text = Trd.Trad("Mostra scarti distanze tra ribattuti£Show deviations distances between backsight points");
            this.TV_ElabVisual.Nodes[4].Text = Trd.Trad("Mostra scarti tra distanze delle letture avanti indietro£Show distance deviations of reading between occupied points");

            // GotFocus sets the same value, so it is restored whenever the window regains focus.
            Finestre.Attiva = 8;
            // The memory-card scan that shows Pnl_SD runs while the window is open.
            timer1.Enabled = true;
		}


        /// <summary>
        /// Copies the nine compute flags into the tree check boxes; the node-to-flag pairing must
        /// stay the same as in SalvataggioCambiamentiElaborazione, or saving would swap settings.
        /// </summary>
        private void CaricaTV()
        {
            TV_ElabUtility.Nodes[0].Checked = SettaggiGlobali.CBRipHPrisma;
            TV_ElabUtility.Nodes[1].Checked = SettaggiGlobali.CBRipHStrum;
            TV_ElabUtility.Nodes[2].Checked = SettaggiGlobali.FaiTipo;
            TV_ElabUtility.Nodes[3].Checked = SettaggiGlobali.MediaRib;
            TV_ElabVisual.Nodes[0].Checked = SettaggiGlobali.AcIntAv;
            TV_ElabVisual.Nodes[1].Checked = SettaggiGlobali.AcIntInv;
            TV_ElabVisual.Nodes[2].Checked = SettaggiGlobali.ScartiCopieRib;
            TV_ElabVisual.Nodes[3].Checked = SettaggiGlobali.ScartiRib;
            TV_ElabVisual.Nodes[4].Checked = SettaggiGlobali.ScartiStaz;
        }

        private void SalvataggioCambiamentiElaborazione()
        {
            // Reverse of CaricaTV: each node's check state goes back to the same global it was
            // read from.
            SettaggiGlobali.AcIntAv = TV_ElabVisual.Nodes[0].Checked;
            SettaggiGlobali.AcIntInv = TV_ElabVisual.Nodes[1].Checked;
            SettaggiGlobali.ScartiCopieRib = TV_ElabVisual.Nodes[2].Checked;
            SettaggiGlobali.ScartiRib = TV_ElabVisual.Nodes[3].Checked;
            SettaggiGlobali.ScartiStaz = TV_ElabVisual.Nodes[4].Checked;
            SettaggiGlobali.CBRipHPrisma = TV_ElabUtility.Nodes[0].Checked;
            SettaggiGlobali.CBRipHStrum = TV_ElabUtility.Nodes[1].Checked;
            SettaggiGlobali.FaiTipo = TV_ElabUtility.Nodes[2].Checked;
            SettaggiGlobali.MediaRib = TV_ElabUtility.Nodes[3].Checked;
        }

        private void SalvaModifiche()
        {
            // Only the panels currently visible are written, so a panel the caller did not request
            // leaves its globals untouched.
            if (Pnl_SetGrafica.Visible)
            {
                SettaggiGlobali.Grp_Nome = CB_Graf_Nome.Checked;
                SettaggiGlobali.Grp_Nota = CB_Graf_Nota.Checked;
                SettaggiGlobali.Grp_Quota = CB_Graf_Quota.Checked;
                SettaggiGlobali.Grp_Scala = CB_Graf_Scala.Checked;
                SettaggiGlobali.Poligonale = CB_Graf_Poligonale.Checked;
                SettaggiGlobali.TriangFiduciale = CB_Graf_TriangFiduc.Checked;
                // Stores the combo's text rather than an index, e.g. "Auto" or "50"; with the
                // default drop-down style the user can also type a value that is not in the list.
                SettaggiGlobali.GrpParametri = CB_Graf_Parametri.Text;
                SettaggiGlobali.Grp_LinOss = CB_Graf_LinLett.Checked;
                SettaggiGlobali.Grp_StAvStIn = CB_Graf_StAvIn.Checked;
            }
            if (Pnl_SetElab.Visible) SalvataggioCambiamentiElaborazione();
            if (Pnl_SetDir.Visible)
            {
                // All eleven paths are copied back, including the ones that CB_Dir does not list,
                // which then keep the values read in Paint.
                SettaggiGlobali.DirLavori = TmpDirLavori;
                SettaggiGlobali.DirLavoriBackup = TmpDirLavoriBAK;
                SettaggiGlobali.DirFileStrum = TmpDirFileStrum;
                SettaggiGlobali.DirDisegni = TmpDirDisegni;
                SettaggiGlobali.DirFilePregeo = TmpDirPregeo;
                SettaggiGlobali.DirFileAscii = TmpDirAscii;
                SettaggiGlobali.DirFilepfCAD = TmpDirpfCADCatasto;
                SettaggiGlobali.DirImgRaster = TmpDirImgRaster;
                SettaggiGlobali.DirDrv = TmpDirDrv;
                SettaggiGlobali.DirTAF = TmpDirTAF;
                SettaggiGlobali.DirMisurate = TmpDirMisurate;
			}
		}

        /// <summary>
        /// Panel set-up happens in Paint, once while Edit is false: it reads the globals into the
        /// panels' controls and sets CB_Dir to index 0, and a later repaint (after the folder
        /// chooser, say) keeps what the user changed. Each panel is shown only when its
        /// SettaggiGlobali flag is set. Loading any panel enables Save.
        /// </summary>
        private void Settaggi_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Once Edit is true, later repaints return here, so edits made in the controls are not
            // overwritten by the globals.
            if (Edit) return;
             if (SettaggiGlobali.Grafica)
             {
                Pnl_SetGrafica.Visible = true;

                CB_Graf_Parametri.Text = SettaggiGlobali.GrpParametri;
                CB_Graf_Nome.Checked = SettaggiGlobali.Grp_Nome;
                 CB_Graf_Nota.Checked = SettaggiGlobali.Grp_Nota;
                 CB_Graf_Quota.Checked = SettaggiGlobali.Grp_Quota;
                 CB_Graf_Scala.Checked = SettaggiGlobali.Grp_Scala;
                CB_Graf_Poligonale.Checked = SettaggiGlobali.Poligonale;
                CB_Graf_TriangFiduc.Checked = SettaggiGlobali.TriangFiduciale;
                CB_Graf_LinLett.Checked=SettaggiGlobali.Grp_LinOss;
                CB_Graf_StAvIn.Checked = SettaggiGlobali.Grp_StAvStIn;
                Edit = true;
            }
            if (SettaggiGlobali.Directory)
            {
                Pnl_SetDir.Visible = true;
                // The designer places this panel outside the 564x501 client area (at 571,505);
                // moving it onto Pnl_SetGrafica's spot makes it visible in the window.
                Pnl_SetDir.Location = Pnl_SetGrafica.Location;
                TmpDirLavori = SettaggiGlobali.DirLavori;
                TmpDirLavoriBAK = SettaggiGlobali.DirLavoriBackup;
                TmpDirFileStrum = SettaggiGlobali.DirFileStrum;
                TmpDirDisegni = SettaggiGlobali.DirDisegni;
                TmpDirPregeo = SettaggiGlobali.DirFilePregeo;
                TmpDirAscii = SettaggiGlobali.DirFileAscii;
                TmpDirpfCADCatasto = SettaggiGlobali.DirFilepfCAD;
                TmpDirImgRaster = SettaggiGlobali.DirImgRaster;
                TmpDirDrv = SettaggiGlobali.DirDrv;
                TmpDirTAF = SettaggiGlobali.DirTAF;
                TmpDirMisurate = SettaggiGlobali.DirMisurate;

                // Setting the index raises SelectedIndexChanged, which shows the program directory
                // and disables Change and Default; the Tmp copies are filled first so later
                // selections find them.
                CB_Dir.SelectedIndex = 0;

                Edit = true;
            }
            if (SettaggiGlobali.Elaborazione)
            {
                Pnl_SetElab.Visible = true;
                // Like Pnl_SetDir, this panel starts at 571,10 in the designer and is moved over
                // the graphics panel's location.
                Pnl_SetElab.Location = Pnl_SetGrafica.Location;
                CaricaTV();
                Pnl_SetElab.Visible = true;
                Edit = true;
            }
        }

        int Selezionato = -1;

        /// <summary>
        /// Hit-tests use strict comparisons, so a release exactly on a rectangle's edge matches
        /// nothing.
        /// </summary>
        private void Settaggi_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if(Edit)
            {
                // While editing, the Cancel area closes the form without saving anything.
                if ((e.X > BT_Annulla.Left) & (e.X < BT_Annulla.Right) & (e.Y > BT_Annulla.Top) & (e.Y < BT_Annulla.Bottom))
                {
                    this.Close();
                }
                if ((e.X > BT_Salva.Left) & (e.X < BT_Salva.Right) & (e.Y > BT_Salva.Top) & (e.Y < BT_Salva.Bottom))
                {
                    SalvaModifiche();
                    // Clearing Edit after saving lets the next Paint reload the panels from the
                    // globals just written, which sets Edit again.
                    Edit = false;
                }
            }
            else
            {
                // With Edit false, the Save area acts as a close button.
                if ((e.X > BT_Salva.Left) & (e.X < BT_Salva.Right) & (e.Y > BT_Salva.Top) & (e.Y < BT_Salva.Bottom))
                {
                    this.Close();
                }
            }
        }

        private void Settaggi_GotFocus(object sender, System.EventArgs e)
        {
            Finestre.Attiva = 8;
        }

        /// <summary>
        /// Enables or disables the path label and the Change and Default buttons together.
        /// </summary>
        private void Dir_VisualizzaComponenti(bool Visual)
        {
            Lb_Percorso.Enabled=Visual;
            BT_Dir_Cambia.Enabled=Visual;
            BT_Dir_Default.Enabled=Visual;
        }
        /// <summary>
        /// Shows the Tmp copy for the chosen entry rather than the global, so a path picked but not
        /// yet saved is what the user sees.
        /// </summary>
        private void CB_Dir_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Entry 0 is the program directory: it is shown but cannot be changed, so its controls
            // are disabled.
            if (CB_Dir.SelectedIndex == 0)
            {
                Lb_Percorso.Text = SettaggiGlobali.DirProgramma;
                Dir_VisualizzaComponenti(false);
            }
            else if(CB_Dir.SelectedIndex == 1)
            {
                Dir_VisualizzaComponenti(true);
                Lb_Percorso.Text = TmpDirLavori;
            }
            else if(CB_Dir.SelectedIndex == 2)
            {
                Dir_VisualizzaComponenti(true);
                Lb_Percorso.Text = TmpDirLavoriBAK;
            }
            else if(CB_Dir.SelectedIndex == 3)
            {
                Dir_VisualizzaComponenti(true);
                Lb_Percorso.Text = TmpDirDisegni;
            }
            else if(CB_Dir.SelectedIndex == 4)
            {
                Dir_VisualizzaComponenti(true);
                Lb_Percorso.Text = TmpDirPregeo;
            }
            else if(CB_Dir.SelectedIndex == 5)
            {
                Dir_VisualizzaComponenti(true);
                Lb_Percorso.Text = TmpDirAscii;
            }
            else if(CB_Dir.SelectedIndex == 6)
            {
                Dir_VisualizzaComponenti(true);
                Lb_Percorso.Text = TmpDirpfCADCatasto;
            }
            else if(CB_Dir.SelectedIndex == 7)
            {
                Dir_VisualizzaComponenti(true);
                Lb_Percorso.Text = TmpDirImgRaster;
            }
            else if (CB_Dir.SelectedIndex == 8)
            {
                Dir_VisualizzaComponenti(true);
                Lb_Percorso.Text = TmpDirDrv;
            }
        }

        /// <summary>
        /// Folder chooser for the selected CB_Dir entry; the choice is stored only in the matching
        /// Tmp copy until the user saves.
        /// </summary>
        private void button2_Click_1(object sender, System.EventArgs e)
        {
            // A chooser left in Finestre.ApriFile from earlier use is disposed before a new one
            // replaces it.
            if (Finestre.ApriFile != null) Finestre.ApriFile.Dispose();
            Finestre.ApriFile = new OpenFile();
			Finestre.ApriFile.OnlyFolder = true;
            // The dialog starts at the path currently displayed for the selected entry.
            Finestre.ApriFile.StartDir = Lb_Percorso.Text;
            Finestre.ApriFile.ShowDialog();
            string Percorso = Finestre.ApriFile.Percorso;
			Finestre.ApriFile.Dispose();
            // An empty Percorso leaves every path as it was.
            if (Percorso != "")
            {
                // A trailing backslash is appended, so a chosen folder "\Data\Jobs" is stored as
                // "\Data\Jobs\", matching the form of the other paths.
                if (CB_Dir.SelectedIndex == 1) TmpDirLavori = Percorso+"\\";
                else if (CB_Dir.SelectedIndex == 2) TmpDirLavoriBAK = Percorso+"\\";
                else if (CB_Dir.SelectedIndex == 9) TmpDirFileStrum = Percorso + "\\";
                else if (CB_Dir.SelectedIndex == 3) TmpDirDisegni = Percorso + "\\";
                else if (CB_Dir.SelectedIndex == 4) TmpDirPregeo = Percorso + "\\";
                else if (CB_Dir.SelectedIndex == 5) TmpDirAscii = Percorso + "\\";
                else if (CB_Dir.SelectedIndex == 6) TmpDirpfCADCatasto = Percorso + "\\";
                else if (CB_Dir.SelectedIndex == 7) TmpDirImgRaster = Percorso + "\\";
                else if (CB_Dir.SelectedIndex == 8) TmpDirDrv = Percorso + "\\";
                else if (CB_Dir.SelectedIndex == 10) TmpDirTAF = Percorso + "\\";
                else if (CB_Dir.SelectedIndex == 11) TmpDirMisurate = Percorso + "\\";
            }
            // Re-runs the selection handler so the label shows the new path right away.
            CB_Dir_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// AL_Memory holds the entry names from the last scan, compared on each tick with the fresh
        /// names collected in AL_MemoryTmp.
        /// </summary>
        ArrayList AL_Memory = new ArrayList();
        ArrayList AL_MemoryTmp = new ArrayList();
        TextBox TextBoxDaModificare = new TextBox();
        bool ControlloInCorso=false;

        /// <summary>
        /// Runs every 2000 ms while the window is open and keeps Pnl_SD and its list in step with
        /// what the root folder holds.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Flag guard: a tick that arrives while a scan is still running returns at once.
            if (ControlloInCorso) return;
            ControlloInCorso=true;

            AL_MemoryTmp.Clear();
            bool Usb=false;
            
            // Scans the entries directly under the file-system root "\".
            DirectoryInfo dInfo = new DirectoryInfo("\\");
            foreach (FileSystemInfo fInfo in dInfo.GetFileSystemInfos())
            {
                // An entry is counted only when its attributes contain every bit of the 272 mask.
                if (272 == ((int)fInfo.Attributes & 272))
                {
                    AL_MemoryTmp.Add(fInfo.Name);
                    Usb = true;
                }
            }
            if (Usb==true)
            {
                Pnl_SD.Visible = true;

                // With equal counts, the lists are compared position by position, and the view is
                // rebuilt only when some entry differs.
                if (AL_Memory.Count == AL_MemoryTmp.Count)
                {
                    bool Variato = false;
                    for (int i = 0; i < AL_Memory.Count; i++)
                    {
                        if (AL_Memory[i] != AL_MemoryTmp[i]) Variato = true;
                    }
                    if (Variato == true)
                    {
                        AL_Memory.Clear();
                        AL_Memory = AL_MemoryTmp;
                        RicaricaLV();
                    }
                }
                else
                {
                    // A different count always rebuilds the list view.
                    AL_Memory = AL_MemoryTmp;
                    RicaricaLV();
                }
            }
            else
            {
                // No matching entry: the remembered list is emptied and the storage panel is
                // hidden.
                AL_Memory.Clear();
                Pnl_SD.Visible = false;
            }
            // Cleared on every path that reaches here; an exception thrown during the scan would
            // leave it set and stop later ticks.
            ControlloInCorso=false;
        }

        /// <summary>
        /// Rebuilds LV_Memory from AL_Memory in order, one item per name, each with image index 0.
        /// </summary>
        private void RicaricaLV()
        {
            // ListView.Clear removes both items and columns before the list is refilled.
            LV_Memory.Clear();
            for (int i = 0; i < AL_Memory.Count; i++)
            {
                System.Windows.Forms.ListViewItem lvi = new System.Windows.Forms.ListViewItem();
                lvi.Text = AL_Memory[i].ToString();
                LV_Memory.Items.Add(lvi).ImageIndex = 0;
            }
        }

        /// <summary>
        /// Data export: moves the working folders onto a memory card and points the globals at the
        /// new places.
        /// </summary>
        private void button3_Click(object sender, System.EventArgs e)
        {
            string SD = "";
            // The first of the two card folders that exists decides the destination; if neither
            // exists, the message below is shown and nothing is moved.
            if (System.IO.Directory.Exists("\\Scheda di memoria")) SD = "\\Scheda di memoria\\selviTra Mobile";
            else if (System.IO.Directory.Exists("\\SD Card")) SD = "\\SD Card\\selviTra Mobile";
            if (SD != "")
            {
            
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // Creates the destination folder on the card if needed, then copies Note.txt
                // there, overwriting any copy already present.
                if (System.IO.Directory.Exists(SD) == false) System.IO.Directory.CreateDirectory(SD);
                System.IO.File.Copy(SettaggiGlobali.DirProgramma + "Note.txt", SD + "\\Note.txt", true);
                //Cartelle backup
                System.IO.Directory.Move(welveVan.Stringhe.SubStringa(SettaggiGlobali.DirLavoriBackup, 0, SettaggiGlobali.DirLavoriBackup.Length - 1), @"\Scheda di memoria\selviTra Mobile\BAK");
                // Each global is changed only after its Move has returned, so if one step throws,
                // the globals for that and later folders still name the old places.
                SettaggiGlobali.DirLavoriBackup = @"\Scheda di memoria\selviTra Mobile\BAK\";
                if(System.IO.Directory.Exists(@"\Scheda di memoria\selviTra Mobile\Data"))System.IO.Directory.Delete(@"\Scheda di memoria\selviTra Mobile\Data");
                // SubStringa drops the last character, the trailing backslash, because the folder
                // itself is what gets moved; "\App\Dati\" becomes "\App\Dati".
                System.IO.Directory.Move(Stringhe.SubStringa(SettaggiGlobali.DirLavori, 0, SettaggiGlobali.DirLavori.Length - 1), @"\Scheda di memoria\selviTra Mobile\Data");
                SettaggiGlobali.DirLavori = @"\Scheda di memoria\selviTra Mobile\Data\";
                // Recreates the folder named by DirTMP straight after the jobs folder has been
                // moved.
                System.IO.Directory.CreateDirectory(SettaggiGlobali.DirTMP);
                //Drv
                if (System.IO.Directory.Exists(@"\Scheda di memoria\selviTra Mobile\Drv")) System.IO.Directory.Delete(@"\Scheda di memoria\selviTra Mobile\Drv");
                System.IO.Directory.Move(Stringhe.SubStringa(SettaggiGlobali.DirDrv, 0, SettaggiGlobali.DirDrv.Length - 1), @"\Scheda di memoria\selviTra Mobile\Drv");
                SettaggiGlobali.DirDrv = @"\Scheda di memoria\selviTra Mobile\Drv\";
                //TAF
                if (System.IO.Directory.Exists(@"\Scheda di memoria\selviTra Mobile\TAF")) System.IO.Directory.Delete(@"\Scheda di memoria\selviTra Mobile\TAF");
                System.IO.Directory.Move(Stringhe.SubStringa(SettaggiGlobali.DirTAF, 0, SettaggiGlobali.DirTAF.Length - 1), @"\Scheda di memoria\selviTra Mobile\TAF");
                SettaggiGlobali.DirTAF = @"\Scheda di memoria\selviTra Mobile\TAF\";
                //Disegni
                if (System.IO.Directory.Exists(@"\Scheda di memoria\selviTra Mobile\Disegni")) System.IO.Directory.Delete(@"\Scheda di memoria\selviTra Mobile\Disegni");
                System.IO.Directory.Move(Stringhe.SubStringa(SettaggiGlobali.DirDisegni, 0, SettaggiGlobali.DirDisegni.Length - 1), @"\Scheda di memoria\selviTra Mobile\Disegni");
                SettaggiGlobali.DirDisegni = @"\Scheda di memoria\selviTra Mobile\Disegni\";
                //Pregeo
                if (System.IO.Directory.Exists(@"\Scheda di memoria\selviTra Mobile\Pregeo")) System.IO.Directory.Delete(@"\Scheda di memoria\selviTra Mobile\Pregeo");
                System.IO.Directory.Move(Stringhe.SubStringa(SettaggiGlobali.DirFilePregeo, 0, SettaggiGlobali.DirFilePregeo.Length - 1), @"\Scheda di memoria\selviTra Mobile\Pregeo");
                SettaggiGlobali.DirFilePregeo = @"\Scheda di memoria\selviTra Mobile\Pregeo\";
                //Coordinate
                if (System.IO.Directory.Exists(@"\Scheda di memoria\selviTra Mobile\OutTxt")) System.IO.Directory.Delete(@"\Scheda di memoria\selviTra Mobile\OutTxt");
                System.IO.Directory.Move(Stringhe.SubStringa(SettaggiGlobali.DirFileAscii, 0, SettaggiGlobali.DirFileAscii.Length - 1), @"\Scheda di memoria\selviTra Mobile\OutTxt");
                SettaggiGlobali.DirFileAscii = @"\Scheda di memoria\selviTra Mobile\OutTxt\";
                //selviTra Catasto
                if (System.IO.Directory.Exists(@"\Scheda di memoria\selviTra Mobile\selviTra Catasto")) System.IO.Directory.Delete(@"\Scheda di memoria\selviTra Mobile\selviTra Catasto");
                System.IO.Directory.Move(Stringhe.SubStringa(SettaggiGlobali.DirFilepfCAD, 0, SettaggiGlobali.DirFilepfCAD.Length - 1), @"\Scheda di memoria\selviTra Mobile\selviTra Catasto");
                SettaggiGlobali.DirFilepfCAD = @"\Scheda di memoria\selviTra Mobile\selviTra Catasto\";
                //Raster
                if (System.IO.Directory.Exists(@"\Scheda di memoria\selviTra Mobile\Raster")) System.IO.Directory.Delete(@"\Scheda di memoria\selviTra Mobile\Raster");
                System.IO.Directory.Move(Stringhe.SubStringa(SettaggiGlobali.DirImgRaster, 0, SettaggiGlobali.DirImgRaster.Length - 1), @"\Scheda di memoria\selviTra Mobile\Raster");
                SettaggiGlobali.DirImgRaster = @"\Scheda di memoria\selviTra Mobile\Raster\";

                // Not moved on its own: it is pointed at a subfolder of the Drv folder that was
                // just moved to the card.
                SettaggiGlobali.DirFileStrum = @"\Scheda di memoria\selviTra Mobile\Drv\RAW Strumento\";

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                this.Refresh();

                // Set only after every move has succeeded.
                SettaggiGlobali.UtilizzoSD = true;
            }
            else System.Windows.Forms.MessageBox.Show(Trd.Trad("Impossibile completare la scrittura su disco: SD mancante£Unable to finish the writing: SD missing"), DatiApplicazione.Titolo);
        }

        /// <summary>
        /// Default button: resets the selected entry's Tmp copy to a subfolder of the program
        /// directory, e.g. entry 3 becomes DirProgramma + "Disegni\"; DirProgramma is joined
        /// directly, so it is expected to end with a separator.
        /// </summary>
        private void button4_Click(object sender, System.EventArgs e)
        {
            if (CB_Dir.SelectedIndex == 1) TmpDirLavori = SettaggiGlobali.DirProgramma + "Dati\\";
            else if (CB_Dir.SelectedIndex == 2) TmpDirLavoriBAK = SettaggiGlobali.DirProgramma + "Bak\\";
            else if (CB_Dir.SelectedIndex == 9) TmpDirFileStrum = SettaggiGlobali.DirProgramma + "Raw Strumento";
            else if (CB_Dir.SelectedIndex == 3) TmpDirDisegni = SettaggiGlobali.DirProgramma + "Disegni\\";
            else if (CB_Dir.SelectedIndex == 4) TmpDirPregeo = SettaggiGlobali.DirProgramma + "Pregeo\\";
            else if (CB_Dir.SelectedIndex == 5) TmpDirAscii = SettaggiGlobali.DirProgramma + "OutTxt\\";
            else if (CB_Dir.SelectedIndex == 6) TmpDirpfCADCatasto = SettaggiGlobali.DirProgramma + "selviTra Catasto\\";
            else if (CB_Dir.SelectedIndex == 7) TmpDirImgRaster = SettaggiGlobali.DirProgramma + "Raster\\";
            else if (CB_Dir.SelectedIndex == 8) TmpDirDrv = SettaggiGlobali.DirProgramma + "Drv\\";
            else if (CB_Dir.SelectedIndex == 10) TmpDirTAF = SettaggiGlobali.DirProgramma + "TAF\\";
            else if (CB_Dir.SelectedIndex == 11) TmpDirMisurate = SettaggiGlobali.DirProgramma + "Misurate\\";
            // Refreshes the path label; the handler does not use sender or e, so nulls are passed.
            CB_Dir_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Closes without saving; clearing the three flags means the next opening shows only the
        /// panels the caller sets again.
        /// </summary>
        private void BT_Chiudi_Click(object sender, System.EventArgs e)
        {
            SettaggiGlobali.Grafica = false;
            SettaggiGlobali.Elaborazione = false;
            SettaggiGlobali.Directory = false;
            this.Close();
        }

        /// <summary>
        /// Writes the visible panels through SalvaModifiche, then clears the flags and closes like
        /// the close button.
        /// </summary>
        private void PB_Salva_Click(object sender, System.EventArgs e)
        {
            SalvaModifiche();
            SettaggiGlobali.Grafica = false;
            SettaggiGlobali.Elaborazione = false;
            SettaggiGlobali.Directory = false;
            this.Close();
        }

    }
}
