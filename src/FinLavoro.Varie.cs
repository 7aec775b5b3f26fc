using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using welveVan.Libretto; 
using welveVan.Strumento;
using welveVan.Topografia;
using welveVan.CAD;

namespace welveVan
{
    public partial class FinLavoro : Form
    {
        // ************************************************************************************
        // EliminaPerDemo: Limita i numeri di orientamento nel PGC e nel DXF
        //                 per versioni demo // >100 *****************************************
        public bool EliminaPerDemo()
        {
            bool Esporta = true;

            // elimina punti di orientamento inseriti nel libretto (versioni demo)
            if (DatiLavoro.NumPtRil >= Protezione.MaxPointLoad)
            {
                for (int i = 0; i < DatiLavoro.NumPtRil; i++)
                {
                    // Only type "2" points whose name does not start with "PF" (any case) are
                    // candidates. `&` evaluates both sides.
                    if (DatiLavoro.Libretto[i].Tipo == "2" & !DatiLavoro.Libretto[i].Nome.Trim().ToUpper().StartsWith("PF"))
                    {
                        // Names that are multiples of 100 survive, e.g. 100 and 200 stay while 150
                        // is removed.
                        if (Convert.ToDouble(DatiLavoro.Libretto[i].Nome) % 100 != 0)
                        {
                            // The user is asked only before the first removal in a call. Later
                            // removals happen silently.
                            if (UtenteAvvisato == false)
                            {
                                if (MessageBox.Show(Trd.Trad("Proseguendo, alcuni punti andranno persi: continuare?£Continuing some points will be lost: continue?"), Trd.Trad("Versione Dimostrativa£Demo Version"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                {
                                    EliminaElementoDaLibretto(i);
                                    // The next entry has shifted into slot i, so slot i is checked
                                    // again. The loop bound re-reads the shrinking NumPtRil.
                                    i--;
                                    Esporta = true;
                                }
                                else
                                {
                                    // Declining returns false before anything has been removed in
                                    // this call.
                                    return false;
                                }
                            }
                            else
                            {
                                EliminaElementoDaLibretto(i);
                                i--;
                            }
                            UtenteAvvisato = true;
                        }
                    }
                }
                // Reset so the next call asks again.
                UtenteAvvisato = false;
            }
            if (DatiLavoro.NumPtRil >= Protezione.MaxPointLoad)
            {
                MessageBox.Show(Trd.Trad("Attenzione: la struttura del rilievo potrà essere alterata a causa della forzata eliminazione di punti di orientamento.£Caution: the surface texture can be altered by the forced removing of orientation points."), Trd.Trad("Versione Dimostrativa£Demo Version"), MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                DatiLavoro.NumPtRil = 0;
            }
            return Esporta;
        }

        // ************************************************************************************
        // EliminaElementoDaLibretto: Elimina un elemento dal libretto // **********************
        public void EliminaElementoDaLibretto(int indice) // *****************************************
        {
            // Shifts later entries left over indice, which must be in [0, NumPtRil). The old last
            // slot keeps a copy of its entry but lies beyond NumPtRil.
            DatiLavoro.NumPtRil--;
            for (; indice < DatiLavoro.NumPtRil; indice++) DatiLavoro.Libretto[indice] = DatiLavoro.Libretto[indice + 1];
        }

        // ************************************************************************************
        // ColoreParticella: Determina un colore del pennello in base all'area di una particella
        //                   dei risultati catastali // *****************************************
        private Brush ColoreParticella(double AreaParticella)
        {
            try
            {
                // uso di colori più realistici
                int R = 0, G = 0, B = 0;
                if (AreaParticella > 100000)
                {
                    R = 192;
                    G = 255;
                    B = 192;
                }
                else if (AreaParticella < 10)
                {
                    R = 255;
                    G = 0;
                    B = 255;
                }
                else
                {
                    // Between 10 and 100000 the colour fades linearly towards the upper band. For
                    // example, an area of 50000 gives R=223, G=128, B=223, and 100000 meets the
                    // (192,255,192) band exactly. A NaN area reaches this branch and makes
                    // Convert.ToInt32 throw, so black is returned. The caller owns the returned
                    // brush.
                    R = Convert.ToInt32(255 - Math.Ceiling(AreaParticella * 63 / 100000));
                    G = Convert.ToInt32(Math.Ceiling((AreaParticella * 255 / 100000)));
                    B = Convert.ToInt32(255 - Math.Ceiling(AreaParticella * 63 / 100000));
                }
                Brush Ritorno = new SolidBrush(Color.FromArgb(R, G, B));
                return Ritorno;
            }
            catch
            {
                Brush Ritorno = new SolidBrush(Color.FromArgb(0, 0, 0));
                return Ritorno;
            }
        }

        // ************************************************************************************
        // Tmr_AutoSalvataggio_Tick: Salvataggio automatico (vecchia versione) // ******************
        private void Tmr_AutoSalvataggio_Tick(object sender, EventArgs e)
        {
            // Saves on every tick with the second argument true.
            Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), true);
        }

        private void FinLavoro_GotFocus(object sender, EventArgs e)
        {
            // State 10 is the DXF export window, matching FinestraDaDistruggere, so focus is
            // passed back to it. Attiva becomes 1 in every case.
            if (Finestre.Attiva == 10)
            {
                Finestre.FinExportDXF.Focus();
            }
            Finestre.Attiva = 1;
            if (SettaggiGlobali.Lavoro != "")
            {
            }
        }
        // ************************************************************************************
        // FinLavoro_MouseDown: Rileva coordinate mouse per fare pan // ***********************
        private void FinLavoro_MouseDown(object sender, MouseEventArgs e) // ***************************************
        {
            // The pan anchor is taken only when FaseZoomFinestra is 0. Otherwise it keeps its last
            // value.
            if (FaseZoomFinestra == 0)
            {
                SettaggiGlobali.DinPanX = e.X;
                SettaggiGlobali.DinPanY = e.Y;
            }
        }
        // A new press: its KeyUp is acted on, only a repeated KeyUp of the same press is skipped.
        private void FinLavoro_KeyDown(object sender, KeyEventArgs e)
        {
            SaltaCaso = false;
        }

        // ************************************************************************************
        // FinLavoro_KeyUp: Tasti per effettuare zoom manuali // *******************************
        private void FinLavoro_KeyUp(object sender, KeyEventArgs e) // ******************************
        {
            // After each handled key SaltaCaso is set, so a further KeyUp before the next KeyDown
            // is ignored and only clears the flag.
            if (SaltaCaso == true) // Dicono che il tasto up viene premuto due volte
            {
                SaltaCaso = false;
            }
            else
            {
                if (e.KeyCode.ToString() == "Up")
                {
                    // Pans by a quarter of the visible extent and keeps its size, so the zoom is
                    // unchanged. For example, north 1000..1400 gives a step of 100 and becomes
                    // 1100..1500.
                    double Step = (SettaggiGlobali.ActualZoom.MaxNord - SettaggiGlobali.ActualZoom.MinNord) / 4;
                    SettaggiGlobali.ActualZoom.MaxNord += Step;
                    SettaggiGlobali.ActualZoom.MinNord += Step;
                }

                if (e.KeyCode.ToString() == "Down")
                {
                    double Step = (SettaggiGlobali.ActualZoom.MaxNord - SettaggiGlobali.ActualZoom.MinNord) / 4;
                    SettaggiGlobali.ActualZoom.MaxNord -= Step;
                    SettaggiGlobali.ActualZoom.MinNord -= Step;
                }

                if (e.KeyCode.ToString() == "Right")
                {
                    double Step = (SettaggiGlobali.ActualZoom.MaxEst - SettaggiGlobali.ActualZoom.MinEst) / 4;
                    SettaggiGlobali.ActualZoom.MaxEst += Step;
                    SettaggiGlobali.ActualZoom.MinEst += Step;
                }

                if (e.KeyCode.ToString() == "Left")
                {
                    double Step = (SettaggiGlobali.ActualZoom.MaxEst - SettaggiGlobali.ActualZoom.MinEst) / 4;
                    SettaggiGlobali.ActualZoom.MaxEst -= Step;
                    SettaggiGlobali.ActualZoom.MinEst -= Step;
                }
                if (e.KeyCode.ToString() == "Escape")
                {
                    if (MessageBox.Show(Trd.Trad("Uscire dal programma?£Quit?"), DatiApplicazione.Titolo, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        SettaggiGlobali.SalvaImpostazioni();
                        Tmr_AutoSalvataggio.Enabled = false;
                        Tmr_GestTime.Enabled = false;
                        TmrChiusura.Enabled = true;
                    }
                }
                // Redraws after any key, not only arrows. The extents are passed by reference, so
                // DrawGraphic may change them.
                Grafica.DrawGraphic(SDG, SettaggiGlobali.AreaDisegno, ref SettaggiGlobali.ActualZoom.MinEst, ref SettaggiGlobali.ActualZoom.MaxEst, ref SettaggiGlobali.ActualZoom.MinNord, ref SettaggiGlobali.ActualZoom.MaxNord, ref SettaggiGlobali.RappDis);

                SaltaCaso = true;
            }
        }

        // ************************************************************************************
        // TmrChiusura: Timer chiusura automatica per spegnimento Ethernet // ******************
        private void TmrChiusura_Tick(object sender, EventArgs e) // ***************************************
        {
            Win32.StopFullScreen(Finestre.FinWork);

            // Disabled first so the shutdown runs only once.
            TmrChiusura.Enabled = false;
            SalvaPerUscita = true;
            int tent = 0;
            while(true)
            {
                TimeSaveWork = 100;
                // A return of 1 counts as a failed save. Up to 4 attempts with 2-second pauses
                // block the UI thread for at most 6 seconds. Any other result ends the loop.
                if (Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), true) == 1)
                {
                    tent++;
                    if (tent >= 4)
                        break;

                    System.Threading.Thread.Sleep(2000);
                }
                else
                    break;
            }
            
            // NoMessaggi is true only while the port is being closed.
            NoMessaggi = true;

            PFCommConf.ChiudiPorta();
            NoMessaggi = false;
            Close();
            Cursor.Current = Cursors.Default;
            Application.Exit();
        }

        // ************************************************************************************
        // Tmr_AutoSalvataggio_Tick: Salvataggio automatico periodico // *******************
        private void Tmr_AutoSalvataggio_Tick_1(object sender, EventArgs e)
        {
            // This counter rises by one per tick, and saving starts once it passes 600. With a
            // one-second interval the first save comes on the 601st tick. TmrChiusura sets it to
            // 100 before each save.
            Finestre.FinWork.TimeSaveWork++;
            if (Finestre.FinWork.TimeSaveWork > 600)
                Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), false);
        }

