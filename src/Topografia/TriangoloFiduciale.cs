using System;
using System.Collections;

namespace welveVan.Topografia
{
    /// <summary>
    /// The fiducial points (PF, cadastral control points) are the field-book rows whose name
    /// starts with "PF", the rows DisegnaPuntiRilievo draws in the PF colour.
    /// </summary>
    public class TriangoloFiduciale
    {
        /// <summary>
        /// Adds to SettaggiGlobali.TriangoloFiduciale the sides joining the distinct PF in the
        /// order they first appear, closed back to the first: three PF give their triangle, two
        /// give one side. Each PF is taken at its first row, in local coordinates. The caller sets
        /// indTriangoloFiduciale to 0 first; at most 100 sides fit.
        /// </summary>
        public static void CaricaPF()
        {
            ArrayList Nomi = new ArrayList();
            ArrayList Righe = new ArrayList();
            for (int i = 0; i < DatiLavoro.NumPtRil; i++)
            {
                if (!DatiLavoro.Libretto[i].Nome.StartsWith("PF")) continue;
                // Names are compared trimmed and case-insensitively, as PFLocate does.
                string Nome = DatiLavoro.Libretto[i].Nome.Trim().ToUpper();
                if (Nomi.Contains(Nome)) continue;
                Nomi.Add(Nome);
                Righe.Add(i);
            }
            int NumLati = Righe.Count > 2 ? Righe.Count : Righe.Count - 1;
            for (int k = 0; k < NumLati && SettaggiGlobali.indTriangoloFiduciale < SettaggiGlobali.TriangoloFiduciale.Length; k++)
            {
                int a = (int)Righe[k];
                int b = (int)Righe[(k + 1) % Righe.Count];
                SettaggiGlobali.TriangoloFiduciale[SettaggiGlobali.indTriangoloFiduciale].x1 = DatiLavoro.Libretto[a].EST_LOC;
                SettaggiGlobali.TriangoloFiduciale[SettaggiGlobali.indTriangoloFiduciale].y1 = DatiLavoro.Libretto[a].NORD_LOC;
                SettaggiGlobali.TriangoloFiduciale[SettaggiGlobali.indTriangoloFiduciale].x2 = DatiLavoro.Libretto[b].EST_LOC;
                SettaggiGlobali.TriangoloFiduciale[SettaggiGlobali.indTriangoloFiduciale].y2 = DatiLavoro.Libretto[b].NORD_LOC;
                SettaggiGlobali.indTriangoloFiduciale++;
            }
        }
    }
}
