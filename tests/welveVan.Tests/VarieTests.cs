/*
 * Tests the main window's menu handlers by calling its private methods through reflection, mostly
 * on a window object whose constructor never ran. Campo reads a field by name and Esegui calls a
 * handler by name, and ConDialoghi fills in and closes the modal windows those handlers open. Each
 * test instance creates its own temporary folder in the constructor, and Dispose reloads the
 * settings and deletes that folder. Tests that change settings on disk either restore the original
 * INI text in a finally block or point the INI, job folders and serial port at the temporary
 * folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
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
    /// The main window's remaining jobs: settings, exit, user manual, text editor and system
    /// information, each reached through the handler the menu calls.
    /// </summary>
    public class VarieTests : IDisposable
    {
        /// <summary>
        /// Covers public and non-public, instance and static members, so private control fields and
        /// handlers on the forms can be found.
        /// </summary>
        const BindingFlags Tutti = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        /// <summary>
        /// Ends with a separator so file names can be appended by plain concatenation, e.g.
        /// Cartella + "InfoSys.Txt". The "N" format gives 32 hex digits without hyphens, so each
        /// test instance gets a separate folder.
        /// </summary>
        readonly string Cartella = Path.Combine(Path.GetTempPath(), "varie-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

        public VarieTests()
        {
            // As Main: settings from the program folder.
            SettaggiGlobali.CaricaImpostazioni();
            DatiApplicazione.Titolo = "selviTra Mobile";
            DatiApplicazione.Versione = "15";
            DatiApplicazione.Build = "3.00";
            DatiApplicazione.SchermoLarghezza = 240;
            DatiApplicazione.SchermoAltezza = 320;
            Directory.CreateDirectory(Cartella);
        }

        public void Dispose()
        {
            SettaggiGlobali.CaricaImpostazioni();
            Directory.Delete(Cartella, true);
        }

        static object Campo(object o, string Nome)
        {
            // GetField returns null for an unknown name, so a renamed control fails here with a
            // NullReferenceException rather than a clear assertion.
            return o.GetType().GetField(Nome, Tutti).GetValue(o);
        }

        static void Esegui(object o, string Metodo, EventArgs e = null)
        {
            // The form itself is passed as sender, and EventArgs.Empty is used when no args are
            // given. An exception thrown by the handler arrives wrapped in
            // TargetInvocationException.
            o.GetType().GetMethod(Metodo, Tutti).Invoke(o, new object[] { o, e ?? EventArgs.Empty });
        }

        /// <summary>The main window's handlers used here read only static state.</summary>
        static FinLavoro FinestraVuota()
        {
            // GetUninitializedObject runs no constructor, so no controls exist and every field
            // holds its default value.
            FinLavoro Fin = (FinLavoro)FormatterServices.GetUninitializedObject(typeof(FinLavoro));
            // The object was never constructed, so its finalizer is kept from running on fields
            // that were never set.
            GC.SuppressFinalize(Fin);
            return Fin;
        }

        /// <summary>
        /// Runs Azione while a timer hands each modal window it opens, once shown, to Risposta.
        /// Risposta runs from the message loop, so a message box it opens is answered in turn; a
        /// failure there closes the window and is thrown once Azione is back.
        /// </summary>
        static void ConDialoghi(Action Azione, Action<Form> Risposta)
        {
            Exception Errore = null;
            HashSet<Form> Visti = new HashSet<Form>();
            // A Windows Forms timer ticks on the message loop, and that loop keeps running inside
            // ShowDialog, so ticks still arrive while Azione is blocked in a modal window.
            System.Windows.Forms.Timer T = new System.Windows.Forms.Timer { Interval = 100 };
            T.Tick += delegate
            {
                // The last visible modal form in OpenForms is taken as the newest. Visti hands
                // each form to Risposta only once, although the timer fires every 100 ms.
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
                if (f == null || !Visti.Add(f)) return;
                // BeginInvoke queues Risposta so the tick returns first. A message box that
                // Risposta opens is then picked up by a later tick.
                f.BeginInvoke((Action)delegate
                {
                    // Only the first failure is kept; closing the window returns control to
                    // Azione.
                    try { Risposta(f); }
                    catch (Exception e) { Errore = Errore ?? e; f.Close(); }
                });
            };
            T.Start();
            try { Azione(); }
            finally { T.Dispose(); }
            // Wrapping keeps the original exception as InnerException.
            if (Errore != null) throw new Exception("dialog", Errore);
        }

        [Fact]
        public void Impostazioni_ITrePannelliSopravvivonoAlRiavvio()
        {
            string Ini = SettaggiGlobali.FileIni;
            // The exact text is kept so the finally block can put the file back unchanged.
            string IniOriginale = File.ReadAllText(Ini);
            FinLavoro Fin = FinestraVuota();
            try
            {
                // Tools -> settings -> graphics: names off/on and the grid step.
                Esegui(Fin, "LB_Grafica_Click");
                Settaggi f = Finestre.FinSettaggi;
                f.Refresh();
                CheckBox Nome = (CheckBox)Campo(f, "CB_Graf_Nome");
                // Expecting the opposite of the current value proves a change, whichever value the
                // INI held.
                bool AttesoNome = !SettaggiGlobali.Grp_Nome;
                Nome.Checked = AttesoNome;
                ((ComboBox)Campo(f, "CB_Graf_Parametri")).Text = "50";
                Esegui(f, "PB_Salva_Click");

                // ... computation: turn the typology into the note.
                Esegui(Fin, "LB_Elaborazione_Click");
                f = Finestre.FinSettaggi;
                f.Refresh();
                bool AttesoTipo = !SettaggiGlobali.FaiTipo;
                ((TreeView)Campo(f, "TV_ElabUtility")).Nodes[2].Checked = AttesoTipo;
                Esegui(f, "PB_Salva_Click");

                // ... folders: the drawings go to the program's Drv folder, picked in the folder
                // chooser.
                Esegui(Fin, "LB_Directory_Click");
                f = Finestre.FinSettaggi;
                f.Refresh();
                ((ComboBox)Campo(f, "CB_Dir")).SelectedIndex = 3;
                ConDialoghi(() => Esegui(f, "button2_Click_1"), d =>
                {
                    TreeView Albero = (TreeView)Campo(d, "TV_Directory");
                    // Searches only the direct children of the first root node for a node whose
                    // text is exactly "Drv".
                    Albero.SelectedNode = Albero.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Drv");
                    Esegui(d, "pictureBox1_Click");
                });
                Esegui(f, "PB_Salva_Click");
                string AttesoDisegni = SettaggiGlobali.DirDisegni;
                // The stored folder keeps a trailing backslash.
                Assert.EndsWith("Drv\\", AttesoDisegni);

                // Exit saves them, the next start loads them.
                SettaggiGlobali.SalvaImpostazioni();
                // The in-memory values are set away from the expected ones, so the assertions
                // below pass only if CaricaImpostazioni really read them back from the file.
                SettaggiGlobali.Grp_Nome = !AttesoNome;
                SettaggiGlobali.GrpParametri = "";
                SettaggiGlobali.FaiTipo = !AttesoTipo;
                SettaggiGlobali.DirDisegni = "";
                SettaggiGlobali.CaricaImpostazioni();

                Assert.Equal(AttesoNome, SettaggiGlobali.Grp_Nome);
                Assert.Equal("50", SettaggiGlobali.GrpParametri);
                Assert.Equal(AttesoTipo, SettaggiGlobali.FaiTipo);
                Assert.Equal(AttesoDisegni, SettaggiGlobali.DirDisegni);
            }
            finally
            {
                // Runs even if an assertion failed, so later tests load the original settings.
                File.WriteAllText(Ini, IniOriginale);
                SettaggiGlobali.CaricaImpostazioni();
            }
        }

        [Fact]
        public void Manuale_AvviaIlLettoreColPercorsoDelManuale()
        {
            string Log = SettaggiGlobali.DirProgramma + "MobilePDFReader.log";
            // Removing the old log means the file can only exist if this call started the reader;
            // File.Delete does nothing when the file is missing.
            File.Delete(Log);

            Esegui(FinestraVuota(), "button4_Click_2");

            // The process starts asynchronously, so this polls up to 100 times at 100 ms, about 10
            // seconds.
            for (int i = 0; i < 100 && !File.Exists(Log); i++) Thread.Sleep(100);
            Assert.True(File.Exists(Log), "the stand-in was not started");
            string Riga = File.ReadAllText(Log);
            Assert.Contains(DatiApplicazione.DiscoPrg + @"\A.PDF", Riga);
            Assert.Contains("-CALLAREL_Key", Riga);
        }

        [Fact]
        public void InfoSistema_ScriveIlFileELoMostraNellEditor()
        {
            // The handler writes InfoSys.Txt under DirProgramma, so the file lands in the
            // temporary folder.
            SettaggiGlobali.DirProgramma = Cartella;
            string Mostrato = null;
            ConDialoghi(() => Esegui(FinestraVuota(), "menuItem27_Click"), d =>
            {
                Mostrato = ((TextBox)Campo(d, "Tb_File")).Text;
                Esegui(d, "PB_Chiudi_Click");
            });
            string Testo = File.ReadAllText(Cartella + "InfoSys.Txt");
            Assert.Contains("Versione Mobile: 15 b3.00", Testo);
            Assert.Contains("Directory programma: " + Cartella, Testo);
            // The editor must show the file's exact text.
            Assert.Equal(Testo, Mostrato);
        }

        [Fact]
        public void Editor_ApreCambiaESalvaUnFileDiTesto()
        {
            SettaggiGlobali.DirProgramma = Cartella;
            SettaggiGlobali.DirFileStrum = Cartella + "RAW Strumento";
            Directory.CreateDirectory(SettaggiGlobali.DirFileStrum);
            string Percorso = Path.Combine(SettaggiGlobali.DirFileStrum, "RILIEVO.TXT");
            // As this program writes text files here: lines end with the system's new line.
            File.WriteAllText(Percorso, "100 0.0000 99.5000" + Environment.NewLine + "101 12.3400 100.1000" + Environment.NewLine);

            ConDialoghi(() => Esegui(FinestraVuota(), "MI_File_Editor_Click"), d =>
            {
                if (d is OpenFile)
                {
                    TreeView Albero = (TreeView)Campo(d, "TV_Directory");
                    Albero.SelectedNode = Albero.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "RAW Strumento");
                    ListView Lista = (ListView)Campo(d, "LV_File");
                    Lista.Items.Cast<ListViewItem>().First(i => i.Text == "RILIEVO.TXT").Focused = true;
                    Esegui(d, "pictureBox1_Click");
                    return;
                }
                // A "save changes?" question once saved would be a fault: No leaves the file as saved.
                if (!(d is EditorTesti.Editor)) { d.DialogResult = DialogResult.No; return; }
                // The second reading's name is corrected from 101 to 102.
                TextBox Testo = (TextBox)Campo(d, "Tb_File");
                // IndexOf finds the first "101". The first line, "100 0.0000 99.5000", contains
                // none, so the selection covers the name at the start of the second line.
                Testo.Select(Testo.Text.IndexOf("101"), 3);
                Testo.SelectedText = "102";
                Esegui(d, "PB_Salva_Click");
                Esegui(d, "PB_Chiudi_Click");
            });

            // ReadAllLines splits on either line ending, so only the contents of each line are
            // compared.
            Assert.Equal(new[] { "100 0.0000 99.5000", "102 12.3400 100.1000" }, File.ReadAllLines(Percorso));
        }

        /// <summary>
        /// Exit from the main window: Escape and Yes save the settings; TmrChiusura's tick then
        /// saves the job, closes the port and closes the window, which ends Application.Run.
        /// </summary>
        [Fact]
        public void Uscita_SalvaImpostazioniELavoroEChiudeLaPorta()
        {
            // The job and the saved settings go to copies; the port is a pty pair.
            File.Copy(SettaggiGlobali.FileIni, Cartella + "welveVan.INI");
            // From here on, settings, jobs and backups are read and written only inside the
            // temporary folder.
            SettaggiGlobali.FileIni = Cartella + "welveVan.INI";
            SettaggiGlobali.DirLavori = Cartella;
            SettaggiGlobali.DirLavoriBackup = Cartella + "Bak" + Path.DirectorySeparatorChar;
            // Automatic connection is turned off so the window does not open the port by itself;
            // the test opens it below.
            SettaggiGlobali.ConnessioneAutomatica = false;
            DatiApplicazione.Comando = 0;
            DatiApplicazione.Fase = 0;
            string Pty = Cartella + "A";
            // socat links two pseudo-terminals at Cartella + "A" and Cartella + "B", giving the
            // serial port a real device to open.
            Process Socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={Pty} pty,raw,echo=0,link={Cartella}B") { UseShellExecute = false });
            FinLavoro Fin = null;
            try
            {
                // Waits up to 50 × 100 ms for socat to create the link before the port is opened.
                for (int i = 0; i < 50 && !File.Exists(Pty); i++) Thread.Sleep(100);
                ConDialoghi(() =>
                {
                    Finestre.FinWork = Fin = new FinLavoro();
                    // The closing lambda shuts any modal window that appears while the window
                    // starts.
                    Fin.Show();
                }, d => d.Close());
                IterazioneStrumento.ParametriStrumento.Porta = Pty;
                PFCommConf.ImpostaPorta();
                // Porta is a private static field, read with null as the target.
                SerialPort Porta = (SerialPort)typeof(PFCommConf).GetField("Porta", Tutti).GetValue(null);
                Assert.True(Porta.IsOpen);
                DatiLavoro.NumPtRil = 0;
                // One point is added so the saved job file has content to check.
                DatiLavoro.ListaPtAdd("1", "100", 0, 0, 0, "", 1.5, 0, 0, 0, 0, "");
                SettaggiGlobali.GrpParametri = "75";

                // Escape, then Yes: settings are saved and the closing timer takes over.
                typeof(FinLavoro).GetField("SaltaCaso", Tutti).SetValue(Fin, false);
                ConDialoghi(() => Esegui(Fin, "FinLavoro_KeyUp", new KeyEventArgs(Keys.Escape)), d => d.DialogResult = DialogResult.Yes);
                // Reading the GRAPHICS section back from the file proves the settings were written
                // to disk, not just kept in memory.
                Assert.Equal("75", new Varie.FileIni(SettaggiGlobali.FileIni, 200).LeggiStringa("GRAPHICS", "Paramet", ""));
                Assert.True(Fin.TmrChiusura.Enabled);

                // Calling the tick directly avoids waiting for the timer's interval.
                Esegui(Fin, "TmrChiusura_Tick");
                // DoEvents processes the queued close messages so the window can finish disposing.
                Application.DoEvents();

                Assert.Contains("1|100|", File.ReadAllText(Lavoro.FileLavoro()));
                Assert.False(Porta.IsOpen);
                Assert.True(Fin.IsDisposed);
            }
            finally
            {
                // When an assertion failed before the window closed, the window is disposed here.
                if (Fin != null && !Fin.IsDisposed) { Fin.SalvaPerUscita = true; Fin.Dispose(); }
                PFCommConf.ChiudiPorta();
                // Stopping socat removes the pseudo-terminal pair; WaitForExit caps the wait at 2
                // seconds.
                Socat.Kill();
                Socat.WaitForExit(2000);
                DatiLavoro.NumPtRil = 0;
                Finestre.FinWork = null;
            }
        }
    }
}
