using System;

namespace welveVan.Libretto
{
    /// <summary>
    /// Options of the Nikon coded-line formats (NIK1-NIK8, TOP6: "code value" lines), read by
    /// TracciatiImportazione1.fai_nikon.
    /// </summary>
    public class TracciatiNikon : TracciatiParametri
    {
        public int TipoNikon = 8;
        public string ParSetNikon = "";

        /// <summary>
        /// Keys are declared on Load, so ParSetNikon must be set before the form is shown.
        /// </summary>
        public TracciatiNikon()
        {
            this.Load += new System.EventHandler(this.TracciatiNikon_Load);
        }

        private void TracciatiNikon_Load(object sender, System.EventArgs e)
        {
            this.Text = "Nikon";
            ApriSezione(ParSetNikon);
            Modalita(5);
            Stringa("CarSep", Trd.Trad("Separatore£Separator"), "");
            Stringa("CarSt", Trd.Trad("Carattere stazione£Station character"), "");
            FlagInt("LinNum", Trd.Trad("Righe numerate£Numbered lines"), 0);
            FlagInt("Bloknota", Trd.Trad("Nota sulla riga seguente£Note on the next line"), 0);
            Intero("FormatP", Trd.Trad("Nomi: 0 ContC, 1 Trim, 2 zeri£Names: 0 ContC, 1 Trim, 2 zeros"), 0);
            // The Cod keys are strings here. The same names are integer field numbers in
            // TracciatiPentax9.
            Stringa("CodSt", Trd.Trad("Codice stazione£Station code"), "ST");
            Stringa("CodHSt", Trd.Trad("Codice altezza stazione£Station height code"), "HS");
            Stringa("CodnotSt", Trd.Trad("Codice nota stazione£Station note code"), "IS");
            Stringa("CodLet", Trd.Trad("Codice lettura£Reading code"), "PN");
            // Target height and reading note both default to the same code, "CN".
            Stringa("CodHLet", Trd.Trad("Codice altezza prisma£Target height code"), "CN");
            // The type code is the only code that is empty by default.
            Stringa("CodTipLet", Trd.Trad("Codice tipologia£Type code"), "");
            Stringa("CodNotLet", Trd.Trad("Codice nota lettura£Reading note code"), "CN");
            Stringa("CodD1", Trd.Trad("Codice dato 1£Data 1 code"), "AZ");
            Stringa("CodD2", Trd.Trad("Codice dato 2£Data 2 code"), "ZE");
            Stringa("CodD3", Trd.Trad("Codice dato 3£Data 3 code"), "DT");
            Intero("UHPHS", Trd.Trad("Altezze: 0 auto, 1 m, 2 cm£Heights: 0 auto, 1 m, 2 cm"), 0);
            Intero("DelChrBegin", Trd.Trad("Caratteri tolti a inizio riga£Characters cut at line start"), 0);
            Intero("DelChrEnd", Trd.Trad("Caratteri tolti a fine riga£Characters cut at line end"), 0);
        }
    }
}
