using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using welveVan;
using welveVan.Topografia;
using welveVan.Utility;
using Xunit;

namespace welveVan.Tests
{
    /// <summary>
    /// The survey computation (Solutore.fai_locali), the angle query and the four Utility problems,
    /// each on an input whose answer is worked out by hand below.
    /// </summary>
    public class SolutoreTests
    {
        const double Tol = 0.002;

        public SolutoreTests()
        {
            DatiApplicazione.SchermoLarghezza = 240;
            DatiApplicazione.SchermoAltezza = 320;
            SettaggiGlobali.PFCodeLanguage = "ITA";
            SettaggiGlobali.DirTMP = Path.Combine(Path.GetTempPath(), "solutore-tests") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(SettaggiGlobali.DirTMP);
            foreach (string f in Directory.GetFiles(SettaggiGlobali.DirTMP)) File.Delete(f);
            DatiLavoro.NumPtRil = 0;
            SettaggiGlobali.Est1 = 1000; SettaggiGlobali.Nord1 = 2000; SettaggiGlobali.Quota1 = 100; SettaggiGlobali.Rot1 = 0;
            SettaggiGlobali.ForzaLocali = true;
            SettaggiGlobali.CBRipHPrisma = true; SettaggiGlobali.CBRipHStrum = true;
            SettaggiGlobali.MediaRib = false; SettaggiGlobali.FaiTipo = false;
            SettaggiGlobali.ScartiStaz = SettaggiGlobali.ScartiRib = SettaggiGlobali.ScartiCopieRib = SettaggiGlobali.AcIntAv = SettaggiGlobali.AcIntInv = true;
        }

        /// <summary>A field-book row as manual input leaves it after TrasportaDatiInput.</summary>
        private static void Riga(string Tipo, string Nome, double Ang, double Zen, double Dist, double HStaz, double HPris)
        {
            DatiLavoro.ListaPtAdd(Tipo, Nome, Ang, Zen, Dist, "", HStaz, HPris, 0, 0, 0, "");
            DatiLavoro.DatiPunto[] L = DatiLavoro.Libretto;
            L[DatiLavoro.NumPtRil - 1].AngCampagna = Ang;
            L[DatiLavoro.NumPtRil - 1].Zenith = Zen;
            L[DatiLavoro.NumPtRil - 1].DistInclinata = Dist;
        }

        private static void Vicino(double Atteso, double Valore)
        {
            Assert.InRange(Valore, Atteso - Tol, Atteso + Tol);
        }

        /// <summary>
        /// Station 100 stands at Est1/Nord1/Quota1 = 1000/2000/100 with its circle zero to North.
        /// 200 is sighted at 100 gon, 50 m level: E 1050, N 2000, Q 100 + 1.5 − 1.5 = 100.
        /// Station 200 reads 100 (azimuth 300) at 50, so its orientation is 250; point 201 read at
        /// 150 has azimuth 400 = 0, zenith 90 gon, 20 m: Dr = 20·sin 81° = 19.75377,
        /// Q = 100 + 1.6 + 20·cos 81° − 1.0 = 103.72869.
        /// </summary>
        private static void LibrettoDueStazioni()
        {
            Riga("1", "100", 0, 0, 0, 1.5, 0);
            Riga("2", "101", 0, 100, 10, 0, 1.5);
            Riga("2", "200", 100, 100, 50, 0, 1.5);
            Riga("1", "200", 0, 0, 0, 1.6, 0);
            Riga("2", "100", 50, 100, 50, 0, 1.6);
            Riga("2", "201", 150, 90, 20, 0, 1.0);
        }

        [Fact]
        public void Elaborazione_DueStazioni_CoordinateComeACalcoloAMano()
        {
            LibrettoDueStazioni();
            Solutore.fai_locali();
            DatiLavoro.DatiPunto[] L = DatiLavoro.Libretto;
            Vicino(1000, L[1].EST_LOC); Vicino(2010, L[1].NORD_LOC); Vicino(100, L[1].QUOTA_ASS);
            Vicino(1050, L[3].EST_LOC); Vicino(2000, L[3].NORD_LOC); Vicino(100, L[3].QUOTA_ASS);
            Vicino(1050, L[5].EST_LOC); Vicino(2019.754, L[5].NORD_LOC); Vicino(103.729, L[5].QUOTA_ASS);
            Assert.Equal("*", L[2].SA);
            Assert.Equal("*", L[4].SI);
            // Forward and back sight between the stations agree: chart 1 shows one zero row.
            Assert.Equal(string.Format("100-200|{0:F3}|{0:F3}", 0.0), File.ReadAllText(SettaggiGlobali.DirTMP + "scr5dia.tmp").Trim());
        }

