/*
 * Geodetic helpers that keep ellipsoid, projection and working-point settings in public static
 * fields of ClassDatum and compute from them. StrToNDatum and NDatumToIndex map a datum label,
 * such as a combo box entry, to a datum number and that number back to a list position.
 * ImpostaEllissoide fills the ellipsoid constants from NEllissoide. CalcolaGauss then reads those
 * constants, the Proi_ fields and ElabPnt_Latit/Longi, and writes ElabPnt_Est/Nord, so the
 * ellipsoid must be set first. ConvInRadianti parses typed angles into radians, and TrovaFuso and
 * TrovaMeridianoCentraleUTM relate longitudes to 6-degree zones.
 */
using System;
using System.Windows.Forms;

namespace welveVan.Topografia
{
    public class Datum
    {
        public Datum()
        {
        }

        /// <summary>
        /// A plain value record for one point, with text fields, Est/Nord/Quota coordinates, two
        /// heights and the spare doubles DoubleTmp1 and DoubleTmp2; SRotot keeps arrays of it.
        /// </summary>
        public struct PtRil
        {
            public string Tipo, Nome, Nota, Info;
            public double Est, Nord, Quota, HPrisma, HStaz;
            public double DoubleTmp1, DoubleTmp2;
        }
    }

    /// <summary>
    /// Adds no members. Every ClassDatum member is static, so going through DatumProj reaches the
    /// same shared values as ClassDatum itself.
    /// </summary>
    public class DatumProj : ClassDatum
    {
        public DatumProj()
        {
        }
    }

    public class ClassDatum
    {
        /// <summary>
        /// Every field is static, so the whole process holds one datum, ellipsoid and working
        /// point, and any two callers read and overwrite the same values.
        /// </summary>
        public static int NSistema = 0;
        public static int NEllissoide = 0;
        /// <summary>
        /// CalcolaGauss uses Ellis_ecce_sec as the squared first eccentricity, inside 1 - e² sin²φ,
        /// and Ellis_ecce1_sec as the squared second eccentricity.
        /// </summary>
        public static double Ellis_a, Ellis_b, Ellis_f, Ellis_ecce_sec, Ellis_ecce1_sec;
  

        public static int NProiezione = 0;
        /// <summary>
        /// Proi_FO_Est and Proi_FO_Nord are added to the projected result and Proi_Scala multiplies
        /// it. Proi_OrigLatit and Proi_OrigLongi go into trigonometric terms, so they are in
        /// radians.
        /// </summary>
        public static double Proi_FO_Est, Proi_FO_Nord, Proi_Scala, Proi_OrigLatit, Proi_OrigLongi;
        public static int DaA = 0;
        public static int Primo = 0;
        public static int Fuso = 0;
        public static int Solutore = 0;

        public static double DestLocOr_Est = 0.0d, DestLocOr_Nord = 0.0d, DestLocOr_Quota = 0.0d;
        public static int TipoLocOrig = 0;
        public static double RifLoc_Est, RifLoc_Nord, RifLoc_Quota;
        public static int UTMSettore = 0, UTMEmisfero = 0;
        /// <summary>
        /// ElabPnt_Latit and ElabPnt_Longi, in radians, are the input of CalcolaGauss, and
        /// ElabPnt_Est and ElabPnt_Nord hold its output.
        /// </summary>
        public static double ElabPnt_Latit, ElabPnt_Longi;
        public static double ElabPnt_X, ElabPnt_Y, ElabPnt_Z;
        public static double ElabPnt_Est, ElabPnt_Nord, ElabPnt_Quota;

        /// <summary>
        /// Keyword tests run in order and the first match wins. A label that matches nothing also
        /// returns 0, the same value as a local-origin label.
        /// </summary>
        public static int StrToNDatum(string Str)
        {
            Str = Str.ToUpper().Trim();
            if ((Str.IndexOf("LOCAL")) >= 0 & (Str.IndexOf("ORIGIN") >= 0)) return 0;
            if ((Str.IndexOf("ROMA 40")) >= 0) return 1;
            if ((Str.IndexOf("BOAGA")) >= 0) return 2;
            // Because this test comes before the UTM tests, a label such as "UTM ED50" returns 3,
            // not 4 or 5.
            if ((Str.IndexOf("ED")) >= 0 & (Str.IndexOf("50")) >= 0) return 3;
            if ((Str.IndexOf("UTM")) >= 0 & (Str.IndexOf(Trd.Trad("NORD£NORTH"))) >= 0) return 4;
            if ((Str.IndexOf("UTM")) >= 0 & (Str.IndexOf(Trd.Trad("SUD£SOUTH"))) >= 0) return 5;
            if ((Str.IndexOf("LOCAL")) >= 0 & (Str.IndexOf("TRASL")) >= 0) return 6;
            return 0;
        }

