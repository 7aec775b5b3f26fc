using System;
using System.Collections;
using System.Drawing;

namespace welveVan.CAD
{
    /// <summary>
    /// The plan view: fitting, zooming and panning the view and drawing the job in it. It derives
    /// from Varie.Grafica, so the pens, brushes, fonts and drawing helpers are reached through
    /// this name too (CAD.Grafica.Fnt_Verdana). Every caller passes SettaggiGlobali.ActualZoom.*
    /// and SettaggiGlobali.RappDis to the ref parameters.
    /// </summary>
    public class Grafica : welveVan.Varie.Grafica
    {
        /// <summary>
        /// True once a picking command has been saved by CmdTraspSalva. Nothing clears it.
        /// </summary>
        public static bool CmdTrasp_Active = false;
        private static int CmdTrasp_Comando = 0;
        private static int CmdTrasp_Fase = 0;
        private static int CmdTrasp_FaseInterrogaAngoli = 0;

        /// <summary>
        /// Redraws the job in AreaDis on SDG. The extents and scale are fitted first by
        /// TrovaAreaLavoro and written back through the refs: a scale of 0 refits the whole
        /// extent, any other scale keeps the minimum corner and the scale. The area is cleared to
        /// white, then drawn from the bottom up: raster, grid, filled borders, DXF, sight lines,
        /// traverse, fiducial triangle, survey points, the marks of the running command and the
        /// scale bar.
        /// </summary>
        public static void DrawGraphic(Graphics SDG, Rectangle AreaDis, ref double MinEst, ref double MaxEst, ref double MinNord, ref double MaxNord, ref double RappDis)
        {
            double DifRilE = 0, DifRilN = 0, DifRilG = 0;
            int DifFE = 0, DifFN = 0;
            TrovaAreaLavoro(ref MinEst, ref MaxEst, ref MinNord, ref MaxNord, AreaDis, ref RappDis, ref DifRilE, ref DifRilN, ref DifFE, ref DifFN, ref DifRilG);

            SDG.FillRectangle(Bru_Bianco, AreaDis);
            ControlloCaricamentoRaster(SDG, AreaDis, MinEst, MaxEst, MinNord, MaxNord, RappDis);
            DisegnaGrigliaLavoro(MaxEst, MinEst, MaxNord, MinNord, AreaDis, RappDis, SDG);
            DisegnaContorniLavoro(MaxEst, MinEst, MaxNord, MinNord, AreaDis, RappDis, SDG);
            // Without a loaded DXF neither branch of DisegnaDXFInLavoro draws anything.
            if (DatiLavoro.DatiRotazioneDXF.DXF_Caricato) DisegnaDXFInLavoro(AreaDis, SDG);
            DisegnaBattute(AreaDis, MinEst, MaxEst, MinNord, MaxNord, RappDis, SDG);
            DisegnaPoligonale(AreaDis, MinEst, MaxEst, MinNord, MaxNord, RappDis, SDG);
            DisegnaTriangoloFiduciale(AreaDis, MinEst, MaxEst, MinNord, MaxNord, RappDis, SDG);
            DisegnaPuntiRilievo(AreaDis, MinEst, MaxEst, MinNord, MaxNord, RappDis, SDG);

            // Points picked by the new-point commands and the computed point; only command 3004
            // joins the third point to the second, as its own calls do.
            FinLavoro.DatiCreazioneNuoviPunti.DisegnaPuntiInMappa(AreaDis, SDG, DatiApplicazione.Comando == 3004);
            // Preview of the point typed or picked for "point by coordinates".
            if (DatiApplicazione.SelPtTopografico)
                MarcaNuovoPunto(Finestre.FinWork.DatiPuntoTopografico.Est, Finestre.FinWork.DatiPuntoTopografico.Nord, AreaDis, SDG);
            if (DatiApplicazione.Contorno) DisegnaContornoInCorso(AreaDis, SDG);

            if (SettaggiGlobali.Grp_Scala) DisegnaScala(SDG);
        }

