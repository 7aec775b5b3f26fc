using System;
using System.Drawing;
using System.Windows.Forms;

namespace welveVan.Libretto
{
    /// <summary>
    /// Plan of the survey entered so far, opened from manual input and left open beside it. It
    /// reads the field book and draws it as the main window does: the shot lines from each station,
    /// stations as filled dots, readings as crosses, names (and notes) as the graphics settings say.
    /// Readings typed in manual input have no coordinates until the job is computed, so the plan
    /// is reduced here from each reading's field angle, zenith and slope distance (Dato1..3, gon and
    /// metres); the book is not changed.
    /// </summary>
    public class GeometriaRilievo : Form
    {
        private Label LB_Titolo;
        private Panel PN_Disegno;
        private Button BT_Aggiorna;
        private Button BT_Chiudi;

        /// <summary>
        /// Plan coordinates of each book row, the station each reading belongs to (-1 for a
        /// station or a row before any station) and whether the row could be placed.
        /// </summary>
        private double[] PtE = new double[0];
        private double[] PtN = new double[0];
        private int[] Stazione = new int[0];
        private bool[] Piazzato = new bool[0];

        public GeometriaRilievo()
        {
            InitializeComponent();
            // The layout is drawn on a 240x320 screen and scaled to the real one.
            Varie.Grafica.ScalaControlli(this.Controls);
            this.ClientSize = new Size(240 * DatiApplicazione.SchermoLarghezza / 240, 320 * DatiApplicazione.SchermoAltezza / 320);
        }

        #region Codice generato da Progettazione Windows Form
        private void InitializeComponent()
        {
            this.LB_Titolo = new System.Windows.Forms.Label();
            this.PN_Disegno = new System.Windows.Forms.Panel();
            this.BT_Aggiorna = new System.Windows.Forms.Button();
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
            this.LB_Titolo.Text = "Geometria del rilievo";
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
            // BT_Aggiorna
            // 
            this.BT_Aggiorna.BackColor = System.Drawing.Color.White;
            this.BT_Aggiorna.Font = new System.Drawing.Font("Verdana", 9F);
            this.BT_Aggiorna.Location = new System.Drawing.Point(4, 280);
            this.BT_Aggiorna.Name = "BT_Aggiorna";
            this.BT_Aggiorna.Size = new System.Drawing.Size(112, 32);
            this.BT_Aggiorna.TabIndex = 0;
            this.BT_Aggiorna.Text = "Aggiorna";
            this.BT_Aggiorna.UseVisualStyleBackColor = false;
            this.BT_Aggiorna.Click += new System.EventHandler(this.BT_Aggiorna_Click);
            // 
            // BT_Chiudi
            // 
            this.BT_Chiudi.BackColor = System.Drawing.Color.White;
            this.BT_Chiudi.Font = new System.Drawing.Font("Verdana", 9F);
            this.BT_Chiudi.Location = new System.Drawing.Point(124, 280);
            this.BT_Chiudi.Name = "BT_Chiudi";
            this.BT_Chiudi.Size = new System.Drawing.Size(112, 32);
            this.BT_Chiudi.TabIndex = 1;
            this.BT_Chiudi.Text = "Chiudi";
            this.BT_Chiudi.UseVisualStyleBackColor = false;
            this.BT_Chiudi.Click += new System.EventHandler(this.BT_Chiudi_Click);
            // 
            // GeometriaRilievo
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.LB_Titolo);
            this.Controls.Add(this.PN_Disegno);
            this.Controls.Add(this.BT_Aggiorna);
            this.Controls.Add(this.BT_Chiudi);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "GeometriaRilievo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Geometria del rilievo";
            this.Load += new System.EventHandler(this.GeometriaRilievo_Load);
            this.ResumeLayout(false);
        }
        #endregion

        private void GeometriaRilievo_Load(object sender, EventArgs e)
        {
            this.Text = Trd.Trad("Geometria del rilievo£Survey geometry");
            LB_Titolo.Text = Trd.Trad("Geometria del rilievo£Survey geometry");
            BT_Aggiorna.Text = Trd.Trad("Aggiorna£Refresh");
            BT_Chiudi.Text = Trd.Trad("Chiudi£Close");
        }

