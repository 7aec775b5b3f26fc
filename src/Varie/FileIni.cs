using System;
using System.IO;

namespace welveVan.Varie
{
    public class FileIni
    {
        public string[] Voci;
        public int NumLinee = 0;

        public string NomeFile;

        /// <summary>
        /// Loads the file at once; MaxDim is the initial number of lines held, and the array
        /// grows when more are needed.
        /// </summary>
        public FileIni(string File, int MaxDim)
        {
            NomeFile = File;

            Voci = new string[MaxDim];


            CaricaFile();
        }

        private void Assicura(int Richiesti)
        {
            if (Voci.Length < Richiesti)
                Array.Resize(ref Voci, Math.Max(Richiesti, Voci.Length * 2));
        }

        /// <summary>
        /// Returns -1 with NumLinee at 0 when the file is missing; the stored lines then start
        /// empty.
        /// </summary>
        public int CaricaFile()
        {
            NumLinee = 0;
            if (!File.Exists(NomeFile)) return -1;


           
            StreamReader Manipola = new StreamReader(NomeFile);

            string Linea;

            while ((Linea = Manipola.ReadLine()) != null)
            {
                Assicura(NumLinee + 1);
                Voci[NumLinee] = Linea;
                NumLinee++;
            }

            Manipola.Close();
            return 0;
        }

        public int SalvaFile()
        {
            //se non si apre mi apre lo stesso il catch e quindi ritorno -1
            StreamWriter Manipola;
            try
            {
                Manipola = new StreamWriter(NomeFile);
            }
            catch
            {
                return -1;
            }

            try
            {
                int i = 0;
                while (i < NumLinee)
                {
                    // Empty entries are skipped, which is how CancellaSezione's cleared lines are
                    // dropped from the file.
                    if (Voci[i] != "") Manipola.WriteLine(Voci[i]);
                    i++;
                }

                Manipola.Close();
                return 0; // salvato
            }
            catch
            {
                Manipola.Close();
                return -1; // non salvato
            }
        }




        /// <summary>
        /// The file on disk is left untouched here; lines in memory only reach the
        /// file on the next SalvaFile.
        /// </summary>
        public int CancellaSezione(string Quale)
        {
            string Rif = "[";
            Rif += Quale + "]";


            int i = 0;
            while (i < NumLinee)
            {
                // Matches only an exact "[Quale]" line, case- and space-sensitive, unlike the
                // readers; the header line itself stays.
                if (Voci[i] == Rif)
                {
                    //trovata la sezione da eliminare

                    int j = i + 1;

                    while (j < NumLinee && !Voci[j].StartsWith("["))
                    {
                        Voci[j] = "";
                        j++;
                    }

                    return 0;
                }

                i++;
            }

            return 0;
        }




        /// <summary>
        /// Case-insensitive, trimmed lookup of section and key; only a value of exactly "1" counts
        /// as true, so "1 " or "true" gives false.
        /// </summary>
        public bool LeggiBool(string Sezione, string Chiave, bool VDefault)
        {
            string SezioneTrovata = "";
            string Tag = "";
            bool TrovataSezione = false;

            Sezione = Sezione.ToUpper ().Trim();
            Chiave = Chiave.ToUpper().Trim ();


            int i = 0;

            while (i < NumLinee)
            {
                if (Voci[i].TrimStart().StartsWith("["))
                {
                    //è una sezione
                   SezioneTrovata = Voci[i].Trim().ToUpper();
                   SezioneTrovata = SezioneTrovata.Substring(1);
                   // Drops the last character assuming it is "]"; a header "[" alone leaves an
                   // empty string and Substring throws.
                   SezioneTrovata = SezioneTrovata.Substring(0, SezioneTrovata.Length - 1);
                   SezioneTrovata = SezioneTrovata.Trim();
                   TrovataSezione = SezioneTrovata == Sezione;

                }
                else
                         if (TrovataSezione)
                {//cerco la chiave 
                    // The key is the text before the first "="; the first matching key in the
                    // matching section wins.
                    Tag = Stringhe.TokenF(Voci[i], "=", 1);
                    Tag = Tag.Trim().ToUpper ();
                    if (Tag == Chiave) 
                    {
                        //ho trovato la chiave
                        if (Voci[i].Substring ( Voci[i].IndexOf ("=") + 1) == "1")
                        return true;
                        else
                        return false; 
                    }
                }

                i++; // incremento dopo entrambi i cicli
            }



            return VDefault;
        }




        /// <summary>
        /// Returns the text after the first "=", untrimmed; a matched line without "=" returns the
        /// whole line.
        /// </summary>
        public string LeggiStringa(string Sezione, string Chiave, string VDefault)
        {
            string Stringa = VDefault;

            string SezioneTrovata = "";
            string Tag = "";
            bool TrovataSezione = false;

            Sezione = Sezione.ToUpper().Trim();
            Chiave = Chiave.ToUpper().Trim();


            int i = 0;

            while (i < NumLinee)
            {
                if (Voci[i].TrimStart().StartsWith("["))
                {
                    //è una sezione
                    SezioneTrovata = Voci[i].Trim().ToUpper();
                    SezioneTrovata = SezioneTrovata.Substring(1);
                    SezioneTrovata = SezioneTrovata.Substring(0, SezioneTrovata.Length - 1);
                    SezioneTrovata = SezioneTrovata.Trim();
                    TrovataSezione = SezioneTrovata == Sezione;

                }
                else
                         if (TrovataSezione)
                {//cerco la chiave 
                    Tag = Stringhe.TokenF(Voci[i], "=", 1);
                    Tag = Tag.Trim().ToUpper();
                    if (Tag == Chiave)
                    {
                        //ho trovato la chiave
                        return Voci[i].Substring(  Voci[i].IndexOf("=") + 1);
                    }
                }

                i++; // incremento dopo entrambi i cicli
            }



            return Stringa;
        }




