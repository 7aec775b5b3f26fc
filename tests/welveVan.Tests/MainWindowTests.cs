using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using welveVan;
using Xunit;

namespace welveVan.Tests
{
    /// <summary>
    /// The main window built and shown as Main and Application.Run do (settings from the program
    /// folder, then Load with its start-up dialogs), driven through its own events.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        const BindingFlags Tutti = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        readonly string Cartella = Path.Combine(Path.GetTempPath(), "mainwindow-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        readonly FinLavoro Fin;
        readonly Risponditore Risposte;

        public MainWindowTests()
        {
            // As Main: settings from welveVan.INI, InMode.inf and Note.txt in the program folder.
            SettaggiGlobali.CaricaImpostazioni();
            DatiApplicazione.Titolo = "selviTra Mobile";
            DatiApplicazione.SchermoAltezza = Screen.PrimaryScreen.Bounds.Height;
            DatiApplicazione.SchermoLarghezza = Screen.PrimaryScreen.Bounds.Width;
            // Saved settings go to a copy, so the program folder shared with the other tests
            // stays as built; no serial port is opened at start.
            Directory.CreateDirectory(Cartella);
            File.Copy(SettaggiGlobali.FileIni, Cartella + "welveVan.INI");
            SettaggiGlobali.FileIni = Cartella + "welveVan.INI";
            SettaggiGlobali.ConnessioneAutomatica = false;
            DatiApplicazione.Comando = 0;
            DatiApplicazione.Fase = 0;
            DatiApplicazione.SelPtTopografico = false;
            DatiApplicazione.Contorno = false;
            SettaggiGlobali.SaltaPassaggio = false;

            // Every modal window Load opens (missing job, demo licence) is answered, and every
            // message box that follows gets "Yes".
            Risposte = new Risponditore(DialogResult.Yes);
            Finestre.FinWork = Fin = new FinLavoro();
            Risposte.Principale = Fin;
            Fin.Show();
        }

        public void Dispose()
        {
            Fin.TmrChiusura.Enabled = false;
            Fin.Tmr_AutoSalvataggio.Enabled = false;
            Campo<Timer>(Fin, "Tmr_GestTime").Enabled = false;
            Fin.SalvaPerUscita = true;
            Fin.Dispose();
            Risposte.Dispose();
            Directory.Delete(Cartella, true);
        }

        static T Campo<T>(object o, string Nome)
        {
            return (T)o.GetType().GetField(Nome, Tutti).GetValue(o);
        }

        /// <summary>A tap on the window: press and release at the same point.</summary>
        void Tocca(Point P)
        {
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, P.X, P.Y, 0);
            typeof(Control).GetMethod("OnMouseDown", Tutti).Invoke(Fin, new object[] { e });
            typeof(Control).GetMethod("OnMouseUp", Tutti).Invoke(Fin, new object[] { e });
        }

        [Fact]
        public void Start_LoadsTheJobAndOpensTheActivationInDemo()
        {
            Assert.True(Fin.Visible);
            Assert.Equal(1, Protezione.Demo);
            Assert.Contains(Risposte.Risposte, r => r.StartsWith("pf_AttivaProdotto"));
            Assert.True(File.Exists(welveVan.Libretto.Lavoro.FileLavoro()));
        }

        [Fact]
        public void ImportIcon_OpensTheImportMenuUnderIt()
        {
            Rectangle Icona = Campo<Rectangle>(Fin, "DDMenuImporta");
            Assert.False(Icona.IsEmpty);

            Tocca(new Point(Icona.X + Icona.Width / 2, Icona.Y + Icona.Height / 2));

            Panel Menu = Campo<Panel>(Fin, "Menu_Importa");
            Assert.True(Menu.Visible);
            Assert.Equal(new Point(Icona.X, Icona.Bottom), Menu.Location);
            Assert.False(Campo<Panel>(Fin, "Menu_Esporta").Visible);
            Assert.Equal(Trd.Trad("Importa da pregeo (.dat)£Import from dat file (.dat)"), Campo<Label>(Fin, "label1").Text);
        }

        [Fact]
        public void ExitYes_StartsTheClosingTimerThatThenClosesTheWindow()
        {
            int Prima = Risposte.Risposte.Count;

            Campo<MenuItem>(Fin, "MI_File_Esci").PerformClick();

            Assert.Equal(Prima + 1, Risposte.Risposte.Count);
            Assert.True(Fin.TmrChiusura.Enabled);
            Assert.False(Fin.Tmr_AutoSalvataggio.Enabled);

            // What TmrChiusura_Tick does to the window once the job is saved: the confirmed exit
            // closes it without asking again.
            Fin.TmrChiusura.Enabled = false;
            Fin.SalvaPerUscita = true;
            Fin.Close();
            Assert.True(Fin.IsDisposed);
            Assert.Equal(Prima + 1, Risposte.Risposte.Count);
        }

        [Fact]
        public void ToolbarExitYes_SavesTheSettings()
        {
            // The job is saved on the way out: it goes to the test's folder.
            File.Copy(welveVan.Libretto.Lavoro.FileLavoro(), Cartella + SettaggiGlobali.Lavoro + ".PGC");
            SettaggiGlobali.DirLavori = Cartella;
            SettaggiGlobali.GrpParametri = "75";
            Rectangle Icona = Campo<Rectangle>(Fin, "RecAltre_Uscita");

            Tocca(new Point(Icona.X + Icona.Width / 2, Icona.Y + Icona.Height / 2));
            // Takes the quit message Application.Exit posts, so it ends no later dialog's loop.
            Application.DoEvents();

            Assert.Equal("75", new Varie.FileIni(SettaggiGlobali.FileIni, 200).LeggiStringa("GRAPHICS", "Paramet", ""));
        }

        /// <summary>
        /// Answers modal windows while a handler waits on them: a message box gets the given
        /// result, any other dialog is closed. Mono's message box is a Form in OpenForms, so a
        /// timer ticking in the dialog's own message loop can reach it.
        /// </summary>
        sealed class Risponditore : IDisposable
        {
            readonly Timer T = new Timer { Interval = 100 };
            public readonly List<string> Risposte = new List<string>();
            public Form Principale;

            public Risponditore(DialogResult Risposta)
            {
                T.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (f == Principale || !f.Modal || !f.Visible) continue;
                        Risposte.Add(f.GetType().Name + ": " + string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)));
                        if (f.GetType().Name == "MessageBoxForm") f.DialogResult = Risposta;
                        else f.Close();
                    }
                };
                T.Start();
            }

            public void Dispose()
            {
                T.Dispose();
            }
        }
    }
}
