using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using welveVan.Topografia;
using welveVan.CAD;
using welveVan.Varie;

namespace welveVan
{
    public partial class FinLavoro : Form
    {
        /// <summary>
        /// Central mouse-up handler. It works as a set of state machines keyed on FaseZoomFinestra,
        /// FaseInterrogaAngoli, DatiApplicazione.Comando and DatiApplicazione.Fase, and each click
        /// moves exactly one of them forward. The order of the tests matters. The window-zoom
        /// phases come first, then the pan test, then the toolbar and menu rectangles, then the
        /// angle query, and only after all of these the command picks. Whenever an earlier stage
        /// consumes a click, it returns so that the later stages never see it.
        /// </summary>
        private void FinLavoro_MouseUp(object sender, MouseEventArgs e)
        {
            // Phase 1 of window zoom acts only while StatoMenuZoom is 4. With any other value,
            // FaseZoomFinestra stays 1 and the click drops through to the normal handling below.
            // The zoom then stays armed until a click arrives with StatoMenuZoom at 4.
            if (Finestre.FinWork.FaseZoomFinestra == 1)
            {
                if (SettaggiGlobali.StatoMenuZoom == 4)
                {
                    // The cross marker is drawn only when both of its arms fit inside the drawing
                    // area, so it never paints over the toolbar. The arm length is 4 units on a
                    // 240 x 320 reference screen, scaled by integer arithmetic. On a
                    // 480-pixel-wide screen, 4*480/240 = 8 pixels. On a 300-pixel-wide screen,
                    // 1200/240 = 5 pixels.
                    if ((e.X > SettaggiGlobali.AreaDisegno.Left + 4 * DatiApplicazione.SchermoLarghezza / 240) & 
                        (e.X < SettaggiGlobali.AreaDisegno.Right - 4 * DatiApplicazione.SchermoLarghezza / 240) & 
                        (e.Y > SettaggiGlobali.AreaDisegno.Top + 4 * DatiApplicazione.SchermoAltezza / 320) & 
                        (e.Y < SettaggiGlobali.AreaDisegno.Bottom - 4 * DatiApplicazione.SchermoAltezza / 320))
                    {
                        g.DrawLine(Grafica.Pen_Nero, e.X - 4 * DatiApplicazione.SchermoLarghezza / 240, e.Y, e.X + 4 * DatiApplicazione.SchermoLarghezza / 240, e.Y);
                        g.DrawLine(Grafica.Pen_Nero, e.X, e.Y - 4 * DatiApplicazione.SchermoAltezza / 320, e.X, e.Y + 4 * DatiApplicazione.SchermoAltezza / 320);
                    }
                    VisualizzaMessaggio(Trd.Trad("Zoom finestra: primo punto£Zoom to area: first point"), 2);
                    VisualizzaMessaggio(Trd.Trad("Zoom finestra: secondo punto£Zoom to area: second point"), 1);

                    // The first corner is kept in DinPanX/DinPanY, the same fields the pan test
                    // reads. Phase 2 reads them back as the opposite corner, so nothing may
                    // overwrite them between the two clicks.
                    SettaggiGlobali.DinPanX = e.X;
                    SettaggiGlobali.DinPanY = e.Y;


                    // This return is required. Without it, the first corner click would carry on
                    // into the pan test and the toolbar hit tests.
                    Finestre.FinWork.FaseZoomFinestra = 2;
                    return;
                }
            }
            // This is a separate if rather than an else-if. It cannot run on the same click as
            // phase 1, because phase 1 returns after it sets the phase to 2.
            if (Finestre.FinWork.FaseZoomFinestra == 2)
            {
                // Fase seconda dello zoom Finestra
                // Dopo questa il display Dell'XP deve riaggiornarsi!!!
                double Est1 = 0, Est2 = 0, Nord1 = 0, Nord2 = 0;
                // Pixel-to-ground conversion: East = MinEst + (px - Left) / RappDis. The branch
                // orders the two corners so that Est1 always comes from the right-hand corner and
                // is the larger value. Example: MinEst 1000, Left 0, RappDis 2 pixels per metre,
                // px 200 gives East 1100.
                if (SettaggiGlobali.DinPanX > e.X)
                {
                    Est1 = SettaggiGlobali.ActualZoom.MinEst + (SettaggiGlobali.DinPanX - SettaggiGlobali.AreaDisegno.Left) / SettaggiGlobali.RappDis;
                    Est2 = SettaggiGlobali.ActualZoom.MinEst + (e.X - SettaggiGlobali.AreaDisegno.Left) / SettaggiGlobali.RappDis;
                }
                else
                {
                    Est1 = SettaggiGlobali.ActualZoom.MinEst + (e.X - SettaggiGlobali.AreaDisegno.Left) / SettaggiGlobali.RappDis;
                    Est2 = SettaggiGlobali.ActualZoom.MinEst + (SettaggiGlobali.DinPanX - SettaggiGlobali.AreaDisegno.Left) / SettaggiGlobali.RappDis;
                }

                // Screen Y grows downward while North grows upward, so the corner with the smaller
                // Y becomes Nord1, the larger north. Formula: North = MinNord - (py - Bottom) /
                // RappDis. Example: MinNord 500, Bottom 300, RappDis 2, py 100 gives 500 -
                // (-200)/2 = 600.
                if (SettaggiGlobali.DinPanY > e.Y)
                {
                    Nord1 = SettaggiGlobali.ActualZoom.MinNord - (e.Y - SettaggiGlobali.AreaDisegno.Bottom) / SettaggiGlobali.RappDis;
                    Nord2 = SettaggiGlobali.ActualZoom.MinNord - (SettaggiGlobali.DinPanY - SettaggiGlobali.AreaDisegno.Bottom) / SettaggiGlobali.RappDis;
                }
                else
                {
                    Nord1 = SettaggiGlobali.ActualZoom.MinNord - (SettaggiGlobali.DinPanY - SettaggiGlobali.AreaDisegno.Bottom) / SettaggiGlobali.RappDis;
                    Nord2 = SettaggiGlobali.ActualZoom.MinNord - (e.Y - SettaggiGlobali.AreaDisegno.Bottom) / SettaggiGlobali.RappDis;
                }

                // Setting the phase back to 0 ends the window zoom. The next click is then handled
                // as an ordinary click.
                Finestre.FinWork.FaseZoomFinestra = 0;

                // The old scale belongs to the old extents, so it is cleared before the extents
                // change. ZoomAll below clears it in the same way.
                SettaggiGlobali.RappDis = 0;

                // The maxima take Est1/Nord1 and the minima take Est2/Nord2, so Min stays at or
                // below Max whichever way the rectangle was dragged. A zero-width or zero-height
                // rectangle gives Min equal to Max on that axis.
                SettaggiGlobali.ActualZoom.MaxEst = Est1;
                SettaggiGlobali.ActualZoom.MaxNord = Nord1;

                SettaggiGlobali.ActualZoom.MinEst = Est2;
                SettaggiGlobali.ActualZoom.MinNord = Nord2;
                // Repaint with the new extents.
                this.Refresh();
            }
            else
            {
                // Every click that is not part of a window zoom first closes all drop-down menus
                // and tool panels. A menu button further down then reopens only its own menu. A
                // click anywhere else therefore works as "close menu".
                Menu_Importa.Visible = false;
                Menu_DXF.Visible = false;
                Menu_Esporta.Visible = false;
                Menu_BMP.Visible = false;
                Carica_Calibra_DXF.Visible = false;
                Carica_Calibra_Raster.Visible = false;
                Imp_Strumento.Visible = false;
                PN_Disegna.Visible = false;
                Pnl_Tool.Visible = false;
                Pnl_ElaboraDisegna.Visible = false;
                Pnl_Impostazioni.Visible = false;

                // The click position is kept in form fields. The drawing-area test on the next
                // line is made on these copies.
                EY = e.Y; EX = e.X;
                // Rectangle.Contains counts the left and top edges as inside and the right and
                // bottom edges as outside. The command blocks below use strict comparisons on all
                // four sides, so a click on the left or top edge pixel counts as inside here but
                // not there.
                bool InAreaDisegno = SettaggiGlobali.AreaDisegno.Contains(EX, EY);
                bool CmdTraspSalvato = false;
                // These are the picking commands: 22 coordinates, 300 distance, 301 area, the
                // angle query, and the 3001-3012 new-point commands. When one of them is running
                // and the click lands outside the drawing area, usually on a button,
                // CmdTraspSalva(0) is called once. The call is skipped if CmdTrasp_Active already
                // reports true. CmdTraspSalvato records that this click made the call.
                if (!InAreaDisegno && ((DatiApplicazione.Comando == 300) |
                    (DatiApplicazione.Comando == 22) |
                    (DatiApplicazione.Comando == 301) |
                    (FaseInterrogaAngoli > 0) |
                    (DatiApplicazione.Comando >= 3001 & DatiApplicazione.Comando <= 3012)))
                {
                    if (!CAD.Grafica.CmdTrasp_Active)
                    {
                        CmdTraspSalvato = true;
                        CAD.Grafica.CmdTraspSalva(0);
                    }
                }

                // PassoPan counts clicks since a menu was last opened, because every menu button
                // sets PassoPan to 0 and SaltaPan to true. The first click after the menu opens
                // raises PassoPan to 1, leaves SaltaPan set, and so skips the pan test. The second
                // click raises it to 2 and clears SaltaPan. As a result, a menu selection can
                // never be mistaken for a drag.
                PassoPan = PassoPan + 1L;

                // This is a one-shot flag set elsewhere. It swallows the whole click and clears
                // itself. By this point the menus are already hidden and PassoPan has already been
                // incremented for this click.
                if (SettaggiGlobali.SaltaPassaggio)
                {
                    SettaggiGlobali.SaltaPassaggio = false;
                    return;
                }

                // SaltaPan is cleared only from the second click after a menu opened, as the
                // counter above allows.
                if (SaltaPan & PassoPan > 1L)
                {
                    SaltaPan = false;
                }

                if (!SaltaPan)
                {
                    // The pointer counts as having dragged when it moved more than 3 reference
                    // units from DinPanX/DinPanY on either axis. At 480 x 640 that is more than 6
                    // pixels across or more than 6 pixels down. A drag pans the view and returns,
                    // so it is never also treated as a click on a button or a point.
                    if ((Math.Abs(SettaggiGlobali.DinPanX - e.X) > 3 * SchermoLarghezza / 240 |
                         Math.Abs(SettaggiGlobali.DinPanY - e.Y) > 3 * SchermoAltezza / 320))
                    {
                        // The view follows the pointer. Dragging down by d pixels raises MinNord
                        // by d / RappDis, and dragging right lowers MinEst. Example: a 40-pixel
                        // drag to the right at RappDis 2 moves MinEst 20 m west. Only the minima
                        // change here. The maxima and the scale are handed to DrawGraphic by ref
                        // together with the new minima.
                        SettaggiGlobali.ActualZoom.MinNord = SettaggiGlobali.ActualZoom.MinNord + ((e.Y - SettaggiGlobali.DinPanY) / SettaggiGlobali.RappDis);
                        SettaggiGlobali.ActualZoom.MinEst = SettaggiGlobali.ActualZoom.MinEst - ((e.X - SettaggiGlobali.DinPanX) / SettaggiGlobali.RappDis);
                        Grafica.DrawGraphic(SDG, SettaggiGlobali.AreaDisegno, ref SettaggiGlobali.ActualZoom.MinEst, ref SettaggiGlobali.ActualZoom.MaxEst, ref SettaggiGlobali.ActualZoom.MinNord, ref SettaggiGlobali.ActualZoom.MaxNord, ref SettaggiGlobali.RappDis);
                        return;
                    }
                }


                // In point-selection mode, the click must land on an existing work point. If it
                // does not, the whole click is discarded here, before any toolbar test, so buttons
                // cannot be reached with a miss while this mode is on.
                if (DatiApplicazione.SelPtTopografico)
                {
                    double ptEas = 0, ptNor = 0;
                    double ptQuo = 0;
                    string ptNom = "";
                    // CercaPuntoInLavoro returns true when a work point is found near the click,
                    // and fills East, North, height and name through the ref arguments. The locals
                    // are initialised first because C# requires ref arguments to be definitely
                    // assigned. The same call pattern repeats in every pick below.
                    if (Function.CercaPuntoInLavoro(
                        e.X,
                        e.Y,
                        SettaggiGlobali.AreaDisegno,
                        SettaggiGlobali.ActualZoom.MinEst,
                        SettaggiGlobali.ActualZoom.MaxEst,
                        SettaggiGlobali.ActualZoom.MinNord,
                        SettaggiGlobali.ActualZoom.MaxNord,
                        SettaggiGlobali.RappDis,
                        ref ptEas, ref ptNor,
                        ref ptQuo, ref ptNom))
                    {
                        DatiPuntoTopografico.Est = ptEas;
                        DatiPuntoTopografico.Nord = ptNor;
                        // The height is stored as text. The text boxes below then show East and
                        // North through ToString, so they follow the current culture's number
                        // format.
                        DatiPuntoTopografico.QuotaPunto = ptQuo.ToString();
                    }
                    else
                    {
                        return;
                    }
                    TB_PtTopEst.Text = DatiPuntoTopografico.Est.ToString();
                    TB_PtTopNord.Text = DatiPuntoTopografico.Nord.ToString();
                    TB_PtTopQuota.Text = DatiPuntoTopografico.QuotaPunto;

                    Grafica.DrawGraphic(SDG, SettaggiGlobali.AreaDisegno, ref SettaggiGlobali.ActualZoom.MinEst, ref SettaggiGlobali.ActualZoom.MaxEst, ref SettaggiGlobali.ActualZoom.MinNord, ref SettaggiGlobali.ActualZoom.MaxNord, ref SettaggiGlobali.RappDis);
                }


                // acquisisci Punti per il contorno
                if (DatiApplicazione.Contorno)
                {
                    // The search tolerance for contour points is a twelfth of the north span
                    // currently on screen. With 120 m visible, Diff / 12 = 10. Zooming in
                    // therefore tightens the snap.
                    Diff = SettaggiGlobali.ActualZoom.MaxNord - SettaggiGlobali.ActualZoom.MinNord;
                    Diff2 = SettaggiGlobali.ActualZoom.MaxEst - SettaggiGlobali.ActualZoom.MinEst;
                    Nord1 = SettaggiGlobali.ActualZoom.MinNord - (e.Y - SettaggiGlobali.AreaDisegno.Bottom) / SettaggiGlobali.RappDis;
                    Est1 = SettaggiGlobali.ActualZoom.MinEst + (e.X - SettaggiGlobali.AreaDisegno.Left) / SettaggiGlobali.RappDis;
                    Quota1 = 0;
                    Punto1 = "";
                    string nome = "";
                    // A negative index means no point lies within the tolerance, and the click
                    // ends here. Otherwise the name is appended to Contorno_Temp in click order.
                    // Nothing checks for repeats, so clicking the same point twice adds it twice.
                    int i = Libretto.Lavoro.CercaPuntodaCoor(Est1, Nord1, Diff / 12);
                    if (i < 0)
                    {
                        return;
                    }
                    else
                    {
                        nome = DatiLavoro.Libretto[i].Nome;
                        Contorno_Temp.Add(nome);
                    }

                    // The label always shows the most recently added contour point.
                    LB_Contorno_NomePT.Text = nome;
                    Grafica.DrawGraphic(SDG, SettaggiGlobali.AreaDisegno, ref SettaggiGlobali.ActualZoom.MinEst, ref SettaggiGlobali.ActualZoom.MaxEst, ref SettaggiGlobali.ActualZoom.MinNord, ref SettaggiGlobali.ActualZoom.MaxNord, ref SettaggiGlobali.RappDis);
                }

                // The exit test is a standalone if, not part of the chain below. After a "No"
                // answer, the same click still goes through the Registra/Imposta/... chain. All
                // toolbar rectangles use strict comparisons, so a click on the border pixel of a
                // button misses it.
                if (e.X > RecAltre_Uscita.Left & e.X < RecAltre_Uscita.Right & e.Y > RecAltre_Uscita.Top & e.Y < RecAltre_Uscita.Bottom)
                {
                    // Esco da programma
                    string message = "Uscire dal Programma?";
                    string caption = "selviTra Mobile";
                    MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                    DialogResult result;
                    result = MessageBox.Show(message, caption, buttons, MessageBoxIcon.Exclamation);
                    if (result == DialogResult.Yes)
                    {
                        // Full screen is stopped before the save attempts and the exit.
                        Win32.StopFullScreen(Finestre.FinWork);
                        SettaggiGlobali.SalvaImpostazioni();
                        SalvaPerUscita = true;
                        int Tentativi = 0;
                        // The save is retried only while SalvaDatiLavoro returns 1. Any other
                        // result ends the loop at once. At most four calls are made, with a
                        // 2-second sleep after each of the first three, so the UI thread can block
                        // for about 6 seconds before the program exits regardless of the outcome.
                        while (true)
                        {
                            // TimeSaveWork is set again before every attempt, not once before the
                            // loop.
                            TimeSaveWork = 100;
                            int Esito = Libretto.Lavoro.SalvaDatiLavoro(Libretto.Lavoro.FileLavoro(), true);
                            if (Esito != 1) break;
                            Tentativi = Tentativi + 1;
                            if (Tentativi >= 4) break;
                            Thread.Sleep(2000);
                        }
                        // NoMessaggi is raised only around the port close and lowered right after
                        // it.
                        NoMessaggi = true;
                        welveVan.Strumento.PFCommConf.ChiudiPorta();
                        NoMessaggi = false;

                        // The cursor is restored before Application.Exit, which ends the message
                        // loop.
                        Cursor.Current = Cursors.Default;
                        Application.Exit();
                    }
                }
                // This starts the else-if chain of toolbar buttons, so at most one of them acts
                // per click.
                if (e.X > RecRegistra.Left & e.X < RecRegistra.Right & e.Y > RecRegistra.Top & e.Y < RecRegistra.Bottom)
                {
                    // In demo mode, the manual-input window opens only when EliminaPerDemo returns
                    // true. Before the save, the work file on disk is copied to DirTMP as .tmp,
                    // overwriting any earlier copy. Doing the copy first means the .tmp holds the
                    // file as it was before this save. When EliminaPerDemo returns false, the form
                    // is only repainted.
                    if (Protezione.Demo == 1)
                    {
                        if (EliminaPerDemo())
                        {
                            // Salvo il file lavoro come .tmp (da non eliminare!!)
                            File.Copy(//mettiamo in copia (temporaneo, solo per la demo)
                                SettaggiGlobali.DirLavori + SettaggiGlobali.Lavoro + ".PGC",
                                SettaggiGlobali.DirTMP + SettaggiGlobali.Lavoro + ".tmp", true);

                            Libretto.Lavoro.SalvaDatiLavoro(Libretto.Lavoro.FileLavoro(), true);

                            // Only one manual-input window is referenced at a time, and the
                            // previous one is disposed before a new one is made. Show does not
                            // block, so this handler returns while the window is still open.
                            if (Finestre.FinInputManuale != null) Finestre.FinInputManuale.Dispose();
                            Finestre.FinInputManuale = new Libretto.PFGInputManuale();
                            Finestre.FinInputManuale.Show();
                        }
                        else
                            Refresh();
                    }
                    else
                    {
                        if (Finestre.FinInputManuale != null) Finestre.FinInputManuale.Dispose();
                        Finestre.FinInputManuale = new Libretto.PFGInputManuale();
                        Finestre.FinInputManuale.Show();
                    }
                }
                else if (e.X > RecImposta.Left & e.X < RecImposta.Right & e.Y > RecImposta.Top & e.Y < RecImposta.Bottom)
                {
                    // The settings dialog is modal. The title is rebuilt only after it closes, so
                    // the title reflects DirLavori and Lavoro as the dialog left them.
                    Finestre.FinImpostaLavoro = new Libretto.FinLavImposta();
                    Finestre.FinImpostaLavoro.ShowDialog();
                    Finestre.FinImpostaLavoro.Dispose();

                    this.Text = "selviTra MOBILE 3.00 (15)- [" + SettaggiGlobali.DirLavori + SettaggiGlobali.Lavoro + "]";
                    Refresh();

                }
                else if (e.X > RecTool.Left & e.X < RecTool.Right & e.Y > RecTool.Top & e.Y < RecTool.Bottom)
                {
                    // Because & binds tighter than |, the item is enabled when a DXF is loaded and
                    // not frozen, or when more than 2 points have been surveyed. Example: with no
                    // DXF and NumPtRil = 3, it is enabled.
                    if (DatiLavoro.DatiRotazioneDXF.DXF_Caricato & !DatiLavoro.DatiRotazioneDXF.DXF_Congelato | DatiLavoro.NumPtRil > 2)
                        MI_Elabora_Tracciamento.Enabled = true;
                    else
                        MI_Elabora_Tracciamento.Enabled = false;
                    DisegnaPulsanti();
                    Pnl_Tool.Visible = true;
                    // The tool panel opens under its button, 9 pixels below the icon height. The
                    // Importa, Esporta, DXF and raster menus leave out the 9-pixel gap.
                    Pnl_Tool.Location = new Point(RecTool.X, RecTool.Y + 9 + IL_DDMenu.ImageSize.Height);

                    // This arms the pan skip described above, so the click that picks a menu entry
                    // is not read as a drag.
                    SaltaPan = true;
                    PassoPan = 0;
                }
                else if (e.X > RecElabDis.Left & e.X < RecElabDis.Right & e.Y > RecElabDis.Top & e.Y < RecElabDis.Bottom)
                {
                    DisegnaPulsanti();
                    Pnl_ElaboraDisegna.Visible = true;
                    Pnl_ElaboraDisegna.Location = new Point(RecElabDis.X, RecElabDis.Y + 9 + IL_DDMenu.ImageSize.Height);

                    SaltaPan = true; PassoPan = 0;
                }
                else if (e.X > DDMenuImporta.Left & e.X < DDMenuImporta.Right & e.Y > DDMenuImporta.Top & e.Y < DDMenuImporta.Bottom)
                {
                    DisegnaPulsanti();
                    Menu_Importa.Visible = true;
                    Menu_Importa.Location = new Point(DDMenuImporta.X, DDMenuImporta.Y + IL_DDMenu.ImageSize.Height);

                    SaltaPan = true; PassoPan = 0;
                }
                else if (e.X > DDMenuDisegna.Left & e.X < DDMenuDisegna.Right & e.Y > DDMenuDisegna.Top & e.Y < DDMenuDisegna.Bottom)
                {
                    DisegnaPulsanti();
                    PN_Disegna.Visible = true;
                    PN_Disegna.Location = new Point(DDMenuDisegna.X, DDMenuDisegna.Y + 9 + IL_DDMenu.ImageSize.Height);

                    SaltaPan = true; PassoPan = 0;
                }
                else if (e.X > RecEdita.Left & e.X < RecEdita.Right & e.Y > RecEdita.Top & e.Y < RecEdita.Bottom)
                {
                    // Here the demo copy and save happen before EliminaPerDemo is asked, whereas
                    // for Registra they happen only after it returns true. In demo mode the edit
                    // window is modal, and Attiva stays 5 for as long as it is open.
                    if (Protezione.Demo == 1)
                    {
                        File.Copy(SettaggiGlobali.DirLavori + SettaggiGlobali.Lavoro + ".PGC", SettaggiGlobali.DirTMP + SettaggiGlobali.Lavoro + ".tmp", true);
                        Libretto.Lavoro.SalvaDatiLavoro(Libretto.Lavoro.FileLavoro(), true);
                        if (EliminaPerDemo())
                        {
                            if (Finestre.FinEdita != null) Finestre.FinEdita.Dispose();
                            Finestre.FinEdita = new Libretto.FinLavEdita();
                            Finestre.Attiva = 5;
                            Finestre.FinEdita.ShowDialog();
                            Finestre.FinEdita.Dispose();
                            Finestre.Attiva = 1;

                        }
                        else
                            this.Refresh();
                    }
                    else
                    {
                        // Outside demo mode the edit window is modeless. Show returns at once, so
                        // Attiva is back to 1 while the edit window is still open.
                        if (Finestre.FinEdita != null) Finestre.FinEdita.Dispose();
                        Finestre.FinEdita = new Libretto.FinLavEdita();
                        Finestre.Attiva = 5;
                        Finestre.FinEdita.Show();
                        Finestre.Attiva = 1;
                    }
                }
                else if (e.X > DDMenuRaster.Left & e.X < DDMenuRaster.Right & e.Y > DDMenuRaster.Top & e.Y < DDMenuRaster.Bottom)
                {
                    Menu_BMP.Visible = true;
                    Menu_BMP.Location = new Point(DDMenuRaster.X, DDMenuRaster.Y + IL_DDMenu.ImageSize.Height);
                    // The empty-path test comes before File.Exists. Which raster entries are
                    // enabled depends only on whether that file is present and on the RBRaster_Fai
                    // flag: a loaded raster can always be deleted, and frozen once it is drawn.
                    if (Topografia.Raster.DirRaster != "" && File.Exists(Topografia.Raster.DirRaster))
                    {
                        label42.Enabled = false;
                        label57.Enabled = false;
                        label56.Enabled = true;
                        label52.Enabled = true;
                        if (DatiLavoro.DatiRotazioneRaster.RBRaster_Fai)
                        {
                            label53.Enabled = true;
                            label52.Enabled = true;
                        }
                        else
                        {
                            label53.Enabled = false;
                        }
                    }
                    else
                    {
                        label55.Enabled = true;
                        label57.Enabled = true;
                        label56.Enabled = false;
                        label53.Enabled = false;
                        label52.Enabled = false;
                    }
                    DisegnaPulsanti();

                    SaltaPan = true;
                    PassoPan = 0;
                }
                else if (e.X > DDMenuEsporta.Left & e.X < DDMenuEsporta.Right & e.Y > DDMenuEsporta.Top & e.Y < DDMenuEsporta.Bottom)
                {
                    DisegnaPulsanti();
                    Menu_Esporta.Visible = true;
                    Menu_Esporta.Location = new Point(DDMenuEsporta.X, DDMenuEsporta.Y + IL_DDMenu.ImageSize.Height);

                    SaltaPan = true; PassoPan = 0;
                }
                else if (e.X > DDMenuDXF.Left & e.X < DDMenuDXF.Right & e.Y > DDMenuDXF.Top & e.Y < DDMenuDXF.Bottom)
                {
                    Menu_DXF.Visible = true;
                    Menu_DXF.Location = new Point(DDMenuDXF.X, DDMenuDXF.Y + IL_DDMenu.ImageSize.Height);
                    // The DXF menu entries depend on whether the DXF file still exists on disk.
                    // When it is missing, DXFGeoriferitoBool is cleared together with the entries.
                    if (DatiLavoro.DatiRotazioneDXF.Path != "" && File.Exists(DatiLavoro.DatiRotazioneDXF.Path))
                    {
                        label49.Enabled = false;
                        label42.Enabled = false;
                        pictureBox7.Enabled = false;
                        label48.Enabled = true;
                        label45.Enabled = true;
                        pictureBox10.Enabled = true;
                        if (DatiLavoro.DatiRotazioneDXF.DXF_Calibrato)
                        {
                            label44.Enabled = true;
                            pictureBox9.Enabled = true;
                        }
                        else
                        {
                            label53.Enabled = false;
                            // A georeferenced DXF is drawn without calibration, so it can be frozen too.
                            label44.Enabled = DXFGeoriferitoBool || DatiLavoro.DatiRotazioneDXF.DXF_Congelato;
                        }
                    }
                    else
                    {
                        DXFGeoriferitoBool = false;
                        label42.Enabled = true;
                        pictureBox7.Enabled = true;
                        label43.Enabled = true;
                        pictureBox8.Enabled = true;
                        label49.Enabled = true;
                        label48.Enabled = false;
                        label44.Enabled = false;
                        pictureBox9.Enabled = false;
                        label45.Enabled = false;
                        pictureBox10.Enabled = false;
                    }
                    DisegnaPulsanti();

                    SaltaPan = true; PassoPan = 0;
                }
                else if (e.X > ZoomPiu.Left & e.X < ZoomPiu.Right & e.Y > ZoomPiu.Top & e.Y < ZoomPiu.Bottom)
                {
                    // This is one zoom step. Refresh repaints at the new scale.
                    CAD.Grafica.CambiaZoom("+");
                    this.Refresh();
                }
                else if (e.X > ZoomMeno.Left & e.X < ZoomMeno.Right & e.Y > ZoomMeno.Top & e.Y < ZoomMeno.Bottom)
                {
                    CAD.Grafica.CambiaZoom("-");
                    this.Refresh();
                }
                else if (e.X > ZoomFinestra.Left & e.X < ZoomFinestra.Right & e.Y > ZoomFinestra.Top & e.Y < ZoomFinestra.Bottom)
                {
                    // This arms the window zoom. The next click is taken as the first corner,
                    // subject to the StatoMenuZoom check at the top.
                    VisualizzaMessaggio(Trd.Trad("Zoom finestra: primo punto£Zoom to area: first point"), 1);
                    Finestre.FinWork.FaseZoomFinestra = 1;
                }
                else if (e.X > ZoomAll.Left & e.X < ZoomAll.Right & e.Y > ZoomAll.Top & e.Y < ZoomAll.Bottom)
                {
                    // The extents are set to the full drawing, and the scale is cleared as it is
                    // after a window zoom.
                    CAD.Grafica.ZoomEstensioneMassima(
                        ref SettaggiGlobali.ActualZoom.MinEst,
                        ref SettaggiGlobali.ActualZoom.MaxEst,
                        ref SettaggiGlobali.ActualZoom.MinNord,
                        ref SettaggiGlobali.ActualZoom.MaxNord);
                    SettaggiGlobali.RappDis = 0;
                    this.Refresh();
                }
                else if (FaseInterrogaAngoli == 1)
                {
                    PuntiPerInterrogazioneAngoli[0] = 0;
                    PuntiPerInterrogazioneAngoli[1] = 0;
                    PuntiPerInterrogazioneAngoli[2] = 0;
                    PuntiPerInterrogazioneAngoli[3] = 0;
                    PuntiPerInterrogazioneAngoli[4] = 0;
                    PuntiPerInterrogazioneAngoli[5] = 0;
                    PuntiPerInterrogazioneAngoli[6] = 0;
                    PuntiPerInterrogazioneAngoli[7] = 0;
                    PuntiPerInterrogazioneAngoli[8] = 0;
                    VisualizzaMessaggio(Trd.Trad("Immettere il punto del primo lato£Enter the point of the first side"), 2);
                    VisualizzaMessaggio(Trd.Trad("Immettere il vertice£Enter the vertex"), 1);

                    //acquisisci punto PT1
                    double ptEas = 0, ptNor = 0;
                    double ptQuo = 0;
                    string ptNom = "";
                    // When the click finds no point, the handler returns with the phase unchanged,
                    // and the user simply clicks again.
                    if (Function.CercaPuntoInLavoro(e.X, e.Y, SettaggiGlobali.AreaDisegno,
                        SettaggiGlobali.ActualZoom.MinEst, SettaggiGlobali.ActualZoom.MaxEst,
                        SettaggiGlobali.ActualZoom.MinNord, SettaggiGlobali.ActualZoom.MaxNord,
                        SettaggiGlobali.RappDis, ref ptEas, ref ptNor, ref ptQuo, ref ptNom))
                    {
                        DatiCreazioneNuoviPunti.PT1_Disegna = true;
                        DatiCreazioneNuoviPunti.PT1_X = ptEas;
                        DatiCreazioneNuoviPunti.PT1_Y = ptNor;
                        DatiCreazioneNuoviPunti.PT1_Z = ptQuo;
                        DatiCreazioneNuoviPunti.PT1_Nome = ptNom;

                        // Evidenzio il punto
                        DatiCreazioneNuoviPunti.DisegnaPuntiInMappa(
                            SettaggiGlobali.AreaDisegno, g, false);

                        PuntiPerInterrogazioneAngoli[0] = ptEas;
                        PuntiPerInterrogazioneAngoli[1] = ptNor;
                        PuntiPerInterrogazioneAngoli[2] = ptQuo;
                    }
                    else
                    {
                        return;
                    }

                    // Ground-to-screen is the inverse of the conversion used for the zoom corners:
                    // px = Left + (E - MinEst) * RappDis and py = Bottom - (N - MinNord) *
                    // RappDis. Example: E 1100, MinEst 1000, RappDis 2, Left 0 gives px 200. The
                    // int cast truncates toward zero.
                    int pX = SettaggiGlobali.AreaDisegno.Left + (int)((PuntiPerInterrogazioneAngoli[0] - SettaggiGlobali.ActualZoom.MinEst) * SettaggiGlobali.RappDis);
                    int pY = SettaggiGlobali.AreaDisegno.Bottom + (int)(-(PuntiPerInterrogazioneAngoli[1] - SettaggiGlobali.ActualZoom.MinNord) * SettaggiGlobali.RappDis);

                    // The pick is marked with a cross whose arms are 4 reference units long, the
                    // same size as the window-zoom marker.
                    SDG.DrawLine(Grafica.Pen_Nero, pX - 4 * SchermoLarghezza / 240, pY, pX + 4 * SchermoLarghezza / 240, pY);
                    SDG.DrawLine(Grafica.Pen_Nero, pX, pY - 4 * SchermoAltezza / 320, pX, pY + 4 * SchermoAltezza / 320);
                    FaseInterrogaAngoli = 2;
                }
                else if (FaseInterrogaAngoli == 2)
                {
                    VisualizzaMessaggio(Trd.Trad("Immettere il vertice£Enter the vertex"), 2);
                    VisualizzaMessaggio(Trd.Trad("Immettere il punto del secondo lato£Enter the point of the second side"), 1);

                    double ptEas = 0, ptNor = 0;
                    double ptQuo = 0;
                    string ptNom = "";
                    if (Function.CercaPuntoInLavoro(e.X, e.Y, SettaggiGlobali.AreaDisegno,
                        SettaggiGlobali.ActualZoom.MinEst, SettaggiGlobali.ActualZoom.MaxEst,
                        SettaggiGlobali.ActualZoom.MinNord, SettaggiGlobali.ActualZoom.MaxNord,
                        SettaggiGlobali.RappDis, ref ptEas, ref ptNor, ref ptQuo, ref ptNom))
                    {
                        DatiCreazioneNuoviPunti.PT2_Disegna = true;
                        DatiCreazioneNuoviPunti.PT2_X = ptEas;
                        DatiCreazioneNuoviPunti.PT2_Y = ptNor;
                        DatiCreazioneNuoviPunti.PT2_Z = ptQuo;
                        DatiCreazioneNuoviPunti.PT2_Nome = ptNom;

                        // Evidenzio il punto
                        DatiCreazioneNuoviPunti.DisegnaPuntiInMappa(
                            SettaggiGlobali.AreaDisegno, g, false);

                        PuntiPerInterrogazioneAngoli[3] = ptEas;
                        PuntiPerInterrogazioneAngoli[4] = ptNor;
                        PuntiPerInterrogazioneAngoli[5] = ptQuo;
                    }
                    else
                    {
                        return;
                    }

                    int pX = SettaggiGlobali.AreaDisegno.Left + (int)((PuntiPerInterrogazioneAngoli[3] - SettaggiGlobali.ActualZoom.MinEst) * SettaggiGlobali.RappDis);
                    int pY = SettaggiGlobali.AreaDisegno.Bottom + (int)(-(PuntiPerInterrogazioneAngoli[4] - SettaggiGlobali.ActualZoom.MinNord) * SettaggiGlobali.RappDis);

                    SDG.DrawLine(Grafica.Pen_Nero, pX - 4 * SchermoLarghezza / 240, pY, pX + 4 * SchermoLarghezza / 240, pY);
                    SDG.DrawLine(Grafica.Pen_Nero, pX, pY - 4 * SchermoAltezza / 320, pX, pY + 4 * SchermoAltezza / 320);
                    FaseInterrogaAngoli = 3;
                }
                else if (FaseInterrogaAngoli == 3)
                {
                    VisualizzaMessaggio(Trd.Trad("Immettere il punto del secondo lato£Enter the point of the second side"), 2);

                    double ptEas = 0, ptNor = 0;
                    double ptQuo = 0;
                    string ptNom = "";
                    if (Function.CercaPuntoInLavoro(e.X, e.Y, SettaggiGlobali.AreaDisegno,
                        SettaggiGlobali.ActualZoom.MinEst, SettaggiGlobali.ActualZoom.MaxEst,
                        SettaggiGlobali.ActualZoom.MinNord, SettaggiGlobali.ActualZoom.MaxNord,
                        SettaggiGlobali.RappDis, ref ptEas, ref ptNor, ref ptQuo, ref ptNom))
                    {
                        DatiCreazioneNuoviPunti.PT3_Disegna = true;
                        DatiCreazioneNuoviPunti.PT3_X = ptEas;
                        DatiCreazioneNuoviPunti.PT3_Y = ptNor;
                        DatiCreazioneNuoviPunti.PT3_Z = ptQuo;
                        DatiCreazioneNuoviPunti.PT3_Nome = ptNom;

                        // Evidenzio il punto
                        DatiCreazioneNuoviPunti.DisegnaPuntiInMappa(
                            SettaggiGlobali.AreaDisegno, g, false);

                        // This is called after the last of the three picks. The calculation below
                        // works only on its own copy of the points in
                        // PuntiPerInterrogazioneAngoli.
                        DatiCreazioneNuoviPunti.ResetDatiClasse();

                        PuntiPerInterrogazioneAngoli[6] = ptEas;
                        PuntiPerInterrogazioneAngoli[7] = ptNor;
                        PuntiPerInterrogazioneAngoli[8] = ptQuo;
                    }
                    else
                    {
                        return;
                    }

                    int pX = SettaggiGlobali.AreaDisegno.Left + (int)((PuntiPerInterrogazioneAngoli[6] - SettaggiGlobali.ActualZoom.MinEst) * SettaggiGlobali.RappDis);
                    int pY = SettaggiGlobali.AreaDisegno.Bottom + (int)(-(PuntiPerInterrogazioneAngoli[7] - SettaggiGlobali.ActualZoom.MinNord) * SettaggiGlobali.RappDis);

                    SDG.DrawLine(Grafica.Pen_Nero, pX - 4 * SchermoLarghezza / 240, pY, pX + 4 * SchermoLarghezza / 240, pY);
                    SDG.DrawLine(Grafica.Pen_Nero, pX, pY - 4 * SchermoAltezza / 320, pX, pY + 4 * SchermoAltezza / 320);

                    // Eseguo il calcolo
                    Calcola_InterrogaAngolo(PuntiPerInterrogazioneAngoli, 3);
                    // Lb_DZenith shows Stringa as it stands once Calcola_InterrogaAngolo has
                    // returned. The result panel is centred: client width 480 and panel width 200
                    // give x = 240 - 100 = 140.
                    panel16.Visible = true;
                    panel16.Location = new Point((ClientSize.Width / 2) - (panel16.Size.Width / 2), (ClientSize.Height / 2) - (panel16.Size.Height / 2));
                    Lb_DZenith.Text = Stringa;
                    // Phase 0 ends the query. The next click is handled normally.
                    FaseInterrogaAngoli = 0;
                }
                else if (e.X > RecOsnap.Left & e.X < RecOsnap.Right & e.Y > RecOsnap.Top & e.Y < RecOsnap.Bottom)
                {
                    // The Osnap button flips the setting on every click.
                    SettaggiGlobali.ImpostatoOsnap = !SettaggiGlobali.ImpostatoOsnap;
                    DisegnaPulsanti();
                    this.Refresh();
                }
                else
                {
                    // Command 22 is armed by the coordinates button and needs one pick. It is
                    // cleared only after a point has been found. After a miss it stays armed, and
                    // because of the return, that click reaches no button test below.
                    if (DatiApplicazione.Comando == 22)
                    {
                        //acquisisci punto PT1
                        double ptEas = 0, ptNor = 0;
                        double ptQuo = 0;
                        string ptNom = "";
                        if (Function.CercaPuntoInLavoro(e.X, e.Y, SettaggiGlobali.AreaDisegno,
                            SettaggiGlobali.ActualZoom.MinEst, SettaggiGlobali.ActualZoom.MaxEst,
                            SettaggiGlobali.ActualZoom.MinNord, SettaggiGlobali.ActualZoom.MaxNord,
                            SettaggiGlobali.RappDis, ref ptEas, ref ptNor, ref ptQuo, ref ptNom))
                        {
                            DatiCreazioneNuoviPunti.PT1_Disegna = true;
                            DatiCreazioneNuoviPunti.PT1_X = ptEas;
                            DatiCreazioneNuoviPunti.PT1_Y = ptNor;
                            DatiCreazioneNuoviPunti.PT1_Z = ptQuo;
                            DatiCreazioneNuoviPunti.PT1_Nome = ptNom;

                            // Evidenzio il punto
                            DatiCreazioneNuoviPunti.DisegnaPuntiInMappa(
                                SettaggiGlobali.AreaDisegno, g, false);
                            DatiCreazioneNuoviPunti.ResetDatiClasse();

                            Menu_Tool.Visible = true;
                            Menu_Tool.Location = new Point((ClientSize.Width / 2) - (Menu_Tool.Size.Width / 2), (ClientSize.Height / 2) - (Menu_Tool.Size.Height / 2));
                            LB_Origine.Text = Trd.Trad("Origine: £Origin:") + ptNom + "\n";
                            LB_Est.Text = Trd.Trad("\nEst locale: £\nEast: ") + string.Format("{0:F3}", ptEas);
                            LB_Nord.Text = Trd.Trad("\nNord locale: £\nNorth: ") + string.Format("{0:F3}", ptNor);
                            LB_Quota.Text = Trd.Trad("\nQuota assoluta: £\nHeight: ") + string.Format("{0:F3}", ptQuo);
                        }
                        else
                        {
                            return;
                        }
                        DatiApplicazione.Comando = 0;
                    }

                    // Distance, first pick. This block returns whether the pick succeeds or fails.
                    // While it is armed, a click never reaches the button tests at the end of the
                    // method, though the menu and zoom buttons above still work.
                    if (DatiApplicazione.Comando == 300 & DatiApplicazione.Fase == 1)
                    {
                        //acquisisci punto PT1
                        double ptEas = 0, ptNor = 0;
                        double ptQuo = 0;
                        string ptNom = "";
                        if (Function.CercaPuntoInLavoro(e.X, e.Y, SettaggiGlobali.AreaDisegno,
                            SettaggiGlobali.ActualZoom.MinEst, SettaggiGlobali.ActualZoom.MaxEst,
                            SettaggiGlobali.ActualZoom.MinNord, SettaggiGlobali.ActualZoom.MaxNord,
                            SettaggiGlobali.RappDis, ref ptEas, ref ptNor, ref ptQuo, ref ptNom))
                        {
                            DatiCreazioneNuoviPunti.PT1_Disegna = true;
                            DatiCreazioneNuoviPunti.PT1_X = ptEas;
                            DatiCreazioneNuoviPunti.PT1_Y = ptNor;
                            DatiCreazioneNuoviPunti.PT1_Z = ptQuo;
                            DatiCreazioneNuoviPunti.PT1_Nome = ptNom;

                            // Evidenzio il punto
                            DatiCreazioneNuoviPunti.DisegnaPuntiInMappa(
                                SettaggiGlobali.AreaDisegno, g, false);

                            Est1 = ptEas;
                            Nord1 = ptNor;
                            Quota1 = ptQuo;
                            Punto1 = Trd.Trad("Origine: £Origin:") + ptNom;
                            VisualizzaMessaggio(Trd.Trad("Distanza: Inserire il punto iniziale£Distance: Insert the initial point"), 2);
                            VisualizzaMessaggio(Trd.Trad("Distanza: inserire il punto finale£Distance: Insert the final point"), 1);
                            // Moving to phase 2 happens only after a successful pick, and
                            // Est1/Nord1/Quota1 keep point A until then.
                            DatiApplicazione.Fase = 2;
                        }
                        return;
                    }
                    else if (DatiApplicazione.Comando == 300 & DatiApplicazione.Fase == 2)
                    {
                        //acquisisci punto PT2
                        double ptEas = 0, ptNor = 0;
                        double ptQuo = 0;
                        string ptNom = "";
                        if (Function.CercaPuntoInLavoro(e.X, e.Y, SettaggiGlobali.AreaDisegno,
                            SettaggiGlobali.ActualZoom.MinEst, SettaggiGlobali.ActualZoom.MaxEst,
                            SettaggiGlobali.ActualZoom.MinNord, SettaggiGlobali.ActualZoom.MaxNord,
                            SettaggiGlobali.RappDis, ref ptEas, ref ptNor, ref ptQuo, ref ptNom))
                        {
                            DatiCreazioneNuoviPunti.PT2_Disegna = true;
                            DatiCreazioneNuoviPunti.PT2_X = ptEas;
                            DatiCreazioneNuoviPunti.PT2_Y = ptNor;
                            DatiCreazioneNuoviPunti.PT2_Z = ptQuo;
                            DatiCreazioneNuoviPunti.PT2_Nome = ptNom;

                            // Evidenzio il punto
                            DatiCreazioneNuoviPunti.DisegnaPuntiInMappa(
                                SettaggiGlobali.AreaDisegno, g, false);

                            DatiCreazioneNuoviPunti.ResetDatiClasse();

                            VisualizzaMessaggio(Trd.Trad("Distanza: inserire il punto finale£Distance: Insert the final point"), 2);
                            panel14.Visible = true;
                            panel14.Location = new Point((ClientSize.Width / 2) - (panel14.Size.Width / 2), (ClientSize.Height / 2) - (panel14.Size.Height / 2));
                            panel14.Anchor = AnchorStyles.None;
                            Lb_PtIniz.Text = Trd.Trad("Punto inizio: £Point A: ");
                            Lb_EDist.Text = string.Format("\n  E= {0:F3}\n  N= {1:F3}\n  Q= {2:F3}\n", Est1, Nord1, Quota1);
                            Lb_PtFin.Text = Trd.Trad("Punto fine: £Point B: ");
                            Lb_EDist2.Text = string.Format("\n  E= {0:F3}\n  N= {1:F3}\n  Q= {2:F3}\n", ptEas, ptNor, ptQuo);
                            // Dist3 is the horizontal distance, Dislivel is the height difference
                            // from A to B, and Dist is the slope distance. Example: dE 3, dN 4, dQ
                            // 12 gives 5 m in 2D, 13 m in 3D, and a slope of 12 / 5 * 100 = 240 %.
                            double Dist3 = Math.Sqrt(Math.Pow(ptEas - Est1, 2) + Math.Pow(ptNor - Nord1, 2));
                            double Dislivel = ptQuo - Quota1;
                            double Dist = Math.Sqrt(Math.Pow(Dist3, 2) + Math.Pow(Dislivel, 2));

                            double DirPendHz = 0;
                            // The bearing is in gons, 400 to a full circle, counted clockwise from
                            // north: 100 - atan2(dN, dE) * 200 / pi. Due east gives 100, due north
                            // 0, due south 200, and due west gives -100, which becomes 300. After
                            // the wrap the value lies from 0 up to, but not including, 400.
                            DirPendHz = 100 - Math.Atan2(ptNor - Nord1, ptEas - Est1) / Math.PI * 200;
                            if (DirPendHz > 400) DirPendHz -= 400;
                            if (DirPendHz < 0) DirPendHz += 400;

                            double Pendenza = 0;
                            // The slope is computed only when the horizontal distance is at least
                            // 1e-7 m. Two points on the same plan position report a slope of 0
                            // instead of an infinite or undefined value.
                            if (Math.Abs(Dist3) >= 1e-07) Pendenza = Dislivel / Dist3 * 100;

                            // Both halves of the £-separated text use the same placeholders
                            // {0}-{2}, so either half formats with the same three arguments. Any
                            // edit to one half has to keep them in step.
                            Lb_Dist2D.Text = string.Format(Trd.Trad("Distanza 2D= {0:F3} m.\nDistanza 3D= {1:F3} m.\nDislivello= {2:F3} m.\n£2D Distance= {0:F3} m.\n3D Distance= {1:F3} m.\nDifference in height= {2:F3} m.\n"),
                                                        Dist3, Dist, Dislivel);
                            Lb_Direz.Text = string.Format(Trd.Trad("Direzione= {0:F3} g.\nPendenza= {1:F3} %£Direction= {0:F3} g.\nSlope= {1:F3} %"),
                                                     DirPendHz, Pendenza);

                            // After the result is shown, the command and phase are cleared, so a
                            // further click does not start a new measurement.
                            DatiApplicazione.Comando = 0;
                            DatiApplicazione.Fase = 0;
                            return;
                        }
                        else
                        {
                            return;
                        }
                    }
                    else if (DatiApplicazione.Comando == 301 & DatiApplicazione.Fase >= 1)
                    {
                        if (e.X > SettaggiGlobali.AreaDisegno.Left &
                            e.X < SettaggiGlobali.AreaDisegno.Right &
                            e.Y > SettaggiGlobali.AreaDisegno.Top &
                            e.Y < SettaggiGlobali.AreaDisegno.Bottom)
                        {
                            //acquisisci punto
                            double ptEas = 0, ptNor = 0;
                            double ptQuo = 0;
                            string ptNom = "";

                            if (Function.CercaPuntoInLavoro(e.X, e.Y, SettaggiGlobali.AreaDisegno,
                                SettaggiGlobali.ActualZoom.MinEst, SettaggiGlobali.ActualZoom.MaxEst,
                                SettaggiGlobali.ActualZoom.MinNord, SettaggiGlobali.ActualZoom.MaxNord,
                                SettaggiGlobali.RappDis, ref ptEas, ref ptNor, ref ptQuo, ref ptNom))
                            {
                                DatiCreazioneNuoviPunti.PT1_Disegna = true;
                                DatiCreazioneNuoviPunti.PT1_X = ptEas;
                                DatiCreazioneNuoviPunti.PT1_Y = ptNor;
                                DatiCreazioneNuoviPunti.PT1_Z = ptQuo;
                                DatiCreazioneNuoviPunti.PT1_Nome = ptNom;

                                // Evidenzio il punto
                                DatiCreazioneNuoviPunti.DisegnaPuntiInMappa(
                                    SettaggiGlobali.AreaDisegno, g, false);

                                Est1 = ptEas;
                                Nord1 = ptNor;
                                Quota1 = ptQuo;
                                Punto1 = Trd.Trad("Origine: £Origin:") + ptNom;

                                // The prompts read NumPtArea after AreaAddPt has run. The
                                // next-point prompt asks for NumPtArea + 1.
                                AreaAddPt(Est1, Nord1, Quota1);
                                if (NumPtArea == 1)
                                    VisualizzaMessaggio(Trd.Trad("Area: inserire il primo punto£Area: insert the first point"), 2);
                                if (NumPtArea > 0)
                                    VisualizzaMessaggio(string.Format(Trd.Trad("Area: inserire il punto {0}£Area: insert the point {0}"), NumPtArea), 2);
                                VisualizzaMessaggio(string.Format(Trd.Trad("Area: inserire il punto {0}£Area: insert the point {0}"), NumPtArea + 1), 1);
                            }
                            // This runs on every click inside the drawing area, hit or miss.
                            DatiCreazioneNuoviPunti.ResetDatiClasse();
                            return;
                        }
                    }
                    else if (DatiApplicazione.Comando == 3001)
                    {
                        //Punto medio
                        if (DatiApplicazione.Fase == 1 || DatiApplicazione.Fase == 2)
                        {
                            if (e.X > SettaggiGlobali.AreaDisegno.Left &
                                e.X < SettaggiGlobali.AreaDisegno.Right &
                                e.Y > SettaggiGlobali.AreaDisegno.Top &
                                e.Y < SettaggiGlobali.AreaDisegno.Bottom)
                            {
                                //acquisisci punto
                                double ptEas = 0, ptNor = 0;
                                double ptQuo = 0;
                                string ptNom = "";

                                if (Function.CercaPuntoInLavoro(e.X, e.Y, SettaggiGlobali.AreaDisegno,
                                    SettaggiGlobali.ActualZoom.MinEst, SettaggiGlobali.ActualZoom.MaxEst,
                                    SettaggiGlobali.ActualZoom.MinNord, SettaggiGlobali.ActualZoom.MaxNord,
                                    SettaggiGlobali.RappDis, ref ptEas, ref ptNor, ref ptQuo, ref ptNom))
                                {
                                    if (DatiApplicazione.Fase == 1)
                                    {
                                        DatiCreazioneNuoviPunti.PT1_Disegna = true;
                                        DatiCreazioneNuoviPunti.PT1_X = ptEas;
                                        DatiCreazioneNuoviPunti.PT1_Y = ptNor;
                                        DatiCreazioneNuoviPunti.PT1_Z = ptQuo;
                                        DatiCreazioneNuoviPunti.PT1_Nome = ptNom;
                                    }
                                    else if (DatiApplicazione.Fase == 2)
                                    {
                                        DatiCreazioneNuoviPunti.PT2_Disegna = true;
                                        DatiCreazioneNuoviPunti.PT2_X = ptEas;
                                        DatiCreazioneNuoviPunti.PT2_Y = ptNor;
                                        DatiCreazioneNuoviPunti.PT2_Z = ptQuo;
                                        DatiCreazioneNuoviPunti.PT2_Nome = ptNom;
                                    }
                                }
                                else
                                {
                                    return;
                                }

                                // Evidenzio i punti
                                DatiCreazioneNuoviPunti.DisegnaPuntiInMappa(
                                    SettaggiGlobali.AreaDisegno, g, false);

                                if (DatiApplicazione.Fase == 1)
                                {
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto A£Select A point"), false, Grafica.Bru_Nero, 1);
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto B£Select B point"), true, Grafica.Bru_Nero, 1);
                                    DatiApplicazione.Fase++;
                                    return;
                                }
                                else if (DatiApplicazione.Fase == 2)
                                {
                                    VisualizzaMessaggioInRighe("PUNTO MEDIO DI UN SEGMENTO£MIDDLE POINT OF A SEGMENT", false, Grafica.Bru_Rosso, 0);
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto B£Select B point"), false, Grafica.Bru_Nero, 1);

                                    DatiCreazioneNuoviPunti.PT_new_Disegna = true;
                                    // The midpoint averages all three coordinates, height
                                    // included. Example: A (100, 200, 10) and B (110, 220, 14)
                                    // give (105, 210, 12).
                                    DatiCreazioneNuoviPunti.PT_new_X = (DatiCreazioneNuoviPunti.PT1_X + DatiCreazioneNuoviPunti.PT2_X) / 2;
                                    DatiCreazioneNuoviPunti.PT_new_Y = (DatiCreazioneNuoviPunti.PT1_Y + DatiCreazioneNuoviPunti.PT2_Y) / 2;
                                    DatiCreazioneNuoviPunti.PT_new_Z = (DatiCreazioneNuoviPunti.PT1_Z + DatiCreazioneNuoviPunti.PT2_Z) / 2;

                                    Pnl_Status.Visible = true;
                                    Pnl_Status.Location = new Point((ClientSize.Width / 2) - (Pnl_Status.Size.Width / 2),
                                        (ClientSize.Height / 2) - (Pnl_Status.Size.Height / 2));

                                    Lb_Status.Text = string.Format(Trd.Trad("PUNTO MEDIO DI UN SEGMENTO\n\nCoordinate nuovo punto:\n£MIDDLE POINT OF A SEGMENT \n\nCoordinate of new point:\n") +
                                        Trd.Trad("E: {0:F3}\nN: {1:F3}\nQ: {2:F3}\n\nAggiornare il libretto con il nuovo punto?£E: {0:F3}\nN: {1:F3}\nQ: {2:F3}\n\nUpdate the project with the new point?"),
                                        DatiCreazioneNuoviPunti.PT_new_X, DatiCreazioneNuoviPunti.PT_new_Y, DatiCreazioneNuoviPunti.PT_new_Z);
                                    // With Fase left at 2, a further click on the drawing area
                                    // replaces B and recomputes the midpoint.
                                    Refresh();
                                    return;
                                }
                            }
                        }
                    }
                    else if (DatiApplicazione.Comando == 3002)
                    {
                        //Allungamento
                        if (DatiApplicazione.Fase == 1 || DatiApplicazione.Fase == 2)
                        {
                            if (e.X > SettaggiGlobali.AreaDisegno.Left &
                                e.X < SettaggiGlobali.AreaDisegno.Right &
                                e.Y > SettaggiGlobali.AreaDisegno.Top &
                                e.Y < SettaggiGlobali.AreaDisegno.Bottom)
                            {
                                //acquisisci punto
                                double ptEas = 0, ptNor = 0;
                                double ptQuo = 0;
                                string ptNom = "";

                                if (Function.CercaPuntoInLavoro(e.X, e.Y, SettaggiGlobali.AreaDisegno,
                                    SettaggiGlobali.ActualZoom.MinEst, SettaggiGlobali.ActualZoom.MaxEst,
                                    SettaggiGlobali.ActualZoom.MinNord, SettaggiGlobali.ActualZoom.MaxNord,
                                    SettaggiGlobali.RappDis, ref ptEas, ref ptNor, ref ptQuo, ref ptNom))
                                {
                                    if (DatiApplicazione.Fase == 1)
                                    {
                                        DatiCreazioneNuoviPunti.PT1_Disegna = true;
                                        DatiCreazioneNuoviPunti.PT1_X = ptEas;
                                        DatiCreazioneNuoviPunti.PT1_Y = ptNor;
                                        DatiCreazioneNuoviPunti.PT1_Z = ptQuo;
                                        DatiCreazioneNuoviPunti.PT1_Nome = ptNom;
                                    }
                                    else if (DatiApplicazione.Fase == 2)
                                    {
                                        DatiCreazioneNuoviPunti.PT2_Disegna = true;
                                        DatiCreazioneNuoviPunti.PT2_X = ptEas;
                                        DatiCreazioneNuoviPunti.PT2_Y = ptNor;
                                        DatiCreazioneNuoviPunti.PT2_Z = ptQuo;
                                        DatiCreazioneNuoviPunti.PT2_Nome = ptNom;
                                    }
                                }
                                else
                                {
                                    return;
                                }

                                // Evidenzio i punti
                                DatiCreazioneNuoviPunti.DisegnaPuntiInMappa(
                                    SettaggiGlobali.AreaDisegno, g, false);

                                if (DatiApplicazione.Fase == 1)
                                {
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto A£Select A point"), false, Grafica.Bru_Nero, 1);
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto B£Select B point"), true, Grafica.Bru_Nero, 1);
                                    DatiApplicazione.Fase++;
                                    return;
                                }
                                else if (DatiApplicazione.Fase == 2)
                                {
                                    VisualizzaMessaggioInRighe("ALLUNGAMENTO DI UN SEGMENTO AB", false, Grafica.Bru_Rosso, 0);
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto B£Select B point"), false, Grafica.Bru_Nero, 1);

                                    // The helper panel covers the whole client area. The extension
                                    // itself is entered in Pnl_NP_Allungamento.
                                    Pnl_NuoviPuntiUtil.Width = ClientSize.Width;
                                    Pnl_NuoviPuntiUtil.Height = ClientSize.Height;
                                    Pnl_NuoviPuntiUtil.Visible = true;

                                    Pnl_NP_Allungamento.Width = ClientSize.Width;
                                    Pnl_NP_Allungamento.Height = ClientSize.Height;
                                    Pnl_NP_Allungamento.Visible = true;

                                    // The panel takes Pnl_NP_Cerchio3Pt's current location. The
                                    // panels for commands 3002 and 3006-3012 all sit wherever that
                                    // panel last was: its designer position, or the one set when a
                                    // three-point circle was started.
                                    Pnl_NP_Allungamento.Location = Pnl_NP_Cerchio3Pt.Location;

                                }
                                // This block has no return, so after the refresh the click also
                                // goes through the button tests at the end of the method.
                                Refresh();
                            }
                        }
                    }
                    else if (DatiApplicazione.Comando == 3003)
                    {
                        //Intersezione 2 allineamenti
                        if (DatiApplicazione.Fase == 1 || DatiApplicazione.Fase == 2 || DatiApplicazione.Fase == 3 || DatiApplicazione.Fase == 4)
                        {
                            if (e.X > SettaggiGlobali.AreaDisegno.Left &
                                e.X < SettaggiGlobali.AreaDisegno.Right &
                                e.Y > SettaggiGlobali.AreaDisegno.Top &
                                e.Y < SettaggiGlobali.AreaDisegno.Bottom)
                            {
                                //acquisisci punto
                                double ptEas = 0, ptNor = 0;
                                double ptQuo = 0;
                                string ptNom = "";

                                if (Function.CercaPuntoInLavoro(e.X, e.Y, SettaggiGlobali.AreaDisegno,
                                    SettaggiGlobali.ActualZoom.MinEst, SettaggiGlobali.ActualZoom.MaxEst,
                                    SettaggiGlobali.ActualZoom.MinNord, SettaggiGlobali.ActualZoom.MaxNord,
                                    SettaggiGlobali.RappDis, ref ptEas, ref ptNor, ref ptQuo, ref ptNom))
                                {
                                    if (DatiApplicazione.Fase == 1)
                                    {
                                        DatiCreazioneNuoviPunti.PT1_Disegna = true;
                                        DatiCreazioneNuoviPunti.PT1_X = ptEas;
                                        DatiCreazioneNuoviPunti.PT1_Y = ptNor;
                                        DatiCreazioneNuoviPunti.PT1_Z = ptQuo;
                                        DatiCreazioneNuoviPunti.PT1_Nome = ptNom;
                                    }
                                    else if (DatiApplicazione.Fase == 2)
                                    {
                                        DatiCreazioneNuoviPunti.PT2_Disegna = true;
                                        DatiCreazioneNuoviPunti.PT2_X = ptEas;
                                        DatiCreazioneNuoviPunti.PT2_Y = ptNor;
                                        DatiCreazioneNuoviPunti.PT2_Z = ptQuo;
                                        DatiCreazioneNuoviPunti.PT2_Nome = ptNom;
                                    }
                                    else if (DatiApplicazione.Fase == 3)
                                    {
                                        DatiCreazioneNuoviPunti.PT3_Disegna = true;
                                        DatiCreazioneNuoviPunti.PT3_X = ptEas;
                                        DatiCreazioneNuoviPunti.PT3_Y = ptNor;
                                        DatiCreazioneNuoviPunti.PT3_Z = ptQuo;
                                        DatiCreazioneNuoviPunti.PT3_Nome = ptNom;
                                    }
                                    else if (DatiApplicazione.Fase == 4)
                                    {
                                        DatiCreazioneNuoviPunti.PT4_Disegna = true;
                                        DatiCreazioneNuoviPunti.PT4_X = ptEas;
                                        DatiCreazioneNuoviPunti.PT4_Y = ptNor;
                                        DatiCreazioneNuoviPunti.PT4_Z = ptQuo;
                                        DatiCreazioneNuoviPunti.PT4_Nome = ptNom;
                                    }
                                }
                                else
                                {
                                    return;
                                }

                                // Evidenzio i punti
                                DatiCreazioneNuoviPunti.DisegnaPuntiInMappa(
                                    SettaggiGlobali.AreaDisegno, g, false);

                                if (DatiApplicazione.Fase == 1)
                                {
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto A£Select A point"), false, Grafica.Bru_Nero, 1);
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto B£Select B point"), true, Grafica.Bru_Nero, 1);
                                    DatiApplicazione.Fase++;
                                    return;
                                }
                                else if (DatiApplicazione.Fase == 2)
                                {
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto B£Select B point"), false, Grafica.Bru_Nero, 1);
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto P£Select P point"), true, Grafica.Bru_Nero, 1);
                                    DatiApplicazione.Fase++;
                                    return;
                                }
                                else if (DatiApplicazione.Fase == 3)
                                {
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto P£Select P point"), false, Grafica.Bru_Nero, 1);
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto Q£Select Q point"), true, Grafica.Bru_Nero, 1);
                                    DatiApplicazione.Fase++;
                                    return;
                                }
                                else if (DatiApplicazione.Fase == 4)
                                {
                                    //Eseguo il calcolo
                                    VisualizzaMessaggioInRighe("INTERSEZIONE DI 2 ALLINEAMENTI", false, Grafica.Bru_Rosso, 0);
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto Q£Select Q point"), false, Grafica.Bru_Nero, 1);
                                    // The new point is the crossing of line A-B with line P-Q. A
                                    // false result is reported as parallel segments and no new
                                    // point is shown. The height of the new point is set to 0, not
                                    // taken from the picks.
                                    if (Matematica.IntersezRetteP(
                                        DatiCreazioneNuoviPunti.PT1_X, DatiCreazioneNuoviPunti.PT1_Y, DatiCreazioneNuoviPunti.PT2_X, DatiCreazioneNuoviPunti.PT2_Y,
                                        DatiCreazioneNuoviPunti.PT3_X, DatiCreazioneNuoviPunti.PT3_Y, DatiCreazioneNuoviPunti.PT4_X, DatiCreazioneNuoviPunti.PT4_Y,
                                        ref DatiCreazioneNuoviPunti.PT_new_X, ref DatiCreazioneNuoviPunti.PT_new_Y))
                                    {
                                        DatiCreazioneNuoviPunti.PT_new_Disegna = true;
                                        DatiCreazioneNuoviPunti.PT_new_Z = 0;

                                        Pnl_Status.Visible = true;
                                        Pnl_Status.Location = new Point((ClientSize.Width / 2) - (Pnl_Status.Size.Width / 2),
                                            (ClientSize.Height / 2) - (Pnl_Status.Size.Height / 2));

                                        Lb_Status.Text = string.Format("INTERSEZIONE DI 2 ALLINEAMENTI\n\nCoordinate nuovo punto:\n" +
                                        Trd.Trad("E: {0:F3}\nN: {1:F3}\nQ: {2:F3}\n\nAggiornare il libretto con il nuovo punto?£E: {0:F3}\nN: {1:F3}\nQ: {2:F3}\n\nUpdate the project with the new point?"),
                                            DatiCreazioneNuoviPunti.PT_new_X, DatiCreazioneNuoviPunti.PT_new_Y, DatiCreazioneNuoviPunti.PT_new_Z);
                                    }
                                    else
                                    {
                                        MessageBox.Show(Trd.Trad("Attenzione!\n\nNon è possibile effettuare il calcolo poiché i segmenti sono paralleli (156)£Caution!\n\n Impossible to calculate the segments, they are parallel (156)"),
                                            Trd.Trad("Creazione nuovi punti£Creating new points"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                                    }
                                    // With Fase left at 4, a further click picks Q again and
                                    // recomputes.
                                    Refresh();
                                    return;
                                }
                            }
                        }
                    }
                    else if (DatiApplicazione.Comando == 3004)
                    {
                        //Parallelogramma
                        if (DatiApplicazione.Fase == 1 || DatiApplicazione.Fase == 2 || DatiApplicazione.Fase == 3)
                        {
                            if (e.X > SettaggiGlobali.AreaDisegno.Left &
                                e.X < SettaggiGlobali.AreaDisegno.Right &
                                e.Y > SettaggiGlobali.AreaDisegno.Top &
                                e.Y < SettaggiGlobali.AreaDisegno.Bottom)
                            {
                                //acquisisci punto
                                double ptEas = 0, ptNor = 0;
                                double ptQuo = 0;
                                string ptNom = "";

                                if (Function.CercaPuntoInLavoro(e.X, e.Y, SettaggiGlobali.AreaDisegno,
                                    SettaggiGlobali.ActualZoom.MinEst, SettaggiGlobali.ActualZoom.MaxEst,
                                    SettaggiGlobali.ActualZoom.MinNord, SettaggiGlobali.ActualZoom.MaxNord,
                                    SettaggiGlobali.RappDis, ref ptEas, ref ptNor, ref ptQuo, ref ptNom))
                                {
                                    if (DatiApplicazione.Fase == 1)
                                    {
                                        DatiCreazioneNuoviPunti.PT1_Disegna = true;
                                        DatiCreazioneNuoviPunti.PT1_X = ptEas;
                                        DatiCreazioneNuoviPunti.PT1_Y = ptNor;
                                        DatiCreazioneNuoviPunti.PT1_Z = ptQuo;
                                        DatiCreazioneNuoviPunti.PT1_Nome = ptNom;
                                    }
                                    else if (DatiApplicazione.Fase == 2)
                                    {
                                        DatiCreazioneNuoviPunti.PT2_Disegna = true;
                                        DatiCreazioneNuoviPunti.PT2_X = ptEas;
                                        DatiCreazioneNuoviPunti.PT2_Y = ptNor;
                                        DatiCreazioneNuoviPunti.PT2_Z = ptQuo;
                                        DatiCreazioneNuoviPunti.PT2_Nome = ptNom;
                                    }
                                    else if (DatiApplicazione.Fase == 3)
                                    {
                                        DatiCreazioneNuoviPunti.PT3_Disegna = true;
                                        DatiCreazioneNuoviPunti.PT3_X = ptEas;
                                        DatiCreazioneNuoviPunti.PT3_Y = ptNor;
                                        DatiCreazioneNuoviPunti.PT3_Z = ptQuo;
                                        DatiCreazioneNuoviPunti.PT3_Nome = ptNom;
                                    }
                                }
                                else
                                {
                                    return;
                                }

                                // Evidenzio i punti
                                DatiCreazioneNuoviPunti.DisegnaPuntiInMappa(
                                    SettaggiGlobali.AreaDisegno, g, true);

                                if (DatiApplicazione.Fase == 1)
                                {
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto A£Select A point"), false, Grafica.Bru_Nero, 1);
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto B£Select B point"), true, Grafica.Bru_Nero, 1);
                                    DatiApplicazione.Fase++;
                                    return;
                                }
                                else if (DatiApplicazione.Fase == 2)
                                {
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto B£Select B point"), false, Grafica.Bru_Nero, 1);
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto P£Select P point"), true, Grafica.Bru_Nero, 1);
                                    DatiApplicazione.Fase++;
                                    return;
                                }
                                else if (DatiApplicazione.Fase == 3)
                                {
                                    VisualizzaMessaggioInRighe("4° PUNTO DI UN PARALLELOGRAMMO", false, Grafica.Bru_Rosso, 0);
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto P£Select P point"), false, Grafica.Bru_Nero, 1);

                                    //Eseguo il calcolo
                                    double PuntoMediox = (DatiCreazioneNuoviPunti.PT1_X + DatiCreazioneNuoviPunti.PT3_X) / 2d;
                                    double PuntoMedioy = (DatiCreazioneNuoviPunti.PT1_Y + DatiCreazioneNuoviPunti.PT3_Y) / 2d;
                                    double PuntoMedioz = (DatiCreazioneNuoviPunti.PT1_Z + DatiCreazioneNuoviPunti.PT3_Z) / 2d;

                                    // The new point is placed at distance |BM| from M along
                                    // ParalAng. If B coincides with M, the distance is 0 and the
                                    // new point is M itself, whatever the angle.
                                    double ParalDis = Solutore.Distanza2D(DatiCreazioneNuoviPunti.PT2_X, DatiCreazioneNuoviPunti.PT2_Y, PuntoMediox, PuntoMedioy);
                                    double ParalAng = Solutore.TrovaAngolo(DatiCreazioneNuoviPunti.PT2_X, DatiCreazioneNuoviPunti.PT2_Y, PuntoMediox, PuntoMedioy);

                                    DatiCreazioneNuoviPunti.PT_new_Disegna = true;
                                    DatiCreazioneNuoviPunti.PT_new_X = PuntoMediox + ParalDis *
                                        Math.Cos(ParalAng);
                                    DatiCreazioneNuoviPunti.PT_new_Y = PuntoMedioy + ParalDis *
                                        Math.Sin(ParalAng);
                                    // This is 2 * M.Z - B.Z. Example: heights A 1, P 3, B 4 give
                                    // M.Z 2 and a new height of 0.
                                    DatiCreazioneNuoviPunti.PT_new_Z =
                                        DatiCreazioneNuoviPunti.PT2_Z - (DatiCreazioneNuoviPunti.PT2_Z - PuntoMedioz) * 2d;

                                    Pnl_Status.Visible = true;
                                    Pnl_Status.Location = new Point((ClientSize.Width / 2) - (panel15.Size.Width / 2),
                                        (ClientSize.Height / 2) - (panel15.Size.Height / 2));

                                    Lb_Status.Text = string.Format("4° PUNTO DI UN PARALLELOGRAMMO\n\nCoordinate nuovo punto:\n" +
                                        Trd.Trad("E: {0:F3}\nN: {1:F3}\nQ: {2:F3}\n\nAggiornare il libretto con il nuovo punto?£E: {0:F3}\nN: {1:F3}\nQ: {2:F3}\n\nUpdate the project with the new point?"),
                                            DatiCreazioneNuoviPunti.PT_new_X, DatiCreazioneNuoviPunti.PT_new_Y, DatiCreazioneNuoviPunti.PT_new_Z);
                                    Refresh();
                                    return;
                                }
                            }
                        }
                    }
                    else if (DatiApplicazione.Comando == 3005)
                    {
                        //Intersezione Perpendicolare
                        if (DatiApplicazione.Fase == 1 || DatiApplicazione.Fase == 2 || DatiApplicazione.Fase == 3)
                        {
                            if (e.X > SettaggiGlobali.AreaDisegno.Left &
                                e.X < SettaggiGlobali.AreaDisegno.Right &
                                e.Y > SettaggiGlobali.AreaDisegno.Top &
                                e.Y < SettaggiGlobali.AreaDisegno.Bottom)
                            {
                                //acquisisci punto
                                double ptEas = 0, ptNor = 0;
                                double ptQuo = 0;
                                string ptNom = "";

                                if (Function.CercaPuntoInLavoro(e.X, e.Y, SettaggiGlobali.AreaDisegno,
                                    SettaggiGlobali.ActualZoom.MinEst, SettaggiGlobali.ActualZoom.MaxEst,
                                    SettaggiGlobali.ActualZoom.MinNord, SettaggiGlobali.ActualZoom.MaxNord,
                                    SettaggiGlobali.RappDis, ref ptEas, ref ptNor, ref ptQuo, ref ptNom))
                                {
                                    if (DatiApplicazione.Fase == 1)
                                    {
                                        DatiCreazioneNuoviPunti.PT1_Disegna = true;
                                        DatiCreazioneNuoviPunti.PT1_X = ptEas;
                                        DatiCreazioneNuoviPunti.PT1_Y = ptNor;
                                        DatiCreazioneNuoviPunti.PT1_Z = ptQuo;
                                        DatiCreazioneNuoviPunti.PT1_Nome = ptNom;
                                    }
                                    else if (DatiApplicazione.Fase == 2)
                                    {
                                        DatiCreazioneNuoviPunti.PT2_Disegna = true;
                                        DatiCreazioneNuoviPunti.PT2_X = ptEas;
                                        DatiCreazioneNuoviPunti.PT2_Y = ptNor;
                                        DatiCreazioneNuoviPunti.PT2_Z = ptQuo;
                                        DatiCreazioneNuoviPunti.PT2_Nome = ptNom;
                                    }
                                    else if (DatiApplicazione.Fase == 3)
                                    {
                                        DatiCreazioneNuoviPunti.PT3_Disegna = true;
                                        DatiCreazioneNuoviPunti.PT3_X = ptEas;
                                        DatiCreazioneNuoviPunti.PT3_Y = ptNor;
                                        DatiCreazioneNuoviPunti.PT3_Z = ptQuo;
                                        DatiCreazioneNuoviPunti.PT3_Nome = ptNom;
                                    }
                                }
                                else
                                {
                                    return;
                                }

                                // Evidenzio i punti
                                DatiCreazioneNuoviPunti.DisegnaPuntiInMappa(
                                    SettaggiGlobali.AreaDisegno, g, false);

                                if (DatiApplicazione.Fase == 1)
                                {
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto A£Select A point"), false, Grafica.Bru_Nero, 1);
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto B£Select B point"), true, Grafica.Bru_Nero, 1);
                                    DatiApplicazione.Fase++;
                                    return;
                                }
                                else if (DatiApplicazione.Fase == 2)
                                {
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto B£Select B point"), false, Grafica.Bru_Nero, 1);
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto P£Select P point"), true, Grafica.Bru_Nero, 1);
                                    DatiApplicazione.Fase++;
                                    return;
                                }
                                else if (DatiApplicazione.Fase == 3)
                                {
                                    VisualizzaMessaggioInRighe("INTERSEZIONE PERPENDICOLARE AD AB DA P", false, Grafica.Bru_Rosso, 0);
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto P£Select P point"), false, Grafica.Bru_Nero, 1);

                                    //Eseguo il calcolo
                                    double Ang90 = Solutore.TrovaAngolo(DatiCreazioneNuoviPunti.PT1_X, DatiCreazioneNuoviPunti.PT1_Y, DatiCreazioneNuoviPunti.PT2_X, DatiCreazioneNuoviPunti.PT2_Y) + (Math.PI / 2);
                                    double xacap = DatiCreazioneNuoviPunti.PT3_X + 10d * Math.Cos(Ang90);
                                    double yacap = DatiCreazioneNuoviPunti.PT3_Y + 10d * Math.Sin(Ang90);
                                    // When the crossing cannot be found, for example with A equal
                                    // to B, no status panel appears and no message is shown. Only
                                    // the refresh follows.
                                    if (Matematica.IntersezRetteP(DatiCreazioneNuoviPunti.PT1_X, DatiCreazioneNuoviPunti.PT1_Y, DatiCreazioneNuoviPunti.PT2_X, DatiCreazioneNuoviPunti.PT2_Y,
                                        DatiCreazioneNuoviPunti.PT3_X, DatiCreazioneNuoviPunti.PT3_Y, xacap, yacap,
                                        ref DatiCreazioneNuoviPunti.PT_new_X, ref DatiCreazioneNuoviPunti.PT_new_Y))
                                    {
                                        DatiCreazioneNuoviPunti.PT_new_Disegna = true;
                                        // As with the two-line intersection, the height of the
                                        // foot point is 0.
                                        DatiCreazioneNuoviPunti.PT_new_Z = 0;

                                        Pnl_Status.Visible = true;
                                        Pnl_Status.Location = new Point((ClientSize.Width / 2) - (panel15.Size.Width / 2),
                                            (ClientSize.Height / 2) - (panel15.Size.Height / 2));

                                        Lb_Status.Text = string.Format("INTERSEZIONE PERPENDICOLARE AD AB DA P\n\nCoordinate nuovo punto:\n" +
                                        Trd.Trad("E: {0:F3}\nN: {1:F3}\nQ: {2:F3}\n\nAggiornare il libretto con il nuovo punto?£E: {0:F3}\nN: {1:F3}\nQ: {2:F3}\n\nUpdate the project with the new point?"),
                                            DatiCreazioneNuoviPunti.PT_new_X, DatiCreazioneNuoviPunti.PT_new_Y, DatiCreazioneNuoviPunti.PT_new_Z);
                                    }
                                    Refresh();
                                    return;
                                }
                            }
                        }
                    }
                    else if (DatiApplicazione.Comando == 3006)
                    {
                        //Segmento parallelo
                        if (DatiApplicazione.Fase == 1 || DatiApplicazione.Fase == 2)
                        {
                            if (e.X > SettaggiGlobali.AreaDisegno.Left &
                                e.X < SettaggiGlobali.AreaDisegno.Right &
                                e.Y > SettaggiGlobali.AreaDisegno.Top &
                                e.Y < SettaggiGlobali.AreaDisegno.Bottom)
                            {
                                //acquisisci punto
                                double ptEas = 0, ptNor = 0;
                                double ptQuo = 0;
                                string ptNom = "";

                                if (Function.CercaPuntoInLavoro(e.X, e.Y, SettaggiGlobali.AreaDisegno,
                                    SettaggiGlobali.ActualZoom.MinEst, SettaggiGlobali.ActualZoom.MaxEst,
                                    SettaggiGlobali.ActualZoom.MinNord, SettaggiGlobali.ActualZoom.MaxNord,
                                    SettaggiGlobali.RappDis, ref ptEas, ref ptNor, ref ptQuo, ref ptNom))
                                {
                                    if (DatiApplicazione.Fase == 1)
                                    {
                                        DatiCreazioneNuoviPunti.PT1_Disegna = true;
                                        DatiCreazioneNuoviPunti.PT1_X = ptEas;
                                        DatiCreazioneNuoviPunti.PT1_Y = ptNor;
                                        DatiCreazioneNuoviPunti.PT1_Z = ptQuo;
                                        DatiCreazioneNuoviPunti.PT1_Nome = ptNom;
                                    }
                                    else if (DatiApplicazione.Fase == 2)
                                    {
                                        DatiCreazioneNuoviPunti.PT2_Disegna = true;
                                        DatiCreazioneNuoviPunti.PT2_X = ptEas;
                                        DatiCreazioneNuoviPunti.PT2_Y = ptNor;
                                        DatiCreazioneNuoviPunti.PT2_Z = ptQuo;
                                        DatiCreazioneNuoviPunti.PT2_Nome = ptNom;
                                    }
                                }
                                else
                                {
                                    return;
                                }

                                // Evidenzio i punti
                                DatiCreazioneNuoviPunti.DisegnaPuntiInMappa(
                                    SettaggiGlobali.AreaDisegno, g, false);

                                if (DatiApplicazione.Fase == 1)
                                {
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto A£Select A point"), false, Grafica.Bru_Nero, 1);
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto B£Select B point"), true, Grafica.Bru_Nero, 1);
                                    DatiApplicazione.Fase++;
                                    return;
                                }
                                else if (DatiApplicazione.Fase == 2)
                                {
                                    VisualizzaMessaggioInRighe("SEGMENTO PARALLELO", false, Grafica.Bru_Rosso, 0);
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto B£Select B point"), false, Grafica.Bru_Nero, 1);

                                    Pnl_NuoviPuntiUtil.Width = ClientSize.Width;
                                    Pnl_NuoviPuntiUtil.Height = ClientSize.Height;
                                    Pnl_NuoviPuntiUtil.Visible = true;

                                    // The offset is 4 by 24 reference units, which is (8, 48)
                                    // pixels at 480 x 640. The Location copied below replaces it,
                                    // so the panel ends up at Pnl_NP_Cerchio3Pt's position.
                                    Pnl_NP_Segmento.Left = 4 * SchermoLarghezza / 240;
                                    Pnl_NP_Segmento.Top = 24 * SchermoAltezza / 320;

                                    Pnl_NP_Segmento.Visible = true;

                                    Pnl_NP_Segmento.Location = Pnl_NP_Cerchio3Pt.Location;
                                }
                                Refresh();
                            }
                        }
                    }
                    else if (DatiApplicazione.Comando == 3007)
                    {
                        //Picchettamento curva
                        if (DatiApplicazione.Fase == 1 || DatiApplicazione.Fase == 2)
                        {
                            if (e.X > SettaggiGlobali.AreaDisegno.Left &
                                e.X < SettaggiGlobali.AreaDisegno.Right &
                                e.Y > SettaggiGlobali.AreaDisegno.Top &
                                e.Y < SettaggiGlobali.AreaDisegno.Bottom)
                            {
                                //acquisisci punto
                                double ptEas = 0, ptNor = 0;
                                double ptQuo = 0;
                                string ptNom = "";

                                if (Function.CercaPuntoInLavoro(e.X, e.Y, SettaggiGlobali.AreaDisegno,
                                    SettaggiGlobali.ActualZoom.MinEst, SettaggiGlobali.ActualZoom.MaxEst,
                                    SettaggiGlobali.ActualZoom.MinNord, SettaggiGlobali.ActualZoom.MaxNord,
                                    SettaggiGlobali.RappDis, ref ptEas, ref ptNor, ref ptQuo, ref ptNom))
                                {
                                    if (DatiApplicazione.Fase == 1)
                                    {
                                        DatiCreazioneNuoviPunti.PT1_Disegna = true;
                                        DatiCreazioneNuoviPunti.PT1_X = ptEas;
                                        DatiCreazioneNuoviPunti.PT1_Y = ptNor;
                                        DatiCreazioneNuoviPunti.PT1_Z = ptQuo;
                                        DatiCreazioneNuoviPunti.PT1_Nome = ptNom;
                                    }
                                    else if (DatiApplicazione.Fase == 2)
                                    {
                                        DatiCreazioneNuoviPunti.PT2_Disegna = true;
                                        DatiCreazioneNuoviPunti.PT2_X = ptEas;
                                        DatiCreazioneNuoviPunti.PT2_Y = ptNor;
                                        DatiCreazioneNuoviPunti.PT2_Z = ptQuo;
                                        DatiCreazioneNuoviPunti.PT2_Nome = ptNom;
                                    }
                                }
                                else
                                {
                                    return;
                                }

                                // Evidenzio i punti
                                DatiCreazioneNuoviPunti.DisegnaPuntiInMappa(
                                    SettaggiGlobali.AreaDisegno, g, false);

                                if (DatiApplicazione.Fase == 1)
                                {
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto A£Select A point"), false, Grafica.Bru_Nero, 1);
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto B£Select B point"), true, Grafica.Bru_Nero, 1);
                                    DatiApplicazione.Fase++;
                                    return;
                                }
                                else if (DatiApplicazione.Fase == 2)
                                {
                                    VisualizzaMessaggioInRighe("PICCHETTAMENTO DI UNA CURVA", false, Grafica.Bru_Rosso, 0);
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto B£Select B point"), false, Grafica.Bru_Nero, 1);

                                    Pnl_NuoviPuntiUtil.Width = ClientSize.Width;
                                    Pnl_NuoviPuntiUtil.Height = ClientSize.Height;
                                    Pnl_NuoviPuntiUtil.Visible = true;

                                    Pnl_NP_Curva.Left = 4 * SchermoLarghezza / 240;
                                    Pnl_NP_Curva.Top = 24 * SchermoAltezza / 320;

                                    Pnl_NP_Curva.Visible = true;

                                    Pnl_NP_Curva.Location = Pnl_NP_Cerchio3Pt.Location;
                                }
                                Refresh();
                            }
                        }
                    }
                    else if (DatiApplicazione.Comando == 3008)
                    {
                        //Divisione segmento N parti
                        if (DatiApplicazione.Fase == 1 || DatiApplicazione.Fase == 2)
                        {
                            if (e.X > SettaggiGlobali.AreaDisegno.Left &
                                e.X < SettaggiGlobali.AreaDisegno.Right &
                                e.Y > SettaggiGlobali.AreaDisegno.Top &
                                e.Y < SettaggiGlobali.AreaDisegno.Bottom)
                            {
                                //acquisisci punto
                                double ptEas = 0, ptNor = 0;
                                double ptQuo = 0;
                                string ptNom = "";

                                if (Function.CercaPuntoInLavoro(e.X, e.Y, SettaggiGlobali.AreaDisegno,
                                    SettaggiGlobali.ActualZoom.MinEst, SettaggiGlobali.ActualZoom.MaxEst,
                                    SettaggiGlobali.ActualZoom.MinNord, SettaggiGlobali.ActualZoom.MaxNord,
                                    SettaggiGlobali.RappDis, ref ptEas, ref ptNor, ref ptQuo, ref ptNom))
                                {
                                    if (DatiApplicazione.Fase == 1)
                                    {
                                        DatiCreazioneNuoviPunti.PT1_Disegna = true;
                                        DatiCreazioneNuoviPunti.PT1_X = ptEas;
                                        DatiCreazioneNuoviPunti.PT1_Y = ptNor;
                                        DatiCreazioneNuoviPunti.PT1_Z = ptQuo;
                                        DatiCreazioneNuoviPunti.PT1_Nome = ptNom;
                                    }
                                    else if (DatiApplicazione.Fase == 2)
                                    {
                                        DatiCreazioneNuoviPunti.PT2_Disegna = true;
                                        DatiCreazioneNuoviPunti.PT2_X = ptEas;
                                        DatiCreazioneNuoviPunti.PT2_Y = ptNor;
                                        DatiCreazioneNuoviPunti.PT2_Z = ptQuo;
                                        DatiCreazioneNuoviPunti.PT2_Nome = ptNom;
                                    }
                                }
                                else
                                {
                                    return;
                                }

                                // Evidenzio i punti
                                DatiCreazioneNuoviPunti.DisegnaPuntiInMappa(
                                    SettaggiGlobali.AreaDisegno, g, false);

                                if (DatiApplicazione.Fase == 1)
                                {
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto A£Select A point"), false, Grafica.Bru_Nero, 1);
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto B£Select B point"), true, Grafica.Bru_Nero, 1);
                                    DatiApplicazione.Fase++;
                                    return;
                                }
                                else if (DatiApplicazione.Fase == 2)
                                {
                                    VisualizzaMessaggioInRighe("DIVISIONE DI UN SEGMENTO AB IN N PARTI", false, Grafica.Bru_Rosso, 0);
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto B£Select B point"), false, Grafica.Bru_Nero, 1);

                                    Pnl_NuoviPuntiUtil.Width = ClientSize.Width;
                                    Pnl_NuoviPuntiUtil.Height = ClientSize.Height;
                                    Pnl_NuoviPuntiUtil.Visible = true;

                                    Pnl_NP_DivisioneSegmento.Left = 4 * SchermoLarghezza / 240;
                                    Pnl_NP_DivisioneSegmento.Top = 24 * SchermoAltezza / 320;

                                    Pnl_NP_DivisioneSegmento.Visible = true;

                                    Pnl_NP_DivisioneSegmento.Location = Pnl_NP_Cerchio3Pt.Location;
                                }
                                Refresh();
                            }
                        }
                    }
                    else if (DatiApplicazione.Comando == 3009)
                    {
                        //Cerchio 3 punti
                        if (DatiApplicazione.Fase == 1 || DatiApplicazione.Fase == 2 || DatiApplicazione.Fase == 3)
                        {
                            if (e.X > SettaggiGlobali.AreaDisegno.Left &
                                e.X < SettaggiGlobali.AreaDisegno.Right &
                                e.Y > SettaggiGlobali.AreaDisegno.Top &
                                e.Y < SettaggiGlobali.AreaDisegno.Bottom)
                            {
                                //acquisisci punto
                                double ptEas = 0, ptNor = 0;
                                double ptQuo = 0;
                                string ptNom = "";

                                if (Function.CercaPuntoInLavoro(e.X, e.Y, SettaggiGlobali.AreaDisegno,
                                    SettaggiGlobali.ActualZoom.MinEst, SettaggiGlobali.ActualZoom.MaxEst,
                                    SettaggiGlobali.ActualZoom.MinNord, SettaggiGlobali.ActualZoom.MaxNord,
                                    SettaggiGlobali.RappDis, ref ptEas, ref ptNor, ref ptQuo, ref ptNom))
                                {
                                    if (DatiApplicazione.Fase == 1)
                                    {
                                        DatiCreazioneNuoviPunti.PT1_Disegna = true;
                                        DatiCreazioneNuoviPunti.PT1_X = ptEas;
                                        DatiCreazioneNuoviPunti.PT1_Y = ptNor;
                                        DatiCreazioneNuoviPunti.PT1_Z = ptQuo;
                                        DatiCreazioneNuoviPunti.PT1_Nome = ptNom;
                                    }
                                    else if (DatiApplicazione.Fase == 2)
                                    {
                                        DatiCreazioneNuoviPunti.PT2_Disegna = true;
                                        DatiCreazioneNuoviPunti.PT2_X = ptEas;
                                        DatiCreazioneNuoviPunti.PT2_Y = ptNor;
                                        DatiCreazioneNuoviPunti.PT2_Z = ptQuo;
                                        DatiCreazioneNuoviPunti.PT2_Nome = ptNom;
                                    }
                                    else if (DatiApplicazione.Fase == 3)
                                    {
                                        DatiCreazioneNuoviPunti.PT3_Disegna = true;
                                        DatiCreazioneNuoviPunti.PT3_X = ptEas;
                                        DatiCreazioneNuoviPunti.PT3_Y = ptNor;
                                        DatiCreazioneNuoviPunti.PT3_Z = ptQuo;
                                        DatiCreazioneNuoviPunti.PT3_Nome = ptNom;
                                    }
                                }
                                else
                                {
                                    return;
                                }

                                // Evidenzio i punti
                                DatiCreazioneNuoviPunti.DisegnaPuntiInMappa(
                                    SettaggiGlobali.AreaDisegno, g, false);

                                if (DatiApplicazione.Fase == 1)
                                {
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto A£Select A point"), false, Grafica.Bru_Nero, 1);
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto B£Select B point"), true, Grafica.Bru_Nero, 1);
                                    DatiApplicazione.Fase++;
                                    return;
                                }
                                else if (DatiApplicazione.Fase == 2)
                                {
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto B£Select B point"), false, Grafica.Bru_Nero, 1);
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto P£Select P point"), true, Grafica.Bru_Nero, 1);
                                    DatiApplicazione.Fase++;
                                    return;
                                }
                                else if (DatiApplicazione.Fase == 3)
                                {
                                    VisualizzaMessaggioInRighe("CERCHIO DA 3 PUNTI", false, Grafica.Bru_Rosso, 0);
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto P£Select P point"), false, Grafica.Bru_Nero, 1);

                                    Pnl_NuoviPuntiUtil.Visible = true;
                                    Pnl_NuoviPuntiUtil.Width = ClientSize.Width;
                                    Pnl_NuoviPuntiUtil.Height = ClientSize.Height;

                                    // Only the three-point circle sets its own panel position. The
                                    // other new-point panels copy this location.
                                    Pnl_NP_Cerchio3Pt.Left = 4 * SchermoLarghezza / 240;
                                    Pnl_NP_Cerchio3Pt.Top = 24 * SchermoAltezza / 320;

                                    Pnl_NP_Cerchio3Pt.Visible = true;

                                }
                                Refresh();
                            }
                        }
                    }
                    else if (DatiApplicazione.Comando == 3010)
                    {
                        //Arco 3 punti
                        if (DatiApplicazione.Fase == 1 || DatiApplicazione.Fase == 2 || DatiApplicazione.Fase == 3)
                        {
                            if (e.X > SettaggiGlobali.AreaDisegno.Left &
                                e.X < SettaggiGlobali.AreaDisegno.Right &
                                e.Y > SettaggiGlobali.AreaDisegno.Top &
                                e.Y < SettaggiGlobali.AreaDisegno.Bottom)
                            {
                                //acquisisci punto
                                double ptEas = 0, ptNor = 0;
                                double ptQuo = 0;
                                string ptNom = "";

                                if (Function.CercaPuntoInLavoro(e.X, e.Y, SettaggiGlobali.AreaDisegno,
                                    SettaggiGlobali.ActualZoom.MinEst, SettaggiGlobali.ActualZoom.MaxEst,
                                    SettaggiGlobali.ActualZoom.MinNord, SettaggiGlobali.ActualZoom.MaxNord,
                                    SettaggiGlobali.RappDis, ref ptEas, ref ptNor, ref ptQuo, ref ptNom))
                                {
                                    if (DatiApplicazione.Fase == 1)
                                    {
                                        DatiCreazioneNuoviPunti.PT1_Disegna = true;
                                        DatiCreazioneNuoviPunti.PT1_X = ptEas;
                                        DatiCreazioneNuoviPunti.PT1_Y = ptNor;
                                        DatiCreazioneNuoviPunti.PT1_Z = ptQuo;
                                        DatiCreazioneNuoviPunti.PT1_Nome = ptNom;
                                    }
                                    else if (DatiApplicazione.Fase == 2)
                                    {
                                        DatiCreazioneNuoviPunti.PT2_Disegna = true;
                                        DatiCreazioneNuoviPunti.PT2_X = ptEas;
                                        DatiCreazioneNuoviPunti.PT2_Y = ptNor;
                                        DatiCreazioneNuoviPunti.PT2_Z = ptQuo;
                                        DatiCreazioneNuoviPunti.PT2_Nome = ptNom;
                                    }
                                    else if (DatiApplicazione.Fase == 3)
                                    {
                                        DatiCreazioneNuoviPunti.PT3_Disegna = true;
                                        DatiCreazioneNuoviPunti.PT3_X = ptEas;
                                        DatiCreazioneNuoviPunti.PT3_Y = ptNor;
                                        DatiCreazioneNuoviPunti.PT3_Z = ptQuo;
                                        DatiCreazioneNuoviPunti.PT3_Nome = ptNom;
                                    }
                                }
                                else
                                {
                                    return;
                                }

                                // Evidenzio i punti
                                DatiCreazioneNuoviPunti.DisegnaPuntiInMappa(
                                    SettaggiGlobali.AreaDisegno, g, false);

                                if (DatiApplicazione.Fase == 1)
                                {
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto A£Select A point"), false, Grafica.Bru_Nero, 1);
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto B£Select B point"), true, Grafica.Bru_Nero, 1);
                                    DatiApplicazione.Fase++;
                                    return;
                                }
                                else if (DatiApplicazione.Fase == 2)
                                {
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto B£Select B point"), false, Grafica.Bru_Nero, 1);
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto P£Select P point"), true, Grafica.Bru_Nero, 1);
                                    DatiApplicazione.Fase++;
                                    return;
                                }
                                else if (DatiApplicazione.Fase == 3)
                                {
                                    VisualizzaMessaggioInRighe("ARCO DA 3 PUNTI", false, Grafica.Bru_Rosso, 0);
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto P£Select P point"), false, Grafica.Bru_Nero, 1);

                                    Pnl_NuoviPuntiUtil.Width = ClientSize.Width;
                                    Pnl_NuoviPuntiUtil.Height = ClientSize.Height;
                                    Pnl_NuoviPuntiUtil.Visible = true;

                                    Pnl_NP_Arco3pt.Left = 4 * SchermoLarghezza / 240;
                                    Pnl_NP_Arco3pt.Top = 24 * SchermoAltezza / 320;

                                    Pnl_NP_Arco3pt.Visible = true;

                                    Pnl_NP_Arco3pt.Location = Pnl_NP_Cerchio3Pt.Location;
                                }
                                Refresh();
                            }
                        }
                    }
                    else if (DatiApplicazione.Comando == 3011)
                    {
                        //Trilaterazione
                        if (DatiApplicazione.Fase == 1 || DatiApplicazione.Fase == 2)
                        {
                            if (e.X > SettaggiGlobali.AreaDisegno.Left &
                                e.X < SettaggiGlobali.AreaDisegno.Right &
                                e.Y > SettaggiGlobali.AreaDisegno.Top &
                                e.Y < SettaggiGlobali.AreaDisegno.Bottom)
                            {
                                //acquisisci punto
                                double ptEas = 0, ptNor = 0;
                                double ptQuo = 0;
                                string ptNom = "";

                                if (Function.CercaPuntoInLavoro(e.X, e.Y, SettaggiGlobali.AreaDisegno,
                                    SettaggiGlobali.ActualZoom.MinEst, SettaggiGlobali.ActualZoom.MaxEst,
                                    SettaggiGlobali.ActualZoom.MinNord, SettaggiGlobali.ActualZoom.MaxNord,
                                    SettaggiGlobali.RappDis, ref ptEas, ref ptNor, ref ptQuo, ref ptNom))
                                {
                                    if (DatiApplicazione.Fase == 1)
                                    {
                                        DatiCreazioneNuoviPunti.PT1_Disegna = true;
                                        DatiCreazioneNuoviPunti.PT1_X = ptEas;
                                        DatiCreazioneNuoviPunti.PT1_Y = ptNor;
                                        DatiCreazioneNuoviPunti.PT1_Z = ptQuo;
                                        DatiCreazioneNuoviPunti.PT1_Nome = ptNom;
                                    }
                                    else if (DatiApplicazione.Fase == 2)
                                    {
                                        DatiCreazioneNuoviPunti.PT2_Disegna = true;
                                        DatiCreazioneNuoviPunti.PT2_X = ptEas;
                                        DatiCreazioneNuoviPunti.PT2_Y = ptNor;
                                        DatiCreazioneNuoviPunti.PT2_Z = ptQuo;
                                        DatiCreazioneNuoviPunti.PT2_Nome = ptNom;
                                    }
                                }
                                else
                                {
                                    return;
                                }

                                // Evidenzio i punti
                                DatiCreazioneNuoviPunti.DisegnaPuntiInMappa(
                                    SettaggiGlobali.AreaDisegno, g, false);

                                if (DatiApplicazione.Fase == 1)
                                {
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto A£Select A point"), false, Grafica.Bru_Nero, 1);
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto B£Select B point"), true, Grafica.Bru_Nero, 1);
                                    DatiApplicazione.Fase++;
                                    return;
                                }
                                else if (DatiApplicazione.Fase == 2)
                                {
                                    VisualizzaMessaggioInRighe("TRILATERAZIONE", false, Grafica.Bru_Rosso, 0);
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto B£Select B point"), false, Grafica.Bru_Nero, 1);

                                    Pnl_NuoviPuntiUtil.Width = ClientSize.Width;
                                    Pnl_NuoviPuntiUtil.Height = ClientSize.Height;
                                    Pnl_NuoviPuntiUtil.Visible = true;

                                    Pnl_NP_Trilaterazione.Left = 4 * SchermoLarghezza / 240;
                                    Pnl_NP_Trilaterazione.Top = 24 * SchermoAltezza / 320;

                                    Pnl_NP_Trilaterazione.Visible = true;

                                    Pnl_NP_Trilaterazione.Location = Pnl_NP_Cerchio3Pt.Location;



                                }
                                Refresh();
                            }
                        }
                    }
                    else if (DatiApplicazione.Comando == 3012)
                    {
                        //Allinea Squadro
                        if (DatiApplicazione.Fase == 1 || DatiApplicazione.Fase == 2)
                        {
                            if (e.X > SettaggiGlobali.AreaDisegno.Left &
                                e.X < SettaggiGlobali.AreaDisegno.Right &
                                e.Y > SettaggiGlobali.AreaDisegno.Top &
                                e.Y < SettaggiGlobali.AreaDisegno.Bottom)
                            {
                                //acquisisci punto
                                double ptEas = 0, ptNor = 0;
                                double ptQuo = 0;
                                string ptNom = "";

                                if (Function.CercaPuntoInLavoro(e.X, e.Y, SettaggiGlobali.AreaDisegno,
                                    SettaggiGlobali.ActualZoom.MinEst, SettaggiGlobali.ActualZoom.MaxEst,
                                    SettaggiGlobali.ActualZoom.MinNord, SettaggiGlobali.ActualZoom.MaxNord,
                                    SettaggiGlobali.RappDis, ref ptEas, ref ptNor, ref ptQuo, ref ptNom))
                                {
                                    if (DatiApplicazione.Fase == 1)
                                    {
                                        DatiCreazioneNuoviPunti.PT1_Disegna = true;
                                        DatiCreazioneNuoviPunti.PT1_X = ptEas;
                                        DatiCreazioneNuoviPunti.PT1_Y = ptNor;
                                        DatiCreazioneNuoviPunti.PT1_Z = ptQuo;
                                        DatiCreazioneNuoviPunti.PT1_Nome = ptNom;
                                    }
                                    else if (DatiApplicazione.Fase == 2)
                                    {
                                        DatiCreazioneNuoviPunti.PT2_Disegna = true;
                                        DatiCreazioneNuoviPunti.PT2_X = ptEas;
                                        DatiCreazioneNuoviPunti.PT2_Y = ptNor;
                                        DatiCreazioneNuoviPunti.PT2_Z = ptQuo;
                                        DatiCreazioneNuoviPunti.PT2_Nome = ptNom;
                                    }
                                }
                                else
                                {
                                    return;
                                }

                                // Evidenzio i punti
                                DatiCreazioneNuoviPunti.DisegnaPuntiInMappa(
                                    SettaggiGlobali.AreaDisegno, g, false);

                                if (DatiApplicazione.Fase == 1)
                                {
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto A£Select A point"), false, Grafica.Bru_Nero, 1);
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto B£Select B point"), true, Grafica.Bru_Nero, 1);
                                    DatiApplicazione.Fase++;
                                    return;
                                }
                                else if (DatiApplicazione.Fase == 2)
                                {
                                    VisualizzaMessaggioInRighe("ALLINEAMENTO E SQUADRO", false, Grafica.Bru_Rosso, 0);
                                    VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto B£Select B point"), false, Grafica.Bru_Nero, 1);

                                    Pnl_NuoviPuntiUtil.Width = ClientSize.Width;
                                    Pnl_NuoviPuntiUtil.Height = ClientSize.Height;
                                    Pnl_NuoviPuntiUtil.Visible = true;

                                    Pnl_NP_AllineaSq.Left = 4 * SchermoLarghezza / 240;
                                    Pnl_NP_AllineaSq.Top = 24 * SchermoAltezza / 320;

                                    // Both the insert and modify sub-panels start hidden. The user
                                    // reaches them from within the alignment panel.
                                    Pnl_NP_AllineaSq_Ins.Visible = false;
                                    Pnl_NP_AllineaSq_Mod.Visible = false;

                                    //Creo la tabella 
                                    dtAllineaSq = new DataTable();

                                    // Each entry into this phase builds a new table, so rows from
                                    // an earlier alignment are discarded. The column order is
                                    // three numeric columns followed by two text columns.
                                    dtAllineaSq.Columns.Add(new DataColumn(Trd.Trad("Progressiva£Progressive"), typeof(double)));
                                    dtAllineaSq.Columns.Add(new DataColumn(Trd.Trad("Parziale£Partial"), typeof(double)));
                                    dtAllineaSq.Columns.Add(new DataColumn(Trd.Trad("Squadro£Surveyor's cross"), typeof(double)));
                                    dtAllineaSq.Columns.Add(new DataColumn(Trd.Trad("Nome£Name"), typeof(string)));
                                    dtAllineaSq.Columns.Add(new DataColumn(Trd.Trad("Nota£Note"), typeof(string)));

                                    DG_NP_AllineamentiSq.DataSource = new DataView(dtAllineaSq);
                                    // The style of an earlier alignment is replaced, not added to.
                                    DG_NP_AllineamentiSq.TableStyles.Clear();
                                    DG_NP_AllineamentiSq.TableStyles.Add(new DataGridTableStyle());
                                    // Column styles are looked up by the same translated header
                                    // strings used to create the columns. The two must stay
                                    // identical, or the lookup fails. Widths total 140 of 240
                                    // reference units, which is 60, 40, 40, 40 and 100 pixels at
                                    // 480 wide.
                                    DG_NP_AllineamentiSq.TableStyles[0].GridColumnStyles[Trd.Trad("Progressiva£Progressive")].Width = 30 * SchermoLarghezza / 240;
                                    DG_NP_AllineamentiSq.TableStyles[0].GridColumnStyles[Trd.Trad("Parziale£Partial")].Width = 20 * SchermoLarghezza / 240;
                                    DG_NP_AllineamentiSq.TableStyles[0].GridColumnStyles[Trd.Trad("Squadro£Surveyor's cross")].Width = 20 * SchermoLarghezza / 240;
                                    DG_NP_AllineamentiSq.TableStyles[0].GridColumnStyles[Trd.Trad("Nome£Name")].Width = 20 * SchermoLarghezza / 240;
                                    DG_NP_AllineamentiSq.TableStyles[0].GridColumnStyles[Trd.Trad("Nota£Note")].Width = 50 * SchermoLarghezza / 240;

                                    // Both note lists are emptied first. If Note.txt is missing, a
                                    // message is shown and the panel still opens, with empty
                                    // lists.
                                    CB_NP_AllineaSq_Ins_Nota.Items.Clear();
                                    CB_NP_AllineaSq_Mod_Nota.Items.Clear();
                                    //Riempo le note prendendole da un file
                                    if (!File.Exists(SettaggiGlobali.DirProgramma + "Note.txt"))
                                        MessageBox.Show(Trd.Trad("Impossibile caricare l'archivio delle note: file inesistente£Unable to load: file doesn't exist"), DatiApplicazione.Titolo);
                                    else
                                    {
                                        // Both combo boxes are filled from the same file.
                                        CaricaComboNotaDaFile(ref CB_NP_AllineaSq_Ins_Nota, SettaggiGlobali.DirProgramma + "Note.txt");
                                        CaricaComboNotaDaFile(ref CB_NP_AllineaSq_Mod_Nota, SettaggiGlobali.DirProgramma + "Note.txt");
                                    }

                                    Pnl_NP_AllineaSq.Visible = true;

                                    Pnl_NP_AllineaSq.Location = Pnl_NP_Cerchio3Pt.Location;
                                }
                                Refresh();
                            }
                        }
                    }

                    // These button tests are independent ifs. They are reached only by clicks that
                    // no command branch above returned from.
                    if (e.X > RecStrum.Left & e.X < RecStrum.Right & e.Y > RecStrum.Top & e.Y < RecStrum.Bottom)
                    {
                        // Input da strumento!
                        if (Finestre.FinInputStrum != null) Finestre.FinInputStrum.Dispose();
                        // The instrument-input window is modal. Any earlier instance is disposed
                        // first, and this one is disposed as soon as it closes.
                        Finestre.FinInputStrum = new Libretto.PFGInputStrumento();
                        Finestre.FinInputStrum.ShowDialog();
                        Finestre.FinInputStrum.Dispose();

                    }
                    if (e.X > RecIntCoordinate.Left & e.X < RecIntCoordinate.Right &
                        e.Y > RecIntCoordinate.Top & e.Y < RecIntCoordinate.Bottom)
                    {
                        VisualizzaMessaggio(Trd.Trad("Coordinate: Inserire un punto£Coordinates: Insert a point"), 1);
                        if (!(DatiApplicazione.Comando == 22)) DatiApplicazione.Comando = 22;
                    }
                    else if (
                        e.X > RecIntDist.Left & e.X < RecIntDist.Right &
                        e.Y > RecIntDist.Top & e.Y < RecIntDist.Bottom)
                    {
                        VisualizzaMessaggio(Trd.Trad("Distanza: Inserire il punto iniziale£Distance: Insert the initial point"), 1);
                        // The distance query starts at phase 1. The picks are handled by the
                        // Comando 300 branches above.
                        DatiApplicazione.Comando = 300;
                        DatiApplicazione.Fase = 1;
                    }
                    else if (
                        e.X > RecIntArea.Left & e.X < RecIntArea.Right &
                        e.Y > RecIntArea.Top & e.Y < RecIntArea.Bottom)
                    {
                        // A second press of the area button while the area command is active
                        // computes the result. Otherwise the press starts a new area with the
                        // point count reset to 0.
                        if (DatiApplicazione.Comando == 301)
                        {
                            AreaResults();
                        }
                        else
                        {
                            NumPtArea = 0;
                            VisualizzaMessaggio(Trd.Trad("Area: inserire il primo punto£Area: insert the first point"), 1);
                            DatiApplicazione.Comando = 301;
                            DatiApplicazione.Fase = 1;
                        }
                    }
                    else if (e.X > RecIntAngoli.Left & e.X < RecIntAngoli.Right &
                        e.Y > RecIntAngoli.Top & e.Y < RecIntAngoli.Bottom)
                    {
                        // The angle query uses FaseInterrogaAngoli and does not change Comando or
                        // Fase.
                        FaseInterrogaAngoli = 1;// mi serve per fare un case e solo per fare la stringa del testo.
                        VisualizzaMessaggio(Trd.Trad("Immettere il punto del primo lato£Enter the point of the first side"), 1);

                    }
                    else
                    {
                        // Each of these buttons starts its command at phase 1. Starting a command
                        // again part-way through restarts its picks from A. The tests are separate
                        // ifs, so if two rectangles overlapped, the later one would set the
                        // command.
                        if (e.X > RecPuntoMedio.Left & e.X < RecPuntoMedio.Right & e.Y > RecPuntoMedio.Top & e.Y < RecPuntoMedio.Bottom)
                        {
                            DatiApplicazione.Comando = 3001;
                            DatiApplicazione.Fase = 1;
                            VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto A£Select A point"), true, Grafica.Bru_Nero, 1);
                        }
                        if (e.X > RecAllungamento.Left & e.X < RecAllungamento.Right & e.Y > RecAllungamento.Top & e.Y < RecAllungamento.Bottom)
                        {
                            DatiApplicazione.Comando = 3002;
                            DatiApplicazione.Fase = 1;
                            VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto A£Select A point"), true, Grafica.Bru_Nero, 1);
                        }
                        if (e.X > RecIntersezione.Left & e.X < RecIntersezione.Right & e.Y > RecIntersezione.Top & e.Y < RecIntersezione.Bottom)
                        {
                            DatiApplicazione.Comando = 3003;
                            DatiApplicazione.Fase = 1;
                            VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto A£Select A point"), true, Grafica.Bru_Nero, 1);
                        }
                        if (e.X > RecParallelog.Left & e.X < RecParallelog.Right & e.Y > RecParallelog.Top & e.Y < RecParallelog.Bottom)
                        {
                            DatiApplicazione.Comando = 3004;
                            DatiApplicazione.Fase = 1;
                            VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto A£Select A point"), true, Grafica.Bru_Nero, 1);
                        }
                        if (e.X > RecIntersezPerpend.Left & e.X < RecIntersezPerpend.Right & e.Y > RecIntersezPerpend.Top & e.Y < RecIntersezPerpend.Bottom)
                        {
                            DatiApplicazione.Comando = 3005;
                            DatiApplicazione.Fase = 1;
                            VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto A£Select A point"), true, Grafica.Bru_Nero, 1);
                        }
                        if (e.X > RecSegParallelo.Left & e.X < RecSegParallelo.Right & e.Y > RecSegParallelo.Top & e.Y < RecSegParallelo.Bottom)
                        {
                            DatiApplicazione.Comando = 3006;
                            DatiApplicazione.Fase = 1;
                            VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto A£Select A point"), true, Grafica.Bru_Nero, 1);
                        }
                        if (e.X > RecPicchettaCurva.Left & e.X < RecPicchettaCurva.Right & e.Y > RecPicchettaCurva.Top & e.Y < RecPicchettaCurva.Bottom)
                        {
                            DatiApplicazione.Comando = 3007;
                            DatiApplicazione.Fase = 1;
                            VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto A£Select A point"), true, Grafica.Bru_Nero, 1);
                        }
                        if (e.X > RecDiviSegN.Left & e.X < RecDiviSegN.Right & e.Y > RecDiviSegN.Top & e.Y < RecDiviSegN.Bottom)
                        {
                            DatiApplicazione.Comando = 3008;
                            DatiApplicazione.Fase = 1;
                            VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto A£Select A point"), true, Grafica.Bru_Nero, 1);
                        }
                        if (e.X > RecCerchio3Pn.Left & e.X < RecCerchio3Pn.Right & e.Y > RecCerchio3Pn.Top & e.Y < RecCerchio3Pn.Bottom)
                        {
                            DatiApplicazione.Comando = 3009;
                            DatiApplicazione.Fase = 1;
                            VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto A£Select A point"), true, Grafica.Bru_Nero, 1);
                        }
                        if (e.X > RecArco3Pn.Left & e.X < RecArco3Pn.Right & e.Y > RecArco3Pn.Top & e.Y < RecArco3Pn.Bottom)
                        {
                            DatiApplicazione.Comando = 3010;
                            DatiApplicazione.Fase = 1;
                            VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto A£Select A point"), true, Grafica.Bru_Nero, 1);
                        }
                        if (e.X > RecTrilaterazione.Left & e.X < RecTrilaterazione.Right & e.Y > RecTrilaterazione.Top & e.Y < RecTrilaterazione.Bottom)
                        {
                            DatiApplicazione.Comando = 3011;
                            DatiApplicazione.Fase = 1;
                            VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto A£Select A point"), true, Grafica.Bru_Nero, 1);
                        }
                        if (e.X > RecAllineaSquad.Left & e.X < RecAllineaSquad.Right & e.Y > RecAllineaSquad.Top & e.Y < RecAllineaSquad.Bottom)
                        {
                            DatiApplicazione.Comando = 3012;
                            DatiApplicazione.Fase = 1;
                            VisualizzaMessaggioInRighe(Trd.Trad("Selezionare il punto A£Select A point"), true, Grafica.Bru_Nero, 1);
                        }
                    }
                }
            }
        }
    }
}
