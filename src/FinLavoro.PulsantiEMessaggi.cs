namespace welveVan {
    using System.Drawing;
    using System.Windows.Forms;

    public partial class FinLavoro : Form {
        public void DisegnaPulsanti() {
            // Repaint the background first, or a shorter name leaves the old one's pixels showing.
            this.g.FillRectangle(new SolidBrush(base.BackColor), this.RecNomeLavoro.X, this.RecNomeLavoro.Y, this.RecNomeLavoro.Width, this.RecNomeLavoro.Height);
            this.g.DrawString(SettaggiGlobali.Lavoro, new Font("Microsoft Sans Serif", 30f, FontStyle.Bold), new SolidBrush(Color.Orange), (float) this.RecNomeLavoro.X, (float) this.RecNomeLavoro.Y);
            this.g.DrawImage(this.IL_Strum.Images[0], this.RecStrum.Left + 1, this.RecStrum.Top + 1);
        }
        /// <summary>
        /// Come 1 draws the text. Come 2 paints white over a box measured from the same string, so
        /// erasing needs the text that was shown. Other values do nothing.
        /// </summary>
        public void VisualizzaMessaggio(string Testo, int Come) {
            if (Come == 1)
                this.g.DrawString(Testo, Grafica.Fnt_Verdana, Grafica.Bru_Blu, (float) (SettaggiGlobali.AreaDisegno.Left + ((5 * SchermoLarghezza) / 240)), (float) (SettaggiGlobali.AreaDisegno.Top + ((5 * SchermoAltezza) / 320)));
            else if (Come == 2) {
                SizeF ef = new SizeF();
                ef = this.g.MeasureString(Testo, Grafica.Fnt_Verdana);
                this.g.FillRectangle(Grafica.Bru_Bianco, (float) (SettaggiGlobali.AreaDisegno.Left + ((5 * SchermoLarghezza) / 240)), (float) (SettaggiGlobali.AreaDisegno.Top + ((5 * SchermoAltezza) / 320)), ef.Width, ef.Height);
            }
        }
        /// <summary>
        /// Row Riga sits (5+10*Riga)/320 of the screen height below the area top; with height 320,
        /// Riga 2 lands 25 px down. When Colorato is false, the row is painted white instead.
        /// </summary>
        public void VisualizzaMessaggioInRighe(string Testo, bool Colorato, Brush Colore, int Riga) {
            if (Colorato)
                this.g.DrawString(Testo, Grafica.Fnt_Verdana, Colore, (float) (SettaggiGlobali.AreaDisegno.Left + ((5 * SchermoLarghezza) / 240)), (float) (SettaggiGlobali.AreaDisegno.Top + ((((5 + (10 * Riga)) * SchermoAltezza) / 320))));
            else {
                SizeF ef = new SizeF();
                ef = this.g.MeasureString(Testo, Grafica.Fnt_Verdana);
                this.g.FillRectangle(Grafica.Bru_Bianco, (float) (SettaggiGlobali.AreaDisegno.Left + ((5 * SchermoLarghezza) / 240)), (float) (SettaggiGlobali.AreaDisegno.Top + ((((5 + (10 * Riga)) * SchermoAltezza) / 320))), ef.Width, ef.Height);
            }
        }
    }
}
