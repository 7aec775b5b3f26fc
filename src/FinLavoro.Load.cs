using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using welveVan.Topografia;
using welveVan.Libretto;
using welveVan.CAD;
using welveVan.Strumento;
using welveVan.Attiva;

namespace welveVan
{
    /// <summary>
    /// Main Form
    /// </summary>
    public partial class FinLavoro : Form
    {
        private void FinLavoro_Load(object sender, System.EventArgs e)
        {
            int sx = 4, sy = 4; //Spaziatore sx-dx,sopra sotto
            SizeF extent;
            extent = new SizeF();
            // The row offset in the 1280x800 layout. The other layout uses nfilasx / 2 for the
            // zoom row and a fixed 56 for the toolbar.
            int nfilasx = 65;

            //Tutti i disegni sono per (240x320)
            if ((ClientSize.Width == 1280) && (ClientSize.Height == 800))
            {
                RecNomeLavoro.X = sx;
                // Multiplying before the integer division keeps precision. With SchermoLarghezza =
                // 1280: 11 * 1280 / 240 = 58 (58.67 truncated), then 58 - 8 - icon width.
                RecNomeLavoro.Y = ((11 * SchermoLarghezza) / 240) - (sy * 2) - IL_DDMenu.ImageSize.Width;
                // extent is never measured in this branch, so it is still the zero SizeF from
                // above and the job name rectangle gets width and height 0.
                RecNomeLavoro.Width = (int)extent.Width;
                RecNomeLavoro.Height = (int)extent.Height;
                //---------------------
                RecImposta.X = RecNomeLavoro.X * 4;
                RecImposta.Y = RecNomeLavoro.Y + nfilasx;
                RecImposta.Width = IL_DDMenu.ImageSize.Width;
                RecImposta.Height = IL_DDMenu.ImageSize.Height;
                //spazio -----
                RecRegistra.X = RecImposta.X + (sx * 3) + IL_DDMenu.ImageSize.Width;
                RecRegistra.Y = RecImposta.Y;
                RecRegistra.Width = IL_DDMenu.ImageSize.Width;
                RecRegistra.Height = IL_DDMenu.ImageSize.Height;
                //-------------------
                RecElabDis.X = RecRegistra.X + (sx * 3) + IL_DDMenu.ImageSize.Width;
                RecElabDis.Y = RecImposta.Y;
                RecElabDis.Width = IL_DDMenu.ImageSize.Width;
                RecElabDis.Height = IL_DDMenu.ImageSize.Height;
                //-------------------
                DDMenuImporta.X = RecElabDis.X + (sx * 3) + IL_DDMenu.ImageSize.Width;
                DDMenuImporta.Y = RecImposta.Y;
                DDMenuImporta.Width = IL_DDMenu.ImageSize.Width;
                DDMenuImporta.Height = IL_DDMenu.ImageSize.Height;
                //-----------------
                DDMenuEsporta.X = DDMenuImporta.X + (sx * 3) + IL_DDMenu.ImageSize.Width;
                DDMenuEsporta.Y = RecImposta.Y;
                DDMenuEsporta.Width = IL_DDMenu.ImageSize.Width;
                DDMenuEsporta.Height = IL_DDMenu.ImageSize.Height;
                //---------
                RecEdita.X = DDMenuEsporta.X + (sx * 3) + IL_DDMenu.ImageSize.Width;
                RecEdita.Y = RecImposta.Y;
                RecEdita.Width = IL_DDMenu.ImageSize.Width;
                RecEdita.Height = IL_DDMenu.ImageSize.Height;
                //--------
                DDMenuDXF.X = RecEdita.X + (sx * 3) + IL_DDMenu.ImageSize.Width;
                DDMenuDXF.Y = RecImposta.Y;
                DDMenuDXF.Width = IL_DDMenu.ImageSize.Width;
                DDMenuDXF.Height = IL_DDMenu.ImageSize.Height;
                //--------
                DDMenuRaster.X = DDMenuDXF.X + (sx * 3) + IL_DDMenu.ImageSize.Width;
                DDMenuRaster.Y = RecImposta.Y;
                DDMenuRaster.Width = IL_DDMenu.ImageSize.Width;
                DDMenuRaster.Height = IL_DDMenu.ImageSize.Height;
                //-----------
                DDMenuDisegna.X = DDMenuRaster.X + (sx * 3) + IL_DDMenu.ImageSize.Width;
                DDMenuDisegna.Y = RecImposta.Y;
                DDMenuDisegna.Width = IL_DDMenu.ImageSize.Width;
                DDMenuDisegna.Height = IL_DDMenu.ImageSize.Height;
                //------------
                RecTool.X = DDMenuDisegna.X + (sx * 3) + IL_DDMenu.ImageSize.Width;
                RecTool.Y = RecImposta.Y;
                RecTool.Width = IL_DDMenu.ImageSize.Width;
                RecTool.Height = IL_DDMenu.ImageSize.Height;


                RecStrum.X = RecTool.X + (sx * 3) + IL_DDMenu.ImageSize.Width;
                RecStrum.Y = RecImposta.Y;
                RecStrum.Width = IL_Strum.ImageSize.Width;
                RecStrum.Height = IL_Strum.ImageSize.Height;

                // The advance uses IL_DDMenu width, not the IL_Strum width just assigned, so the
                // spacing assumes both image lists have the same width.
                RecAltre_Uscita.X = RecStrum.X + (sx * 3) + IL_DDMenu.ImageSize.Width;
                RecAltre_Uscita.Y = RecImposta.Y;
                RecAltre_Uscita.Width = ILAltre.ImageSize.Width;
                RecAltre_Uscita.Height = ILAltre.ImageSize.Height;

                //-----
                ZoomPiu.X = (sx * 3);
                // The row is placed up from the bottom of the client area using the icon width
                // twice, which assumes square icons. With 32 px icons: 800 - 64 - 65 + 16 = 687.
                ZoomPiu.Y = (ClientSize.Height) - (IL_Ico_Zoom.ImageSize.Width * 2) - nfilasx + (sy * 4);
                ZoomPiu.Width = IL_Ico_Zoom.ImageSize.Width;
                ZoomPiu.Height = IL_Ico_Zoom.ImageSize.Height;
                //-------------
                ZoomMeno.X = (sx * 3) + IL_Ico_Zoom.ImageSize.Width;
                ZoomMeno.Y = ZoomPiu.Y;
                ZoomMeno.Width = IL_Ico_Zoom.ImageSize.Width;
                ZoomMeno.Height = IL_Ico_Zoom.ImageSize.Height;
                //-------------
                ZoomAll.X = (sx * 3) + ZoomMeno.X + IL_Ico_Zoom.ImageSize.Width;
                ZoomAll.Y = ZoomPiu.Y;
                ZoomAll.Width = IL_Ico_Zoom.ImageSize.Width;
                ZoomAll.Height = IL_Ico_Zoom.ImageSize.Height;
                //-------------
                ZoomFinestra.X = (sx * 3) + ZoomAll.X + IL_Ico_Zoom.ImageSize.Width;
                ZoomFinestra.Y = ZoomPiu.Y;
                ZoomFinestra.Width = IL_Ico_Zoom.ImageSize.Width;
                ZoomFinestra.Height = IL_Ico_Zoom.ImageSize.Height;

                // The twelve point tool rectangles below are laid out in the same order as the
                // entries added to MEN_NuoviPunti further down.
                RecPuntoMedio.X = (sx * 3);

                // The second row sits one IL_DDMenu icon height plus sy * 7 = 28 px below the zoom
                // row.
                RecPuntoMedio.Y = ZoomPiu.Y
                    + IL_DDMenu.ImageSize.Height + (sy * 7);


                RecPuntoMedio.Width = IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecPuntoMedio.Height = IL_IcoNuoviPunti_Nere.ImageSize.Height;

                RecAllungamento.X = RecPuntoMedio.X + (sx * 3) + IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecAllungamento.Y = RecPuntoMedio.Y;
                RecAllungamento.Width = IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecAllungamento.Height = IL_IcoNuoviPunti_Nere.ImageSize.Height;

                RecIntersezione.X = RecAllungamento.X + (sx * 3) + IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecIntersezione.Y = RecPuntoMedio.Y;
                RecIntersezione.Width = IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecIntersezione.Height = IL_IcoNuoviPunti_Nere.ImageSize.Height;

                RecParallelog.X = RecIntersezione.X + (sx * 3) + IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecParallelog.Y = RecPuntoMedio.Y;
                RecParallelog.Width = IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecParallelog.Height = IL_IcoNuoviPunti_Nere.ImageSize.Height;

                RecIntersezPerpend.X = RecParallelog.X + (sx * 3) + IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecIntersezPerpend.Y = RecPuntoMedio.Y;
                RecIntersezPerpend.Width = IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecIntersezPerpend.Height = IL_IcoNuoviPunti_Nere.ImageSize.Height;

                RecSegParallelo.X = RecIntersezPerpend.X + (sx * 3) + IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecSegParallelo.Y = RecPuntoMedio.Y;
                RecSegParallelo.Width = IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecSegParallelo.Height = IL_IcoNuoviPunti_Nere.ImageSize.Height;

                RecPicchettaCurva.X = RecSegParallelo.X + (sx * 3) + IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecPicchettaCurva.Y = RecPuntoMedio.Y;
                RecPicchettaCurva.Width = IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecPicchettaCurva.Height = IL_IcoNuoviPunti_Nere.ImageSize.Height;

                RecDiviSegN.X = RecPicchettaCurva.X + (sx * 3) + IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecDiviSegN.Y = RecPuntoMedio.Y;
                RecDiviSegN.Width = IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecDiviSegN.Height = IL_IcoNuoviPunti_Nere.ImageSize.Height;

                RecCerchio3Pn.X = RecDiviSegN.X + (sx * 3) + IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecCerchio3Pn.Y = RecPuntoMedio.Y;
                RecCerchio3Pn.Width = IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecCerchio3Pn.Height = IL_IcoNuoviPunti_Nere.ImageSize.Height;

                RecArco3Pn.X = RecCerchio3Pn.X + (sx * 3) + IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecArco3Pn.Y = RecPuntoMedio.Y;
                RecArco3Pn.Width = IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecArco3Pn.Height = IL_IcoNuoviPunti_Nere.ImageSize.Height;

                RecTrilaterazione.X = RecArco3Pn.X + (sx * 3) + IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecTrilaterazione.Y = RecPuntoMedio.Y;
                RecTrilaterazione.Width = IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecTrilaterazione.Height = IL_IcoNuoviPunti_Nere.ImageSize.Height;

                RecAllineaSquad.X = RecTrilaterazione.X + (sx * 3) + IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecAllineaSquad.Y = RecPuntoMedio.Y;
                RecAllineaSquad.Width = IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecAllineaSquad.Height = IL_IcoNuoviPunti_Nere.ImageSize.Height;

                // Only a single sx (4 px) separates this group from ZoomFinestra here, and the
                // advance uses IL_Ico_Interroga width rather than the zoom icon width.
                RecIntCoordinate.X = sx + ZoomFinestra.X + IL_Ico_Interroga.ImageSize.Width;
                RecIntCoordinate.Y = ZoomPiu.Y;
                RecIntCoordinate.Width = IL_Ico_Interroga.ImageSize.Width;
                RecIntCoordinate.Height = IL_Ico_Interroga.ImageSize.Height;
                //------
                RecIntDist.X = (sx * 3) + RecIntCoordinate.X + IL_Ico_Interroga.ImageSize.Width;
                RecIntDist.Y = ZoomPiu.Y;
                RecIntDist.Width = IL_Ico_Interroga.ImageSize.Width;
                RecIntDist.Height = IL_Ico_Interroga.ImageSize.Height;
                //-------
                RecIntArea.X = (sx * 3) + RecIntDist.X + IL_Ico_Interroga.ImageSize.Width;
                RecIntArea.Y = ZoomPiu.Y;
                RecIntArea.Width = IL_Ico_Interroga.ImageSize.Width;
                RecIntArea.Height = IL_Ico_Interroga.ImageSize.Height;
                //-------
                RecIntAngoli.X = (sx * 3) + RecIntArea.X + IL_Ico_Interroga.ImageSize.Width;
                RecIntAngoli.Y = ZoomPiu.Y;
                RecIntAngoli.Width = IL_Ico_Interroga.ImageSize.Width;
                RecIntAngoli.Height = IL_Ico_Interroga.ImageSize.Height;
                //--------
                RecOsnap.X = (sx * 3) + RecIntAngoli.X + IL_Grafica.ImageSize.Width;
                RecOsnap.Y = ZoomPiu.Y;
                RecOsnap.Width = IL_Grafica.ImageSize.Width;
                RecOsnap.Height = IL_Grafica.ImageSize.Height;
            }
            else
            {

                // Only this branch sizes the job name rectangle from the text of
                // SettaggiGlobali.Lavoro drawn in 30 pt bold.
                extent = g.MeasureString(SettaggiGlobali.Lavoro,
                  new Font("Microsoft Sans Serif", 30F, FontStyle.Bold));


                RecNomeLavoro.X = sx;
                // With SchermoLarghezza = 1024: 14 * 1024 / 240 = 59 (59.73 truncated), then 59 -
                // 20 - icon width.
                RecNomeLavoro.Y = ((14 * SchermoLarghezza) / 240) - (sy * 5) - IL_DDMenu.ImageSize.Width;
                RecNomeLavoro.Width = (int)extent.Width;
                RecNomeLavoro.Height = (int)extent.Height;
                //---------------------
                RecImposta.X = RecNomeLavoro.X * 4;
                // The fixed 56 replaces the nfilasx (65) offset used in the 1280x800 layout.
                RecImposta.Y = RecNomeLavoro.Y + 56;
                RecImposta.Width = IL_DDMenu.ImageSize.Width;
                RecImposta.Height = IL_DDMenu.ImageSize.Height;
                //spazio -----
                RecRegistra.X = RecImposta.X + (sx * 3) + IL_DDMenu.ImageSize.Width;
                RecRegistra.Y = RecImposta.Y;
                RecRegistra.Width = IL_DDMenu.ImageSize.Width;
                RecRegistra.Height = IL_DDMenu.ImageSize.Height;
                //-------------------
                RecElabDis.X = RecRegistra.X + (sx * 3) + IL_DDMenu.ImageSize.Width;
                RecElabDis.Y = RecImposta.Y;
                RecElabDis.Width = IL_DDMenu.ImageSize.Width;
                RecElabDis.Height = IL_DDMenu.ImageSize.Height;
                //-------------------
                DDMenuImporta.X = RecElabDis.X + (sx * 3) + IL_DDMenu.ImageSize.Width;
                DDMenuImporta.Y = RecImposta.Y;
                DDMenuImporta.Width = IL_DDMenu.ImageSize.Width;
                DDMenuImporta.Height = IL_DDMenu.ImageSize.Height;
                //-----------------
                DDMenuEsporta.X = DDMenuImporta.X + (sx * 3) + IL_DDMenu.ImageSize.Width;
                DDMenuEsporta.Y = RecImposta.Y;
                DDMenuEsporta.Width = IL_DDMenu.ImageSize.Width;
                DDMenuEsporta.Height = IL_DDMenu.ImageSize.Height;
                //---------
                RecEdita.X = DDMenuEsporta.X + (sx * 3) + IL_DDMenu.ImageSize.Width;
                RecEdita.Y = RecImposta.Y;
                RecEdita.Width = IL_DDMenu.ImageSize.Width;
                RecEdita.Height = IL_DDMenu.ImageSize.Height;
                //--------
                DDMenuDXF.X = RecEdita.X + (sx * 3) + IL_DDMenu.ImageSize.Width;
                DDMenuDXF.Y = RecImposta.Y;
                DDMenuDXF.Width = IL_DDMenu.ImageSize.Width;
                DDMenuDXF.Height = IL_DDMenu.ImageSize.Height;
                //--------
                DDMenuRaster.X = DDMenuDXF.X + (sx * 3) + IL_DDMenu.ImageSize.Width;
                DDMenuRaster.Y = RecImposta.Y;
                DDMenuRaster.Width = IL_DDMenu.ImageSize.Width;
                DDMenuRaster.Height = IL_DDMenu.ImageSize.Height;
                //-----------
                DDMenuDisegna.X = DDMenuRaster.X + (sx * 3) + IL_DDMenu.ImageSize.Width;
                DDMenuDisegna.Y = RecImposta.Y;
                DDMenuDisegna.Width = IL_DDMenu.ImageSize.Width;
                DDMenuDisegna.Height = IL_DDMenu.ImageSize.Height;
                //------------
                RecTool.X = DDMenuDisegna.X + (sx * 3) + IL_DDMenu.ImageSize.Width;
                RecTool.Y = RecImposta.Y;
                RecTool.Width = IL_DDMenu.ImageSize.Width;
                RecTool.Height = IL_DDMenu.ImageSize.Height;

                RecStrum.X = RecTool.X + (sx * 3) + IL_DDMenu.ImageSize.Width;
                RecStrum.Y = RecImposta.Y;
                RecStrum.Width = IL_Strum.ImageSize.Width;
                RecStrum.Height = IL_Strum.ImageSize.Height;

                RecAltre_Uscita.X = RecStrum.X + (sx * 3) + IL_DDMenu.ImageSize.Width;
                RecAltre_Uscita.Y = RecImposta.Y;
                RecAltre_Uscita.Width = ILAltre.ImageSize.Width;
                RecAltre_Uscita.Height = ILAltre.ImageSize.Height;
                 
                //-----
                ZoomPiu.X = (sx) + 5;
                // This uses SchermoAltezza rather than ClientSize, and nfilasx / 2 is integer 32.
                // With a 240x320 screen: 320 - 27 + 32 - 33 + 16 = 308.
                ZoomPiu.Y = (SchermoAltezza) -  (( 27 * SchermoLarghezza) / 240) + (nfilasx / 2) -33 + (sy * 4);
                ZoomPiu.Width = IL_Ico_Zoom.ImageSize.Width;
                ZoomPiu.Height =IL_Ico_Zoom.ImageSize.Height;
                //-------------
                ZoomMeno.X = (sx * 3) + IL_Ico_Zoom.ImageSize.Width;
                ZoomMeno.Y = ZoomPiu.Y;
                ZoomMeno.Width = IL_Ico_Zoom.ImageSize.Width;
                ZoomMeno.Height = IL_Ico_Zoom.ImageSize.Height;
                //-------------
                ZoomAll.X = (sx * 3) + ZoomMeno.X + IL_Ico_Zoom.ImageSize.Width;
                ZoomAll.Y = ZoomPiu.Y;
                ZoomAll.Width = IL_Ico_Zoom.ImageSize.Width;
                ZoomAll.Height = IL_Ico_Zoom.ImageSize.Height;
                //-------------
                ZoomFinestra.X = (sx * 3) + ZoomAll.X + IL_Ico_Zoom.ImageSize.Width;
                ZoomFinestra.Y = ZoomPiu.Y;
                ZoomFinestra.Width = IL_Ico_Zoom.ImageSize.Width;
                ZoomFinestra.Height = IL_Ico_Zoom.ImageSize.Height;

                RecPuntoMedio.X = (sx * 3);

                RecPuntoMedio.Y = ZoomPiu.Y
                    + IL_DDMenu.ImageSize.Height + (sy * 7);


                RecPuntoMedio.Width = IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecPuntoMedio.Height = IL_IcoNuoviPunti_Nere.ImageSize.Height;

                RecAllungamento.X = RecPuntoMedio.X + (sx * 3) + IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecAllungamento.Y = RecPuntoMedio.Y;
                RecAllungamento.Width = IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecAllungamento.Height = IL_IcoNuoviPunti_Nere.ImageSize.Height;

                RecIntersezione.X = RecAllungamento.X + (sx * 3) + IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecIntersezione.Y = RecPuntoMedio.Y;
                RecIntersezione.Width = IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecIntersezione.Height = IL_IcoNuoviPunti_Nere.ImageSize.Height;

                RecParallelog.X = RecIntersezione.X + (sx * 3) + IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecParallelog.Y = RecPuntoMedio.Y;
                RecParallelog.Width = IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecParallelog.Height = IL_IcoNuoviPunti_Nere.ImageSize.Height;

                RecIntersezPerpend.X = RecParallelog.X + (sx * (3) ) + IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecIntersezPerpend.Y = RecPuntoMedio.Y;
                RecIntersezPerpend.Width = IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecIntersezPerpend.Height = IL_IcoNuoviPunti_Nere.ImageSize.Height;

                RecSegParallelo.X = RecIntersezPerpend.X + (sx * 3) + IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecSegParallelo.Y = RecPuntoMedio.Y;
                RecSegParallelo.Width = IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecSegParallelo.Height = IL_IcoNuoviPunti_Nere.ImageSize.Height;

                RecPicchettaCurva.X = RecSegParallelo.X + (sx * 3) + IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecPicchettaCurva.Y = RecPuntoMedio.Y;
                RecPicchettaCurva.Width = IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecPicchettaCurva.Height = IL_IcoNuoviPunti_Nere.ImageSize.Height;

                RecDiviSegN.X = RecPicchettaCurva.X + (sx * 3) + IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecDiviSegN.Y = RecPuntoMedio.Y;
                RecDiviSegN.Width = IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecDiviSegN.Height = IL_IcoNuoviPunti_Nere.ImageSize.Height;

                RecCerchio3Pn.X = RecDiviSegN.X + (sx * 3) + IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecCerchio3Pn.Y = RecPuntoMedio.Y;
                RecCerchio3Pn.Width = IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecCerchio3Pn.Height = IL_IcoNuoviPunti_Nere.ImageSize.Height;

                RecArco3Pn.X = RecCerchio3Pn.X + (sx * 3) + IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecArco3Pn.Y = RecPuntoMedio.Y;
                RecArco3Pn.Width = IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecArco3Pn.Height = IL_IcoNuoviPunti_Nere.ImageSize.Height;

                RecTrilaterazione.X = RecArco3Pn.X + (sx * 3) + IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecTrilaterazione.Y = RecPuntoMedio.Y;
                RecTrilaterazione.Width = IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecTrilaterazione.Height = IL_IcoNuoviPunti_Nere.ImageSize.Height;

                RecAllineaSquad.X = RecTrilaterazione.X + (sx * 3) + IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecAllineaSquad.Y = RecPuntoMedio.Y;
                RecAllineaSquad.Width = IL_IcoNuoviPunti_Nere.ImageSize.Width;
                RecAllineaSquad.Height = IL_IcoNuoviPunti_Nere.ImageSize.Height;

                // The extra sx * 2 makes the gap after ZoomFinestra 12 px, matching the 3 * sx gap
                // used between the other buttons.
                RecIntCoordinate.X = sx + ZoomFinestra.X + IL_Ico_Interroga.ImageSize.Width + (sx*2);
                RecIntCoordinate.Y = ZoomPiu.Y;
                RecIntCoordinate.Width = IL_Ico_Interroga.ImageSize.Width;
                RecIntCoordinate.Height = IL_Ico_Interroga.ImageSize.Height;
                //------
                RecIntDist.X = (sx * 3) + RecIntCoordinate.X + IL_Ico_Interroga.ImageSize.Width;
                RecIntDist.Y = ZoomPiu.Y;
                RecIntDist.Width = IL_Ico_Interroga.ImageSize.Width;
                RecIntDist.Height = IL_Ico_Interroga.ImageSize.Height;
                //-------
                RecIntArea.X = (sx * 3) + RecIntDist.X + IL_Ico_Interroga.ImageSize.Width;
                RecIntArea.Y = ZoomPiu.Y;
                RecIntArea.Width = IL_Ico_Interroga.ImageSize.Width;
                RecIntArea.Height = IL_Ico_Interroga.ImageSize.Height;
                //-------
                RecIntAngoli.X = (sx * 3) + RecIntArea.X + IL_Ico_Interroga.ImageSize.Width;
                RecIntAngoli.Y = ZoomPiu.Y;
                RecIntAngoli.Width = IL_Ico_Interroga.ImageSize.Width;
                RecIntAngoli.Height = IL_Ico_Interroga.ImageSize.Height;
                //--------
                RecOsnap.X = (sx * 3) + RecIntAngoli.X + IL_Grafica.ImageSize.Width;
                RecOsnap.Y = ZoomPiu.Y;
                RecOsnap.Width = IL_Grafica.ImageSize.Width;
                RecOsnap.Height = IL_Grafica.ImageSize.Height;
            }

            // Strings carry both texts separated by "£", and each pair is passed whole to
            // Trd.Trad.
            Bt_StatusOk.Text = Trd.Trad("Si£Yes");
            // The form stays hidden while the instrument dialog runs and the job, raster and DXF
            // load. It is made visible again only after zooming.
            this.Visible = false;
            Tmr_GestTime.Enabled = true;
            Finestre.Attiva = 1;
            this.Text = "selviTra MOBILE 3.00 (15)";

            //Codici strumenti e Impostazione Strumento-------

            SettaggiGlobali.CaricaDatiInterrStrum();

            // When the current instrument title matches no entry in ListaStrumInterrogabili, the
            // instrument input dialog is shown modally so it can be set.
            if (!ControlloImpostazioneStrumento())
            {
                // Any previous instance held in Finestre is disposed before the shared reference
                // is replaced.
                if (Finestre.FinInputStrum != null)
                    Finestre.FinInputStrum.Dispose();

                Finestre.FinInputStrum = new Libretto.PFGInputStrumento();
                Finestre.FinInputStrum.ShowDialog();
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // explicitly here.
                Finestre.FinInputStrum.Dispose();
            }

            // This is the second check after the dialog. If the instrument is still not
            // recognised, the form is closed.
            if (!ControlloImpostazioneStrumento())
            {
                Close();
                return;
            }


            // The instrument codes are initialised only after the instrument check above.
            IterazioneStrumento.InizializzaCodiciGestioneStrumento();
            //-----------------------------------------


            this.Refresh();

            PassaggioDaLoad = true;

            Protezione.LicenzaValida(1);
            Finestre.Attiva = 1;

            this.Refresh();

            // The job is loaded before the raster and DXF, and before the zoom extents are
            // computed.
            CaricaLavoroImpostato();

            //--------------
            //Apre raster
            if (File.Exists(Raster.DirRaster))
            {
                // Only a return of 0 marks the preview as usable. Any other value leaves
                // PreviewRasterOK unchanged.
                if (CaricaAnteprimaRaster(Raster.DirRaster, false) == 0)
                    PreviewRasterOK = true;
            }

            //Carica il DXF Impostato in precedenza
            if (File.Exists(DatiLavoro.DatiRotazioneDXF.Path))
            {
                CAD.Function.LoadDXF(DatiLavoro.DatiRotazioneDXF.Path);
                DatiLavoro.DatiRotazioneDXF.DXF_Caricato = true;
                // Calibration is applied only when the job data has DXF_Calibrato set.
                if (DatiLavoro.DatiRotazioneDXF.DXF_Calibrato)
                    Function.CalibrateDXF();
            }

            //Codici gestione Strumento--------------
            if (SettaggiGlobali.ConnessioneAutomatica)
            {
                // NoMessaggi is raised only for the duration of the automatic port setup and is
                // lowered straight after.
                NoMessaggi = true;
                PFCommConf.ImpostaPorta();
                NoMessaggi = false;
            }

        
            // The four ActualZoom bounds are filled by ref.
            Grafica.ZoomEstensioneMassima(ref SettaggiGlobali.ActualZoom.MinEst,
            ref SettaggiGlobali.ActualZoom.MaxEst,
            ref SettaggiGlobali.ActualZoom.MinNord,
            ref SettaggiGlobali.ActualZoom.MaxNord);

            SettaggiGlobali.RappDis = 0;

            try
            {
                // This is where the form becomes visible after the hidden loading steps above.
                this.Visible = true;
            }
            finally
            {

            }

            //Nuovi Punti
            MEN_NuoviPunti.Add(Trd.Trad("Punto medio di un segmento£Middle point of a segment") 
                + "|" + System.Convert.ToString(
                MEN_NuoviPunti.Count + 1));

            // Each entry is "label|n", where n is Count + 1 taken before the Add. Entries are
            // therefore numbered 1 to 12 in insertion order, and the first gets 1 only when
            // MEN_NuoviPunti starts empty on this load.
            MEN_NuoviPunti.Add(Trd.Trad("Allungamento di un segmento AB£New point from AB alignment")
                + "|" + System.Convert.ToString(
                MEN_NuoviPunti.Count + 1));

            MEN_NuoviPunti.Add(Trd.Trad("Intersezione di 2 allineamenti£Intersection of 2 alignments")
                + "|" + System.Convert.ToString(
                MEN_NuoviPunti.Count + 1));

            MEN_NuoviPunti.Add(Trd.Trad("4° punto di un parallelogrammo£4° point of a parallelogram")
                + "|" + System.Convert.ToString(
                MEN_NuoviPunti.Count + 1));

            MEN_NuoviPunti.Add(Trd.Trad("Intersezione perpendicolare ad AB da P£Perpendicular intersection to AB from P")
                + "|" + System.Convert.ToString(
                MEN_NuoviPunti.Count + 1));

            MEN_NuoviPunti.Add(Trd.Trad("Segmento parallelo£Parallel segment") 
                + "|" + System.Convert.ToString(
                MEN_NuoviPunti.Count + 1));

            MEN_NuoviPunti.Add(Trd.Trad("Picchettamento di una curva£Staking of a curve")
                + "|" + System.Convert.ToString(
                MEN_NuoviPunti.Count + 1));

            MEN_NuoviPunti.Add(Trd.Trad("Divisione di un segmento AB in N parti£Division of AB segment into N parts")
                + "|" + System.Convert.ToString(
                MEN_NuoviPunti.Count + 1));

            MEN_NuoviPunti.Add(Trd.Trad("Cerchio da 3 punti£Circle from 3 points") 
                + "|" + System.Convert.ToString(
                MEN_NuoviPunti.Count + 1));

            MEN_NuoviPunti.Add(Trd.Trad("Arco da 3 punti£Arc from 3 points") 
                + "|" + System.Convert.ToString(
                MEN_NuoviPunti.Count + 1));

            MEN_NuoviPunti.Add(Trd.Trad("Trilaterazione£Trilateration") 
                + "|" + System.Convert.ToString(
                MEN_NuoviPunti.Count + 1));

            MEN_NuoviPunti.Add(Trd.Trad("Allineamento e squadro£Alignment and surveyor's cross") 
                + "|" + System.Convert.ToString(
                MEN_NuoviPunti.Count + 1));

            
            this.Refresh();
            //-----------------------------------------
            if (Protezione.Demo == 1)
            {
                // For demo licences the activation dialog is shown modally as the last step of
                // loading. Any earlier instance is disposed first.
                if (Finestre.FinProtezione != null)
                    Finestre.FinProtezione.Dispose();

                Finestre.FinProtezione = new pf_AttivaProdotto();
                Finestre.FinProtezione.ShowDialog();
                Finestre.FinProtezione.Dispose();
            }

        }