        /// <summary>
        /// Places every row of the book on the plan. A station sighted from an earlier station
        /// sits where that reading puts it, any other station at its book coordinates (0,0 for a
        /// job not yet computed). Its readings go out from it at azimuth = field angle +
        /// orientation, at the reduced distance Dato3·sin(zenith) (Dato3 itself when no zenith was
        /// entered). The orientation comes from the first reading of the station whose target is
        /// known: a point already placed with the same name (a back sight), or a reading that
        /// already has computed coordinates; without one it is 0.
        /// </summary>
        private void CalcolaPlanimetria()
        {
            int n = DatiLavoro.NumPtRil;
            PtE = new double[n];
            PtN = new double[n];
            Stazione = new int[n];
            Piazzato = new bool[n];
            int St = -1;
            double Orientamento = 0;
            for (int i = 0; i < n; i++)
            {
                Stazione[i] = -1;
                if (DatiLavoro.Libretto[i].Tipo == "1")
                {
                    St = i;
                    int j = CercaPiazzato(DatiLavoro.Libretto[i].Nome, i);
                    if (j >= 0)
                    {
                        PtE[i] = PtE[j];
                        PtN[i] = PtN[j];
                    }
                    else
                    {
                        PtE[i] = DatiLavoro.Libretto[i].EST_LOC;
                        PtN[i] = DatiLavoro.Libretto[i].NORD_LOC;
                    }
                    Piazzato[i] = true;
                    Orientamento = CalcolaOrientamento(i);
                }
                else if (St >= 0)
                {
                    double Az = (DatiLavoro.Libretto[i].Dato1 + Orientamento) * Math.PI / 200;
                    double Dr = DistanzaRidotta(i);
                    PtE[i] = PtE[St] + Dr * Math.Sin(Az);
                    PtN[i] = PtN[St] + Dr * Math.Cos(Az);
                    Stazione[i] = St;
                    Piazzato[i] = true;
                }
            }
        }

        private static double DistanzaRidotta(int i)
        {
            if (DatiLavoro.Libretto[i].Dato2 > 0) return DatiLavoro.Libretto[i].Dato3 * Math.Sin(DatiLavoro.Libretto[i].Dato2 * Math.PI / 200);
            return DatiLavoro.Libretto[i].Dato3;
        }

        /// <summary>
        /// Last row before Prima with this name that is already on the plan, or -1.
        /// </summary>
        private int CercaPiazzato(string Nome, int Prima)
        {
            for (int j = Prima - 1; j >= 0; j--)
                if (Piazzato[j] && DatiLavoro.Libretto[j].Nome == Nome) return j;
            return -1;
        }

        /// <summary>
        /// Orientation of station St in gon: known azimuth to a target minus its field angle.
        /// </summary>
        private double CalcolaOrientamento(int St)
        {
            for (int k = St + 1; k < DatiLavoro.NumPtRil && DatiLavoro.Libretto[k].Tipo != "1"; k++)
            {
                double E, N;
                int j = CercaPiazzato(DatiLavoro.Libretto[k].Nome, St);
                if (j >= 0)
                {
                    E = PtE[j];
                    N = PtN[j];
                }
                else if (DatiLavoro.Libretto[k].EST_LOC != 0 || DatiLavoro.Libretto[k].NORD_LOC != 0)
                {
                    E = DatiLavoro.Libretto[k].EST_LOC;
                    N = DatiLavoro.Libretto[k].NORD_LOC;
                }
                else continue;
                if (E == PtE[St] && N == PtN[St]) continue;
                return Math.Atan2(E - PtE[St], N - PtN[St]) * 200 / Math.PI - DatiLavoro.Libretto[k].Dato1;
            }
            return 0;
        }

        private void PN_Disegno_Paint(object sender, PaintEventArgs e)
        {
            DisegnaPlanimetria(e.Graphics, new Rectangle(0, 0, PN_Disegno.ClientSize.Width - 1, PN_Disegno.ClientSize.Height - 1));
        }

