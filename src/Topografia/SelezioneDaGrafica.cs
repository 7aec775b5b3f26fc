/*
 * Shows the survey drawing full screen and lets the user pick a point from it, handing the
 * coordinates back to the caller through public string fields. Mouse releases drive everything.
 * MouseUp hit-tests the icon rectangles laid out in Load, then zooms, toggles snapping, runs a
 * two-click window zoom, pans after a drag of 5 pixels or more from the MouseDown position, or
 * picks a point. Zoom limits and scale live in SettaggiGlobali and are passed by ref to
 * welveVan.CAD.Grafica.DrawGraphic, which repaints the clipped drawing area after each change. The
 * picked point is kept as label text, parsed back to redraw the cross-hair and copied to the
 * output fields by the load icon.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using welveVan.CAD;
using welveVan.Libretto;

namespace welveVan.Topografia
{
    /// <summary>
    /// Modal-style picker form; after it closes, the caller reads EstPt, NordPt, QuotaPt, NomePt,
    /// OriginePt and Nota.
    /// </summary>
    public class SelezioneDaGrafica : Form
    {
        #region "Componenti"
        private Label label1;
        private Label LB_NomePunto;
        private Label label2;
        private Label label3;
        private Label LB_Est;
        private Label LB_Nord;
        private Label label5;
        private Label label7;
        private Label LB_Quota;
        /// <summary>
        /// Sizes are given on a 240x320 reference screen and scaled with integer division. On a
        /// 480x640 screen the drawing area starts at (12, 48) and is 356 by 374 pixels.
        /// </summary>
        private Rectangle AreaDis = new Rectangle(6 * DatiApplicazione.SchermoLarghezza / 240, 24 * DatiApplicazione.SchermoAltezza / 320, 178 * DatiApplicazione.SchermoLarghezza / 240, 187 * DatiApplicazione.SchermoAltezza / 320);
        private Rectangle CasellaStrumenti = new Rectangle(185 * DatiApplicazione.SchermoLarghezza / 240, 24 * DatiApplicazione.SchermoAltezza / 320, 54 * DatiApplicazione.SchermoLarghezza / 240, 187 * DatiApplicazione.SchermoAltezza / 320);
        private Label LB_Origine;
        /// <summary>
        /// Hit rectangles for the icons drawn by Paint, sized and placed in Load. Hit tests use
        /// strict comparisons, so a release exactly on a border pixel misses.
        /// </summary>
        private Rectangle Img_Zoompiu;
        private Rectangle Img_Zoommeno;
        private Rectangle Img_Zoomext;
        private Rectangle Img_ZoomFin;
        private Rectangle Img_OsnapFine;
        private Rectangle Chiudi;
        private Rectangle Carica;

        /// <summary>
        /// SDG_Graphic is clipped to the drawing area in the constructor, so the drawing and the
        /// cross-hair cannot spill over the icons or the label panel.
        /// </summary>
        private Graphics SDG_Def, SDG_Graphic;

        /// <summary>
        /// Search radius in world units for point snapping, recomputed on each pick as one twelfth
        /// of the visible north span. A 120 m tall view gives a 10 m radius.
        /// </summary>
        private double ScartoSelezione;

        /// <summary>
        /// Output fields, filled only when the load icon is clicked; closing with the other icon
        /// leaves them as they were.
        /// </summary>
        public string EstPt = "";
        public string NordPt = "";
        public string QuotaPt = "";
        public string NomePt = "";
        public string OriginePt = "";
        public string Nota = "";

        /// <summary>
        /// Window-zoom state. ZoomFinestra arms the mode, ValidatoPuntoZoomFinestra marks that the
        /// first corner is stored in ZoomFinX/ZoomFinY.
        /// </summary>
        private bool ZoomFinestra = false;
        private bool ValidatoPuntoZoomFinestra = false;
        private int ZoomFinX = 0, ZoomFinY = 0;

        /// <summary>
        /// True when the labels hold a snapped point, so every redraw also draws the cross-hair at
        /// the label coordinates.
        /// </summary>
        private bool DisegnaMirino = false;

        /// <summary>
        /// Screen position of the last MouseDown inside the drawing area, used by MouseUp to tell a
        /// pan drag from a click.
        /// </summary>
        private int DinPanX = 0, DinPanY = 0;
        /// <summary>
        /// Holds the scale-bar setting that was in force when the form opened, so Dispose can
        /// restore it.
        /// </summary>
        private bool MemBarraDist = true;
        #endregion

        public SelezioneDaGrafica()
        {
            this.InitializeComponent();
            this.ClientSize = new Size(240 * DatiApplicazione.SchermoLarghezza / 240, 320 * DatiApplicazione.SchermoAltezza / 320);
            // Both Graphics objects are created once and kept for the life of the form; they are
            // released in Dispose.
            SDG_Def = this.CreateGraphics();
            SDG_Graphic = this.CreateGraphics();
            // The clip region is the drawing area shrunk by 3 reference pixels on every side,
            // which keeps drawing inside its frame.
            Region Regione = new Region(new Rectangle(AreaDis.Left + 3 * DatiApplicazione.SchermoLarghezza / 240, AreaDis.Top + 3 * DatiApplicazione.SchermoAltezza / 320, AreaDis.Width - 6 * DatiApplicazione.SchermoLarghezza / 240, AreaDis.Height - 6 * DatiApplicazione.SchermoAltezza / 320));
            SDG_Graphic.Clip = Regione;
            // The global scale bar is switched off while this form draws and put back in Dispose.
            MemBarraDist = SettaggiGlobali.Grp_Scala;
            SettaggiGlobali.Grp_Scala = false;
            // Unclipped surface used to draw the icons outside the drawing area.
            e1 = this.CreateGraphics();
        }
        protected override void Dispose(bool disposing)
        {
            // The Graphics objects are disposed before the base form, and the global scale-bar
            // flag is restored last.
            SDG_Def.Dispose();
            SDG_Graphic.Dispose();
            base.Dispose(disposing);
            SettaggiGlobali.Grp_Scala = MemBarraDist;
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelezioneDaGrafica));
            this.label1 = new System.Windows.Forms.Label();
            this.LB_NomePunto = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.LB_Est = new System.Windows.Forms.Label();
            this.LB_Nord = new System.Windows.Forms.Label();
            this.LB_Origine = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.LB_Quota = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.IL_Grafica = new System.Windows.Forms.ImageList(this.components);
            this.IL_IcoZoom = new System.Windows.Forms.ImageList(this.components);
            this.IL_Bottoni = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(13, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(149, 24);
            this.label1.TabIndex = 9;
            this.label1.Text = "Point name:";
            // 
            // LB_NomePunto
            // 
            this.LB_NomePunto.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.LB_NomePunto.ForeColor = System.Drawing.Color.White;
            this.LB_NomePunto.Location = new System.Drawing.Point(136, 49);
            this.LB_NomePunto.Name = "LB_NomePunto";
            this.LB_NomePunto.Size = new System.Drawing.Size(218, 24);
            this.LB_NomePunto.TabIndex = 8;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(12, 89);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 22);
            this.label2.TabIndex = 7;
            this.label2.Text = "X:";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(135, 89);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 22);
            this.label3.TabIndex = 6;
            this.label3.Text = "Y:";
            // 
            // LB_Est
            // 
            this.LB_Est.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.LB_Est.ForeColor = System.Drawing.Color.White;
            this.LB_Est.Location = new System.Drawing.Point(49, 89);
            this.LB_Est.Name = "LB_Est";
            this.LB_Est.Size = new System.Drawing.Size(80, 22);
            this.LB_Est.TabIndex = 5;
            this.LB_Est.Text = "9999.999";
            // 
            // LB_Nord
            // 
            this.LB_Nord.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.LB_Nord.ForeColor = System.Drawing.Color.White;
            this.LB_Nord.Location = new System.Drawing.Point(168, 89);
            this.LB_Nord.Name = "LB_Nord";
            this.LB_Nord.Size = new System.Drawing.Size(86, 22);
            this.LB_Nord.TabIndex = 4;
            this.LB_Nord.Text = "9999.999";
            // 
            // LB_Origine
            // 
            this.LB_Origine.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.LB_Origine.ForeColor = System.Drawing.Color.White;
            this.LB_Origine.Location = new System.Drawing.Point(115, 16);
            this.LB_Origine.Name = "LB_Origine";
            this.LB_Origine.Size = new System.Drawing.Size(201, 31);
            this.LB_Origine.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(13, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(102, 32);
            this.label5.TabIndex = 3;
            this.label5.Text = "Origin:";
            // 
            // LB_Quota
            // 
            this.LB_Quota.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.LB_Quota.ForeColor = System.Drawing.Color.White;
            this.LB_Quota.Location = new System.Drawing.Point(319, 89);
            this.LB_Quota.Name = "LB_Quota";
            this.LB_Quota.Size = new System.Drawing.Size(76, 22);
            this.LB_Quota.TabIndex = 0;
            this.LB_Quota.Text = "999.999";
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(283, 89);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(30, 22);
            this.label7.TabIndex = 1;
            this.label7.Text = "Z:";
            // 
            // IL_Grafica
            // 
            this.IL_Grafica.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IL_Grafica.ImageStream")));
            this.IL_Grafica.TransparentColor = System.Drawing.Color.Transparent;
            this.IL_Grafica.Images.SetKeyName(0, "Magnet_nonattivo.png");
            this.IL_Grafica.Images.SetKeyName(1, "magnet (6).png");
            // 
            // IL_IcoZoom
            // 
            this.IL_IcoZoom.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IL_IcoZoom.ImageStream")));
            this.IL_IcoZoom.TransparentColor = System.Drawing.Color.Transparent;
            this.IL_IcoZoom.Images.SetKeyName(0, "magnifying-glass-zoom-in.png");
            this.IL_IcoZoom.Images.SetKeyName(1, "zoom-out (1).png");
            this.IL_IcoZoom.Images.SetKeyName(2, "zoom fin.png");
            this.IL_IcoZoom.Images.SetKeyName(3, "zoom ext.png");
            // 
            // IL_Bottoni
            // 
            this.IL_Bottoni.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IL_Bottoni.ImageStream")));
            this.IL_Bottoni.TransparentColor = System.Drawing.Color.Transparent;
            this.IL_Bottoni.Images.SetKeyName(0, "error.png");
            this.IL_Bottoni.Images.SetKeyName(1, "import.png");
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.LB_Quota);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.LB_NomePunto);
            this.panel1.Controls.Add(this.LB_Origine);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.LB_Nord);
            this.panel1.Controls.Add(this.LB_Est);
            this.panel1.Location = new System.Drawing.Point(12, 586);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(445, 122);
            this.panel1.TabIndex = 11;
            // 
            // SelezioneDaGrafica
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(1350, 729);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SelezioneDaGrafica";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.SelezioneDaGrafica_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SelezioneDaGrafica_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SelezioneDaGrafica_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SelezioneDaGrafica_MouseUp);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components;
        private ImageList IL_Grafica;
        private ImageList IL_IcoZoom;
        private ImageList IL_Bottoni;
        private Panel panel1;
        /// <summary>
        /// Surface created in the constructor for icon drawing; Paint and the snap toggle both draw
        /// on it.
        /// </summary>
        private Graphics e1;

        /// <summary>
        /// Repaints the icons at their Load positions, then the drawing with the current global
        /// zoom, then the cross-hair if a snapped point is shown.
        /// </summary>
        private void SelezioneDaGrafica_Paint(object sender, PaintEventArgs e)
        {
            e1.DrawImage(IL_IcoZoom.Images[0], Img_Zoompiu.X, Img_Zoompiu.Y);
            e1.DrawImage(IL_IcoZoom.Images[1], Img_Zoommeno.X, Img_Zoommeno.Y);
            e1.DrawImage(IL_IcoZoom.Images[2], Img_ZoomFin.X, Img_ZoomFin.Y);
            e1.DrawImage(IL_IcoZoom.Images[3], Img_Zoomext.X, Img_Zoomext.Y);
            e1.DrawImage(IL_Grafica.Images[0], Img_OsnapFine.X, Img_OsnapFine.Y);
            e1.DrawImage(IL_Bottoni.Images[0], Chiudi.X, Chiudi.Y);
            e1.DrawImage(IL_Bottoni.Images[1], Carica.X, Carica.Y);
            welveVan.CAD.Grafica.DrawGraphic(SDG_Graphic, AreaDis, ref SettaggiGlobali.ActualZoom.MinEst, ref SettaggiGlobali.ActualZoom.MaxEst, ref SettaggiGlobali.ActualZoom.MinNord, ref SettaggiGlobali.ActualZoom.MaxNord, ref SettaggiGlobali.RappDis);
            // The label text was written with "{0:F3}" in the current culture and is parsed back
            // with that same culture.
            if (DisegnaMirino) DisegnaCursoreTracciamento(Convert.ToDouble(LB_Est.Text), Convert.ToDouble(LB_Nord.Text), AreaDis);
        }
        private void SelezioneDaGrafica_MouseUp(object sender, MouseEventArgs e)
        {
            // Icon tests are checked in order and the first match wins; only when no icon is hit
            // does the drawing-area and button logic below run.
            if (e.X > Img_Zoompiu.Left & e.X < Img_Zoompiu.Right & e.Y > Img_Zoompiu.Top & e.Y < Img_Zoompiu.Bottom)
            {
                welveVan.CAD.Grafica.CambiaZoom("+");
                welveVan.CAD.Grafica.DrawGraphic(SDG_Graphic, AreaDis, ref SettaggiGlobali.ActualZoom.MinEst, ref SettaggiGlobali.ActualZoom.MaxEst, ref SettaggiGlobali.ActualZoom.MinNord, ref SettaggiGlobali.ActualZoom.MaxNord, ref SettaggiGlobali.RappDis);
                if (DisegnaMirino) DisegnaCursoreTracciamento(Convert.ToDouble(LB_Est.Text), Convert.ToDouble(LB_Nord.Text), AreaDis);
            }
            else if (e.X > Img_Zoommeno.Left & e.X < Img_Zoommeno.Right & e.Y > Img_Zoommeno.Top & e.Y < Img_Zoommeno.Bottom)
            {
                welveVan.CAD.Grafica.CambiaZoom("-");
                welveVan.CAD.Grafica.DrawGraphic(SDG_Graphic, AreaDis, ref SettaggiGlobali.ActualZoom.MinEst, ref SettaggiGlobali.ActualZoom.MaxEst, ref SettaggiGlobali.ActualZoom.MinNord, ref SettaggiGlobali.ActualZoom.MaxNord, ref SettaggiGlobali.RappDis); 
                if (DisegnaMirino) DisegnaCursoreTracciamento(Convert.ToDouble(LB_Est.Text), Convert.ToDouble(LB_Nord.Text), AreaDis); 
            }
            else if (e.X > Img_Zoomext.Left & e.X < Img_Zoomext.Right & e.Y > Img_Zoomext.Top & e.Y < Img_Zoomext.Bottom)
            {
                welveVan.CAD.Grafica.ZoomEstensioneMassima(ref SettaggiGlobali.ActualZoom.MinEst, ref SettaggiGlobali.ActualZoom.MaxEst, ref SettaggiGlobali.ActualZoom.MinNord, ref SettaggiGlobali.ActualZoom.MaxNord);
                // The scale is reset to 0 before it is passed by ref to DrawGraphic together with
                // the new full-extent limits.
                SettaggiGlobali.RappDis = 0;
                welveVan.CAD.Grafica.DrawGraphic(SDG_Graphic, AreaDis, ref SettaggiGlobali.ActualZoom.MinEst, ref SettaggiGlobali.ActualZoom.MaxEst, ref SettaggiGlobali.ActualZoom.MinNord, ref SettaggiGlobali.ActualZoom.MaxNord, ref SettaggiGlobali.RappDis);
                if (DisegnaMirino) DisegnaCursoreTracciamento(Convert.ToDouble(LB_Est.Text), Convert.ToDouble(LB_Nord.Text), AreaDis);
            }
            else if (e.X > Img_OsnapFine.Left & e.X < Img_OsnapFine.Right & e.Y > Img_OsnapFine.Top & e.Y < Img_OsnapFine.Bottom)
            {
                // Flips snapping globally and draws the matching icon at once: index 1 when
                // snapping is on, 0 when off.
                SettaggiGlobali.ImpostatoOsnap = !SettaggiGlobali.ImpostatoOsnap;
                int Indice = SettaggiGlobali.ImpostatoOsnap ? 1 : 0;
                e1.DrawImage(IL_Grafica.Images[Indice], Img_OsnapFine.X, Img_OsnapFine.Y);
            }
            else if (e.X > Img_ZoomFin.Left & e.X < Img_ZoomFin.Right & e.Y > Img_ZoomFin.Top & e.Y < Img_ZoomFin.Bottom)
            {
                // Arms window zoom and discards any stale first corner; the next two releases
                // inside the drawing area define the window.
                ZoomFinestra = true; ValidatoPuntoZoomFinestra = false;
            }
            else
            {
                if (ZoomFinestra)
                {
                    // While window zoom is active, each release inside the drawing area picks a
                    // corner. A release elsewhere ends it and the pending corner is
                    // discarded.
                    if (e.X > AreaDis.Left & e.X < AreaDis.Right & e.Y > AreaDis.Top & e.Y < AreaDis.Bottom)
                    {
                        if (!ValidatoPuntoZoomFinestra)
                        {
                            // The first corner is kept in screen pixels and converted to world
                            // units only when the second corner arrives.
                            ZoomFinX = e.X; ZoomFinY = e.Y; ValidatoPuntoZoomFinestra = true;
                            return;
                        }
                        else
                        {
                            // A release on exactly the first corner is ignored and window mode
                            // stays armed.
                            if (e.X == ZoomFinX && e.Y == ZoomFinY) return;
                            // Screen to world: east grows with x from the area's left edge, north
                            // grows upward from its bottom edge, so the y offset is negated. With
                            // MinNord 50, RappDis 2 and y 20 pixels above the bottom, north is 60.
                            double X1 = SettaggiGlobali.ActualZoom.MinEst + (ZoomFinX - AreaDis.Left) / SettaggiGlobali.RappDis;
                            double Y1 = SettaggiGlobali.ActualZoom.MinNord + -(ZoomFinY - AreaDis.Bottom) / SettaggiGlobali.RappDis;
                            double X2 = SettaggiGlobali.ActualZoom.MinEst + (e.X - AreaDis.Left) / SettaggiGlobali.RappDis;
                            double Y2 = SettaggiGlobali.ActualZoom.MinNord + -(e.Y - AreaDis.Bottom) / SettaggiGlobali.RappDis;

                            // Corners are ordered so the window works whichever way it was
                            // dragged.
                            SettaggiGlobali.ActualZoom.MinEst = X1 < X2 ? X1 : X2;
                            SettaggiGlobali.ActualZoom.MaxEst = X1 > X2 ? X1 : X2;
                            SettaggiGlobali.ActualZoom.MinNord = Y1 < Y2 ? Y1 : Y2;
                            SettaggiGlobali.ActualZoom.MaxNord = Y1 > Y2 ? Y1 : Y2;

                            double DeltaZoomEst = SettaggiGlobali.ActualZoom.MaxEst - SettaggiGlobali.ActualZoom.MinEst;
                            double DeltaZoomNord = SettaggiGlobali.ActualZoom.MaxNord - SettaggiGlobali.ActualZoom.MinNord;
                            double DeltadisIstEst = AreaDis.Right - AreaDis.Left;
                            double DeltadisIstNord = AreaDis.Bottom - AreaDis.Top;
                            // The scale is the smaller of the two pixel-per-unit ratios, so the
                            // whole window fits in both directions.
                            if (DeltadisIstEst / DeltaZoomEst < DeltadisIstNord / DeltaZoomNord) SettaggiGlobali.RappDis = DeltadisIstEst / DeltaZoomEst; else SettaggiGlobali.RappDis = DeltadisIstNord / DeltaZoomNord;
                            // On the axis with spare room, the view is widened evenly on both
                            // sides to keep the window centred. For a 178x187 area and a 10x20
                            // window, RappDis is 9.35, the visible east span is about 19.04, and
                            // MinEst moves left by about 4.52. Slack under 0.00001 is treated as
                            // none.
                            SettaggiGlobali.ActualZoom.MinEst = DeltadisIstEst / SettaggiGlobali.RappDis - DeltaZoomEst < .00001 ? SettaggiGlobali.ActualZoom.MinEst : SettaggiGlobali.ActualZoom.MinEst - (DeltadisIstEst / SettaggiGlobali.RappDis - DeltaZoomEst) / 2;
                            SettaggiGlobali.ActualZoom.MinNord = DeltadisIstNord / SettaggiGlobali.RappDis - DeltaZoomNord < .00001 ? SettaggiGlobali.ActualZoom.MinNord : SettaggiGlobali.ActualZoom.MinNord - (DeltadisIstNord / SettaggiGlobali.RappDis - DeltaZoomNord) / 2;
                            // The maxima are rebuilt from the minima and the area size, so the
                            // limits match the scale exactly.
                            SettaggiGlobali.ActualZoom.MaxEst = SettaggiGlobali.ActualZoom.MinEst + DeltadisIstEst / SettaggiGlobali.RappDis;
                            SettaggiGlobali.ActualZoom.MaxNord = SettaggiGlobali.ActualZoom.MinNord + DeltadisIstNord / SettaggiGlobali.RappDis;
                            welveVan.CAD.Grafica.DrawGraphic(SDG_Graphic, AreaDis, ref SettaggiGlobali.ActualZoom.MinEst, ref SettaggiGlobali.ActualZoom.MaxEst, ref SettaggiGlobali.ActualZoom.MinNord, ref SettaggiGlobali.ActualZoom.MaxNord, ref SettaggiGlobali.RappDis);
                            if (DisegnaMirino) DisegnaCursoreTracciamento(Convert.ToDouble(LB_Est.Text), Convert.ToDouble(LB_Nord.Text), AreaDis);
                            // Window zoom ends after one use; the icon must be clicked again for
                            // another.
                            ZoomFinestra = false; ValidatoPuntoZoomFinestra = false;
                            return;
                        }
                    }
                    else { ZoomFinestra = false; ValidatoPuntoZoomFinestra = false; }
                }
                // The close and load buttons are also reached after a window zoom is cancelled by
                // a release outside the drawing area.
                if (e.X > Chiudi.Left & e.X < Chiudi.Right & e.Y > Chiudi.Top & e.Y < Chiudi.Bottom)
                {
                    this.Close();
                }
                // Load copies the current label text as the result; if no point was picked the
                // labels may be empty strings.
                if (e.X > Carica.Left & e.X < Carica.Right & e.Y > Carica.Top & e.Y < Carica.Bottom)
                {
                    EstPt = LB_Est.Text;
                    NordPt = LB_Nord.Text;
                    QuotaPt = LB_Quota.Text;
                    NomePt = LB_NomePunto.Text;
                    OriginePt = LB_Origine.Text;
                    this.Close();
                }
                else if (e.X > AreaDis.Left & e.X < AreaDis.Right & e.Y > AreaDis.Top & e.Y < AreaDis.Bottom)
                {//Ero in area disegno normali
                    // A release at least 5 pixels from the press point is a pan. Shorter moves
                    // count as a click and fall through to point picking.
                    if (Solutore.Distanza2D(DinPanX, DinPanY, e.X, e.Y) >= 5)
                    {
                        welveVan.CAD.Grafica.AzionePan(DinPanX, DinPanY, e.X, e.Y, SettaggiGlobali.RappDis, ref SettaggiGlobali.ActualZoom.MinEst, ref SettaggiGlobali.ActualZoom.MaxEst, ref SettaggiGlobali.ActualZoom.MinNord, ref SettaggiGlobali.ActualZoom.MaxNord);
                        welveVan.CAD.Grafica.DrawGraphic(SDG_Graphic, AreaDis, ref SettaggiGlobali.ActualZoom.MinEst, ref SettaggiGlobali.ActualZoom.MaxEst, ref SettaggiGlobali.ActualZoom.MinNord, ref SettaggiGlobali.ActualZoom.MaxNord, ref SettaggiGlobali.RappDis);
                        if (DisegnaMirino) DisegnaCursoreTracciamento(Convert.ToDouble(LB_Est.Text), Convert.ToDouble(LB_Nord.Text), AreaDis);
                        return;
                    }
                    // The tolerance follows the zoom, so picking stays equally easy at any scale.
                    this.ScartoSelezione = (SettaggiGlobali.ActualZoom.MaxNord - SettaggiGlobali.ActualZoom.MinNord) / 12;
                    // The old cross-hair state is cleared before searching, so it is set again
                    // only by a new match.
                    DisegnaMirino = false;
                    if (SettaggiGlobali.ImpostatoOsnap)
                    {
                        // Converts the click to world coordinates with the same mapping as the
                        // window zoom.
                        double Est = SettaggiGlobali.ActualZoom.MinEst + (e.X - AreaDis.Left) / SettaggiGlobali.RappDis;
                        double Nord = SettaggiGlobali.ActualZoom.MinNord + -(e.Y - AreaDis.Bottom) / SettaggiGlobali.RappDis;
                        double Est1 = 0;
                        double Nord1 = 0;
                        double Qu = 0;
                        double DistanzaMinima = Double.MaxValue;
                        // A DXF point within tolerance is taken first, and its distance becomes
                        // the one a project point must beat.
                        if (welveVan.CAD.Function.SearchDXFPoint(Est, Nord, ScartoSelezione, ref Est1, ref Nord1, ref Qu))
                        {
                            {
                                LB_Origine.Text = Trd.Trad("punto DXF£DXF point");
                                LB_NomePunto.Text = "";
                                LB_Est.Text = String.Format("{0:F3}", Est1);
                                LB_Nord.Text = String.Format("{0:F3}", Nord1);
                                LB_Quota.Text = String.Format("{0:F3}", Qu);
                                Nota = "";
                                DistanzaMinima = Solutore.Distanza2D(Est, Nord, Est1, Nord1);
                                DisegnaMirino = true;
                            }
                        }
                        // The project point replaces the DXF result only when it is strictly
                        // closer; with no DXF match any project point found wins.
                        int Indice = welveVan.Libretto.Lavoro.CercaPuntodaCoor(Est, Nord, ScartoSelezione);
                        // An index of -2 leaves the method at once, before the cross-hair is
                        // drawn, whatever the DXF search set.
                        if (Indice == -2) return;
                        if (Indice >= 0)
                        {
                            if (Solutore.Distanza2D(Est, Nord, DatiLavoro.Libretto[Indice].EST_LOC, DatiLavoro.Libretto[Indice].NORD_LOC) < DistanzaMinima)
                            {
                                LB_Origine.Text = Trd.Trad("punto LIBRETTO£PROJECT point");
                                LB_NomePunto.Text = DatiLavoro.Libretto[Indice].Nome;
                                LB_Est.Text = String.Format("{0:F3}", DatiLavoro.Libretto[Indice].EST_LOC);
                                LB_Nord.Text = String.Format("{0:F3}", DatiLavoro.Libretto[Indice].NORD_LOC);
                                LB_Quota.Text = String.Format("{0:F3}", DatiLavoro.Libretto[Indice].QUOTA_ASS);
                                Nota = DatiLavoro.Libretto[Indice].Nota;
                                DistanzaMinima = Solutore.Distanza2D(Est, Nord, DatiLavoro.Libretto[Indice].EST_LOC, DatiLavoro.Libretto[Indice].NORD_LOC);
                                DisegnaMirino = true;
                            }
                        }
                        // With no match, every label and the note are cleared so a stale point
                        // cannot be loaded.
                        if (!DisegnaMirino)
                        {
                            LB_Origine.Text = "";
                            LB_NomePunto.Text = "";
                            LB_Est.Text = "";
                            LB_Nord.Text = "";
                            LB_Quota.Text = "";
                            Nota = "";
                        }
                        else
                        {
                            // The cross-hair position is parsed back from the formatted labels, so
                            // it lands on the rounded 3-decimal point.
                            DisegnaCursoreTracciamento(Convert.ToDouble(LB_Est.Text), Convert.ToDouble(LB_Nord.Text), AreaDis);
                        }
                    }
                    else
                    {
                        // With snapping off the raw click position is used, rounded to 3 decimals,
                        // with elevation "0". No cross-hair is drawn and the origin label is left
                        // unchanged.
                        LB_Est.Text = Convert.ToString(Math.Round(SettaggiGlobali.ActualZoom.MinEst + (e.X - AreaDis.Left) / SettaggiGlobali.RappDis, 3));
                        LB_Nord.Text = Convert.ToString(Math.Round(SettaggiGlobali.ActualZoom.MinNord + -(e.Y - AreaDis.Bottom) / SettaggiGlobali.RappDis, 3));
                        LB_Quota.Text = "0";
                        LB_NomePunto.Text = "";
                        Nota = "";
                        NomePt = "";
                    }
                }
            }
        }
        private void SelezioneDaGrafica_Load(object sender, EventArgs e)
        {
            int Spaziatura = 4;
            int SpaziaturaIcone = 20;
            int CasellaIcone = 80;
            label5.Text = Trd.Trad("Origine: £Origin: ");
            label1.Text = Trd.Trad("Nome Punto: £Point Name: ");
            // The label panel is placed near the bottom of the screen, measured up from the screen
            // height.
            panel1.Location = new Point(Spaziatura, DatiApplicazione.SchermoAltezza - 27 * DatiApplicazione.SchermoLarghezza / 240 - CasellaIcone - 33 + SpaziaturaIcone * 2);
            // Icons are laid out from the right edge of the client area. The zoom-out icon is
            // rightmost, and zoom-in sits two icon widths plus spacing to its left.
            Img_Zoommeno.X = ClientSize.Width - IL_IcoZoom.ImageSize.Width * 2 - Spaziatura;
            Img_Zoommeno.Y = (SpaziaturaIcone + CasellaIcone);
            Img_Zoommeno.Width = IL_IcoZoom.ImageSize.Width;
            Img_Zoommeno.Height = IL_IcoZoom.ImageSize.Height;

            Img_Zoompiu.X = Img_Zoommeno.X - IL_IcoZoom.ImageSize.Width * 2 - Spaziatura;
            Img_Zoompiu.Y = Img_Zoommeno.Y;
            Img_Zoompiu.Width = IL_IcoZoom.ImageSize.Width;
            Img_Zoompiu.Height = IL_IcoZoom.ImageSize.Height;

            Img_Zoomext.X = Img_Zoompiu.X;
            // Second row, CasellaIcone pixels lower: zoom-extents under zoom-in and zoom-window
            // under zoom-out.
            Img_Zoomext.Y = Img_Zoommeno.Y + CasellaIcone;
            Img_Zoomext.Width = IL_IcoZoom.ImageSize.Width;
            Img_Zoomext.Height = IL_IcoZoom.ImageSize.Height;

            Img_ZoomFin.X = Img_Zoommeno.X;
            Img_ZoomFin.Y = Img_Zoommeno.Y + CasellaIcone;
            Img_ZoomFin.Width = IL_IcoZoom.ImageSize.Width;
            Img_ZoomFin.Height = IL_IcoZoom.ImageSize.Height;

            // Third row: the snap toggle under zoom-extents.
            Img_OsnapFine.X = Img_Zoomext.X;
            Img_OsnapFine.Y = Img_Zoomext.Y + CasellaIcone;
            Img_OsnapFine.Width = IL_Grafica.ImageSize.Width;
            Img_OsnapFine.Height = IL_Grafica.ImageSize.Height;

            // The close button sits near the bottom-right corner, with the load button one icon
            // width plus spacing to its left.
            Chiudi.X = ClientSize.Width - IL_Bottoni.ImageSize.Width - Spaziatura * 4;
            Chiudi.Y = ClientSize.Height - IL_Bottoni.ImageSize.Height - SpaziaturaIcone * 4;
            Chiudi.Width = IL_Bottoni.ImageSize.Width;
            Chiudi.Height = IL_Bottoni.ImageSize.Height;

            Carica.X = Chiudi.X - IL_Bottoni.ImageSize.Width - Spaziatura * 2;
            Carica.Y = Chiudi.Y;
            Carica.Width = IL_Bottoni.ImageSize.Width;
            Carica.Height = IL_Bottoni.ImageSize.Height;

            // The coordinate labels start empty, so nothing can be loaded before a pick.
            LB_Est.Text = "";
            LB_Nord.Text = "";
            LB_Quota.Text = "";
            // The form always opens on the full extent of the drawing, with the scale reset to 0
            // for the first DrawGraphic call.
            welveVan.CAD.Grafica.ZoomEstensioneMassima(ref SettaggiGlobali.ActualZoom.MinEst, ref SettaggiGlobali.ActualZoom.MaxEst, ref SettaggiGlobali.ActualZoom.MinNord, ref SettaggiGlobali.ActualZoom.MaxNord);
            SettaggiGlobali.RappDis = 0;
        }

        private void SelezioneDaGrafica_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.X > AreaDis.Left & e.X < AreaDis.Right & e.Y > AreaDis.Top & e.Y < AreaDis.Bottom)
            {//Ero in area disegno normali
                // Only presses inside the drawing area update the pan origin; a press elsewhere
                // leaves the previous one.
                DinPanX = e.X;
                DinPanY = e.Y;
            }
        }
        private void DisegnaCursoreTracciamento(double Est, double Nord, Rectangle AreaDis)
        {
            // World to screen, the inverse of the click mapping. With MinEst 100, RappDis 2, Est
            // 110 and a left edge of 6, X1 is 26.
            int X1 = AreaDis.Left + (int)((Est - SettaggiGlobali.ActualZoom.MinEst) * SettaggiGlobali.RappDis);
            int Y1 = AreaDis.Bottom + (int)(-(Nord - SettaggiGlobali.ActualZoom.MinNord) * SettaggiGlobali.RappDis);
            // A circle of 10 reference pixels radius with a cross through it. Sizes scale by
            // screen height only, so the circle stays round.
            SDG_Graphic.DrawEllipse(Grafica.Pen_BluIcone, X1 - 10 * DatiApplicazione.SchermoAltezza / 320, Y1 - 10 * DatiApplicazione.SchermoAltezza / 320, 20 * DatiApplicazione.SchermoAltezza / 320, 20 * DatiApplicazione.SchermoAltezza / 320);
            SDG_Graphic.DrawLine(Grafica.Pen_BluIcone, X1 - 10 * DatiApplicazione.SchermoAltezza / 320, Y1, X1 + 10 * DatiApplicazione.SchermoAltezza / 320, Y1);
            SDG_Graphic.DrawLine(Grafica.Pen_BluIcone, X1, Y1 - 10 * DatiApplicazione.SchermoAltezza / 320, X1, Y1 + 10 * DatiApplicazione.SchermoAltezza / 320);
        }
    }
}
