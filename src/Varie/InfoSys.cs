/*
 * Writes a plain-text system report to the path NF, overwriting any existing file. It writes the
 * platform and operating system first, then the runtime version with a warning line when that
 * version is too low, then the screen and taskbar size. It ends with the application version and
 * build, the program, project and backup directories, and the current project, read from
 * DatiApplicazione and SettaggiGlobali. Each literal passed to Trd.Trad holds an Italian and an
 * English text separated by £.
 */
using System;
using System.IO;

namespace welveVan.Varie
{
    public class InfoSys
    {
        public InfoSys()
        {
        }
        public static void CreaFileInfoSys( string NF )
        {
            StreamWriter S = new StreamWriter(NF);

            S.WriteLine(Trd.Trad( "INFO SU SISTEMA£INFO ABOUT SYSTEM"));
            string PC = "Sconosciuta";
            // Platform codes 0, 1 and 2 are mapped to names; any other value keeps the default
            // "Sconosciuta".
            if (DatiApplicazione.Piattaforma == 0) PC = "Pocket PC";
            if (DatiApplicazione.Piattaforma == 1) PC = "Windows CE";
            if (DatiApplicazione.Piattaforma == 2) PC = "Smartphone";

            S.WriteLine( string.Format( Trd.Trad( "Piattaforma : {0}£Platform : {0}" ),PC));
            S.WriteLine(string.Format(Trd.Trad("Sistema operativo : {0}£Operative system : {0}"), DatiApplicazione.WinVer));

            S.WriteLine(string.Format(Trd.Trad("Librerie S.O. : {0}£Library O.S. : {0}"), Environment.Version.ToString()));


            string verlibrerie = Environment.Version.ToString();
            // The version string is split on dots with Stringhe.TokenF, taking components 1 to 3.
            // The warning is written when component 1 is below 1 or component 3 is below 3112; for
            // example, 2.0.7045 passes.
            if ((Convert.ToInt16(Stringhe.TokenF(verlibrerie, ".", 1)) < 1 ||
                 Convert.ToInt16(Stringhe.TokenF(verlibrerie, ".", 2)) < 0)||
                 Convert.ToInt16(Stringhe.TokenF(verlibrerie, ".", 3)) < (3112))
                S.WriteLine(Trd.Trad( "ATTENZIONE!! AGGIORNARE LA LIBRERIA DI SISTEMA!£CAUTION! UPDATE LIBRARY SYSTEM!"));


            S.WriteLine(string.Format(Trd.Trad("Schermo : {0}x{1}£Screen : {0}x{1}"), DatiApplicazione.SchermoLarghezza,DatiApplicazione.SchermoAltezza));
            S.WriteLine(string.Format(Trd.Trad("Altezza taskbar : {0}£Taskbar height : {0}"), DatiApplicazione.taskbarHeight));

            S.WriteLine("");

            S.WriteLine("INFO SU SELVITRA MOBILE");


            S.WriteLine(string.Format(Trd.Trad("Versione Mobile: {0} b{1}£Mobile Version: {0} b{1}"), DatiApplicazione.Versione, DatiApplicazione.Build));

            S.WriteLine(string.Format(Trd.Trad("Directory programma: {0}£Program directory: {0}"), SettaggiGlobali.DirProgramma));
            S.WriteLine(string.Format(Trd.Trad("Directory lavori : {0}£Project directory : {0}"), SettaggiGlobali.DirLavori));
            S.WriteLine(string.Format(Trd.Trad("Directory lavori backup: {0}£Project backup directory: {0}"), SettaggiGlobali.DirLavoriBackup));
            S.WriteLine(string.Format(Trd.Trad("Lavoro corrente : {0}£Current project : {0}"), SettaggiGlobali.Lavoro));

            S.Close();
        }
    }
} 
