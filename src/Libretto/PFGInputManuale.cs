/*
 * Lets the user record stations and measured points in the shared field book DatiLavoro.Libretto,
 * either by typing values or by taking readings that arrive from a total station. The form has two
 * modes, kept in IsStation. Station mode writes Tipo "1" records. Point mode writes Tipo "2"
 * records with angles, slope distance and heights. A free-station path writes one station plus one
 * record per sighting listed in FinLavoro.DatiStazioneLibera. Static entry points reach the live
 * form through Finestre.FinInputManuale and fill its boxes under the InEdit guard, then copy
 * decimal values into hidden labels that SalvaDatiAttuali reads. After each save AggiornaCampi
 * proposes the next point name, and Lavoro.SalvaDatiLavoro writes the book out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using welveVan.Strumento;
using welveVan.EditorTesti;
using welveVan.Topografia;

namespace welveVan.Libretto
{
  //------------------------------------------------------------------------------------------------
  //CLASSE PRINCIPALE GESTIONE INPUT DA TASTIERA
  //SEMPRE ATTIVA PER GESTIONE DATI DALLO STRUMENTO
  //------------------------------------------------------------------------------------------------
  public class PFGInputManuale : Form
  {
    /// <summary>
    /// True while the form is in station mode, where saves create Tipo "1" records and the
    /// measurement panels are hidden. PFGInputManuale_Load sets it to false when the book already
    /// holds records, and PB_IsStazione_Click toggles it.
    /// </summary>
    bool IsStation = true;
    /// <summary>
    /// Set while code writes into the text boxes, so the TextChanged filters return at once instead
    /// of removing characters such as "°" that the code puts there on purpose. Every writer must
    /// clear it again afterwards, or typed input stops being checked.
    /// </summary>
    bool InEdit = false;
    /// <summary>
    /// Hit area tested in PFGInputManuale_MouseUp, given in units of a 240×320 reference screen and
    /// scaled with integer division. The two bracketed terms add a vertical offset that is zero on
    /// a 3:4 screen: at 480×640, 480/12 and 640/16 are both 40, and 480/6 and 640/8 are both 80. At
    /// 640×480 they give 53-30 plus 106-60, which is 69, so the area is x=18, y=138+69=207, width
    /// 298, height 72.
    /// </summary>
    Rectangle Bt_StazioneLibera = new Rectangle((7) * DatiApplicazione.SchermoLarghezza / 240,
                                                (92) * DatiApplicazione.SchermoAltezza / 320 + (DatiApplicazione.SchermoLarghezza/12 - DatiApplicazione.SchermoAltezza/16) + (DatiApplicazione.SchermoLarghezza/6 - DatiApplicazione.SchermoAltezza/8),
                                                (112) * DatiApplicazione.SchermoLarghezza / 240,
                                                (48) * DatiApplicazione.SchermoAltezza / 320);

    /// <summary>
    /// Same scaling and offset as Bt_StazioneLibera, one column to the right and 49 reference units
    /// lower. A mouse release inside it opens GeometriaRilievo.
    /// </summary>
    Rectangle Bt_VisBattuteAvanti = new Rectangle((120) * DatiApplicazione.SchermoLarghezza / 240,
                                                  (141) * DatiApplicazione.SchermoAltezza / 320 + (DatiApplicazione.SchermoLarghezza/12 - DatiApplicazione.SchermoAltezza/16) + (DatiApplicazione.SchermoLarghezza/6 - DatiApplicazione.SchermoAltezza/8),
                                                  (112) * DatiApplicazione.SchermoLarghezza / 240,
                                                  (48) * DatiApplicazione.SchermoAltezza / 320);

    int MenuAperto = 0;
    int HStazione = 0;

    public TextBox Tb_DInc;                 //DISTANZA INCLINATA
    private TextBox Tb_Zen;                  //ZENITH
    private TextBox Tb_Hpris;                //ALTEZZA DISTANZIOMETRO

    private TextBox Tb_NomePunto;            //NOME PUNTO RILIEVO
    private Label LB_NomePT;                //STRINGA "NOME PUNTO"
    private Label LB_Nota;                  //STRINGA "NOTA"
    private Label LB_Hst;                   //STRINGA "H ST"
    private Label LB_Hprism;                //STRINGA "H PRISMA"

    private Label LB_Dato1Cent;             //ANGOLO DI CAMPAGNA IN CENTESIMALI
    private Label LB_Dato2Cent;             //ZENITH IN CENTESIMALI
    private Label LB_Dato3Cent;             //DISTANZA INCLINATA
    /// <summary>
    /// Both width and height are scaled by the screen width, so this area stays square whatever the
    /// aspect ratio.
    /// </summary>
    Rectangle Bt_Strumento = new Rectangle((193 * DatiApplicazione.SchermoLarghezza) / 240, (0 * DatiApplicazione.SchermoAltezza) / 320, (20 * DatiApplicazione.SchermoLarghezza) / 240, (20 * DatiApplicazione.SchermoLarghezza) / 240);

    Graphics g;
    Rectangle H_ACamp;

    public PFGInputManuale()
    {
      InitializeComponent();
      // CreateGraphics needs the form's controls in place, so it runs after InitializeComponent.
      // The Graphics object obtained here is released in Dispose.
      g = this.CreateGraphics();
    }

    protected override void Dispose(bool disposing)
    {
      g.Dispose();                                  //EFFETTUATO INCONDIZIONATAMENTE IN CASO DI EWENTUALI ERRORI:  OCCHIO....
      if (disposing && components != null) components.Dispose();
      base.Dispose(disposing);
    }
    //APERTURA DATI 
    ComboBox comboBox1;

    ContextMenu CM_Menu_File;
    ContextMenu CM_Menu_Imposta;
    Timer Tmr_Intervallo;
    public Timer TimerAus;
    Timer Tmr_AperturaComunicazione;
    Timer Tmr_GestTime;
    MenuItem menuItem1;
    MenuItem MI_EditaTipologie;
    ComboBox CB_Tipol;
    MenuItem MI_Salva_Libretto;
    MenuItem MI_File_Chiudi;
    public MenuItem MI_Strumento_CRS;
    public MenuItem MI_Strumento_FINE;
    public MenuItem MI_Strumento_TRK;
    MenuItem menuItem5;
    public MenuItem menuItem6;
    MenuItem menuItem7;
    MenuItem menuItem8;
    MenuItem menuItem2;
    MenuItem menuItem3;
    MenuItem MI_Imposta_AngoliCentesimali;
    MenuItem MI_Imposta_AngoliSessagesimali;
    ComboBox CBStazApp;

    public TextBox Tb_Dislvl;
    public TextBox TB_HStaz;
    public TextBox Tb_HPal;
    public TextBox TB_DislvlHstaz;
    ImageList IL_Geometria;

    private PictureBox PB_IsStazione;
    private PictureBox pictureBox2;
    private PictureBox pictureBox3;
    private PictureBox pictureBox4;
    private PictureBox pictureBox5;
    private PictureBox pictureBox6;
    private PictureBox pictureBox7;
    private PictureBox pictureBox8;
    private PictureBox pictureBox10;
    private PictureBox pictureBox11;
    private PictureBox PB_SalvaMisura;
    private PictureBox PB_Geometria;
    private ImageList IL_Bottoni;
    private PictureBox PB_MisuraAngoli;
    private PictureBox PB_Dist;
    private PictureBox PB_Zenith;
    private PictureBox PB_Campagna;
    private PictureBox PB_Chiudi;
    private PictureBox PB_Impostazioni;
    private Panel Pnl_Settaggi;
    private CheckBox CBZenith;
    private Label label4;
    private Label label12;
    private Label label11;
    private Label label10;
    public NumericUpDown NUD_Intervallo;
    public RadioButton RB_AutoDaStrum;
    public RadioButton RB_Manuale;
    private Button BT_Imposta;
    private Panel panel1;
    private Panel panel2;
    public TextBox TB_HStazione;
    private PictureBox pictureBox1;
    private PictureBox PB_STLibera;
    private TextBox TB_DistR;
    private TextBox Tb_ACamp;
    public RadioButton RB_Continuo;
    private Panel panel3;
    private RadioButton RB_Sess;
    private RadioButton RB_Cent;
    private TextBox textBox1;
    private PictureBox pictureBox9;
    private Label label1;
    private PictureBox PB_MisuraDHV;
    private PictureBox pictureBox12;
    private IContainer components;
    

    /// <summary>
    /// Creates every control, loads images from the form resources and wires the event handlers.
    /// Positions are fixed pixels for a 980×571 client area, unlike the scaled hit rectangles.
    /// Pnl_Settaggi is added to Controls last, which puts it at the back of the z-order, and starts
    /// hidden. NUD_Intervallo is limited to 1–60 and starts at 10.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PFGInputManuale));
      this.LB_NomePT = new System.Windows.Forms.Label();
      this.Tb_NomePunto = new System.Windows.Forms.TextBox();
      this.LB_Nota = new System.Windows.Forms.Label();
      this.comboBox1 = new System.Windows.Forms.ComboBox();
      this.Tb_DInc = new System.Windows.Forms.TextBox();
      this.Tb_Zen = new System.Windows.Forms.TextBox();
      this.Tb_Hpris = new System.Windows.Forms.TextBox();
      this.LB_Hst = new System.Windows.Forms.Label();
      this.LB_Hprism = new System.Windows.Forms.Label();
      this.CBStazApp = new System.Windows.Forms.ComboBox();
      this.menuItem1 = new System.Windows.Forms.MenuItem();
      this.MI_EditaTipologie = new System.Windows.Forms.MenuItem();
      this.CB_Tipol = new System.Windows.Forms.ComboBox();
      this.Tmr_Intervallo = new System.Windows.Forms.Timer(this.components);
      this.TimerAus = new System.Windows.Forms.Timer(this.components);
      this.Tmr_AperturaComunicazione = new System.Windows.Forms.Timer(this.components);
      this.CM_Menu_File = new System.Windows.Forms.ContextMenu();
      this.MI_Salva_Libretto = new System.Windows.Forms.MenuItem();
      this.MI_File_Chiudi = new System.Windows.Forms.MenuItem();
      this.MI_Strumento_CRS = new System.Windows.Forms.MenuItem();
      this.MI_Strumento_FINE = new System.Windows.Forms.MenuItem();
      this.MI_Strumento_TRK = new System.Windows.Forms.MenuItem();
      this.menuItem5 = new System.Windows.Forms.MenuItem();
      this.menuItem6 = new System.Windows.Forms.MenuItem();
      this.menuItem7 = new System.Windows.Forms.MenuItem();
      this.menuItem8 = new System.Windows.Forms.MenuItem();
      this.CM_Menu_Imposta = new System.Windows.Forms.ContextMenu();
      this.menuItem2 = new System.Windows.Forms.MenuItem();
      this.menuItem3 = new System.Windows.Forms.MenuItem();
      this.MI_Imposta_AngoliCentesimali = new System.Windows.Forms.MenuItem();
      this.MI_Imposta_AngoliSessagesimali = new System.Windows.Forms.MenuItem();
      this.Tmr_GestTime = new System.Windows.Forms.Timer(this.components);
      this.LB_Dato1Cent = new System.Windows.Forms.Label();
      this.LB_Dato2Cent = new System.Windows.Forms.Label();
      this.LB_Dato3Cent = new System.Windows.Forms.Label();
      this.Tb_Dislvl = new System.Windows.Forms.TextBox();
      this.TB_HStaz = new System.Windows.Forms.TextBox();
      this.Tb_HPal = new System.Windows.Forms.TextBox();
      this.TB_DislvlHstaz = new System.Windows.Forms.TextBox();
      this.IL_Geometria = new System.Windows.Forms.ImageList(this.components);
      this.IL_Bottoni = new System.Windows.Forms.ImageList(this.components);
      this.Pnl_Settaggi = new System.Windows.Forms.Panel();
      this.panel3 = new System.Windows.Forms.Panel();
      this.RB_Sess = new System.Windows.Forms.RadioButton();
      this.RB_Cent = new System.Windows.Forms.RadioButton();
      this.CBZenith = new System.Windows.Forms.CheckBox();
      this.label4 = new System.Windows.Forms.Label();
      this.label12 = new System.Windows.Forms.Label();
      this.label11 = new System.Windows.Forms.Label();
      this.label10 = new System.Windows.Forms.Label();
      this.NUD_Intervallo = new System.Windows.Forms.NumericUpDown();
      this.RB_AutoDaStrum = new System.Windows.Forms.RadioButton();
      this.RB_Manuale = new System.Windows.Forms.RadioButton();
      this.RB_Continuo = new System.Windows.Forms.RadioButton();
      this.pictureBox12 = new System.Windows.Forms.PictureBox();
      this.PB_MisuraDHV = new System.Windows.Forms.PictureBox();
      this.label1 = new System.Windows.Forms.Label();
      this.TB_HStazione = new System.Windows.Forms.TextBox();
      this.BT_Imposta = new System.Windows.Forms.Button();
      this.panel1 = new System.Windows.Forms.Panel();
      this.Tb_ACamp = new System.Windows.Forms.TextBox();
      this.TB_DistR = new System.Windows.Forms.TextBox();
      this.pictureBox2 = new System.Windows.Forms.PictureBox();
      this.pictureBox3 = new System.Windows.Forms.PictureBox();
      this.pictureBox4 = new System.Windows.Forms.PictureBox();
      this.pictureBox11 = new System.Windows.Forms.PictureBox();
      this.pictureBox5 = new System.Windows.Forms.PictureBox();
      this.pictureBox10 = new System.Windows.Forms.PictureBox();
      this.pictureBox6 = new System.Windows.Forms.PictureBox();
      this.textBox1 = new System.Windows.Forms.TextBox();
      this.pictureBox8 = new System.Windows.Forms.PictureBox();
      this.pictureBox7 = new System.Windows.Forms.PictureBox();
      this.panel2 = new System.Windows.Forms.Panel();
      this.pictureBox9 = new System.Windows.Forms.PictureBox();
      this.PB_SalvaMisura = new System.Windows.Forms.PictureBox();
      this.PB_MisuraAngoli = new System.Windows.Forms.PictureBox();
      this.PB_Dist = new System.Windows.Forms.PictureBox();
      this.PB_Zenith = new System.Windows.Forms.PictureBox();
      this.PB_Campagna = new System.Windows.Forms.PictureBox();
      this.PB_STLibera = new System.Windows.Forms.PictureBox();
      this.PB_Impostazioni = new System.Windows.Forms.PictureBox();
      this.PB_Chiudi = new System.Windows.Forms.PictureBox();
      this.PB_Geometria = new System.Windows.Forms.PictureBox();
      this.PB_IsStazione = new System.Windows.Forms.PictureBox();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.Pnl_Settaggi.SuspendLayout();
      this.panel3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.NUD_Intervallo)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.PB_MisuraDHV)).BeginInit();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
      this.panel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.PB_SalvaMisura)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.PB_MisuraAngoli)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.PB_Dist)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.PB_Zenith)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.PB_Campagna)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.PB_STLibera)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.PB_Impostazioni)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.PB_Chiudi)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.PB_Geometria)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.PB_IsStazione)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.SuspendLayout();
      // 
      // LB_NomePT
      // 
      this.LB_NomePT.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.LB_NomePT.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LB_NomePT.ForeColor = System.Drawing.Color.White;
      this.LB_NomePT.Location = new System.Drawing.Point(85, 46);
      this.LB_NomePT.Name = "LB_NomePT";
      this.LB_NomePT.Size = new System.Drawing.Size(86, 36);
      this.LB_NomePT.TabIndex = 13;
      this.LB_NomePT.Text = "Name";
      // 
      // Tb_NomePunto
      // 
      this.Tb_NomePunto.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Tb_NomePunto.Location = new System.Drawing.Point(215, 45);
      this.Tb_NomePunto.Name = "Tb_NomePunto";
      this.Tb_NomePunto.Size = new System.Drawing.Size(172, 31);
      this.Tb_NomePunto.TabIndex = 12;
      // 
      // LB_Nota
      // 
      this.LB_Nota.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.LB_Nota.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LB_Nota.ForeColor = System.Drawing.Color.White;
      this.LB_Nota.Location = new System.Drawing.Point(541, 43);
      this.LB_Nota.Name = "LB_Nota";
      this.LB_Nota.Size = new System.Drawing.Size(70, 36);
      this.LB_Nota.TabIndex = 11;
      this.LB_Nota.Text = "Note";
      this.LB_Nota.Click += new System.EventHandler(this.LB_Nota_Click);
      // 
      // comboBox1
      // 
      this.comboBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.comboBox1.Location = new System.Drawing.Point(639, 45);
      this.comboBox1.Name = "comboBox1";
      this.comboBox1.Size = new System.Drawing.Size(298, 33);
      this.comboBox1.TabIndex = 10;
      this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
      this.comboBox1.Click += new System.EventHandler(this.comboBox1_Click);
      // 
      // Tb_DInc
      // 
      this.Tb_DInc.BackColor = System.Drawing.Color.White;
      this.Tb_DInc.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Tb_DInc.Location = new System.Drawing.Point(743, 27);
      this.Tb_DInc.Name = "Tb_DInc";
      this.Tb_DInc.Size = new System.Drawing.Size(213, 31);
      this.Tb_DInc.TabIndex = 3;
      this.Tb_DInc.TextChanged += new System.EventHandler(this.Tb_Dato1_TextChanged);
      // 
      // Tb_Zen
      // 
      this.Tb_Zen.BackColor = System.Drawing.Color.White;
      this.Tb_Zen.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Tb_Zen.Location = new System.Drawing.Point(408, 28);
      this.Tb_Zen.Name = "Tb_Zen";
      this.Tb_Zen.Size = new System.Drawing.Size(213, 31);
      this.Tb_Zen.TabIndex = 0;
      this.Tb_Zen.TextChanged += new System.EventHandler(this.Tb_Zen_TextChanged);
      // 
      // Tb_Hpris
      // 
      this.Tb_Hpris.BackColor = System.Drawing.Color.White;
      this.Tb_Hpris.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.Tb_Hpris.Location = new System.Drawing.Point(157, 0);
      this.Tb_Hpris.Name = "Tb_Hpris";
      this.Tb_Hpris.Size = new System.Drawing.Size(72, 21);
      this.Tb_Hpris.TabIndex = 1;
      this.Tb_Hpris.Text = "0";
      this.Tb_Hpris.Visible = false;
      this.Tb_Hpris.TextChanged += new System.EventHandler(this.Tb_Hpris_TextChanged);
      // 
      // LB_Hst
      // 
      this.LB_Hst.ForeColor = System.Drawing.Color.White;
      this.LB_Hst.Location = new System.Drawing.Point(0, 4);
      this.LB_Hst.Name = "LB_Hst";
      this.LB_Hst.Size = new System.Drawing.Size(40, 16);
      this.LB_Hst.TabIndex = 3;
      this.LB_Hst.Text = "H St";
      this.LB_Hst.Visible = false;
      // 
      // LB_Hprism
      // 
      this.LB_Hprism.ForeColor = System.Drawing.Color.White;
      this.LB_Hprism.Location = new System.Drawing.Point(116, 4);
      this.LB_Hprism.Name = "LB_Hprism";
      this.LB_Hprism.Size = new System.Drawing.Size(40, 16);
      this.LB_Hprism.TabIndex = 2;
      this.LB_Hprism.Text = "H Pr";
      this.LB_Hprism.Visible = false;
      // 
      // CBStazApp
      // 
      this.CBStazApp.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.CBStazApp.Location = new System.Drawing.Point(402, 92);
      this.CBStazApp.Name = "CBStazApp";
      this.CBStazApp.Size = new System.Drawing.Size(130, 33);
      this.CBStazApp.TabIndex = 1;
      // 
      // menuItem1
      // 
      this.menuItem1.Index = -1;
      this.menuItem1.Text = "Salva tipologia";
      this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
      // 
      // MI_EditaTipologie
      // 
      this.MI_EditaTipologie.Index = -1;
      this.MI_EditaTipologie.Text = "Archivio tipologie";
      this.MI_EditaTipologie.Click += new System.EventHandler(this.MI_EditaTipologie_Click);
      // 
      // CB_Tipol
      // 
      this.CB_Tipol.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.CB_Tipol.Location = new System.Drawing.Point(637, 89);
      this.CB_Tipol.Name = "CB_Tipol";
      this.CB_Tipol.Size = new System.Drawing.Size(92, 33);
      this.CB_Tipol.TabIndex = 16;
      this.CB_Tipol.Visible = false;
      this.CB_Tipol.SelectedIndexChanged += new System.EventHandler(this.CB_Tipol_SelectedIndexChanged);
      // 
      // Tmr_Intervallo
      // 
      this.Tmr_Intervallo.Interval = 1000;
      this.Tmr_Intervallo.Tick += new System.EventHandler(this.Tmr_Intervallo_Tick);
      // 
      // Tmr_AperturaComunicazione
      // 
      this.Tmr_AperturaComunicazione.Interval = 1000;
      // 
      // CM_Menu_File
      // 
      this.CM_Menu_File.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MI_Salva_Libretto,
            this.MI_File_Chiudi});
      // 
      // MI_Salva_Libretto
      // 
      this.MI_Salva_Libretto.Index = 0;
      this.MI_Salva_Libretto.Text = "Salva libretto";
      this.MI_Salva_Libretto.Click += new System.EventHandler(this.MI_Salva_Libretto_Click);
      // 
      // MI_File_Chiudi
      // 
      this.MI_File_Chiudi.Index = 1;
      this.MI_File_Chiudi.Text = "Chiudi";
      this.MI_File_Chiudi.Click += new System.EventHandler(this.MI_File_Chiudi_Click);
      // 
      // MI_Strumento_CRS
      // 
      this.MI_Strumento_CRS.Enabled = false;
      this.MI_Strumento_CRS.Index = -1;
      this.MI_Strumento_CRS.Text = "Set CRS";
      this.MI_Strumento_CRS.Click += new System.EventHandler(this.MI_Strumento_CRS_Click);
      // 
      // MI_Strumento_FINE
      // 
      this.MI_Strumento_FINE.Enabled = false;
      this.MI_Strumento_FINE.Index = -1;
      this.MI_Strumento_FINE.Text = "Set END";
      this.MI_Strumento_FINE.Click += new System.EventHandler(this.MI_Strumento_FINE_Click);
      // 
      // MI_Strumento_TRK
      // 
      this.MI_Strumento_TRK.Enabled = false;
      this.MI_Strumento_TRK.Index = -1;
      this.MI_Strumento_TRK.Text = "Set TRK";
      this.MI_Strumento_TRK.Click += new System.EventHandler(this.MI_Strumento_TRK_Click);
      // 
      // menuItem5
      // 
      this.menuItem5.Index = -1;
      this.menuItem5.Text = "-";
      // 
      // menuItem6
      // 
      this.menuItem6.Index = -1;
      this.menuItem6.Text = "Set instrument";
      this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
      // 
      // menuItem7
      // 
      this.menuItem7.Index = -1;
      this.menuItem7.Text = "Transmission parameters";
      this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
      // 
      // menuItem8
      // 
      this.menuItem8.Index = -1;
      this.menuItem8.Text = "Starts";
      this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
      // 
      // CM_Menu_Imposta
      // 
      this.CM_Menu_Imposta.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem2,
            this.menuItem3});
      // 
      // menuItem2
      // 
      this.menuItem2.Index = 0;
      this.menuItem2.Text = "Modalità registrazione";
      this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
      // 
      // menuItem3
      // 
      this.menuItem3.Index = 1;
      this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MI_Imposta_AngoliCentesimali,
            this.MI_Imposta_AngoliSessagesimali});
      this.menuItem3.Text = "View angles";
      // 
      // MI_Imposta_AngoliCentesimali
      // 
      this.MI_Imposta_AngoliCentesimali.Index = 0;
      this.MI_Imposta_AngoliCentesimali.Text = "Centesimals";
      // 
      // MI_Imposta_AngoliSessagesimali
      // 
      this.MI_Imposta_AngoliSessagesimali.Index = 1;
      this.MI_Imposta_AngoliSessagesimali.Text = "Sessacentesimals";
      // 
      // LB_Dato1Cent
      // 
      this.LB_Dato1Cent.ForeColor = System.Drawing.Color.White;
      this.LB_Dato1Cent.Location = new System.Drawing.Point(12, 480);
      this.LB_Dato1Cent.Name = "LB_Dato1Cent";
      this.LB_Dato1Cent.Size = new System.Drawing.Size(14, 14);
      this.LB_Dato1Cent.TabIndex = 6;
      this.LB_Dato1Cent.Text = "0";
      this.LB_Dato1Cent.Visible = false;
      // 
      // LB_Dato2Cent
      // 
      this.LB_Dato2Cent.ForeColor = System.Drawing.Color.White;
      this.LB_Dato2Cent.Location = new System.Drawing.Point(12, 502);
      this.LB_Dato2Cent.Name = "LB_Dato2Cent";
      this.LB_Dato2Cent.Size = new System.Drawing.Size(14, 14);
      this.LB_Dato2Cent.TabIndex = 5;
      this.LB_Dato2Cent.Text = "0";
      this.LB_Dato2Cent.Visible = false;
      // 
      // LB_Dato3Cent
      // 
      this.LB_Dato3Cent.ForeColor = System.Drawing.Color.White;
      this.LB_Dato3Cent.Location = new System.Drawing.Point(12, 524);
      this.LB_Dato3Cent.Name = "LB_Dato3Cent";
      this.LB_Dato3Cent.Size = new System.Drawing.Size(14, 14);
      this.LB_Dato3Cent.TabIndex = 4;
      this.LB_Dato3Cent.Text = "0";
      this.LB_Dato3Cent.Visible = false;
      // 
      // Tb_Dislvl
      // 
      this.Tb_Dislvl.BackColor = System.Drawing.Color.White;
      this.Tb_Dislvl.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Tb_Dislvl.Location = new System.Drawing.Point(743, 92);
      this.Tb_Dislvl.Name = "Tb_Dislvl";
      this.Tb_Dislvl.Size = new System.Drawing.Size(213, 31);
      this.Tb_Dislvl.TabIndex = 20;
      this.Tb_Dislvl.TextChanged += new System.EventHandler(this.Tb_Dislvl_TextChanged);
      // 
      // TB_HStaz
      // 
      this.TB_HStaz.BackColor = System.Drawing.Color.White;
      this.TB_HStaz.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.TB_HStaz.Location = new System.Drawing.Point(53, 156);
      this.TB_HStaz.Name = "TB_HStaz";
      this.TB_HStaz.Size = new System.Drawing.Size(213, 31);
      this.TB_HStaz.TabIndex = 21;
      this.TB_HStaz.Text = "0";
      this.TB_HStaz.TextChanged += new System.EventHandler(this.Tb_Hstaz_TextChanged);
      // 
      // Tb_HPal
      // 
      this.Tb_HPal.BackColor = System.Drawing.Color.White;
      this.Tb_HPal.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Tb_HPal.Location = new System.Drawing.Point(402, 156);
      this.Tb_HPal.Name = "Tb_HPal";
      this.Tb_HPal.Size = new System.Drawing.Size(213, 31);
      this.Tb_HPal.TabIndex = 22;
      this.Tb_HPal.Text = "0";
      // 
      // TB_DislvlHstaz
      // 
      this.TB_DislvlHstaz.BackColor = System.Drawing.Color.White;
      this.TB_DislvlHstaz.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.TB_DislvlHstaz.Location = new System.Drawing.Point(743, 156);
      this.TB_DislvlHstaz.Name = "TB_DislvlHstaz";
      this.TB_DislvlHstaz.Size = new System.Drawing.Size(213, 31);
      this.TB_DislvlHstaz.TabIndex = 23;
      // 
      // IL_Geometria
      // 
      this.IL_Geometria.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IL_Geometria.ImageStream")));
      this.IL_Geometria.TransparentColor = System.Drawing.Color.Transparent;
      this.IL_Geometria.Images.SetKeyName(0, "Geometria1.bmp");
      // 
      // IL_Bottoni
      // 
      this.IL_Bottoni.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IL_Bottoni.ImageStream")));
      this.IL_Bottoni.TransparentColor = System.Drawing.Color.Transparent;
      this.IL_Bottoni.Images.SetKeyName(0, "1.bmp");
      this.IL_Bottoni.Images.SetKeyName(1, "2.bmp");
      // 
      // Pnl_Settaggi
      // 
      this.Pnl_Settaggi.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.Pnl_Settaggi.Controls.Add(this.panel3);
      this.Pnl_Settaggi.Controls.Add(this.CBZenith);
      this.Pnl_Settaggi.Controls.Add(this.label4);
      this.Pnl_Settaggi.Controls.Add(this.label12);
      this.Pnl_Settaggi.Controls.Add(this.label11);
      this.Pnl_Settaggi.Controls.Add(this.label10);
      this.Pnl_Settaggi.Controls.Add(this.NUD_Intervallo);
      this.Pnl_Settaggi.Controls.Add(this.RB_AutoDaStrum);
      this.Pnl_Settaggi.Controls.Add(this.RB_Manuale);
      this.Pnl_Settaggi.Controls.Add(this.CB_Tipol);
      this.Pnl_Settaggi.Controls.Add(this.RB_Continuo);
      this.Pnl_Settaggi.ForeColor = System.Drawing.Color.White;
      this.Pnl_Settaggi.Location = new System.Drawing.Point(2, 1);
      this.Pnl_Settaggi.Name = "Pnl_Settaggi";
      this.Pnl_Settaggi.Size = new System.Drawing.Size(978, 486);
      this.Pnl_Settaggi.TabIndex = 17;
      this.Pnl_Settaggi.Visible = false;
      // 
      // panel3
      // 
      this.panel3.Controls.Add(this.RB_Sess);
      this.panel3.Controls.Add(this.RB_Cent);
      this.panel3.Location = new System.Drawing.Point(16, 381);
      this.panel3.Name = "panel3";
      this.panel3.Size = new System.Drawing.Size(295, 94);
      this.panel3.TabIndex = 12;
      // 
      // RB_Sess
      // 
      this.RB_Sess.AutoSize = true;
      this.RB_Sess.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.RB_Sess.Location = new System.Drawing.Point(45, 58);
      this.RB_Sess.Name = "RB_Sess";
      this.RB_Sess.Size = new System.Drawing.Size(204, 28);
      this.RB_Sess.TabIndex = 16;
      this.RB_Sess.TabStop = true;
      this.RB_Sess.Text = "Angoli sessagesimali";
      this.RB_Sess.UseVisualStyleBackColor = true;
      // 
      // RB_Cent
      // 
      this.RB_Cent.AutoSize = true;
      this.RB_Cent.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.RB_Cent.Location = new System.Drawing.Point(45, 8);
      this.RB_Cent.Name = "RB_Cent";
      this.RB_Cent.Size = new System.Drawing.Size(181, 28);
      this.RB_Cent.TabIndex = 15;
      this.RB_Cent.TabStop = true;
      this.RB_Cent.Text = "Angoli centesimali";
      this.RB_Cent.UseVisualStyleBackColor = true;
      // 
      // CBZenith
      // 
      this.CBZenith.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.CBZenith.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.CBZenith.ForeColor = System.Drawing.Color.White;
      this.CBZenith.Location = new System.Drawing.Point(31, 254);
      this.CBZenith.Name = "CBZenith";
      this.CBZenith.Size = new System.Drawing.Size(471, 31);
      this.CBZenith.TabIndex = 0;
      this.CBZenith.Text = "Usa sempre come cannocchiale dritto.";
      this.CBZenith.UseVisualStyleBackColor = false;
      this.CBZenith.CheckStateChanged += new System.EventHandler(this.CBZenith_CheckStateChanged);
      // 
      // label4
      // 
      this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.label4.Font = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label4.ForeColor = System.Drawing.Color.White;
      this.label4.Location = new System.Drawing.Point(307, 10);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(405, 38);
      this.label4.TabIndex = 1;
      this.label4.Text = "Modalità di registrazione";
      this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // label12
      // 
      this.label12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label12.ForeColor = System.Drawing.Color.White;
      this.label12.Location = new System.Drawing.Point(54, 309);
      this.label12.Name = "label12";
      this.label12.Size = new System.Drawing.Size(785, 59);
      this.label12.TabIndex = 2;
      this.label12.Text = "Nome, nota, tipologia, H prisma e H stazione dovranno essere modificati prima del" +
    " salvataggio del punto.";
      // 
      // label11
      // 
      this.label11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label11.ForeColor = System.Drawing.Color.White;
      this.label11.Location = new System.Drawing.Point(122, 93);
      this.label11.Name = "label11";
      this.label11.Size = new System.Drawing.Size(149, 26);
      this.label11.TabIndex = 3;
      this.label11.Text = "Range of:";
      this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // label10
      // 
      this.label10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label10.ForeColor = System.Drawing.Color.White;
      this.label10.Location = new System.Drawing.Point(354, 95);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(49, 24);
      this.label10.TabIndex = 4;
      this.label10.Text = "sec.";
      // 
      // NUD_Intervallo
      // 
      this.NUD_Intervallo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.NUD_Intervallo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.NUD_Intervallo.ForeColor = System.Drawing.Color.White;
      this.NUD_Intervallo.Location = new System.Drawing.Point(284, 93);
      this.NUD_Intervallo.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
      this.NUD_Intervallo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.NUD_Intervallo.Name = "NUD_Intervallo";
      this.NUD_Intervallo.Size = new System.Drawing.Size(54, 29);
      this.NUD_Intervallo.TabIndex = 5;
      this.NUD_Intervallo.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
      this.NUD_Intervallo.ValueChanged += new System.EventHandler(this.NUD_Intervallo_ValueChanged);
      // 
      // RB_AutoDaStrum
      // 
      this.RB_AutoDaStrum.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.RB_AutoDaStrum.Location = new System.Drawing.Point(31, 194);
      this.RB_AutoDaStrum.Name = "RB_AutoDaStrum";
      this.RB_AutoDaStrum.Size = new System.Drawing.Size(582, 27);
      this.RB_AutoDaStrum.TabIndex = 7;
      this.RB_AutoDaStrum.Text = "Salvare automaticamente i dati ricevuti dalla stazione.";
      this.RB_AutoDaStrum.CheckedChanged += new System.EventHandler(this.RB_CheckedChanged);
      // 
      // RB_Manuale
      // 
      this.RB_Manuale.Checked = true;
      this.RB_Manuale.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.RB_Manuale.Location = new System.Drawing.Point(33, 128);
      this.RB_Manuale.Name = "RB_Manuale";
      this.RB_Manuale.Size = new System.Drawing.Size(379, 40);
      this.RB_Manuale.TabIndex = 9;
      this.RB_Manuale.TabStop = true;
      this.RB_Manuale.Text = "Importare i dati manualmente.";
      this.RB_Manuale.CheckedChanged += new System.EventHandler(this.RB_CheckedChanged);
      // 
      // RB_Continuo
      // 
      this.RB_Continuo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.RB_Continuo.Location = new System.Drawing.Point(33, 51);
      this.RB_Continuo.Name = "RB_Continuo";
      this.RB_Continuo.Size = new System.Drawing.Size(786, 31);
      this.RB_Continuo.TabIndex = 11;
      this.RB_Continuo.Text = "Lo strumento ad intervalli regolari importa la misurazione. Il salvataggio sarà m" +
    "anuale.";
      this.RB_Continuo.CheckedChanged += new System.EventHandler(this.RB_CheckedChanged);
      // 
      // pictureBox12
      // 
      this.pictureBox12.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox12.Image")));
      this.pictureBox12.Location = new System.Drawing.Point(11, 411);
      this.pictureBox12.Name = "pictureBox12";
      this.pictureBox12.Size = new System.Drawing.Size(65, 65);
      this.pictureBox12.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureBox12.TabIndex = 50;
      this.pictureBox12.TabStop = false;
      this.pictureBox12.Click += new System.EventHandler(this.PB_SalvaMisura_Click);
      // 
      // PB_MisuraDHV
      // 
      this.PB_MisuraDHV.Image = ((System.Drawing.Image)(resources.GetObject("PB_MisuraDHV.Image")));
      this.PB_MisuraDHV.Location = new System.Drawing.Point(13, 114);
      this.PB_MisuraDHV.Name = "PB_MisuraDHV";
      this.PB_MisuraDHV.Size = new System.Drawing.Size(65, 65);
      this.PB_MisuraDHV.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.PB_MisuraDHV.TabIndex = 42;
      this.PB_MisuraDHV.TabStop = false;
      this.PB_MisuraDHV.Click += new System.EventHandler(this.PB_MisuraDHV_Click);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Font = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Bold);
      this.label1.ForeColor = System.Drawing.Color.White;
      this.label1.Location = new System.Drawing.Point(80, 135);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(250, 32);
      this.label1.TabIndex = 49;
      this.label1.Text = "Importa Misura";
      // 
      // TB_HStazione
      // 
      this.TB_HStazione.BackColor = System.Drawing.Color.White;
      this.TB_HStazione.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.TB_HStazione.Location = new System.Drawing.Point(90, 297);
      this.TB_HStazione.Name = "TB_HStazione";
      this.TB_HStazione.Size = new System.Drawing.Size(213, 31);
      this.TB_HStazione.TabIndex = 46;
      this.TB_HStazione.Text = "0";
      this.TB_HStazione.TextChanged += new System.EventHandler(this.TB_HStazione_TextChanged);
      // 
      // BT_Imposta
      // 
      this.BT_Imposta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.BT_Imposta.Font = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.BT_Imposta.ForeColor = System.Drawing.Color.White;
      this.BT_Imposta.Location = new System.Drawing.Point(18, 494);
      this.BT_Imposta.Name = "BT_Imposta";
      this.BT_Imposta.Size = new System.Drawing.Size(270, 36);
      this.BT_Imposta.TabIndex = 12;
      this.BT_Imposta.Text = "Salva Configurazione";
      this.BT_Imposta.UseVisualStyleBackColor = false;
      this.BT_Imposta.Visible = false;
      this.BT_Imposta.Click += new System.EventHandler(this.BT_Imposta_Click);
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.Tb_ACamp);
      this.panel1.Controls.Add(this.CBStazApp);
      this.panel1.Controls.Add(this.Tb_Zen);
      this.panel1.Controls.Add(this.Tb_DInc);
      this.panel1.Controls.Add(this.TB_HStaz);
      this.panel1.Controls.Add(this.TB_DistR);
      this.panel1.Controls.Add(this.Tb_Dislvl);
      this.panel1.Controls.Add(this.Tb_HPal);
      this.panel1.Controls.Add(this.TB_DislvlHstaz);
      this.panel1.Controls.Add(this.pictureBox2);
      this.panel1.Controls.Add(this.pictureBox3);
      this.panel1.Controls.Add(this.pictureBox4);
      this.panel1.Controls.Add(this.pictureBox11);
      this.panel1.Controls.Add(this.pictureBox5);
      this.panel1.Controls.Add(this.pictureBox10);
      this.panel1.Controls.Add(this.pictureBox6);
      this.panel1.Controls.Add(this.textBox1);
      this.panel1.Controls.Add(this.pictureBox8);
      this.panel1.Controls.Add(this.pictureBox7);
      this.panel1.Location = new System.Drawing.Point(7, 203);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(966, 206);
      this.panel1.TabIndex = 44;
      // 
      // Tb_ACamp
      // 
      this.Tb_ACamp.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Tb_ACamp.Location = new System.Drawing.Point(54, 27);
      this.Tb_ACamp.Name = "Tb_ACamp";
      this.Tb_ACamp.Size = new System.Drawing.Size(213, 31);
      this.Tb_ACamp.TabIndex = 35;
      // 
      // TB_DistR
      // 
      this.TB_DistR.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.TB_DistR.Location = new System.Drawing.Point(54, 92);
      this.TB_DistR.Name = "TB_DistR";
      this.TB_DistR.Size = new System.Drawing.Size(213, 31);
      this.TB_DistR.TabIndex = 34;
      this.TB_DistR.TextChanged += new System.EventHandler(this.TB_DistR_TextChanged);
      // 
      // pictureBox2
      // 
      this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
      this.pictureBox2.Location = new System.Drawing.Point(4, 20);
      this.pictureBox2.Name = "pictureBox2";
      this.pictureBox2.Size = new System.Drawing.Size(44, 44);
      this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureBox2.TabIndex = 25;
      this.pictureBox2.TabStop = false;
      // 
      // pictureBox3
      // 
      this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
      this.pictureBox3.Location = new System.Drawing.Point(693, 20);
      this.pictureBox3.Name = "pictureBox3";
      this.pictureBox3.Size = new System.Drawing.Size(44, 44);
      this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureBox3.TabIndex = 26;
      this.pictureBox3.TabStop = false;
      // 
      // pictureBox4
      // 
      this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
      this.pictureBox4.Location = new System.Drawing.Point(4, 152);
      this.pictureBox4.Name = "pictureBox4";
      this.pictureBox4.Size = new System.Drawing.Size(44, 44);
      this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureBox4.TabIndex = 27;
      this.pictureBox4.TabStop = false;
      // 
      // pictureBox11
      // 
      this.pictureBox11.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox11.Image")));
      this.pictureBox11.Location = new System.Drawing.Point(693, 152);
      this.pictureBox11.Name = "pictureBox11";
      this.pictureBox11.Size = new System.Drawing.Size(44, 44);
      this.pictureBox11.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureBox11.TabIndex = 33;
      this.pictureBox11.TabStop = false;
      // 
      // pictureBox5
      // 
      this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
      this.pictureBox5.Location = new System.Drawing.Point(352, 20);
      this.pictureBox5.Name = "pictureBox5";
      this.pictureBox5.Size = new System.Drawing.Size(44, 44);
      this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureBox5.TabIndex = 28;
      this.pictureBox5.TabStop = false;
      // 
      // pictureBox10
      // 
      this.pictureBox10.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox10.Image")));
      this.pictureBox10.Location = new System.Drawing.Point(693, 88);
      this.pictureBox10.Name = "pictureBox10";
      this.pictureBox10.Size = new System.Drawing.Size(44, 44);
      this.pictureBox10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureBox10.TabIndex = 32;
      this.pictureBox10.TabStop = false;
      // 
      // pictureBox6
      // 
      this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
      this.pictureBox6.Location = new System.Drawing.Point(352, 88);
      this.pictureBox6.Name = "pictureBox6";
      this.pictureBox6.Size = new System.Drawing.Size(44, 44);
      this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureBox6.TabIndex = 29;
      this.pictureBox6.TabStop = false;
      // 
      // textBox1
      // 
      this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBox1.Location = new System.Drawing.Point(209, -90);
      this.textBox1.Name = "textBox1";
      this.textBox1.Size = new System.Drawing.Size(172, 26);
      this.textBox1.TabIndex = 12;
      // 
      // pictureBox8
      // 
      this.pictureBox8.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox8.Image")));
      this.pictureBox8.Location = new System.Drawing.Point(4, 81);
      this.pictureBox8.Name = "pictureBox8";
      this.pictureBox8.Size = new System.Drawing.Size(44, 44);
      this.pictureBox8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureBox8.TabIndex = 31;
      this.pictureBox8.TabStop = false;
      // 
      // pictureBox7
      // 
      this.pictureBox7.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox7.Image")));
      this.pictureBox7.Location = new System.Drawing.Point(352, 152);
      this.pictureBox7.Name = "pictureBox7";
      this.pictureBox7.Size = new System.Drawing.Size(44, 44);
      this.pictureBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureBox7.TabIndex = 30;
      this.pictureBox7.TabStop = false;
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.pictureBox9);
      this.panel2.Controls.Add(this.PB_SalvaMisura);
      this.panel2.Controls.Add(this.PB_MisuraAngoli);
      this.panel2.Controls.Add(this.PB_Dist);
      this.panel2.Controls.Add(this.PB_Zenith);
      this.panel2.Controls.Add(this.PB_Campagna);
      this.panel2.Location = new System.Drawing.Point(8, 396);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(739, 164);
      this.panel2.TabIndex = 45;
      // 
      // pictureBox9
      // 
      this.pictureBox9.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox9.Image")));
      this.pictureBox9.Location = new System.Drawing.Point(79, 88);
      this.pictureBox9.Name = "pictureBox9";
      this.pictureBox9.Size = new System.Drawing.Size(64, 64);
      this.pictureBox9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureBox9.TabIndex = 41;
      this.pictureBox9.TabStop = false;
      this.pictureBox9.Click += new System.EventHandler(this.pictureBox9_Click);
      // 
      // PB_SalvaMisura
      // 
      this.PB_SalvaMisura.Image = ((System.Drawing.Image)(resources.GetObject("PB_SalvaMisura.Image")));
      this.PB_SalvaMisura.Location = new System.Drawing.Point(6, 87);
      this.PB_SalvaMisura.Name = "PB_SalvaMisura";
      this.PB_SalvaMisura.Size = new System.Drawing.Size(65, 65);
      this.PB_SalvaMisura.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.PB_SalvaMisura.TabIndex = 34;
      this.PB_SalvaMisura.TabStop = false;
      this.PB_SalvaMisura.Click += new System.EventHandler(this.PB_SalvaMisura_Click);
      // 
      // PB_MisuraAngoli
      // 
      this.PB_MisuraAngoli.Image = ((System.Drawing.Image)(resources.GetObject("PB_MisuraAngoli.Image")));
      this.PB_MisuraAngoli.Location = new System.Drawing.Point(368, 21);
      this.PB_MisuraAngoli.Name = "PB_MisuraAngoli";
      this.PB_MisuraAngoli.Size = new System.Drawing.Size(88, 44);
      this.PB_MisuraAngoli.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.PB_MisuraAngoli.TabIndex = 37;
      this.PB_MisuraAngoli.TabStop = false;
      this.PB_MisuraAngoli.Visible = false;
      this.PB_MisuraAngoli.Click += new System.EventHandler(this.PB_MisuraAngoli_Click_1);
      // 
      // PB_Dist
      // 
      this.PB_Dist.Image = ((System.Drawing.Image)(resources.GetObject("PB_Dist.Image")));
      this.PB_Dist.Location = new System.Drawing.Point(495, 6);
      this.PB_Dist.Name = "PB_Dist";
      this.PB_Dist.Size = new System.Drawing.Size(44, 44);
      this.PB_Dist.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.PB_Dist.TabIndex = 38;
      this.PB_Dist.TabStop = false;
      this.PB_Dist.Visible = false;
      // 
      // PB_Zenith
      // 
      this.PB_Zenith.Image = ((System.Drawing.Image)(resources.GetObject("PB_Zenith.Image")));
      this.PB_Zenith.Location = new System.Drawing.Point(593, 6);
      this.PB_Zenith.Name = "PB_Zenith";
      this.PB_Zenith.Size = new System.Drawing.Size(44, 44);
      this.PB_Zenith.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.PB_Zenith.TabIndex = 39;
      this.PB_Zenith.TabStop = false;
      this.PB_Zenith.Visible = false;
      // 
      // PB_Campagna
      // 
      this.PB_Campagna.Image = ((System.Drawing.Image)(resources.GetObject("PB_Campagna.Image")));
      this.PB_Campagna.Location = new System.Drawing.Point(690, 6);
      this.PB_Campagna.Name = "PB_Campagna";
      this.PB_Campagna.Size = new System.Drawing.Size(44, 44);
      this.PB_Campagna.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.PB_Campagna.TabIndex = 40;
      this.PB_Campagna.TabStop = false;
      this.PB_Campagna.Visible = false;
      // 
      // PB_STLibera
      // 
      this.PB_STLibera.Image = ((System.Drawing.Image)(resources.GetObject("PB_STLibera.Image")));
      this.PB_STLibera.Location = new System.Drawing.Point(160, 412);
      this.PB_STLibera.Name = "PB_STLibera";
      this.PB_STLibera.Size = new System.Drawing.Size(64, 65);
      this.PB_STLibera.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.PB_STLibera.TabIndex = 49;
      this.PB_STLibera.TabStop = false;
      this.PB_STLibera.Click += new System.EventHandler(this.PB_STLibera_Click);
      // 
      // PB_Impostazioni
      // 
      this.PB_Impostazioni.Image = ((System.Drawing.Image)(resources.GetObject("PB_Impostazioni.Image")));
      this.PB_Impostazioni.Location = new System.Drawing.Point(839, 496);
      this.PB_Impostazioni.Name = "PB_Impostazioni";
      this.PB_Impostazioni.Size = new System.Drawing.Size(64, 64);
      this.PB_Impostazioni.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.PB_Impostazioni.TabIndex = 43;
      this.PB_Impostazioni.TabStop = false;
      this.PB_Impostazioni.Click += new System.EventHandler(this.PB_Impostazioni_Click);
      // 
      // PB_Chiudi
      // 
      this.PB_Chiudi.Image = ((System.Drawing.Image)(resources.GetObject("PB_Chiudi.Image")));
      this.PB_Chiudi.Location = new System.Drawing.Point(909, 496);
      this.PB_Chiudi.Name = "PB_Chiudi";
      this.PB_Chiudi.Size = new System.Drawing.Size(64, 64);
      this.PB_Chiudi.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.PB_Chiudi.TabIndex = 41;
      this.PB_Chiudi.TabStop = false;
      this.PB_Chiudi.Click += new System.EventHandler(this.PB_Chiudi_Click);
      // 
      // PB_Geometria
      // 
      this.PB_Geometria.Image = ((System.Drawing.Image)(resources.GetObject("PB_Geometria.Image")));
      this.PB_Geometria.Location = new System.Drawing.Point(86, 413);
      this.PB_Geometria.Name = "PB_Geometria";
      this.PB_Geometria.Size = new System.Drawing.Size(64, 64);
      this.PB_Geometria.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.PB_Geometria.TabIndex = 35;
      this.PB_Geometria.TabStop = false;
      this.PB_Geometria.Click += new System.EventHandler(this.PB_Geometria_Click);
      // 
      // PB_IsStazione
      // 
      this.PB_IsStazione.Image = ((System.Drawing.Image)(resources.GetObject("PB_IsStazione.Image")));
      this.PB_IsStazione.Location = new System.Drawing.Point(14, 31);
      this.PB_IsStazione.Name = "PB_IsStazione";
      this.PB_IsStazione.Size = new System.Drawing.Size(65, 65);
      this.PB_IsStazione.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.PB_IsStazione.TabIndex = 24;
      this.PB_IsStazione.TabStop = false;
      this.PB_IsStazione.Click += new System.EventHandler(this.PB_IsStazione_Click);
      // 
      // pictureBox1
      // 
      this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
      this.pictureBox1.Location = new System.Drawing.Point(35, 294);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(44, 44);
      this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureBox1.TabIndex = 47;
      this.pictureBox1.TabStop = false;
      // 
      // PFGInputManuale
      // 
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.ClientSize = new System.Drawing.Size(980, 571);
      this.ControlBox = false;
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.PB_STLibera);
      this.Controls.Add(this.PB_MisuraDHV);
      this.Controls.Add(this.pictureBox12);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.PB_Impostazioni);
      this.Controls.Add(this.PB_Chiudi);
      this.Controls.Add(this.PB_Geometria);
      this.Controls.Add(this.PB_IsStazione);
      this.Controls.Add(this.TB_HStazione);
      this.Controls.Add(this.BT_Imposta);
      this.Controls.Add(this.LB_Dato3Cent);
      this.Controls.Add(this.LB_Dato2Cent);
      this.Controls.Add(this.LB_Dato1Cent);
      this.Controls.Add(this.comboBox1);
      this.Controls.Add(this.LB_Nota);
      this.Controls.Add(this.Tb_NomePunto);
      this.Controls.Add(this.LB_NomePT);
      this.Controls.Add(this.pictureBox1);
      this.Controls.Add(this.Pnl_Settaggi);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "PFGInputManuale";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Load += new System.EventHandler(this.PFGInputManuale_Load);
      this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PFGInputManuale_MouseUp);
      this.Pnl_Settaggi.ResumeLayout(false);
      this.panel3.ResumeLayout(false);
      this.panel3.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.NUD_Intervallo)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.PB_MisuraDHV)).EndInit();
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
      this.panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.PB_SalvaMisura)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.PB_MisuraAngoli)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.PB_Dist)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.PB_Zenith)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.PB_Campagna)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.PB_STLibera)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.PB_Impostazioni)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.PB_Chiudi)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.PB_Geometria)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.PB_IsStazione)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    //------------------------------------------------------------------------------------------------
    //SCRITTURA DEI DATI RICEVUTI DALLO STRUMENTO
    //------------------------------------------------------------------------------------------------
    public static void ScriviDatiElaborati(double AngCamp, double Zenith, double DistRid, double DistIncl, double Disl, bool SoloAngoli)
    {
      // Turns off, for the whole process, the WinForms check on control access from a thread other
      // than the one that created the control. This method writes straight into the form's text
      // boxes.
      Control.CheckForIllegalCrossThreadCalls = false;
      // Keeps the TextChanged filters from stripping the "°" and "'" characters of the sexagesimal
      // strings written below.
      Finestre.FinInputManuale.InEdit = true;
      bool Sessagesimali = SettaggiGlobali.VisualizzaSessagesimali;
      // Angles arrive as decimal numbers. With sexagesimal display they are shown as "D° M' S''"
      // text, otherwise with four decimals.
      Finestre.FinInputManuale.Tb_ACamp.Text = Sessagesimali ? ConvertiStringa(AngCamp) : String.Format("{0:F4}", AngCamp);
      Finestre.FinInputManuale.Tb_Zen.Text = Sessagesimali ? ConvertiStringa(Zenith) : String.Format("{0:F4}", Zenith);
      // With SoloAngoli only the angle boxes change, and the slope distance box keeps its previous
      // text.
      if (!SoloAngoli) Finestre.FinInputManuale.Tb_DInc.Text = String.Format("{0:F3}", DistIncl);
      // The zenith is taken in gon, and multiplying by 0.9 gives degrees. Both values are
      // recomputed here from DistIncl, replacing what the caller passed. Zenith 100 gon is 90°, so
      // DistRid equals DistIncl and Disl is 0. Zenith 50 gon with DistIncl 100 gives 70.7107 for
      // both.
      DistRid = DistIncl * Math.Sin(Solutore.DegToRad(Zenith * 0.9));
      Finestre.FinInputManuale.TB_DistR.Text = String.Format("{0:F4}", DistRid);
      // Same degree conversion written out in full: Zenith*0.9/180*π radians.
      Disl = DistIncl * Math.Cos(Zenith * 0.9 / 180 * Math.PI);
      Finestre.FinInputManuale.Tb_Dislvl.Text = String.Format("{0:F4}", Disl);
      Finestre.FinInputManuale.InEdit = false;
      // Copies the shown values into the hidden labels as decimals, which SalvaDatiAttuali reads
      // if the automatic save below runs.
      CaricaLBSalvataggio();

      // In the "save automatically" mode each incoming reading is stored at once, provided a point
      // name is present.
      if (Finestre.FinInputManuale.RB_AutoDaStrum.Checked)
      {
        if (Finestre.FinInputManuale.Tb_NomePunto.Text != "")
        {
          // In demo builds saving stops once the book holds Protezione.MaxPointLoad records.
          // Otherwise the point is stored and the book file is written.
          if (Protezione.Demo == 1)
          {
            if (!(DatiLavoro.NumPtRil < Protezione.MaxPointLoad))
            {
              MessageBox.Show(Trd.Trad("Versione limitata a 15 punti.£Version limited to 15 points."), Trd.Trad("Versione Dimostrativa£Demo version"));
            }
            else
            {
              Finestre.FinInputManuale.SalvaDatiAttuali();
              Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), true);
            }
          }
          else
          {
            Finestre.FinInputManuale.SalvaDatiAttuali();
            Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), true);
          }
        }
        else
        {
          // The reading stays in the boxes, so the user can type a name and save it by hand.
          MessageBox.Show(Trd.Trad("ATTENZIONE:\nè necessario inserire il nome del punto prima di salvare£CAUTION:\nyou must enter the point name before saving"), "selviTra Mobile",
                          MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }
      }
    }

    /// <summary>
    /// Converte un angolo decimale in stringa gradi, primi e secondi
    /// </summary>
    public static string ConvertiStringa(double Centesimali)
    {
      // Gets degrees, minutes and seconds by splitting the four-decimal text at "." through
      // Stringhe.TokenF and multiplying each remainder by 60. For 12.5 the text "12.5000" gives
      // Gradi 12, Resto 0.5×60=30, Primi 30 and Secondi 0, so the result is "12° 30' 0.00''".
      double Gradi = 0, Primi = 0, Secondi = 0, Resto = 0;
      try
      {
        Gradi = Convert.ToDouble(Stringhe.TokenF(String.Format("{0:F4}", Centesimali), ".", 1));
        // The remainder is rounded to four decimals before scaling, which limits how precise the
        // seconds can be.
        Resto = Convert.ToDouble(String.Format("{0:F4}", Centesimali - Gradi)) * 60;
        Primi = Convert.ToDouble(Stringhe.TokenF(String.Format("{0:F4}", Resto), ".", 1));
        Secondi = (Resto - Primi) * 60;
        return String.Format("{0}° {1}' {2:F2}''", Gradi, Primi, Secondi);
      }
      catch
      {
        // Any parse failure yields a zero angle string instead of an exception.
        return "0° 00' 00.00''";
      }
    }

    /// <summary>
    /// Converte una stringa gradi, primi e secondi in angolo decimale
    /// </summary>
    public static double ConvertiStringa(string Sessagesimali)
    {
      // Reads "D° M' S''" by taking the text before each marker, cutting the string after it, and
      // adding minutes divided by 60 and seconds divided by 3600. "12° 30' 36''" gives 12 + 0.5 +
      // 0.01 = 12.51.
      double Angolo = 0;
      try
      {
        Angolo = Convert.ToDouble(Stringhe.TokenF(Sessagesimali, "°", 1).Trim());
        Sessagesimali = Sessagesimali.Substring(Stringhe.AT(Sessagesimali, "°") + 1);
        Angolo += Convert.ToDouble(Stringhe.TokenF(Sessagesimali, "'", 1).Trim()) / 60;
        Sessagesimali = Sessagesimali.Substring(Stringhe.AT(Sessagesimali, "'") + 1);
        Angolo += Convert.ToDouble(Stringhe.TokenF(Sessagesimali, "''", 1).Trim()) / 3600;
        // Rounded to four decimals, the same precision that the decimal boxes show.
        return Math.Round(Angolo, 4);
      }
      catch
      {
        // Text that does not parse returns 0. A plain decimal without the ° marker does parse:
        // it is added as degrees, minutes and seconds alike.
        return 0;
      }
    }
    //------------------------------------------------------------------------------------------------
    //------------------------------------------------------------------------------------------------

    private void PFGInputManuale_MouseUp(object sender, MouseEventArgs e)
    {
      this.Focus();

      // The hit tests use strict comparisons, so a release exactly on the edge of a rectangle does
      // not count.
      if (e.X > H_ACamp.Left & e.X < H_ACamp.Right & e.Y > H_ACamp.Top & e.Y < H_ACamp.Bottom)
      {
        MessageBox.Show("Premuto");
      }
      // Free-station creation is offered only in station mode.
      if (e.X > Bt_StazioneLibera.Left & e.X < Bt_StazioneLibera.Right & e.Y > Bt_StazioneLibera.Top & e.Y < Bt_StazioneLibera.Bottom)
      {
        if (IsStation)
        {
          // Any earlier instance held in the shared Finestre field is disposed and replaced, so
          // each use works on a fresh dialog.
          if (Finestre.FinAperturaATerra != null) Finestre.FinAperturaATerra.Dispose();
          Finestre.FinAperturaATerra = new AperturaATerra();
          Finestre.FinAperturaATerra.CreaStazioneLibera = true;
          // The dialog is modal, so AzioneAnnulla is read only after it closes, and it is copied
          // out before Dispose.
          Finestre.FinAperturaATerra.ShowDialog();
          bool AzioneAnnulla = Finestre.FinAperturaATerra.AzioneAnnulla;
          Finestre.FinAperturaATerra.Dispose();
          this.Refresh();
          // Cancelling the setup dialog ends the action here, with nothing written to the book.
          if (AzioneAnnulla) return;

          // The three input box fields come back as station name, type and note, in that order.
          if (Finestre.FinInputBox != null) Finestre.FinInputBox.Dispose();
          Finestre.FinInputBox = new welveVan.EditorTesti.InputBox();
          Finestre.FinInputBox.Label1 = Trd.Trad("Nome St.£Name Occ. pt.");
          Finestre.FinInputBox.Label2 = Trd.Trad("Tipologia£Tipology");
          Finestre.FinInputBox.Label3 = Trd.Trad("Nota£Note:");
          Finestre.FinInputBox.NumeroInformazioni = 3;
          Finestre.FinInputBox.D1obbligato = true;
          Finestre.FinInputBox.ShowDialog();
          string NomeSt = Finestre.FinInputBox.TB_D1.Text;
          string Tipologia = Finestre.FinInputBox.TB_D2.Text;
          string Nota = Finestre.FinInputBox.TB_D3.Text;
          Finestre.FinInputBox.Dispose();

          // Same demo limit as the other save paths. The count is checked once, before the station
          // and all its sightings are added, so the whole set can go past the limit.
          if (Protezione.Demo == 1)
          {
            if (!(DatiLavoro.NumPtRil < Protezione.MaxPointLoad))
            {
              MessageBox.Show(Trd.Trad("Versione limitata a 15 punti.£Version limited to 15 points."), Trd.Trad("Versione Dimostrativa£Demo version"));
            }
            else
            {
              SalvataggioStLibera(NomeSt, Tipologia, Nota);
              Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), true);

              Win32.sndPlaySound("Alarm3.WAV", 1);
            }
          }
          else
          {
            SalvataggioStLibera(NomeSt, Tipologia, Nota);
            Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), true);
            Win32.sndPlaySound("Alarm3.WAV", 1);
          }

        }

      }
      // This area works in both modes, unlike the free-station area above.
      if (e.X > Bt_VisBattuteAvanti.Left & e.X < Bt_VisBattuteAvanti.Right & e.Y > Bt_VisBattuteAvanti.Top & e.Y < Bt_VisBattuteAvanti.Bottom)
      {
        if (Finestre.FinGeometriaRilievo != null) Finestre.FinGeometriaRilievo.Dispose();
        Finestre.FinGeometriaRilievo = new GeometriaRilievo();
        Finestre.FinGeometriaRilievo.Show();
      }
    }

    /// <summary>
    /// Appends one station record and then one Tipo "2" record per entry of
    /// FinLavoro.DatiStazioneLibera. Each entry is a "|"-separated string read with
    /// Stringhe.TokenF: field 1 angle, 2 zenith, 3 slope distance, 4 prism height, 5 station
    /// height, 6 east, 7 north, 8 elevation. Field 9 of the first entry is copied to every row.
    /// </summary>
    private void SalvataggioStLibera(string NomeSt, string Tipologia, string Nota)
    {
      double dV = 0;

      // The station record, Tipo "1", goes in the first free slot, NumPtRil, and is named from the
      // input box.
      DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "1";
      DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = NomeSt;
      DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = Nota;
      DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipologia = Tipologia;

      // The station coordinates are taken from FinLavoro.AperturaTerra_Est, _Nord and _Quota.
      DatiLavoro.Libretto[DatiLavoro.NumPtRil].EST_LOC = FinLavoro.AperturaTerra_Est;
      DatiLavoro.Libretto[DatiLavoro.NumPtRil].NORD_LOC = FinLavoro.AperturaTerra_Nord;
      DatiLavoro.Libretto[DatiLavoro.NumPtRil].QUOTA_ASS = FinLavoro.AperturaTerra_Quota;

      // The station is counted before the loop, so the sightings follow it in the book.
      DatiLavoro.NumPtRil++;
      for (int i = 0; i < FinLavoro.DatiStazioneLibera.Count; i++)
      {
        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "2";

        // Each sighting must match a point already in the book within 0.2 of its east and north
        // coordinates. Lavoro.CercaPuntodaCoor returns a negative index when none does.
        int Ind = Lavoro.CercaPuntodaCoor(Convert.ToDouble(Stringhe.TokenF(FinLavoro.DatiStazioneLibera[i].ToString(), "|", 6)),
                                          Convert.ToDouble(Stringhe.TokenF(FinLavoro.DatiStazioneLibera[i].ToString(), "|", 7)), 0.2);
        if (Ind < 0)
        {
          MessageBox.Show(String.Format(Trd.Trad("Il {0}° punto specificato ha delle coordinate sconosciute: (E,N)=({1},{2})£The {0}° specify point, has unknown cordinates: (E,N)=({1},{2})"),
                                           Convert.ToString(i + 1), Stringhe.TokenF(FinLavoro.DatiStazioneLibera[i].ToString(), "|", 6), Stringhe.TokenF(FinLavoro.DatiStazioneLibera[i].ToString(), "|", 7)), Trd.Trad("ERRORE£ERROR"));
          // Leaving here keeps the station, and the sightings already counted, in the book, but
          // skips AggiornaCampi and the save at the end.
          return;
        }

        // The sighting takes the name of the matched point, while its note and type stay empty.
        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = DatiLavoro.Libretto[Ind].Nome;
        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = "";
        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipologia = "";
        DatiLavoro.Libretto[DatiLavoro.NumPtRil].HStazione = Convert.ToDouble(Stringhe.TokenF(FinLavoro.DatiStazioneLibera[i].ToString(), "|", 5));
        DatiLavoro.Libretto[DatiLavoro.NumPtRil].ORStLibera = Stringhe.TokenF(FinLavoro.DatiStazioneLibera[0].ToString(), "|", 9);
        // A "§"-separated copy of fields 1 to 5 followed by a fixed 5. The values are strings, so
        // the F3 format items leave them unchanged.
        DatiLavoro.Libretto[DatiLavoro.NumPtRil].DatiInputBackup = String.Format("{0:F3}§{1:F3}§{2:F3}§{3:F3}§{4:F3}§{5}",
                                                                                 Stringhe.TokenF(FinLavoro.DatiStazioneLibera[i].ToString(), "|", 1),
                                                                                 Stringhe.TokenF(FinLavoro.DatiStazioneLibera[i].ToString(), "|", 2),
                                                                                 Stringhe.TokenF(FinLavoro.DatiStazioneLibera[i].ToString(), "|", 3),
                                                                                 Stringhe.TokenF(FinLavoro.DatiStazioneLibera[i].ToString(), "|", 4),
                                                                                 Stringhe.TokenF(FinLavoro.DatiStazioneLibera[i].ToString(), "|", 5), 5);

        // These are the raw readings of the sighting. They are stored in Dato1 to Dato3 only when
        // ModalitaInput is 5.
        double Az = Convert.ToDouble(Stringhe.TokenF(FinLavoro.DatiStazioneLibera[i].ToString(), "|", 1)); ;        //COMPRENSIVO DELLA C.A.!
        double Zen = Convert.ToDouble(Stringhe.TokenF(FinLavoro.DatiStazioneLibera[i].ToString(), "|", 2)); ;       //COMPRENSIVO DELLA C.A.!
        double Dinc = Convert.ToDouble(Stringhe.TokenF(FinLavoro.DatiStazioneLibera[i].ToString(), "|", 3)); ;      //COMPRENSIVO DELLA C.A.!
        dV = 0;
        double Drid = 0;
        if (Convert.ToDouble(Stringhe.TokenF(FinLavoro.DatiStazioneLibera[i].ToString(), "|", 3)) > 0 && Convert.ToDouble(Stringhe.TokenF(FinLavoro.DatiStazioneLibera[i].ToString(), "|", 2)) > 0)
        {
          dV = Dinc * Math.Cos(Zen / 200 * Math.PI);
          Drid = Dinc * Math.Sin(Zen / 200 * Math.PI);
        }
        // Dato3 starts at 0 and keeps that value unless ModalitaInput is 5. Dato1 and Dato2 are
        // not set here in other modes.
        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato3 = 0;
        DatiLavoro.Libretto[DatiLavoro.NumPtRil].HPrisma = Convert.ToDouble(Stringhe.TokenF(FinLavoro.DatiStazioneLibera[i].ToString(), "|", 4));
        DatiLavoro.Libretto[DatiLavoro.NumPtRil].HStazione = Convert.ToDouble(Stringhe.TokenF(FinLavoro.DatiStazioneLibera[i].ToString(), "|", 5));

        DatiLavoro.Libretto[DatiLavoro.NumPtRil].EST_LOC = Convert.ToDouble(Stringhe.TokenF(FinLavoro.DatiStazioneLibera[i].ToString(), "|", 6));
        DatiLavoro.Libretto[DatiLavoro.NumPtRil].NORD_LOC = Convert.ToDouble(Stringhe.TokenF(FinLavoro.DatiStazioneLibera[i].ToString(), "|", 7));
        DatiLavoro.Libretto[DatiLavoro.NumPtRil].QUOTA_ASS = Convert.ToDouble(Stringhe.TokenF(FinLavoro.DatiStazioneLibera[i].ToString(), "|", 8));
        DatiLavoro.Libretto[DatiLavoro.NumPtRil].QUOTA_LOC = 0;

        DatiLavoro.Libretto[DatiLavoro.NumPtRil].QUOTA_PAR = 0;

        DatiLavoro.Libretto[DatiLavoro.NumPtRil].AngCampagna = 0;
        DatiLavoro.Libretto[DatiLavoro.NumPtRil].DistInclinata = 0;
        DatiLavoro.Libretto[DatiLavoro.NumPtRil].DistRidotta = 0;
        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Zenith = 0;

        // With ModalitaInput 0 the method returns after writing the first sighting without
        // counting it, so NumPtRil still points at that slot. Neither AggiornaCampi nor the save
        // at the end runs.
        if (SettaggiGlobali.ModalitaInput == 0)
        {
          return;
        }
        else if (SettaggiGlobali.ModalitaInput == 5)
        {
          DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato1 = Az;
          DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato2 = Zen;
          DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato3 = Dinc;
        }

        DatiLavoro.NumPtRil++;
      }
      // Proposes the next point name, then writes the book. Callers save the book again after this
      // returns.
      AggiornaCampi();
      Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), true);
    }

    private static void CaricaLBSalvataggio()
    {
      // These labels hold decimal values: the visible texts, with sexagesimal angles read back
      // through ConvertiStringa(string). The distance is always decimal.
      bool Sessagesimali = SettaggiGlobali.VisualizzaSessagesimali;
      Finestre.FinInputManuale.LB_Dato1Cent.Text = Sessagesimali ? Convert.ToString(ConvertiStringa(Finestre.FinInputManuale.Tb_ACamp.Text)) : Finestre.FinInputManuale.Tb_ACamp.Text;
      Finestre.FinInputManuale.LB_Dato2Cent.Text = Sessagesimali ? Convert.ToString(ConvertiStringa(Finestre.FinInputManuale.Tb_Zen.Text)) : Finestre.FinInputManuale.Tb_Zen.Text;
      Finestre.FinInputManuale.LB_Dato3Cent.Text = Finestre.FinInputManuale.Tb_DInc.Text;
    }

    /// <summary>
    /// Restituiwce salvataggio dato Backup di input manuale
    /// </summary>
    private string DatiInputBackup(int PosR)
    {
      double E = Convert.ToDouble(LB_Dato1Cent.Text);     //Dato1Nord
      double N = Convert.ToDouble(LB_Dato2Cent.Text);     //Dato2Zenith
      double Q = Convert.ToDouble(LB_Dato3Cent.Text);     //Dato3DistInclinata
      double Hp = Convert.ToDouble(Tb_Hpris.Text);        //Altezza prisma
      // Read from the record being written, so SalvaDatiAttuali sets HStazione before calling
      // this. Fields are joined by "§": angles and distance with four decimals, heights with
      // three, then the input mode. For example 12.5, 100, 50, 1.5, 1.6 in mode 5 gives
      // "12.5000§100.0000§50.0000§1.500§1.600§5" where the culture uses "." as decimal separator.
      double Hs = DatiLavoro.Libretto[PosR].HStazione;    //Altezza Strumento
      //INPUT DIRETTO
      return String.Format("{0:F4}§{1:F4}§{2:F4}§{3:F3}§{4:F3}§{5}", E, N, Q, Hp, Hs, SettaggiGlobali.ModalitaInput);
    }

    /// <summary>
    /// Writes the current form contents as one record. In station mode, or when the last station in
    /// CBStazApp is selected, the record is appended at NumPtRil. Otherwise it is inserted right
    /// after the last record of the chosen station and later records shift up one slot, so Libretto
    /// needs room for NumPtRil+1 entries.
    /// </summary>
    private void SalvaDatiAttuali()
    {
      int i = DatiLavoro.NumPtRil;
      // The last entry in CBStazApp is the most recent station. With no stations, SelectedIndex
      // and Count-1 are both -1, so Apri is true and the record is appended.
      bool Apri = CBStazApp.SelectedIndex == CBStazApp.Items.Count - 1;
      if (!Apri & !IsStation)
      {
        bool VaiAttStaz = false;
        // Example: the book holds [St 100, 101, 102, St 200, 201] and station "100" is chosen. At
        // x=0 the station matches and i=0. At x=1 and x=2, i follows. At x=3 the next station
        // stops the scan. i becomes 3, records 3 and 4 move to 4 and 5, and the new point lands at
        // 3. Station names are compared ignoring case.
        for (int x = 0; x < DatiLavoro.NumPtRil; x++)
        {
          if (DatiLavoro.Libretto[x].Tipo == "1" & DatiLavoro.Libretto[x].Nome.ToUpper() == CBStazApp.Text.ToUpper())
          {
            VaiAttStaz = true;
            i = x;
          }
          else if (DatiLavoro.Libretto[x].Tipo == "1" & VaiAttStaz)
          {
            break;
          }
          else if (VaiAttStaz) i = x;
        }
        i++;                    //METTO DOPO L'ULTIMO MISURATO NELLA STAZIONE
        if (i < DatiLavoro.NumPtRil)  //INSERIMENTO NELLA POSIZIONE "i"
        {
          // Copies run from the top down, so each record is copied before its slot is overwritten.
          for (int x = DatiLavoro.NumPtRil - 1; x >= i; x--) DatiLavoro.Libretto[x + 1] = DatiLavoro.Libretto[x];
        }
      }

      // These fields are common to both modes. Note and type come from the two combo boxes as
      // typed.
      DatiLavoro.Libretto[i].Tipo = IsStation ? "1" : "2";
      DatiLavoro.Libretto[i].Nome = Tb_NomePunto.Text;
      DatiLavoro.Libretto[i].Nota = comboBox1.Text;
      DatiLavoro.Libretto[i].Tipologia = CB_Tipol.Text;

      // The station height comes from TB_HStazione for a station and from TB_HStaz for a point, an
      // empty box counting as 0.
      DatiLavoro.Libretto[i].HStazione = Convert.ToDouble(DatiLavoro.Libretto[i].Tipo == "1" ? TB_HStazione.Text == "" ? "0" : TB_HStazione.Text : TB_HStaz.Text == "" ? "0" : TB_HStaz.Text);
      // Called after HStazione is set, because DatiInputBackup reads it back from this record.
      DatiLavoro.Libretto[i].DatiInputBackup = DatiInputBackup(i);                    //PER CORRETTO SALVATAGGIO DATI IN INPUT

      // Point records keep the measurement: angles from the decimal labels, and slope and reduced
      // distance from their boxes. Coordinates and elevations are set to zero.
      if (!IsStation)
      {
        // The angles are read from the labels that CaricaLBSalvataggio fills with decimal
        // values, since the boxes hold "D° M' S''" text when sexagesimal display is on.
        DatiLavoro.Libretto[i].Dato1 = Convert.ToDouble(LB_Dato1Cent.Text);
        DatiLavoro.Libretto[i].Dato2 = Convert.ToDouble(LB_Dato2Cent.Text);
        DatiLavoro.Libretto[i].Dato3 = Convert.ToDouble(Tb_DInc.Text);

        DatiLavoro.Libretto[i].HPrisma = Convert.ToDouble(Tb_Hpris.Text);
        DatiLavoro.Libretto[i].HStazione = Convert.ToDouble(TB_HStaz.Text == "" ? "0" : TB_HStaz.Text);

        DatiLavoro.Libretto[i].EST_LOC = 0;
        DatiLavoro.Libretto[i].NORD_LOC = 0;
        DatiLavoro.Libretto[i].QUOTA_ASS = 0;
        DatiLavoro.Libretto[i].QUOTA_LOC = 0;

        DatiLavoro.Libretto[i].QUOTA_PAR = 0;

        DatiLavoro.Libretto[i].AngCampagna = Convert.ToDouble(LB_Dato1Cent.Text);
        DatiLavoro.Libretto[i].DistInclinata = Convert.ToDouble(Tb_DInc.Text);
        DatiLavoro.Libretto[i].DistRidotta = Convert.ToDouble(TB_DistR.Text);
        DatiLavoro.Libretto[i].Zenith = Convert.ToDouble(LB_Dato2Cent.Text);
      }

      // The count grows by one whether the record was appended or inserted. In station mode the
      // station list is rebuilt and the new station, the last one in book order, is selected.
      DatiLavoro.NumPtRil++;
      if (IsStation) AggiornaStazApp(-1);
      // Suggests the next name and clears the reading boxes.
      AggiornaCampi();
    }

    /// <summary>
    /// Proposes the next point name in Tb_NomePunto and resets the reading boxes. Numeric names
    /// that are multiples of 100 are skipped when counting up, so after 199 comes 201.
    /// </summary>
    private void AggiornaCampi()
    {
      bool Attivo = false;
      int i = 0;
      int r = 0;
      // When appending after the last station, the new name follows the newest record in the book.
      if (CBStazApp.SelectedIndex == CBStazApp.Items.Count - 1)
      {
        try
        {
          r = 0;
          // Steps back over point records whose number is a multiple of 100. If the book ends with
          // station 100, the loop stops at r=1 and i=101. If it ends with 199, i=200, which is
          // bumped to 201. A non-numeric name, or stepping past the first record, throws and sends
          // control to the search below.
          do      //SE E' un punto della stazione lo salto
          {
            r++;
          } while (Convert.ToInt32(DatiLavoro.Libretto[DatiLavoro.NumPtRil - r].Nome) % 100 == 0 && DatiLavoro.Libretto[DatiLavoro.NumPtRil - r].Tipo == "2");
          i = Convert.ToInt32(DatiLavoro.Libretto[DatiLavoro.NumPtRil - r].Nome) + 1;
          if (i % 100 == 0)   //SE IL PUNTO PRECEDENTE E' UNA STAZIONE
            i++;

          Tb_NomePunto.Text = i.ToString();
        }
        catch { Attivo = true; }
        // Fallback: going backwards from the second-last record, the first record whose name is an
        // integer sets the next name, skipping multiples of 100, so 299 gives 301. If none is
        // found before the start of the book, Tb_NomePunto keeps its text.
        if (Attivo)     //CERCO SOLO PUNTI CON NODO
        {
          int Indice = 1;
          while (Attivo)
          {
            // Indice starts at 1 and is raised before use, so the last record is never examined
            // here.
            Indice++;       //PERMETTE DI SALTARE PRIMO PUNTO (EVENTUALE STAZIONE)
            if (DatiLavoro.NumPtRil - Indice < 0) break;
            try
            {
              if ((Convert.ToInt32(DatiLavoro.Libretto[DatiLavoro.NumPtRil - Indice].Nome) + 1) % 100 == 0)
              {
                i = Convert.ToInt32(DatiLavoro.Libretto[DatiLavoro.NumPtRil - Indice].Nome) + 2;
              }
              else i = Convert.ToInt32(DatiLavoro.Libretto[DatiLavoro.NumPtRil - Indice].Nome) + 1;
              Tb_NomePunto.Text = Convert.ToString(i);
              Attivo = false;
            }
            catch
            {
            }
          }
        }
      }
      else
      {
        // When not appending at the end, the next name follows the name box, or else the selected
        // station's name, or else 0.
        try
        {
          i = Convert.ToInt32(Tb_NomePunto.Text);
        }
        catch
        {
          try
          {
            i = Convert.ToInt32(CBStazApp.Text);
          }
          catch
          {
            i = 0;
          }
        }
        // 98 gives 99, 99 gives 101, and 0 gives 1.
        i = ((i + 1) % 100 == 0 ? i + 2 : i + 1);       //SE FINISCE PER 0 -->>>  aggiungo +2 ALTRIMENTI + 1
        Tb_NomePunto.Text = Convert.ToString(i);
      }

      // Written under InEdit so the "°" and "'" in the sexagesimal zero strings survive the
      // filters.
      InEdit = true;
      if (SettaggiGlobali.VisualizzaSessagesimali)
      {
        Tb_DInc.Text = "0";
        Tb_ACamp.Text = "0° 0' 0''";
        Tb_Zen.Text = "0° 0' 0''";
        // With ModalitaInput 5 the zenith box shows a plain 0 even in sexagesimal display. The
        // reduced distance box is reset only in decimal display.
        if (SettaggiGlobali.ModalitaInput == 5) Tb_Zen.Text = "0";
      }
      else
      {
        Tb_DInc.Text = "0";
        Tb_ACamp.Text = "0";
        Tb_Zen.Text = "0";
        TB_DistR.Text = "0";
      }
      InEdit = false;
    }

    /// <summary>
    /// Station mode hides panel1 and panel2, the measurement boxes and measure/save buttons, and
    /// shows the first IL_Bottoni image on the mode button. Point mode shows them and the second
    /// image.
    /// </summary>
    private void DisegnaPulsanti()
    {
      if (IsStation)
      {
        Tb_NomePunto.BackColor = Color.White;
        panel1.Visible = false;
        panel2.Visible = false;
        PB_IsStazione.Image = IL_Bottoni.Images[0];
      }
      else
      {
        Tb_NomePunto.BackColor = Color.White;
        PB_IsStazione.Image = IL_Bottoni.Images[1];
        panel1.Visible = true;
        panel2.Visible = true;
      }
    }

    /// <summary>
    /// Fills the note and type lists side by side from SettaggiGlobali.Nota, so index i in both
    /// lists belongs to the same entry.
    /// </summary>
    private void CaricaNote()
    {
      comboBox1.Items.Clear();
      CB_Tipol.Items.Clear();
      for (int i = 0; i < SettaggiGlobali.IndiceNote; i++)
      {
        comboBox1.Items.Add(SettaggiGlobali.Nota[i].Nota);
        CB_Tipol.Items.Add(SettaggiGlobali.Nota[i].Tipologia);
      }
    }

    private void PFGInputManuale_Load(object sender, EventArgs e)
    {
      // The settings panel sits at the back of the z-order, so it is raised here to cover the
      // fields whenever it is made visible.
      Pnl_Settaggi.BringToFront();
      LB_NomePT.Text = Trd.Trad("Nome£Name");
      // Finestre.Attiva is 4 while this form is open, and MI_File_Chiudi_Click sets it back to 1.
      Finestre.Attiva = 4;
      RB_Manuale.Text = Trd.Trad("Importa i dati manualmente.£Import the data manualy.");
      RB_Continuo.Text = Trd.Trad("Lo strumento ad intervalli regolari importa la misurazione. Il salvataggio sarà manuale.£The strument import the measurement at regular intervals. The save will be manually.");
      label12.Text = Trd.Trad("Nome, Nota, tipologia, H prisma e H stazione devono essere modificati prima di salvare i dati.£Name, Note, type, H prism and H station must be modified before saving the data.");
      RB_AutoDaStrum.Text = Trd.Trad("Salvare autometicamente i dati ricevuti dalla stazione.£Saves automatically data recived from total station.");
      label4.Text = Trd.Trad("Modalità di registrazione.£Registration mode.");

      // Restores the saved import mode: 1 continuous polling, 2 manual, 3 automatic save. Setting
      // Checked also runs RB_CheckedChanged, which writes the same mode back and enables or
      // disables the timer.
      if (SettaggiGlobali.ModalitàImportDiretto == 1)
      {
        RB_Continuo.Checked = true;
        // The timer interval is in milliseconds, so 10 s gives 10000.
        Tmr_Intervallo.Interval = SettaggiGlobali.NumSecondiIndervalloInterrStrum * 1000;
        Tmr_Intervallo.Enabled = true;
      }
      else if (SettaggiGlobali.ModalitàImportDiretto == 2) RB_Manuale.Checked = true;
      else if (SettaggiGlobali.ModalitàImportDiretto == 3) RB_AutoDaStrum.Checked = true;

      if (SettaggiGlobali.ModalitàImportZenith == 0) CBZenith.Checked = false;
      else CBZenith.Checked = true;
      // NumericUpDown throws if the stored seconds fall outside 1–60.
      NUD_Intervallo.Value = SettaggiGlobali.NumSecondiIndervalloInterrStrum;

      CaricaNote();
      // InMode.inf must exist in SettaggiGlobali.DirProgramma, or the StreamReader constructor
      // throws.
      StreamReader FileIDinput = new StreamReader(SettaggiGlobali.DirProgramma + "InMode.inf");
      string Linea = "";
      // The first line is skipped. The scan stops at the line whose first "|" field equals the
      // current ModalitaInput, or at the end of the file.
      FileIDinput.ReadLine();
      while ((Linea = FileIDinput.ReadLine()) != null)
      {
        if (Stringhe.TokenF(Linea, "|", 1) == SettaggiGlobali.ModalitaInput.ToString())
        {
          break;
        }
      }

      // Same reset as in AggiornaCampi, done under InEdit for the sexagesimal zero strings.
      InEdit = true;
      if (SettaggiGlobali.VisualizzaSessagesimali)
      {
        Tb_DInc.Text = "0";
        Tb_ACamp.Text = "0° 0' 0''";
        Tb_Zen.Text = "0° 0' 0''";
        if (SettaggiGlobali.ModalitaInput == 5) Tb_Zen.Text = "0";
      }
      else
      {
        Tb_DInc.Text = "0";
        TB_DistR.Text = "0";
        Tb_ACamp.Text = "0";
        Tb_Zen.Text = "0";
      }
      InEdit = false;

      FileIDinput.Close();
      // A book that already holds records starts in point mode, with name, note and heights taken
      // from the last record, so after "105" the box shows 106. Here 1 is added without skipping
      // multiples of 100. A non-integer last name throws, the exception is swallowed, and the copy
      // stops.
      if (DatiLavoro.NumPtRil != 0)
      {
        IsStation = false;
        try
        {
          InEdit = true;
          Tb_NomePunto.Text = Convert.ToString(Convert.ToInt32(DatiLavoro.Libretto[DatiLavoro.NumPtRil - 1].Nome) + 1);
          comboBox1.Text = DatiLavoro.Libretto[DatiLavoro.NumPtRil - 1].Nota;
          TB_HStaz.Text = DatiLavoro.Libretto[DatiLavoro.NumPtRil - 1].HStazione.ToString();
          Tb_Hpris.Text = DatiLavoro.Libretto[DatiLavoro.NumPtRil - 1].HPrisma.ToString();
          InEdit = false;
        }
        catch { }
      }
      else
      {
        // An empty book starts at name 100 in station mode.
        Tb_NomePunto.Text = "100";
      }


      // Starts the timer again using the value just loaded into NUD_Intervallo.
      if (RB_Continuo.Checked)
      {
        Tmr_Intervallo.Interval = Convert.ToInt32(NUD_Intervallo.Value) * 1000;
        Tmr_Intervallo.Enabled = true;
      }
      // Fills the station list and selects the most recent station, so new points are appended at
      // the end.
      AggiornaStazApp(-1);

      string Titolo = IterazioneStrumento.ParametriStrumento.Titolo.ToUpper();
      bool AbilitaDistRid = Titolo.IndexOf("NIKON") >= 0 & Titolo.IndexOf("MSR2") >= 0;
    }

    /// <summary>
    /// Maps the Italian field captions to short bilingual labels through Trd.Trad. Any other
    /// caption gives an empty string.
    /// </summary>
    private string ImpostaNome(string Testo)
    {
      if (Testo == "Ang. Campagna") return Trd.Trad("A Cam£H Ang");
      else if (Testo == "Dist. Ridotta") return Trd.Trad("D Rid£D Red");
      else if (Testo == "Dist. Inclinata") return Trd.Trad("D Incl£Slope");
      else if (Testo == "Zenith") return Trd.Trad("Zen£Zen");
      else if (Testo == "Dislivello") return Trd.Trad("Disl£Diff");
      else return "";
    }

    /// <summary>
    /// Picking a note sets the type box to that note's type. The first matching entry wins.
    /// </summary>
    private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
    {
      comboBox1.Text = comboBox1.Text;
      for (int i = 0; i < SettaggiGlobali.IndiceNote; i++)
      {
        if (comboBox1.Text == SettaggiGlobali.Nota[i].Nota)
        {
          CB_Tipol.Text = SettaggiGlobali.Nota[i].Tipologia.ToString();
          return;
        }
      }
    }

    private void Tb_Hpris_LostFocus(object sender, EventArgs e)
    {
      if (Tb_Hpris.Text == "") Tb_Hpris.Text = "0";
    }

    /// <summary>
    /// Same empty-to-"0" rule for the point's station height.
    /// </summary>
    private void Tb_Hstaz_LostFocus(object sender, EventArgs e)
    {
      if (TB_HStaz.Text == "") TB_HStaz.Text = "0";
    }

    /// <summary>
    /// Adds the text in comboBox1 as a new note with the type in CB_Tipol. An empty note is
    /// ignored. A type already in use, or a note already present, is refused with a message. Both
    /// checks run for every entry, so one click can show several messages.
    /// </summary>
    private void menuItem1_Click(object sender, EventArgs e)
    {
      if (comboBox1.Text == "") return;
      bool Eccezione = false;
      for (int i = 0; i < SettaggiGlobali.IndiceNote; i++)
      {
        if (SettaggiGlobali.Nota[i].Tipologia == Stringhe.ToInt(CB_Tipol.Text))
        {
          MessageBox.Show("Impossibile commpletare l'operazione poichè la tipologia è già associata ad un'altra nota", "ERRORE TIPOLOGIA", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
          Eccezione = true;
        }
        if (SettaggiGlobali.Nota[i].Nota == comboBox1.Text)
        {
          MessageBox.Show("Impossibile completare l'operazione poichè la nota è già esistente", "ERRORE TIPOLOGIA", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
          Eccezione = true;
        }
      }
      // With no type given, the smallest unused positive type number is taken. The entry goes in
      // slot IndiceNote, so SettaggiGlobali.Nota needs room for it. The list is then saved,
      // reloaded and shown again.
      if (!Eccezione)
      {
        if (CB_Tipol.Text == "") SettaggiGlobali.Nota[SettaggiGlobali.IndiceNote].Tipologia = CercaNumeroTipologiaLibero();
        else SettaggiGlobali.Nota[SettaggiGlobali.IndiceNote].Tipologia = Stringhe.ToInt(CB_Tipol.Text);
        SettaggiGlobali.Nota[SettaggiGlobali.IndiceNote].Nota = comboBox1.Text;
        Win32.sndPlaySound("Alarm3.WAV", 1);
        SettaggiGlobali.IndiceNote++;
        SettaggiGlobali.SalvaNuovaNota();
        SettaggiGlobali.CaricaNote();
        CaricaNote();
      }
    }

    /// <summary>
    /// Finds the smallest positive type number that no note uses, restarting the scan whenever the
    /// candidate is taken. With types {2, 1, 4}, 1 is found at x=1, so i becomes 2 and the scan
    /// restarts. Then 2 is found and i becomes 3. No note has 3, so 3 is returned.
    /// </summary>
    private int CercaNumeroTipologiaLibero()
    {
      int i = 1;
      for (int x = 0; x < SettaggiGlobali.IndiceNote; x++)
      {
        if (SettaggiGlobali.Nota[x].Tipologia == i)
        {
          i++;
          // Set to -1 so the loop's x++ restarts the scan at 0.
          x = -1;
        }
      }
      return i;
    }

    /// <summary>
    /// Checks that the type box holds an integer. If it does not, this plays a sound, shows a
    /// message and clears the note. Otherwise the note box takes the note of the matching type, and
    /// since the loop does not stop, the last match wins.
    /// </summary>
    private void textBox1_TextChanged(object sender, EventArgs e)
    {
      if (CB_Tipol.Text != "")
      {
        try
        {
          Convert.ToInt32(CB_Tipol.Text);
        }
        catch
        {
          Win32.sndPlaySound("Chord.WAV", 1);
          MessageBox.Show(Trd.Trad("Il campo Tipologia non è corretto: verificare e riprovare£The tipology field is incorrect: check and try again"), Trd.Trad("TIPOLOGIA£TIPOLOGY"));
          comboBox1.Text = "";
          return;
        }
        for (int i = 0; i < SettaggiGlobali.IndiceNote; i++)
        {
          if (SettaggiGlobali.Nota[i].Tipologia == Stringhe.ToInt(CB_Tipol.Text))
          {
            comboBox1.Text = SettaggiGlobali.Nota[i].Nota;
          }
        }
      }
    }

    /// <summary>
    /// Edits the note file through FinWork, then refreshes both lists.
    /// </summary>
    private void MI_EditaTipologie_Click(object sender, EventArgs e)
    {
      Finestre.FinWork.EditaTipologie();
      CaricaNote();
    }

    /// <summary>
    /// Choosing a type sets the note box to the note with that type, comparing trimmed text. The
    /// last match wins.
    /// </summary>
    private void CB_Tipol_SelectedIndexChanged(object sender, EventArgs e)
    {
      for (int i = 0; i < SettaggiGlobali.IndiceNote; i++)
      {
        if (CB_Tipol.Text.Trim() == SettaggiGlobali.Nota[i].Tipologia.ToString().Trim())
        {
          CB_Tipol.Text = CB_Tipol.Text;
          comboBox1.Text = SettaggiGlobali.Nota[i].Nota;
        }
      }
    }

    /// <summary>
    /// Closes the settings panel and brings back the measurement controls. Import mode and the
    /// zenith flag were written to SettaggiGlobali as those controls changed, so nothing is stored
    /// here.
    /// </summary>
    private void BT_Imposta_Click(object sender, EventArgs e)
    {
      panel2.Visible = true;
      label1.Visible = true;
      PB_MisuraDHV.Visible = true;
      Pnl_Settaggi.Visible = false;
      BT_Imposta.Visible = false;
      PB_Impostazioni.Visible = true;
    }

    /// <summary>
    /// Shared by the three mode buttons. WinForms raises CheckedChanged on both the button turned
    /// off and the one turned on, so this runs twice per switch. It reads the current state each
    /// time, so both runs end the same way. Only mode 1 keeps the polling timer running and the
    /// interval editable.
    /// </summary>
    private void RB_CheckedChanged(object sender, EventArgs e)
    {
      if (RB_Continuo.Checked)
      {
        Tmr_Intervallo.Enabled = true;
        SettaggiGlobali.ModalitàImportDiretto = 1;
        NUD_Intervallo.Enabled = true;
      }
      else if (RB_Manuale.Checked)
      {
        Tmr_Intervallo.Enabled = false;
        SettaggiGlobali.ModalitàImportDiretto = 2;
        NUD_Intervallo.Enabled = false;
      }
      else if (RB_AutoDaStrum.Checked)
      {
        Tmr_Intervallo.Enabled = false;
        SettaggiGlobali.ModalitàImportDiretto = 3;
        NUD_Intervallo.Enabled = false;
      }
    }

    /// <summary>
    /// 1 means the box is ticked and 0 means it is not.
    /// </summary>
    private void CBZenith_CheckStateChanged(object sender, EventArgs e)
    {
      if (CBZenith.Checked) SettaggiGlobali.ModalitàImportZenith = 1;
      else SettaggiGlobali.ModalitàImportZenith = 0;
    }

    private void NUD_Intervallo_ValueChanged(object sender, EventArgs e)
    {
      // NUD_Intervallo ranges from 1 to 60 s, and the timer takes milliseconds.
      Tmr_Intervallo.Interval = Convert.ToInt32(NUD_Intervallo.Value) * 1000;
    }

    /// <summary>
    /// Each tick clears ScrittoCodiceTerminaLettura and sends the interrogation code to the
    /// instrument.
    /// </summary>
    private void Tmr_Intervallo_Tick(object sender, EventArgs e)
    {
      IterazioneStrumento.ScrittoCodiceTerminaLettura = false;
      welveVan.Strumento.InterrogazioneStrumento.ScriviCodiceStrumento(IterazioneStrumento.Trasm_CharInterrogazione, IterazioneStrumento.Trasm_NumCharInterrogazione);
    }

    /// <summary>
    /// Filters typing in the slope distance box. If the character left of the caret is not a digit
    /// or ".", it is removed with Stringhe.Sostituisci, a sound plays and the caret moves back one
    /// place. Only that one character is examined, so "-" is refused and earlier characters of
    /// pasted text are not checked.
    /// </summary>
    private void Tb_Dato1_TextChanged(object sender, EventArgs e)
    {
      // Text written by code under InEdit skips the filter. So does the assignment below, which
      // raises TextChanged again.
      if (InEdit) return;
      // An empty box, or a caret at position 0, has no typed character to check.
      if (Tb_DInc.Text.Length > 0 && Tb_DInc.SelectionStart > 0)
      {
        InEdit = true;
        if (Stringhe.AT("1234567890.", Convert.ToString(Tb_DInc.Text[Tb_DInc.SelectionStart - 1])) < 0)
        {
          int x = Tb_DInc.SelectionStart - 1;
          Tb_DInc.Text = Stringhe.Sostituisci(Tb_DInc.Text, Convert.ToString(Tb_DInc.Text[Tb_DInc.SelectionStart - 1]), "");
          Win32.sndPlaySound("Alarm1.WAV", 1);
          Tb_DInc.SelectionStart = x;
        }
        InEdit = false;
      }
    }

    /// <summary>
    /// Same filter for the zenith box. Typed "°" and "'" are refused, so sexagesimal text only ever
    /// comes from code.
    /// </summary>
    private void Tb_Zen_TextChanged(object sender, EventArgs e)
    {
      if (InEdit) return;
      if (Tb_Zen.Text.Length > 0 && Tb_Zen.SelectionStart > 0)
      {
        InEdit = true;
        if (Stringhe.AT("1234567890.", Convert.ToString(Tb_Zen.Text[Tb_Zen.SelectionStart - 1])) < 0)
        {
          int x = Tb_Zen.SelectionStart - 1;
          Tb_Zen.Text = Stringhe.Sostituisci(Tb_Zen.Text, Convert.ToString(Tb_Zen.Text[Tb_Zen.SelectionStart - 1]), "");
          Win32.sndPlaySound("Alarm1.WAV", 1);
          Tb_Zen.SelectionStart = x;
        }
        InEdit = false;
      }
    }

    /// <summary>
    /// Same digit-and-point filter for the point's station height.
    /// </summary>
    private void Tb_Hstaz_TextChanged(object sender, EventArgs e)
    {
      if (InEdit) return;
      if (TB_HStaz.Text.Length > 0 && TB_HStaz.SelectionStart > 0)
      {
        InEdit = true;
        if (Stringhe.AT("1234567890.", Convert.ToString(TB_HStaz.Text[TB_HStaz.SelectionStart - 1])) < 0)
        {
          int x = TB_HStaz.SelectionStart - 1;
          TB_HStaz.Text = Stringhe.Sostituisci(TB_HStaz.Text, Convert.ToString(TB_HStaz.Text[TB_HStaz.SelectionStart - 1]), "");
          Win32.sndPlaySound("Alarm1.WAV", 1);
          TB_HStaz.SelectionStart = x;
        }
        InEdit = false;
      }
    }

    /// <summary>
    /// Same filter for the prism height.
    /// </summary>
    private void Tb_Hpris_TextChanged(object sender, EventArgs e)
    {
      if (InEdit) return;
      if (Tb_Hpris.Text.Length > 0 && Tb_Hpris.SelectionStart > 0)
      {
        InEdit = true;
        if (Stringhe.AT("1234567890.", Convert.ToString(Tb_Hpris.Text[Tb_Hpris.SelectionStart - 1])) < 0)
        {
          int x = Tb_Hpris.SelectionStart - 1;
          Tb_Hpris.Text = Stringhe.Sostituisci(Tb_Hpris.Text, Convert.ToString(Tb_Hpris.Text[Tb_Hpris.SelectionStart - 1]), "");
          Win32.sndPlaySound("Alarm1.WAV", 1);
          Tb_Hpris.SelectionStart = x;
        }
        InEdit = false;
      }
    }

    /// <summary>
    /// Same filter for the station height used in station mode.
    /// </summary>
    private void TB_HStazione_TextChanged(object sender, EventArgs e)
    {
      if (InEdit) return;
      if (TB_HStazione.Text.Length > 0 && TB_HStazione.SelectionStart > 0)
      {
        InEdit = true;
        if (Stringhe.AT("1234567890.", Convert.ToString(TB_HStazione.Text[TB_HStazione.SelectionStart - 1])) < 0)
        {
          int x = TB_HStazione.SelectionStart - 1;
          TB_HStazione.Text = Stringhe.Sostituisci(TB_HStazione.Text, Convert.ToString(TB_HStazione.Text[TB_HStazione.SelectionStart - 1]), "");
          Win32.sndPlaySound("Alarm1.WAV", 1);
          TB_HStazione.SelectionStart = x;
        }
        InEdit = false;
      }
    }

    /// <summary>
    /// Closes the form, first offering to save a reading still in the boxes. The polling timer
    /// stops first, and IterazioneStrumento is asked to block its timers.
    /// </summary>
    private void MI_File_Chiudi_Click(object sender, EventArgs e)
    {
      Tmr_Intervallo.Enabled = false;
      IterazioneStrumento.BloccaEsecuzioneTimerStrumenti();
      bool Salva = false;
      // A reading counts as present when the distance, angle and zenith boxes all differ from "0".
      // & evaluates all three comparisons.
      if (Tb_DInc.Text != "0" & Tb_ACamp.Text != "0" & Tb_Zen.Text != "0") Salva = true;
      if (Salva)
      {
        if (MessageBox.Show(Trd.Trad("Salvare il punto prima di uscire?£Save point before exiting?"), "selviTra Mobile", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
        {
          if (Tb_NomePunto.Text != "")
          {
            // Every numeric box, and the type if one is given, must parse. Otherwise a message is
            // shown and the form stays open.
            try
            {
              Convert.ToDouble(Tb_DInc.Text);
              Convert.ToDouble(Tb_ACamp.Text);
              Convert.ToDouble(Tb_Zen.Text);
              Convert.ToDouble(Tb_Hpris.Text);
              Convert.ToDouble(TB_HStaz.Text);
              if (CB_Tipol.Text != "")
              {
                Convert.ToInt32(CB_Tipol.Text);
              }
            }
            catch
            {
              Win32.sndPlaySound("Chord.WAV", 1);
              MessageBox.Show(Trd.Trad("Impossibile completare l'operazione: verificare i dati e riprovare£Unable to complete the operation: check the data and try again"), Trd.Trad("Tipo non corrispondente£Type mismatch"));
              return;
            }
            // The readings go to the labels that SalvaDatiAttuali reads, as the save buttons do.
            CaricaLBSalvataggio();
            if (Protezione.Demo == 1)
            {
              if (!(DatiLavoro.NumPtRil < Protezione.MaxPointLoad))
              {
                MessageBox.Show(Trd.Trad("Versione limitata a 15 punti.£Version limited to 15 points."), Trd.Trad("Versione Dimostrativa£Demo version"));
              }
              else
              {
                SalvaDatiAttuali();
                Win32.sndPlaySound("Alarm3.WAV", 1);
              }
            }
            else
            {
              SalvaDatiAttuali();
              Win32.sndPlaySound("Alarm3.WAV", 1);
            }
          }
        }
      }

      // The book is written whether or not a point was saved.
      Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), true);

      Finestre.Attiva = 1;
      Tmr_GestTime.Enabled = false;
      this.Close();
    }

    /// <summary>
    /// Sets the pending-action flag and sends the CRS code. The FINE and TRK items below work the
    /// same way.
    /// </summary>
    private void MI_Strumento_CRS_Click(object sender, EventArgs e)
    {
      IterazioneStrumento.AzioneConfCRS = true;
      welveVan.Strumento.InterrogazioneStrumento.ScriviCodiceStrumento(IterazioneStrumento.Trasm_CharCRS, IterazioneStrumento.Trasm_NumCharCRS);
    }

    private void MI_Strumento_FINE_Click(object sender, EventArgs e)
    {
      IterazioneStrumento.AzioneConfFINE = true;
      welveVan.Strumento.InterrogazioneStrumento.ScriviCodiceStrumento(IterazioneStrumento.Trasm_CharFINE, IterazioneStrumento.Trasm_NumCharFINE);
    }

    private void MI_Strumento_TRK_Click(object sender, EventArgs e)
    {
      IterazioneStrumento.AzioneConfTRK = true;
      welveVan.Strumento.InterrogazioneStrumento.ScriviCodiceStrumento(IterazioneStrumento.Trasm_CharTRK, IterazioneStrumento.Trasm_NumCharTRK);
    }

    /// <summary>
    /// Opens the instrument settings modally and disposes the dialog once it closes.
    /// </summary>
    private void menuItem6_Click(object sender, EventArgs e)
    {
      if (Finestre.FinInputStrum != null) Finestre.FinInputStrum.Dispose();
      Finestre.FinInputStrum = new PFGInputStrumento();
      Finestre.FinInputStrum.ShowDialog();
      Finestre.FinInputStrum.Dispose();
    }

    private void menuItem7_Click(object sender, EventArgs e)
    {
      if (Finestre.ConfigStrum != null) Finestre.ConfigStrum.Dispose();
      Finestre.ConfigStrum = new welveVan.Strumento.Parametri();
      Finestre.ConfigStrum.ShowDialog();
      Finestre.ConfigStrum.Dispose();
    }

    /// <summary>
    /// Rebuilds the instrument codes, then closes and reopens the serial port. The test reduces to
    /// ConnessioneAutomatica || ConnessioneAttiva, so with automatic connection off the port is
    /// reset only while the connection is active.
    /// </summary>
    private void menuItem8_Click(object sender, EventArgs e)
    {
      IterazioneStrumento.InizializzaCodiciGestioneStrumento();
      if ((SettaggiGlobali.ConnessioneAutomatica || (!SettaggiGlobali.ConnessioneAutomatica && SettaggiGlobali.ConnessioneAttiva)))
      {
        welveVan.Strumento.PFCommConf.ChiudiPorta();
        welveVan.Strumento.PFCommConf.ImpostaPorta();
        MessageBox.Show(Trd.Trad("La comunicazione seriale è stata reinizializzata con successo£The serial communication was successfully reinitialized"), DatiApplicazione.Titolo);
      }
      else MessageBox.Show(Trd.Trad("É necessario avere la comunicazione attiva con lo strumento prima di proseguire£Need an active communication with the total station before proceeding"), DatiApplicazione.Titolo);
    }

    private void menuItem2_Click(object sender, EventArgs e)
    {
      Pnl_Settaggi.Visible = true;
    }

    private void Pnl_Dati_GotFocus(object sender, EventArgs e)
    {
      this.Focus();
    }

    private void CambiaStatoFinestra(bool Partenza)
    {
      if (SettaggiGlobali.VisualizzaSessagesimali)
      {
        Finestre.FinInputManuale.InEdit = true;
        Tb_Zen.Text = ConvertiStringa(Convert.ToDouble(Tb_Zen.Text));
        Tb_ACamp.Text = ConvertiStringa(Convert.ToDouble(Tb_ACamp.Text));
        Finestre.FinInputManuale.InEdit = false;
      }
      else if (!SettaggiGlobali.VisualizzaSessagesimali & !Partenza)
      {
        Partenza = false;
        Finestre.FinInputManuale.InEdit = true;
        Finestre.FinInputManuale.Tb_DInc.Text = Convert.ToString(ConvertiStringa(Tb_DInc.Text));
        Finestre.FinInputManuale.Tb_ACamp.Text = Convert.ToString(ConvertiStringa(Tb_ACamp.Text));
        Finestre.FinInputManuale.InEdit = false;
      }
    }

    /// <summary>
    /// Rebuilds the station list from the Tipo "1" records, in book order. -2 keeps the current
    /// selection index. Any other negative value selects the last, newest station. A value past the
    /// end of the list makes the assignment throw. With no stations, Count-1 is -1 and the
    /// selection is cleared.
    /// </summary>
    private void AggiornaStazApp(int Indice)
    {
      if (Indice == -2) Indice = CBStazApp.SelectedIndex;
      CBStazApp.Items.Clear();
      for (int i = 0; i < DatiLavoro.NumPtRil; i++)
      {
        if (DatiLavoro.Libretto[i].Tipo == "1") CBStazApp.Items.Add(DatiLavoro.Libretto[i].Nome);
      }
      if (Indice < 0) Indice = CBStazApp.Items.Count - 1;
      CBStazApp.SelectedIndex = Indice;
    }

    /// <summary>
    /// Sets FinWork.TimeSaveWork to 100 and clears SalvataggioInCorso before writing the book.
    /// </summary>
    private void MI_Salva_Libretto_Click(object sender, EventArgs e)
    {
      Finestre.FinWork.TimeSaveWork = 100;
      SettaggiGlobali.SalvataggioInCorso = false;
      Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), true);
    }
    /// <summary>
    /// Toggles between station and point mode. The image index is taken from the old state, so
    /// leaving station mode shows image 1. DisegnaPulsanti then sets the same image again.
    /// </summary>
    private void PB_IsStazione_Click(object sender, EventArgs e)
    {
      int t = (IsStation ? 1 : 0);
      PB_IsStazione.Image = IL_Bottoni.Images[t];
      if (IsStation)
      {
        IsStation = false;
        InEdit = true;
        PB_MisuraDHV.Visible = true;
        label1.Visible = true;
        // Entering point mode copies the station height into the point's height box, under InEdit
        // so the filter does not run.
        TB_HStaz.Text = TB_HStazione.Text;
        InEdit = false;
      }
      else
      {
        IsStation = true;
        PB_MisuraDHV.Visible = false;
        label1.Visible = false;

      }
      DisegnaPulsanti();
    }
    //------------------------------------------------------------------------------------------------
    private void PB_Chiudi_Click(object sender, EventArgs e)
    {
      // When the settings are open, this only closes them and restores the measuring controls,
      // bringing panel2 back only in point mode. Otherwise the form closes at once, without the
      // save prompt and book write of MI_File_Chiudi_Click.
      if (Pnl_Settaggi.Visible)
      {
        Pnl_Settaggi.Visible = false;
        PB_MisuraDHV.Visible = true;
        label1.Visible = true;

        PB_Impostazioni.Visible = true;
        BT_Imposta.Visible = false;
        pictureBox12.Visible = false;
        PB_Geometria.Visible = false;
        PB_STLibera.Visible = false;

        if (!IsStation) panel2.Visible = true;
      }
      else this.Close();
    }

    //------------------------------------------------------------------------------------------------
    private void PB_Impostazioni_Click(object sender, EventArgs e)
    {
      // Shows the settings panel over the fields and swaps the settings icon for the configuration
      // button.
      panel2.Visible = false;
      Pnl_Settaggi.Visible = true;

      PB_MisuraDHV.Visible = false;
      label1.Visible = false;
      BT_Imposta.Visible = true;
      PB_Impostazioni.Visible = false;

      Pnl_Settaggi.BringToFront();
    }
    //------------------------------------------------------------------------------------------------
    private void Tb_ACamp_TextChanged(object sender, EventArgs e)
    {
      // Same digit-and-point filter for the horizontal angle box.
      if (InEdit) return;
      if (Tb_ACamp.Text.Length > 0 && Tb_ACamp.SelectionStart > 0)
      {
        InEdit = true;
        if (Stringhe.AT("1234567890.", Convert.ToString(Tb_ACamp.Text[Tb_ACamp.SelectionStart - 1])) < 0)
        {
          int x = Tb_ACamp.SelectionStart - 1;
          Tb_ACamp.Text = Stringhe.Sostituisci(Tb_ACamp.Text, Convert.ToString(Tb_ACamp.Text[Tb_ACamp.SelectionStart - 1]), "");
          Win32.sndPlaySound("Alarm1.WAV", 1);
          Tb_ACamp.SelectionStart = x;
        }
        InEdit = false;
      }
    }
    //------------------------------------------------------------------------------------------------
    private void PB_MisuraDHV_Click(object sender, EventArgs e)
    {

      // Asks the instrument for a full reading, in point mode only.
      if (!IsStation)
      {
        IterazioneStrumento.InviaRichiestaLettura();
      }
    }
    //------------------------------------------------------------------------------------------------
    private void PB_MisuraAngoli_Click(object sender, EventArgs e)
    {
      // Redraws the mode controls and, in point mode, asks the instrument for angles only.
      DisegnaPulsanti();
      if (!IsStation)
      {
        IterazioneStrumento.InviaRichiestaAngoli();
      }
    }
    //------------------------------------------------------------------------------------------------
    private void PB_SalvaMisura_Click(object sender, EventArgs e)
    {
      DisegnaPulsanti();
      if (!IsStation)
      {
        // In point mode the labels get the raw texts first. CaricaLBSalvataggio then sets them
        // again, with sexagesimal angles turned into decimal values.
        LB_Dato1Cent.Text = Tb_ACamp.Text;
        LB_Dato2Cent.Text = Tb_Zen.Text;
        LB_Dato3Cent.Text = Tb_DInc.Text;
      }

      // A point name is required. The book is written here with false as the second argument,
      // while the free-station and close paths pass true.
      if (Tb_NomePunto.Text != "")
      {
        CaricaLBSalvataggio();
        if (Protezione.Demo == 1)
        {
          if (!(DatiLavoro.NumPtRil < Protezione.MaxPointLoad))
          {
            MessageBox.Show(Trd.Trad("Versione limitata a 15 punti.£Version limited to 15 points."), Trd.Trad("Versione Dimostrativa£Demo version"));
          }
          else
          {
            SalvaDatiAttuali();
            Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), false);
            Win32.sndPlaySound("Alarm3.WAV", 1);
          }
        }
        else
        {
          SalvaDatiAttuali();
          Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), false);
          Win32.sndPlaySound("Alarm3.WAV", 1);
        }
      }
      else
      {
        MessageBox.Show(Trd.Trad("ATTENZIONE:\nè necessario inserire il nome del punto prima di salvare£CAUTION:\nyou must enter the point name before saving"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
      }
    }
    //------------------------------------------------------------------------------------------------
    private void PB_Geometria_Click(object sender, EventArgs e)
    {
      // Replaces any open survey-geometry window with a new, non-modal one.
      if (Finestre.FinGeometriaRilievo != null) Finestre.FinGeometriaRilievo.Dispose();
      Finestre.FinGeometriaRilievo = new GeometriaRilievo();
      Finestre.FinGeometriaRilievo.Show();
    }
    //------------------------------------------------------------------------------------------------
    private void PB_MisuraAngoli_Click_1(object sender, EventArgs e)
    {
      // Angle-only request wired to PB_MisuraAngoli, in point mode only.
      if (!IsStation)
      {
        IterazioneStrumento.InviaRichiestaAngoli();
      }
    }
    //------------------------------------------------------------------------------------------------
    private void PB_STLibera_Click(object sender, EventArgs e)
    {
      // Same free-station flow as the hit area in PFGInputManuale_MouseUp, with a message window
      // shown before the input box.
      if (IsStation)
      {
        if (Finestre.FinAperturaATerra != null) Finestre.FinAperturaATerra.Dispose();
        Finestre.FinAperturaATerra = new AperturaATerra();
        Finestre.FinAperturaATerra.CreaStazioneLibera = true;
        Finestre.FinAperturaATerra.ShowDialog();
        bool AzioneAnnulla = Finestre.FinAperturaATerra.AzioneAnnulla;
        Finestre.FinAperturaATerra.Dispose();
        this.Refresh();
        if (AzioneAnnulla) return;

        if (Finestre.FinPresenta != null) Finestre.FinPresenta.Dispose();
        Finestre.FinPresenta = new FinPresentazione();
        Finestre.FinPresenta.Lb_Info.Text = Trd.Trad("Caricamento dati della stazione libera£Loading data from a free occupied point");
        Finestre.FinPresenta.PB_Avanzamento.Visible = false;
        // Show and Refresh paint the message at once. The window is disposed right after, so it
        // stays visible only until Dispose.
        Finestre.FinPresenta.Show();
        Finestre.FinPresenta.Refresh();
        Finestre.FinPresenta.Dispose();

        if (Finestre.FinInputBox != null) Finestre.FinInputBox.Dispose();
        Finestre.FinInputBox = new welveVan.EditorTesti.InputBox();
        Finestre.FinInputBox.Label1 = Trd.Trad("Nome St.£Name Occ. pt.");
        Finestre.FinInputBox.Label2 = Trd.Trad("Tipologia£Tipology");
        Finestre.FinInputBox.Label3 = Trd.Trad("Nota£Note:");
        Finestre.FinInputBox.NumeroInformazioni = 3;
        Finestre.FinInputBox.D1obbligato = true;
        Finestre.FinInputBox.ShowDialog();
        string NomeSt = Finestre.FinInputBox.TB_D1.Text;
        string Tipologia = Finestre.FinInputBox.TB_D2.Text;
        string Nota = Finestre.FinInputBox.TB_D3.Text;
        Finestre.FinInputBox.Dispose();


        if (Protezione.Demo == 1)
        {
          if (!(DatiLavoro.NumPtRil < Protezione.MaxPointLoad))
          {
            MessageBox.Show(Trd.Trad("Versione limitata a 15 punti.£Version limited to 15 points."), Trd.Trad("Versione Dimostrativa£Demo version"));
          }
          else
          {
            SalvataggioStLibera(NomeSt, Tipologia, Nota);
            Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), true);
            Win32.sndPlaySound("Alarm3.WAV", 1);
          }
        }
        else
        {
          SalvataggioStLibera(NomeSt, Tipologia, Nota);
          Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), true);
          Win32.sndPlaySound("Alarm3.WAV", 1);
        }
      }
    }
    //------------------------------------------------------------------------------------------------
    private void TB_DistR_TextChanged(object sender, EventArgs e)
    {
      // Same digit-and-point filter for the reduced distance box.
      if (InEdit) return;
      if (TB_DistR.Text.Length > 0 && TB_DistR.SelectionStart > 0)
      {
        InEdit = true;
        if (Stringhe.AT("1234567890.", Convert.ToString(TB_DistR.Text[TB_DistR.SelectionStart - 1])) < 0)
        {
          int x = TB_DistR.SelectionStart - 1;
          TB_DistR.Text = Stringhe.Sostituisci(TB_DistR.Text, Convert.ToString(TB_DistR.Text[TB_DistR.SelectionStart - 1]), "");
          Win32.sndPlaySound("Alarm1.WAV", 1);
          TB_DistR.SelectionStart = x;
        }
        InEdit = false;
      }

    }
    //------------------------------------------------------------------------------------------------
    private void Tb_Dislvl_TextChanged(object sender, EventArgs e)
    {
      // Same filter for the height difference box.
      if (InEdit) return;
      if (Tb_Dislvl.Text.Length > 0 && Tb_Dislvl.SelectionStart > 0)
      {
        InEdit = true;
        if (Stringhe.AT("1234567890.", Convert.ToString(Tb_Dislvl.Text[Tb_Dislvl.SelectionStart - 1])) < 0)
        {
          int x = Tb_Dislvl.SelectionStart - 1;
          Tb_Dislvl.Text = Stringhe.Sostituisci(Tb_Dislvl.Text, Convert.ToString(Tb_Dislvl.Text[Tb_Dislvl.SelectionStart - 1]), "");
          Win32.sndPlaySound("Alarm1.WAV", 1);
          Tb_Dislvl.SelectionStart = x;
        }
        InEdit = false;
      }
    }

    //------------------------------------------------------------------------------------------------
    public void EditaTipologie()      //FINESTRA EDITOR
    {
      // On first use, writes a default note file of "number:text" lines, types 1 to 11, in Italian
      // or English through Trd.Trad. The editor runs modally on Note.txt, then SettaggiGlobali
      // reloads the notes. The combo boxes here pick them up on their next CaricaNote call.
      if (!File.Exists(SettaggiGlobali.DirProgramma + "Note.txt"))
      {
        StreamWriter FileTipologia = new StreamWriter(SettaggiGlobali.DirProgramma + "Note.txt");

        FileTipologia.Write("1:PF\r\n");
        FileTipologia.Write(Trd.Trad("2:Cippo£2:Boundary mark") + "\r\n");
        FileTipologia.Write(Trd.Trad("3:Spigolo Fabbricato£3:Corner Building") + "\r\n");
        FileTipologia.Write(Trd.Trad("4:Picchetto£4:Picket") + "\r\n");
        FileTipologia.Write(Trd.Trad("5:Recinzione£5:Enclosure") + "\r\n");
        FileTipologia.Write(Trd.Trad("6:Muretto£6:Wall") + "\r\n");
        FileTipologia.Write(Trd.Trad("7:Ciglio strada£7:Edge road") + "\r\n");
        FileTipologia.Write(Trd.Trad("8:Ciglio destro£8:Edge right") + "\r\n");
        FileTipologia.Write(Trd.Trad("9:Ciglio sinistro£9:Edge left") + "\r\n");
        FileTipologia.Write(Trd.Trad("10:Scarpata£10:Slope") + "\r\n");
        FileTipologia.Write(Trd.Trad("11:Ciglio fosso£11:Edge ditch") + "\r\n");

        FileTipologia.Close();
      }
      if (Finestre.pfEditor != null) Finestre.pfEditor.Dispose();
      Finestre.pfEditor = new welveVan.EditorTesti.Editor();
      Finestre.pfEditor.PathDelFile = SettaggiGlobali.DirProgramma + "Note.txt";
      Finestre.pfEditor.ShowDialog();
      Finestre.pfEditor.Dispose();
      SettaggiGlobali.CaricaNote();
    }

    /// <summary>
    /// Clicking the "Note" caption opens the note editor.
    /// </summary>
    private void LB_Nota_Click(object sender, EventArgs e)
    {
      EditaTipologie();
    }

    /// <summary>
    /// Opens a fresh survey-geometry window, like PB_Geometria_Click.
    /// </summary>
    private void pictureBox9_Click(object sender, EventArgs e)
    {
      if (Finestre.FinGeometriaRilievo != null) Finestre.FinGeometriaRilievo.Dispose();
      Finestre.FinGeometriaRilievo = new GeometriaRilievo();
      Finestre.FinGeometriaRilievo.Show();
    }

    /// <summary>
    /// Saves like PB_SalvaMisura_Click, but without first copying the raw box texts into the
    /// labels.
    /// </summary>
    private void PB_SalvaStazione_Click(object sender, EventArgs e)
    {
      DisegnaPulsanti();

      if (Tb_NomePunto.Text != "")
      {
        CaricaLBSalvataggio();
        if (Protezione.Demo == 1)
        {
          if (!(DatiLavoro.NumPtRil < Protezione.MaxPointLoad))
          {
            MessageBox.Show(Trd.Trad("Versione limitata a 15 punti.£Version limited to 15 points."), Trd.Trad("Versione Dimostrativa£Demo version"));
          }
          else
          {
            SalvaDatiAttuali();
            Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), false);
            Win32.sndPlaySound("Alarm3.WAV", 1);
          }
        }
        else
        {
          SalvaDatiAttuali();
          Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), false);
          Win32.sndPlaySound("Alarm3.WAV", 1);
        }
      }
      else
      {
        MessageBox.Show(Trd.Trad("ATTENZIONE:\nè necessario inserire il nome del punto prima di salvare£CAUTION:\nyou must enter the point name before saving"), "selviTra Mobile",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
      }
    }

    /// <summary>
    /// Reloads the note list on every click, so edits made in the note editor show up.
    /// </summary>
    private void comboBox1_Click(object sender, EventArgs e)
    {
      CaricaNote();
    }

  }

  

}
