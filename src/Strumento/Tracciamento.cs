/*
 * Runs a stake-out screen that guides an operator from an instrument station to a chosen target
 * point and shows how far each instrument reading is from that target. Load copies the station
 * pose from FinLavoro, fills the point list and places the hit rectangles for icons drawn straight
 * onto two Graphics objects. Mouse, key and combo events then pan, zoom or pick the target, which
 * is stored in DaTrac_X/Y/Z. Each reading arrives through the static ScriviDatiElaborati, which
 * writes into the shared Finestre.FinTracciamento instance. It turns horizontal angle, zenith and
 * slope distance into Trac_X/Y/Z and the Info_ differences, then redraws the map overlay or the
 * correction panel for the page held in TC_Tracciamento; angles are in gon throughout (400 per
 * turn).
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace welveVan.Strumento
{
	/// <summary>
	/// ScriviDatiElaborati is static and reads and writes the private fields of
	/// Finestre.FinTracciamento, so readings reach the screen only when the open form is that
	/// instance.
	/// </summary>
	public class Tracciamento : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ComboBox CB_Libretto;
		private System.Windows.Forms.ImageList IL_Osnap;
		private System.Windows.Forms.ImageList IL_IcoGraph;
		/// <summary>
		/// Layout rectangles are scaled from a 240 by 320 reference screen in integer arithmetic,
		/// each coordinate multiplied before it is divided so that small factors are not truncated
		/// to zero first.
		/// </summary>
		private System.Drawing.Rectangle Testata= new System.Drawing.Rectangle(0,0,240*DatiApplicazione.SchermoLarghezza/240,22*DatiApplicazione.SchermoAltezza/320);
		/// <summary>
		/// AreaDisegno is the map area used by every world-to-pixel conversion and its inverse; its
		/// Y and height use 250 and 350 as divisors. Example on a 240 by 320 screen: X=2,
		/// Y=25*320/250=32, width 190, height 92800/350 truncated to 265, so Bottom is 297.
		/// </summary>
		private System.Drawing.Rectangle AreaDisegno= new System.Drawing.Rectangle(2*DatiApplicazione.SchermoLarghezza/240,25*DatiApplicazione.SchermoAltezza/250,190*DatiApplicazione.SchermoLarghezza/240,290*DatiApplicazione.SchermoAltezza/350);
		private System.Drawing.Rectangle AreaGrafica= new System.Drawing.Rectangle(6*DatiApplicazione.SchermoLarghezza/240,47*DatiApplicazione.SchermoAltezza/320,228*DatiApplicazione.SchermoLarghezza/240,217*DatiApplicazione.SchermoAltezza/320);
		private System.Drawing.Rectangle StrumentiAreaDisegno= new System.Drawing.Rectangle(175*DatiApplicazione.SchermoLarghezza/240,82*DatiApplicazione.SchermoAltezza/320,55*DatiApplicazione.SchermoLarghezza/240,180*DatiApplicazione.SchermoAltezza/320);
		/// <summary>
		/// The three measurement boxes share X and sit 60 reference pixels apart vertically; width
		/// and height both scale with SchermoAltezza so each box stays square on any screen ratio.
		/// </summary>
		private System.Drawing.Rectangle AreaMisuraAngolo= new System.Drawing.Rectangle(9*DatiApplicazione.SchermoLarghezza/240,82*DatiApplicazione.SchermoAltezza/320,60*DatiApplicazione.SchermoAltezza/320,60*DatiApplicazione.SchermoAltezza/320);
		private System.Drawing.Rectangle AreaMisuraDistanza= new System.Drawing.Rectangle(9*DatiApplicazione.SchermoLarghezza/240,142*DatiApplicazione.SchermoAltezza/320,60*DatiApplicazione.SchermoAltezza/320,60*DatiApplicazione.SchermoAltezza/320);
		private System.Drawing.Rectangle AreaMisuraAltezza= new System.Drawing.Rectangle(9*DatiApplicazione.SchermoLarghezza/240,202*DatiApplicazione.SchermoAltezza/320,60*DatiApplicazione.SchermoAltezza/320,60*DatiApplicazione.SchermoAltezza/320);
		/// <summary>
		/// Each info area starts 3 pixels inside the right edge of its square box and ends at 200
		/// reference pixels across. Example at 240 by 320: X=9+60-3=66 and width=175+25-66=134.
		/// </summary>
		private System.Drawing.Rectangle InfoAreaMisuraAngolo= new System.Drawing.Rectangle(9*DatiApplicazione.SchermoLarghezza/240+60*DatiApplicazione.SchermoAltezza/320-3,82*DatiApplicazione.SchermoAltezza/320,175*DatiApplicazione.SchermoLarghezza/240+25*DatiApplicazione.SchermoLarghezza/240-(9*DatiApplicazione.SchermoLarghezza/240+60*DatiApplicazione.SchermoAltezza/320-3),60*DatiApplicazione.SchermoAltezza/320);
		private System.Drawing.Rectangle InfoAreaMisuraDistanza= new System.Drawing.Rectangle(9*DatiApplicazione.SchermoLarghezza/240+60*DatiApplicazione.SchermoAltezza/320-3,142*DatiApplicazione.SchermoAltezza/320,175*DatiApplicazione.SchermoLarghezza/240+25*DatiApplicazione.SchermoLarghezza/240-(9*DatiApplicazione.SchermoLarghezza/240+60*DatiApplicazione.SchermoAltezza/320-3),60*DatiApplicazione.SchermoAltezza/320);
		private System.Drawing.Rectangle InfoAreaMisuraAltezza= new System.Drawing.Rectangle(9*DatiApplicazione.SchermoLarghezza/240+60*DatiApplicazione.SchermoAltezza/320-3,202*DatiApplicazione.SchermoAltezza/320,175*DatiApplicazione.SchermoLarghezza/240+25*DatiApplicazione.SchermoLarghezza/240-(9*DatiApplicazione.SchermoLarghezza/240+60*DatiApplicazione.SchermoAltezza/320-3),60*DatiApplicazione.SchermoAltezza/320);
		/// <summary>
		/// Icon and button hit rectangles stay empty until Tracciamento_Load sizes them from the
		/// image lists; while empty, the strict comparisons in Tracciamento_MouseUp can never match
		/// them.
		/// </summary>
		private System.Drawing.Rectangle Img_Zoom_P;
		private System.Drawing.Rectangle Img_Zoom_M;
		private System.Drawing.Rectangle Img_Zoom_T;
		private System.Drawing.Rectangle Img_Zoom_F;
		private System.Drawing.Rectangle Img_Osnap;
		private System.Drawing.Rectangle BT_Back;
		private System.Drawing.Rectangle BT_Next;
		private System.Drawing.Rectangle BT_Misura;
		private System.Drawing.Rectangle BT_Chiudi;
		/// <summary>
		/// SDG_Def draws icons with no clip, while SDG_Graphics receives in Load a clip region
		/// inset into AreaDisegno, so map drawing stays inside the map frame.
		/// </summary>
		private System.Drawing.Graphics SDG_Def;
		private System.Drawing.Graphics SDG_Graphics;
		/// <summary>
		/// Pixel where the last press landed on the graphic page; Tracciamento_MouseUp measures the
		/// release against it to tell a pan from a pick.
		/// </summary>
		private int DinPanX=0;
		private int DinPanY=0;
		/// <summary>
		/// Guard for Tracciamento_KeyUp: when it is set on entry, that key event is skipped and the
		/// flag cleared.
		/// </summary>
		private bool SaltaCaso = false;
		/// <summary>
		/// True while the window-zoom tool waits for its two corners; ValidatoPuntoZoomFinestra
		/// then marks that the first corner is stored in ZoomFinX/ZoomFinY.
		/// </summary>
		private bool ZoomFinestra = false;
		private bool ValidatoPuntoZoomFinestra = false;
		private int ZoomFinX = 0;
		private int ZoomFinY = 0;
		/// <summary>
		/// Pick tolerance in world units, recomputed at each pick as one twelfth of the visible
		/// north span.
		/// </summary>
		private double ScartoSelezione = 0;
		/// <summary>
		/// Station pose copied from FinLavoro in Load: east, north, elevation, orientation in gon
		/// (subtracted from azimuths to give an expected instrument reading) and instrument height.
		/// </summary>
		double EstStaz = 0;
		double NordStaz = 0;
		double QuotaStaz = 0;
		double Orientamento = 0;
		double HStazione = 0;
		/// <summary>
		/// Point computed from the latest reading; while X or Y is zero, DisegnaUtilityTracciamento
		/// draws no measured point.
		/// </summary>
		double Trac_X = 0;
		double Trac_Y = 0;
		double Trac_Z = 0;
		/// <summary>
		/// Target picked from the survey list, the DXF or a raw click on the map; a raw click sets
		/// Z to zero.
		/// </summary>
		double DaTrac_X = 0;
		double DaTrac_Y = 0;
		double DaTrac_Z = 0;
		/// <summary>
		/// Target minus measured point on each axis, shown on the XYZ page.
		/// </summary>
		double Info_XDifferenza = 0;
		double Info_YDifferenza = 0;
		double Info_ZDifferenza = 0;
		/// <summary>
		/// Expected, measured and difference values for horizontal angle, horizontal distance and
		/// zenith, shown on the MISURE page.
		/// </summary>
		double Info_AngoloReale = 0;
		double Info_AngoloMisurato = 0;
		double Info_AngoloDifferenza = 0;
		double Info_DistanzaReale = 0;
		double Info_DistanzaMisurata = 0;
		double Info_DistanzaDifferenza = 0;
		double Info_AltezzaReale = 0;
		double Info_AltezzaMisurata = 0;
		double Info_AltezzaDifferenza = 0;
		/// <summary>
		/// Holds the caller's SettaggiGlobali.Grp_Scala; the constructor clears the global and
		/// Dispose writes this value back.
		/// </summary>
		private bool MemBarraDist = true;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList IL_Ico_Zoom;
		private System.Windows.Forms.ImageList IL_Ico_Tracc;
		private System.Windows.Forms.ImageList IL_Altre;
		private System.Windows.Forms.ImageList IL_Arrow;
		private System.Windows.Forms.Button BT_Grafica;
		private System.Windows.Forms.Button BT_Misure;
		private System.Windows.Forms.Button BT_ZYX;
		private System.Windows.Forms.TabPage TP_XYZ;
		private System.Windows.Forms.TabPage TP_Misure;
		private System.Windows.Forms.TabPage TP_Grafica;
		private System.Windows.Forms.TabControl TC_Tracciamento;
		private System.Windows.Forms.PictureBox PB_MisAngolo;
		private System.Windows.Forms.PictureBox PB_MisDist;
		private System.Windows.Forms.PictureBox PB_MisAltezza;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label LB_MisAngolo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label LB_MisAlt;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label LB_MisDist;
		public System.Windows.Forms.Button BTNikonMSR;
		/// <summary>
		/// Given a color key in Load so that pixels of the color (255,0,180) in the point icons are
		/// drawn transparent.
		/// </summary>
		ImageAttributes IA = new ImageAttributes();

		public Tracciamento()
		{
			// Grp_Scala is read before it is cleared, so the value restored by Dispose is the one
			// in effect when the form was created.
			MemBarraDist=SettaggiGlobali.Grp_Scala;
			SettaggiGlobali.Grp_Scala=false;
			InitializeComponent();
			CB_Libretto.Location=new Point(340*DatiApplicazione.SchermoAltezza/320,5*DatiApplicazione.SchermoLarghezza/320);
			String Titolo=IterazioneStrumento.ParametriStrumento.Titolo.ToUpper();
			// The MSR button is shown when the upper-cased instrument title contains NIKON
			// together with NIVO or MSR2. Example: a title holding both NIKON and MSR2 shows it; a
			// title holding only NIKON hides it.
			bool StrumentoNikon=(Titolo.IndexOf("NIKON")>=0 & Titolo.IndexOf("NIVO")>=0) | (Titolo.IndexOf("NIKON")>=0 & Titolo.IndexOf("MSR2")>=0);
			// The button takes the size of the FinWork graphic image list only for these
			// instruments; for others it keeps its designer size and is hidden.
			if (StrumentoNikon) BTNikonMSR.Size=new Size(Finestre.FinWork.IL_Grafica.ImageSize.Width,Finestre.FinWork.IL_Grafica.ImageSize.Height);
			BTNikonMSR.Visible=StrumentoNikon;
			BTNikonMSR.Font=new Font("Verdana",8.25f*DatiApplicazione.SchermoAltezza/320f,FontStyle.Regular);
			// Two handles on the same window, kept for the form's whole life and released first
			// thing in Dispose.
			SDG_Def=this.CreateGraphics();
			SDG_Graphics=this.CreateGraphics();
		}

		/// <summary>
		/// Releases both Graphics, disposes the form and only then restores Grp_Scala, whatever the
		/// disposing flag is.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			SDG_Def.Dispose();
			SDG_Graphics.Dispose();
			base.Dispose(disposing);
			SettaggiGlobali.Grp_Scala=MemBarraDist;
		}

		/// <summary>
		/// TC_Tracciamento is kept hidden here; its SelectedIndex only records the page chosen by
		/// the GRAFICA, MISURE and XYZ buttons (0, 1, 2), and drawing and input code branch on it.
		/// Other code picks images by position, so the key order in each image list decides which
		/// icon appears.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Tracciamento));
			this.CB_Libretto = new System.Windows.Forms.ComboBox();
			this.IL_IcoGraph = new System.Windows.Forms.ImageList(this.components);
			this.IL_Osnap = new System.Windows.Forms.ImageList(this.components);
			this.BTNikonMSR = new System.Windows.Forms.Button();
			this.IL_Ico_Zoom = new System.Windows.Forms.ImageList(this.components);
			this.IL_Ico_Tracc = new System.Windows.Forms.ImageList(this.components);
			this.IL_Altre = new System.Windows.Forms.ImageList(this.components);
			this.IL_Arrow = new System.Windows.Forms.ImageList(this.components);
			this.BT_Grafica = new System.Windows.Forms.Button();
			this.BT_Misure = new System.Windows.Forms.Button();
			this.BT_ZYX = new System.Windows.Forms.Button();
			this.TP_XYZ = new System.Windows.Forms.TabPage();
			this.TP_Misure = new System.Windows.Forms.TabPage();
			this.TP_Grafica = new System.Windows.Forms.TabPage();
			this.TC_Tracciamento = new System.Windows.Forms.TabControl();
			this.PB_MisAngolo = new System.Windows.Forms.PictureBox();
			this.PB_MisDist = new System.Windows.Forms.PictureBox();
			this.PB_MisAltezza = new System.Windows.Forms.PictureBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.LB_MisAlt = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.LB_MisDist = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.LB_MisAngolo = new System.Windows.Forms.Label();
			this.TC_Tracciamento.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PB_MisAngolo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PB_MisDist)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PB_MisAltezza)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// CB_Libretto
			// 
			this.CB_Libretto.Font = new System.Drawing.Font("Verdana", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.CB_Libretto.Location = new System.Drawing.Point(605, 12);
			this.CB_Libretto.Name = "CB_Libretto";
			this.CB_Libretto.Size = new System.Drawing.Size(298, 37);
			this.CB_Libretto.TabIndex = 3;
			this.CB_Libretto.SelectedIndexChanged += new System.EventHandler(this.CB_Libretto_SelectedIndexChanged);
			// 
			// IL_IcoGraph
			// 
			this.IL_IcoGraph.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IL_IcoGraph.ImageStream")));
			this.IL_IcoGraph.TransparentColor = System.Drawing.Color.Transparent;
			this.IL_IcoGraph.Images.SetKeyName(0, "circle.png");
			this.IL_IcoGraph.Images.SetKeyName(1, "circle (3).png");
			this.IL_IcoGraph.Images.SetKeyName(2, "circle (2).png");
			this.IL_IcoGraph.Images.SetKeyName(3, "circle (1).png");
			// 
			// IL_Osnap
			// 
			this.IL_Osnap.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IL_Osnap.ImageStream")));
			this.IL_Osnap.TransparentColor = System.Drawing.Color.Transparent;
			this.IL_Osnap.Images.SetKeyName(0, "Magnet_nonattivo.png");
			this.IL_Osnap.Images.SetKeyName(1, "magnet (6).png");
			// 
			// BTNikonMSR
			// 
			this.BTNikonMSR.Location = new System.Drawing.Point(928, 12);
			this.BTNikonMSR.Name = "BTNikonMSR";
			this.BTNikonMSR.Size = new System.Drawing.Size(44, 22);
			this.BTNikonMSR.TabIndex = 0;
			this.BTNikonMSR.Text = "MSR1";
			this.BTNikonMSR.Click += new System.EventHandler(this.BTNikonMSR_Click);
			// 
			// IL_Ico_Zoom
			// 
			this.IL_Ico_Zoom.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IL_Ico_Zoom.ImageStream")));
			this.IL_Ico_Zoom.TransparentColor = System.Drawing.Color.Transparent;
			this.IL_Ico_Zoom.Images.SetKeyName(0, "ZoomPiu.png");
			this.IL_Ico_Zoom.Images.SetKeyName(1, "ZoomMeno.png");
			this.IL_Ico_Zoom.Images.SetKeyName(2, "ZoomFIN.png");
			this.IL_Ico_Zoom.Images.SetKeyName(3, "ZoomEXT.png");
			// 
			// IL_Ico_Tracc
			// 
			this.IL_Ico_Tracc.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IL_Ico_Tracc.ImageStream")));
			this.IL_Ico_Tracc.TransparentColor = System.Drawing.Color.Transparent;
			this.IL_Ico_Tracc.Images.SetKeyName(0, "DX_SX_VIOLA.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(1, "AVANTI_INDIETRO_VIOLA.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(2, "SU_GIU_VIOLA.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(3, "X_VIOLA.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(4, "Y_VIOLA.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(5, "Z_VIOLA.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(6, "SX_VERDE.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(7, "SX_GIALLO.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(8, "SX_ROSSO.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(9, "DX_VERDE.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(10, "DX_GIALLO.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(11, "DX_ROSSO.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(12, "DX_SX.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(13, "INDIETRO_VERDE.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(14, "INDIETRO_GIALLO.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(15, "INDIETRO_ROSSO.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(16, "AVANTI_VERDE.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(17, "AVANTI_GIALLO.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(18, "AVANTI_ROSSO.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(19, "AVANTI_INDIETRO.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(20, "SU_VERDE.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(21, "SU_GIALLO.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(22, "SU_ROSSO.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(23, "GIU_VERDE.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(24, "GIU_GIALLO.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(25, "GIU_ROSSO.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(26, "SU_GIU.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(27, "X_VERDE1.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(28, "X_GIALLO1.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(29, "X_ROSSO1.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(30, "X_VERDE2.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(31, "X_GIALLO2.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(32, "X_ROSSO2.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(33, "X.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(34, "Y_VERDE1.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(35, "Y_GIALLO1.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(36, "Y_ROSSO1.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(37, "Y_VERDE2.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(38, "Y_GIALLO2.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(39, "Y_ROSSO2.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(40, "Y.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(41, "Z_VERDE1.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(42, "Z_GIALLO1.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(43, "Z_ROSSO1.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(44, "Z_VERDE2.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(45, "Z_GIALLO2.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(46, "Z_ROSSO2.bmp");
			this.IL_Ico_Tracc.Images.SetKeyName(47, "Z.bmp");
			// 
			// IL_Altre
			// 
			this.IL_Altre.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IL_Altre.ImageStream")));
			this.IL_Altre.TransparentColor = System.Drawing.Color.Transparent;
			this.IL_Altre.Images.SetKeyName(0, "target.png");
			this.IL_Altre.Images.SetKeyName(1, "error.png");
			// 
			// IL_Arrow
			// 
			this.IL_Arrow.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IL_Arrow.ImageStream")));
			this.IL_Arrow.TransparentColor = System.Drawing.Color.Transparent;
			this.IL_Arrow.Images.SetKeyName(0, "back (1).png");
			this.IL_Arrow.Images.SetKeyName(1, "next (1).png");
			// 
			// BT_Grafica
			// 
			this.BT_Grafica.ForeColor = System.Drawing.Color.White;
			this.BT_Grafica.Location = new System.Drawing.Point(12, 12);
			this.BT_Grafica.Name = "BT_Grafica";
			this.BT_Grafica.Size = new System.Drawing.Size(171, 64);
			this.BT_Grafica.TabIndex = 0;
			this.BT_Grafica.Text = "GRAFICA";
			this.BT_Grafica.UseVisualStyleBackColor = true;
			this.BT_Grafica.Click += new System.EventHandler(this.BT_Grafica_Click);
			// 
			// BT_Misure
			// 
			this.BT_Misure.ForeColor = System.Drawing.Color.White;
			this.BT_Misure.Location = new System.Drawing.Point(189, 12);
			this.BT_Misure.Name = "BT_Misure";
			this.BT_Misure.Size = new System.Drawing.Size(171, 64);
			this.BT_Misure.TabIndex = 4;
			this.BT_Misure.Text = "MISURE";
			this.BT_Misure.UseVisualStyleBackColor = true;
			this.BT_Misure.Click += new System.EventHandler(this.BT_Misure_Click);
			// 
			// BT_ZYX
			// 
			this.BT_ZYX.ForeColor = System.Drawing.Color.White;
			this.BT_ZYX.Location = new System.Drawing.Point(366, 12);
			this.BT_ZYX.Name = "BT_ZYX";
			this.BT_ZYX.Size = new System.Drawing.Size(171, 64);
			this.BT_ZYX.TabIndex = 5;
			this.BT_ZYX.Text = "XYZ";
			this.BT_ZYX.UseVisualStyleBackColor = true;
			this.BT_ZYX.Click += new System.EventHandler(this.BT_ZYX_Click);
			// 
			// TP_XYZ
			// 
			this.TP_XYZ.Location = new System.Drawing.Point(4, 32);
			this.TP_XYZ.Name = "TP_XYZ";
			this.TP_XYZ.Size = new System.Drawing.Size(257, 0);
			this.TP_XYZ.TabIndex = 2;
			this.TP_XYZ.Text = "XYZ";
			// 
			// TP_Misure
			// 
			this.TP_Misure.Location = new System.Drawing.Point(4, 32);
			this.TP_Misure.Name = "TP_Misure";
			this.TP_Misure.Size = new System.Drawing.Size(257, 0);
			this.TP_Misure.TabIndex = 1;
			this.TP_Misure.Text = "MISURE";
			// 
			// TP_Grafica
			// 
			this.TP_Grafica.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.TP_Grafica.Location = new System.Drawing.Point(4, 32);
			this.TP_Grafica.Name = "TP_Grafica";
			this.TP_Grafica.Size = new System.Drawing.Size(257, 0);
			this.TP_Grafica.TabIndex = 0;
			this.TP_Grafica.Text = "GRAFICA";
			// 
			// TC_Tracciamento
			// 
			this.TC_Tracciamento.Controls.Add(this.TP_Grafica);
			this.TC_Tracciamento.Controls.Add(this.TP_Misure);
			this.TC_Tracciamento.Controls.Add(this.TP_XYZ);
			this.TC_Tracciamento.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TC_Tracciamento.Location = new System.Drawing.Point(605, 69);
			this.TC_Tracciamento.Name = "TC_Tracciamento";
			this.TC_Tracciamento.SelectedIndex = 0;
			this.TC_Tracciamento.Size = new System.Drawing.Size(265, 29);
			this.TC_Tracciamento.TabIndex = 0;
			this.TC_Tracciamento.Visible = false;
			// 
			// PB_MisAngolo
			// 
			this.PB_MisAngolo.Location = new System.Drawing.Point(25, 39);
			this.PB_MisAngolo.Name = "PB_MisAngolo";
			this.PB_MisAngolo.Size = new System.Drawing.Size(64, 64);
			this.PB_MisAngolo.TabIndex = 6;
			this.PB_MisAngolo.TabStop = false;
			// 
			// PB_MisDist
			// 
			this.PB_MisDist.Location = new System.Drawing.Point(25, 173);
			this.PB_MisDist.Name = "PB_MisDist";
			this.PB_MisDist.Size = new System.Drawing.Size(64, 64);
			this.PB_MisDist.TabIndex = 7;
			this.PB_MisDist.TabStop = false;
			// 
			// PB_MisAltezza
			// 
			this.PB_MisAltezza.Location = new System.Drawing.Point(25, 307);
			this.PB_MisAltezza.Name = "PB_MisAltezza";
			this.PB_MisAltezza.Size = new System.Drawing.Size(64, 64);
			this.PB_MisAltezza.TabIndex = 8;
			this.PB_MisAltezza.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label10);
			this.panel1.Controls.Add(this.label11);
			this.panel1.Controls.Add(this.label12);
			this.panel1.Controls.Add(this.label13);
			this.panel1.Controls.Add(this.LB_MisAlt);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.label8);
			this.panel1.Controls.Add(this.LB_MisDist);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.LB_MisAngolo);
			this.panel1.Controls.Add(this.PB_MisAltezza);
			this.panel1.Controls.Add(this.PB_MisAngolo);
			this.panel1.Controls.Add(this.PB_MisDist);
			this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.panel1.Location = new System.Drawing.Point(207, 82);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(533, 438);
			this.panel1.TabIndex = 9;
			this.panel1.Visible = false;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label10.ForeColor = System.Drawing.Color.White;
			this.label10.Location = new System.Drawing.Point(172, 370);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(70, 24);
			this.label10.TabIndex = 23;
			this.label10.Text = "label10";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label11.ForeColor = System.Drawing.Color.White;
			this.label11.Location = new System.Drawing.Point(97, 370);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(70, 24);
			this.label11.TabIndex = 22;
			this.label11.Text = "label11";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label12.ForeColor = System.Drawing.Color.White;
			this.label12.Location = new System.Drawing.Point(97, 344);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(70, 24);
			this.label12.TabIndex = 21;
			this.label12.Text = "label12";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label13.ForeColor = System.Drawing.Color.White;
			this.label13.Location = new System.Drawing.Point(98, 319);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(70, 24);
			this.label13.TabIndex = 20;
			this.label13.Text = "label13";
			// 
			// LB_MisAlt
			// 
			this.LB_MisAlt.AutoSize = true;
			this.LB_MisAlt.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LB_MisAlt.ForeColor = System.Drawing.Color.White;
			this.LB_MisAlt.Location = new System.Drawing.Point(97, 290);
			this.LB_MisAlt.Name = "LB_MisAlt";
			this.LB_MisAlt.Size = new System.Drawing.Size(70, 25);
			this.LB_MisAlt.TabIndex = 19;
			this.LB_MisAlt.Text = "label1";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label5.ForeColor = System.Drawing.Color.White;
			this.label5.Location = new System.Drawing.Point(169, 244);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(60, 24);
			this.label5.TabIndex = 18;
			this.label5.Text = "label5";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label6.ForeColor = System.Drawing.Color.White;
			this.label6.Location = new System.Drawing.Point(96, 244);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(60, 24);
			this.label6.TabIndex = 17;
			this.label6.Text = "label6";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label7.ForeColor = System.Drawing.Color.White;
			this.label7.Location = new System.Drawing.Point(96, 218);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(60, 24);
			this.label7.TabIndex = 16;
			this.label7.Text = "label7";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label8.ForeColor = System.Drawing.Color.White;
			this.label8.Location = new System.Drawing.Point(97, 193);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(60, 24);
			this.label8.TabIndex = 15;
			this.label8.Text = "label8";
			// 
			// LB_MisDist
			// 
			this.LB_MisDist.AutoSize = true;
			this.LB_MisDist.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LB_MisDist.ForeColor = System.Drawing.Color.White;
			this.LB_MisDist.Location = new System.Drawing.Point(96, 164);
			this.LB_MisDist.Name = "LB_MisDist";
			this.LB_MisDist.Size = new System.Drawing.Size(70, 25);
			this.LB_MisDist.TabIndex = 14;
			this.LB_MisDist.Text = "label1";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.ForeColor = System.Drawing.Color.White;
			this.label4.Location = new System.Drawing.Point(168, 114);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(60, 24);
			this.label4.TabIndex = 13;
			this.label4.Text = "label4";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.ForeColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(95, 114);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(60, 24);
			this.label3.TabIndex = 12;
			this.label3.Text = "label3";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(95, 88);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(60, 24);
			this.label2.TabIndex = 11;
			this.label2.Text = "label2";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(96, 63);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 24);
			this.label1.TabIndex = 10;
			this.label1.Text = "label1";
			// 
			// LB_MisAngolo
			// 
			this.LB_MisAngolo.AutoSize = true;
			this.LB_MisAngolo.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LB_MisAngolo.ForeColor = System.Drawing.Color.White;
			this.LB_MisAngolo.Location = new System.Drawing.Point(95, 33);
			this.LB_MisAngolo.Name = "LB_MisAngolo";
			this.LB_MisAngolo.Size = new System.Drawing.Size(70, 25);
			this.LB_MisAngolo.TabIndex = 9;
			this.LB_MisAngolo.Text = "label1";
			// 
			// Tracciamento
			// 
			this.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.ClientSize = new System.Drawing.Size(1039, 559);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.BT_ZYX);
			this.Controls.Add(this.BT_Misure);
			this.Controls.Add(this.BT_Grafica);
			this.Controls.Add(this.TC_Tracciamento);
			this.Controls.Add(this.BTNikonMSR);
			this.Controls.Add(this.CB_Libretto);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Tracciamento";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.Tracciamento_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Tracciamento_Paint);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Tracciamento_KeyUp);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Tracciamento_MouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Tracciamento_MouseUp);
			this.TC_Tracciamento.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.PB_MisAngolo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PB_MisDist)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PB_MisAltezza)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Invocato per ridisegnare un area lavoro o un punto
		/// </summary>
		public static void ScriviDatiElaborati(double AngCamp, double Zenith, double DistIncl, Boolean SoloAngoli)
		{
			// Turns one instrument reading (horizontal angle, zenith in gon, slope distance) into
			// a measured point and into differences against the current target. With SoloAngoli
			// true only the horizontal-angle values change; XYZ, distance and zenith values keep
			// what they held before.
			if (SoloAngoli == false)
			{
				// Horizontal distance; multiplying the zenith by 0.90 turns gon into degrees
				// before the sine. Example: zenith 100 gon is 90 degrees, sine 1, so a slope
				// distance of 10 gives 10 horizontally.
				double CoseSen= DistIncl*Math.Sin(welveVan.Topografia.Solutore.DegToRad(Zenith*.90));
				// Azimuth is reading plus orientation, turned into radians by dividing by 200 and
				// multiplying by pi; east takes the sine and north the cosine. Example: reading
				// 100, orientation 0, horizontal 10 gives east +10 and north unchanged, since the
				// cosine of pi/2 is about zero.
				if (Zenith!=0 & AngCamp!=0)	Finestre.FinTracciamento.Trac_X=Finestre.FinTracciamento.EstStaz + Math.Sin((AngCamp+Finestre.FinTracciamento.Orientamento)/200*Math.PI)*CoseSen;
				if (Zenith!=0 & AngCamp!=0)	Finestre.FinTracciamento.Trac_Y=Finestre.FinTracciamento.NordStaz + Math.Cos((AngCamp+Finestre.FinTracciamento.Orientamento)/200*Math.PI)*CoseSen;
				// Elevation adds the instrument height and the vertical leg; a zero angle or zero
				// zenith leaves Trac_X/Y/Z at their previous values.
				if (Zenith!=0 & AngCamp!=0)	Finestre.FinTracciamento.Trac_Z=Finestre.FinTracciamento.QuotaStaz + Finestre.FinTracciamento.HStazione + DistIncl*Math.Cos(welveVan.Topografia.Solutore.DegToRad(Zenith*.90));
				// These differences are recomputed even when the guard skipped the update, so they
				// then compare the earlier measured point with the current target.
				Finestre.FinTracciamento.Info_XDifferenza=Finestre.FinTracciamento.DaTrac_X - Finestre.FinTracciamento.Trac_X;
				Finestre.FinTracciamento.Info_YDifferenza=Finestre.FinTracciamento.DaTrac_Y - Finestre.FinTracciamento.Trac_Y;
				Finestre.FinTracciamento.Info_ZDifferenza=Finestre.FinTracciamento.DaTrac_Z - Finestre.FinTracciamento.Trac_Z;
			} 
			// A reading with zero horizontal angle or zero zenith skips every angle, distance and
			// zenith value below and also the redraw.
			if (Zenith!=0 & AngCamp!=0)	
			{
				try
				{
					// Expected instrument reading toward the target: the station-to-target azimuth
					// in radians, turned into gon, less the orientation; a single add or subtract
					// of 400 folds it back into range.
					Finestre.FinTracciamento.Info_AngoloReale=welveVan.Topografia.Solutore.Cal_Azip(Finestre.FinTracciamento.EstStaz,Finestre.FinTracciamento.NordStaz,Finestre.FinTracciamento.DaTrac_X,Finestre.FinTracciamento.DaTrac_Y)/Math.PI*200 - Finestre.FinTracciamento.Orientamento;
					if (Finestre.FinTracciamento.Info_AngoloReale>400) Finestre.FinTracciamento.Info_AngoloReale-=400;
					else if(Finestre.FinTracciamento.Info_AngoloReale<0) Finestre.FinTracciamento.Info_AngoloReale+=400;
					Finestre.FinTracciamento.Info_AngoloMisurato=AngCamp;
					Finestre.FinTracciamento.Info_AngoloDifferenza=Finestre.FinTracciamento.Info_AngoloReale-Finestre.FinTracciamento.Info_AngoloMisurato;
					// Adds or subtracts 400 until the difference is no longer below 0 or above
					// 400, however far out it started. Example: expected 10, measured 390 gives
					// -380, folded to 20.
					while (true )
					{
						if (Finestre.FinTracciamento.Info_AngoloDifferenza>400) Finestre.FinTracciamento.Info_AngoloDifferenza-=400;
						else if (Finestre.FinTracciamento.Info_AngoloDifferenza<0) Finestre.FinTracciamento.Info_AngoloDifferenza+=400;
						else break;
					}
					// A difference strictly between 200 and 400 has 400 taken off so the shorter
					// way round is shown. Example: expected 390, measured 10 gives 380, which
					// becomes -20.
					if (Finestre.FinTracciamento.Info_AngoloDifferenza>200 & Finestre.FinTracciamento.Info_AngoloDifferenza<400) Finestre.FinTracciamento.Info_AngoloDifferenza=Finestre.FinTracciamento.Info_AngoloDifferenza-400;

					if (SoloAngoli==false)
					{
						// Expected horizontal distance from station to target.
						Finestre.FinTracciamento.Info_DistanzaReale=welveVan.Topografia.Solutore.Distanza2D(Finestre.FinTracciamento.EstStaz,Finestre.FinTracciamento.NordStaz,Finestre.FinTracciamento.DaTrac_X,Finestre.FinTracciamento.DaTrac_Y);

						double tZenith;
						// Readings above 200 gon are taken in the second face, so they are
						// reduced to 400 minus the reading before projecting. Example: 301
						// becomes 99. The reduced zenith is also reused below for the vertical
						// component.
						Finestre.FinTracciamento.Info_DistanzaMisurata=DistIncl*Math.Sin(welveVan.Topografia.Solutore.DegToRad((tZenith=(Zenith>200?400-Zenith:Zenith))*.90));
						Zenith=tZenith;

						// Positive when the measured horizontal distance falls short of the
						// expected one.
						Finestre.FinTracciamento.Info_DistanzaDifferenza=Finestre.FinTracciamento.Info_DistanzaReale-Finestre.FinTracciamento.Info_DistanzaMisurata;

						//Zenith reale ---------------------------------------------------------------------
						//----------------------------------------------------------------------------------
						double Distanza2D=0;
						// Despite its name, DeltaNord holds a height difference here: target
						// elevation minus station elevation minus instrument height, while
						// Distanza2D is the expected horizontal distance.
						double DeltaNord=0;
						double CorAz=0;

						Distanza2D=Finestre.FinTracciamento.Info_DistanzaReale;
						DeltaNord=-Finestre.FinTracciamento.QuotaStaz-Finestre.FinTracciamento.HStazione+Finestre.FinTracciamento.DaTrac_Z;
						if (DeltaNord==0 & Distanza2D==0) CorAz=0;
						// The cases turn the two legs into a zenith in gon, 0 straight up, 100
						// level, 200 straight down. Example: horizontal 10 and height +10 give
						// atan 45 degrees, 50 gon, so 100-50=50; horizontal 10 and height -10 give
						// -50 gon plus 200, so 150.
						if (Distanza2D>0 & DeltaNord>0) CorAz=100-welveVan.Topografia.Solutore.RadToDeg(Math.Atan(DeltaNord/Distanza2D))/.90;
						if (Distanza2D>0 & DeltaNord<0) CorAz=welveVan.Topografia.Solutore.RadToDeg(Math.Atan(Distanza2D/DeltaNord))/.90+200;
						if (Distanza2D<0 & DeltaNord<0) CorAz=welveVan.Topografia.Solutore.RadToDeg(Math.Atan(Distanza2D/DeltaNord))/.90+200;
						if (Distanza2D<0 & DeltaNord>0) CorAz=400+welveVan.Topografia.Solutore.RadToDeg(Math.Atan(Distanza2D/DeltaNord))/.90;
						if (DeltaNord<0 & Distanza2D==0) CorAz=200;
						if (DeltaNord>0 & Distanza2D==0) CorAz=0;
						if (Distanza2D<0 & DeltaNord==0) CorAz=300;
						if (Distanza2D>0 & DeltaNord==0) CorAz=100;
						// The same case table as CalcolaNuovaImpostazione, so the expected zenith
						// matches what the page shows before any reading.
						Finestre.FinTracciamento.Info_AltezzaReale=CorAz;

						//dati misurati Zenith ---------------------------------------------------------------------------
						//----------------------------------------------------------------------------------
						Finestre.FinTracciamento.Info_AltezzaMisurata=Zenith;
						//----------------------------------------------------------------------------------
						Distanza2D=Finestre.FinTracciamento.Info_DistanzaMisurata;
						// The measured vertical leg uses the reduced zenith, and the same case
						// table then rebuilds a zenith, so expected and measured are computed
						// alike. Example: reduced zenith 50 gon with slope 14.14 gives legs of
						// about 10 and 10, and 50 again.
						DeltaNord=DistIncl*Math.Cos(welveVan.Topografia.Solutore.DegToRad(Zenith*.90));
						CorAz=0;
						if (DeltaNord==0 & Distanza2D==0) CorAz=0;
						if (Distanza2D>0 & DeltaNord>0) CorAz=100-welveVan.Topografia.Solutore.RadToDeg(Math.Atan(DeltaNord/Distanza2D))/.90;
						if (Distanza2D>0 & DeltaNord<0) CorAz=welveVan.Topografia.Solutore.RadToDeg(Math.Atan(Distanza2D/DeltaNord))/.90+200;
						if (Distanza2D<0 & DeltaNord<0) CorAz=welveVan.Topografia.Solutore.RadToDeg(Math.Atan(Distanza2D/DeltaNord))/.90+200;
						if (Distanza2D<0 & DeltaNord>0) CorAz=400+welveVan.Topografia.Solutore.RadToDeg(Math.Atan(Distanza2D/DeltaNord))/.90;
						if (DeltaNord<0 & Distanza2D==0) CorAz=200;
						if (DeltaNord>0 & Distanza2D==0) CorAz=0;
						if (Distanza2D<0 & DeltaNord==0) CorAz=300;
						if (Distanza2D>0 & DeltaNord==0) CorAz=100;
						// Overwrites the raw zenith stored a few lines above with the zenith
						// rebuilt from the measured legs.
						Finestre.FinTracciamento.Info_AltezzaMisurata=CorAz;

						// Zenith error: expected minus rebuilt measured value, in gon.
						Finestre.FinTracciamento.Info_AltezzaDifferenza=Finestre.FinTracciamento.Info_AltezzaReale-CorAz;
					}
				}
				catch (Exception)
				{
					//Non Fa Nulla
				}
				// The redraw runs after the catch even when a calculation threw, using whatever
				// values were stored before the failure; on page 0 only the overlay is drawn, with
				// no DrawGraphic call first.
				if (Finestre.FinTracciamento.TC_Tracciamento.SelectedIndex==0) Finestre.FinTracciamento.DisegnaUtilityTracciamento();
				else Finestre.FinTracciamento.DisegnaDatiCorrezioneMisure();
			}
		}

		/// <summary>
		/// Linear search comparing each item's display text with Nome; the first match is selected,
		/// which raises SelectedIndexChanged when the index changes, and no match leaves the
		/// selection as it was.
		/// </summary>
		private void SelezionaPuntoSuLibretto(string Nome)
		{
			for (int i=0;i<CB_Libretto.Items.Count;i++)
			{
				if (CB_Libretto.Items[i].ToString()==Nome)
				{
					CB_Libretto.SelectedIndex=i;
					break;
				}
			}
		}
		/// <summary>
		/// Pan start is only recorded on the graphic page; on the other pages DinPanX/DinPanY keep
		/// older values.
		/// </summary>
		private void Tracciamento_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (TC_Tracciamento.SelectedIndex==0)
			{
				DinPanX=e.X;
				DinPanY=e.Y;
			}
		}

		/// <summary>
		/// Back, Next, the Misura/Chiudi pair and then the zoom or map actions are tested in turn,
		/// so one release could trigger several if their rectangles overlapped; every test uses
		/// strict bounds, so a release on an edge pixel misses.
		/// </summary>
		private void Tracciamento_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.X>BT_Back.Left & e.X<BT_Back.Right & e.Y>BT_Back.Top & e.Y<BT_Back.Bottom)
			{
				// Back stops at index 2, the first survey entry, so it never lands on the two
				// fixed GRAFICA/DXF entries; Next stops at the last item.
				if (CB_Libretto.SelectedIndex>2) CB_Libretto.SelectedIndex--;
			}
			if (e.X>BT_Next.Left & e.X<BT_Next.Right & e.Y>BT_Next.Top & e.Y<BT_Next.Bottom)
			{
				if (CB_Libretto.SelectedIndex<CB_Libretto.Items.Count-1) CB_Libretto.SelectedIndex++;
			}
			if (e.X>BT_Misura.Left & e.X<BT_Misura.Right & e.Y>BT_Misura.Top & e.Y<BT_Misura.Bottom)
			{
				// The MSR type comes from the button text: text containing 2 gives 2 and any other
				// text 1; with the button hidden the type is 0. Averaging is turned off in each
				// case before the reading is requested.
				if (BTNikonMSR.Visible)
				{
					if (BTNikonMSR.Text.ToUpper().IndexOf("2")>=0)IterazioneStrumento.Nikon_MSRType=2;
					else IterazioneStrumento.Nikon_MSRType=1;
					IterazioneStrumento.Nikon_AveON=false;
				}
				else
				{
					IterazioneStrumento.Nikon_MSRType=0;
					IterazioneStrumento.Nikon_AveON=false;
				}
				IterazioneStrumento.InviaRichiestaLettura();
			}
			else if (e.X>BT_Chiudi.Left & e.X<BT_Chiudi.Right & e.Y>BT_Chiudi.Top & e.Y<BT_Chiudi.Bottom)
			{
				// No is the default button. On Yes, instrument timers stop, Finestre.Attiva
				// becomes 1 and the form closes; the return keeps the rest of the handler from
				// running on the closed form.
				if (System.Windows.Forms.MessageBox.Show(Trd.Trad("Sei sicuro di voler chiudere la sezione di tracciamento?£Are you sure you want to close the stake out section?"),DatiApplicazione.Titolo,System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2)==System.Windows.Forms.DialogResult.Yes)
				{
					IterazioneStrumento.BloccaEsecuzioneTimerStrumenti();
					Finestre.Attiva=1;
					Close();
					return;
				}
			}
			if (ZoomFinestra==true)
			{
				// Two releases inside the map define the window; a release outside it cancels the
				// tool and discards any stored first corner.
				if (e.X>AreaDisegno.Left & e.X<AreaDisegno.Right & e.Y>AreaDisegno.Top & e.Y<AreaDisegno.Bottom)
				{
					if (ValidatoPuntoZoomFinestra==false)
					{
						ZoomFinX=e.X;
						ZoomFinY=e.Y;
						ValidatoPuntoZoomFinestra=true;
					}
					else
					{
						// Pixel to world: east is MinEst + (x-Left)/RappDis, and since north grows
						// upward, north is MinNord - (y-Bottom)/RappDis. Example: RappDis 2,
						// Bottom 297, y 197 gives MinNord + 50.
						double T_MinEst = SettaggiGlobali.ActualZoom.MinEst+(ZoomFinX-AreaDisegno.Left)/SettaggiGlobali.RappDis;
						double T_MinNord = SettaggiGlobali.ActualZoom.MinNord- (ZoomFinY-AreaDisegno.Bottom)/SettaggiGlobali.RappDis;;
						double T_MaxEst = SettaggiGlobali.ActualZoom.MinEst+(e.X-AreaDisegno.Left)/SettaggiGlobali.RappDis;
						double T_MaxNord = SettaggiGlobali.ActualZoom.MinNord- (e.Y-AreaDisegno.Bottom)/SettaggiGlobali.RappDis;;
						// Corners are sorted so the window can be dragged in any direction.
						SettaggiGlobali.ActualZoom.MinEst= T_MinEst<T_MaxEst ? T_MinEst : T_MaxEst;
						SettaggiGlobali.ActualZoom.MaxEst= T_MinEst>T_MaxEst ? T_MinEst : T_MaxEst;
						SettaggiGlobali.ActualZoom.MinNord= T_MinNord<T_MaxNord ? T_MinNord : T_MaxNord;
						SettaggiGlobali.ActualZoom.MaxNord= T_MinNord>T_MaxNord ? T_MinNord : T_MaxNord;						
						double DistanzaEstMax=SettaggiGlobali.ActualZoom.MaxEst-SettaggiGlobali.ActualZoom.MinEst;
						double DistanzaNordMax=SettaggiGlobali.ActualZoom.MaxNord-SettaggiGlobali.ActualZoom.MinNord;
						double LarghAreaDisegno=(AreaDisegno.Right-AreaDisegno.Left);
						double AltezzaAreaDisegno=(AreaDisegno.Bottom-AreaDisegno.Top);
						// The scale is the smaller pixels-per-unit ratio so the whole box fits.
						// Example: a map area 190 by 265 pixels and a box 100 by 50 units give 1.9
						// against 5.3, so RappDis becomes 1.9.
						if (LarghAreaDisegno/DistanzaEstMax	<	AltezzaAreaDisegno/DistanzaNordMax) SettaggiGlobali.RappDis=LarghAreaDisegno/DistanzaEstMax;
						else SettaggiGlobali.RappDis=AltezzaAreaDisegno/DistanzaNordMax;
						// The axis with spare room is widened equally on both sides; the 0.00001
						// tolerance leaves the fitting axis alone. Continuing: 265/1.9 is about
						// 139.5 units for the 50 wanted, so MinNord drops by about 44.7.
						SettaggiGlobali.ActualZoom.MinEst=LarghAreaDisegno/SettaggiGlobali.RappDis-DistanzaEstMax<0.00001 ? SettaggiGlobali.ActualZoom.MinEst : SettaggiGlobali.ActualZoom.MinEst-(LarghAreaDisegno/SettaggiGlobali.RappDis-DistanzaEstMax)/2;
						SettaggiGlobali.ActualZoom.MinNord=AltezzaAreaDisegno/SettaggiGlobali.RappDis-DistanzaNordMax<0.00001 ? SettaggiGlobali.ActualZoom.MinNord : SettaggiGlobali.ActualZoom.MinNord-(AltezzaAreaDisegno/SettaggiGlobali.RappDis-DistanzaNordMax)/2;
						// The maxima are rebuilt from the minima and the area size so the view
						// matches the chosen scale exactly.
						SettaggiGlobali.ActualZoom.MaxEst=SettaggiGlobali.ActualZoom.MinEst+LarghAreaDisegno/SettaggiGlobali.RappDis;
						SettaggiGlobali.ActualZoom.MaxNord=SettaggiGlobali.ActualZoom.MinNord+AltezzaAreaDisegno/SettaggiGlobali.RappDis;
						// Redraws the map, then the overlay, then the icons so the window tool
						// shows as finished.
						welveVan.CAD.Grafica.DrawGraphic(SDG_Graphics, AreaDisegno, ref SettaggiGlobali.ActualZoom.MinEst, ref SettaggiGlobali.ActualZoom.MaxEst, ref SettaggiGlobali.ActualZoom.MinNord, ref SettaggiGlobali.ActualZoom.MaxNord, ref SettaggiGlobali.RappDis);
						DisegnaUtilityTracciamento();
						ZoomFinestra=false;
						ValidatoPuntoZoomFinestra=false;
						DisegnaIconeStrumenti();
					}
				}
				else
				{
					ZoomFinestra=false;
					ValidatoPuntoZoomFinestra=false;
				}
			}
			else if (TC_Tracciamento.SelectedIndex==0)
			{
				if (e.X>AreaDisegno.Left & e.X<AreaDisegno.Right & e.Y>AreaDisegno.Top & e.Y<AreaDisegno.Bottom)
				{
					// A release at least 5 pixels from the press pans the view; anything closer
					// counts as a pick.
					if (welveVan.Topografia.Solutore.Distanza2D(DinPanX,DinPanY,e.X,e.Y)>=5)
					{
						welveVan.CAD.Grafica.AzionePan(DinPanX,DinPanY,e.X,e.Y,SettaggiGlobali.RappDis, ref SettaggiGlobali.ActualZoom.MinEst, ref SettaggiGlobali.ActualZoom.MaxEst, ref SettaggiGlobali.ActualZoom.MinNord, ref SettaggiGlobali.ActualZoom.MaxNord);
						welveVan.CAD.Grafica.DrawGraphic(SDG_Graphics, AreaDisegno, ref SettaggiGlobali.ActualZoom.MinEst, ref SettaggiGlobali.ActualZoom.MaxEst, ref SettaggiGlobali.ActualZoom.MinNord, ref SettaggiGlobali.ActualZoom.MaxNord, ref SettaggiGlobali.RappDis);
						DisegnaUtilityTracciamento();
					}
					else
					{
						ScartoSelezione=(SettaggiGlobali.ActualZoom.MaxNord-SettaggiGlobali.ActualZoom.MinNord)/12.0;
						// With snapping on, both the DXF and the survey book are searched and the
						// nearer hit wins; with it off the clicked position itself becomes the
						// target.
						if (SettaggiGlobali.ImpostatoOsnap==true)
						{
							//Seleziona punto da DXF
							double PtSelX=(double) SettaggiGlobali.ActualZoom.MinEst+(e.X-AreaDisegno.Left)/SettaggiGlobali.RappDis;
							double PtSelY=(double) SettaggiGlobali.ActualZoom.MinNord-(e.Y-AreaDisegno.Bottom)/SettaggiGlobali.RappDis;
							double DistanzaMin=Double.MaxValue;
							//Cerca sul DXF
							double PuntoDxfX=0;
							double PuntoDxfY=0;
							double PuntoDxfZ=0;
							// A DXF hit selects the point-by-DXF entry, stores its coordinates and
							// records its distance as the one to beat.
							if (welveVan.CAD.Function.SearchDXFPoint(PtSelX,PtSelY,ScartoSelezione,ref PuntoDxfX,ref PuntoDxfY,ref PuntoDxfZ))
							{
								SelezionaPuntoSuLibretto(Trd.Trad("punto da DXF£point by DXF"));
								DaTrac_X=PuntoDxfX;
								DaTrac_Y=PuntoDxfY;
								DaTrac_Z=PuntoDxfZ;
								DistanzaMin=welveVan.Topografia.Solutore.Distanza2D(PtSelX,PtSelY,PuntoDxfX,PuntoDxfY);
							}
							//Cerca sul Libretto
							int IndiceLibretto=welveVan.Libretto.Lavoro.CercaPuntodaCoor(PtSelX,PtSelY,ScartoSelezione);
							// A result of -2 leaves at once, before any redraw; the inline note
							// says the operator interrupted.
							if (IndiceLibretto==-2)	{return;}//Interrotto dall'operatore
							if (IndiceLibretto>=0)
							{
								// A survey point wins only if strictly nearer than any DXF hit;
								// the combo index is the book index plus 2 for the fixed entries,
								// and setting it also runs CB_Libretto_SelectedIndexChanged, which
								// loads the same coordinates.
								if (welveVan.Topografia.Solutore.Distanza2D(PtSelX,PtSelY,DatiLavoro.Libretto[IndiceLibretto].EST_LOC,DatiLavoro.Libretto[IndiceLibretto].NORD_LOC)<DistanzaMin)
								{
									CB_Libretto.SelectedIndex=IndiceLibretto+2;
									DaTrac_X=DatiLavoro.Libretto[IndiceLibretto].EST_LOC;
									DaTrac_Y=DatiLavoro.Libretto[IndiceLibretto].NORD_LOC;
									DaTrac_Z=DatiLavoro.Libretto[IndiceLibretto].QUOTA_ASS;
									DistanzaMin=welveVan.Topografia.Solutore.Distanza2D(PtSelX,PtSelY,DatiLavoro.Libretto[IndiceLibretto].EST_LOC,DatiLavoro.Libretto[IndiceLibretto].NORD_LOC);
								}
							}
							//Ridisegna Screen
							if (DistanzaMin<Double.MaxValue)
							{
								// Redraws only when one of the searches found something; a miss
								// leaves the target and the screen unchanged.
								welveVan.CAD.Grafica.DrawGraphic(SDG_Graphics, AreaDisegno, ref SettaggiGlobali.ActualZoom.MinEst, ref SettaggiGlobali.ActualZoom.MaxEst, ref SettaggiGlobali.ActualZoom.MinNord, ref SettaggiGlobali.ActualZoom.MaxNord, ref SettaggiGlobali.RappDis);
								DisegnaUtilityTracciamento();
							}
						}
						else
						{
							// Raw click: the point-by-GRAPHIC entry is selected and the target
							// takes the click position with Z set to zero.
							SelezionaPuntoSuLibretto(Trd.Trad("punto da GRAFICA£point by GRAPHIC"));
							DaTrac_X=(double) SettaggiGlobali.ActualZoom.MinEst+(e.X-AreaDisegno.Left)/SettaggiGlobali.RappDis;
							DaTrac_Y=(double) SettaggiGlobali.ActualZoom.MinNord-(e.Y-AreaDisegno.Bottom)/SettaggiGlobali.RappDis;
							DaTrac_Z=(double) 0;
							welveVan.CAD.Grafica.DrawGraphic(SDG_Graphics, AreaDisegno, ref SettaggiGlobali.ActualZoom.MinEst, ref SettaggiGlobali.ActualZoom.MaxEst, ref SettaggiGlobali.ActualZoom.MinNord, ref SettaggiGlobali.ActualZoom.MaxNord, ref SettaggiGlobali.RappDis);
							DisegnaUtilityTracciamento();
						}
						// The return skips the icon tests after a pick; after a pan they still run
						// on the same release.
						return;
					}
				}
				// Zoom in and out go through CambiaZoom with a sign string, then the map and
				// overlay are redrawn.
				if (e.X>Img_Zoom_P.Left & e.X<Img_Zoom_P.Right & e.Y>Img_Zoom_P.Top & e.Y<Img_Zoom_P.Bottom)
				{
					welveVan.CAD.Grafica.CambiaZoom("+");
					welveVan.CAD.Grafica.DrawGraphic(SDG_Graphics, AreaDisegno, ref SettaggiGlobali.ActualZoom.MinEst, ref SettaggiGlobali.ActualZoom.MaxEst, ref SettaggiGlobali.ActualZoom.MinNord, ref SettaggiGlobali.ActualZoom.MaxNord, ref SettaggiGlobali.RappDis);
					DisegnaUtilityTracciamento();
				}
				else if (e.X>Img_Zoom_M.Left & e.X<Img_Zoom_M.Right & e.Y>Img_Zoom_M.Top & e.Y<Img_Zoom_M.Bottom)
				{
					welveVan.CAD.Grafica.CambiaZoom("-");
					welveVan.CAD.Grafica.DrawGraphic(SDG_Graphics, AreaDisegno, ref SettaggiGlobali.ActualZoom.MinEst, ref SettaggiGlobali.ActualZoom.MaxEst, ref SettaggiGlobali.ActualZoom.MinNord, ref SettaggiGlobali.ActualZoom.MaxNord, ref SettaggiGlobali.RappDis);
					DisegnaUtilityTracciamento();
				}
				else if (e.X>Img_Zoom_T.Left & e.X<Img_Zoom_T.Right & e.Y>Img_Zoom_T.Top & e.Y<Img_Zoom_T.Bottom)
				{
					welveVan.CAD.Grafica.ZoomEstensioneMassima(ref SettaggiGlobali.ActualZoom.MinEst, ref SettaggiGlobali.ActualZoom.MaxEst, ref SettaggiGlobali.ActualZoom.MinNord, ref SettaggiGlobali.ActualZoom.MaxNord);
					// Zoom extents: RappDis is zeroed and passed by reference to DrawGraphic, the
					// same order Load uses at start.
					SettaggiGlobali.RappDis=0;
					welveVan.CAD.Grafica.DrawGraphic(SDG_Graphics, AreaDisegno, ref SettaggiGlobali.ActualZoom.MinEst, ref SettaggiGlobali.ActualZoom.MaxEst, ref SettaggiGlobali.ActualZoom.MinNord, ref SettaggiGlobali.ActualZoom.MaxNord, ref SettaggiGlobali.RappDis);
					DisegnaUtilityTracciamento();
				}
				else if (e.X>Img_Zoom_F.Left & e.X<Img_Zoom_F.Right & e.Y>Img_Zoom_F.Top & e.Y<Img_Zoom_F.Bottom)
				{
					// Only arms the window tool; the next two map releases are handled by the
					// ZoomFinestra branch above.
					ZoomFinestra=true;
					DisegnaIconeStrumenti();
				}
				else if (e.X>Img_Osnap.Left & e.X<Img_Osnap.Right & e.Y>Img_Osnap.Top & e.Y<Img_Osnap.Bottom)
				{
					// Snapping is a global setting, so the toggle persists after this form closes.
					SettaggiGlobali.ImpostatoOsnap=!SettaggiGlobali.ImpostatoOsnap;
					DisegnaIconeStrumenti();
				}
			}
		}
		private void BT_ZYX_Click(object sender, System.EventArgs e)
		{
			// Page 2 is XYZ; the panel is centred in the client area and expected values are
			// refreshed before Refresh triggers Paint.
			TC_Tracciamento.SelectedIndex=2;
			panel1.Visible=true;
			panel1.Location=new Point(this.ClientSize.Width/2-panel1.Size.Width/2,this.ClientSize.Height/2-panel1.Size.Height/2);
			CalcolaNuovaImpostazione();
			this.Refresh();
		}

		/// <summary>
		/// Page 0 hides the panel; the Paint raised by Refresh redraws the map and overlay.
		/// </summary>
		private void BT_Grafica_Click(object sender, System.EventArgs e)
		{
			TC_Tracciamento.SelectedIndex=0;
			panel1.Visible=false;
			CalcolaNuovaImpostazione();
			this.Refresh();
		}

		private void BT_Misure_Click(object sender, System.EventArgs e)
		{
			// Page 1 is MISURE; the panel shows the angle, distance and zenith values and their
			// icons.
			TC_Tracciamento.SelectedIndex=1;
			CalcolaNuovaImpostazione();
			panel1.Visible=true;
			panel1.Location=new Point(this.ClientSize.Width/2-panel1.Size.Width/2,this.ClientSize.Height/2-panel1.Size.Height/2);
			this.Refresh();
		}
		/// <summary>
		/// Each icon is drawn at the top-left of its hit rectangle, so the image and the click area
		/// coincide; the snap icon shows image 1 when snapping is on and image 0 when off.
		/// </summary>
		private void DisegnaIconeStrumenti()
		{
			SDG_Def.DrawImage(IL_Ico_Zoom.Images[0],Img_Zoom_P.Left,Img_Zoom_P.Top);
			SDG_Def.DrawImage(IL_Ico_Zoom.Images[1],Img_Zoom_M.Left,Img_Zoom_M.Top);
			SDG_Def.DrawImage(IL_Ico_Zoom.Images[3],Img_Zoom_T.Left,Img_Zoom_T.Top);
			if (ZoomFinestra==true) SDG_Def.DrawImage(IL_Ico_Zoom.Images[2],Img_Zoom_F.Left,Img_Zoom_F.Top);
			else SDG_Def.DrawImage(IL_Ico_Zoom.Images[2],Img_Zoom_F.Left,Img_Zoom_F.Top);
			if (SettaggiGlobali.ImpostatoOsnap==true) SDG_Def.DrawImage(IL_Osnap.Images[1],Img_Osnap.Left,Img_Osnap.Top);
			else SDG_Def.DrawImage(IL_Osnap.Images[0],Img_Osnap.Left,Img_Osnap.Top);
		}

		/// <summary>
		/// Arrow keys move the view by half its span. Example: a north span of 100 makes Up shift
		/// both north limits by 50; other keys still redraw with the view unchanged.
		/// </summary>
		private void Tracciamento_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (SaltaCaso==true)
			{
				SaltaCaso=false;
			}
			else
			{
				SaltaCaso=true;
				double DistanzaEstMax=(SettaggiGlobali.ActualZoom.MaxEst-SettaggiGlobali.ActualZoom.MinEst)/2;
				double DistanzaNordMax=(SettaggiGlobali.ActualZoom.MaxNord-SettaggiGlobali.ActualZoom.MinNord)/2;
				if (e.KeyCode.ToString()=="Up")
				{
					SettaggiGlobali.ActualZoom.MaxNord+=DistanzaNordMax;
					SettaggiGlobali.ActualZoom.MinNord+=DistanzaNordMax;
				}
				else if (e.KeyCode.ToString()=="Down")
				{
					SettaggiGlobali.ActualZoom.MaxNord-=DistanzaNordMax;
					SettaggiGlobali.ActualZoom.MinNord-=DistanzaNordMax;
				}
				else if (e.KeyCode.ToString()=="Right")
				{
					SettaggiGlobali.ActualZoom.MaxEst+=DistanzaEstMax;
					SettaggiGlobali.ActualZoom.MinEst+=DistanzaEstMax;
				}
				else if (e.KeyCode.ToString()=="Left")
				{
					SettaggiGlobali.ActualZoom.MaxEst-=DistanzaEstMax;
					SettaggiGlobali.ActualZoom.MinEst-=DistanzaEstMax;
				}
				welveVan.CAD.Grafica.DrawGraphic(SDG_Graphics, AreaDisegno, ref SettaggiGlobali.ActualZoom.MinEst, ref SettaggiGlobali.ActualZoom.MaxEst, ref SettaggiGlobali.ActualZoom.MinNord, ref SettaggiGlobali.ActualZoom.MaxNord, ref SettaggiGlobali.RappDis);
				DisegnaUtilityTracciamento();
				SaltaCaso=false;
			}
		}

		/// <summary>
		/// Paint draws through the form's own Graphics objects instead of e.Graphics: header icons
		/// first, then the map, then the content of the current page.
		/// </summary>
		private void Tracciamento_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			SDG_Def.DrawImage(IL_Arrow.Images[1],BT_Next.Left,BT_Next.Top);
			SDG_Def.DrawImage(IL_Arrow.Images[0],BT_Back.Left,BT_Back.Top);
			SDG_Def.DrawImage(IL_Altre.Images[0],BT_Misura.Left,BT_Misura.Top);
			SDG_Def.DrawImage(IL_Altre.Images[1],BT_Chiudi.Left,BT_Chiudi.Top);
			welveVan.CAD.Grafica.DrawGraphic(SDG_Graphics, AreaDisegno, ref SettaggiGlobali.ActualZoom.MinEst, ref SettaggiGlobali.ActualZoom.MaxEst, ref SettaggiGlobali.ActualZoom.MinNord, ref SettaggiGlobali.ActualZoom.MaxNord, ref SettaggiGlobali.RappDis);
			if (TC_Tracciamento.SelectedIndex==0)
			{
				DisegnaIconeStrumenti();
				DisegnaUtilityTracciamento();
			}
			else if (TC_Tracciamento.SelectedIndex==1 | TC_Tracciamento.SelectedIndex==2)
			{
				DisegnaDatiCorrezioneMisure();
			}
		}
		/// <summary>
		/// Restituisce il coloe in funzione dell'errore
		/// </summary>
		private System.Drawing.Color TrovaColoreErrore(double IndiceErrore, Boolean Distanza)
		{
			// Colour ramp from absolute error: under 0.05 red rises from 0 with full green, from
			// 0.05 green falls, and 0.1 or more gives pure red. Example: 0.025 gives red 127.5,
			// rounded to 128, and green 255; 0.075 gives red 255 and green 255-128=127.
			int rosso=0;
			int verde=0;
			if (Distanza==true)
			{
				if (Math.Abs(IndiceErrore)<0.05)
				{
					rosso=Convert.ToInt32(Math.Abs(IndiceErrore*20)*255);
					verde=255;
				}
				else if (Math.Abs(IndiceErrore)>=0.05 && Math.Abs(IndiceErrore)<0.1)
				{
					rosso=255;
					verde=255-Convert.ToInt32((Math.Abs(IndiceErrore*20)-1)*255);
				}
				else if (Math.Abs(IndiceErrore)>=0.1)
				{
					rosso=255;
					verde=0;
				}
			}
			else
			{
				if (Math.Abs(IndiceErrore)<0.05)
				{
					rosso=Convert.ToInt32(Math.Abs(IndiceErrore*20)*255);
					verde=255;
				}
				else if (Math.Abs(IndiceErrore)>=0.05 && Math.Abs(IndiceErrore)<0.1)
				{
					rosso=255;
					verde=255-Convert.ToInt32((Math.Abs(IndiceErrore*20)-1)*255);
				}
				else if (Math.Abs(IndiceErrore)>=0.1)
				{
					rosso=255;
					verde=0;
				}
			}
			// Blue is 0 in every case, so the colours run from green through yellow to red.
			return System.Drawing.Color.FromArgb(rosso,verde,0);
		}
		private void DisegnaDatiCorrezioneMisure()
		{
			Boolean ErroreAngolimetrico=false;
			// When all six angle, distance and zenith values are zero the page treats it as no
			// reading: neutral icons (12, 19, 26 on MISURE, 33, 40, 47 on XYZ) and grey error
			// text. The X/Y/Z differences do not enter this check.
			if (Finestre.FinTracciamento.Info_AngoloMisurato == 0 & Finestre.FinTracciamento.Info_AngoloDifferenza == 0 & Finestre.FinTracciamento.Info_DistanzaMisurata == 0 & Finestre.FinTracciamento.Info_DistanzaDifferenza == 0 & Finestre.FinTracciamento.Info_AltezzaMisurata == 0 & Finestre.FinTracciamento.Info_AltezzaDifferenza == 0)
			{
				ErroreAngolimetrico=false;
				if (TC_Tracciamento.SelectedIndex==1)
				{
					PB_MisAngolo.Image=IL_Ico_Tracc.Images[12];
					PB_MisDist.Image=IL_Ico_Tracc.Images[19];
					PB_MisAltezza.Image=IL_Ico_Tracc.Images[26];
				}
				if (TC_Tracciamento.SelectedIndex==2)
				{
					PB_MisAngolo.Image=IL_Ico_Tracc.Images[33];
					PB_MisDist.Image=IL_Ico_Tracc.Images[40];
					PB_MisAltezza.Image=IL_Ico_Tracc.Images[47];
				}
			}
			else
			{
				// Otherwise each value picks an icon by sign and size: below 0.05, from 0.05 to
				// below 0.1, and 0.1 or more give the VERDE, GIALLO and ROSSO keys, and exactly
				// zero the neutral one. Example: an angle difference of +0.07 gives index 7
				// (SX_GIALLO), -0.07 gives 10 (DX_GIALLO).
				ErroreAngolimetrico=true;
				if (TC_Tracciamento.SelectedIndex==1)
				{
					if (Info_AngoloDifferenza>0)
					{
						if (Math.Abs(Info_AngoloDifferenza)<0.05) PB_MisAngolo.Image=IL_Ico_Tracc.Images[6];
						else if (Math.Abs(Info_AngoloDifferenza)>=0.05 && Math.Abs(Info_AngoloDifferenza)<0.1) PB_MisAngolo.Image=IL_Ico_Tracc.Images[7];
						else if (Math.Abs(Info_AngoloDifferenza)>=0.1) PB_MisAngolo.Image=IL_Ico_Tracc.Images[8];
					}
					else if(Info_AngoloDifferenza<0)
					{
						if (Math.Abs(Info_AngoloDifferenza)<0.05) PB_MisAngolo.Image=IL_Ico_Tracc.Images[9];
						else if (Math.Abs(Info_AngoloDifferenza)>=0.05 && Math.Abs(Info_AngoloDifferenza)<0.1) PB_MisAngolo.Image=IL_Ico_Tracc.Images[10];
						else if (Math.Abs(Info_AngoloDifferenza)>=0.1) PB_MisAngolo.Image=IL_Ico_Tracc.Images[11];
					}
					else PB_MisAngolo.Image=IL_Ico_Tracc.Images[12];
					// A positive distance difference, target farther than measured, uses the
					// INDIETRO_ keys 13-15, a negative one the AVANTI_ keys 16-18.
					if (Info_DistanzaDifferenza>0)
					{
						if (Math.Abs(Info_DistanzaDifferenza)<0.05) PB_MisDist.Image=IL_Ico_Tracc.Images[13];
						else if (Math.Abs(Info_DistanzaDifferenza)>=0.05 && Math.Abs(Info_DistanzaDifferenza)<0.1) PB_MisDist.Image=IL_Ico_Tracc.Images[14];
						else if (Math.Abs(Info_DistanzaDifferenza)>=0.1) PB_MisDist.Image=IL_Ico_Tracc.Images[15];
					}
					else if(Info_DistanzaDifferenza<0)
					{
						if (Math.Abs(Info_DistanzaDifferenza)<0.05) PB_MisDist.Image=IL_Ico_Tracc.Images[16];
						else if (Math.Abs(Info_DistanzaDifferenza)>=0.05 && Math.Abs(Info_DistanzaDifferenza)<0.1) PB_MisDist.Image=IL_Ico_Tracc.Images[17];
						else if (Math.Abs(Info_DistanzaDifferenza)>=0.1) PB_MisDist.Image=IL_Ico_Tracc.Images[18];
					}
					else PB_MisDist.Image=IL_Ico_Tracc.Images[19];
					// A positive zenith difference uses the SU_ keys 20-22, a negative one the
					// GIU_ keys 23-25.
					if (Info_AltezzaDifferenza>0)
					{
						if (Math.Abs(Info_AltezzaDifferenza)<0.05) PB_MisAltezza.Image=IL_Ico_Tracc.Images[20];
						else if (Math.Abs(Info_AltezzaDifferenza)>=0.05 && Math.Abs(Info_AltezzaDifferenza)<0.1) PB_MisAltezza.Image=IL_Ico_Tracc.Images[21];
						else if (Math.Abs(Info_AltezzaDifferenza)>=0.1) PB_MisAltezza.Image=IL_Ico_Tracc.Images[22];
					}
					else if(Info_AltezzaDifferenza<0)
					{
						if (Math.Abs(Info_AltezzaDifferenza)<0.05) PB_MisAltezza.Image=IL_Ico_Tracc.Images[23];
						else if (Math.Abs(Info_AltezzaDifferenza)>=0.05 && Math.Abs(Info_AltezzaDifferenza)<0.1) PB_MisAltezza.Image=IL_Ico_Tracc.Images[24];
						else if (Math.Abs(Info_AltezzaDifferenza)>=0.1) PB_MisAltezza.Image=IL_Ico_Tracc.Images[25];
					}
					else PB_MisAltezza.Image=IL_Ico_Tracc.Images[26];
				}
				if (TC_Tracciamento.SelectedIndex==2)
				{
					// On the XYZ page a positive difference uses the keys ending in 1 and a
					// negative one those ending in 2: X 27-32, Y 34-39, Z 41-46, all in the same
					// three-band scheme.
					if (Finestre.FinTracciamento.Info_XDifferenza > 0)
					{
						if (Math.Abs(Info_XDifferenza)<0.05) PB_MisAngolo.Image=IL_Ico_Tracc.Images[27];
						else if (Math.Abs(Info_XDifferenza)>=0.05 && Math.Abs(Info_XDifferenza)<0.1) PB_MisAngolo.Image=IL_Ico_Tracc.Images[28];
						else if (Math.Abs(Info_XDifferenza)>=0.1) PB_MisAngolo.Image=IL_Ico_Tracc.Images[29];
					}
					else if(Finestre.FinTracciamento.Info_XDifferenza < 0)
					{
						if (Math.Abs(Info_XDifferenza)<0.05) PB_MisAngolo.Image=IL_Ico_Tracc.Images[30];
						else if (Math.Abs(Info_XDifferenza)>=0.05 && Math.Abs(Info_XDifferenza)<0.1) PB_MisAngolo.Image=IL_Ico_Tracc.Images[31];
						else if (Math.Abs(Info_XDifferenza)>=0.1) PB_MisAngolo.Image=IL_Ico_Tracc.Images[32];
					}
					else PB_MisAngolo.Image=IL_Ico_Tracc.Images[33];
					if (Finestre.FinTracciamento.Info_YDifferenza > 0)
					{
						if (Math.Abs(Info_YDifferenza)<0.05) PB_MisDist.Image=IL_Ico_Tracc.Images[34];
						else if (Math.Abs(Info_YDifferenza)>=0.05 && Math.Abs(Info_YDifferenza)<0.1) PB_MisDist.Image=IL_Ico_Tracc.Images[35];
						else if (Math.Abs(Info_YDifferenza)>=0.1) PB_MisDist.Image=IL_Ico_Tracc.Images[36];
					}
					else if(Finestre.FinTracciamento.Info_YDifferenza < 0)
					{
						if (Math.Abs(Info_YDifferenza)<0.05) PB_MisDist.Image=IL_Ico_Tracc.Images[37];
						else if (Math.Abs(Info_YDifferenza)>=0.05 && Math.Abs(Info_YDifferenza)<0.1) PB_MisDist.Image=IL_Ico_Tracc.Images[38];
						else if (Math.Abs(Info_YDifferenza)>=0.1) PB_MisDist.Image=IL_Ico_Tracc.Images[39];
					}
					else PB_MisDist.Image=IL_Ico_Tracc.Images[40];
					if (Finestre.FinTracciamento.Info_ZDifferenza > 0)
					{
						if (Math.Abs(Info_ZDifferenza)<0.05) PB_MisAltezza.Image=IL_Ico_Tracc.Images[41];
						else if (Math.Abs(Info_ZDifferenza)>=0.05 && Math.Abs(Info_ZDifferenza)<0.1) PB_MisAltezza.Image=IL_Ico_Tracc.Images[42];
						else if (Math.Abs(Info_ZDifferenza)>=0.1) PB_MisAltezza.Image=IL_Ico_Tracc.Images[43];
					}
					else if(Finestre.FinTracciamento.Info_ZDifferenza < 0)
					{
						if (Math.Abs(Info_ZDifferenza)<0.05) PB_MisAltezza.Image=IL_Ico_Tracc.Images[44];
						else if (Math.Abs(Info_ZDifferenza)>=0.05 && Math.Abs(Info_ZDifferenza)<0.1) PB_MisAltezza.Image=IL_Ico_Tracc.Images[45];
						else if (Math.Abs(Info_ZDifferenza)>=0.1) PB_MisAltezza.Image=IL_Ico_Tracc.Images[46];
					}
					else PB_MisAltezza.Image=IL_Ico_Tracc.Images[47];
				}
			}
			//LabelAngolo
			if (TC_Tracciamento.SelectedIndex==1)
			{
				LB_MisAngolo.Text=Trd.Trad("Ang. Campagna£Angle");
				// The MISURE page prints four decimals; label1 to label4 carry the angle, label5
				// to label8 the distance in reverse order, and label10 to label13 the zenith.
				label1.Text=Trd.Trad("Reale:       £Real:       ")+String.Format("{0:F4}",Info_AngoloReale);
				label2.Text=Trd.Trad("Misurato:    £Measured:    ")+String.Format("{0:F4}",Info_AngoloMisurato);
				// Error text turns red once a reading is present; on the neutral path only the
				// value label is set grey.
				if (ErroreAngolimetrico==false)
				{
					label3.Text=Trd.Trad("Errore:      £Error:    ");
					label4.ForeColor=Color.FromArgb(137,137,137);
					label4.Text=String.Format("{0:F4}",Math.Abs(Info_AngoloDifferenza));
				}
				else
				{
					label3.ForeColor=Color.FromArgb(255,0,0);
					label3.Text=Trd.Trad("Errore:      £Error:    ");
					label4.ForeColor=Color.FromArgb(255,0,0);
					label4.Text=String.Format("{0:F4}",Math.Abs(Info_AngoloDifferenza));
				}
				LB_MisDist.Text=Trd.Trad("Distanza£Distance");
				label8.Text=Trd.Trad("Reale:       £Real:       ")+String.Format("{0:F4}",Info_DistanzaReale);
				label7.Text=Trd.Trad("Misurato:    £Measured:    ")+String.Format("{0:F4}",Info_DistanzaMisurata);
				if (ErroreAngolimetrico==false)
				{
					label6.Text=Trd.Trad("Errore:      £Error:      ");
					label5.ForeColor=Color.FromArgb(137,137,137);
					label5.Text=String.Format("{0:F4}",Math.Abs(Info_DistanzaDifferenza));
				}
				else
				{
					label6.ForeColor=Color.FromArgb(255,0,0);
					label6.Text=Trd.Trad("Errore:      £Error:      ");
					label5.ForeColor=Color.FromArgb(255,0,0);
					label5.Text=String.Format("{0:F4}",Math.Abs(Info_DistanzaDifferenza));
				}
				LB_MisAlt.Text=Trd.Trad("Zenith");
				label13.Text=Trd.Trad("Reale:       £Real:       ")+String.Format("{0:F4}",Info_AltezzaReale);
				label12.Text=Trd.Trad("Misurato:    £Measured:    ")+String.Format("{0:F4}",Info_AltezzaMisurata);
				if (ErroreAngolimetrico==false)
				{
					label11.Text=Trd.Trad("Errore:      £Error:      ");
					label10.ForeColor=Color.FromArgb(137,137,137);
					label10.Text=String.Format("{0:F4}",Math.Abs(Info_AltezzaDifferenza));
				}
				else
				{
					label11.ForeColor=Color.FromArgb(255,0,0);
					label11.Text=Trd.Trad("Errore:      £Error:      ");
					label10.ForeColor=Color.FromArgb(255,0,0);
					label10.Text=String.Format("{0:F4}",Math.Abs(Info_AltezzaDifferenza));
				}
			}
			if (TC_Tracciamento.SelectedIndex==2)
			{
				LB_MisAngolo.Text=Trd.Trad("X");
				// The XYZ page prints three decimals; the Real line is the target and the Measured
				// line the point computed from the reading.
				label1.Text=Trd.Trad("Reale:       £Real:       ")+String.Format("{0:F3}",DaTrac_X);
				label2.Text=Trd.Trad("Misurato:    £Measured:    ")+String.Format("{0:F3}",Finestre.FinTracciamento.Trac_X);
				if (ErroreAngolimetrico==false)
				{
					label3.Text=Trd.Trad("Errore:      £Error:    ");
					label4.ForeColor=Color.FromArgb(137,137,137);
					label4.Text=String.Format("{0:F3}",Math.Abs(Finestre.FinTracciamento.Info_XDifferenza));
				}
				else
				{
					label3.ForeColor=Color.FromArgb(255,0,0);
					label3.Text=Trd.Trad("Errore:      £Error:    ");
					label4.ForeColor=Color.FromArgb(255,0,0);
					label4.Text=String.Format("{0:F3}",Math.Abs(Finestre.FinTracciamento.Info_XDifferenza));
				}
				LB_MisDist.Text=Trd.Trad("Y");
				label8.Text=Trd.Trad("Reale:       £Real:       ")+String.Format("{0:F3}",DaTrac_Y);
				label7.Text=Trd.Trad("Misurato:    £Measured:    ")+String.Format("{0:F3}",Finestre.FinTracciamento.Trac_Y);
				if (ErroreAngolimetrico==false)
				{
					label6.Text=Trd.Trad("Errore:      £Error:      ");
					label5.ForeColor=Color.FromArgb(137,137,137);
					label5.Text=String.Format("{0:F3}",Math.Abs(Finestre.FinTracciamento.Info_YDifferenza));
				}
				else
				{
					label6.ForeColor=Color.FromArgb(255,0,0);
					label6.Text=Trd.Trad("Errore:      £Error:      ");
					label5.ForeColor=Color.FromArgb(255,0,0);
					label5.Text=String.Format("{0:F3}",Math.Abs(Finestre.FinTracciamento.Info_YDifferenza));
				}
				LB_MisAlt.Text=Trd.Trad("Z");
				label13.Text=Trd.Trad("Reale:       £Real:       ")+String.Format("{0:F3}",DaTrac_Z);
				label12.Text=Trd.Trad("Misurato:    £Measured:    ")+String.Format("{0:F3}",Finestre.FinTracciamento.Trac_Z);
				if (ErroreAngolimetrico==false)
				{
					label11.Text=Trd.Trad("Errore:      £Error:      ");
					label10.ForeColor=Color.FromArgb(137,137,137);
					label10.Text=String.Format("{0:F3}",Math.Abs(Finestre.FinTracciamento.Info_ZDifferenza));
				}
				else
				{
					label11.ForeColor=Color.FromArgb(255,0,0);
					label11.Text=Trd.Trad("Errore:      £Error:      ");
					label10.ForeColor=Color.FromArgb(255,0,0);
					label10.Text=String.Format("{0:F3}",Math.Abs(Finestre.FinTracciamento.Info_ZDifferenza));
				}
			}
		}
		/// <summary>
		/// Overlay in pixels: px = Left + (E-MinEst)*RappDis and py = Bottom - (N-MinNord)*RappDis,
		/// the inverse of the click mapping. Example: RappDis 2, Left 2, MinEst 100 and E 150 give
		/// px 102. The station is drawn as red, white and red discs of 12, 8 and 4 reference
		/// pixels.
		/// </summary>
		private void DisegnaUtilityTracciamento()
		{
			//Disegna Stazione
			int PixEstStaz=(int) AreaDisegno.Left+(int) ((EstStaz-SettaggiGlobali.ActualZoom.MinEst)*SettaggiGlobali.RappDis);
			int PixNordStaz=(int) AreaDisegno.Bottom-(int) ((NordStaz-SettaggiGlobali.ActualZoom.MinNord)*SettaggiGlobali.RappDis);
			SDG_Graphics.FillEllipse(Grafica.Bru_Rosso,PixEstStaz-6*DatiApplicazione.SchermoAltezza/320,PixNordStaz-6*DatiApplicazione.SchermoAltezza/320,12*DatiApplicazione.SchermoAltezza/320,12*DatiApplicazione.SchermoAltezza/320);
			SDG_Graphics.FillEllipse(Grafica.Bru_Bianco,PixEstStaz-4*DatiApplicazione.SchermoAltezza/320,PixNordStaz-4*DatiApplicazione.SchermoAltezza/320,8*DatiApplicazione.SchermoAltezza/320,8*DatiApplicazione.SchermoAltezza/320);
			SDG_Graphics.FillEllipse(Grafica.Bru_Rosso,PixEstStaz-2*DatiApplicazione.SchermoAltezza/320,PixNordStaz-2*DatiApplicazione.SchermoAltezza/320,4*DatiApplicazione.SchermoAltezza/320,4*DatiApplicazione.SchermoAltezza/320);
			//Disegna Punto Selezionato
			if (DaTrac_X!=0 & DaTrac_Y!=0)
			{
				// The target is drawn only when both its coordinates are non-zero; its 24 by 24
				// icon is scaled into a 13 by 13 box centred on the point, with IA's colour key
				// applied.
				int PixDaTrac_EST=(int) AreaDisegno.Left+(int) ((DaTrac_X-SettaggiGlobali.ActualZoom.MinEst)*SettaggiGlobali.RappDis);
				int PixDaTrac_NORD=(int) AreaDisegno.Bottom-(int) ((DaTrac_Y-SettaggiGlobali.ActualZoom.MinNord)*SettaggiGlobali.RappDis);
				SDG_Graphics.DrawImage(IL_IcoGraph.Images[0],new Rectangle(PixDaTrac_EST-6,PixDaTrac_NORD-6,13,13),0,0,24,24,GraphicsUnit.Pixel,IA);
				//Disegna linea tra Stazione e PuntoSelezionato
				welveVan.Varie.Grafica.XLinea(Grafica.Pen_Grigio,Grafica.Bru_Grigio,PixEstStaz,PixNordStaz,PixDaTrac_EST,PixDaTrac_NORD,SDG_Graphics,AreaDisegno,1);
			}
			//Disegna Punto Tracciato
			if (Trac_X!=0 & Trac_Y!=0)
			{
				int PixTrac_EST=(int) AreaDisegno.Left+(int) ((Trac_X-SettaggiGlobali.ActualZoom.MinEst)*SettaggiGlobali.RappDis);
				int PixTrac_NORD=(int) AreaDisegno.Bottom-(int) ((Trac_Y-SettaggiGlobali.ActualZoom.MinNord)*SettaggiGlobali.RappDis);
				// The measured point's icon depends on its horizontal distance from the target in
				// coordinate units: over 20 uses image 1, over 5 image 2, otherwise image 3.
				// Example: a miss of 7 uses image 2.
				Double Errore=welveVan.Topografia.Solutore.Distanza2D(DaTrac_X,DaTrac_Y,Trac_X,Trac_Y);
				if (Errore>20) SDG_Graphics.DrawImage(IL_IcoGraph.Images[1],new Rectangle(PixTrac_EST-6,PixTrac_NORD-6,13,13),0,0,24,24,GraphicsUnit.Pixel,IA);
				else if (Errore>5) SDG_Graphics.DrawImage(IL_IcoGraph.Images[2],new Rectangle(PixTrac_EST-6,PixTrac_NORD-6,13,13),0,0,24,24,GraphicsUnit.Pixel,IA);
				else SDG_Graphics.DrawImage(IL_IcoGraph.Images[3],new Rectangle(PixTrac_EST-6,PixTrac_NORD-6,13,13),0,0,24,24,GraphicsUnit.Pixel,IA);
				//Disegna linea tra Stazione e Tracciato
				welveVan.Varie.Grafica.XLinea(Grafica.Pen_BluIcone,Grafica.Bru_Blu,PixEstStaz,PixNordStaz,PixTrac_EST,PixTrac_NORD,SDG_Graphics,AreaDisegno,1);
			}
		}
		private void Tracciamento_Load(object sender, System.EventArgs e)
		{
			// The 1276 by 796 client size gets its own layout, with the lower zoom icons shifted
			// down by Traslazione and the arrows and combo moved; every other size uses the second
			// layout. Rectangle sizes come from the image lists so clicks match the drawn icons.
			int Traslazione=25;
			if (ClientSize.Width==1276 & ClientSize.Height==796)
			{
				Img_Zoom_P.X=195*DatiApplicazione.SchermoLarghezza/240;
				Img_Zoom_P.Y=30*DatiApplicazione.SchermoAltezza/320;
				Img_Zoom_P.Width=IL_Ico_Zoom.ImageSize.Width;
				Img_Zoom_P.Height=IL_Ico_Zoom.ImageSize.Height;
				Img_Zoom_M.X=210*DatiApplicazione.SchermoLarghezza/240;
				Img_Zoom_M.Y=Img_Zoom_P.Y;
				Img_Zoom_M.Width=IL_Ico_Zoom.ImageSize.Width;
				Img_Zoom_M.Height=IL_Ico_Zoom.ImageSize.Height;
				Img_Zoom_T.X=Img_Zoom_P.X;
				Img_Zoom_T.Y=50*DatiApplicazione.SchermoAltezza/320+Traslazione;
				Img_Zoom_T.Width=IL_Ico_Zoom.ImageSize.Width;
				Img_Zoom_T.Height=IL_Ico_Zoom.ImageSize.Height;
				Img_Zoom_F.X=Img_Zoom_M.X;
				Img_Zoom_F.Y=Img_Zoom_T.Y+3;
				Img_Zoom_F.Width=IL_Ico_Zoom.ImageSize.Width;
				Img_Zoom_F.Height=IL_Ico_Zoom.ImageSize.Height;
				Img_Osnap.X=Img_Zoom_P.X;
				Img_Osnap.Y=75*DatiApplicazione.SchermoAltezza/320+Traslazione;
				Img_Osnap.Width=IL_Osnap.ImageSize.Width;
				Img_Osnap.Height=IL_Osnap.ImageSize.Height;
				BT_Next.X=225*DatiApplicazione.SchermoLarghezza/320;
				BT_Next.Y=5*DatiApplicazione.SchermoAltezza/320;
				BT_Next.Width=IL_Arrow.ImageSize.Width;
				BT_Next.Height=IL_Arrow.ImageSize.Height;
				BT_Back.X=135*DatiApplicazione.SchermoLarghezza/320;
				BT_Back.Y=BT_Next.Y;
				BT_Back.Width=IL_Arrow.ImageSize.Width;
				BT_Back.Height=IL_Arrow.ImageSize.Height;
				BT_Misura.X=Img_Zoom_P.X;
				BT_Misura.Y=210*DatiApplicazione.SchermoAltezza/320;
				BT_Misura.Width=IL_Altre.ImageSize.Width;
				BT_Misura.Height=IL_Altre.ImageSize.Height;
				BT_Chiudi.X=Img_Zoom_M.X;
				BT_Chiudi.Y=BT_Misura.Y;
				BT_Chiudi.Width=IL_Altre.ImageSize.Width;
				BT_Chiudi.Height=IL_Altre.ImageSize.Height;
				// In this layout the combo sits just right of the Back arrow and 10 pixels lower.
				CB_Libretto.Location=new Point(BT_Back.X+IL_Arrow.ImageSize.Width,BT_Back.Y+10);
			}
			else
			{
				Img_Zoom_P.X=195*DatiApplicazione.SchermoLarghezza/240;
				Img_Zoom_P.Y=25*DatiApplicazione.SchermoAltezza/320;
				Img_Zoom_P.Width=IL_Ico_Zoom.ImageSize.Width;
				Img_Zoom_P.Height=IL_Ico_Zoom.ImageSize.Height;
				Img_Zoom_M.X=210*DatiApplicazione.SchermoLarghezza/240;
				Img_Zoom_M.Y=Img_Zoom_P.Y;
				Img_Zoom_M.Width=IL_Ico_Zoom.ImageSize.Width;
				Img_Zoom_M.Height=IL_Ico_Zoom.ImageSize.Height;
				Img_Zoom_T.X=Img_Zoom_P.X;
				Img_Zoom_T.Y=50*DatiApplicazione.SchermoAltezza/320;
				Img_Zoom_T.Width=IL_Ico_Zoom.ImageSize.Width;
				Img_Zoom_T.Height=IL_Ico_Zoom.ImageSize.Height;
				Img_Zoom_F.X=Img_Zoom_M.X;
				Img_Zoom_F.Y=Img_Zoom_T.Y;
				Img_Zoom_F.Width=IL_Ico_Zoom.ImageSize.Width;
				Img_Zoom_F.Height=IL_Ico_Zoom.ImageSize.Height;
				Img_Osnap.X=Img_Zoom_P.X;
				Img_Osnap.Y=75*DatiApplicazione.SchermoAltezza/320;
				Img_Osnap.Width=IL_Osnap.ImageSize.Width;
				Img_Osnap.Height=IL_Osnap.ImageSize.Height;
				BT_Next.X=245*DatiApplicazione.SchermoLarghezza/320;
				BT_Next.Y=5*DatiApplicazione.SchermoAltezza/320;
				BT_Next.Width=IL_Arrow.ImageSize.Width;
				BT_Next.Height=IL_Arrow.ImageSize.Height;
				BT_Back.X=177*DatiApplicazione.SchermoLarghezza/320;
				BT_Back.Y=BT_Next.Y;
				BT_Back.Width=IL_Arrow.ImageSize.Width;
				BT_Back.Height=IL_Arrow.ImageSize.Height;
				BT_Misura.X=Img_Zoom_P.X;
				BT_Misura.Y=200*DatiApplicazione.SchermoAltezza/320;
				BT_Misura.Width=IL_Altre.ImageSize.Width;
				BT_Misura.Height=IL_Altre.ImageSize.Height;
				BT_Chiudi.X=Img_Zoom_M.X;
				BT_Chiudi.Y=BT_Misura.Y;
				BT_Chiudi.Width=IL_Altre.ImageSize.Width;
				BT_Chiudi.Height=IL_Altre.ImageSize.Height;
			}
			IA.SetColorKey(Color.FromArgb(255,0,180),Color.FromArgb(255,0,180));
			// The map clip is inset 3 reference pixels on each side of AreaDisegno.
			Rectangle Rettang=new Rectangle(AreaDisegno.Left+3*DatiApplicazione.SchermoLarghezza/240,AreaDisegno.Top+3*DatiApplicazione.SchermoAltezza/320,AreaDisegno.Width-6*DatiApplicazione.SchermoLarghezza/240,AreaDisegno.Height-6*DatiApplicazione.SchermoAltezza/320);
			Region Regio=new Region(Rettang);
			SDG_Graphics.Clip=Regio;
			// The view starts at full extent, with RappDis zeroed as the zoom-extents icon does.
			welveVan.CAD.Grafica.ZoomEstensioneMassima(ref SettaggiGlobali.ActualZoom.MinEst, ref SettaggiGlobali.ActualZoom.MaxEst, ref SettaggiGlobali.ActualZoom.MinNord, ref SettaggiGlobali.ActualZoom.MaxNord);
			SettaggiGlobali.RappDis=0;
			// Finestre.Attiva is 41 while this screen is open; closing through Chiudi sets it back
			// to 1.
			Finestre.Attiva=41;
			// Two fixed entries come first, so combo index i+2 matches Libretto[i]; Back, picking
			// and CB_Libretto_SelectedIndexChanged all rely on this offset. Tipo 1 gives the
			// prefix St. and other types Pt.; Tipo 2 also shows its station, so a point P5 from
			// station S1 reads Pt. P5 (S1).
			CB_Libretto.Items.Add(Trd.Trad("punto da GRAFICA£point by GRAPHIC"));
			CB_Libretto.Items.Add(Trd.Trad("punto da DXF£point by DXF"));
			for (int i=0;i<DatiLavoro.NumPtRil;i++)
			{
				string Rigo=DatiLavoro.Libretto[i].Tipo=="1"? "St. ":"Pt. ";
				Rigo+=DatiLavoro.Libretto[i].Nome;
				Rigo+=DatiLavoro.Libretto[i].Tipo=="2"?" ("+DatiLavoro.Libretto[i].Stazione+")":"";
				CB_Libretto.Items.Add(Rigo);
			}
			//Salva Tutte Le Informazioni della Stazione Corrente da Tracciamento
			EstStaz=FinLavoro.AperturaTerra_Est;
			NordStaz=FinLavoro.AperturaTerra_Nord;
			QuotaStaz=FinLavoro.AperturaTerra_Quota;
			Orientamento=FinLavoro.AperturaTerra_Orientamento;
			HStazione=FinLavoro.AperturaTerra_Hstaz;

			// The station values are zeroed in FinLavoro after being copied, so opening this form
			// consumes them; a later open without new values finds zeros there.
			FinLavoro.AperturaTerra_Est=0;
			FinLavoro.AperturaTerra_Nord=0;
			FinLavoro.AperturaTerra_Quota=0;
			FinLavoro.AperturaTerra_Orientamento=0;
			FinLavoro.AperturaTerra_Hstaz=0;

			String Titolo=IterazioneStrumento.ParametriStrumento.Titolo.ToUpper();
			// On an MSR2 instrument with the button shown, target type 1 is sent at start to match
			// the button's default MSR1 text.
			bool MSR2=(Titolo.IndexOf("NIKON")>=0 && Titolo.IndexOf("MSR2")>=0);
			if (BTNikonMSR.Visible && MSR2) IterazioneStrumento.NikonImpostaTarget(1);
		}

		private void CB_Libretto_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int IndiceLibretto=CB_Libretto.SelectedIndex-2; //occorre togliere i primi due punti [grafica/dxf]
			// The two fixed entries return at once, leaving the current target as it is.
			if (IndiceLibretto<0) return;
			SelezionaPuntoSuLibretto(DatiLavoro.Libretto[IndiceLibretto].Nome);
			DaTrac_X=DatiLavoro.Libretto[IndiceLibretto].EST_LOC;
			DaTrac_Y=DatiLavoro.Libretto[IndiceLibretto].NORD_LOC;
			DaTrac_Z=DatiLavoro.Libretto[IndiceLibretto].QUOTA_ASS;
			// Expected values are refreshed before the redraw so the panel or the map line reflect
			// the new target.
			CalcolaNuovaImpostazione();
			if (TC_Tracciamento.SelectedIndex==0)
			{
				welveVan.CAD.Grafica.DrawGraphic(SDG_Graphics, AreaDisegno, ref SettaggiGlobali.ActualZoom.MinEst, ref SettaggiGlobali.ActualZoom.MaxEst, ref SettaggiGlobali.ActualZoom.MinNord, ref SettaggiGlobali.ActualZoom.MaxNord, ref SettaggiGlobali.RappDis);
				DisegnaUtilityTracciamento();
			}
			else DisegnaDatiCorrezioneMisure();
		}
		/// <summary>
		/// Computes the expected horizontal reading, horizontal distance and zenith from station to
		/// target with the same formulas as ScriviDatiElaborati; measured and difference fields are
		/// not touched, so until the next reading the panel shows new expected values beside the
		/// old measured ones.
		/// </summary>
		private void CalcolaNuovaImpostazione()
		{
			Finestre.FinTracciamento.Info_AngoloReale=welveVan.Topografia.Solutore.Cal_Azip(Finestre.FinTracciamento.EstStaz,Finestre.FinTracciamento.NordStaz,Finestre.FinTracciamento.DaTrac_X,Finestre.FinTracciamento.DaTrac_Y)/Math.PI*200-Finestre.FinTracciamento.Orientamento;
			if (Finestre.FinTracciamento.Info_AngoloReale>400) Finestre.FinTracciamento.Info_AngoloReale-=400;
			else if(Finestre.FinTracciamento.Info_AngoloReale<0) Finestre.FinTracciamento.Info_AngoloReale+=400;
			Finestre.FinTracciamento.Info_DistanzaReale=welveVan.Topografia.Solutore.Distanza2D(Finestre.FinTracciamento.EstStaz,Finestre.FinTracciamento.NordStaz,Finestre.FinTracciamento.DaTrac_X,Finestre.FinTracciamento.DaTrac_Y);
			//Zenith
			double Distanza2D=0;
			double DeltaNord=0;
			double CorAz=0;
			Distanza2D=Finestre.FinTracciamento.Info_DistanzaReale;
			DeltaNord=-Finestre.FinTracciamento.QuotaStaz-Finestre.FinTracciamento.HStazione+Finestre.FinTracciamento.DaTrac_Z;
			if (DeltaNord==0 & Distanza2D==0) CorAz=0;
			if (Distanza2D>0 & DeltaNord>0) CorAz=100-welveVan.Topografia.Solutore.RadToDeg(Math.Atan(DeltaNord/Distanza2D))/.90;
			if (Distanza2D>0 & DeltaNord<0) CorAz=welveVan.Topografia.Solutore.RadToDeg(Math.Atan(Distanza2D/DeltaNord))/.90+200;
			if (Distanza2D<0 & DeltaNord<0) CorAz=welveVan.Topografia.Solutore.RadToDeg(Math.Atan(Distanza2D/DeltaNord))/.90+200;
			if (Distanza2D<0 & DeltaNord>0) CorAz=400+welveVan.Topografia.Solutore.RadToDeg(Math.Atan(Distanza2D/DeltaNord))/.90;
			if (DeltaNord<0 & Distanza2D==0) CorAz=200;
			if (DeltaNord>0 & Distanza2D==0) CorAz=0;
			if (Distanza2D<0 & DeltaNord==0) CorAz=300;
			if (Distanza2D>0 & DeltaNord==0) CorAz=100;
			Finestre.FinTracciamento.Info_AltezzaReale=CorAz;
		}
		/// <summary>
		/// Toggles the button text between MSR1 and MSR2, which Tracciamento_MouseUp later reads to
		/// choose the MSR type; the instrument's target setting is only sent when the title holds
		/// NIKON and MSR2, so on a NIVO instrument only the text changes.
		/// </summary>
		private void BTNikonMSR_Click(object sender, System.EventArgs e)
		{
			if (BTNikonMSR.Text.IndexOf("2")>=0)BTNikonMSR.Text="MSR1";
			else BTNikonMSR.Text="MSR2";
			String Titolo=IterazioneStrumento.ParametriStrumento.Titolo.ToUpper();
			bool MSR2=(Titolo.IndexOf("NIKON")>=0 && Titolo.IndexOf("MSR2")>=0);
			if (MSR2==false) return;
			IterazioneStrumento.NikonImpostaTarget(BTNikonMSR.Text.ToUpper().IndexOf("2")>=0 ? 2 : 1);
		}
	}
}
