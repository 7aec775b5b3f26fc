/*
 * Shows a form where the user picks calibration points on a loaded DXF drawing. Load lays out the
 * icon hit areas and calls TrovaMinMax, which scans the point, polyline-vertex and line lists in
 * DatiLavoro.DatiRotazioneDXF to set up two views: a small preview fitted to all the data (the
 * Prew_* fields) and a large zoom view (MinEst..MaxNord with RappDis). Raster_MouseUp handles
 * every click: it pans, zooms, toggles snap modes, runs the two-click window zoom and, on a hit in
 * the zoom view, looks up a snapped DXF coordinate and opens the entry panel. Confirming the panel
 * appends the point to DatiRototDXF and increments NumPtXRotazDXF, which both drawing routines
 * read to label the points.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using welveVan;
using welveVan.CAD;
using welveVan.Libretto;

namespace welveVan.Topografia
{
	public class CalibraDXF : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Panel Pnl_Inserisci;
		private System.Windows.Forms.Button BT_Annulla;
		private System.Windows.Forms.Label LB_pxX;
		private System.Windows.Forms.Label LB_pxY;

		/// <summary>
		/// Graphics objects taken from the form surface by CreateGraphics in the constructor.
		/// Drawing goes through them rather than through the PaintEventArgs, so it also happens
		/// outside Paint, for example right after a click. Load sets clip regions on SDG_Prew and
		/// SDG_Zoom, so those two paint only inside their own frames.
		/// </summary>
		Graphics SDG_Def;
		Graphics SDG_Prew;
		Graphics SDG_Zoom;
		Graphics e1;
		//Misure rettangolo selezione grafica visibile nella preview
		double Sel_X = 0;
		/// <summary>
		/// Sel_X and Sel_Y are the world coordinates of the zoom view's centre. The preview draws
		/// its red rectangle only when both are non-zero, so it is absent until a pan or zoom sets
		/// them, and whenever either one equals zero.
		/// </summary>
		double Sel_Y = 0;


		//Misure mappa grafica totale
		double Prew_MinEst = 0,	//Estensione minima ad Est presente nei punti DXF Calibratori
			Prew_MaxEst = 0,	//Estensione massima a Est presente nei punti DXF Calibratori
			Prew_MinNord = 0,	//Estensione minima a Nord presente nei punti DXF Calibratori
			Prew_MaxNord = 0,	//Estensione massima a Nord presente nei punti DXF Calibratori
			Prew_RappDis = 0;	//Rapporto fra metri e pixel

		//Misure mappa grafica finestra di calibrazione
		double MinEst = 0,	// Estensione minima ad Est della mappa
			MaxEst = 0,		//	Estensione massima a Est della mappa
			MinNord = 0,	//	Estensione minima a Nord della mappa
			MaxNord = 0,	//	Estensione massima a Nord della mappa
			RappDis = 0.01;//	Rapporto fra metri e pixel

		int AttivatoZoomFinestra = 0; //Visualizza messaggio per eseguire zoom a finestra 0- Non esecuzione ZF; 1- Prima selezione ZF; 2- Seconda selezione ZF

		
		/// <summary>
		/// Left offset in pixels of the point-entry panel when it is shown at the bottom of the
		/// form.
		/// </summary>
		int Margine = 20;


		//Dichiarazioni dei rettangoli
		Rectangle Img_ZoomRaster
			= new Rectangle(12,
							12,
							(183 * DatiApplicazione.SchermoLarghezza) / 240,
							(200 * DatiApplicazione.SchermoAltezza) / 320); 
		/// <summary>
		/// These rectangles are scaled from a 240x320 layout with integer arithmetic. For a
		/// 480-pixel-wide screen, the X of 185 becomes 185*480/240 = 370. Img_ZoomRaster above is
		/// the large zoom view, and Img_Raster below is the preview.
		/// </summary>
		Rectangle Img_StrumRaster
			= new Rectangle(	(185* DatiApplicazione.SchermoLarghezza)/240,
							(23 * DatiApplicazione.SchermoAltezza)/320,
							(54 * DatiApplicazione.SchermoLarghezza)/240,
							 (8 * DatiApplicazione.SchermoAltezza)/320
								+ (66 * DatiApplicazione.SchermoLarghezza)/240); 
		/// <summary>
		/// The bottom-left corner of this rectangle is where Prew_MinEst/Prew_MinNord land in every
		/// preview mapping below, so North grows upward from Bottom.
		/// </summary>
		Rectangle Img_Raster		//Rettangolo per visualizzare la preview
			= new Rectangle(	(185* DatiApplicazione.SchermoLarghezza)/240,
							(31 * DatiApplicazione.SchermoAltezza)/320
								+ (45 * DatiApplicazione.SchermoLarghezza)/240,
							(54 * DatiApplicazione.SchermoLarghezza)/240,
							(68 * DatiApplicazione.SchermoAltezza)/320);
		private System.Windows.Forms.Label LB_NomePunto;
		public static int XInqPrew = 0;
		public static int YInqPrew = 0;
		/// <summary>
		/// Draw and hit rectangles for the icons. Their positions are set in Raster_Load from
		/// ClientSize and the ImageList sizes, so both Paint and MouseUp depend on Load having run.
		/// </summary>
		Rectangle Img_Zoompiu;
		Rectangle Img_Zoommeno;
		Rectangle Img_Zoomext;
		Rectangle Img_ZoomFin;
		Rectangle Img_OsnapFine;
		Rectangle Img_OsnapCentro;
		/// <summary>
		/// World coordinates of the two corners picked during a window zoom. The first corner is
		/// kept across clicks while AttivatoZoomFinestra is 2.
		/// </summary>
		double ZF_X1, ZF_Y1, ZF_X2, ZF_Y2;
		
		private System.Windows.Forms.PictureBox PB_OsnapIntersez;
		private System.Windows.Forms.ImageList IL_OSNAP;
		/// <summary>
		/// Bottom-right row of action icons: reset, open calibration and close.
		/// </summary>
		Rectangle Reset;
		Rectangle SelPunti;
		Rectangle Chiudi;
	
		public bool CalibPunti = false;
		public static double RappX;
		public static double RappY;
		private System.Windows.Forms.ImageList IL_IcoZoom;
		private System.Windows.Forms.ImageList IL_Grafica;
		/// <summary>
		/// Set while Raster_KeyDown is running. A key event that finds it set only clears it and
		/// returns.
		/// </summary>
		bool SaltaCaso = false;
		/// <summary>
		/// Snap modes passed to Lavoro.CercaPuntodaDaDXFOriginale. Each toggle also swaps its icon
		/// between two ImageList entries.
		/// </summary>
		bool ImpostatoOsnap1 = false;
		bool ImpostatoOsnap2 = false;
		bool ImpostatoOsnap3 = false;
		public static Rectangle DimSelezionePrev;
		/// <summary>
		/// Fit-all pixels-per-metre ratio of the zoom view, set by TrovaMinMax. Zoom-out refuses
		/// any ratio below it, and zoom-extents returns to it.
		/// </summary>
		private double RappDis_ZoomDXF_MINIMO;

		public CalibraDXF()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Overrides the designer size with the screen dimensions. The 240/240 and 320/320
			// factors leave those dimensions unchanged.
			ClientSize = new Size((240 * DatiApplicazione.SchermoLarghezza) / 240, (320 * DatiApplicazione.SchermoAltezza) / 320);
			// Creates the drawing surfaces that every draw routine and click handler uses.
			SDG_Def = CreateGraphics();
			SDG_Zoom = CreateGraphics();
			SDG_Prew = CreateGraphics();
			e1 = this.CreateGraphics();

		}
		protected override void Dispose(bool disposing) {
			SDG_Def.Dispose();
			SDG_Zoom.Dispose();
			SDG_Prew.Dispose();
			base.Dispose(disposing);
		}
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Designer-generated layout. The entry panel starts hidden, the form opens maximized, and
		/// Load, Paint, KeyDown and MouseUp are wired here to the handlers below.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(welveVan.Topografia.CalibraDXF));
			this.Pnl_Inserisci = new System.Windows.Forms.Panel();
			this.LB_NomePunto = new System.Windows.Forms.Label();
			this.BT_Annulla = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.LB_pxY = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.LB_pxX = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.PB_OsnapIntersez = new System.Windows.Forms.PictureBox();
			this.IL_OSNAP = new System.Windows.Forms.ImageList(this.components);
			this.IL_IcoZoom = new System.Windows.Forms.ImageList(this.components);
			this.IL_Grafica = new System.Windows.Forms.ImageList(this.components);
			this.Pnl_Inserisci.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PB_OsnapIntersez)).BeginInit();
			this.SuspendLayout();
			// 
			// Pnl_Inserisci
			// 
			this.Pnl_Inserisci.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.Pnl_Inserisci.Controls.Add(this.LB_NomePunto);
			this.Pnl_Inserisci.Controls.Add(this.BT_Annulla);
			this.Pnl_Inserisci.Controls.Add(this.button1);
			this.Pnl_Inserisci.Controls.Add(this.label6);
			this.Pnl_Inserisci.Controls.Add(this.LB_pxY);
			this.Pnl_Inserisci.Controls.Add(this.label5);
			this.Pnl_Inserisci.Controls.Add(this.LB_pxX);
			this.Pnl_Inserisci.Controls.Add(this.label2);
			this.Pnl_Inserisci.Controls.Add(this.label1);
			this.Pnl_Inserisci.Location = new System.Drawing.Point(12, 785);
			this.Pnl_Inserisci.Name = "Pnl_Inserisci";
			this.Pnl_Inserisci.Size = new System.Drawing.Size(338, 157);
			this.Pnl_Inserisci.TabIndex = 0;
			this.Pnl_Inserisci.Visible = false;
			// 
			// LB_NomePunto
			// 
			this.LB_NomePunto.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LB_NomePunto.ForeColor = System.Drawing.Color.White;
			this.LB_NomePunto.Location = new System.Drawing.Point(127, 75);
			this.LB_NomePunto.Name = "LB_NomePunto";
			this.LB_NomePunto.Size = new System.Drawing.Size(108, 18);
			this.LB_NomePunto.TabIndex = 0;
			this.LB_NomePunto.Text = "1";
			// 
			// BT_Annulla
			// 
			this.BT_Annulla.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BT_Annulla.ForeColor = System.Drawing.Color.White;
			this.BT_Annulla.Location = new System.Drawing.Point(46, 111);
			this.BT_Annulla.Name = "BT_Annulla";
			this.BT_Annulla.Size = new System.Drawing.Size(66, 26);
			this.BT_Annulla.TabIndex = 1;
			this.BT_Annulla.Text = "Cancel";
			this.BT_Annulla.Click += new System.EventHandler(this.BT_Annulla_Click);
			// 
			// button1
			// 
			this.button1.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button1.ForeColor = System.Drawing.Color.White;
			this.button1.Location = new System.Drawing.Point(169, 111);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(66, 26);
			this.button1.TabIndex = 2;
			this.button1.Text = "OK";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label6.ForeColor = System.Drawing.Color.White;
			this.label6.Location = new System.Drawing.Point(4, 75);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(117, 18);
			this.label6.TabIndex = 3;
			this.label6.Text = "Point Name:";
			// 
			// LB_pxY
			// 
			this.LB_pxY.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LB_pxY.ForeColor = System.Drawing.Color.White;
			this.LB_pxY.Location = new System.Drawing.Point(166, 44);
			this.LB_pxY.Name = "LB_pxY";
			this.LB_pxY.Size = new System.Drawing.Size(82, 18);
			this.LB_pxY.TabIndex = 4;
			this.LB_pxY.Text = "00";
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label5.ForeColor = System.Drawing.Color.White;
			this.label5.Location = new System.Drawing.Point(127, 44);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(33, 18);
			this.label5.TabIndex = 5;
			this.label5.Text = "Y:";
			// 
			// LB_pxX
			// 
			this.LB_pxX.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LB_pxX.ForeColor = System.Drawing.Color.White;
			this.LB_pxX.Location = new System.Drawing.Point(39, 44);
			this.LB_pxX.Name = "LB_pxX";
			this.LB_pxX.Size = new System.Drawing.Size(82, 18);
			this.LB_pxX.TabIndex = 6;
			this.LB_pxX.Text = "00";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(4, 44);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(29, 18);
			this.label2.TabIndex = 7;
			this.label2.Text = "X:";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(4, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(220, 27);
			this.label1.TabIndex = 8;
			this.label1.Text = "Calibration point:";
			// 
			// PB_OsnapIntersez
			// 
			this.PB_OsnapIntersez.Image = ((System.Drawing.Image)(resources.GetObject("PB_OsnapIntersez.Image")));
			this.PB_OsnapIntersez.Location = new System.Drawing.Point(1175, 182);
			this.PB_OsnapIntersez.Name = "PB_OsnapIntersez";
			this.PB_OsnapIntersez.Size = new System.Drawing.Size(64, 64);
			this.PB_OsnapIntersez.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.PB_OsnapIntersez.TabIndex = 6;
			this.PB_OsnapIntersez.TabStop = false;
			this.PB_OsnapIntersez.Visible = false;
			this.PB_OsnapIntersez.Click += new System.EventHandler(this.PB_OsnapIntersez_Click);
			// 
			// IL_OSNAP
			// 
			this.IL_OSNAP.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IL_OSNAP.ImageStream")));
			this.IL_OSNAP.TransparentColor = System.Drawing.Color.Transparent;
			this.IL_OSNAP.Images.SetKeyName(0, "OsnapFine Bianco.bmp");
			this.IL_OSNAP.Images.SetKeyName(1, "OsnapFine Bianco2.bmp");
			this.IL_OSNAP.Images.SetKeyName(2, "OsnapIntersezione Bianco.bmp");
			this.IL_OSNAP.Images.SetKeyName(3, "OsnapIntersezione Bianco2.bmp");
			this.IL_OSNAP.Images.SetKeyName(4, "OsnapMedio Bianco2.bmp");
			this.IL_OSNAP.Images.SetKeyName(5, "OsnapMedio Bianco.bmp");
			// 
			// IL_IcoZoom
			// 
			this.IL_IcoZoom.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IL_IcoZoom.ImageStream")));
			this.IL_IcoZoom.TransparentColor = System.Drawing.Color.Transparent;
			this.IL_IcoZoom.Images.SetKeyName(0, "ZoomPiu.png");
			this.IL_IcoZoom.Images.SetKeyName(1, "ZoomMeno.png");
			this.IL_IcoZoom.Images.SetKeyName(2, "ZoomFIN.png");
			this.IL_IcoZoom.Images.SetKeyName(3, "ZoomEXT.png");
			// 
			// IL_Grafica
			// 
			this.IL_Grafica.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IL_Grafica.ImageStream")));
			this.IL_Grafica.TransparentColor = System.Drawing.Color.Transparent;
			this.IL_Grafica.Images.SetKeyName(0, "import.png");
			this.IL_Grafica.Images.SetKeyName(1, "trash-can-outline.png");
			this.IL_Grafica.Images.SetKeyName(2, "error.png");
			// 
			// CalibraDXF
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.ClientSize = new System.Drawing.Size(1350, 954);
			this.ControlBox = false;
			this.Controls.Add(this.PB_OsnapIntersez);
			this.Controls.Add(this.Pnl_Inserisci);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "CalibraDXF";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.Raster_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Raster_Paint);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Raster_KeyDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Raster_MouseUp);
			this.Pnl_Inserisci.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.PB_OsnapIntersez)).EndInit();
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Draws the icons through e1 at the rectangles computed in Load, then the zoom frame, the
		/// zoom view and finally the preview.
		/// </summary>
		private void Raster_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			e1.DrawImage(IL_IcoZoom.Images[0], Img_Zoompiu.X, Img_Zoompiu.Y);
			e1.DrawImage(IL_IcoZoom.Images[1], Img_Zoommeno.X, Img_Zoommeno.Y);
			e1.DrawImage(IL_IcoZoom.Images[2], Img_ZoomFin.X, Img_ZoomFin.Y);
			e1.DrawImage(IL_IcoZoom.Images[3], Img_Zoomext.X, Img_Zoomext.Y);
			e1.DrawImage(IL_OSNAP.Images[0], Img_OsnapFine.X, Img_OsnapFine.Y);
			e1.DrawImage(IL_OSNAP.Images[4], Img_OsnapCentro.X, Img_OsnapCentro.Y);
			e1.DrawImage(IL_Grafica.Images[0], SelPunti.X, SelPunti.Y);
			e1.DrawImage(IL_Grafica.Images[1], Reset.X, Reset.Y);
			e1.DrawImage(IL_Grafica.Images[2], Chiudi.X, Chiudi.Y);
			Grafica.DisegnaRiquadroFinestra(Img_ZoomRaster, SDG_Def);
			DisegnaDXF();
			DisegnaPreview();
		}
		/// <summary>
		/// Redraws the preview at the fit-all scale. It clears to white, draws the frame, passes
		/// the Prew_* extents and Prew_RappDis to the shared DXF drawing helpers, then labels each
		/// stored calibration point and outlines the area the zoom view currently covers.
		/// </summary>
		private void DisegnaPreview() {
			
			SDG_Prew.Clear(Color.White);
			Grafica.DisegnaRiquadroFinestra(Img_Raster,SDG_Prew);
			// Disegna in questo controllo tutto il contenuto del file DXF
			Function.DisegnaDXF_Ent_Linea(Img_Raster, Prew_MinEst, Prew_MaxEst, Prew_MinNord, Prew_MaxNord, Prew_RappDis, SDG_Prew);	//Disegna Linee
			Function.DisegnaDXF_Ent_Polilinea(Img_Raster, Prew_MinEst, Prew_MaxEst, Prew_MinNord, Prew_MaxNord, Prew_RappDis, SDG_Prew);	//Disegna Polilinee
			Function.DisegnaDXF_Ent_Punto(Img_Raster, Prew_MinEst, Prew_MaxEst, Prew_MinNord, Prew_MaxNord, Prew_RappDis, SDG_Prew);	//Disegna Punti

			//Disegna i punti dei Box di calibrazione
			int X0, Y0;
			// Maps world to pixel as x = Left + (East - Prew_MinEst) * ratio and y = Bottom -
			// (North - Prew_MinNord) * ratio. With Left 370, ratio 0.5 and a point 40 m east of
			// Prew_MinEst, x = 390.
			for (int i=0;i<DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF;i++) {
				X0 = System.Convert.ToInt32(Img_Raster.Left + (DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].EstLib - Prew_MinEst) * Prew_RappDis);
				Y0 = System.Convert.ToInt32(Img_Raster.Bottom - ((DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].NordLib - Prew_MinNord) * Prew_RappDis));
				// The label is centred on the point by subtracting half its measured width and
				// height, then shifted a further 2 pixels up and left.
				int sizX = (int)(SDG_Prew.MeasureString(DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].Numero,Grafica.Fnt_Verdana2).Width);
				int sizY = (int)(SDG_Prew.MeasureString(DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].Numero,Grafica.Fnt_Verdana2).Height);
				SDG_Prew.DrawString(DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].Numero,
					Grafica.Fnt_Verdana2,
					Grafica.Bru_Nero,
					X0-2-(sizX/2),
					Y0-2-(sizY/2));
				
			}
			// The rectangle has the zoom view's world size multiplied by the preview ratio and is
			// centred on Sel_X, Sel_Y, so it marks the part of the preview that the zoom view
			// shows.
			if (!(Sel_X == 0) & !(Sel_Y == 0)) {
				int X1rett = System.Convert.ToInt32((MaxEst - MinEst) * Prew_RappDis);
				int Y1rett = System.Convert.ToInt32((MaxNord - MinNord) *Prew_RappDis);
				int X0rett = Img_Raster.Left + (int)((Sel_X - Prew_MinEst) * Prew_RappDis);
				int Y0rett = Img_Raster.Bottom + (int)(- (Sel_Y - Prew_MinNord) * Prew_RappDis);
				SDG_Prew.DrawRectangle(Grafica.Pen_Rosso, X0rett-X1rett/2, Y0rett-Y1rett/2, X1rett, Y1rett);
			}

		}



		/// <summary>
		/// Translates the labels, lays out the icons from the right and bottom edges of the client
		/// area, then computes both views' extents. TrovaMinMax runs here, before the first Paint
		/// draws with its ratios.
		/// </summary>
		private void Raster_Load(object sender, System.EventArgs e) {
			// Traduzioni
			label1.Text = Trd.Trad("Punto da calibrare:£Calibration point:");
			label6.Text = Trd.Trad("Nome punto:£Point Name:");
			BT_Annulla.Text = Trd.Trad("Cancella£Cancel");

            int MargIco = 4;
			int Margin1X = 20;
			int MargY = 80;
			//Zoom tutto indietro (-full)
			Img_Zoommeno.X = ClientSize.Width - (IL_IcoZoom.ImageSize.Width * 2) - MargIco;
			Img_Zoommeno.Y = Margin1X;
			Img_Zoommeno.Width = IL_IcoZoom.ImageSize.Width;
			Img_Zoommeno.Height = IL_IcoZoom.ImageSize.Height;
			//Zoom tutto avanti (+full)
			Img_Zoompiu.X = Img_Zoommeno.X - (IL_IcoZoom.ImageSize.Width * 2) - MargIco;
			Img_Zoompiu.Y = Img_Zoommeno.Y;
			Img_Zoompiu.Width = IL_IcoZoom.ImageSize.Width;
			Img_Zoompiu.Height = IL_IcoZoom.ImageSize.Height;
			//FullDXF
			Img_Zoomext.X = Img_Zoompiu.X;
			Img_Zoomext.Y = Img_Zoommeno.Y + MargY;
			Img_Zoomext.Width = IL_IcoZoom.ImageSize.Width;
			Img_Zoomext.Height = IL_IcoZoom.ImageSize.Height;
			//Zoom Finestra
			Img_ZoomFin.X = Img_Zoommeno.X;
			Img_ZoomFin.Y = Img_Zoommeno.Y + MargY;
			Img_ZoomFin.Width = IL_IcoZoom.ImageSize.Width;
			Img_ZoomFin.Height = IL_IcoZoom.ImageSize.Height;
			//Osnap Fine
			Img_OsnapFine.X = Img_Zoomext.X;
			Img_OsnapFine.Y = Img_Zoomext.Y + MargY;
			Img_OsnapFine.Width = IL_OSNAP.ImageSize.Width;
			Img_OsnapFine.Height = IL_OSNAP.ImageSize.Height;
			//Osnap Centro
			Img_OsnapCentro.X =  Img_ZoomFin.X;
			Img_OsnapCentro.Y = Img_OsnapFine.Y;
			Img_OsnapCentro.Width = IL_OSNAP.ImageSize.Width;
			Img_OsnapCentro.Height = IL_OSNAP.ImageSize.Height;
			
			//Chiusura Forms
			Chiudi.X = ClientSize.Width - IL_Grafica.ImageSize.Width - MargIco;
			Chiudi.Y = ClientSize.Height - IL_Grafica.ImageSize.Height - (Margin1X*2);
			Chiudi.Width = IL_Grafica.ImageSize.Width;
			Chiudi.Height = IL_Grafica.ImageSize.Height;
			//Selezione Punti
			SelPunti.X = Chiudi.X - IL_Grafica.ImageSize.Width - MargIco;
			SelPunti.Y = Chiudi.Y;
			SelPunti.Width = IL_Grafica.ImageSize.Width;
			SelPunti.Height = IL_Grafica.ImageSize.Height;
			//Reset Calibrazione
			Reset.X = SelPunti.X - IL_Grafica.ImageSize.Width - MargIco;
			Reset.Y = Chiudi.Y;
			Reset.Width = IL_Grafica.ImageSize.Width;
			Reset.Height = IL_Grafica.ImageSize.Height;
			
			TrovaMinMax();
			// Clip regions are the frames inset by 3 pixels on each side, so later drawing in the
			// preview and the zoom view stays inside and leaves the frame outline intact.
			Region Regione = new Region(new Rectangle(Img_Raster.Left + 3, Img_Raster.Top + 3, Img_Raster.Width - 6, Img_Raster.Height - 6));
			SDG_Prew.Clip = Regione;
			Regione = new Region(new Rectangle(Img_ZoomRaster.Left + 3, Img_ZoomRaster.Top + 3, Img_ZoomRaster.Width - 6, Img_ZoomRaster.Height - 6));
			SDG_Zoom.Clip = Regione;
		}

		/// <summary>
		/// Toggles ImpostatoOsnap2 and swaps the picture between IL_OSNAP image 3 (on) and image 2
		/// (off).
		/// </summary>
		private void PB_OsnapIntersez_Click(object sender, System.EventArgs e) {
			ImpostatoOsnap2 = !ImpostatoOsnap2;
			int NumIco = (ImpostatoOsnap2 ? 3 : 2);
			PB_OsnapIntersez.Image = IL_OSNAP.Images[NumIco];
		}
		/// <summary>
		/// Finds the bounding box of all DXF data, pads it by a tenth per side, and derives the
		/// fit-all ratio and centred extents for both the preview and the zoom view. Entries are
		/// "|"-separated strings. Tokens 2 and 3 hold East and North, and line entries also carry
		/// their second endpoint in tokens 5 and 6.
		/// </summary>
		private void TrovaMinMax() {
			// Seeds min and max from the first entry of the first non-empty list, so the
			// comparisons below start from a real coordinate instead of zero. If all three lists
			// are empty, the fields keep their earlier values.
			if (DatiLavoro.DatiRotazioneDXF.DXFPointList.Count > 0) {
				Prew_MinEst = System.Convert.ToDouble(string.Format("{0:F3}", (Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFPointList[0],"|", 2))));
				Prew_MaxEst = System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFPointList[0],"|", 2))));
				Prew_MinNord = System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFPointList[0],"|", 3))));
				Prew_MaxNord = System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFPointList[0],"|", 3))));
			} else if (DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList.Count > 0) {
				Prew_MinEst = System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList[0],"|", 2))));
				Prew_MaxEst = System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList[0],"|", 2))));
				Prew_MinNord = System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList[0],"|", 3))));
				Prew_MaxNord = System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList[0],"|", 3))));
			} else if (DatiLavoro.DatiRotazioneDXF.DXFLineList.Count > 0) {
				Prew_MinEst = System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[0], "|", 2))));
				Prew_MaxEst = System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[0], "|", 2))));
				Prew_MinNord = System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[0], "|", 3))));
				Prew_MaxNord = System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[0], "|", 3))));
			}
			for (int i=0; i < DatiLavoro.DatiRotazioneDXF.DXFPointList.Count; i++) {
				//Punto
				if (Prew_MinEst > System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFPointList[i], "|", 2))))) Prew_MinEst = System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFPointList[i], "|", 2))));
				if (Prew_MaxEst < System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFPointList[i], "|", 2))))) Prew_MaxEst = System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFPointList[i], "|", 2))));
				if (Prew_MinNord > System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFPointList[i], "|", 3))))) Prew_MinNord = System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFPointList[i], "|", 3))));
				if (Prew_MaxNord < System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFPointList[i], "|", 3))))) Prew_MaxNord = System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFPointList[i], "|", 3))));
			}
			for (int i = 0; i < DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList.Count; i++) {
				//Punto
				if (Prew_MinEst > System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList[i], "|", 2))))) Prew_MinEst = System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList[i], "|", 2))));
				if (Prew_MaxEst < System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList[i], "|", 2))))) Prew_MaxEst = System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList[i], "|", 2))));
				if (Prew_MinNord > System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList[i], "|", 3))))) Prew_MinNord = System.Convert.ToDouble(string.Format("{0:F3}",Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList[i], "|", 3)));
				if (Prew_MaxNord < System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList[i], "|", 3))))) Prew_MaxNord = System.Convert.ToDouble(string.Format("{0:F3}",Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList[i], "|", 3)));
			}
			// Lines contribute both endpoints, so a line reaching past every point still widens
			// the box.
			for (int i = 0; i < DatiLavoro.DatiRotazioneDXF.DXFLineList.Count; i++) {
				//Linea
				if (Prew_MinEst > System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i], "|", 2))))) Prew_MinEst = System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i], "|", 2))));
				if (Prew_MaxEst < System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i], "|", 2))))) Prew_MaxEst = System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i], "|", 2))));
				if (Prew_MinNord > System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i], "|", 3))))) Prew_MinNord = System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i], "|", 3))));
				if (Prew_MaxNord < System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i], "|", 3))))) Prew_MaxNord = System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i], "|", 3))));
				if (Prew_MinEst > System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i], "|", 5))))) Prew_MinEst = System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i], "|", 5))));
				if (Prew_MaxEst < System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i], "|", 5))))) Prew_MaxEst = System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i], "|", 5))));
				if (Prew_MinNord > System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i], "|", 6))))) Prew_MinNord = System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i], "|", 6))));
				if (Prew_MaxNord < System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i], "|", 6))))) Prew_MaxNord = System.Convert.ToDouble(string.Format("{0:F3}",(Stringhe.TokenF((string)DatiLavoro.DatiRotazioneDXF.DXFLineList[i], "|", 6))));
			}

			// Pads each axis by a tenth of its span on both sides and copies the result to the
			// zoom extents. An East range of 100..200 gives a delta of 10 and extents of 90..210.
			double deltaX = (Prew_MaxEst-Prew_MinEst) / 10;
			MaxEst = (Prew_MaxEst = Prew_MaxEst + deltaX);
			MinEst = (Prew_MinEst = Prew_MinEst-deltaX);
			deltaX = (Prew_MaxNord-Prew_MinNord) / 10;
			MaxNord = (Prew_MaxNord = Prew_MaxNord + deltaX);
			MinNord = (Prew_MinNord = Prew_MinNord-deltaX);

			//Calcolo rapporti
			double DiffEst, DiffNord;
			double ImgW, ImgH;
			double ImgMaggW, ImgMaggH;
			// Pixels per metre is the smaller of width/span and height/span, so the whole padded
			// box fits on the tighter axis. For a preview 100 px wide and 150 px high over 120 m
			// by 60 m: 100/120 = 0.83 and 150/60 = 2.5, so the ratio is 0.83.
			DiffEst =  Prew_MaxEst - Prew_MinEst;
			DiffNord = Prew_MaxNord - Prew_MinNord;
			ImgW = Img_Raster.Right - Img_Raster.Left; 
			ImgH = Img_Raster.Bottom - Img_Raster.Top;
			ImgMaggW = Img_ZoomRaster.Right - Img_ZoomRaster.Left; 
			ImgMaggH = Img_ZoomRaster.Bottom - Img_ZoomRaster.Top;
			//Rapporto preview
			if ((ImgW/DiffEst) < (ImgH/DiffNord)) Prew_RappDis =   ImgW/DiffEst;
			else Prew_RappDis =   ImgH/DiffNord;
			//Rapporto figura
			if ((ImgMaggW/DiffEst) < (ImgMaggH/DiffNord))  RappDis_ZoomDXF_MINIMO = (RappDis = ImgMaggW/DiffEst);
			else RappDis_ZoomDXF_MINIMO = (RappDis =   ImgMaggH/DiffNord);
			//Sistema l'offset
			Prew_MinEst = ((ImgW/ Prew_RappDis) - DiffEst) < 0.00001 ? Prew_MinEst :Prew_MinEst - (((ImgW/Prew_RappDis) - DiffEst)/2);
			// Centring widens the axis that has spare room equally on both sides (East in the line
			// above, North here). In the example, 150/0.83 = 180 m against 60 m of data leaves 120
			// m, so Prew_MinNord drops by 60. East has no spare room, fails the 0.00001 test and
			// stays unchanged. The max values are then rebuilt from the window size.
			Prew_MinNord = ((ImgH/Prew_RappDis) - DiffNord) < 0.00001 ? Prew_MinNord : Prew_MinNord  - (((ImgH/Prew_RappDis) - DiffNord)/2);
			Prew_MaxEst =  Prew_MinEst  + (ImgW/Prew_RappDis);
			Prew_MaxNord = Prew_MinNord + (ImgH/ Prew_RappDis);
			//Figura
			MinEst = ((ImgMaggW/RappDis) - DiffEst) < 0.00001 ? MinEst :MinEst - (((ImgMaggW/RappDis) - DiffEst)/2);
			MinNord = ((ImgMaggH/RappDis) - DiffNord) < 0.00001	? MinNord	:MinNord - (((ImgMaggH/RappDis) - DiffNord)/2);
			MaxEst = MinEst + (ImgMaggW/RappDis);
			MaxNord = MinNord + (ImgMaggH/RappDis);
		}

		/// <summary>
		/// Redraws the zoom view from MinEst..MaxNord and RappDis. It also draws texts, which the
		/// preview leaves out, then marks each stored calibration point with a red cross and its
		/// number.
		/// </summary>
		private void DisegnaDXF() {
			SDG_Zoom.Clear(Color.White);
			// Disegna in questo controllo tutto il contenuto del file DXF
			Function.DisegnaDXF_Ent_Linea(Img_ZoomRaster, MinEst, MaxEst, MinNord, MaxNord, RappDis,SDG_Zoom);	//Disegna Linee
			Function.DisegnaDXF_Ent_Polilinea(Img_ZoomRaster, MinEst, MaxEst, MinNord, MaxNord, RappDis, SDG_Zoom);	//Disegna Polilinee
			Function.DisegnaDXF_Ent_Punto(Img_ZoomRaster, MinEst, MaxEst, MinNord, MaxNord, RappDis, SDG_Zoom);	//Disegna Punti
			Function.DisegnaDXF_Ent_Testo(Img_ZoomRaster, MinEst, MaxEst, MinNord, MaxNord, RappDis, SDG_Zoom);	//Disegna Testi

			//Disegna i punti dei Box di calibrazione
			int X0, Y0;
			for (int i=0;i<DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF;i++) {
				X0 = System.Convert.ToInt32(Img_ZoomRaster.Left + (DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].EstLib - MinEst) * RappDis);
				Y0 = System.Convert.ToInt32(Img_ZoomRaster.Bottom - ((DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].NordLib - MinNord) * RappDis));

				// Draws the cross as a 20x4 bar and a 4x20 bar centred on the point. The number is
				// drawn starting at the centre and 16/320 of the screen height above it.
				SDG_Zoom.FillRectangle(Grafica.Bru_Rosso, X0-10,Y0-2,20,4);
				SDG_Zoom.FillRectangle(Grafica.Bru_Rosso, X0-2,Y0-10,4,20);
				SDG_Zoom.DrawString(DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].Numero,
									Grafica.Fnt_Verdana2,
									Grafica.Bru_Nero,
									X0,
									Y0-(16*DatiApplicazione.SchermoAltezza)/320);
				
			}
		}

		/// <summary>
		/// Arrow keys pan the zoom view by half a span, keep it inside the preview extents, and
		/// redraw both views.
		/// </summary>
		private void Raster_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			// SaltaCaso is set just below and cleared at the end, so this branch is taken only by
			// a key event that arrives while the handler is still running. That event is dropped
			// and the flag is cleared.
			if (SaltaCaso) {
				SaltaCaso = false;
				return;
			}

			SaltaCaso = true;
			// Up and Down move the centre by DistX, half the East span. Left and Right move it by
			// DistY, half the North span. With a 200 m wide view, Up moves the centre 100 m north.
			double DistX = (MaxEst - MinEst) / 2;
			double DistY = (MaxNord - MinNord) / 2;
			if (e.KeyCode.ToString() == "Up") Sel_Y = Sel_Y + DistX;
			else if (e.KeyCode.ToString() == "Down") Sel_Y = Sel_Y - DistX;
			else if (e.KeyCode.ToString() == "Right") Sel_X = Sel_X + DistY;
			else if (e.KeyCode.ToString() == "Left") Sel_X = Sel_X - DistY;

			// Rebuilds the view around the new centre at the same size. Other keys leave the
			// centre as it is and only re-clamp.
			MinEst = Sel_X - DistX;
			MaxEst = Sel_X + DistX;
			MinNord = Sel_Y - DistY;
			MaxNord = Sel_Y + DistY;
			// Clamping pushes the view back inside the preview extents, one side per axis, and
			// recentres Sel_X or Sel_Y to match. For example, MinEst 80 below Prew_MinEst 90 with
			// DistX 50 becomes 90..190, centred at 140.
			if (MinEst < Prew_MinEst) {
				MinEst = Prew_MinEst; 
				MaxEst = MinEst + (2*DistX);
				Sel_X = (MaxEst + MinEst) / 2;
			} else if (MaxEst > Prew_MaxEst) {
				MaxEst = Prew_MaxEst; 
				MinEst = MaxEst - (2*DistX);
				Sel_X = (MaxEst + MinEst) / 2;
			}
			if (MinNord < Prew_MinNord) {
				MinNord = Prew_MinNord; 
				MaxNord = MinNord + (2*DistY);
				Sel_Y = (MaxNord + MinNord) / 2;
			} else if (MaxNord > Prew_MaxNord) {
				MaxNord = Prew_MaxNord;
				MinNord = MaxNord - (2*DistY);
				Sel_Y = (MaxNord + MinNord) / 2;
			}
			DisegnaPreview();
			DisegnaDXF();

			SaltaCaso = false;
		}
		/// <summary>
		/// Refits the zoom view to its current extents. It picks the smaller pixels-per-metre over
		/// width and height, centres the spare room on the other axis, rebuilds the max values from
		/// the window size, and redraws both views.
		/// </summary>
		private void RicalcolaEstensioneZoomDXF() {
			//Calcolo rapporti
			double DiffEst = MaxEst - MinEst;
			double DiffNord = MaxNord - MinNord;
			double ImgW = Img_ZoomRaster.Right - Img_ZoomRaster.Left; 
			double ImgH = Img_ZoomRaster.Bottom - Img_ZoomRaster.Top;
			if ((ImgW/DiffEst) < (ImgH/DiffNord)) RappDis =   ImgW/DiffEst;
			else RappDis =   ImgH/DiffNord;
			//Sistema l'offset
			MinEst = ((ImgW/RappDis) - DiffEst) < 0.00001 ? MinEst :MinEst - (((ImgW/RappDis) - DiffEst)/2);
			// For a 500x400 px window over 100 m by 100 m, the ratios are 5 and 4, so 4 is used.
			// East then spans 500/4 = 125 m, and MinEst moves left by 12.5 m.
			MinNord = ((ImgH/RappDis) - DiffNord) < 0.00001 ? MinNord :MinNord - (((ImgH/RappDis) - DiffNord)/2);
			MaxEst = MinEst  + (ImgW/RappDis);
			MaxNord = MinNord + (ImgH/RappDis);
			DisegnaDXF();
			DisegnaPreview();
		}
		/// <summary>
		/// Handles all clicks. A pending window zoom is served first. Then reset, open calibration
		/// and close are each checked separately. Finally either a snap or window-zoom icon is
		/// handled, or else a preview click together with one of the zoom icons or the zoom view.
		/// </summary>
		private void Raster_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			// While AttivatoZoomFinestra is 1 or 2, a click inside either view records a corner in
			// world coordinates and returns. Clicks elsewhere fall through to the icon checks with
			// the state unchanged.
			if (AttivatoZoomFinestra > 0) {
				if ((e.X > Img_Raster.Left) & (e.X < Img_Raster.Right) & (e.Y > Img_Raster.Top) & (e.Y < Img_Raster.Bottom)) {
					if (AttivatoZoomFinestra == 1) {
						// Maps pixel to world, the inverse of the drawing mapping: East =
						// Prew_MinEst + (x - Left)/ratio and North = Prew_MinNord - (y -
						// Bottom)/ratio. With Bottom 300, y 250 and ratio 2, North is Prew_MinNord
						// + 25.
						ZF_X1 = Prew_MinEst + ((e.X - Img_Raster.Left) / Prew_RappDis);
						ZF_Y1 = Prew_MinNord - ((e.Y - Img_Raster.Bottom) / Prew_RappDis);
						AttivatoZoomFinestra = 2;
						return;
					} else if (AttivatoZoomFinestra == 2) {
						ZF_X2 = Prew_MinEst + ((e.X - Img_Raster.Left) / Prew_RappDis);
						ZF_Y2 = Prew_MinNord - ((e.Y - Img_Raster.Bottom) / Prew_RappDis);
						if ((ZF_X1 == ZF_X2) && (ZF_Y1 == ZF_Y2)) return;
						// The corners may be picked in any order. Sorting them gives a positive
						// span; a second click on the first corner's spot is ignored.
						MinEst = ((ZF_X1 < ZF_X2) ? ZF_X1 : ZF_X2);
						MaxEst = ((ZF_X1 > ZF_X2) ? ZF_X1 : ZF_X2);
						MinNord = ((ZF_Y1 < ZF_Y2) ? ZF_Y1 : ZF_Y2);
						MaxNord = ((ZF_Y1 > ZF_Y2) ? ZF_Y1 : ZF_Y2);
						//Calcolo rapporti
						double DiffEst = MaxEst - MinEst;
						double DiffNord = MaxNord - MinNord;
						double ImgW = Img_ZoomRaster.Right - Img_ZoomRaster.Left; 
						double ImgH = Img_ZoomRaster.Bottom - Img_ZoomRaster.Top;
						// Fits and centres the picked box in the zoom window the same way
						// RicalcolaEstensioneZoomDXF does. Sel_X and Sel_Y then move to its
						// centre, so the preview rectangle follows.
						if ((ImgW/DiffEst) < (ImgH/DiffNord)) RappDis =   ImgW/DiffEst;
						else RappDis =   ImgH/DiffNord;
						//Sistema l'offset
						MinEst = ((ImgW/RappDis) - DiffEst) < 0.00001 ? MinEst :MinEst - (((ImgW/RappDis) - DiffEst)/2);
						MinNord = ((ImgH/RappDis) - DiffNord) < 0.00001 ? MinNord :MinNord - (((ImgH/RappDis) - DiffNord)/2);
						MaxEst = MinEst  + (ImgW/RappDis);
						MaxNord = MinNord + (ImgH/RappDis);
						Sel_X = (MaxEst + MinEst) /2;
						Sel_Y = (MaxNord + MinNord) /2;
						DisegnaDXF();
						DisegnaPreview();
						// Setting the state back to 0 ends window-zoom mode, so the next click is
						// handled normally.
						AttivatoZoomFinestra = 0;
						return;
					}
				} else if ((e.X > Img_ZoomRaster.Left) & (e.X < Img_ZoomRaster.Right) & (e.Y > Img_ZoomRaster.Top) & (e.Y < Img_ZoomRaster.Bottom)) { 
					if (AttivatoZoomFinestra == 1) {
						// Captures corners the same way for clicks in the zoom view, but maps them
						// with the zoom view's own extents and RappDis. Corners from either view
						// therefore share world coordinates and can be mixed.
						ZF_X1 = MinEst + ((e.X - Img_ZoomRaster.Left) / RappDis);
						ZF_Y1 = MinNord - ((e.Y - Img_ZoomRaster.Bottom) / RappDis);
						AttivatoZoomFinestra = 2;
						return;
					} else if (AttivatoZoomFinestra == 2) {
						ZF_X2 = MinEst + ((e.X - Img_ZoomRaster.Left) / RappDis);
						ZF_Y2 = MinNord - ((e.Y - Img_ZoomRaster.Bottom) / RappDis);
						if ((ZF_X1 == ZF_X2) && (ZF_Y1 == ZF_Y2)) return;
						MinEst = ((ZF_X1 < ZF_X2) ? ZF_X1 : ZF_X2);
						MaxEst = ((ZF_X1 > ZF_X2) ? ZF_X1 : ZF_X2);
						MinNord = ((ZF_Y1 < ZF_Y2) ? ZF_Y1 : ZF_Y2);
						MaxNord = ((ZF_Y1 > ZF_Y2) ? ZF_Y1 : ZF_Y2);
						//Calcolo rapporti
						double DiffEst = MaxEst - MinEst;
						double DiffNord = MaxNord - MinNord;
						double ImgW = Img_ZoomRaster.Right - Img_ZoomRaster.Left; 
						double ImgH = Img_ZoomRaster.Bottom - Img_ZoomRaster.Top;
						if ((ImgW/DiffEst) < (ImgH/DiffNord)) RappDis =   ImgW/DiffEst;
						else RappDis =   ImgH/DiffNord;
						//Sistema l'offset
						MinEst = ((ImgW/RappDis) - DiffEst) < 0.00001 ? MinEst :MinEst - (((ImgW/RappDis) - DiffEst)/2);
						MinNord = ((ImgH/RappDis) - DiffNord) < 0.00001 ? MinNord :MinNord - (((ImgH/RappDis) - DiffNord)/2);
						MaxEst = MinEst  + (ImgW/RappDis);
						MaxNord = MinNord + (ImgH/RappDis);
						Sel_X = (MaxEst + MinEst) /2;
						Sel_Y = (MaxNord + MinNord) /2;
						DisegnaDXF();
						DisegnaPreview();
						AttivatoZoomFinestra = 0;
						return;
					}
				}
			}
			//Resetta il calibratore
			if ((e.X > Reset.Left) & (e.X < Reset.Right) & (e.Y > Reset.Top) & (e.Y < Reset.Bottom)) {
				// Asks for confirmation only when stored points exist. The form is refreshed
				// either way.
				if (DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF != 0)
					if (MessageBox.Show(Trd.Trad("Eliminare tutti i punti di calibrazione?£Delete all the calibration points?"), DatiApplicazione.Titolo, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes) 
						DatiLavoro.CancellaDatiCalibrazioneDXF();
				Refresh();
			}
			//Calibrazione punti
			if ((e.X > SelPunti.Left) & (e.X < SelPunti.Right) & (e.Y > SelPunti.Top) & (e.Y < SelPunti.Bottom)) {
				// Opening the calibration dialog needs at least two stored points. Any earlier
				// instance held in Finestre.CalibrazioneDXF is disposed first, and the new one
				// runs modally. Its CloseAll value, read before disposal, decides whether this
				// form closes as well.
				if (DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF  >=  2) {
					if(Finestre.CalibrazioneDXF != null) Finestre.CalibrazioneDXF.Dispose();
					Finestre.CalibrazioneDXF = new  welveVan.Topografia.CalibrazioneDXF();
					Finestre.CalibrazioneDXF.ShowDialog();
					bool CloseAll = Finestre.CalibrazioneDXF.CloseAll;
					if (CloseAll) {
						Close();
					}
					Finestre.CalibrazioneDXF.Dispose();
				} else {
					MessageBox.Show(Trd.Trad("Selezionare almento tre punti sulla mappa raster per continuare£Select at least three points on the raster map to continue"), DatiApplicazione.Titolo, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					Refresh();
					DisegnaDXF();
				}
			}
			//Chiude questo forms
			if ((e.X > Chiudi.Left) & (e.X < Chiudi.Right) & (e.Y > Chiudi.Top) & (e.Y < Chiudi.Bottom)) {
				Close();
			}
			//Osnap ogni entita
			if ((e.X > Img_OsnapCentro.Left) & (e.X < Img_OsnapCentro.Right) & (e.Y > Img_OsnapCentro.Top) & (e.Y < Img_OsnapCentro.Bottom)) {
				// Each snap icon toggles its flag and redraws only its own icon through e1.
				// Img_OsnapCentro switches between images 5 and 4, and Img_OsnapFine between
				// images 1 and 0.
				ImpostatoOsnap3 = !ImpostatoOsnap3;
				int NumIco = (ImpostatoOsnap3 ? 5 : 4);
				e1.DrawImage(IL_OSNAP.Images[NumIco], Img_OsnapCentro.X, Img_OsnapCentro.Y);
			//Osnap precisomIL
			} else if ((e.X > Img_OsnapFine.Left) & (e.X < Img_OsnapFine.Right) & (e.Y > Img_OsnapFine.Top) & (e.Y < Img_OsnapFine.Bottom)) {
				ImpostatoOsnap1 = !ImpostatoOsnap1;
				int NumIco = (ImpostatoOsnap1 ? 1 : 0);
				e1.DrawImage(IL_OSNAP.Images[NumIco], Img_OsnapFine.X, Img_OsnapFine.Y);
			//Zoomfinestra
			} else if ((e.X > Img_ZoomFin.Left) & (e.X < Img_ZoomFin.Right) & (e.Y > Img_ZoomFin.Top) & (e.Y < Img_ZoomFin.Bottom)) {
				// Writes the prompt inside the zoom frame's 3-pixel inset, where it stays until
				// the next redraw. State 1 makes the next click in either view the first corner.
				Rectangle R_Msg = new Rectangle(Img_ZoomRaster.Left + 3, Img_ZoomRaster.Top + 3, Img_ZoomRaster.Width - 6, Img_ZoomRaster.Height - 6);
				SDG_Zoom.DrawString(Trd.Trad("Selezionare punti per zoom finestra£Select points for zoom to area"), 
									Grafica.Fnt_Verdana_10_bold,
									Grafica.Bru_Nero,
									R_Msg);
				AttivatoZoomFinestra = 1;
			} else {
				//Preview
				if ((e.X > Img_Raster.Left) & (e.X < Img_Raster.Right) & (e.Y > Img_Raster.Top) & (e.Y < Img_Raster.Bottom)) {
					// A preview click recentres the zoom view on the clicked world point at the
					// current zoom ratio.
					Sel_X = Prew_MinEst + ((e.X - Img_Raster.Left) / Prew_RappDis);
					Sel_Y = Prew_MinNord - ((e.Y - Img_Raster.Bottom) / Prew_RappDis);
					double ImgMaggW = Img_ZoomRaster.Right - Img_ZoomRaster.Left; 
					double ImgMaggH = Img_ZoomRaster.Bottom - Img_ZoomRaster.Top;
					// The view's half-sizes come from the window size at the current RappDis. A
					// 500 px wide window at ratio 2 is 250 m wide, so DistX is 125 m. The min/max
					// pair built here only feeds DistX and DistY.
					MinEst = ((ImgMaggW/RappDis)/2)*(-1);
					MaxEst = (ImgMaggW/RappDis)/2;
					MinNord = ((ImgMaggH/RappDis)/2)*(-1);
					MaxNord = ImgMaggH/RappDis/2;
					double DistX = (MaxEst - MinEst) / 2;
					double DistY = (MaxNord - MinNord) / 2;
					MinEst = Sel_X - DistX;
					MaxEst = Sel_X + DistX;
					MinNord = Sel_Y - DistY;
					MaxNord = Sel_Y + DistY;
					// Applies the same one-side-per-axis clamp as Raster_KeyDown, keeping the view
					// inside the preview extents.
					if (MinEst < Prew_MinEst) {
						MinEst = Prew_MinEst; 
						MaxEst = MinEst + (2*DistX);
						Sel_X = (MaxEst + MinEst) / 2;
					} else if (MaxEst > Prew_MaxEst) {
						MaxEst = Prew_MaxEst; 
						MinEst = MaxEst - (2*DistX);
						Sel_X = (MaxEst + MinEst) / 2;
					}
					if (MinNord < Prew_MinNord) {
						MinNord = Prew_MinNord; 
						MaxNord = MinNord + (2*DistY);
						Sel_Y = (MaxNord + MinNord) / 2;
					} else if (MaxNord > Prew_MaxNord) {
						MaxNord = Prew_MaxNord;
						MinNord = MaxNord - (2*DistY);
						Sel_Y = (MaxNord + MinNord) / 2;
					}
					DisegnaDXF();
					DisegnaPreview();
				}
				//ZoomMeno
				if ((e.X > Img_Zoommeno.Left) & (e.X < Img_Zoommeno.Right) & (e.Y > Img_Zoommeno.Top) & (e.Y < Img_Zoommeno.Bottom)) {
					
					// Zoom out doubles the span on both axes by adding half on each side, so 100 m
					// becomes 200 m. The old view is saved and restored when the new ratio would
					// fall below the fit-all ratio, and in that case nothing is redrawn.
					double OldMaxNord = MaxNord;
					double OldMinNord = MinNord;
					double OldMaxEst = MaxEst;
					double OldMinEst = MinEst;
					double OldRappDis = RappDis;

					double DiffNord = MaxNord - MinNord;
					double DiffEst = MaxEst - MinEst;
					MaxNord = MaxNord + (DiffNord/2);
					MinNord = MinNord - (DiffNord/2);
					MaxEst = MaxEst + (DiffEst/2);
					MinEst = MinEst - (DiffEst/2);
					//Calcolo rapporti
					DiffEst = MaxEst - MinEst;
					DiffNord = MaxNord - MinNord;
					double ImgW = Img_ZoomRaster.Right - Img_ZoomRaster.Left; 
					double ImgH = Img_ZoomRaster.Bottom - Img_ZoomRaster.Top;
					if ((ImgW/DiffEst) < (ImgH/DiffNord)) RappDis =   ImgW/DiffEst;
					else RappDis =   ImgH/DiffNord;
					if (RappDis < RappDis_ZoomDXF_MINIMO) {
						MaxNord = OldMaxNord;
						MinNord = OldMinNord;
						MaxEst = OldMaxEst;
						MinEst = OldMinEst;
						RappDis = OldRappDis;
						return;
					}
					//Sistema l'offset
					MinEst = ((ImgW/RappDis) - DiffEst) < 0.00001 ? MinEst :MinEst - (((ImgW/RappDis) - DiffEst)/2);
					MinNord = ((ImgH/RappDis) - DiffNord) < 0.00001 ? MinNord :MinNord - (((ImgH/RappDis) - DiffNord)/2);
					MaxEst = MinEst  + (ImgW/RappDis);
					MaxNord = MinNord + (ImgH/RappDis);
					Sel_X = (MaxEst + MinEst) /2;
					Sel_Y = (MaxNord + MinNord) /2;
					DisegnaDXF();
					DisegnaPreview();
					return;
				//ZoomPiu
				} else if ((e.X > Img_Zoompiu.Left) & (e.X < Img_Zoompiu.Right) & (e.Y > Img_Zoompiu.Top) & (e.Y < Img_Zoompiu.Bottom)) {
					double DiffNord = MaxNord - MinNord;;
					double DiffEst = MaxEst - MinEst;
					// Zoom in trims a quarter off each side, halving the span (100 m becomes 50 m)
					// around the same centre. RicalcolaEstensioneZoomDXF then refits and redraws.
					MaxNord = MaxNord - (DiffNord/4);
					MinNord = MinNord + (DiffNord/4);
					MaxEst = MaxEst - (DiffEst/4);
					MinEst = MinEst + (DiffEst/4);
					Sel_X = (MaxEst + MinEst) /2;
					Sel_Y = (MaxNord + MinNord) /2;
					RicalcolaEstensioneZoomDXF();
				//Zoom tutto DXF
				} else if ((e.X > Img_Zoomext.Left) & (e.X < Img_Zoomext.Right) & (e.Y > Img_Zoomext.Top) & (e.Y < Img_Zoomext.Bottom)) {
					// Zoom extents restores the fit-all ratio and centres the full preview extents
					// in the zoom window. Since the resulting spans equal the window size divided
					// by that ratio, the refit call computes the same ratio again and only
					// redraws.
					double DiffEst = Prew_MaxEst - Prew_MinEst;
					double DiffNord = Prew_MaxNord - Prew_MinNord;
					double ImgW = Img_ZoomRaster.Right - Img_ZoomRaster.Left; 
					double ImgH = Img_ZoomRaster.Bottom - Img_ZoomRaster.Top;
					// Zoom extents returns to the fit-all ratio, and the centring offset is
					// applied to the preview extents.
					RappDis = RappDis_ZoomDXF_MINIMO;
					MinEst = ((ImgW/RappDis) - DiffEst) < 0.00001 ? Prew_MinEst :Prew_MinEst - (((ImgW/RappDis) - DiffEst)/2);
					MinNord = ((ImgH/RappDis) - DiffNord) < 0.00001 ? Prew_MinNord :Prew_MinNord - (((ImgH/RappDis) - DiffNord)/2);
					MaxEst = MinEst  + (ImgW/RappDis);
					MaxNord = MinNord + (ImgH/RappDis);
					Sel_X = (MaxEst + MinEst) /2;
					Sel_Y = (MaxNord + MinNord) /2;
					RicalcolaEstensioneZoomDXF();
				//Aggiunta punto di calibrazione
				} else if ((e.X > Img_ZoomRaster.Left) & (e.X < Img_ZoomRaster.Right) & (e.Y > Img_ZoomRaster.Top) & (e.Y < Img_ZoomRaster.Bottom)) {
					// Converts a click in the zoom view to East/North and asks
					// Lavoro.CercaPuntodaDaDXFOriginale for a DXF coordinate near it. The search
					// uses a tolerance of one twelfth of the view's North span and the three snap
					// flags, and the found coordinate comes back through the ref arguments.
					double DiffEst = MaxNord - MinNord;
					double DiffNord = MaxEst - MinEst;
					double Nord = MinNord - ((e.Y - Img_ZoomRaster.Bottom) / RappDis);
					double Est  =  MinEst + ((e.X - Img_ZoomRaster.Left) / RappDis);
					double xPixel = 0, yPixel = 0, zPixel = 0;
					// On success, redraws the zoom view with a blue cross at the found coordinate.
					// The panel shows the next point number (count + 1) and the coordinates as
					// text. Nothing is stored until OK is pressed.
					if (Lavoro.CercaPuntodaDaDXFOriginale(Est, Nord, (DiffEst/12.0) , ImpostatoOsnap1, ImpostatoOsnap2, ImpostatoOsnap3, ref xPixel, ref yPixel, ref zPixel)) {
						DisegnaDXF();
						DisegnaPuntoAnteprima(xPixel, yPixel);
						LB_NomePunto.Text = System.Convert.ToString(DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF+1);
						LB_pxX.Text = string.Format("{0}", (xPixel));
						LB_pxY.Text = string.Format("{0}", (yPixel));
						Pnl_Inserisci.Visible = true;
						// Places the panel Margine pixels from the left, flush with the bottom of
						// the client area.
						Pnl_Inserisci.Location = new Point(Margine, ClientSize.Height - Pnl_Inserisci.Size.Height);
					}
				}
			}
		}
		/// <summary>
		/// Marks a pending point with a blue cross, using the same world-to-pixel mapping and cross
		/// size as the stored points in DisegnaDXF.
		/// </summary>
		private void DisegnaPuntoAnteprima(double X, double Y) {
			int X0 = Img_ZoomRaster.Left + (int)((X - MinEst) * RappDis);
			int Y0 = Img_ZoomRaster.Bottom + (int)(- (Y - MinNord) * RappDis);
			SDG_Zoom.FillRectangle(Grafica.Bru_Blu, X0-10,Y0-2,20,4);
			SDG_Zoom.FillRectangle(Grafica.Bru_Blu, X0-2,Y0-10,4,20);
		}
		
		/// <summary>
		/// Hides the panel without storing anything. Refresh repaints both views, which removes the
		/// blue cross.
		/// </summary>
		private void BT_Annulla_Click(object sender, System.EventArgs e) {
			Pnl_Inserisci.Visible = false;
			Refresh();
		}

		/// <summary>
		/// Stores the pending point at index NumPtXRotazDXF, the next free slot, then increments
		/// the count, so the number shown in the panel equals the new count. The coordinates are
		/// parsed back from the label texts, so they keep whatever digits string.Format wrote
		/// there.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e) {
			DatiLavoro.DatiRotazioneDXF.DatiRototDXF[DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF].Numero = LB_NomePunto.Text;
			DatiLavoro.DatiRotazioneDXF.DatiRototDXF[DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF].Nome = "";
			DatiLavoro.DatiRotazioneDXF.DatiRototDXF[DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF].EstLib = System.Convert.ToDouble(LB_pxX.Text);
			DatiLavoro.DatiRotazioneDXF.DatiRototDXF[DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF].NordLib = System.Convert.ToDouble(LB_pxY.Text);
			DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF++;

			Pnl_Inserisci.Visible = false;
			Refresh();
			// Moves focus back to the form, and DisegnaDXF redraws the zoom view including the new
			// red cross.
			Focus();
			DisegnaDXF();
		}
	}
}
