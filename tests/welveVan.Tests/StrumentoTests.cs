using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using welveVan;
using welveVan.Libretto;
using welveVan.Strumento;
using Xunit;

namespace welveVan.Tests
{
    /// <summary>
    /// The instrument link through the real SerialPort on a pty pair (socat): the far end is the
    /// SOKKIA stand-in (stubs/stazione_sokkia) or the test itself. Needs LD_PRELOAD=stubs/libptyserial.so.
    /// Station (1000, 2000, 100) hs 1.5, orientation 0; target (1030, 2040, 103) hp 1.5
    /// gives "50090 961849 409666".
    /// </summary>
    public class StrumentoTests : IDisposable
    {
        static readonly string Radice = TrovaRadice();
        /// <summary>
        /// Unique per instance, and xUnit builds a new instance for each test, so every test gets
        /// its own links, target file and raw files.
        /// </summary>
        readonly string Cartella = Path.Combine(Path.GetTempPath(), "strum-" + Guid.NewGuid().ToString("N"));
        string LatoProgramma => Path.Combine(Cartella, "A");
        string LatoStrumento => Path.Combine(Cartella, "B");
        /// <summary>
        /// Stazione stays null in tests that write to the port themselves; Dispose skips nulls.
        /// </summary>
        Process Socat, Stazione;

        public StrumentoTests()
        {
            // Checked before anything else, so a missing preload fails with this message instead
            // of a later error on opening the port.
            Assert.True((Environment.GetEnvironmentVariable("LD_PRELOAD") ?? "").Contains("libptyserial.so"),
                "LD_PRELOAD must name stubs/libptyserial.so (see README), else SerialPort cannot open a pty");
            Directory.CreateDirectory(Cartella);
            // raw with echo=0 passes bytes unchanged and echoes nothing back, so each side reads
            // only what the other side wrote.
            Socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={LatoProgramma} pty,raw,echo=0,link={LatoStrumento}") { UseShellExecute = false });
            // Attendi returns quietly on timeout, so the assert on the next line is what turns a
            // missing pair into a failure.
            Attendi(() => File.Exists(LatoProgramma) && File.Exists(LatoStrumento), 5000);
            Assert.True(File.Exists(LatoStrumento), "socat did not create the pty pair");

            // Trailing "/" because the driver folder is used as a path prefix.
            SettaggiGlobali.DirDrv = Path.Combine(Radice, "src", "Data", "Drv") + "/";
            // Loaded once, as the main window's Load does; a main window built by another test
            // has loaded it too, and a title listed twice leaves its codes zeroed.
            SettaggiGlobali.ListaStrumInterrogabili.Clear();
            // Loaded right after the Clear, so each title is listed once and its codes are not
            // zeroed.
            SettaggiGlobali.CaricaDatiInterrStrum();
            IterazioneStrumento.ParametriStrumento.Titolo = "SOKKIA serie SET";
            IterazioneStrumento.ParametriStrumento.Porta = LatoProgramma;
            // Called last, once the list is loaded and the title and port are set.
            IterazioneStrumento.InizializzaCodiciGestioneStrumento();
        }

        public void Dispose()
        {
            foreach (Process p in new[] { Stazione, Socat })
                if (p != null && !p.HasExited) { p.Kill(); p.WaitForExit(2000); }
            // Recursive delete, which also removes the pty links, the target file and any raw
            // files the test wrote.
            Directory.Delete(Cartella, true);
            // Rows added by a test would otherwise count for the next one.
            DatiLavoro.NumPtRil = 0;
        }

        /// <summary>
        /// The stand-in stands on (1000, 2000, 100) with hs 1.5; "O E N Q hp": its orientation and
        /// the prism it sights, read again at each request.
        /// </summary>
        void Bersaglio(string OENQhp)
        {
            File.WriteAllText(Path.Combine(Cartella, "bersaglio"), "1000 2000 100 1.5 " + OENQhp);
        }

