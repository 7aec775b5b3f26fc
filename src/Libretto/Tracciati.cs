/*
 * Lets the user pick one of the entries defined in the sections of STRUM.INF and stores the choice
 * in SettaggiGlobali. On load, InizializzaSchermata parses the file's [S<n>] sections into the
 * fixed ListTrac array. It then fills the DataTable dt with the entries that have a name, and the
 * grid is positioned on the entry named by SettaggiGlobali.NomeTracciato. Clicking PB_Imposta
 * passes the selected entry's ECode to ImpostaPar, which may open a settings dialog for that type
 * before AggiornaVoce writes name, ECode and Param to SettaggiGlobali. Grid rows are mapped back
 * to ListTrac by name through RitornaIndiceListTracCorretto, and the preview button opens the
 * entry's example file in the text editor.
 */
using welveVan.EditorTesti;
using welveVan.Varie;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace welveVan.Libretto
{
	public class Tracciati : Form
	{
		/// <summary>
		/// One entry read from a [S&lt;n&gt;] section of STRUM.INF, with one string per key; every
		/// field is reset to "" before parsing, so a key missing from the file leaves its field
		/// empty. Nome, Sviluppo, Settaggio, Nota and TipoReg fill the five grid columns, ECode
		/// selects the settings branch in ImpostaPar, Param is copied to
		/// SettaggiGlobali.ParamTracciato, and Group and Trac build the path of the example file.
		/// </summary>
		private struct StrutturaTracciato
		{
			public string TipoReg;

			public string Nome;

			public string Nota;

			public string Esten;

			public string ECode;

			public string Trac;

			public string Param;

			/// <summary>
			/// Read by ImpostaPar: "1" opens a settings step for the ECode, "0" only records the
			/// selection, and any other value does nothing.
			/// </summary>
			public string VediSet;

			public string Sviluppo;

			public string Settaggio;

			public string Group;
		}

		private DataGridTextBoxColumn dataGridTextBoxColumn1;

		private DataGridTextBoxColumn dataGridTextBoxColumn2;

		private DataGrid datagrid1;

		private DataTable dt;

		private Label Lb_Tracc;

		private DataGridTableStyle dataGridTableStyle1;

		private DataGridTextBoxColumn DGC_Colonna;

		private DataGridTextBoxColumn DGC_Inizio;

		private DataGridTextBoxColumn DGC_Lungh;

		/// <summary>
		/// Static, so it is set before the instance field Tracc below reads it when each form is
		/// constructed.
		/// </summary>
		private static string Path = SettaggiGlobali.DirDrv + "STRUM.INF";

		/// <summary>
		/// Reader for STRUM.INF whose Voci lines are parsed by InizializzaSchermata.
		/// </summary>
		private FileIni Tracc = new FileIni(Tracciati.Path, 3000);

		/// <summary>
		/// Slot i holds section [S(i+1)], so the file can define at most 200 sections; slots whose
		/// Nome stays empty get no grid row.
		/// </summary>
		private Tracciati.StrutturaTracciato[] ListTrac = new Tracciati.StrutturaTracciato[200];

		private Graphics g;

		private Graphics e1;

		private Button BT_VisualizzaAnteprima;

		private IContainer components = null;

		private PictureBox PB_Imposta;

		private PictureBox PB_Chiudi;

		/// <summary>
		/// The two Graphics objects are taken from the form right after the controls are built;
		/// Dispose releases g before the base form.
		/// </summary>
		public Tracciati()
		{
			this.InitializeComponent();
			this.g = base.CreateGraphics();
			this.e1 = base.CreateGraphics();
		}

		protected override void Dispose(bool disposing)
		{
			this.g.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: the preview button starts disabled and is enabled by the first
		/// CurrentCellChanged. The grid, the preview button, both picture boxes and the form's Load
		/// event are wired here to the handlers further down.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Tracciati));
			this.datagrid1 = new DataGrid();
			this.dataGridTextBoxColumn1 = new DataGridTextBoxColumn();
			this.dataGridTextBoxColumn2 = new DataGridTextBoxColumn();
			this.dataGridTableStyle1 = new DataGridTableStyle();
			this.DGC_Colonna = new DataGridTextBoxColumn();
			this.DGC_Inizio = new DataGridTextBoxColumn();
			this.DGC_Lungh = new DataGridTextBoxColumn();
			this.Lb_Tracc = new Label();
			this.BT_VisualizzaAnteprima = new Button();
			this.PB_Chiudi = new PictureBox();
			this.PB_Imposta = new PictureBox();
			((ISupportInitialize)this.datagrid1).BeginInit();
			((ISupportInitialize)this.PB_Chiudi).BeginInit();
			((ISupportInitialize)this.PB_Imposta).BeginInit();
			base.SuspendLayout();
			this.datagrid1.CaptionFont = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.datagrid1.DataMember = "";
			this.datagrid1.Font = new Font("Arial", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.datagrid1.HeaderFont = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.datagrid1.HeaderForeColor = SystemColors.ControlText;
			this.datagrid1.Location = new System.Drawing.Point(12, 24);
			this.datagrid1.Name = "datagrid1";
			this.datagrid1.Size = new Size(966, 282);
			this.datagrid1.TabIndex = 2;
			this.datagrid1.CurrentCellChanged += new EventHandler(this.datagrid1_CurrentCellChanged);
			this.dataGridTextBoxColumn1.Format = "";
			this.dataGridTextBoxColumn1.FormatInfo = null;
			this.dataGridTextBoxColumn1.HeaderText = "Name";
			this.dataGridTextBoxColumn1.Width = -1;
			this.dataGridTextBoxColumn2.Format = "";
			this.dataGridTextBoxColumn2.FormatInfo = null;
			this.dataGridTextBoxColumn2.HeaderText = "Description";
			this.dataGridTextBoxColumn2.Width = -1;
			this.dataGridTableStyle1.DataGrid = null;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new DataGridColumnStyle[]
			{
				this.DGC_Colonna,
				this.DGC_Inizio,
				this.DGC_Lungh
			});
			this.dataGridTableStyle1.HeaderFont = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.dataGridTableStyle1.HeaderForeColor = SystemColors.ControlText;
			this.DGC_Colonna.Format = "";
			this.DGC_Colonna.FormatInfo = null;
			this.DGC_Colonna.HeaderText = "Column";
			this.DGC_Colonna.Width = 75;
			this.DGC_Inizio.Format = "";
			this.DGC_Inizio.FormatInfo = null;
			this.DGC_Inizio.HeaderText = "Start";
			this.DGC_Inizio.Width = 75;
			this.DGC_Lungh.Format = "";
			this.DGC_Lungh.FormatInfo = null;
			this.DGC_Lungh.HeaderText = "Length";
			this.DGC_Lungh.Width = 75;
			this.Lb_Tracc.Font = new Font("Arial", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.Lb_Tracc.ForeColor = Color.White;
			this.Lb_Tracc.Location = new System.Drawing.Point(12, 360);
			this.Lb_Tracc.Name = "Lb_Tracc";
			this.Lb_Tracc.Size = new Size(777, 24);
			this.Lb_Tracc.TabIndex = 3;
			this.Lb_Tracc.Text = "Setted:";
			this.BT_VisualizzaAnteprima.BackColor = Color.White;
			this.BT_VisualizzaAnteprima.Enabled = false;
			this.BT_VisualizzaAnteprima.Font = new Font("Arial", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.BT_VisualizzaAnteprima.Location = new System.Drawing.Point(4, 312);
			this.BT_VisualizzaAnteprima.Name = "BT_VisualizzaAnteprima";
			this.BT_VisualizzaAnteprima.Size = new Size(432, 36);
			this.BT_VisualizzaAnteprima.TabIndex = 1;
			this.BT_VisualizzaAnteprima.Text = "Exemple of suitable tracking";
			this.BT_VisualizzaAnteprima.UseVisualStyleBackColor = false;
			this.BT_VisualizzaAnteprima.Click += new EventHandler(this.button1_Click);
			this.PB_Chiudi.Image = (Image)resources.GetObject("PB_Chiudi.Image");
			this.PB_Chiudi.Location = new System.Drawing.Point(906, 393);
			this.PB_Chiudi.Name = "PB_Chiudi";
			this.PB_Chiudi.Size = new Size(64, 64);
			this.PB_Chiudi.SizeMode = PictureBoxSizeMode.StretchImage;
			this.PB_Chiudi.TabIndex = 5;
			this.PB_Chiudi.TabStop = false;
			this.PB_Chiudi.Click += new EventHandler(this.PB_Chiudi_Click);
			this.PB_Imposta.Image = (Image)resources.GetObject("PB_Imposta.Image");
			this.PB_Imposta.Location = new System.Drawing.Point(836, 393);
			this.PB_Imposta.Name = "PB_Imposta";
			this.PB_Imposta.Size = new Size(64, 64);
			this.PB_Imposta.TabIndex = 4;
			this.PB_Imposta.TabStop = false;
			this.PB_Imposta.Click += new EventHandler(this.PB_Imposta_Click);
			this.BackColor = Color.FromArgb(64, 64, 64);
			base.ClientSize = new Size(982, 469);
			base.Controls.Add(this.PB_Chiudi);
			base.Controls.Add(this.PB_Imposta);
			base.Controls.Add(this.BT_VisualizzaAnteprima);
			base.Controls.Add(this.datagrid1);
			base.Controls.Add(this.Lb_Tracc);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "Tracciati";
			base.StartPosition = FormStartPosition.CenterScreen;
			base.Load += new EventHandler(this.Tracciati_Load);
			((ISupportInitialize)this.datagrid1).EndInit();
			((ISupportInitialize)this.PB_Chiudi).EndInit();
			((ISupportInitialize)this.PB_Imposta).EndInit();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// The five columns are added before InizializzaSchermata so its rows match them by
		/// position (0 name, 1 Sviluppo, 2 Settaggio, 3 Nota, 4 TipoReg). The current row is set
		/// last because ImpostaIndiceCorretto reads grid cells, which exist only once DataSource is
		/// assigned.
		/// </summary>
		private void Tracciati_Load(object sender, EventArgs e)
		{
			this.dt = new DataTable();
			this.Lb_Tracc.Text = Trd.Trad("Impostato: £Setted:") + SettaggiGlobali.NomeTracciato;
			// The translated column names are reused as keys for the GridColumnStyles lookups in
			// InizializzaSchermata, so both sets of Trd.Trad strings must stay identical.
			this.dt.Columns.Add(new DataColumn(Trd.Trad("Nome£Name"), typeof(string)));
			this.dt.Columns.Add(new DataColumn(Trd.Trad("Sviluppo£Development"), typeof(string)));
			this.dt.Columns.Add(new DataColumn(Trd.Trad("Settaggio£Setting"), typeof(string)));
			this.dt.Columns.Add(new DataColumn(Trd.Trad("Descrizione£Description"), typeof(string)));
			this.dt.Columns.Add(new DataColumn(Trd.Trad("Strumenti£Total stations"), typeof(string)));
			base.Refresh();
			this.InizializzaSchermata();
			this.datagrid1.CurrentRowIndex = this.ImpostaIndiceCorretto(SettaggiGlobali.NomeTracciato);
		}

		/// <summary>
		/// Maps a grid row to its ListTrac slot by reading the name in column 0 of that row and
		/// returning the first slot with the same Nome. Grid row numbers differ from slot numbers
		/// because unnamed slots are skipped: if only sections 1 and 3 have names, grid row 1 shows
		/// section 3 and this returns 2. With duplicate names the first slot wins; with no match
		/// the result is -1.
		/// </summary>
		private int RitornaIndiceListTracCorretto(int Selezionato)
		{
			string nome = this.datagrid1[Selezionato, 0].ToString();
			int result;
			for (int i = 0; i < this.ListTrac.Length; i++)
			{
				if (this.ListTrac[i].Nome == nome)
				{
					result = i;
					return result;
				}
			}
			result = -1;
			return result;
		}

		/// <summary>
		/// Returns the grid row whose name equals NomeTracciato, scanning dt's row count; when the
		/// saved name is not found it falls back to row 0, the first entry.
		/// </summary>
		private int ImpostaIndiceCorretto(string NomeTracciato)
		{
			int result;
			for (int i = 0; i < this.dt.Rows.Count; i++)
			{
				if (this.datagrid1[i, 0].ToString() == NomeTracciato)
				{
					result = i;
					return result;
				}
			}
			result = 0;
			return result;
		}

		/// <summary>
		/// Clears ListTrac, parses STRUM.INF line by line into it, then builds dt and the grid's
		/// column widths from the result.
		/// </summary>
		private void InizializzaSchermata()
		{
			if (!File.Exists(Tracciati.Path))
			{
				MessageBox.Show(Trd.Trad("Attenzione: file mancante. Si consiglia di reinstallare il programma (646)£Caution: file missing. We recommend you to reinstall the program (646)"), "selviTra Mobile");
				base.Close();
			}
			// Number of the section being read; 0 means no header has been seen yet, so keys that
			// come before the first [S<n>] line are ignored.
			int sezione = 0;
			string valore;
			int indice = 0;
			// All 200 slots are blanked so the later Nome != "" test can tell filled sections from
			// unused ones.
			while (indice < this.ListTrac.Length)
			{
				this.ListTrac[indice].TipoReg = "";
				this.ListTrac[indice].Nome = "";
				this.ListTrac[indice].Nota = "";
				this.ListTrac[indice].Esten = "";
				this.ListTrac[indice].ECode = "";
				this.ListTrac[indice].Trac = "";
				this.ListTrac[indice].Param = "";
				this.ListTrac[indice].VediSet = "";
				this.ListTrac[indice].Sviluppo = "";
				this.ListTrac[indice].Settaggio = "";
				this.ListTrac[indice].Group = "";
				indice++;
			}
			int riga = 0;
			// Reading stops at the end of Voci or at the first null line, whichever comes first.
			while (riga < this.Tracc.Voci.Length && this.Tracc.Voci[riga] != null)
			{
				if (this.Tracc.Voci[riga].Trim() != "")
				{
					// Headers are recognised by a case-insensitive "[S" prefix: "[S12]" drops two
					// characters to "12]", loses the bracket and becomes section 12, which fills
					// ListTrac[11]. A number that is not numeric makes Convert.ToInt32 throw a
					// FormatException, and numbers must be 1 to 200 to fit ListTrac.
					if (this.Tracc.Voci[riga].ToUpper().StartsWith("[S"))
					{
						valore = this.Tracc.Voci[riga].Remove(0, 2);
						valore = valore.Replace("]", "");
						sezione = Convert.ToInt32(valore);
					}
					else
					{
						if (sezione != 0)
						{
							// Keys are matched by an upper-cased prefix, but the value keeps its
							// case: "Nome=Abc" matches "NOME=", and Remove(0, 5) leaves "Abc". If
							// a key appears twice in a section, the later line overwrites the
							// earlier one.
							if (this.Tracc.Voci[riga].ToUpper().StartsWith("TIPOREG="))
							{
								valore = this.Tracc.Voci[riga].Remove(0, 8);
								this.ListTrac[sezione - 1].TipoReg = valore;
							}
							else if (this.Tracc.Voci[riga].ToUpper().StartsWith("NOME="))
							{
								valore = this.Tracc.Voci[riga].Remove(0, 5);
								this.ListTrac[sezione - 1].Nome = valore;
							}
							else if (this.Tracc.Voci[riga].ToUpper().StartsWith("NOTA="))
							{
								valore = this.Tracc.Voci[riga].Remove(0, 5);
								this.ListTrac[sezione - 1].Nota = valore;
							}
							else if (this.Tracc.Voci[riga].ToUpper().StartsWith("ESTEN="))
							{
								valore = this.Tracc.Voci[riga].Remove(0, 6);
								this.ListTrac[sezione - 1].Esten = valore;
							}
							else if (this.Tracc.Voci[riga].ToUpper().StartsWith("ECODE="))
							{
								valore = this.Tracc.Voci[riga].Remove(0, 6);
								this.ListTrac[sezione - 1].ECode = valore;
							}
							else if (this.Tracc.Voci[riga].ToUpper().StartsWith("TRAC="))
							{
								valore = this.Tracc.Voci[riga].Remove(0, 5);
								this.ListTrac[sezione - 1].Trac = valore;
							}
							else if (this.Tracc.Voci[riga].ToUpper().StartsWith("PARAM="))
							{
								valore = this.Tracc.Voci[riga].Remove(0, 6);
								this.ListTrac[sezione - 1].Param = valore;
							}
							else if (this.Tracc.Voci[riga].ToUpper().StartsWith("VEDISET="))
							{
								valore = this.Tracc.Voci[riga].Remove(0, 8);
								this.ListTrac[sezione - 1].VediSet = valore;
							}
							else if (this.Tracc.Voci[riga].ToUpper().StartsWith("SVILUPPO="))
							{
								valore = this.Tracc.Voci[riga].Remove(0, 9);
								this.ListTrac[sezione - 1].Sviluppo = valore;
							}
							else if (this.Tracc.Voci[riga].ToUpper().StartsWith("SETTAGGIO="))
							{
								valore = this.Tracc.Voci[riga].Remove(0, 10);
								this.ListTrac[sezione - 1].Settaggio = valore;
							}
							else if (this.Tracc.Voci[riga].ToUpper().StartsWith("GROUP="))
							{
								valore = this.Tracc.Voci[riga].Remove(0, 6);
								this.ListTrac[sezione - 1].Group = valore;
							}
						}
					}
				}
				riga++;
			}
			// Rows are added in section order, and only for slots with a name; this is the gap
			// that RitornaIndiceListTracCorretto bridges by name.
			for (int i = 0; i < this.ListTrac.Length; i++)
			{
				if (this.ListTrac[i].Nome != "")
				{
					DataRow dataRow = this.dt.NewRow();
					dataRow[0] = this.ListTrac[i].Nome;
					dataRow[1] = this.ListTrac[i].Sviluppo;
					dataRow[2] = this.ListTrac[i].Settaggio;
					dataRow[3] = this.ListTrac[i].Nota;
					dataRow[4] = this.ListTrac[i].TipoReg;
					this.dt.Rows.Add(dataRow);
				}
			}
			// The grid shows dt through a DataView, and the default table style added next is then
			// looked up by column name to set widths.
			this.datagrid1.DataSource = new DataView(this.dt);
			this.datagrid1.TableStyles.Add(new DataGridTableStyle());
			// Widths scale with the screen width as a proportion of 240 using integer arithmetic:
			// with SchermoLarghezza 480 the name column gets 75 * 480 / 240 = 150 pixels and the
			// description column 400.
			this.datagrid1.TableStyles[0].GridColumnStyles[Trd.Trad("Nome£Name")].Width = 75 * DatiApplicazione.SchermoLarghezza / 240;
			this.datagrid1.TableStyles[0].GridColumnStyles[Trd.Trad("Sviluppo£Development")].Width = 120 * DatiApplicazione.SchermoLarghezza / 240;
			this.datagrid1.TableStyles[0].GridColumnStyles[Trd.Trad("Settaggio£Setting")].Width = 120 * DatiApplicazione.SchermoLarghezza / 240;
			this.datagrid1.TableStyles[0].GridColumnStyles[Trd.Trad("Descrizione£Description")].Width = 200 * DatiApplicazione.SchermoLarghezza / 240;
			this.datagrid1.TableStyles[0].GridColumnStyles[Trd.Trad("Strumenti£Total stations")].Width = 200 * DatiApplicazione.SchermoLarghezza / 240;
			base.Refresh();
		}

		/// <summary>
		/// Any cell change selects the whole current row and enables the preview button, which
		/// needs a row for button1_Click to read.
		/// </summary>
		private void datagrid1_CurrentCellChanged(object sender, EventArgs e)
		{
			this.datagrid1.Select(this.datagrid1.CurrentRowIndex);
			this.BT_VisualizzaAnteprima.Enabled = true;
		}

		/// <summary>
		/// Passes the selected entry's ECode to ImpostaPar as its type code, then repaints so the
		/// updated label shows.
		/// </summary>
		private void ImpostaClick()
		{
			this.ImpostaPar(this.ListTrac[this.RitornaIndiceListTracCorretto(this.datagrid1.CurrentRowIndex)].ECode);
			base.Refresh();
		}

		/// <summary>
		/// Copies the selected entry's Param to SettaggiGlobali first, then upper-cases the type
		/// code so every comparison below is case-insensitive.
		/// </summary>
		private void ImpostaPar(string tipo)
		{
			SettaggiGlobali.ParamTracciato = this.ListTrac[this.RitornaIndiceListTracCorretto(this.datagrid1.CurrentRowIndex)].Param;
			string parametri = SettaggiGlobali.ParamTracciato;
			tipo = tipo.ToUpper();
			// For the types in these two lists VediSet is set to "0" on the in-memory entry, so
			// the selection is recorded directly through the final else branch.
			if (tipo == "TOP11" || tipo == "SOKSDRAUTO")
			{
				this.ListTrac[this.RitornaIndiceListTracCorretto(this.datagrid1.CurrentRowIndex)].VediSet = "0";
			}
			if (tipo == "WLD11" || tipo == "NIKVERT" || tipo == "PROG1" || tipo == "NIK14" || tipo == "NIKON17" || tipo == "TOP2XXX" || tipo == "ZSSM5AUTO" || tipo == "ZSSR5" || tipo == "ZSS22")
			{
				this.ListTrac[this.RitornaIndiceListTracCorretto(this.datagrid1.CurrentRowIndex)].VediSet = "0";
			}
			// With VediSet "1" each known type code opens its settings step and then calls
			// AggiornaVoce; the codes that only show the "not available" message leave
			// SettaggiGlobali.NomeTracciato and the label unchanged. A code matched by no branch
			// here does nothing.
			if (this.ListTrac[this.RitornaIndiceListTracCorretto(this.datagrid1.CurrentRowIndex)].VediSet == "1")
			{
				if (tipo == "GEO1")
				{
					this.set_Geo();
					this.AggiornaVoce();
				}
				if (tipo == "GEO2")
				{
					this.set_Geo();
					this.AggiornaVoce();
				}
				if (tipo == "GEO3")
				{
					this.set_Geo();
					this.AggiornaVoce();
				}
				if (tipo == "GEO4")
				{
					this.set_Geo();
					this.AggiornaVoce();
				}
				if (tipo == "GEO5")
				{
					this.set_Geo();
					this.AggiornaVoce();
				}
				// KER1 to KER3 pass their number 1 to 3 to set_kern as the Kern type.
				if (tipo == "KER1")
				{
					this.set_kern(1, parametri);
					this.AggiornaVoce();
				}
				if (tipo == "KER2")
				{
					this.set_kern(2, parametri);
					this.AggiornaVoce();
				}
				if (tipo == "KER3")
				{
					this.set_kern(3, parametri);
					this.AggiornaVoce();
				}
				if (tipo == "NIK1")
				{
					this.set_nikon(8, parametri);
					this.AggiornaVoce();
				}
				if (tipo == "NIK2")
				{
					this.set_nikon(8, parametri);
					this.AggiornaVoce();
				}
				if (tipo == "NIK3")
				{
					this.set_nikon(8, parametri);
					this.AggiornaVoce();
				}
				if (tipo == "NIK4")
				{
					this.set_nikon(8, parametri);
					this.AggiornaVoce();
				}
				if (tipo == "NIK5")
				{
					this.set_nikon(8, parametri);
					this.AggiornaVoce();
				}
				if (tipo == "NIK6")
				{
					MessageBox.Show(Trd.Trad("Tracciato non disponibile!£Tracing is not available!"), DatiApplicazione.Titolo);
				}
				if (tipo == "NIK7")
				{
					this.set_nikon(8, parametri);
					this.AggiornaVoce();
				}
				if (tipo == "NIK8")
				{
					this.set_nikon(8, parametri);
					this.AggiornaVoce();
				}
				if (tipo == "NIKVERT")
				{
					MessageBox.Show(Trd.Trad("Tracciato non disponibile!£Tracing is not available!"), DatiApplicazione.Titolo);
				}
				if (tipo == "NIK14")
				{
					MessageBox.Show(Trd.Trad("Tracciato non disponibile!£Tracing is not available!"), DatiApplicazione.Titolo);
				}
				if (tipo == "NIKON17")
				{
					MessageBox.Show(Trd.Trad("Tracciato non disponibile!£Tracing is not available!"), DatiApplicazione.Titolo);
				}
				if (tipo == "PTX9")
				{
					this.set_pentax9(8, parametri);
					this.AggiornaVoce();
				}
				if (tipo == "SOK12")
				{
					this.set_Sokk12(parametri);
					this.AggiornaVoce();
				}
				if (tipo == "TOP6")
				{
					this.set_nikon(8, parametri);
					this.AggiornaVoce();
				}
				if (tipo == "TOP7")
				{
					this.set_Topkon7(parametri);
					this.AggiornaVoce();
				}
				if (tipo == "TOP9")
				{
					this.set_Topkon9(parametri);
					this.AggiornaVoce();
				}
				if (tipo == "TOP2XXX")
				{
					MessageBox.Show(Trd.Trad("Tracciato non disponibile!£Tracing is not available!"), DatiApplicazione.Titolo);
				}
				// WLD4 and WLD8 go to the same Wild dialog and differ only in the Tipo value
				// passed, 4 or 8.
				if (tipo == "WLD4")
				{
					this.set_wild(4, parametri);
					this.AggiornaVoce();
				}
				if (tipo == "WLD8")
				{
					this.set_wild(8, parametri);
					this.AggiornaVoce();
				}
				if (tipo == "WLD9")
				{
					this.set_leica(parametri);
					this.AggiornaVoce();
				}
				if (tipo == "WLD10")
				{
					this.set_leica10(parametri);
					this.AggiornaVoce();
				}
				if (tipo == "WLD11")
				{
					MessageBox.Show(Trd.Trad("Tracciato non disponibile!£Tracing is not available!"), DatiApplicazione.Titolo);
				}
				if (tipo == "WLD12")
				{
					this.set_leica12(parametri);
					this.AggiornaVoce();
				}
				if (tipo == "LEICAIDX1")
				{
					MessageBox.Show(Trd.Trad("Tracciato non disponibile!£Tracing is not available!"), DatiApplicazione.Titolo);
				}
				if (tipo == "ZSS9")
				{
					this.set_Zeiss9(parametri);
					this.AggiornaVoce();
				}
				// ZSS10 has no settings dialog and only records the selection.
				if (tipo == "ZSS10")
				{
					this.AggiornaVoce();
				}
				if (tipo == "ZSSR5")
				{
					MessageBox.Show(Trd.Trad("Tracciato non disponibile!£Tracing is not available!"), DatiApplicazione.Titolo);
				}
				if (tipo == "ZSSM5AUTO")
				{
					MessageBox.Show(Trd.Trad("Tracciato non disponibile!£Tracing is not available!"), DatiApplicazione.Titolo);
				}
				if (tipo == "ZSS22")
				{
					MessageBox.Show(Trd.Trad("Tracciato non disponibile!£Tracing is not available!"), DatiApplicazione.Titolo);
				}
				if (tipo == "PROG1")
				{
					MessageBox.Show(Trd.Trad("Tracciato non disponibile!£Tracing is not available!"), DatiApplicazione.Titolo);
				}
			}
			else if (this.ListTrac[this.RitornaIndiceListTracCorretto(this.datagrid1.CurrentRowIndex)].VediSet == "0")
			{
				this.AggiornaVoce();
			}
		}

		/// <summary>
		/// Each set_ method follows the same pattern. If STRUM.INI is missing it shows two messages
		/// and returns without a dialog, and ImpostaPar still calls AggiornaVoce afterwards.
		/// Otherwise it disposes any earlier dialog held in Finestre, creates a new one, hands it
		/// the parameter string and shows it modally before disposing it.
		/// </summary>
		private void set_leica(string ParSet)
		{
			if (!File.Exists(SettaggiGlobali.DirDrv + "STRUM.INI"))
			{
				MessageBox.Show(Trd.Trad("Attenzione: file mancante: si consiglia di reinstallare il programma (645)£Caution: file missing: you should reinstall the program (645)"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				MessageBox.Show(Trd.Trad("Non è stato possibile impostare il nuovo tracciato£Impossible to set the new tracing"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return;
			}
			if (Finestre.setLeica != null)
			{
				Finestre.setLeica.Dispose();
			}
			Finestre.setLeica = new TracciatiLeica();
			Finestre.setLeica.ParSet = ParSet;
			Finestre.setLeica.ShowDialog();
			Finestre.setLeica.Dispose();
		}

		private void set_leica10(string ParSet)
		{
			if (!File.Exists(SettaggiGlobali.DirDrv + "STRUM.INI"))
			{
				MessageBox.Show(Trd.Trad("Attenzione: file mancante: si consiglia di reinstallare il programma (645)£Caution: file missing: you should reinstall the program (645)"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				MessageBox.Show(Trd.Trad("Non è stato possibile impostare il nuovo tracciato£Impossible to set the new tracing"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return;
			}
			if (Finestre.setLeica10 != null)
			{
				Finestre.setLeica10.Dispose();
			}
			Finestre.setLeica10 = new TracciatiLeica10();
			Finestre.setLeica10.ParSet = ParSet;
			Finestre.setLeica10.ShowDialog();
			Finestre.setLeica10.Dispose();
		}

		private void set_leica12(string ParSet)
		{
			if (!File.Exists(SettaggiGlobali.DirDrv + "STRUM.INI"))
			{
				MessageBox.Show(Trd.Trad("Attenzione: file mancante: si consiglia di reinstallare il programma (645)£Caution: file missing: you should reinstall the program (645)"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				MessageBox.Show(Trd.Trad("Non è stato possibile impostare il nuovo tracciato£Impossible to set the new tracing"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return;
			}
			if (Finestre.setLeica12 != null)
			{
				Finestre.setLeica12.Dispose();
			}
			Finestre.setLeica12 = new TracciatiLeica12();
			Finestre.setLeica12.ParSet = ParSet;
			Finestre.setLeica12.ShowDialog();
			Finestre.setLeica12.Dispose();
		}

		/// <summary>
		/// Unlike the other set_ methods this one opens no form: it asks its question in a Yes/No
		/// message box and keeps the answer in the Geo section of STRUM.INI.
		/// </summary>
		private void set_Geo()
		{
			if (!File.Exists(SettaggiGlobali.DirDrv + "STRUM.INI"))
			{
				MessageBox.Show(Trd.Trad("Attenzione: file mancante: si consiglia di reinstallare il programma (645)£Caution: file missing: you should reinstall the program (645)"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				MessageBox.Show(Trd.Trad("Non è stato possibile impostare il nuovo tracciato£Impossible to set the new tracing"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return;
			}
			// CheckNum is read as an integer, where 1 makes Yes the default button, and the answer
			// is written back as 1 or 0, the way the importer reads it.
			FileIni iniFile = new FileIni(SettaggiGlobali.DirDrv + "STRUM.INI", 1900);
			DialogResult dialogResult = MessageBox.Show(Trd.Trad("Tracciato Geotronics\nEseguire il controllo sul nome dei punti e delle stazioni?\n\nSI = nome con solo cifre e stazioni\nNO = nome originale di campagna£Geotronics\n Check occupied point and backsight names?\n\nYES = name only with numbers and occupied points\nNO = original reading name"), "selviTra Mobile", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (iniFile.LeggiInt("Geo", "CheckNum", 1) != 1) ? MessageBoxDefaultButton.Button2 : MessageBoxDefaultButton.Button1);
			bool controllaNumeri = dialogResult == DialogResult.Yes;
			iniFile.ScriviStringa("Geo", "CheckNum", controllaNumeri ? "1" : "0");
			iniFile.Dispose();
			this.AggiornaVoce();
		}

		/// <summary>
		/// Tipo is the number taken from the KER1 to KER3 code and ParSet is the entry's Param
		/// string, both passed to the Kern dialog before it is shown.
		/// </summary>
		private void set_kern(int Tipo, string ParSet)
		{
			if (!File.Exists(SettaggiGlobali.DirDrv + "STRUM.INI"))
			{
				MessageBox.Show(Trd.Trad("Attenzione: file mancante: si consiglia di reinstallare il programma (645)£Caution: file missing: you should reinstall the program (645)"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				MessageBox.Show(Trd.Trad("Non è stato possibile impostare il nuovo tracciato£Impossible to set the new tracing"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return;
			}
			if (Finestre.setKern != null)
			{
				Finestre.setKern.Dispose();
			}
			Finestre.setKern = new TracciatiKern();
			Finestre.setKern.TipoKern = Tipo;
			Finestre.setKern.ParSetKern = ParSet;
			Finestre.setKern.ShowDialog();
			Finestre.setKern.Dispose();
		}

		private void set_Sokk12(string ParSet)
		{
			if (!File.Exists(SettaggiGlobali.DirDrv + "STRUM.INI"))
			{
				MessageBox.Show(Trd.Trad("Attenzione: file mancante: si consiglia di reinstallare il programma (645)£Caution: file missing: you should reinstall the program (645)"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				MessageBox.Show(Trd.Trad("Non è stato possibile impostare il nuovo tracciato£Impossible to set the new tracing"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return;
			}
			if (Finestre.setSokkia12 != null)
			{
				Finestre.setSokkia12.Dispose();
			}
			Finestre.setSokkia12 = new TracciatiSokkia12();
			Finestre.setSokkia12.ParSet = ParSet;
			Finestre.setSokkia12.ShowDialog();
			Finestre.setSokkia12.Dispose();
		}

		private void set_Zeiss9(string ParSet)
		{
			if (!File.Exists(SettaggiGlobali.DirDrv + "STRUM.INI"))
			{
				MessageBox.Show(Trd.Trad("Attenzione: file mancante: si consiglia di reinstallare il programma (645)£Caution: file missing: you should reinstall the program (645)"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				MessageBox.Show(Trd.Trad("Non è stato possibile impostare il nuovo tracciato£Impossible to set the new tracing"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return;
			}
			if (Finestre.setZeiss9 != null)
			{
				Finestre.setZeiss9.Dispose();
			}
			Finestre.setZeiss9 = new TracciatiZeiss9();
			Finestre.setZeiss9.ParSet = ParSet;
			Finestre.setZeiss9.ShowDialog();
			Finestre.setZeiss9.Dispose();
		}

		/// <summary>
		/// Every caller in ImpostaPar passes 8 as Tipo, including the NIK codes and TOP6.
		/// </summary>
		private void set_nikon(int Tipo, string parset)
		{
			if (!File.Exists(SettaggiGlobali.DirDrv + "STRUM.INI"))
			{
				MessageBox.Show(Trd.Trad("Attenzione: file mancante: si consiglia di reinstallare il programma (645)£Caution: file missing: you should reinstall the program (645)"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				MessageBox.Show(Trd.Trad("Non è stato possibile impostare il nuovo tracciato£Impossible to set the new tracing"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return;
			}
			if (Finestre.setNikon != null)
			{
				Finestre.setNikon.Dispose();
			}
			Finestre.setNikon = new TracciatiNikon();
			Finestre.setNikon.TipoNikon = Tipo;
			Finestre.setNikon.ParSetNikon = parset;
			Finestre.setNikon.ShowDialog();
			Finestre.setNikon.Dispose();
		}

		private void set_wild(int Tipo, string ParSet)
		{
			if (!File.Exists(SettaggiGlobali.DirDrv + "STRUM.INI"))
			{
				MessageBox.Show(Trd.Trad("Attenzione: file mancante: si consiglia di reinstallare il programma (645)£Caution: file missing: you should reinstall the program (645)"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				MessageBox.Show(Trd.Trad("Non è stato possibile impostare il nuovo tracciato£Impossible to set the new tracing"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return;
			}
			if (Finestre.setWild != null)
			{
				Finestre.setWild.Dispose();
			}
			Finestre.setWild = new TracciatiWild();
			Finestre.setWild.Tipo = Tipo;
			Finestre.setWild.ParSet = ParSet;
			Finestre.setWild.ShowDialog();
			Finestre.setWild.Dispose();
		}

		private void set_Topkon7(string ParSet)
		{
			if (!File.Exists(SettaggiGlobali.DirDrv + "STRUM.INI"))
			{
				MessageBox.Show(Trd.Trad("Attenzione: file mancante: si consiglia di reinstallare il programma (645)£Caution: file missing: you should reinstall the program (645)"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				MessageBox.Show(Trd.Trad("Non è stato possibile impostare il nuovo tracciato£Impossible to set the new tracing"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return;
			}
			if (Finestre.setTopcon7 != null)
			{
				Finestre.setTopcon7.Dispose();
			}
			Finestre.setTopcon7 = new TracciatiTopcon7();
			Finestre.setTopcon7.ParSet = ParSet;
			Finestre.setTopcon7.ShowDialog();
			Finestre.setTopcon7.Dispose();
		}

		private void set_Topkon9(string ParSet)
		{
			if (!File.Exists(SettaggiGlobali.DirDrv + "STRUM.INI"))
			{
				MessageBox.Show(Trd.Trad("Attenzione: file mancante: si consiglia di reinstallare il programma (645)£Caution: file missing: you should reinstall the program (645)"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				MessageBox.Show(Trd.Trad("Non è stato possibile impostare il nuovo tracciato£Impossible to set the new tracing"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return;
			}
			if (Finestre.setTopcon9 != null)
			{
				Finestre.setTopcon9.Dispose();
			}
			Finestre.setTopcon9 = new TracciatiTopcon9();
			Finestre.setTopcon9.ParSet = ParSet;
			Finestre.setTopcon9.ShowDialog();
			Finestre.setTopcon9.Dispose();
		}

		/// <summary>
		/// The only caller, the PTX9 branch, passes 8 as Tipo.
		/// </summary>
		private void set_pentax9(int Tipo, string ParSet)
		{
			if (!File.Exists(SettaggiGlobali.DirDrv + "STRUM.INI"))
			{
				MessageBox.Show(Trd.Trad("Attenzione: file mancante: si consiglia di reinstallare il programma (645)£Caution: file missing: you should reinstall the program (645)"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				MessageBox.Show(Trd.Trad("Non è stato possibile impostare il nuovo tracciato£Impossible to set the new tracing"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return;
			}
			if (Finestre.setPentax9 != null)
			{
				Finestre.setPentax9.Dispose();
			}
			Finestre.setPentax9 = new TracciatiPentax9();
			Finestre.setPentax9.Tipo = Tipo;
			Finestre.setPentax9.ParSet = ParSet;
			Finestre.setPentax9.ShowDialog();
			Finestre.setPentax9.Dispose();
		}

		/// <summary>
		/// Public, so code holding this form can record the current grid row as the active entry.
		/// It needs a valid CurrentRowIndex: the name comes from column 0 of that row, while ECode
		/// and Param come from the ListTrac slot found by name.
		/// </summary>
		public void AggiornaVoce()
		{
			this.Lb_Tracc.Text = Trd.Trad("Impostato: £Setted:") + this.datagrid1[this.datagrid1.CurrentRowIndex, 0].ToString();
			SettaggiGlobali.NomeTracciato = this.datagrid1[this.datagrid1.CurrentRowIndex, 0].ToString();
			SettaggiGlobali.ECodeTracciato = this.ListTrac[this.RitornaIndiceListTracCorretto(this.datagrid1.CurrentRowIndex)].ECode;
			SettaggiGlobali.ParamTracciato = this.ListTrac[this.RitornaIndiceListTracCorretto(this.datagrid1.CurrentRowIndex)].Param;
		}

		/// <summary>
		/// The example file path is DirDrv + Group + "\" + Trac, so Group "A" and Trac "b.txt" give
		/// DirDrv + "A\b.txt". An existing file opens modally in a fresh Editor; otherwise a
		/// not-found message is shown.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			string sFileName = SettaggiGlobali.DirDrv + this.ListTrac[this.RitornaIndiceListTracCorretto(this.datagrid1.CurrentRowIndex)].Group + "\\" + this.ListTrac[this.RitornaIndiceListTracCorretto(this.datagrid1.CurrentRowIndex)].Trac;
			if (File.Exists(sFileName))
			{
				if (Finestre.pfEditor != null)
				{
					Finestre.pfEditor.Dispose();
				}
				Finestre.pfEditor = new Editor();
				Finestre.pfEditor.PathDelFile = sFileName;
				Finestre.pfEditor.ShowDialog();
				Finestre.pfEditor.Dispose();
				return;
			}
			MessageBox.Show(Trd.Trad("File di esempio non trovato£Example files not found"), DatiApplicazione.Titolo);
		}

		/// <summary>
		/// CurrentRowIndex is -1 when the grid has no current row, so the check keeps ImpostaClick
		/// from reading a row that does not exist.
		/// </summary>
		private void PB_Imposta_Click(object sender, EventArgs e)
		{
			if (this.datagrid1.CurrentRowIndex >= 0)
			{
				this.ImpostaClick();
				return;
			}
			MessageBox.Show(Trd.Trad("Selezionare una riga per impostare il tracciato.£Select a line to set the tracking."), DatiApplicazione.Titolo);
		}

		/// <summary>
		/// Closing without pressing PB_Imposta leaves SettaggiGlobali as it was, except
		/// ParamTracciato, which ImpostaPar may already have changed during an earlier click.
		/// </summary>
		private void PB_Chiudi_Click(object sender, EventArgs e)
		{
			base.Close();
		}
	}
}
