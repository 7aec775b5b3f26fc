/*
 * Shows a 1-bit BMP raster map in a full-screen form and lets the user pick calibration points on
 * it. CaricaInformazioniBMP reads the header into static fields. DisegnaPreview draws the Preview
 * grid and the stored point numbers in the left box. DisegnaRaster then reads the file again from
 * the pixel data offset and draws a window into the zoom box, one screen pixel per image pixel. A
 * click on the preview sets XInq and YInq, the image column and row the zoom window starts from,
 * with rows counted from the bottom. A click in the zoom box fills in the pixel coordinates, and
 * Confirm appends a point to DatiLavoro.DatiRotazioneRaster. All drawing goes through one Graphics
 * made by CreateGraphics, so nothing drawn is kept and Raster_Paint redraws from the state fields.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace welveVan.Topografia
{
	public class Raster : System.Windows.Forms.Form
	{
		/// <summary>
		/// Made once in the constructor with CreateGraphics and disposed in Dispose. Every drawing
		/// method paints straight onto the form through it, so anything covered or refreshed must
		/// be drawn again.
		/// </summary>
		Graphics g;

		/// <summary>
		/// Preview box size in pixels of the 240x320 reference layout. Like every rectangle here,
		/// it is scaled by SchermoLarghezza/240 or SchermoAltezza/320. For example, a width of 480
		/// makes the preview 216 pixels wide.
		/// </summary>
		public static int MapRasterLenX = 108;
		public static int MapRasterLenY = 76;

		/// <summary>
		/// Zoom box. DisegnaRaster fills it from its bottom edge upward, one image row per screen
		/// line.
		/// </summary>
		public static Rectangle Img_ZoomRaster = new Rectangle(155*DatiApplicazione.SchermoLarghezza/240, 171*DatiApplicazione.SchermoAltezza/320, 84*DatiApplicazione.SchermoLarghezza/240, 143*DatiApplicazione.SchermoAltezza/320);
		/// <summary>
		/// Both sides of the preview box scale by the screen width ratio, which matches the
		/// dimensions of the Preview array.
		/// </summary>
		public static Rectangle Img_Raster = new Rectangle(1*DatiApplicazione.SchermoLarghezza/240, 24*DatiApplicazione.SchermoAltezza/320, MapRasterLenX*DatiApplicazione.SchermoLarghezza/240, MapRasterLenY*DatiApplicazione.SchermoLarghezza/240);
		
		private Rectangle Testata = new Rectangle(0, 0, 240*DatiApplicazione.SchermoLarghezza/240, 22*DatiApplicazione.SchermoAltezza/320);

		/// <summary>
		/// Header values filled by CaricaInformazioniBMP. DisegnaRaster uses PosizioneFile as the
		/// offset of the pixel data and FormatoRGBCompleto to choose which bit value is drawn
		/// black.
		/// </summary>
		public static double DimensioneFile = 0;
		public static double PosizioneFile = 0;
		public static double AltezzaFile = 0;
		public static double LarghezzaFile = 0;
		public static double NPianiFile = 0;
		public static double NBitXPxFile = 0;
		public static double CompressioneFile = 0;
		public bool ChiudereSchermata = false;
		public static double FormatoRGBCompleto = 0;
		public static string DirRaster = "";
		/// <summary>
		/// Image pixels per preview pixel. Raster_MouseUp multiplies by it to turn a preview click
		/// into image coordinates, and DisegnaPreview divides by it to place point labels.
		/// </summary>
		public static double RapportoPixel = 0;
		/// <summary>
		/// Bytes per stored image row. DisegnaRaster steps over whole rows and row tails with it.
		/// </summary>
		public static int LarghezzaImmagineInByte = 0;
		public static int ModInputDatiEsterni = 0;
		public static double RappX;
		public static double RappY;
		/// <summary>
		/// Set by DisegnaRaster to ScostX mod 8. It is the number of image columns drawn to the
		/// left of ScostX, because drawing starts on a byte boundary.
		/// </summary>
		private int SpostaX = 0;
		public bool CalibPunti = false;
		public int NumLinea = 320;
		public int NumColonna = 0;
		/// <summary>
		/// Zoom window origin in image pixels. Rows are counted from the bottom of the image, as
		/// BMP stores them. It is kept at zero or above by the mouse handler and by the Down and
		/// Left keys.
		/// </summary>
		private int XInq = 0;
		private int YInq = 0;
		/// <summary>
		/// Toggled on every handled key event, so Raster_KeyDown acts only on every other KeyDown.
		/// </summary>
		private bool SaltaCaso = false;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Panel Pnl_Inserisci;
		private System.Windows.Forms.Button BT_Annulla;
		private System.Windows.Forms.TextBox TB_NomePunto;
		private System.Windows.Forms.Label LB_pxX;
		private System.Windows.Forms.Label LB_pxY;
		
		/// <summary>
		/// Becomes true after the first preview click. Clicks in the zoom box are ignored until
		/// then.
		/// </summary>
		private bool CoordinateValide = false;
		private bool VisualizzaSelezione = false;
		/// <summary>
		/// False until the first preview click. While it is false, Raster_Paint shows the
		/// instruction text instead of the preview and zoom.
		/// </summary>
		private bool Visualizza = false;
		public static Rectangle DimSelezionePrev = new Rectangle();
		private System.Windows.Forms.PictureBox pictureBox7;
		private System.Windows.Forms.TextBox TextBoxDaModificare = new TextBox();
		private System.Windows.Forms.ComboBox ComboBoxDaModificare = new ComboBox();
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;

		/// <summary>
		/// Offset of the drawn preview inside Img_Raster. It is used both to place point labels and
		/// to map clicks back to image pixels.
		/// </summary>
		public static int XInqPrew = 0;
		public static int YInqPrew = 0;
		/// <summary>
		/// Indexed [row, column], with row 0 drawn at the top of the preview box. A true cell is
		/// drawn as one black pixel.
		/// </summary>
		public static bool[,] Preview = new bool[MapRasterLenY * DatiApplicazione.SchermoLarghezza / 240, MapRasterLenX * DatiApplicazione.SchermoLarghezza / 240];

		public Raster()
		{
			InitializeComponent();
			Rectangle TestoPuntiNoti = new Rectangle(122*DatiApplicazione.SchermoLarghezza/240, 24*DatiApplicazione.SchermoAltezza/320, 112*DatiApplicazione.SchermoLarghezza/240, 32*DatiApplicazione.SchermoAltezza/320);
			Rectangle TestoCalibrazione = new Rectangle(122*DatiApplicazione.SchermoLarghezza/240, 59*DatiApplicazione.SchermoAltezza/320, 112*DatiApplicazione.SchermoLarghezza/240, 32*DatiApplicazione.SchermoAltezza/320);
			Rectangle TestoPulisci = new Rectangle(122*DatiApplicazione.SchermoLarghezza/240, 94*DatiApplicazione.SchermoAltezza/320, 112*DatiApplicazione.SchermoLarghezza/240, 32*DatiApplicazione.SchermoAltezza/320);
			// The three text rectangles above are local and are not used after construction.
			g = this.CreateGraphics();
		}
		
		protected override void Dispose(bool disposing)
		{
			// Released before the base form is disposed.
			g.Dispose();
			base.Dispose (disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Raster));
			this.Pnl_Inserisci = new System.Windows.Forms.Panel();
			this.TB_NomePunto = new System.Windows.Forms.TextBox();
			this.BT_Annulla = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.LB_pxY = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.LB_pxX = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox7 = new System.Windows.Forms.PictureBox();
			this.Pnl_Inserisci.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
			this.SuspendLayout();
			// 
			// Pnl_Inserisci
			// 
			this.Pnl_Inserisci.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
			this.Pnl_Inserisci.Controls.Add(this.TB_NomePunto);
			this.Pnl_Inserisci.Controls.Add(this.BT_Annulla);
			this.Pnl_Inserisci.Controls.Add(this.button1);
			this.Pnl_Inserisci.Controls.Add(this.label6);
			this.Pnl_Inserisci.Controls.Add(this.LB_pxY);
			this.Pnl_Inserisci.Controls.Add(this.label5);
			this.Pnl_Inserisci.Controls.Add(this.LB_pxX);
			this.Pnl_Inserisci.Controls.Add(this.label2);
			this.Pnl_Inserisci.Controls.Add(this.label1);
			this.Pnl_Inserisci.Location = new System.Drawing.Point(861, 60);
			this.Pnl_Inserisci.Name = "Pnl_Inserisci";
			this.Pnl_Inserisci.Size = new System.Drawing.Size(354, 187);
			this.Pnl_Inserisci.TabIndex = 1;
			// 
			// TB_NomePunto
			// 
			this.TB_NomePunto.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TB_NomePunto.Location = new System.Drawing.Point(211, 74);
			this.TB_NomePunto.Name = "TB_NomePunto";
			this.TB_NomePunto.Size = new System.Drawing.Size(126, 29);
			this.TB_NomePunto.TabIndex = 0;
			// 
			// BT_Annulla
			// 
			this.BT_Annulla.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.BT_Annulla.ForeColor = System.Drawing.Color.White;
			this.BT_Annulla.Location = new System.Drawing.Point(34, 132);
			this.BT_Annulla.Name = "BT_Annulla";
			this.BT_Annulla.Size = new System.Drawing.Size(86, 33);
			this.BT_Annulla.TabIndex = 1;
			this.BT_Annulla.Text = "Cancel";
			this.BT_Annulla.Click += new System.EventHandler(this.BT_Annulla_Click);
			// 
			// button1
			// 
			this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button1.ForeColor = System.Drawing.Color.White;
			this.button1.Location = new System.Drawing.Point(211, 130);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(113, 36);
			this.button1.TabIndex = 2;
			this.button1.Text = "Confirm";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.ForeColor = System.Drawing.Color.White;
			this.label6.Location = new System.Drawing.Point(8, 74);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(159, 30);
			this.label6.TabIndex = 3;
			this.label6.Text = "Point Name: ";
			// 
			// LB_pxY
			// 
			this.LB_pxY.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LB_pxY.ForeColor = System.Drawing.Color.White;
			this.LB_pxY.Location = new System.Drawing.Point(235, 43);
			this.LB_pxY.Name = "LB_pxY";
			this.LB_pxY.Size = new System.Drawing.Size(89, 27);
			this.LB_pxY.TabIndex = 4;
			this.LB_pxY.Text = "00";
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.ForeColor = System.Drawing.Color.White;
			this.label5.Location = new System.Drawing.Point(207, 44);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(36, 27);
			this.label5.TabIndex = 5;
			this.label5.Text = "Y:";
			// 
			// LB_pxX
			// 
			this.LB_pxX.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LB_pxX.ForeColor = System.Drawing.Color.White;
			this.LB_pxX.Location = new System.Drawing.Point(53, 44);
			this.LB_pxX.Name = "LB_pxX";
			this.LB_pxX.Size = new System.Drawing.Size(76, 27);
			this.LB_pxX.TabIndex = 6;
			this.LB_pxX.Text = "00";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(20, 44);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(38, 24);
			this.label2.TabIndex = 7;
			this.label2.Text = "X:";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(6, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(327, 34);
			this.label1.TabIndex = 8;
			this.label1.Text = "Confirm the coordinates of the point?";
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(1163, 286);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(52, 52);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox2.TabIndex = 14;
			this.pictureBox2.TabStop = false;
			this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(1021, 286);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(52, 52);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 13;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
			// 
			// pictureBox7
			// 
			this.pictureBox7.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox7.Image")));
			this.pictureBox7.Location = new System.Drawing.Point(861, 286);
			this.pictureBox7.Name = "pictureBox7";
			this.pictureBox7.Size = new System.Drawing.Size(52, 52);
			this.pictureBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox7.TabIndex = 12;
			this.pictureBox7.TabStop = false;
			this.pictureBox7.Click += new System.EventHandler(this.pictureBox7_Click);
			// 
			// Raster
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
			this.ClientSize = new System.Drawing.Size(1280, 729);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.pictureBox7);
			this.Controls.Add(this.Pnl_Inserisci);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Raster";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.Raster_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Raster_Paint);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Raster_KeyDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Raster_MouseUp);
			this.Pnl_Inserisci.ResumeLayout(false);
			this.Pnl_Inserisci.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Parses the BMP header field by field from the current stream position, which must be the
		/// start of the file. It returns false, leaving the static fields and ByteLarghezza
		/// untouched, when the first two bytes are not the "BM" signature. Each multi-byte field is
		/// read as decimal strings and combined by Stringhe.CalcDecimaleDaByte with base 256.
		/// </summary>
		public static bool CaricaInformazioniBMP(FileStream fs, ref int ByteLarghezza)
		{
			if(fs.ReadByte() == 66 & fs.ReadByte() == 77)
			{
				string[] S = new string[4];
				S[0] = fs.ReadByte().ToString();
				S[1] = fs.ReadByte().ToString();
				S[2] = fs.ReadByte().ToString();
				S[3] = fs.ReadByte().ToString();
				DimensioneFile = (double)Stringhe.CalcDecimaleDaByte(S, 4, 256);
				// Reserved header bytes, skipped.
				fs.ReadByte();
				fs.ReadByte();
				fs.ReadByte();
				fs.ReadByte();

				S = new string[4];
				S[0] = fs.ReadByte().ToString();
				S[1] = fs.ReadByte().ToString();
				S[2] = fs.ReadByte().ToString();
				S[3] = fs.ReadByte().ToString();
				PosizioneFile = (double)Stringhe.CalcDecimaleDaByte(S, 4, 256);
				// Four bytes before the width are skipped. In a standard header they hold the info
				// header size.
				fs.ReadByte();
				fs.ReadByte();
				fs.ReadByte();
				fs.ReadByte();

				S = new string[4];
				S[0] = fs.ReadByte().ToString();
				S[1] = fs.ReadByte().ToString();
				S[2] = fs.ReadByte().ToString();
				S[3] = fs.ReadByte().ToString();
				LarghezzaFile = (double)Stringhe.CalcDecimaleDaByte(S, 4, 256);

				S = new string[4];
				S[0] = fs.ReadByte().ToString();
				S[1] = fs.ReadByte().ToString();
				S[2] = fs.ReadByte().ToString();
				S[3] = fs.ReadByte().ToString();
				AltezzaFile = (double)Stringhe.CalcDecimaleDaByte(S, 4, 256);

				S = new string[2];
				S[0] = fs.ReadByte().ToString();
				S[1] = fs.ReadByte().ToString();
				NPianiFile = (double)Stringhe.CalcDecimaleDaByte(S, 2, 256);

				S = new string[2];
				S[0] = fs.ReadByte().ToString();
				S[1] = fs.ReadByte().ToString();
				NBitXPxFile = (double)Stringhe.CalcDecimaleDaByte(S, 2, 256);

				S = new string[4];
				S[0] = fs.ReadByte().ToString();
				S[1] = fs.ReadByte().ToString();
				S[2] = fs.ReadByte().ToString();
				S[3] = fs.ReadByte().ToString();
				CompressioneFile = (double)Stringhe.CalcDecimaleDaByte(S, 4, 256);
				// The 24 skipped bytes take the read position from offset 34 to offset 58. With
				// the usual 40-byte info header, the next four bytes are the second palette entry.
				byte[] DatiIntermedi = new byte[24];
				fs.Read(DatiIntermedi, 0, 24);

				S = new string[4];
				S[0] = fs.ReadByte().ToString();
				S[1] = fs.ReadByte().ToString();
				S[2] = fs.ReadByte().ToString();
				S[3] = fs.ReadByte().ToString();
				FormatoRGBCompleto = (double)Stringhe.CalcDecimaleDaByte(S, 4, 256);
			}
			else
			{
				return false;
			}
			// Row length in bytes for one bit per pixel: the width divided by 8, rounded up, then
			// raised to the next multiple of 4. For example, a width of 100 gives ceil(12.5) = 13;
			// 14 and 15 fail the test and 16 passes, so the result is 16. A width of 64 gives 8,
			// which is kept as it is.
			ByteLarghezza = ((int)Math.Ceiling(LarghezzaFile / 8.0) % 4 == 0) ? (int)Math.Ceiling(LarghezzaFile / 8.0) : ((((int)Math.Ceiling(LarghezzaFile / 8.0) + 1) % 4.0 == 0.0) ? (int)Math.Ceiling(LarghezzaFile / 8.0) + 1 : ((((int)Math.Ceiling(LarghezzaFile / 8.0) + 2) % 4.0 == 0.0) ? (int)Math.Ceiling(LarghezzaFile / 8.0) + 2 : ((((int)Math.Ceiling(LarghezzaFile / 8.0) + 3) % 4.0 == 0.0) ? (int)Math.Ceiling(LarghezzaFile / 8.0) + 3 : (int)Math.Ceiling(LarghezzaFile / 8.0) + 4)));
			return true;
		}

		private void Raster_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Until a point is picked, the preview box holds only the help text.
			if(Visualizza == false)
			{
				g.DrawRectangle(Grafica.Pen_BluScuro, Img_Raster);
				g.FillRectangle(Grafica.Bru_Bianco, Img_Raster);
				g.DrawRectangle(Grafica.Pen_BluScuro, Img_Raster.Left + 1, Img_Raster.Top + 1, Img_Raster.Width - 2, Img_Raster.Height - 2);
				Rectangle TestoPuntiNoti = new Rectangle(Img_Raster.Left + 5, Img_Raster.Top + 5, Img_Raster.Width - 10, Img_Raster.Height - 10);
				g.DrawString(Trd.Trad("Selezionare un punto dalla mappa per ingrandire l'immagine.£Select a point on the map to enlarge image.") + "\r" + Trd.Trad("Per selezionare un punto, premere prima sulla mappa e poi sull'ingrandimento.£To select a point, first press on the map and then on enlargement.") + "\r" + Trd.Trad("'RESET', cancella tutti i punti selezionati dalla grafica del rilievo, e dunque anche tutti quelli utilizzati per la calibrazione.£'RESET', remove all selected points on graphic, therefore also those used for calibration.") + "\r" + Trd.Trad("'SEL. PUNTI', permetterà di andare a selezionare i punti di destinazione dalla grafica o dall'archivio dei punti noti.£'SEL. POINTS ', will go to select the destination points from graphics or from known points.") + "\r" + Trd.Trad("Selezionare almeno tre punti per passare alla selezione dei punti.£Select at least three points to move to points selection"), Grafica.Fnt_Verdana3, Grafica.Bru_Nero, TestoPuntiNoti);
			}
			else
			{
				DisegnaPreview();
				DisegnaRaster(XInq,YInq);
			}
		}

		private void DisegnaPreview()
		{
			g.FillRectangle(Grafica.Bru_Bianco, Img_Raster);

			int y = 0, x = 0;
			// A one-pixel black bitmap. Drawing it once per set cell plots single pixels.
			Bitmap B = new Bitmap(1, 1);
			B.SetPixel(0, 0, Color.Black);

			for (y = 0; y < ((MapRasterLenY) * DatiApplicazione.SchermoLarghezza / 240); y++)
			{
				for (x = 0; x < ((MapRasterLenX) * DatiApplicazione.SchermoLarghezza / 240); x++)
				{
					if (Preview[y, x] == true)
					{
						g.DrawImage(B, new Point(Img_Raster.Left + x, Img_Raster.Top + y));
					}
				}
			}


			// Labels each stored point at its image position divided by RapportoPixel. The Y value
			// is flipped because image rows grow upward. The X value is moved left by about half
			// the label width, which is estimated at 7 reference pixels per character plus 6.
			for (int i = 0; i < DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster; i++)
			{
				int XA = Convert.ToInt32(Img_Raster.Left + XInqPrew + DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].EstLib / RapportoPixel);
				int ya = Convert.ToInt32(Img_Raster.Top - YInqPrew + Img_Raster.Height - DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].NordLib / RapportoPixel);

				g.DrawString(DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].Numero, Grafica.Fnt_Verdana2, Grafica.Bru_Nero, XA + 2 - (DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].Numero.Length * 7 + 6) / 2 * DatiApplicazione.SchermoLarghezza / 240, ya + 6 * DatiApplicazione.SchermoAltezza / 320);
			}

			g.DrawRectangle(Grafica.Pen_BluScuro,Img_Raster.Left,Img_Raster.Top,Img_Raster.Width,Img_Raster.Height);
			g.DrawRectangle(Grafica.Pen_BluScuro,Img_Raster.Left + 1,Img_Raster.Top + 1,Img_Raster.Width - 2,Img_Raster.Height - 2);

			if(VisualizzaSelezione == true)
			{
				try
				{
					int PosX = 0;
					int PosY = 0;
					if((PosX = Convert.ToInt32(Img_Raster.Left + XInqPrew + XInq / RapportoPixel + Img_ZoomRaster.Width / 2.0 / RapportoPixel)) <= 0) PosX = 0;
					if((PosY = Convert.ToInt32(Img_Raster.Top + Img_Raster.Height - YInqPrew - YInq / RapportoPixel - Img_ZoomRaster.Height / 2.0 / RapportoPixel)) <= 0) PosY = 0;
				}catch{}
			}
			else
			{
				// The first call only arms the flag; later calls enter the branch above.
				VisualizzaSelezione = true;
			}
		}

		private void Raster_Load(object sender, System.EventArgs e)
		{
			label1.Text = Trd.Trad("Confermare le coordinate del punto?£Confirm the coordinates of the point?");
			label6.Text = Trd.Trad("Nome Punto:£Point Name:");
			button1.Text = Trd.Trad("Conferma£Confirm");
			BT_Annulla.Text = Trd.Trad("Calcella£Cancel");

			// The preview is built only once per session. The flag is set even when loading
			// returns -1 or -2, so a failed load is not retried.
			if (Finestre.FinWork.PreviewRasterOK == false)
			{
				Cursor.Current = Cursors.WaitCursor;
				int ret = Finestre.FinWork.CaricaAnteprimaRaster(DirRaster, true);
				if (ret == -1)
				{
					MessageBox.Show(Trd.Trad("Formato di file incompatibile, impossibile terminare l'operazione (482)£File format incompatible, impossible finish the operation (482)"), DatiApplicazione.Titolo);
				}
				else if (ret == -2)
				{
					MessageBox.Show(Trd.Trad("Formato di file incompatibile o danneggiato, impossibile terminare l'operazione (480)£Incompatible or damaged file format, impossible finish the operation (480)"), DatiApplicazione.Titolo);
				}
				Finestre.FinWork.PreviewRasterOK = true;
			}
			Cursor.Current = Cursors.Default;


			g.DrawRectangle(Grafica.Pen_BluScuro, Img_Raster);
			g.FillRectangle(Grafica.Bru_Bianco, Img_Raster);
			g.DrawRectangle(Grafica.Pen_BluScuro, Img_Raster.Left + 1, Img_Raster.Top + 1, Img_Raster.Width - 2, Img_Raster.Height - 2);
			Rectangle TestoPuntiNoti = new Rectangle(Img_Raster.Left + 5, Img_Raster.Top + 5, Img_Raster.Width - 10, Img_Raster.Height - 10);
			g.DrawString(Trd.Trad("Selezionare un punto dalla mappa per ingrandire l'immagine.£Select a point on the map to enlarge image.") + "\r" + Trd.Trad("Per selezionare un punto, premere prima sulla mappa e poi sull'ingrandimento.£To select a point, first press on the map and then on enlargement.") + "\r" + Trd.Trad("'RESET', cancella tutti i punti selezionati dalla grafica del rilievo, e dunque anche tutti quelli utilizzati per la calibrazione.£'RESET', remove all selected points on graphic, therefore also those used for calibration.") + "\r" + Trd.Trad("'SEL. PUNTI', permetterà di andare a selezionare i punti di destinazione dalla grafica o dall'archivio dei punti noti.£'SEL. POINTS ', will go to select the destination points from graphics or from known points.") + "\r" + Trd.Trad("Selezionare almeno tre punti per passare alla selezione dei punti.£Select at least three points to move to points selection"), Grafica.Fnt_Verdana3, Grafica.Bru_Nero, TestoPuntiNoti);
		}

		/// <summary>
		/// Draws the part of the image that starts at column ScostX and row ScostY (counted from
		/// the bottom) into the zoom box. It clears the box first, then marks the stored points
		/// that fall well inside it. Any exception while reading or drawing shows the damaged-file
		/// message and leaves the box partly drawn.
		/// </summary>
		private void DisegnaRaster(int ScostX, int ScostY)
		{
			// Drawing starts at the byte holding column ScostX, so SpostaX is how far ScostX lies
			// past that byte's first column.
			SpostaX = ScostX / 8 * 8;
			SpostaX = ScostX - SpostaX;
			
			if(File.Exists(DirRaster))
			{
				if(DirRaster.ToUpper().EndsWith(".BMP"))
				{
					using(FileStream fs = File.OpenRead(DirRaster))
					{
						try
						{
							//Cancello La raster
							g.FillRectangle(Grafica.Bru_Bianco, Img_ZoomRaster.Left, Img_ZoomRaster.Top, Img_ZoomRaster.Width + 1, Img_ZoomRaster.Height + 1);
							//Disegno Bordo
							g.DrawRectangle(Grafica.Pen_BluScuro, Img_ZoomRaster);
							g.DrawRectangle(Grafica.Pen_BluScuro, Img_ZoomRaster.Left + 1, Img_ZoomRaster.Top + 1, Img_ZoomRaster.Width - 2, Img_ZoomRaster.Height - 2);

							// Pixel data starts at the offset read from the header. Rows are
							// stored from the bottom of the image upward.
							fs.Seek((long)PosizioneFile, SeekOrigin.Begin);
							int intByteLetto;
							int ContaAltezza = 0;
							int ContaLarghezza = 0;
							int Riga = 0;
							int MasterBottom = Img_ZoomRaster.Bottom;
							int i;
							Bitmap B = new Bitmap(1, 1);
							B.SetPixel(0, 0, Color.Black);
							int RigaRelativa = 0;
							// Riga is the screen column inside the zoom box. RigaRelativa is the
							// screen line counted up from its bottom edge.
							int MasterBottomRel =  Img_ZoomRaster.Bottom;
						
							while ((intByteLetto = fs.ReadByte()) >= 0)
							{
								// Stops once the box is full, without reading the rest of the
								// file.
								if (RigaRelativa > Img_ZoomRaster.Height)
								{
									break;
								}
								// Runs once, on the first byte. The seek goes back one for the
								// byte already read, which lands on the first byte of row ScostY.
								// When ScostY is 0 there is no skip.
								if (ContaAltezza < ScostY)
								{
									ContaAltezza = ScostY;
									fs.Seek((LarghezzaImmagineInByte) * (ScostY) - 1, SeekOrigin.Current);
								}
								else
								{
									// When ContaLarghezza reaches the last byte of the row, that
									// byte goes to the else branch below. There it only resets the
									// counters and moves to the next screen line.
									if (ContaLarghezza + 1 < LarghezzaImmagineInByte)
									{
										ContaLarghezza++;
										// Skips bytes whose eight columns all lie left of ScostX.
										// For ScostX = 21, the bytes for columns 0–7 and 8–15 are
										// skipped, and drawing starts with columns 16–23.
										if (ContaLarghezza * 8 <= ScostX)
										{
											continue;
										}
										// Once fewer than 8 columns remain in the box, the rest of
										// the row is skipped. The seek of LarghezzaImmagineInByte
										// minus ContaLarghezza lands on the start of the next row.
										if (Riga + Img_ZoomRaster.Left > Img_ZoomRaster.Right - 8)
										{
											fs.Seek((LarghezzaImmagineInByte) - ContaLarghezza, SeekOrigin.Current);
											ContaLarghezza = 0;
											Riga = 0;
											RigaRelativa++;
											continue;
										}
										else if (FormatoRGBCompleto == 0)
										{
											// A zero byte has no black pixels, so it only advances
											// eight columns.
											if (intByteLetto == 0)
											{
												Riga = Riga + 8;
											}
											else
											{
												for (i = 0; i < 8; i++)
												{
													// The most significant bit is the leftmost pixel of
													// the byte.
													if (((intByteLetto >> (7 - i)) % 2) == 1)
														g.DrawImage(B, new Point(Img_ZoomRaster.Left + Riga, Img_ZoomRaster.Bottom - RigaRelativa));
													Riga++;
												}
											}
										}
										else
										{
											if (intByteLetto == 255)
											{
												Riga = Riga + 8;
											}
											else
											{
												for (i = 0; i < 8; i++)
												{
													if (((intByteLetto >> (7 - i)) % 2) == 0)
														g.DrawImage(B, new Point(Img_ZoomRaster.Left + Riga, Img_ZoomRaster.Bottom - RigaRelativa));
													Riga++;
												}
											}
										}
									}
									else
									{
										Riga = 0;
										ContaLarghezza = 0;
										RigaRelativa++;
									}
								}
							}
							g.DrawRectangle(Grafica.Pen_BluScuro, Img_ZoomRaster);
							g.DrawRectangle(Grafica.Pen_BluScuro, Img_ZoomRaster.Left + 1, Img_ZoomRaster.Top + 1, Img_ZoomRaster.Width - 2, Img_ZoomRaster.Height - 2);

							for (int j = 0; j < DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster;j++)
							{
								// A point gets a cross only if it lies more than 20 pixels inside
								// the window on every side. This keeps the 20-pixel cross and its
								// label within the box.
								if (ScostX + 20 < DatiLavoro.DatiRotazioneRaster.DatiRototRaster[j].EstLib & ScostX + Img_ZoomRaster.Width - 20 > DatiLavoro.DatiRotazioneRaster.DatiRototRaster[j].EstLib &
								ScostY + 20 < DatiLavoro.DatiRotazioneRaster.DatiRototRaster[j].NordLib & ScostY + Img_ZoomRaster.Height - 20 > DatiLavoro.DatiRotazioneRaster.DatiRototRaster[j].NordLib)
								{
									//Disegno la Croce
									g.FillRectangle(Grafica.Bru_Rosso, Img_ZoomRaster.Left + (int)(DatiLavoro.DatiRotazioneRaster.DatiRototRaster[j].EstLib - (ScostX - SpostaX)) - 10, Img_ZoomRaster.Top + Img_ZoomRaster.Height - (int)(DatiLavoro.DatiRotazioneRaster.DatiRototRaster[j].NordLib - ScostY) - 2, 20, 4);
									// The screen X is measured from column ScostX - SpostaX, where
									// drawing began. The screen Y flips NordLib, because image
									// rows count upward from the bottom of the box.
									g.FillRectangle(Grafica.Bru_Rosso, Img_ZoomRaster.Left + (int)(DatiLavoro.DatiRotazioneRaster.DatiRototRaster[j].EstLib - (ScostX - SpostaX)) - 2, Img_ZoomRaster.Top + Img_ZoomRaster.Height - (int)(DatiLavoro.DatiRotazioneRaster.DatiRototRaster[j].NordLib - ScostY) - 10, 4, 20);
									//Disegno il Numero
									g.DrawString(DatiLavoro.DatiRotazioneRaster.DatiRototRaster[j].Numero, Grafica.Fnt_Verdana2, Grafica.Bru_Nero, (float)(Img_ZoomRaster.Left + (int)(DatiLavoro.DatiRotazioneRaster.DatiRototRaster[j].EstLib - (ScostX - SpostaX))), (float)(Img_ZoomRaster.Top + Img_ZoomRaster.Height - (int)(DatiLavoro.DatiRotazioneRaster.DatiRototRaster[j].NordLib - ScostY) - 16*DatiApplicazione.SchermoAltezza/320));
								}
							}
						}
						catch
						{
							MessageBox.Show(Trd.Trad("Formato di file incompatibile o danneggiato, impossibile terminare l'operazione (480)£Incompatible or damaged file format, impossible finish the operation (480)"),DatiApplicazione.Titolo);
						}
					}
				}
			}
		}

		private void Raster_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (SaltaCaso == true)
			{
				SaltaCaso = false;
			}
			else
			{
				// Keys are compared by the name of their Keys value.
				if (e.KeyCode.ToString() == "Up")
				{
					// Up raises YInq because image rows count from the bottom. Each step is 100
					// reference pixels, scaled to the screen. Down and Left stop at zero, as a
					// click on the preview does.
					YInq = YInq + 100*DatiApplicazione.SchermoAltezza/320;
				}
				if (e.KeyCode.ToString() == "Down")
				{
					YInq = Math.Max(0, YInq - 100 * DatiApplicazione.SchermoAltezza / 320);
				}
				if (e.KeyCode.ToString() == "Right")
				{
					// Right has no upper limit. A window past the image edge simply draws fewer
					// rows or columns.
					XInq = XInq + 110 * DatiApplicazione.SchermoLarghezza / 240;
				}
				if (e.KeyCode.ToString() == "Left")
				{
					XInq = Math.Max(0, XInq - 110 * DatiApplicazione.SchermoLarghezza / 240);
				}
				// One redraw per handled key, after the offset has changed.
				DisegnaRaster(XInq,YInq);
				SaltaCaso = true;
			}
		}

		private void Raster_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		
			// A click inside the preview box centres the zoom window on the image pixel under the
			// cursor.
			if(e.X > Img_Raster.Left && e.X < Img_Raster.Right 
				&& e.Y > Img_Raster.Top && e.Y < Img_Raster.Bottom)
			{
				if(Visualizza == false) DisegnaPreview();
				Visualizza = true;
				// Preview offset and scale are undone. For example, with RapportoPixel 10, a click
				// 30 pixels right of Left + XInqPrew gives X = 300. With a zoom width of 168, XInq
				// becomes 216.
				int X = Convert.ToInt32((e.X - Img_Raster.Left - XInqPrew) * RapportoPixel);
				int Y = Convert.ToInt32((Img_Raster.Bottom - YInqPrew - e.Y) * RapportoPixel);
				// Clamped to zero near the left or bottom image edge, so the clicked pixel is then
				// no longer centred.
				XInq = X - Img_ZoomRaster.Width / 2 > 0 ? X - Img_ZoomRaster.Width / 2 : 0;
				YInq = Y - Img_ZoomRaster.Height / 2 > 0 ? Y - Img_ZoomRaster.Height / 2 : 0;
				DisegnaRaster(XInq, YInq);
				CoordinateValide = true;
			}
			if(CoordinateValide == true)
			{
				if(e.X > Img_ZoomRaster.Left && e.X < Img_ZoomRaster.Right 
					&& e.Y > Img_ZoomRaster.Top && e.Y < Img_ZoomRaster.Bottom)
				{
					// The redraw erases any earlier blue cross before the new one is drawn.
					DisegnaRaster(XInq, YInq);
					int TempSpostaX = XInq;
					DisegnaPuntoAnteprima(e.X, e.Y);
					// Proposes the next sequence number as the point name. Confirm stores it
					// unless it is cleared.
					TB_NomePunto.Text = Convert.ToString(DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster + 1);

					// Screen column 0 of the zoom box is image column XInq - SpostaX. Adding the
					// click offset gives the image column.
					LB_pxX.Text = string.Format("{0}", TempSpostaX + e.X - Img_ZoomRaster.Left - SpostaX);
					// The image row is YInq plus the distance from the box's bottom edge to the
					// click.
					LB_pxY.Text = string.Format("{0}", YInq + ((Img_ZoomRaster.Top + Img_ZoomRaster.Height) - (e.Y)));
				}
			}
		}

		/// <summary>
		/// Draws a blue cross, 20 pixels across and 4 pixels thick, centred on the given screen
		/// point.
		/// </summary>
		private void DisegnaPuntoAnteprima(int X, int Y)
		{
			g.FillRectangle(Grafica.Bru_Blu,(X - 10),Y - 2,20,4);
			g.FillRectangle(Grafica.Bru_Blu,X - 2,(Y - 10),4,20);
		}

		private void BT_Annulla_Click(object sender, System.EventArgs e)
		{
			// Redrawing the zoom removes the blue cross. The proposed name is left in the text
			// box.
			this.Refresh();
			DisegnaRaster(XInq,YInq);
			this.Focus();
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// Only a point picked in the zoom window has a proposed name, and it is used once.
			if (TB_NomePunto.Text == "") return;
			// The new point goes into the slot at the current count, and then the count is
			// increased. EstLib and NordLib come from the label text written in Raster_MouseUp.
			DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].Numero = TB_NomePunto.Text;
			DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].Nome = "";
			DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].EstLib = Convert.ToInt32(LB_pxX.Text);
			DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].NordLib = Convert.ToInt32(LB_pxY.Text);
			DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster++;
			TB_NomePunto.Text = "";
			// Refresh runs Raster_Paint, which redraws the preview with the new label. The
			// explicit call after it draws the new red cross in the zoom.
			this.Refresh();
			this.Focus();
			DisegnaRaster(XInq,YInq);
		}

		private void pictureBox2_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void pictureBox7_Click(object sender, System.EventArgs e)
		{
			// No prompt is shown when there are no points. The form is not redrawn after deleting,
			// so old crosses stay until the next redraw.
			if (DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster != 0)
				if (MessageBox.Show(Trd.Trad("Eliminare tutti i punti di calibrazione?£Delete all the calibration points?"), DatiApplicazione.Titolo, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
					DatiLavoro.CancellaDatiCalibrazioneRaster();
		}

		private void pictureBox1_Click(object sender, System.EventArgs e)
		{
			// The calibration form opens with two or more stored points.
			if(DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster >= 2)
			{
				// Any earlier calibration form is disposed before a new one is shown modally.
				if(Finestre.Calibrazione != null) Finestre.Calibrazione.Dispose();
				Finestre.Calibrazione = new Calibrazione();
				Finestre.Calibrazione.ShowDialog();
				bool support = Finestre.Calibrazione.CloseAll;
				// CloseAll set by the calibration form closes this form as well.
				if(support == true)
				{
					Close();
				}
				Finestre.Calibrazione.Dispose();
			}
			else
			{
				MessageBox.Show(Trd.Trad("Selezionare almento tre punti sulla mappa raster per continuare£Select at least three points on the raster map to continue"),DatiApplicazione.Titolo,MessageBoxButtons.OK,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
				this.Refresh();
				DisegnaRaster(XInq,YInq);
			}
		}

		private void pictureBox3_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}