        void AvviaStazione(string OENQhp)
        {
            string Programma = Path.Combine(Radice, "stubs", "stazione_sokkia");
            Assert.True(File.Exists(Programma), "build the stand-in first: gcc -O2 -o stubs/stazione_sokkia stubs/stazione_sokkia.c -lm");
            Bersaglio(OENQhp);
            Stazione = Process.Start(new ProcessStartInfo(Programma, LatoStrumento + " " + Path.Combine(Cartella, "bersaglio")) { UseShellExecute = false });
        }

        [Fact]
        public void TestTrasmissione_MostraLaMisuraDelloStrumento()
        {
            // Worked reading: dE 30, dN 40, horizontal 50, dh 3, slope √2509 = 50.0899, so 50090
            // mm; azimuth atan(30/40) = 40.9666 gon; zenith acos(3/50.0899) = 96.1849 gon.
            AvviaStazione("0 1030 2040 103 1.5");
            SuThreadUI(() =>
            {
                Finestre.TestTrasmissione = new TestComunicazione();
                Finestre.TestTrasmissione.Show();
                // The port is opened after the form is shown, so the form exists when a reading
                // arrives.
                PFCommConf.ImpostaPorta();
                Invoca(Finestre.TestTrasmissione, "BT_LanciaMisura_Click");
                Label Dist = Campo<Label>(Finestre.TestTrasmissione, "LB_Dato3");
                // The label starts at "0", so any change means the reading has arrived.
                Attendi(() => Dist.Text != "0", 5000);
                // The raw "409666", "961849" and "50090" are shown as gon to four decimals and
                // metres to three.
                Assert.Equal("40.9666", Campo<Label>(Finestre.TestTrasmissione, "LB_Dato1").Text);
                Assert.Equal("96.1849", Campo<Label>(Finestre.TestTrasmissione, "LB_Dato2").Text);
                Assert.Equal("50.090", Dist.Text);
            });
        }

        [Fact]
        public void InputManuale_MisuraEPoiSoloAngoli()
        {
            AvviaStazione("0 1030 2040 103 1.5");
            SuThreadUI(() =>
            {
                Finestre.FinInputManuale = new PFGInputManuale();
                // Window 4, the manual input, is made the active window, so incoming readings go
                // to its boxes.
                Finestre.Attiva = 4;
                PFCommConf.ImpostaPorta();
                // The request is sent directly, without a button on the form.
                IterazioneStrumento.InviaRichiestaLettura();
                TextBox DInc = Campo<TextBox>(Finestre.FinInputManuale, "Tb_DInc");
                Attendi(() => DInc.Text == "50.090", 5000);
                Assert.Equal("50.090", DInc.Text);
                Assert.Equal("40.9666", Campo<TextBox>(Finestre.FinInputManuale, "Tb_ACamp").Text);
                // 50.090·sin(96.1849 gon) ≈ 50.0001: the horizontal distance comes from the slope
                // distance rounded to the millimetre.
                Assert.Equal("50.0001", Campo<TextBox>(Finestre.FinInputManuale, "TB_DistR").Text);
                // 50.090·cos(96.1849 gon) ≈ 3.000, matching the dh of 3 above.
                Assert.Equal("3.0000", Campo<TextBox>(Finestre.FinInputManuale, "Tb_Dislvl").Text);

                // Prism moved: angles only refresh the angles and keep the slope distance.
                Bersaglio("0 1000 2050 100 1.5");
                IterazioneStrumento.InviaRichiestaAngoli();
                TextBox ACamp = Campo<TextBox>(Finestre.FinInputManuale, "Tb_ACamp");
                Attendi(() => ACamp.Text == "0.0000", 5000);
                Assert.Equal("0.0000", ACamp.Text);
                // The true distance is now 50 m, but the slope distance box keeps the earlier
                // 50.090.
                Assert.Equal("50.090", DInc.Text);
            });
        }

