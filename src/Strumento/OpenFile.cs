/*
 * Shows a modal picker that lets the user choose a folder, or a file inside one, beneath the
 * program directory. On load the form builds the whole directory tree, then walks StartDir to
 * select a starting node. That selection fills the file list through the AfterSelect handler. The
 * extension choice filters which files appear. The caller sets OnlyFolder, StartDir and
 * FiltroEstensione before showing the form, and afterwards reads Percorso and NomeFile, which are
 * only filled when the user confirms.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace welveVan.Strumento
{
	/// <summary>
	/// Descrizione di riepilogo per OpenFile.
	/// </summary>
	public class OpenFile : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView LV_File;
		private System.Windows.Forms.ColumnHeader COL1;
		private System.Windows.Forms.TreeView TV_Directory;
		private ColumnHeader COL2;
		/// <summary>
		/// When true, the file list is hidden and confirming returns only the selected folder in
		/// Percorso.
		/// </summary>
		public bool OnlyFolder=false;
		public string StartDir="";
		/// <summary>
		/// Absolute path of the chosen node, built from the root node's text plus each child name.
		/// Closing with the cancel picture leaves it at its previous value.
		/// </summary>
		public string Percorso="";
		public string NomeFile = "";
		/// <summary>
		/// When non-empty, this replaces the combo's choices, and its first space-separated token
		/// becomes the extension to match. For example, "DAT file" matches ".DAT".
		/// </summary>
		public string FiltroEstensione="";
		private Graphics g;
		private System.Windows.Forms.PictureBox PB_Carica;
		private System.Windows.Forms.PictureBox PB_Annulla;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.IContainer components;
		private ComboBox CB_Estensione;
		
		public OpenFile()
		{
			InitializeComponent();
			g = this.CreateGraphics();
			e1 = this.CreateGraphics();
		}
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			g.Dispose();
		}
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenFile));
			this.LV_File = new System.Windows.Forms.ListView();
			this.COL1 = new System.Windows.Forms.ColumnHeader();
			this.COL2 = new System.Windows.Forms.ColumnHeader();
			this.TV_Directory = new System.Windows.Forms.TreeView();
			this.PB_Carica = new System.Windows.Forms.PictureBox();
			this.PB_Annulla = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.CB_Estensione = new System.Windows.Forms.ComboBox();
			this.Pnl_Message = new System.Windows.Forms.Panel();
			this.BT_Ok = new System.Windows.Forms.Button();
			this.LB_Message = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.PB_Carica)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PB_Annulla)).BeginInit();
			this.Pnl_Message.SuspendLayout();
			this.SuspendLayout();
			// 
			// LV_File
			// 
			this.LV_File.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.COL1,
            this.COL2});
			this.LV_File.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LV_File.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.LV_File.Location = new System.Drawing.Point(493, 12);
			this.LV_File.Name = "LV_File";
			this.LV_File.Size = new System.Drawing.Size(461, 438);
			this.LV_File.TabIndex = 2;
			this.LV_File.UseCompatibleStateImageBehavior = false;
			this.LV_File.View = System.Windows.Forms.View.Details;
			// 
			// COL1
			// 
			this.COL1.Text = "File name";
			this.COL1.Width = 256;
			// 
			// COL2
			// 
			this.COL2.Text = "Data";
			this.COL2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.COL2.Width = 148;
			// 
			// TV_Directory
			// 
			this.TV_Directory.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TV_Directory.Location = new System.Drawing.Point(12, 12);
			this.TV_Directory.Name = "TV_Directory";
			this.TV_Directory.Size = new System.Drawing.Size(466, 438);
			this.TV_Directory.TabIndex = 1;
			this.TV_Directory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TV_Directory_AfterSelect);
			// 
			// PB_Carica
			// 
			this.PB_Carica.Image = ((System.Drawing.Image)(resources.GetObject("PB_Carica.Image")));
			this.PB_Carica.Location = new System.Drawing.Point(802, 465);
			this.PB_Carica.Name = "PB_Carica";
			this.PB_Carica.Size = new System.Drawing.Size(65, 65);
			this.PB_Carica.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PB_Carica.TabIndex = 5;
			this.PB_Carica.TabStop = false;
			this.PB_Carica.Click += new System.EventHandler(this.pictureBox1_Click);
			// 
			// PB_Annulla
			// 
			this.PB_Annulla.Image = ((System.Drawing.Image)(resources.GetObject("PB_Annulla.Image")));
			this.PB_Annulla.Location = new System.Drawing.Point(892, 465);
			this.PB_Annulla.Name = "PB_Annulla";
			this.PB_Annulla.Size = new System.Drawing.Size(64, 64);
			this.PB_Annulla.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PB_Annulla.TabIndex = 6;
			this.PB_Annulla.TabStop = false;
			this.PB_Annulla.Click += new System.EventHandler(this.pictureBox2_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(12, 465);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(473, 23);
			this.label1.TabIndex = 4;
			// 
			// CB_Estensione
			// 
			this.CB_Estensione.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.CB_Estensione.Items.AddRange(new object[] {
            "DAT file   (*.DAT)",
            "TXT file    (*.TXT)",
            "Tutti i files"});
			this.CB_Estensione.Location = new System.Drawing.Point(16, 476);
			this.CB_Estensione.Name = "CB_Estensione";
			this.CB_Estensione.Size = new System.Drawing.Size(176, 32);
			this.CB_Estensione.TabIndex = 3;
			this.CB_Estensione.Visible = false;
			this.CB_Estensione.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// Pnl_Message
			// 
			this.Pnl_Message.BackColor = System.Drawing.Color.Gray;
			this.Pnl_Message.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Pnl_Message.Controls.Add(this.BT_Ok);
			this.Pnl_Message.Controls.Add(this.LB_Message);
			this.Pnl_Message.Location = new System.Drawing.Point(1038, 50);
			this.Pnl_Message.Name = "Pnl_Message";
			this.Pnl_Message.Size = new System.Drawing.Size(404, 133);
			this.Pnl_Message.TabIndex = 20;
			// 
			// BT_Ok
			// 
			this.BT_Ok.BackColor = System.Drawing.Color.White;
			this.BT_Ok.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BT_Ok.ForeColor = System.Drawing.Color.Black;
			this.BT_Ok.Location = new System.Drawing.Point(244, 88);
			this.BT_Ok.Name = "BT_Ok";
			this.BT_Ok.Size = new System.Drawing.Size(111, 34);
			this.BT_Ok.TabIndex = 20;
			this.BT_Ok.Text = "Ok";
			this.BT_Ok.UseVisualStyleBackColor = false;
			this.BT_Ok.Click += new System.EventHandler(this.BT_Ok_Click);
			// 
			// LB_Message
			// 
			this.LB_Message.AutoSize = true;
			this.LB_Message.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
			this.LB_Message.ForeColor = System.Drawing.Color.Black;
			this.LB_Message.Location = new System.Drawing.Point(3, 31);
			this.LB_Message.Name = "LB_Message";
			this.LB_Message.Size = new System.Drawing.Size(60, 24);
			this.LB_Message.TabIndex = 0;
			this.LB_Message.Text = "label4";
			// 
			// OpenFile
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.ClientSize = new System.Drawing.Size(963, 537);
			this.ControlBox = false;
			this.Controls.Add(this.Pnl_Message);
			this.Controls.Add(this.PB_Annulla);
			this.Controls.Add(this.PB_Carica);
			this.Controls.Add(this.LV_File);
			this.Controls.Add(this.TV_Directory);
			this.Controls.Add(this.CB_Estensione);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OpenFile";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.OpenFile_Load);
			((System.ComponentModel.ISupportInitialize)(this.PB_Carica)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PB_Annulla)).EndInit();
			this.Pnl_Message.ResumeLayout(false);
			this.Pnl_Message.PerformLayout();
			this.ResumeLayout(false);
		}
		
		private void OpenFile_Load(object sender, System.EventArgs e)
		{
			//imposto il filtro solo a dat
			if (this.FiltroEstensione!="")
			{
				// Setting SelectedIndex raises comboBox1_SelectedIndexChanged before the tree has
				// a selected node. The null SelectedNode throws inside that handler's try and is
				// swallowed, so nothing is listed yet.
				CB_Estensione.Items.Clear();
				CB_Estensione.Items.Add(FiltroEstensione);
				CB_Estensione.SelectedIndex=0;
				string Valore_1 = FiltroEstensione;
				int StartIndex = 0;
				int Length = 3;
				// FiltroEstensione needs at least three characters here, or Substring throws.
				string Ripresa = Valore_1.Substring(StartIndex,Length);
				label1.Text = Trd.Trad("Estensione del file: £File extension: ")+Ripresa;
			}
			else
			{
				CB_Estensione.Visible = true;
				CB_Estensione.SelectedIndex = 2;
			}
			if (this.OnlyFolder==true)
			{
				LV_File.Visible = false;
				// The multiplication comes first so the integer division keeps precision. For
				// example, SchermoLarghezza 480 gives 236*480/240 = 472.
				TV_Directory.Width = 236 * DatiApplicazione.SchermoLarghezza/240;
				TV_Directory.Height = 221 * DatiApplicazione.SchermoAltezza/320;
			}
			//la cartella principale delle directory va
			//effettuata a mano
			string str;
			str=welveVan.SettaggiGlobali.DirProgramma;
			//Grafo il carattere "\" dell'ultima sottodirectory 
			//in quanto la routine non lo riconosce da se..
			//lo rimuovo
			str = str.Remove(str.Length-1,1);
			//creo la madre (prima posizione di Treeview
			TreeNode Madre = TV_Directory.Nodes.Add(str);
			// Only child nodes get their FullName as Tag, and no Tag is read elsewhere in this
			// form.
			Madre.Tag = "";
			//estrae nella variabile la lista di tutte le directory di questo percorso
			string[] Lista_Cartelle = Directory.GetDirectories(str);
			//passo alla routine la posizione su cui devo popolare e la lista relativa
			
			PopolaTreeView(Madre, Lista_Cartelle);
			this.Refresh();
			//visualizzo la cartella di partenza
			SelezionaNodo(StartDir);
			TV_Directory.Focus();
			//Ripristino il mouse normale
			Cursor.Current=System.Windows.Forms.Cursors.Default;
		}
		/// <summary>
		/// Each path token is compared case-insensitively with the children of the last matched
		/// node only. A token that matches none is skipped and the walk continues from the previous
		/// match. If nothing matches, the root stays selected. Assigning SelectedNode raises
		/// AfterSelect, which fills the file list.
		/// </summary>
		private void SelezionaNodo(string InitialPath)
		{
			// Funzione per selezionare il nodo di partenza
			// scorro nel percorso la lunghezza dei rami del percorso
			int n = Stringhe.NumToken(InitialPath,@"\");
			string s;
			// Imposto il primo nodo - la cartella dati non si dovrebbe cambiare!
			TreeNode NodoAttuale = TV_Directory.Nodes[0];
			// Questa sarà la sottocartella successiva
			TreeNodeCollection collectNode = TV_Directory.Nodes[0].Nodes;
			for (int i=0; i <n ; i++)
			{	
				s = Stringhe.TokenF(InitialPath,@"\",i+1);
				foreach (TreeNode trnNode in collectNode)
				{
					if (trnNode.Text.ToUpper() == s.ToUpper() )
					{
						// salvo la collezione
						collectNode = trnNode.Nodes;
						// passo il nuovo nodo
						NodoAttuale = trnNode;
						NodoAttuale.Expand();
						break;
					}
				}
			}
			TV_Directory.SelectedNode = NodoAttuale;
			NodoAttuale.Expand();
		}
		/// <summary>
		/// Recursion is depth-first over every subdirectory. Because the node is added before its
		/// subdirectories are read, an unreadable directory still appears, just with no children,
		/// and the exception skips only that entry.
		/// </summary>
		private void PopolaTreeView(TreeNode Madre, string[] Lista)
		{	//parametri treenode, array di stringhe
			int c = 0;
			while (c < Lista.Length   )
			{
				try
				{	//crea oggetto directory
					DirectoryInfo info = new DirectoryInfo(Lista[c].ToString());
					//aggiungi Directory
					TreeNode CartellaAggiunta = Madre.Nodes.Add(info.Name);
					CartellaAggiunta.Tag = info.FullName;
					//estrae la lista delle sottodirectory
					string[] ListaSottoCartelle = Directory.GetDirectories(info.FullName);
					//se ci sono allora cicla ancora su se stessa
					PopolaTreeView(CartellaAggiunta, ListaSottoCartelle);
				}
				catch
				{}
				c++;
			}
	
		}
		private void TV_Directory_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if (this.OnlyFolder==false)
			{
				string str = e.Node.FullPath;
				try
				{
					// LV_File is cleared only after GetFiles succeeds, so a directory that cannot
					// be read leaves the previous folder's files showing.
					string[] filenames = Directory.GetFiles(TV_Directory.SelectedNode.FullPath.Remove(0,0));
					LV_File.Items.Clear();
					
					// Widths scale from a 240-pixel base. With SchermoLarghezza 480, the name
					// column is 282 when there are more than five files and 310 otherwise, and the
					// date column is 150.
					if (filenames.Length>5)
						LV_File.Columns[0].Width = 141 * DatiApplicazione.SchermoLarghezza/240;
					else
						LV_File.Columns[0].Width = 155 * DatiApplicazione.SchermoLarghezza/240;
						
					LV_File.Columns[1].Width = 75 * DatiApplicazione.SchermoLarghezza/240;
					for (int i=0; i< filenames.Length;i++)
					{
						FileInfo info = new FileInfo(filenames[i]);
						if (CB_Estensione.Items[CB_Estensione.SelectedIndex].ToString().StartsWith("Tutti"))
						{	ListViewItem item = new ListViewItem(info.Name);
							// The date is day/month/year without zero padding.
							item.SubItems.Add(info.LastWriteTime.Day.ToString() + "/" + info.LastWriteTime.Month.ToString() + "/" + info.LastWriteTime.Year.ToString());
							LV_File.Items.Add(item);
						}
						else
						{
							// The file extension is upper-cased, while the token from the combo
							// text is compared as written.
							if (info.Extension.ToUpper() == "."+Stringhe.TokenF(CB_Estensione.Items[CB_Estensione.SelectedIndex].ToString()," ",1))
							{	ListViewItem item = new ListViewItem(info.Name);
								item.SubItems.Add(info.LastWriteTime.Day.ToString() + "/" + info.LastWriteTime.Month.ToString() +"/" + info.LastWriteTime.Year.ToString());
								LV_File.Items.Add(item);
							}
						}
					}
				}
				catch
				{}
			}
		}

		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// This repeats AfterSelect's listing for the current node but leaves the column
				// widths unchanged.
				string[] filenames = Directory.GetFiles(TV_Directory.SelectedNode.FullPath.Remove(0,0));
				LV_File.Items.Clear();
				for (int i=0; i< filenames.Length;i++)
				{
					FileInfo info = new FileInfo(filenames[i]);
					if (CB_Estensione.Items[CB_Estensione.SelectedIndex].ToString().StartsWith("Tutti"))
					{	ListViewItem item = new ListViewItem(info.Name);
						item.SubItems.Add(info.LastWriteTime.Day.ToString() + "/" + info.LastWriteTime.Month.ToString() + "/" + info.LastWriteTime.Year.ToString());
						LV_File.Items.Add(item);
					}
					else
					{
						if (info.Extension.ToUpper() == "."+Stringhe.TokenF(CB_Estensione.Items[CB_Estensione.SelectedIndex].ToString()," ",1))
						{	ListViewItem item = new ListViewItem(info.Name);
							item.SubItems.Add(info.LastWriteTime.Day.ToString() + "/" + info.LastWriteTime.Month.ToString() +"/" + info.LastWriteTime.Year.ToString());
							LV_File.Items.Add(item);
						}
					}
				}
			}
			catch
			{}
		}
		

		private Graphics e1;

		private void pictureBox1_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(this.OnlyFolder==true)
				{
					Percorso = TV_Directory.SelectedNode.FullPath.Remove(0,0);
					Close();
				}
				else
				{
					// FocusedItem is null when no row has focus, which throws and reaches the
					// catch below with its "no file selected" message.
					if (LV_File.FocusedItem.Text != "")
					{
						Percorso = TV_Directory.SelectedNode.FullPath.Remove(0,0);
						NomeFile = LV_File.FocusedItem.Text;
						Close();
					}
					else
					{
						Pnl_Message.Visible = true;
						// This centres the panel. With the 963x537 client and 404x133 panel, it
						// lands at 481-202 = 279 and 268-66 = 202.
						Pnl_Message.Location = new System.Drawing.Point(this.ClientSize.Width/2 - Pnl_Message.Size.Width/2, this.ClientSize.Height/2 - Pnl_Message.Size.Height/2);
						LB_Message.Text = Trd.Trad("E' necessario selezionare il file da caricare£It's necessary select the file to upload");   
					}
				}
			}
			catch
			{
				Pnl_Message.Visible = true;
				Pnl_Message.Location = new System.Drawing.Point(this.ClientSize.Width/2 - Pnl_Message.Size.Width/2, this.ClientSize.Height/2 - Pnl_Message.Size.Height/2);
				LB_Message.Text = Trd.Trad("Attenzione: non è stato selezionato alcun file!£No file selected!");
			}
		}
		/// <summary>
		/// At design time the panel sits at x 1038, beyond the 963-pixel client width. It stays out
		/// of sight until an error moves it to the centre.
		/// </summary>
		private Panel Pnl_Message;
		private Button BT_Ok;
		private Label LB_Message;

		private void BT_Ok_Click(object sender, EventArgs e)
		{
			// Hiding the panel is enough here, because each later error sets Visible and the
			// location again.
			Pnl_Message.Visible = false;
		}

		private void pictureBox2_Click(object sender, System.EventArgs e)
		{
			Close();	
		}
	}
}
