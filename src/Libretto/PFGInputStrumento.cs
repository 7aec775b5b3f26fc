/*
 * Lets the user pick a surveying instrument by brand and model from the sections of REGISTRA.INI
 * and make it the active one. Each brand selection clears the model list and reparses the whole
 * file into the shared IterazioneStrumento.ListaStrumenti array. Only titles that begin with the
 * brand held in the static Nome are listed, and they are stored with the brand removed. A model
 * selection maps its text back to an array index and loads that entry's picture. pictureBox1
 * copies the matching entry into IterazioneStrumento.ParametriStrumento and shows a centred
 * message panel; its Ok button restores the full title, reconnects when a connection is automatic
 * or active, saves the settings and closes the form.
 */
using welveVan.Varie;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace welveVan.Libretto
{
    /// <summary>
    /// The window has no control box, so code closes it: after Ok on a confirmation, or when the
    /// INI file is missing.
    /// </summary>
    public class PFGInputStrumento : Form
    {
        private PictureBox Pb_ImgStrum;
        private ListBox Lb_Strumenti;
        private ListBox Lb_Marche;
        public static int IndiceLista = 0;
        /// <summary>
        /// Static, so the last chosen brand carries over into the next instance of the form.
        /// InizializzaSchermata reads it as the list filter and sets it to "BOIF", the first brand
        /// listed, while it is still null.
        /// </summary>
        public static string Nome;
        /// <summary>
        /// After each parse this holds the unstripped text of the last TITOLO= line in the file,
        /// whichever brand that line belongs to.
        /// </summary>
        public static string Nomee_Strum;
        public static int Indice_Marche;
        private PictureBox Pb_ImgMarca;
        private ImageList IL_Check;
        private IContainer components;
        private Label LB_StrumImpostato;
        private PictureBox pictureBox1;
        private PictureBox pictureBox3;
        private PictureBox pictureBox4;
        private Panel Pnl_Message;
        private Label LB_Message;
        private Button button5;
        private PictureBox pictureBox2;
        /// <summary>
        /// Drawing surface taken from the form in the constructor and released in Dispose.
        /// </summary>
        private Graphics g;
        /// <summary>
        /// Set by the confirm handler so button5_Click knows which path to finish. Each path clears
        /// its own flag, and only the picture1 path also closes the form.
        /// </summary>
        public Boolean picture2 = false;
        public Boolean picture1 = false;
        /// <summary>
        /// Static: the INI path is built once from DirDrv, when the class is first used.
        /// </summary>
        private static string Path = SettaggiGlobali.DirDrv + "REGISTRA.INI";

        public PFGInputStrumento()
        {
            this.InitializeComponent();
            g = this.CreateGraphics();
        }

        protected override void Dispose(bool disposing)
        {
            g.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The brand list is fixed here in alphabetical order. Each brand name also names its
        /// folder under DirDrv, where Lb_Marche_SelectedIndexChanged looks for the logo.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PFGInputStrumento));
            this.Lb_Strumenti = new ListBox();
            this.Lb_Marche = new ListBox();
            this.IL_Check = new ImageList(this.components);
            this.LB_StrumImpostato = new Label();
            this.Pnl_Message = new Panel();
            this.button5 = new Button();
            this.LB_Message = new Label();
            this.pictureBox4 = new PictureBox();
            this.pictureBox3 = new PictureBox();
            this.pictureBox2 = new PictureBox();
            this.pictureBox1 = new PictureBox();
            this.Pb_ImgMarca = new PictureBox();
            this.Pb_ImgStrum = new PictureBox();
            this.Pnl_Message.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((ISupportInitialize)(this.Pb_ImgMarca)).BeginInit();
            ((ISupportInitialize)(this.Pb_ImgStrum)).BeginInit();
            this.SuspendLayout();
            // 
            // Lb_Strumenti
            // 
            this.Lb_Strumenti.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Lb_Strumenti.ItemHeight = 20;
            this.Lb_Strumenti.Location = new Point(15, 315);
            this.Lb_Strumenti.Name = "Lb_Strumenti";
            this.Lb_Strumenti.Size = new Size(287, 164);
            this.Lb_Strumenti.TabIndex = 4;
            this.Lb_Strumenti.SelectedIndexChanged += new EventHandler(this.Lb_Strumenti_SelectedIndexChanged);
            // 
            // Lb_Marche
            // 
            this.Lb_Marche.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Lb_Marche.ItemHeight = 20;
            this.Lb_Marche.Items.AddRange(new object[] {
            "BOIF",
            "FOIF",
            "GALAXY-MATO",
            "GEOTRONICS",
            "HP",
            "KERN",
            "KOLIDA",
            "LEICA",
            "NIKON",
            "PENTAX",
            "SANDING",
            "SOKKIA",
            "SOUTH",
            "SPECTRA",
            "STONEX",
            "TOPCON",
            "TRIMBLE",
            "WILD",
            "ZEISS"});
            this.Lb_Marche.Location = new Point(15, 12);
            this.Lb_Marche.Name = "Lb_Marche";
            this.Lb_Marche.Size = new Size(402, 164);
            this.Lb_Marche.TabIndex = 7;
            this.Lb_Marche.SelectedIndexChanged += new EventHandler(this.Lb_Marche_SelectedIndexChanged);
            // 
            // IL_Check
            // 
            this.IL_Check.ImageStream = ((ImageListStreamer)(resources.GetObject("IL_Check.ImageStream")));
            this.IL_Check.TransparentColor = Color.Transparent;
            this.IL_Check.Images.SetKeyName(0, "6.bmp");
            this.IL_Check.Images.SetKeyName(1, "Immagine 31.png");
            // 
            // LB_StrumImpostato
            // 
            this.LB_StrumImpostato.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold);
            this.LB_StrumImpostato.ForeColor = Color.White;
            this.LB_StrumImpostato.Location = new Point(12, 500);
            this.LB_StrumImpostato.Name = "LB_StrumImpostato";
            this.LB_StrumImpostato.Size = new Size(405, 48);
            this.LB_StrumImpostato.TabIndex = 0;
            this.LB_StrumImpostato.Text = "PFGPS";
            // 
            // Pnl_Message
            // 
            this.Pnl_Message.BackColor = Color.Gray;
            this.Pnl_Message.Controls.Add(this.button5);
            this.Pnl_Message.Controls.Add(this.LB_Message);
            this.Pnl_Message.Location = new Point(533, 58);
            this.Pnl_Message.Name = "Pnl_Message";
            this.Pnl_Message.Size = new Size(430, 118);
            this.Pnl_Message.TabIndex = 13;
            // 
            // button5
            // 
            this.button5.BackColor = Color.White;
            this.button5.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button5.ForeColor = Color.Black;
            this.button5.Location = new Point(308, 70);
            this.button5.Name = "button5";
            this.button5.Size = new Size(115, 34);
            this.button5.TabIndex = 10;
            this.button5.Text = "Ok";
            this.button5.UseVisualStyleBackColor = false;
            this.button5.Click += new EventHandler(this.button5_Click);
            // 
            // LB_Message
            // 
            this.LB_Message.AutoSize = true;
            this.LB_Message.Font = new Font("Microsoft Sans Serif", 14.25F);
            this.LB_Message.ForeColor = Color.White;
            this.LB_Message.Location = new Point(16, 17);
            this.LB_Message.Name = "LB_Message";
            this.LB_Message.Size = new Size(60, 24);
            this.LB_Message.TabIndex = 1;
            this.LB_Message.Text = "label4";
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = Color.Transparent;
            this.pictureBox4.ErrorImage = null;
            this.pictureBox4.Image = ((Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new Point(155, 553);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new Size(64, 64);
            this.pictureBox4.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox4.TabIndex = 12;
            this.pictureBox4.TabStop = false;
            this.pictureBox4.Click += new EventHandler(this.pictureBox4_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = Color.Transparent;
            this.pictureBox3.ErrorImage = null;
            this.pictureBox3.Image = ((Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new Point(85, 553);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new Size(64, 64);
            this.pictureBox3.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 11;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Click += new EventHandler(this.pictureBox3_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = Color.Transparent;
            this.pictureBox2.ErrorImage = null;
            this.pictureBox2.Image = ((Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new Point(15, 553);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(64, 64);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 10;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new EventHandler(this.pictureBox2_Click_1);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.Transparent;
            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new Point(366, 553);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(65, 65);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
            // 
            // Pb_ImgMarca
            // 
            this.Pb_ImgMarca.BackColor = Color.White;
            this.Pb_ImgMarca.Location = new Point(15, 191);
            this.Pb_ImgMarca.Name = "Pb_ImgMarca";
            this.Pb_ImgMarca.Size = new Size(53, 70);
            this.Pb_ImgMarca.TabIndex = 8;
            this.Pb_ImgMarca.TabStop = false;
            this.Pb_ImgMarca.Visible = false;
            // 
            // Pb_ImgStrum
            // 
            this.Pb_ImgStrum.BackColor = Color.White;
            this.Pb_ImgStrum.Location = new Point(317, 371);
            this.Pb_ImgStrum.Name = "Pb_ImgStrum";
            this.Pb_ImgStrum.Size = new Size(100, 48);
            this.Pb_ImgStrum.TabIndex = 5;
            this.Pb_ImgStrum.TabStop = false;
            // 
            // PFGInputStrumento
            // 
            this.BackColor = Color.FromArgb(64, 64, 64);
            this.ClientSize = new Size(439, 629);
            this.ControlBox = false;
            this.Controls.Add(this.Pnl_Message);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.LB_StrumImpostato);
            this.Controls.Add(this.Lb_Strumenti);
            this.Controls.Add(this.Lb_Marche);
            this.Controls.Add(this.Pb_ImgMarca);
            this.Controls.Add(this.Pb_ImgStrum);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PFGInputStrumento";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.PFGInputStrumento_Load);
            this.Paint += new PaintEventHandler(this.PFGInputStrumento_Paint);
            this.Pnl_Message.ResumeLayout(false);
            this.Pnl_Message.PerformLayout();
            ((ISupportInitialize)(this.pictureBox4)).EndInit();
            ((ISupportInitialize)(this.pictureBox3)).EndInit();
            ((ISupportInitialize)(this.pictureBox2)).EndInit();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            ((ISupportInitialize)(this.Pb_ImgMarca)).EndInit();
            ((ISupportInitialize)(this.Pb_ImgStrum)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Refreshes both picture boxes on every paint of the form, so the instrument and brand
        /// images are redrawn with it.
        /// </summary>
        private void PFGInputStrumento_Paint(object sender, PaintEventArgs e)
        {
            Pb_ImgStrum.Refresh();
            Pb_ImgMarca.Refresh();
        }

        public void CompilaDatiStrumento()
        {
            // Linear search for the first array entry whose stored title equals the model text
            // shown. For the current brand those titles are brand-stripped, so the comparison uses
            // the model part only. With no match, ParametriStrumento is left as it was.
            for (Int32 i = 0; i < IterazioneStrumento.ListaStrumenti.Length; i++)
            {
                if (IterazioneStrumento.ListaStrumenti[i].Titolo == Lb_Strumenti.Text)
                {
                    // Turns the zero-based array index back into the INI section number: entry 11
                    // becomes "12", the number read from [SEZIONE12].
                    IterazioneStrumento.ParametriStrumento.NumSezione = Convert.ToString(i + 1);
                    IterazioneStrumento.ParametriStrumento.Titolo = IterazioneStrumento.ListaStrumenti[i].Titolo;
                    IterazioneStrumento.ParametriStrumento.Group = IterazioneStrumento.ListaStrumenti[i].Group;
                  IterazioneStrumento.ParametriStrumento.Porta = IterazioneStrumento.ListaStrumenti[i].Porta;
                    IterazioneStrumento.ParametriStrumento.Velocita = IterazioneStrumento.ListaStrumenti[i].Velocita;
                    IterazioneStrumento.ParametriStrumento.BitDati = IterazioneStrumento.ListaStrumenti[i].BitDati;
                    IterazioneStrumento.ParametriStrumento.Parita = IterazioneStrumento.ListaStrumenti[i].Parita;
                    IterazioneStrumento.ParametriStrumento.BitStop = IterazioneStrumento.ListaStrumenti[i].BitStop;
                    IterazioneStrumento.ParametriStrumento.Timeout = IterazioneStrumento.ListaStrumenti[i].Timeout;
                    IterazioneStrumento.ParametriStrumento.Descr = IterazioneStrumento.ListaStrumenti[i].Descr;
                  IterazioneStrumento.ParametriStrumento.FImm = IterazioneStrumento.ListaStrumenti[i].FImm;
                    IterazioneStrumento.ParametriStrumento.FlX = IterazioneStrumento.ListaStrumenti[i].FlX;
                    IterazioneStrumento.ParametriStrumento.FlDxR = IterazioneStrumento.ListaStrumenti[i].FlDxR;
                    IterazioneStrumento.ParametriStrumento.FlxTS = IterazioneStrumento.ListaStrumenti[i].FlxTS;
                    IterazioneStrumento.ParametriStrumento.Sfl = IterazioneStrumento.ListaStrumenti[i].Sfl;
                    IterazioneStrumento.ParametriStrumento.DNL = IterazioneStrumento.ListaStrumenti[i].DNL;
                  IterazioneStrumento.ParametriStrumento.DS = IterazioneStrumento.ListaStrumenti[i].DS;
                    IterazioneStrumento.ParametriStrumento.Protocollo = IterazioneStrumento.ListaStrumenti[i].Protocollo;
                    IterazioneStrumento.ParametriStrumento.DimLinea = IterazioneStrumento.ListaStrumenti[i].DimLinea;
               IterazioneStrumento.ParametriStrumento.Sif = IterazioneStrumento.ListaStrumenti[i].Sif;
                    IterazioneStrumento.ParametriStrumento.Sff = IterazioneStrumento.ListaStrumenti[i].Sff;
                    IterazioneStrumento.ParametriStrumento.esl = IterazioneStrumento.ListaStrumenti[i].esl;
                    IterazioneStrumento.ParametriStrumento.ans = IterazioneStrumento.ListaStrumenti[i].ans;
                    IterazioneStrumento.ParametriStrumento.sda1 = IterazioneStrumento.ListaStrumenti[i].sda1;
                    IterazioneStrumento.ParametriStrumento.scon1 = IterazioneStrumento.ListaStrumenti[i].scon1;
                    IterazioneStrumento.ParametriStrumento.sda2 = IterazioneStrumento.ListaStrumenti[i].sda2;
                    IterazioneStrumento.ParametriStrumento.scon2 = IterazioneStrumento.ListaStrumenti[i].scon2;
                    IterazioneStrumento.ParametriStrumento.ModalTracc = IterazioneStrumento.ListaStrumenti[i].ModalTracc;
                    break;
                }
            }
        }

        /// <summary>
        /// Order matters here. Selecting the brand fires Lb_Marche_SelectedIndexChanged, which
        /// refills Lb_Strumenti. Only after that can the saved model index be checked against the
        /// new item count. An index that is out of range falls back to 0 (no selection on a brand
        /// with no model) and is written back to the settings.
        /// </summary>
        private void PFGInputStrumento_Load(object sender, EventArgs e)
        {
            // Shows the title already in ParametriStrumento before any list is built. Refresh
            // paints it at once, ahead of the file parse.
            LB_StrumImpostato.Text = IterazioneStrumento.ParametriStrumento.Titolo;
            this.Refresh();
            InizializzaSchermata();
            if (SettaggiGlobali.MarcaImpostata >= Lb_Marche.Items.Count || SettaggiGlobali.MarcaImpostata < 0)
            {
                Lb_Marche.SelectedIndex = 0;
                SettaggiGlobali.MarcaImpostata = 0;
            }
            else
                Lb_Marche.SelectedIndex = SettaggiGlobali.MarcaImpostata;

            if (SettaggiGlobali.StrumImpostato >= Lb_Strumenti.Items.Count || SettaggiGlobali.StrumImpostato < 0)
            {
                Lb_Strumenti.SelectedIndex = Lb_Strumenti.Items.Count > 0 ? 0 : -1;
                SettaggiGlobali.StrumImpostato = 0;
            }
            else
                Lb_Strumenti.SelectedIndex = SettaggiGlobali.StrumImpostato;
        }

        private void InizializzaSchermata()
        {
            Lb_Marche.SelectedItem = 0;

            // The file object is built before the existence check. A missing file closes the
            // window and leaves the instrument list as it was.
            FileIni DatiStrumento = new FileIni(Path, 5100);
            if (!File.Exists(Path))
            {
                MessageBox.Show(Trd.Trad("Attenzione: file mancante. Si consiglia di reinstallare il programma (643)£Caution: missing file. We recommend you to reinstall the program (643)"), "selviTra Mobile");
                Close();
                return;
            }

            Int32 NSezione = 0;

            String Sottostringa;

            // Blanks every entry first. Sections absent from the file then come out as empty
            // strings with ModalTracc 0, instead of keeping values from an earlier parse.
            for (Int32 i = 0; i < IterazioneStrumento.ListaStrumenti.Length; i++)
            {
                IterazioneStrumento.ListaStrumenti[i].Titolo = "";
                IterazioneStrumento.ListaStrumenti[i].Group = "";
                IterazioneStrumento.ListaStrumenti[i].Porta = "";
                IterazioneStrumento.ListaStrumenti[i].Velocita = "";
                IterazioneStrumento.ListaStrumenti[i].BitDati = "";
                IterazioneStrumento.ListaStrumenti[i].Parita = "";
                IterazioneStrumento.ListaStrumenti[i].BitStop = "";
                IterazioneStrumento.ListaStrumenti[i].Timeout = "";
                IterazioneStrumento.ListaStrumenti[i].Timeout = "";
                IterazioneStrumento.ListaStrumenti[i].Timeout = "";
                IterazioneStrumento.ListaStrumenti[i].Timeout = "";
                IterazioneStrumento.ListaStrumenti[i].Descr = "";
                IterazioneStrumento.ListaStrumenti[i].FImm = "";
                IterazioneStrumento.ListaStrumenti[i].FlX = "";
                IterazioneStrumento.ListaStrumenti[i].FlDxR = "";
                IterazioneStrumento.ListaStrumenti[i].FlxTS = "";
                IterazioneStrumento.ListaStrumenti[i].Sfl = "";
                IterazioneStrumento.ListaStrumenti[i].DNL = "";
                IterazioneStrumento.ListaStrumenti[i].DS = "";
                IterazioneStrumento.ListaStrumenti[i].Protocollo = "";
                IterazioneStrumento.ListaStrumenti[i].DimLinea = "";
                IterazioneStrumento.ListaStrumenti[i].Sif = "";
                IterazioneStrumento.ListaStrumenti[i].Sff = "";
                IterazioneStrumento.ListaStrumenti[i].esl = "";
                IterazioneStrumento.ListaStrumenti[i].ans = "";
                IterazioneStrumento.ListaStrumenti[i].sda1 = "";
                IterazioneStrumento.ListaStrumenti[i].scon1 = "";
                IterazioneStrumento.ListaStrumenti[i].sda2 = "";
                IterazioneStrumento.ListaStrumenti[i].scon2 = "";
                IterazioneStrumento.ListaStrumenti[i].ModalTracc = 0;
            }

            // Voci holds the file's lines. The first null entry ends the scan, and blank lines are
            // skipped.
            for (Int32 i = 0; i < DatiStrumento.Voci.Length; i++)
            {
                if (DatiStrumento.Voci[i] == null)
                {
                    break;
                }
                else if (DatiStrumento.Voci[i].Trim() == "")
                    continue;

                // Keys are matched case-insensitively through ToUpper, but values keep their
                // original case. Each Remove count below is the key's length including the '='.
                if (DatiStrumento.Voci[i].ToUpper().StartsWith("[SEZIONE"))
                {
                    // Removes the eight characters "[SEZIONE": "[SEZIONE12]" leaves "12]" and then
                    // "12". An empty number gives 0, and a non-numeric one makes Convert.ToInt32
                    // throw out of the parse.
                    Sottostringa = DatiStrumento.Voci[i].Remove(0, 8);
                    Sottostringa = Sottostringa.Replace("]", "");
                    if (Sottostringa != "")
                        NSezione = Convert.ToInt32(Sottostringa);
                    else
                        NSezione = 0;
                }
                else if (NSezione != 0)
                {

                    if (DatiStrumento.Voci[i].ToUpper().StartsWith("TITOLO="))
                    {
                        Sottostringa = DatiStrumento.Voci[i].Remove(0, 7);
                        Nomee_Strum = Sottostringa;
                        // Until a brand is chosen, the filter is "BOIF", the first entry of
                        // Lb_Marche.
                        if (Nome == null)
                            Nome = "BOIF";
                        // Ordinal, case-sensitive prefix test that needs no separator after the
                        // brand. A title exactly equal to the brand fails the length check. With
                        // Nome "LEICA", "LEICA TC307" becomes "TC307" and is listed.
                        if (Nome != null && Nome.Length < Sottostringa.Length && Nome == Sottostringa.Substring(0, Nome.Length))
                        {
                            Sottostringa = Sottostringa.Remove(0, Nome.Length);
                            Sottostringa = Sottostringa.Trim();
                            Lb_Strumenti.Items.Add(Sottostringa);
                        }
                        // The entry keeps the stripped model name for the current brand and the
                        // full title for every other brand. RicercaIndiceSezione and
                        // CompilaDatiStrumento depend on this to match Lb_Strumenti.Text. Section
                        // N is stored at index N-1.
                        IterazioneStrumento.ListaStrumenti[NSezione - 1].Titolo = Sottostringa;
                    }
                    else if (DatiStrumento.Voci[i].ToUpper().StartsWith("GROUP="))
                    {
                        IterazioneStrumento.ListaStrumenti[NSezione - 1].Group = DatiStrumento.Voci[i].Remove(0, 6);
                    }
                    else if (DatiStrumento.Voci[i].ToUpper().StartsWith("PORTA="))
                    {
                        IterazioneStrumento.ListaStrumenti[NSezione - 1].Porta = DatiStrumento.Voci[i].Remove(0, 6);
                    }
                    else if (DatiStrumento.Voci[i].ToUpper().StartsWith("VELOCITA="))
                    {
                        IterazioneStrumento.ListaStrumenti[NSezione - 1].Velocita = DatiStrumento.Voci[i].Remove(0, 9);
                    }
                    else if (DatiStrumento.Voci[i].ToUpper().StartsWith("BITDATI="))
                    {
                        IterazioneStrumento.ListaStrumenti[NSezione - 1].BitDati = DatiStrumento.Voci[i].Remove(0, 8);
                    }
                    else if (DatiStrumento.Voci[i].ToUpper().StartsWith("PARITA="))
                    {
                        IterazioneStrumento.ListaStrumenti[NSezione - 1].Parita = DatiStrumento.Voci[i].Remove(0, 7);
                    }
                    else if (DatiStrumento.Voci[i].ToUpper().StartsWith("BITSTOP="))
                    {
                        IterazioneStrumento.ListaStrumenti[NSezione - 1].BitStop = DatiStrumento.Voci[i].Remove(0, 8);
                    }
                    else if (DatiStrumento.Voci[i].ToUpper().StartsWith("TIMEOUT="))
                    {
                        IterazioneStrumento.ListaStrumenti[NSezione - 1].Timeout = DatiStrumento.Voci[i].Remove(0, 8);
                    }
                    else if (DatiStrumento.Voci[i].ToUpper().StartsWith("DESCR="))
                    {
                        IterazioneStrumento.ListaStrumenti[NSezione - 1].Descr = DatiStrumento.Voci[i].Remove(0, 6);
                    }
                    else if (DatiStrumento.Voci[i].ToUpper().StartsWith("FIMM="))
                    {
                        IterazioneStrumento.ListaStrumenti[NSezione - 1].FImm = DatiStrumento.Voci[i].Remove(0, 5);
                    }
                    else if (DatiStrumento.Voci[i].ToUpper().StartsWith("FLX="))
                    {
                        IterazioneStrumento.ListaStrumenti[NSezione - 1].FlX = DatiStrumento.Voci[i].Remove(0, 4);
                    }
                    else if (DatiStrumento.Voci[i].ToUpper().StartsWith("FLDXR="))
                    {
                        IterazioneStrumento.ListaStrumenti[NSezione - 1].FlDxR = DatiStrumento.Voci[i].Remove(0, 6);
                    }
                    else if (DatiStrumento.Voci[i].ToUpper().StartsWith("FLXTS="))
                    {
                        IterazioneStrumento.ListaStrumenti[NSezione - 1].FlxTS = DatiStrumento.Voci[i].Remove(0, 6);
                    }
                    else if (DatiStrumento.Voci[i].ToUpper().StartsWith("SFL="))
                    {
                        IterazioneStrumento.ListaStrumenti[NSezione - 1].Sfl = DatiStrumento.Voci[i].Remove(0, 4);
                    }
                    else if (DatiStrumento.Voci[i].ToUpper().StartsWith("DNL="))
                    {
                        IterazioneStrumento.ListaStrumenti[NSezione - 1].DNL = DatiStrumento.Voci[i].Remove(0, 4);
                    }
                    else if (DatiStrumento.Voci[i].ToUpper().StartsWith("DS="))
                    {
                        IterazioneStrumento.ListaStrumenti[NSezione - 1].DS = DatiStrumento.Voci[i].Remove(0, 3);
                    }
                    else if (DatiStrumento.Voci[i].ToUpper().StartsWith("PROTOCOLLO="))
                    {
                        IterazioneStrumento.ListaStrumenti[NSezione - 1].Protocollo = DatiStrumento.Voci[i].Remove(0, 11);
                    }
                    else if (DatiStrumento.Voci[i].ToUpper().StartsWith("DIMLINEA="))
                    {
                        IterazioneStrumento.ListaStrumenti[NSezione - 1].DimLinea = DatiStrumento.Voci[i].Remove(0, 9);
                    }
                    else if (DatiStrumento.Voci[i].ToUpper().StartsWith("SIF="))
                    {
                        IterazioneStrumento.ListaStrumenti[NSezione - 1].Sif = DatiStrumento.Voci[i].Remove(0, 4);
                    }
                    else if (DatiStrumento.Voci[i].ToUpper().StartsWith("SFF="))
                    {
                        IterazioneStrumento.ListaStrumenti[NSezione - 1].Sff = DatiStrumento.Voci[i].Remove(0, 4);
                    }
                    else if (DatiStrumento.Voci[i].ToUpper().StartsWith("ESL="))
                    {
                        IterazioneStrumento.ListaStrumenti[NSezione - 1].esl = DatiStrumento.Voci[i].Remove(0, 4);
                    }
                    else if (DatiStrumento.Voci[i].ToUpper().StartsWith("ANS="))
                    {
                        IterazioneStrumento.ListaStrumenti[NSezione - 1].ans = DatiStrumento.Voci[i].Remove(0, 4);
                    }
                    else if (DatiStrumento.Voci[i].ToUpper().StartsWith("SDA1="))
                    {
                        IterazioneStrumento.ListaStrumenti[NSezione - 1].sda1 = DatiStrumento.Voci[i].Remove(0, 5);
                    }
                    else if (DatiStrumento.Voci[i].ToUpper().StartsWith("SCON1="))
                    {
                        IterazioneStrumento.ListaStrumenti[NSezione - 1].scon1 = DatiStrumento.Voci[i].Remove(0, 6);
                    }
                    else if (DatiStrumento.Voci[i].ToUpper().StartsWith("SDA2="))
                    {
                        IterazioneStrumento.ListaStrumenti[NSezione - 1].sda2 = DatiStrumento.Voci[i].Remove(0, 5);
                    }
                    else if (DatiStrumento.Voci[i].ToUpper().StartsWith("SCON2="))
                    {
                        IterazioneStrumento.ListaStrumenti[NSezione - 1].scon2 = DatiStrumento.Voci[i].Remove(0, 6);
                    }
                    else if (DatiStrumento.Voci[i].ToUpper().StartsWith("MODALTRACC="))
                    {
                        // A value that is not a whole number makes Convert.ToInt32 throw out of
                        // the parse.
                        IterazioneStrumento.ListaStrumenti[NSezione - 1].ModalTracc = Convert.ToInt32(DatiStrumento.Voci[i].Remove(0, 11));
                    }

                }
            }
            DatiStrumento.Dispose();
        }

        /// <summary>
        /// Shows the picture of entry Indice beside the model list, aligned to the list's top and
        /// height. The file is DirDrv + Group + "\" + FImm of that entry. Any failure, including a
        /// missing file or an index of -1, lands in the catch and hides the box instead of
        /// throwing.
        /// </summary>
        private void ImgStruImpost(int Indice)
        {
            try
            {
                Pb_ImgStrum.Visible = true;
                Pb_ImgStrum.Top = Lb_Strumenti.Top;
                Pb_ImgStrum.Height = Lb_Strumenti.Height;
                Pb_ImgStrum.Width = 100;

                Bitmap ImgStrumento = new Bitmap(SettaggiGlobali.DirDrv + IterazioneStrumento.ListaStrumenti[Indice].Group + "\\" + IterazioneStrumento.ListaStrumenti[Indice].FImm);
                Pb_ImgStrum.Height = Lb_Strumenti.Height;
                Pb_ImgStrum.Top = Lb_Strumenti.Top;
                Pb_ImgStrum.Image = ImgStrumento;
                Pb_ImgStrum.Refresh();
            }
            catch
            {
                Pb_ImgStrum.Visible = false;
            }
        }

        /// <summary>
        /// Runs when a brand change refills the list and when the user picks a model. Text with no
        /// matching entry yields -1, and the picture box is then hidden.
        /// </summary>
        private void Lb_Strumenti_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            int Indice = 0;
            Indice = RicercaIndiceSezione(Lb_Strumenti.Text);
            ImgStruImpost(Indice);
        }

        /// <summary>
        /// Returns the index of the first entry whose title equals Titolo exactly, or -1. An empty
        /// string can match a blank entry left by the reset in InizializzaSchermata.
        /// </summary>
        private Int32 RicercaIndiceSezione(String Titolo)
        {
            Int32 Indice = -1;
            for (Int32 i = 0; i < IterazioneStrumento.ListaStrumenti.Length; i++)
            {
                if (IterazioneStrumento.ListaStrumenti[i].Titolo == Titolo)
                {
                    Indice = i;
                    break;
                }
            }
            return Indice;
        }

        private void button1_Click_1(System.Object sender, System.EventArgs e)
        {
            IterazioneStrumento.BloccaEsecuzioneTimerStrumenti();
            Close();
        }

        /// <summary>
        /// Fires from Load's SelectedIndex assignment and from user clicks. Nome must be set before
        /// InizializzaSchermata, which filters by it. Clear stops models of the previous brand from
        /// staying in the list.
        /// </summary>
        private void Lb_Marche_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            Nome = Lb_Marche.Text;
            Lb_Strumenti.Items.Clear();
            InizializzaSchermata();
            string MyMarca = Convert.ToString(Lb_Marche.SelectedItem);
            try
            {
                Pb_ImgMarca.Visible = true;
                // The logo path is DirDrv, then the brand folder, then L_ + brand + ".png"; for
                // "LEICA" that is DirDrv + "LEICA\L_LEICA.png". The box is sized to the bitmap,
                // and any failure hides it.
                Bitmap ImgStrumento = new Bitmap(SettaggiGlobali.DirDrv + MyMarca + "\\L_" + MyMarca + ".png");
                Pb_ImgMarca.Height = ImgStrumento.Height;
                Pb_ImgMarca.Width = ImgStrumento.Width;
                Pb_ImgMarca.Image = ImgStrumento;
            }
            catch
            {
                Pb_ImgMarca.Visible = false;
            }
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            picture2 = true;
            SettaggiGlobali.MarcaImpostata = Lb_Marche.SelectedIndex;
            SettaggiGlobali.StrumImpostato = Lb_Strumenti.SelectedIndex;
            CompilaDatiStrumento();
            LB_StrumImpostato.Text = IterazioneStrumento.ParametriStrumento.Titolo;
            Pnl_Message.Visible = true;
            Pnl_Message.Location = new Point((ClientSize.Width / 2) - (Pnl_Message.Size.Width / 2), (ClientSize.Height / 2) - (Pnl_Message.Size.Height / 2));
            LB_Message.Text = Trd.Trad("Nuovo strumento impostato: £New total station set: " + IterazioneStrumento.ParametriStrumento.Titolo + DatiApplicazione.Titolo);
        }

        /// <summary>
        /// Stores both list indexes in SettaggiGlobali, which Load reads back to restore the
        /// selection. It then copies the matching entry into ParametriStrumento and asks for
        /// confirmation; the form stays open until Ok.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            picture1 = true;
            SettaggiGlobali.MarcaImpostata = Lb_Marche.SelectedIndex;
            SettaggiGlobali.StrumImpostato = Lb_Strumenti.SelectedIndex;
            CompilaDatiStrumento();
            LB_StrumImpostato.Text = IterazioneStrumento.ParametriStrumento.Titolo;
            Pnl_Message.Visible = true;
            // Centres the panel. With the 439 by 629 client area and the 430 by 118 panel, it
            // lands at (4, 255). Its designer x of 533 lies past the client width, so the panel is
            // out of view until this point.
            Pnl_Message.Location = new Point((ClientSize.Width / 2) - (Pnl_Message.Size.Width / 2), (ClientSize.Height / 2) - (Pnl_Message.Size.Height / 2));
            // Titolo is still the brand-stripped model name at this point; button5_Click rebuilds
            // the full name.
            LB_Message.Text = Trd.Trad("Nuovo strumento impostato:\n" + Convert.ToString(IterazioneStrumento.ParametriStrumento.Titolo));
        }

        /// <summary>
        /// Opens the parameter window modally. Any earlier instance in Finestre.ConfigStrum is
        /// disposed first, and the new one is disposed once ShowDialog returns.
        /// </summary>
        private void pictureBox2_Click_1(object sender, EventArgs e)
        {
            if (Finestre.ConfigStrum != null)
                Finestre.ConfigStrum.Dispose();
            Finestre.ConfigStrum = new Strumento.Parametri();
            Finestre.ConfigStrum.ShowDialog();
            Finestre.ConfigStrum.Dispose();
        }

        private void pictureBox3_Click(object sender, EventArgs e)
        {

            // Acts on whatever ParametriStrumento holds at the moment: it reinitializes the
            // instrument codes, then closes and reopens the port. Nothing is saved, and the form
            // stays open.
            IterazioneStrumento.InizializzaCodiciGestioneStrumento();
            IterazioneStrumento.InizializzaCodiciGestioneStrumento();
            welveVan.Strumento.PFCommConf.ChiudiPorta();
            welveVan.Strumento.PFCommConf.ImpostaPorta();
        }

        private void pictureBox4_Click(object sender, EventArgs e)
        {
            // Uses the same replace-then-open pattern as ConfigStrum, but Show is modeless. The
            // window is not disposed here after opening; the next click disposes it before
            // creating a new one.
            if (Finestre.TestTrasmissione != null)
                Finestre.TestTrasmissione.Dispose();
            Finestre.TestTrasmissione = new Strumento.TestComunicazione();
            Finestre.TestTrasmissione.Show();
        }

        /// <summary>
        /// Ok button of the message panel. It finishes whichever confirmation set its flag.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {

            if (picture2 == true)
            {

                // CompilaDatiStrumento stored the brand-stripped title, so the full name is
                // rebuilt first as brand, space, model: the codes are found by it. With "LEICA"
                // and "TC307" this gives "LEICA TC307".
                IterazioneStrumento.ParametriStrumento.Titolo = Nome + " " + Lb_Strumenti.Text;
                if (SettaggiGlobali.ConnessioneAutomatica || ((!SettaggiGlobali.ConnessioneAutomatica) && SettaggiGlobali.ConnessioneAttiva))
                {
                    IterazioneStrumento.InizializzaCodiciGestioneStrumento();
                    Strumento.PFCommConf.ChiudiPorta();
                    Strumento.PFCommConf.ImpostaPorta();
                }
                int MyIndice = RicercaIndiceSezione(Lb_Strumenti.Text);
                ImgStruImpost(MyIndice);
                SettaggiGlobali.SalvaImpostazioni();
                Pnl_Message.Visible = false;
                picture2 = false;
            }
            if (picture1 == true)
            {
                IterazioneStrumento.ParametriStrumento.Titolo = Nome + " " + Lb_Strumenti.Text;
                // The condition reduces to ConnessioneAutomatica or ConnessioneAttiva. When
                // neither holds, only the stored settings change and the port is left alone.
                if (SettaggiGlobali.ConnessioneAutomatica || ((!SettaggiGlobali.ConnessioneAutomatica) && SettaggiGlobali.ConnessioneAttiva))
                {
                    IterazioneStrumento.InizializzaCodiciGestioneStrumento();
                    welveVan.Strumento.PFCommConf.ChiudiPorta();
                    welveVan.Strumento.PFCommConf.ImpostaPorta();
                }
                // The lookup uses the model text, which still matches the stripped titles in the
                // array even though ParametriStrumento now holds the full name.
                int MyIndice = RicercaIndiceSezione(Lb_Strumenti.Text);
                ImgStruImpost(MyIndice);
                // Here the form closes once the settings are saved.
                SettaggiGlobali.SalvaImpostazioni();
                Pnl_Message.Visible = false;
                picture1 = false;
                Close();
            }

        }

    }
}