        /// <summary>
        /// Verifica se lo strumento è impostato correttamente.
        /// </summary>
        /// <returns></returns>
        private bool ControlloImpostazioneStrumento()
        {
            // Returns true as soon as the current instrument title equals token 2 of a
            // "|"-separated list entry. The comparison is exact and case-sensitive.
            for (int i = 0; i < SettaggiGlobali.ListaStrumInterrogabili.Count; i++)
            {
                //Lascia passare se non è cambiato
                if (IterazioneStrumento.ParametriStrumento.Titolo ==
                    (Stringhe.TokenF(SettaggiGlobali.ListaStrumInterrogabili[i].ToString(), "|", 2)))
                    return true;
            }
            // Also reached when the list is empty, so no instrument is accepted then.
            return false;
        }

        /// <summary>
        /// Carica il lavoro impostato.
        /// </summary>
        public void CaricaLavoroImpostato()
        {
            int i = 0;
            string percorsolavoro;
            // DirLavori must already end with a directory separator, because the path is built by
            // plain concatenation with the job name and ".PGC".
            percorsolavoro = SettaggiGlobali.DirLavori + SettaggiGlobali.Lavoro + ".PGC";

            if (!File.Exists(percorsolavoro))
            {
                // The message reuses percorsolavoro. The early return comes before the
                // rototranslation reset, so a missing file leaves DatiLavoro untouched.
                percorsolavoro = string.Format(Trd.Trad("Il lavoro {0} non è stato trovato in dir '{1}'.£The project {0} was not found in dir '{1}'.")
                    + Trd.Trad("\nSarà necessario impostare un altro lavoro manualmente.£\nNeed to set another job manually."), SettaggiGlobali.Lavoro, SettaggiGlobali.DirLavori);
                MessageBox.Show(percorsolavoro, Trd.Trad("ATTENZIONE!£CAUTION!"));
                return;
            }

            //Resetta eventuali punti rototraslati
            DatiLavoro.ResettaDatiRototraslazione();
            //----------------------
            StreamReader streamReader = new StreamReader(percorsolavoro);
            string myString = "";
            // The first pass only counts lines, giving the divisor for the progress percentage in
            // the second pass.
            DatiLavoro.NumeroRigheFile = 0;
            while ((myString = streamReader.ReadLine()) != null)
            {
                DatiLavoro.NumeroRigheFile++;
            }
            streamReader.Close();

            StreamReader streamReader2 = new StreamReader(percorsolavoro);
            string txt;
            // The point count is reset before importing, so the count reflects only this file.
            DatiLavoro.DatiElaborazione.NumPunti = 0;
            while ((txt = streamReader2.ReadLine()) != null)
            {
                // This counts up from its current value. It is zeroed at the end of this method,
                // so a load that follows a completed one starts at 1.
                DatiLavoro.NumeroRigaAttuale++;
                Lavoro.ImportaDatiLavoro(txt);
                
                //----------visualizza stato:
                if ((DatiLavoro.NumeroRigaAttuale % 5) == 0)
                {
                    // This runs every 5 lines. Multiplying before dividing keeps integer
                    // precision: line 50 of 200 gives 5000 / 200 = 25. The divisor is non-zero
                    // because a line was read, unless the file changed between the two passes.
                    i = ((DatiLavoro.NumeroRigaAttuale * 100) /
                        DatiLavoro.NumeroRigheFile);
                }

            }
            streamReader2.Close();

            // Resetting here lets the next load count from 1 again.
            DatiLavoro.NumeroRigaAttuale = 0;
        }
    }




}