        /// <summary>
        /// The points of the border being captured, marked and joined in pick order by dashed
        /// lines, as the new-point picks are.
        /// </summary>
        private static void DisegnaContornoInCorso(Rectangle AreaDis, Graphics SDG)
        {
            double EPrec = 0, NPrec = 0, E = 0, N = 0, Q = 0;
            for (int i = 0; i < Finestre.FinWork.Contorno_Temp.Count; i++)
            {
                welveVan.Libretto.Lavoro.CercaCoordaPunto(Convert.ToString(Finestre.FinWork.Contorno_Temp[i]), ref E, ref N, ref Q);
                MarcaPunto(Bru_Azzurrino, Pen_Nero, E, N, AreaDis, SDG);
                if (i > 0)
                    XLinea(Pen_Nero, null, AreaDis.Left + (int)((EPrec - SettaggiGlobali.ActualZoom.MinEst) * SettaggiGlobali.RappDis), AreaDis.Bottom + (int)(-(NPrec - SettaggiGlobali.ActualZoom.MinNord) * SettaggiGlobali.RappDis),
                        AreaDis.Left + (int)((E - SettaggiGlobali.ActualZoom.MinEst) * SettaggiGlobali.RappDis), AreaDis.Bottom + (int)(-(N - SettaggiGlobali.ActualZoom.MinNord) * SettaggiGlobali.RappDis), SDG, AreaDis, 1);
                EPrec = E; NPrec = N;
            }
        }

        /// <summary>
        /// Sets the extents to everything that is drawn: the survey points and the visible DXF
        /// (the raw lists when georeferenced, the calibrated lists when calibrated, as
        /// DisegnaDXFInLavoro draws them). A tenth of the span is added on each side, so the
        /// outermost points stay clear of the border. With no data, or all of it on one spot, a
        /// 100 m window is centred on it, so the scale fitted from it stays finite. Callers set
        /// RappDis to 0 afterwards.
        /// </summary>
        public static void ZoomEstensioneMassima(ref double MinEst, ref double MaxEst, ref double MinNord, ref double MaxNord)
        {
            bool Trovato = false;
            double mE = 0, ME = 0, mN = 0, MN = 0;
            for (int i = 0; i < DatiLavoro.NumPtRil; i++)
                Allarga(DatiLavoro.Libretto[i].EST_LOC, DatiLavoro.Libretto[i].NORD_LOC, ref Trovato, ref mE, ref ME, ref mN, ref MN);

            if (DatiLavoro.DatiRotazioneDXF.DXF_Caricato && !DatiLavoro.DatiRotazioneDXF.DXF_Congelato)
            {
                bool Georiferito = Finestre.FinWork.DXFGeoriferitoBool;
                if (Georiferito || DatiLavoro.DatiRotazioneDXF.DXF_Calibrato)
                {
                    // Records are layer|e|n|…; lines carry their second end at fields 5 and 6.
                    AllargaDaLista(Georiferito ? DatiLavoro.DatiRotazioneDXF.DXFPointList : DatiLavoro.DatiRotazioneDXF.ElabDXFPointList, 2, 3, ref Trovato, ref mE, ref ME, ref mN, ref MN);
                    AllargaDaLista(Georiferito ? DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList : DatiLavoro.DatiRotazioneDXF.ElabDXFVertexPolylineList, 2, 3, ref Trovato, ref mE, ref ME, ref mN, ref MN);
                    AllargaDaLista(Georiferito ? DatiLavoro.DatiRotazioneDXF.DXFLineList : DatiLavoro.DatiRotazioneDXF.ElabDXFLineList, 2, 3, ref Trovato, ref mE, ref ME, ref mN, ref MN);
                    AllargaDaLista(Georiferito ? DatiLavoro.DatiRotazioneDXF.DXFLineList : DatiLavoro.DatiRotazioneDXF.ElabDXFLineList, 5, 6, ref Trovato, ref mE, ref ME, ref mN, ref MN);
                    AllargaDaLista(Georiferito ? DatiLavoro.DatiRotazioneDXF.DXFTextList : DatiLavoro.DatiRotazioneDXF.ElabDXFTextList, 2, 3, ref Trovato, ref mE, ref ME, ref mN, ref MN);
                }
            }

            double dE = (ME - mE) / 10;
            double dN = (MN - mN) / 10;
            if (dE == 0 && dN == 0) { dE = 50; dN = 50; }
            MinEst = mE - dE;
            MaxEst = ME + dE;
            MinNord = mN - dN;
            MaxNord = MN + dN;
        }

        private static void AllargaDaLista(ArrayList Lista, int CampoEst, int CampoNord, ref bool Trovato, ref double mE, ref double ME, ref double mN, ref double MN)
        {
            for (int i = 0; i < Lista.Count; i++)
                Allarga(Convert.ToDouble(Stringhe.TokenF(Convert.ToString(Lista[i]), "|", CampoEst)), Convert.ToDouble(Stringhe.TokenF(Convert.ToString(Lista[i]), "|", CampoNord)), ref Trovato, ref mE, ref ME, ref mN, ref MN);
        }

