using System;
using System.IO;
using System.Windows.Forms;
using welveVan.Varie;
using welveVan.Utility;
using System.Globalization;
namespace welveVan
{
    public partial class FinLavoro : Form
    {
		static void Main()
		{
            // Appare il cursore di attesa fino alla fine del caricamento
            Cursor.Current = Cursors.WaitCursor;

            // Legge le impostazioni di configurazione
            SettaggiGlobali.CaricaImpostazioni();

            // Certe variabili non vengono salvate dentro il file di configurazione
            DatiApplicazione.Titolo = "selviTra Mobile";
            DatiApplicazione.Versione = "15";
            DatiApplicazione.Build = "3.00";
            DatiApplicazione.WebSite = "www.product-site.example";
            DatiApplicazione.WinVer = Environment.OSVersion.Version.ToString();
            DatiApplicazione.Piattaforma = 1; // WINDOWS
            DatiApplicazione.TerminaSessione = false;

            // Misura lo schermo
            DatiApplicazione.SchermoAltezza = Screen.PrimaryScreen.Bounds.Height;
            DatiApplicazione.SchermoLarghezza = Screen.PrimaryScreen.Bounds.Width;

            // Path dell'eseguibile
            DatiApplicazione.DiscoPrg = System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase;
            DatiApplicazione.DiscoPrg = Stringhe.TokenF(DatiApplicazione.DiscoPrg, @"\", (2)).ToUpper();

            // Disco da cui si esegue il programma
            if (DatiApplicazione.DiscoPrg.IndexOf("DISK") < 0) DatiApplicazione.DiscoPrg = "";
            else DatiApplicazione.DiscoPrg = "\\" + DatiApplicazione.DiscoPrg;

            // Il cursore ritorna a normale
            Cursor.Current = Cursors.Default;

            // Il separatore decimale dei valori numerici deve essere .
            if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator != ".")
            {
                MessageBox.Show(Trd.Trad("ATTENZIONE!\n\nE' necessario impostare il punto come separatore decimale dei numeri.\n£CAUTION!\n\nYou must set the point as separator decimal numbers.\n") +
                Trd.Trad("Usare le impostazioni internazionali del Sistema Operativo.£Use the international setting of the OS."), DatiApplicazione.Titolo);
            }
            else
            {
                // Apre la schermata a grafica
                Finestre.FinWork = new FinLavoro();

                // Il cursore ritorna a normale
                Cursor.Current = Cursors.Default;

                // Crea la finestra a schermo pieno
                Win32.StartFullScreen(Finestre.FinWork);

                // Blocco principale di esecuzione del programma
                Application.Run(Finestre.FinWork);
                // Disposing the form runs the Dispose override, so the separator preferences are
                // applied only after the main window has closed.
                Finestre.FinWork.Dispose();
            }
		}

        protected override void Dispose(bool disposing)
        {
            // Se il sistema operativo è diverso dal Windows Compact
            if (!System.Environment.OSVersion.Version.ToString().StartsWith("3."))
            {
                // Se il punto o la virgola deve essere usato in modo diverso ...
                DatiApplicazione.Start_SeparatoreDecimale = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToString();
                // These are read at close time and compared below with the preferences saved in
                // pfSep.dat.
                DatiApplicazione.Start_RaggruppamentoCifre = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator.ToString();
                // pfSep.dat is looked for in the executable's folder, found by removing the
                // executable name from FullPath.
                if (System.IO.File.Exists(DatiApplicazione.FullPath.Replace("welveVan.exe", "") + "pfSep.dat"))
                {
                    welveVan.Varie.FileIni pfsep = new welveVan.Varie.FileIni(DatiApplicazione.FullPath.Replace("welveVan.exe", "") + "pfSep.dat", 10);
                    string sdeci, sthsn;
                    // Defaults are a comma for decimals and a point for grouping, used when a key
                    // is absent.
                    sdeci = pfsep.LeggiStringa("SEPARATOR", "SDeci", ",");
                    sthsn = pfsep.LeggiStringa("SEPARATOR", "SThsn", ".");
                    // A missing Use key reads as 1, which skips the whole update below, so only a
                    // file that explicitly holds Use=0 changes the registry.
                    int use = pfsep.LeggiInt("SEPARATOR", "Use", 1);
                    pfsep.Dispose();
                    // Se l'uso dei separatori è attivo ...
                    if (use == 0)
                    {
                        // Se il simbolo di separazione è diverso ...
                        if (sdeci != DatiApplicazione.Start_SeparatoreDecimale | sthsn != DatiApplicazione.Start_RaggruppamentoCifre)
                        {
                            // Scrive nel registro di sistema
                            if (sdeci != DatiApplicazione.Start_SeparatoreDecimale)
                                welveVan.Utility.RegistroSistema.Registry.LocalMachine.CreateSubKey("nls\\overrides\\").
                                    SetValue("SDeci", sdeci, welveVan.Utility.RegistroSistema.RegistryValueKind.String);
                            // Each key is written only when its value differs from the one the
                            // current culture reports, so an unchanged separator leaves the
                            // registry untouched.
                            if (sthsn != DatiApplicazione.Start_RaggruppamentoCifre)
                                welveVan.Utility.RegistroSistema.Registry.LocalMachine.CreateSubKey("nls\\overrides\\").
                                    SetValue("SThsn", sthsn, welveVan.Utility.RegistroSistema.RegistryValueKind.String);
                            welveVan.Utility.RegistroSistema.Registry.LocalMachine.Dispose();
                        }
                        // Cancella il file
                        if (System.IO.File.Exists(DatiApplicazione.FullPath.Replace("welveVan.exe", "") + "pfSep.dat"))
                            System.IO.File.Delete(DatiApplicazione.FullPath.Replace("welveVan.exe", "") + "pfSep.dat");
                        // The file is rewritten with the same separators, so the saved preferences
                        // survive for a later run and only the Use flag changes.
                        System.IO.StreamWriter sepsw = new System.IO.StreamWriter(DatiApplicazione.FullPath.Replace("welveVan.exe", "") + "pfSep.dat");
                        sepsw.WriteLine("[SEPARATOR]");
                        sepsw.WriteLine(string.Format("SDeci={0}", sdeci));
                        sepsw.WriteLine(string.Format("SThsn={0}", sthsn));
                        // Writing Use=1 marks the preferences as applied, so the next close sees a
                        // value other than 0 and leaves the registry alone.
                        sepsw.WriteLine("Use=1");
                        sepsw.Close();
                    }
                }
            }
            g.Dispose();
            base.Dispose(disposing);
        }
    }
}
