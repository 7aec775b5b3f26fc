using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using welveVan.NuoviPunti;
using welveVan.Topografia;
using Xunit;

namespace welveVan.Tests
{
    /// <summary>
    /// The new-point constructions of the main window's bottom icon row and the map queries, run as a
    /// user does: icon, taps on the map, input panel, "Yes" on the status panel, then in the summary
    /// dialog station, "Preview" and "Insert point". The job is computed by the program from its
    /// readings: station 100 at E 5, N -10, Q 100 (instrument and prisms 1.5) sees 101 A (0,0,100),
    /// 102 B (10,0,102), 103 C (10,10,104), 104 D (0,10,102), 105 P (3,7,101) and station 200
    /// (-5,5,100), which sights 100 back. Inserted points are read back after computing the job again
    /// from the readings the dialog wrote.
    /// </summary>
    public class NuoviPuntiTests : IDisposable
    {
        const BindingFlags Tutti = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        static readonly Dictionary<char, double[]> Punti = new Dictionary<char, double[]>
        {
            { 'A', new double[] { 0, 0, 100 } }, { 'B', new double[] { 10, 0, 102 } }, { 'C', new double[] { 10, 10, 104 } },
            { 'D', new double[] { 0, 10, 102 } }, { 'P', new double[] { 3, 7, 101 } },
        };
        readonly string Cartella = Path.Combine(Path.GetTempPath(), "nuovipunti-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        readonly FinLavoro Fin;
        readonly Timer Risponditore = new Timer { Interval = 100 };
        readonly HashSet<Form> Viste = new HashSet<Form>();
        readonly List<string> Aperte = new List<string>();
        readonly List<string> Anteprima = new List<string>();
        Action<Form> Riepilogo;
        Exception Errore;

        public NuoviPuntiTests()
        {
            SettaggiGlobali.CaricaImpostazioni();
            DatiApplicazione.Titolo = "selviTra Mobile";
            DatiApplicazione.SchermoAltezza = Screen.PrimaryScreen.Bounds.Height;
            DatiApplicazione.SchermoLarghezza = Screen.PrimaryScreen.Bounds.Width;
            Directory.CreateDirectory(Cartella);
            File.Copy(SettaggiGlobali.FileIni, Cartella + "welveVan.INI");
            SettaggiGlobali.FileIni = Cartella + "welveVan.INI";
            SettaggiGlobali.DirTMP = Cartella;
            SettaggiGlobali.ConnessioneAutomatica = false;
            SettaggiGlobali.SaltaPassaggio = false;
            SettaggiGlobali.ImpostatoOsnap = true;
            SettaggiGlobali.Est1 = 5; SettaggiGlobali.Nord1 = -10; SettaggiGlobali.Quota1 = 100; SettaggiGlobali.Rot1 = 0;
            SettaggiGlobali.ForzaLocali = true; SettaggiGlobali.MediaRib = false; SettaggiGlobali.FaiTipo = false;
            DatiApplicazione.Comando = 0;
            DatiApplicazione.Fase = 0;
            DatiApplicazione.SelPtTopografico = false;
            DatiApplicazione.Contorno = false;

            // Modal windows are answered from their own message loop, the topmost first: the summary
            // dialog as the test says, the preview is read and closed, a message box gets "Yes".
            Risponditore.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x != Fin && x.Modal && x.Visible);
                if (f == null || !Viste.Add(f)) return;
                Aperte.Add(f.GetType().Name);
                if (f is SoloGrafica) Anteprima.AddRange(((SoloGrafica)f).ListaOggetti.Cast<string>().Where(o => o.StartsWith("NPT|")));
                if (f.GetType().Name == "MessageBoxForm") f.DialogResult = DialogResult.Yes;
                // Posted, so that the timer is free for the windows the dialog opens in turn.
                else f.BeginInvoke((Action)(() =>
                {
                    try { if (f is Riepilogo1 || f is Riepilogo2) Riepilogo(f); else f.Close(); }
                    catch (Exception x) { Errore = x; f.Close(); }
                }));
            };
            Risponditore.Start();
            Riepilogo = Inserisci;
            Finestre.FinWork = Fin = new FinLavoro();
            Fin.Show();
            Fin.Tmr_AutoSalvataggio.Enabled = false;

