/*
 * A modal dialog asks for a project name and, on confirm, builds the path
 * SettaggiGlobali.DirLavori + uppercased, trimmed name + ".PGC". It then either writes a new
 * project file or copies the file at PathFile, chosen by matching TitoloSchermata against three
 * translated titles. The caller sets NomeFile, TitoloSchermata, PathFile, TiloloLabel and
 * InputModeTmp before showing the form, and reads Conferma after it closes. If the name already
 * exists, a warning is shown and the dialog stays open; on success SettaggiGlobali.Lavoro takes
 * the name.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace welveVan.Libretto
{
	/// <summary>
	/// Descrizione per PFGInputLavoro.
	/// </summary>
	public class PFGInputLavoro : System.Windows.Forms.Form
	{
		/// <summary>
		/// Created in the constructor and released in Dispose, so it lives as long as the form.
		/// </summary>
		private System.Drawing.Graphics g;
		public  string PathFile="";
		public  string NomeFile="";
		/// <summary>
		/// Becomes true only after a file has been written or copied; cancelling or an empty name
		/// leaves it false.
		/// </summary>
		public  bool   Conferma=false;
		/// <summary>
		/// If this matches none of the three titles, confirming still resets the settings for a new
		/// name and sets SettaggiGlobali.Lavoro, but no file is written or copied.
		/// </summary>
		public string TitoloSchermata="";
		public string TiloloLabel=Trd.Trad("Nome del nuovo lavoro:£Name for a new project:");
		public int IndexIco;
		/// <summary>
		/// Copied into both SettaggiGlobali.ModalitaInput and LastModalitaInput, but only when the
		/// chosen name is not in the archive yet.
		/// </summary>
		public int InputModeTmp=0;
		private System.ComponentModel.IContainer components;
		public  System.Windows.Forms.TextBox Tb_NomeLav;
		public  System.Windows.Forms.Label label3;
		private System.Windows.Forms.PictureBox PB_Salva;
		private System.Windows.Forms.PictureBox PB_Annulla;

		public PFGInputLavoro()
		{
			//
			// Necessario per il supporto della finestra di progettazione
			//
			InitializeComponent();

			this.g=this.CreateGraphics();
		}

		/// <summary>
		/// Pulire le risorse in uso.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			g.Dispose();
			base.Dispose(disposing);
		}


		#region Codice generato da Progettazione Windows Form

		/// <summary>
		/// Metodo necessario per il supporto di Progettazione. Non modificare
		/// il contenuto del metodo con l'editor di codice.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PFGInputLavoro));
			this.Tb_NomeLav = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.PB_Salva = new System.Windows.Forms.PictureBox();
			this.PB_Annulla = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.PB_Salva)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PB_Annulla)).BeginInit();
			this.SuspendLayout();
			// 
			// Tb_NomeLav
			// 
			this.Tb_NomeLav.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Tb_NomeLav.Location = new System.Drawing.Point(12, 61);
			this.Tb_NomeLav.Name = "Tb_NomeLav";
			this.Tb_NomeLav.Size = new System.Drawing.Size(288, 29);
			this.Tb_NomeLav.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.ForeColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(9, 9);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(381, 32);
			this.label3.TabIndex = 2;
			this.label3.Text = "Name for a new project:";
			// 
			// PB_Salva
			// 
			this.PB_Salva.Image = ((System.Drawing.Image)(resources.GetObject("PB_Salva.Image")));
			this.PB_Salva.Location = new System.Drawing.Point(166, 108);
			this.PB_Salva.Name = "PB_Salva";
			this.PB_Salva.Size = new System.Drawing.Size(64, 64);
			this.PB_Salva.TabIndex = 6;
			this.PB_Salva.TabStop = false;
			this.PB_Salva.Click += new System.EventHandler(this.PB_Salva_Click);
			// 
			// PB_Annulla
			// 
			this.PB_Annulla.Image = ((System.Drawing.Image)(resources.GetObject("PB_Annulla.Image")));
			this.PB_Annulla.Location = new System.Drawing.Point(236, 108);
			this.PB_Annulla.Name = "PB_Annulla";
			this.PB_Annulla.Size = new System.Drawing.Size(64, 64);
			this.PB_Annulla.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PB_Annulla.TabIndex = 5;
			this.PB_Annulla.TabStop = false;
			this.PB_Annulla.Click += new System.EventHandler(this.PB_Annulla_Click);
			// 
			// PFGInputLavoro
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((byte)(64)), ((byte)(64)), ((byte)(64)));
			this.ClientSize = new System.Drawing.Size(304, 176);
			this.ControlBox = false;
			this.Controls.Add(this.PB_Salva);
			this.Controls.Add(this.PB_Annulla);
			this.Controls.Add(this.Tb_NomeLav);
			this.Controls.Add(this.label3);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "PFGInputLavoro";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.PFGInputLavoro_Load);
			((System.ComponentModel.ISupportInitialize)(this.PB_Salva)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PB_Annulla)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void PFGInputLavoro_Load(object sender, System.EventArgs e)
		{
			Finestre.Attiva=3;
			this.label3.Text=TiloloLabel;
			// Applies the same uppercase-and-trim rule used to build the file name, so the
			// prefilled text maps to the same file.
			Tb_NomeLav.Text=NomeFile.ToUpper().Trim();
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void Pulsante_Click(object sender, System.EventArgs e)
		{
			// The sender must be a Button. The "§" text removes the last character and does
			// nothing on empty text; any other text is appended.
			string Testo= ((Button)sender).Text;

			if(Testo=="§")
			{
				if(Tb_NomeLav.Text.Length > 0)
					Tb_NomeLav.Text=Tb_NomeLav.Text.Substring(0,Tb_NomeLav.Text.Length-1);
			}
			else
				Tb_NomeLav.Text+=Testo;
		}

		private void PB_Salva_Click(object sender, System.EventArgs e)
		{
			if(Tb_NomeLav.Text.Trim()=="")
				MessageBox.Show(Trd.Trad("Specificare un nome per il nuovo file£Specify a name for the new file"),DatiApplicazione.Titolo,MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
			else
			{
				// No separator is inserted, so DirLavori must end with one: "C:\Lavori\" and "
				// prova " give "C:\Lavori\PROVA.PGC".
				string nomefile=string.Format("{0}{1}.PGC",SettaggiGlobali.DirLavori,Tb_NomeLav.Text.ToUpper().Trim());

				// The shared settings are reset only for a name not yet in the archive, so a
				// rejected name leaves the current project as it is.
				if(!System.IO.File.Exists(nomefile))
				{
					Lavoro.PuliziaVariabili();
					Finestre.FinWork.EliminaRaster();
					Finestre.FinWork.EliminaDXF();
					SettaggiGlobali.Mode=1;
					SettaggiGlobali.LastModalitaInput=SettaggiGlobali.ModalitaInput=InputModeTmp;
				}
			
				// Nuovo lavoro
				if(TitoloSchermata==Trd.Trad("Nuovo lavoro£New project"))
				{
					if(!System.IO.File.Exists(nomefile))
					{
						// Pulizia variabili
						SettaggiGlobali.PregeoLinea0="0|||||||||";
						SettaggiGlobali.PregeoLinea9="9|||||||"+IterazioneStrumento.ParametriStrumento.Titolo+"|";
						SettaggiGlobali.DatiCliente="";

						// Prima della creazione compilazione campi lavoro
						if(Finestre.FinInputDatiLavoro!=null)
							Finestre.FinInputDatiLavoro.Dispose();

						// The dialog runs before the file is written, so the Lin0, Lin9 and
						// Cliente lines take whatever the settings hold once it closes.
						Finestre.FinInputDatiLavoro=new PFGInputDatiLavoro();
						Finestre.FinInputDatiLavoro.ShowDialog();
						Finestre.FinInputDatiLavoro.Dispose();

						// Creazione file nuovo lavoro
						System.IO.StreamWriter sw=new System.IO.StreamWriter(nomefile);
						sw.WriteLine("[#<GENERAL]");
						sw.WriteLine(string.Format("Version={0} ({1})",DatiApplicazione.Versione,DatiApplicazione.Build));
						sw.WriteLine("[#GENERAL>]");
						sw.WriteLine("[#<PREGEO]");
						sw.WriteLine(string.Format("Lin0={0}",SettaggiGlobali.PregeoLinea0));
						sw.WriteLine(string.Format("Lin9={0}",SettaggiGlobali.PregeoLinea9));
						sw.WriteLine("[#PREGEO>]");
						sw.WriteLine("[#<INFO]");
						sw.WriteLine(string.Format("Cliente={0}",SettaggiGlobali.DatiCliente));
						sw.WriteLine(string.Format("InputMode={0}",SettaggiGlobali.ModalitaInput));
						sw.WriteLine("Note=");
						sw.WriteLine(string.Format("ModalElab={0}",DatiLavoro.ModalitaElaborazione));
						sw.WriteLine("RE_Punto1=");
						sw.WriteLine("RE_Punto1_Est=0");
						sw.WriteLine("RE_Punto1_Nord=0");
						sw.WriteLine("RE_Punto2=");
						sw.WriteLine("RE_Punto2_Est=0");
						sw.WriteLine("RE_Punto2_Nord=0");
						sw.WriteLine("RE_Est_pt1=0");
						sw.WriteLine("RE_Nord_pt1=0");
						sw.WriteLine("RE_Est_pt2=0");
						sw.WriteLine("RE_Nord_pt2=0");
						sw.WriteLine("RS_TraslE=0");
						sw.WriteLine("RS_TraslN=0");
						sw.WriteLine("RS_Rotazione=0");
						sw.WriteLine("RB_Conforme=0");
						sw.WriteLine("RB_Ponderale=0");
						sw.WriteLine("RB_Punti=0");
						sw.WriteLine("RB_alfa=0");
						sw.WriteLine("RB_beta=0");
						sw.WriteLine("RB_e0=0");
						sw.WriteLine("RB_n0=0");
						sw.WriteLine("[#INFO>]");
						sw.WriteLine("[#<POINT]");
						sw.WriteLine("[#POINT>]");
						sw.WriteLine("[#<CONT]");
						sw.WriteLine("[#CONT>]");
						sw.Close();

						Conferma=true;
					}
					else
					{
						// Returning keeps the dialog open with Conferma false, so the user can
						// type another name.
						MessageBox.Show(string.Format(Trd.Trad("Nome già presente nell'archivio dei lavori: specificare un'altro nome£Name of project already in the archive: Specify another name")),"selviTra Mobile",MessageBoxButtons.OK,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
						return;
					}
				}
				else if(TitoloSchermata==Trd.Trad("Duplica lavoro£Copy job"))
				{
					// Duplica Lavoro
					if(!System.IO.File.Exists(nomefile))
					{
						// Passing false makes File.Copy throw rather than overwrite if the target
						// appears between the check and the copy.
						System.IO.File.Copy(PathFile,nomefile,false);
						Conferma=true;
					}
					else
					{
						MessageBox.Show(string.Format(Trd.Trad("Nome già presente nell'archivio dei lavori: specificare un'altro nome£Name of project already in the archive: Specify another name")),"selviTra Mobile",MessageBoxButtons.OK,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
						return;
					}
				}
				else if(TitoloSchermata==Trd.Trad("Carica lavoro£Loading project"))
				{
					// Carica Lavoro
					if(!System.IO.File.Exists(nomefile))
					{
						// Same as duplicating: PathFile must name an existing source file, or
						// File.Copy throws.
						System.IO.File.Copy(PathFile,nomefile,false);
						Conferma=true;					
					}
					else
					{
						MessageBox.Show(string.Format(Trd.Trad("Nome già presente nell'archivio dei lavori: specificare un'altro nome£Name of project already in the archive: Specify another name")),"selviTra Mobile",MessageBoxButtons.OK,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
						return;
					}
				}

				// Stored in the same uppercase, trimmed form used for the file name.
				SettaggiGlobali.Lavoro=Tb_NomeLav.Text.ToUpper().Trim();
				this.Close();
			}
		}

		private void PB_Annulla_Click(object sender, System.EventArgs e)
		{
			// Closes without touching Conferma or any shared setting.
			Close();
		}
	}
}
