/*
 * A modal dialog, laid out for 240x320 and scaled to the screen when built, that collects a
 * border's attributes before its points are picked. Load translates the captions and, when
 * Linea6.txt exists in the program folder, fills the description combo from it. The combo stays
 * editable, so a description not in the archive can be typed. Conferma trims the three texts,
 * packs the two radio groups into TipoDiLinea, sets the flag and closes. Annulla only clears the
 * flag. Each radio group sits in its own panel, so one colour and one style are picked
 * independently.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace welveVan.CAD
{
    /// <summary>
    /// Attributes of a Pregeo "line 7" border, asked before the border's points are picked on the
    /// map: description (line 6, from the archive Linea6.txt), parcel, parent parcel and line
    /// type. The caller reads the public fields after ShowDialog; ConfermaContorno is true only
    /// after Conferma.
    /// </summary>
    public class Linea7Contorni : Form
    {
        private Label LB_Titolo;
        private Label LB_Linea6;
        private ComboBox CB_Linea6;
        private Label LB_Particella;
        private TextBox TB_Particella;
        private Label LB_ParticellaMadre;
        private TextBox TB_ParticellaMadre;
        private Label LB_Colore;
        private Panel PN_Colore;
        private RadioButton RB_Rossa;
        private RadioButton RB_Nera;
        private RadioButton RB_Verde;
        private Label LB_Tratto;
        private Panel PN_Tratto;
        private RadioButton RB_Continua;
        private RadioButton RB_Tratteggiata;
        private RadioButton RB_Punteggiata;
        private Button BT_Conferma;
        private Button BT_Annulla;

        /// <summary>
        /// Two letters: colour R (red), N (black) or V (green), then style C (solid),
        /// T (dashed) or P (dotted), as Varie.Grafica.DisegnaContorniLavoro reads them.
        /// </summary>
        public string TipoDiLinea = "NC";
        /// <summary>
        /// Filled only by Conferma; after Annulla they keep their defaults, or the values of an
        /// earlier confirmation on the same instance.
        /// </summary>
        public string Linea6 = "";
        public string Particella = "";
        public string ParticellaMadre = "";
        public bool ConfermaContorno = false;

        public Linea7Contorni()
        {
            InitializeComponent();
            // The layout is drawn on a 240x320 screen and scaled to the real one.
            Varie.Grafica.ScalaControlli(this.Controls);
            // Integer arithmetic leaves exactly the screen width and height, since 240 * W is
            // always divisible by 240.
            this.ClientSize = new Size(240 * DatiApplicazione.SchermoLarghezza / 240, 320 * DatiApplicazione.SchermoAltezza / 320);
        }

        #region Codice generato da Progettazione Windows Form
        private void InitializeComponent()
        {
            this.LB_Titolo = new System.Windows.Forms.Label();
            this.LB_Linea6 = new System.Windows.Forms.Label();
            this.CB_Linea6 = new System.Windows.Forms.ComboBox();
            this.LB_Particella = new System.Windows.Forms.Label();
            this.TB_Particella = new System.Windows.Forms.TextBox();
            this.LB_ParticellaMadre = new System.Windows.Forms.Label();
            this.TB_ParticellaMadre = new System.Windows.Forms.TextBox();
            this.LB_Colore = new System.Windows.Forms.Label();
            this.PN_Colore = new System.Windows.Forms.Panel();
            this.RB_Rossa = new System.Windows.Forms.RadioButton();
            this.RB_Nera = new System.Windows.Forms.RadioButton();
            this.RB_Verde = new System.Windows.Forms.RadioButton();
            this.LB_Tratto = new System.Windows.Forms.Label();
            this.PN_Tratto = new System.Windows.Forms.Panel();
            this.RB_Continua = new System.Windows.Forms.RadioButton();
            this.RB_Tratteggiata = new System.Windows.Forms.RadioButton();
            this.RB_Punteggiata = new System.Windows.Forms.RadioButton();
            this.BT_Conferma = new System.Windows.Forms.Button();
            this.BT_Annulla = new System.Windows.Forms.Button();
            this.PN_Colore.SuspendLayout();
            this.PN_Tratto.SuspendLayout();
            this.SuspendLayout();
            // 
            // LB_Titolo
            // 
            this.LB_Titolo.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.LB_Titolo.ForeColor = System.Drawing.Color.White;
            this.LB_Titolo.Location = new System.Drawing.Point(4, 4);
            this.LB_Titolo.Name = "LB_Titolo";
            this.LB_Titolo.Size = new System.Drawing.Size(232, 20);
            this.LB_Titolo.Text = "Linea 7 - Contorno";
            this.LB_Titolo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LB_Linea6
            // 
            this.LB_Linea6.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.LB_Linea6.ForeColor = System.Drawing.Color.White;
            this.LB_Linea6.Location = new System.Drawing.Point(4, 30);
            this.LB_Linea6.Name = "LB_Linea6";
            this.LB_Linea6.Size = new System.Drawing.Size(232, 18);
            this.LB_Linea6.Text = "Descrizione";
            // 
            // CB_Linea6
            // 
            this.CB_Linea6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.CB_Linea6.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.CB_Linea6.Location = new System.Drawing.Point(4, 49);
            this.CB_Linea6.Name = "CB_Linea6";
            this.CB_Linea6.Size = new System.Drawing.Size(232, 22);
            this.CB_Linea6.TabIndex = 0;
            // 
            // LB_Particella
            // 
            this.LB_Particella.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.LB_Particella.ForeColor = System.Drawing.Color.White;
            this.LB_Particella.Location = new System.Drawing.Point(4, 84);
            this.LB_Particella.Name = "LB_Particella";
            this.LB_Particella.Size = new System.Drawing.Size(110, 18);
            this.LB_Particella.Text = "Particella";
            // 
            // TB_Particella
            // 
            this.TB_Particella.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.TB_Particella.Location = new System.Drawing.Point(4, 103);
            this.TB_Particella.Name = "TB_Particella";
            this.TB_Particella.Size = new System.Drawing.Size(110, 22);
            this.TB_Particella.TabIndex = 1;
            // 
            // LB_ParticellaMadre
            // 
            this.LB_ParticellaMadre.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.LB_ParticellaMadre.ForeColor = System.Drawing.Color.White;
            this.LB_ParticellaMadre.Location = new System.Drawing.Point(126, 84);
            this.LB_ParticellaMadre.Name = "LB_ParticellaMadre";
            this.LB_ParticellaMadre.Size = new System.Drawing.Size(110, 18);
            this.LB_ParticellaMadre.Text = "Particella madre";
            // 
            // TB_ParticellaMadre
            // 
            this.TB_ParticellaMadre.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.TB_ParticellaMadre.Location = new System.Drawing.Point(126, 103);
            this.TB_ParticellaMadre.Name = "TB_ParticellaMadre";
            this.TB_ParticellaMadre.Size = new System.Drawing.Size(110, 22);
            this.TB_ParticellaMadre.TabIndex = 2;
            // 
            // LB_Colore
            // 
            this.LB_Colore.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.LB_Colore.ForeColor = System.Drawing.Color.White;
            this.LB_Colore.Location = new System.Drawing.Point(4, 138);
            this.LB_Colore.Name = "LB_Colore";
            this.LB_Colore.Size = new System.Drawing.Size(110, 18);
            this.LB_Colore.Text = "Colore";
            // 
            // PN_Colore
            // 
            this.PN_Colore.Controls.Add(this.RB_Rossa);
            this.PN_Colore.Controls.Add(this.RB_Nera);
            this.PN_Colore.Controls.Add(this.RB_Verde);
            this.PN_Colore.Location = new System.Drawing.Point(4, 157);
            this.PN_Colore.Name = "PN_Colore";
            this.PN_Colore.Size = new System.Drawing.Size(110, 84);
            // 
            // RB_Rossa
            // 
            this.RB_Rossa.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.RB_Rossa.ForeColor = System.Drawing.Color.White;
            this.RB_Rossa.Location = new System.Drawing.Point(0, 0);
            this.RB_Rossa.Name = "RB_Rossa";
            this.RB_Rossa.Size = new System.Drawing.Size(110, 26);
            this.RB_Rossa.TabIndex = 3;
            this.RB_Rossa.Text = "Rossa";
            // 
            // RB_Nera
            // 
            this.RB_Nera.Checked = true;
            this.RB_Nera.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.RB_Nera.ForeColor = System.Drawing.Color.White;
            this.RB_Nera.Location = new System.Drawing.Point(0, 28);
            this.RB_Nera.Name = "RB_Nera";
            this.RB_Nera.Size = new System.Drawing.Size(110, 26);
            this.RB_Nera.TabIndex = 4;
            this.RB_Nera.TabStop = true;
            this.RB_Nera.Text = "Nera";
            // 
            // RB_Verde
            // 
            this.RB_Verde.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.RB_Verde.ForeColor = System.Drawing.Color.White;
            this.RB_Verde.Location = new System.Drawing.Point(0, 56);
            this.RB_Verde.Name = "RB_Verde";
            this.RB_Verde.Size = new System.Drawing.Size(110, 26);
            this.RB_Verde.TabIndex = 5;
            this.RB_Verde.Text = "Verde";
            // 
            // LB_Tratto
            // 
            this.LB_Tratto.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.LB_Tratto.ForeColor = System.Drawing.Color.White;
            this.LB_Tratto.Location = new System.Drawing.Point(126, 138);
            this.LB_Tratto.Name = "LB_Tratto";
            this.LB_Tratto.Size = new System.Drawing.Size(110, 18);
            this.LB_Tratto.Text = "Tratto";
            // 
            // PN_Tratto
            // 
            this.PN_Tratto.Controls.Add(this.RB_Continua);
            this.PN_Tratto.Controls.Add(this.RB_Tratteggiata);
            this.PN_Tratto.Controls.Add(this.RB_Punteggiata);
            this.PN_Tratto.Location = new System.Drawing.Point(126, 157);
            this.PN_Tratto.Name = "PN_Tratto";
            this.PN_Tratto.Size = new System.Drawing.Size(110, 84);
            // 
            // RB_Continua
            // 
            this.RB_Continua.Checked = true;
            this.RB_Continua.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.RB_Continua.ForeColor = System.Drawing.Color.White;
            this.RB_Continua.Location = new System.Drawing.Point(0, 0);
            this.RB_Continua.Name = "RB_Continua";
            this.RB_Continua.Size = new System.Drawing.Size(110, 26);
            this.RB_Continua.TabIndex = 6;
            this.RB_Continua.TabStop = true;
            this.RB_Continua.Text = "Continua";
            // 
            // RB_Tratteggiata
            // 
            this.RB_Tratteggiata.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.RB_Tratteggiata.ForeColor = System.Drawing.Color.White;
            this.RB_Tratteggiata.Location = new System.Drawing.Point(0, 28);
            this.RB_Tratteggiata.Name = "RB_Tratteggiata";
            this.RB_Tratteggiata.Size = new System.Drawing.Size(110, 26);
            this.RB_Tratteggiata.TabIndex = 7;
            this.RB_Tratteggiata.Text = "Tratteggiata";
            // 
            // RB_Punteggiata
            // 
            this.RB_Punteggiata.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.RB_Punteggiata.ForeColor = System.Drawing.Color.White;
            this.RB_Punteggiata.Location = new System.Drawing.Point(0, 56);
            this.RB_Punteggiata.Name = "RB_Punteggiata";
            this.RB_Punteggiata.Size = new System.Drawing.Size(110, 26);
            this.RB_Punteggiata.TabIndex = 8;
            this.RB_Punteggiata.Text = "Punteggiata";
            // 
            // BT_Conferma
            // 
            this.BT_Conferma.BackColor = System.Drawing.Color.White;
            this.BT_Conferma.Font = new System.Drawing.Font("Verdana", 9F);
            this.BT_Conferma.Location = new System.Drawing.Point(4, 280);
            this.BT_Conferma.Name = "BT_Conferma";
            this.BT_Conferma.Size = new System.Drawing.Size(112, 32);
            this.BT_Conferma.TabIndex = 9;
            this.BT_Conferma.Text = "Conferma";
            this.BT_Conferma.UseVisualStyleBackColor = false;
            this.BT_Conferma.Click += new System.EventHandler(this.BT_Conferma_Click);
            // 
            // BT_Annulla
            // 
            this.BT_Annulla.BackColor = System.Drawing.Color.White;
            this.BT_Annulla.Font = new System.Drawing.Font("Verdana", 9F);
            this.BT_Annulla.Location = new System.Drawing.Point(124, 280);
            this.BT_Annulla.Name = "BT_Annulla";
            this.BT_Annulla.Size = new System.Drawing.Size(112, 32);
            this.BT_Annulla.TabIndex = 10;
            this.BT_Annulla.Text = "Annulla";
            this.BT_Annulla.UseVisualStyleBackColor = false;
            this.BT_Annulla.Click += new System.EventHandler(this.BT_Annulla_Click);
            // 
            // Linea7Contorni
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.LB_Titolo);
            this.Controls.Add(this.LB_Linea6);
            this.Controls.Add(this.CB_Linea6);
            this.Controls.Add(this.LB_Particella);
            this.Controls.Add(this.TB_Particella);
            this.Controls.Add(this.LB_ParticellaMadre);
            this.Controls.Add(this.TB_ParticellaMadre);
            this.Controls.Add(this.LB_Colore);
            this.Controls.Add(this.PN_Colore);
            this.Controls.Add(this.LB_Tratto);
            this.Controls.Add(this.PN_Tratto);
            this.Controls.Add(this.BT_Conferma);
            this.Controls.Add(this.BT_Annulla);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Linea7Contorni";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Linea 7 - Contorno";
            this.Load += new System.EventHandler(this.Linea7Contorni_Load);
            this.PN_Colore.ResumeLayout(false);
            this.PN_Tratto.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private void Linea7Contorni_Load(object sender, EventArgs e)
        {
            this.Text = Trd.Trad("Linea 7 - Contorno£Border line");
            LB_Titolo.Text = Trd.Trad("Linea 7 - Contorno£Border line");
            LB_Linea6.Text = Trd.Trad("Descrizione£Description");
            LB_Particella.Text = Trd.Trad("Particella£Map unit");
            LB_ParticellaMadre.Text = Trd.Trad("Particella madre£Parent map unit");
            LB_Colore.Text = Trd.Trad("Colore£Colour");
            RB_Rossa.Text = Trd.Trad("Rossa£Red");
            RB_Nera.Text = Trd.Trad("Nera£Black");
            RB_Verde.Text = Trd.Trad("Verde£Green");
            LB_Tratto.Text = Trd.Trad("Tratto£Style");
            RB_Continua.Text = Trd.Trad("Continua£Solid");
            RB_Tratteggiata.Text = Trd.Trad("Tratteggiata£Dashed");
            RB_Punteggiata.Text = Trd.Trad("Punteggiata£Dotted");
            BT_Conferma.Text = Trd.Trad("Conferma£Confirm");
            BT_Annulla.Text = Trd.Trad("Annulla£Cancel");

            // The descriptions archive is edited from Disegna -> Linea 6 (EditaArchivioLinee6),
            // which writes a blank line after each entry; blank lines are skipped. The §P and §M
            // placeholders stay as written: the Pregeo writer fills them.
            if (File.Exists(SettaggiGlobali.DirProgramma + "Linea6.txt"))
            {
                // The using block closes the archive even if a read throws partway.
                using (StreamReader Archivio = new StreamReader(SettaggiGlobali.DirProgramma + "Linea6.txt"))
                {
                    string Riga;
                    // Lines are trimmed before being added, and a repeated line is added again
                    // each time it appears.
                    while ((Riga = Archivio.ReadLine()) != null)
                        if (Riga.Trim() != "") CB_Linea6.Items.Add(Riga.Trim());
                }
            }
        }

        private void BT_Conferma_Click(object sender, EventArgs e)
        {
            Linea6 = CB_Linea6.Text.Trim();
            Particella = TB_Particella.Text.Trim();
            ParticellaMadre = TB_ParticellaMadre.Text.Trim();
            // Red and dotted give "RP"; with the defaults, Nera and Continua, the result is "NC".
            // Within one panel only one button can be checked, so the order of the tests never
            // decides between two.
            TipoDiLinea = (RB_Rossa.Checked ? "R" : RB_Verde.Checked ? "V" : "N") + (RB_Tratteggiata.Checked ? "T" : RB_Punteggiata.Checked ? "P" : "C");
            ConfermaContorno = true;
            Close();
        }

        private void BT_Annulla_Click(object sender, EventArgs e)
        {
            // Cleared here too, so a dialog reused after an earlier Conferma does not still report
            // true.
            ConfermaContorno = false;
            Close();
        }
    }
}