            Lavoro();
            Tocca(Centro("ZoomAll"));
            Fin.Refresh();
            Aperte.Clear();
        }

        public void Dispose()
        {
            Risponditore.Dispose();
            Fin.TmrChiusura.Enabled = false;
            Campo<Timer>(Fin, "Tmr_GestTime").Enabled = false;
            Fin.SalvaPerUscita = true;
            Fin.Dispose();
            Directory.Delete(Cartella, true);
        }

        /// <summary>The job, in place of the one open, computed.</summary>
        void Lavoro()
        {
            welveVan.Libretto.Lavoro.PuliziaVariabili();
            DatiLavoro.ListaPtAdd("1", "100", 0, 0, 0, "", 1.5, 0, 0, 0, 0, "");
            foreach (KeyValuePair<char, double[]> p in Punti) Battuta("10" + (1 + "ABCDP".IndexOf(p.Key)), 5, -10, 100, p.Value, 0);
            Battuta("200", 5, -10, 100, new double[] { -5, 5, 100 }, 0);
            DatiLavoro.ListaPtAdd("1", "200", 0, 0, 0, "", 1.5, 0, 0, 0, 0, "");
            Battuta("100", -5, 5, 100, new double[] { 5, -10, 100 }, 50);
            Calcola();
        }

        /// <summary>A reading from a station (circle zero to North, or read at Lettura) to a point.</summary>
        static void Battuta(string Nome, double E, double N, double Q, double[] P, double Lettura)
        {
            double Dr = Math.Sqrt(Math.Pow(P[0] - E, 2) + Math.Pow(P[1] - N, 2)), Dq = P[2] - Q;
            double Az = Math.Atan2(P[0] - E, P[1] - N) * 200 / Math.PI;
            DatiLavoro.ListaPtAdd("2", Nome, Lettura > 0 ? Lettura : (Az + 400) % 400, Math.Atan2(Dr, Dq) * 200 / Math.PI,
                Math.Sqrt(Dr * Dr + Dq * Dq), "", 0, 1.5, 0, 0, 0, "");
        }

        /// <summary>Computes the job from its readings, as "Compute and draw" does.</summary>
        void Calcola()
        {
            typeof(FinLavoro).GetMethod("TrasportaDatiInput", Tutti).Invoke(Fin, null);
            Solutore.fai_locali();
        }

        static T Campo<T>(object o, string Nome)
        {
            return (T)o.GetType().GetField(Nome, Tutti).GetValue(o);
        }

        static void Premi(object o, string Bottone)
        {
            Campo<Button>(o, Bottone).PerformClick();
        }

        Point Centro(string Icona)
        {
            Rectangle r = Campo<Rectangle>(Fin, Icona);
            return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
        }