        // ************************************************************************************
        // FinestraDaDistruggere: Distrugge una finestra come da parametro passato // **********
        private static void FinestraDaDistruggere(int n)
        {
            // Numbers follow the same window numbering as Finestre.Attiva. Unknown numbers or
            // windows that are null do nothing.
            if (n == 2) if (Finestre.FinProtezione != null) { Finestre.FinProtezione.Dispose(); return; }
            if (n == 3) if (Finestre.FinInputLavoro != null) { Finestre.FinInputLavoro.Dispose(); return; }
            if (n == 4) if (Finestre.FinInputManuale != null) { Finestre.FinInputManuale.Dispose(); return; }
            if (n == 5) if (Finestre.FinEdita != null) { Finestre.FinEdita.Dispose(); return; }
            if (n == 6) if (Finestre.FinImpostaLavoro != null) { Finestre.FinImpostaLavoro.Dispose(); return; }
            if (n == 7) if (Finestre.FinInfo != null) { Finestre.FinInfo.Dispose(); return; }
            if (n == 8) if (Finestre.FinSettaggi != null) { Finestre.FinSettaggi.Dispose(); return; }
            if (n == 10) if (Finestre.FinExportDXF != null) { Finestre.FinExportDXF.Dispose(); return; }
            if (n == 11) if (Finestre.FinExportASCII != null) { Finestre.FinExportASCII.Dispose(); return; }
            if (n == 13) if (Finestre.DiagrammaErrori != null) { Finestre.DiagrammaErrori.Dispose(); return; }
            if (n == 14) if (Finestre.FinExportpfCAD != null) { Finestre.FinExportpfCAD.Dispose(); return; }
            if (n == 15) if (Finestre.FinInputStrum != null) { Finestre.FinInputStrum.Dispose(); return; }
        }

