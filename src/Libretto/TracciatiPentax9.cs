/*
 * Declares the options of a separated-field import layout as a settings form. The constructor
 * hooks Load. Load opens the section named by ParSet and then declares each option with its key, a
 * label in two languages and a default. ParSet therefore has to be set before the form is shown,
 * because Load reads it before any option is declared.
 */
using System;

namespace welveVan.Libretto
{
    /// <summary>
    /// Options of the Pentax separated-field format (PTX9), read by
    /// TracciatiImportazione1.fai_pentax9. Field numbers are 1-based, 0 = not present.
    /// </summary>
    public class TracciatiPentax9 : TracciatiParametri
    {
        public int Tipo = 8;
        public string ParSet = "";

        public TracciatiPentax9()
        {
            this.Load += new System.EventHandler(this.TracciatiPentax9_Load);
        }

        private void TracciatiPentax9_Load(object sender, System.EventArgs e)
        {
            this.Text = "Pentax";
            ApriSezione(ParSet);
            Modalita(20);
            // Both separators default to empty; according to the label, & in a value stands for a
            // blank.
            Stringa("CarSep1", Trd.Trad("Separatore 1 (& = spazio)£Separator 1 (& = blank)"), "");
            Stringa("CarSep2", Trd.Trad("Separatore 2 (& = spazio)£Separator 2 (& = blank)"), "");
            Intero("NCarSep", Trd.Trad("Campi aggiunti alla nota£Fields added to the note"), 3);
            Intero("SaltaLinee", Trd.Trad("Righe iniziali saltate£Leading lines skipped"), 0);
            Flag("TrasfPF", Trd.Trad("Nota PF come nome£PF note as name"), true);
            Flag("UseTp", Trd.Trad("Note dalle tipologie£Notes from types"), false);
            // The default field layout is station 1, station height 5, reading 2, target height 6,
            // note 10, and data 8, 9 and 7. The type field defaults to 0, which means not present.
            Intero("CodSt", Trd.Trad("Campo stazione£Station field"), 1);
            Intero("CodHSt", Trd.Trad("Campo altezza stazione£Station height field"), 5);
            Intero("CodLet", Trd.Trad("Campo lettura£Reading field"), 2);
            Intero("CodHLet", Trd.Trad("Campo altezza prisma£Target height field"), 6);
            Intero("CodTipLet", Trd.Trad("Campo tipologia£Type field"), 0);
            Intero("CodNotLet", Trd.Trad("Campo nota£Note field"), 10);
            Intero("CodD1", Trd.Trad("Campo dato 1£Data 1 field"), 8);
            Intero("CodD2", Trd.Trad("Campo dato 2£Data 2 field"), 9);
            Intero("CodD3", Trd.Trad("Campo dato 3£Data 3 field"), 7);
        }
    }
}