        /// <summary>
        /// Returns the position of the first item whose text maps to Index, or 0 if none does. For
        /// Index 0, any unrecognised item also matches, because StrToNDatum returns 0 for it.
        /// </summary>
        public static int NDatumToIndex(ComboBox CB, int Index)
        {
            for (int I = 0; I < CB.Items.Count; I++)
            {
                if (Index == StrToNDatum(CB.Items[I].ToString()))
                    return I;
            }
            return 0;
        }

        /// <summary>
        /// Must run before CalcolaGauss. A value of NEllissoide outside 0 to 4 leaves all constants
        /// as they were.
        /// </summary>
        public static void ImpostaEllissoide()
        {
            switch (NEllissoide)
            {
                case 0: // Personalizzato
                    // Custom values are kept unless any of them is implausibly small. In that case
                    // the same constants as case 1 replace them.
                    if (Ellis_a < 1000.0d | Ellis_f < 0.00001d | Ellis_ecce_sec < 0.00001d | Ellis_ecce1_sec < 0.00001d)
                    {
                        Ellis_a = 6378388.0d;
                        Ellis_b = 6356911.9460d;
                        Ellis_f = 0.0033670033670033670d;
                        Ellis_ecce_sec = 0.0067226700220d;
                        Ellis_ecce1_sec = 0.0067681701970d;
                    }
                    break;

                case 1: // Internazionale
                    Ellis_a = 6378388.0d;
                    Ellis_b = 6356911.9460d;
                    Ellis_f = 0.0033670033670033670d;
                    Ellis_ecce_sec = 0.0067226700220d;
                    Ellis_ecce1_sec = 0.0067681701970d;
                    break;

                case 2:
                    Ellis_a = 6377397.155d;
                    Ellis_b = 6356078.9630d;
                    Ellis_f = 0.0033427731821748066d;
                    Ellis_ecce_sec = 0.0066743722320d;
                    Ellis_ecce1_sec = 0.0067192187990d;
                    break;

                case 3: // World Geodetic System
                    Ellis_a = 6378137.0d;
                    Ellis_b = 6356752.3140d;
                    Ellis_f = 0.0033528106654558935d;
                    Ellis_ecce_sec = 0.0066943799900d;
                    Ellis_ecce1_sec = 0.0067394967420d;
                    break;

                case 4:
                    Ellis_a = 6377563.396d;
                    Ellis_f = 0.0033408506928389804d;
                    Ellis_ecce_sec = 0.00667054d;
                    Ellis_ecce1_sec = 0.00671534d;
                    // In this branch b is derived as a(1 - f), not read from a table. No other branch
                    // touches the remaining constants.
                    Ellis_b = Ellis_a * (1 - Ellis_f);
                    break;
            }
        }