        [Fact]
        public void LineaRicompostaDaLettureParziali_EInstradataSecondoAttiva()
        {
            // The test plays the instrument itself; the 5 s timeout bounds the wait for the
            // program's one-byte answer.
            using (SerialPort Strumento = new SerialPort(LatoStrumento) { ReadTimeout = 5000 })
            {
                Strumento.Open();
                SuThreadUI(() =>
                {
                    Finestre.TestTrasmissione = new TestComunicazione();
                    Finestre.TestTrasmissione.Show();
                    Finestre.FinInputManuale = new PFGInputManuale();
                    Finestre.Attiva = 4;
                    PFCommConf.ImpostaPorta();
                    // The line "50090 961849 409666\r\n" is split across four writes 300 ms apart,
                    // so the program receives it in parts and must join them up to the line end.
                    foreach (string Pezzo in new[] { "50090 96", "1849 409", "666\r", "\n" })
                    {
                        Strumento.Write(Pezzo);
                        // The condition is never true, so this only pumps messages for the full
                        // 300 ms.
                        Attendi(() => false, 300);
                    }
                    TextBox DInc = Campo<TextBox>(Finestre.FinInputManuale, "Tb_DInc");
                    Attendi(() => DInc.Text == "50.090", 5000);
                    Assert.Equal("40.9666", Campo<TextBox>(Finestre.FinInputManuale, "Tb_ACamp").Text);
                    // A line that is parsed is answered with one DC2 byte (0x12).
                    Assert.Equal(0x12, Strumento.ReadByte());
                    // Window 4 is in front: the transmission test underneath gets nothing.
                    Assert.Equal("0", Campo<Label>(Finestre.TestTrasmissione, "LB_Dato3").Text);
                });
            }
        }

        [Fact]
        public void RiceviDati_RiceveIByteGrezzi()
        {
            // Raw data goes to the test folder, under job PROVA with extension raw.
            SettaggiGlobali.DirFileStrum = Cartella;
            SettaggiGlobali.Lavoro = "PROVA";
            SettaggiGlobali.EstensioneStrumento = "raw";
            // A 1 s timeout, so the read that is expected to time out at the end fails fast.
            using (SerialPort Strumento = new SerialPort(LatoStrumento) { ReadTimeout = 1000 })
            {
                Strumento.Open();
                SuThreadUI(() =>
                {
                    Finestre.RicezioneDati = new RiceviDati();
                    Finestre.RicezioneDati.Show();
                    PFCommConf.ImpostaPorta();
                    string Dati = "1 ST A 1.500\r\n2 PT B 50090 961849 409666\r\n";
                    Strumento.Write(Dati);
                    // All characters are ASCII, so the byte count equals the string length once
                    // everything has arrived.
                    Attendi(() => Finestre.RicezioneDati.LB_NumByte.Text == Dati.Length.ToString(), 5000);
                    // Shown exactly as received, CR LF included.
                    Assert.Equal(Dati, Finestre.RicezioneDati.TB_DatiRicevuti.Text);
                    Assert.Equal(Dati.Length, RiceviDati.ContatoreByte);
                    // Not parsed: no DC2 answer.
                    Assert.Throws<TimeoutException>(() => Strumento.ReadByte());
                });
            }
        }