        private void TrasportaDatiInput()
        {
            // Overwrites field angle, zenith and slope distance with the raw Dato1..Dato3 for
            // every point in use.
            for (int i = 0; i < DatiLavoro.NumPtRil; i++)
            {
                DatiLavoro.Libretto[i].AngCampagna = DatiLavoro.Libretto[i].Dato1;
                DatiLavoro.Libretto[i].Zenith = DatiLavoro.Libretto[i].Dato2;
                DatiLavoro.Libretto[i].DistInclinata = DatiLavoro.Libretto[i].Dato3;
            }
        }

        // ************************************************************************************
        // ControlloEsportazione: Effettua dei controlli prima di esportare il lavoro // *******
        private bool ControlloEsportazione() // *************************************************
        {
            if (DatiLavoro.NumPtRil == 0)
            {
                MessageBox.Show(Trd.Trad("Non è presente alcun punto nel libretto.£There is no point in the project."), DatiApplicazione.Titolo);
                return false;
            }

            if (Protezione.Demo == 1)
            {
                // In demo mode the current PGC is copied to the temporary folder, overwriting any
                // previous copy, before it is saved and pruned. This keeps the pre-pruning file.
                File.Copy(SettaggiGlobali.DirLavori + SettaggiGlobali.Lavoro + ".PGC", SettaggiGlobali.DirTMP + SettaggiGlobali.Lavoro + ".tmp", true);
                Lavoro.SalvaDatiLavoro(SettaggiGlobali.DirLavori + SettaggiGlobali.Lavoro + ".PGC", true);
                EliminaPerDemo();
            }

            return true;
        }

