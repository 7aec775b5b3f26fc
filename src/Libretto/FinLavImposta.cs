/*
 * A Windows Forms dialog that lists the .PGC job files found in SettaggiGlobali.DirLavori, showing
 * each job's name, date and point count, and lets the user create, duplicate, load, delete, edit
 * or set the current job. RicaricaDatiLavori rebuilds the list by resetting the per-file buffer
 * fields, passing every line of each file to AnalizzaFile, and turning the filled buffers into one
 * table row. The new, duplicate and load handlers save the current job first, run a PFGInputLavoro
 * dialog, and on confirmation clear the working data, call Lavoro.CaricaLavoroImpostato and reload
 * the list. Deletion takes two steps: PB_Elimina_Click only shows Pnl_Message, and the file is
 * removed in button10_Click, which is wired to BT_Yes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;
using welveVan.Strumento;

namespace welveVan.Libretto
{
	public class FinLavImposta : System.Windows.Forms.Form
	{
		// mia grafica
		private Graphics e;
		private Graphics e1; 

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox PB_Nuovo;
		private System.Windows.Forms.PictureBox PB_Elimina;
		private System.Windows.Forms.PictureBox PB_Carica;
		private System.Windows.Forms.PictureBox PB_Duplica;
		private System.Windows.Forms.PictureBox PB_Annulla;
		private System.Windows.Forms.DataGrid DG_ListaLavori;
		private System.Windows.Forms.PictureBox Imposta;
		private System.Windows.Forms.Panel PN_LavoroImpostato;
		private System.Windows.Forms.Label LB_LavoroImpostato;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Panel Pnl_Message;
		private System.Windows.Forms.Label LB_Message;
		private System.Windows.Forms.Button BT_Yes;
		private System.Windows.Forms.Button button1;

		/// <summary>
		/// Created with three string columns in FinLavImposta_Load, which must run before
		/// RicaricaDatiLavori, because that method clears and refills the rows of this table.
		/// </summary>
		DataTable dtElencoLavori;

		// buffer per le statistiche del file selezionato

		int     ModalitaInput_tmp;
		/// <summary>
		/// These buffers are written by AnalizzaFile while one file is read, and read back by
		/// RicaricaDatiLavori to build that file's row.
		/// </summary>
		string  Linea0_tmp;
		string  Linea9_tmp;
		string  LineaDatiCliente_tmp;

		int StazioniInFile			= 0;// mio conto n° di stazione in file PGC
		int PuntiInFile				= 0;// mio conto n° di punti in file PGC

		int ImportSezioneCorrente	=	0;	// 0=sezione non valida, 1=<GENERAL>, 2=<PREGEO>, 3=<INFO>, 4=<POINT>, 5=<INSTRUMENT>, 6=<CONT>		
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Button BT_No;

		public FinLavImposta()
		{
			//
			// Necessario per il supporto di Progettazione finestre
			//
			InitializeComponent();

			e = this.CreateGraphics();
			e1= this.CreateGraphics(); 
		}




		/// <summary>
		/// Pulisca le risorse in uso.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases the measuring Graphics before the base form disposes its controls.
			e.Dispose();
			base.Dispose( disposing );
		}

		#region Codice generato da Progettazione finestre
		/// <summary>
		/// Metodo necessario per il supporto della finestra di progettazione. Non modificare
		/// il contenuto del metodo con l'editor di codice.
		/// </summary>


		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FinLavImposta));
			this.PB_Nuovo = new System.Windows.Forms.PictureBox();
			this.PB_Elimina = new System.Windows.Forms.PictureBox();
			this.PB_Carica = new System.Windows.Forms.PictureBox();
			this.PB_Duplica = new System.Windows.Forms.PictureBox();
			this.PB_Annulla = new System.Windows.Forms.PictureBox();
			this.DG_ListaLavori = new System.Windows.Forms.DataGrid();
			this.Imposta = new System.Windows.Forms.PictureBox();
			this.PN_LavoroImpostato = new System.Windows.Forms.Panel();
			this.button1 = new System.Windows.Forms.Button();
			this.LB_LavoroImpostato = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.Pnl_Message = new System.Windows.Forms.Panel();
			this.BT_Yes = new System.Windows.Forms.Button();
			this.LB_Message = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.BT_No = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.PB_Nuovo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PB_Elimina)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PB_Carica)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PB_Duplica)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PB_Annulla)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DG_ListaLavori)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Imposta)).BeginInit();
			this.PN_LavoroImpostato.SuspendLayout();
			this.Pnl_Message.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// PB_Nuovo
			// 
			this.PB_Nuovo.Image = ((System.Drawing.Image)(resources.GetObject("PB_Nuovo.Image")));
			this.PB_Nuovo.Location = new System.Drawing.Point(3, 465);
			this.PB_Nuovo.Name = "PB_Nuovo";
			this.PB_Nuovo.Size = new System.Drawing.Size(64, 64);
			this.PB_Nuovo.TabIndex = 1;
			this.PB_Nuovo.TabStop = false;
			this.PB_Nuovo.Click += new System.EventHandler(this.PB_Nuovo_Click);
			// 
			// PB_Elimina
			// 
			this.PB_Elimina.Image = ((System.Drawing.Image)(resources.GetObject("PB_Elimina.Image")));
			this.PB_Elimina.Location = new System.Drawing.Point(73, 465);
			this.PB_Elimina.Name = "PB_Elimina";
			this.PB_Elimina.Size = new System.Drawing.Size(64, 64);
			this.PB_Elimina.TabIndex = 3;
			this.PB_Elimina.TabStop = false;
			this.PB_Elimina.Click += new System.EventHandler(this.PB_Elimina_Click);
			// 
			// PB_Carica
			// 
			this.PB_Carica.Image = ((System.Drawing.Image)(resources.GetObject("PB_Carica.Image")));
			this.PB_Carica.Location = new System.Drawing.Point(156, 465);
			this.PB_Carica.Name = "PB_Carica";
			this.PB_Carica.Size = new System.Drawing.Size(64, 64);
			this.PB_Carica.TabIndex = 4;
			this.PB_Carica.TabStop = false;
			this.PB_Carica.Click += new System.EventHandler(this.PB_Carica_Click);
			// 
			// PB_Duplica
			// 
			this.PB_Duplica.Image = ((System.Drawing.Image)(resources.GetObject("PB_Duplica.Image")));
			this.PB_Duplica.Location = new System.Drawing.Point(235, 465);
			this.PB_Duplica.Name = "PB_Duplica";
			this.PB_Duplica.Size = new System.Drawing.Size(64, 64);
			this.PB_Duplica.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PB_Duplica.TabIndex = 5;
			this.PB_Duplica.TabStop = false;
			this.PB_Duplica.Click += new System.EventHandler(this.PB_Duplica_Click);
			// 
			// PB_Annulla
			// 
			this.PB_Annulla.Image = ((System.Drawing.Image)(resources.GetObject("PB_Annulla.Image")));
			this.PB_Annulla.Location = new System.Drawing.Point(904, 465);
			this.PB_Annulla.Name = "PB_Annulla";
			this.PB_Annulla.Size = new System.Drawing.Size(64, 64);
			this.PB_Annulla.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PB_Annulla.TabIndex = 6;
			this.PB_Annulla.TabStop = false;
			this.PB_Annulla.Click += new System.EventHandler(this.PB_Annulla_Click);
			// 
			// DG_ListaLavori
			// 
			this.DG_ListaLavori.BackColor = System.Drawing.Color.White;
			this.DG_ListaLavori.CaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.DG_ListaLavori.DataMember = "";
			this.DG_ListaLavori.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.DG_ListaLavori.ForeColor = System.Drawing.Color.Black;
			this.DG_ListaLavori.GridLineColor = System.Drawing.Color.LightGray;
			this.DG_ListaLavori.HeaderBackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.DG_ListaLavori.HeaderForeColor = System.Drawing.Color.Black;
			this.DG_ListaLavori.Location = new System.Drawing.Point(3, 2);
			this.DG_ListaLavori.Name = "DG_ListaLavori";
			this.DG_ListaLavori.Size = new System.Drawing.Size(973, 396);
			this.DG_ListaLavori.TabIndex = 7;
			// 
			// Imposta
			// 
			this.Imposta.Image = ((System.Drawing.Image)(resources.GetObject("Imposta.Image")));
			this.Imposta.Location = new System.Drawing.Point(834, 465);
			this.Imposta.Name = "Imposta";
			this.Imposta.Size = new System.Drawing.Size(64, 64);
			this.Imposta.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.Imposta.TabIndex = 8;
			this.Imposta.TabStop = false;
			this.Imposta.Click += new System.EventHandler(this.Close_Click);
			// 
			// PN_LavoroImpostato
			// 
			this.PN_LavoroImpostato.Controls.Add(this.button1);
			this.PN_LavoroImpostato.Controls.Add(this.LB_LavoroImpostato);
			this.PN_LavoroImpostato.Location = new System.Drawing.Point(3, 582);
			this.PN_LavoroImpostato.Name = "PN_LavoroImpostato";
			this.PN_LavoroImpostato.Size = new System.Drawing.Size(518, 177);
			this.PN_LavoroImpostato.TabIndex = 9;
			// 
			// button1
			// 
			this.button1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
			this.button1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.button1.Location = new System.Drawing.Point(405, 120);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(100, 45);
			this.button1.TabIndex = 1;
			this.button1.Text = "OK";
			this.button1.UseVisualStyleBackColor = false;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// LB_LavoroImpostato
			// 
			this.LB_LavoroImpostato.AutoSize = true;
			this.LB_LavoroImpostato.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LB_LavoroImpostato.ForeColor = System.Drawing.Color.White;
			this.LB_LavoroImpostato.Location = new System.Drawing.Point(12, 57);
			this.LB_LavoroImpostato.Name = "LB_LavoroImpostato";
			this.LB_LavoroImpostato.Size = new System.Drawing.Size(239, 31);
			this.LB_LavoroImpostato.TabIndex = 0;
			this.LB_LavoroImpostato.Text = "Lavoro Impostato: ";
			// 
			// timer1
			// 
			this.timer1.Interval = 2000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// Pnl_Message
			// 
			this.Pnl_Message.Controls.Add(this.BT_No);
			this.Pnl_Message.Controls.Add(this.BT_Yes);
			this.Pnl_Message.Controls.Add(this.LB_Message);
			this.Pnl_Message.Location = new System.Drawing.Point(585, 582);
			this.Pnl_Message.Name = "Pnl_Message";
			this.Pnl_Message.Size = new System.Drawing.Size(494, 145);
			this.Pnl_Message.TabIndex = 10;
			// 
			// BT_Yes
			// 
			this.BT_Yes.BackColor = System.Drawing.Color.White;
			this.BT_Yes.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.BT_Yes.Location = new System.Drawing.Point(388, 102);
			this.BT_Yes.Name = "BT_Yes";
			this.BT_Yes.Size = new System.Drawing.Size(103, 36);
			this.BT_Yes.TabIndex = 5;
			this.BT_Yes.Text = "Si";
			this.BT_Yes.UseVisualStyleBackColor = false;
			this.BT_Yes.Click += new System.EventHandler(this.button10_Click);
			// 
			// LB_Message
			// 
			this.LB_Message.AutoSize = true;
			this.LB_Message.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
			this.LB_Message.ForeColor = System.Drawing.Color.White;
			this.LB_Message.Location = new System.Drawing.Point(15, 15);
			this.LB_Message.Name = "LB_Message";
			this.LB_Message.Size = new System.Drawing.Size(60, 24);
			this.LB_Message.TabIndex = 0;
			this.LB_Message.Text = "label2";
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(305, 465);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(64, 64);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox2.TabIndex = 13;
			this.pictureBox2.TabStop = false;
			this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
			// 
			// BT_No
			// 
			this.BT_No.BackColor = System.Drawing.Color.White;
			this.BT_No.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.BT_No.Location = new System.Drawing.Point(280, 102);
			this.BT_No.Name = "BT_No";
			this.BT_No.Size = new System.Drawing.Size(103, 36);
			this.BT_No.TabIndex = 6;
			this.BT_No.Text = "No";
			this.BT_No.UseVisualStyleBackColor = false;
			this.BT_No.Click += new System.EventHandler(this.BT_No_Click);
			// 
			// FinLavImposta
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
			this.ClientSize = new System.Drawing.Size(981, 536);
			this.ControlBox = false;
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.Pnl_Message);
			this.Controls.Add(this.PN_LavoroImpostato);
			this.Controls.Add(this.Imposta);
			this.Controls.Add(this.DG_ListaLavori);
			this.Controls.Add(this.PB_Annulla);
			this.Controls.Add(this.PB_Duplica);
			this.Controls.Add(this.PB_Carica);
			this.Controls.Add(this.PB_Elimina);
			this.Controls.Add(this.PB_Nuovo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FinLavImposta";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.FinLavImposta_Load);
			((System.ComponentModel.ISupportInitialize)(this.PB_Nuovo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PB_Elimina)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PB_Carica)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PB_Duplica)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PB_Annulla)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DG_ListaLavori)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Imposta)).EndInit();
			this.PN_LavoroImpostato.ResumeLayout(false);
			this.PN_LavoroImpostato.PerformLayout();
			this.Pnl_Message.ResumeLayout(false);
			this.Pnl_Message.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion




		/// <summary>
		/// Parses one line of a .PGC file, using ImportSezioneCorrente as state carried between
		/// calls. A line starting with "[#" only changes the section: an opening tag such as
		/// "[#&lt;POINT]" selects it and a closing tag such as "[#POINT&gt;]" resets it to 0. The
		/// line is then not parsed as data.
		/// </summary>
		void AnalizzaFile(string Linea)
		{
			// aggiornamento sezione corrente
			if (Linea.StartsWith("[#"))
			{
				if (Linea.StartsWith("[#<GENERAL]"))    ImportSezioneCorrente = 1;
				if (Linea.StartsWith("[#<PREGEO]"))     ImportSezioneCorrente = 2;
				if (Linea.StartsWith("[#<INFO]"))       ImportSezioneCorrente = 3;
				if (Linea.StartsWith("[#<POINT]"))      ImportSezioneCorrente = 4;
				if (Linea.StartsWith("[#<INSTRUMENT]")) ImportSezioneCorrente = 5;
				if (Linea.StartsWith("[#<CONT]"))       ImportSezioneCorrente = 6;
				if (Linea.StartsWith("[#INFO>]") |
					Linea.StartsWith("[#POINT>]") |
					Linea.StartsWith("[#INSTRUMENT>]") |
					Linea.StartsWith("[#CONT>]") |
					Linea.StartsWith("[#GENERAL>]") |
					Linea.StartsWith("[#PREGEO>]")) ImportSezioneCorrente = 0;
			}
			else if (ImportSezioneCorrente == 2)
			{
				// The key and the value are the first and second tokens taken around '=', e.g.
				// "Lin0=..." gives the key "Lin0".
				string key   = Stringhe.TokenF(Linea,"=",1);
				string value = Stringhe.TokenF(Linea,"=",2);

				if (key == "Lin0")	    Linea0_tmp    = value;
				else if (key == "Lin9")	Linea9_tmp    = value;
				else if (key == "LinData")LineaDatiCliente_tmp = value;
			}
			else if (ImportSezioneCorrente == 3)                    
			{
				string key   = Stringhe.TokenF(Linea,"=",1);
				string value = Stringhe.TokenF(Linea,"=",2);

				// "Cliente" writes the same buffer as "LinData" in the PREGEO section, so
				// whichever of the two comes later in the file is the one kept.
				if (key == "InputMode")	ModalitaInput_tmp     = Stringhe.ToInt(value);
				else if (key == "Cliente")LineaDatiCliente_tmp = value;
			}
			else if (ImportSezioneCorrente == 4)				
			{
				// The first '|' or ',' in the line decides the separator, so both "2|..." and
				// "2,..." give type 2. A line with neither character is skipped.
				short ix = (short)Linea.IndexOfAny(new char[]{'|',','});
				if (ix == -1) return;
				string Sep    = Linea.Substring(ix,1);

				// Type 1 counts a station and type 2 counts a point; any other type, including a
				// non-numeric first field, is counted in neither.
				int Tipo       =  Stringhe.ToInt(Stringhe.TokenF(Linea,Sep,1));

				if      (Tipo == 1)
				{
					StazioniInFile++;
				}
				else if (Tipo == 2)
				{
					PuntiInFile++;
				}
			}				
		}


		/// <summary>
		/// Rebuilds the grid from the .PGC files in DirLavori. Each row holds the upper-cased file
		/// name without its extension, the formatted date from Lin0, and the point count.
		/// </summary>
		void RicaricaDatiLavori()
		{
			dtElencoLavori.Rows.Clear();
	

			DataRow Linea0;
			DirectoryInfo di = new DirectoryInfo(SettaggiGlobali.DirLavori);
			FileSystemInfo[] info = di.GetFiles("*.PGC");

			FileSystemInfo[] fileInfo = info;		

			Font myFont = new Font(this.DG_ListaLavori.Font.Name,this.DG_ListaLavori.Font.Size,this.DG_ListaLavori.Font.Style);
			foreach (FileSystemInfo fi in fileInfo)
			{
			
				
				// Resetting the buffers for every file keeps a file that lacks a key from
				// inheriting the value left by the previous file.
				ModalitaInput_tmp = 0;
				Linea0_tmp = "";
				Linea9_tmp = "";
				LineaDatiCliente_tmp = "";				

				// contatori
				StazioniInFile = 0;// mio conto n° di stazione in file PGC
				PuntiInFile = 0;// mio conto n° di punti in file PGC

				if (File.Exists(fi.FullName))
				{					
					StreamReader f = new StreamReader(fi.FullName);
					string Linea;
					while ((Linea=f.ReadLine())!=null) AnalizzaFile(Linea);										
					f.Close();

					// aggiorna dgControlli
					Linea0 = dtElencoLavori.NewRow();            // inserisce n° linea dgControlli
				
					Linea0[0] = Path.GetFileNameWithoutExtension(fi.Name).ToUpper();
					int w = (int)e.MeasureString(Linea0[0].ToString(), myFont).Width;
					
					
					
					string Data    = "";
					string Persona = "";
					if (Linea0_tmp != "")
					{
						// The date is the second '|' field of Lin0. Eight or more characters are
						// shown as dd/mm/yy taking characters 6-7 as the year, e.g. "15032021"
						// becomes "15/03/21"; exactly six, e.g. "150321", becomes "15/03/21";
						// other lengths are shown unchanged.
						Data	 = Stringhe.TokenF(Linea0_tmp,"|", 2);
						if (Data != "")
						{
							if (Data.Length > 7) 			Data= Data.Substring(0,2)+"/"+Data.Substring(2,2)+"/"+Data.Substring(6,2);
							else if (Data.Length == 6)		Data= Data.Substring(0,2)+"/"+Data.Substring(2,2)+"/"+Data.Substring(4,2);
						}

						string Professione = Stringhe.TokenF(Linea0_tmp,"|",8);
						
						
						// Field 8 of Lin0 is compared with six paired titles and mapped to its
						// abbreviation; a value that matches none of them gives an empty string.
						Professione = (Professione == Trd.Trad("INGEGNERE£ENGINEER"))?					Trd.Trad("Ing.£Eng."):
						(Professione == Trd.Trad("ARCHITETTO£ARCHITECT"))?								Trd.Trad("Arch.£Arch."):
						(Professione == Trd.Trad("GEOMETRA£SURVEYOR"))?									Trd.Trad("Geom.£Surv."):
						(Professione == Trd.Trad("DOTTORE IN AGRARIA£DOCTOR IN AGRICULTURAL"))?			Trd.Trad("Dott.£Doct."):
						(Professione == Trd.Trad("PERITO AGRARIO£AGRICOLTURIST"))?						Trd.Trad("P.A.£A."):
						(Professione == Trd.Trad("PERITO EDILE£MASTER BUILDING"))?						Trd.Trad("P.E.£M.B."):"";

	
						Persona = Professione+" "+(Stringhe.TokenF(Linea0_tmp,"|",7));
					}
				
					string Cliente = "";
					string Descr   = "";
                    if (LineaDatiCliente_tmp != "")
					{
						Cliente		 = Stringhe.TokenF(LineaDatiCliente_tmp, "|", 1);					
						Descr = Stringhe.TokenF(LineaDatiCliente_tmp, "|", 7);
					}
				
					Linea0[1] = Data;					
					Linea0[2] = PuntiInFile.ToString();					

					dtElencoLavori.Rows.Add(Linea0);
				}
			}

			

			// The grid is bound to a new DataView after the rows change, so the refreshed table is
			// shown.
			this.DG_ListaLavori.DataSource   = new DataView(this.dtElencoLavori);
			this.DG_ListaLavori.RowHeadersVisible = false;


		}


		

		private void FinLavImposta_Load(object sender, System.EventArgs e) 
		{
			Finestre.Attiva = 6;

			dtElencoLavori = new DataTable();
			// The column names are the same Trd.Trad strings used in the width lookups below. Both
			// places must change together, or the GridColumnStyles lookup will not find the
			// column.
			dtElencoLavori.Columns.Add(new DataColumn(Trd.Trad("LAVORO£PROJECT"), typeof(string)));            
			dtElencoLavori.Columns.Add(new DataColumn(Trd.Trad("DATI£DATA"), typeof(string)));              
			dtElencoLavori.Columns.Add(new DataColumn(Trd.Trad("PUNTI£POINTS"), typeof(string))); 

			RicaricaDatiLavori();

			this.DG_ListaLavori.DataSource   = new DataView(this.dtElencoLavori);


			string test = Trd.Trad("DESCRIZIONE£DESCRIPTION");
			this.DG_ListaLavori.TableStyles.Add(new DataGridTableStyle());
			// Widths derive from the grid's 973-pixel designer width: 973/2 + 973/7 = 486 + 139 =
			// 625 for the name, 973/4 - 40 = 243 - 40 = 203 for the date, and 973/10 = 97 for the
			// points.
			this.DG_ListaLavori.TableStyles[0].GridColumnStyles[Trd.Trad("LAVORO£PROJECT")].Width = (DG_ListaLavori.Width / 2) + (DG_ListaLavori.Width/7);
			this.DG_ListaLavori.TableStyles[0].GridColumnStyles[Trd.Trad("DATI£DATA")].Width = (DG_ListaLavori.Width / 4)-40;
			this.DG_ListaLavori.TableStyles[0].GridColumnStyles[Trd.Trad("PUNTI£POINTS")].Width = (DG_ListaLavori.Width /10);

				
			this.DG_ListaLavori.RowHeadersVisible = false;

		}

		private void DG_ListaLavori_CurrentCellChanged(object sender, System.EventArgs e)
		{
			
			// Moving the current cell selects the whole row, so the highlight follows the job the
			// other handlers read from CurrentCell.RowNumber.
			this.DG_ListaLavori.Select(DG_ListaLavori.CurrentCell.RowNumber);
		}

		//
		//  NUOVO LAVORO
		//
		private void PB_Nuovo_Click(object sender, System.EventArgs e)
		{
			if (Protezione.Demo == 1) 
			{
				MessageBox.Show(
					Trd.Trad("Funzione disabilitata nella versione DEMO£Feature disabled in DEMO version"),
					Trd.Trad("Versione Dimostrativa£DEMO Version"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation,
					MessageBoxDefaultButton.Button1
					)
					;

			}
			else
			{
				//
				// Salva il lavoro corrente
				//
				Finestre.FinWork.TimeSaveWork = 100;
				// The current job is saved before the dialog opens, because a confirmed new job
				// replaces the loaded data.
				Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(),true);
			
				//
				// Dialog di input per i dati del nuovo lavoro
				//		
				if (Finestre.FinInputLavoro != null) Finestre.FinInputLavoro.Dispose();
				Finestre.FinInputLavoro = new PFGInputLavoro();
				Finestre.FinInputLavoro.TitoloSchermata	= Trd.Trad("Nuovo lavoro£New project");
				Finestre.FinInputLavoro.IndexIco		= 0;
				Finestre.FinInputLavoro.ShowDialog();
			
				// The result fields are copied out before the dialog is disposed.
				string c = Finestre.FinInputLavoro.NomeFile;
				bool Conferma = Finestre.FinInputLavoro.Conferma;
			
				Finestre.FinInputLavoro.Dispose();


				// The working data is reset and the job reloaded only on confirmation. The list is
				// reloaded in either case.
				if (Conferma)
				{
					//
					// Elimina il raster
					//
					Finestre.FinWork.EliminaRaster();
					Finestre.FinWork.EliminaDXF();


					//
					// resettaxxxx colori e lclassi punti	
					//
					DatiLavoro.ResettaLibretto();	
					DatiLavoro.NumPtRil = 0;

					//
					// Se entro qui, carica lavoro (PFGInputLavoro ha già impostato il nome del nuovo lavoro)
					//
					Lavoro.CaricaLavoroImpostato();
				}
				RicaricaDatiLavori();
			}
		}

		// 
		// SELEZIONA LAVORO
		//
		private void PB_Imposta_Click(object sender, System.EventArgs e)
		{
		}


		private void PB_Duplica_Click(object sender, System.EventArgs e)
		{
			if (Protezione.Demo == 1) 
			{
				MessageBox.Show(
					Trd.Trad("Funzione disabilitata nella versione DEMO£Feature disabled in DEMO version"),
					Trd.Trad("Versione Dimostrativa£DEMO Version"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation,
					MessageBoxDefaultButton.Button1
					)
					;

			}
		
				else
				{

				// The row check runs before the current job is saved, so nothing is saved when no
				// row is current.
				if (this.DG_ListaLavori.CurrentCell.RowNumber < 0) return;
				
					Finestre.FinWork.TimeSaveWork = 100;
					Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(),true);
			
								
					string NomeLavoroOri = "";			
					if (this.DG_ListaLavori.CurrentCell.RowNumber < 0) return;
				
					NomeLavoroOri = DG_ListaLavori[DG_ListaLavori.CurrentCell.RowNumber,0].ToString();	
					if (Finestre.FinInputLavoro != null) Finestre.FinInputLavoro.Dispose();
					Finestre.FinInputLavoro = new PFGInputLavoro();
					Finestre.FinInputLavoro.TitoloSchermata	= Trd.Trad("Duplica lavoro£Copy job");			
					Finestre.FinInputLavoro.IndexIco		= 2;			
					Finestre.FinInputLavoro.TiloloLabel		= Trd.Trad("Nome nuovo lavoro duplicato:£New name to copy project:");			
					// The proposed name prefixes the original job name, and PathFile points at the
					// source file. DirLavori is concatenated directly with the name, so it is
					// expected to end with a path separator; e.g. "RILIEVO" gives DirLavori +
					// "RILIEVO.PGC".
					Finestre.FinInputLavoro.NomeFile		= Trd.Trad("COPIA £COPY ")+NomeLavoroOri;
					Finestre.FinInputLavoro.PathFile		= SettaggiGlobali.DirLavori+NomeLavoroOri+".PGC";
				
					Finestre.FinInputLavoro.ShowDialog();

					bool Conferma = Finestre.FinInputLavoro.Conferma;
				
					Finestre.FinInputLavoro.Dispose();


					if (Conferma)
					{
						//
						// Elimina il raster
						//
						Finestre.FinWork.EliminaRaster();
						Finestre.FinWork.EliminaDXF();
						

						//
						// resettaxxxx colori e lclassi punti	
						//
						DatiLavoro.ResettaLibretto();	
						DatiLavoro.NumPtRil = 0;

						//
						// Se entro qui, carica lavoro
						//
						Lavoro.CaricaLavoroImpostato();
					}
				RicaricaDatiLavori();
			}
		}
		
		private void PB_Annulla_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		
		private void PB_Carica_Click(object sender, System.EventArgs e)
		{
			//
			// Salva il lavoro corrente
			//			
			Finestre.FinWork.TimeSaveWork = 100;
			Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(), true);
			
			//
			// Open file
			//
			if (Finestre.ApriFile != null) Finestre.ApriFile.Dispose();
			Finestre.ApriFile = new OpenFile();
			Finestre.ApriFile.OnlyFolder = false;
			Finestre.ApriFile.StartDir = "\\";
			Finestre.ApriFile.FiltroEstensione = Trd.Trad("PGC file lavoro£PGC project file");
			
			Finestre.ApriFile.ShowDialog();

			
			// The chosen folder and file name are joined with a backslash. Nothing further happens
			// unless that path names an existing file.
			string FilePGC	= Finestre.ApriFile.Percorso+"\\"+Finestre.ApriFile.NomeFile;
			string Nome		= Finestre.ApriFile.NomeFile;
			Finestre.ApriFile.Dispose();
			
			if (File.Exists(FilePGC))
			{
			
				if (Finestre.FinInputLavoro != null) Finestre.FinInputLavoro.Dispose();
				Finestre.FinInputLavoro = new PFGInputLavoro();
				Finestre.FinInputLavoro.TitoloSchermata	= Trd.Trad("Carica lavoro£Loading project");			
				Finestre.FinInputLavoro.IndexIco		= 1;
				Finestre.FinInputLavoro.TiloloLabel		= Trd.Trad("Nome lavoro da caricare:£Project to upload:");
				// Only the exact ".pgc" and ".PGC" spellings are removed, so "Rilievo.pgc" gives
				// "Rilievo" but "Rilievo.Pgc" is left unchanged.
				Finestre.FinInputLavoro.NomeFile		= Nome.Replace(".pgc","").Replace(".PGC","");
				Finestre.FinInputLavoro.PathFile		= FilePGC;
				
				Finestre.FinInputLavoro.ShowDialog();
				bool Conferma = Finestre.FinInputLavoro.Conferma;
				
				Finestre.FinInputLavoro.Dispose();

				if (Conferma)
				{
					//
					// Elimina il raster
					//
					Finestre.FinWork.EliminaRaster();
					Finestre.FinWork.EliminaDXF();

					//
					// resettaxxxx colori e lclassi punti	
					//
					DatiLavoro.ResettaLibretto();	
					DatiLavoro.NumPtRil = 0;

					Lavoro.CaricaLavoroImpostato();
				}
				RicaricaDatiLavori();
			}
		}

		private void PB_Elimina_Click(object sender, System.EventArgs e)
		{
			//
			//elimina
			//
			if (Protezione.Demo == 1) 
			{
				MessageBox.Show(
					Trd.Trad("Funzione disabilitata nella versione DEMO£Feature disabled in DEMO version"),
					Trd.Trad("Versione Dimostrativa£DEMO Version"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation,
					MessageBoxDefaultButton.Button1
					)
					;

			}
			else
			{
				// Every outcome here is only a message in Pnl_Message centred on the form. With
				// the designer sizes 981x536 and 494x145, the panel lands at (490-247, 268-72) =
				// (243, 196).
				if (this.DG_ListaLavori.CurrentCell.RowNumber < 0)
				{
					this.Pnl_Message.Visible  = true;
					this.Pnl_Message.Location = new Point(this.ClientSize.Width/2 - this.Pnl_Message.Size.Width/2, this.ClientSize.Height/2 - this.Pnl_Message.Size.Height/2);		
					this.LB_Message.Text	  = Trd.Trad("Nessun lavoro selezionato£No selected job");	
				
					return;
				}

				string NomeLavoro = DG_ListaLavori[DG_ListaLavori.CurrentCell.RowNumber,0].ToString().Trim().ToUpper();	
				// The comparison trims and upper-cases both names, so the job currently set can
				// never be offered for deletion, whatever its case or spacing.
				if (NomeLavoro != SettaggiGlobali.Lavoro.Trim().ToUpper())
				{
					this.Pnl_Message.Visible  = true;
					this.Pnl_Message.Location = new Point(this.ClientSize.Width/2 - this.Pnl_Message.Size.Width/2, this.ClientSize.Height/2 - this.Pnl_Message.Size.Height/2);		
					this.LB_Message.Text	  = Trd.Trad("Eliminare il lavoro "+NomeLavoro+"?£Delete the project "+NomeLavoro+"?");	
				}
				else
				{
					this.Pnl_Message.Visible  = true;
					this.Pnl_Message.Location = new Point(this.ClientSize.Width/2 - this.Pnl_Message.Size.Width/2, this.ClientSize.Height/2 - this.Pnl_Message.Size.Height/2);		
					this.LB_Message.Text	  = Trd.Trad("Impossibile eliminare il lavoro corrente.\nSelezionare un altro lavoro e ripetere l'operazione£Unable to delete the current project. Select another project and repeat the operation!");	
				
					// avviso + x selezioa un'altro lavoro e ripeti operazione
					// impossibile elica op corrente
				}
			}
		}

		/// <summary>
		/// Wired to the Imposta picture box. It makes the selected row the current job: it saves
		/// and clears the old job, stores the new name in the settings, loads it and shows the
		/// confirmation panel. Any exception stops the remaining steps with no message.
		/// </summary>
		private void Close_Click(object sender, System.EventArgs e)
		{
       
			//
			// Salva il lavoro corrente
			//
			try
			{
				Finestre.FinWork.TimeSaveWork = 100;
				Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(),false);

				//
				// Elimina il raster
				//
				Finestre.FinWork.EliminaRaster();
				Finestre.FinWork.EliminaDXF();


				//
				// resettaxxxx colori e lclassi punti	
				//
				DatiLavoro.ResettaLibretto();	
				DatiLavoro.NumPtRil = 0;

				//
				// Se entro qui, carica lavoro
				//
				SettaggiGlobali.Lavoro	= DG_ListaLavori[DG_ListaLavori.CurrentCell.RowNumber,0].ToString();	
				SettaggiGlobali.SalvaImpostazioni();
				Lavoro.CaricaLavoroImpostato();

				// campiono dati lavoro impostato
				this.PN_LavoroImpostato.Visible  = true;
				// The panel is centred the same way as Pnl_Message: for a 518x177 panel this gives
				// (490-259, 268-88) = (231, 180).
				this.PN_LavoroImpostato.Location = new Point(this.ClientSize.Width/2 - this.PN_LavoroImpostato.Size.Width/2, this.ClientSize.Height/2 - this.PN_LavoroImpostato.Size.Height/2);
		
				this.LB_LavoroImpostato.Text =  "LAVORO IMPOSTATO: "+SettaggiGlobali.Lavoro;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Hides the confirmation panel on a tick of timer1, whose interval is 2000 ms.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			this.PN_LavoroImpostato.Visible = false;
		}

		/// <summary>
		/// Runs when BT_Yes is clicked on the confirmation panel. It re-checks the selected name
		/// against the current job, so the current job's file is not deleted even after the "cannot
		/// delete" message.
		/// </summary>
		private void button10_Click(object sender, System.EventArgs e)
		{
			string NomeLavoro = DG_ListaLavori[DG_ListaLavori.CurrentCell.RowNumber,0].ToString().Trim().ToUpper();	
			if(NomeLavoro != SettaggiGlobali.Lavoro.Trim().ToUpper())
			{
				//
				//// Elimina lavoro !!!
				//
				string NomeLavoro1 = string.Format("{0}{1}.PGC",SettaggiGlobali.DirLavori,NomeLavoro);

				File.Delete( NomeLavoro1);
				RicaricaDatiLavori();
				this.Pnl_Message.Visible = false;
			}
			if(NomeLavoro == "") 
			{
				RicaricaDatiLavori();
				this.Pnl_Message.Visible = false;
			}
			else this.Pnl_Message.Visible = false;
	
		}

		/// <summary>
		/// Lets the user close the job confirmation panel without waiting for the timer.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			this.PN_LavoroImpostato.Visible = false;
		}

		/// <summary>
		/// Opens the job data dialog in edit mode, keeping copies of the three settings from before
		/// the dialog.
		/// </summary>
		private void pictureBox2_Click(object sender, System.EventArgs e)
		{
			string OldPregeoLinea0 = SettaggiGlobali.PregeoLinea0;
			string OldPregeoLinea9 = SettaggiGlobali.PregeoLinea9;
			string OldDatiCliente  = SettaggiGlobali.DatiCliente;

 			if (Finestre.FinInputDatiLavoro !=null) Finestre.FinInputDatiLavoro.Dispose();
				Finestre.FinInputDatiLavoro = new PFGInputDatiLavoro();
				Finestre.FinInputDatiLavoro.ModificaDati = true;
				Finestre.FinInputDatiLavoro.ShowDialog();
				Finestre.FinInputDatiLavoro.Dispose();



			// The job is saved only when at least one of the three settings differs from its value
			// before the dialog.
			if ((OldPregeoLinea0 != SettaggiGlobali.PregeoLinea0) ||
					(OldPregeoLinea9 != SettaggiGlobali.PregeoLinea9) ||
					(OldDatiCliente  != SettaggiGlobali.DatiCliente))
				{
					Lavoro.SalvaDatiLavoro(Lavoro.FileLavoro(),false);
				}

		}

		/// <summary>
		/// Closes the confirmation panel without deleting anything.
		/// </summary>
		private void BT_No_Click(object sender, System.EventArgs e)
		{
			this.Pnl_Message.Visible = false;
		}

		
	}
}
