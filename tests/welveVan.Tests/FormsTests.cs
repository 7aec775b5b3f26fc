using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using welveVan;
using welveVan.CAD;
using welveVan.Libretto;
using Xunit;

namespace welveVan.Tests
{
    /// <summary>
    /// The small windows: licence activation, the new-point preview, the point by coordinates,
    /// the border attributes and the survey geometry view.
    /// </summary>
    public class FormsTests
    {
        const BindingFlags Tutti = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "forms-tests") + Path.DirectorySeparatorChar;

        public FormsTests()
        {
            DatiApplicazione.SchermoLarghezza = 240;
            DatiApplicazione.SchermoAltezza = 320;
            SettaggiGlobali.PFCodeLanguage = "ITA";
            Directory.CreateDirectory(Dir);
            SettaggiGlobali.DirProgramma = Dir;
            DatiLavoro.NumPtRil = 0;
            DatiApplicazione.SelPtTopografico = false;
            DatiApplicazione.Contorno = false;
            SettaggiGlobali.IndiceNote = 0;
        }

        static object Campo(object o, string Nome)
        {
            return o.GetType().GetField(Nome, Tutti).GetValue(o);
        }

        static void Esegui(object o, string Metodo)
        {
            o.GetType().GetMethod(Metodo, Tutti).Invoke(o, new object[] { o, EventArgs.Empty });
        }

