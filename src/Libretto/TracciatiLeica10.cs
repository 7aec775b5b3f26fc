using System;

namespace welveVan.Libretto
{
    /// <summary>
    /// Options of the Leica word format with "41" station lines (WLD10), read by
    /// TracciatiImportazione1.fai_leica10. The C keys are the value a "41" line's first word
    /// must have (-1 = any), the P keys the code of the word holding the field.
    /// </summary>
    public class TracciatiLeica10 : TracciatiParametri
    {
        public string ParSet = "";

        /// <summary>
        /// Keys are declared on Load, so ParSet must be set before the form is shown.
        /// </summary>
        public TracciatiLeica10()
        {
            this.Load += new System.EventHandler(this.TracciatiLeica10_Load);
        }

        private void TracciatiLeica10_Load(object sender, System.EventArgs e)
        {
            this.Text = "Leica";
            ApriSezione(ParSet);
            Modalita(5);
            // Word and code lengths default to 16 and 8, against 24 and 6 in TracciatiLeica.
            Intero("LunPar", Trd.Trad("Lunghezza parola£Word length"), 16);
            Intero("LunCod", Trd.Trad("Lunghezza codice£Code length"), 8);
            Intero("LInSal", Trd.Trad("Righe iniziali saltate£Leading lines skipped"), 0);
            Intero("CarSal", Trd.Trad("Caratteri tolti a inizio riga£Characters cut at line start"), 0);
            Stringa("CarSos", Trd.Trad("Carattere sostituito da 0£Character replaced by 0"), "");
            Stringa("CarEli", Trd.Trad("Carattere eliminato£Character removed"), "");
            // Station name and type both default to word 42. The first word's value, 1 for a
            // station and 5 for a type, tells the two "41" lines apart.
            Stringa("CNSt", Trd.Trad("41 stazione: valore£41 station: value"), "1");
            Stringa("PNSt", Trd.Trad("41 stazione: parola nome£41 station: name word"), "42");
            Stringa("CNT41", Trd.Trad("41 tipologia: valore£41 type: value"), "5");
            Stringa("PNT41", Trd.Trad("41 tipologia: parola£41 type: word"), "42");
            // The station and target height pairs default to "0" on both the value and the word.
            Stringa("CHS41", Trd.Trad("41 altezza stazione: valore£41 station height: value"), "0");
            Stringa("PHS41", Trd.Trad("41 altezza stazione: parola£41 station height: word"), "0");
            Stringa("CHP41", Trd.Trad("41 altezza prisma: valore£41 target height: value"), "0");
            Stringa("PHP41", Trd.Trad("41 altezza prisma: parola£41 target height: word"), "0");
            Stringa("PP", Trd.Trad("11: parola punto£11: point word"), "11");
            Stringa("PD1", Trd.Trad("11: parola dato 1£11: data 1 word"), "21");
            Stringa("PD2", Trd.Trad("11: parola dato 2£11: data 2 word"), "22");
            Stringa("PD3", Trd.Trad("11: parola dato 3£11: data 3 word"), "31");
            Stringa("PNt11", Trd.Trad("11: parola nota£11: note word"), "0");
            Stringa("PHp11", Trd.Trad("11: parola altezza prisma£11: target height word"), "0");
            Stringa("PHs11", Trd.Trad("11: parola altezza stazione£11: station height word"), "0");
            // These are declared with Decimale, unlike the Intero keys of the same names in
            // TracciatiLeica.
            Decimale("DecMis", Trd.Trad("Decimali delle misure£Length decimals"), 3.0, 3);
            Decimale("DecAng", Trd.Trad("Decimali degli angoli£Angle decimals"), 5.0, 3);
            Flag("UseTp", Trd.Trad("Note dalle tipologie£Notes from types"), false);
            Flag("NotaPost", Trd.Trad("Nota dopo la lettura£Note after the reading"), true);
            Flag("RicNota", Trd.Trad("Nota mantenuta£Note kept"), true);
        }
    }
}
