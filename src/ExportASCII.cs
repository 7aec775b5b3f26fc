using System;
using System.IO;
using System.Windows.Forms;

namespace welveVan
{
	public partial class ExportASCII : System.Windows.Forms.Form
	{
        private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Indices 2 to 5 are the separator-based layouts; only they use Cb_Separatore and
            // write .TXT. Indices 0 and 1 always write "|" and .DAT.
            if (comboBox1.SelectedIndex >= 2 & comboBox1.SelectedIndex <= 5)
            {
                Pn_Separatore.Visible = true;
                Lb_Estensione.Text = ".TXT";
            }
            else
            {
                Pn_Separatore.Visible = false;
                Lb_Estensione.Text = ".DAT";
            }
        }

        private void ExportASCII_Load(object sender, System.EventArgs e)
        {
            Tb_NomeFile.Text = SettaggiGlobali.Lavoro;
            // Setting the index raises SelectedIndexChanged, which hides the separator panel and
            // sets ".DAT" before the dialog shows.
            comboBox1.SelectedIndex = 0;
            Cb_Separatore.SelectedIndex = 0;
            label3.Text = string.Format(Trd.Trad("Nome File: £File name: "));
            label1.Text = string.Format(Trd.Trad("Selezionare il metodo di esportazione: £Choose the export method: "));
            label2.Text = string.Format(Trd.Trad("Separatore£Separator"));
        }