        /// <summary>Runs an action and answers each message box it shows; returns how many it showed.</summary>
        internal static int Messaggi(Action Azione)
        {
            int N = 0;
            Timer T = new Timer { Interval = 50 };
            T.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f.GetType().Name == "MessageBoxForm" && f.DialogResult == DialogResult.None) { N++; f.DialogResult = DialogResult.OK; }
            };
            T.Start();
            try { Azione(); }
            finally { T.Dispose(); }
            return N;
        }

        /// <summary>
        /// The main window with only the members these jobs touch (its full construction needs the
        /// whole screen set-up), put where the forms look for it.
        /// </summary>
        static FinLavoro FinestraLavoro()
        {
            FinLavoro Fin = (FinLavoro)FormatterServices.GetUninitializedObject(typeof(FinLavoro));
            GC.SuppressFinalize(Fin);
            Fin.DatiPuntoTopografico = new FinLavoro.PuntoTopografico();
            Fin.Contorno_Temp = new ArrayList();
            foreach (string Nome in new[] { "PN_Disegna", "Pnl_ConfermaPtTopografico", "Pnl_Contorno", "LB_Contorno_NomePT", "TB_PtTopEst", "TB_PtTopNord", "TB_PtTopQuota" })
            {
                FieldInfo f = typeof(FinLavoro).GetField(Nome, Tutti);
                Control c = (Control)Activator.CreateInstance(f.FieldType);
                c.Visible = false;
                f.SetValue(Fin, c);
            }
            Finestre.FinWork = Fin;
            return Fin;
        }

        [Fact]
        public void Activation_WrongCodeKeepsDemoAndIsSaved()
        {
            SettaggiGlobali.FileIni = Dir + "welveVan.INI";
            File.WriteAllText(SettaggiGlobali.FileIni, "[GENERAL]\r\nNumALSU=0\r\n");
            Protezione.SavedCodAttiva = 0;
            Protezione.LicenzaValida(0);
            using (Attiva.pf_AttivaProdotto f = new Attiva.pf_AttivaProdotto())
            {
                f.Show();
                Assert.Equal(Protezione.SerNumDevice.ToString(), ((TextBox)Campo(f, "TB_SerNum")).Text);
                ((TextBox)Campo(f, "TB_CodAttiva")).Text = "12345";
                Esegui(f, "BT_Attiva_Click");
            }
            Assert.Equal(1, Protezione.Demo);
            Assert.Equal(12345, Protezione.SavedCodAttiva);
            Assert.Equal(12345, new Varie.FileIni(SettaggiGlobali.FileIni, 200).LeggiInt("GENERAL", "NumALSU", 0));
        }

        [Fact]
        public void DeviceNumber_SameOnTwoReads()
        {
            long Primo = Protezione.TrovaSerNum();
            // 0 would mean that neither the machine id nor the serial file was found.
            Assert.NotEqual(0, Primo);
            Assert.Equal(Primo, Protezione.TrovaSerNum());
        }

        [Fact]
        public void Preview_DrawsALineWhereItsCoordinatesFall()
        {
            using (SoloGrafica f = new SoloGrafica())
            {
                f.ListaOggetti.Add(String.Format("LN|{0}|{1}|{2}|1|{3:F3}|{4:F3}|{5:F3}|{6:F3}|", 255, 0, 0, 0.0, 0.0, 10.0, 0.0));
                Bitmap Bmp = new Bitmap(241, 121);
                using (Graphics g = Graphics.FromImage(Bmp))
                    typeof(SoloGrafica).GetMethod("DisegnaOggetti", Tutti).Invoke(f, new object[] { g, new Rectangle(0, 0, 240, 120) });
                // E -1..11 with the margin over 240 px gives 20 px/m; N 0 is centred at y 60. The
                // line runs from x 20 (E 0) to x 220 (E 10).
                Assert.Equal(Color.Red.ToArgb(), Bmp.GetPixel(120, 60).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), Bmp.GetPixel(25, 60).ToArgb());
                Assert.Equal(Color.White.ToArgb(), Bmp.GetPixel(15, 60).ToArgb());
                Assert.Equal(Color.White.ToArgb(), Bmp.GetPixel(225, 60).ToArgb());
                Assert.Equal(Color.White.ToArgb(), Bmp.GetPixel(120, 50).ToArgb());
            }
        }

        /// <summary>
        /// Station 100 at (0,0), height 100, oriented on 101 due East read at 100 gon. The new
        /// point 102 typed at (0,10), 1 m below, with the same instrument/prism heights is a
        /// falling sight due North: reading 0 gon, zenith 100 + atan(1/10) = 106.3451 gon,
        /// slope distance √101.
        /// </summary>
        [Fact]
        public void PointByCoordinates_AddsTheReadingBackComputedFromTheStation()
        {
            DatiLavoro.ListaPtAdd("1", "100", 0, 0, 0, "", 1.5, 0, 0, 0, 100, "");
            DatiLavoro.ListaPtAdd("2", "101", 100, 100, 10, "", 1.5, 1.5, 10, 0, 100, "");
            DatiLavoro.Libretto[1].AngCampagna = 100;
            FinLavoro Fin = FinestraLavoro();
            try
            {
                Esegui(Fin, "menuItem23_Click");
                Libretto.PuntoTopografico f = Finestre.CreaPuntoTopografico;
                Assert.Equal("102", ((TextBox)Campo(f, "TB_NomePunto")).Text);
                ((TextBox)Campo(f, "TB_HPrisma")).Text = "1.5";
                Esegui(f, "BT_Conferma_Click");
                Assert.True(DatiApplicazione.SelPtTopografico);
                Assert.True(Fin.Pnl_ConfermaPtTopografico.Visible);

                // East left empty: a warning, and the panel stays open for the coordinates.
                ((TextBox)Campo(Fin, "TB_PtTopNord")).Text = "10";
                Assert.Equal(1, Messaggi(() => Esegui(Fin, "button2_Click")));
                Assert.Equal(2, DatiLavoro.NumPtRil);
                Assert.True(Fin.Pnl_ConfermaPtTopografico.Visible);

                ((TextBox)Campo(Fin, "TB_PtTopEst")).Text = "0";
                ((TextBox)Campo(Fin, "TB_PtTopQuota")).Text = "99";
                Esegui(Fin, "button2_Click");

                Assert.Equal(3, DatiLavoro.NumPtRil);
                DatiLavoro.DatiPunto R = DatiLavoro.Libretto[2];
                Assert.Equal("2", R.Tipo);
                Assert.Equal("102", R.Nome);
                Assert.InRange(R.Dato1, -1e-6, 1e-6);
                Assert.InRange(R.Dato2, 106.3451 - 1e-4, 106.3451 + 1e-4);
                Assert.InRange(R.Dato3, Math.Sqrt(101) - 1e-6, Math.Sqrt(101) + 1e-6);
                Assert.Equal("", Fin.DatiPuntoTopografico.NomePunto);
                Assert.False(Fin.Pnl_ConfermaPtTopografico.Visible);
            }
            finally
            {
                Finestre.FinWork = null;
            }
        }

        /// <summary>
        /// Disegna -> Linea 7 opens the dialog modally; a timer answers it as a user would.
        /// </summary>
        [Fact]
        public void BorderDialog_StartsTheBorderWithTheChosenAttributes()
        {
            // As EditaArchivioLinee6 writes it: each entry followed by a blank line.
            File.WriteAllText(Dir + "Linea6.txt", "Nuova dividente\r\n\r\nParticella §P\r\n\r\n");
            FinLavoro Fin = FinestraLavoro();
            object[] Voci = null;
            int Giri = 0;
            Timer T = new Timer();
            T.Interval = 50;
            T.Tick += delegate
            {
                Linea7Contorni f = Finestre.CADFinContorni;
                if (++Giri > 100) { T.Stop(); if (f != null) f.Close(); return; }
                if (f == null || !f.Visible) return;
                T.Stop();
                ComboBox Cb = (ComboBox)Campo(f, "CB_Linea6");
                Voci = Cb.Items.Cast<object>().ToArray();
                Cb.SelectedIndex = 1;
                ((TextBox)Campo(f, "TB_Particella")).Text = "120";
                ((TextBox)Campo(f, "TB_ParticellaMadre")).Text = "45";
                ((RadioButton)Campo(f, "RB_Rossa")).Checked = true;
                ((RadioButton)Campo(f, "RB_Tratteggiata")).Checked = true;
                Esegui(f, "BT_Conferma_Click");
            };
            try
            {
                T.Start();
                Esegui(Fin, "menuItem24_Click");
            }
            finally
            {
                T.Dispose();
                Finestre.FinWork = null;
            }
            Assert.Equal(new object[] { "Nuova dividente", "Particella §P" }, Voci);
            Assert.Equal("RT", Campo(Fin, "Contorno_TipoLinea"));
            Assert.Equal("Particella §P", Campo(Fin, "Contorno_Linea6"));
            Assert.Equal("120", Campo(Fin, "Contorno_Particella"));
            Assert.Equal("45", Campo(Fin, "Contorno_ParticellaMadre"));
            Assert.True(DatiApplicazione.Contorno);
            Assert.True(((Control)Campo(Fin, "Pnl_Contorno")).Visible);
        }

        /// <summary>
        /// Manual input leaves readings without coordinates. Station 100 reads 101 East and 200
        /// North (10 m, level); station 200 sights back to 100 at 50 gon, so its circle is turned
        /// by 150 gon, and 201 read at 150 gon lies due West of it.
        /// </summary>
        [Fact]
        public void GeometryView_ReducesTheReadingsStationByStation()
        {
            DatiLavoro.ListaPtAdd("1", "100", 0, 0, 0, "", 1.5, 0, 0, 0, 0, "");
            DatiLavoro.ListaPtAdd("2", "101", 100, 100, 10, "", 1.5, 1.5, 0, 0, 0, "");
            DatiLavoro.ListaPtAdd("2", "200", 0, 100, 10, "", 1.5, 1.5, 0, 0, 0, "");
            DatiLavoro.ListaPtAdd("1", "200", 0, 0, 0, "", 1.5, 0, 0, 0, 0, "");
            DatiLavoro.ListaPtAdd("2", "100", 50, 100, 10, "", 1.5, 1.5, 0, 0, 0, "");
            DatiLavoro.ListaPtAdd("2", "201", 150, 100, 10, "", 1.5, 1.5, 0, 0, 0, "");
            using (GeometriaRilievo f = new GeometriaRilievo())
            {
                typeof(GeometriaRilievo).GetMethod("CalcolaPlanimetria", Tutti).Invoke(f, null);
                double[] E = (double[])Campo(f, "PtE");
                double[] N = (double[])Campo(f, "PtN");
                Assert.InRange(E[1], 10 - 1e-6, 10 + 1e-6); Assert.InRange(N[1], -1e-6, 1e-6);
                Assert.InRange(E[3], -1e-6, 1e-6); Assert.InRange(N[3], 10 - 1e-6, 10 + 1e-6);
                Assert.InRange(E[5], -10 - 1e-6, -10 + 1e-6); Assert.InRange(N[5], 10 - 1e-6, 10 + 1e-6);
            }
        }

        /// <summary>
        /// REGISTRA.INI as it ships: NIKON lists its models; BOIF lists none, and choosing it
        /// (model index -1 saved) still lets the choice open again.
        /// </summary>
        [Fact]
        public void InstrumentChoice_ListsTheModels_AndOpensAgainAfterABrandWithNone()
        {
            // The choice takes REGISTRA.INI's path once, from DirDrv as the start sets it.
            SettaggiGlobali.DirDrv = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Drv") + Path.DirectorySeparatorChar;
            typeof(PFGInputStrumento).GetField("Path", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, SettaggiGlobali.DirDrv + "REGISTRA.INI");
            SettaggiGlobali.FileIni = Dir + "welveVan.INI";
            File.WriteAllText(SettaggiGlobali.FileIni, "");
            SettaggiGlobali.ConnessioneAutomatica = SettaggiGlobali.ConnessioneAttiva = false;
            SettaggiGlobali.MarcaImpostata = 8;
            SettaggiGlobali.StrumImpostato = 0;
            using (PFGInputStrumento f = new PFGInputStrumento())
            {
                f.Show();
                Assert.Equal(new[] { "Serie DTM 700", "Serie DTM 800", "Serie DTM 801" }, ((ListBox)Campo(f, "Lb_Strumenti")).Items.Cast<string>());
                ((ListBox)Campo(f, "Lb_Marche")).SelectedIndex = 0;
                Esegui(f, "pictureBox1_Click");
                Esegui(f, "button5_Click");
            }
            Assert.Equal(-1, SettaggiGlobali.StrumImpostato);
            using (PFGInputStrumento f = new PFGInputStrumento())
            {
                f.Show();
                Assert.Empty(((ListBox)Campo(f, "Lb_Strumenti")).Items);
                // Load went through: the model index is set back in range.
                Assert.Equal(0, SettaggiGlobali.StrumImpostato);
            }

            // Without REGISTRA.INI the choice warns and closes, and the instruments read before stay.
            IterazioneStrumento.ListaStrumenti[0].Titolo = "Serie DTM 700";
            typeof(PFGInputStrumento).GetField("Path", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Dir + "MANCA.INI");
            File.Delete(Dir + "MANCA.INI");
            try
            {
                using (PFGInputStrumento f = new PFGInputStrumento())
                    Assert.NotEqual(0, Messaggi(f.Show));
            }
            finally
            {
                typeof(PFGInputStrumento).GetField("Path", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, SettaggiGlobali.DirDrv + "REGISTRA.INI");
            }
            Assert.Equal("Serie DTM 700", IterazioneStrumento.ListaStrumenti[0].Titolo);
            Assert.False(File.Exists(Dir + "MANCA.INI"));
        }
    }
}
