/*
 * Load adds three columns whose headers come from Trd.Trad, and RicaricaBackup then fills them
 * with one row per backup file, counting points with ContaPunti. The grid is then bound to that
 * table. Both action buttons take the job name from the current grid row through NomeSelezionato
 * and rebuild the file path from it. Restore saves the current job first, asks for the target name
 * in a PFGInputLavoro dialog, and reloads the work window only after the user confirms. Delete
 * asks first, then lists the folder again.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace welveVan.Libretto
{
	/// <summary>
	/// Copie di backup dei lavori (SettaggiGlobali.DirLavoriBackup, una per lavoro, scritte da
	/// Lavoro.SalvaDatiLavoro): elenco con data e punti, ripristino di una copia come lavoro
	/// corrente, eliminazione di una copia.
	/// </summary>
	public class FinLavGestBackUpFile : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DataGrid DG_Backup;
		private System.Windows.Forms.Button BT_Carica;
		private System.Windows.Forms.Button BT_Elimina;
		private System.Windows.Forms.Button BT_Annulla;

		DataTable dtBackup;

		public FinLavGestBackUpFile()
		{
			InitializeComponent();

			// Posizioni, dimensioni e caratteri sono del progetto 240x320, riportati allo schermo
			foreach (Control c in this.Controls)
			{
				// Multiplying before dividing keeps integer precision: on a 480x640 screen a
				// control at Left 83 moves to 83*480/240 = 166.
				c.Location = new Point(c.Left * DatiApplicazione.SchermoLarghezza / 240, c.Top * DatiApplicazione.SchermoAltezza / 320);
				c.Size = new Size(c.Width * DatiApplicazione.SchermoLarghezza / 240, c.Height * DatiApplicazione.SchermoAltezza / 320);
				c.Font = new Font(c.Font.Name, c.Font.Size * DatiApplicazione.SchermoAltezza / 320, c.Font.Style);
			}
			this.ClientSize = new System.Drawing.Size(240 * DatiApplicazione.SchermoLarghezza / 240, 296 * DatiApplicazione.SchermoAltezza / 320);
		}

		#region Codice generato da Progettazione Windows Form
		private void InitializeComponent()
		{
			this.DG_Backup = new System.Windows.Forms.DataGrid();
			this.BT_Carica = new System.Windows.Forms.Button();
			this.BT_Elimina = new System.Windows.Forms.Button();
			this.BT_Annulla = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.DG_Backup)).BeginInit();
			this.SuspendLayout();
			// 
			// DG_Backup
			// 
			this.DG_Backup.BackColor = System.Drawing.Color.White;
			this.DG_Backup.DataMember = "";
			this.DG_Backup.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.DG_Backup.ForeColor = System.Drawing.Color.Black;
			this.DG_Backup.GridLineColor = System.Drawing.Color.LightGray;
			this.DG_Backup.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.DG_Backup.HeaderForeColor = System.Drawing.Color.Black;
			this.DG_Backup.Location = new System.Drawing.Point(4, 4);
			this.DG_Backup.Name = "DG_Backup";
			this.DG_Backup.ReadOnly = true;
			this.DG_Backup.RowHeadersVisible = false;
			this.DG_Backup.Size = new System.Drawing.Size(232, 242);
			this.DG_Backup.TabIndex = 0;
			// 
			// BT_Carica
			// 
			this.BT_Carica.BackColor = System.Drawing.Color.White;
			this.BT_Carica.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.BT_Carica.Location = new System.Drawing.Point(4, 254);
			this.BT_Carica.Name = "BT_Carica";
			this.BT_Carica.Size = new System.Drawing.Size(74, 38);
			this.BT_Carica.TabIndex = 1;
			this.BT_Carica.Text = "Ripristina";
			this.BT_Carica.UseVisualStyleBackColor = false;
			this.BT_Carica.Click += new System.EventHandler(this.BT_Carica_Click);
			// 
			// BT_Elimina
			// 
			this.BT_Elimina.BackColor = System.Drawing.Color.White;
			this.BT_Elimina.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.BT_Elimina.Location = new System.Drawing.Point(83, 254);
			this.BT_Elimina.Name = "BT_Elimina";
			this.BT_Elimina.Size = new System.Drawing.Size(74, 38);
			this.BT_Elimina.TabIndex = 2;
			this.BT_Elimina.Text = "Elimina";
			this.BT_Elimina.UseVisualStyleBackColor = false;
			this.BT_Elimina.Click += new System.EventHandler(this.BT_Elimina_Click);
			// 
			// BT_Annulla
			// 
			this.BT_Annulla.BackColor = System.Drawing.Color.White;
			this.BT_Annulla.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.BT_Annulla.Location = new System.Drawing.Point(162, 254);
			this.BT_Annulla.Name = "BT_Annulla";
			this.BT_Annulla.Size = new System.Drawing.Size(74, 38);
			this.BT_Annulla.TabIndex = 3;
			this.BT_Annulla.Text = "Chiudi";
			this.BT_Annulla.UseVisualStyleBackColor = false;
			this.BT_Annulla.Click += new System.EventHandler(this.BT_Annulla_Click);
			// 
			// FinLavGestBackUpFile
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.ClientSize = new System.Drawing.Size(240, 296);
			this.ControlBox = false;
			this.Controls.Add(this.DG_Backup);
			this.Controls.Add(this.BT_Carica);
			this.Controls.Add(this.BT_Elimina);
			this.Controls.Add(this.BT_Annulla);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FinLavGestBackUpFile";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Backup";
			this.Load += new System.EventHandler(this.FinLavGestBackUpFile_Load);
			((System.ComponentModel.ISupportInitialize)(this.DG_Backup)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private void FinLavGestBackUpFile_Load(object sender, System.EventArgs e)
		{
			this.Text = Trd.Trad("Copie di backup dei lavori£Project backup copies");
			BT_Carica.Text = Trd.Trad("Ripristina£Restore");
			BT_Elimina.Text = Trd.Trad("Elimina£Delete");
			BT_Annulla.Text = Trd.Trad("Chiudi£Close");

			dtBackup = new DataTable();
			// The translated header strings are also the keys used below to set column widths, so
			// both places must use the same text.
			dtBackup.Columns.Add(new DataColumn(Trd.Trad("LAVORO£PROJECT"), typeof(string)));
			dtBackup.Columns.Add(new DataColumn(Trd.Trad("DATA£DATE"), typeof(string)));
			dtBackup.Columns.Add(new DataColumn(Trd.Trad("PUNTI£POINTS"), typeof(string)));

			RicaricaBackup();

			this.DG_Backup.TableStyles.Add(new DataGridTableStyle());
			// Widths are 4/10, 4/10 and 2/10 of the grid minus 4 pixels. A 232-pixel grid gives
			// 92, 92 and 42. This code runs after RicaricaBackup has bound the grid.
			this.DG_Backup.TableStyles[0].GridColumnStyles[Trd.Trad("LAVORO£PROJECT")].Width = DG_Backup.Width * 4 / 10;
			this.DG_Backup.TableStyles[0].GridColumnStyles[Trd.Trad("DATA£DATE")].Width = DG_Backup.Width * 4 / 10;
			this.DG_Backup.TableStyles[0].GridColumnStyles[Trd.Trad("PUNTI£POINTS")].Width = DG_Backup.Width * 2 / 10 - 4;
		}

		/// <summary>
		/// Una riga per ogni copia *.PGC di DirLavoriBackup: nome, data dell'ultima scrittura e
		/// punti (record di tipo 2) del libretto.
		/// </summary>
		void RicaricaBackup()
		{
			// The table is cleared first so that listing again after a delete shows no duplicate
			// rows.
			dtBackup.Rows.Clear();

			// If the folder is missing, the list stays empty but the grid is still bound.
			if (Directory.Exists(SettaggiGlobali.DirLavoriBackup))
			{
				FileInfo[] Files = new DirectoryInfo(SettaggiGlobali.DirLavoriBackup).GetFiles("*.PGC");
				foreach (FileInfo fi in Files)
				{
					DataRow r = dtBackup.NewRow();
					// The buttons rebuild the file path from this upper-cased name.
					r[0] = Path.GetFileNameWithoutExtension(fi.Name).ToUpper();
					r[1] = fi.LastWriteTime.ToString("dd/MM/yy HH:mm");
					r[2] = ContaPunti(fi.FullName).ToString();
					dtBackup.Rows.Add(r);
				}
			}

			this.DG_Backup.DataSource = new DataView(dtBackup);
		}

		// Record di tipo 2 nella sezione POINT (stesso conteggio dell'elenco dei lavori)
		private static int ContaPunti(string Percorso)
		{
			int Punti = 0;
			bool InPunti = false;
			StreamReader f = new StreamReader(Percorso);
			string Linea;
			while ((Linea = f.ReadLine()) != null)
			{
				// Lines starting with "[#" open a section, and points are counted only inside
				// "[#<POINT]". A record's type is the text before the first '|' or ','. So "2|..."
				// counts, "1|..." does not, and a line with no separator is skipped.
				if (Linea.StartsWith("[#"))
				{
					InPunti = Linea.StartsWith("[#<POINT]");
					continue;
				}
				if (!InPunti) continue;
				int ix = Linea.IndexOfAny(new char[] { '|', ',' });
				if (ix == -1) continue;
				if (Stringhe.ToInt(Linea.Substring(0, ix)) == 2) Punti++;
			}
			f.Close();
			return Punti;
		}

		private string NomeSelezionato()
		{
			// An empty name means no row is selected, and both buttons then do nothing.
			if (dtBackup.Rows.Count == 0 || DG_Backup.CurrentRowIndex < 0) return "";
			return DG_Backup[DG_Backup.CurrentRowIndex, 0].ToString();
		}

		/// <summary>
		/// Ripristina la copia selezionata come lavoro (con il nome scelto in PFGInputLavoro) e
		/// lo carica nella finestra di lavoro.
		/// </summary>
		private void BT_Carica_Click(object sender, System.EventArgs e)
		{
			string Nome = NomeSelezionato();
			if (Nome == "") return;

			// Salva il lavoro corrente; senza nuova copia di backup, che sostituirebbe quella da ripristinare
			Finestre.FinWork.TimeSaveWork = 100;
			Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), false);

			// Any earlier dialog instance is disposed before a new one is made.
			if (Finestre.FinInputLavoro != null) Finestre.FinInputLavoro.Dispose();
			Finestre.FinInputLavoro = new PFGInputLavoro();
			Finestre.FinInputLavoro.TitoloSchermata = Trd.Trad("Carica lavoro£Loading project");
			Finestre.FinInputLavoro.IndexIco = 1;
			Finestre.FinInputLavoro.TiloloLabel = Trd.Trad("Nome lavoro da ripristinare:£Project to restore:");
			Finestre.FinInputLavoro.NomeFile = Nome;
			Finestre.FinInputLavoro.PathFile = SettaggiGlobali.DirLavoriBackup + Nome + ".PGC";
			Finestre.FinInputLavoro.ShowDialog();
			// The result is read before Dispose, because the dialog object is not used after that.
			bool Conferma = Finestre.FinInputLavoro.Conferma;
			Finestre.FinInputLavoro.Dispose();

			if (Conferma)
			{
				// Raster, DXF, book and point count are cleared before the chosen job loads. On
				// cancel this form stays open.
				Finestre.FinWork.EliminaRaster();
				Finestre.FinWork.EliminaDXF();
				DatiLavoro.ResettaLibretto();
				DatiLavoro.NumPtRil = 0;
				Lavoro.CaricaLavoroImpostato();
				this.Close();
			}
		}

		private void BT_Elimina_Click(object sender, System.EventArgs e)
		{
			string Nome = NomeSelezionato();
			if (Nome == "") return;

			// The default button is No, so pressing Enter keeps the copy.
			if (MessageBox.Show(string.Format(Trd.Trad("Eliminare la copia di backup del lavoro {0}?£Delete the backup copy of project {0}?"), Nome),
				Trd.Trad("Conferma£Confirm"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				File.Delete(SettaggiGlobali.DirLavoriBackup + Nome + ".PGC");
				RicaricaBackup();
			}
		}

		private void BT_Annulla_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
