using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace welveVan
{
	public partial class FinLavoro : System.Windows.Forms.Form
	{

		#region "Variabili"
		public double AmpiezzaAngolo	= 0;			//Variabile per cerchio
		public double Suddivisione		= 0;			//Variabile per cerchio
		public double DifferenzaQuota	= 0;			//Variabile per cerchio
		public double SuddivisioneQuota = 0;			//Variabile per cerchio
		public double CentroRaggioX		= 0;			//Variabile per il divisore di segmento
		public double CentroRaggioY		= 0;			//Variabile per il divisore di segmento
		public double DirMin			= 0;			//Variabile per il divisore di segmento
		public double DirMax			= 0;			//Variabile per il divisore di segmento
		public double Direzione2PT		= 0;			//Variabile per il divisore di segmento
		public double SuddivisioneDistanza = 0;			//Variabile per il divisore di segmento
		public double AngoloPartenza	= 0;			//Variabile per la curva
		public double Raggio			= 0;			//Variabile per la curva
		public double AngMin			= 0;			//Variabile per la curva
		public double AngMax			= 0;			//Variabile per la curva
		public double Ang2oPt			= 0;			//Variabile per la curva
		public int EY					= 0;			//Variabile per la curva
		public int EX					= 0;			//Variabile per la curva
		public bool global				= false;		//Variabile per tutte le rette
		public double x_p				= 0;			//Variabile per azzeramento panning
		public double y_p				= 0;			//Variabile per azzeramento panning
		public int TimeSaveWork			= 0;			//Variabile per autosave con x minuti
		#endregion
	///////////////////////////////////////////////////////////////////////////////
	#region "Codice_Label_Panel"		
		private System.Drawing.Rectangle Bt_NuoviPunti=new System.Drawing.Rectangle(96*DatiApplicazione.SchermoLarghezza/240+1,0,25*DatiApplicazione.SchermoLarghezza/240,25*DatiApplicazione.SchermoLarghezza/240);
		private bool SaltaCaso=false;
		public bool PreviewRasterOK=false;
		/// <summary>
		/// Untyped ArrayList, so items are cast back when read.
		/// </summary>
		public ArrayList Contorno_Temp=new ArrayList();
		public int FaseZoomFinestra=0;
		public int FaseInterrogaAngoli=0;
		/// <summary>
		/// Untyped ArrayList, so items are cast back when read.
		/// </summary>
		public ArrayList MEN_NuoviPunti=new ArrayList();
		public int StatoAzioneMenuCAD=0;
		public PuntoTopografico DatiPuntoTopografico=new PuntoTopografico();
		private bool PassaggioDaLoad=false;
		/// <summary>
		/// Holds at most 1000 entries. Any index of 1000 or more throws IndexOutOfRangeException.
		/// </summary>
		public PtRil[] PtArea=new PtRil[1000];
		private bool SaltaPan=false;
		private long PassoPan=0;
		public bool NoMessaggi=false;
		public bool DXFGeoriferitoBool=false;
		public bool SalvaPerUscita=false;
		public int MenuNuoviPunti_MinimoVisualizzato=0;
		public int MenuNuoviPunti_MassimoVisualizzato=0;
		#endregion
/////////////////////////////////////////////////////////////////////////////////////
	#region "Controlli TextBox Temporanei"
		TextBox TextBoxDaModificare=new TextBox();
		ComboBox ComboBoxDaModificare=new ComboBox();
		#endregion
		#region Constructor & Dispose
		/// <summary>
		/// Builds the work window from a 240x320 base layout and scales everything to the real
		/// screen. Each Location, Size and Font below is computed from the value the designer left
		/// in place, so this body must run once per instance and only after InitializeComponent.
		/// </summary>
		public FinLavoro()
		{
			// Must come first: the scaling below reads the designer values this sets up and would
			// otherwise scale default control sizes.
			InitializeComponent();
			// Usable height is the full primary screen height, taskbar included, minus the
			// window's caption and borders (Size minus ClientSize). For example, a 640-pixel
			// screen with a form 340 tall around a 320 client gives 620. Other monitors are never
			// considered.
			SchermoAltezza=System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height-(this.Size.Height-this.ClientSize.Height);
			// Same rule for width. These two values are the scale base for the rest of the
			// constructor and are read before ClientSize is changed further down.
			SchermoLarghezza=System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - (this.Size.Width - this.ClientSize.Width); 
			// The field initializer sized this rectangle from DatiApplicazione.SchermoLarghezza
			// before the constructor ran. This resizes it with this form's own width, giving 25
			// pixels per 240 of width (50 at 480). Its location keeps the initializer value.
			Bt_NuoviPunti.Size=new Size(25*SchermoLarghezza/240,25*SchermoLarghezza/240);
			//Coordinate e dimensioni PanelPtTop
			if(SchermoLarghezza==1578 & SchermoAltezza==800)
				{
				// Only an exact 1578x800 client area takes this branch, and it differs only in the
				// X divisor. For example, X = 40 gives 40*1578/290 = 217 instead of 263, so the
				// panel sits further left. Height and size scale as in the other branch.
				Pnl_ConfermaPtTopografico.Location = new System.Drawing.Point(Pnl_ConfermaPtTopografico.Location.X * SchermoLarghezza / 290, Pnl_ConfermaPtTopografico.Location.Y * SchermoAltezza / 320);
				// The size here matches the proportional branch.
				Pnl_ConfermaPtTopografico.Size = new System.Drawing.Size(Pnl_ConfermaPtTopografico.Size.Width * SchermoLarghezza / 240, Pnl_ConfermaPtTopografico.Size.Height * SchermoAltezza / 320);
				}
			else
				{
				// Horizontal values scale by width/240 and vertical ones by height/320. The
				// multiplication comes before the integer division so little precision is lost.
				// For example, X = 10 at width 1578 gives 15780/240 = 65, whereas 1578/240 first
				// would give 6*10 = 60.
				Pnl_ConfermaPtTopografico.Location = new System.Drawing.Point(Pnl_ConfermaPtTopografico.Location.X * SchermoLarghezza / 240, Pnl_ConfermaPtTopografico.Location.Y * SchermoAltezza / 320);
				// Integer division truncates, so each scaled size can be up to one pixel short of
				// the exact proportion.
				Pnl_ConfermaPtTopografico.Size = new System.Drawing.Size(Pnl_ConfermaPtTopografico.Size.Width * SchermoLarghezza / 240, Pnl_ConfermaPtTopografico.Size.Height * SchermoAltezza / 320);
				}
			//Coordinate e dimensioni PanelNuoviPuntiUtil
			Pnl_NuoviPuntiUtil.Location=new Point(0,0);
			// Fills the client area as it is at this point. ClientSize is rescaled further down,
			// so moving this line after that change gives the panel a different size.
			Pnl_NuoviPuntiUtil.Size=new Size(this.ClientSize.Width,this.ClientSize.Height);
			//Elementi interni PanelNuoviPuntiUtil
			Pnl_NP_AllineaSq.Location=new Point(Pnl_NP_AllineaSq.Location.X*SchermoLarghezza/240,Pnl_NP_AllineaSq.Location.Y*SchermoAltezza/320);
			// This is the start of the per-control scaling. Each line reads the control's current
			// value, so running a line twice scales it twice.
			Pnl_NP_AllineaSq.Size=new Size(Pnl_NP_AllineaSq.Size.Width*SchermoLarghezza/240,Pnl_NP_AllineaSq.Size.Height*SchermoAltezza/320);
			Pnl_NP_AllineaSq_Ins.Location=new Point(Pnl_NP_AllineaSq_Ins.Location.X*SchermoLarghezza/240,Pnl_NP_AllineaSq_Ins.Location.Y*SchermoAltezza/320);
			Pnl_NP_AllineaSq_Ins.Size=new Size(Pnl_NP_AllineaSq_Ins.Size.Width*SchermoLarghezza/240,Pnl_NP_AllineaSq_Ins.Size.Height*SchermoAltezza/320);
			label33.Location=new Point(label33.Location.X*SchermoLarghezza/240,label33.Location.Y*SchermoAltezza/320);label33.Size=new Size(label33.Size.Width*SchermoLarghezza/240,label33.Size.Height*SchermoAltezza/320);
			label34.Location=new Point(label34.Location.X*SchermoLarghezza/240,label34.Location.Y*SchermoAltezza/320);label34.Size=new Size(label34.Size.Width*SchermoLarghezza/240,label34.Size.Height*SchermoAltezza/320);
			label35.Location=new Point(label35.Location.X*SchermoLarghezza/240,label35.Location.Y*SchermoAltezza/320);label35.Size=new Size(label35.Size.Width*SchermoLarghezza/240,label35.Size.Height*SchermoAltezza/320);
			label36.Location=new Point(label36.Location.X*SchermoLarghezza/240,label36.Location.Y*SchermoAltezza/320);label36.Size=new Size(label36.Size.Width*SchermoLarghezza/240,label36.Size.Height*SchermoAltezza/320);
			label37.Location=new Point(label37.Location.X*SchermoLarghezza/240,label37.Location.Y*SchermoAltezza/320);label37.Size=new Size(label37.Size.Width*SchermoLarghezza/240,label37.Size.Height*SchermoAltezza/320);
			LB_NP_AllineaSq_Ins_Record.Location=new Point(LB_NP_AllineaSq_Ins_Record.Location.X*SchermoLarghezza/240,LB_NP_AllineaSq_Ins_Record.Location.Y*SchermoAltezza/320);LB_NP_AllineaSq_Ins_Record.Size=new Size(LB_NP_AllineaSq_Ins_Record.Size.Width*SchermoLarghezza/240,LB_NP_AllineaSq_Ins_Record.Size.Height*SchermoAltezza/320);
			label39.Location=new Point(label39.Location.X*SchermoLarghezza/240,label39.Location.Y*SchermoAltezza/320);label39.Size=new Size(label39.Size.Width*SchermoLarghezza/240,label39.Size.Height*SchermoAltezza/320);
			// The text boxes, combo and buttons of the insert panel grow by a fixed 400 pixels in
			// width whatever the screen, while their height still scales. For example, a width of
			// 100 becomes 500 on any screen.
			CB_NP_AllineaSq_Ins_Nota.Location=new Point(CB_NP_AllineaSq_Ins_Nota.Location.X*SchermoLarghezza/240,CB_NP_AllineaSq_Ins_Nota.Location.Y*SchermoAltezza/320);CB_NP_AllineaSq_Ins_Nota.Size=new Size(CB_NP_AllineaSq_Ins_Nota.Size.Width+400,CB_NP_AllineaSq_Ins_Nota.Size.Height*SchermoAltezza/320);
			TB_NP_AllineaSq_Ins_Nome.Location=new Point(TB_NP_AllineaSq_Ins_Nome.Location.X*SchermoLarghezza/240,TB_NP_AllineaSq_Ins_Nome.Location.Y*SchermoAltezza/320);TB_NP_AllineaSq_Ins_Nome.Size=new Size(TB_NP_AllineaSq_Ins_Nome.Size.Width+400,TB_NP_AllineaSq_Ins_Nome.Size.Height*SchermoAltezza/320);
			TB_NP_AllineaSq_Ins_Sq.Location=new Point(TB_NP_AllineaSq_Ins_Sq.Location.X*SchermoLarghezza/240,TB_NP_AllineaSq_Ins_Sq.Location.Y*SchermoAltezza/320);TB_NP_AllineaSq_Ins_Sq.Size=new Size(TB_NP_AllineaSq_Ins_Sq.Size.Width+400,TB_NP_AllineaSq_Ins_Sq.Size.Height*SchermoAltezza/320);
			TB_NP_AllineaSq_Ins_Parz.Location=new Point(TB_NP_AllineaSq_Ins_Parz.Location.X*SchermoLarghezza/240,TB_NP_AllineaSq_Ins_Parz.Location.Y*SchermoAltezza/320);TB_NP_AllineaSq_Ins_Parz.Size=new Size(TB_NP_AllineaSq_Ins_Parz.Size.Width+400,TB_NP_AllineaSq_Ins_Parz.Size.Height*SchermoAltezza/320);
			TB_NP_AllineaSq_Ins_Prog.Location=new Point(TB_NP_AllineaSq_Ins_Prog.Location.X*SchermoLarghezza/240,TB_NP_AllineaSq_Ins_Prog.Location.Y*SchermoAltezza/320);TB_NP_AllineaSq_Ins_Prog.Size=new Size(TB_NP_AllineaSq_Ins_Prog.Size.Width+400,TB_NP_AllineaSq_Ins_Prog.Size.Height*SchermoAltezza/320);
			BT_NP_AllineaSq_Ins_Conferma.Location=new Point(BT_NP_AllineaSq_Ins_Conferma.Location.X*SchermoLarghezza/240,BT_NP_AllineaSq_Ins_Conferma.Location.Y*SchermoAltezza/320);BT_NP_AllineaSq_Ins_Conferma.Size=new Size(BT_NP_AllineaSq_Ins_Conferma.Size.Width+400,BT_NP_AllineaSq_Ins_Conferma.Size.Height*SchermoAltezza/320);
			BT_NP_AllineaSq_Ins_Annulla.Location=new Point(BT_NP_AllineaSq_Ins_Annulla.Location.X*SchermoLarghezza/240,BT_NP_AllineaSq_Ins_Annulla.Location.Y*SchermoAltezza/320);BT_NP_AllineaSq_Ins_Annulla.Size=new Size(BT_NP_AllineaSq_Ins_Annulla.Size.Width+400,BT_NP_AllineaSq_Ins_Annulla.Size.Height*SchermoAltezza/320);
			label40.Location=new Point(label40.Location.X*SchermoLarghezza/240,label40.Location.Y*SchermoAltezza/320);label40.Size=new Size(label40.Size.Width*SchermoLarghezza/240,label40.Size.Height*SchermoAltezza/320);
			CB_NP_AllineaSq_UsaQuota1Pt.Location=new Point(CB_NP_AllineaSq_UsaQuota1Pt.Location.X*SchermoLarghezza/240,CB_NP_AllineaSq_UsaQuota1Pt.Location.Y*SchermoAltezza/320);CB_NP_AllineaSq_UsaQuota1Pt.Size=new Size(CB_NP_AllineaSq_UsaQuota1Pt.Size.Width*SchermoLarghezza/240,CB_NP_AllineaSq_UsaQuota1Pt.Size.Height*SchermoAltezza/320);
			// Width is scaled by /400 rather than /240, so these two buttons end up narrower than
			// the proportional rule gives. For example, 60 at width 480 becomes 72 instead of 120.
			BT_NP_AllineaSq_Conf.Location=new Point(BT_NP_AllineaSq_Conf.Location.X*SchermoLarghezza/240,BT_NP_AllineaSq_Conf.Location.Y*SchermoAltezza/320);BT_NP_AllineaSq_Conf.Size=new Size(BT_NP_AllineaSq_Conf.Size.Width*SchermoLarghezza/400,BT_NP_AllineaSq_Conf.Size.Height*SchermoAltezza/320);
			BT_AnnullaAllinSq.Location=new Point(BT_AnnullaAllinSq.Location.X*SchermoLarghezza/240,BT_AnnullaAllinSq.Location.Y*SchermoAltezza/320);BT_AnnullaAllinSq.Size=new Size(BT_AnnullaAllinSq.Size.Width*SchermoLarghezza/400,BT_AnnullaAllinSq.Size.Height*SchermoAltezza/320);
			label22.Location=new Point(label22.Location.X*SchermoLarghezza/240,label22.Location.Y*SchermoAltezza/320);label22.Size=new Size(label22.Size.Width*SchermoLarghezza/240,label22.Size.Height*SchermoAltezza/320);
			// INS and MOD grow by a fixed 200 pixels in width, not proportionally.
			BT_NP_AllineaSq_Ins.Location=new Point(BT_NP_AllineaSq_Ins.Location.X*SchermoLarghezza/240,BT_NP_AllineaSq_Ins.Location.Y*SchermoAltezza/320);BT_NP_AllineaSq_Ins.Size=new Size(BT_NP_AllineaSq_Ins.Size.Width+200,BT_NP_AllineaSq_Ins.Size.Height*SchermoAltezza/320);
			BT_NP_AllineaSq_Mod.Location=new Point(BT_NP_AllineaSq_Mod.Location.X*SchermoLarghezza/240,BT_NP_AllineaSq_Mod.Location.Y*SchermoAltezza/320);BT_NP_AllineaSq_Mod.Size=new Size(BT_NP_AllineaSq_Mod.Size.Width+200,BT_NP_AllineaSq_Mod.Size.Height*SchermoAltezza/320);
			// The grid width uses /280, which gives six sevenths of the proportional width. For
			// example, 280 at width 480 becomes 480 instead of 560.
			DG_NP_AllineamentiSq.Location=new Point(DG_NP_AllineamentiSq.Location.X*SchermoLarghezza/240,DG_NP_AllineamentiSq.Location.Y*SchermoAltezza/320);DG_NP_AllineamentiSq.Size=new Size(DG_NP_AllineamentiSq.Size.Width*SchermoLarghezza/280,DG_NP_AllineamentiSq.Size.Height*SchermoAltezza/320);
			// The 300 is subtracted before dividing, so the button sits 300/240 of a pixel left of
			// the proportional spot (truncated). For example, X = 200 at width 480 gives
			// (96000-300)/240 = 398 instead of 400. Its width grows by a fixed 180.
			BT_NP_AllineaSq_Del.Location=new Point((BT_NP_AllineaSq_Del.Location.X*SchermoLarghezza-300)/240,BT_NP_AllineaSq_Del.Location.Y*SchermoAltezza/320);BT_NP_AllineaSq_Del.Size=new Size(BT_NP_AllineaSq_Del.Size.Width+180,BT_NP_AllineaSq_Del.Size.Height*SchermoAltezza/320);
			Pnl_NP_AllineaSq_Mod.Location=new Point(Pnl_NP_AllineaSq_Mod.Location.X*SchermoLarghezza/240,Pnl_NP_AllineaSq_Mod.Location.Y*SchermoAltezza/320);Pnl_NP_AllineaSq_Mod.Size=new Size(Pnl_NP_AllineaSq_Mod.Size.Width*SchermoLarghezza/240,Pnl_NP_AllineaSq_Mod.Size.Height*SchermoAltezza/320);
			label32.Location=new Point(label32.Location.X*SchermoLarghezza/240,label32.Location.Y*SchermoAltezza/320);label32.Size=new Size(label32.Size.Width*SchermoLarghezza/240,label32.Size.Height*SchermoAltezza/320);
			label31.Location=new Point(label31.Location.X*SchermoLarghezza/240,label31.Location.Y*SchermoAltezza/320);label31.Size=new Size(label31.Size.Width*SchermoLarghezza/240,label31.Size.Height*SchermoAltezza/320);
			label30.Location=new Point(label30.Location.X*SchermoLarghezza/240,label30.Location.Y*SchermoAltezza/320);label30.Size=new Size(label30.Size.Width*SchermoLarghezza/240,label30.Size.Height*SchermoAltezza/320);
			label29.Location=new Point(label29.Location.X*SchermoLarghezza/240,label29.Location.Y*SchermoAltezza/320);label29.Size=new Size(label29.Size.Width*SchermoLarghezza/240,label29.Size.Height*SchermoAltezza/320);
			label28.Location=new Point(label28.Location.X*SchermoLarghezza/240,label28.Location.Y*SchermoAltezza/320);label28.Size=new Size(label28.Size.Width*SchermoLarghezza/240,label28.Size.Height*SchermoAltezza/320);
			LB_NP_AllineaSq_Mod_Record.Location=new Point(LB_NP_AllineaSq_Mod_Record.Location.X*SchermoLarghezza/240,LB_NP_AllineaSq_Mod_Record.Location.Y*SchermoAltezza/320);LB_NP_AllineaSq_Mod_Record.Size=new Size(LB_NP_AllineaSq_Mod_Record.Size.Width*SchermoLarghezza/240,LB_NP_AllineaSq_Mod_Record.Size.Height*SchermoAltezza/320);
			label25.Location=new Point(label25.Location.X*SchermoLarghezza/240,label25.Location.Y*SchermoAltezza/320);label25.Size=new Size(label25.Size.Width*SchermoLarghezza/240,label25.Size.Height*SchermoAltezza/320);
			CB_NP_AllineaSq_Mod_Nota.Location=new Point(CB_NP_AllineaSq_Mod_Nota.Location.X*SchermoLarghezza/240,CB_NP_AllineaSq_Mod_Nota.Location.Y*SchermoAltezza/320);CB_NP_AllineaSq_Mod_Nota.Size=new Size(CB_NP_AllineaSq_Mod_Nota.Size.Width+400,CB_NP_AllineaSq_Mod_Nota.Size.Height*SchermoAltezza/320);
			TB_NP_AllineaSq_Mod_Nome.Location=new Point(TB_NP_AllineaSq_Mod_Nome.Location.X*SchermoLarghezza/240,TB_NP_AllineaSq_Mod_Nome.Location.Y*SchermoAltezza/320);TB_NP_AllineaSq_Mod_Nome.Size=new Size(TB_NP_AllineaSq_Mod_Nome.Size.Width+400,TB_NP_AllineaSq_Mod_Nome.Size.Height*SchermoAltezza/320);
			TB_NP_AllineaSq_Mod_Sq.Location=new Point(TB_NP_AllineaSq_Mod_Sq.Location.X*SchermoLarghezza/240,TB_NP_AllineaSq_Mod_Sq.Location.Y*SchermoAltezza/320);TB_NP_AllineaSq_Mod_Sq.Size=new Size(TB_NP_AllineaSq_Mod_Sq.Size.Width+400,TB_NP_AllineaSq_Mod_Sq.Size.Height*SchermoAltezza/320);
			TB_NP_AllineaSq_Mod_Parz.Location=new Point(TB_NP_AllineaSq_Mod_Parz.Location.X*SchermoLarghezza/240,TB_NP_AllineaSq_Mod_Parz.Location.Y*SchermoAltezza/320);TB_NP_AllineaSq_Mod_Parz.Size=new Size(TB_NP_AllineaSq_Mod_Parz.Size.Width+400,TB_NP_AllineaSq_Mod_Parz.Size.Height*SchermoAltezza/320);
			TB_NP_AllineaSq_Mod_Prog.Location=new Point(TB_NP_AllineaSq_Mod_Prog.Location.X*SchermoLarghezza/240,TB_NP_AllineaSq_Mod_Prog.Location.Y*SchermoAltezza/320);TB_NP_AllineaSq_Mod_Prog.Size=new Size(TB_NP_AllineaSq_Mod_Prog.Size.Width+400,TB_NP_AllineaSq_Mod_Prog.Size.Height*SchermoAltezza/320);
			// This confirm button grows by 390 where the matching cancel button grows by 400.
			BT_NP_AllineaSq_Mod_Conferma.Location=new Point(BT_NP_AllineaSq_Mod_Conferma.Location.X*SchermoLarghezza/240,BT_NP_AllineaSq_Mod_Conferma.Location.Y*SchermoAltezza/320);BT_NP_AllineaSq_Mod_Conferma.Size=new Size(BT_NP_AllineaSq_Mod_Conferma.Size.Width+390,BT_NP_AllineaSq_Mod_Conferma.Size.Height*SchermoAltezza/320);
			BT_NP_AllineaSq_Mod_Annulla.Location=new Point(BT_NP_AllineaSq_Mod_Annulla.Location.X*SchermoLarghezza/240,BT_NP_AllineaSq_Mod_Annulla.Location.Y*SchermoAltezza/320);BT_NP_AllineaSq_Mod_Annulla.Size=new Size(BT_NP_AllineaSq_Mod_Annulla.Size.Width+400,BT_NP_AllineaSq_Mod_Annulla.Size.Height*SchermoAltezza/320);
			lbMod.Location=new Point(lbMod.Location.X*SchermoLarghezza/240,lbMod.Location.Y*SchermoAltezza/320);lbMod.Size=new Size(lbMod.Size.Width*SchermoLarghezza/240,lbMod.Size.Height*SchermoAltezza/320);
			Pnl_NP_Trilaterazione.Location=new Point(Pnl_NP_Trilaterazione.Location.X*SchermoLarghezza/240,Pnl_NP_Trilaterazione.Location.Y*SchermoAltezza/320);Pnl_NP_Trilaterazione.Size=new Size(Pnl_NP_Trilaterazione.Size.Width*SchermoLarghezza/240,Pnl_NP_Trilaterazione.Size.Height*SchermoAltezza/320);
			panel12.Location=new Point(panel12.Location.X*SchermoLarghezza/240,panel12.Location.Y*SchermoAltezza/320);panel12.Size=new Size(panel12.Size.Width*SchermoLarghezza/240,panel12.Size.Height*SchermoAltezza/320);
			RB_NP_Trilateraz_Sx.Location=new Point(RB_NP_Trilateraz_Sx.Location.X*SchermoLarghezza/240,RB_NP_Trilateraz_Sx.Location.Y*SchermoAltezza/320);RB_NP_Trilateraz_Sx.Size=new Size(RB_NP_Trilateraz_Sx.Size.Width*SchermoLarghezza/240,RB_NP_Trilateraz_Sx.Size.Height*SchermoAltezza/320);
			RB_NP_Trilateraz_Dx.Location=new Point(RB_NP_Trilateraz_Dx.Location.X*SchermoLarghezza/240,RB_NP_Trilateraz_Dx.Location.Y*SchermoAltezza/320);RB_NP_Trilateraz_Dx.Size=new Size(RB_NP_Trilateraz_Dx.Size.Width*SchermoLarghezza/240,RB_NP_Trilateraz_Dx.Size.Height*SchermoAltezza/320);
			label23.Location=new Point(label23.Location.X*SchermoLarghezza/240,label23.Location.Y*SchermoAltezza/320);label23.Size=new Size(label23.Size.Width*SchermoLarghezza/240,label23.Size.Height*SchermoAltezza/320);
			panel4.Location=new Point(panel4.Location.X*SchermoLarghezza/240,panel4.Location.Y*SchermoAltezza/320);panel4.Size=new Size(panel4.Size.Width*SchermoLarghezza/240,panel4.Size.Height*SchermoAltezza/320);
			label20.Location=new Point(label20.Location.X*SchermoLarghezza/240,label20.Location.Y*SchermoAltezza/320);label20.Size=new Size(label20.Size.Width*SchermoLarghezza/240,label20.Size.Height*SchermoAltezza/320);
			label21.Location=new Point(label21.Location.X*SchermoLarghezza/240,label21.Location.Y*SchermoAltezza/320);label21.Size=new Size(label21.Size.Width*SchermoLarghezza/240,label21.Size.Height*SchermoAltezza/320);
			TB_NP_Trilateraz_DistB.Location=new Point(TB_NP_Trilateraz_DistB.Location.X*SchermoLarghezza/240,TB_NP_Trilateraz_DistB.Location.Y*SchermoAltezza/320);TB_NP_Trilateraz_DistB.Size=new Size(TB_NP_Trilateraz_DistB.Size.Width*SchermoLarghezza/240,TB_NP_Trilateraz_DistB.Size.Height*SchermoAltezza/320);
			BT_NP_Trilateraz_Conferma.Location=new Point(BT_NP_Trilateraz_Conferma.Location.X*SchermoLarghezza/240,BT_NP_Trilateraz_Conferma.Location.Y*SchermoAltezza/320);BT_NP_Trilateraz_Conferma.Size=new Size(BT_NP_Trilateraz_Conferma.Size.Width+400,BT_NP_Trilateraz_Conferma.Size.Height*SchermoAltezza/320);
			BT_TrilatAnnulla.Location=new Point(BT_TrilatAnnulla.Location.X*SchermoLarghezza/240,BT_TrilatAnnulla.Location.Y*SchermoAltezza/320);BT_TrilatAnnulla.Size=new Size(BT_TrilatAnnulla.Size.Width+400,BT_TrilatAnnulla.Size.Height*SchermoAltezza/320);
			panel11.Location=new Point(panel11.Location.X*SchermoLarghezza/240,panel11.Location.Y*SchermoAltezza/320);panel11.Size=new Size(panel11.Size.Width*SchermoLarghezza/240,panel11.Size.Height*SchermoAltezza/320);
			label19.Location=new Point(label19.Location.X*SchermoLarghezza/240,label19.Location.Y*SchermoAltezza/320);label19.Size=new Size(label19.Size.Width*SchermoLarghezza/240,label19.Size.Height*SchermoAltezza/320);
			label17.Location=new Point(label17.Location.X*SchermoLarghezza/240,label17.Location.Y*SchermoAltezza/320);label17.Size=new Size(label17.Size.Width*SchermoLarghezza/240,label17.Size.Height*SchermoAltezza/320);
			TB_NP_Trilateraz_DistA.Location=new Point(TB_NP_Trilateraz_DistA.Location.X*SchermoLarghezza/240,TB_NP_Trilateraz_DistA.Location.Y*SchermoAltezza/320);TB_NP_Trilateraz_DistA.Size=new Size(TB_NP_Trilateraz_DistA.Size.Width*SchermoLarghezza/240,TB_NP_Trilateraz_DistA.Size.Height*SchermoAltezza/320);
			BT_NP_Arco3pt_Conferma.Location=new Point(BT_NP_Arco3pt_Conferma.Location.X*SchermoLarghezza/240,BT_NP_Arco3pt_Conferma.Location.Y*SchermoAltezza/320);BT_NP_Arco3pt_Conferma.Size=new Size(BT_NP_Arco3pt_Conferma.Size.Width+400,BT_NP_Arco3pt_Conferma.Size.Height*SchermoAltezza/320);
			BT_Arco3Pt.Location=new Point(BT_Arco3Pt.Location.X*SchermoLarghezza/240,BT_Arco3Pt.Location.Y*SchermoAltezza/320);BT_Arco3Pt.Size=new Size(BT_Arco3Pt.Size.Width+400,BT_Arco3Pt.Size.Height*SchermoAltezza/320);
			panel13.Location=new Point(panel13.Location.X*SchermoLarghezza/240,panel13.Location.Y*SchermoAltezza/320);panel13.Size=new Size(panel13.Size.Width*SchermoLarghezza/240,panel13.Size.Height*SchermoAltezza/320);
			label18.Location=new Point(label18.Location.X*SchermoLarghezza/240,label18.Location.Y*SchermoAltezza/320);label18.Size=new Size(label18.Size.Width*SchermoLarghezza/240,label18.Size.Height*SchermoAltezza/320);
			TB_NP_Arco3pt_Picchi.Location=new Point(TB_NP_Arco3pt_Picchi.Location.X*SchermoLarghezza/240,TB_NP_Arco3pt_Picchi.Location.Y*SchermoAltezza/320);TB_NP_Arco3pt_Picchi.Size=new Size(TB_NP_Arco3pt_Picchi.Size.Width*SchermoLarghezza/240,TB_NP_Arco3pt_Picchi.Size.Height*SchermoAltezza/320);
			Pnl_NP_Cerchio3Pt.Location=new Point(Pnl_NP_Cerchio3Pt.Location.X*SchermoLarghezza/240,Pnl_NP_Cerchio3Pt.Location.Y*SchermoAltezza/320);Pnl_NP_Cerchio3Pt.Size=new Size(Pnl_NP_Cerchio3Pt.Size.Width*SchermoLarghezza/240,Pnl_NP_Cerchio3Pt.Size.Height*SchermoAltezza/320);
			BT_NP_Cerchio_Conferma.Location=new Point(BT_NP_Cerchio_Conferma.Location.X*SchermoLarghezza/240,BT_NP_Cerchio_Conferma.Location.Y*SchermoAltezza/320);BT_NP_Cerchio_Conferma.Size=new Size(BT_NP_Cerchio_Conferma.Size.Width+400,BT_NP_Cerchio_Conferma.Size.Height*SchermoAltezza/320);
			BT_AnnullaCerchio3Pt.Location=new Point(BT_AnnullaCerchio3Pt.Location.X*SchermoLarghezza/240,BT_AnnullaCerchio3Pt.Location.Y*SchermoAltezza/320);BT_AnnullaCerchio3Pt.Size=new Size(BT_AnnullaCerchio3Pt.Size.Width+400,BT_AnnullaCerchio3Pt.Size.Height*SchermoAltezza/320);
			panel8.Location=new Point(panel8.Location.X*SchermoLarghezza/240,panel8.Location.Y*SchermoAltezza/320);panel8.Size=new Size(panel8.Size.Width*SchermoLarghezza/240,panel8.Size.Height*SchermoAltezza/320);
			label16.Location=new Point(label16.Location.X*SchermoLarghezza/240,label16.Location.Y*SchermoAltezza/320);label16.Size=new Size(label16.Size.Width*SchermoLarghezza/240,label16.Size.Height*SchermoAltezza/320);
			RB_NP_Cerchio_Ortog.Location=new Point(RB_NP_Cerchio_Ortog.Location.X*SchermoLarghezza/240,RB_NP_Cerchio_Ortog.Location.Y*SchermoAltezza/320);RB_NP_Cerchio_Ortog.Size=new Size(RB_NP_Cerchio_Ortog.Size.Width*SchermoLarghezza/240,RB_NP_Cerchio_Ortog.Size.Height*SchermoAltezza/320);
			RB_NP_Cerchio_Da1pt.Location=new Point(RB_NP_Cerchio_Da1pt.Location.X*SchermoLarghezza/240,RB_NP_Cerchio_Da1pt.Location.Y*SchermoAltezza/320);RB_NP_Cerchio_Da1pt.Size=new Size(RB_NP_Cerchio_Da1pt.Size.Width*SchermoLarghezza/240,RB_NP_Cerchio_Da1pt.Size.Height*SchermoAltezza/320);
			panel10.Location=new Point(panel10.Location.X*SchermoLarghezza/240,panel10.Location.Y*SchermoAltezza/320);panel10.Size=new Size(panel10.Size.Width*SchermoLarghezza/240,panel10.Size.Height*SchermoAltezza/320);
			label14.Location=new Point(label14.Location.X*SchermoLarghezza/240,label14.Location.Y*SchermoAltezza/320);label14.Size=new Size(label14.Size.Width*SchermoLarghezza/240,label14.Size.Height*SchermoAltezza/320);
			TB_NP_Cerchio_Picchetti.Location=new Point(TB_NP_Cerchio_Picchetti.Location.X*SchermoLarghezza/240,TB_NP_Cerchio_Picchetti.Location.Y*SchermoAltezza/320);TB_NP_Cerchio_Picchetti.Size=new Size(TB_NP_Cerchio_Picchetti.Size.Width*SchermoLarghezza/240,TB_NP_Cerchio_Picchetti.Size.Height*SchermoAltezza/320);
			Pnl_NP_DivisioneSegmento.Location=new Point(Pnl_NP_DivisioneSegmento.Location.X*SchermoLarghezza/240,Pnl_NP_DivisioneSegmento.Location.Y*SchermoAltezza/320);Pnl_NP_DivisioneSegmento.Size=new Size(Pnl_NP_DivisioneSegmento.Size.Width*SchermoLarghezza/240,Pnl_NP_DivisioneSegmento.Size.Height*SchermoAltezza/320);
			BT_NP_DivisioneSegmento.Location=new Point(BT_NP_DivisioneSegmento.Location.X*SchermoLarghezza/240,BT_NP_DivisioneSegmento.Location.Y*SchermoAltezza/320);BT_NP_DivisioneSegmento.Size=new Size(BT_NP_DivisioneSegmento.Size.Width+400,BT_NP_DivisioneSegmento.Size.Height*SchermoAltezza/320);
			button7.Location=new Point(button7.Location.X*SchermoLarghezza/240,button7.Location.Y*SchermoAltezza/320);button7.Size=new Size(button7.Size.Width+400,button7.Size.Height*SchermoAltezza/320);
			panel9.Location=new Point(panel9.Location.X*SchermoLarghezza/240,panel9.Location.Y*SchermoAltezza/320);panel9.Size=new Size(panel9.Size.Width*SchermoLarghezza/240,panel9.Size.Height*SchermoAltezza/320);
			label15.Location=new Point(label15.Location.X*SchermoLarghezza/240,label15.Location.Y*SchermoAltezza/320);label15.Size=new Size(label15.Size.Width*SchermoLarghezza/240,label15.Size.Height*SchermoAltezza/320);
			TB_NP_DivisioneSegmento.Location=new Point(TB_NP_DivisioneSegmento.Location.X*SchermoLarghezza/240,TB_NP_DivisioneSegmento.Location.Y*SchermoAltezza/320);TB_NP_DivisioneSegmento.Size=new Size(TB_NP_DivisioneSegmento.Size.Width*SchermoLarghezza/240,TB_NP_DivisioneSegmento.Size.Height*SchermoAltezza/320);
			Pnl_NP_Curva.Location=new Point(Pnl_NP_Curva.Location.X*SchermoLarghezza/240,Pnl_NP_Curva.Location.Y*SchermoAltezza/320);Pnl_NP_Curva.Size=new Size(Pnl_NP_Curva.Size.Width*SchermoLarghezza/240,Pnl_NP_Curva.Size.Height*SchermoAltezza/320);
			panel7.Location=new Point(panel7.Location.X*SchermoLarghezza/240,panel7.Location.Y*SchermoAltezza/320);panel7.Size=new Size(panel7.Size.Width*SchermoLarghezza/240,panel7.Size.Height*SchermoAltezza/320);
			label13.Location=new Point(label13.Location.X*SchermoLarghezza/240,label13.Location.Y*SchermoAltezza/320);label13.Size=new Size(label13.Size.Width*SchermoLarghezza/240,label13.Size.Height*SchermoAltezza/320);
			TB_NP_Curva_Picchetti.Location=new Point(TB_NP_Curva_Picchetti.Location.X*SchermoLarghezza/240,TB_NP_Curva_Picchetti.Location.Y*SchermoAltezza/320);TB_NP_Curva_Picchetti.Size=new Size(TB_NP_Curva_Picchetti.Size.Width*SchermoLarghezza/240,TB_NP_Curva_Picchetti.Size.Height*SchermoAltezza/320);
			BT_NP_Curva_Conferma.Location=new Point(BT_NP_Curva_Conferma.Location.X*SchermoLarghezza/240,BT_NP_Curva_Conferma.Location.Y*SchermoAltezza/320);BT_NP_Curva_Conferma.Size=new Size(BT_NP_Curva_Conferma.Size.Width+400,BT_NP_Curva_Conferma.Size.Height*SchermoAltezza/320);
			button6.Location=new Point(button6.Location.X*SchermoLarghezza/240,button6.Location.Y*SchermoAltezza/320);button6.Size=new Size(button6.Size.Width+400,button6.Size.Height*SchermoAltezza/320);
			panel5.Location=new Point(panel5.Location.X*SchermoLarghezza/240,panel5.Location.Y*SchermoAltezza/320);panel5.Size=new Size(panel5.Size.Width*SchermoLarghezza/240,panel5.Size.Height*SchermoAltezza/320);
			label12.Location=new Point(label12.Location.X*SchermoLarghezza/240,label12.Location.Y*SchermoAltezza/320);label12.Size=new Size(label12.Size.Width*SchermoLarghezza/240,label12.Size.Height*SchermoAltezza/320);
			RB_NP_Curva_DX.Location=new Point(RB_NP_Curva_DX.Location.X*SchermoLarghezza/240,RB_NP_Curva_DX.Location.Y*SchermoAltezza/320);RB_NP_Curva_DX.Size=new Size(RB_NP_Curva_DX.Size.Width*SchermoLarghezza/240,RB_NP_Curva_DX.Size.Height*SchermoAltezza/320);
			TB_NP_Curva_Raggio.Location=new Point(TB_NP_Curva_Raggio.Location.X*SchermoLarghezza/240,TB_NP_Curva_Raggio.Location.Y*SchermoAltezza/320);TB_NP_Curva_Raggio.Size=new Size(TB_NP_Curva_Raggio.Size.Width*SchermoLarghezza/240,TB_NP_Curva_Raggio.Size.Height*SchermoAltezza/320);
			RB_NP_Curva_SX.Location=new Point(RB_NP_Curva_SX.Location.X*SchermoLarghezza/240,RB_NP_Curva_SX.Location.Y*SchermoAltezza/320);RB_NP_Curva_SX.Size=new Size(RB_NP_Curva_SX.Size.Width*SchermoLarghezza/240,RB_NP_Curva_SX.Size.Height*SchermoAltezza/320);
			// Width uses /250, slightly narrower than the proportional /240.
			label8.Location=new Point(label8.Location.X*SchermoLarghezza/240,label8.Location.Y*SchermoAltezza/320);label8.Size=new Size(label8.Size.Width*SchermoLarghezza/250,label8.Size.Height*SchermoAltezza/320);
			Pnl_NP_Allungamento.Location=new Point(Pnl_NP_Allungamento.Location.X*SchermoLarghezza/240,Pnl_NP_Allungamento.Location.Y*SchermoAltezza/320);Pnl_NP_Allungamento.Size=new Size(Pnl_NP_Allungamento.Size.Width*SchermoLarghezza/240,Pnl_NP_Allungamento.Size.Height*SchermoAltezza/320);
			// The new width is taken from BT_AnnullaAllungamentoNP. It is read here before the
			// next line resizes that button, so it gets that button's designer width plus 400.
			// Swapping the two lines would add 400 twice.
			BT_ConfermaAllungamentoNP.Location=new Point(BT_ConfermaAllungamentoNP.Location.X*SchermoLarghezza/240,BT_ConfermaAllungamentoNP.Location.Y*SchermoAltezza/320);BT_ConfermaAllungamentoNP.Size=new Size(BT_AnnullaAllungamentoNP.Size.Width+400,BT_ConfermaAllungamentoNP.Size.Height*SchermoAltezza/320);
			BT_AnnullaAllungamentoNP.Location=new Point(BT_AnnullaAllungamentoNP.Location.X*SchermoLarghezza/240,BT_AnnullaAllungamentoNP.Location.Y*SchermoAltezza/320);BT_AnnullaAllungamentoNP.Size=new Size(BT_AnnullaAllungamentoNP.Size.Width+400,BT_AnnullaAllungamentoNP.Size.Height*SchermoAltezza/320);
			panel1.Location=new Point(panel1.Location.X*SchermoLarghezza/240,panel1.Location.Y*SchermoAltezza/320);panel1.Size=new Size(panel1.Size.Width*SchermoLarghezza/240,panel1.Size.Height*SchermoAltezza/320);
			RB_NP_Allungamento_A.Location=new Point(RB_NP_Allungamento_A.Location.X*SchermoLarghezza/240,RB_NP_Allungamento_A.Location.Y*SchermoAltezza/320);RB_NP_Allungamento_A.Size=new Size(RB_NP_Allungamento_A.Size.Width*SchermoLarghezza/240,RB_NP_Allungamento_A.Size.Height*SchermoAltezza/320);
			RB_NP_Allungamento_B.Location=new Point(RB_NP_Allungamento_B.Location.X*SchermoLarghezza/240,RB_NP_Allungamento_B.Location.Y*SchermoAltezza/320);RB_NP_Allungamento_B.Size=new Size(RB_NP_Allungamento_B.Size.Width*SchermoLarghezza/240,RB_NP_Allungamento_B.Size.Height*SchermoAltezza/320);
			panel2.Location=new Point(panel2.Location.X*SchermoLarghezza/240,panel2.Location.Y*SchermoAltezza/320);panel2.Size=new Size(panel2.Size.Width*SchermoLarghezza/240,panel2.Size.Height*SchermoAltezza/320);
			label10.Location=new Point(label10.Location.X*SchermoLarghezza/240,label10.Location.Y*SchermoAltezza/320);label10.Size=new Size(label10.Size.Width*SchermoLarghezza/240,label10.Size.Height*SchermoAltezza/320);
			RB_NP_Allungamento_Plan.Location=new Point(RB_NP_Allungamento_Plan.Location.X*SchermoLarghezza/240,RB_NP_Allungamento_Plan.Location.Y*SchermoAltezza/320);RB_NP_Allungamento_Plan.Size=new Size(RB_NP_Allungamento_Plan.Size.Width*SchermoLarghezza/240,RB_NP_Allungamento_Plan.Size.Height*SchermoAltezza/320);
			RB_NP_Allungamento_Altim.Location=new Point(RB_NP_Allungamento_Altim.Location.X*SchermoLarghezza/240,RB_NP_Allungamento_Altim.Location.Y*SchermoAltezza/320);RB_NP_Allungamento_Altim.Size=new Size(RB_NP_Allungamento_Altim.Size.Width*SchermoLarghezza/240,RB_NP_Allungamento_Altim.Size.Height*SchermoAltezza/320);
			label7.Location=new Point(label7.Location.X*SchermoLarghezza/240,label7.Location.Y*SchermoAltezza/320);label7.Size=new Size(label7.Size.Width*SchermoLarghezza/240,label7.Size.Height*SchermoAltezza/320);
			Pnl_NP_Arco3pt.Location=new Point(Pnl_NP_Arco3pt.Location.X*SchermoLarghezza/240,Pnl_NP_Arco3pt.Location.Y*SchermoAltezza/320);Pnl_NP_Arco3pt.Size=new Size(Pnl_NP_Arco3pt.Size.Width*SchermoLarghezza/240,Pnl_NP_Arco3pt.Size.Height*SchermoAltezza/320);
			TB_NP_Allungamento.Location=new Point(TB_NP_Allungamento.Location.X*SchermoLarghezza/240,TB_NP_Allungamento.Location.Y*SchermoAltezza/320);TB_NP_Allungamento.Size=new Size(TB_NP_Allungamento.Size.Width*SchermoLarghezza/240,TB_NP_Allungamento.Size.Height*SchermoAltezza/320);
			panel3.Location=new Point(panel3.Location.X*SchermoLarghezza/240,panel3.Location.Y*SchermoAltezza/320);panel3.Size=new Size(panel3.Size.Width*SchermoLarghezza/240,panel3.Size.Height*SchermoAltezza/320);
			CB_NP_Allungamento_Altim.Location=new Point(CB_NP_Allungamento_Altim.Location.X*SchermoLarghezza/240,CB_NP_Allungamento_Altim.Location.Y*SchermoAltezza/320);CB_NP_Allungamento_Altim.Size=new Size(CB_NP_Allungamento_Altim.Size.Width*SchermoLarghezza/240,CB_NP_Allungamento_Altim.Size.Height*SchermoAltezza/320);
			label9.Location=new Point(label9.Location.X*SchermoLarghezza/240,label9.Location.Y*SchermoAltezza/320);label9.Size=new Size(label9.Size.Width*SchermoLarghezza/240,label9.Size.Height*SchermoAltezza/320);
			Pnl_NP_Segmento.Location=new Point(Pnl_NP_Segmento.Location.X*SchermoLarghezza/240,Pnl_NP_Segmento.Location.Y*SchermoAltezza/320);Pnl_NP_Segmento.Size=new Size(Pnl_NP_Segmento.Size.Width*SchermoLarghezza/240,Pnl_NP_Segmento.Size.Height*SchermoAltezza/320);
			// The height comes from button5, read before the next line rescales button5. This
			// confirm button therefore gets button5's designer height scaled by height/320.
			// Swapping the lines would scale that height twice.
			BT_NP_Conferma_Segmento.Location=new Point(BT_NP_Conferma_Segmento.Location.X*SchermoLarghezza/240,BT_NP_Conferma_Segmento.Location.Y*SchermoAltezza/320);BT_NP_Conferma_Segmento.Size=new Size(BT_NP_Conferma_Segmento.Size.Width+400,button5.Size.Height*SchermoAltezza/320);
			button5.Location=new Point(button5.Location.X*SchermoLarghezza/240,button5.Location.Y*SchermoAltezza/320);button5.Size=new Size(button5.Size.Width+400,button5.Size.Height*SchermoAltezza/320);
			panel6.Location=new Point(panel6.Location.X*SchermoLarghezza/240,panel6.Location.Y*SchermoAltezza/320);panel6.Size=new Size(panel6.Size.Width*SchermoLarghezza/240,panel6.Size.Height*SchermoAltezza/320);
			label11.Location=new Point(label11.Location.X*SchermoLarghezza/240,label11.Location.Y*SchermoAltezza/320);label11.Size=new Size(label11.Size.Width*SchermoLarghezza/240,label11.Size.Height*SchermoAltezza/320);
			RB_NP_Segmento_SX.Location=new Point(RB_NP_Segmento_SX.Location.X*SchermoLarghezza/240,RB_NP_Segmento_SX.Location.Y*SchermoAltezza/320);RB_NP_Segmento_SX.Size=new Size(RB_NP_Segmento_SX.Size.Width*SchermoLarghezza/240,RB_NP_Segmento_SX.Size.Height*SchermoAltezza/320);
			RB_NP_Segmento_DX.Location=new Point(RB_NP_Segmento_DX.Location.X*SchermoLarghezza/240,RB_NP_Segmento_DX.Location.Y*SchermoAltezza/320);RB_NP_Segmento_DX.Size=new Size(RB_NP_Segmento_DX.Size.Width*SchermoLarghezza/240,RB_NP_Segmento_DX.Size.Height*SchermoAltezza/320);
			// Besides the proportional X, the box is pushed a further fixed 64 pixels right on
			// every screen.
			TB_NP_Segmento.Location=new Point(TB_NP_Segmento.Location.X*SchermoLarghezza/240+64,TB_NP_Segmento.Location.Y*SchermoAltezza/320);TB_NP_Segmento.Size=new Size(TB_NP_Segmento.Size.Width*SchermoLarghezza/240,TB_NP_Segmento.Size.Height*SchermoAltezza/320);
			button4.Location=new Point(button4.Location.X*SchermoLarghezza/240,button4.Location.Y*SchermoAltezza/320);button4.Size=new Size(button4.Size.Width*SchermoLarghezza/240,button4.Size.Height*SchermoAltezza/320);
			//Per rialzare la sidebar in alta risoluzione
			this.ClientSize=new System.Drawing.Size(this.ClientSize.Width*SchermoLarghezza/240,this.ClientSize.Height*SchermoAltezza/320);
			// ClientSize has just been scaled again by the same factors, so the form's client area
			// no longer matches the size Pnl_NuoviPuntiUtil got above. SchermoLarghezza and
			// SchermoAltezza keep the values taken at the start.
			this.Location=new Point(this.Location.X*SchermoLarghezza/240,this.Location.Y*SchermoAltezza/320);
			// Image size is (side+1)*3*height/640. For example, a 16-pixel image gives
			// 17*3*620/640 = 49 at height 620, or 17*3*320/640 = 25 at height 320. ImageList
			// rejects sizes above 256, so a 16-pixel side allows heights up to about 3212.
			IL_TmpAppoggio.ImageSize=new Size((IL_TmpAppoggio.ImageSize.Width+1)*3*SchermoAltezza/640,(IL_TmpAppoggio.ImageSize.Height+1)*3*SchermoAltezza/640);           
			#region "Fonts menu"
			// Font.Size is a float, so this scaling keeps fractions. For example, 8 points at
			// height 640 gives 16, and at height 620 gives 15.5. The new Font keeps the family and
			// style and only the size changes.
			label33.Font=new Font(label33.Font.Name,label33.Font.Size*SchermoAltezza/320,label33.Font.Style);
			label34.Font=new Font(label34.Font.Name,label34.Font.Size*SchermoAltezza/320,label34.Font.Style);
			label35.Font=new Font(label35.Font.Name,label35.Font.Size*SchermoAltezza/320,label35.Font.Style);
			label36.Font=new Font(label36.Font.Name,label36.Font.Size*SchermoAltezza/320,label36.Font.Style);
			label37.Font=new Font(label37.Font.Name,label37.Font.Size*SchermoAltezza/320,label37.Font.Style); 
			LB_NP_AllineaSq_Ins_Record.Font=new Font(LB_NP_AllineaSq_Ins_Record.Font.Name,LB_NP_AllineaSq_Ins_Record.Font.Size*SchermoAltezza/320,LB_NP_AllineaSq_Ins_Record.Font.Style);
			label39.Font=new Font(label39.Font.Name,label39.Font.Size*SchermoAltezza/320,label39.Font.Style);
			CB_NP_AllineaSq_Ins_Nota.Font=new Font(CB_NP_AllineaSq_Ins_Nota.Font.Name,CB_NP_AllineaSq_Ins_Nota.Font.Size*SchermoAltezza/320,CB_NP_AllineaSq_Ins_Nota.Font.Style);
			TB_NP_AllineaSq_Ins_Nome.Font=new Font(TB_NP_AllineaSq_Ins_Nome.Font.Name,TB_NP_AllineaSq_Ins_Nome.Font.Size*SchermoAltezza/320,TB_NP_AllineaSq_Ins_Nome.Font.Style);
			TB_NP_AllineaSq_Ins_Sq.Font=new Font(TB_NP_AllineaSq_Ins_Sq.Font.Name,TB_NP_AllineaSq_Ins_Sq.Font.Size*SchermoAltezza/320,TB_NP_AllineaSq_Ins_Sq.Font.Style);
			TB_NP_AllineaSq_Ins_Parz.Font=new Font(TB_NP_AllineaSq_Ins_Parz.Font.Name,TB_NP_AllineaSq_Ins_Parz.Font.Size*SchermoAltezza/320,TB_NP_AllineaSq_Ins_Parz.Font.Style);
			TB_NP_AllineaSq_Ins_Prog.Font=new Font(TB_NP_AllineaSq_Ins_Prog.Font.Name,TB_NP_AllineaSq_Ins_Prog.Font.Size*SchermoAltezza/320,TB_NP_AllineaSq_Ins_Prog.Font.Style);
			BT_NP_AllineaSq_Ins_Conferma.Font=new Font(BT_NP_AllineaSq_Ins_Conferma.Font.Name,BT_NP_AllineaSq_Ins_Conferma.Font.Size*SchermoAltezza/320,BT_NP_AllineaSq_Ins_Conferma.Font.Style);
			BT_NP_AllineaSq_Ins_Annulla.Font=new Font(BT_NP_AllineaSq_Ins_Annulla.Font.Name,BT_NP_AllineaSq_Ins_Annulla.Font.Size*SchermoAltezza/320,BT_NP_AllineaSq_Ins_Annulla.Font.Style);
			label40.Font=new Font(label40.Font.Name,label40.Font.Size*SchermoAltezza/320,label40.Font.Style);
			CB_NP_AllineaSq_UsaQuota1Pt.Font=new Font(CB_NP_AllineaSq_UsaQuota1Pt.Font.Name,CB_NP_AllineaSq_UsaQuota1Pt.Font.Size*SchermoAltezza/320,CB_NP_AllineaSq_UsaQuota1Pt.Font.Style);
			BT_NP_AllineaSq_Conf.Font=new Font(BT_NP_AllineaSq_Conf.Font.Name,BT_NP_AllineaSq_Conf.Font.Size*SchermoAltezza/320,BT_NP_AllineaSq_Conf.Font.Style);
			BT_AnnullaAllinSq.Font=new Font(BT_AnnullaAllinSq.Font.Name,BT_AnnullaAllinSq.Font.Size*SchermoAltezza/320,BT_AnnullaAllinSq.Font.Style);
			label22.Font=new Font(label22.Font.Name,label22.Font.Size*SchermoAltezza/320,label22.Font.Style);
			BT_NP_AllineaSq_Ins.Font=new Font(BT_NP_AllineaSq_Ins.Font.Name,BT_NP_AllineaSq_Ins.Font.Size*SchermoAltezza/320,BT_NP_AllineaSq_Ins.Font.Style);
			BT_NP_AllineaSq_Mod.Font=new Font(BT_NP_AllineaSq_Mod.Font.Name,BT_NP_AllineaSq_Mod.Font.Size*SchermoAltezza/320,BT_NP_AllineaSq_Mod.Font.Style);
			BT_NP_AllineaSq_Del.Font=new Font(BT_NP_AllineaSq_Del.Font.Name,BT_NP_AllineaSq_Del.Font.Size*SchermoAltezza/320,BT_NP_AllineaSq_Del.Font.Style);
			label32.Font=new Font(label32.Font.Name,label32.Font.Size*SchermoAltezza/320,label32.Font.Style);
			label31.Font=new Font(label31.Font.Name,label31.Font.Size*SchermoAltezza/320,label31.Font.Style);
			label30.Font=new Font(label30.Font.Name,label30.Font.Size*SchermoAltezza/320,label30.Font.Style);
			label29.Font=new Font(label29.Font.Name,label29.Font.Size*SchermoAltezza/320,label29.Font.Style);
			label28.Font=new Font(label28.Font.Name,label28.Font.Size*SchermoAltezza/320,label28.Font.Style);
			LB_NP_AllineaSq_Mod_Record.Font=new Font(LB_NP_AllineaSq_Mod_Record.Font.Name,LB_NP_AllineaSq_Mod_Record.Font.Size*SchermoAltezza/320,LB_NP_AllineaSq_Mod_Record.Font.Style);
			label25.Font=new Font(label25.Font.Name,label25.Font.Size*SchermoAltezza/320,label25.Font.Style);
			CB_NP_AllineaSq_Mod_Nota.Font=new Font(CB_NP_AllineaSq_Mod_Nota.Font.Name,CB_NP_AllineaSq_Mod_Nota.Font.Size*SchermoAltezza/320,CB_NP_AllineaSq_Mod_Nota.Font.Style);
			TB_NP_AllineaSq_Mod_Nome.Font=new Font(TB_NP_AllineaSq_Mod_Nome.Font.Name,TB_NP_AllineaSq_Mod_Nome.Font.Size*SchermoAltezza/320,TB_NP_AllineaSq_Mod_Nome.Font.Style);
			TB_NP_AllineaSq_Mod_Sq.Font=new Font(TB_NP_AllineaSq_Mod_Sq.Font.Name,TB_NP_AllineaSq_Mod_Sq.Font.Size*SchermoAltezza/320,TB_NP_AllineaSq_Mod_Sq.Font.Style);
			TB_NP_AllineaSq_Mod_Parz.Font=new Font(TB_NP_AllineaSq_Mod_Parz.Font.Name,TB_NP_AllineaSq_Mod_Parz.Font.Size*SchermoAltezza/320,TB_NP_AllineaSq_Mod_Parz.Font.Style);
			TB_NP_AllineaSq_Mod_Prog.Font=new Font(TB_NP_AllineaSq_Mod_Prog.Font.Name,TB_NP_AllineaSq_Mod_Prog.Font.Size*SchermoAltezza/320,TB_NP_AllineaSq_Mod_Prog.Font.Style);
			BT_NP_AllineaSq_Mod_Conferma.Font=new Font(BT_NP_AllineaSq_Mod_Conferma.Font.Name,BT_NP_AllineaSq_Mod_Conferma.Font.Size*SchermoAltezza/320,BT_NP_AllineaSq_Mod_Conferma.Font.Style);
			BT_NP_AllineaSq_Mod_Annulla.Font=new Font(BT_NP_AllineaSq_Mod_Annulla.Font.Name,BT_NP_AllineaSq_Mod_Annulla.Font.Size*SchermoAltezza/320,BT_NP_AllineaSq_Mod_Annulla.Font.Style);
			lbMod.Font=new Font(lbMod.Font.Name,lbMod.Font.Size*SchermoAltezza/320,lbMod.Font.Style);
			// The radio buttons, labels and buttons that follow are scaled in the same way, one
			// panel after another.
			RB_NP_Trilateraz_Sx.Font=new Font(RB_NP_Trilateraz_Sx.Font.Name,RB_NP_Trilateraz_Sx.Font.Size*SchermoAltezza/320,RB_NP_Trilateraz_Sx.Font.Style);
			RB_NP_Trilateraz_Dx.Font=new Font(RB_NP_Trilateraz_Dx.Font.Name,RB_NP_Trilateraz_Dx.Font.Size*SchermoAltezza/320,RB_NP_Trilateraz_Dx.Font.Style);
			label23.Font=new Font(label23.Font.Name,label23.Font.Size*SchermoAltezza/320,label23.Font.Style);
			label20.Font=new Font(label20.Font.Name,label20.Font.Size*SchermoAltezza/320,label20.Font.Style);
			label21.Font=new Font(label21.Font.Name,label21.Font.Size*SchermoAltezza/320,label21.Font.Style);
			TB_NP_Trilateraz_DistB.Font=new Font(TB_NP_Trilateraz_DistB.Font.Name,TB_NP_Trilateraz_DistB.Font.Size*SchermoAltezza/320,TB_NP_Trilateraz_DistB.Font.Style);
			BT_NP_Trilateraz_Conferma.Font=new Font(BT_NP_Trilateraz_Conferma.Font.Name,BT_NP_Trilateraz_Conferma.Font.Size*SchermoAltezza/320,BT_NP_Trilateraz_Conferma.Font.Style);
			BT_TrilatAnnulla.Font=new Font(BT_TrilatAnnulla.Font.Name,BT_TrilatAnnulla.Font.Size*SchermoAltezza/320,BT_TrilatAnnulla.Font.Style);
			label19.Font=new Font(label19.Font.Name,label19.Font.Size*SchermoAltezza/320,label19.Font.Style);
			label17.Font=new Font(label17.Font.Name,label17.Font.Size*SchermoAltezza/320,label17.Font.Style);
			TB_NP_Trilateraz_DistA.Font=new Font(TB_NP_Trilateraz_DistA.Font.Name,TB_NP_Trilateraz_DistA.Font.Size*SchermoAltezza/320,TB_NP_Trilateraz_DistA.Font.Style);
			BT_NP_Arco3pt_Conferma.Font=new Font(BT_NP_Arco3pt_Conferma.Font.Name,BT_NP_Arco3pt_Conferma.Font.Size*SchermoAltezza/320,BT_NP_Arco3pt_Conferma.Font.Style);
			BT_Arco3Pt.Font=new Font(BT_Arco3Pt.Font.Name,BT_Arco3Pt.Font.Size*SchermoAltezza/320,BT_Arco3Pt.Font.Style);
			label18.Font=new Font(label18.Font.Name,label18.Font.Size*SchermoAltezza/320,label18.Font.Style);
			TB_NP_Arco3pt_Picchi.Font=new Font(TB_NP_Arco3pt_Picchi.Font.Name,TB_NP_Arco3pt_Picchi.Font.Size*SchermoAltezza/320,TB_NP_Arco3pt_Picchi.Font.Style);
			BT_NP_Cerchio_Conferma.Font=new Font(BT_NP_Cerchio_Conferma.Font.Name,BT_NP_Cerchio_Conferma.Font.Size*SchermoAltezza/320,BT_NP_Cerchio_Conferma.Font.Style);
			BT_AnnullaCerchio3Pt.Font=new Font(BT_AnnullaCerchio3Pt.Font.Name,BT_AnnullaCerchio3Pt.Font.Size*SchermoAltezza/320,BT_AnnullaCerchio3Pt.Font.Style);
			label16.Font=new Font(label16.Font.Name,label16.Font.Size*SchermoAltezza/320,label16.Font.Style);
			RB_NP_Cerchio_Ortog.Font=new Font(RB_NP_Cerchio_Ortog.Font.Name,RB_NP_Cerchio_Ortog.Font.Size*SchermoAltezza/320,RB_NP_Cerchio_Ortog.Font.Style);
			RB_NP_Cerchio_Da1pt.Font=new Font(RB_NP_Cerchio_Da1pt.Font.Name,RB_NP_Cerchio_Da1pt.Font.Size*SchermoAltezza/320,RB_NP_Cerchio_Da1pt.Font.Style);
			label14.Font=new Font(label14.Font.Name,label14.Font.Size*SchermoAltezza/320,label14.Font.Style);
			TB_NP_Cerchio_Picchetti.Font=new Font(TB_NP_Cerchio_Picchetti.Font.Name,TB_NP_Cerchio_Picchetti.Font.Size*SchermoAltezza/320,TB_NP_Cerchio_Picchetti.Font.Style);
			BT_NP_DivisioneSegmento.Font=new Font(BT_NP_DivisioneSegmento.Font.Name,BT_NP_DivisioneSegmento.Font.Size*SchermoAltezza/320,BT_NP_DivisioneSegmento.Font.Style);
			button7.Font=new Font(button7.Font.Name,button7.Font.Size*SchermoAltezza/320,button7.Font.Style);
			label15.Font=new Font(label15.Font.Name,label15.Font.Size*SchermoAltezza/320,label15.Font.Style);
			TB_NP_DivisioneSegmento.Font=new Font(TB_NP_DivisioneSegmento.Font.Name,TB_NP_DivisioneSegmento.Font.Size*SchermoAltezza/320,TB_NP_DivisioneSegmento.Font.Style);
			label13.Font=new Font(label13.Font.Name,label13.Font.Size*SchermoAltezza/320,label13.Font.Style);
			TB_NP_Curva_Picchetti.Font=new Font(TB_NP_Curva_Picchetti.Font.Name,TB_NP_Curva_Picchetti.Font.Size*SchermoAltezza/320,TB_NP_Curva_Picchetti.Font.Style);
			BT_NP_Curva_Conferma.Font=new Font(BT_NP_Curva_Conferma.Font.Name,BT_NP_Curva_Conferma.Font.Size*SchermoAltezza/320,BT_NP_Curva_Conferma.Font.Style);
			button6.Font=new Font(button6.Font.Name,button6.Font.Size*SchermoAltezza/320,button6.Font.Style);
			label12.Font=new Font(label12.Font.Name,label12.Font.Size*SchermoAltezza/320,label12.Font.Style);
			RB_NP_Curva_DX.Font=new Font(RB_NP_Curva_DX.Font.Name,RB_NP_Curva_DX.Font.Size*SchermoAltezza/320,RB_NP_Curva_DX.Font.Style);
			TB_NP_Curva_Raggio.Font=new Font(TB_NP_Curva_Raggio.Font.Name,TB_NP_Curva_Raggio.Font.Size*SchermoAltezza/320,TB_NP_Curva_Raggio.Font.Style);
			RB_NP_Curva_SX.Font=new Font(RB_NP_Curva_SX.Font.Name,RB_NP_Curva_SX.Font.Size*SchermoAltezza/320,RB_NP_Curva_SX.Font.Style);
			label8.Font=new Font(label8.Font.Name,label8.Font.Size*SchermoAltezza/320,label8.Font.Style);
			BT_ConfermaAllungamentoNP.Font=new Font(BT_ConfermaAllungamentoNP.Font.Name,BT_ConfermaAllungamentoNP.Font.Size*SchermoAltezza/320,BT_ConfermaAllungamentoNP.Font.Style);
			BT_AnnullaAllungamentoNP.Font=new Font(BT_AnnullaAllungamentoNP.Font.Name,BT_AnnullaAllungamentoNP.Font.Size*SchermoAltezza/320,BT_AnnullaAllungamentoNP.Font.Style);
			RB_NP_Allungamento_A.Font=new Font(RB_NP_Allungamento_A.Font.Name,RB_NP_Allungamento_A.Font.Size*SchermoAltezza/320,RB_NP_Allungamento_A.Font.Style);
			RB_NP_Allungamento_B.Font=new Font(RB_NP_Allungamento_B.Font.Name,RB_NP_Allungamento_B.Font.Size*SchermoAltezza/320,RB_NP_Allungamento_B.Font.Style);
			label10.Font=new Font(label10.Font.Name,label10.Font.Size*SchermoAltezza/320,label10.Font.Style);
			RB_NP_Allungamento_Plan.Font=new Font(RB_NP_Allungamento_Plan.Font.Name,RB_NP_Allungamento_Plan.Font.Size*SchermoAltezza/320,RB_NP_Allungamento_Plan.Font.Style);
			RB_NP_Allungamento_Altim.Font=new Font(RB_NP_Allungamento_Altim.Font.Name,RB_NP_Allungamento_Altim.Font.Size*SchermoAltezza/320,RB_NP_Allungamento_Altim.Font.Style);
			label7.Font=new Font(label7.Font.Name,label7.Font.Size*SchermoAltezza/320,label7.Font.Style);
			TB_NP_Allungamento.Font=new Font(TB_NP_Allungamento.Font.Name,TB_NP_Allungamento.Font.Size*SchermoAltezza/320,TB_NP_Allungamento.Font.Style);
			CB_NP_Allungamento_Altim.Font=new Font(CB_NP_Allungamento_Altim.Font.Name,CB_NP_Allungamento_Altim.Font.Size*SchermoAltezza/320,CB_NP_Allungamento_Altim.Font.Style);
			label9.Font=new Font(label9.Font.Name,label9.Font.Size*SchermoAltezza/320,label9.Font.Style);
			BT_NP_Conferma_Segmento.Font=new Font(BT_NP_Conferma_Segmento.Font.Name,BT_NP_Conferma_Segmento.Font.Size*SchermoAltezza/320,BT_NP_Conferma_Segmento.Font.Style);
			button5.Font=new Font(button5.Font.Name,button5.Font.Size*SchermoAltezza/320,button5.Font.Style);
			label11.Font=new Font(label11.Font.Name,label11.Font.Size*SchermoAltezza/320,label11.Font.Style);
			RB_NP_Segmento_SX.Font=new Font(RB_NP_Segmento_SX.Font.Name,RB_NP_Segmento_SX.Font.Size*SchermoAltezza/320,RB_NP_Segmento_SX.Font.Style);
			RB_NP_Segmento_DX.Font=new Font(RB_NP_Segmento_DX.Font.Name,RB_NP_Segmento_DX.Font.Size*SchermoAltezza/320,RB_NP_Segmento_DX.Font.Style);
			TB_NP_Segmento.Font=new Font(TB_NP_Segmento.Font.Name,TB_NP_Segmento.Font.Size*SchermoAltezza/320,TB_NP_Segmento.Font.Style);
			button4.Font=new Font(button4.Font.Name,button4.Font.Size*SchermoAltezza/320,button4.Font.Style);
			// The form font is scaled last. Every control above now has its own Font assigned, so
			// it no longer follows this one and is not scaled a second time. Moving this line
			// first would let controls still inheriting the form font read the already scaled
			// size.
			this.Font=new Font(this.Font.Name,this.Font.Size*SchermoAltezza/320,this.Font.Style);// Fonts del form
			#endregion
			#region "Traduzioni Etichette"
			// Each Trd.Trad argument holds the Italian and English captions in one string, split
			// by '£'.
			label1.Text				= Trd.Trad("Importa da pregeo (.dat)£Import from dat file (.dat)");
			label26.Text			= Trd.Trad("Importa da strumento£Import from instrument");
			label24.Text			= Trd.Trad("Importa da file ASCII£Import from ASCII file");
			label27.Text			= Trd.Trad("Importa da file strumento£Import from instrument file");
			label51.Text			= Trd.Trad("Esporta Pregeo£Export pregeo");
			label50.Text			= Trd.Trad("Esporta selviTra£Export selviTra");
			label47.Text			= Trd.Trad("Esporta file ASCII£Export ASCII file");
			label46.Text			= Trd.Trad("Esporta DXF£Export DXF");
			// Unlike its neighbours, this argument carries no '£' separator.
			label42.Text			= Trd.Trad("DXF Georiferito");
			label43.Text			= Trd.Trad("DXF Non Georiferito");
			label49.Text			= Trd.Trad("Carica£Loading");
			label48.Text			= Trd.Trad("Calibra£Calibrate");
			label44.Text			= Trd.Trad("Congela£Freeze");
			label45.Text			= Trd.Trad("Elimina£Delete");
			// This plain literal is not passed through Trd.Trad, so it shows the same text in
			// either language. The same holds for the other direct assignments below.
			label55.Text			="Raster Georiferito";
			label54.Text			="Raster Non Georiferito";
			label57.Text			= Trd.Trad("Carica£Loading");
			label56.Text			= Trd.Trad("Calibra£Calibrate");
			label53.Text			= Trd.Trad("Congela£Freeze");
			label52.Text			= Trd.Trad("Elimina£Delete");		
			menuItem25.Text			= Trd.Trad("Linea 6£Description");
			MI_Elabora_Celerimetrica.Text="Elabora e disegna";
			MI_Elabora_Tracciamento.Text=Trd.Trad("Tracciamento£Stake out");
			menuItem15.Text			= "Utility";
			menuItem17.Text			= Trd.Trad("Intersez. inversa (Snellius o Pothenot)£Inverse intersect. (Snellius or Pothenot)");
			menuItem19.Text			= Trd.Trad("Intersez. metodo Snellius amplificato£Intersect. amplificate Snellius method");
			menuItem20.Text			= Trd.Trad("Doppia intersezione inversa (Hansen)£Double inverse intersection (Hansen)");
			menuItem22.Text			= Trd.Trad("Stazione fuori centro£Occupied point off-center");
			menuItem29.Text			= Trd.Trad("Ripristina dati di input strumento£Restore input data");
			label59.Text			= Trd.Trad("Imposta strumento£Set instrument");
			label58.Text			= Trd.Trad("Parametri trasmissione£Transmission parameters");
			label41.Text			= Trd.Trad("Inizializza strumento£Initialize instrument");
			label38.Text			= Trd.Trad("Formato file strumento£Instrument file format");
			button3.Text			= Trd.Trad("Annulla£Cancel");
			label5.Text				= Trd.Trad("Inserimento punto£Insert point");
			label4.Text				= Trd.Trad("Quota£Height");
			label3.Text				= Trd.Trad("Nord£North");
			button2.Text			= Trd.Trad("Inserisci£Insert point");
			button1.Text			= Trd.Trad("Anteprima£Preview");
			label2.Text				= Trd.Trad("Est£East");
			label61.Text			= Trd.Trad("Punto topografico£Back sight point");
			label60.Text			= Trd.Trad("Linea 7 - Contorno£Border line");
			BT_Contorno_AnnullaUltimo.Text= Trd.Trad("Cancella ultimo£Delete last");
			label6.Text				= Trd.Trad("Inserimento linea 7£Inserting borders");
			BT_Contorno_Conferma.Text= Trd.Trad("Conferma£Confirm");
			BT_Contorno_AnnullaContorno.Text= Trd.Trad("Annulla£Cancel");
			// These captions are set after the labels' size and font were scaled above, so they do
			// not affect the scaling.
			label33.Text			= Trd.Trad("Nota:£Note:");
			label34.Text			= Trd.Trad("Nome punto:£Point name:");
			label35.Text			= Trd.Trad("Squadro:£Surveyor's cross:");
			label36.Text			= Trd.Trad("Parziale:£Partial:");
			label37.Text			= Trd.Trad("Progressiva:£Progressive:");
			label39.Text			= "Record:";// Quando si aggiungono dei punti in allineamento e squadro (Record)
			BT_NP_AllineaSq_Ins_Conferma.Text= Trd.Trad("Conferma£Confirm");
			BT_NP_AllineaSq_Ins_Annulla.Text= Trd.Trad("Annulla£Cancel");
			label40.Text			= Trd.Trad("Inserimento dati£Data insertion");
			CB_NP_AllineaSq_UsaQuota1Pt.Text= Trd.Trad("Usa la quota del primo punto£Use first point elevation");
			BT_NP_AllineaSq_Conf.Text= Trd.Trad("Conferma£Confirm");
			BT_AnnullaAllinSq.Text= Trd.Trad("Annulla£Cancel");
			label22.Text			= Trd.Trad("Allineamento e squadro£Alignment and surveyor's cross");
			// These button texts are fixed three-letter codes, the same in both languages.
			BT_NP_AllineaSq_Ins.Text="INS";
			BT_NP_AllineaSq_Mod.Text="MOD";
			BT_NP_AllineaSq_Del.Text="DEL";
			label32.Text			= Trd.Trad("Nota:£Note:");
			label31.Text			= Trd.Trad("Nome punto:£Point name:");
			label30.Text			= Trd.Trad("Squadro:£Surveyor's cross:");
			label29.Text			= Trd.Trad("Parziale:£Partial:");
			label28.Text			= Trd.Trad("Progressiva:£Progressive:");
			label25.Text			="Record:";// Quando si modificano dei punti in allineamento e squadro (Record)
			BT_NP_AllineaSq_Mod_Conferma.Text= Trd.Trad("Conferma£Confirm");
			BT_NP_AllineaSq_Mod_Annulla.Text= Trd.Trad("Annulla£Cancel");
			lbMod.Text				= Trd.Trad("Modifica dei dati£Modifying Data");
			RB_NP_Trilateraz_Sx.Text= Trd.Trad("Sinistra£Left");
			RB_NP_Trilateraz_Dx.Text= Trd.Trad("Destra£Right");
			// This caption is longer than most. Its label width is only the scaled designer width.
			label23.Text			= Trd.Trad("Disegnare la soluzione di destra o di sinistra?£Draw the right or left solution?");
			label20.Text			= Trd.Trad("metri£meters");
			label21.Text			= Trd.Trad("Distanza dal punto B£Distance from B point");
			BT_NP_Trilateraz_Conferma.Text= Trd.Trad("Conferma£Confirm");
			BT_TrilatAnnulla.Text= Trd.Trad("Annulla£Cancel");
			label19.Text			= Trd.Trad("metri£meters");
			label17.Text			= Trd.Trad("Distanza dal punto A£Distance from A point");
			BT_NP_Arco3pt_Conferma.Text= Trd.Trad("Conferma£Confirm");
			BT_Arco3Pt.Text			= Trd.Trad("Annulla£Cancel");
			label18.Text			= Trd.Trad("Inserire il numero di picchetti£Insert the number of points");
			BT_NP_Cerchio_Conferma.Text= Trd.Trad("Conferma£Confirm");
			BT_AnnullaCerchio3Pt.Text= Trd.Trad("Annulla£Cancel");
			label16.Text			= Trd.Trad("Disposizione picchetti£Points disposition");
			RB_NP_Cerchio_Ortog.Text= Trd.Trad("Ortogonale£Ortogonal");
			RB_NP_Cerchio_Da1pt.Text= Trd.Trad("Dal primo punto£From first point");
			label14.Text			= Trd.Trad("Inserire il numero di picchetti£Insert the number of points");
			BT_NP_DivisioneSegmento.Text= Trd.Trad("Conferma£Confirm");
			button7.Text			= Trd.Trad("Annulla£Cancel");
			label15.Text			= Trd.Trad("Inserire il numero di parti£Insert the number of parts");
			label13.Text			= Trd.Trad("Inserire il numero di picchetti£Insert the number of points");
			BT_NP_Curva_Conferma.Text= Trd.Trad("Conferma£Confirm");
			button6.Text			= Trd.Trad("Annulla£Cancel");
			label12.Text			= Trd.Trad("Inserire il raggio della curva (in metri)£Enter curve radius (on meters)");
			RB_NP_Curva_DX.Text		= Trd.Trad("Destra£Right");
			RB_NP_Curva_SX.Text		= Trd.Trad("Sinistra£Left");
			label8.Text				= Trd.Trad("Creazione nuovi punti£Creating new points");
			BT_ConfermaAllungamentoNP.Text= Trd.Trad("Conferma£Confirm");
			BT_AnnullaAllungamentoNP.Text= Trd.Trad("Annulla£Cancel");
			RB_NP_Allungamento_A.Text= Trd.Trad("Allungamento da A£Distance from A");
			RB_NP_Allungamento_B.Text= Trd.Trad("Allungamento da B£Distance from B");
			label10.Text			= Trd.Trad("Inserire il valore di allungamento£Insert distance");
			RB_NP_Allungamento_Plan.Text= Trd.Trad("Valore allungamento planimetrico£Planimetric value");
			RB_NP_Allungamento_Altim.Text= Trd.Trad("Valore allungamento altimetrico£Altimetric value");
			label7.Text				= Trd.Trad("metri£meters");
			CB_NP_Allungamento_Altim.Text= Trd.Trad("Abilita altimetria£Enable elevation");
			// The Italian and English texts of this caption differ in meaning as well as length.
			label9.Text				= Trd.Trad("Il programma calcolerà l'allungamento con modalità 3D£The program will calculate the 3D mode");
			BT_NP_Conferma_Segmento.Text= Trd.Trad("Conferma£Confirm");
			button5.Text			= Trd.Trad("Annulla£Cancel");
			label11.Text			= Trd.Trad("Inserire lo spostamento (in metri)£Insert the displacement (on meters)");
			RB_NP_Segmento_SX.Text	= Trd.Trad("Sinistra£Left");
			RB_NP_Segmento_DX.Text	= Trd.Trad("Destra£Right");
			#endregion
			// The title is set directly, so it is the same in both languages.
			this.Text = "selviTra Mobile";
			// CreateGraphics creates the window handle if it does not exist yet, after the size
			// and location set above. These Graphics objects are separate from the one passed in
			// Paint events, so their settings do not carry over there.
			g			= this.CreateGraphics();
			e1			= this.CreateGraphics();
			// Only SDG is clipped below; g and e1 have no clip region.
			SDG			= this.CreateGraphics();
			// The clip is set again from SettaggiGlobali.AreaDisegno at each Paint, once the drawing
			// area is known.
			Region Area_Disegno = new Region(SettaggiGlobali.AreaDisegno);
			// Drawing through SDG is cut to the drawing area, so it cannot paint over the panels
			// and menus outside it.
			SDG.Clip	= Area_Disegno;
		}
		#endregion
	}
}
