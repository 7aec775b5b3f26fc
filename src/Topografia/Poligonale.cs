/*
 * Builds 3D line segments from the survey entries in DatiLavoro.Libretto: each Tipo "1" entry
 * becomes the current start point, and later entries add a segment from it either to a matching
 * Tipo "1" entry (SA "*") or to themselves (name starting "PF"). CalcolaPoligonale drives the
 * scan, PFLocate moves the shared Indice cursor onto a match, and SalvaLinea appends to
 * Collegamento, counted by IndColl.
 */
using System;

namespace welveVan.Topografia
{
public class Poligonale
{
    public struct Polig
    {
        public double xIni;
        public double yIni;
        public double zIni;
        public double xFin;
        public double yFin;
        public double zFin;
        public double Type;
    }
    /// <summary>
    /// Grows by doubling in SalvaLinea; slots past IndColl may still hold segments from an earlier
    /// run, since only the count is reset.
    /// </summary>
    public static Polig[] Collegamento = new Polig[100];
    public static int IndColl = 0;

    public static void CalcolaPoligonale()
    {
        Double aE = 0;
        Double aN = 0;
        Double aG = 0;
        Double bE = 0;
        Double bN = 0;
        Double bG = 0;
        String aStartPoly = "";
        String bsta;
        Int32 bi;

        // The start point stays in use until the next Tipo "1" entry; before the first one it is
        // (0,0,0).
        IndColl = 0;
        Indice = 0;
        while (Indice < DatiLavoro.NumPtRil)
        {
            if (DatiLavoro.Libretto[Indice].Tipo == "1")
            {
                aN = DatiLavoro.Libretto[Indice].NORD_LOC;
                aE = DatiLavoro.Libretto[Indice].EST_LOC;
                aG = DatiLavoro.Libretto[Indice].QUOTA_ASS;
                aStartPoly = DatiLavoro.Libretto[Indice].Nome.Trim();
            }
            else
            {
                if (DatiLavoro.Libretto[Indice].SA == "*")
                {
                    bi = Indice;
                    bsta = DatiLavoro.Libretto[Indice].Nome;
                    // On a match Indice points at it, so the reads below take the matched
                    // coordinates; otherwise Indice is restored to bi and the segment ends at this
                    // entry itself.
                    PFLocate(1, bsta, null);
                    bN = DatiLavoro.Libretto[Indice].NORD_LOC;
                    bE = DatiLavoro.Libretto[Indice].EST_LOC;
                    bG = DatiLavoro.Libretto[Indice].QUOTA_ASS;
                    // Restores the cursor so the scan resumes after the current entry, not after
                    // the match.
                    Indice = bi;
                    SalvaLinea(0, aE, aN, aG, bE, bN, bG);
                }
                else
                {
                    if (DatiLavoro.Libretto[Indice].Nome.StartsWith("PF"))
                    {
                        bN = DatiLavoro.Libretto[Indice].NORD_LOC;
                        bE = DatiLavoro.Libretto[Indice].EST_LOC;
                        bG = DatiLavoro.Libretto[Indice].QUOTA_ASS;
                        bsta = DatiLavoro.Libretto[Indice].Nome.Trim();
                        SalvaLinea(1, aE, aN, aG, bE, bN, bG);
                    }
                }
            }
            Indice++;
        }
    }
    private static Int32 Indice = 0;

    private static void SalvaLinea(Int32 Type, Double x1, Double y1, Double z1, Double x2, Double y2, Double z2)
    {
        // With 100 slots, the 101st segment resizes the array to 200 before it is written.
        if (IndColl >= Collegamento.Length)
        {
            Array.Resize(ref Collegamento, Collegamento.Length * 2);
        }
        Collegamento[IndColl].Type = Type;
        Collegamento[IndColl].xIni = x1;
        Collegamento[IndColl].yIni = y1;
        Collegamento[IndColl].zIni = z1;
        Collegamento[IndColl].xFin = x2;
        Collegamento[IndColl].yFin = y2;
        Collegamento[IndColl].zFin = z2;
        IndColl++;
    }
    private static Int32 PFLocate(Int32 Azione, String bsta, String B001)
    {
        Int32 OriPos = Indice;

        Boolean ricerca = false;

        if (Azione == 1)
        {
            Indice = 0;
            for (;Indice<DatiLavoro.NumPtRil;Indice++)
            {
                // Names compare trimmed and case-insensitively, and the first matching Tipo "1"
                // entry wins.
                if (DatiLavoro.Libretto[Indice].Tipo == "1" & DatiLavoro.Libretto[Indice].Nome.Trim().ToUpper() == bsta.Trim().ToUpper())
                {
                    ricerca = true;
                    break;
                }
            }
        }
        if (ricerca)
        {
            return 1;
        }
        else
        {
            Indice = OriPos;
            return -1;
        }
    }
}
}