        // ************************************************************************************
        // EditaTipologie: Creazione del file delle tipologie // ********************************
        public void EditaTipologie() // *********************************************************
        {
            // The default list is written only when Note.txt is missing, so edits made in the
            // editor persist. Each line is "number:label".
            if (!File.Exists(SettaggiGlobali.DirProgramma + "Note.txt"))
            {
                StreamWriter File = new StreamWriter(SettaggiGlobali.DirProgramma + "Note.txt");
                File.Write("1:PF\r\n");
                File.Write(Trd.Trad("2:Cippo£2:Boundary mark") + "\r\n");
                File.Write(Trd.Trad("3:Spigolo Fabbricato£3:Corner Building") + "\r\n");
                File.Write(Trd.Trad("4:Picchetto£4:Picket") + "\r\n");
                File.Write(Trd.Trad("5:Recinzione£5:Enclosure") + "\r\n");
                File.Write(Trd.Trad("6:Muretto£6:Wall") + "\r\n");
                File.Write(Trd.Trad("7:Ciglio strada£7:Edge road") + "\r\n");
                File.Write(Trd.Trad("8:Ciglio destro£8:Edge right") + "\r\n");
                File.Write(Trd.Trad("9:Ciglio sinistro£9:Edge left") + "\r\n");
                File.Write(Trd.Trad("10:Scarpata£10:Slope") + "\r\n");
                File.Write(Trd.Trad("11:Ciglio fosso£11:Edge ditch") + "\r\n");
                File.Close();
            }
            if (Finestre.pfEditor != null) Finestre.pfEditor.Dispose();
            Finestre.pfEditor = new EditorTesti.Editor();
            Finestre.pfEditor.PathDelFile = SettaggiGlobali.DirProgramma + "Note.txt";
            Finestre.pfEditor.ShowDialog();
            Finestre.pfEditor.Dispose();

            // Reloaded after the modal editor closes, so edits take effect at once.
            SettaggiGlobali.CaricaNote();
        }

        // ************************************************************************************
        // EditaArchivioLinee6: Creazione del file delle linee a 6 caratteri // ******************
        public void EditaArchivioLinee6() // ******************************************************
        {
            // As with Note.txt, the default list is written only when Linea6.txt is missing, so
            // edits made in the editor persist.
            if (!File.Exists(SettaggiGlobali.DirProgramma + "Linea6.txt"))
            {
            StreamWriter file = new StreamWriter(SettaggiGlobali.DirProgramma + "Linea6.txt");
            file.WriteLine(Trd.Trad("Nuova dividente£New partition") + "\r\n");
            file.WriteLine(Trd.Trad("Contorno mappale n°£Mapping unit n°") + "\r\n");
            file.WriteLine(Trd.Trad("Contorno parziale mappale£Partial mapping") + "\r\n");
            file.WriteLine(Trd.Trad("Nuovo fabbricato£New building") + "\r\n");
            file.WriteLine(Trd.Trad("Fabbricato esistente£Existing building") + "\r\n");
            file.WriteLine(Trd.Trad("Dividente particella §M£Part of map divider §M") + "\r\n");
            file.WriteLine(Trd.Trad("Particella §P£Code §P") + "\r\n");
            file.WriteLine(Trd.Trad("Dividente£Divider") + "\r\n");
            file.WriteLine(Trd.Trad("Fabbricato£Building") + "\r\n");
            file.Close();
            }
            if (Finestre.pfEditor != null) Finestre.pfEditor.Dispose();
            Finestre.pfEditor = new EditorTesti.Editor();
            Finestre.pfEditor.PathDelFile = SettaggiGlobali.DirProgramma + "Linea6.txt";
            Finestre.pfEditor.ShowDialog();
            Finestre.pfEditor.Dispose();

            SettaggiGlobali.CaricaNote();
        }
    
        // ******************************************************************************************
        #region Raster
        // ******************************************************************************************

