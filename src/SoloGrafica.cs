/*
 * Shows a preview window that draws a list of pipe-separated strings, making two passes over the
 * same list on each repaint of the panel. The first pass gathers the east and north extents
 * through Estendi. The second pass converts each object to pixels with the scale computed from
 * those extents and draws it. While drawing, the global zoom in SettaggiGlobali is switched to the
 * preview's and restored in a finally block, so the main view keeps its own. Strings with any
 * other type tag are skipped in both passes.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace welveVan
{
    /// <summary>
    /// "Graphics only" preview of a new-point construction, opened by the Preview button of
    /// Riepilogo1/Riepilogo2. It draws only the objects the caller puts in ListaOggetti, in list
    /// order, fitted to its drawing area:
    ///   "LN|R|G|B|width|E1|N1|E2|N2|"      line from (E1,N1) to (E2,N2);
    ///   "PT|fR|fG|fB|oR|oG|oB|E|N|"        known point, fill and outline colour;
    ///   "NPT|E|N|"                         new point.
    /// Numbers are in the current culture, as the callers format them.
    /// </summary>
    public class SoloGrafica : Form
    {
        private Label LB_Titolo;
        private Panel PN_Disegno;
        private Button BT_Chiudi;

        /// <summary>
        /// The strings to draw; created empty with the form.
        /// </summary>
        public ArrayList ListaOggetti = new ArrayList();
        public bool Attiva_NuoviPunti = false;
        public bool Attiva_Strumento = false;

        public SoloGrafica()
        {
            InitializeComponent();
            // The layout is drawn on a 240x320 screen and scaled to the real one.
            Varie.Grafica.ScalaControlli(this.Controls);
            // In integer arithmetic 240 × W / 240 is W itself, so the client area takes the full
            // screen width and height reported by DatiApplicazione.
            this.ClientSize = new Size(240 * DatiApplicazione.SchermoLarghezza / 240, 320 * DatiApplicazione.SchermoAltezza / 320);
        }

        #region Codice generato da Progettazione Windows Form
        private void InitializeComponent()
        {
            this.LB_Titolo = new System.Windows.Forms.Label();
            this.PN_Disegno = new System.Windows.Forms.Panel();
            this.BT_Chiudi = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LB_Titolo
            // 
            this.LB_Titolo.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.LB_Titolo.ForeColor = System.Drawing.Color.White;
            this.LB_Titolo.Location = new System.Drawing.Point(4, 2);
            this.LB_Titolo.Name = "LB_Titolo";
            this.LB_Titolo.Size = new System.Drawing.Size(232, 18);
            this.LB_Titolo.Text = "Anteprima";
            this.LB_Titolo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // PN_Disegno
            // 
            this.PN_Disegno.BackColor = System.Drawing.Color.White;
            this.PN_Disegno.Location = new System.Drawing.Point(4, 22);
            this.PN_Disegno.Name = "PN_Disegno";
            this.PN_Disegno.Size = new System.Drawing.Size(232, 252);
            this.PN_Disegno.Paint += new System.Windows.Forms.PaintEventHandler(this.PN_Disegno_Paint);
            // 
            // BT_Chiudi
            // 
            this.BT_Chiudi.BackColor = System.Drawing.Color.White;
            this.BT_Chiudi.Font = new System.Drawing.Font("Verdana", 9F);
            this.BT_Chiudi.Location = new System.Drawing.Point(64, 280);
            this.BT_Chiudi.Name = "BT_Chiudi";
            this.BT_Chiudi.Size = new System.Drawing.Size(112, 32);
            this.BT_Chiudi.TabIndex = 0;
            this.BT_Chiudi.Text = "Chiudi";
            this.BT_Chiudi.UseVisualStyleBackColor = false;
            this.BT_Chiudi.Click += new System.EventHandler(this.BT_Chiudi_Click);
            // 
            // SoloGrafica
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.LB_Titolo);
            this.Controls.Add(this.PN_Disegno);
            this.Controls.Add(this.BT_Chiudi);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SoloGrafica";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Anteprima";
            this.Load += new System.EventHandler(this.SoloGrafica_Load);
            this.ResumeLayout(false);
        }
        #endregion

        private void SoloGrafica_Load(object sender, EventArgs e)
        {
            this.Text = Trd.Trad("Anteprima£Preview");
            LB_Titolo.Text = Trd.Trad("Anteprima£Preview");
            BT_Chiudi.Text = Trd.Trad("Chiudi£Close");
        }

        private void PN_Disegno_Paint(object sender, PaintEventArgs e)
        {
            // Taking one pixel off each side keeps Right and Bottom on the last visible column and
            // row, since Rectangle.Bottom is Y plus Height.
            DisegnaOggetti(e.Graphics, new Rectangle(0, 0, PN_Disegno.ClientSize.Width - 1, PN_Disegno.ClientSize.Height - 1));
        }

        /// <summary>
        /// Fits all the coordinates of the list, with a tenth of the larger span as margin, to the
        /// area and draws the objects on white. Varie.Grafica.MarcaPunto and MarcaNuovoPunto read
        /// the main view's zoom (ActualZoom.MinEst/MinNord, RappDis), so those are set to the
        /// preview's for the drawing and given back afterwards.
        /// </summary>
        private void DisegnaOggetti(Graphics g, Rectangle AreaDis)
        {
            // The white background is painted even when the list is empty or holds nothing
            // drawable; in those cases the method returns right after.
            g.FillRectangle(Grafica.Bru_Bianco, AreaDis);

            bool Trovato = false;
            double MinE = 0, MaxE = 0, MinN = 0, MaxN = 0;
            foreach (object Oggetto in ListaOggetti)
            {
                string Riga = Convert.ToString(Oggetto);
                string Tipo = Stringhe.TokenF(Riga, "|", 1);
                if (Tipo == "LN")
                {
                    // Tokens count from 1, starting at the tag. A line's ends are at tokens 6-7
                    // and 8-9, a known point's coordinates at 8-9, and a new point's at 2-3.
                    Estendi(Riga, 6, ref Trovato, ref MinE, ref MaxE, ref MinN, ref MaxN);
                    Estendi(Riga, 8, ref Trovato, ref MinE, ref MaxE, ref MinN, ref MaxN);
                }
                else if (Tipo == "PT") Estendi(Riga, 8, ref Trovato, ref MinE, ref MaxE, ref MinN, ref MaxN);
                else if (Tipo == "NPT") Estendi(Riga, 2, ref Trovato, ref MinE, ref MaxE, ref MinN, ref MaxN);
            }
            if (!Trovato) return;

            // A single point has no span: one metre of margin shows it in the middle.
            double Margine = Math.Max(MaxE - MinE, MaxN - MinN) / 10;
            if (Margine == 0) Margine = 1;
            // Example: E from 100 to 140 and N from 200 to 220 give a span of 40 and a margin of
            // 4, so the extents become 96 to 144 and 196 to 224.
            MinE -= Margine; MaxE += Margine;
            MinN -= Margine; MaxN += Margine;

            double Rapporto = 0, DifRilE = 0, DifRilN = 0, DifRilG = 0;
            int DifFE = 0, DifFN = 0;
            // TrovaAreaLavoro takes the extents by reference and returns Rapporto. The drawing
            // below uses whatever MinE and MinN it leaves as the lower-left corner, and Rapporto
            // as pixels per ground unit.
            Varie.Grafica.TrovaAreaLavoro(ref MinE, ref MaxE, ref MinN, ref MaxN, AreaDis, ref Rapporto, ref DifRilE, ref DifRilN, ref DifFE, ref DifFN, ref DifRilG);

            double ZoomMinEst = SettaggiGlobali.ActualZoom.MinEst;
            double ZoomMinNord = SettaggiGlobali.ActualZoom.MinNord;
            double ZoomRappDis = SettaggiGlobali.RappDis;
            SettaggiGlobali.ActualZoom.MinEst = MinE;
            SettaggiGlobali.ActualZoom.MinNord = MinN;
            SettaggiGlobali.RappDis = Rapporto;
            // The finally block restores the three globals even when a malformed token makes
            // Convert throw partway through the list.
            try
            {
                foreach (object Oggetto in ListaOggetti)
                {
                    string Riga = Convert.ToString(Oggetto);
                    string Tipo = Stringhe.TokenF(Riga, "|", 1);
                    if (Tipo == "LN")
                    {
                        // The pen width is token 5 as a float. The pen here and the brush below
                        // are disposed at the end of each object.
                        using (Pen Penna = new Pen(Colore(Riga, 2), (float)Convert.ToDouble(Stringhe.TokenF(Riga, "|", 5))))
                        {
                            // North grows upward on screen, so y = Bottom − (N − MinN) × Rapporto.
                            // For example, with Rapporto 2 and MinE 96, a point at E 100 lands at
                            // x = Left + 8.
                            Varie.Grafica.XLinea(Penna, null,
                                AreaDis.Left + (int)((Convert.ToDouble(Stringhe.TokenF(Riga, "|", 6)) - MinE) * Rapporto),
                                AreaDis.Bottom + (int)(-(Convert.ToDouble(Stringhe.TokenF(Riga, "|", 7)) - MinN) * Rapporto),
                                AreaDis.Left + (int)((Convert.ToDouble(Stringhe.TokenF(Riga, "|", 8)) - MinE) * Rapporto),
                                AreaDis.Bottom + (int)(-(Convert.ToDouble(Stringhe.TokenF(Riga, "|", 9)) - MinN) * Rapporto),
                                g, AreaDis, 0);
                        }
                    }
                    else if (Tipo == "PT")
                    {
                        using (SolidBrush Pennello = new SolidBrush(Colore(Riga, 2)))
                        using (Pen Penna = new Pen(Colore(Riga, 5)))
                        {
                            Varie.Grafica.MarcaPunto(Pennello, Penna, Convert.ToDouble(Stringhe.TokenF(Riga, "|", 8)), Convert.ToDouble(Stringhe.TokenF(Riga, "|", 9)), AreaDis, g);
                        }
                    }
                    else if (Tipo == "NPT")
                    {
                        Varie.Grafica.MarcaNuovoPunto(Convert.ToDouble(Stringhe.TokenF(Riga, "|", 2)), Convert.ToDouble(Stringhe.TokenF(Riga, "|", 3)), AreaDis, g);
                    }
                }
            }
            finally
            {
                SettaggiGlobali.ActualZoom.MinEst = ZoomMinEst;
                SettaggiGlobali.ActualZoom.MinNord = ZoomMinNord;
                SettaggiGlobali.RappDis = ZoomRappDis;
            }
        }

        /// <summary>
        /// Widens the extents to the E,N pair found at token Posizione (E) and Posizione+1 (N).
        /// </summary>
        private static void Estendi(string Riga, int Posizione, ref bool Trovato, ref double MinE, ref double MaxE, ref double MinN, ref double MaxN)
        {
            double E = Convert.ToDouble(Stringhe.TokenF(Riga, "|", Posizione));
            double N = Convert.ToDouble(Stringhe.TokenF(Riga, "|", Posizione + 1));
            // The first pair sets both ends of each range, so the starting zeros never stretch the
            // extents.
            if (!Trovato)
            {
                MinE = MaxE = E;
                MinN = MaxN = N;
                Trovato = true;
                return;
            }
            MinE = Math.Min(MinE, E); MaxE = Math.Max(MaxE, E);
            MinN = Math.Min(MinN, N); MaxN = Math.Max(MaxN, N);
        }

        /// <summary>
        /// The R, G, B tokens starting at token Posizione.
        /// </summary>
        private static Color Colore(string Riga, int Posizione)
        {
            // Color.FromArgb throws when a component is outside 0 to 255.
            return Color.FromArgb(Convert.ToInt32(Stringhe.TokenF(Riga, "|", Posizione)), Convert.ToInt32(Stringhe.TokenF(Riga, "|", Posizione + 1)), Convert.ToInt32(Stringhe.TokenF(Riga, "|", Posizione + 2)));
        }

        private void BT_Chiudi_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
