/*
 * Declares the options of a fixed-column import layout. Load opens the ParSet section, so ParSet
 * must be set before the form is shown. It then declares the line codes, the start and length of
 * each column, and three flags. Each value pairs a start with a length, and a start of 0 marks the
 * column as absent.
 */
using System;

namespace welveVan.Libretto
{
    /// <summary>
    /// Options of the Sokkia fixed-column format (SOK12), read by
    /// TracciatiImportazione1.fai_sokk12. Column starts are 1-based, 0 = not present.
    /// </summary>
    public class TracciatiSokkia12 : TracciatiParametri
    {
        public string ParSet = "";

        public TracciatiSokkia12()
        {
            this.Load += new System.EventHandler(this.TracciatiSokkia12_Load);
        }

        private void TracciatiSokkia12_Load(object sender, System.EventArgs e)
        {
            this.Text = "Sokkia";
            ApriSezione(ParSet);
            Modalita(4);
            // The default codes are four characters long, which matches the default code length of
            // 4 read from column 1. The station height code defaults to empty.
            Stringa("CodSt", Trd.Trad("Codice stazione£Station code"), "02TP");
            Stringa("CodLet", Trd.Trad("Codice lettura£Reading code"), "09F1");
            Stringa("CodNota", Trd.Trad("Codice nota£Note code"), "13NM");
            Stringa("CodHPr", Trd.Trad("Codice altezza prisma£Target height code"), "03NM");
            Stringa("CodHSt", Trd.Trad("Codice altezza stazione£Station height code"), "");
            Intero("InizCod", Trd.Trad("Codice: inizio£Code: start"), 1);
            Intero("LunCod", Trd.Trad("Codice: lunghezza£Code: length"), 4);
            // The defaults place the station name in columns 5 to 8, right after the code, its
            // height in 37 to 45 and its note in 49 to 64.
            Intero("InizStNome", Trd.Trad("Stazione, nome: inizio£Station, name: start"), 5);
            Intero("LunStNome", Trd.Trad("Stazione, nome: lunghezza£Station, name: length"), 4);
            Intero("InizStNota", Trd.Trad("Stazione, nota: inizio£Station, note: start"), 49);
            Intero("LunStNota", Trd.Trad("Stazione, nota: lunghezza£Station, note: length"), 16);
            Intero("InizStAlt", Trd.Trad("Stazione, altezza: inizio£Station, height: start"), 37);
            Intero("LunStAlt", Trd.Trad("Stazione, altezza: lunghezza£Station, height: length"), 9);
            // The reading defaults follow on: the name is in 9 to 12, then data 1, 2 and 3 are
            // ten-column blocks at 13 to 22, 23 to 32 and 33 to 42.
            Intero("InizLeNome", Trd.Trad("Lettura, nome: inizio£Reading, name: start"), 9);
            Intero("LunSLeome", Trd.Trad("Lettura, nome: lunghezza£Reading, name: length"), 4);
            Intero("InizLeNota", Trd.Trad("Lettura, nota: inizio£Reading, note: start"), 42);
            Intero("LunLeNota", Trd.Trad("Lettura, nota: lunghezza£Reading, note: length"), 15);
            Intero("InizLeD1", Trd.Trad("Lettura, dato 1: inizio£Reading, data 1: start"), 13);
            Intero("LunLeD1", Trd.Trad("Lettura, dato 1: lunghezza£Reading, data 1: length"), 10);
            Intero("InizLeD2", Trd.Trad("Lettura, dato 2: inizio£Reading, data 2: start"), 23);
            Intero("LunLeD2", Trd.Trad("Lettura, dato 2: lunghezza£Reading, data 2: length"), 10);
            Intero("InizLeD3", Trd.Trad("Lettura, dato 3: inizio£Reading, data 3: start"), 33);
            Intero("LunLeD3", Trd.Trad("Lettura, dato 3: lunghezza£Reading, data 3: length"), 10);
            // On reading lines, the station and target heights default to start 0 and length 0, so
            // by default reading lines carry neither height.
            Intero("InizLeHS", Trd.Trad("Lettura, altezza stazione: inizio£Reading, station height: start"), 0);
            Intero("LunLeHS", Trd.Trad("Lettura, altezza stazione: lunghezza£Reading, station height: length"), 0);
            Intero("InizLeHP", Trd.Trad("Lettura, altezza prisma: inizio£Reading, target height: start"), 0);
            Intero("LunLeHP", Trd.Trad("Lettura, altezza prisma: lunghezza£Reading, target height: length"), 0);
            Flag("UseTp", Trd.Trad("Note dalle tipologie£Notes from types"), false);
            Flag("TrasfPF", Trd.Trad("Nota PF come nome£PF note as name"), true);
            Flag("CoordSt", Trd.Trad("Coordinate della stazione£Station coordinates"), false);
        }
    }
}