        /// <summary>
        /// Fits the placed rows, with a tenth of the larger span as margin, to the area
        /// (Varie.Grafica.TrovaAreaLavoro) and draws them on white with the main window's pens:
        /// LightSteelBlue shot lines as Varie.Grafica.DisegnaBattute, then stations and readings as
        /// Varie.Grafica.DisegnaPuntiRilievo (PF points in the control colour, names and notes
        /// when Grp_Nome and Grp_Nota are on).
        /// </summary>
        private void DisegnaPlanimetria(Graphics g, Rectangle AreaDis)
        {
            g.FillRectangle(welveVan.Grafica.Bru_Bianco, AreaDis);
            CalcolaPlanimetria();

            bool Trovato = false;
            double MinE = 0, MaxE = 0, MinN = 0, MaxN = 0;
            for (int i = 0; i < Piazzato.Length; i++)
            {
                if (!Piazzato[i]) continue;
                if (!Trovato)
                {
                    MinE = MaxE = PtE[i];
                    MinN = MaxN = PtN[i];
                    Trovato = true;
                }
                MinE = Math.Min(MinE, PtE[i]); MaxE = Math.Max(MaxE, PtE[i]);
                MinN = Math.Min(MinN, PtN[i]); MaxN = Math.Max(MaxN, PtN[i]);
            }
            if (!Trovato) return;

            // A lone station has no span: one metre of margin shows it in the middle.
            double Margine = Math.Max(MaxE - MinE, MaxN - MinN) / 10;
            if (Margine == 0) Margine = 1;
            MinE -= Margine; MaxE += Margine;
            MinN -= Margine; MaxN += Margine;
            double Rapporto = 0, DifRilE = 0, DifRilN = 0, DifRilG = 0;
            int DifFE = 0, DifFN = 0;
            Varie.Grafica.TrovaAreaLavoro(ref MinE, ref MaxE, ref MinN, ref MaxN, AreaDis, ref Rapporto, ref DifRilE, ref DifRilN, ref DifFE, ref DifFN, ref DifRilG);

            int[] X = new int[Piazzato.Length];
            int[] Y = new int[Piazzato.Length];
            for (int i = 0; i < Piazzato.Length; i++)
            {
                X[i] = AreaDis.Left + (int)((PtE[i] - MinE) * Rapporto);
                Y[i] = AreaDis.Bottom + (int)(-(PtN[i] - MinN) * Rapporto);
            }

            using (Pen Battuta = new Pen(Color.LightSteelBlue))
            {
                for (int i = 0; i < Piazzato.Length; i++)
                    if (Piazzato[i] && Stazione[i] >= 0) g.DrawLine(Battuta, X[Stazione[i]], Y[Stazione[i]], X[i], Y[i]);
            }

            int r = 3 * DatiApplicazione.SchermoAltezza / 320;
            for (int i = 0; i < Piazzato.Length; i++)
            {
                if (!Piazzato[i]) continue;
                bool PF = DatiLavoro.Libretto[i].Nome != null && DatiLavoro.Libretto[i].Nome.StartsWith("PF");
                Brush Testo;
                if (DatiLavoro.Libretto[i].Tipo == "1")
                {
                    Testo = PF ? welveVan.Grafica.Bru_VerdePF : welveVan.Grafica.Bru_Rosso;
                    g.FillEllipse(Testo, X[i] - r, Y[i] - r, 2 * r, 2 * r);
                }
                else
                {
                    Pen Croce = PF ? welveVan.Grafica.Pen_VerdePF : welveVan.Grafica.Pen_Nero;
                    g.DrawLine(Croce, X[i] - r, Y[i], X[i] + r, Y[i]);
                    g.DrawLine(Croce, X[i], Y[i] - r, X[i], Y[i] + r);
                    Testo = PF ? welveVan.Grafica.Bru_VerdePF : welveVan.Grafica.Bru_Nero;
                }
                if (SettaggiGlobali.Grp_Nome) g.DrawString(DatiLavoro.Libretto[i].Nome, welveVan.Grafica.Fnt_Verdana3, Testo, X[i] + 3, Y[i] - 4 - 8.25f);
                if (SettaggiGlobali.Grp_Nota && DatiLavoro.Libretto[i].Nota != null) g.DrawString(DatiLavoro.Libretto[i].Nota, welveVan.Grafica.Fnt_Verdana3, welveVan.Grafica.Bru_Blu, X[i] + 3, Y[i] + 4);
            }
        }

        /// <summary>
        /// Readings added in manual input while the view is open are shown on request.
        /// </summary>
        private void BT_Aggiorna_Click(object sender, EventArgs e)
        {
            PN_Disegno.Invalidate();
        }

        private void BT_Chiudi_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
