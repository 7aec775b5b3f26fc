/*
 * Declares the options of a fixed-column import layout. Load opens the ParSet section, which must
 * be set before the form is shown. It then declares line codes, flags and, for each value, a start
 * column and a length. Starts here count from 0, unlike the 1-based Sokkia and Pentax layouts.
 */
using System;

namespace welveVan.Libretto
{
    /// <summary>
    /// Options of the Zeiss fixed-column format (ZSS9), read by
    /// TracciatiImportazione1.fai_Zeiss9. Column starts are 0-based.
    /// </summary>
    public class TracciatiZeiss9 : TracciatiParametri
    {
        public string ParSet = "";

        public TracciatiZeiss9()
        {
            this.Load += new System.EventHandler(this.TracciatiZeiss9_Load);
        }

        private void TracciatiZeiss9_Load(object sender, System.EventArgs e)
        {
            this.Text = "Zeiss";
            ApriSezione(ParSet);
            Modalita(3);
            Stringa("CdLet", Trd.Trad("Codice lettura£Reading code"), "PI1");
            Stringa("CdGGen", Trd.Trad("Codice dati generali£General data code"), "TI");
            Stringa("CdSubD", Trd.Trad("Codice suddivisione£Subdivision code"), "s");
            Flag("UseTp", Trd.Trad("Note dalle tipologie£Notes from types"), true);
            Flag("TrasfPF", Trd.Trad("Nota PF come nome£PF note as name"), false);
            // With 0-based starts, the default line type (start 18, length 3) covers the 19th to
            // 21st characters. The station then sits at 22 to 26, the point at 28 to 32 and the
            // note at 34 to 36, all counted from 0.
            Intero("ti", Trd.Trad("Tipo riga: inizio£Line type: start"), 18);
            Intero("tl", Trd.Trad("Tipo riga: lunghezza£Line type: length"), 3);
            Intero("si", Trd.Trad("Stazione: inizio£Station: start"), 22);
            Intero("sl", Trd.Trad("Stazione: lunghezza£Station: length"), 5);
            Intero("pi", Trd.Trad("Punto: inizio£Point: start"), 28);
            Intero("pl", Trd.Trad("Punto: lunghezza£Point: length"), 5);
            Intero("ni", Trd.Trad("Nota: inizio£Note: start"), 34);
            Intero("nl", Trd.Trad("Nota: lunghezza£Note: length"), 3);
            Intero("d1i", Trd.Trad("Dato 1: inizio£Data 1: start"), 81);
            Intero("d1l", Trd.Trad("Dato 1: lunghezza£Data 1: length"), 10);
            Intero("d2i", Trd.Trad("Dato 2: inizio£Data 2: start"), 58);
            Intero("d2l", Trd.Trad("Dato 2: lunghezza£Data 2: length"), 10);
            Intero("d3i", Trd.Trad("Dato 3: inizio£Data 3: start"), 104);
            Intero("d3l", Trd.Trad("Dato 3: lunghezza£Data 3: length"), 10);
            Intero("sdi", Trd.Trad("Suddivisione: inizio£Subdivision: start"), 50);
            Intero("sdl", Trd.Trad("Suddivisione: lunghezza£Subdivision: length"), 3);
            // By default the target height reads the same columns as data 1 (start 81, length 10).
            // The station height reads the same columns as data 3 (start 104, length 10).
            Intero("hpi", Trd.Trad("Altezza prisma: inizio£Target height: start"), 81);
            Intero("hpl", Trd.Trad("Altezza prisma: lunghezza£Target height: length"), 10);
            Intero("hsi", Trd.Trad("Altezza stazione: inizio£Station height: start"), 104);
            Intero("hsl", Trd.Trad("Altezza stazione: lunghezza£Station height: length"), 10);
            // The station-line code defaults to empty, with its start and length at 0.
            Stringa("CdStaz", Trd.Trad("Codice riga stazione£Station line code"), "");
            Intero("CStazI", Trd.Trad("Codice stazione: inizio£Station code: start"), 0);
            Intero("CStazL", Trd.Trad("Codice stazione: lunghezza£Station code: length"), 0);
        }
    }
}
