/*
 * Declares the options of a separated-field import layout with station lines and reading lines.
 * Load opens the ParSet section, which must be set before the form is shown. It then declares the
 * separator, the line starts, four flags and the field position of each value.
 */
using System;

namespace welveVan.Libretto
{
    /// <summary>
    /// Options of the Topcon separated-field format (TOP7), read by
    /// TracciatiImportazione1.fai_topcon7. Field positions are 1-based.
    /// </summary>
    public class TracciatiTopcon7 : TracciatiParametri
    {
        public string ParSet = "";

        public TracciatiTopcon7()
        {
            this.Load += new System.EventHandler(this.TracciatiTopcon7_Load);
        }

        private void TracciatiTopcon7_Load(object sender, System.EventArgs e)
        {
            this.Text = "Topcon";
            ApriSezione(ParSet);
            Modalita(5);
            // According to its label, #n in the separator means the character of code n, so the
            // default is the character of code 29 rather than literal text.
            Stringa("CarSep", Trd.Trad("Separatore (#n = codice n)£Separator (#n = code n)"), "#29");
            Stringa("CarSt", Trd.Trad("Inizio riga stazione£Station line start"), "S");
            Stringa("CarLet", Trd.Trad("Inizio riga lettura (altre con §)£Reading line start (more with §)"), "P");
            Flag("TrasfPF", Trd.Trad("Nota PF come nome£PF note as name"), false);
            Flag("RilFR", Trd.Trad("Rilievo FR£FR survey"), false);
            Flag("SaltaNome", Trd.Trad("Nomi come letti£Names as read"), false);
            Flag("ImpTipologia", Trd.Trad("Nota come tipologia£Note as type"), false);
            // Station and reading lines share a default layout: name in field 2, note in 3 and
            // height in 4, with data 1 to 3 in fields 5 to 7.
            Intero("PosSt", Trd.Trad("Stazione: campo nome£Station: name field"), 2);
            Intero("PosHSt", Trd.Trad("Stazione: campo altezza£Station: height field"), 4);
            Intero("PosnotSt", Trd.Trad("Stazione: campo nota£Station: note field"), 3);
            Intero("PosLet", Trd.Trad("Lettura: campo nome£Reading: name field"), 2);
            Intero("PosHLet", Trd.Trad("Lettura: campo altezza£Reading: height field"), 4);
            Intero("PosNotLet", Trd.Trad("Lettura: campo nota£Reading: note field"), 3);
            Intero("PosD1", Trd.Trad("Campo dato 1£Data 1 field"), 5);
            Intero("PosD2", Trd.Trad("Campo dato 2£Data 2 field"), 6);
            Intero("PosD3", Trd.Trad("Campo dato 3£Data 3 field"), 7);
        }
    }
}