        /// <summary>
        /// Forward series for a transverse Mercator projection of the working point. No value is
        /// checked, so unset ellipsoid constants propagate into the result.
        /// </summary>
        public static void CalcolaGauss()
        {
            double FattoreEcc, FattoreEcc1;
            double a_T, b_T, c_T, d_T;
            double ArcoMeridiano, ArcoParalleloOrigine;
            double qq, T, Ni, r, q;
            FattoreEcc = Ellis_ecce_sec;
            FattoreEcc1 = Ellis_ecce1_sec;
            double Latit = ElabPnt_Latit;
            double LatitOrig = Proi_OrigLatit;
            // These are the e², e⁴ and e⁶ coefficients of the meridian-arc series. The same
            // coefficients serve the point latitude and the origin latitude, and the northing uses
            // the difference of the two arcs.
            a_T = 1 - FattoreEcc / 4 - 3 * (FattoreEcc * FattoreEcc) / 64 - 5 * (FattoreEcc * FattoreEcc * FattoreEcc) / 256;
            b_T = 3 * FattoreEcc / 8 + 3 * (FattoreEcc * FattoreEcc) / 32 + 45 * (FattoreEcc * FattoreEcc * FattoreEcc) / 1024;
            c_T = 15 * (FattoreEcc * FattoreEcc) / 256 + 45 * (FattoreEcc * FattoreEcc * FattoreEcc) / 1024;
            d_T = 35 * (FattoreEcc * FattoreEcc * FattoreEcc) / 3072;
            ArcoMeridiano = Ellis_a * (a_T * Latit - b_T * Math.Sin(2 * Latit) + c_T * Math.Sin(4 * Latit) - d_T * Math.Sin(6 * Latit));
            ArcoParalleloOrigine = Ellis_a * (a_T * LatitOrig - b_T * Math.Sin(2 * LatitOrig) + c_T * Math.Sin(4 * LatitOrig) - d_T * Math.Sin(6 * LatitOrig));
            // T is tan²φ, r is e'² cos²φ, q is the longitude offset from the origin meridian
            // scaled by cos φ, and Ni, after the next two lines, is a / sqrt(1 - e² sin²φ).
            T = Math.Pow(Math.Tan(ElabPnt_Latit), 2.0d);
            r = FattoreEcc1 * Math.Pow(Math.Cos(ElabPnt_Latit), 2.0d);
            q = (ElabPnt_Longi - Proi_OrigLongi) * Math.Cos(ElabPnt_Latit);
            Ni = FattoreEcc * Math.Pow(Math.Sin(ElabPnt_Latit), 2.0d);
            Ni = Ellis_a / Math.Sqrt(1 - Ni);
            qq = 5 - 18 * T + T * T + 72 * r - 58 * FattoreEcc1;
            // Easting is the false east plus the scaled odd powers of q, up to q⁵. For the
            // northing, qq is reused for the even-power terms.
            ElabPnt_Est = Proi_FO_Est + Proi_Scala * Ni * (q + (1 - T + r) * Math.Pow(q, 3.0d) / 6 + qq * Math.Pow(q, 5.0d) / 120);
            qq = q * q / 2 + (5 - T + 9 * r + 4 * r * r) * Math.Pow(q, 4.0d) / 24 + (61 - 58 * T + T * T + 600 * r - 330 * FattoreEcc1) * Math.Pow(q, 6.0d) / 720;
            ElabPnt_Nord = Proi_FO_Nord + Proi_Scala * (ArcoMeridiano - ArcoParalleloOrigine + Ni * Math.Tan(Latit) * qq);
            // Setting UTMSettore to 1 mirrors the easting about the false east.
            if (UTMSettore == 1)
                ElabPnt_Est = 2 * Proi_FO_Est - ElabPnt_Est;
        }