        [Fact]
        public void Elaborazione_LetturaSoloAngoli_NonFermaIlCalcolo()
        {
            // 103 is read with angles only, so it has no coordinates of its own; 101 is read twice.
            Riga("1", "100", 0, 0, 0, 1.5, 0);
            Riga("2", "101", 0, 100, 10, 0, 1.5);
            Riga("2", "103", 200, 100, 0, 0, 1.5);
            Riga("2", "102", 100, 100, 20, 0, 1.5);
            Riga("2", "101", 0, 100, 10.01, 0, 1.5);
            Solutore.fai_locali();
            Vicino(1020, DatiLavoro.Libretto[3].EST_LOC); Vicino(2000, DatiLavoro.Libretto[3].NORD_LOC);
            Assert.Equal(string.Format("101|100-100|{0:F3}|{1:F3}", 0.01, 0.0), File.ReadAllText(SettaggiGlobali.DirTMP + "scr4dia.tmp").Trim());
        }

        [Theory]
        [InlineData(true, 100.6)]
        [InlineData(false, 101.6)]
        public void AltezzaPrismaZero_SiRipeteSoloSeImpostato(bool Ripeti, double Quota)
        {
            SettaggiGlobali.CBRipHPrisma = Ripeti;
            LibrettoDueStazioni();
            // Prism height 0 after 201 (1.0): Q = 100 + 1.6 + 0 − 1.0 with the repeat, − 0 without.
            Riga("2", "202", 250, 100, 10, 0, 0);
            Solutore.fai_locali();
            Vicino(Quota, DatiLavoro.Libretto[6].QUOTA_ASS);
            Vicino(1060, DatiLavoro.Libretto[6].EST_LOC);
        }

        [Fact]
        public void Ribattuti_ScartiEIntersezioneInversa()
        {
            // Points P0 (1020,2030), P1 (1040,2035), P2 (1030,1980), all at height 101.5 − 1.5 = 100,
            // seen level from both stations; from 200 the distance to P0 is 0.02 m long.
            double[,] P = { { 1020, 2030 }, { 1040, 2035 }, { 1030, 1980 } };
            Riga("1", "100", 0, 0, 0, 1.5, 0);
            Riga("2", "200", 100, 100, 50, 0, 1.5);
            for (int k = 0; k < 3; k++)
                Riga("2", "P" + k, Solutore.Cal_Azip(1000, 2000, P[k, 0], P[k, 1]) * 200 / Math.PI, 100, Solutore.Distanza2D(1000, 2000, P[k, 0], P[k, 1]), 0, 1.5);
            Riga("1", "200", 0, 0, 0, 1.5, 0);
            Riga("2", "100", 100, 100, 50, 0, 1.5);
            for (int k = 0; k < 3; k++)
                Riga("2", "P" + k, Solutore.Cal_Azip(1050, 2000, P[k, 0], P[k, 1]) * 200 / Math.PI - 200, 100, Solutore.Distanza2D(1050, 2000, P[k, 0], P[k, 1]) + (k == 0 ? 0.02 : 0), 0, 1.5);
            Solutore.fai_locali();
            Assert.StartsWith(string.Format("P0|100-200|{0:F3}|{1:F3}", 0.02, 0.0), File.ReadAllText(SettaggiGlobali.DirTMP + "scr4dia.tmp"));
            // Station 200 resected on P0, P1, P2 falls on its traverse position.
            Assert.Equal(1, Solutore.IndAgen);
            Assert.Equal("P0-P1-P2", Solutore.Agen[0].Punti);
            Vicino(0, Convert.ToDouble(Solutore.Agen[0].ScartoP));
            Assert.Equal("", Solutore.Agen[1].Punti);
        }

        [Fact]
        public void Angoli_QuadrantiEIntervalloZeroDuePi()
        {
            Vicino(Math.PI / 2, Solutore.TrovaAngolo(0, 0, 0, 10));
            Vicino(1.5 * Math.PI, Solutore.TrovaAngolo(0, 0, 0, -10));
            Vicino(Math.PI / 2, Solutore.Cal_Azip(0, 0, 10, 0));
            Vicino(1.25 * Math.PI, Solutore.Cal_Azip(0, 0, -10, -10));
            // Just below the +x axis: atan2 gives −1e-17, and −1e-17 + 2π rounds to 2π.
            double a = Solutore.TrovaAngolo(0, 0, 1, -1e-17);
            Assert.True(a >= 0 && a < 2 * Math.PI);
        }

        [Fact]
        public void InterrogaAngoli_AngoloRettoE100Gon()
        {
            FinLavoro.Calcola_InterrogaAngolo(new double[] { 10, 0, 0, 0, 0, 0, 0, 10, 0 }, 3);
            Assert.Contains(string.Format("{0:F4}g.", 100.0), FinLavoro.Stringa);
            Assert.Contains(string.Format("{0:F4}g", 300.0), FinLavoro.Stringa);
        }

