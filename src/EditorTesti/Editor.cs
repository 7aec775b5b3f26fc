using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace welveVan.EditorTesti
{
	/// <summary>
	/// Shows the file at PathDelFile in Tb_File and saves it back line by line. A line is written
	/// only when a CR-LF pair in the text closes it.
	/// </summary>
	public class Editor : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.TextBox Tb_File;
		private System.Windows.Forms.ImageList Il_Edit;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label Lb_File;
		private System.Windows.Forms.NumericUpDown NUD_DimCarattere;
		private System.Drawing.Graphics g, e1;
		public string PathDelFile;
		private System.Windows.Forms.Panel Pnl_Attesa;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.ProgressBar PB_Attesa;
		private System.ComponentModel.IContainer components;
        private PictureBox PB_Copia;
        private PictureBox PB_Incolla;
        private PictureBox PB_Salva;
        private PictureBox PB_Chiudi;
        /// <summary>
        /// Copy buffer used by PB_Copia and PB_Incolla instead of the system clipboard. It starts
        /// empty, so pasting before any copy inserts nothing.
        /// </summary>
        string CopiaUtente = "";
		public Editor()
		{
			//
			// Necessario per il supporto della finestra di progettazione
			//
			InitializeComponent();
			g = this.CreateGraphics();
            e1 = this.CreateGraphics(); 
		}

		/// <summary>
		/// Pulire le risorse in uso.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			g.Dispose();
			base.Dispose( disposing );
		}

        #region Codice generato da Progettazione Windows Form
        /// <summary>
        /// Metodo richiesto per il supporto della finestra di progettazione.
        /// Non modificare il contenuto del metodo con l'editor di codice.
        /// </summary>
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Editor));
            this.Tb_File = new System.Windows.Forms.TextBox();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.Il_Edit = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.NUD_DimCarattere = new System.Windows.Forms.NumericUpDown();
            this.Lb_File = new System.Windows.Forms.Label();
            this.Pnl_Attesa = new System.Windows.Forms.Panel();
            this.PB_Attesa = new System.Windows.Forms.ProgressBar();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.PB_Chiudi = new System.Windows.Forms.PictureBox();
            this.PB_Salva = new System.Windows.Forms.PictureBox();
            this.PB_Incolla = new System.Windows.Forms.PictureBox();
            this.PB_Copia = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_DimCarattere)).BeginInit();
            this.Pnl_Attesa.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Chiudi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Salva)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Incolla)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Copia)).BeginInit();
            this.SuspendLayout();
            // 
            // Tb_File
            // 
            this.Tb_File.AcceptsReturn = true;
            this.Tb_File.AcceptsTab = true;
            this.Tb_File.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.Tb_File.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.Tb_File.ForeColor = System.Drawing.Color.White;
            this.Tb_File.Location = new System.Drawing.Point(8, 80);
            this.Tb_File.MaxLength = 900000000;
            this.Tb_File.Multiline = true;
            this.Tb_File.Name = "Tb_File";
            this.Tb_File.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.Tb_File.Size = new System.Drawing.Size(584, 322);
            this.Tb_File.TabIndex = 6;
            this.Tb_File.WordWrap = false;
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItem3,
            this.menuItem4,
            this.menuItem5,
            this.menuItem2});
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 0;
            this.menuItem1.Text = "Ripristina";
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 1;
            this.menuItem3.Text = "-";
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 2;
            this.menuItem4.Text = "Salva";
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 3;
            this.menuItem5.Text = "-";
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 4;
            this.menuItem2.Text = "Esci";
            // 
            // Il_Edit
            // 
            this.Il_Edit.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Il_Edit.ImageStream")));
            this.Il_Edit.TransparentColor = System.Drawing.Color.Transparent;
            this.Il_Edit.Images.SetKeyName(0, "1.bmp");
            this.Il_Edit.Images.SetKeyName(1, "3.bmp");
            this.Il_Edit.Images.SetKeyName(2, "5.bmp");
            this.Il_Edit.Images.SetKeyName(3, "7.bmp");
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(488, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(25, 24);
            this.label1.TabIndex = 4;
            this.label1.Text = "D";
            // 
            // NUD_DimCarattere
            // 
            this.NUD_DimCarattere.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.NUD_DimCarattere.Location = new System.Drawing.Point(519, 48);
            this.NUD_DimCarattere.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.NUD_DimCarattere.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.NUD_DimCarattere.Name = "NUD_DimCarattere";
            this.NUD_DimCarattere.Size = new System.Drawing.Size(73, 29);
            this.NUD_DimCarattere.TabIndex = 3;
            this.NUD_DimCarattere.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.NUD_DimCarattere.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // Lb_File
            // 
            this.Lb_File.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.Lb_File.ForeColor = System.Drawing.Color.White;
            this.Lb_File.Location = new System.Drawing.Point(5, 423);
            this.Lb_File.Name = "Lb_File";
            this.Lb_File.Size = new System.Drawing.Size(332, 38);
            this.Lb_File.TabIndex = 2;
            this.Lb_File.Text = "Project:";
            // 
            // Pnl_Attesa
            // 
            this.Pnl_Attesa.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.Pnl_Attesa.Controls.Add(this.PB_Attesa);
            this.Pnl_Attesa.Controls.Add(this.panel2);
            this.Pnl_Attesa.Controls.Add(this.label2);
            this.Pnl_Attesa.Location = new System.Drawing.Point(171, 191);
            this.Pnl_Attesa.Name = "Pnl_Attesa";
            this.Pnl_Attesa.Size = new System.Drawing.Size(232, 60);
            this.Pnl_Attesa.TabIndex = 1;
            this.Pnl_Attesa.Visible = false;
            // 
            // PB_Attesa
            // 
            this.PB_Attesa.Location = new System.Drawing.Point(8, 28);
            this.PB_Attesa.Name = "PB_Attesa";
            this.PB_Attesa.Size = new System.Drawing.Size(212, 20);
            this.PB_Attesa.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Gray;
            this.panel2.Location = new System.Drawing.Point(12, 32);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(212, 20);
            this.panel2.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(12, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(212, 20);
            this.label2.TabIndex = 2;
            this.label2.Text = "Saving file...";
            // 
            // PB_Chiudi
            // 
            this.PB_Chiudi.Image = ((System.Drawing.Image)(resources.GetObject("PB_Chiudi.Image")));
            this.PB_Chiudi.Location = new System.Drawing.Point(527, 422);
            this.PB_Chiudi.Name = "PB_Chiudi";
            this.PB_Chiudi.Size = new System.Drawing.Size(64, 64);
            this.PB_Chiudi.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PB_Chiudi.TabIndex = 10;
            this.PB_Chiudi.TabStop = false;
            this.PB_Chiudi.Click += new System.EventHandler(this.PB_Chiudi_Click);
            // 
            // PB_Salva
            // 
            this.PB_Salva.Image = ((System.Drawing.Image)(resources.GetObject("PB_Salva.Image")));
            this.PB_Salva.Location = new System.Drawing.Point(457, 423);
            this.PB_Salva.Name = "PB_Salva";
            this.PB_Salva.Size = new System.Drawing.Size(64, 64);
            this.PB_Salva.TabIndex = 9;
            this.PB_Salva.TabStop = false;
            this.PB_Salva.Click += new System.EventHandler(this.PB_Salva_Click);
            // 
            // PB_Incolla
            // 
            this.PB_Incolla.Image = ((System.Drawing.Image)(resources.GetObject("PB_Incolla.Image")));
            this.PB_Incolla.Location = new System.Drawing.Point(78, 13);
            this.PB_Incolla.Name = "PB_Incolla";
            this.PB_Incolla.Size = new System.Drawing.Size(64, 64);
            this.PB_Incolla.TabIndex = 8;
            this.PB_Incolla.TabStop = false;
            this.PB_Incolla.Click += new System.EventHandler(this.PB_Incolla_Click);
            // 
            // PB_Copia
            // 
            this.PB_Copia.Image = ((System.Drawing.Image)(resources.GetObject("PB_Copia.Image")));
            this.PB_Copia.Location = new System.Drawing.Point(8, 13);
            this.PB_Copia.Name = "PB_Copia";
            this.PB_Copia.Size = new System.Drawing.Size(64, 64);
            this.PB_Copia.TabIndex = 7;
            this.PB_Copia.TabStop = false;
            this.PB_Copia.Click += new System.EventHandler(this.PB_Copia_Click);
            // 
            // Editor
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(603, 498);
            this.ControlBox = false;
            this.Controls.Add(this.PB_Chiudi);
            this.Controls.Add(this.PB_Salva);
            this.Controls.Add(this.PB_Incolla);
            this.Controls.Add(this.PB_Copia);
            this.Controls.Add(this.Pnl_Attesa);
            this.Controls.Add(this.Lb_File);
            this.Controls.Add(this.NUD_DimCarattere);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Tb_File);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Editor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.Editor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.NUD_DimCarattere)).EndInit();
            this.Pnl_Attesa.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PB_Chiudi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Salva)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Incolla)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Copia)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion

		private void Editor_Load(object sender, System.EventArgs e)
		{
			Lb_File.Text = Trd.Trad("Progetto: £Project: ");
			Lb_File.Text += Stringhe.TokenF(PathDelFile, @"\", Stringhe.NumToken(PathDelFile, @"\")+1);
			// NumericUpDown throws if the stored size is outside 5-20. ValueChanged fires only
			// when the value actually changes, so the font is applied explicitly below.
			NUD_DimCarattere.Value = SettaggiGlobali.DimCarattereEdita;
			DimensioneCarattere();
			if (File.Exists(PathDelFile)) 
			{
				StreamReader Stream1;
				Stream1 = new StreamReader(PathDelFile);
				this.Tb_File.Text = Stream1.ReadToEnd();
				Stream1.Close();
			}
		}
		private void numericUpDown1_ValueChanged(object sender, System.EventArgs e)
		{
			DimensioneCarattere();
			SettaggiGlobali.DimCarattereEdita=(int)NUD_DimCarattere.Value;
		}
		private void DimensioneCarattere()
		{
			float valore=8;
			// Any value other than a whole number from 5 to 20 falls back to 8. Setting Value in
			// the default branch re-enters through ValueChanged before this call finishes.
			switch (NUD_DimCarattere.Value.ToString())
			{
				case "5":
					valore =5;
					break;
				case "6":
					valore =6;
					break;
				case "7":
					valore =7;
					break;
				case "8":
					valore =8;
					break;
				case "9":
					valore =9;
					break;
				case "10":
					valore =10;
					break;
				case "11":
					valore =11;
					break;
				case "12":
					valore =12;
					break;
				case "13":
					valore =13;
					break;
				case "14":
					valore =14;
					break;
				case "15":
					valore =15;
					break;
				case "16":
					valore =16;
					break;
				case "17":
					valore =17;
					break;
				case "18":
					valore =18;
					break;
				case "19":
					valore =19;
					break;
				case "20":
					valore =20;
					break;
				default:
					NUD_DimCarattere.Value = 8;
					break;
			}
			// Font size scales with screen height against a 320-pixel base. For example, size 8 on
			// a 640-pixel-high screen gives 16 points.
			Tb_File.Font = new Font("Microsoft Sans Serif",valore*DatiApplicazione.SchermoAltezza/320.0f, FontStyle.Regular);
		}

		private void BT_CLOSE_Click(object sender, System.EventArgs e) {			
			Tb_File.Height = 246 * DatiApplicazione.SchermoAltezza / 320 - (DatiApplicazione.SchermoLarghezza / 10 - 3 * DatiApplicazione.SchermoAltezza / 40);
		}

        private void PB_Copia_Click(object sender, EventArgs e)
        {
			// An empty selection keeps the previous copy.
			if (Tb_File.SelectionLength > 0) CopiaUtente = Tb_File.SelectedText;
        }

        private void PB_Incolla_Click(object sender, EventArgs e)
        {
			// The buffer is inserted at the caret, and any selected text is kept. For example,
			// "abcd" with the caret at 2 and "X" copied becomes "abXcd".
			string daPrima = Tb_File.Text.Remove(Tb_File.SelectionStart, Tb_File.TextLength - Tb_File.SelectionStart);
			string daDopo = Tb_File.Text.Remove(0, Tb_File.SelectionStart);
			Tb_File.Text = daPrima + CopiaUtente + daDopo;
        }

        private void PB_Salva_Click(object sender, EventArgs e)
        {
			string Riga = "";
			int indice = 0;
			bool Trovato = false;
			if (File.Exists(PathDelFile)) 
			{
				StreamWriter Stream;
				// StreamWriter truncates the existing file before the text is written.
				Stream = new StreamWriter(PathDelFile);
				Stream.NewLine = "\r\n";
				// Copio sul file tutte le righe
				
				Enabled = false;
				indice = 0; PB_Attesa.Value = 0;
				this.Refresh();
				// A lone LF (Enter under Mono, or a file with LF line ends) becomes CR-LF, so every
				// line is written; the file gets CR-LF line ends, as the text now holds.
				Tb_File.Text = Tb_File.Text.Replace("\r\n", "\n").Replace("\n", "\r\n");
				// Text after the last CR-LF would never be flushed by the loop, so a terminator is
				// appended to keep the last line.
				if ((this.Tb_File.TextLength > 0) && ((this.Tb_File.TextLength < 2) || ((this.Tb_File.Text[this.Tb_File.TextLength-2] != '\r') || (this.Tb_File.Text[this.Tb_File.TextLength-1] != '\n')))) 
					Tb_File.Text = Tb_File.Text + "\r\n";
				// CR only sets a flag and is never written. LF flushes the line only after a CR;
				// otherwise it stays inside the line. WriteLine supplies the line ending.
				for (int y=0; y< Tb_File.TextLength; y++) 
				{
					if ((Tb_File.Text[y] == '\r')) 
					{
						Trovato = true;
					}
					else 
					{
						if (Tb_File.Text[y] == '\n') 
						{
							if (Trovato) 
							{
								// Percentage of characters processed. For example, 250 of 1000
								// gives 25, and the bar moves only on multiples of 5.
								indice = Convert.ToInt32((y / (double)Tb_File.Text.Length) * 100);
								if (indice % 5 == 0) PB_Attesa.Value = indice;
								PB_Attesa.Refresh();
								Stream.WriteLine(Riga);
								Riga = "";
								Trovato = false;
							}
							else 
							{
								Riga += Tb_File.Text[y].ToString();
							}
						}
						else 
						{
							Riga += Tb_File.Text[y].ToString();
						}
					}
				}
				//Chiudo il file
				Stream.Close();
				Enabled = true;
				Pnl_Attesa.Visible = false;
			}
			else 
			{
				// Answering No leaves the disk untouched.
				if (MessageBox.Show(Trd.Trad("File non trovato: creare il file? (321)£File not found: create the file? (321)"),DatiApplicazione.Titolo,MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1) == DialogResult.Yes) 
				{
					StreamWriter Stream;
					
					Stream = new StreamWriter(PathDelFile);
					// Copio sul file tutte le righe
				
					Enabled = false;
					indice = 0; PB_Attesa.Value = 0;
					Pnl_Attesa.Visible = true;
					PB_Attesa.Enabled = true;
					this.Refresh();
					if ((Tb_File.TextLength > 0) && ((Tb_File.TextLength < 2) || ((Tb_File.Text[Tb_File.TextLength-2] != '\r') || (Tb_File.Text[Tb_File.TextLength-1] != '\n')))) 
						Tb_File.Text = Tb_File.Text + "\r\n";
					for (int y=0; y< Tb_File.TextLength; y++) 
					{
						if ((Tb_File.Text[y] == '\r')) 
						{
							Trovato = true;
						}
						else 
						{
							if (Tb_File.Text[y] == '\n') 
							{
								if (Trovato) 
								{
									indice = Convert.ToInt32((y / (double)Tb_File.Text.Length) * 100);
									if (indice % 5 == 0) PB_Attesa.Value = indice;
									Stream.WriteLine(Riga);
									Riga = "";
									Trovato = false;
								}
								else 
								{
									Riga += Tb_File.Text[y].ToString();
								}
							}
							else 
							{
								Riga += Tb_File.Text[y].ToString();
							}
						}
					}
					//Chiudo il file
					Stream.Close();
					Enabled = true;
					Pnl_Attesa.Visible = false;
				}
			}
		}
        private void PB_Chiudi_Click(object sender, EventArgs e)
        {
			string Riga = "", Controllo = "";
			int indice = 0;
			bool Trovato =false;
			try 
			{
				if (File.Exists(PathDelFile)) 
				{
					StreamReader Stream;
					Stream = new StreamReader(PathDelFile);
					Controllo = Stream.ReadToEnd();
					Stream.Close();
					// Exact comparison against the file as read at load time, so an unedited text
					// does not prompt.
					if (Tb_File.Text != Controllo) 
					{
						if (MessageBox.Show(Trd.Trad("Il file è stato modificato: salvare le modifiche?£The file has been modified: save changes?"),DatiApplicazione.Titolo,MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1) == DialogResult.Yes) 
						{
							string NomeFile = PathDelFile;
							File.Delete(NomeFile);
							StreamWriter Stream1;
							Stream1 = new StreamWriter(NomeFile);
							Stream1.NewLine = "\r\n";
							// Copio sul file tutte le righe
							
							Enabled = false;
							indice = 0; PB_Attesa.Value = 0;
							Pnl_Attesa.Visible = true;
							PB_Attesa.Enabled = true;
							this.Refresh();
							// Lone LF to CR-LF, as in PB_Salva_Click.
							Tb_File.Text = Tb_File.Text.Replace("\r\n", "\n").Replace("\n", "\r\n");
							// aggiungo all'ultima riga un "ritorno a capo" per non perdere ultima riga
							if ((Tb_File.TextLength > 0) && ((Tb_File.TextLength < 2) || ((Tb_File.Text[Tb_File.TextLength-2] != '\r') || (Tb_File.Text[Tb_File.TextLength-1] != '\n')))) 
								Tb_File.Text = Tb_File.Text + "\r\n";
							for (int y=0; y< Tb_File.TextLength; y++) 
							{
								if ((Tb_File.Text[y] == '\r')) 
								{
									Trovato = true;
								}
								else 
								{
									if (Tb_File.Text[y] == '\n') 
									{
										if (Trovato) 
										{
											indice = Convert.ToInt32((y / (double)Tb_File.Text.Length) * 100);
											if (indice % 5 == 0) PB_Attesa.Value = indice;
											Stream1.WriteLine(Riga);
											Riga = "";
											Trovato = false;
										}
										else 
										{
											Riga += Tb_File.Text[y].ToString();
										}
									}
									else 
									{
										Riga += Tb_File.Text[y].ToString();
									}
								}
							}
							// Chiudo il file
							Stream1.Close();
							Enabled = true;
							Pnl_Attesa.Visible = false;
						}
					}
				}
				Close();
			} 
			// Se si verifica un errore mostro un messaggio e non proseguo ulteriormente
			catch 
			{
				MessageBox.Show(Trd.Trad("Impossibile salvare l'editazione (322)£Unable to save edition (322)"),DatiApplicazione.Titolo);
			}
		}
	}
}
