/*
 * Tests for saving and reloading the job file, the job list, backups, windows titled in English,
 * demo-mode refusals, the field-book editor and manual input. xUnit builds a new instance for each
 * test, so the constructor rebuilds the temporary folders and the shared static job data (three
 * points, header lines, client data) before every test. Windows are opened with Show and driven
 * through reflection: Campo reads private fields and Esegui calls click handlers. TitoloMessaggio
 * answers or closes modal boxes from a timer while an action is blocked. The tests work on static
 * state, so the order of steps inside each test matters.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using welveVan;
using welveVan.Libretto;
using Xunit;

namespace welveVan.Tests
{
    /// <summary>
    /// The job file (.PGC) and the job windows: save and reload, the job list, the backups, the
    /// English titles and what demo refuses.
    /// </summary>
    public class LavoroTests
    {
        /// <summary>
        /// Instance members only, public or private, so Campo and Esegui never reach static fields
        /// or handlers.
        /// </summary>
        const BindingFlags Tutti = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        static readonly char Sep = Path.DirectorySeparatorChar;
        /// <summary>
        /// Ends with the separator, so names such as "Dati" or "mappa.dxf" can be appended
        /// directly.
        /// </summary>
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "lavoro-tests") + Sep;

        public LavoroTests()
        {
            // Screen size and Italian language are set before any window opens; with ITA the demo
            // refusal box is titled "Versione Dimostrativa".
            DatiApplicazione.SchermoLarghezza = 240;
            DatiApplicazione.SchermoAltezza = 320;
            SettaggiGlobali.PFCodeLanguage = "ITA";
            // Deleting the whole tree keeps files from earlier tests, such as ALTRO.PGC or backup
            // copies, out of listings and directory checks.
            if (Directory.Exists(Dir)) Directory.Delete(Dir, true);
            SettaggiGlobali.DirLavori = Dir + "Dati" + Sep;
            SettaggiGlobali.DirLavoriBackup = Dir + "Bak" + Sep;
            // Only the job folder is created here; the backup folder is left for the code under
            // test.
            Directory.CreateDirectory(SettaggiGlobali.DirLavori);
            // The job is PROVA, and the duplicate test reads the saved job back as DirLavori +
            // "PROVA.PGC".
            SettaggiGlobali.Lavoro = "PROVA";
            SettaggiGlobali.SalvataggioInCorso = false;

            // The main window with no controls: the job code only calls its loader and its
            // raster/DXF reset, which use the shared data.
            FinLavoro Fin = (FinLavoro)FormatterServices.GetUninitializedObject(typeof(FinLavoro));
            // The form's constructor never ran, so the finalizer must not run on its uninitialised
            // fields.
            GC.SuppressFinalize(Fin);
            Finestre.FinWork = Fin;
            Lavoro.PuliziaVariabili();

            // Header lines and client data that the reload test expects back unchanged from the
            // file.
            SettaggiGlobali.PregeoLinea0 = "0|15032021|1|A000|0010|56|ROSSI MARIO|GEOMETRA|VERONA|";
            SettaggiGlobali.PregeoLinea9 = "9|120.5|10|100|0|8.00-G|FR|STAZIONE TOTALE|";
            SettaggiGlobali.DatiCliente = "BIANCHI|Via Roma 1|||||Rilievo villetta|";
            // The reload test sets this to 0 before loading, so reading 5 afterwards shows it came
            // from the file.
            SettaggiGlobali.ModalitaInput = 5;
            // One type "1" row and two type "2" rows; the last argument is the input backup, six
            // values joined by "§". The job list reports "2" points for this job.
            DatiLavoro.ListaPtAdd("1", "100", 0, 0, 0, "staz", 1.5, 0, 1000, 2000, 50, "0.0000§0.0000§0.0000§0.000§1.500§5");
            DatiLavoro.ListaPtAdd("2", "101", 123.4567, 99.1, 25.3, "spigolo", 1.5, 1.3, 1010.2, 2020.1, 50.2, "123.4567§99.1000§25.3000§1.300§1.500§5");
            DatiLavoro.ListaPtAdd("2", "102", 210.05, 100.2, 12.25, "recinto", 1.5, 1.3, 990.4, 2005.3, 49.7, "210.0500§100.2000§12.2500§1.300§1.500§5");
        }

        /// <summary>
        /// GetField returns null for a name that does not exist, so a misspelt field fails here
        /// with a NullReferenceException.
        /// </summary>
        static object Campo(object o, string Nome)
        {
            return o.GetType().GetField(Nome, Tutti).GetValue(o);
        }

        static void Esegui(object o, string Metodo)
        {
            // The form itself is passed as sender; the handler must take exactly two parameters,
            // or Invoke throws.
            o.GetType().GetMethod(Metodo, Tutti).Invoke(o, new object[] { o, EventArgs.Empty });
        }

        /// <summary>
        /// Runs an action that shows a message box and returns its title: the box is closed, or
        /// with an answer given, it and every box after it get that answer.
        /// </summary>
        static string TitoloMessaggio(Action Azione, DialogResult Risposta = DialogResult.None)
        {
            // Stays null when no modal box appears during the action.
            string Titolo = null;
            // The Windows Forms timer ticks on the UI thread, and a modal box's message loop keeps
            // pumping, so ticks arrive while Azione is blocked.
            Timer t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Modal)
                    {
                        // Only the first box's title is kept.
                        Titolo = Titolo ?? f.Text;
                        // Setting DialogResult closes the box. The timer keeps running, so every
                        // later box in the same action gets the same answer.
                        if (Risposta != DialogResult.None) { f.DialogResult = Risposta; break; }
                        // With no answer, only the first box is closed and the timer stops.
                        f.Close();
                        t.Stop();
                        break;
                    }
            };
            t.Start();
            Azione();
            // Stops a timer that is still running when answers were being given.
            t.Stop();
            return Titolo;
        }

        [Fact]
        public void SalvaERicarica_RestituisceLibrettoContorniEIntestazione()
        {
            // Values different from the defaults, so that reloading them proves they were read
            // from the file.
            DatiLavoro.Libretto[2].Tipologia = "Recinzione";
            DatiLavoro.ContorniLibretto.Add("Particella §P|45|12|4|100.000|100§NC|101§NC|102§NC|100§NC|");
            DatiLavoro.DatiRotazioneDXF.Path = Dir + "mappa.dxf";
            DatiLavoro.DatiRotazioneDXF.DXF_Calibrato = true;
            DatiLavoro.DatiRotazioneDXF.scala = 0.9995;
            DatiLavoro.DatiRotazioneDXF.DatiRototDXF[0].Nome = "101";
            DatiLavoro.DatiRotazioneDXF.DatiRototDXF[0].EstCatast = 1500.25;
            DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF = 1;

            // 0 is the success code; the write-failure test expects 1.
            Assert.Equal(0, Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), false));

            // What the job manager does before loading a job
            Finestre.FinWork.EliminaRaster();
            // Raster and DXF are cleared on the uninitialised main window, which works only
            // because these calls use the shared data.
            Finestre.FinWork.EliminaDXF();
            // The field book, point count and input mode are emptied, so every value asserted
            // below must come from the file.
            DatiLavoro.ResettaLibretto();
            DatiLavoro.NumPtRil = 0;
            SettaggiGlobali.ModalitaInput = 0;
            Finestre.FinWork.CaricaLavoroImpostato();

            Assert.Equal(3, DatiLavoro.NumPtRil);
            DatiLavoro.DatiPunto p = DatiLavoro.Libretto[1];
            // Comparing two object arrays checks all twelve fields of the row in one assert.
            Assert.Equal(new object[] { "2", "101", 123.4567, 99.1, 25.3, "spigolo", 1.5, 1.3, 1010.2, 2020.1, 50.2, "123.4567§99.1000§25.3000§1.300§1.500§5" },
                new object[] { p.Tipo, p.Nome, p.Dato1, p.Dato2, p.Dato3, p.Nota, p.HStazione, p.HPrisma, p.EST_LOC, p.NORD_LOC, p.QUOTA_ASS, p.DatiInputBackup });
            Assert.Equal("1", DatiLavoro.Libretto[0].Tipo);
            Assert.Equal("Recinzione", DatiLavoro.Libretto[2].Tipologia);
            Assert.Equal("Particella §P|45|12|4|100.000|100§NC|101§NC|102§NC|100§NC|", Assert.Single(DatiLavoro.ContorniLibretto));
            Assert.Equal("0|15032021|1|A000|0010|56|ROSSI MARIO|GEOMETRA|VERONA|", SettaggiGlobali.PregeoLinea0);
            Assert.Equal("9|120.5|10|100|0|8.00-G|FR|STAZIONE TOTALE|", SettaggiGlobali.PregeoLinea9);
            Assert.Equal("BIANCHI|Via Roma 1|||||Rilievo villetta|", SettaggiGlobali.DatiCliente);
            Assert.Equal(5, SettaggiGlobali.ModalitaInput);
            Assert.Equal(Dir + "mappa.dxf", DatiLavoro.DatiRotazioneDXF.Path);
            Assert.True(DatiLavoro.DatiRotazioneDXF.DXF_Calibrato);
            Assert.Equal(0.9995, DatiLavoro.DatiRotazioneDXF.scala);
            Assert.Equal(1, DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF);
            Assert.Equal(1500.25, DatiLavoro.DatiRotazioneDXF.DatiRototDXF[0].EstCatast);
        }

        [Fact]
        public void SalvaDatiLavoro_NonPuoScrivere_Restituisce1()
        {
            // A folder with the job file's name cannot be opened as a file, so the save fails and
            // returns 1.
            Directory.CreateDirectory(Dir + "NONFILE.PGC");
            Assert.Equal(1, Lavoro.SalvaDatiLavoro(Dir + "NONFILE.PGC", false));
        }

        [Fact]
        public void ElencoLavori_MostraDataEPuntiDelFileSalvato()
        {
            Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), false);
            // A date of seven characters is listed as it stands.
            File.WriteAllText(SettaggiGlobali.DirLavori + "ALTRO.PGC", File.ReadAllText(Lavoro.FileLavoro()).Replace("15032021", "1503202"));

            FinLavImposta f = new FinLavImposta();
            f.Show();
            // Sorted by name, because the test does not rely on the order of the table's rows.
            DataRow[] r = ((DataTable)Campo(f, "dtElencoLavori")).Rows.Cast<DataRow>().OrderBy(x => (string)x[0]).ToArray();
            Assert.Equal(new object[] { "ALTRO", "1503202", "2" }, r[0].ItemArray);
            Assert.Equal(new object[] { "PROVA", "15/03/21", "2" }, r[1].ItemArray);
            f.Close();
        }

        [Fact]
        public void Backup_SalvataggioConCopia_SiVedeESiRipristina()
        {
            // The first save, with backup on, writes the two-type-2-point job.
            Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), true);
            DatiLavoro.ListaPtAdd("2", "103", 300, 100, 10, "", 1.5, 1.3, 0, 0, 0, "");
            // The second save keeps the first file (2 points) as the backup copy
            Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), true);

            FinLavGestBackUpFile f = new FinLavGestBackUpFile();
            f.Show();
            // The backup row shows the job name in column 0 and the point count "2" of the file
            // that was overwritten, not 3.
            DataRow r = ((DataTable)Campo(f, "dtBackup")).Rows[0];
            Assert.Equal("PROVA", r[0]);
            Assert.Equal("2", r[2]);
            f.Close();
        }

        [Fact]
        public void DuplicaConTitoloInglese_CreaIlLavoro()
        {
            SettaggiGlobali.PFCodeLanguage = "ENG";
            Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), false);

            PFGInputLavoro f = new PFGInputLavoro();
            // The title goes through Trd.Trad with the language set to ENG.
            f.TitoloSchermata = Trd.Trad("Duplica lavoro£Copy job");
            f.NomeFile = "COPY PROVA";
            f.PathFile = Lavoro.FileLavoro();
            f.Show();
            Esegui(f, "PB_Salva_Click");

            Assert.True(f.Conferma);
            Assert.Equal("COPY PROVA", SettaggiGlobali.Lavoro);
            // The duplicate must be byte-for-byte the same text as the source job file.
            Assert.Equal(File.ReadAllText(SettaggiGlobali.DirLavori + "PROVA.PGC"), File.ReadAllText(SettaggiGlobali.DirLavori + "COPY PROVA.PGC"));
        }

        [Fact]
        public void PregeoConTitoloInglese_ApreIlFileDaCaricare()
        {
            SettaggiGlobali.PFCodeLanguage = "ENG";
            File.WriteAllText(Dir + "P.DAT", "0|15032021|1|A000|0010|56|ROSSI|GEOMETRA|VERONA|\r\n");

            Pregeo.PregeoInOut f = new Pregeo.PregeoInOut();
            f.TitoloFinestra = Trd.Trad("Carica file pregeo£Load dat file");
            f.NomeFileDaCaricare = "P.DAT";
            // The folder is given without a trailing separator.
            f.PercorsoFileDaCaricare = Dir.TrimEnd(Sep);
            f.Show();

            // The file was found and loaded: the name label is shown and the text box starts with
            // the file's first line.
            Assert.True(((Label)Campo(f, "LB_NomeFile")).Visible);
            Assert.StartsWith("0|15032021|", ((TextBox)Campo(f, "TB_File")).Text);
            f.Close();
        }

        [Fact]
        public void Demo_RifiutaNuovoDuplicaElimina()
        {
            // Demo mode is on from here to the end of the test.
            Protezione.Demo = 1;
            // Two saved jobs, so duplicate and delete have a job other than the current one to
            // work on.
            Lavoro.SalvaDatiLavoro(SettaggiGlobali.DirLavori + "ALTRO.PGC", false);
            Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), false);

            FinLavImposta f = new FinLavImposta();
            f.Show();
            // The row of the job that is not current is selected for duplicate and delete
            ((DataGrid)Campo(f, "DG_ListaLavori")).CurrentRowIndex = ((DataTable)Campo(f, "dtElencoLavori")).Rows[0][0].ToString() == "ALTRO" ? 0 : 1;
            foreach (string Pulsante in new[] { "PB_Nuovo_Click", "PB_Duplica_Click", "PB_Elimina_Click" })
                Assert.Equal("Versione Dimostrativa", TitoloMessaggio(() => Esegui(f, Pulsante)));
            f.Close();

            // GetFiles order is not fixed, so names are sorted. No file was added or removed.
            Assert.Equal(new[] { "ALTRO.PGC", "PROVA.PGC" }, Array.ConvertAll(Directory.GetFiles(SettaggiGlobali.DirLavori), Path.GetFileName).OrderBy(n => n));
            // The current job did not change.
            Assert.Equal("PROVA", SettaggiGlobali.Lavoro);
        }

        /// <summary>The field-book editor on the job, as the toolbar's "Modifica" opens it.</summary>
        static FinLavEdita Editor()
        {
            // Set with exactly one trailing separator before the editor opens.
            SettaggiGlobali.DirProgramma = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Sep) + Sep;
            FinLavEdita f = new FinLavEdita();
            f.Show();
            return f;
        }

        [Fact]
        public void Editor_NuovaRiga_InserisceUnaRigaVuota()
        {
            // With 0, the inserted row is given an empty name, as asserted below.
            SettaggiGlobali.NumAutomatica = 0;
            FinLavEdita f = Editor();
            ((DataGrid)Campo(f, "dataGrid1")).CurrentRowIndex = 1;
            // The blank row goes in at the current row, index 1, pushing 101 and 102 down to 2 and
            // 3.
            Esegui(f, "PB_NuovaRiga_Click");
            Esegui(f, "PB_Salva_Click");

            // Three rows plus the blank one, kept by the save.
            Assert.Equal(4, DatiLavoro.NumPtRil);
            Assert.Equal(new object[] { "2", "", 0.0, 0.0 }, new object[] { DatiLavoro.Libretto[1].Tipo, DatiLavoro.Libretto[1].Nome, DatiLavoro.Libretto[1].Dato1, DatiLavoro.Libretto[1].EST_LOC });
            Assert.Equal(new[] { "100", "101", "102" }, new[] { DatiLavoro.Libretto[0].Nome, DatiLavoro.Libretto[2].Nome, DatiLavoro.Libretto[3].Nome });
        }

        /// <summary>
        /// "Delete line" on the grid's blank new row asks nothing and removes nothing; after a
        /// cell visit has started the overlay's timer, saving and closing stops it.
        /// </summary>
        [Fact]
        public void Editor_EliminaSullaRigaNuova_NonCancellaEChiudendoFermaIlTimer()
        {
            FinLavEdita f = Editor();
            DataGrid Griglia = (DataGrid)Campo(f, "dataGrid1");
            // Visiting a cell starts the overlay's timer.
            Griglia.CurrentRowIndex = 1;
            Timer T = (Timer)Campo(f, "timer1");
            Assert.True(T.Enabled);
            // Rows 0 to 2 hold the three points, so index 3 is the grid's blank new row.
            Griglia.CurrentRowIndex = 3;
            // OK is only a fallback answer; a null title shows no box was raised.
            Assert.Null(TitoloMessaggio(() => Esegui(f, "PB_EliminaRiga_Click"), DialogResult.OK));
            Esegui(f, "PB_Salva_Click");

            // No point was removed.
            Assert.Equal(3, DatiLavoro.NumPtRil);
            // Saving and closing stopped the timer.
            Assert.False(T.Enabled);
        }

        [Fact]
        public void Editor_EliminaTuttiIContorni_SalvaSenzaContorni()
        {
            DatiLavoro.ContorniLibretto.Add("Particella §P|45|12|4|100.000|100§NC|101§NC|102§NC|100§NC|");
            Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), false);
            FinLavEdita f = Editor();
            ((TabControl)Campo(f, "TC_Menu")).SelectedIndex = 2;
            // OK answers every confirmation box the delete raises.
            TitoloMessaggio(() => Esegui(f, "PB_Elimina_Click"), DialogResult.OK);
            Esegui(f, "PB_Salva_Click");

            Assert.Empty(DatiLavoro.ContorniLibretto);
            // The saved file must no longer contain the contour text.
            Assert.DoesNotContain("Particella", File.ReadAllText(Lavoro.FileLavoro()));
        }

        /// <summary>
        /// Manual input in decimal mode: the row's input backup holds the readings as typed, so
        /// restoring the input data after they were changed gives them back.
        /// </summary>
        [Fact]
        public void InputManuale_RipristinoDatiInput_RidaLeLettureDigitate()
        {
            SettaggiGlobali.DirProgramma = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Sep) + Sep;
            // Decimal display while the first point is typed.
            SettaggiGlobali.VisualizzaSessagesimali = false;
            // As the start sets them: the polling interval and the instrument the window reads.
            SettaggiGlobali.NumSecondiIndervalloInterrStrum = 10;
            IterazioneStrumento.ParametriStrumento.Titolo = "SOKKIA serie SET";
            // Also stored in Finestre, where other code finds the manual input window.
            PFGInputManuale f = Finestre.FinInputManuale = new PFGInputManuale();
            f.Show();
            ((TextBox)Campo(f, "Tb_NomePunto")).Text = "103";
            ((TextBox)Campo(f, "Tb_ACamp")).Text = "12.3456";
            ((TextBox)Campo(f, "Tb_Zen")).Text = "98.7654";
            ((TextBox)Campo(f, "Tb_DInc")).Text = "45.678";
            // The first measurement becomes row 3, after the three constructor points.
            Esegui(f, "PB_SalvaMisura_Click");
            // Sexagesimal display, station height left empty: the point is saved with the decimal
            // angles and height 0.
            SettaggiGlobali.VisualizzaSessagesimali = true;
            // The flag is raised while the texts are changed and lowered before saving.
            typeof(PFGInputManuale).GetField("InEdit", Tutti).SetValue(f, true);
            ((TextBox)Campo(f, "Tb_NomePunto")).Text = "104";
            ((TextBox)Campo(f, "Tb_ACamp")).Text = "12° 30' 36''";
            ((TextBox)Campo(f, "TB_HStaz")).Text = "";
            typeof(PFGInputManuale).GetField("InEdit", Tutti).SetValue(f, false);
            // "12° 30' 36''" is 12 + 30/60 + 36/3600 = 12.51 decimal degrees, and the empty
            // station height is saved as 0.
            Esegui(f, "PB_SalvaMisura_Click");
            SettaggiGlobali.VisualizzaSessagesimali = false;
            // The polling interval goes down to 1 s, not to 0.
            NumericUpDown Intervallo = (NumericUpDown)Campo(f, "NUD_Intervallo");
            // Starting at 1, a step down must not reach 0.
            Intervallo.Value = 1;
            Intervallo.DownButton();
            // The interval stays 1 s, which is 1000 ms.
            Assert.Equal(1000, ((Timer)Campo(f, "Tmr_Intervallo")).Interval);
            // Continuous polling stops when the window is closed.
            ((RadioButton)Campo(f, "RB_Continuo")).Checked = true;
            // Choosing continuous polling starts the timer.
            Assert.True(((Timer)Campo(f, "Tmr_Intervallo")).Enabled);
            Esegui(f, "PB_Chiudi_Click");
            Assert.False(((Timer)Campo(f, "Tmr_Intervallo")).Enabled);
            DatiLavoro.DatiPunto[] L = DatiLavoro.Libretto;
            Assert.Equal("103", L[3].Nome);
            // The backup keeps the readings with four decimals, so 45.678 is stored as 45.6780.
            Assert.StartsWith("12.3456§98.7654§45.6780§", L[3].DatiInputBackup);
            Assert.Equal(new object[] { "104", 12.51, 12.51, 0.0 }, new object[] { L[4].Nome, L[4].Dato1, L[4].AngCampagna, L[4].HStazione });

            // The readings are overwritten, so only the backup can restore them.
            L[3].Dato1 = L[3].Dato2 = L[3].Dato3 = 1;
            PFGRipristinaDatiInput r = new PFGRipristinaDatiInput();
            r.Show();
            // Yes confirms the restore box or boxes.
            TitoloMessaggio(() => Esegui(r, "PB_Prosegui_Click"), DialogResult.Yes);
            Assert.Equal(new[] { 12.3456, 98.7654, 45.678 }, new[] { L[3].Dato1, L[3].Dato2, L[3].Dato3 });
        }
    }
}