        /// <summary>
        /// Returns true only after the writer has been closed and flushed. Any exception returns
        /// false, and the file may be left partly written.
        /// </summary>
        private bool ScriviFileAscii(string Path)
        {
            StreamWriter SW = null;

            try
            {
                // Creates the file or truncates an existing one, so the overwrite question must
                // come before this call. The folder is created on first use.
                Directory.CreateDirectory(SettaggiGlobali.DirFileAscii);
                SW = new StreamWriter(Path);
                if (comboBox1.SelectedIndex == 0)
                {
                    for (int i = 0; i < DatiLavoro.NumPtRil; i++)
                    {
                        // Rows with Tipo "1" are written as stations, and every other value is
                        // written as a measured point. Angles use 4 decimals and distances and
                        // heights use 3.
                        if (DatiLavoro.Libretto[i].Tipo == "1")
                            SW.WriteLine(string.Format("1|{0}|{1}", DatiLavoro.Libretto[i].Nome, DatiLavoro.Libretto[i].Nota));
                        else
                            SW.WriteLine(string.Format("2|{0}|{1:F4}|{2:F3}|{3}", DatiLavoro.Libretto[i].Nome, DatiLavoro.Libretto[i].AngCampagna, DatiLavoro.Libretto[i].DistRidotta, DatiLavoro.Libretto[i].Nota));
                    }
                }
                else if (comboBox1.SelectedIndex == 1)
                {
                    for (int i = 0; i < DatiLavoro.NumPtRil; i++)
                    {
                        if (DatiLavoro.Libretto[i].Tipo == "1")
                            SW.WriteLine(string.Format("1|{0}|{1:F3}|{2}", DatiLavoro.Libretto[i].Nome, DatiLavoro.Libretto[i].HStazione, DatiLavoro.Libretto[i].Nota));
                        else
                            SW.WriteLine(string.Format("2|{0}|{1:F4}|{2:F4}|{3:F3}|{4:F3}|{5}", DatiLavoro.Libretto[i].Nome, DatiLavoro.Libretto[i].AngCampagna, DatiLavoro.Libretto[i].Zenith, DatiLavoro.Libretto[i].DistInclinata, DatiLavoro.Libretto[i].HPrisma, DatiLavoro.Libretto[i].Nota));
                    }
                }
                else if (comboBox1.SelectedIndex == 2)
                {
                    // Cb_Separatore.Text is inserted between fields as typed, so it may be more
                    // than one character.
                    for (int i = 0; i < DatiLavoro.NumPtRil; i++)
                    {
                        if (DatiLavoro.Libretto[i].Tipo == "1")
                            SW.WriteLine(string.Format("1{0}{1}{2}{3:F3}{4}{5}", Cb_Separatore.Text, DatiLavoro.Libretto[i].Nome, Cb_Separatore.Text, DatiLavoro.Libretto[i].HStazione, Cb_Separatore.Text, DatiLavoro.Libretto[i].Nota));
                        else
                            SW.WriteLine(string.Format("2{0}{1}{2}{3:F3}{4}{5}{6}{7:F4}{8}{9:F4}{10}{11:F4}", Cb_Separatore.Text, DatiLavoro.Libretto[i].Nome, Cb_Separatore.Text, DatiLavoro.Libretto[i].HPrisma, Cb_Separatore.Text, DatiLavoro.Libretto[i].Nota, Cb_Separatore.Text, DatiLavoro.Libretto[i].Dato1, Cb_Separatore.Text, DatiLavoro.Libretto[i].Dato2, Cb_Separatore.Text, DatiLavoro.Libretto[i].Dato3));
                    }
                }
                else if (comboBox1.SelectedIndex == 3)
                {
                    for (int i = 0; i < DatiLavoro.NumPtRil; i++)
                    {
                        if (DatiLavoro.Libretto[i].Tipo == "1")
                            SW.WriteLine(string.Format("1{0}{1}{2}{3}{4}{5:F3}{6}{7:F3}{8}{9:F3}{10}{11:F3}", Cb_Separatore.Text, DatiLavoro.Libretto[i].Nome, Cb_Separatore.Text, DatiLavoro.Libretto[i].Nota, Cb_Separatore.Text, DatiLavoro.Libretto[i].EST_LOC, Cb_Separatore.Text, DatiLavoro.Libretto[i].NORD_LOC, Cb_Separatore.Text, DatiLavoro.Libretto[i].QUOTA_ASS, Cb_Separatore.Text, DatiLavoro.Libretto[i].HStazione));
                        else
                            SW.WriteLine(string.Format("2{0}{1}{2}{3}{4}{5:F3}{6}{7:F3}{8}{9:F3}{10}{11:F3}{12}{13:F3}{14}{15:F3}{16}{17:F3}", Cb_Separatore.Text, DatiLavoro.Libretto[i].Nome, Cb_Separatore.Text, DatiLavoro.Libretto[i].Nota, Cb_Separatore.Text, DatiLavoro.Libretto[i].EST_LOC, Cb_Separatore.Text, DatiLavoro.Libretto[i].NORD_LOC, Cb_Separatore.Text, DatiLavoro.Libretto[i].QUOTA_ASS, Cb_Separatore.Text, DatiLavoro.Libretto[i].HPrisma, Cb_Separatore.Text, DatiLavoro.Libretto[i].Dato1, Cb_Separatore.Text, DatiLavoro.Libretto[i].Dato2, Cb_Separatore.Text, DatiLavoro.Libretto[i].Dato3));
                    }
                }
                else if (comboBox1.SelectedIndex == 4)
                {
                    string cNomeStaz = "";
                    string cNota = "";
                    string Out = "";
                    double HStaz = 0;
                    double EstLoc = 0;
                    double NordLoc = 0;
                    double QuotaAss = 0;
                    for (int i = 0; i < DatiLavoro.NumPtRil; i++)
                    {
                        if (DatiLavoro.Libretto[i].Tipo == "1")
                        {
                            cNomeStaz = DatiLavoro.Libretto[i].Nome;
                            cNota = DatiLavoro.Libretto[i].Nota;
                            HStaz = DatiLavoro.Libretto[i].HStazione;
                            EstLoc = DatiLavoro.Libretto[i].EST_LOC;
                            NordLoc = DatiLavoro.Libretto[i].NORD_LOC;
                            QuotaAss = DatiLavoro.Libretto[i].QUOTA_ASS;
                        }
                        // Every row, the station row included, is prefixed with the last station
                        // seen, so points inherit their station's name, note, height and local
                        // coordinates. For example, S1 followed by P1 and P2 gives three lines
                        // starting with S1's values. Rows before any station get empty names and
                        // zeros.
                        Out = cNomeStaz + Cb_Separatore.Text + cNota + Cb_Separatore.Text + HStaz + Cb_Separatore.Text + EstLoc + Cb_Separatore.Text + NordLoc + Cb_Separatore.Text + QuotaAss + Cb_Separatore.Text;
                        // Unlike the other layouts, numbers here use default double formatting
                        // with no fixed decimals.
                        Out = Out + DatiLavoro.Libretto[i].Nome + Cb_Separatore.Text + DatiLavoro.Libretto[i].Nota + Cb_Separatore.Text + DatiLavoro.Libretto[i].HPrisma + Cb_Separatore.Text + DatiLavoro.Libretto[i].EST_LOC + Cb_Separatore.Text + DatiLavoro.Libretto[i].NORD_LOC + Cb_Separatore.Text + DatiLavoro.Libretto[i].QUOTA_ASS + Cb_Separatore.Text + DatiLavoro.Libretto[i].AngCampagna + Cb_Separatore.Text + DatiLavoro.Libretto[i].DistInclinata + Cb_Separatore.Text + DatiLavoro.Libretto[i].Zenith;
                        SW.WriteLine(Out);
                    }
                }
                else if (comboBox1.SelectedIndex == 5)
                {
                    string cNomeStaz = "";
                    string cNota = "";
                    string Out = "";
                    double HStaz = 0;
                    double EstLoc = 0;
                    double NordLoc = 0;
                    double QuotaAss = 0;
                    for (int i = 0; i < DatiLavoro.NumPtRil; i++)
                    {
                        if (DatiLavoro.Libretto[i].Tipo == "1")
                        {
                            cNomeStaz = DatiLavoro.Libretto[i].Nome;
                            cNota = DatiLavoro.Libretto[i].Nota;
                            HStaz = DatiLavoro.Libretto[i].HStazione;
                            EstLoc = DatiLavoro.Libretto[i].EST_LOC;
                            NordLoc = DatiLavoro.Libretto[i].NORD_LOC;
                            QuotaAss = DatiLavoro.Libretto[i].QUOTA_ASS;
                        }
                        Out = cNomeStaz + Cb_Separatore.Text + cNota + Cb_Separatore.Text + HStaz + Cb_Separatore.Text + EstLoc + Cb_Separatore.Text + NordLoc + Cb_Separatore.Text + QuotaAss + Cb_Separatore.Text;
                        // Same prefix rule as layout 4, but ends with raw Dato1..Dato3 and the
                        // global ModalitaInput, which is identical on every row.
                        Out = Out + DatiLavoro.Libretto[i].Nome + Cb_Separatore.Text + DatiLavoro.Libretto[i].Nota + Cb_Separatore.Text + DatiLavoro.Libretto[i].HPrisma + Cb_Separatore.Text + DatiLavoro.Libretto[i].EST_LOC + Cb_Separatore.Text + DatiLavoro.Libretto[i].NORD_LOC + Cb_Separatore.Text + DatiLavoro.Libretto[i].QUOTA_ASS + Cb_Separatore.Text + DatiLavoro.Libretto[i].Dato1 + Cb_Separatore.Text + DatiLavoro.Libretto[i].Dato2 + Cb_Separatore.Text + DatiLavoro.Libretto[i].Dato3 + Cb_Separatore.Text + SettaggiGlobali.ModalitaInput;
                        SW.WriteLine(Out);
                    }
                }

                // Close flushes buffered output, so errors raised here are still caught and
                // reported as failure.
                SW.Close();
                return true;
            }
            catch
            {
                if (SW != null)
                    SW.Dispose();
                return false;
            }
        }

