/*
 * Exercises the plan-view drawing through shared static settings. The constructor resets those
 * statics before each test, Punto adds points to the job, and Disegna runs zoom-all and then
 * DrawGraphic on a 200×200 bitmap. Pixel maps a ground point onto that bitmap using the extents
 * and scale that the draw left in SettaggiGlobali, so the test can read the colour drawn there.
 */
using System.Drawing;
using welveVan;
using welveVan.Topografia;
using Xunit;

namespace welveVan.Tests
{
    /// <summary>
    /// The plan view of the main window: zoom all, zoom in/out, pan and the redraw of the job.
    /// </summary>
    public class GraficaTests
    {
        /// <summary>
        /// Square drawing area: the scale fits the wider of the two spans into 200 px.
        /// </summary>
        private static readonly Rectangle Area = new Rectangle(0, 0, 200, 200);

        /// <summary>
        /// The job, flags and screen size are static and outlive each test, so every test starts
        /// from an empty job with optional layers off.
        /// </summary>
        public GraficaTests()
        {
            DatiApplicazione.SchermoLarghezza = 240;
            DatiApplicazione.SchermoAltezza = 320;
            DatiApplicazione.Comando = 0;
            DatiApplicazione.SelPtTopografico = false;
            DatiApplicazione.Contorno = false;
            DatiLavoro.NumPtRil = 0;
            DatiLavoro.ContorniLibretto.Clear();
            DatiLavoro.DatiRotazioneDXF.DXF_Caricato = false;
            DatiLavoro.DatiRotazioneRaster.RBRaster_Fai = false;
            SettaggiGlobali.Grp_LinOss = false;
            SettaggiGlobali.Grp_Scala = false;
            SettaggiGlobali.Poligonale = false;
            SettaggiGlobali.TriangFiduciale = false;
        }

        /// <summary>
        /// Only type, name, East and North matter here; every reading field is zero.
        /// </summary>
        private static void Punto(string Tipo, string Nome, double Est, double Nord)
        {
            DatiLavoro.ListaPtAdd(Tipo, Nome, 0, 0, 0, "", 0, 0, Est, Nord, 0, "");
        }

        private static Bitmap Disegna()
        {
            Grafica.ZoomEstensioneMassima(ref SettaggiGlobali.ActualZoom.MinEst, ref SettaggiGlobali.ActualZoom.MaxEst, ref SettaggiGlobali.ActualZoom.MinNord, ref SettaggiGlobali.ActualZoom.MaxNord);
            // Zero makes DrawGraphic derive the scale from the extents and write it back through
            // the ref.
            SettaggiGlobali.RappDis = 0;
            Bitmap Bmp = new Bitmap(Area.Width, Area.Height);
            using (Graphics g = Graphics.FromImage(Bmp))
                Grafica.DrawGraphic(g, Area, ref SettaggiGlobali.ActualZoom.MinEst, ref SettaggiGlobali.ActualZoom.MaxEst, ref SettaggiGlobali.ActualZoom.MinNord, ref SettaggiGlobali.ActualZoom.MaxNord, ref SettaggiGlobali.RappDis);
            return Bmp;
        }

        private static Color Pixel(Bitmap Bmp, double Est, double Nord)
        {
            // East grows rightwards from the area's left edge. North grows upwards from the bottom
            // edge, hence the negation: at scale 200/120, N 2000 over MinNord 1995 gives 200 - 8 =
            // 192.
            int x = Area.Left + (int)((Est - SettaggiGlobali.ActualZoom.MinEst) * SettaggiGlobali.RappDis);
            int y = Area.Bottom + (int)(-(Nord - SettaggiGlobali.ActualZoom.MinNord) * SettaggiGlobali.RappDis);
            return Bmp.GetPixel(x, y);
        }

        [Fact]
        public void ZoomAll_TakesThePointsWithATenthMarginEachSide()
        {
            // The spans are 100 m East and 50 m North, so the margins are 10 and 5.
            Punto("1", "S1", 1000, 2000);
            Punto("2", "10", 1100, 2050);
            double MinE = 0, MaxE = 0, MinN = 0, MaxN = 0;
            Grafica.ZoomEstensioneMassima(ref MinE, ref MaxE, ref MinN, ref MaxN);
            Assert.Equal(new[] { 990.0, 1110.0, 1995.0, 2055.0 }, new[] { MinE, MaxE, MinN, MaxN });
        }

