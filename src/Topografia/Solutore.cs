using System;
using System.Collections.Generic;
using System.IO;

namespace welveVan.Topografia
{
    /// <summary>
    /// Topographic computations. X is Est and Y is Nord, in metres. Angles returned are radians in
    /// [0, 2π); angles in the field book are gon (400 per turn).
    /// </summary>
    public static class Solutore
    {
        /// <summary>
        /// One row of the inverse-intersection chart (GraficoScarti, chart 5). Every field is text;
        /// "" counts as 0, so no field may be null.
        /// </summary>
        public class RigaAgen
        {
            public string Punti = "", Stazione1 = "", Stazione2 = "", ScartoP = "", ScartoQ = "";
        }
        /// <summary>
        /// The chart reads one slot past IndAgen, so the array always keeps a spare blank row.
        /// </summary>
        public static RigaAgen[] Agen = { new RigaAgen() };
        public static int IndAgen = 0;

        /// <summary>
        /// Direction P1→P2 counter-clockwise from +x, e.g. (0,0)→(0,10) gives π/2. Passing
        /// (N1,E1,N2,E2) gives the azimuth from North, clockwise.
        /// </summary>
        public static double TrovaAngolo(double x1, double y1, double x2, double y2)
        {
            double a = Math.Atan2(y2 - y1, x2 - x1);
            if (a < 0) a += 2 * Math.PI;
            // A tiny negative angle plus 2π rounds to 2π itself, which belongs to 0.
            return a < 2 * Math.PI ? a : 0;
        }

        /// <summary>
        /// Azimuth P1→P2 clockwise from North (+y), e.g. (0,0)→(10,0) gives π/2.
        /// </summary>
        public static double Cal_Azip(double x1, double y1, double x2, double y2)
        {
            return TrovaAngolo(y1, x1, y2, x2);
        }

        public static double Distanza2D(double x1, double y1, double x2, double y2)
        {
            return Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
        }