        /// <summary>
        /// The first point seeds the extents; later points only widen them.
        /// </summary>
        private static void Allarga(double E, double N, ref bool Trovato, ref double mE, ref double ME, ref double mN, ref double MN)
        {
            if (!Trovato)
            {
                mE = ME = E; mN = MN = N;
                Trovato = true;
                return;
            }
            if (E < mE) mE = E;
            if (E > ME) ME = E;
            if (N < mN) mN = N;
            if (N > MN) MN = N;
        }

        /// <summary>
        /// One zoom step about the centre of the view: "+" halves both spans, "-" doubles them.
        /// The scale is cleared, so the next DrawGraphic refits it to its own area.
        /// </summary>
        public static void CambiaZoom(string Verso)
        {
            double CentroEst = (SettaggiGlobali.ActualZoom.MaxEst + SettaggiGlobali.ActualZoom.MinEst) / 2;
            double CentroNord = (SettaggiGlobali.ActualZoom.MaxNord + SettaggiGlobali.ActualZoom.MinNord) / 2;
            double MezzoEst = (SettaggiGlobali.ActualZoom.MaxEst - SettaggiGlobali.ActualZoom.MinEst) / 2;
            double MezzoNord = (SettaggiGlobali.ActualZoom.MaxNord - SettaggiGlobali.ActualZoom.MinNord) / 2;
            if (Verso == "+") { MezzoEst = MezzoEst / 2; MezzoNord = MezzoNord / 2; }
            else if (Verso == "-") { MezzoEst = MezzoEst * 2; MezzoNord = MezzoNord * 2; }
            SettaggiGlobali.ActualZoom.MinEst = CentroEst - MezzoEst;
            SettaggiGlobali.ActualZoom.MaxEst = CentroEst + MezzoEst;
            SettaggiGlobali.ActualZoom.MinNord = CentroNord - MezzoNord;
            SettaggiGlobali.ActualZoom.MaxNord = CentroNord + MezzoNord;
            SettaggiGlobali.RappDis = 0;
        }

        /// <summary>
        /// Moves the view so the drawing follows the pointer dragged from (x0, y0) to (x1, y1):
        /// dragging right by d pixels lowers both East bounds by d / RappDis, dragging down raises
        /// both North bounds by d / RappDis. The scale is kept.
        /// </summary>
        public static void AzionePan(int x0, int y0, int x1, int y1, double RappDis, ref double MinEst, ref double MaxEst, ref double MinNord, ref double MaxNord)
        {
            double DeltaEst = (x1 - x0) / RappDis;
            double DeltaNord = (y1 - y0) / RappDis;
            MinEst = MinEst - DeltaEst;
            MaxEst = MaxEst - DeltaEst;
            MinNord = MinNord + DeltaNord;
            MaxNord = MaxNord + DeltaNord;
        }

        /// <summary>
        /// Double dark-blue frame on the border of a view window, as the raster windows draw it.
        /// </summary>
        public static void DisegnaRiquadroFinestra(Rectangle R, Graphics g)
        {
            g.DrawRectangle(Pen_BluScuro, R);
            g.DrawRectangle(Pen_BluScuro, R.Left + 1, R.Top + 1, R.Width - 2, R.Height - 2);
        }

        /// <summary>
        /// Saves the running picking command (Comando, Fase and the angle-query phase) when a click
        /// lands outside the drawing area, so that a zoom or pan can act without losing it. The
        /// only caller passes 0.
        /// </summary>
        public static void CmdTraspSalva(int Modo)
        {
            CmdTrasp_Comando = DatiApplicazione.Comando;
            CmdTrasp_Fase = DatiApplicazione.Fase;
            CmdTrasp_FaseInterrogaAngoli = Finestre.FinWork.FaseInterrogaAngoli;
            CmdTrasp_Active = true;
        }
    }
}

namespace welveVan
{
    /// <summary>
    /// The name most callers use (Grafica.Pen_Nero, Grafica.DrawGraphic, welveVan.Grafica.X). It
    /// adds nothing: through CAD.Grafica it reaches the members of both Grafica classes.
    /// </summary>
    public class Grafica : welveVan.CAD.Grafica
    {
    }
}