        [Fact]
        public void StazioneLibera_CalcolataDaiPuntiNoti()
        {
            DatiLavoro.NumPtRil = 0;
            // Known points with coordinates only: P1 is the target of the first measure and P2
            // (950, 2020, 98) of the second.
            DatiLavoro.ListaPtAdd("2", "P1", 0, 0, 0, "", 0, 0, 1030, 2040, 103, "");
            DatiLavoro.ListaPtAdd("2", "P2", 0, 0, 0, "", 0, 0, 950, 2020, 98, "");
            // Orientation 37: the instrument's circle zero is 37 gon off, so the free-station
            // computation must solve for it.
            AvviaStazione("37 1030 2040 103 1.5");
            SuThreadUI(() =>
            {
                FinestraLavoro();
                AperturaATerra A = Finestre.FinAperturaATerra = new AperturaATerra();
                // Set before Show.
                A.CreaStazioneLibera = true;
                A.Show();
                PFCommConf.ImpostaPorta();
                Campo<TextBox>(A, "TB_HStazione").Text = "1.5";
                Campo<TextBox>(A, "TB_HPrisma").Text = "1.5";
                Label Dist = Campo<Label>(A, "LB_Distanza");
                for (int i = 0; i < 2; i++)
                {
                    Bersaglio("37 " + (i == 0 ? "1030 2040 103" : "950 2020 98") + " 1.5");
                    Campo<ComboBox>(A, "CB_Punto").SelectedIndex = i;
                    string Prima = Dist.Text;
                    Invoca(A, "BT_Misura_Click");
                    // Slope distances differ (50.09 to P1, √2904 ≈ 53.89 to P2), so waiting for a
                    // change ensures the second Add does not take the first distance.
                    Attendi(() => Dist.Text != Prima, 5000);
                    Assert.NotEqual(Prima, Dist.Text);
                    Invoca(A, "BT_Aggiungi_Click");
                }
                Invoca(A, "BT_Conferma_Click");
                Assert.False(A.AzioneAnnulla);
                // The station is recovered at its true 1000/2000/100 within 2 mm despite the
                // circle offset.
                Assert.InRange(FinLavoro.AperturaTerra_Est, 999.998, 1000.002);
                Assert.InRange(FinLavoro.AperturaTerra_Nord, 1999.998, 2000.002);
                Assert.InRange(FinLavoro.AperturaTerra_Quota, 99.998, 100.002);
                // One entry per Add.
                Assert.Equal(2, FinLavoro.DatiStazioneLibera.Count);
            });
        }

        /// <summary>
        /// Stake out from the menu: ground orientation on S1 with backsight B (the instrument's
        /// circle is 37 gon off), then the prism 1 m east of the target T.
        /// </summary>
        [Fact]
        public void Tracciamento_DopoAperturaATerra_MostraLoScostamento()
        {
            DatiLavoro.NumPtRil = 0;
            // Station S1 with hs 1.5, backsight B and stake-out target T, all with known
            // coordinates.
            DatiLavoro.ListaPtAdd("1", "S1", 0, 0, 0, "", 1.5, 0, 1000, 2000, 100, "");
            DatiLavoro.ListaPtAdd("2", "B", 0, 0, 0, "", 1.5, 0, 950, 2020, 98, "");
            DatiLavoro.ListaPtAdd("2", "T", 0, 0, 0, "", 1.5, 0, 1030, 2040, 103, "");
            // Prism height 0 throughout, so the reported point is the prism centre.
            AvviaStazione("37 950 2020 98 0");
            SuThreadUI(() =>
            {
                FinestraLavoro();
                // The menu item opens the ground orientation first; the stake-out window follows
                // after its confirmation.
                Invoca(Finestre.FinWork, "MI_Elabora_Tracciamento_Click");
                AperturaATerra A = Finestre.FinAperturaATerra;
                PFCommConf.ImpostaPorta();
                Campo<ComboBox>(A, "CB_Stazione").SelectedIndex = 0;
                Campo<ComboBox>(A, "CB_Punto").SelectedIndex = 1;
                Campo<TextBox>(A, "TB_HStazione").Text = "1.5";
                TextBox Hz = Campo<TextBox>(A, "TB_Hz");
                // Only angles are read for the backsight; Hz leaves "0" once they arrive.
                Invoca(A, "BT_Angoli_Click");
                Attendi(() => Hz.Text != "0", 5000);
                Invoca(A, "BT_Conferma_Click");

                Tracciamento T = Finestre.FinTracciamento;
                // After confirming, the stake-out window is active, as 41.
                Assert.Equal(41, Finestre.Attiva);
                Campo<ComboBox>(T, "CB_Libretto").SelectedIndex = 4;
                // Prism 1 m east of T (1031 against 1030), so the East offset alone is 1 m.
                Bersaglio("37 1031 2040 103 0");
                IterazioneStrumento.InviaRichiestaLettura();
                // The difference fields stay 0 until a reading has been processed.
                Attendi(() => Campo<double>(T, "Info_XDifferenza") != 0, 5000);
                // −1 here means target minus measured along X: 1030 − 1031.
                Assert.InRange(Campo<double>(T, "Info_XDifferenza"), -1.002, -0.998);
                Assert.InRange(Campo<double>(T, "Info_YDifferenza"), -0.002, 0.002);
                Assert.InRange(Campo<double>(T, "Info_ZDifferenza"), -0.002, 0.002);
                // The same shot in the second face (circle + 200, zenith 400 - Z) gives the same
                // zenith deviation.
                double Z = Campo<double>(T, "Info_AltezzaMisurata"), Scarto = Campo<double>(T, "Info_AltezzaDifferenza");
                // Slope distance rebuilt as horizontal distance / sin z, with gon turned to
                // radians by π/200.
                double DInc = Campo<double>(T, "Info_DistanzaMisurata") / Math.Sin(Z * Math.PI / 200);
                Tracciamento.ScriviDatiElaborati(Campo<double>(T, "Info_AngoloMisurato") + 200, 400 - Z, DInc, false);
                // Compared to six decimal places.
                Assert.Equal(Scarto, Campo<double>(T, "Info_AltezzaDifferenza"), 6);
            });
        }