        public int LeggiInt(string Sezione, string Chiave, int VDefault)
        {
            string i = LeggiStringa(Sezione, Chiave, VDefault.ToString());

            // A missing key gives the default's text, but the final value always comes from
            // Stringhe.ToInt.
            return Stringhe.ToInt(i);
        }


        public double LeggiDouble(string Sezione, string Chiave, double VDefault, int Prec)
        {
            string d = LeggiStringa(Sezione, Chiave, string.Format("{0:F" + Prec.ToString() + "}", VDefault));

            return Stringhe.ToDouble(d);
        }



        /// <summary>
        /// Returns 2 when a key is replaced, 0 when a section is appended, 1 when a key is
        /// inserted; the last match of a key is the one rewritten.
        /// </summary>
        public int ScriviStringa(string Sezione, string Chiave, string Str)
        {
            string SezioneTrovata = "";
            string Tag = "";
            bool TrovataSezione = false;

            int PosChiave = -1;
            int PosSezione = -1;
            

            int i = 0;
            while (i < NumLinee)
            {
                #region cicla le righe da scrivere

                // abbino subito il trovato
                if (Voci[i].TrimStart().StartsWith("["))
                {
                    //è una sezione

                    SezioneTrovata = Voci[i].Trim().ToUpper();
                    SezioneTrovata = SezioneTrovata.Substring(1);
                    SezioneTrovata = SezioneTrovata.Substring(0, SezioneTrovata.Length - 1);
                    SezioneTrovata = SezioneTrovata.Trim();

                    // PosSezione ends on the last header with this name, so a new key goes under
                    // that one.
                    TrovataSezione = SezioneTrovata == Sezione.ToUpper().Trim();

                    if (TrovataSezione)
                        PosSezione = i;

                }
                else
                             if (TrovataSezione)
                {//cerco la chiave 


                    Tag = Stringhe.TokenF(Voci[i], "=", 1);
                    Tag = Tag.Trim();
                    Tag = Tag.ToUpper();


                    if (Tag == Chiave.ToUpper().Trim())
                    {
                        //ho trovato la chiave
                        PosChiave = i;

                    }

                }
                #endregion

                i++; // incremento dopo entrambi i cicli
            }

            if (PosChiave >= 0)
            {
                // Keeps the original key text and spacing before "=", replacing only the value.
                Voci[PosChiave] = Stringhe.TokenF(Voci[PosChiave], "=", 1) + "=" + Str ;
                return 2; // modificato
            }
            else
            if ( PosChiave  < 0  & PosSezione < 0)
            {// non ho trovato la "sezione" nè la "chiave"

                // vado in append con tre nuove righe ( aggiungo una riga vuota per ordinarmi un po' le cose )
                Assicura(NumLinee + 3);
                Voci[NumLinee] = "";
                // The new section and key are written as given, not uppercased or trimmed; the
                // array grows to fit the three slots.
                Voci[NumLinee + 1] = "[" + Sezione + "]";
                Voci[NumLinee + 2] = Chiave + "=" + Str ;

                NumLinee += 3;

                return 0 ;
            }
            else
            if ( PosChiave  < 0  & PosSezione >= 0)
            {// non ho trovato la chiave, però ho la sezione

                // frame insertion, then add my new row
                // non mi curo di eventuali righe vuote dopo la sezione, per ovvie ragioni

                Assicura(NumLinee + 1);
                for (i = NumLinee - 1; i > PosSezione ; i--)
                   Voci[i + 1] = Voci[i];

                // inserisco la nuova chiave subito dopo la sezione
                Voci[PosSezione + 1] = Chiave + "=" + Str ;


                
                // incremento le righe delle informazioni utili
                NumLinee++;

                return 1 ; // aggiunto
            }

            return -1 ; // Errori varii

        }
        
        

        public int ScriviInt(string Sezione, string Chiave, long IVal)
        {
            return ScriviStringa(Sezione, Chiave, IVal.ToString());
        }

        

        public int ScriviDouble(string Sezione, string Chiave, double DVal, int Prec)
        {
            return ScriviStringa(Sezione, Chiave, string.Format("{0:F" + Prec.ToString() + "}", DVal));
        }



        public void ScriviBool(string Sezione, string Chiave, bool VDefault)
        {
            ScriviStringa(Sezione, Chiave, VDefault ? "1" : "0");
        }


        /// <summary>
        /// Saving here is the only implicit persistence; changes are lost unless this or SalvaFile
        /// is called.
        /// </summary>
        public void Dispose()
        {
            SalvaFile();
        }


    }
}
