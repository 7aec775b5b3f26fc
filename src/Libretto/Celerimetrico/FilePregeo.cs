using System;
using System.Collections;

namespace welveVan.Libretto.Celerimetrico
{
    /// <summary>
    /// Writes the job's borders in the Pregeo .DAT layout that PregeoInOut reads back.
    /// </summary>
    public static class FilePregeo
    {
        /// <summary>
        /// Appends every border record of Contorni to Testo, which is never cleared. A record is
        /// "Linea6|Particella|ParticellaMadre|N|Area|name§code|...": it becomes a description line
        /// "6|text|" (omitted when the text is empty, with §P and §M replaced by the parcel and
        /// the parent parcel) and an outline line "7|N|name1|...|nameN|code|", N counting every
        /// vertex written, the repeated closing one included, and code being the first vertex's
        /// line type. Token 4 of the record is not trusted: the vertices are counted. Records
        /// with no vertex are skipped. Area and SUPX/SUPY are not written, since the reader
        /// recomputes the area. For a clean re-import the vertex names must be integers or start
        /// with "PF", because the reader takes the first other token as the code.
        /// </summary>
        public static void ScriviContorniInStringa(ref string Testo, ArrayList Contorni)
        {
            for (int i = 0; i < Contorni.Count; i++)
            {
                string Contorno = Convert.ToString(Contorni[i]);
                string Vertici = "";
                string Codice = "";
                int NumVertici = 0;

                // NumToken counts separators, so NumToken + 1 also reaches a last vertex written
                // without the closing "|".
                for (int t = 6; t <= Stringhe.NumToken(Contorno, "|") + 1; t++)
                {
                    string Vertice = Stringhe.TokenF(Contorno, "|", t);
                    if (Vertice == "") continue;
                    if (NumVertici == 0) Codice = Stringhe.TokenF(Vertice, "§", 2);
                    Vertici += Stringhe.TokenF(Vertice, "§", 1) + "|";
                    NumVertici++;
                }
                if (NumVertici == 0) continue;

                string Descrizione = Stringhe.TokenF(Contorno, "|", 1);
                Descrizione = Descrizione.Replace("§P", Stringhe.TokenF(Contorno, "|", 2));
                Descrizione = Descrizione.Replace("§M", Stringhe.TokenF(Contorno, "|", 3));
                if (Descrizione != "") Testo += "6|" + Descrizione + "|\r\n";

                Testo += "7|" + NumVertici.ToString() + "|" + Vertici + Codice + "|\r\n";
            }
        }
    }
}