        /// <summary>
        /// Import from instrument in the main window: the SOKKIA sends its stored job (SDR fixed
        /// columns, format SOK12), Close saves the raw file, Yes imports it and computes.
        /// </summary>
        [Fact]
        public void RiceviDati_SalvaImportaECalcola()
        {
            using (SerialPort Strumento = new SerialPort(LatoStrumento) { ReadTimeout = 1000 })
            {
                Strumento.Open();
                SuThreadUI(() =>
                {
                    // The full main window, so the menu handler and the save/import flow run as in
                    // the program.
                    FinLavoro Fin = FinestraPrincipale();
                    // The rows other tests used are blanked, as the program's reset leaves them.
                    DatiLavoro.NumPtRil = 2;
                    DatiLavoro.ResettaLibretto();
                    DatiLavoro.NumPtRil = 0;
                    SettaggiGlobali.ECodeTracciato = SettaggiGlobali.ParamTracciato = "SOK12";
                    // Opens the receive window, reached later through Finestre.RicezioneDati.
                    Invoca(Fin, "label26_Click");
                    PFCommConf.ImpostaPorta();
                    string Dati = "02TP100" + new string(' ', 29) + "1.500\r\n03NM1.500\r\n09F1    1   40.9666   96.1849   50.090\r\n";
                    Strumento.Write(Dati);
                    Attendi(() => Finestre.RicezioneDati.LB_NumByte.Text == Dati.Length.ToString(), 5000);
                    // Close writes the raw file; its path uses backslashes, replaced so it opens
                    // here.
                    Invoca(Finestre.RicezioneDati, "PB_Chiudi_Click");
                    Assert.Equal(Dati, File.ReadAllText(Finestre.RicezioneDati.PathDelFileRAW.Replace('\\', '/')));
                    // Yes imports and computes: the station row plus one observation, so two rows.
                    Invoca(Finestre.RicezioneDati, "BT_Si_Click");
                    Assert.Equal(2, DatiLavoro.NumPtRil);
                    Assert.Equal("100", DatiLavoro.Libretto[0].Nome);
                    // The imported station sits at 0/0/0 with orientation 0, so the shot lands at
                    // E 30, N 40, Q 3.
                    Assert.InRange(DatiLavoro.Libretto[1].EST_LOC, 29.999, 30.001);
                    Assert.InRange(DatiLavoro.Libretto[1].NORD_LOC, 39.999, 40.001);
                    Assert.InRange(DatiLavoro.Libretto[1].QUOTA_ASS, 2.999, 3.001);
                });
            }
        }

