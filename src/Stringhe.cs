using System;
using System.Windows;

namespace welveVan
{
    class Stringhe
    {
        #region===Tokenize

        /// <summary>
        /// Returns 0 on success, -1 for a position of zero or less, -2 for an empty separator and
        /// -3 when the field does not exist. Destinazione is cleared first in every case.
        /// </summary>
        public static int Token(ref string Destinazione, string Stringa, string Separatore, int Posizione)
        {
			int iIndex;
			int iPos;
			Destinazione="";
			if (Posizione<=0) return -1;
			if (Separatore=="") return -2;
			iIndex=1;
			iPos=0;
			
			// Posizione is 1-based. This loop walks past Posizione-1 separators and uses only the
			// first character of Separatore. It returns -3 when the text ends before that many
			// separators are found.
			while(iIndex<Posizione){
				if (iPos>=Stringa.Length) return -3;
				if (Stringa[iPos]==Separatore[0]) iIndex=iIndex+1;
				iPos=iPos+1;
			}
			
			while(iPos<Stringa.Length){
				if (Stringa[iPos]==Separatore[0]) break;
				Destinazione =Destinazione+ Stringa[iPos];
				iPos=iPos+1;
			}
			return 0;
        }

        public static String SubString(String Stringa, int Start, int length)
        {
            int j = 0;
            String risultato = "";
            while (j < length)
            {
                // No bounds checks: Start+length must not exceed the text length.
                risultato = risultato + Stringa[Start + j];
                j = j + 1;
            }
            return risultato;
        }
        #region == === Trasforma una o più occorenze di ricerca in una stringa di sostituzione ===
        /// <summary>
        /// Trasforma una o più occorenze di Ricerca in una stringa di sostituzione 
        /// </summary>
        /// <param name="InStr">Stringa di ricerca</param>
        /// <param name="SearchStr">Stringa da Ricercare</param>
        /// <param name="ReplaceStr">Stringa da sostituire alla stringa ricercata</param>
        /// <param name="MatchCase">True per distinguere maiuscole e minuscole</param>
        /// <param name="start">index di start</param>
        /// <param name="Count">Numero di elementi da processare</param>
        public static String StrTran(String InStr, String SearchStr, String ReplaceStr, bool MatchCase, byte start, byte Count)
        {
            int i, j, k, l;
            String s;
            String Risultato;
            Risultato = InStr;
            // s is the copy that is searched, while InStr receives the edits at the same
            // positions, so s must always keep the same length as InStr.
            s = Risultato;
            if (!MatchCase)
            {
                s = s.ToUpper();
                SearchStr = SearchStr.ToUpper();
                // When MatchCase is false the replacement text is also inserted upper-cased.
                ReplaceStr = ReplaceStr.ToUpper();
            }
            k = SearchStr.Length;
            l = ReplaceStr.Length;
            i = 1;
            // With start 3 or more, the first start-2 matches in s are masked before replacing
            // begins; start 0 to 2 masks none.
            for (; i < start - 1; i++)
            {
                j = AT(s, SearchStr);
                if (j < 0) break;
                s = STUFF(s, j, k, PadR("_", k, "_"));
            }
            i = 1;
            j = AT(s, SearchStr);
            // At most Count matches are replaced; Count 0 or an empty SearchStr leaves InStr
            // unchanged.
            while (j >= 0 & k > 0 & i <= Count)
            {
                InStr = STUFF(InStr, j, k, ReplaceStr);
                // Masking the match with underscores of the replacement's length keeps s aligned
                // with InStr and stops AT from finding the same place again.
                s = STUFF(s, j, k, PadR("_", l, "_"));
                j = AT(s, SearchStr);
                i = i + 1;
            }

            return InStr;
        }
        public static int AT(String InStr, String SearchStr)
        {
            // Returns -1 when SearchStr is absent and 0 when it is empty.
            return InStr.IndexOf(SearchStr, 0, InStr.Length);
        }
        private static String STUFF(String InStr, int Pos, int Len, String StuffStr)
        {
            String Risultato = "";
            Risultato = InStr.Substring(0, Pos);
            // Replaces Len characters at Pos with StuffStr; Pos+Len must not exceed the length of
            // InStr.
            Risultato = Risultato + StuffStr + InStr.Substring(Pos + Len, InStr.Length - (Pos + Len));
            return Risultato;
        }

        #endregion =============================================================================
        /// <summary>
        /// Ritorna il posizionesima sottostringa di Stringa delimitata da Separatore.
        /// </summary>
        /// <param name="Stringa">Stringa di ricerca</param>
        /// <param name="Separatore">Delimitatore delle sottostringhe</param>
        /// <returns>Sottostringa</returns>
        public static String TokenF(String Stringa, String Separatore, int Posizione)
        {
            int iIndex;
            int iPos;
            String Destinazione = "";
            // Same walk as Token, but every failure returns "", so a missing field and an empty
            // field look alike.
            if (Stringa == null) return "";
            if (Posizione <= 0) return Destinazione;
            if (Separatore == "") return Destinazione;
            iIndex = 1;
            iPos = 0;

            while (iIndex < Posizione)
            {
                if (iPos >= Stringa.Length) return Destinazione;
                if (Stringa[iPos] == Separatore[0]) iIndex = iIndex + 1;
                iPos = iPos + 1;
            }

            while (iPos < Stringa.Length)
            {
                if (Stringa[iPos] == Separatore[0]) break;
                Destinazione = Destinazione + Stringa[iPos];
                iPos = iPos + 1;
            }
            return Destinazione;
        }
        