        /// <summary>A tap on the window: press and release at the same point.</summary>
        void Tocca(Point P)
        {
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, P.X, P.Y, 0);
            typeof(Control).GetMethod("OnMouseDown", Tutti).Invoke(Fin, new object[] { e });
            typeof(Control).GetMethod("OnMouseUp", Tutti).Invoke(Fin, new object[] { e });
        }

        /// <summary>The icon, then a tap on each named point of the map.</summary>
        void Avvia(string Icona, string Prese)
        {
            Tocca(Centro(Icona));
            Rectangle A = SettaggiGlobali.AreaDisegno;
            foreach (char c in Prese)
                Tocca(new Point(A.Left + (int)Math.Round((Punti[c][0] - SettaggiGlobali.ActualZoom.MinEst) * SettaggiGlobali.RappDis),
                    A.Bottom - (int)Math.Round((Punti[c][1] - SettaggiGlobali.ActualZoom.MinNord) * SettaggiGlobali.RappDis)));
        }

        /// <summary>Station 100, "Preview", "Insert point(s)", then "Ok" on the result.</summary>
        static void Inserisci(Form f)
        {
            Campo<ComboBox>(f, "CB_NuoviPuntiStazione").SelectedIndex = 1;
            Premi(f, "button4");
            Premi(f, "button6");
            Premi(f, f is Riepilogo1 ? "Bt_Ok" : "BT_Ok");
        }

        /// <summary>
        /// The rows inserted after station 100's readings, as "name E N Q" in name order, once the job
        /// is computed again; station 200 must follow them.
        /// </summary>
        string Nuovi()
        {
            Calcola();
            DatiLavoro.DatiPunto[] L = DatiLavoro.Libretto;
            List<string> R = new List<string>();
            int i = 7;
            for (; L[i].Tipo == "2"; i++)
                R.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1:F3} {2:F3} {3:F3}", L[i].Nome, L[i].EST_LOC, L[i].NORD_LOC, L[i].QUOTA_ASS));
            Assert.Equal("200", L[i].Nome);
            Assert.Equal(i + 2, DatiLavoro.NumPtRil);
            R.Sort(StringComparer.Ordinal);
            return string.Join("; ", R);
        }

        [Theory]
        [InlineData("RecPuntoMedio", "AB", "", "", "106 5.000 0.000 101.000")]
        // From B, 5 m along the slope of AB with its height: AB rises 2 over 10.198 m (3D), so the
        // rise is 2 * 5 / 10.198 = 0.981 and the plan length sqrt(25 - 0.981²) = 4.903.
        [InlineData("RecAllungamento", "AB", "TB_NP_Allungamento=5 RB_NP_Allungamento_B RB_NP_Allungamento_Altim CB_NP_Allungamento_Altim", "BT_ConfermaAllungamentoNP", "106 14.903 0.000 102.981")]
        // From A, 5 m in plan with its height: AB falls 2 over 10 m in plan back towards A, so 1.
        [InlineData("RecAllungamento", "AB", "TB_NP_Allungamento=5 RB_NP_Allungamento_A RB_NP_Allungamento_Plan CB_NP_Allungamento_Altim", "BT_ConfermaAllungamentoNP", "106 -5.000 0.000 99.000")]
        [InlineData("RecIntersezione", "ACBD", "", "", "106 5.000 5.000 0.000")]
        [InlineData("RecParallelog", "ABC", "", "", "106 0.000 10.000 102.000")]
        [InlineData("RecIntersezPerpend", "ABP", "", "", "106 3.000 0.000 0.000")]
        [InlineData("RecSegParallelo", "AB", "TB_NP_Segmento=2 RB_NP_Segmento_SX", "BT_NP_Conferma_Segmento", "106 0.000 2.000 100.000; 107 10.000 2.000 102.000")]
        [InlineData("RecSegParallelo", "AB", "TB_NP_Segmento=2 RB_NP_Segmento_DX", "BT_NP_Conferma_Segmento", "106 0.000 -2.000 100.000; 107 10.000 -2.000 102.000")]
        // Radius 13 on the 10 m chord AB: the centre lies sqrt(169 - 25) = 12 from the chord's middle
        // on the side opposite the curve; 3 stakes split the arc (2 * atan(5 / 12) = 45.24°) in 4,
        // heights from A's to B's in 4 steps.
        [InlineData("RecPicchettaCurva", "AB", "TB_NP_Curva_Raggio=13 TB_NP_Curva_Picchetti=3 RB_NP_Curva_SX", "BT_NP_Curva_Conferma", "106 2.450 0.748 100.500; 107 5.000 1.000 101.000; 108 7.550 0.748 101.500")]
        [InlineData("RecPicchettaCurva", "AB", "TB_NP_Curva_Raggio=13 TB_NP_Curva_Picchetti=3 RB_NP_Curva_DX", "BT_NP_Curva_Conferma", "106 2.450 -0.748 100.500; 107 5.000 -1.000 101.000; 108 7.550 -0.748 101.500")]
        // C to B runs South, its left is East: centre (-2, 5), the stake 13 m East of it.
        [InlineData("RecPicchettaCurva", "CB", "TB_NP_Curva_Raggio=13 TB_NP_Curva_Picchetti=1 RB_NP_Curva_SX", "BT_NP_Curva_Conferma", "106 11.000 5.000 103.000")]
        [InlineData("RecDiviSegN", "AB", "TB_NP_DivisioneSegmento=4", "BT_NP_DivisioneSegmento", "106 2.500 0.000 100.500; 107 5.000 0.000 101.000; 108 7.500 0.000 101.500")]
        // The circle through A, B, C has centre (5,5) and radius 7.071; 4 stakes clockwise from
        // North, or from A (A itself left out).
        [InlineData("RecCerchio3Pn", "ABC", "TB_NP_Cerchio_Picchetti=4 RB_NP_Cerchio_Ortog", "BT_NP_Cerchio_Conferma", "106 5.000 12.071 0.000; 107 12.071 5.000 0.000; 108 5.000 -2.071 0.000; 109 -2.071 5.000 0.000")]
        [InlineData("RecCerchio3Pn", "ABC", "TB_NP_Cerchio_Picchetti=4 RB_NP_Cerchio_Da1pt", "BT_NP_Cerchio_Conferma", "106 0.000 10.000 0.000; 107 10.000 10.000 0.000; 108 10.000 0.000 0.000")]
        // The arc from A through B to C on that circle: 3 stakes split its 180° from C.
        [InlineData("RecArco3Pn", "ABC", "TB_NP_Arco3pt_Picchi=3", "BT_NP_Arco3pt_Conferma", "106 12.071 5.000 0.000; 107 10.000 0.000 0.000; 108 5.000 -2.071 0.000")]
        // 6 from A and 8 from B on the 10 m base: the right angle is at the new point, 3.6 along AB.
        [InlineData("RecTrilaterazione", "AB", "TB_NP_Trilateraz_DistA=6 TB_NP_Trilateraz_DistB=8 RB_NP_Trilateraz_Sx", "BT_NP_Trilateraz_Conferma", "106 3.600 4.800 100.000")]
        [InlineData("RecTrilaterazione", "AB", "TB_NP_Trilateraz_DistA=6 TB_NP_Trilateraz_DistB=8 RB_NP_Trilateraz_Dx", "BT_NP_Trilateraz_Conferma", "106 3.600 -4.800 100.000")]
        public void NuovoPunto_DallIconaAlLibretto(string Icona, string Prese, string Pannello, string Conferma, string Atteso)
        {
            Avvia(Icona, Prese);
            foreach (string v in Pannello.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (v.Contains("=")) Campo<TextBox>(Fin, v.Split('=')[0]).Text = v.Split('=')[1];
                else if (Campo<Control>(Fin, v) is CheckBox) Campo<CheckBox>(Fin, v).Checked = true;
                else Campo<RadioButton>(Fin, v).Checked = true;
            }
            if (Conferma != "") Premi(Fin, Conferma);
            Premi(Fin, "Bt_StatusOk");

            Assert.Null(Errore);
            Assert.DoesNotContain("MessageBoxForm", Aperte);
            Assert.Equal(Atteso, Nuovi());
            // The preview drew each new point.
            Assert.Equal(Atteso.Split(';').Length, Anteprima.Count);
            Assert.False(Campo<Panel>(Fin, "Pnl_Status").Visible || Campo<Panel>(Fin, "Pnl_NuoviPuntiUtil").Visible);
        }

        [Fact]
        public void UltimaStazione_DopoUnLavoroPiuLungo()
        {
            // A 20-row job was open before this one: the rows past the book's end are blanked, not
            // empty. The midpoint of AB goes after station 200's only reading, named 201.
            DatiLavoro.NumPtRil = 20;
            Lavoro();
            Riepilogo = f =>
            {
                Campo<ComboBox>(f, "CB_NuoviPuntiStazione").SelectedIndex = 2;
                Premi(f, "button6");
                Premi(f, "Bt_Ok");
            };
            Avvia("RecPuntoMedio", "AB");
            Premi(Fin, "Bt_StatusOk");

            Assert.Null(Errore);
            Assert.Equal(10, DatiLavoro.NumPtRil);
            Calcola();
            DatiLavoro.DatiPunto R = DatiLavoro.Libretto[9];
            Assert.Equal("201 5.000 0.000 101.000", string.Format(CultureInfo.InvariantCulture, "{0} {1:F3} {2:F3} {3:F3}", R.Nome, R.EST_LOC, R.NORD_LOC, R.QUOTA_ASS));
        }

        [Fact]
        public void AllineamentoESquadro_UnPuntoPerRigaConNomeENota()
        {
            // Chosen once and cancelled, then used: each time the construction opens its panel.
            Avvia("RecAllineaSquad", "AB");
            Premi(Fin, "button5");
            Avvia("RecAllineaSquad", "AB");
            // Progressive 4, offset 3 on the right; then 2 further on, 3 on the left.
            foreach (string[] r in new[] { new[] { "4", "0", "3", "P1", "Picchetto" }, new[] { "0", "2", "-3", "P2", "" } })
            {
                Premi(Fin, "BT_NP_AllineaSq_Ins");
                Campo<TextBox>(Fin, "TB_NP_AllineaSq_Ins_Prog").Text = r[0];
                Campo<TextBox>(Fin, "TB_NP_AllineaSq_Ins_Parz").Text = r[1];
                Campo<TextBox>(Fin, "TB_NP_AllineaSq_Ins_Sq").Text = r[2];
                Campo<TextBox>(Fin, "TB_NP_AllineaSq_Ins_Nome").Text = r[3];
                Campo<ComboBox>(Fin, "CB_NP_AllineaSq_Ins_Nota").SelectedItem = r[4];
                Premi(Fin, "BT_NP_AllineaSq_Ins_Conferma");
            }
            Premi(Fin, "BT_NP_AllineaSq_Conf");
            Premi(Fin, "Bt_StatusOk");

            Assert.Null(Errore);
            Assert.DoesNotContain("MessageBoxForm", Aperte);
            // Heights follow AB's slope: 100 + 2 * 4 / 10 and 100 + 2 * 6 / 10.
            Assert.Equal("P1 4.000 -3.000 100.800; P2 6.000 3.000 101.200", Nuovi());
            Assert.Equal("Picchetto", DatiLavoro.Libretto.First(p => p.Nome == "P1").Nota);
            Assert.Equal(2, Anteprima.Count);
        }

        [Theory]
        [InlineData("RecPuntoMedio", "")]
        [InlineData("RecSegParallelo", "BT_NP_Conferma_Segmento")]
        public void Riepilogo_StazioneDalNomeLungo(string Icona, string Conferma)
        {
            // A station name longer than four characters is offered like the others.
            DatiLavoro.Libretto[7].Nome = "STAZ200";
            List<string> Stazioni = new List<string>();
            Riepilogo = f =>
            {
                ComboBox c = Campo<ComboBox>(f, "CB_NuoviPuntiStazione");
                Stazioni.AddRange(c.Items.Cast<object>().Select(c.GetItemText));
                Premi(f, "button5");
            };
            Avvia(Icona, "AB");
            Campo<TextBox>(Fin, "TB_NP_Segmento").Text = "2";
            if (Conferma != "") Premi(Fin, Conferma);
            Premi(Fin, "Bt_StatusOk");

            Assert.Null(Errore);
            Assert.Equal(new[] { "", "100", "STAZ200" }, Stazioni);
        }

        [Theory]
        [InlineData("button11")]   // "No" on the status panel
        [InlineData("button5")]    // "Cancel" on the input panel
        [InlineData("Chiudi")]     // "Close" in the summary dialog
        public void Annulla_NessunPuntoInserito(string Come)
        {
            Riepilogo = f => Premi(f, "button5");
            Avvia("RecSegParallelo", "AB");
            Campo<TextBox>(Fin, "TB_NP_Segmento").Text = "2";
            if (Come != "button5") Premi(Fin, "BT_NP_Conferma_Segmento");
            Premi(Fin, Come == "Chiudi" ? "Bt_StatusOk" : Come);

            Assert.Equal(9, DatiLavoro.NumPtRil);
            Assert.Equal(Come == "Chiudi" ? new[] { "Riepilogo2" } : new string[0], Aperte.ToArray());
            Assert.False(Campo<Panel>(Fin, "Pnl_Status").Visible);
            Assert.Equal(Come == "button11", Campo<Panel>(Fin, "Pnl_NuoviPuntiUtil").Visible);
        }

        [Fact]
        public void InterrogaCoordinate_UltimoPuntoToccato()
        {
            // B, then C with the result still open: the panel shows C alone.
            Avvia("RecIntCoordinate", "B");
            Avvia("RecIntCoordinate", "C");
            Assert.True(Campo<Panel>(Fin, "Menu_Tool").Visible);
            Assert.Contains("103", Campo<Label>(Fin, "LB_Origine").Text);
            Assert.Equal(new[] { "10.000", "10.000", "104.000" }, new[] { "LB_Est", "LB_Nord", "LB_Quota" }
                .Select(l => Campo<Label>(Fin, l).Text.Split(':')[1].Trim()));
        }

        [Fact]
        public void InterrogaDistanza_AC()
        {
            // A (0,0,100) to C (10,10,104): 14.142 in plan, sqrt(200 + 16) = 14.697 in space, 4 up,
            // direction 50 gon, slope 4 / 14.142 = 28.284 %.
            Avvia("RecIntDist", "AC");
            Assert.True(Campo<Panel>(Fin, "panel14").Visible);
            Assert.Equal(new[] { "14.142", "14.697", "4.000", "50.000", "28.284" },
                (Campo<Label>(Fin, "Lb_Dist2D").Text + Campo<Label>(Fin, "Lb_Direz").Text).Split('=').Skip(1).Select(t => t.Trim().Split(' ')[0]));
        }

        [Theory]
        [InlineData("ABCDA")]
        [InlineData("ABCD")]
        public void InterrogaArea_Quadrato(string Prese)
        {
            // A B C D, back to A or not: 100 m², plan perimeter 40, each side rises or falls 2 m:
            // 4 * 10.198.
            Avvia("RecIntArea", Prese);
            Tocca(Centro("RecIntArea"));
            Assert.True(Campo<Panel>(Fin, "panel15").Visible);
            Assert.Equal(new[] { "4", "100.00", "40.00", "40.79" }, new[] { "Lb_NumVert", "Lb_Area", "Lb_PerimPiano", "Lb_PerimQuota" }
                .Select(l => Campo<Label>(Fin, l).Text.Split(':')[1].Trim().Split(' ')[0]));
        }

        [Fact]
        public void InterrogaAngoli_AngoloVerticaleInGon()
        {
            // At A, side A-P rises 1 over 7.616 (8.3106 gon) and side A-B 2 over 10 (12.5666 gon):
            // 4.2549 gon apart; in plan atan2(7, 3) = 74.2238 gon.
            Avvia("RecIntAngoli", "PAB");
            Assert.True(Campo<Panel>(Fin, "panel16").Visible);
            Assert.Equal(new[] { "4.2549", "74.2238", "325.7762" },
                Campo<Label>(Fin, "Lb_DZenith").Text.Split('=').Skip(1).Select(t => t.Trim().Split('g')[0]));
        }
    }
}