        [Fact]
        public void ZoomAll_OfAnEmptyJob_GivesAFiniteScale()
        {
            // With no points, the test expects the scale to come out as 2 px/m, not infinite or
            // NaN.
            Disegna().Dispose();
            Assert.Equal(2.0, SettaggiGlobali.RappDis, 6);
        }

        [Fact]
        public void ZoomInAndOut_HalveAndDoubleTheViewAboutItsCentre()
        {
            // View centre (50, 100), width 100, height 200.
            SettaggiGlobali.ActualZoom.MinEst = 0; SettaggiGlobali.ActualZoom.MaxEst = 100;
            SettaggiGlobali.ActualZoom.MinNord = 0; SettaggiGlobali.ActualZoom.MaxNord = 200;
            SettaggiGlobali.RappDis = 2;
            // Zoom in halves each span about the centre and clears the scale so the next draw
            // recomputes it.
            CAD.Grafica.CambiaZoom("+");
            Assert.Equal(new[] { 25.0, 75.0, 50.0, 150.0, 0.0 }, new[] { SettaggiGlobali.ActualZoom.MinEst, SettaggiGlobali.ActualZoom.MaxEst, SettaggiGlobali.ActualZoom.MinNord, SettaggiGlobali.ActualZoom.MaxNord, SettaggiGlobali.RappDis });
            CAD.Grafica.CambiaZoom("-");
            Assert.Equal(new[] { 0.0, 100.0, 0.0, 200.0 }, new[] { SettaggiGlobali.ActualZoom.MinEst, SettaggiGlobali.ActualZoom.MaxEst, SettaggiGlobali.ActualZoom.MinNord, SettaggiGlobali.ActualZoom.MaxNord });
        }

        [Fact]
        public void Pan_TheViewFollowsThePointer()
        {
            // 40 px right and 20 px down at 2 px/m: the view moves 20 m west and 10 m north.
            double MinE = 1000, MaxE = 1200, MinN = 2000, MaxN = 2100;
            // The pointer moves by (40, 20) px; both ends of each range shift, so the 200 × 100 m
            // view keeps its size.
            CAD.Grafica.AzionePan(100, 100, 140, 120, 2, ref MinE, ref MaxE, ref MinN, ref MaxN);
            Assert.Equal(new[] { 980.0, 1180.0, 2010.0, 2110.0 }, new[] { MinE, MaxE, MinN, MaxN });
        }

        [Fact]
        public void DrawGraphic_DrawsTheStationAndThePointWhereTheyAre()
        {
            Punto("1", "S1", 1000, 2000);
            Punto("2", "10", 1100, 2050);
            using (Bitmap Bmp = Disegna())
            {
                // After margins the view is 120 m East by 60 m North; the wider East span sets
                // 200/120.
                Assert.Equal(200.0 / 120, SettaggiGlobali.RappDis, 6);
                Assert.Equal(Color.Red.ToArgb(), Pixel(Bmp, 1000, 2000).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), Pixel(Bmp, 1100, 2050).ToArgb());
                // The midpoint between the two points has nothing drawn on it and stays
                // background.
                Assert.Equal(Color.White.ToArgb(), Pixel(Bmp, 1050, 2025).ToArgb());
            }
        }

        [Fact]
        public void FiducialTriangle_JoinsTheDistinctPFPoints()
        {
            SettaggiGlobali.TriangFiduciale = true;
            Punto("1", "S1", 50, 40);
            Punto("2", "PF1", 0, 0);
            Punto("2", "PF2", 100, 0);
            Punto("2", "PF3", 50, 80);
            // A repeated PF1 must not count as a fourth vertex.
            Punto("2", "PF1", 0, 0);
            using (Bitmap Bmp = Disegna())
            {
                Assert.Equal(3, SettaggiGlobali.indTriangoloFiduciale);
                // (50, 0) is the middle of side PF1–PF2.
                Assert.Equal(Grafica.Pen_Verde.Color.ToArgb(), Pixel(Bmp, 50, 0).ToArgb());
            }
        }
    }
}
