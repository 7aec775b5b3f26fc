/*
 * Drives the main window FinLavoro with no real input: each test gets a fresh window, a temporary
 * folder holding a DXF, a BMP and a MOS mosaic, and a job of a station and four corners. Toolbar
 * icons are tapped by invoking the control's protected mouse methods at rectangles the window
 * keeps, and drop-down entries by raising a label's Click. Private fields and handlers are reached
 * by reflection. Results are read from the static DatiLavoro state and from pixels that
 * Grafica.DrawGraphic draws into a bitmap. Modal windows opened along the way are answered by the
 * nested Risponditore, whose timer must already be running when a handler opens one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using welveVan;
using welveVan.Libretto;
using welveVan.Strumento;
using welveVan.Topografia;
using Xunit;

namespace welveVan.Tests
{
    /// <summary>
    /// The background drawings of the main window, reached from the DXF and Raster drop-downs: a
    /// DXF georeferenced or calibrated on two points, a BMP calibrated on two points or
    /// georeferenced from a MOS mosaic, their freeze and delete; and the line-6 and notes
    /// archives. The job is a square 101-104 of side 10 m, corners (1000,1990)-(1010,2000).
    /// </summary>
    public class DisegnoTests : IDisposable
    {
        /// <summary>
        /// Designer controls and handlers are private instance members, so every reflective lookup
        /// here includes NonPublic.
        /// </summary>
        const BindingFlags Tutti = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// One folder per test instance: xUnit builds the class anew for each test, so files never
        /// clash and Dispose can delete the whole folder.
        /// </summary>
        readonly string Dir = Path.Combine(Path.GetTempPath(), "disegno-" + Guid.NewGuid().ToString("N"));
        readonly FinLavoro Fin;
        /// <summary>
        /// Built with the instance, so its timer is already ticking when the constructor shows the
        /// window.
        /// </summary>
        readonly Risponditore Risposte = new Risponditore();

        public DisegnoTests()
        {
            // Settings are reloaded first so that FileIni names the program's own INI, which is
            // then copied; every later change lands on the copy in Dir.
            SettaggiGlobali.CaricaImpostazioni();
            DatiApplicazione.Titolo = "selviTra Mobile";
            DatiApplicazione.SchermoAltezza = Screen.PrimaryScreen.Bounds.Height;
            DatiApplicazione.SchermoLarghezza = Screen.PrimaryScreen.Bounds.Width;
            Directory.CreateDirectory(Dir);
            File.Copy(SettaggiGlobali.FileIni, Dir + "/welveVan.INI");
            SettaggiGlobali.FileIni = Dir + "/welveVan.INI";
            SettaggiGlobali.ConnessioneAutomatica = false;
            DatiApplicazione.Comando = 0;
            DatiApplicazione.SelPtTopografico = false;
            DatiApplicazione.Contorno = false;
            SettaggiGlobali.Grp_LinOss = SettaggiGlobali.Grp_Scala = SettaggiGlobali.Poligonale = SettaggiGlobali.TriangFiduciale = false;

            // A drawing in its own frame: the square (0,0)-(10,10) and a line to (5,15). Turned by
            // 100 gon and moved to (1000,2000) it lies on the job: (x,y) -> (1000+y, 2000-x).
            ScriviDxf("locale.dxf", new double[,] { { 0, 0, 10, 0 }, { 10, 0, 10, 10 }, { 10, 10, 0, 10 }, { 0, 10, 0, 0 }, { 0, 0, 5, 15 } });
            // Already in job coordinates, as the sides 102-103 and 103-104, so the middle of the
            // first, (1005,1990), is where the red line is looked for.
            ScriviDxf("geo.dxf", new double[,] { { 1000, 1990, 1010, 1990 }, { 1010, 1990, 1010, 2000 } });
            // A 1000x800 scan with the square's outline at pixels 200..700, 2 cm a pixel:
            // (px,py) -> (996+0.02px, 1986+0.02py).
            ScriviBmp("mappa.bmp", 1000, 800, 200, 700);
            // Three calibration rows with fields split by §: name, pixel x, pixel y, east, north
            // and a final 1. Through the scan's mapping, 102 at pixel (200,200) gives 996+4 = 1000
            // east and 1986+4 = 1990 north, matching the job's point 102.
            File.WriteAllText(Dir + "/mappa.mos", "[HEADER]\r\nVersion=1.0\r\nImageCount=1\r\n[IMG1]\r\nImgName=mappa.bmp\r\n" +
                "PNTCALN=102§200§200§1000§1990§1\r\nPNTCALN=103§700§200§1010§1990§1\r\nPNTCALN=104§700§700§1010§2000§1\r\n");

            // The folder every file dialog is answered with; Clic supplies the file name.
            Risposte.Cartella = Dir;
            // Load reads the instrument list once a run; here each test builds the window anew.
            SettaggiGlobali.ListaStrumInterrogabili.Clear();
            // Set before Show, so code that reaches the window through Finestre.FinWork finds this
            // one.
            Finestre.FinWork = Fin = new FinLavoro();
            // The timer never answers or closes Principale.
            Risposte.Principale = Fin;
            Fin.Show();
            // Drawings and job rows live in static state, so anything an earlier test left behind
            // is cleared before the job is built.
            Fin.EliminaDXF();
            Fin.EliminaRaster();
            Fin.DXFGeoriferitoBool = false;
            DatiLavoro.NumPtRil = 0;
            // Row type "1" is the station and "2" each reading. The station sits at (1005,1995),
            // the middle of the square, and 101-104 are its corners at E 1000/1010, N 1990/2000.
            DatiLavoro.ListaPtAdd("1", "100", 0, 0, 0, "", 1.5, 0, 1005, 1995, 50, "");
            DatiLavoro.ListaPtAdd("2", "101", 350, 100, 7.071, "", 1.5, 1.5, 1000, 2000, 50, "");
            DatiLavoro.ListaPtAdd("2", "102", 250, 100, 7.071, "", 1.5, 1.5, 1000, 1990, 50, "");
            DatiLavoro.ListaPtAdd("2", "103", 150, 100, 7.071, "", 1.5, 1.5, 1010, 1990, 50, "");
            DatiLavoro.ListaPtAdd("2", "104", 50, 100, 7.071, "", 1.5, 1.5, 1010, 2000, 50, "");
        }

        public void Dispose()
        {
            // Timers are stopped before Dispose so that none ticks on a window being torn down;
            // Tmr_GestTime is private, hence the use of Campo.
            Fin.TmrChiusura.Enabled = false;
            Fin.Tmr_AutoSalvataggio.Enabled = false;
            Campo<Timer>(Fin, "Tmr_GestTime").Enabled = false;
            Fin.SalvaPerUscita = true;
            Fin.EliminaDXF();
            Fin.EliminaRaster();
            Fin.Dispose();
            Risposte.Dispose();
            // Static job and settings are put back, so the next test class starts from the
            // program's own INI and an empty job.
            DatiLavoro.ResettaLibretto();
            DatiLavoro.NumPtRil = 0;
            SettaggiGlobali.CaricaImpostazioni();
            // The recursive delete removes the copied INI and any saved job files along with the
            // folder.
            Directory.Delete(Dir, true);
        }

        /// <summary>
        /// Writes a minimal ASCII DXF with code and value on alternate lines. A TABLES section
        /// declares layer MAPPA with colour 62 = 1, which is red in the AutoCAD colour index and is
        /// why the tests look for red. The ENTITIES section holds one LINE per row, with start
        /// 10/20 and end 11/21.
        /// </summary>
        void ScriviDxf(string Nome, double[,] Linee)
        {
            StringBuilder s = new StringBuilder("0\nSECTION\n2\nTABLES\n0\nTABLE\n2\nLAYER\n0\nLAYER\n2\nMAPPA\n62\n1\n0\nENDTAB\n0\nENDSEC\n0\nSECTION\n2\nENTITIES\n");
            // The coordinates are whole numbers, so the culture's decimal separator never appears
            // in the file.
            for (int i = 0; i < Linee.GetLength(0); i++)
                s.AppendFormat("0\nLINE\n8\nMAPPA\n10\n{0}\n20\n{1}\n11\n{2}\n21\n{3}\n", Linee[i, 0], Linee[i, 1], Linee[i, 2], Linee[i, 3]);
            File.WriteAllText(Dir + "/" + Nome, s + "0\nENDSEC\n0\nEOF\n");
        }

        /// <summary>1 bit a pixel, bottom row first, palette 0 black and 1 white; lines 5 px wide.</summary>
        void ScriviBmp(string Nome, int W, int H, int Da, int A)
        {
            // Rows are padded to 4 bytes. For W = 1000, (1000+31)/32 = 32 words, so each row is
            // 128 bytes.
            int Riga = (W + 31) / 32 * 4;
            // With every bit set, every pixel takes palette entry 1, which is white.
            byte[] Px = Enumerable.Repeat((byte)0xFF, Riga * H).ToArray();
            // Clears one bit. Pixel x is bit 7 - x%8 of byte x/8, so x = 200 is the top bit of
            // byte 25. y counts rows from the bottom, in the order they are stored.
            Action<int, int> Nero = (x, y) => Px[y * Riga + x / 8] &= (byte)~(0x80 >> (x % 8));
            // Each side is drawn 5 pixels wide, with t from -2 to 2 around rows Da and A and
            // columns Da and A; corners are included.
            for (int k = Da; k <= A; k++)
                for (int t = -2; t <= 2; t++) { Nero(k, Da + t); Nero(k, A + t); Nero(Da + t, k); Nero(A + t, k); }
            using (BinaryWriter b = new BinaryWriter(File.Create(Dir + "/" + Nome)))
            {
                // File header: the signature, the total size, a reserved 0 and the pixel offset
                // 62, which is 14 + 40 header bytes plus two 4-byte palette entries.
                b.Write((byte)'B'); b.Write((byte)'M'); b.Write(62 + Px.Length); b.Write(0); b.Write(62);
                // Info header: its size 40, a positive height (so rows run bottom-up), one plane,
                // 1 bit a pixel, no compression and the count of pixel bytes.
                b.Write(40); b.Write(W); b.Write(H); b.Write((short)1); b.Write((short)1); b.Write(0); b.Write(Px.Length);
                // 2835 pixels a metre both ways and 2 palette colours, then entries 0 = black and
                // 0xFFFFFF = white, followed by the rows.
                b.Write(2835); b.Write(2835); b.Write(2); b.Write(0); b.Write(0); b.Write(0xFFFFFF); b.Write(Px);
            }
        }

        static T Campo<T>(object o, string Nome)
        {
            // A misspelt name makes GetField return null and GetValue throw, so a renamed control
            // fails the test at once.
            return (T)o.GetType().GetField(Nome, Tutti).GetValue(o);
        }

        static void Esegui(object o, string Metodo)
        {
            // Handlers are called with the form itself as sender, as if from its own button.
            o.GetType().GetMethod(Metodo, Tutti).Invoke(o, new object[] { o, EventArgs.Empty });
        }

        /// <summary>A tap: press and release at the same point.</summary>
        static void Tocca(Control c, Point P)
        {
            // Both events carry the same point, so together they make a tap with no drag.
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, P.X, P.Y, 0);
            // MethodInfo.Invoke dispatches virtually, so an override of OnMouseDown or OnMouseUp
            // in the form is the one that runs.
            typeof(Control).GetMethod("OnMouseDown", Tutti).Invoke(c, new object[] { e });
            typeof(Control).GetMethod("OnMouseUp", Tutti).Invoke(c, new object[] { e });
        }

        static Point Centro(Rectangle R)
        {
            // Integer halves: for a rectangle 41 wide at x 10, the tap lands at x 30.
            return new Point(R.X + R.Width / 2, R.Y + R.Height / 2);
        }

        /// <summary>A click on a drop-down entry: its Click event, as wired by the designer.</summary>
        void Clic(string Etichetta, string File = null)
        {
            // Set before the click, because the handler's file dialog opens inside it and the
            // timer answers with this name.
            Risposte.File = File;
            typeof(Control).GetMethod("OnClick", Tutti).Invoke(Campo<Label>(Fin, Etichetta), new object[] { EventArgs.Empty });
        }

        /// <summary>Toolbar icon, then the "not georeferenced" entry that opens the sub-menu.</summary>
        void ApriMenu(bool Dxf)
        {
            // Opens the toolbar's DXF or raster drop-down at the rectangle's centre, then clicks
            // the entry that shows the calibration sub-menu.
            Tocca(Fin, Centro(Campo<Rectangle>(Fin, Dxf ? "DDMenuDXF" : "DDMenuRaster")));
            Clic(Dxf ? "label43" : "label54");
        }

        bool Abilitata(string Etichetta)
        {
            // A disabled entry is how the drop-down shows that a step is not allowed in the
            // current state.
            return Campo<Label>(Fin, Etichetta).Enabled;
        }

        /// <summary>The known points of the calibration rows, then its "Calibrate" button.</summary>
        void Associa(Form f, params object[] NomeNordEst)
        {
            // Column 0 of each row keeps what the window filled in. Columns 1-3 get name, north
            // and east, so "101", 2000.0, 1000.0 is point 101 at E 1000, N 2000.
            DataTable dt = Campo<DataTable>(f, "dt");
            for (int i = 0; i < NomeNordEst.Length / 3; i++)
                for (int j = 0; j < 3; j++) dt.Rows[i][j + 1] = NomeNordEst[3 * i + j];
            // Posted rather than called, so the Calibrate handler runs from the message loop after
            // the timer's tick has returned.
            f.BeginInvoke((Action)(() => Esegui(f, "PB_Calibra_Click")));
        }

        /// <summary>
        /// The job drawn as the main window draws it, over a 200x200 area of side Lato metres
        /// centred on (Est, Nord); true if a pixel within 2 of the centre passes Prova.
        /// </summary>
        static bool Disegnato(Func<Color, bool> Prova, double Est, double Nord, double Lato = 20)
        {
            Rectangle Area = new Rectangle(0, 0, 200, 200);
            // The shared zoom is the view DrawGraphic draws, so setting it picks the area. A side
            // of 20 m over 200 pixels is 0.1 m a pixel.
            SettaggiGlobali.ActualZoom.MinEst = Est - Lato / 2; SettaggiGlobali.ActualZoom.MaxEst = Est + Lato / 2;
            SettaggiGlobali.ActualZoom.MinNord = Nord - Lato / 2; SettaggiGlobali.ActualZoom.MaxNord = Nord + Lato / 2;
            SettaggiGlobali.RappDis = 0;
            using (Bitmap Bmp = new Bitmap(200, 200))
            {
                // The bounds and the ratio are passed by ref, so whatever DrawGraphic writes back
                // stays in the shared zoom.
                using (Graphics g = Graphics.FromImage(Bmp))
                    Grafica.DrawGraphic(g, Area, ref SettaggiGlobali.ActualZoom.MinEst, ref SettaggiGlobali.ActualZoom.MaxEst, ref SettaggiGlobali.ActualZoom.MinNord, ref SettaggiGlobali.ActualZoom.MaxNord, ref SettaggiGlobali.RappDis);
                // Pixels 98..102 in both directions: ±2 pixels, which is ±0.2 m at Lato 20 and
                // ±0.04 m at Lato 4.
                return Enumerable.Range(98, 5).Any(x => Enumerable.Range(98, 5).Any(y => Prova(Bmp.GetPixel(x, y))));
            }
        }

        static bool Rosso(Color c) { return c.R > 200 && c.G < 100 && c.B < 100; }
        static bool Nero(Color c) { return c.R < 80 && c.G < 80 && c.B < 80; }

        [Fact]
        public void DxfGeoriferito_DisegnatoSulLavoroEAncoraDopoLaRiapertura()
        {
            // label42 sits in the drop-down itself, so a georeferenced DXF needs no sub-menu.
            Tocca(Fin, Centro(Campo<Rectangle>(Fin, "DDMenuDXF")));
            Clic("label42", "geo.dxf");

            Assert.False(Campo<Panel>(Fin, "Menu_DXF").Visible);
            // Red at the middle of side 102-103 is the DXF's first line drawn in place.
            Assert.True(Disegnato(Rosso, 1005, 1990));

            // The job saved and opened again, as the job manager does.
            SettaggiGlobali.DirLavori = Dir + "/";
            SettaggiGlobali.Lavoro = "GEO";
            Assert.Equal(0, Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), false));
            // Memory is cleared so the drawing found after loading can only come from the saved
            // job file.
            Fin.EliminaDXF();
            Fin.DXFGeoriferitoBool = false;
            DatiLavoro.ResettaLibretto();
            DatiLavoro.NumPtRil = 0;
            Lavoro.CaricaLavoroImpostato();
            Assert.True(Disegnato(Rosso, 1005, 1990));
        }

        [Fact]
        public void DxfNonGeoriferito_CaricatoRestaNascostoFinoAllaCalibrazione()
        {
            ApriMenu(true);
            // The sub-menu holding load and calibrate.
            Assert.True(Campo<Panel>(Fin, "Carica_Calibra_DXF").Visible);
            Clic("label49", "locale.dxf");

            Assert.True(DatiLavoro.DatiRotazioneDXF.DXF_Caricato);
            Assert.Equal(5, DatiLavoro.DatiRotazioneDXF.DXFLineList.Count);
            // (5,0) is the middle of the drawing's own bottom side; nothing is drawn there until
            // it is calibrated.
            Assert.False(Disegnato(Rosso, 5, 0));
            ApriMenu(true);
            // Once a drawing is loaded, calibrate (label48) becomes available and load (label49)
            // does not.
            Assert.True(Abilitata("label48"));
            Assert.False(Abilitata("label49"));
        }

        [Fact]
        public void CalibraDxf_RuotatoDi100GonETraslato_TrovaRotazioneEOrigineEDisegnaSulLavoro()
        {
            ApriMenu(true);
            Clic("label49", "locale.dxf");
            ApriMenu(true);
            Clic("label48");
            // The calibration window opened by label48 is kept in Finestre.DXF.
            CalibraDXF C = Finestre.DXF;
            // Snap to line ends, so each tap takes the exact corner near it.
            Tocca(C, Centro(Campo<Rectangle>(C, "Img_OsnapFine")));
            // The corners (0,0) and (10,0) picked on the drawing, each confirmed.
            foreach (double x in new double[] { 0, 10 })
            {
                Rectangle Z = Campo<Rectangle>(C, "Img_ZoomRaster");
                double R = Campo<double>(C, "RappDis");
                // Local (x,0) to screen: x lands at left + (x - MinEst)·RappDis pixels, and north
                // counts up from the bottom edge. The view values are read anew for each corner.
                Tocca(C, new Point(Z.Left + (int)Math.Round((x - Campo<double>(C, "MinEst")) * R), Z.Bottom - (int)Math.Round((0 - Campo<double>(C, "MinNord")) * R)));
                Esegui(C, "button1_Click");
            }
            // Row 1 holds the second pick, at east 10.
            Assert.Equal(10, DatiLavoro.DatiRotazioneDXF.DatiRototDXF[1].EstLib);

            // (0,0) is tied to 101 at E 1000, N 2000, and (10,0) to 102 at E 1000, N 1990. Local x
            // = 10 becomes N = 2000 - 10, so the turn is 100 gon and the scale is 1.
            Risposte.Compila["CalibrazioneDXF"] = f => Associa(f, "101", 2000.0, 1000.0, "102", 1990.0, 1000.0);
            // SelPunti opens the CalibrazioneDXF window, which Compila fills and calibrates.
            Tocca(C, Centro(Campo<Rectangle>(C, "SelPunti")));

            Assert.True(C.IsDisposed);
            Assert.True(DatiLavoro.DatiRotazioneDXF.DXF_Calibrato);
            Assert.Equal(1, DatiLavoro.DatiRotazioneDXF.scala, 9);
            // Brings any angle into 0..400, so -300 gon also passes as 100.
            Assert.Equal(100, (DatiLavoro.DatiRotazioneDXF.rot % 400 + 400) % 400, 9);
            Assert.Equal(1000, DatiLavoro.DatiRotazioneDXF.e0, 9);
            Assert.Equal(2000, DatiLavoro.DatiRotazioneDXF.n0, 9);
            // Entry 4, the line (0,0)-(5,15), maps through (x,y) -> (1000+y, 2000-x) to
            // (1000,2000)-(1015,1995).
            Assert.StartsWith("MAPPA|1000.000|2000.000|0.000|1015.000|1995.000|", (string)DatiLavoro.DatiRotazioneDXF.ElabDXFLineList[4]);
            // The side (10,0)-(10,10) is now the side 102-103.
            Assert.True(Disegnato(Rosso, 1005, 1990));
            ApriMenu(true);
            // Once the drawing is calibrated, freeze (label44) is available.
            Assert.True(Abilitata("label44"));
        }

        [Fact]
        public void CongelaDxf_NascondeIlDisegnoEUnSecondoClicLoRimostra()
        {
            Tocca(Fin, Centro(Campo<Rectangle>(Fin, "DDMenuDXF")));
            Clic("label42", "geo.dxf");

            ApriMenu(true);
            Assert.True(Abilitata("label44"));
            // label44 freezes the drawing; a second click on the same entry undoes it.
            Clic("label44");
            Assert.True(DatiLavoro.DatiRotazioneDXF.DXF_Congelato);
            Assert.False(Disegnato(Rosso, 1005, 1990));
            // Freezing the DXF leaves the raster's hide flag alone.
            Assert.False(DatiLavoro.DatiRotazioneRaster.Nascondi);

            ApriMenu(true);
            Clic("label44");
            Assert.True(Disegnato(Rosso, 1005, 1990));
        }

        [Fact]
        public void EliminaDxf_ConfermatoTogliDisegnoECalibrazione()
        {
            Tocca(Fin, Centro(Campo<Rectangle>(Fin, "DDMenuDXF")));
            Clic("label42", "geo.dxf");
            ApriMenu(true);
            Clic("label45");

            // Only the confirmation box was shown, and Risponditore answered it Yes.
            Assert.Single(Risposte.Messaggi);
            Assert.Equal("", DatiLavoro.DatiRotazioneDXF.Path);
            Assert.False(DatiLavoro.DatiRotazioneDXF.DXF_Caricato);
            Assert.False(Disegnato(Rosso, 1005, 1990));
            Tocca(Fin, Centro(Campo<Rectangle>(Fin, "DDMenuDXF")));
            // With the DXF gone, the georeferenced load entry is offered again.
            Assert.True(Abilitata("label42"));
        }

        [Fact]
        public void CaricaBmp_CostruisceLAnteprimaEApreLaCalibrazione()
        {
            ApriMenu(false);
            Assert.True(Campo<Panel>(Fin, "Carica_Calibra_Raster").Visible);
            // label57 loads a BMP. Its handler opens the Raster window, which the timer closes
            // because Compila has no entry for it.
            Clic("label57", "mappa.bmp");

            Assert.Contains("Raster", Risposte.Finestre);
            Assert.EndsWith("mappa.bmp", Raster.DirRaster);
            Assert.True(Fin.PreviewRasterOK);
            // Preview is a grid of bools, and at least one cell must be set once the scan is read.
            Assert.Contains(true, Raster.Preview.Cast<bool>());
            // Not calibrated yet: it can be calibrated or deleted, not loaded again nor frozen.
            ApriMenu(false);
            // The entries in order are load, calibrate, freeze and delete.
            Assert.Equal(new[] { false, true, false, true }, new[] { "label57", "label56", "label53", "label52" }.Select(Abilitata));
        }

        [Fact]
        public void CalibraBmp_SuDuePuntiPresiSullIngrandimento_ScalaEOrigineNote()
        {
            Raster.DirRaster = Dir + "/mappa.bmp";
            // The test does what the load handler does, without a file dialog: it builds the
            // preview, expects 0 and raises the flag.
            Assert.Equal(0, Fin.CaricaAnteprimaRaster(Raster.DirRaster, false));
            Fin.PreviewRasterOK = true;
            // Placed as its initialiser places it on this screen (another test may have used the
            // class first under another screen size).
            Raster.Img_ZoomRaster = new Rectangle(155 * DatiApplicazione.SchermoLarghezza / 240, 171 * DatiApplicazione.SchermoAltezza / 320, 84 * DatiApplicazione.SchermoLarghezza / 240, 143 * DatiApplicazione.SchermoAltezza / 320);
            // Vista is as large as the screen, so every point the Raster form draws at falls
            // inside it.
            Size Schermo = Screen.PrimaryScreen.Bounds.Size;
            using (Bitmap Vista = new Bitmap(Schermo.Width, Schermo.Height))
            using (Raster R = new Raster())
            {
                // The form draws on the Graphics in its field g; swapping in one on Vista lets the
                // test read the enlargement's pixels.
                R.GetType().GetField("g", Tutti).SetValue(R, Graphics.FromImage(Vista));
                R.Show();
                // Confirm before any point is picked stores nothing.
                Esegui(R, "button1_Click");
                // Each corner: a tap on the preview centres the enlargement on it, then the tap
                // goes on the vertical side as drawn there, at the corner's row; confirmed twice,
                // it is stored once.
                foreach (int x in new[] { 200, 700 })
                {
                    // The preview shows the image scaled by RapportoPixel from the offsets
                    // XInqPrew/YInqPrew, bottom-up. Pixel (x,200) is therefore at left + offset +
                    // x/ratio and bottom - offset - 200/ratio.
                    Tocca(R, new Point(Raster.Img_Raster.Left + Raster.XInqPrew + (int)(x / Raster.RapportoPixel), Raster.Img_Raster.Bottom - Raster.YInqPrew - (int)(200 / Raster.RapportoPixel)));
                    Rectangle Z = Raster.Img_ZoomRaster;
                    // The test places image row 200 at Z.Bottom - (200 - YInq), one screen pixel
                    // per image pixel counted up from YInq.
                    int Angolo = Z.Bottom - (200 - Campo<int>(R, "YInq"));
                    // Up to 100 rows above the corner, and at most halfway to the top, so the row
                    // crosses only the vertical side.
                    int Sopra = Angolo - Math.Min(100, (Angolo - Z.Top) / 2);
                    // The side's black pixels on that row, searching 2 pixels in from each edge;
                    // the middle of the first and last is the side's centre column.
                    int[] Neri = Enumerable.Range(Z.Left + 2, Z.Width - 4).Where(c => Nero(Vista.GetPixel(c, Sopra))).ToArray();
                    Tocca(R, new Point((Neri.First() + Neri.Last()) / 2, Angolo));
                    // The labels show the picked image pixel: x and row 200.
                    Assert.Equal(new[] { x.ToString(), "200" }, new[] { Campo<Label>(R, "LB_pxX").Text, Campo<Label>(R, "LB_pxY").Text });
                    Esegui(R, "button1_Click");
                    // A second confirm of the same point adds nothing, so two corners give two
                    // points.
                    Esegui(R, "button1_Click");
                }
                Assert.Equal(2, DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster);
                // 102 goes to pixel (200,200) and 103 to (700,200). 10 m over 500 pixels is 0.02 a
                // pixel, so east is 1000 - 200·0.02 = 996, north is 1990 - 4 = 1986, and there is
                // no rotation.
                Risposte.Compila["Calibrazione"] = f => Associa(f, "102", 1990.0, 1000.0, "103", 1990.0, 1010.0);
                // Opens the Calibrazione window, which Compila fills and calibrates; the Raster
                // form is disposed once that is done.
                Esegui(R, "pictureBox1_Click");
                Assert.True(R.IsDisposed);
            }

            Assert.True(DatiLavoro.DatiRotazioneRaster.RBRaster_Fai);
            Assert.Equal(0.02, DatiLavoro.DatiRotazioneRaster.scala, 9);
            Assert.Equal(996, DatiLavoro.DatiRotazioneRaster.e0, 9);
            Assert.Equal(1986, DatiLavoro.DatiRotazioneRaster.n0, 9);
            Assert.Equal(0, DatiLavoro.DatiRotazioneRaster.beta, 9);
            // Two points fit exactly: no deviation.
            Assert.Equal(0, DatiLavoro.DatiRotazioneRaster.DatiRototRaster[1].Scarto, 6);
            // The bottom side, row 200, at E 1005, drawn in black where the job has its side
            // 102-103.
            Assert.True(Disegnato(Nero, 1005, 1990));
        }

        [Fact]
        public void CalibraBmp_FrecceGiuESinistraAllOrigine_RestanoNellImmagine()
        {
            Raster.DirRaster = Dir + "/mappa.bmp";
            Assert.Equal(0, Fin.CaricaAnteprimaRaster(Raster.DirRaster, false));
            Fin.PreviewRasterOK = true;
            using (Raster R = new Raster())
            {
                // The view opens at the image origin, so moving down or left has nowhere to go.
                R.Show();
                // Every other key press moves the view: Down, (skipped), Left.
                foreach (Keys K in new[] { Keys.Down, Keys.Left, Keys.Left })
                    R.GetType().GetMethod("Raster_KeyDown", Tutti).Invoke(R, new object[] { R, new KeyEventArgs(K) });
                // Both offsets stay at 0.
                Assert.Equal(new[] { 0, 0 }, new[] { Campo<int>(R, "XInq"), Campo<int>(R, "YInq") });
            }
        }

        [Fact]
        public void RasterGeoriferitoDaMos_ParametriDelMosaicoERasterAlSuoPostoAncheIngrandito()
        {
            Tocca(Fin, Centro(Campo<Rectangle>(Fin, "DDMenuRaster")));
            // label55 loads a mosaic. Its MOS names the BMP beside it and gives three calibration
            // rows.
            Clic("label55", "mappa.mos");

            Assert.True(DatiLavoro.DatiRotazioneRaster.RBRaster_Fai);
            Assert.EndsWith("mappa.bmp", Raster.DirRaster);
            // One point for each PNTCALN row.
            Assert.Equal(3, DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster);
            Assert.Equal(0.02, DatiLavoro.DatiRotazioneRaster.scala, 9);
            Assert.Equal(996, DatiLavoro.DatiRotazioneRaster.e0, 9);
            Assert.Equal(1986, DatiLavoro.DatiRotazioneRaster.n0, 9);
            // Three points that fit exactly: no deviation beyond the centroids' rounding to mm.
            Assert.Equal(0, DatiLavoro.DatiRotazioneRaster.DatiRototRaster[2].Scarto, 3);
            // The side at pixel 700 (E 1010, 10 cm wide) seen whole and in a 4 m window that
            // starts inside the image.
            Assert.True(Disegnato(Nero, 1010, 1995));
            // At width 4 m the scale is 0.02 m a pixel, and the 10 cm side covers pixels 98..102.
            Assert.True(Disegnato(Nero, 1010, 1995, 4));
            // 20 cm east of the side's centre, pixels 98..102 span E 1010.16..1010.24, beyond the
            // side's east edge near 1010.05.
            Assert.False(Disegnato(Nero, 1010.2, 1995, 4));
        }

        [Fact]
        public void CongelaRaster_LoNascondeEUnSecondoClicLoRimostra()
        {
            Tocca(Fin, Centro(Campo<Rectangle>(Fin, "DDMenuRaster")));
            Clic("label55", "mappa.mos");
            ApriMenu(false);
            Assert.True(Abilitata("label53"));
            // label53 freezes the raster; the second click restores it.
            Clic("label53");
            Assert.False(Disegnato(Nero, 1010, 1995));

            ApriMenu(false);
            Clic("label53");
            Assert.True(Disegnato(Nero, 1010, 1995));
        }

        [Fact]
        public void EliminaRaster_ConfermatoTogliImmagineECalibrazione()
        {
            Tocca(Fin, Centro(Campo<Rectangle>(Fin, "DDMenuRaster")));
            Clic("label55", "mappa.mos");
            ApriMenu(false);
            // label52 deletes; the confirmation is answered Yes.
            Clic("label52");

            Assert.Equal("", Raster.DirRaster);
            Assert.False(DatiLavoro.DatiRotazioneRaster.RBRaster_Fai);
            Assert.False(Disegnato(Nero, 1010, 1995));
        }

        [Fact]
        public void ArchiviLinea6ENote_SiApronoSulFileESalvanoLeModifiche()
        {
            // Both archives are read from DirProgramma.
            SettaggiGlobali.DirProgramma = Dir + "/";
            File.WriteAllText(Dir + "/Linea6.txt", "Muro di confine\r\n");
            File.WriteAllText(Dir + "/Note.txt", "1:PF\r\n");
            // Each Editor is handed over once: a line is appended, saved, and the window closed.
            // The two menu items open two Editor windows, so both archives get the line.
            Risposte.Compila["Editor"] = f =>
            {
                Campo<TextBox>(f, "Tb_File").Text += "2:Pozzetto\r\n";
                Esegui(f, "PB_Salva_Click");
                f.Close();
            };

            // menuItem25 opens the line-6 archive, and MI_Lavori_NoteTipol opens the notes.
            Campo<MenuItem>(Fin, "menuItem25").PerformClick();
            Campo<MenuItem>(Fin, "MI_Lavori_NoteTipol").PerformClick();

            Assert.Equal(new[] { "Muro di confine", "2:Pozzetto" }, File.ReadAllLines(Dir + "/Linea6.txt"));
            Assert.Equal(new[] { "1:PF", "2:Pozzetto" }, File.ReadAllLines(Dir + "/Note.txt"));
            // Notes are read as number:text, so the appended "2:Pozzetto" becomes the second note,
            // at index 1.
            Assert.Equal(2, SettaggiGlobali.IndiceNote);
            Assert.Equal("Pozzetto", SettaggiGlobali.Nota[1].Nota);
        }

        /// <summary>
        /// Answers the modal windows a handler opens: the file dialog gets File from the test
        /// folder, a message box "Yes"; a window with an entry in Compila is handed to it once,
        /// any other is closed. Mono's message box is a Form in OpenForms, so a timer ticking in
        /// the dialog's own message loop reaches it.
        /// </summary>
        sealed class Risponditore : IDisposable
        {
            /// <summary>
            /// A Windows Forms timer ticks on the UI thread, also inside a modal dialog's loop, so
            /// it reaches windows opened while a handler waits.
            /// </summary>
            readonly Timer T = new Timer { Interval = 50 };
            /// <summary>
            /// Finestre records the type of each window acted on, and Messaggi the text of each
            /// message box.
            /// </summary>
            public readonly List<string> Finestre = new List<string>(), Messaggi = new List<string>();
            public readonly Dictionary<string, Action<Form>> Compila = new Dictionary<string, Action<Form>>();
            /// <summary>
            /// Windows already handed to Compila, so a window left open is not handed over again on
            /// the next tick.
            /// </summary>
            public readonly HashSet<Form> Fatti = new HashSet<Form>();
            public Form Principale;
            public string Cartella, File;

            public Risponditore()
            {
                T.Tick += (s, e) =>
                {
                    // Copied first, because closing a form while enumerating OpenForms would
                    // change the collection.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        // Non-modal and hidden windows are skipped, so only open dialogs are
                        // answered.
                        if (f == Principale || !f.Modal || !f.Visible || Fatti.Contains(f)) continue;
                        string Tipo = f.GetType().Name;
                        Finestre.Add(Tipo);
                        if (Tipo == "MessageBoxForm")
                        {
                            // The box's text is gathered from the Text of all its controls.
                            Messaggi.Add(string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)));
                            // Setting DialogResult on a modal form ends its ShowDialog with that
                            // value.
                            f.DialogResult = DialogResult.Yes;
                        }
                        else if (f is OpenFile o)
                        {
                            // The handler reads the folder and name from the dialog after it
                            // closes.
                            o.Percorso = Cartella;
                            o.NomeFile = File;
                            f.Close();
                        }
                        else if (Compila.ContainsKey(Tipo))
                        {
                            // Marked before the action runs, so a tick that arrives while the
                            // action is still running does not hand the window over again.
                            Fatti.Add(f);
                            Compila[Tipo](f);
                        }
                        else f.Close();
                    }
                };
                T.Start();
            }

            public void Dispose()
            {
                // Disposing the timer stops further ticks.
                T.Dispose();
            }
        }
    }
}