        public static double Distanza3D(double x1, double y1, double z1, double x2, double y2, double z2)
        {
            return Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1) + (z2 - z1) * (z2 - z1));
        }

        /// <summary>Radians to sexagesimal degrees (not gon); callers divide by 0.9 for gon.</summary>
        public static double RadToDeg(double rad)
        {
            return rad * 180 / Math.PI;
        }

        public static double DegToRad(double deg)
        {
            return deg * Math.PI / 180;
        }

        public static double Dividi(double num, double den, double def)
        {
            return Varie.Matematica.dividi(num, den, def);
        }

        /// <summary>Zenith in gon from horizontal distance and height difference.</summary>
        public static void calcze(double distOrizz, double dislivello, ref double zenit)
        {
            zenit = Varie.Matematica.calcolaZenith(distOrizz, dislivello);
        }

        /// <summary>
        /// Foot of the perpendicular from P on the infinite line through (x1,y1)-(x2,y2). With
        /// both ends coincident there is no line and xi, yi are left as they are.
        /// </summary>
        public static void IntersezPRetta(double px, double py, double x1, double y1, double x2, double y2, ref double xi, ref double yi)
        {
            double dx = x2 - x1, dy = y2 - y1, l2 = dx * dx + dy * dy;
            if (l2 == 0) return;
            double t = ((px - x1) * dx + (py - y1) * dy) / l2;
            xi = x1 + t * dx;
            yi = y1 + t * dy;
        }

        /// <summary>
        /// Distance from a point P, on the line through B with azimuth azB (P→B), to B, knowing
        /// that a point K (K−B = dE,dN) is seen from P at azimuth azK. Negative when B lies behind.
        /// </summary>
        static double DistDaB(double dE, double dN, double azK, double azB)
        {
            return (dE * Math.Cos(azK) - dN * Math.Sin(azK)) / Math.Sin(azK - azB);
        }

        /// <summary>
        /// Inverse intersection (Snellius-Pothenot): P from known A, B, C and the clockwise angles
        /// APB and BPC in radians. With Az(P→A) = ω the distance PB found through A and through C
        /// must agree; the difference is X·cos ω + Y·sin ω, zero at ω = atan2(-X, Y). No solution
        /// when P lies on the circle through A, B, C.
        /// </summary>
        internal static void Pothenot(double EA, double NA, double EB, double NB, double EC, double NC, double APB, double BPC, out double EP, out double NP)
        {
            double PB_A(double w) => DistDaB(EA - EB, NA - NB, w, w + APB);
            double Diff(double w) => PB_A(w) - DistDaB(EC - EB, NC - NB, w + APB + BPC, w + APB);
            double w0 = Math.Atan2(-Diff(0), Diff(Math.PI / 2));
            EP = EB - PB_A(w0) * Math.Sin(w0 + APB);
            NP = NB - PB_A(w0) * Math.Cos(w0 + APB);
        }

        /// <summary>
        /// Amplified Snellius: P1 sees A, B, P2 and P2 sees P1, B, C (clockwise angles AP1B, BP1P2,
        /// P1P2B, BP2C in radians). All directions follow from ω = Az(P1→A); the distances P1-B and
        /// P2-B must then satisfy the sine rule in triangle P1 B P2: P2B·sin(P1P2B) = P1B·sin(BP1P2).
        /// </summary>
        internal static void SnelliusAmpli(double EA, double NA, double EB, double NB, double EC, double NC,
                                           double AP1B, double BP1P2, double P1P2B, double BP2C,
                                           out double EP1, out double NP1, out double EP2, out double NP2)
        {
            double AzP2B(double w) => w + AP1B + BP1P2 + Math.PI + P1P2B;
            double P1B(double w) => DistDaB(EA - EB, NA - NB, w, w + AP1B);
            double P2B(double w) => DistDaB(EC - EB, NC - NB, AzP2B(w) + BP2C, AzP2B(w));
            double Diff(double w) => P2B(w) * Math.Sin(P1P2B) - P1B(w) * Math.Sin(BP1P2);
            double w0 = Math.Atan2(-Diff(0), Diff(Math.PI / 2));
            EP1 = EB - P1B(w0) * Math.Sin(w0 + AP1B);
            NP1 = NB - P1B(w0) * Math.Cos(w0 + AP1B);
            EP2 = EB - P2B(w0) * Math.Sin(AzP2B(w0));
            NP2 = NB - P2B(w0) * Math.Cos(AzP2B(w0));
        }

        static string Chiave(string Nome)
        {
            return (Nome ?? "").Trim().ToUpper();
        }

        /// <summary>
        /// Tacheometric computation of the field book. Every row below NumPtRil gets EST_LOC,
        /// NORD_LOC and QUOTA_ASS: azimuth = field angle + station orientation, Dr = D·sin z,
        /// E = Est + Dr·sin Az, N = Nord + Dr·cos Az, Q = Quota + h station + D·cos z − h prism.
        /// The first station stands at [SOLUTORE] Est1/Nord1/Quota1 (or keeps coordinates it
        /// already has, unless ForzaLocali); a later station takes the coordinates of the sight that
        /// reached it from an earlier station. A station is oriented on its first reading to an
        /// already known point; with none its circle zero points to Rot1 gon. Sights between
        /// stations are marked SA (forward) / SI (back). Residuals go to the DirTMP files and
        /// Agen read by GraficoScarti, each when its setting is on.
        /// </summary>
        public static void fai_locali()
        {
            DatiLavoro.DatiPunto[] L = DatiLavoro.Libretto;
            int n = DatiLavoro.NumPtRil;
            IndAgen = 0;
            Agen = new RigaAgen[] { new RigaAgen() };

            // Heights repeat "definitively": a 0 height takes the last one met in the book.
            double UltHP = 0, UltHS = 0;
            Dictionary<string, int> RigaStaz = new Dictionary<string, int>();
            for (int i = 0; i < n; i++)
            {
                if (L[i].Tipo == "1")
                {
                    if (SettaggiGlobali.CBRipHStrum && L[i].HStazione == 0) L[i].HStazione = UltHS;
                    UltHS = L[i].HStazione;
                    if (!RigaStaz.ContainsKey(Chiave(L[i].Nome))) RigaStaz[Chiave(L[i].Nome)] = i;
                }
                else
                {
                    if (SettaggiGlobali.CBRipHPrisma && L[i].HPrisma == 0) L[i].HPrisma = UltHP;
                    UltHP = L[i].HPrisma;
                    L[i].SA = "";
                    L[i].SI = "";
                }
                if (SettaggiGlobali.FaiTipo && !string.IsNullOrEmpty(L[i].Tipologia)) L[i].Nota = L[i].Tipologia;
            }

            // Noti: name → row whose coordinates define that point (first computed occurrence).
            Dictionary<string, int> Noti = new Dictionary<string, int>();
            int[] Staz = new int[n];
            double[] Az = new double[n];
            int st = -1;
            double Orient = 0;
            for (int i = 0; i < n; i++)
            {
                string k = Chiave(L[i].Nome);
                int j;
                Staz[i] = st;
                if (L[i].Tipo == "1")
                {
                    if (Noti.TryGetValue(k, out j))
                    {
                        L[i].EST_LOC = L[j].EST_LOC; L[i].NORD_LOC = L[j].NORD_LOC; L[i].QUOTA_ASS = L[j].QUOTA_ASS;
                    }
                    else if (st < 0 && (SettaggiGlobali.ForzaLocali || (L[i].EST_LOC == 0 && L[i].NORD_LOC == 0 && L[i].QUOTA_ASS == 0)))
                    {
                        L[i].EST_LOC = SettaggiGlobali.Est1; L[i].NORD_LOC = SettaggiGlobali.Nord1; L[i].QUOTA_ASS = SettaggiGlobali.Quota1;
                    }
                    st = i;
                    Noti[k] = i;
                    Orient = SettaggiGlobali.Rot1;
                    for (int r = i + 1; r < n && L[r].Tipo != "1"; r++)
                    {
                        if (Noti.TryGetValue(Chiave(L[r].Nome), out j) && j != i)
                        {
                            Orient = Cal_Azip(L[i].EST_LOC, L[i].NORD_LOC, L[j].EST_LOC, L[j].NORD_LOC) * 200 / Math.PI - L[r].AngCampagna;
                            break;
                        }
                    }
                }
                else if (st >= 0)
                {
                    double z = L[i].Zenith * Math.PI / 200, D = L[i].DistInclinata;
                    Az[i] = (L[i].AngCampagna + Orient) * Math.PI / 200;
                    L[i].Stazione = L[st].Nome;
                    L[i].DistRidotta = D * Math.Sin(z);
                    // A direction-only sight to a known point keeps that point where it is.
                    if (D == 0 && Noti.TryGetValue(k, out j))
                    {
                        L[i].EST_LOC = L[j].EST_LOC; L[i].NORD_LOC = L[j].NORD_LOC; L[i].QUOTA_ASS = L[j].QUOTA_ASS;
                    }
                    else
                    {
                        L[i].EST_LOC = L[st].EST_LOC + L[i].DistRidotta * Math.Sin(Az[i]);
                        L[i].NORD_LOC = L[st].NORD_LOC + L[i].DistRidotta * Math.Cos(Az[i]);
                        L[i].QUOTA_ASS = L[st].QUOTA_ASS + L[st].HStazione + D * Math.Cos(z) - L[i].HPrisma;
                        if (D != 0 && !Noti.ContainsKey(k)) Noti[k] = i;
                    }
                    if (RigaStaz.TryGetValue(k, out j) && j != st)
                    {
                        if (j > st) L[i].SA = "*"; else L[i].SI = "*";
                    }
                }
            }
            Scarti(L, n, Staz, Az, Noti, RigaStaz);
        }

        /// <summary>
        /// Residual outputs and averaging of re-observed points. "Re-observed" are reading names
        /// that are not stations and appear more than once; only sights with a distance count,
        /// except for the forward intersection, which uses directions alone.
        /// </summary>
        static void Scarti(DatiLavoro.DatiPunto[] L, int n, int[] Staz, double[] Az, Dictionary<string, int> Noti, Dictionary<string, int> RigaStaz)
        {
            Dictionary<string, List<int>> Rib = new Dictionary<string, List<int>>();
            List<string> Nomi = new List<string>();
            for (int i = 0; i < n; i++)
            {
                string k = Chiave(L[i].Nome);
                if (L[i].Tipo == "1" || Staz[i] < 0 || RigaStaz.ContainsKey(k)) continue;
                if (!Rib.ContainsKey(k)) { Rib[k] = new List<int>(); Nomi.Add(k); }
                Rib[k].Add(i);
            }
            string Dir = SettaggiGlobali.DirTMP;

            // Chart 1: forward and back sight between two stations: reduced distances should
            // match and the two height differences should cancel.
            if (SettaggiGlobali.ScartiStaz)
            {
                StreamWriter sw = new StreamWriter(Dir + "scr5dia.tmp");
                for (int a = 0; a < n; a++)
                {
                    if (L[a].Tipo != "2" || L[a].SA != "*" || L[a].DistInclinata == 0) continue;
                    for (int b = RigaStaz[Chiave(L[a].Nome)] + 1; b < n && L[b].Tipo != "1"; b++)
                    {
                        if (Chiave(L[b].Nome) != Chiave(L[Staz[a]].Nome) || L[b].DistInclinata == 0) continue;
                        sw.WriteLine(string.Format("{0}-{1}|{2:F3}|{3:F3}", L[Staz[a]].Nome, L[a].Nome,
                            Math.Abs(L[a].DistRidotta - L[b].DistRidotta), Math.Abs(Dislivello(L, a, Staz[a]) + Dislivello(L, b, Staz[b]))));
                        break;
                    }
                }
                sw.Close();
            }

            // Chart 2: each further sight of a point against its first one.
            if (SettaggiGlobali.ScartiRib)
            {
                StreamWriter sw = new StreamWriter(Dir + "scr4dia.tmp");
                foreach (string k in Nomi)
                {
                    int p;
                    if (!Noti.TryGetValue(k, out p)) continue;
                    foreach (int r in Rib[k])
                    {
                        if (r == p || L[r].DistInclinata == 0) continue;
                        sw.WriteLine(string.Format("{0}|{1}-{2}|{3:F3}|{4:F3}", L[r].Nome, L[Staz[p]].Nome, L[Staz[r]].Nome,
                            Distanza2D(L[p].EST_LOC, L[p].NORD_LOC, L[r].EST_LOC, L[r].NORD_LOC), Math.Abs(L[p].QUOTA_ASS - L[r].QUOTA_ASS)));
                    }
                }
                sw.Close();
            }

            // Per station, the first sight with a distance to each re-observed point.
            Dictionary<int, Dictionary<string, int>> PerStaz = new Dictionary<int, Dictionary<string, int>>();
            foreach (string k in Nomi)
            {
                foreach (int r in Rib[k])
                {
                    if (L[r].DistInclinata == 0) continue;
                    if (!PerStaz.ContainsKey(Staz[r])) PerStaz[Staz[r]] = new Dictionary<string, int>();
                    if (!PerStaz[Staz[r]].ContainsKey(k)) PerStaz[Staz[r]][k] = r;
                }
            }
            List<int> Stazioni = new List<int>(PerStaz.Keys);

            // Chart 3: the distance between two points seen from two stations should not depend
            // on the station (it is free of orientation errors).
            if (SettaggiGlobali.ScartiCopieRib)
            {
                StreamWriter sw = new StreamWriter(Dir + "scr3dia.tmp");
                for (int s1 = 0; s1 < Stazioni.Count; s1++)
                    for (int s2 = s1 + 1; s2 < Stazioni.Count; s2++)
                    {
                        Dictionary<string, int> A = PerStaz[Stazioni[s1]], B = PerStaz[Stazioni[s2]];
                        List<string> Comuni = Nomi.FindAll(x => A.ContainsKey(x) && B.ContainsKey(x));
                        for (int p = 0; p < Comuni.Count; p++)
                            for (int q = p + 1; q < Comuni.Count; q++)
                            {
                                int a1 = A[Comuni[p]], a2 = A[Comuni[q]], b1 = B[Comuni[p]], b2 = B[Comuni[q]];
                                sw.WriteLine(string.Format("{0}-{1}|{2}-{3}|{4:F3}", L[a1].Nome, L[a2].Nome, L[Stazioni[s1]].Nome, L[Stazioni[s2]].Nome,
                                    Math.Abs(Distanza2D(L[a1].EST_LOC, L[a1].NORD_LOC, L[a2].EST_LOC, L[a2].NORD_LOC) - Distanza2D(L[b1].EST_LOC, L[b1].NORD_LOC, L[b2].EST_LOC, L[b2].NORD_LOC))));
                            }
                    }
                sw.Close();
            }

            // Chart 4: forward intersection of the first two directions from different stations,
            // against the point's coordinates from its first measured distance.
            if (SettaggiGlobali.AcIntAv)
            {
                StreamWriter sw = new StreamWriter(Dir + "intav2ia.tmp");
                foreach (string k in Nomi)
                {
                    int a = Rib[k][0];
                    int ib = Rib[k].FindIndex(x => Staz[x] != Staz[a]);
                    if (ib < 0 || !Noti.ContainsKey(k)) continue;
                    int b = Rib[k][ib], sa = Staz[a], sb = Staz[b], p = Noti[k];
                    double xi = 0, yi = 0;
                    if (!Varie.Matematica.IntersezRetteP(L[sa].EST_LOC, L[sa].NORD_LOC, L[sa].EST_LOC + Math.Sin(Az[a]), L[sa].NORD_LOC + Math.Cos(Az[a]),
                                                        L[sb].EST_LOC, L[sb].NORD_LOC, L[sb].EST_LOC + Math.Sin(Az[b]), L[sb].NORD_LOC + Math.Cos(Az[b]), ref xi, ref yi)) continue;
                    sw.WriteLine(string.Format("{0}|{1}-{2}|{3:F3}|{4:F3}|{5:F3}|{6:F3}|{7:F3}", L[a].Nome, L[sa].Nome, L[sb].Nome, xi, yi,
                        L[p].EST_LOC, L[p].NORD_LOC, Distanza2D(xi, yi, L[p].EST_LOC, L[p].NORD_LOC)));
                }
                sw.Close();
            }

            // Chart 5: each station resected (Snellius-Pothenot) on the first three points it
            // re-observes that were fixed from another station.
            if (SettaggiGlobali.AcIntInv)
            {
                foreach (int s in Stazioni)
                {
                    List<int> R = new List<int>();
                    foreach (string k in Nomi)
                        if (R.Count < 3 && PerStaz[s].ContainsKey(k) && Staz[Noti[k]] != s) R.Add(PerStaz[s][k]);
                    if (R.Count < 3) continue;
                    int A = Noti[Chiave(L[R[0]].Nome)], B = Noti[Chiave(L[R[1]].Nome)], C = Noti[Chiave(L[R[2]].Nome)];
                    double E, N, Q = 0;
                    Pothenot(L[A].EST_LOC, L[A].NORD_LOC, L[B].EST_LOC, L[B].NORD_LOC, L[C].EST_LOC, L[C].NORD_LOC,
                             (L[R[1]].AngCampagna - L[R[0]].AngCampagna) * Math.PI / 200, (L[R[2]].AngCampagna - L[R[1]].AngCampagna) * Math.PI / 200, out E, out N);
                    // Station height back from each point: Q point − (h station + D·cos z − h prism).
                    foreach (int r in R) Q += L[Noti[Chiave(L[r].Nome)]].QUOTA_ASS - Dislivello(L, r, s);
                    if (IndAgen + 1 >= Agen.Length)
                    {
                        Array.Resize(ref Agen, Agen.Length * 2);
                        for (int i = IndAgen + 1; i < Agen.Length; i++) Agen[i] = new RigaAgen();
                    }
                    Agen[IndAgen].Punti = L[R[0]].Nome + "-" + L[R[1]].Nome + "-" + L[R[2]].Nome;
                    Agen[IndAgen].Stazione1 = L[s].Nome;
                    Agen[IndAgen].Stazione2 = L[Staz[A]].Nome;
                    Agen[IndAgen].ScartoP = string.Format("{0:F3}", Distanza2D(E, N, L[s].EST_LOC, L[s].NORD_LOC));
                    Agen[IndAgen].ScartoQ = string.Format("{0:F3}", Math.Abs(Q / 3 - L[s].QUOTA_ASS));
                    IndAgen++;
                }
            }

            // Averaging: every sight of a re-observed point takes the mean of its measured sights.
            if (SettaggiGlobali.MediaRib)
            {
                foreach (string k in Nomi)
                {
                    double E = 0, N = 0, Q = 0; int c = 0;
                    foreach (int r in Rib[k]) if (L[r].DistInclinata != 0) { E += L[r].EST_LOC; N += L[r].NORD_LOC; Q += L[r].QUOTA_ASS; c++; }
                    if (c < 2) continue;
                    foreach (int r in Rib[k]) { L[r].EST_LOC = E / c; L[r].NORD_LOC = N / c; L[r].QUOTA_ASS = Q / c; }
                }
            }
        }

        /// <summary>Height difference station→point of a sight: h station + D·cos z − h prism.</summary>
        static double Dislivello(DatiLavoro.DatiPunto[] L, int r, int s)
        {
            return L[s].HStazione + L[r].DistInclinata * Math.Cos(L[r].Zenith * Math.PI / 200) - L[r].HPrisma;
        }
    }
}