        #region === NumToken Calcola il numero di sottostringhe di Stringa, delimitate da;Separatore.
        
        /// <summary>
        /// Calcola il numero di sottostringhe di Stringa, delimitate da;Separatore.
        /// </summary>
        /// <param name="Stringa">Stringa da analizzare</param>
        /// <param name="Separatore">Stringa delimitatore</param>
        public static int NumToken(String Stringa, String Separatore)
        {
            int contatore;
            int j;
            if (Separatore == "") return 0;
            contatore = 0;
            j = 0;
            while (j < Stringa.Length)
            {
                // Counts separator characters, not fields: "a;b;c" gives 2. A separator longer
                // than one character never equals a one-character piece, so it yields 0.
                if (Separatore == Stringa.Substring(j, 1)) contatore = contatore + 1;
                j = j + 1;
            }
            return contatore;

        }
        #endregion =================================================================================================

        #region === Conversioni ======
        public static int ToInt(String Stringa)
        {
            int retval = 0;
            try
            {
                // Any failure (null, bad format, overflow) gives 0, which cannot be told apart
                // from a real 0.
                retval = int.Parse(Stringa);
            }
            catch
            {
                retval = 0;
            }
            finally
            {
            }
            return retval;
        }

        public static double ToDouble(String Stringa)
        {
            double retval = 0;
            try
            {
                // double.Parse follows the current culture's decimal separator; failures give 0.
                retval = double.Parse(Stringa);
            }
            catch
            {
                retval = 0;
            }
            finally
            {
            }
            return retval;
        }
        #endregion =======================================================================================================================

        public static  bool isdigit(String InStr)
        {
                if (InStr == "") return false;
                // Only the first character is tested, so "7abc" gives true.
                return InStr[0] >= '0' & InStr[0] <= '9';
            
        }
        #region == === Ritorna il valore di una stringa
        
        /// <summary>
        /// Ritorna il valore di una stringa
        /// </summary>
        /// <param name="str1">Stringa contenente solo caratteri numerici</param>
        /// <returns>Un intero</returns>
        public static long lval(String  str1)
        {
                // str1 must not be null.
                str1 = str1.Trim();
                long retval = 0;
                if (str1 == "") return 0;
                try
                {
                    // Parsed as Int32, so text outside the int range returns 0 even though the
                    // result is long.
                    retval = System.Convert.ToInt32(str1);
                }
                catch
                {
                    return 0;
                }
                return retval;
            
        }
        #endregion =================================================================================
        #region == == Ritorna il valore reale rappresentato nella stringa
        
        /// <summary>
        /// Ritorna il valore reale rappresentato nella stringa
        /// </summary>
        /// <param name="str1">Stringa rappresentante un numero reale</param>
        /// <returns>Double</returns>
        public static double fval(String  str1)
        {
                double retval = 0;
                str1 = str1.Trim();
                if (str1 == "") retval = 0;
                try
                {
                    // An empty string fails conversion here, so it also returns 0.
                    retval = System.Convert.ToDouble(str1);
                }
                catch
                {
                    return 0;
                }
                return retval;
            
        }
        #endregion =========================================================================
        #region == === Tabulator Expand ===
        public static String tabExpand(String str1)
        {
			char car;
			String strO="";
			String Risultato="";
			
			if (str1=="") return Risultato;
			
			for(int j=0; j<str1.Length; j++){
				car=str1[j];
				if (str1[j]=='\t')
				strO=strO+ Stringhe.space(8 - (strO.Length % 8));
				else
				strO=strO+ car;
			}
            return strO;
        }

        public static String space(int Len)
        {
                String Risultato = "";
                Risultato = Replicate(" ", Len);
                return Risultato;
            
        }
        /// <summary>
        /// Ritorna la stringa inizialre ripetuta NoTimes
		/// </summary>
		public static String Replicate(String RepliStr, int NoTimes)
		{
			String Risultato;
			Risultato="";
			for (int i=0; i< NoTimes;i++ )
				Risultato=Risultato+ RepliStr;
			return Risultato;
		}
        #endregion ============================================================
        public static String DelBlank(String str1)
        {
                // chp starts as a non-space, so a single leading space is kept.
                char chp = '0';
                String strOut = "";
                String Risultato = "";
                if (str1 == "") return Risultato;
                for (int j = 0; j < str1.Length; j++)
                {
                    // A space is dropped only when the last kept character was a space: "a   b"
                    // becomes "a b".
                    if (str1[j] != ' ' | chp != ' ')
                    {
                        chp = str1[j];
                        strOut = strOut + chp;
                    }
                }
                Risultato = strOut;
                return Risultato;
            
        }

