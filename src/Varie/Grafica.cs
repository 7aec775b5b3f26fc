/*
 * Draws the survey work area: grid, scale bar, survey points with their station lines, traverse
 * and fiducial-triangle links, parcel contours, DXF entities and a one-bit BMP raster, all mapped
 * from east/north metres to screen pixels. The point-drawing methods share one mapping, x =
 * AreaDis.Left + (E − ZoomMinEst)·RapportoDisegno and y = AreaDis.Bottom − (N −
 * ZoomMinNord)·RapportoDisegno, so north points up. TrovaAreaLavoro fixes that ratio and zoom
 * window before the others use it. Lines go through XLinea, which clips them to the drawing
 * rectangle and picks a solid, dashed or dotted style. Sizes laid out for a 240×320 reference
 * screen are scaled by DatiApplicazione.SchermoLarghezza and SchermoAltezza. Raster drawing runs
 * ControlloCaricamentoRaster, ImportaImmagineBMP, then BMPLettura, with LettoHeaderBMP remembering
 * that the file header has been read.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using welveVan.CAD;
using static welveVan.Finestre;
using welveVan.Libretto;
using welveVan.Topografia;

namespace welveVan.Varie
{
    public class Grafica
    {
        /// <summary>
        /// Set to true once ImportaImmagineBMP has parsed the raster header; later paints seek
        /// straight to Topografia.Raster.PosizioneFile instead of parsing again. It is set only
        /// after CaricaInformazioniBMP returns, so a header read that throws is retried on the next
        /// paint. Nothing in this class sets it back to false, so loading a different raster needs
        /// it cleared elsewhere, or the previous file's header data is used.
        /// </summary>
        public static bool LettoHeaderBMP = false;

        /// <summary>
        /// Shared pens, brushes and fonts of every drawing in the program. They are reached as
        /// welveVan.Grafica.X, CAD.Grafica.X or Varie.Grafica.X, all of which name these fields.
        /// They are never disposed. Pens are 1 pixel wide; the 1/2/3 of the Grigio?Cont pens number
        /// the three lines of a bevelled border (1 light, 3 mid, 2 darkest outer line).
        /// </summary>
        public static Pen Pen_Nero = new Pen(Color.Black);
        public static Pen Pen_Rosso = new Pen(Color.Red);
        public static Pen Pen_Bianco = new Pen(Color.White);
        public static Pen Pen_Grigio1Cont = new Pen(Color.FromArgb(212, 208, 200));
        public static Pen Pen_Grigio2Cont = new Pen(Color.FromArgb(64, 64, 64));
        public static Pen Pen_Grigio3Cont = new Pen(Color.FromArgb(128, 128, 128));
        public static Pen Pen_Grigio = new Pen(Color.Silver);
        /// <summary>
        /// Outline colour of the filled parcel polygons drawn by DisegnaContorniLavoro and
        /// DisegnaParticellaInAreaLavoro.
        /// </summary>
        public static Pen Pen_BluIcone = new Pen(Color.FromArgb(0, 84, 166));
        public static Pen Pen_BluScuro = new Pen(Color.FromArgb(0, 0, 128));
        public static Pen Pen_BluScuroIcone = new Pen(Color.FromArgb(0, 40, 110));
        public static Pen Pen_BluChiaroIcone = new Pen(Color.FromArgb(120, 170, 235));
        public static Pen Pen_BluChiaro = new Pen(Color.LightBlue);
        public static Pen Pen_Verde = new Pen(Color.Green);
        /// <summary>
        /// The VerdePF pen and brush mark points whose name starts with "PF" in
        /// DisegnaPuntiRilievo.
        /// </summary>
        public static Pen Pen_VerdePF = new Pen(Color.FromArgb(0, 160, 0));
        public static Brush Bru_Nero = new SolidBrush(Color.Black);
        public static Brush Bru_Rosso = new SolidBrush(Color.Red);
        public static Brush Bru_Bianco = new SolidBrush(Color.White);
        public static Brush Bru_Blu = new SolidBrush(Color.Blue);
        public static Brush Bru_Verde = new SolidBrush(Color.Green);
        public static Brush Bru_VerdePF = new SolidBrush(Color.FromArgb(0, 160, 0));
        public static Brush Bru_Azzurrino = new SolidBrush(Color.FromArgb(190, 230, 255));
        public static Brush Bru_Grigio = new SolidBrush(Color.Gray);
        public static Brush Bru_Yellow = new SolidBrush(Color.Yellow);
        /// <summary>
        /// These fonts have fixed point sizes: ScalaControlli scales the fonts of controls but not
        /// these fields, so text drawn with them keeps its size on larger screens.
        /// </summary>
        public static Font Fnt_Verdana = new Font("Verdana", 8F, FontStyle.Regular);
        public static Font Fnt_Verdana2 = new Font("Verdana", 8F, FontStyle.Regular);
        public static Font Fnt_Verdana3 = new Font("Verdana", 7F, FontStyle.Regular);
        public static Font Fnt_VerdanaSmall = new Font("Verdana", 6.5F, FontStyle.Regular);
        public static Font Fnt_Verdana_10_bold = new Font("Verdana", 10F, FontStyle.Bold);
        /// <summary>
        /// All members are static; an instance carries no state and the constructor does nothing.
        /// </summary>
        public Grafica()
        { }

        /// <summary>
        /// Every Location, Size and font of the 240x320 layout is scaled to the screen, children
        /// included. Used by the forms laid out for 240x320.
        /// </summary>
        public static void ScalaControlli(Control.ControlCollection Controlli)
        {
            // The recursion at the end of each pass reaches nested containers, so one call on a
            // form's Controls covers the whole tree; calling it twice on the same controls scales
            // them twice. Each value is multiplied before the integer division, so it truncates
            // once: on a 480×640 screen a control at (10,20) sized 100×30 becomes (20,40) sized
            // 200×60, and a reference X of 7 on a 320-wide screen becomes 7·320/240 = 9.
            foreach (Control c in Controlli)
            {
                c.Location = new Point(c.Location.X * DatiApplicazione.SchermoLarghezza / 240, c.Location.Y * DatiApplicazione.SchermoAltezza / 320);
                c.Size = new Size(c.Size.Width * DatiApplicazione.SchermoLarghezza / 240, c.Size.Height * DatiApplicazione.SchermoAltezza / 320);
                // Font size follows the height ratio only, as a float, so an 8-point font becomes
                // 16 points at a height of 640 whatever the width.
                c.Font = new Font(c.Font.Name, c.Font.Size * DatiApplicazione.SchermoAltezza / 320f, c.Font.Style);
                ScalaControlli(c.Controls);
            }
        }

        /// <summary>
        /// Draws the icon at IndexList of FinWork.IL_Ico_BT inside the button rectangle, inset 6
        /// reference units from its top-left corner and 16 units wide, with every size scaled from
        /// the 240×320 layout.
        /// </summary>
        public static void DisegnaPulsante(Graphics g, Rectangle BT, bool Premuto, int IndexList, string Testo)
        {
            System.Drawing.Imaging.ImageAttributes ImmAtt = new System.Drawing.Imaging.ImageAttributes();
            // Icon pixels of exactly the colour (255, 0, 180) are left transparent, since
            // SetColorKey gets the same low and high value.
            ImmAtt.SetColorKey(Color.FromArgb(255, 0, 180), Color.FromArgb(255, 0, 180));
            g.DrawImage(FinWork.IL_Ico_BT.Images[IndexList], new Rectangle(BT.Left + 6 * DatiApplicazione.SchermoLarghezza / 240, BT.Top + 6 * DatiApplicazione.SchermoAltezza / 320, 16 * DatiApplicazione.SchermoLarghezza / 240, 16 * DatiApplicazione.SchermoLarghezza / 240), 0, 0, 24 * DatiApplicazione.SchermoLarghezza / 240, 24 * DatiApplicazione.SchermoAltezza / 320, System.Drawing.GraphicsUnit.Pixel, ImmAtt);
        }        

        /// <summary>
        /// Finds a rounded length for the scale bar that is about two thirds of the view width.
        /// Each pass steps up by the current unit and, if the first step already fits, retries with
        /// a unit ten times smaller. The final length is one step back from the first one that
        /// reached the target. Returns early when the scale is infinite, which would make the
        /// search run forever. The bar and its label are then drawn.
        /// </summary>
        public static void DisegnaScala(Graphics g)
        {
            bool Trovato = false;
            double ScalaAccrescimento = 100;
            double Variabile1000 = 100;
            if (SettaggiGlobali.RappDis == double.PositiveInfinity) return;
            while (true)
            {
                while (Trovato == false)
                {
                    // Worked example with a 240-pixel-wide area and RappDis 0.5 pixels per metre:
                    // the target is 160 pixels, and steps of 100 m give 50, 100, 150, then 200
                    // pixels at 400 m, which fits. As 400 differs from the unit, the outer loop
                    // ends and the back-off gives 300 m, a 150-pixel bar. With RappDis 10 the
                    // first 100 m already gives 1000 pixels, so the unit drops to 10, the search
                    // stops at 20 m and the bar is 10 m.
                    if (SettaggiGlobali.RappDis * ScalaAccrescimento >= SettaggiGlobali.AreaDisegno.Width / 1.5) Trovato = true; else ScalaAccrescimento = ScalaAccrescimento + Variabile1000;
                }
                if (Trovato == true && ScalaAccrescimento != Variabile1000) break;
                Variabile1000 = ScalaAccrescimento = ScalaAccrescimento / 10;
                Trovato = false;
            }
            // The length one unit back was tested and fell short of the target, so the bar stays
            // shorter than two thirds of the area width and its centred label stays inside.
            ScalaAccrescimento = ScalaAccrescimento - Variabile1000;
            // The length goes to the 240-unit reference grid here and back to pixels at L below;
            // the round trip truncates, so on a 480-pixel-wide screen a 151-pixel bar becomes 75
            // units and is drawn 150 pixels long.
            int i1 = Convert.ToInt32(SettaggiGlobali.RappDis * ScalaAccrescimento);
            i1 = i1 * 240 / DatiApplicazione.SchermoLarghezza;
            // The measured label width D centres the text over the bar, and its height H lifts it
            // above the end ticks.
            int D = Convert.ToInt32(g.MeasureString(string.Format("{0:F2} m", ScalaAccrescimento), welveVan.Grafica.Fnt_Verdana_10_bold).Width);
            int H = Convert.ToInt32(g.MeasureString(string.Format("{0:F2} m", ScalaAccrescimento), welveVan.Grafica.Fnt_Verdana_10_bold).Height);
            // The bar sits at the bottom left of the drawing area, with end ticks and its length
            // centred above it; positions are on the 240×320 reference grid like i1.
            int X0 = SettaggiGlobali.AreaDisegno.Left + 5 * DatiApplicazione.SchermoLarghezza / 240;
            int Y0 = SettaggiGlobali.AreaDisegno.Bottom - 5 * DatiApplicazione.SchermoAltezza / 320;
            int L = i1 * DatiApplicazione.SchermoLarghezza / 240;
            g.DrawLine(welveVan.Grafica.Pen_Nero, X0, Y0, X0 + L, Y0);
            // End ticks are a fixed 3 pixels tall, not scaled to the screen.
            g.DrawLine(welveVan.Grafica.Pen_Nero, X0, Y0 - 3, X0, Y0);
            g.DrawLine(welveVan.Grafica.Pen_Nero, X0 + L, Y0 - 3, X0 + L, Y0);
            g.DrawString(string.Format("{0:F2} m", ScalaAccrescimento), welveVan.Grafica.Fnt_Verdana_10_bold, welveVan.Grafica.Bru_Nero, X0 + (L - D) / 2, Y0 - 3 - H);
        }

        /// <summary>
        /// Clips the segment to AreaDisegno and draws it in one of three styles. Each edge is tried
        /// with Matematica.IntersezSegmentiI in the fixed order left, bottom, right, top, and the
        /// first crossing found replaces the end lying outside. Points on the border count as
        /// inside. After clipping both ends are checked again and the segment is dropped unless
        /// both are inside, so a segment that misses the area draws nothing.
        /// </summary>
        public static void XLinea(Pen Penna, Brush Pennello, int x1, int y1, int x2, int y2, Graphics e, Rectangle AreaDisegno, int tipolinea)
        {
            bool BoolPtIniOut;
            bool BoolPtFinOut;
            int x1Area;
            int y1Area;
            int x2Area;
            int y2Area;
            int xInters;
            int yInters;
            x1Area = AreaDisegno.Left;
            // y1Area is the bottom and y2Area the top edge, because screen y grows downward; the
            // outside tests compare against them in that sense.
            y1Area = AreaDisegno.Bottom;
            x2Area = AreaDisegno.Right;
            y2Area = AreaDisegno.Top;
            BoolPtIniOut = (x1 < x1Area | y1 > y1Area | x1 > x2Area | y1 < y2Area);
            BoolPtFinOut = (x2 < x1Area | y2 > y1Area | x2 > x2Area | y2 < y2Area);

            if (BoolPtIniOut && !BoolPtFinOut)
            {
                if (Matematica.IntersezSegmentiI(x1, y1, x2, y2, x1Area, y1Area, x1Area, y2Area, out xInters, out yInters)) { x1 = xInters; y1 = yInters; }
                else if(Matematica.IntersezSegmentiI(x1, y1, x2, y2, x1Area, y1Area, x2Area, y1Area, out xInters, out yInters)) { x1 = xInters; y1 = yInters; }
                else if (Matematica.IntersezSegmentiI(x1, y1, x2, y2, x2Area, y1Area, x2Area, y2Area, out xInters, out yInters)) { x1 = xInters; y1 = yInters; }
                else if (Matematica.IntersezSegmentiI(x1, y1, x2, y2, x2Area, y2Area, x1Area, y2Area, out xInters, out yInters)) { x1 = xInters; y1 = yInters; }
            }
            else if (!BoolPtIniOut && BoolPtFinOut)
            {
                if (Matematica.IntersezSegmentiI(x1, y1, x2, y2, x1Area, y1Area, x1Area, y2Area, out xInters, out yInters)) { x2 = xInters; y2 = yInters; }
                else if(Matematica.IntersezSegmentiI(x1, y1, x2, y2, x1Area, y1Area, x2Area, y1Area, out xInters, out yInters)) { x2 = xInters; y2 = yInters; }
                else if (Matematica.IntersezSegmentiI(x1, y1, x2, y2, x2Area, y1Area, x2Area, y2Area, out xInters, out yInters)) { x2 = xInters; y2 = yInters; }
                else if (Matematica.IntersezSegmentiI(x1, y1, x2, y2, x2Area, y2Area, x1Area, y2Area, out xInters, out yInters)) { x2 = xInters; y2 = yInters; }
            }
            else if (BoolPtIniOut && BoolPtFinOut)
            {
                // Both ends outside: the first crossing in edge order becomes the new start, and
                // the second search keeps only a crossing that differs from it, which becomes the
                // new end. For a segment from (−10,50) to (250,50) over an area 0..240 wide, the
                // left edge gives (0,50) and, that point being skipped, the right edge gives
                // (240,50).
                int x;
                int y;
                x = x1;
                y = y1;
                if (Matematica.IntersezSegmentiI(x1, y1, x2, y2, x1Area, y1Area, x1Area, y2Area, out xInters, out yInters)) { x = xInters; y = yInters; }
                else if (Matematica.IntersezSegmentiI(x1, y1, x2, y2, x1Area, y1Area, x2Area, y1Area, out xInters, out yInters)) { x = xInters; y = yInters; }
                else if (Matematica.IntersezSegmentiI(x1, y1, x2, y2, x2Area, y1Area, x2Area, y2Area, out xInters, out yInters)) { x = xInters; y = yInters; }
                else if (Matematica.IntersezSegmentiI(x1, y1, x2, y2, x2Area, y2Area, x1Area, y2Area, out xInters, out yInters)) { x = xInters; y = yInters; }
                if (Matematica.IntersezSegmentiI(x1, y1, x2, y2, x1Area, y1Area, x1Area, y2Area, out xInters, out yInters) && (Math.Abs(xInters - x) > 1e-07 | Math.Abs(yInters - y) > 1e-07)) { x2 = xInters; y2 = yInters; }
                else if (Matematica.IntersezSegmentiI(x1, y1, x2, y2, x1Area, y1Area, x2Area, y1Area, out xInters, out yInters) && (Math.Abs(xInters - x) > 1e-07 | Math.Abs(yInters - y) > 1e-07)) { x2 = xInters; y2 = yInters; }
                else if (Matematica.IntersezSegmentiI(x1, y1, x2, y2, x2Area, y1Area, x2Area, y2Area, out xInters, out yInters) && (Math.Abs(xInters - x) > 1e-07 | Math.Abs(yInters - y) > 1e-07)) { x2 = xInters; y2 = yInters; }
                else if (Matematica.IntersezSegmentiI(x1, y1, x2, y2, x2Area, y2Area, x1Area, y2Area, out xInters, out yInters) && (Math.Abs(xInters - x) > 1e-07 | Math.Abs(yInters - y) > 1e-07)) { x2 = xInters; y2 = yInters; }
                // The start is overwritten only here, because the second search above still needs
                // the original x1,y1 to describe the segment.
                x1 = x; y1 = y;
            }
            // If no crossing was found, the moved end is still outside and this check drops the
            // segment; a segment that only touches a corner yields one crossing, keeps an outside
            // end and is dropped too.
            BoolPtIniOut = (x1 < x1Area || y1 > y1Area) || (x1 > x2Area || y1 < y2Area);
            BoolPtFinOut = (x2 < x1Area || y2 > y1Area) || (x2 > x2Area || y2 < y2Area);
            if (!BoolPtIniOut && !BoolPtFinOut)
            {
                // tipolinea 0 draws a solid line, 1 dashes with Penna and 2 dots with Pennello;
                // any other value draws nothing, and the callers in this class that pass a null
                // brush use 0 or 1.
                if (tipolinea == 0)
                {  e.DrawLine(Penna, x1, y1, x2, y2); }
                else if (tipolinea == 1)
                {  DisegnaTratteggio(Penna, x1, y1, x2, y2, e); }
                 else if (tipolinea == 2) // disegno punteggio
                {  DisegnaPunteggio(Pennello ,x1, y1, x2, y2, e ); }
             }
        }
        
         /// <summary>
         /// Dashes are 4 pixels long with 4-pixel gaps, stepped from (X1,Y1) along the cosine and
         /// sine of the angle from Solutore.TrovaAngolo, so that angle must point from the first
         /// point toward the second in screen axes. Each pass draws a dash, and the loop ends once
         /// the dash end plus one dash length reaches the total length minus one dash. A 20-pixel
         /// line gets dashes 0–4 and 8–12, ending with dist1 at 16; a line of 4 pixels or less gets
         /// none. Lengths are fixed pixels, not scaled.
         /// </summary>
         private static void  DisegnaTratteggio(Pen Penna, int X1, int Y1, int X2, int Y2, Graphics e)
         {
            int ldline;
            double dist1;
            double dist2;
            double angolo1;
            int x1, y1, x2, y2;
            int j = 0;
            ldline = 4; 
            dist1 = 0;
            dist2 = Solutore.Distanza2D(X1, Y1, X2, Y2);
            angolo1 = Solutore.TrovaAngolo(X1, Y1, X2, Y2);
            while (dist1 < dist2 - ldline) 
            {
                x1 = Convert.ToInt32(X1 + ldline * 2 * j * Math.Cos(angolo1));
                y1 = Convert.ToInt32(Y1 + ldline * 2 * j * Math.Sin(angolo1));
                x2 = Convert.ToInt32(x1 + ldline * Math.Cos(angolo1));
                y2 = Convert.ToInt32(y1 + ldline * Math.Sin(angolo1));
                dist1 = Solutore.Distanza2D(X1, Y1, x2, y2) + ldline; 
                j = j + 1;
                e.DrawLine(Penna, x1, y1, x2, y2);
            }
        }

        /// <summary>
        /// Dots are filled circles 6 pixels apart along the same angle, with radius
        /// SchermoAltezza/320 in integer division: 1 pixel at height 320, 2 at 640 and 0 below 320.
        /// A 20-pixel line gets dots at 0, 6 and 12; the one at 12 makes dist1 18, which ends the
        /// loop. A line of 6 pixels or less gets no dot.
        /// </summary>
        private static void DisegnaPunteggio(Brush Pennello, int X1, int Y1, int X2, int Y2, Graphics e)
        {
            int ldline;
            double dist1;
            double dist2;
            double angolo1;
            int j = 0;
            int x, y;
            ldline = 6;
            dist1 = 0;
            dist2 = Solutore.Distanza2D(X1, Y1, X2, Y2);
            angolo1 = Solutore.TrovaAngolo(X1, Y1, X2, Y2);
            while (dist1 < dist2 - ldline)
            {
                x = Convert.ToInt32(X1 + ldline * j * Math.Cos(angolo1));
                y = Convert.ToInt32(Y1 + ldline * j * Math.Sin(angolo1));
                dist1 = Solutore.Distanza2D(X1, Y1, x, y) + ldline;
                j = j + 1;
                e.FillEllipse(Pennello, x - DatiApplicazione.SchermoAltezza/320, y - DatiApplicazione.SchermoAltezza / 320, 2*DatiApplicazione.SchermoAltezza / 320, 2*DatiApplicazione.SchermoAltezza / 320);
            }
        }
    
        /// <summary>
        /// Fits the zoom window to the drawing rectangle. A RapportoDisegno below 0.0001 counts as
        /// unset: the ratio is computed so both spans fit, and the axis with slack is widened
        /// equally on both sides to fill the rectangle. Otherwise the given ratio is kept and only
        /// the maximum east and north move, so the window's bottom-left corner stays put. Results
        /// come back through the ref parameters; DifFE and DifFN are the rectangle's width and
        /// height in pixels.
        /// </summary>
        public static void TrovaAreaLavoro(ref double ZoomMinEst, ref double ZoomMaxEst, ref double ZoomMinNord, ref double ZoomMaxNord, Rectangle AreaDis,
            ref double RapportoDisegno, ref double DifRilE, ref double DifRilN, ref int DifFE, ref int DifFN, ref double DifRilG)
        {
            if(RapportoDisegno < 0.0001)
            {
                DifRilE = ZoomMaxEst - ZoomMinEst;
                DifRilN = ZoomMaxNord - ZoomMinNord;

                DifFE = AreaDis.Right - AreaDis.Left;
                DifFN = AreaDis.Bottom - AreaDis.Top;

                //Trovo il rapporto di disegno tra finestra e gli zoom (i rilievo sono già adattati)
                //Scelgo il fattore minore per l?ometria e calcolo DifRil(G,E,N)

                if(DifFE / DifRilE < DifFN / DifRilN)
                {
                    // Example: a 240×300 rectangle over 1000 m east by 500 m north gives 0.24 and
                    // 0.6 pixels per metre; the smaller, 0.24, is kept so both spans fit, and
                    // DifRilG takes the north span, 500. DifRilE and DifRilN keep the data spans,
                    // not the widened ones.
                    DifRilG = DifRilN;
                    RapportoDisegno = DifFE / (double)DifRilE;
                }
                else
                {
                    DifRilG = DifRilE;
                    RapportoDisegno = DifFN / (double)DifRilN;
                }
                // The axis that set the ratio has no slack and keeps its minimum; the other is
                // centred. In the example north needs 300/0.24 = 1250 m for 500 m of data, so
                // ZoomMinNord drops by 375 and ZoomMaxNord ends 1250 m above it, while east is
                // unchanged.
                ZoomMinEst = ((DifFE / RapportoDisegno) - DifRilE) < 1e-05 ? ZoomMinEst : ZoomMinEst - ((DifFE / RapportoDisegno) - DifRilE) / 2;
                ZoomMinNord = ((DifFN / RapportoDisegno) - DifRilN) < 1e-05 ? ZoomMinNord : ZoomMinNord - ((DifFN / RapportoDisegno) - DifRilN) / 2;
                ZoomMaxEst = ZoomMinEst + DifFE / RapportoDisegno;
                ZoomMaxNord = ZoomMinNord + DifFN / RapportoDisegno;
            }
            else
            {
                DifFE = AreaDis.Right - AreaDis.Left;
                DifFN = AreaDis.Bottom - AreaDis.Top;
                //adatta gli zoom alla costante, invece di adattare la costante agli zoom
                ZoomMaxEst = ZoomMinEst + DifFE / RapportoDisegno;
                ZoomMaxNord = ZoomMinNord + DifFN / RapportoDisegno;
                DifRilE = ZoomMaxEst - ZoomMinEst;
                DifRilN= ZoomMaxNord - ZoomMinNord;
            }
        }

        /// <summary>
        /// Picks one of the two DXF drawings by FinWork.DXFGeoriferitoBool: the georeferenced one
        /// uses the DisegnaDXF_Ent_* routines and the other the DisegnaDXFCalib_Ent_* routines,
        /// each only when a DXF is loaded and not frozen. Lines, polylines, points and text are
        /// drawn in that order, so text lands on top. The routines get the global zoom window and
        /// SettaggiGlobali.RappDis, not values passed to this method.
        /// </summary>
        public static void DisegnaDXFInLavoro(Rectangle AreaDis, Graphics SDG)
        {            
            if (FinWork.DXFGeoriferitoBool)
            {
                // This clears DXF_Calibrato in the shared DatiRotazioneDXF, so the calibrated test
                // on the next line holds, and the other branch skips drawing until something sets
                // the flag again.
                DatiLavoro.DatiRotazioneDXF.DXF_Calibrato = false;
                if (DatiLavoro.DatiRotazioneDXF.DXF_Caricato == true && DatiLavoro.DatiRotazioneDXF.DXF_Calibrato == false && DatiLavoro.DatiRotazioneDXF.DXF_Congelato == false)
                {
                    CAD.Function.DisegnaDXF_Ent_Linea(AreaDis, SettaggiGlobali.ActualZoom.MinEst, SettaggiGlobali.ActualZoom.MaxEst, SettaggiGlobali.ActualZoom.MinNord, SettaggiGlobali.ActualZoom.MaxNord, SettaggiGlobali.RappDis, SDG);
                    CAD.Function.DisegnaDXF_Ent_Polilinea(AreaDis, SettaggiGlobali.ActualZoom.MinEst, SettaggiGlobali.ActualZoom.MaxEst, SettaggiGlobali.ActualZoom.MinNord, SettaggiGlobali.ActualZoom.MaxNord, SettaggiGlobali.RappDis, SDG);
                    CAD.Function.DisegnaDXF_Ent_Punto(AreaDis, SettaggiGlobali.ActualZoom.MinEst, SettaggiGlobali.ActualZoom.MaxEst, SettaggiGlobali.ActualZoom.MinNord, SettaggiGlobali.ActualZoom.MaxNord, SettaggiGlobali.RappDis, SDG);
                    CAD.Function.DisegnaDXF_Ent_Testo(AreaDis, SettaggiGlobali.ActualZoom.MinEst, SettaggiGlobali.ActualZoom.MaxEst, SettaggiGlobali.ActualZoom.MinNord, SettaggiGlobali.ActualZoom.MaxNord, SettaggiGlobali.RappDis, SDG);
                }
            }
            else
            {
                if (DatiLavoro.DatiRotazioneDXF.DXF_Caricato == true && DatiLavoro.DatiRotazioneDXF.DXF_Calibrato == true && DatiLavoro.DatiRotazioneDXF.DXF_Congelato == false)
                {
                    CAD.Function.DisegnaDXFCalib_Ent_Linea(AreaDis, SettaggiGlobali.ActualZoom.MinEst, SettaggiGlobali.ActualZoom.MaxEst, SettaggiGlobali.ActualZoom.MinNord, SettaggiGlobali.ActualZoom.MaxNord, SettaggiGlobali.RappDis, SDG);
                    CAD.Function.DisegnaDXFCalib_Ent_Polilinea(AreaDis, SettaggiGlobali.ActualZoom.MinEst, SettaggiGlobali.ActualZoom.MaxEst, SettaggiGlobali.ActualZoom.MinNord, SettaggiGlobali.ActualZoom.MaxNord, SettaggiGlobali.RappDis, SDG);
                    CAD.Function.DisegnaDXFCalib_Ent_Punto(AreaDis, SettaggiGlobali.ActualZoom.MinEst, SettaggiGlobali.ActualZoom.MaxEst, SettaggiGlobali.ActualZoom.MinNord, SettaggiGlobali.ActualZoom.MaxNord, SettaggiGlobali.RappDis, SDG);
                    CAD.Function.DisegnaDXFCalib_Ent_Testo(AreaDis, SettaggiGlobali.ActualZoom.MinEst, SettaggiGlobali.ActualZoom.MaxEst, SettaggiGlobali.ActualZoom.MinNord, SettaggiGlobali.ActualZoom.MaxNord, SettaggiGlobali.RappDis, SDG);
                }
            }
        }
        
        /// <summary>
        /// Draws the fiducial-triangle links in green when SettaggiGlobali.TriangFiduciale is on
        /// and the survey has points. The links are rebuilt on each call by
        /// TriangoloFiduciale.CaricaPF into SettaggiGlobali.TriangoloFiduciale after the counter is
        /// set to zero, so a call that leaves it at zero draws nothing. Any exception ends the
        /// drawing silently, and links drawn before it stay on screen. Segments are clipped by
        /// XLinea.
        /// </summary>
        public static void DisegnaTriangoloFiduciale(Rectangle AreaDis, double ZoomMinEst, double ZoomMaxEst, double ZoomMinNord, double ZoomMaxNord, double RapportoDisegno, Graphics SDG)
        {            
            if (SettaggiGlobali.TriangFiduciale && DatiLavoro.NumPtRil > 0)
            {
                SettaggiGlobali.indTriangoloFiduciale = 0;
                try
                {
                    TriangoloFiduciale.CaricaPF();
                    if (SettaggiGlobali.indTriangoloFiduciale > 0)
                    {
                        for (int i = 0; i < SettaggiGlobali.indTriangoloFiduciale; i++)
                        {
                            // Example: with ZoomMinEst 1000, ZoomMinNord 2000, ratio 2 and an area
                            // from (0,0) to (240,300), a point at E 1050, N 2100 lands at x 100
                            // and y 300 − 200 = 100. The cast truncates toward zero.
                            int X1 = AreaDis.Left + (int)((SettaggiGlobali.TriangoloFiduciale[i].x1 - ZoomMinEst) * RapportoDisegno);
                            int Y1 = AreaDis.Bottom + (int)(-(SettaggiGlobali.TriangoloFiduciale[i].y1 - ZoomMinNord) * RapportoDisegno);
                            int X2 = AreaDis.Left + (int)((SettaggiGlobali.TriangoloFiduciale[i].x2 - ZoomMinEst) * RapportoDisegno);
                            int Y2 = AreaDis.Bottom + (int)(-(SettaggiGlobali.TriangoloFiduciale[i].y2 - ZoomMinNord) * RapportoDisegno);
                            XLinea(welveVan.Grafica.Pen_Verde, null, X1, Y1, X2, Y2, SDG, AreaDis, 0);
                        }
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Follows the fiducial-triangle pattern for the traverse:
        /// Topografia.Poligonale.CalcolaPoligonale runs again on each paint, then each link up to
        /// IndColl is drawn in red, dashed when its Type is 1 and solid otherwise. Exceptions are
        /// swallowed, so a failed computation leaves the links drawn so far.
        /// </summary>
        public static void DisegnaPoligonale(Rectangle AreaDis, double ZoomMinEst, double ZoomMaxEst, double ZoomMinNord, double ZoomMaxNord, double RapportoDisegno, Graphics SDG)
        {
            if (SettaggiGlobali.Poligonale && DatiLavoro.NumPtRil > 0)
            {
                try
                {
                    Topografia.Poligonale.CalcolaPoligonale();
                    if (Topografia.Poligonale.IndColl > 0)
                    {
                        for (int i = 0; i < Topografia.Poligonale.IndColl; i++)
                        {
                            int X1 = AreaDis.Left + (int)((Topografia.Poligonale.Collegamento[i].xIni - ZoomMinEst) * RapportoDisegno);
                            int Y1 = AreaDis.Bottom + (int)(-(Topografia.Poligonale.Collegamento[i].yIni - ZoomMinNord) * RapportoDisegno);
                            int X2 = AreaDis.Left + (int)((Topografia.Poligonale.Collegamento[i].xFin - ZoomMinEst) * RapportoDisegno);
                            int Y2 = AreaDis.Bottom + (int)(-(Topografia.Poligonale.Collegamento[i].yFin - ZoomMinNord) * RapportoDisegno);
                            if (Topografia.Poligonale.Collegamento[i].Type == 1)
                                XLinea(welveVan.Grafica.Pen_Rosso, null, X1, Y1, X2, Y2, SDG, AreaDis, 1);
                            else
                                XLinea(welveVan.Grafica.Pen_Rosso, null, X1, Y1, X2, Y2, SDG, AreaDis, 0);
                        }
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Draws a light steel blue line from each station to the following non-station records
        /// when SettaggiGlobali.Grp_LinOss is on. Records are walked in Libretto order: a Tipo of
        /// "1" only moves the origin, and each other record draws from the last station seen.
        /// Records before the first station draw from pixel (0,0), where X1 and Y1 start. Lines use
        /// SDG.DrawLine directly, so they are not clipped through XLinea.
        /// </summary>
        public static void DisegnaBattute(Rectangle AreaDis, double ZoomMinEst, double ZoomMaxEst, double ZoomMinNord, double ZoomMaxNord, double RapportoDisegno, Graphics SDG)
        {
            if (SettaggiGlobali.Grp_LinOss == false) { return; }
            int X1 = 0;
            int Y1 = 0;
            int X2;
            int Y2;
            Pen PT = new Pen(Color.LightSteelBlue);
            for (int i = 0; i < DatiLavoro.NumPtRil; i++)
            {
                X2 = AreaDis.Left + (int)((DatiLavoro.Libretto[i].EST_LOC - ZoomMinEst) * RapportoDisegno);
                Y2 = AreaDis.Bottom + (int)(-(DatiLavoro.Libretto[i].NORD_LOC - ZoomMinNord) * RapportoDisegno);
                if (DatiLavoro.Libretto[i].Tipo == "1")
                {
                    X1 = X2; Y1 = Y2;
                }
                else
                {
                    SDG.DrawLine(PT, X1, Y1, X2, Y2);
                }
            }
        }

        /// <summary>
        /// Marks each record of the field book at its mapped position. Stations (Tipo "1") get a
        /// filled disc 6 reference units across, green when the name starts with "PF" and red
        /// otherwise; other records get a cross of the same size in that green or in black, unless
        /// the filter below hides them. Labels follow Grp_Nome, Grp_Nota and Grp_Quota: the name
        /// sits above right, while note and height are both placed below right. Label offsets are
        /// fixed pixels.
        /// </summary>
        public static void DisegnaPuntiRilievo(Rectangle AreaDis, double ZoomMinEst, double ZoomMaxEst, double ZoomMinNord, double ZoomMaxNord, double RapportoDisegno, Graphics SDG)
        {
            int X2;
            int Y2;
            for (int i = 0; i < DatiLavoro.NumPtRil; i++)
            {
                X2 = AreaDis.Left + (int)((DatiLavoro.Libretto[i].EST_LOC - ZoomMinEst) * RapportoDisegno);
                Y2 = AreaDis.Bottom + (int)(-(DatiLavoro.Libretto[i].NORD_LOC - ZoomMinNord) * RapportoDisegno);
                if (DatiLavoro.Libretto[i].Tipo == "1")
                {
                    // Marker size scales with SchermoAltezza only: on a 320-high screen the disc
                    // is 6 pixels wide, centred by the 3-unit offset.
                    if (DatiLavoro.Libretto[i].Nome.StartsWith("PF")) SDG.FillEllipse(welveVan.Grafica.Bru_VerdePF, X2 - 3 * DatiApplicazione.SchermoAltezza / 320, Y2 - 3 * DatiApplicazione.SchermoAltezza / 320, 6 * DatiApplicazione.SchermoAltezza / 320, 6 * DatiApplicazione.SchermoAltezza / 320);
                    else SDG.FillEllipse(welveVan.Grafica.Bru_Rosso, X2 - 3 * DatiApplicazione.SchermoAltezza / 320, Y2 - 3 * DatiApplicazione.SchermoAltezza / 320, 6 * DatiApplicazione.SchermoAltezza / 320, 6 * DatiApplicazione.SchermoAltezza / 320);
                    if (SettaggiGlobali.Grp_Nome)
                    {
                        if (DatiLavoro.Libretto[i].Nome.StartsWith("PF")) SDG.DrawString(DatiLavoro.Libretto[i].Nome, welveVan.Grafica.Fnt_Verdana3, welveVan.Grafica.Bru_VerdePF, X2 + 3, Y2 - 4 - 8.25f);
                        else SDG.DrawString(DatiLavoro.Libretto[i].Nome, welveVan.Grafica.Fnt_Verdana3, welveVan.Grafica.Bru_Rosso, X2 + 3, Y2 - 4 - 8.25f);
                    }

                    if (SettaggiGlobali.Grp_Nota) { SDG.DrawString(DatiLavoro.Libretto[i].Nota, welveVan.Grafica.Fnt_Verdana3, welveVan.Grafica.Bru_Blu, X2 + 3, Y2 + 4); }

                    // Stations print the height as "Q=" with three decimals; detail points,
                    // further down, print the bare number.
                    if (SettaggiGlobali.Grp_Quota) { SDG.DrawString(string.Format("Q={0:F3}", DatiLavoro.Libretto[i].QUOTA_ASS), welveVan.Grafica.Fnt_Verdana3, welveVan.Grafica.Bru_Blu, X2 + 3, Y2 + 4); }
                }
                else
                {
                    Boolean Disegna = true;
                    // With Grp_StAvStIn off, a detail point is hidden when SI or SA holds any
                    // non-blank text, and a null field counts as blank. SI = " " with SA = null
                    // shows the point, while SA = "A1" hides it.
                    if (SettaggiGlobali.Grp_StAvStIn == false)
                    {
                        if (DatiLavoro.Libretto[i].SI != null) { Disegna = DatiLavoro.Libretto[i].SI.Trim() == ""; }
                        if (Disegna == true && DatiLavoro.Libretto[i].SA != null) { Disegna = DatiLavoro.Libretto[i].SA.Trim() == ""; }
                    }
                    if (Disegna == true)
                    {
                        if (DatiLavoro.Libretto[i].Nome.StartsWith("PF"))
                        {
                            SDG.DrawLine(welveVan.Grafica.Pen_VerdePF, X2 - 3 * DatiApplicazione.SchermoAltezza / 320, Y2, X2 + 3 * DatiApplicazione.SchermoAltezza / 320, Y2);
                            SDG.DrawLine(welveVan.Grafica.Pen_VerdePF, X2, Y2 - 3 * DatiApplicazione.SchermoAltezza / 320, X2, Y2 + 3 * DatiApplicazione.SchermoAltezza / 320);
                        }
                        else
                        {
                            SDG.DrawLine(welveVan.Grafica.Pen_Nero, X2 - 3 * DatiApplicazione.SchermoAltezza / 320, Y2, X2 + 3 * DatiApplicazione.SchermoAltezza / 320, Y2);
                            SDG.DrawLine(welveVan.Grafica.Pen_Nero, X2, Y2 - 3 * DatiApplicazione.SchermoAltezza / 320, X2, Y2 + 3 * DatiApplicazione.SchermoAltezza / 320);
                        }

                        if (SettaggiGlobali.Grp_Nome)
                        {
                            if (DatiLavoro.Libretto[i].Nome.StartsWith("PF")) SDG.DrawString(DatiLavoro.Libretto[i].Nome, welveVan.Grafica.Fnt_Verdana3, welveVan.Grafica.Bru_VerdePF, X2 + 3, Y2 - 4 - 8.25f);
                            else SDG.DrawString(DatiLavoro.Libretto[i].Nome, welveVan.Grafica.Fnt_Verdana3, welveVan.Grafica.Bru_Nero, X2 + 3, Y2 - 4 - 8.25f);
                        }

                        if (SettaggiGlobali.Grp_Nota) { SDG.DrawString(DatiLavoro.Libretto[i].Nota, welveVan.Grafica.Fnt_Verdana3, welveVan.Grafica.Bru_Blu, X2 + 3, Y2 + 4); }

                        if (SettaggiGlobali.Grp_Quota) { SDG.DrawString(string.Format("{0:F3}", DatiLavoro.Libretto[i].QUOTA_ASS), welveVan.Grafica.Fnt_Verdana3, welveVan.Grafica.Bru_Blu, X2 + 3, Y2 + 4); }
                    }
                }
            }
        }

        /// <summary>
        /// Draws a target marker, a blue disc with a white centre, black rims and a small X, at
        /// survey coordinates X east and Y north, using the global zoom window and
        /// SettaggiGlobali.RappDis rather than parameters. Nothing is drawn within 8 pixels of the
        /// area's border, which keeps the whole 16-pixel marker inside. Sizes are fixed pixels.
        /// </summary>
        public static void MarcaNuovoPunto(double X, double Y, Rectangle Area, Graphics g)
        {
            int X1 = Area.Left + (int)((X - SettaggiGlobali.ActualZoom.MinEst) * SettaggiGlobali.RappDis);
            int Y1 = Area.Bottom + (int)(-(Y - SettaggiGlobali.ActualZoom.MinNord) * SettaggiGlobali.RappDis);
            if (X1 < Area.Left + 8 || X1 > Area.Right - 8 || Y1 > Area.Bottom - 8 || Y1 < Area.Top + 8) return;
            g.FillEllipse(welveVan.Grafica.Bru_Blu, X1 - 8, Y1 - 8, 16, 16);
            g.DrawEllipse(welveVan.Grafica.Pen_Nero, X1 - 8, Y1 - 8, 16, 16);
            g.FillEllipse(welveVan.Grafica.Bru_Bianco, X1 - 4, Y1 - 4, 8, 8);
            g.DrawEllipse(welveVan.Grafica.Pen_Nero, X1 - 4, Y1 - 4, 8, 8);
            g.DrawLine(welveVan.Grafica.Pen_Nero, X1 - 3, Y1 - 3, X1 + 3, Y1 + 3);
            g.DrawLine(welveVan.Grafica.Pen_Nero, X1 + 3, Y1 - 3, X1 - 3, Y1 + 3);
        }

        /// <summary>
        /// Draws an X-shaped marker with arms out to ±8 pixels, filled with Pennello and outlined
        /// with Penna, under the same mapping and 8-pixel border rule as MarcaNuovoPunto.
        /// </summary>
        public static void MarcaPunto(Brush Pennello, Pen Penna, double X, double Y, Rectangle Area, Graphics g)
        {
            int X1 = Area.Left + (int)((X - SettaggiGlobali.ActualZoom.MinEst) * SettaggiGlobali.RappDis);
            int Y1 = Area.Bottom + (int)(-(Y - SettaggiGlobali.ActualZoom.MinNord) * SettaggiGlobali.RappDis);
            if (X1 < Area.Left + 8 || X1 > Area.Right - 8 || Y1 > Area.Bottom - 8 || Y1 < Area.Top + 8) return;
            // Twelve vertices trace the outline from the top notch at (0,−3) round the four arms
            // clockwise on screen; the thirteenth repeats the first to close it.
            Point[] Punti = new Point[13];
            Punti[0].X = X1; Punti[0].Y = Y1-3;
            Punti[1].X = X1+5; Punti[1].Y = Y1-8;
            Punti[2].X = X1+8; Punti[2].Y = Y1-5;
            Punti[3].X = X1+3; Punti[3].Y = Y1;
            Punti[4].X = X1+8; Punti[4].Y = Y1+5;
            Punti[5].X = X1+5; Punti[5].Y = Y1+8;
            Punti[6].X = X1;   Punti[6].Y = Y1+3;
            Punti[7].X = X1-5; Punti[7].Y = Y1+8;
            Punti[8].X = X1-8; Punti[8].Y = Y1+5;
            Punti[9].X = X1-3; Punti[9].Y = Y1;
            Punti[10].X = X1-8; Punti[10].Y = Y1-5;
            Punti[11].X = X1-5; Punti[11].Y = Y1-8;
            Punti[12].X = X1; Punti[12].Y = Y1-3;
            g.FillPolygon(Pennello, Punti);
            g.DrawPolygon(Penna, Punti);
        }

        /// <summary>
        /// Draws a square grid whose step PasSv, in metres, comes from
        /// SettaggiGlobali.GrpParametri: "NO" in any case draws only a 10-pixel cross at survey
        /// origin (0,0) when the window contains it, "AUTO" picks a power of ten, and any other
        /// text is read as the step. Grid lines appear only for a step of at least 1 giving fewer
        /// than 20 intervals over the north span; otherwise no grid is drawn.
        /// </summary>
        public static void DisegnaGrigliaLavoro(double ZoomMaxEst, double ZoomMinEst, double ZoomMaxNord, double ZoomMinNord, Rectangle AreaDis, double RapportoDisegno, Graphics SDG)
        {
            bool Calcola = false;
            int PasSv = 200; //Passo griglia
            int X = 0;
            int Y = 0;
            if (SettaggiGlobali.GrpParametri.ToUpper() == "NO")
            {
                if (ZoomMaxEst > 0 && ZoomMinEst < 0 && ZoomMaxNord > 0 && ZoomMinNord < 0)
                {
                    X = AreaDis.Left + (int)((0 - ZoomMinEst) * RapportoDisegno);
                    Y = AreaDis.Bottom + (int)(-(0 - ZoomMinNord) * RapportoDisegno);
                    // The origin cross is clipped to SettaggiGlobali.AreaDisegno, not to the
                    // AreaDis parameter.
                    Grafica.XLinea(welveVan.Grafica.Pen_Grigio, null, X - 5, Y, X + 5, Y, SDG, SettaggiGlobali.AreaDisegno, 0);
                    Grafica.XLinea(welveVan.Grafica.Pen_Grigio, null, X, Y - 5, X, Y + 5, SDG, SettaggiGlobali.AreaDisegno, 0);
                }
            }//Nessuna griglia
            else if (SettaggiGlobali.GrpParametri.ToUpper() == "AUTO")
            {
                // AUTO starts at 10000 m and divides by ten until the north span holds at least
                // one step, stopping at 1. A 350 m span tries 10000 and 1000, both too large, and
                // settles on 100, giving 3.5 intervals.
                PasSv = 10000;                
                while ((ZoomMaxNord - ZoomMinNord) / PasSv < 1)
                {                    
                    PasSv = PasSv / 10;
                    if(PasSv <= 1) break;
                }
                Calcola = true;
            }//Griglia auto
            else
            {
                // A forced step goes through Stringhe.ToInt; a result below 1 fails the next test,
                // so no grid is drawn and the division after it never runs with zero.
                PasSv = Stringhe.ToInt(SettaggiGlobali.GrpParametri);
                Calcola = true;
            }// Griglia forzata      
            if (Calcola == true) { Calcola = PasSv >= 1; }
            // A forced 10 m step over a 500 m span would need 50 intervals and is refused, leaving
            // no grid at all.
            if (Calcola == true) { Calcola = (ZoomMaxNord - ZoomMinNord) / PasSv < 20; }
            if (Calcola == true)
            {
                // Each position is snapped to a multiple of the step before use, starting two
                // steps below the window so the first visible line is not missed. With ZoomMinNord
                // 123 and step 100 the loop visits −100, 0, 100 and 200; only 200 and above fall
                // inside and are drawn.
                for (double i = ZoomMinNord - PasSv * 2; i <= ZoomMaxNord;)
                {
                    i = Math.Round(i / PasSv) * PasSv;
                    Y = AreaDis.Bottom + (int)(-(i - ZoomMinNord) * RapportoDisegno);
                    if (Y >= AreaDis.Top && Y <= AreaDis.Bottom)
                        Grafica.XLinea(welveVan.Grafica.Pen_Grigio, null, AreaDis.Left, Y, AreaDis.Right, Y, SDG, AreaDis, 0);
                    i = i + PasSv;
                }
                // The east axis uses the same snapping and the north-derived step, so grid cells
                // are square.
                for (double i = ZoomMinEst - PasSv * 2; i <= ZoomMaxEst;)
                {
                    i = Math.Round(i / PasSv) * PasSv;
                    X = AreaDis.Left + (int)((i - ZoomMinEst) * RapportoDisegno);
                    if (X >= AreaDis.Left && X <= AreaDis.Right)
                        Grafica.XLinea(welveVan.Grafica.Pen_Grigio, null, X, AreaDis.Top, X, AreaDis.Bottom, SDG, AreaDis, 0);
                    i = i + PasSv;
                }
            }
        }

        /// <summary>
        /// Draws the contours in DatiLavoro.ContorniLibretto. Each entry is a '|'-separated string
        /// read with Stringhe.TokenF by 1-based field: field 4 is the point count N, field 5 the
        /// area, and fields 6 to 5+N the points, each with '§' subfields, the first being the point
        /// name and the second the line style. An entry whose first and last point names match is
        /// closed and filled; any other is drawn segment by segment. Areas and counts must parse,
        /// as conversion errors are not caught here.
        /// </summary>
        public static void DisegnaContorniLavoro(double ZoomMaxEst, double ZoomMinEst, double ZoomMaxNord, double ZoomMinNord, Rectangle AreaDis, double RapportoDisegno, Graphics SDG)
        { 
            if (DatiLavoro.ContorniLibretto.Count > 0)
                {
                    //Riordinamento dei contorni per area decrescente
                    int[] OrdinamentoContorno = new int[DatiLavoro.ContorniLibretto.Count];
                    // The ordering is a repeated maximum search: each pass takes the first entry
                    // with the largest area and overwrites its copy with a placeholder whose area
                    // reads −10, so it loses to any real area above −10 in later passes. Areas 50,
                    // 200 and 120 give the order 1, 2, 0. Filling the largest parcels first leaves
                    // smaller ones painted over them and visible.
                    double AreaMax = -50;
                    int AreaVar = 0;
                    ArrayList Areazioni = new ArrayList();
                    for (int i = 0; i < DatiLavoro.ContorniLibretto.Count; i++)
                        Areazioni.Add(DatiLavoro.ContorniLibretto[i]);
                    for (int i = 0; i < Areazioni.Count; i++)
                    {
                        for (int j = 0; j < Areazioni.Count; j++)
                            if (AreaMax < Convert.ToDouble(Stringhe.TokenF(Convert.ToString(Areazioni[j]), "|", 5)))
                            {
                                AreaVar = j; AreaMax = Convert.ToDouble(Stringhe.TokenF(Convert.ToString(Areazioni[j]), "|", 5));
                            }
                        Areazioni[AreaVar] = "||||-10";
                        OrdinamentoContorno[i] = AreaVar; AreaVar = 0; AreaMax = -50;
                    }
                    for (int ii = 0; ii < DatiLavoro.ContorniLibretto.Count; ii++)
                    {
                        int NumeroPunti = Convert.ToInt32(Stringhe.TokenF(Convert.ToString(DatiLavoro.ContorniLibretto[OrdinamentoContorno[ii]]), "|", 4));
                        // The closing test compares names, so N counts the repeated closing point;
                        // a square stored as A, B, C, D, A has N = 5.
                        if (Stringhe.TokenF(Stringhe.TokenF(Convert.ToString(DatiLavoro.ContorniLibretto[OrdinamentoContorno[ii]]), "|", 6), "§", 1) == Stringhe.TokenF(Stringhe.TokenF(Convert.ToString(DatiLavoro.ContorniLibretto[OrdinamentoContorno[ii]]), "|", 5 + NumeroPunti), "§", 1)) //Chiuso
                        {
                            Point[] Part = new Point[NumeroPunti];
                            // A closed entry needs more than two points, otherwise nothing is
                            // drawn. The fill colour comes from the area through ColoreParticella.
                            if (NumeroPunti > 2)
                            {
                                for (int k = 0; k < NumeroPunti; k++)
                                {
                                    // This overload of Lavoro.CercaCoordaPunto gets the whole
                                    // field, '§' subfields included, and returns a screen Point;
                                    // the open case below passes only the name and gets metres.
                                    Part[k] = Lavoro.CercaCoordaPunto(Stringhe.TokenF(Convert.ToString(DatiLavoro.ContorniLibretto[OrdinamentoContorno[ii]]), "|", 6 + k), AreaDis, ZoomMinEst, ZoomMinNord, RapportoDisegno);
                                }
                                SDG.FillPolygon(ColoreParticella(Convert.ToDouble(Stringhe.TokenF(Convert.ToString(DatiLavoro.ContorniLibretto[OrdinamentoContorno[ii]]), "|", 5))), Part);
                                SDG.DrawPolygon(welveVan.Grafica.Pen_BluIcone, Part);
                            }
                        }
                        else //Aperto
                        {
                            double XIni = 0, YIni = 0, XFin = 0, YFin = 0, Quota = 0;
                            // An open entry draws N − 1 segments, from the point in field 5+i to
                            // the one in 6+i, each styled by the second subfield of its end point:
                            // a first character R gives red, N black and anything else green,
                            // while a second character C gives solid, T dashed and anything else
                            // dotted. That style code must therefore have at least two characters.
                            for (int i = 1; i < NumeroPunti; i++)
                            {
                                Lavoro.CercaCoordaPunto(Stringhe.TokenF(Stringhe.TokenF(Convert.ToString(DatiLavoro.ContorniLibretto[OrdinamentoContorno[ii]]), "|", 5 + i), "§", 1), ref XIni, ref YIni, ref Quota);
                                Lavoro.CercaCoordaPunto(Stringhe.TokenF(Stringhe.TokenF(Convert.ToString(DatiLavoro.ContorniLibretto[OrdinamentoContorno[ii]]), "|", 6 + i), "§", 1), ref XFin, ref YFin, ref Quota);
                                string Tipo = Stringhe.TokenF(Stringhe.TokenF(Convert.ToString(DatiLavoro.ContorniLibretto[OrdinamentoContorno[ii]]), "|", 6 + i), "§", 2);
                                int X1 = AreaDis.Left + (int)((XIni - ZoomMinEst) * RapportoDisegno);
                                int Y1 = AreaDis.Bottom + (int)(-(YIni - ZoomMinNord) * RapportoDisegno);
                                int X2 = AreaDis.Left + (int)((XFin - ZoomMinEst) * RapportoDisegno);
                                int Y2 = AreaDis.Bottom + (int)(-(YFin - ZoomMinNord) * RapportoDisegno);
                                Grafica.XLinea(Tipo.StartsWith("R") ? welveVan.Grafica.Pen_Rosso : Tipo.StartsWith("N") ? welveVan.Grafica.Pen_Nero : welveVan.Grafica.Pen_Verde, Tipo.StartsWith("R") ? welveVan.Grafica.Bru_Rosso : Tipo.StartsWith("N") ? welveVan.Grafica.Bru_Nero : welveVan.Grafica.Bru_Verde, X1, Y1, X2, Y2, SDG, AreaDis, Tipo[1].ToString() == "C" ? 0 : Tipo[1].ToString() == "T" ? 1 : 2);
                            }
                        }
                    }                    
                }
        }

        /// <summary>
        /// Maps an area to a fill colour: above 100000 a fixed light green, below 10 magenta, and
        /// in between red and blue fall from 255 by up to 63 while green rises by up to 255. For
        /// 50000, 31.5 rounds up to 32 and 127.5 up to 128, giving (223, 128, 223); at 100000 the
        /// ramp meets the fixed (192, 255, 192). A value that makes the conversion throw, such as
        /// NaN, yields black. Each call creates a new brush.
        /// </summary>
        private static Brush ColoreParticella(double AreaParticella)
        {
            try
            {
                int C_r = 0, C_g = 0, C_b = 0;
                //Colorazione
                if (AreaParticella > 100000)
                {
                    C_r = 192;
                    C_g = 255;
                    C_b = 192;
                }
                else if (AreaParticella < 10)
                {
                    C_r = 255;
                    C_g = 0;
                    C_b = 255;
                }
                else
                {
                    C_r = Convert.ToInt32(255 - Math.Ceiling(AreaParticella * 63 / 100000));
                    C_g = Convert.ToInt32(Math.Ceiling(AreaParticella * 255 / 100000));
                    C_b = Convert.ToInt32(255 - Math.Ceiling(AreaParticella * 63 / 100000));
                }
                Brush Pennello = new SolidBrush(Color.FromArgb(C_r, C_g, C_b));
                return Pennello;
            }
            catch
            {
                Brush Pennello = new SolidBrush(Color.FromArgb(0, 0, 0));
                return Pennello;
            }
        }

        /// <summary>
        /// Clips a polygon in 240×320 reference coordinates to AreaDis on the same grid, gathering
        /// the outline as "x|y" strings in the shared SettaggiGlobali.PuntiGraficiContorno, then
        /// scales it to the screen, fills it with Colore, outlines it in blue and clears the list.
        /// The list must be empty on entry, since its count decides whether a starting point is
        /// added; an exception before the final Clear leaves stale points for the next call. Each
        /// edge from vertex j−1 to j is classed by which ends lie inside, border points counting as
        /// inside.
        /// </summary>
        private static void DisegnaParticellaInAreaLavoro(Point[] Poligono, Brush Colore, Graphics SDG, Rectangle AreaDis)
        {
            int rifX = AreaDis.Left;
            int rifY = AreaDis.Top;
            int rifXMax = AreaDis.Right;
            int rifYMax = AreaDis.Bottom;
            double X, Y, XP, YP;
            // Region names a corner of AreaDis by number as set where corners are added below, 1
            // for left-top, 2 for left-bottom, 3 for right-bottom and 4 for right-top; 0 means the
            // last stored point was a vertex or crossing inside.
            int Region = 0;// 0:tutta la particella è dentro l'area di lavoro            
            bool BoolPtIniOut;
            double rifXCAD = 0, rifYCAD = 0;
            bool BoolPtFinOut;
            for (int i = 1, i1 = 0, i2 = 0, i3 = 0, j = 1; j < Poligono.Length; j++)
            {
                i = Poligono[j - 1].X;
                i1 = Poligono[j - 1].Y;
                i2 = Poligono[j].X;
                i3 = Poligono[j].Y;
                BoolPtIniOut = (i < rifX | i1 < rifY | i > rifXMax | i1 > rifYMax);
                BoolPtFinOut = (i2 < rifX | i3 < rifY | i2 > rifXMax | i3 > rifYMax);
                if (BoolPtIniOut == false && BoolPtFinOut == false)
                {
                    //Il segmento è tutto dentro l'area di lavoro
                    if (SettaggiGlobali.PuntiGraficiContorno.Count == 0)
                        SettaggiGlobali.PuntiGraficiContorno.Add( i.ToString() + '|' + i1.ToString());
                    // Only the first stored point adds its start; afterwards each edge adds just
                    // its end, because its start is the previous edge's end and already listed.
                    SettaggiGlobali.PuntiGraficiContorno.Add(i2.ToString() + '|' + i3.ToString()); 
                    Region = 0;
                    continue; 
                }
                else if (BoolPtIniOut == false && BoolPtFinOut == true )
                {                    
                    // The empty-bodied chain stops at the first edge crossed, leaving that
                    // crossing in X and Y as the outline's exit point.
                    if (Matematica.IntersezSegmentiR(i, i1, i2, i3, rifX, rifY, rifX, rifYMax, out X, out Y)) ;
                    else if (Matematica.IntersezSegmentiR(i, i1, i2, i3, rifX, rifYMax, rifXMax, rifYMax, out X, out Y)) ;
                    else if (Matematica.IntersezSegmentiR(i, i1, i2, i3, rifXMax, rifYMax, rifXMax, rifY, out X, out Y)) ;
                    else if (Matematica.IntersezSegmentiR(i, i1, i2, i3, rifXMax, rifY, rifX, rifY, out X, out Y)) ;
                    if (SettaggiGlobali.PuntiGraficiContorno.Count == 0)
                        SettaggiGlobali.PuntiGraficiContorno.Add( i.ToString() + '|' + i1.ToString());
                    SettaggiGlobali.PuntiGraficiContorno.Add(((int)(X)).ToString() + '|' + ((int)(Y)).ToString()); 
                    Region = 0;
                }
                else if (BoolPtIniOut == true && BoolPtFinOut == false)
                {
                    if (Matematica.IntersezSegmentiR(i, i1, i2, i3, rifX, rifY, rifX, rifYMax, out X, out Y)) ;
                    else if (Matematica.IntersezSegmentiR(i, i1, i2, i3, rifX, rifYMax, rifXMax, rifYMax, out X, out Y)) ;
                    else if (Matematica.IntersezSegmentiR(i, i1, i2, i3, rifXMax, rifYMax, rifXMax, rifY, out X, out Y)) ;
                    else if (Matematica.IntersezSegmentiR(i, i1, i2, i3, rifXMax, rifY, rifX, rifY, out X, out Y)) ;
                    // An edge coming back in stores its entry crossing and then its inside end.
                    SettaggiGlobali.PuntiGraficiContorno.Add(((int)(X)).ToString() + '|' + ((int)(Y)).ToString());
                    SettaggiGlobali.PuntiGraficiContorno.Add(i2.ToString() + '|' + i3.ToString()); 
                    Region = 0;
                }
                else
                {
                    bool BoolOut = false;
                    if (Matematica.IntersezSegmentiR(i, i1, i2, i3, rifX, rifY, rifX, rifYMax, out X, out Y)) ;
                    else if (Matematica.IntersezSegmentiR(i, i1, i2, i3, rifX, rifYMax, rifXMax, rifYMax, out X, out Y)) ;
                    else if (Matematica.IntersezSegmentiR(i, i1, i2, i3, rifXMax, rifYMax, rifXMax, rifY, out X, out Y)) ;
                    else if (Matematica.IntersezSegmentiR(i, i1, i2, i3, rifXMax, rifY, rifX, rifY, out X, out Y)) ;
                    else BoolOut = true;

                    // Both crossings are found: the second search keeps only a crossing that
                    // differs from the first one by more than the tolerance, and the pair is
                    // swapped so the crossing nearer to the segment start is stored first, which
                    // keeps the outline in order.
                    if (BoolOut == false)
                    {
                        // il segmento attraversa l'area di lavoro
                        if (Matematica.IntersezSegmentiR(i, i1, i2, i3, rifX, rifY, rifX, rifYMax, out XP, out YP) && (Math.Abs(X - XP) > SettaggiGlobali.Infinitesimo | Math.Abs(Y - YP) > SettaggiGlobali.Infinitesimo)) ;
                        else if (Matematica.IntersezSegmentiR(i, i1, i2, i3, rifX, rifYMax, rifXMax, rifYMax, out XP, out YP) && (Math.Abs(X - XP) > SettaggiGlobali.Infinitesimo | Math.Abs(Y - YP) > SettaggiGlobali.Infinitesimo)) ;
                        else if (Matematica.IntersezSegmentiR(i, i1, i2, i3, rifXMax, rifYMax, rifXMax, rifY, out XP, out YP) && (Math.Abs(X - XP) > SettaggiGlobali.Infinitesimo | Math.Abs(Y - YP) > SettaggiGlobali.Infinitesimo)) ;
                        else if (Matematica.IntersezSegmentiR(i, i1, i2, i3, rifXMax, rifY, rifX, rifY, out XP, out YP) && (Math.Abs(X - XP) > SettaggiGlobali.Infinitesimo | Math.Abs(Y - YP) > SettaggiGlobali.Infinitesimo)) ;
                        if (Solutore.Distanza2D(i, i1, X, Y) > Solutore.Distanza2D(i, i1, XP, YP))
                        {
                            Scambia(ref X, ref XP);
                            Scambia(ref Y, ref YP);
                        }
                        SettaggiGlobali.PuntiGraficiContorno.Add(((int)(X)).ToString() + '|' + ((int)(Y)).ToString()); 
                        SettaggiGlobali.PuntiGraficiContorno.Add(((int)(XP)).ToString() + '|' + ((int)(YP)).ToString());
                        Region = 0;
                    }
                    else
                    {
                        // il segmento è tutto fuori
                        if (SettaggiGlobali.PuntiGraficiContorno.Count == 0)
                        {
                            // A first edge lying wholly outside seeds the list with an area corner
                            // near its start: left or right of the area picks top or bottom by the
                            // start's height against the horizontal mid-line, and above or below
                            // picks left or right by its position against the vertical mid-line.
                            if (i < rifX)
                            {
                                if (i1 < (rifY + rifYMax) / 2)
                                {
                                    SettaggiGlobali.PuntiGraficiContorno.Add(rifX.ToString() + '|' + rifY.ToString()); 
                                    Region = 1;
                                }
                                else
                                {
                                    SettaggiGlobali.PuntiGraficiContorno.Add(rifX.ToString() + '|' + rifYMax.ToString()); 
                                    Region = 2;
                                }
                            }
                            else if (i > rifXMax)
                            {
                                if (i1 < (rifY + rifYMax) / 2)
                                {
                                    SettaggiGlobali.PuntiGraficiContorno.Add(rifXMax.ToString() + '|' + rifY.ToString()); 
                                    Region = 4;
                                }
                                else
                                {
                                    SettaggiGlobali.PuntiGraficiContorno.Add(rifXMax.ToString() + '|' + rifYMax.ToString()); 
                                    Region = 4;
                                }
                            }
                            else if (i1 < rifY)
                            {
                                if (i < (rifX + rifXMax) / 2)
                                {
                                    SettaggiGlobali.PuntiGraficiContorno.Add(rifX.ToString() + '|' + rifY.ToString()); 
                                    Region = 1;
                                }
                                else
                                {
                                    SettaggiGlobali.PuntiGraficiContorno.Add(rifXMax.ToString() + '|' + rifY.ToString()); 
                                    Region = 4;
                                }
                            }
                            else if (i1 > rifY)
                            {
                                if (i < (rifX + rifXMax) / 2)
                                {
                                    SettaggiGlobali.PuntiGraficiContorno.Add(rifX.ToString() + '|' + rifYMax.ToString()); 
                                    Region = 2;
                                }
                                else
                                {
                                    SettaggiGlobali.PuntiGraficiContorno.Add(rifXMax.ToString() + '|' + rifYMax.ToString()); 
                                    Region = 3;
                                }
                            }
                        }
                                                
                        // Each outside edge then adds the corner on the side of its end point, so
                        // the outline follows the border while the polygon runs round outside it.
                        // When the edge comes from the opposite corner region, the area's centre
                        // is projected onto the edge's line with Solutore.IntersezPRetta, and the
                        // quadrant where that foot falls picks one of the two corners in between,
                        // so the outline goes round the area instead of cutting across it.
                        if (i2 < rifX)
                        {
                            if (i3 < (rifY + rifYMax) / 2)
                            {
                                if (Region == 3)
                                {
                                    rifXCAD = (rifX + rifXMax) / 2; //centro
                                    rifYCAD = (rifY + rifYMax) / 2;
                                    Topografia.Solutore.IntersezPRetta(rifXCAD, rifYCAD, i, i1, i2, i3, ref X, ref Y);
                                    if (X > rifXCAD && Y < rifYCAD)
                                    {
                                        SettaggiGlobali.PuntiGraficiContorno.Add(rifXMax.ToString() + '|' + rifY.ToString());
                                    }
                                    else { SettaggiGlobali.PuntiGraficiContorno.Add(rifX.ToString() + '|' + rifYMax.ToString()); }
                                }
                                SettaggiGlobali.PuntiGraficiContorno.Add(rifX.ToString() + '|' + rifY.ToString()); 
                                Region = 1;
                            }
                            else
                            {
                                if (Region == 4)
                                {
                                    rifXCAD = (rifX + rifXMax) / 2;
                                    rifYCAD = (rifY + rifYMax) / 2;
                                    Topografia.Solutore.IntersezPRetta(rifXCAD, rifYCAD, i, i1, i2, i3, ref X, ref Y);
                                    if (X < rifXCAD && Y < rifYCAD) 
                                    {
                                        SettaggiGlobali.PuntiGraficiContorno.Add(rifX.ToString() + '|' + rifY.ToString());
                                    }
                                    else { SettaggiGlobali.PuntiGraficiContorno.Add(rifXMax.ToString() + '|' + rifYMax.ToString()); } 
                                }
                                SettaggiGlobali.PuntiGraficiContorno.Add(rifX.ToString() + '|' + rifYMax.ToString()); 
                                Region = 2;
                            }
                        }
                        else if (i2 > rifXMax)
                        {
                            if (i3 < (rifY + rifYMax) / 2)
                            {
                                if (Region == 2)
                                {
                                    rifXCAD = (rifX + rifXMax) / 2;
                                    rifYCAD = (rifY + rifYMax) / 2;
                                    Topografia.Solutore.IntersezPRetta(rifXCAD, rifYCAD, i, i1, i2, i3, ref X, ref Y);
                                    if (X > rifXCAD && Y < rifYCAD) 
                                    {
                                        SettaggiGlobali.PuntiGraficiContorno.Add(rifX.ToString() + '|' + rifY.ToString());
                                    }
                                    else { SettaggiGlobali.PuntiGraficiContorno.Add(rifXMax.ToString() + '|' + rifYMax.ToString()); } 
                                }
                                SettaggiGlobali.PuntiGraficiContorno.Add(rifXMax.ToString() + '|' + rifY.ToString()); 
                                Region = 4;
                            }
                            else
                            {
                                if (Region == 1)
                                {
                                    rifXCAD = (rifX + rifXMax) / 2;
                                    rifYCAD = (rifY + rifYMax) / 2;
                                    Topografia.Solutore.IntersezPRetta(rifXCAD, rifYCAD,i, i1, i2, i3, ref X, ref Y);
                                    if (X > rifXCAD && Y < rifYCAD) 
                                    {
                                        SettaggiGlobali.PuntiGraficiContorno.Add(rifXMax.ToString() + '|' + rifY.ToString()); 
                                    }
                                    else { SettaggiGlobali.PuntiGraficiContorno.Add(rifX.ToString() + '|' + rifYMax.ToString()); } 
                                }
                                SettaggiGlobali.PuntiGraficiContorno.Add(rifXMax.ToString() + '|' + rifYMax.ToString()); 
                                Region = 3;
                            }
                        }
                        else if (i3 < rifY)
                        {
                            if (i2 < (rifX + rifXMax) / 2)
                            {
                                if (Region == 3)
                                {
                                    rifXCAD = (rifX + rifXMax) / 2;
                                    rifYCAD = (rifY + rifYMax) / 2;
                                    Topografia.Solutore.IntersezPRetta(rifXCAD, rifYCAD, i, i1, i2, i3, ref X, ref Y);
                                    if (X > rifXCAD && Y < rifYCAD) 
                                    {
                                        SettaggiGlobali.PuntiGraficiContorno.Add(rifXMax.ToString() + '|' + rifY.ToString()); 
                                    }
                                    else { SettaggiGlobali.PuntiGraficiContorno.Add(rifX.ToString() + '|' + rifYMax.ToString()); } 
                                }
                                SettaggiGlobali.PuntiGraficiContorno.Add(rifX.ToString() + '|' + rifY.ToString()); 
                                Region = 1;
                            }
                            else
                            {
                                if (Region == 2)
                                {
                                    rifXCAD = (rifX + rifXMax) / 2;
                                    rifYCAD = (rifY + rifYMax) / 2;
                                    Topografia.Solutore.IntersezPRetta(rifXCAD, rifYCAD, i, i1, i2, i3, ref X, ref Y);
                                    if (X < rifXCAD && Y < rifYCAD) 
                                    {
                                        SettaggiGlobali.PuntiGraficiContorno.Add(rifX.ToString() + '|' + rifY.ToString()); 
                                    }
                                    else { SettaggiGlobali.PuntiGraficiContorno.Add(rifXMax.ToString() + '|' + rifYMax.ToString()); } 
                                }
                                SettaggiGlobali.PuntiGraficiContorno.Add(rifXMax.ToString() + '|' + rifY.ToString()); 
                                Region = 4;
                            }
                        }
                        else if (i3 > rifYMax)
                        {
                            if (i2 < (rifX + rifXMax) / 2)
                            {
                                if (Region == 4)
                                {
                                    rifXCAD = (rifX + rifXMax) / 2;
                                    rifYCAD = (rifY + rifYMax) / 2;
                                    Topografia.Solutore.IntersezPRetta(rifXCAD, rifYCAD, i, i1, i2, i3, ref X, ref Y);
                                    if (X < rifXCAD && Y < rifYCAD) 
                                    {
                                        SettaggiGlobali.PuntiGraficiContorno.Add(rifX.ToString() + '|' + rifY.ToString()); 
                                    }
                                    else { SettaggiGlobali.PuntiGraficiContorno.Add(rifXMax.ToString() + '|' + rifYMax.ToString()); }
                                }
                                SettaggiGlobali.PuntiGraficiContorno.Add(rifX.ToString() + '|' + rifYMax.ToString()); 
                                Region = 2;
                            }
                            else
                            {
                                if (Region == 1)
                                {
                                    rifXCAD = (rifX + rifXMax) / 2;
                                    rifYCAD = (rifY + rifYMax) / 2;
                                    Topografia.Solutore.IntersezPRetta(rifXCAD, rifYCAD, i, i1, i2, i3, ref X, ref Y);
                                    if (X < rifXCAD && Y < rifYCAD) 
                                    {
                                        SettaggiGlobali.PuntiGraficiContorno.Add(rifXMax.ToString() + '|' + rifY.ToString()); 
                                    }
                                    else { SettaggiGlobali.PuntiGraficiContorno.Add(rifX.ToString() + '|' + rifYMax.ToString()); } 
                                }
                                SettaggiGlobali.PuntiGraficiContorno.Add(rifXMax.ToString() + '|' + rifYMax.ToString()); 
                                Region = 3;
                            }
                        }
                    }
                }
            }
            // When nothing was gathered the area's centre decides: if
            // CAD.Function.PuntoDentroAContorno finds it inside Poligono, the polygon is taken to
            // cover the whole area and the four corners are stored.
            if (SettaggiGlobali.PuntiGraficiContorno.Count == 0)
            {
                rifXCAD = (rifX + rifXMax) / 2;
                rifYCAD = (rifY + rifYMax) / 2;
                if (CAD.Function.PuntoDentroAContorno(rifXCAD, rifYCAD, Poligono) == true)
                {
                    SettaggiGlobali.PuntiGraficiContorno.Add(rifX.ToString() + '|' + rifY.ToString()); 
                    SettaggiGlobali.PuntiGraficiContorno.Add(rifX.ToString() + '|' + rifYMax.ToString()); 
                    SettaggiGlobali.PuntiGraficiContorno.Add(rifXMax.ToString() + '|' + rifYMax.ToString()); 
                    SettaggiGlobali.PuntiGraficiContorno.Add(rifXMax.ToString() + '|' + rifY.ToString());
                }
            }
            // At least three points are needed to fill. Stored points are on the reference grid
            // and scaled here, so (120,160) becomes (240,320) on a 480×640 screen.
            if (SettaggiGlobali.PuntiGraficiContorno.Count > 2)
            {
                Point[] Part = new Point[SettaggiGlobali.PuntiGraficiContorno.Count];
                for (int i = 0; i < SettaggiGlobali.PuntiGraficiContorno.Count; i++)
                {
                    Part[i].X = Convert.ToInt32(Stringhe.TokenF(Convert.ToString(SettaggiGlobali.PuntiGraficiContorno[i]), "|", 1));
                    Part[i].Y = Convert.ToInt32(Stringhe.TokenF(Convert.ToString(SettaggiGlobali.PuntiGraficiContorno[i]), "|", 2));
                    Part[i].X = Part[i].X * DatiApplicazione.SchermoLarghezza / 240;
                    Part[i].Y = Part[i].Y * DatiApplicazione.SchermoAltezza / 320;
                }
                SDG.FillPolygon(Colore, Part);
                SDG.DrawPolygon(welveVan.Grafica.Pen_BluIcone, Part);
            }
            SettaggiGlobali.PuntiGraficiContorno.Clear(); 
        }

        /// <summary>
        /// Pair of doubles for the raster window corners; PxMtToPxMap rewrites it in place.
        /// </summary>
        private struct Punto { public double X, Y; }

        private static void Scambia(ref double A, ref double B)
        {
            double Swap = A;
            A = B;
            B = Swap;
        }

        /// <summary>
        /// Draws the raster only when RBRaster_Fai is on, the raster is not hidden and the file at
        /// Topografia.Raster.DirRaster exists. Only a name ending in .BMP, in any case, is drawn,
        /// but Win32.sndPlaySound is called with Notify.WAV and flag 1 for each existing file
        /// whatever its extension.
        /// </summary>
        public static void ControlloCaricamentoRaster(Graphics SDG, Rectangle AreaDis, double ZoomMinEst, double ZoomMaxEst, double ZoomMinNord, double ZoomMaxNord, double RapportoDisegno)
        {
            if (DatiLavoro.DatiRotazioneRaster.RBRaster_Fai == false) { }
            else if (DatiLavoro.DatiRotazioneRaster.Nascondi == true) { }
            else if (File.Exists(Topografia.Raster.DirRaster) == false) { }
            else 
            {
                if (Topografia.Raster.DirRaster.ToUpper().EndsWith(".BMP") == true)
                {
                    ImportaImmagineBMP(SDG, AreaDis, ZoomMinEst, ZoomMaxEst, ZoomMinNord, ZoomMaxNord, RapportoDisegno);
                }
                Win32.sndPlaySound("Notify.WAV", 1);
            }
        }

        private static void ImportaImmagineBMP(Graphics SDG, Rectangle AreaDis, double ZoomMinEst, double ZoomMaxEst, double ZoomMinNord, double ZoomMaxNord, double RappDisegno)
        {
            // The file is opened on every paint and closed by the using block, also when reading
            // fails.
            using (FileStream fs = File.OpenRead(Topografia.Raster.DirRaster))
            {
                try
                {
                    // CaricaInformazioniBMP fills Topografia.Raster.LarghezzaImmagineInByte, the
                    // byte width of one row, which BMPLettura uses for every row skip; later calls
                    // seek to Topografia.Raster.PosizioneFile instead of reading the header again.
                    if (LettoHeaderBMP == false)
                    {
                        Topografia.Raster.CaricaInformazioniBMP(fs, ref Topografia.Raster.LarghezzaImmagineInByte);
                        LettoHeaderBMP = true;
                    }
                    else
                        fs.Seek((long)Topografia.Raster.PosizioneFile, System.IO.SeekOrigin.Begin);
                    BMPLettura(fs, SDG, AreaDis, ZoomMinEst, ZoomMaxEst, ZoomMinNord, ZoomMaxNord, RappDisegno);
                }
                catch
                {
                    // Any failure shows the message and sets Nascondi, so
                    // ControlloCaricamentoRaster skips the raster on later paints until the flag
                    // is cleared.
                    MessageBox.Show("Formato di file incompatibile o danneggiato, impossibile terminare l'operazione (480)", "Immagine raster");
                    DatiLavoro.DatiRotazioneRaster.Nascondi = true;
                }
            }
        }

        /// <summary>
        /// Streams a raster with eight pixels per byte, row by row, and stamps each set pixel that
        /// falls in the zoom window onto SDG. The column counter i and row counter z start at 0.5,
        /// the centre of the first pixel, and go through the affine mapping with
        /// DatiRotazioneRaster's n0, e0, alfa and beta to survey metres, then through the usual
        /// metre-to-pixel mapping. Rows and bytes outside the window's bounding box are skipped by
        /// seeking, and at small scales rows and bytes are thinned out. Reading ends at end of
        /// stream or once z passes the window's last row.
        /// </summary>
        private static void BMPLettura(FileStream fs, Graphics SDG, Rectangle AreaDis, double ZoomMinEst, double ZoomMaxEst, double ZoomMinNord, double ZoomMaxNord, double RappDisegno)
        {
            int b;
            int bit;
            int c;
            // A byte equal to CBianco holds eight background pixels: with FormatoRGBCompleto 0 the
            // background bit is 0 and CRef, the bit value drawn, is 1; otherwise the background
            // bit is 1 and 0 bits are drawn.
            int CBianco = Topografia.Raster.FormatoRGBCompleto == 0 ? 0 : 255;
            int CRef = CBianco == 0 ? 1 : 0;
            double i = 0.5, z = i;
            double height;
            double width;
            int qpx = 0;
            int qpy = 0;
            int pqpx = 0;   //x precedente
            int pqpy = 0;   //y precedente
            int precx = 0;
            // A ratio above 99999.999 draws nothing; the test reads the global
            // SettaggiGlobali.RappDis, not RappDisegno.
            if(SettaggiGlobali.RappDis > 99999.999) { return; }
            Bitmap pixelXL;
            // LatoMinBMP is the screen size of one raster pixel, RappDisegno pixels per metre
            // times scala. When RappDisegno exceeds scala each set pixel is stamped as a black
            // square ceil(LatoMinBMP) pixels wide; with ratio 4 and scala 0.5 that is a 2×2
            // square. Otherwise a single black pixel is stamped.
            double rappSovrac = RappDisegno - DatiLavoro.DatiRotazioneRaster.scala;
            int latoBMP = 1;
            double LatoMinBMP = RappDisegno * DatiLavoro.DatiRotazioneRaster.scala;
            // margineBMP keeps stamps that many pixels inside the area edges, so large squares do
            // not overrun them.
            int margineBMP = Convert.ToInt32(Math.Ceiling(LatoMinBMP));
            if(rappSovrac > 0)
            {
                latoBMP = (int)(Math.Ceiling(LatoMinBMP));
                pixelXL = new Bitmap(latoBMP, latoBMP);
                for (int ii = 0; ii < latoBMP; ii++)
                {
                    for (int jj = 0; jj < latoBMP; jj++)
                        pixelXL.SetPixel(ii, jj, System.Drawing.Color.Black);
                }
            }
            else
                pixelXL = new Bitmap(1, 1); 
            pixelXL.SetPixel(0, 0, System.Drawing.Color.Black);
            // fineLettura is how many rows are skipped after each row read once a raster pixel
            // gets small on screen. The tests run from the largest threshold to the smallest, so
            // the last match wins: 0.5 or less skips 1 row, 0.2 or less 5, 0.1 or less 10, 0.05 or
            // less 20 and 0.001 or less 1000. skipByte, fineLettura/8 rounded down, is the byte
            // skip along a row: 0 for 1 and 5, 1 for 10, 2 for 20 and 125 for 1000.
            double fineLettura = 0.0;
            if (LatoMinBMP <= 0.5) { fineLettura = 1; }
            if (LatoMinBMP <= 0.2) { fineLettura = 5; }
            if (LatoMinBMP <= 0.1) { fineLettura = 10; }
            if (LatoMinBMP <= 0.05) { fineLettura = 20; }
            if (LatoMinBMP <= 0.001) { fineLettura = 1000; }
            int skipByte = Convert.ToInt32(Math.Floor(fineLettura / 8));
            // The window's four corners are mapped back to raster columns and rows, since a
            // rotated raster needs all four to bound the window.
            Punto A = new Punto(), B = new Punto(), C = new Punto(), D = new Punto();
            A.X = ZoomMinEst; A.Y = ZoomMinNord;
            B.X = ZoomMaxEst; B.Y = ZoomMinNord;
            C.X = ZoomMaxEst; C.Y = ZoomMaxNord;
            D.X = ZoomMinEst; D.Y = ZoomMaxNord;

            PxMtToPxMap(ref A); PxMtToPxMap(ref B); PxMtToPxMap(ref C); PxMtToPxMap(ref D);

            // The bounds are a row range and a byte range with three bytes of margin each side.
            // Corners spanning columns 100 to 420 give ValMinX = ceil(100/8) − 3 = 10 and ValMaxX
            // = floor(420/8) − 10 + 3 = 45, so bytes up to 55 are read; ValMaxY is a row count,
            // not a row index.
            int ValMinY = (int)(Math.Min(Math.Min(A.Y, B.Y), Math.Min(C.Y, D.Y)));
            int ValMinX = (int)(Math.Ceiling(Math.Min(Math.Min(A.X, B.X), Math.Min(C.X, D.X)) / 8)) - 3;
            int ValMaxX = (int)(Math.Floor(Math.Max(Math.Max(A.X, B.X), Math.Max(C.X, D.X)) / 8) - ValMinX) + 3;
            int ValMaxY = (int)(Math.Max(Math.Max(A.Y, B.Y), Math.Max(C.Y, D.Y)) - ValMinY);

            // Rows before ValMinY are skipped in one seek from the current position, and z moves
            // by the same count.
            if (ValMinY > 0)
            {
                fs.Seek(Topografia.Raster.LarghezzaImmagineInByte * ValMinY, System.IO.SeekOrigin.Current);
                z = z + ValMinY;
            }
            // precx counts the bytes read in the current row, and i holds the raster column of the
            // next pixel.
            while ((b = fs.ReadByte()) >= 0)
            {
                // At the end of a full row the counters restart and, when thinning, fineLettura
                // rows are skipped, z moving past them and the row just finished.
                if (precx + 1 >= Topografia.Raster.LarghezzaImmagineInByte)
                {
                    i = 0.5; precx = 0;
                    if (fineLettura != 0)
                    { fs.Seek(Topografia.Raster.LarghezzaImmagineInByte * (int)fineLettura, System.IO.SeekOrigin.Current); z = z + fineLettura + 1; }
                    else
                        z = z + 1;
                    continue;
                }
                precx = precx + 1;
                // Bytes left of the visible window are jumped over in one seek, and the column
                // counter i is moved to the first pixel of the next byte read; the byte already
                // read lies left of the window and is not drawn.
                if (precx < ValMinX)
                {                    
                    fs.Seek(ValMinX, System.IO.SeekOrigin.Current);
                    i = (ValMinX + 1) * 8;
                    precx = ValMinX + 1;
                    continue;
                }
                else
                {
                    // Reaching the window's right byte jumps to the start of the next row; with a
                    // 100-byte row and precx 55 that is a 45-byte seek, followed by the thinning
                    // skip.
                    if (precx == (ValMaxX + ValMinX))
                    {
                        fs.Seek(Topografia.Raster.LarghezzaImmagineInByte - precx, System.IO.SeekOrigin.Current);
                        i = 0.5; z = z + 1;
                        if (fineLettura != 0)
                        {
                            fs.Seek((Topografia.Raster.LarghezzaImmagineInByte) * Convert.ToInt32(fineLettura), System.IO.SeekOrigin.Current);
                            z = z + fineLettura;
                        }
                        precx = 0;
                        continue;
                    }

                    // Rows past the window's last one end the read without drawing the current
                    // byte.
                    if (z > ValMaxY + ValMinY)
                        return;
                }
                // A whole background byte only advances the column by 8, sparing the per-bit work
                // over empty parts.
                if (b == CBianco)
                {
                    i = i + 8;
                }
                else
                {
                    for (c = 0; c < 8; c++)
                    {
                        // Bits are taken most significant first, so bit 7 of the byte is the
                        // leftmost of its eight pixels.
                        bit = (b >> (7 - c)) % 2;
                        if (bit == CRef)
                        {
                            // Worked example with n0 2000, e0 1000, alfa 1 and beta 0: the pixel
                            // at column 10.5, row 5.5 maps to north 2005.5 and east 1010.5.
                            height = DatiLavoro.DatiRotazioneRaster.n0 + DatiLavoro.DatiRotazioneRaster.alfa * z + DatiLavoro.DatiRotazioneRaster.beta * i;
                            width = DatiLavoro.DatiRotazioneRaster.e0 - DatiLavoro.DatiRotazioneRaster.beta * z + DatiLavoro.DatiRotazioneRaster.alfa * i;
                            width = (AreaDis.Left + ((width - ZoomMinEst) * RappDisegno));
                            height = (AreaDis.Bottom + (-((height - ZoomMinNord) * RappDisegno)));
                            // The stamp's top-left corner centres it on the pixel; latoBMP/2 is
                            // integer division, so a 1-pixel stamp gets no offset.
                            qpx = (int)(width - latoBMP / 2);
                            qpy = (int)(height - latoBMP / 2);
                            // A pixel landing on the last stamp's position is skipped; i is
                            // advanced here because continue bypasses the increment at the end of
                            // the bit loop.
                            if (qpx == pqpx && qpy == pqpy) { i = i + 1; continue; }
                            if (qpx > AreaDis.Left - 1 + margineBMP && qpx < AreaDis.Right + 2 - margineBMP && qpy < AreaDis.Bottom + 2 - margineBMP && qpy > AreaDis.Top - 1 + margineBMP)
                            {
                                SDG.DrawImage(pixelXL, qpx, qpy);
                                pqpx = qpx;
                                pqpy = qpy;
                            }
                        }
                        i = i + 1;
                    }
                    // After a byte with drawn bits, thinning also skips skipByte bytes along the
                    // row, moving i by 8 columns per byte, as long as that stays inside the row.
                    if (skipByte > 0)
                    {
                        if ((precx + skipByte) < Topografia.Raster.LarghezzaImmagineInByte)
                        {
                            fs.Seek(skipByte, System.IO.SeekOrigin.Current);
                            i = i + skipByte * 8;
                            precx = precx + skipByte;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Inverts the raster mapping of BMPLettura, turning east X and north Y into raster column
        /// and row. Solving east = e0 − beta·z + alfa·i and north = n0 + alfa·z + beta·i gives i =
        /// (alfa·(E − e0) + beta·(N − n0))/(alfa² + beta²), then z from the north equation with
        /// that i. With e0 1000, n0 2000, alfa 1 and beta 0, the point E 1010, N 2005 becomes
        /// column 10, row 5. X and Y are saved first because X is overwritten before Y is computed.
        /// </summary>
        private static void PxMtToPxMap(ref Varie.Grafica.Punto Coord)
        {
            double ox = Coord.X;
            double oy = Coord.Y;
            Coord.X = (-DatiLavoro.DatiRotazioneRaster.alfa * DatiLavoro.DatiRotazioneRaster.e0 + DatiLavoro.DatiRotazioneRaster.beta * oy - DatiLavoro.DatiRotazioneRaster.beta * DatiLavoro.DatiRotazioneRaster.n0 + DatiLavoro.DatiRotazioneRaster.alfa * ox) / (DatiLavoro.DatiRotazioneRaster.beta*DatiLavoro.DatiRotazioneRaster.beta + DatiLavoro.DatiRotazioneRaster.alfa*DatiLavoro.DatiRotazioneRaster.alfa);
            Coord.Y = (-DatiLavoro.DatiRotazioneRaster.n0 - DatiLavoro.DatiRotazioneRaster.beta * Coord.X + oy) / DatiLavoro.DatiRotazioneRaster.alfa;
        }
    }
}
