using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using welveVan.Varie;
using welveVan.Topografia;

namespace welveVan
{
    public partial class FinLavoro : Form
    {
        /// <summary>
        /// Confirms the pending construction command: builds the result from the picked points,
        /// shows it in a summary dialog, then clears the command. Every branch that runs sets
        /// Comando to 0 before the next test, and the others return early, so only one block runs
        /// even where the chain uses plain if instead of else if.
        /// </summary>
        private void Bt_StatusOk_Click(object sender, EventArgs e)
        {
            // Controllo per scegliere il primo punto medio di un segmento
            if (DatiApplicazione.Comando == 3001)
            {
                // Disattivo la parte comandi e la fase
                DatiApplicazione.Comando = 0;
                // Clear the command before the modal dialog opens, so nothing that runs while it
                // is shown sees this command as still active.
                DatiApplicazione.Fase = 0;
                // Chiudo la finestra prima di aprirne un altra identica
                if (Finestre.NuoviPunti_Riepilogo1 != null)
                    Finestre.NuoviPunti_Riepilogo1.Dispose();
                // Apro la finestra
                Finestre.NuoviPunti_Riepilogo1 = new NuoviPunti.Riepilogo1();
                // The field still refers to the instance disposed after the previous ShowDialog.
                // Calling Dispose again on a Form has no further effect.
                Finestre.NuoviPunti_Riepilogo1.TitoloOperazione = "PUNTO MEDIO DI UN SEGMENTO";
                // Imposto i valori alla finestra
                Finestre.NuoviPunti_Riepilogo1.Pt_E = DatiCreazioneNuoviPunti.PT_new_X;
                Finestre.NuoviPunti_Riepilogo1.Pt_N = DatiCreazioneNuoviPunti.PT_new_Y;
                Finestre.NuoviPunti_Riepilogo1.Pt_Q = DatiCreazioneNuoviPunti.PT_new_Z;
                // Imposto i valori del PUNTO ORIGINALE 1
                Finestre.NuoviPunti_Riepilogo1.Pt_E_1 = DatiCreazioneNuoviPunti.PT1_X;
                Finestre.NuoviPunti_Riepilogo1.Pt_N_1 = DatiCreazioneNuoviPunti.PT1_Y;
                // Imposto i valori del PUNTO ORIGINALE 2
                Finestre.NuoviPunti_Riepilogo1.Pt_E_2 = DatiCreazioneNuoviPunti.PT2_X;
                Finestre.NuoviPunti_Riepilogo1.Pt_N_2 = DatiCreazioneNuoviPunti.PT2_Y;
                // Apro la finestra col DialogResult
                Finestre.NuoviPunti_Riepilogo1.ShowDialog();
                // Elimino la finestra dalla memoria
                Finestre.NuoviPunti_Riepilogo1.Dispose();
                // Azzero le variabili
                DatiCreazioneNuoviPunti.ResetDatiClasse();
                // Nascondo il pannello
                Pnl_Status.Visible = false;
            }
            // Controllo per l'intersezione di 2 allineamenti
            else if (DatiApplicazione.Comando == 3003)
            {
                // Disattivo la parte comandi e la fase
                DatiApplicazione.Comando = 0;
                DatiApplicazione.Fase = 0;
                // Chiudo la finestra prima di aprirne un altra identica
                if (Finestre.NuoviPunti_Riepilogo1 != null)
                    Finestre.NuoviPunti_Riepilogo1.Dispose();
                // Apro la finestra
                Finestre.NuoviPunti_Riepilogo1 = new NuoviPunti.Riepilogo1();
                // This summary shows four picked points, two per alignment, next to the computed
                // one.
                Finestre.NuoviPunti_Riepilogo1.TitoloOperazione = "INTERSEZIONE DI 2 ALLINEAMENTI";
                Finestre.NuoviPunti_Riepilogo1.Pt_E = DatiCreazioneNuoviPunti.PT_new_X;
                Finestre.NuoviPunti_Riepilogo1.Pt_N = DatiCreazioneNuoviPunti.PT_new_Y;
                Finestre.NuoviPunti_Riepilogo1.Pt_Q = DatiCreazioneNuoviPunti.PT_new_Z;
                // Imposto i valori del PUNTO ORIGINALE 1
                Finestre.NuoviPunti_Riepilogo1.Pt_E_1 = DatiCreazioneNuoviPunti.PT1_X;
                Finestre.NuoviPunti_Riepilogo1.Pt_N_1 = DatiCreazioneNuoviPunti.PT1_Y;
                // Imposto i valori del PUNTO ORIGINALE 2
                Finestre.NuoviPunti_Riepilogo1.Pt_E_2 = DatiCreazioneNuoviPunti.PT2_X;
                Finestre.NuoviPunti_Riepilogo1.Pt_N_2 = DatiCreazioneNuoviPunti.PT2_Y;
                // Imposto i valori del PUNTO ORIGINALE 3
                Finestre.NuoviPunti_Riepilogo1.Pt_E_3 = DatiCreazioneNuoviPunti.PT3_X;
                Finestre.NuoviPunti_Riepilogo1.Pt_N_3 = DatiCreazioneNuoviPunti.PT3_Y;
                // Imposto i valori del PUNTO ORIGINALE 4
                Finestre.NuoviPunti_Riepilogo1.Pt_E_4 = DatiCreazioneNuoviPunti.PT4_X;
                Finestre.NuoviPunti_Riepilogo1.Pt_N_4 = DatiCreazioneNuoviPunti.PT4_Y;
                // Apro la finestra col DialogResult
                Finestre.NuoviPunti_Riepilogo1.ShowDialog();
                // Elimino la finestra dalla memoria
                Finestre.NuoviPunti_Riepilogo1.Dispose();
                // Azzero le variabili
                DatiCreazioneNuoviPunti.ResetDatiClasse();
                // Nascondo il pannello
                Pnl_Status.Visible = false;
            }
            // Controllo per il parallelogrammo
            else if (DatiApplicazione.Comando == 3004)
            {
                // Disattivo la parte comandi e la fase
                DatiApplicazione.Comando = 0;
                DatiApplicazione.Fase = 0;
                // Chiudo la finestra prima di aprirne un altra identica
                if (Finestre.NuoviPunti_Riepilogo1 != null)
                    Finestre.NuoviPunti_Riepilogo1.Dispose();
                // Apro la finestra
                Finestre.NuoviPunti_Riepilogo1 = new NuoviPunti.Riepilogo1();
                // The three picked points are shown with the computed fourth corner.
                Finestre.NuoviPunti_Riepilogo1.TitoloOperazione = "4° PUNTO DI UN PARALLELOGRAMMO";
                Finestre.NuoviPunti_Riepilogo1.Pt_E = DatiCreazioneNuoviPunti.PT_new_X;
                Finestre.NuoviPunti_Riepilogo1.Pt_N = DatiCreazioneNuoviPunti.PT_new_Y;
                Finestre.NuoviPunti_Riepilogo1.Pt_Q = DatiCreazioneNuoviPunti.PT_new_Z;
                // Imposto i valori del PUNTO ORIGINALE 1
                Finestre.NuoviPunti_Riepilogo1.Pt_E_1 = DatiCreazioneNuoviPunti.PT1_X;
                Finestre.NuoviPunti_Riepilogo1.Pt_N_1 = DatiCreazioneNuoviPunti.PT1_Y;
                // Imposto i valori del PUNTO ORIGINALE 2
                Finestre.NuoviPunti_Riepilogo1.Pt_E_2 = DatiCreazioneNuoviPunti.PT2_X;
                Finestre.NuoviPunti_Riepilogo1.Pt_N_2 = DatiCreazioneNuoviPunti.PT2_Y;
                // Imposto i valori del PUNTO ORIGINALE 3
                Finestre.NuoviPunti_Riepilogo1.Pt_E_3 = DatiCreazioneNuoviPunti.PT3_X;
                Finestre.NuoviPunti_Riepilogo1.Pt_N_3 = DatiCreazioneNuoviPunti.PT3_Y;
                // Apro la finestra col DialogResult
                Finestre.NuoviPunti_Riepilogo1.ShowDialog();
                // Elimino la finestra dalla memoria
                Finestre.NuoviPunti_Riepilogo1.Dispose();
                // Azzero le variabili
                DatiCreazioneNuoviPunti.ResetDatiClasse();
                // Nascondo il pannello
                Pnl_Status.Visible = false;
            }
            // Controllo per intersezione perpendicolare ad AB da un punto
            else if (DatiApplicazione.Comando == 3005)
            {
                // Disattivo la parte comandi e la fase
                DatiApplicazione.Comando = 0;
                DatiApplicazione.Fase = 0;
                // Chiudo la finestra prima di aprirne un altra identica
                if (Finestre.NuoviPunti_Riepilogo1 != null)
                    Finestre.NuoviPunti_Riepilogo1.Dispose();
                // Apro la finestra
                Finestre.NuoviPunti_Riepilogo1 = new NuoviPunti.Riepilogo1();
                Finestre.NuoviPunti_Riepilogo1.TitoloOperazione = "INTERSEZIONE PERPENDICOLARE AD AB DA P";
                Finestre.NuoviPunti_Riepilogo1.Pt_E = DatiCreazioneNuoviPunti.PT_new_X;
                Finestre.NuoviPunti_Riepilogo1.Pt_N = DatiCreazioneNuoviPunti.PT_new_Y;
                Finestre.NuoviPunti_Riepilogo1.Pt_Q = DatiCreazioneNuoviPunti.PT_new_Z;
                // Imposto i valori del PUNTO ORIGINALE 1
                Finestre.NuoviPunti_Riepilogo1.Pt_E_1 = DatiCreazioneNuoviPunti.PT1_X;
                Finestre.NuoviPunti_Riepilogo1.Pt_N_1 = DatiCreazioneNuoviPunti.PT1_Y;
                // Imposto i valori del PUNTO ORIGINALE 2
                Finestre.NuoviPunti_Riepilogo1.Pt_E_2 = DatiCreazioneNuoviPunti.PT2_X;
                Finestre.NuoviPunti_Riepilogo1.Pt_N_2 = DatiCreazioneNuoviPunti.PT2_Y;
                // Imposto i valori del PUNTO ORIGINALE 3
                Finestre.NuoviPunti_Riepilogo1.Pt_E_3 = DatiCreazioneNuoviPunti.PT3_X;
                Finestre.NuoviPunti_Riepilogo1.Pt_N_3 = DatiCreazioneNuoviPunti.PT3_Y;
                // Apro la finestra col DialogResult
                Finestre.NuoviPunti_Riepilogo1.ShowDialog();
                // Elimino la finestra dalla memoria
                Finestre.NuoviPunti_Riepilogo1.Dispose();
                // Azzero le variabili
                DatiCreazioneNuoviPunti.ResetDatiClasse();
                // Nascondo il pannello
                Pnl_Status.Visible = false;
            }
            // Controllo per l'allungamento di un segmento
            else if (DatiApplicazione.Comando == 5000)
            {
                // Disattivo la parte comandi e la fase
                DatiApplicazione.Comando = 0;
                DatiApplicazione.Fase = 0;
                // Chiudo la finestra prima di aprirne un altra identica
                if (Finestre.NuoviPunti_Riepilogo1 != null)
                    Finestre.NuoviPunti_Riepilogo1.Dispose();
                // Apro la finestra
                Finestre.NuoviPunti_Riepilogo1 = new NuoviPunti.Riepilogo1();
                Finestre.NuoviPunti_Riepilogo1.TitoloOperazione = "ALLUNGAMENTO DI UN SEGMENTO AB";
                Finestre.NuoviPunti_Riepilogo1.Pt_E = DatiCreazioneNuoviPunti.PT_new_X;
                Finestre.NuoviPunti_Riepilogo1.Pt_N = DatiCreazioneNuoviPunti.PT_new_Y;
                Finestre.NuoviPunti_Riepilogo1.Pt_Q = DatiCreazioneNuoviPunti.PT_new_Z;
                // Imposto i valori del PUNTO ORIGINALE 1
                Finestre.NuoviPunti_Riepilogo1.Pt_E_1 = DatiCreazioneNuoviPunti.PT1_X;
                Finestre.NuoviPunti_Riepilogo1.Pt_N_1 = DatiCreazioneNuoviPunti.PT1_Y;
                // Imposto i valori del PUNTO ORIGINALE 2
                Finestre.NuoviPunti_Riepilogo1.Pt_E_2 = DatiCreazioneNuoviPunti.PT2_X;
                Finestre.NuoviPunti_Riepilogo1.Pt_N_2 = DatiCreazioneNuoviPunti.PT2_Y;
                // Apro la finestra col DialogResult
                Finestre.NuoviPunti_Riepilogo1.ShowDialog();
                // Elimino la finestra dalla memoria
                Finestre.NuoviPunti_Riepilogo1.Dispose();
                // Azzero le variabili
                DatiCreazioneNuoviPunti.ResetDatiClasse();
                // Nascondo gli oggetti del menu "Punti Utili"
                NascondiElementiNP_Util();
                // Nascondo il pannello
                Pnl_Status.Visible = false;
                // Unlike the 3000-range commands, this one also hides the useful-points panel and
                // its items.
                Pnl_NuoviPuntiUtil.Visible = false;
            }
            // Controllo per la creazione del segmento parallelo
            else if (DatiApplicazione.Comando == 5001)
            {
                // The offset is perpendicular to this direction: +π/2 puts it on the left of
                // P1→P2, -π/2 on the right. Example: A(0,0), B(10,0), scostam = 2 on the left
                // gives (0,2) and (10,2).
                double AngolodiDirezione = welveVan.Topografia.Solutore.TrovaAngolo(DatiCreazioneNuoviPunti.PT1_X, DatiCreazioneNuoviPunti.PT1_Y, DatiCreazioneNuoviPunti.PT2_X, DatiCreazioneNuoviPunti.PT2_Y);
                // Disattivo la parte comandi e la fase
                DatiApplicazione.Comando = 0;
                DatiApplicazione.Fase = 0;
                // Chiudo la finestra prima di aprirne un altra identica
                if (Finestre.NuoviPunti_Riepilogo2 != null)
                    Finestre.NuoviPunti_Riepilogo2.Dispose();
                // Apro la finestra
                Finestre.NuoviPunti_Riepilogo2 = new NuoviPunti.Riepilogo2();
                Finestre.NuoviPunti_Riepilogo2.TitoloOperazione = "SEGMENTO PARALLELO";
                // "F3" uses the current culture, so the decimal separator may be a comma. The '|'
                // keeps the fields apart and also ends the record.
                Finestre.NuoviPunti_Riepilogo2.NuoviPunti.Add(string.Format("{0:F3}|{1:F3}|{2:F3}|", (DatiCreazioneNuoviPunti.PT1_X + scostam * Math.Cos(AngolodiDirezione + (RB_NP_Segmento_SX.Checked ? Math.PI / 2 : -Math.PI / 2))), (DatiCreazioneNuoviPunti.PT1_Y + scostam * Math.Sin(AngolodiDirezione + (RB_NP_Segmento_SX.Checked ? Math.PI / 2 : -Math.PI / 2))), DatiCreazioneNuoviPunti.PT1_Z));
                // Each point keeps the height of the point it is offset from: P of A, Q of B.
                Finestre.NuoviPunti_Riepilogo2.NuoviPunti.Add(string.Format("{0:F3}|{1:F3}|{2:F3}|", (DatiCreazioneNuoviPunti.PT2_X + scostam * Math.Cos(AngolodiDirezione + (RB_NP_Segmento_SX.Checked ? Math.PI / 2 : -Math.PI / 2))), (DatiCreazioneNuoviPunti.PT2_Y + scostam * Math.Sin(AngolodiDirezione + (RB_NP_Segmento_SX.Checked ? Math.PI / 2 : -Math.PI / 2))), DatiCreazioneNuoviPunti.PT2_Z));
                // Imposto i valori del PUNTO ORIGINALE 1
                Finestre.NuoviPunti_Riepilogo2.Pt_E_1 = DatiCreazioneNuoviPunti.PT1_X;
                Finestre.NuoviPunti_Riepilogo2.Pt_N_1 = DatiCreazioneNuoviPunti.PT1_Y;
                // Imposto i valori del PUNTO ORIGINALE 2
                Finestre.NuoviPunti_Riepilogo2.Pt_E_2 = DatiCreazioneNuoviPunti.PT2_X;
                Finestre.NuoviPunti_Riepilogo2.Pt_N_2 = DatiCreazioneNuoviPunti.PT2_Y;
                // Apro la finestra col DialogResult
                Finestre.NuoviPunti_Riepilogo2.ShowDialog();
                // Elimino la finestra dalla memoria
                Finestre.NuoviPunti_Riepilogo2.Dispose();
                // Pulisco le variabili dopo il ciclo
                DatiApplicazione.Comando = 0;
                DatiApplicazione.Fase = 0;
                // Azzero le variabili
                DatiCreazioneNuoviPunti.ResetDatiClasse();
                // Nascondo gli oggetti del menu "Punti Utili"
                NascondiElementiNP_Util();
                Pnl_NuoviPuntiUtil.Visible = false;
                // Nascondo il pannello
                Pnl_Status.Visible = false;
            }
            // Controllo per il picchettamento di una curva
            else if (DatiApplicazione.Comando == 5002)
            {
                // Disattivo la parte comandi e la fase
                DatiApplicazione.Comando = 0;
                DatiApplicazione.Fase = 0;
                // Chiudo la finestra prima di aprirne un altra identica
                if (Finestre.NuoviPunti_Riepilogo2 != null)
                    Finestre.NuoviPunti_Riepilogo2.Dispose();
                // Apro la finestra
                Finestre.NuoviPunti_Riepilogo2 = new NuoviPunti.Riepilogo2();
                Finestre.NuoviPunti_Riepilogo2.TitoloOperazione = "PICCHETTAMENTO DI UNA CURVA";
                // The centre, starting direction, angular step and height step read below are form
                // fields; this handler does not compute them.
                double nPicchetti = Convert.ToDouble(TB_NP_Curva_Picchetti.Text);
                double Raggio = Convert.ToDouble(TB_NP_Curva_Raggio.Text);
                for (int i = 0; i < nPicchetti; i++)
                {
                    // Stake i sits at DirMin + (i+1)·Suddivisione, so the first stake is one step
                    // past DirMin and the start is not listed. The height drops by
                    // SuddivisioneQuota at each stake. A count of 3.5 gives 4 stakes.
                    Finestre.NuoviPunti_Riepilogo2.NuoviPunti.Add(string.Format("{0:F3}|{1:F3}|{2:F3}|", (CentroRaggioX + Raggio * Math.Cos(DirMin + (i + 1) * Suddivisione)), (CentroRaggioY + Raggio * Math.Sin(DirMin + (i + 1) * Suddivisione)), (DatiCreazioneNuoviPunti.PT1_Z - (i + 1) * SuddivisioneQuota)));
                }
                // Imposto i valori del PUNTO ORIGINALE 1
                Finestre.NuoviPunti_Riepilogo2.Pt_E_1 = DatiCreazioneNuoviPunti.PT1_X;
                Finestre.NuoviPunti_Riepilogo2.Pt_N_1 = DatiCreazioneNuoviPunti.PT1_Y;
                // Imposto i valori del PUNTO ORIGINALE 2
                Finestre.NuoviPunti_Riepilogo2.Pt_E_2 = DatiCreazioneNuoviPunti.PT2_X;
                Finestre.NuoviPunti_Riepilogo2.Pt_N_2 = DatiCreazioneNuoviPunti.PT2_Y;
                // Rimuovo gli elementi della notazione dei punti
                Finestre.NuoviPunti_Riepilogo2.label13.Visible = false;
                // Only the name fields and the second note are hidden here. The first note stays,
                // under the relabelled label14.
                Finestre.NuoviPunti_Riepilogo2.CB_NuoviPunti_NomePuntoP.Visible = false;
                Finestre.NuoviPunti_Riepilogo2.label1.Visible = false;
                Finestre.NuoviPunti_Riepilogo2.CB_NuoviPunti_NomePuntoQ.Visible = false;
                // The label text holds both languages in one string, split by '£'.
                Finestre.NuoviPunti_Riepilogo2.label14.Text = Trd.Trad("Nota:" + "£" + "Note:");
                Finestre.NuoviPunti_Riepilogo2.label3.Visible = false;
                Finestre.NuoviPunti_Riepilogo2.CB_NuoviPuntiNoteQ.Visible = false;
                // Apro la finestra col DialogResult
                Finestre.NuoviPunti_Riepilogo2.ShowDialog();
                // Elimino la finestra dalla memoria
                Finestre.NuoviPunti_Riepilogo2.Dispose();
                // Pulisco le variabili dopo il ciclo
                DatiApplicazione.Comando = 0;
                DatiApplicazione.Fase = 0;
                // Azzero le variabili
                DatiCreazioneNuoviPunti.ResetDatiClasse();
                // Nascondo gli oggetti del menu "Punti Utili"
                NascondiElementiNP_Util();
                // Nascondo il pannello
                Pnl_Status.Visible = false;
                Pnl_NuoviPuntiUtil.Visible = false;
            }

            // Controllo per la divisione di un segmento in N parti
            if (DatiApplicazione.Comando == 5003)
            {
                // Mi trovo la convergenza
                double Convergenza = Convert.ToDouble(TB_NP_DivisioneSegmento.Text);
                // verifico intanto che il numero di parti sia maggiore di 0, altrimenti avverto
                double Distanza = welveVan.Topografia.Solutore.Distanza2D(DatiCreazioneNuoviPunti.PT1_X, DatiCreazioneNuoviPunti.PT1_Y, DatiCreazioneNuoviPunti.PT2_X, DatiCreazioneNuoviPunti.PT2_Y);
                // The check compares N, but the message has no placeholder for the distance passed
                // to Format, so the distance is not shown.
                if (Convergenza <= 0)
                {
                    MessageBox.Show(string.Format(Trd.Trad("Attenzione!" + "\n\n" + "Non è possibile completare l'operazione poiché il numero di picchetti deve essere maggiore di 0 (161)" + "£" + "Caution!" + "\n\n" + " Impossible to complete the operation because the number of stake must be greater than 0 (161)"), Distanza), Trd.Trad("Calcolo nuovi punti£Compute new points"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    Pnl_Status.Visible = false;
                    return;
                }


                Direzione2PT = welveVan.Topografia.Solutore.TrovaAngolo(DatiCreazioneNuoviPunti.PT1_X, DatiCreazioneNuoviPunti.PT1_Y, DatiCreazioneNuoviPunti.PT2_X, DatiCreazioneNuoviPunti.PT2_Y);
                // Example: AB = 10, N = 4 gives a step of 2.5, and the loop adds points at 2.5, 5
                // and 7.5. The end points are not repeated.
                SuddivisioneDistanza = Distanza / Convergenza;
                DifferenzaQuota = DatiCreazioneNuoviPunti.PT1_Z - DatiCreazioneNuoviPunti.PT2_Z;
                // The height steps with the distance. With Z1 = 100, Z2 = 95 and N = 4 it is 1.25,
                // giving heights 98.75, 97.5, 96.25.
                SuddivisioneQuota = DifferenzaQuota / Convergenza;
                // Disattivo la parte comandi e la fase
                DatiApplicazione.Comando = 0;
                DatiApplicazione.Fase = 0;
                // Chiudo la finestra prima di aprirne un altra identica
                if (Finestre.NuoviPunti_Riepilogo2 != null)
                    Finestre.NuoviPunti_Riepilogo2.Dispose();
                // Apro la finestra
                Finestre.NuoviPunti_Riepilogo2 = new NuoviPunti.Riepilogo2();
                Finestre.NuoviPunti_Riepilogo2.TitoloOperazione = "DIVISIONE DI UN SEGMENTO AB IN N PARTI";
                // N is a double, so a fractional value still ends at its integer part: 2.5 gives i
                // = 1 and 2.
                for (int i = 1; i < Convergenza; i++)
                {
                    Finestre.NuoviPunti_Riepilogo2.NuoviPunti.Add(string.Format("{0:F3}|{1:F3}|{2:F3}|", (DatiCreazioneNuoviPunti.PT1_X + SuddivisioneDistanza * i * Math.Cos(Direzione2PT)), (DatiCreazioneNuoviPunti.PT1_Y + SuddivisioneDistanza * i * Math.Sin(Direzione2PT)), (DatiCreazioneNuoviPunti.PT1_Z - i * SuddivisioneQuota)));
                }
                // Imposto i valori del PUNTO ORIGINALE 1
                Finestre.NuoviPunti_Riepilogo2.Pt_E_1 = DatiCreazioneNuoviPunti.PT1_X;
                Finestre.NuoviPunti_Riepilogo2.Pt_N_1 = DatiCreazioneNuoviPunti.PT1_Y;
                // Imposto i valori del PUNTO ORIGINALE 2
                Finestre.NuoviPunti_Riepilogo2.Pt_E_2 = DatiCreazioneNuoviPunti.PT2_X;
                Finestre.NuoviPunti_Riepilogo2.Pt_N_2 = DatiCreazioneNuoviPunti.PT2_Y;
                // Rimuovo gli elementi della notazione dei punti
                Finestre.NuoviPunti_Riepilogo2.label13.Visible = false;
                Finestre.NuoviPunti_Riepilogo2.CB_NuoviPunti_NomePuntoP.Visible = false;
                Finestre.NuoviPunti_Riepilogo2.label1.Visible = false;
                Finestre.NuoviPunti_Riepilogo2.CB_NuoviPunti_NomePuntoQ.Visible = false;
                Finestre.NuoviPunti_Riepilogo2.label14.Text = Trd.Trad("Nota:" + "£" + "Note:");
                Finestre.NuoviPunti_Riepilogo2.label3.Visible = false;
                Finestre.NuoviPunti_Riepilogo2.CB_NuoviPuntiNoteQ.Visible = false;
                // Apro la finestra col DialogResult
                Finestre.NuoviPunti_Riepilogo2.ShowDialog();
                // Elimino la finestra dalla memoria
                Finestre.NuoviPunti_Riepilogo2.Dispose();
                // Pulisco le variabili dopo il ciclo
                DatiApplicazione.Comando = 0;
                DatiApplicazione.Fase = 0;
                // Azzero le variabili
                DatiCreazioneNuoviPunti.ResetDatiClasse();
                // Nascondo gli oggetti del menu "Punti Utili"
                NascondiElementiNP_Util();
                Pnl_NuoviPuntiUtil.Visible = false;
                // Nascondo il pannello
                Pnl_Status.Visible = false;
            }

            // Controllo per il cerchio da 3 punti
            if (DatiApplicazione.Comando == 5004)
            {
                double n_picch = 0;
                n_picch = Convert.ToDouble(TB_NP_Cerchio_Picchetti.Text);
                // verifico intanto che il numero di picchetti sia maggiore di 0, altrimenti avverto
                if (n_picch <= 0)
                {
                    MessageBox.Show(string.Format(Trd.Trad("Attenzione!" + "\n\n" + "Non è possibile completare l'operazione poiché il numero di picchetti deve essere maggiore di 0 (161)" + "£" + "Caution!" + "\n\n" + " Impossible to complete the operation because the number of stake must be greater than 0 (161)")), Trd.Trad("Calcolo nuovi punti£Compute new points"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    Pnl_Status.Visible = false;
                    return;
                }


                double mx = (DatiCreazioneNuoviPunti.PT1_X + DatiCreazioneNuoviPunti.PT2_X) / 2;
                double my = (DatiCreazioneNuoviPunti.PT1_Y + DatiCreazioneNuoviPunti.PT2_Y) / 2;
                double az1_2 = welveVan.Topografia.Solutore.TrovaAngolo(DatiCreazioneNuoviPunti.PT1_X, DatiCreazioneNuoviPunti.PT1_Y, DatiCreazioneNuoviPunti.PT2_X, DatiCreazioneNuoviPunti.PT2_Y) + Math.PI / 2;
                double mx_bis = (DatiCreazioneNuoviPunti.PT2_X + DatiCreazioneNuoviPunti.PT3_X) / 2;
                double my_bis = (DatiCreazioneNuoviPunti.PT2_Y + DatiCreazioneNuoviPunti.PT3_Y) / 2;
                double az2_3 = welveVan.Topografia.Solutore.TrovaAngolo(DatiCreazioneNuoviPunti.PT2_X, DatiCreazioneNuoviPunti.PT2_Y, DatiCreazioneNuoviPunti.PT3_X, DatiCreazioneNuoviPunti.PT3_Y) + Math.PI / 2;
                // Angular step between stakes. With 8 stakes it is 45°.
                double m = 2 * Math.PI / n_picch;
                double x_m = 0;
                double y_m = 0;
                // The perpendicular bisectors of P1P2 and P2P3 meet at the circle centre. Each
                // line is given by its midpoint and a second point 5 units along the chord
                // direction plus 90°, and any non-zero length would do. When the call returns
                // false, x_m and y_m stay 0, and Raggio and AngoloPartenza keep their earlier
                // values.
                if (welveVan.Varie.Matematica.IntersezRetteP(mx, my, mx + 5 * Math.Cos(az1_2), my + 5 * Math.Sin(az1_2), mx_bis, my_bis, mx_bis + 5 * Math.Cos(az2_3), my_bis + 5 * Math.Sin(az2_3), ref x_m, ref y_m))
                {
                    Raggio = welveVan.Topografia.Solutore.Distanza2D(x_m, y_m, DatiCreazioneNuoviPunti.PT1_X, DatiCreazioneNuoviPunti.PT1_Y);
                    // With the orthogonal option, the first stake sits at π/2 from the centre,
                    // along +Y. Otherwise it sits on P1 itself.
                    AngoloPartenza = (RB_NP_Cerchio_Ortog.Checked ? Math.PI / 2 : welveVan.Topografia.Solutore.TrovaAngolo(x_m, y_m, DatiCreazioneNuoviPunti.PT1_X, DatiCreazioneNuoviPunti.PT1_Y));
                }
                // Disattivo la parte comandi e la fase
                DatiApplicazione.Comando = 0;
                DatiApplicazione.Fase = 0;
                // Chiudo la finestra prima di aprirne un altra identica
                if (Finestre.NuoviPunti_Riepilogo2 != null)
                    Finestre.NuoviPunti_Riepilogo2.Dispose();
                // Apro la finestra
                Finestre.NuoviPunti_Riepilogo2 = new NuoviPunti.Riepilogo2();
                Finestre.NuoviPunti_Riepilogo2.TitoloOperazione = "CERCHIO DA 3 PUNTI";
                // Starting at 1 drops the i = 0 stake, the one at the starting angle. Angles
                // decrease with i, so with the centre at the origin, P1 at (10,0) and 4 stakes,
                // the points are (10,0), (0,-10), (-10,0) and (0,10). Heights are written as 0.
                for (int i = (RB_NP_Cerchio_Da1pt.Checked ? 1 : 0); i < n_picch; i++)
                {
                    Finestre.NuoviPunti_Riepilogo2.NuoviPunti.Add(string.Format("{0:F3}|{1:F3}|{2:F3}|", (x_m + Raggio * Math.Cos(AngoloPartenza - m * i)), (y_m + Raggio * Math.Sin(AngoloPartenza - m * i)), 0));
                }
                // Imposto i valori del PUNTO ORIGINALE 1
                Finestre.NuoviPunti_Riepilogo2.Pt_E_1 = DatiCreazioneNuoviPunti.PT1_X;
                Finestre.NuoviPunti_Riepilogo2.Pt_N_1 = DatiCreazioneNuoviPunti.PT1_Y;
                // Imposto i valori del PUNTO ORIGINALE 2
                Finestre.NuoviPunti_Riepilogo2.Pt_E_2 = DatiCreazioneNuoviPunti.PT2_X;
                Finestre.NuoviPunti_Riepilogo2.Pt_N_2 = DatiCreazioneNuoviPunti.PT2_Y;
                // Imposto i valori del PUNTO ORIGINALE 3
                Finestre.NuoviPunti_Riepilogo2.Pt_E_3 = DatiCreazioneNuoviPunti.PT3_X;
                Finestre.NuoviPunti_Riepilogo2.Pt_N_3 = DatiCreazioneNuoviPunti.PT3_Y;
                // Rimuovo gli elementi della notazione dei punti
                Finestre.NuoviPunti_Riepilogo2.label13.Visible = false;
                Finestre.NuoviPunti_Riepilogo2.CB_NuoviPunti_NomePuntoP.Visible = false;
                Finestre.NuoviPunti_Riepilogo2.label1.Visible = false;
                Finestre.NuoviPunti_Riepilogo2.CB_NuoviPunti_NomePuntoQ.Visible = false;
                Finestre.NuoviPunti_Riepilogo2.label14.Text = Trd.Trad("Nota:" + "£" + "Note:");
                Finestre.NuoviPunti_Riepilogo2.label3.Visible = false;
                Finestre.NuoviPunti_Riepilogo2.CB_NuoviPuntiNoteQ.Visible = false;
                // Apro la finestra col DialogResult
                Finestre.NuoviPunti_Riepilogo2.ShowDialog();
                // Elimino la finestra dalla memoria
                Finestre.NuoviPunti_Riepilogo2.Dispose();
                // Pulisco le variabili dopo il ciclo
                DatiApplicazione.Comando = 0;
                DatiApplicazione.Fase = 0;
                // Azzero le variabili
                DatiCreazioneNuoviPunti.ResetDatiClasse();
                // Nascondo gli oggetti del menu "Punti Utili"
                NascondiElementiNP_Util();
                Pnl_NuoviPuntiUtil.Visible = false;
                // Nascondo il pannello
                Pnl_Status.Visible = false;
            }

            // Controllo per l'arco da 3 punti
            if (DatiApplicazione.Comando == 5005)
            {
                double n_picch = 0;
                n_picch = Convert.ToDouble(TB_NP_Arco3pt_Picchi.Text);
                // verifico intanto che il numero di picchetti sia maggiore di 0, altrimenti avverto
                if (n_picch <= 0)
                {
                    MessageBox.Show(string.Format(Trd.Trad("Attenzione!" + "\n\n" + "Non è possibile completare l'operazione poiché il numero di picchetti deve essere maggiore di 0 (161)" + "£" + "Caution!" + "\n\n" + " Impossible to complete the operation because the number of stake must be greater than 0 (161)")), Trd.Trad("Calcolo nuovi punti£Compute new points"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    Pnl_Status.Visible = false;
                    return;
                }
                // The user enters the number of intermediate stakes, and this turns it into the
                // number of intervals. With 3 stakes there are 4 intervals, and the loops below
                // run i = 1..3.
                n_picch += 1;
                double mx = (DatiCreazioneNuoviPunti.PT1_X + DatiCreazioneNuoviPunti.PT2_X) / 2;
                double my = (DatiCreazioneNuoviPunti.PT1_Y + DatiCreazioneNuoviPunti.PT2_Y) / 2;
                double az1_2 = welveVan.Topografia.Solutore.TrovaAngolo(DatiCreazioneNuoviPunti.PT1_X, DatiCreazioneNuoviPunti.PT1_Y, DatiCreazioneNuoviPunti.PT2_X, DatiCreazioneNuoviPunti.PT2_Y) + Math.PI / 2;
                double mx_bis = (DatiCreazioneNuoviPunti.PT2_X + DatiCreazioneNuoviPunti.PT3_X) / 2;
                double my_bis = (DatiCreazioneNuoviPunti.PT2_Y + DatiCreazioneNuoviPunti.PT3_Y) / 2;
                double az2_3 = welveVan.Topografia.Solutore.TrovaAngolo(DatiCreazioneNuoviPunti.PT2_X, DatiCreazioneNuoviPunti.PT2_Y, DatiCreazioneNuoviPunti.PT3_X, DatiCreazioneNuoviPunti.PT3_Y) + Math.PI / 2;
                double x_m = 0;
                double y_m = 0;
                if (welveVan.Varie.Matematica.IntersezRetteP(mx, my, mx + 5 * Math.Cos(az1_2), my + 5 * Math.Sin(az1_2), mx_bis, my_bis, mx_bis + 5 * Math.Cos(az2_3), my_bis + 5 * Math.Sin(az2_3), ref x_m, ref y_m))
                {
                    Raggio = welveVan.Topografia.Solutore.Distanza2D(x_m, y_m, DatiCreazioneNuoviPunti.PT1_X, DatiCreazioneNuoviPunti.PT1_Y);
                    // All three angles get the same 2π, so their order relative to each other does
                    // not change. After the swap, AngMin is never above AngMax.
                    AngMin = welveVan.Topografia.Solutore.TrovaAngolo(x_m, y_m, DatiCreazioneNuoviPunti.PT1_X, DatiCreazioneNuoviPunti.PT1_Y) + 2 * Math.PI;
                    AngMax = welveVan.Topografia.Solutore.TrovaAngolo(x_m, y_m, DatiCreazioneNuoviPunti.PT3_X, DatiCreazioneNuoviPunti.PT3_Y) + 2 * Math.PI;
                    if (AngMin > AngMax) Scambia(ref AngMin, ref AngMax);
                    Ang2oPt = welveVan.Topografia.Solutore.TrovaAngolo(x_m, y_m, DatiCreazioneNuoviPunti.PT2_X, DatiCreazioneNuoviPunti.PT2_Y) + 2 * Math.PI;
                }
                // Disattivo la parte comandi e la fase
                DatiApplicazione.Comando = 0;
                DatiApplicazione.Fase = 0;
                // Chiudo la finestra prima di aprirne un altra identica
                if (Finestre.NuoviPunti_Riepilogo2 != null)
                    Finestre.NuoviPunti_Riepilogo2.Dispose();
                // Apro la finestra
                Finestre.NuoviPunti_Riepilogo2 = new NuoviPunti.Riepilogo2();
                Finestre.NuoviPunti_Riepilogo2.TitoloOperazione = "ARCO DA 3 PUNTI";

                // When P2's angle lies between the end angles, the arc runs from AngMax down to
                // AngMin through P2. Otherwise it goes the other way round, from AngMin downward
                // across the wrap.
                if ((AngMin < Ang2oPt) && (Ang2oPt < AngMax))
                {
                    // Example: P1 at 0°, P2 at 90°, P3 at 180° on a circle of radius 10 centred at
                    // the origin, with 3 stakes. m = 180°/4 = 45°, and the points fall at 135°,
                    // 90° and 45°.
                    double m = (AngMax - AngMin) / n_picch;
                    for (int i = 1; i < n_picch; i++)
                    {
                        Finestre.NuoviPunti_Riepilogo2.NuoviPunti.Add(string.Format("{0:F3}|{1:F3}|{2:F3}|", (x_m + Raggio * Math.Cos(AngMax - m * i)), (y_m + Raggio * Math.Sin(AngMax - m * i)), 0));
                    }
                }
                else
                {
                    // The outer arc spans 2π minus the inner one. With P2 at 270° instead, m =
                    // (360° - 180°)/4 = 45°, and the points fall at 315°, 270° and 225°.
                    double m = (2 * Math.PI - AngMax + AngMin) / n_picch;
                    for (int i = 1; i < n_picch; i++)
                    {
                        Finestre.NuoviPunti_Riepilogo2.NuoviPunti.Add(string.Format("{0:F3}|{1:F3}|{2:F3}|", (x_m + Raggio * Math.Cos(AngMin - m * i)), (y_m + Raggio * Math.Sin(AngMin - m * i)), 0));
                    }
                }
                // Imposto i valori del PUNTO ORIGINALE 1
                Finestre.NuoviPunti_Riepilogo2.Pt_E_1 = DatiCreazioneNuoviPunti.PT1_X;
                Finestre.NuoviPunti_Riepilogo2.Pt_N_1 = DatiCreazioneNuoviPunti.PT1_Y;
                // Imposto i valori del PUNTO ORIGINALE 2
                Finestre.NuoviPunti_Riepilogo2.Pt_E_2 = DatiCreazioneNuoviPunti.PT2_X;
                Finestre.NuoviPunti_Riepilogo2.Pt_N_2 = DatiCreazioneNuoviPunti.PT2_Y;
                // Imposto i valori del PUNTO ORIGINALE 3
                Finestre.NuoviPunti_Riepilogo2.Pt_E_3 = DatiCreazioneNuoviPunti.PT3_X;
                Finestre.NuoviPunti_Riepilogo2.Pt_N_3 = DatiCreazioneNuoviPunti.PT3_Y;
                // Rimuovo gli elementi della notazione dei punti
                Finestre.NuoviPunti_Riepilogo2.label13.Visible = false;
                Finestre.NuoviPunti_Riepilogo2.CB_NuoviPunti_NomePuntoP.Visible = false;
                Finestre.NuoviPunti_Riepilogo2.label1.Visible = false;
                Finestre.NuoviPunti_Riepilogo2.CB_NuoviPunti_NomePuntoQ.Visible = false;
                Finestre.NuoviPunti_Riepilogo2.label14.Text = Trd.Trad("Nota:" + "£" + "Note:");
                Finestre.NuoviPunti_Riepilogo2.label3.Visible = false;
                Finestre.NuoviPunti_Riepilogo2.CB_NuoviPuntiNoteQ.Visible = false;
                // Apro la finestra col DialogResult
                Finestre.NuoviPunti_Riepilogo2.ShowDialog();
                // Elimino la finestra dalla memoria
                Finestre.NuoviPunti_Riepilogo2.Dispose();
                // Pulisco le variabili dopo il ciclo
                DatiApplicazione.Comando = 0;
                DatiApplicazione.Fase = 0;
                // Azzero le variabili
                DatiCreazioneNuoviPunti.ResetDatiClasse();
                // Nascondo gli oggetti del menu "Punti Utili"
                NascondiElementiNP_Util();
                Pnl_NuoviPuntiUtil.Visible = false;
                // Nascondo il pannello
                Pnl_Status.Visible = false;
            }

            // Controllo per la trilaterazione
            if (DatiApplicazione.Comando == 5006)
            {
                double distA = 0, distB = 0;
                // Prendo la distanza da A
                try
                {
                    distA = Convert.ToDouble(TB_NP_Trilateraz_DistA.Text);
                }
                catch
                {
                    // A failed parse, like every check in this block, hides the panel but leaves
                    // Comando, Fase and the picked points as they are.
                    MessageBox.Show(Trd.Trad("Attenzione!" + "\n\n" + "Non è possibile effettuare il calcolo: verificare la distanza da A e riprovate (150)" + "£" + "Caution!" + "\n\n" + " impossible to calculate: verify the distance from A and try again (150)"), Trd.Trad("Calcolo nuovi punti£Compute new points"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    Pnl_Status.Visible = false;
                    return;
                }
                // Prendo la distanza da B
                try
                {
                    distB = Convert.ToDouble(TB_NP_Trilateraz_DistB.Text);
                }
                catch
                {
                    MessageBox.Show(Trd.Trad("Attenzione!" + "\n\n" + "Non è possibile effettuare il calcolo: verificare la distanza da B e riprovate (151)" + "£" + "Caution!" + "\n\n" + " Impossible to calculate: verify the distance from B and try again (151)"), Trd.Trad("Calcolo nuovi punti£Compute new points"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    Pnl_Status.Visible = false;
                    return;
                }
                // Mi trovo la distanza tra A e B
                double distAB = welveVan.Topografia.Solutore.Distanza2D(DatiCreazioneNuoviPunti.PT1_X, DatiCreazioneNuoviPunti.PT1_Y, DatiCreazioneNuoviPunti.PT2_X, DatiCreazioneNuoviPunti.PT2_Y);
                double x_p = 0;
                double y_p = 0;
                // A zero side would make s equal to one of the other two terms. The later
                // divisions would then give infinities instead of angles.
                if (distAB == 0 | distA == 0 | distB == 0)
                {
                    MessageBox.Show(Trd.Trad("Attenzione!" + "\n\n" + "Non è possibile eseguire il calcolo: controllare i dati e riprovare (162)" + "£" + "Caution!" + "\n\n" + " Impossible to calculate: check data and try again (162)"), Trd.Trad("Nuovi punti£New points"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    Pnl_Status.Visible = false;
                    return;
                }

                // s is the half perimeter of triangle A, B, P. Its sides are AB, AP = distA and BP
                // = distB.
                double s = (distAB + distA + distB) / 2;
                // This ratio is zero or negative when the three distances cannot close a triangle,
                // for example 2, 3 and 10, or when they give a flat one. Either case stops here
                // before Sqrt gets a negative.
                double tempControl = (s - distA) * (s - distAB) / s / (s - distB);
                if (tempControl <= 0)
                {
                    MessageBox.Show(Trd.Trad("Attenzione!" + "\n\n" + "Non è possibile eseguire il calcolo: controllare i dati e riprovare (162)" + "£" + "Caution!" + "\n\n" + " Impossible to calculate: check data and try again (162)"), Trd.Trad("Nuovi punti£New points"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    Pnl_Status.Visible = false;
                    return;
                }
                // Half-angle formula tan(alfa/2) = sqrt((s-a)(s-b)/(s(s-c))). Here alfa is the
                // angle at A, opposite the side distB. Example: AB = 10, distA = 6, distB = 8
                // gives s = 12, 6*2/(12*4) = 0.25 and alfa = 53.13°.
                double alfa = Math.Atan(Math.Sqrt(tempControl)) * 2;
                tempControl = (s - distB) * (s - distAB) / s / (s - distA);
                if (tempControl <= 0)
                {
                    MessageBox.Show(Trd.Trad("Attenzione!" + "\n\n" + "Non è possibile eseguire il calcolo: controllare i dati e riprovare (162)" + "£" + "Caution!" + "\n\n" + " Impossible to calculate: check data and try again (162)"), Trd.Trad("Nuovi punti£New points"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    Pnl_Status.Visible = false;
                    return;
                }
                // beta is the angle at B, opposite distA. With the numbers above, 4*2/(12*6) =
                // 0.111, so beta = 36.87°.
                double beta = Math.Atan(Math.Sqrt(tempControl)) * 2;
                tempControl = (s - distB) * (s - distA) / s / (s - distAB);
                if (tempControl <= 0)
                {
                    MessageBox.Show(Trd.Trad("Attenzione!" + "\n\n" + "Non è possibile eseguire il calcolo: controllare i dati e riprovare (162)" + "£" + "Caution!" + "\n\n" + " Impossible to calculate: check data and try again (162)"), Trd.Trad("Nuovi punti£New points"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    Pnl_Status.Visible = false;
                    return;
                }
                // gamma is the angle at P. With the numbers above, 4*6/(12*2) = 1, so gamma = 90°,
                // and the three add up to 180°.
                double gamma = Math.Atan(Math.Sqrt(tempControl)) * 2;
                // Controllo: la somma deve approssimare Pi greco
                if (Math.Abs(Math.PI - alfa - beta - gamma) > 1e-06)
                {
                    MessageBox.Show(Trd.Trad("Attenzione!" + "\n\n" + "La soluzione calcolata non è precisa (163)" + "£" + "Caution!" + "\n\n" + "Computed solution isn't accurate (163)"), Trd.Trad("Nuovi punti£New points"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    Pnl_Status.Visible = false;
                    return;
                }
                // Passing Y before X measures the direction from the Y axis toward X. That is why
                // Sin goes with X and Cos with Y below. The left side subtracts alfa and the right
                // side adds it.
                if (RB_NP_Trilateraz_Sx.Checked) tempControl = welveVan.Topografia.Solutore.TrovaAngolo(DatiCreazioneNuoviPunti.PT1_Y, DatiCreazioneNuoviPunti.PT1_X, DatiCreazioneNuoviPunti.PT2_Y, DatiCreazioneNuoviPunti.PT2_X) - alfa;
                else tempControl = welveVan.Topografia.Solutore.TrovaAngolo(DatiCreazioneNuoviPunti.PT1_Y, DatiCreazioneNuoviPunti.PT1_X, DatiCreazioneNuoviPunti.PT2_Y, DatiCreazioneNuoviPunti.PT2_X) + alfa;
                // Example: A(0,0), B(10,0), distA = 6, distB = 8. The direction of AB is 90°, and
                // the left side gives 36.87°, so P = (3.6, 4.8), which lies 8 from B. The right
                // side gives (3.6, -4.8). P takes the height of A.
                x_p = DatiCreazioneNuoviPunti.PT1_X + distA * Math.Sin(tempControl);
                y_p = DatiCreazioneNuoviPunti.PT1_Y + distA * Math.Cos(tempControl);
                // Disattivo la parte comandi e la fase
                DatiApplicazione.Comando = 0;
                DatiApplicazione.Fase = 0;
                // Chiudo la finestra prima di aprirne un altra identica
                if (Finestre.NuoviPunti_Riepilogo1 != null)
                    Finestre.NuoviPunti_Riepilogo1.Dispose();
                // Apro la finestra
                Finestre.NuoviPunti_Riepilogo1 = new NuoviPunti.Riepilogo1();
                Finestre.NuoviPunti_Riepilogo1.TitoloOperazione = "TRILATERAZIONE";
                Finestre.NuoviPunti_Riepilogo1.Pt_E = x_p;
                Finestre.NuoviPunti_Riepilogo1.Pt_N = y_p;
                Finestre.NuoviPunti_Riepilogo1.Pt_Q = DatiCreazioneNuoviPunti.PT1_Z;
                // Imposto i valori del PUNTO ORIGINALE 1
                Finestre.NuoviPunti_Riepilogo1.Pt_E_1 = DatiCreazioneNuoviPunti.PT1_X;
                Finestre.NuoviPunti_Riepilogo1.Pt_N_1 = DatiCreazioneNuoviPunti.PT1_Y;
                // Imposto i valori del PUNTO ORIGINALE 2
                Finestre.NuoviPunti_Riepilogo1.Pt_E_2 = DatiCreazioneNuoviPunti.PT2_X;
                Finestre.NuoviPunti_Riepilogo1.Pt_N_2 = DatiCreazioneNuoviPunti.PT2_Y;
                // Apro la finestra col DialogResult
                Finestre.NuoviPunti_Riepilogo1.ShowDialog();
                // Elimino la finestra dalla memoria
                Finestre.NuoviPunti_Riepilogo1.Dispose();
                // Pulisco le variabili dopo il ciclo
                DatiApplicazione.Comando = 0;
                DatiApplicazione.Fase = 0;
                // Azzero le variabili
                DatiCreazioneNuoviPunti.ResetDatiClasse();
                // Nascondo gli oggetti del menu "Punti Utili"
                NascondiElementiNP_Util();
                Pnl_NuoviPuntiUtil.Visible = false;
                // Nascondo il pannello
                Pnl_Status.Visible = false;
            }

            // Controllo per allineamento e squadro
            if (DatiApplicazione.Comando == 5007)
            {
                double az_1_2 = welveVan.Topografia.Solutore.TrovaAngolo(DatiCreazioneNuoviPunti.PT1_X, DatiCreazioneNuoviPunti.PT1_Y, DatiCreazioneNuoviPunti.PT2_X, DatiCreazioneNuoviPunti.PT2_Y);
                double dist_12 = welveVan.Topografia.Solutore.Distanza2D(DatiCreazioneNuoviPunti.PT1_X, DatiCreazioneNuoviPunti.PT1_Y, DatiCreazioneNuoviPunti.PT2_X, DatiCreazioneNuoviPunti.PT2_Y);
                double allinea = 0.0;
                double sqdrdx = 0.0;
                double off = 0.0;
                string nota_1 = "";
                string nota_2 = "";
                double scosta_Off = 0.0;
                // Disattivo la parte comandi e la fase
                DatiApplicazione.Comando = 0;
                DatiApplicazione.Fase = 0;
                // Chiudo la finestra prima di aprirne un altra identica
                if (Finestre.NuoviPunti_Riepilogo2 != null)
                    Finestre.NuoviPunti_Riepilogo2.Dispose();
                // Apro la finestra
                Finestre.NuoviPunti_Riepilogo2 = new NuoviPunti.Riepilogo2();
                Finestre.NuoviPunti_Riepilogo2.TitoloOperazione = "ALLINEAMENTO E SQUADRO";
                // Lettura delle righe della griglia "DG_NP_AllineamentiSq"
                for (int i = 0; i < dtAllineaSq.Rows.Count; i++)
                {
                    // The loop reads the grid by the row count of dtAllineaSq, so the grid must
                    // hold at least that many rows. Each row holds the alignment value, the square
                    // step, the offset and two notes. A square step of 0 or less resets the
                    // running distance to the alignment value. A positive one is added to the
                    // previous distance, so rows (10,0), (0,5), (0,5), (30,0) give 10, 15, 20, 30.
                    allinea = Convert.ToDouble(Convert.ToString(DG_NP_AllineamentiSq[i, 0]));
                    sqdrdx = Convert.ToDouble(Convert.ToString(DG_NP_AllineamentiSq[i, 1]));
                    off = Convert.ToDouble(Convert.ToString(DG_NP_AllineamentiSq[i, 2]));
                    nota_1 = Convert.ToString(DG_NP_AllineamentiSq[i, 3]);
                    nota_2 = Convert.ToString(DG_NP_AllineamentiSq[i, 4]);
                    // Sommo allineamenti e squadri
                    if (sqdrdx <= 0)
                        scosta_Off = allinea;
                    else scosta_Off += sqdrdx;
                    // Calcolo il punto lungo l'allineamento
                    double xAllinea = DatiCreazioneNuoviPunti.PT1_X + scosta_Off * Math.Cos(az_1_2); // Ovvero scostamenti lungo la direzione di partenza
                    // Each record carries seven fields: offset point X, Y, height, the two notes,
                    // then the foot point on the alignment.
                    double yAllinea = DatiCreazioneNuoviPunti.PT1_Y + scosta_Off * Math.Sin(az_1_2);
                    // Calcolo la direzione dello spostamento (se richiesto)
                    double az_Off = (off > 0) ? az_1_2 - (Math.PI / 2) : az_1_2 + (Math.PI / 2);
                    double xDx = xAllinea + Math.Abs(off) * Math.Cos(az_Off);
                    // The height that follows is, when the box is unchecked, Z1 plus (Z2 - Z1) scaled
                    // by the running distance over the P1-P2 distance. Example: Z1 = 100, Z2 = 102,
                    // P1-P2 = 20, distance 10 gives 101.000. When checked, it is PT1_Z.
                    double yDx = yAllinea + Math.Abs(off) * Math.Sin(az_Off);
                    // Calcolo la quota al termine dell'allineamento + squadra destra/sinistra
                    double QuotaX = (!CB_NP_AllineaSq_UsaQuota1Pt.Checked ? DatiCreazioneNuoviPunti.PT1_Z + (DatiCreazioneNuoviPunti.PT2_Z - DatiCreazioneNuoviPunti.PT1_Z) * scosta_Off / dist_12 : DatiCreazioneNuoviPunti.PT1_Z);
                    // Aggiungo le coordinate alla finestra statistica
                    Finestre.NuoviPunti_Riepilogo2.NuoviPunti.Add(string.Format("{0:F3}|{1:F3}|{2:F3}|{3}|{4}|{5:F3}|{6:F3}|",
                        xDx, yDx, QuotaX, nota_1, nota_2, xAllinea, yAllinea));
                }
                // Imposto i valori del PUNTO ORIGINALE 1
                Finestre.NuoviPunti_Riepilogo2.Pt_E_1 = DatiCreazioneNuoviPunti.PT1_X;
                Finestre.NuoviPunti_Riepilogo2.Pt_N_1 = DatiCreazioneNuoviPunti.PT1_Y;
                // Imposto i valori del PUNTO ORIGINALE 2
                Finestre.NuoviPunti_Riepilogo2.Pt_E_2 = DatiCreazioneNuoviPunti.PT2_X;
                Finestre.NuoviPunti_Riepilogo2.Pt_N_2 = DatiCreazioneNuoviPunti.PT2_Y;
                // Rimuovo gli elementi della notazione dei punti
                Finestre.NuoviPunti_Riepilogo2.label13.Visible = false;
                Finestre.NuoviPunti_Riepilogo2.CB_NuoviPunti_NomePuntoP.Visible = false;
                Finestre.NuoviPunti_Riepilogo2.label1.Visible = false;
                Finestre.NuoviPunti_Riepilogo2.CB_NuoviPunti_NomePuntoQ.Visible = false;
                // The notes here come from the grid rows, so both note fields are hidden as well
                // as the name fields.
                Finestre.NuoviPunti_Riepilogo2.label14.Visible = false;
                Finestre.NuoviPunti_Riepilogo2.CB_NuoviPuntiNoteP.Visible = false;
                Finestre.NuoviPunti_Riepilogo2.label3.Visible = false;
                Finestre.NuoviPunti_Riepilogo2.CB_NuoviPuntiNoteQ.Visible = false;
                // Apro la finestra col DialogResult
                Finestre.NuoviPunti_Riepilogo2.ShowDialog();
                // Elimino la finestra dalla memoria
                Finestre.NuoviPunti_Riepilogo2.Dispose();
                // Pulisco le variabili dopo il ciclo
                DatiApplicazione.Comando = 0;
                DatiApplicazione.Fase = 0;
                // Azzero le variabili
                DatiCreazioneNuoviPunti.ResetDatiClasse();
                // Nascondo gli oggetti del menu "Punti Utili"
                NascondiElementiNP_Util();
                Pnl_NuoviPuntiUtil.Visible = false;
                // Nascondo il pannello
                Pnl_Status.Visible = false;
            }
            else if (DatiApplicazione.Comando == 5008)
            {
                // Disattivo la parte comandi e la fase
                DatiApplicazione.Comando = 0;
                DatiApplicazione.Fase = 0;
                // Chiudo la finestra prima di aprirne un altra identica
                if (Finestre.NuoviPunti_Riepilogo1 != null)
                    Finestre.NuoviPunti_Riepilogo1.Dispose();
                // Apro la finestra
                Finestre.NuoviPunti_Riepilogo1 = new NuoviPunti.Riepilogo1();
                Finestre.NuoviPunti_Riepilogo1.TitoloOperazione = "TRILATERAZIONE";
                // Nothing in this branch computes x_p and y_p. They are shown as they stand, with
                // the height of PT1.
                Finestre.NuoviPunti_Riepilogo1.Pt_E = x_p;
                Finestre.NuoviPunti_Riepilogo1.Pt_N = y_p;
                Finestre.NuoviPunti_Riepilogo1.Pt_Q = DatiCreazioneNuoviPunti.PT1_Z;
                // Imposto i valori del PUNTO ORIGINALE 1
                Finestre.NuoviPunti_Riepilogo1.Pt_E_1 = DatiCreazioneNuoviPunti.PT1_X;
                Finestre.NuoviPunti_Riepilogo1.Pt_N_1 = DatiCreazioneNuoviPunti.PT1_Y;
                // Imposto i valori del PUNTO ORIGINALE 2
                Finestre.NuoviPunti_Riepilogo1.Pt_E_2 = DatiCreazioneNuoviPunti.PT2_X;
                Finestre.NuoviPunti_Riepilogo1.Pt_N_2 = DatiCreazioneNuoviPunti.PT2_Y;
                // Apro la finestra col DialogResult
                Finestre.NuoviPunti_Riepilogo1.ShowDialog();
                // Elimino la finestra dalla memoria
                Finestre.NuoviPunti_Riepilogo1.Dispose();
                // Pulisco le variabili dopo il ciclo
                DatiApplicazione.Comando = 0;
                DatiApplicazione.Fase = 0;
                // Azzero le variabili
                DatiCreazioneNuoviPunti.ResetDatiClasse();
                // Nascondo gli oggetti del menu "Punti Utili"
                NascondiElementiNP_Util();
                Pnl_NuoviPuntiUtil.Visible = false;
                // Nascondo il pannello
                Pnl_Status.Visible = false;
            }
        }
    }
}
