/*
 * Exercises the job's import and export without showing the main window. The constructor points
 * every program folder into a fresh temporary tree, writes an empty job file, copies the shipped
 * STRUM.INI and installs a bare FinLavoro as Finestre.FinWork. Tests build a survey in the static
 * DatiLavoro, drive a form by Show plus reflective calls to its button handlers, then read the
 * written file or import it back and compare rows through Righe. Instrument formats are saved by a
 * brand dialog into a section of STRUM.INI and made active through ECodeTracciato and
 * ParamTracciato before TracciatiImportazione1.CaricaFile reads a raw file. Message boxes are
 * answered by the nested Risposte.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using welveVan.Libretto;
using welveVan.Pregeo;
using welveVan.Topografia;
using welveVan.Varie;
using Xunit;

namespace welveVan.Tests
{
    /// <summary>
    /// Import and export of the job (Pregeo .DAT, ASCII, DXF, job file) through the program's own
    /// forms, the brand dialogs of the instrument formats and the raw-file import. Every folder
    /// is a fresh temporary one; message boxes are answered by Risposte.
    /// </summary>
    public class ImportExportTests : IDisposable
    {
        /// <summary>
        /// The trailing "/" lets the folders below be appended by concatenation.
        /// </summary>
        private readonly string Radice = Path.Combine(Path.GetTempPath(), "ie-" + Guid.NewGuid().ToString("N")) + "/";

        public ImportExportTests()
        {
            SettaggiGlobali.PFCodeLanguage = "ITA";
            // Settings and outputs all point into Radice; outside it, only the shipped files
            // beside the program are read.
            SettaggiGlobali.FileIni = Radice + "welveVan.INI";
            SettaggiGlobali.Lavoro = "PROVA";
            SettaggiGlobali.DirLavori = Radice + "Dati/";
            SettaggiGlobali.DirLavoriBackup = Radice + "Bak/";
            SettaggiGlobali.DirTMP = Radice + "Tmp/";
            SettaggiGlobali.DirFilePregeo = Radice + "Pregeo/";
            SettaggiGlobali.DirFileAscii = Radice + "OutTxt/";
            SettaggiGlobali.DirDisegni = Radice + "Disegni/";
            SettaggiGlobali.DirFilepfCAD = Radice + "Catasto/";
            SettaggiGlobali.DirDrv = Radice + "Drv/";
            // Input mode 5 is defined as field angle, zenith and slope distance. The second
            // Importa sets the mode to 0 and expects the import to restore 5.
            SettaggiGlobali.InMode[5] = "Celerimetrico,Ang. campagna,Zenit,Dist. inclinata";
            SettaggiGlobali.ModalitaInput = 5;
            Directory.CreateDirectory(SettaggiGlobali.DirDrv);
            Directory.CreateDirectory(SettaggiGlobali.DirTMP);
            // The current job's file, as the program always has one (the computation copies it in demo).
            Directory.CreateDirectory(SettaggiGlobali.DirLavori);
            // FileLavoro is built from DirLavori and Lavoro, so this empty file is the job PROVA.
            File.WriteAllText(welveVan.Libretto.Lavoro.FileLavoro(), "");
            // The brand dialogs write their sections into this copy of the shipped STRUM.INI.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Drv", "STRUM.INI"), SettaggiGlobali.DirDrv + "STRUM.INI");
            SettaggiGlobali.SalvataggioInCorso = false;
            // The main window without its controls: these jobs only use its shared-data methods.
            FinLavoro Fin = (FinLavoro)FormatterServices.GetUninitializedObject(typeof(FinLavoro));
            // The finaliser is suppressed so it never runs on an object whose constructor never
            // ran.
            GC.SuppressFinalize(Fin);
            Finestre.FinWork = Fin;
            // Static job state left by earlier tests is cleared.
            DatiLavoro.ResettaLibretto();
            DatiLavoro.NumPtRil = 0;
        }

        public void Dispose()
        {
            Finestre.FinWork = null;
            // The recursive delete removes every folder set above along with it.
            Directory.Delete(Radice, true);
        }

        /// <summary>
        /// Answers the message boxes shown while it lives: the first answer whose key is in the
        /// text, otherwise No; the texts are kept in order.
        /// </summary>
        private sealed class Risposte : IDisposable
        {
            /// <summary>
            /// Box texts in the order they were shown.
            /// </summary>
            public readonly List<string> Testi = new List<string>();
            private readonly Dictionary<string, DialogResult> Chiavi;
            private readonly Timer T = new Timer();

            public Risposte(Dictionary<string, DialogResult> Chiavi = null)
            {
                this.Chiavi = Chiavi ?? new Dictionary<string, DialogResult>();
                T.Interval = 50;
                T.Tick += (s, e) =>
                {
                    foreach (Form F in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // A box that already has a result is not read again, so each box adds one
                        // text.
                        if (F.GetType().Name != "MessageBoxForm" || F.DialogResult != DialogResult.None) continue;
                        // Mono's MessageBoxForm keeps its text in the private field msgbox_text.
                        string Testo = (string)F.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(F);
                        Testi.Add(Testo);
                        // Takes the first key, in dictionary order, that appears in the text; if
                        // none does, the answer is No.
                        F.DialogResult = this.Chiavi.Where(k => Testo.Contains(k.Key)).Select(k => k.Value).DefaultIfEmpty(DialogResult.No).First();
                    }
                };
                T.Start();
            }

            public void Dispose() { T.Dispose(); }
        }

        private static object Campo(object O, string Nome)
        {
            return O.GetType().GetField(Nome, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(O);
        }

        private static void Clic(object O, string Metodo)
        {
            // Handlers receive a null sender.
            O.GetType().GetMethod(Metodo, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(O, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Shows the export form, lets Prepara set its inputs, presses "Esporta" and closes it.
        /// </summary>
        private static void Esporta(Form F, Action<Form> Prepara = null)
        {
            // The form is disposed after the click, so each export uses a new one.
            using (F)
            {
                F.Show();
                // Runs after Show, so the form's load code has set its defaults before Prepara
                // changes them.
                if (Prepara != null) Prepara(F);
                Clic(F, "PB_Esporta_Click");
            }
        }

        /// <summary>
        /// A station, three points and a closed border through them.
        /// </summary>
        private static void Rilievo()
        {
            // Station 100 at E 1000, N 2000, with instrument height 1.55.
            DatiLavoro.ListaPtAdd("1", "100", 0, 0, 0, "STAZ", 1.55, 0, 1000, 2000, 50, "");
            string[] Nomi = { "1", "2", "3" };
            for (int i = 0; i < 3; i++)
            {
                // Points 1, 2 and 3 at E 1010+10i, N 2000+5i²: (1010,2000), (1020,2005) and
                // (1030,2020), all at height 50.25.
                DatiLavoro.ListaPtAdd("2", Nomi[i], 100 + i, 99.5, 20 + i, "SPIGOLO", 0, 1.3, 1010 + 10 * i, 2000 + 5 * i * i, 50.25, "");
                // The named reading fields get the same values as Dato1..3.
                DatiLavoro.Libretto[i + 1].AngCampagna = 100 + i;
                DatiLavoro.Libretto[i + 1].Zenith = 99.5;
                DatiLavoro.Libretto[i + 1].DistInclinata = 20 + i;
                DatiLavoro.Libretto[i + 1].DistRidotta = 20 + i;
            }
            // A closed border through points 1, 2, 3 and back to 1, with NC on each vertex.
            DatiLavoro.ContorniLibretto.Add("Contorno mappale n°|45|12|4|0.000|1§NC|2§NC|3§NC|1§NC|");
        }

        private static void Svuota()
        {
            DatiLavoro.ResettaLibretto();
            DatiLavoro.NumPtRil = 0;
        }

        private static string Righe()
        {
            // One "type|name" per row, in order; the survey above gives "1|100;2|1;2|2;2|3".
            return string.Join(";", Enumerable.Range(0, DatiLavoro.NumPtRil).Select(i => DatiLavoro.Libretto[i].Tipo + "|" + DatiLavoro.Libretto[i].Nome));
        }

        [Fact]
        public void Pregeo_ExportedDat_ImportsBackWithTheBorder()
        {
            Rilievo();
            using (new Risposte())
            {
                // The same form both writes and reads, and the title picks which. The export goes
                // to DirFilePregeo.
                PregeoInOut Scrivi = new PregeoInOut { TitoloFinestra = "Esporta file pregeo", NomeFileDaCaricare = "PROVA.DAT" };
                Scrivi.Show();
                Clic(Scrivi, "PB_Carica_Click");
                string[] Dat = File.ReadAllLines(SettaggiGlobali.DirFilePregeo + "PROVA.DAT");
                // The border's name line is followed by its vertex line: the count 4, then 1, 2,
                // 3, 1 and NC.
                Assert.Equal("7|4|1|2|3|1|NC|", Dat[Array.IndexOf(Dat, "6|Contorno mappale n°|") + 1]);

                Svuota();
                // Reads back the file just written, from the same folder given without its
                // trailing slash.
                PregeoInOut Leggi = new PregeoInOut { TitoloFinestra = "Carica file pregeo", NomeFileDaCaricare = "PROVA.DAT", PercorsoFileDaCaricare = SettaggiGlobali.DirFilePregeo.TrimEnd('/') };
                Leggi.Show();
                Clic(Leggi, "PB_Carica_Click");
            }
            Assert.Equal("1|100;2|1;2|2;2|3", Righe());
            // Row 3 is point 3, whose field angle is 100 + 2.
            Assert.Equal(102, DatiLavoro.Libretto[3].Dato1, 4);
            Assert.Single(DatiLavoro.ContorniLibretto);
            Assert.EndsWith("|1§NC|2§NC|3§NC|1§NC|", (string)DatiLavoro.ContorniLibretto[0]);
            Assert.StartsWith("Contorno mappale n°|", (string)DatiLavoro.ContorniLibretto[0]);
        }

        [Fact]
        public void Ascii_SeparatorLayouts_ImportBackTheSameRows()
        {
            Rilievo();
            string Atteso = Righe();
            // Layouts 2 and 3 of the ASCII export, with separators 4 and 1 of its list
            // respectively.
            foreach (int Formato in new[] { 2, 3 })
            {
                // The import replaces the rows, so the survey is rebuilt before each export.
                Svuota();
                Rilievo();
                // Boxes containing "eliminarli" or "sovrascrivere" are answered Yes, so the
                // existing rows are dropped and the second pass overwrites PROVA.TXT.
                using (new Risposte(new Dictionary<string, DialogResult> { { "eliminarli", DialogResult.Yes }, { "sovrascrivere", DialogResult.Yes } }))
                {
                    Esporta(new ExportASCII(), F =>
                    {
                        ((ComboBox)Campo(F, "comboBox1")).SelectedIndex = Formato;
                        ((ComboBox)Campo(F, "Cb_Separatore")).SelectedIndex = Formato == 2 ? 4 : 1;
                    });

                    PFGAscii Leggi = new PFGAscii { NomeFileDaCaricare = "PROVA.TXT", PercorsoFileDaCaricare = SettaggiGlobali.DirFileAscii.TrimEnd('/') };
                    Leggi.Show();
                    Clic(Leggi, "PB_Carica_Click");
                }
                Assert.Equal(Atteso, Righe());
                Assert.Equal(1.55, DatiLavoro.Libretto[0].HStazione, 3);
                Assert.Equal(new[] { 1.3, 101, 99.5, 21 }, new[] { DatiLavoro.Libretto[2].HPrisma, DatiLavoro.Libretto[2].Dato1, DatiLavoro.Libretto[2].Dato2, DatiLavoro.Libretto[2].Dato3 });
                Assert.Equal("SPIGOLO", DatiLavoro.Libretto[2].Nota);
                // The ASCII file carries no border.
                Assert.Empty(DatiLavoro.ContorniLibretto);
            }
            // Checked after the loop, so this covers layout 3's import: point 2 at
            // (1020,2005,50.25).
            Assert.Equal(new[] { 1020, 2005, 50.25 }, new[] { DatiLavoro.Libretto[2].EST_LOC, DatiLavoro.Libretto[2].NORD_LOC, DatiLavoro.Libretto[2].QUOTA_ASS });
        }

        [Fact]
        public void Dxf_Export_LoadsBackAsADrawing()
        {
            Rilievo();
            SettaggiGlobali.DatiExportDXF.DatiExpDXF[0].Nome = 0.3;
            SettaggiGlobali.DatiExportDXF.DatiExpDXF[2].Nome = 1;
            using (new Risposte()) Esporta(new ExportDXF());
            // A circle, which the reader does not keep, right after the first point's six groups.
            List<string> Dxf = File.ReadAllLines(SettaggiGlobali.DirDisegni + "PROVA.DXF").ToList();
            // IndexOf finds the first "POINT" value line. Eleven lines on is past the type pair's
            // code and five more pairs, where the circle's six pairs are inserted.
            Dxf.InsertRange(Dxf.IndexOf("POINT") + 11,
                new[] { "0", "CIRCLE", "8", "PUNTI", "10", "1.0", "20", "2.0", "30", "0.0", "40", "1.0" });
            File.WriteAllLines(SettaggiGlobali.DirDisegni + "PROVA.DXF", Dxf);
            // LoadDXF fills DatiRotazioneDXF with the lists checked below.
            CAD.Function.LoadDXF(SettaggiGlobali.DirDisegni + "PROVA.DXF");
            // The station and three points; the circle adds none.
            Assert.Equal(4, DatiLavoro.DatiRotazioneDXF.DXFPointList.Count);
            // Index 2 is point 2, on layer PUNTI.
            Assert.Equal("PUNTI|1020.000|2005.000|50.250|0,0,0|", DatiLavoro.DatiRotazioneDXF.DXFPointList[2]);
            Assert.Contains(DatiLavoro.DatiRotazioneDXF.DXFTextList.Cast<string>(), t => t.StartsWith("NOMI|") && t.Contains("|3|"));
            // Fields 1 and 2 of each vertex, east and north, show the border closed back on point
            // 1.
            Assert.Equal(new[] { "1010.000|2000.000", "1020.000|2005.000", "1030.000|2020.000", "1010.000|2000.000" },
                DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList.Cast<string>().Select(v => string.Join("|", v.Split('|'), 1, 2)));
        }

        [Fact]
        public void PfCad_Export_IsTheJobFile()
        {
            Rilievo();
            using (new Risposte()) Esporta(new ExpportpfCAD());
            // The rows taken after the export are compared with what the job-file importer
            // rebuilds, line by line, from PROVA.PGC.
            string Atteso = Righe();
            Svuota();
            foreach (string Linea in File.ReadAllLines(SettaggiGlobali.DirFilepfCAD + "PROVA.PGC")) Lavoro.ImportaDatiLavoro(Linea);
            Assert.Equal(Atteso, Righe());
            Assert.Single(DatiLavoro.ContorniLibretto);
        }

        [Fact]
        public void Export_InDemo_PrunesThePointsFirst()
        {
            // 16 rows: the station, points 1..13, PF1 and 200.
            DatiLavoro.ListaPtAdd("1", "100", 0, 0, 0, "", 1.5, 0, 0, 0, 0, "");
            for (int i = 1; i <= 13; i++) DatiLavoro.ListaPtAdd("2", i.ToString(), i, 100, 10, "", 0, 1.3, i, i, 0, "");
            DatiLavoro.ListaPtAdd("2", "PF1", 1, 100, 10, "", 0, 1.3, 0, 0, 0, "");
            DatiLavoro.ListaPtAdd("2", "200", 1, 100, 10, "", 0, 1.3, 0, 0, 0, "");
            // The job is saved first, so its file holds all 16 rows.
            Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), false);
            Protezione.Demo = 1;
            using (new Risposte(new Dictionary<string, DialogResult> { { "andranno persi", DialogResult.Yes } }))
            {
                // ControlloEsportazione runs on the bare window, and its warning that data will be
                // lost ("andranno persi") is answered Yes.
                typeof(FinLavoro).GetMethod("ControlloEsportazione", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Finestre.FinWork, null);
                Esporta(new ExportASCII(), F => ((ComboBox)Campo(F, "comboBox1")).SelectedIndex = 2);
            }
            // Only the station, PF1 and 200 reach the file. Layout 2 writes each reading as prism
            // height, an empty field, then angle, zenith and distance to 4 decimals.
            Assert.Equal(new[] { "1|100|1.500|", "2|PF1|1.300||1.0000|100.0000|10.0000", "2|200|1.300||1.0000|100.0000|10.0000" }, File.ReadAllLines(SettaggiGlobali.DirFileAscii + "PROVA.TXT"));
            // PROVA.tmp in DirTMP still holds all 16 station and reading rows.
            Assert.Equal(16, File.ReadAllLines(SettaggiGlobali.DirTMP + "PROVA.tmp").Count(l => l.StartsWith("1|") || l.StartsWith("2|")));
        }

        [Fact]
        public void Export_WithAnEmptyName_WritesNothing()
        {
            Rilievo();
            foreach (Form Modulo in new Form[] { new ExportASCII(), new ExportDXF(), new ExpportpfCAD() })
            {
                using (Risposte R = new Risposte())
                {
                    // A blank name: each form shows exactly one box and writes nothing.
                    Esporta(Modulo, F => ((TextBox)Campo(F, "Tb_NomeFile")).Text = " ");
                    Assert.Equal(new[] { "Inserire il nome del file" }, R.Testi);
                }
            }
            // No output folder exists afterwards, so none of the three forms created one.
            Assert.False(Directory.Exists(SettaggiGlobali.DirFileAscii) || Directory.Exists(SettaggiGlobali.DirDisegni) || Directory.Exists(SettaggiGlobali.DirFilepfCAD));
        }

        /// <summary>
        /// Opens a brand dialog on a new section named after it, sets one key and saves: the
        /// section holds NumChiavi keys, the key the value, and a reopened dialog shows it.
        /// </summary>
        private static void Dialogo(Form F, string CampoParSet, string Chiave, string Valore, int NumChiavi)
        {
            // The type name is used as the section name, so each dialog writes a section of its
            // own.
            string ParSet = F.GetType().Name;
            F.GetType().GetField(CampoParSet).SetValue(F, ParSet);
            F.Show();
            // Found by name anywhere in the form. Single fails if the control is missing or
            // duplicated, and numbers are parsed invariantly, so "2.500" reads the same under any
            // culture.
            Control Input = F.Controls.Find(Chiave, true).Single();
            if (Input is CheckBox) ((CheckBox)Input).Checked = Valore == "1";
            else if (Input is NumericUpDown) ((NumericUpDown)Input).Value = decimal.Parse(Valore, System.Globalization.CultureInfo.InvariantCulture);
            else if (Input is ComboBox) ((ComboBox)Input).SelectedIndex = ((ComboBox)Input).FindString(Valore);
            else Input.Text = Valore;
            ((Button)F.Controls.Find("BT_Imposta", true).Single()).PerformClick();

            // Read back from the file, not from the dialog.
            FileIni Ini = new FileIni(SettaggiGlobali.DirDrv + "STRUM.INI", 1900);
            Assert.Equal(Valore, Ini.LeggiStringa(ParSet, Chiave, "?"));
            int Inizio = Array.IndexOf(Ini.Voci, "[" + ParSet + "]");
            // Counts lines with "=" up to the next section header, or up to the end of Voci, where
            // the entries are null.
            Assert.Equal(NumChiavi, Ini.Voci.Skip(Inizio + 1).TakeWhile(l => l != null && !l.StartsWith("[")).Count(l => l.Contains("=")));

            // A new instance on the same section must show the saved value. StartsWith lets the
            // control show more characters after it.
            Form G = (Form)Activator.CreateInstance(F.GetType());
            G.GetType().GetField(CampoParSet).SetValue(G, ParSet);
            G.Show();
            Control Riletto = G.Controls.Find(Chiave, true).Single();
            string Testo = Riletto is CheckBox ? (((CheckBox)Riletto).Checked ? "1" : "0") : Riletto.Text;
            Assert.StartsWith(Valore, Testo);
            G.Close();
        }

        [Fact]
        public void BrandDialogs_SaveAndReloadTheirSection()
        {
            // Key counts per brand; the two FileSet formats save a single key.
            Dialogo(new TracciatiKern(), "ParSetKern", "LunCod", "9", 27);
            Dialogo(new TracciatiNikon(), "ParSetNikon", "CodSt", "STN", 19);
            Dialogo(new TracciatiWild(), "ParSet", "UseTp", "1", 20);
            Dialogo(new TracciatiTopcon7(), "ParSet", "CarSep", "#44", 17);
            Dialogo(new TracciatiTopcon9(), "ParSet", "FileSet", "Drv/istr.ist", 1);
            Dialogo(new TracciatiPentax9(), "ParSet", "NCarSep", "2", 16);
            Dialogo(new TracciatiSokkia12(), "ParSet", "Modalita", "5", 31);
            Dialogo(new TracciatiZeiss9(), "ParSet", "ti", "17", 29);
            Dialogo(new TracciatiLeica(), "ParSet", "CodNt", "72", 17);
            Dialogo(new TracciatiLeica10(), "ParSet", "DecMis", "2.500", 27);
            Dialogo(new TracciatiLeica12(), "ParSet", "FileSet", "Drv/leica.ist", 1);
        }

        /// <summary>
        /// Saves Valori (key, text) through the brand dialog F on section ECode and picks that
        /// format for the import.
        /// </summary>
        private static void Imposta(Form F, string CampoParSet, string ECode, params string[] Valori)
        {
            // ECode is the section the dialog writes.
            F.GetType().GetField(CampoParSet).SetValue(F, ECode);
            F.Show();
            for (int i = 0; i < Valori.Length; i += 2)
            {
                Control Input = F.Controls.Find(Valori[i], true).Single();
                // int.Parse here, because the values given to Imposta's number boxes are whole.
                if (Input is NumericUpDown) ((NumericUpDown)Input).Value = int.Parse(Valori[i + 1]);
                else if (Input is ComboBox) ((ComboBox)Input).SelectedIndex = ((ComboBox)Input).FindString(Valori[i + 1]);
                else if (Input is CheckBox) ((CheckBox)Input).Checked = Valori[i + 1] == "1";
                else Input.Text = Valori[i + 1];
            }
            ((Button)F.Controls.Find("BT_Imposta", true).Single()).PerformClick();
            // Both are set to the section, so the import reads the format just saved.
            SettaggiGlobali.ECodeTracciato = ECode;
            SettaggiGlobali.ParamTracciato = ECode;
        }

        /// <summary>Imports the lines Grezzo with the format set by Imposta.</summary>
        private static void Importa(params string[] Grezzo)
        {
            // The same raw-file path every time; any box is answered No.
            File.WriteAllLines(SettaggiGlobali.DirTMP + "raw.txt", Grezzo);
            using (new Risposte()) TracciatiImportazione1.CaricaFile(SettaggiGlobali.DirTMP + "raw.txt");
        }

        /// <summary>
        /// Saves Valori through the brand dialog F on section ECode, then imports the lines
        /// Grezzo through TracciatiImportazione1 with that format.
        /// </summary>
        private static void Importa(Form F, string CampoParSet, string ECode, string[] Valori, params string[] Grezzo)
        {
            Imposta(F, CampoParSet, ECode, Valori);
            // Mode 0, so the check below shows that the import itself set 5.
            SettaggiGlobali.ModalitaInput = 0;
            File.WriteAllLines(SettaggiGlobali.DirTMP + "raw.txt", Grezzo);
            using (Risposte R = new Risposte())
            {
                TracciatiImportazione1.CaricaFile(SettaggiGlobali.DirTMP + "raw.txt");
                // The only box, asking whether to show the imported data, is answered No.
                Assert.Equal(new[] { "Visualizzare i dati importati?" }, R.Testi);
            }
            Assert.Equal("1|100;2|1", Righe());
            Assert.Equal(5, SettaggiGlobali.ModalitaInput);
            // Station height 1.55, prism 1.30, then the angle, zenith and slope distance of
            // reading 1.
            Assert.Equal(new[] { 1.55, 1.3, 123.4567, 99.1234, 25.345 }, new[] { DatiLavoro.Libretto[0].HStazione, DatiLavoro.Libretto[1].HPrisma, DatiLavoro.Libretto[1].Dato1, DatiLavoro.Libretto[1].Dato2, DatiLavoro.Libretto[1].Dato3 });
            Assert.Equal(new[] { "STAZIONE", "SPIGOLO" }, new[] { DatiLavoro.Libretto[0].Nota, DatiLavoro.Libretto[1].Nota });
        }

        private static string Colonne(params object[] ColonnaTesto)
        {
            // An 80-character blank line. Each text is copied at its 1-based column and trailing
            // blanks are dropped, so Colonne(1, "02TP", 5, "100") is "02TP100".
            char[] Riga = new string(' ', 80).ToCharArray();
            for (int i = 0; i < ColonnaTesto.Length; i += 2)
                ((string)ColonnaTesto[i + 1]).CopyTo(0, Riga, (int)ColonnaTesto[i] - 1, ((string)ColonnaTesto[i + 1]).Length);
            return new string(Riga).TrimEnd();
        }

        [Fact]
        public void InstrumentFile_FixedColumns_Sokkia()
        {
            // Note start 46 matches the column the note is written at.
            Importa(new TracciatiSokkia12(), "ParSet", "SOK12", new[] { "Modalita", "5", "InizLeNota", "46" },
                Colonne(1, "02TP", 5, "100", 37, "1.550", 49, "STAZIONE"),
                "03NM1.300",
                Colonne(1, "09F1", 9, "1", 13, "123.4567", 23, "99.1234", 33, "25.3450000", 46, "SPIGOLO"));
        }

        /// <summary>With "PF note as name", the reading noted PF01 is named PF01 and kept whole.</summary>
        [Fact]
        public void InstrumentFile_Separators_Topcon_NotaPFComeNome()
        {
            // TrasfPF on and separator "#44", saved to section TOP7.
            TracciatiTopcon7 F = new TracciatiTopcon7 { ParSet = "TOP7" };
            F.Show();
            F.Controls.Find("CarSep", true).Single().Text = "#44";
            ((CheckBox)F.Controls.Find("TrasfPF", true).Single()).Checked = true;
            ((Button)F.Controls.Find("BT_Imposta", true).Single()).PerformClick();
            // The saved section becomes the active format.
            SettaggiGlobali.ECodeTracciato = SettaggiGlobali.ParamTracciato = "TOP7";
            File.WriteAllLines(SettaggiGlobali.DirTMP + "raw.txt", new[] { "S,100,STAZIONE,1.55", "P,1,PF01,1.30,123.4567,99.1234,25.345", "P,2,SPIGOLO,1.30,1,2,3" });
            using (new Risposte()) TracciatiImportazione1.CaricaFile(SettaggiGlobali.DirTMP + "raw.txt");
            // The third line's reading keeps its number 2, because its note is not PF.
            Assert.Equal("1|100;2|PF01;2|2", Righe());
            Assert.Equal(new[] { 123.4567, 99.1234, 25.345 }, new[] { DatiLavoro.Libretto[1].Dato1, DatiLavoro.Libretto[1].Dato2, DatiLavoro.Libretto[1].Dato3 });
        }

        /// <summary>
        /// Zeiss: a line coded ST is a station of its own, a PF note names its reading and a
        /// one-letter note is only a note. Sokkia with "Notes from types": a numeric note is the
        /// reading's type.
        /// </summary>
        [Fact]
        public void InstrumentFile_FixedColumns_StationLineAndNotes()
        {
            Imposta(new TracciatiZeiss9(), "ParSet", "ZSS9", "UseTp", "0", "TrasfPF", "1", "CdStaz", "ST", "CStazL", "2");
            // The shipped Zeiss example beside the program.
            string[] Zeiss = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Drv", "Zeiss", "ZSS9.TXT"));
            // Its first line, an ST line naming station 100, its second line with "PF1" written
            // over the three characters from index 34, its third line and an empty line.
            Importa(Zeiss[0], "ST" + new string(' ', 20) + "100" + new string(' ', 20), Zeiss[1].Remove(34, 3).Insert(34, "PF1"), Zeiss[2], "");
            Assert.Equal("1|100;2|PF1;2|2", Righe());

            Svuota();
            // Note column 46 with UseTp on.
            Imposta(new TracciatiSokkia12(), "ParSet", "SOK12", "InizLeNota", "46", "UseTp", "1");
            Importa(Colonne(1, "02TP", 5, "100", 37, "1.550"), "03NM1.300", Colonne(1, "09F1", 9, "1", 13, "123.4567", 23, "99.1234", 33, "25.3450000", 46, "3"));
            Assert.Equal("1|100;2|1", Righe());
            // The numeric note 3 becomes the reading's Tipologia.
            Assert.Equal("3", DatiLavoro.Libretto[1].Tipologia);
        }

        /// <summary>
        /// Topcon with an instruction file whose readings end on a text field: each reading ends
        /// there and the next one is read.
        /// </summary>
        [Fact]
        public void InstrumentFile_InstructionFile_Topcon_LastTextFieldEndsTheRecord()
        {
            SettaggiGlobali.DirProgramma = Radice;
            // A station pattern (ST, name, height) and a reading pattern that ends on the (STR)
            // NOTA field.
            File.WriteAllLines(Radice + "top9.ist", new[] { "5", "0|0|0||", "$STAZIONE-1", "ST, -", "(STR) -NOME STAZ", ", -", "(V) -H STAZ",
                "$LETTURA-2", "PT, -", "(STR) -NUM PT", ", -", "(V) -H PRISMA", ", -", "(V) -ANG CAMP", ", -", "(V) -ZENITH", ", -", "(V) -DIST INCL", ", -", "(STR) -NOTA" });
            // FileSet names the instruction file, which is read from DirProgramma.
            Imposta(new TracciatiTopcon9(), "ParSet", "TOP9", "FileSet", "top9.ist");
            Importa("ST,100,1.550", "PT,1,1.300,123.4567,99.1234,25.345,SPIGOLO", "PT,2,1.300,223.4567,100.8766,18.720,SPIGOLO");
            Assert.Equal("1|100;2|1;2|2", Righe());
        }

        /// <summary>
        /// Leica with an instruction file: a station pattern opened by a code word (41 = 1), a
        /// reading pattern with a note word and a shorter one for angle-only readings. The
        /// station keeps its name and height, the angle keeps its first digit (5 decimals), the
        /// note stays on its reading, and the short line is read by the short pattern.
        /// </summary>
        [Fact]
        public void InstrumentFile_InstructionFile_Leica_CodeWordNoteAndShortLine()
        {
            SettaggiGlobali.DirProgramma = Radice;
            // Two reading patterns: the second lacks the distance and note words.
            File.WriteAllLines(Radice + "leica.ist", new[] { "5", "0|0|1|16|8|0|3", "$STAZIONE-1", "41;1-", "11-STAZ", "88-H_STAZ",
                "$LETTURA-2", "11-NUM", "21-ANG_CAMP", "22-ZENITH", "31-DIST_INCL", "71-NOTA", "$LETTURA-2", "11-NUM", "21-ANG_CAMP", "22-ZENITH" });
            Imposta(new TracciatiLeica12(), "ParSet", "WLD12", "FileSet", "leica.ist");
            // The 88..10 word 1550 gives height 1.55, and the 21.324 word 12345670 gives angle
            // 123.4567.
            Importa("410001+00000001 110002+00000100 88..10+00001550 ",
                "110003+00000001 21.324+12345670 22.324+09912340 31..00+00025345 71....+00000042 ",
                "110004+00000002 21.324+06234560 22.324+09087660 ");
            Assert.Equal("1|100;2|1;2|2", Righe());
            Assert.Equal(new[] { 1.55, 123.4567 }, new[] { DatiLavoro.Libretto[0].HStazione, DatiLavoro.Libretto[1].Dato1 });
            Assert.Equal(new[] { "42", "" }, new[] { DatiLavoro.Libretto[1].Nota, DatiLavoro.Libretto[2].Nota });
        }

        /// <summary>Wild: a 41 line whose value is the discarded-lines code (9) drops itself and the reading before it.</summary>
        [Fact]
        public void InstrumentFile_Wild_DiscardedLinesCodeDropsTheReading()
        {
            // WLD4 run on the shipped Wild example.
            SettaggiGlobali.ECodeTracciato = SettaggiGlobali.ParamTracciato = "WLD4";
            List<string> Righe4 = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Drv", "Wild", "WLD.TXT")).ToList();
            // Inserted at index 4: a reading 3, then a 41 line whose 42 word is 9. Both must
            // disappear.
            Righe4.InsertRange(4, new[] { "110005+00000003 21.324+02345670 22.324+09912340 31..00+02534500 87..10+00001300 ", "410006+00000009 42....+00000009 " });
            Importa(Righe4.ToArray());
            Assert.Equal("1|100;2|1;2|2", Righe());
        }

        [Fact]
        public void InstrumentFile_CodedRecords_Nikon()
        {
            Importa(new TracciatiNikon(), "ParSetNikon", "NIK1", new[] { "CodHLet", "HT", "CodD3", "SD" },
                "ST 100", "HS 1.55", "IS STAZIONE", "PN 1", "HT 1.30", "CN SPIGOLO", "AZ 123.4567", "ZE 99.1234", "SD 25.345");
        }

        [Fact]
        public void InstrumentFile_Separators_Topcon()
        {
            Importa(new TracciatiTopcon7(), "ParSet", "TOP7", new[] { "CarSep", "#44" },
                "S,100,STAZIONE,1.55", "P,1,SPIGOLO,1.30,123.4567,99.1234,25.345");
        }

        /// <summary>
        /// A GSI-16 file with the format's own (empty) settings: station 1 and shots 1, 2, 3, one
        /// "11" code for both. By hand, from the station at 0/0/0 (height 1.55, targets 1.30):
        /// 1 at 100 gon, level, 20 m: E 20, Q 0.25; 2 at 0 gon, zenith 90, 10 m: N 10·sin 81° =
        /// 9.877, Q 1.55 + 10·cos 81° − 1.3 = 1.814; 3 at 200 gon, level, 5 m: N −5, Q 0.25.
        /// </summary>
        [Fact]
        public void InstrumentFile_LeicaGsi_ShotsKeepTheirNamesAndCompute()
        {
            // A GSI-16 word: the six-character code, a sign, 16 digits and a blank. Angles are in
            // 1/100000 gon, so 10000000 is 100 gon; distances and heights are in mm, so 20000 is
            // 20 m.
            Func<string, long, string> W = (Cod, Valore) => Cod + "+" + Valore.ToString("D16") + " ";
            // Each block starts with "*".
            File.WriteAllLines(SettaggiGlobali.DirTMP + "raw.gsi", new[] {
                "*" + W("110001", 1) + W("88..10", 1550),
                "*" + W("110002", 1) + W("21.324", 10000000) + W("22.324", 10000000) + W("31..00", 20000) + W("87..10", 1300),
                "*" + W("110003", 2) + W("21.324", 0) + W("22.324", 9000000) + W("31..00", 10000) + W("87..10", 1300),
                "*" + W("110004", 3) + W("21.324", 20000000) + W("22.324", 10000000) + W("31..00", 5000) + W("87..10", 1300) });
            // WLD9 with no section written, so the format's own defaults apply.
            SettaggiGlobali.ECodeTracciato = SettaggiGlobali.ParamTracciato = "WLD9";
            using (new Risposte()) TracciatiImportazione1.CaricaFile(SettaggiGlobali.DirTMP + "raw.gsi");
            Assert.Equal("1|100;2|1;2|2;2|3", Righe());

            // The station is at the origin with no rotation, so local coordinates equal those
            // worked out above.
            SettaggiGlobali.Est1 = SettaggiGlobali.Nord1 = SettaggiGlobali.Quota1 = SettaggiGlobali.Rot1 = 0;
            // TrasportaDatiInput and then fai_locali turn the readings into local coordinates,
            // which are rounded to mm for comparison.
            typeof(FinLavoro).GetMethod("TrasportaDatiInput", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Finestre.FinWork, null);
            Solutore.fai_locali();
            DatiLavoro.DatiPunto[] L = DatiLavoro.Libretto;
            Assert.Equal(new[] { 20, 0, 0.25, 0, 9.877, 1.814, 0, -5, 0.25 },
                Enumerable.Range(1, 3).SelectMany(i => new[] { L[i].EST_LOC, L[i].NORD_LOC, L[i].QUOTA_ASS }).Select(v => Math.Round(v, 3)));
        }

        /// <summary>
        /// Every format of the shipped STRUM.INF names an example beside the program, the file the
        /// picker's "Example" button opens (DirDrv + GROUP + "\" + TRAC); read with the shipped
        /// STRUM.INI, each gives station 100 and shots 1 and 2.
        /// </summary>
        [Fact]
        public void InstrumentFile_EveryFormat_ItsExampleImportsAStationAndTwoShots()
        {
            SettaggiGlobali.DirProgramma = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
            string Drv = SettaggiGlobali.DirProgramma + "Drv/";
            // The shipped STRUM.INF lists formats as sections S1, S2, and so on, until one has no
            // NOME.
            FileIni Inf = new FileIni(Drv + "STRUM.INF", 3000);
            List<string> Attesi = new List<string>(), Letti = new List<string>();
            for (int s = 1; Inf.LeggiStringa("S" + s, "NOME", "") != ""; s++)
            {
                SettaggiGlobali.ECodeTracciato = Inf.LeggiStringa("S" + s, "ECODE", "");
                SettaggiGlobali.ParamTracciato = Inf.LeggiStringa("S" + s, "PARAM", "");
                Svuota();
                // The GROUP folder and TRAC file, joined with a backslash.
                using (new Risposte()) TracciatiImportazione1.CaricaFile(Drv + Inf.LeggiStringa("S" + s, "GROUP", "") + "\\" + Inf.LeggiStringa("S" + s, "TRAC", ""));
                // Each entry is prefixed with its ECODE, so a failing format is named in the diff.
                Attesi.Add(SettaggiGlobali.ECodeTracciato + " 1|100;2|1;2|2");
                Letti.Add(SettaggiGlobali.ECodeTracciato + " " + Righe());
            }
            // 33 sections are listed.
            Assert.Equal(33, Letti.Count);
            Assert.Equal(Attesi, Letti);
        }
    }
}