        [Fact]
        public void ConnettiEDisconnetti_DalMenu()
        {
            AvviaStazione("0 1030 2040 103 1.5");
            SuThreadUI(() =>
            {
                FinestraLavoro();
                Finestre.TestTrasmissione = new TestComunicazione();
                Finestre.TestTrasmissione.Show();
                Label Dist = Campo<Label>(Finestre.TestTrasmissione, "LB_Dato3");
                // Connection made through the menu item, not through ImpostaPorta.
                Invoca(Finestre.FinWork, "MI_Strum_Connetti_Click");
                Invoca(Finestre.TestTrasmissione, "BT_LanciaMisura_Click");
                Attendi(() => Dist.Text != "0", 5000);
                Assert.Equal("50.090", Dist.Text);

                // Disconnects and must clear ConnessioneAttiva.
                Invoca(Finestre.FinWork, "MI_Strum_Disconnetti_Click");
                Assert.False(SettaggiGlobali.ConnessioneAttiva);
                // Reset by hand so that any new data would show as a change.
                Dist.Text = "0";
                Invoca(Finestre.TestTrasmissione, "BT_LanciaMisura_Click");
                // Here the full second is expected to run out; a change would mean data still
                // arrived.
                Attendi(() => Dist.Text != "0", 1000);
                Assert.Equal("0", Dist.Text);
            });
        }

        /// <summary>
        /// The main window as Main builds it, its settings saved to a copy; modal windows are
        /// answered by a timer (message boxes get Yes, other dialogs are closed) until the body ends.
        /// </summary>
        FinLavoro FinestraPrincipale()
        {
            // Settings loaded as Main does, before the window is built.
            SettaggiGlobali.CaricaImpostazioni();
            DatiApplicazione.Titolo = "selviTra Mobile";
            DatiApplicazione.SchermoAltezza = Screen.PrimaryScreen.Bounds.Height;
            DatiApplicazione.SchermoLarghezza = Screen.PrimaryScreen.Bounds.Width;
            // The program is pointed at a copy of the INI inside the test folder, so whatever it
            // saves goes there.
            File.Copy(SettaggiGlobali.FileIni, Path.Combine(Cartella, "welveVan.INI"));
            SettaggiGlobali.FileIni = Path.Combine(Cartella, "welveVan.INI");
            // Automatic connection off: only the test's ImpostaPorta opens the port.
            SettaggiGlobali.ConnessioneAutomatica = false;
            FinLavoro Fin = new FinLavoro();
            // A modal dialog runs its own message loop on this thread, and timer ticks still fire
            // there, so the timer can answer dialogs that would otherwise block the body.
            System.Windows.Forms.Timer Risponditore = new System.Windows.Forms.Timer { Interval = 100 };
            Risponditore.Tick += (s, e) =>
            {
                // Once the main window is gone the timer disposes itself and stops.
                if (Fin.IsDisposed) { Risponditore.Dispose(); return; }
                // Copied to an array because closing forms changes OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f != Fin && f.Modal && f.Visible)
                    {
                        // Message boxes, recognised by type name, get Yes; any other modal dialog
                        // is just closed.
                        if (f.GetType().Name == "MessageBoxForm") f.DialogResult = DialogResult.Yes;
                        else f.Close();
                    }
            };
            Risponditore.Start();
            Finestre.FinWork = Fin;
            Fin.Show();
            // The job and the raw files go to the test's folder.
            File.Copy(welveVan.Libretto.Lavoro.FileLavoro(), Path.Combine(Cartella, SettaggiGlobali.Lavoro + ".PGC"));
            SettaggiGlobali.DirLavori = Cartella + "/";
            SettaggiGlobali.DirFileStrum = Path.Combine(Cartella, "RAW Strumento");
            // Set again so this test's program-side link is used whatever the loaded settings
            // name.
            IterazioneStrumento.ParametriStrumento.Porta = LatoProgramma;
            return Fin;
        }
        /// <summary>
        /// The main window with only what the instrument windows use (its timers, an image list)
        /// and the screen size Main records, here the handheld's.
        /// </summary>
        static void FinestraLavoro()
        {
            DatiApplicazione.SchermoLarghezza = 240;
            DatiApplicazione.SchermoAltezza = 320;
            // Built without running any constructor: only the timers and the image list set next
            // exist, the rest are null.
            FinLavoro Fin = (FinLavoro)FormatterServices.GetUninitializedObject(typeof(FinLavoro));
            // No finalizer runs on this partly built object.
            GC.SuppressFinalize(Fin);
            // With TmrChiusura still null, SuThreadUI skips disposing this stub.
            Fin.Tmr_Topcon_GPT3000 = new System.Windows.Forms.Timer();
            Fin.Tmr_TopconGTS300 = new System.Windows.Forms.Timer();
            Fin.Tmr_TopconGTS220 = new System.Windows.Forms.Timer();
            Fin.IL_Grafica = new ImageList();
            Finestre.FinWork = Fin;
        }