        /// <summary>Opens a Utility problem on a one-section file and presses "Calculate".</summary>
        private static T Calcola<T>(string File_, string Sezione, string Load) where T : Form, new()
        {
            File.WriteAllText(SettaggiGlobali.DirTMP + File_, "[P:Prova]\r\n" + Sezione);
            T f = new T();
            typeof(T).GetField("NomeProblema").SetValue(f, "Prova");
            typeof(T).GetMethod(Load, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { f, EventArgs.Empty });
            typeof(T).GetMethod("button1_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { f, EventArgs.Empty });
            return f;
        }

        /// <summary>Empties one box and presses "Calculate" again; returns the warnings shown.</summary>
        private static int CalcolaConCampoVuoto(Form f, string Campo)
        {
            ((TextBox)f.GetType().GetField(Campo, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Text = "";
            return FormsTests.Messaggi(() => f.GetType().GetMethod("button1_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { f, EventArgs.Empty }));
        }

        private static string Testo(Form f, string Campo)
        {
            return ((Control)f.GetType().GetField(Campo, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Text;
        }

        private static double Numero(string Testo, string Prima)
        {
            return Convert.ToDouble(Regex.Match(Testo, Regex.Escape(Prima) + @"\s*(-?[0-9]+[.,][0-9]+)").Groups[1].Value);
        }

        [Fact]
        public void SnelliusPothenot_StazioneDaTrePuntiNoti()
        {
            // P (E100,N100) sees A (100,300) at azimuth 0, B (200,100) at 100, C (0,0) at 250 gon.
            IntInversaSmelliusPothenot f = Calcola<IntInversaSmelliusPothenot>("intinv_smepot.tmp",
                "AN=300\r\nAE=100\r\nBN=100\r\nBE=200\r\nCN=0\r\nCE=0\r\nAPB=100\r\nBPC=150\r\n", "IntInversaSmelliusPothenot_Load");
            string R = Testo(f, "TB_Risultati");
            Vicino(100, Numero(R, "Nord ="));
            Vicino(100, Numero(R, "Est ="));
            Assert.Contains("APB=100", File.ReadAllText(SettaggiGlobali.DirTMP + "intinv_smepot.tmp"));
            Assert.Equal(1, CalcolaConCampoVuoto(f, "TB_AngAPB"));
        }

        [Fact]
        public void SnelliusAmplificato_DueStazioni()
        {
            // P1 (E0,N0), P2 (E100,N0), A (0,100), B (50,50), C (100,100): from P1, A at 0, B at 50,
            // P2 at 100 gon; from P2, P1 at 300, B at 350, C at 400: every angle is 50 gon.
            IntSmelliusAmpli f = Calcola<IntSmelliusAmpli>("intmet_smeamp.tmp",
                "AN=100\r\nAE=0\r\nBN=50\r\nBE=50\r\nCN=100\r\nCE=100\r\nAP1B=50\r\nBP1P2=50\r\nP1P2B=50\r\nBP2C=50\r\n", "IntSmelliusAmpli_Load");
            string R = Testo(f, "TB_Risultati");
            string P2 = R.Substring(R.IndexOf("P2:"));
            Vicino(0, Numero(R, "Nord =")); Vicino(0, Numero(R, "Est ="));
            Vicino(0, Numero(P2, "Nord =")); Vicino(100, Numero(P2, "Est ="));
            Assert.Equal(1, CalcolaConCampoVuoto(f, "TB_CNord"));
        }

        [Fact]
        public void Hansen_DueStazioniDaDuePuntiNoti()
        {
            // A (E0,N0), B (E0,N100), P1 (E50,N20), P2 (E60,N80); each angle is read clockwise at
            // the middle point from the first to the last, e.g. AP1P2 at P1 from A to P2.
            DopIntInvHansen f = Calcola<DopIntInvHansen>("dopint_invhan.tmp",
                "AN=0\r\nAE=0\r\nBN=100\r\nBE=0\r\nAP1P2=134.7375\r\nP1P2A=30.4529\r\nBP1P2=46.0752\r\nP1P2B=109.9696\r\n", "IntInversaSmelliusPothenot_Load");
            Vicino(20, Convert.ToDouble(Testo(f, "LB_NordP1"))); Vicino(50, Convert.ToDouble(Testo(f, "LB_EstP1")));
            Vicino(80, Convert.ToDouble(Testo(f, "LB_NordP2"))); Vicino(60, Convert.ToDouble(Testo(f, "LB_EstP2")));
            Assert.Equal(1, CalcolaConCampoVuoto(f, "TB_AEst"));
            Vicino(20, Convert.ToDouble(Testo(f, "LB_NordP1")));
        }

        [Fact]
        public void StazioneFuoriCentro_RiportataAlCentro()
        {
            // Centre (N0,E0); station 2 m East of it reads the centre at 300 gon, the far point
            // (N1000,E0) at 400 − atan(2/1000) = 399.8727 and (N0,E1000) at 100.
            StazioeFuoricentro f = Calcola<StazioeFuoricentro>("staz_fuoricen.tmp",
                "CN=0\r\nCE=0\r\nDIRC=300\r\nECC=2\r\nP=1000|0|399.8727\r\nP=0|1000|100\r\nP=\r\n", "IntInversaSmelliusPothenot_Load");
            string R = Testo(f, "TB_Risultati");
            Vicino(0, Numero(R, "Punto (P): Nord ="));
            Vicino(2, Numero(R, "Est ="));
        }
    }
}
