/*
 * Declares the options of a word-based import layout. Load opens the ParSet section, which must be
 * set before the form is shown. It then declares the word length, the lines to skip, four flags,
 * the codes that identify each kind of line and the word position of each value.
 */
using System;

namespace welveVan.Libretto
{
    /// <summary>
    /// Options of the Wild word formats (WLD4, WLD8), read by TracciatiImportazione1.fai_wild.
    /// </summary>
    public class TracciatiWild : TracciatiParametri
    {
        public int Tipo = 4;
        public string ParSet = "";

        public TracciatiWild()
        {
            this.Load += new System.EventHandler(this.TracciatiWild_Load);
        }

        private void TracciatiWild_Load(object sender, System.EventArgs e)
        {
            this.Text = "Wild";
            ApriSezione(ParSet);
            Modalita(5);
            Intero("LunPar", Trd.Trad("Lunghezza parola£Word length"), 16);
            Intero("LInSal", Trd.Trad("Righe iniziali saltate£Leading lines skipped"), 0);
            Flag("UseTp", Trd.Trad("Note dalle tipologie£Notes from types"), false);
            Flag("UseHSt", Trd.Trad("Usa altezza stazione£Use station height"), false);
            Flag("Check2S", Trd.Trad("Stazione come lettura£Station as reading"), false);
            Flag("IC8x", Trd.Trad("Formato IC8x£IC8x layout"), false);
            // According to its label, a station code of -1 accepts any code. The defaults are 10
            // for stations, 20 for PF, 2 for notes, 3 and 4 for heights and 9 for discarded lines.
            Intero("CodSt", Trd.Trad("Codice stazione (-1 tutti)£Station code (-1 any)"), 10);
            Intero("CodPF", Trd.Trad("Codice PF£PF code"), 20);
            Intero("CodNT", Trd.Trad("Codice nota£Note code"), 2);
            Intero("CodHP", Trd.Trad("Codice altezza prisma£Target height code"), 3);
            Intero("CodHS", Trd.Trad("Codice altezza stazione£Station height code"), 4);
            Intero("CodID", Trd.Trad("Codice righe scartate£Discarded lines code"), 9);
            // The default word order is number, data 1 to 3, target height, station height and
            // note, in words 1 to 7.
            Intero("PosNum", Trd.Trad("Parola numero£Number word"), 1);
            Intero("PosD1", Trd.Trad("Parola dato 1£Data 1 word"), 2);
            Intero("PosD2", Trd.Trad("Parola dato 2£Data 2 word"), 3);
            Intero("PosD3", Trd.Trad("Parola dato 3£Data 3 word"), 4);
            Intero("PosHP", Trd.Trad("Parola altezza prisma£Target height word"), 5);
            Intero("PosHS", Trd.Trad("Parola altezza stazione£Station height word"), 6);
            Intero("PosNt", Trd.Trad("Parola nota£Note word"), 7);
        }
    }
}
