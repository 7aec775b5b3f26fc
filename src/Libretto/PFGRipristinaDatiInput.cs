/*
 * Restores each survey point's measured values from the backup text in DatiInputBackup, after the
 * user chooses angles, heights or both. The constructor rescales every control from a 240 by 320
 * layout to the current screen. On Prosegui the user confirms, and the input mode recorded in the
 * first point's backup is checked against the global mode. If the modes differ and the user
 * accepts, the recorded mode is made current, and then RipristinaLibretto copies backup fields
 * into Libretto. The backup is a '§'-separated list: fields 1 to 3 feed Dato1 to Dato3, 4 feeds
 * HPrisma, 5 feeds HStazione and 6 holds the input mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace welveVan.Libretto
{
    public class PFGRipristinaDatiInput : System.Windows.Forms.Form
    {
        public PFGRipristinaDatiInput()
        {
            InitializeComponent();

            //Setting Variabili di Dimensionamento VGA/QVGA
            RB_Tutto.Location = new System.Drawing.Point((12 * DatiApplicazione.SchermoLarghezza) / 240, (204 * DatiApplicazione.SchermoAltezza) / 320);
            // Each control is placed on a 240 by 320 reference grid and scaled by the real screen
            // size over that grid. On a 480 by 640 screen RB_Tutto lands at (24, 408) with size
            // 432 by 40.
            RB_Tutto.Size = new System.Drawing.Size((216 * DatiApplicazione.SchermoLarghezza) / 240, (20 * DatiApplicazione.SchermoAltezza) / 320);

            RB_Altezze.Location = new System.Drawing.Point((12 * DatiApplicazione.SchermoLarghezza) / 240, (224 * DatiApplicazione.SchermoAltezza) / 320);
            RB_Altezze.Size = new System.Drawing.Size((216 * DatiApplicazione.SchermoLarghezza) / 240, (20 * DatiApplicazione.SchermoAltezza) / 320);

            RB_Angoli.Location = new System.Drawing.Point((12 * DatiApplicazione.SchermoLarghezza) / 240, (244 * DatiApplicazione.SchermoAltezza) / 320);
            RB_Angoli.Size = new System.Drawing.Size((216 * DatiApplicazione.SchermoLarghezza) / 240, (20 * DatiApplicazione.SchermoAltezza) / 320);

            label1.Location = new System.Drawing.Point((12 * DatiApplicazione.SchermoLarghezza) / 240, (28 * DatiApplicazione.SchermoAltezza) / 320);
            label1.Size = new System.Drawing.Size((216 * DatiApplicazione.SchermoLarghezza) / 240, (52 * DatiApplicazione.SchermoAltezza) / 320);

            label2.Location = new System.Drawing.Point((12 * DatiApplicazione.SchermoLarghezza) / 240, (184 * DatiApplicazione.SchermoAltezza) / 320);
            label2.Size = new System.Drawing.Size((100 * DatiApplicazione.SchermoLarghezza) / 240, (20 * DatiApplicazione.SchermoAltezza) / 320);

            label3.Location = new System.Drawing.Point((12 * DatiApplicazione.SchermoLarghezza) / 240, (88 * DatiApplicazione.SchermoAltezza) / 320);
            label3.Size = new System.Drawing.Size((216 * DatiApplicazione.SchermoLarghezza) / 240, (80 * DatiApplicazione.SchermoAltezza) / 320);

            //Setting Dimensione Form
            this.ClientSize = new System.Drawing.Size((240 * DatiApplicazione.SchermoLarghezza) / 240, (320 * DatiApplicazione.SchermoAltezza) / 320);

            //Setting Fonts
            RB_Tutto.Font = new Font("Verdana", 9.75f * (float)DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
            // Fonts scale with screen height only: 9.75 pt at 320 pixels high, e.g. 19.5 pt at
            // 640.
            RB_Altezze.Font = new Font("Verdana", 9.75f * (float)DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
            RB_Angoli.Font = new Font("Verdana", 9.75f * (float)DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
            label1.Font = new Font("Verdana", 9.75f * (float)DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
            label2.Font = new Font("Verdana", 9.75f * (float)DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
            label3.Font = new Font("Verdana", 9.75f * (float)DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);

            this.g = this.CreateGraphics();
        }

        /// <summary>
        /// Graphics for the form's surface, created in the constructor and released in Dispose.
        /// </summary>
        Graphics g;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            g.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Header strip and two button areas on the same 240 by 320 grid. As field initializers
        /// they are computed when the form is created, from the screen size known at that moment.
        /// </summary>
        Rectangle Testata = new Rectangle(0, 0, (240 * DatiApplicazione.SchermoLarghezza) / 240, (22 * DatiApplicazione.SchermoAltezza) / 320);
        Rectangle BT_Annulla = new Rectangle((6 * DatiApplicazione.SchermoLarghezza) / 240, (266 * DatiApplicazione.SchermoAltezza) / 320, (112 * DatiApplicazione.SchermoLarghezza) / 240, (48 * DatiApplicazione.SchermoAltezza) / 320);
        Rectangle BT_Prosegui = new Rectangle((122 * DatiApplicazione.SchermoLarghezza) / 240, (266 * DatiApplicazione.SchermoAltezza) / 320, (112 * DatiApplicazione.SchermoLarghezza) / 240, (48 * DatiApplicazione.SchermoAltezza) / 320);

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton RB_Altezze;
        private System.Windows.Forms.RadioButton RB_Angoli;
        /// <summary>
        /// RB_Tutto starts checked, and the three radio buttons share the form as their container,
        /// so one choice is active. RipristinaLibretto treats Tutto as angles plus heights.
        /// </summary>
        private System.Windows.Forms.RadioButton RB_Tutto;
        private System.Windows.Forms.PictureBox PB_Annulla;
        private System.Windows.Forms.PictureBox PB_Prosegui;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PFGRipristinaDatiInput));
            this.RB_Tutto = new System.Windows.Forms.RadioButton();
            this.RB_Altezze = new System.Windows.Forms.RadioButton();
            this.RB_Angoli = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.PB_Annulla = new System.Windows.Forms.PictureBox();
            this.PB_Prosegui = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Annulla)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Prosegui)).BeginInit();
            this.SuspendLayout();
            // 
            // RB_Tutto
            // 
            this.RB_Tutto.Checked = true;
            this.RB_Tutto.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RB_Tutto.ForeColor = System.Drawing.Color.White;
            this.RB_Tutto.Location = new System.Drawing.Point(12, 258);
            this.RB_Tutto.Name = "RB_Tutto";
            this.RB_Tutto.Size = new System.Drawing.Size(216, 25);
            this.RB_Tutto.TabIndex = 5;
            this.RB_Tutto.TabStop = true;
            this.RB_Tutto.Text = "All";
            // 
            // RB_Altezze
            // 
            this.RB_Altezze.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RB_Altezze.ForeColor = System.Drawing.Color.White;
            this.RB_Altezze.Location = new System.Drawing.Point(12, 305);
            this.RB_Altezze.Name = "RB_Altezze";
            this.RB_Altezze.Size = new System.Drawing.Size(216, 28);
            this.RB_Altezze.TabIndex = 4;
            this.RB_Altezze.Text = "Total station height";
            // 
            // RB_Angoli
            // 
            this.RB_Angoli.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RB_Angoli.ForeColor = System.Drawing.Color.White;
            this.RB_Angoli.Location = new System.Drawing.Point(12, 350);
            this.RB_Angoli.Name = "RB_Angoli";
            this.RB_Angoli.Size = new System.Drawing.Size(216, 30);
            this.RB_Angoli.TabIndex = 3;
            this.RB_Angoli.Text = "Misure angles";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(12, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(445, 52);
            this.label1.TabIndex = 2;
            this.label1.Text = "Utility to restore imported data directly from the total station.";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(12, 217);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 1;
            this.label2.Text = "Restore:";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(12, 106);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(431, 85);
            this.label3.TabIndex = 0;
            this.label3.Text = "In caso di necessità, selezionare il tipo di caricamento da effettuare per ripris" +
                "tinare i dati originali del rilievo.";
            // 
            // PB_Annulla
            // 
            this.PB_Annulla.Image = ((System.Drawing.Image)(resources.GetObject("PB_Annulla.Image")));
            this.PB_Annulla.Location = new System.Drawing.Point(393, 394);
            this.PB_Annulla.Name = "PB_Annulla";
            this.PB_Annulla.Size = new System.Drawing.Size(64, 64);
            this.PB_Annulla.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PB_Annulla.TabIndex = 6;
            this.PB_Annulla.TabStop = false;
            this.PB_Annulla.Click += new System.EventHandler(this.PB_Annulla_Click);
            // 
            // PB_Prosegui
            // 
            this.PB_Prosegui.Image = ((System.Drawing.Image)(resources.GetObject("PB_Prosegui.Image")));
            this.PB_Prosegui.Location = new System.Drawing.Point(323, 394);
            this.PB_Prosegui.Name = "PB_Prosegui";
            this.PB_Prosegui.Size = new System.Drawing.Size(64, 64);
            this.PB_Prosegui.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PB_Prosegui.TabIndex = 7;
            this.PB_Prosegui.TabStop = false;
            this.PB_Prosegui.Click += new System.EventHandler(this.PB_Prosegui_Click);
            // 
            // PFGRipristinaDatiInput
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(469, 470);
            this.ControlBox = false;
            this.Controls.Add(this.PB_Prosegui);
            this.Controls.Add(this.PB_Annulla);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.RB_Angoli);
            this.Controls.Add(this.RB_Altezze);
            this.Controls.Add(this.RB_Tutto);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PFGRipristinaDatiInput";
            ((System.ComponentModel.ISupportInitialize)(this.PB_Annulla)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Prosegui)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Copies backup fields into every point that has a backup, according to the chosen radio
        /// button. Returns false on any exception, e.g. a field that does not parse as a number
        /// (parsing uses the current culture). Points handled before the failure keep their
        /// restored values, because nothing is rolled back.
        /// </summary>
        private bool RipristinaLibretto()
        {
            try
            {
                for (int i = 0; i < DatiLavoro.NumPtRil; i++)
                {
                    // Points added without an instrument reading (editor rows, new points) have no
                    // backup and keep their current data.
                    if (DatiLavoro.Libretto[i].DatiInputBackup == null || DatiLavoro.Libretto[i].DatiInputBackup == "") continue;
                    if (RB_Angoli.Checked || RB_Tutto.Checked)
                    {
                        // Angles are restored unless fields 1, 2 and 3 are all zero: '0§0§2§…'
                        // still restores, while '0§0§0§…' leaves Dato1 to Dato3 untouched.
                        if (!(Convert.ToDouble(Stringhe.TokenF(DatiLavoro.Libretto[i].DatiInputBackup, "§", 1)) == 0.0 && Convert.ToDouble(Stringhe.TokenF(DatiLavoro.Libretto[i].DatiInputBackup, "§", 2)) == 0.0) || !(Convert.ToDouble(Stringhe.TokenF(DatiLavoro.Libretto[i].DatiInputBackup, "§", 3)) == 0.0))
                        {
                            DatiLavoro.Libretto[i].Dato1 = Convert.ToDouble(Stringhe.TokenF(DatiLavoro.Libretto[i].DatiInputBackup, "§", 1));
                            DatiLavoro.Libretto[i].Dato2 = Convert.ToDouble(Stringhe.TokenF(DatiLavoro.Libretto[i].DatiInputBackup, "§", 2));
                            DatiLavoro.Libretto[i].Dato3 = Convert.ToDouble(Stringhe.TokenF(DatiLavoro.Libretto[i].DatiInputBackup, "§", 3));
                        }
                    }
                    if (RB_Altezze.Checked || RB_Tutto.Checked)
                    {
                        // Heights are restored unless fields 4 and 5 are both zero; field 4 goes
                        // to HPrisma and field 5 to HStazione.
                        if (Convert.ToDouble(Stringhe.TokenF(DatiLavoro.Libretto[i].DatiInputBackup, "§", 4)) != 0.0 || !(Convert.ToDouble(Stringhe.TokenF(DatiLavoro.Libretto[i].DatiInputBackup, "§", 5)) == 0.0))
                        {
                            DatiLavoro.Libretto[i].HPrisma = Convert.ToDouble(Stringhe.TokenF(DatiLavoro.Libretto[i].DatiInputBackup, "§", 4));
                            DatiLavoro.Libretto[i].HStazione = Convert.ToDouble(Stringhe.TokenF(DatiLavoro.Libretto[i].DatiInputBackup, "§", 5));
                        }
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        private void PB_Annulla_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void PB_Prosegui_Click(object sender, System.EventArgs e)
        {
            
            // The default button is No, and answering No closes the form without changes.
            if (System.Windows.Forms.MessageBox.Show(Trd.Trad("L'operazione potrebbe modificare i dati presenti nel libretto: si è sicuri di voler procedere?£This operation can change data in the project: are you sure you want to proceed?"), Trd.Trad("ATTENZIONE!£CAUTION!"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
            {
                // Only the first point's backup is consulted for the mode, so Libretto must hold
                // at least one point; an empty mode field stops the restore before any point is
                // touched.
                if (Stringhe.TokenF(DatiLavoro.Libretto[0].DatiInputBackup, "§", 6) == "")
                {
                    System.Windows.Forms.MessageBox.Show(Trd.Trad("Non è stato possibile effettuare il ripristino.£It wasn't possible restore."), DatiApplicazione.Titolo);
                }
                else if (SettaggiGlobali.ModalitaInput != Convert.ToInt32(Stringhe.TokenF(DatiLavoro.Libretto[0].DatiInputBackup, "§", 6)) && Convert.ToInt32(Stringhe.TokenF(DatiLavoro.Libretto[0].DatiInputBackup, "§", 6)) != 0)
                {
                    // Reached when the recorded mode is nonzero and differs from the current one,
                    // e.g. current 3 and recorded 5. The headings shown for Dato1 to Dato3 in the
                    // point grid come from the mode's InMode.inf line, so the mode is switched
                    // before restoring. Declining closes the form.
                    if (System.Windows.Forms.MessageBox.Show(Trd.Trad("É necessario cambiare la modalità di input, ripristinando la modalità impostata durante l'input dei dati: continuare?£It's necessary to change the input mode, restore mode set, during input data: continue?"), Trd.Trad("Modalità di input£Input mode"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // The global mode changes before the restore and stays changed even if the
                        // restore then fails.
                        SettaggiGlobali.ModalitaInput = Convert.ToInt32(Stringhe.TokenF(DatiLavoro.Libretto[0].DatiInputBackup, "§", 6));
                        // On success the form closes; on failure it stays open so the user can try
                        // again.
                        if (RipristinaLibretto())
                        {
                            System.Windows.Forms.MessageBox.Show(Trd.Trad("Ripristino avvenuto con successo!£Restore successfully!"), DatiApplicazione.Titolo);
                            this.Close();
                        }
                        else System.Windows.Forms.MessageBox.Show(Trd.Trad("Il Ripristino non è stato completato a causa di un errore; riprovare!£The restore has not been completed there's an error, try again!"), Trd.Trad("ERRORE£ERROR"));
                    }
                    else
                    {
                        this.Close();
                    }
                }
                else
                {
                    // Here the recorded mode either equals the current one or is 0, and a 0 mode
                    // is treated as having no usable backup.
                    if (Convert.ToInt32(Stringhe.TokenF(DatiLavoro.Libretto[0].DatiInputBackup, "§", 6)) == 0)
                    {
                        System.Windows.Forms.MessageBox.Show(Trd.Trad("Non è stato possibile effettuare il ripristino.£It wasn't possible restore."), DatiApplicazione.Titolo);
                    }
                    else if (RipristinaLibretto())
                    {
                        System.Windows.Forms.MessageBox.Show(Trd.Trad("Ripristino avvenuto con successo!£Restore successfully!"), DatiApplicazione.Titolo);
                        this.Close();
                    }
                    else System.Windows.Forms.MessageBox.Show(Trd.Trad("Il Ripristino non è stato completato a causa di un errore; riprovare!£The restore has not been completed there's an error, try again!"), Trd.Trad("ERRORE£ERROR"));
                } 
            }
            else this.Close();
        }
    }
}