        #region == === Pad from left or from right ===
        public static String PadL(String InStr, int Len, String Ch)
        {
            int Count;
            String Risultato;

            
            Count = InStr.Length;


            if (Count < Len)
                Risultato = Replicate(Ch, Len - Count) + InStr;
            else
                Risultato = InStr.Substring(0, Len);

            return Risultato;

        }

        public static String PadR(String InStr, int Len, String Ch)
        {
            int Count;
            String Risultato;

            Count = InStr.Length;


            if (Count < Len)
                Risultato = InStr + Replicate(Ch, Len - Count);
            else
                Risultato = InStr.Substring(0, Len);

            return Risultato;
        }

        #endregion =========================================================================================
        #region == === ritorna una parte di InStr di lunghezza Lung, a partire da Start.
        public static String SubStringa(String InStr, int Start, int Lung)
        {
            String Risultato = "";

            if (InStr == "" || InStr == null) return Risultato;
            if (Start < 0 || Start > InStr.Length) return Risultato;
            // Lung is clipped at the end of the text: ("abcd", 2, 10) gives "cd". Start equal to
            // the length gives "".
            if (Start + Lung > InStr.Length) return InStr.Substring(Start, InStr.Length - Start);
            return InStr.Substring(Start, Lung);
        }
        #endregion ======================================================================================================
        #region == === Sostituisci stringa solo se ne trova una regolare ===

        /// <summary>
        /// Sostituisce la sotto stringa Old in StrOrig if Old is not empty, else return stringa originale..
        /// </summary>
        /// <param name="StrOrig">Stringa di partenza</param>
        /// <param name="Old">Sotto Stringa da ricercare</param>
        /// <param name="New">Sostituto della sotto stringa Old</param>
        /// <returns>Stringa di ritorno</returns>
        public static String Sostituisci(String StrOrig, String Old, String New)
        {
            // String.Replace throws on an empty search string, hence this guard.
            if (Old != "")
                return StrOrig.Replace(Old, New);
            return StrOrig;
        }

        #endregion ==================================================================

        public static bool AllDigit(String ss)
        {
            try
            {
                // True for anything Convert.ToInt32 accepts, including a sign or surrounding
                // blanks, not only plain digit strings.
                System.Convert.ToInt32(ss);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static double CalcDecimaleDaByte(String[] ByteData, int Dimensione, int FattoreMoltiplicatore)
        {
            double risultato = 0;
            for (int j = 0; j < Dimensione; j++)
            {
                // Element j is weighted by FattoreMoltiplicatore to the power j, lowest first:
                // {"3","2"} with factor 10 gives 3 + 2*10 = 23. Dimensione must not exceed the
                // array length.
                risultato = risultato + Convert.ToDouble(ByteData[j].ToString()) * Math.Pow((double)FattoreMoltiplicatore, (double)j);
            }
            return risultato;
        }


        #region == === Codifica caretteri speciali in ascii devono essere codificati come: #ascii ===

        /// <summary>
        /// Codifica caretteri speciali in ascii devono essere codificati come: #ascii
        /// </summary>
        /// <param name="instr">Stringa da ricodificare</param>
        /// <returns>Stringa codificata in ascii</returns>
        public static String Codifica(String instr)
        {
            String strout = instr;
            int pos = 0;
            if (instr == "") return instr;

            // Text starting with '#' is returned unchanged.
            if (instr.Substring(0, 1) == "#")
            {
                return instr;
            }
            bool flag_hasht = false;
            // pos ends at the last '#', so the rightmost one is handled first on each pass.
            for (int i = 0; i < strout.Length; i++)
                if (strout[i] == '#')
                {
                    flag_hasht = true;
                    pos = i;
                }
            String sss;
            while (flag_hasht)
            {
                sss = Stringhe.SubStringa(strout, 0, pos) +
                System.Convert.ToChar(System.Convert.ToInt32(Stringhe.SubStringa(strout, pos + 1, 3))) +
                Stringhe.SubStringa(strout, (pos + 4), strout.Length);

                strout = sss;

                flag_hasht = false;
                for (int i = 0; i < strout.Length; i++)
                    if (strout[i] == '#')
                    {
                        flag_hasht = true;
                        pos = i;
                    }

            }

            return strout;

        }
        #endregion =================================================================================

        public static String togli0in(String strst)
        {
            String Risultato = "";
           
                int l;
                bool flagini;
                strst = strst.Trim();
                l = strst.Length;
                flagini = true;
                for (int j = 0; j < l; j++)
                {
                    // Zeros are dropped only until the first other character: "0012" gives "12",
                    // "1020" stays as is, "000" gives "".
                    if (strst.Substring(j, 1) != "0" || flagini == false)
                    {
                        flagini = false;
                        Risultato = Risultato + strst.Substring(j, 1);
                    }
                }
                return Risultato;
        
        }

        #endregion ================================================
    }
}
