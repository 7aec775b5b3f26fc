/*
 * Chooses between two £-separated parts of a string by the global language code: part 1 for ITA,
 * otherwise part 2.
 */
using System;

namespace welveVan
{
    public class Trd
    {
        public static string Trad(string Stringa)
        {
            String Risultato = Stringhe.TokenF(Stringa, "£", 1);

            if (SettaggiGlobali.PFCodeLanguage != "ITA")
            {
                Risultato = Stringhe.TokenF(Stringa, "£", 2);
                // An empty part 2 falls back to part 1, so strings holding only one part still
                // return text.
                if (Risultato == "") Risultato = Stringhe.TokenF(Stringa, "£", 1);
            }
            
            return Risultato;
        }
    }
}
