using System;

namespace welveVan.Libretto
{
    /// <summary>
    /// Options of the Leica GSI word format (WLD9), read by TracciatiImportazione1.fai_leica.
    /// </summary>
    public class TracciatiLeica : TracciatiParametri
    {
        public string ParSet = "";

        /// <summary>
        /// Keys are declared on Load, so ParSet must be set before the form is shown.
        /// </summary>
        public TracciatiLeica()
        {
            this.Load += new System.EventHandler(this.TracciatiLeica_Load);
        }

        private void TracciatiLeica_Load(object sender, System.EventArgs e)
        {
            this.Text = "Leica GSI";
            ApriSezione(ParSet);
            Modalita(5);
            Intero("LunPar", Trd.Trad("Lunghezza parola£Word length"), 24);
            Intero("LunCod", Trd.Trad("Lunghezza codice£Code length"), 6);
            Intero("LInSal", Trd.Trad("Righe iniziali saltate£Leading lines skipped"), 0);
            // By default one character is cut at line start here, against none in
            // TracciatiLeica10.
            Intero("CarSal", Trd.Trad("Caratteri tolti a inizio riga£Characters cut at line start"), 1);
            Stringa("CarSos", Trd.Trad("Carattere sostituito da 0£Character replaced by 0"), "");
            Stringa("CarEli", Trd.Trad("Carattere eliminato£Character removed"), "");
            // By default the point number code and the station code are both "11".
            Stringa("CodNum", Trd.Trad("Codice numero punto£Point number code"), "11");
            Stringa("CodSt", Trd.Trad("Codice stazione£Station code"), "11");
            Stringa("CodD1", Trd.Trad("Codice dato 1£Data 1 code"), "21");
            Stringa("CodD2", Trd.Trad("Codice dato 2£Data 2 code"), "22");
            Stringa("CodD3", Trd.Trad("Codice dato 3£Data 3 code"), "31");
            Stringa("CodHP", Trd.Trad("Codice altezza prisma£Target height code"), "87");
            Stringa("CodHS", Trd.Trad("Codice altezza stazione£Station height code"), "88");
            Stringa("CodNt", Trd.Trad("Codice nota£Note code"), "71");
            Intero("DecMis", Trd.Trad("Decimali delle misure£Length decimals"), 3);
            Intero("DecAng", Trd.Trad("Decimali degli angoli£Angle decimals"), 5);
        }
    }
}