        private void PB_Annulla_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void PB_Esporta_Click(object sender, System.EventArgs e)
        {
            int Risp = 0;
            string Est;
            // This extension rule must match comboBox1_SelectedIndexChanged, or the label shows a
            // different extension from the file written.
            if (comboBox1.SelectedIndex == 0 | comboBox1.SelectedIndex == 1)
            {
                Est = ".DAT";
            }
            else
            {
                Est = ".TXT";
            }
            // The name is trimmed. An empty name writes nothing.
            if (Tb_NomeFile.Text.Trim() == "")
            {
                System.Windows.Forms.MessageBox.Show(Trd.Trad("Inserire il nome del file£Enter the file name"), DatiApplicazione.Titolo);
                return;
            }
            string Path = SettaggiGlobali.DirFileAscii + Tb_NomeFile.Text.Trim() + Est;
            this.Enabled = false;
            bool esito = false;
            if (System.IO.File.Exists(Path) == true)
            {
                if (System.Windows.Forms.MessageBox.Show(Trd.Trad("Il file è già esistente: sovrascrivere?£The file already exists: overwrite it?"), Trd.Trad("Esporta file ASCII£Export ASCII"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                {
                    esito = ScriviFileAscii(Path);
                    // Risp 1 means a write was attempted and esito holds its result. Risp 0 means
                    // the user refused to overwrite.
                    Risp = 1;
                }
                else
                {
                    Risp = 0;
                }
            }
            else
            {
                esito = ScriviFileAscii(Path);
                Risp = 1;
            }
            this.Enabled = true;

            //Disabilito riabilito il form altrimenti apre sempre una nuova finestra 'Esportazione terminata'
            if (Risp == 0)
            {
                // A refused overwrite gets its own sound and message, separate from success or
                // failure.
                Win32.sndPlaySound("Chord.WAV", 1);
                System.Windows.Forms.MessageBox.Show(Trd.Trad("Esportazione terminata:\nNon è stato sovrascritto il file esistente£Export terminated:\nHas not been overwritten the existing file"), DatiApplicazione.Titolo);
            }
            else if (Risp == 1)
            {
                Win32.sndPlaySound("Notify.WAV", 1);
                if (esito)
                    System.Windows.Forms.MessageBox.Show(Trd.Trad("Esportazione completata:\n£Export completed:\n") + string.Format(Trd.Trad("Il file {0}{1} è stato salvato in {2}£The file {0}{1} was saved in {2}"), Tb_NomeFile.Text.Trim(), Est, SettaggiGlobali.DirFileAscii), DatiApplicazione.Titolo);
                else
                    System.Windows.Forms.MessageBox.Show(Trd.Trad("Si è verificato un errore nella scrittura del file.\nVerificare i dati e riprovare£There was an error writing file.\nVerify the data and try again."), DatiApplicazione.Titolo);
            }
        }
	}
}