        /// <summary>
        /// Runs the body on a UI thread of its own, one for all tests as the program has one, that
        /// pumps messages while it waits; the port and the forms are closed after each body.
        /// </summary>
        static readonly BlockingCollection<Action> CodaUI = AvviaThreadUI();

        static BlockingCollection<Action> AvviaThreadUI()
        {
            BlockingCollection<Action> Coda = new BlockingCollection<Action>();
            // The one consumer of the queue, so bodies run one at a time and in order on the same
            // thread.
            Thread t = new Thread(() =>
            {
                // Invariant culture, so numbers are formatted with "." as the asserts expect, e.g.
                // "50.090".
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                foreach (Action a in Coda.GetConsumingEnumerable()) a();
            });
            // Background, so the thread does not keep the test process alive at the end.
            t.IsBackground = true;
            // STA, as Windows Forms needs.
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            return Coda;
        }

        static void SuThreadUI(Action Corpo)
        {
            Exception Errore = null;
            ManualResetEventSlim Finito = new ManualResetEventSlim();
            // The caught exception is carried back to the test thread, because one thrown on the
            // UI thread would not fail the test.
            CodaUI.Add(() =>
            {
                try { Corpo(); }
                catch (Exception ex) { Errore = ex; }
                finally
                {
                    // The port is closed before the forms are disposed.
                    PFCommConf.ChiudiPorta();
                    foreach (Form f in new Form[] { Finestre.TestTrasmissione, Finestre.FinInputManuale, Finestre.RicezioneDati, Finestre.FinAperturaATerra, Finestre.FinTracciamento })
                        if (f != null) f.Dispose();
                    Finestre.TestTrasmissione = null;
                    Finestre.FinInputManuale = null;
                    Finestre.RicezioneDati = null;
                    Finestre.FinAperturaATerra = null;
                    Finestre.FinTracciamento = null;
                    FinLavoro Fin = Finestre.FinWork;
                    // Only a fully built main window has TmrChiusura; its timers are stopped
                    // before Dispose so no tick runs on a disposed window.
                    if (Fin != null && Fin.TmrChiusura != null)
                    {
                        Fin.TmrChiusura.Enabled = false;
                        Fin.Tmr_AutoSalvataggio.Enabled = false;
                        Fin.SalvaPerUscita = true;
                        Fin.Dispose();
                    }
                    Finestre.FinWork = null;
                    // Set in finally, so the waiting test thread is always released, even when the
                    // body throws.
                    Finito.Set();
                }
            });
            Finito.Wait();
            // Wrapped so the stack trace from the UI thread is kept as the inner exception.
            if (Errore != null) throw new Exception(Errore.Message, Errore);
        }

        static void Attendi(Func<bool> Fatto, int Millisecondi)
        {
            // Returns as soon as the condition holds or the time is up, and never throws on
            // timeout.
            Stopwatch sw = Stopwatch.StartNew();
            while (!Fatto() && sw.ElapsedMilliseconds < Millisecondi)
            {
                // Pumps messages about every 20 ms, so port data and timer events are processed on
                // this UI thread while it waits.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        static T Campo<T>(object o, string Nome)
        {
            // Reads public or private instance fields; a wrong name makes GetField return null and
            // this line throw.
            return (T)o.GetType().GetField(Nome, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static void Invoca(object o, string Metodo)
        {
            // Calls a non-public handler with the object itself as sender and EventArgs.Empty.
            o.GetType().GetMethod(Metodo, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { o, EventArgs.Empty });
        }

        static string TrovaRadice()
        {
            string d = AppDomain.CurrentDomain.BaseDirectory;
            while (d != null && !Directory.Exists(Path.Combine(d, "stubs"))) d = Path.GetDirectoryName(d.TrimEnd('/'));
            return d;
        }
    }
}