        // ************************************************************************************
        // CaricaAnteprimaRaster: Caricamento BMP o GIF per effettuare l'anteprima alla calibrazione
        //                        del raster // *****************************************************
        public int CaricaAnteprimaRaster(string Path, bool Calibrare)
        {
            // Returns -1 when the BMP header is rejected and -2 when building the preview throws.
            // Everything else returns 0, including a missing file, a path not ending in .BMP (any
            // case) and the memory message below.
            bool Ok = false;

            if (File.Exists(Path))
            {
                try
                {
                    if (Path.ToUpper().EndsWith(".BMP"))
                    {
                        using (FileStream First = File.OpenRead(Path))
                        {
                            try
                            {
                                if (!Raster.CaricaInformazioniBMP(First, ref Raster.LarghezzaImmagineInByte))
                                {
                                    First.Close();
                                    return -1;
                                }

                                // The grid starts at 4.5% of the file width plus 3 cells, e.g.
                                // 2000 pixels gives 93 cells. Height follows the image aspect
                                // ratio plus 4.
                                Raster.MapRasterLenX = (int)(Raster.LarghezzaFile * 0.045) + 3;
                                Raster.MapRasterLenY = (int)(Raster.AltezzaFile / Raster.LarghezzaFile * Raster.MapRasterLenX) + 4;

                                // Shrinks the grid until it fits 154 x 296 units of a 240 x 320
                                // reference screen. Widths are scaled by SchermoLarghezza / 240,
                                // e.g. on a 480-wide screen the limit is 308 pixels.
                                while (Raster.MapRasterLenX * DatiApplicazione.SchermoLarghezza / 240 > 154 * DatiApplicazione.SchermoLarghezza / 240 || Raster.MapRasterLenY * DatiApplicazione.SchermoLarghezza / 240 > 296 * DatiApplicazione.SchermoAltezza / 320)
                                {
                                    Raster.MapRasterLenX--;
                                    Raster.MapRasterLenY = (int)(Raster.AltezzaFile / Raster.LarghezzaFile * Raster.MapRasterLenX) + 4;
                                }

                                Raster.Preview = new bool[Raster.MapRasterLenY * DatiApplicazione.SchermoLarghezza / 240, Raster.MapRasterLenX * DatiApplicazione.SchermoLarghezza / 240];

                                // RappX and RappY are whole source pixels per grid cell in each
                                // direction. RapportoPixel takes the larger, so the whole image
                                // fits the grid.
                                Raster.RappX = Math.Floor(Raster.LarghezzaFile / (Raster.MapRasterLenX * SchermoLarghezza / 240));
                                Raster.RappY = Math.Floor(Raster.AltezzaFile / (Raster.MapRasterLenY * SchermoLarghezza / 240));

                                Raster.RapportoPixel = Raster.RappX > Raster.RappY ? Raster.RappX : Raster.RappY;

                                int RapportoPixelInt = Convert.ToInt32(Raster.RapportoPixel);

                                // Drops one grid column at a time until the rounded pixel ratio
                                // changes, so this loop always shrinks the grid at least once.
                                // Convert.ToInt32 rounds half to even.
                                int RapportoPixelIntOld = RapportoPixelInt;
                                while (RapportoPixelInt == RapportoPixelIntOld)
                                {
                                    Raster.MapRasterLenX--;
                                    Raster.MapRasterLenY = (int)(Raster.AltezzaFile / Raster.LarghezzaFile * Raster.MapRasterLenX) + 4;

                                    Raster.RappX = Math.Floor(Raster.LarghezzaFile / (Raster.MapRasterLenX * SchermoLarghezza / 240));
                                    Raster.RappY = Math.Floor(Raster.AltezzaFile / (Raster.MapRasterLenY * SchermoLarghezza / 240));

                                    Raster.RapportoPixel = Raster.RappX > Raster.RappY ? Raster.RappX : Raster.RappY;
                                    RapportoPixelInt = Convert.ToInt32(Raster.RapportoPixel);
                                }

                                #region Crea su Alloc Disp
                                // Per-cell counters sized to the final grid. Preview was allocated
                                // before the ratio loop and is at least this large.
                                int[,] Ram = new int[Raster.MapRasterLenY * DatiApplicazione.SchermoLarghezza / 240, Raster.MapRasterLenX * DatiApplicazione.SchermoLarghezza / 240];
                                #endregion

                                Raster.Img_Raster = new Rectangle(DatiApplicazione.SchermoLarghezza / 240, 24 * DatiApplicazione.SchermoAltezza / 320, Raster.MapRasterLenX * DatiApplicazione.SchermoLarghezza / 240, Raster.MapRasterLenY * DatiApplicazione.SchermoLarghezza / 240);

                                // Offsets that centre the scaled image inside the preview
                                // rectangle.
                                Raster.XInqPrew = Convert.ToInt32(Raster.Img_Raster.Width - Raster.LarghezzaFile / Raster.RapportoPixel) / 2;
                                Raster.YInqPrew = Convert.ToInt32(Raster.Img_Raster.Height - Raster.AltezzaFile / Raster.RapportoPixel) / 2;

                                int nx = Convert.ToInt32(Raster.Img_Raster.Width / Raster.RapportoPixel);
                                int ny = Convert.ToInt32(Raster.Img_Raster.Height / Raster.RapportoPixel);

                                Raster.DimSelezionePrev = new Rectangle(0, 0, nx, ny);

                                int[] BIt = new int[4];

                                int c = 0, D1 = 0, D2 = 0;

                                byte[] VecGb = new byte[Raster.LarghezzaImmagineInByte - 1];

                                // In this mode set bits (1) are counted and all-zero bytes skip 8
                                // pixels at once. The other branch counts cleared bits and skips
                                // bytes equal to 255.
                                if (Raster.FormatoRGBCompleto == 0)                                        // RGB colori
                                {
                                    while ((BIt[0] = First.ReadByte()) >= 0)
                                    {
                                        // When the next byte would reach the row length, the byte
                                        // just read and the following LarghezzaImmagineInByte - 1
                                        // bytes are dropped, so every second image row is skipped
                                        // and D2 advances by 2. Groups of 4 bytes end exactly at
                                        // the row end only when the row length is a multiple of 4,
                                        // which holds for padded BMP rows.
                                        if (c + 1 >= Raster.LarghezzaImmagineInByte) { D2 = D2 + 2; First.Read(VecGb, 0, Raster.LarghezzaImmagineInByte - 1); D1 = 0; c = 0; continue; }
                                        else c = c + 1;

                                        BIt[1] = First.ReadByte();
                                        BIt[2] = First.ReadByte();
                                        BIt[3] = First.ReadByte();

                                        c = c + 3;
                                        for (int p = 0; p < 4; p++)
                                        {
                                            if (BIt[p] == 0) { D1 = D1 + 8; }
                                            else
                                            {
                                                for (int q = 0; q < 8; q++)
                                                {
                                                    if ((BIt[p] >> (7 - q)) % 2 == 1)
                                                    {

                                                        // Cell indices are pixel position divided by the
                                                        // ratio plus one, clamped to the last row or column.
                                                        // Bytes past the image width, such as row padding,
                                                        // fall into the last column.
                                                        var Alto = D2 / RapportoPixelInt + 1 >= Raster.MapRasterLenY * DatiApplicazione.SchermoLarghezza / 240 ?
                                                            (int)(Raster.MapRasterLenY * DatiApplicazione.SchermoLarghezza / 240 - 1) : (int)(D2 / RapportoPixelInt + 1);

                                                        var Largo = D1 / RapportoPixelInt + 1 >= Raster.MapRasterLenX * DatiApplicazione.SchermoLarghezza / 240 ?
                                                            (int)(Raster.MapRasterLenX * DatiApplicazione.SchermoLarghezza / 240 - 1) : (int)(D1 / RapportoPixelInt + 1);

                                                        Ram[Alto, Largo]++;
                                                    }
                                                    D1 = D1 + 1;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    while ((BIt[0] = First.ReadByte()) >= 0)
                                    {
                                        if (c + 1 >= Raster.LarghezzaImmagineInByte) { D2 = D2 + 2; First.Read(VecGb, 0, Raster.LarghezzaImmagineInByte - 1); D1 = 0; c = 0; continue; }
                                        else c = c + 1;

                                        BIt[1] = First.ReadByte();
                                        BIt[2] = First.ReadByte();
                                        BIt[3] = First.ReadByte();

                                        c = c + 3;
                                        for (int p = 0; p < 4; p++)
                                        {
                                            if (BIt[p] == 255) { D1 = D1 + 8; }
                                            else
                                            {
                                                for (int q = 0; q < 8; q++)
                                                {
                                                    if ((BIt[p] >> (7 - q)) % 2 == 0)
                                                    {

                                                        var Alto = D2 / RapportoPixelInt + 1 >= Raster.MapRasterLenY * DatiApplicazione.SchermoLarghezza / 240 ?
                                                            (int)(Raster.MapRasterLenY * DatiApplicazione.SchermoLarghezza / 240 - 1) : (int)(D2 / RapportoPixelInt + 1);

                                                        var Largo = D1 / RapportoPixelInt + 1 >= Raster.MapRasterLenX * DatiApplicazione.SchermoLarghezza / 240 ?
                                                            (int)(Raster.MapRasterLenX * DatiApplicazione.SchermoLarghezza / 240 - 1) : (int)(D1 / RapportoPixelInt + 1);

                                                        Ram[Alto, Largo]++;
                                                    }
                                                    D1 = D1 + 1;
                                                }
                                            }
                                        }
                                    }
                                }

                                Bitmap bmp = new Bitmap(1, 1);
                                bmp.SetPixel(0, 0, Color.Black);

                                // BMP rows are stored bottom-up, so the source row is flipped with
                                // MapRasterLenY * scale - 1 - uy. A cell is marked only when its
                                // count exceeds 0.2 * RapportoPixel, e.g. a ratio of 10 needs more
                                // than 2 counted pixels.
                                for (var uy = 0; uy < Raster.MapRasterLenY * DatiApplicazione.SchermoLarghezza / 240; uy++)
                                    for (var ux = 0; ux < Raster.MapRasterLenX * DatiApplicazione.SchermoLarghezza / 240; ux++)
                                        if (Ram[Raster.MapRasterLenY * DatiApplicazione.SchermoLarghezza / 240 - 1 - uy, ux] > 0.2 * Raster.RapportoPixel)
                                            Raster.Preview[uy, ux] = true;

                                PreviewRasterOK = true;
                            }
                            catch
                            {
                                return -2;
                            }
                            Ok = true;
                        }
                    }

                    // The calibration dialog opens only after a preview has been built.
                    if (Ok & Calibrare)
                    {
                        if (Finestre.Raster != null) Finestre.Raster.Dispose();
                        Finestre.Raster = new Raster();
                        Finestre.Raster.ShowDialog();
                        Finestre.Raster.Dispose();
                    }

                }
                catch
                {
                    MessageBox.Show("Memoria virtuale esaurita: liberare dello spazio dalla memoria e riprovare (650)", DatiApplicazione.Titolo);
                }
            }
            return 0;
        }

        #endregion

        // ******************************************************************************************
        #region Comunicazione con CAD
        // ******************************************************************************************

        // ************************************************************************************
        // Calcola_InterrogaAngolo: Calcolo Delta di due linee // ****************************
        public static void Calcola_InterrogaAngolo(double[] ListaPunti, int NPunti) // ********
        {
            double BP_e = 0, BP_n = 0, BP_q = 0;
            double LP_e = 0, LP_n = 0, LP_q = 0;
            double AngoloPlanimetrico = 0, AngoloAltimetrico = 0;
            double RettaE = 0, RettaN = 0, NOutH = 0, NOutV = 0, Delta = 0, Delta2 = 0, DeltaZ = 0, DeltaZ2 = 0;

            string Messaggio = "";

            // ListaPunti holds e,n,q triples. With two points it reports the first-to-second
            // direction, and the vertical angle is taken in the profile plane from (0, q1) to (2D
            // distance, q2).
            if (NPunti == 2)
            {
                BP_e = ListaPunti[0];
                BP_n = ListaPunti[1];
                BP_q = ListaPunti[2];
                LP_e = ListaPunti[3];
                LP_n = ListaPunti[4];
                LP_q = ListaPunti[5];
                RettaN = Solutore.Distanza2D(BP_e, BP_n, LP_e, LP_n);
                RettaE = Solutore.Distanza3D(BP_e, BP_n, BP_q, LP_e, LP_n, LP_q);
                AngoloPlanimetrico = Solutore.TrovaAngolo(BP_e, BP_n, LP_e, LP_n);
                AngoloAltimetrico = Solutore.TrovaAngolo(0, BP_q, RettaN, LP_q);
                Messaggio = string.Format(Trd.Trad("Direzione linea (e,n,q)\n {0:F3},{1:F3},{2:F3}\n{3:F3},{4:F3},{5:F3}\n\n£Direction line (e,n,q)\n {0:F3},{1:F3},{2:F3}\n{3:F3},{4:F3},{5:F3}\n\n"),
                                      ListaPunti[0], ListaPunti[1], ListaPunti[2], ListaPunti[3], ListaPunti[4], ListaPunti[5]);
                Messaggio += string.Format(Trd.Trad("Distanza 2D = {0:F3}m.\nDistanza 3D = {1:F3}m.\n\n£2D Distance = {0:F3}m.\n3D Distance = {1:F3}m.\n\n"),
                                         RettaN, RettaE);
                Messaggio += string.Format(Trd.Trad("Direzione E/N (azimuth) = {0:F4}\nInclinazione (Zenith) = {1:F4}£Direction E/N (azimuth) = {0:F4}\n(Zenith) Inclination = {1:F4}"),
                                         Solutore.RadToDeg(AngoloPlanimetrico), Solutore.RadToDeg(AngoloAltimetrico));
                MessageBox.Show(Messaggio, Trd.Trad("Interroga angoli£Angles info"));
            }
            else
            {
                // With three points the second triple is the vertex, and directions are measured
                // from it to the first and third points. At least 9 values are needed.
                BP_e = ListaPunti[3];
                BP_n = ListaPunti[4];
                BP_q = ListaPunti[5];
                LP_e = ListaPunti[0];
                LP_n = ListaPunti[1];
                LP_q = ListaPunti[2];
                NOutH = Solutore.TrovaAngolo(BP_e, BP_n, LP_e, LP_n);
                RettaN = Solutore.Distanza2D(BP_e, BP_n, LP_e, LP_n);
                NOutV = Solutore.TrovaAngolo(0, BP_q, RettaN, LP_q);
                BP_e = ListaPunti[3];
                BP_n = ListaPunti[4];
                BP_q = ListaPunti[5];
                LP_e = ListaPunti[6];
                LP_n = ListaPunti[7];
                LP_q = ListaPunti[8];
                AngoloPlanimetrico = Solutore.TrovaAngolo(BP_e, BP_n, LP_e, LP_n);
                RettaN = Solutore.Distanza2D(BP_e, BP_n, LP_e, LP_n);
                AngoloAltimetrico = Solutore.TrovaAngolo(0, BP_q, RettaN, LP_q);

                Delta = AngoloPlanimetrico - NOutH;
                // Normalises the difference to [0, 2π). For example, directions of 350° and 10°
                // give Delta 20° and Delta2 340°.
                if (Delta < 0) Delta = Delta + 6.283185307179586;
                Delta2 = 6.283185307179586 - Delta;
                DeltaZ = AngoloAltimetrico - NOutV;
                if (DeltaZ < 0) DeltaZ = DeltaZ + 6.283185307179586;
                DeltaZ2 = 6.283185307179586 - DeltaZ;

                Messaggio = string.Format(Trd.Trad("Delta Zenith (angolo verticale) = {0:F4}g.\n\n£Delta Zenith (vertical angle) = {0:F4}g.\n\n"),
                                        Solutore.RadToDeg(Math.Min(DeltaZ, DeltaZ2)) / 360 * 400);
                // Degrees become gons via /360*400, e.g. 20° gives 22.2222 g and 340° gives
                // 377.7778 g.
                Messaggio += string.Format(Trd.Trad("Angolo interno = {0:F4}g.\n\nAngolo esterno = {1:F4}g£Internal angle = {0:F4}g.\n\nExternal angle = {1:F4}g"),
                                         Solutore.RadToDeg(Math.Min(Delta, Delta2)) / 360 * 400, Solutore.RadToDeg(Math.Max(Delta, Delta2)) / 360 * 400);
                // The three-point result is left in Stringa for the caller. Only the two-point
                // case shows a message box.
                Stringa = Messaggio;
            }
        }
        #endregion

        // ******************************************************************************************
        #region Eliminazione
        // ******************************************************************************************

        // ************************************************************************************
        // EliminaRaster: Reset dati del raster // ********************************************
        public void EliminaRaster() // **********************************************************
        {
            DatiLavoro.CancellaDatiCalibrazioneRaster();

            Raster.DirRaster = "";
            // Marks the preview as not loaded. CaricaAnteprimaRaster sets it back only after a
            // successful build.
            PreviewRasterOK = false;
        }

        // ************************************************************************************
        // EliminaDXF: Reset dati del DXF // ***************************************************
        public void EliminaDXF()
        {
            DatiLavoro.CancellaDatiCalibrazioneDXF();

            // Clears both the raw and the processed (Elab) lists and resets all three flags.
            DatiLavoro.DatiRotazioneDXF.Path = "";
            DatiLavoro.DatiRotazioneDXF.DXFLineList.Clear();
            DatiLavoro.DatiRotazioneDXF.DXFPointList.Clear();
            DatiLavoro.DatiRotazioneDXF.DXFTextList.Clear();
            DatiLavoro.DatiRotazioneDXF.DXFVertexPolylineList.Clear();

            DatiLavoro.DatiRotazioneDXF.ElabDXFLineList.Clear();
            DatiLavoro.DatiRotazioneDXF.ElabDXFPointList.Clear();
            DatiLavoro.DatiRotazioneDXF.ElabDXFTextList.Clear();
            DatiLavoro.DatiRotazioneDXF.ElabDXFVertexPolylineList.Clear();

            DatiLavoro.DatiRotazioneDXF.DXF_Caricato = false;
            DatiLavoro.DatiRotazioneDXF.DXF_Calibrato = false;
            DatiLavoro.DatiRotazioneDXF.DXF_Congelato = false;
        }
        #endregion
    }
}