        /// <summary>
        /// Returns the angle in radians and puts a translated unit label in UM. Tipo 0 asks for
        /// detection from the letters in the text. A nonzero Tipo skips detection, but the letters
        /// are still stripped.
        /// </summary>
        public static double ConvInRadianti(string SAngolo, int Tipo, out string UM)
        {
            double TmpRad = 0.0d, T_Gradi, T_Minuti, T_Secondi;
            double Angolo;
            UM = "";
            SAngolo = SAngolo.Trim().ToUpper();
            if (Tipo == 0)
            {
                // C is tested before D, R and F, so text containing both C and D is read as
                // centesimal. Text with none of these letters falls back to sexagesimal.
                if (SAngolo.IndexOf("C") >= 0)
                    Tipo = 1;
                else if (SAngolo.IndexOf("D") >= 0)
                    Tipo = 2;
                else if (SAngolo.IndexOf("R") >= 0)
                    Tipo = 4;
                else if (SAngolo.IndexOf("F") >= 0)
                    Tipo = 5;
                else
                    Tipo = 3;
            }
            // Unit letters and degree, minute and second marks become spaces. Runs of spaces are
            // then shortened, so the space-separated tokens line up as degrees, minutes and
            // seconds.
            SAngolo = SAngolo.Replace("C", " ");
            SAngolo = SAngolo.Replace("D", " ");
            SAngolo = SAngolo.Replace("R", " ");
            SAngolo = SAngolo.Replace("F", " ");
            SAngolo = SAngolo.Replace("G", " ");
            SAngolo = SAngolo.Replace("°", " ");
            SAngolo = SAngolo.Replace("'", " ");
            SAngolo = SAngolo.Replace("\"", " ");
            SAngolo = SAngolo.Replace("   ", " ");
            SAngolo = SAngolo.Replace("  ", " ");
            string StrpT = null;
            string StrpS = SAngolo;
            if (Tipo == 3)
            {
                // If a second space-separated token exists, the text is read as "D M S". Otherwise
                // it is read as D.MMSS.
                StrpT = Stringhe.TokenF(StrpS, " ", 2);
                if (StrpT.Trim() != "")
                {
                    T_Gradi = Stringhe.ToInt(Stringhe.TokenF(StrpS, " ", 1));
                    T_Minuti = Stringhe.ToInt(Stringhe.TokenF(StrpS, " ", 2));
                    T_Secondi = Stringhe.ToDouble(Stringhe.TokenF(StrpS, " ", 3));
                    // Minutes and seconds take the sign of the entered angle. With zero degrees, for
                    // example "0 30 0", the branch gives 0.5.
                    if (!StrpS.Trim().StartsWith("-"))
                        Angolo = T_Gradi + T_Minuti / 60 + T_Secondi / 3600;
                    else
                        Angolo = T_Gradi - T_Minuti / 60 - T_Secondi / 3600;
                }
                else
                {
                    // In D.MMSS form, the first two digits after the point are minutes and the
                    // rest are seconds with a point after their second digit. For example,
                    // "45.3015" gives 45°, 30' and 15", which is about 45.5042 degrees.
                    T_Gradi = Stringhe.ToInt(Stringhe.TokenF(StrpS, ".", 1));
                    StrpT = Stringhe.TokenF(StrpS, ".", 2);
                    T_Minuti = 0.0d;
                    T_Secondi = 0.0d;
                    if (StrpT.Length > 0)
                    {
                        if (StrpT.Length > 1)
                            StrpT = StrpT.Insert(2, " ");
                        T_Minuti = Stringhe.ToInt(Stringhe.TokenF(StrpT, " ", 1));
                        if (Stringhe.TokenF(StrpT, " ", 2).Length > 0)
                        {
                            StrpT = Stringhe.TokenF(StrpT, " ", 2);
                            if (StrpT.Length > 1)
                                StrpT = StrpT.Insert(2, ".");
                            T_Secondi = Stringhe.ToDouble(StrpT);
                        }
                    }
                    if (!StrpS.Trim().StartsWith("-"))
                        Angolo = T_Gradi + T_Minuti / 60 + T_Secondi / 3600;
                    else
                        Angolo = T_Gradi - T_Minuti / 60 - T_Secondi / 3600;
                }
            }
            else
                Angolo = Stringhe.ToDouble(SAngolo);
            // Unit factors: gon divide by 200, degrees divide by 180, and radians pass through.
            if (Tipo == 1)
            {
                TmpRad = Angolo / 200 * Math.PI;
                UM = Trd.Trad("centesimali£centesimals");
            }
            else if (Tipo == 2)
            {
                TmpRad = Angolo / 180 * Math.PI;
                UM = Trd.Trad("sessadecimali£sessadecimals");
            }
            else if (Tipo == 3)
            {
                TmpRad = Angolo / 180 * Math.PI;
                UM = Trd.Trad("sessagesimali£sessagesimals");
            }
            else if (Tipo == 4)
            {
                TmpRad = Angolo;
                UM = Trd.Trad("radianti£radiants");
            }
            else if (Tipo == 5)
            {
                // This evaluates as (Angolo / 2) * π, so an input of 1 gives π/2.
                TmpRad = Angolo / 2 * Math.PI;
                UM = Trd.Trad("frazionali£fractionals");
            }
            else
                TmpRad = Angolo;
            return TmpRad;
        }

        /// <summary>
        /// Static storage shared by every caller: Origi and Desti arrays of fixed length
        /// SettaggiGlobali.RototNMaxPt, allocated once, plus BaricOrigi, BaricDesti, rotation and
        /// scale values.
        /// </summary>
        public class SRotot
        {
            public static Datum.PtRil[] Origi = new Datum.PtRil[SettaggiGlobali.RototNMaxPt], Desti = new Datum.PtRil[SettaggiGlobali.RototNMaxPt];
            public static Datum.PtRil BaricOrigi, BaricDesti;
            public static double Rotazione, Scala;
            public static int TipoScala, TipoOrigi;
            public static int NPunti = 0;
            public static short TmpPtCorr = 0;
            public static bool TmpIsOrig = true;
        }

        public static int TrovaFuso(double Longitudine)
        {
            // This local Fuso hides the static field of the same name, so the static field is not
            // changed. The cast truncates toward zero: 12° gives 2 + 31 = 33, and -3° gives 0 +
            // 31, which the decrement turns into 30.
            int Fuso = (int)((Longitudine * 180 / Math.PI) / 6) + 31;
            if (Longitudine < 0)
                --Fuso;
            return Fuso;
        }

        public static double TrovaMeridianoCentraleUTM(int Fuso)
        {
            // Central meridian at (Fuso - 31) * 6 + 3 degrees, converted to radians. Zone 33 gives
            // 15°, about 0.2618 rad. Math.Abs makes every result non-negative.
            return (Convert.ToDouble((Math.Abs(((Fuso - 31) * 6) + 3)) / 180.0d * Math.PI));
        }

    }
}
