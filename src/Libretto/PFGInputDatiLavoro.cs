using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace welveVan.Libretto
{
	/// <summary>
	/// Dati generali del lavoro: riga 0 e riga 9 di Pregeo e dati del cliente. Alla conferma
	/// scrive SettaggiGlobali.PregeoLinea0, PregeoLinea9 e DatiCliente (per un nuovo lavoro anche
	/// la modalità di input); non salva file, lo fa chi apre la finestra.
	/// </summary>
	public class PFGInputDatiLavoro : System.Windows.Forms.Form
	{
		/// <summary>
		/// true = modifica dei dati del lavoro corrente; false = nuovo lavoro (si sceglie anche la
		/// modalità di input).
		/// </summary>
		public bool ModificaDati = false;

		// Indici di SettaggiGlobali.InMode delle voci di CB_ModInput
		private ArrayList IndiciModInput = new ArrayList();

		private System.Windows.Forms.TabControl TC_Dati;
		private System.Windows.Forms.TabPage TP_Linea0;
		private System.Windows.Forms.TabPage TP_Linea9;
		private System.Windows.Forms.TabPage TP_Cliente;
		private System.Windows.Forms.Button BT_Salva;
		private System.Windows.Forms.Button BT_Annulla;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox TB_L0Data;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox TB_L0T3;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox TB_L0Comune;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox TB_L0Foglio;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox TB_L0Particelle;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox TB_L0Tecnico;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox CB_L0Qualifica;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox TB_L0Provincia;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox TB_L9Quota;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox TB_L9T3;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox TB_L9T4;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox TB_L9Est;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox TB_L9Versione;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox TB_L9Natura;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox TB_L9Strumento;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox TB_CLNome;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox TB_CLIndirizzo;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox TB_CLCap;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TextBox TB_CLCitta;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox TB_CLProvincia;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.TextBox TB_CLTelefono;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.TextBox TB_CLDescrizione;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.ComboBox CB_ModInput;

		public PFGInputDatiLavoro()
		{
			InitializeComponent();

			// Posizioni, dimensioni e caratteri sono del progetto 240x320, riportati allo schermo
			Scala(this.Controls);
			// Uses the same ratios with integers multiplied before dividing; on a 480x640 screen
			// the client area becomes 480x592.
			this.ClientSize = new System.Drawing.Size(240 * DatiApplicazione.SchermoLarghezza / 240, 296 * DatiApplicazione.SchermoAltezza / 320);
		}

		/// <summary>
		/// Recurses depth-first into every child, tab pages' contents included, so one call on
		/// this.Controls scales the whole form; a second call would scale everything again.
		/// Coordinates use integer division, so Left 102 on a 320-pixel width becomes 102*320/240 =
		/// 136. The font size is a float scaled by height only, so 8.25 at height 640 becomes 16.5.
		/// </summary>
		private static void Scala(Control.ControlCollection Controlli)
		{
			foreach (Control c in Controlli)
			{
				// Le schede le dispone il TabControl
				if (!(c is TabPage))
				{
					c.Location = new Point(c.Left * DatiApplicazione.SchermoLarghezza / 240, c.Top * DatiApplicazione.SchermoAltezza / 320);
					c.Size = new Size(c.Width * DatiApplicazione.SchermoLarghezza / 240, c.Height * DatiApplicazione.SchermoAltezza / 320);
				}
				c.Font = new Font(c.Font.Name, c.Font.Size * DatiApplicazione.SchermoAltezza / 320, c.Font.Style);
				Scala(c.Controls);
			}
		}

		#region Codice generato da Progettazione Windows Form
		private void InitializeComponent()
		{
			this.TC_Dati = new System.Windows.Forms.TabControl();
			this.TP_Linea0 = new System.Windows.Forms.TabPage();
			this.TP_Linea9 = new System.Windows.Forms.TabPage();
			this.TP_Cliente = new System.Windows.Forms.TabPage();
			this.BT_Salva = new System.Windows.Forms.Button();
			this.BT_Annulla = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.TB_L0Data = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.TB_L0T3 = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.TB_L0Comune = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.TB_L0Foglio = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.TB_L0Particelle = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.TB_L0Tecnico = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.CB_L0Qualifica = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.TB_L0Provincia = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.TB_L9Quota = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.TB_L9T3 = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.TB_L9T4 = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.TB_L9Est = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.TB_L9Versione = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.TB_L9Natura = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.TB_L9Strumento = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.TB_CLNome = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.TB_CLIndirizzo = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.TB_CLCap = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.TB_CLCitta = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.TB_CLProvincia = new System.Windows.Forms.TextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.TB_CLTelefono = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.TB_CLDescrizione = new System.Windows.Forms.TextBox();
			this.label23 = new System.Windows.Forms.Label();
			this.CB_ModInput = new System.Windows.Forms.ComboBox();
			this.TC_Dati.SuspendLayout();
			this.TP_Linea0.SuspendLayout();
			this.TP_Linea9.SuspendLayout();
			this.TP_Cliente.SuspendLayout();
			this.SuspendLayout();
			// 
			// TC_Dati
			// 
			this.TC_Dati.Controls.Add(this.TP_Linea0);
			this.TC_Dati.Controls.Add(this.TP_Linea9);
			this.TC_Dati.Controls.Add(this.TP_Cliente);
			this.TC_Dati.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.TC_Dati.Location = new System.Drawing.Point(2, 2);
			this.TC_Dati.Name = "TC_Dati";
			this.TC_Dati.SelectedIndex = 0;
			this.TC_Dati.Size = new System.Drawing.Size(236, 246);
			this.TC_Dati.TabIndex = 0;
			// 
			// TP_Linea0
			// 
			this.TP_Linea0.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.TP_Linea0.Controls.Add(this.label1);
			this.TP_Linea0.Controls.Add(this.TB_L0Data);
			this.TP_Linea0.Controls.Add(this.label2);
			this.TP_Linea0.Controls.Add(this.TB_L0T3);
			this.TP_Linea0.Controls.Add(this.label3);
			this.TP_Linea0.Controls.Add(this.TB_L0Comune);
			this.TP_Linea0.Controls.Add(this.label4);
			this.TP_Linea0.Controls.Add(this.TB_L0Foglio);
			this.TP_Linea0.Controls.Add(this.label5);
			this.TP_Linea0.Controls.Add(this.TB_L0Particelle);
			this.TP_Linea0.Controls.Add(this.label6);
			this.TP_Linea0.Controls.Add(this.TB_L0Tecnico);
			this.TP_Linea0.Controls.Add(this.label7);
			this.TP_Linea0.Controls.Add(this.CB_L0Qualifica);
			this.TP_Linea0.Controls.Add(this.label8);
			this.TP_Linea0.Controls.Add(this.TB_L0Provincia);
			this.TP_Linea0.Location = new System.Drawing.Point(4, 22);
			this.TP_Linea0.Name = "TP_Linea0";
			this.TP_Linea0.Size = new System.Drawing.Size(228, 220);
			this.TP_Linea0.TabIndex = 0;
			this.TP_Linea0.Text = "Riga 0";
			// 
			// TP_Linea9
			// 
			this.TP_Linea9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.TP_Linea9.Controls.Add(this.label9);
			this.TP_Linea9.Controls.Add(this.TB_L9Quota);
			this.TP_Linea9.Controls.Add(this.label10);
			this.TP_Linea9.Controls.Add(this.TB_L9T3);
			this.TP_Linea9.Controls.Add(this.label11);
			this.TP_Linea9.Controls.Add(this.TB_L9T4);
			this.TP_Linea9.Controls.Add(this.label12);
			this.TP_Linea9.Controls.Add(this.TB_L9Est);
			this.TP_Linea9.Controls.Add(this.label13);
			this.TP_Linea9.Controls.Add(this.TB_L9Versione);
			this.TP_Linea9.Controls.Add(this.label14);
			this.TP_Linea9.Controls.Add(this.TB_L9Natura);
			this.TP_Linea9.Controls.Add(this.label15);
			this.TP_Linea9.Controls.Add(this.TB_L9Strumento);
			this.TP_Linea9.Location = new System.Drawing.Point(4, 22);
			this.TP_Linea9.Name = "TP_Linea9";
			this.TP_Linea9.Size = new System.Drawing.Size(228, 220);
			this.TP_Linea9.TabIndex = 1;
			this.TP_Linea9.Text = "Riga 9";
			// 
			// TP_Cliente
			// 
			this.TP_Cliente.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.TP_Cliente.Controls.Add(this.label16);
			this.TP_Cliente.Controls.Add(this.TB_CLNome);
			this.TP_Cliente.Controls.Add(this.label17);
			this.TP_Cliente.Controls.Add(this.TB_CLIndirizzo);
			this.TP_Cliente.Controls.Add(this.label18);
			this.TP_Cliente.Controls.Add(this.TB_CLCap);
			this.TP_Cliente.Controls.Add(this.label19);
			this.TP_Cliente.Controls.Add(this.TB_CLCitta);
			this.TP_Cliente.Controls.Add(this.label20);
			this.TP_Cliente.Controls.Add(this.TB_CLProvincia);
			this.TP_Cliente.Controls.Add(this.label21);
			this.TP_Cliente.Controls.Add(this.TB_CLTelefono);
			this.TP_Cliente.Controls.Add(this.label22);
			this.TP_Cliente.Controls.Add(this.TB_CLDescrizione);
			this.TP_Cliente.Controls.Add(this.label23);
			this.TP_Cliente.Controls.Add(this.CB_ModInput);
			this.TP_Cliente.Location = new System.Drawing.Point(4, 22);
			this.TP_Cliente.Name = "TP_Cliente";
			this.TP_Cliente.Size = new System.Drawing.Size(228, 220);
			this.TP_Cliente.TabIndex = 2;
			this.TP_Cliente.Text = "Cliente";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(4, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 18);
			this.label1.Text = "Data";
			// 
			// TB_L0Data
			// 
			this.TB_L0Data.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.TB_L0Data.Location = new System.Drawing.Point(102, 6);
			this.TB_L0Data.Name = "TB_L0Data";
			this.TB_L0Data.Size = new System.Drawing.Size(124, 22);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(4, 35);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 18);
			this.label2.Text = "Progressivo";
			// 
			// TB_L0T3
			// 
			this.TB_L0T3.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.TB_L0T3.Location = new System.Drawing.Point(102, 32);
			this.TB_L0T3.Name = "TB_L0T3";
			this.TB_L0T3.Size = new System.Drawing.Size(124, 22);
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.label3.ForeColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(4, 61);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 18);
			this.label3.Text = "Comune";
			// 
			// TB_L0Comune
			// 
			this.TB_L0Comune.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.TB_L0Comune.Location = new System.Drawing.Point(102, 58);
			this.TB_L0Comune.Name = "TB_L0Comune";
			this.TB_L0Comune.Size = new System.Drawing.Size(124, 22);
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.label4.ForeColor = System.Drawing.Color.White;
			this.label4.Location = new System.Drawing.Point(4, 87);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(96, 18);
			this.label4.Text = "Foglio";
			// 
			// TB_L0Foglio
			// 
			this.TB_L0Foglio.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.TB_L0Foglio.Location = new System.Drawing.Point(102, 84);
			this.TB_L0Foglio.Name = "TB_L0Foglio";
			this.TB_L0Foglio.Size = new System.Drawing.Size(124, 22);
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.label5.ForeColor = System.Drawing.Color.White;
			this.label5.Location = new System.Drawing.Point(4, 113);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(96, 18);
			this.label5.Text = "Particelle";
			// 
			// TB_L0Particelle
			// 
			this.TB_L0Particelle.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.TB_L0Particelle.Location = new System.Drawing.Point(102, 110);
			this.TB_L0Particelle.Name = "TB_L0Particelle";
			this.TB_L0Particelle.Size = new System.Drawing.Size(124, 22);
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.label6.ForeColor = System.Drawing.Color.White;
			this.label6.Location = new System.Drawing.Point(4, 139);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(96, 18);
			this.label6.Text = "Tecnico";
			// 
			// TB_L0Tecnico
			// 
			this.TB_L0Tecnico.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.TB_L0Tecnico.Location = new System.Drawing.Point(102, 136);
			this.TB_L0Tecnico.Name = "TB_L0Tecnico";
			this.TB_L0Tecnico.Size = new System.Drawing.Size(124, 22);
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.label7.ForeColor = System.Drawing.Color.White;
			this.label7.Location = new System.Drawing.Point(4, 165);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(96, 18);
			this.label7.Text = "Qualifica";
			// 
			// CB_L0Qualifica
			// 
			this.CB_L0Qualifica.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.CB_L0Qualifica.Location = new System.Drawing.Point(102, 162);
			this.CB_L0Qualifica.Name = "CB_L0Qualifica";
			this.CB_L0Qualifica.Size = new System.Drawing.Size(124, 22);
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.label8.ForeColor = System.Drawing.Color.White;
			this.label8.Location = new System.Drawing.Point(4, 191);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(96, 18);
			this.label8.Text = "Provincia albo";
			// 
			// TB_L0Provincia
			// 
			this.TB_L0Provincia.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.TB_L0Provincia.Location = new System.Drawing.Point(102, 188);
			this.TB_L0Provincia.Name = "TB_L0Provincia";
			this.TB_L0Provincia.Size = new System.Drawing.Size(124, 22);
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.label9.ForeColor = System.Drawing.Color.White;
			this.label9.Location = new System.Drawing.Point(4, 9);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(96, 18);
			this.label9.Text = "Quota media";
			// 
			// TB_L9Quota
			// 
			this.TB_L9Quota.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.TB_L9Quota.Location = new System.Drawing.Point(102, 6);
			this.TB_L9Quota.Name = "TB_L9Quota";
			this.TB_L9Quota.Size = new System.Drawing.Size(124, 22);
			// 
			// label10
			// 
			this.label10.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.label10.ForeColor = System.Drawing.Color.White;
			this.label10.Location = new System.Drawing.Point(4, 35);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(96, 18);
			this.label10.Text = "Toll. angoli";
			// 
			// TB_L9T3
			// 
			this.TB_L9T3.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.TB_L9T3.Location = new System.Drawing.Point(102, 32);
			this.TB_L9T3.Name = "TB_L9T3";
			this.TB_L9T3.Size = new System.Drawing.Size(124, 22);
			// 
			// label11
			// 
			this.label11.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.label11.ForeColor = System.Drawing.Color.White;
			this.label11.Location = new System.Drawing.Point(4, 61);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(96, 18);
			this.label11.Text = "Toll. distanze";
			// 
			// TB_L9T4
			// 
			this.TB_L9T4.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.TB_L9T4.Location = new System.Drawing.Point(102, 58);
			this.TB_L9T4.Name = "TB_L9T4";
			this.TB_L9T4.Size = new System.Drawing.Size(124, 22);
			// 
			// label12
			// 
			this.label12.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.label12.ForeColor = System.Drawing.Color.White;
			this.label12.Location = new System.Drawing.Point(4, 87);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(96, 18);
			this.label12.Text = "Est medio";
			// 
			// TB_L9Est
			// 
			this.TB_L9Est.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.TB_L9Est.Location = new System.Drawing.Point(102, 84);
			this.TB_L9Est.Name = "TB_L9Est";
			this.TB_L9Est.Size = new System.Drawing.Size(124, 22);
			// 
			// label13
			// 
			this.label13.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.label13.ForeColor = System.Drawing.Color.White;
			this.label13.Location = new System.Drawing.Point(4, 113);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(96, 18);
			this.label13.Text = "Versione";
			// 
			// TB_L9Versione
			// 
			this.TB_L9Versione.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.TB_L9Versione.Location = new System.Drawing.Point(102, 110);
			this.TB_L9Versione.Name = "TB_L9Versione";
			this.TB_L9Versione.Size = new System.Drawing.Size(124, 22);
			// 
			// label14
			// 
			this.label14.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.label14.ForeColor = System.Drawing.Color.White;
			this.label14.Location = new System.Drawing.Point(4, 139);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(96, 18);
			this.label14.Text = "Natura atto";
			// 
			// TB_L9Natura
			// 
			this.TB_L9Natura.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.TB_L9Natura.Location = new System.Drawing.Point(102, 136);
			this.TB_L9Natura.Name = "TB_L9Natura";
			this.TB_L9Natura.Size = new System.Drawing.Size(124, 22);
			// 
			// label15
			// 
			this.label15.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.label15.ForeColor = System.Drawing.Color.White;
			this.label15.Location = new System.Drawing.Point(4, 165);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(96, 18);
			this.label15.Text = "Strumento";
			// 
			// TB_L9Strumento
			// 
			this.TB_L9Strumento.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.TB_L9Strumento.Location = new System.Drawing.Point(102, 162);
			this.TB_L9Strumento.Name = "TB_L9Strumento";
			this.TB_L9Strumento.Size = new System.Drawing.Size(124, 22);
			// 
			// label16
			// 
			this.label16.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.label16.ForeColor = System.Drawing.Color.White;
			this.label16.Location = new System.Drawing.Point(4, 9);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(96, 18);
			this.label16.Text = "Cliente";
			// 
			// TB_CLNome
			// 
			this.TB_CLNome.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.TB_CLNome.Location = new System.Drawing.Point(102, 6);
			this.TB_CLNome.Name = "TB_CLNome";
			this.TB_CLNome.Size = new System.Drawing.Size(124, 22);
			// 
			// label17
			// 
			this.label17.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.label17.ForeColor = System.Drawing.Color.White;
			this.label17.Location = new System.Drawing.Point(4, 35);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(96, 18);
			this.label17.Text = "Indirizzo";
			// 
			// TB_CLIndirizzo
			// 
			this.TB_CLIndirizzo.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.TB_CLIndirizzo.Location = new System.Drawing.Point(102, 32);
			this.TB_CLIndirizzo.Name = "TB_CLIndirizzo";
			this.TB_CLIndirizzo.Size = new System.Drawing.Size(124, 22);
			// 
			// label18
			// 
			this.label18.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.label18.ForeColor = System.Drawing.Color.White;
			this.label18.Location = new System.Drawing.Point(4, 61);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(96, 18);
			this.label18.Text = "CAP";
			// 
			// TB_CLCap
			// 
			this.TB_CLCap.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.TB_CLCap.Location = new System.Drawing.Point(102, 58);
			this.TB_CLCap.Name = "TB_CLCap";
			this.TB_CLCap.Size = new System.Drawing.Size(124, 22);
			// 
			// label19
			// 
			this.label19.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.label19.ForeColor = System.Drawing.Color.White;
			this.label19.Location = new System.Drawing.Point(4, 87);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(96, 18);
			this.label19.Text = "Città";
			// 
			// TB_CLCitta
			// 
			this.TB_CLCitta.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.TB_CLCitta.Location = new System.Drawing.Point(102, 84);
			this.TB_CLCitta.Name = "TB_CLCitta";
			this.TB_CLCitta.Size = new System.Drawing.Size(124, 22);
			// 
			// label20
			// 
			this.label20.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.label20.ForeColor = System.Drawing.Color.White;
			this.label20.Location = new System.Drawing.Point(4, 113);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(96, 18);
			this.label20.Text = "Provincia";
			// 
			// TB_CLProvincia
			// 
			this.TB_CLProvincia.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.TB_CLProvincia.Location = new System.Drawing.Point(102, 110);
			this.TB_CLProvincia.Name = "TB_CLProvincia";
			this.TB_CLProvincia.Size = new System.Drawing.Size(124, 22);
			// 
			// label21
			// 
			this.label21.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.label21.ForeColor = System.Drawing.Color.White;
			this.label21.Location = new System.Drawing.Point(4, 139);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(96, 18);
			this.label21.Text = "Telefono";
			// 
			// TB_CLTelefono
			// 
			this.TB_CLTelefono.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.TB_CLTelefono.Location = new System.Drawing.Point(102, 136);
			this.TB_CLTelefono.Name = "TB_CLTelefono";
			this.TB_CLTelefono.Size = new System.Drawing.Size(124, 22);
			// 
			// label22
			// 
			this.label22.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.label22.ForeColor = System.Drawing.Color.White;
			this.label22.Location = new System.Drawing.Point(4, 165);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(96, 18);
			this.label22.Text = "Descrizione";
			// 
			// TB_CLDescrizione
			// 
			this.TB_CLDescrizione.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.TB_CLDescrizione.Location = new System.Drawing.Point(102, 162);
			this.TB_CLDescrizione.Name = "TB_CLDescrizione";
			this.TB_CLDescrizione.Size = new System.Drawing.Size(124, 22);
			// 
			// label23
			// 
			this.label23.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.label23.ForeColor = System.Drawing.Color.White;
			this.label23.Location = new System.Drawing.Point(4, 191);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(96, 18);
			this.label23.Text = "Modalità input";
			// 
			// CB_ModInput
			// 
			this.CB_ModInput.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.CB_ModInput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CB_ModInput.Location = new System.Drawing.Point(102, 188);
			this.CB_ModInput.Name = "CB_ModInput";
			this.CB_ModInput.Size = new System.Drawing.Size(124, 22);
			// 
			// BT_Salva
			// 
			this.BT_Salva.BackColor = System.Drawing.Color.White;
			this.BT_Salva.Font = new System.Drawing.Font("Verdana", 9.75F);
			this.BT_Salva.Location = new System.Drawing.Point(6, 254);
			this.BT_Salva.Name = "BT_Salva";
			this.BT_Salva.Size = new System.Drawing.Size(110, 38);
			this.BT_Salva.TabIndex = 1;
			this.BT_Salva.Text = "Salva";
			this.BT_Salva.UseVisualStyleBackColor = false;
			this.BT_Salva.Click += new System.EventHandler(this.BT_Salva_Click);
			// 
			// BT_Annulla
			// 
			this.BT_Annulla.BackColor = System.Drawing.Color.White;
			this.BT_Annulla.Font = new System.Drawing.Font("Verdana", 9.75F);
			this.BT_Annulla.Location = new System.Drawing.Point(124, 254);
			this.BT_Annulla.Name = "BT_Annulla";
			this.BT_Annulla.Size = new System.Drawing.Size(110, 38);
			this.BT_Annulla.TabIndex = 2;
			this.BT_Annulla.Text = "Annulla";
			this.BT_Annulla.UseVisualStyleBackColor = false;
			this.BT_Annulla.Click += new System.EventHandler(this.BT_Annulla_Click);
			// 
			// PFGInputDatiLavoro
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.ClientSize = new System.Drawing.Size(240, 296);
			this.ControlBox = false;
			this.Controls.Add(this.TC_Dati);
			this.Controls.Add(this.BT_Salva);
			this.Controls.Add(this.BT_Annulla);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PFGInputDatiLavoro";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Dati lavoro";
			this.Load += new System.EventHandler(this.PFGInputDatiLavoro_Load);
			this.TC_Dati.ResumeLayout(false);
			this.TP_Linea0.ResumeLayout(false);
			this.TP_Linea9.ResumeLayout(false);
			this.TP_Cliente.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void PFGInputDatiLavoro_Load(object sender, System.EventArgs e)
		{
			this.Text = Trd.Trad("Dati generali del lavoro£Project general data");
			TP_Linea0.Text = Trd.Trad("Riga 0£Line 0");
			TP_Linea9.Text = Trd.Trad("Riga 9£Line 9");
			TP_Cliente.Text = Trd.Trad("Cliente£Client");
			BT_Salva.Text = Trd.Trad("Salva£Save");
			BT_Annulla.Text = Trd.Trad("Annulla£Cancel");

			label1.Text = Trd.Trad("Data (ggmmaaaa)£Date (ddmmyyyy)");
			label2.Text = Trd.Trad("Progressivo£Sequence");
			label3.Text = Trd.Trad("Comune£Municipality");
			label4.Text = Trd.Trad("Foglio£Sheet");
			label5.Text = Trd.Trad("Particelle£Parcels");
			label6.Text = Trd.Trad("Tecnico£Surveyor");
			label7.Text = Trd.Trad("Qualifica£Qualification");
			label8.Text = Trd.Trad("Provincia albo£Register province");
			label9.Text = Trd.Trad("Quota media£Mean height");
			label10.Text = Trd.Trad("Toll. angoli£Angle toler.");
			label11.Text = Trd.Trad("Toll. distanze£Distance toler.");
			label12.Text = Trd.Trad("Est medio£Mean east");
			label13.Text = Trd.Trad("Versione Pregeo£Pregeo version");
			label14.Text = Trd.Trad("Natura atto£Deed type");
			label15.Text = Trd.Trad("Strumento£Instrument");
			label16.Text = Trd.Trad("Cliente£Client");
			label17.Text = Trd.Trad("Indirizzo£Address");
			label18.Text = Trd.Trad("CAP£ZIP code");
			label19.Text = Trd.Trad("Città£Town");
			label20.Text = Trd.Trad("Provincia£Province");
			label21.Text = Trd.Trad("Telefono£Phone");
			label22.Text = Trd.Trad("Descrizione£Description");
			label23.Text = Trd.Trad("Modalità input£Input mode");

			// Qualifiche: gli stessi testi che l'elenco dei lavori riconosce
			CB_L0Qualifica.Items.Add(Trd.Trad("INGEGNERE£ENGINEER"));
			CB_L0Qualifica.Items.Add(Trd.Trad("ARCHITETTO£ARCHITECT"));
			CB_L0Qualifica.Items.Add(Trd.Trad("GEOMETRA£SURVEYOR"));
			CB_L0Qualifica.Items.Add(Trd.Trad("DOTTORE IN AGRARIA£DOCTOR IN AGRICULTURAL"));
			CB_L0Qualifica.Items.Add(Trd.Trad("PERITO AGRARIO£AGRICOLTURIST"));
			CB_L0Qualifica.Items.Add(Trd.Trad("PERITO EDILE£MASTER BUILDING"));

			string Linea0 = SettaggiGlobali.PregeoLinea0;
			string Linea9 = SettaggiGlobali.PregeoLinea9;
			if (!ModificaDati)
			{
				// Nuovo lavoro: i dati del tecnico e le impostazioni di Pregeo vuoti si prendono da
				// welveVan.INI, la data è quella di oggi
				welveVan.Varie.FileIni Ini = new welveVan.Varie.FileIni(SettaggiGlobali.FileIni, 200);
				// Only the keys Linea0 and Linea9 of section PREGEO are read, each in the same "|"
				// layout as the stored lines.
				string IniLinea0 = Ini.LeggiStringa("PREGEO", "Linea0", "");
				string IniLinea9 = Ini.LeggiStringa("PREGEO", "Linea9", "");
				Linea0 = "0|" + DaIni(Linea0, "", 2, DateTime.Now.ToString("ddMMyyyy")) + "|" + DaIni(Linea0, "", 3, "") + "|" + DaIni(Linea0, "", 4, "") + "|"
					+ DaIni(Linea0, "", 5, "") + "|" + DaIni(Linea0, "", 6, "") + "|" + DaIni(Linea0, IniLinea0, 7, "") + "|"
					+ DaIni(Linea0, IniLinea0, 8, "") + "|" + DaIni(Linea0, IniLinea0, 9, "") + "|";
				Linea9 = "9|" + DaIni(Linea9, "", 2, "") + "|" + DaIni(Linea9, IniLinea9, 3, "") + "|" + DaIni(Linea9, IniLinea9, 4, "") + "|"
					+ DaIni(Linea9, "", 5, "") + "|" + DaIni(Linea9, IniLinea9, 6, "") + "|" + DaIni(Linea9, IniLinea9, 7, "") + "|"
					+ DaIni(Linea9, IniLinea9, 8, "") + "|";
			}

			// Token 1 is the "0" or "9" tag, so the boxes start at token 2. When editing, the
			// strings reach here exactly as stored.
			TB_L0Data.Text = Stringhe.TokenF(Linea0, "|", 2);
			TB_L0T3.Text = Stringhe.TokenF(Linea0, "|", 3);
			TB_L0Comune.Text = Stringhe.TokenF(Linea0, "|", 4);
			TB_L0Foglio.Text = Stringhe.TokenF(Linea0, "|", 5);
			TB_L0Particelle.Text = Stringhe.TokenF(Linea0, "|", 6);
			TB_L0Tecnico.Text = Stringhe.TokenF(Linea0, "|", 7);
			// The combo keeps the default DropDown style, so a qualification not in the list is
			// shown and later saved as typed.
			CB_L0Qualifica.Text = Stringhe.TokenF(Linea0, "|", 8);
			TB_L0Provincia.Text = Stringhe.TokenF(Linea0, "|", 9);

			TB_L9Quota.Text = Stringhe.TokenF(Linea9, "|", 2);
			TB_L9T3.Text = Stringhe.TokenF(Linea9, "|", 3);
			TB_L9T4.Text = Stringhe.TokenF(Linea9, "|", 4);
			TB_L9Est.Text = Stringhe.TokenF(Linea9, "|", 5);
			TB_L9Versione.Text = Stringhe.TokenF(Linea9, "|", 6);
			TB_L9Natura.Text = Stringhe.TokenF(Linea9, "|", 7);
			TB_L9Strumento.Text = Stringhe.TokenF(Linea9, "|", 8);

			// The client string has no tag, so its fields start at token 1.
			string Cliente = SettaggiGlobali.DatiCliente;
			TB_CLNome.Text = Stringhe.TokenF(Cliente, "|", 1);
			TB_CLIndirizzo.Text = Stringhe.TokenF(Cliente, "|", 2);
			TB_CLCap.Text = Stringhe.TokenF(Cliente, "|", 3);
			TB_CLCitta.Text = Stringhe.TokenF(Cliente, "|", 4);
			TB_CLProvincia.Text = Stringhe.TokenF(Cliente, "|", 5);
			TB_CLTelefono.Text = Stringhe.TokenF(Cliente, "|", 6);
			TB_CLDescrizione.Text = Stringhe.TokenF(Cliente, "|", 7);

			// La modalità di input si sceglie solo per un nuovo lavoro
			label23.Visible = !ModificaDati;
			// When editing, the list below is still filled but hidden, and Salva ignores it.
			CB_ModInput.Visible = !ModificaDati;
			IndiciModInput.Clear();
			// Null or empty InMode entries are skipped, so combo positions differ from InMode
			// indexes and IndiciModInput holds the index for each position. Example: InMode
			// {"A,…", "", "B,…"} gives items A and B with IndiciModInput {0, 2}, and picking B
			// stores 2. Only the text before the first comma is shown.
			for (int n = 0; n < SettaggiGlobali.InMode.Length; n++)
			{
				if (SettaggiGlobali.InMode[n] == null || SettaggiGlobali.InMode[n] == "") continue;
				CB_ModInput.Items.Add(Stringhe.TokenF(SettaggiGlobali.InMode[n], ",", 1));
				IndiciModInput.Add(n);
				// Entries are checked in index order and each match moves the selection. If
				// LastModalitaInput and ModalitaInput name different entries, the later one wins.
				if (n == SettaggiGlobali.LastModalitaInput || n == SettaggiGlobali.ModalitaInput) CB_ModInput.SelectedIndex = CB_ModInput.Items.Count - 1;
			}
			// With no match the first entry is chosen. With no entries the index stays -1 and
			// Salva leaves the mode unchanged.
			if (CB_ModInput.SelectedIndex < 0 && CB_ModInput.Items.Count > 0) CB_ModInput.SelectedIndex = 0;
		}

		// Il token del valore attuale o, se vuoto, quello di welveVan.INI o il valore indicato
		private static string DaIni(string Attuale, string Ini, int Token, string Predefinito)
		{
			// Precedence is current value, then INI, then Predefinito, so a non-empty current
			// token is kept even when the INI holds another value.
			string s = Stringhe.TokenF(Attuale, "|", Token);
			if (s == "") s = Stringhe.TokenF(Ini, "|", Token);
			if (s == "") s = Predefinito;
			return s;
		}

		// Un "|" dividerebbe il campo in due e un "=" taglia la voce nell'elenco dei lavori
		private static string Campo(string s)
		{
			// Replacement comes before Trim, so " A|B=C " becomes " ABC " and then "ABC".
			return s.Replace("|", "").Replace("=", "").Trim();
		}

		private void BT_Salva_Click(object sender, System.EventArgs e)
		{
			SettaggiGlobali.PregeoLinea0 = "0|" + Campo(TB_L0Data.Text) + "|" + Campo(TB_L0T3.Text) + "|" + Campo(TB_L0Comune.Text) + "|"
				+ Campo(TB_L0Foglio.Text) + "|" + Campo(TB_L0Particelle.Text) + "|" + Campo(TB_L0Tecnico.Text) + "|"
				+ Campo(CB_L0Qualifica.Text) + "|" + Campo(TB_L0Provincia.Text) + "|";
			SettaggiGlobali.PregeoLinea9 = "9|" + Campo(TB_L9Quota.Text) + "|" + Campo(TB_L9T3.Text) + "|" + Campo(TB_L9T4.Text) + "|"
				+ Campo(TB_L9Est.Text) + "|" + Campo(TB_L9Versione.Text) + "|" + Campo(TB_L9Natura.Text) + "|"
				+ Campo(TB_L9Strumento.Text) + "|";
			SettaggiGlobali.DatiCliente = Campo(TB_CLNome.Text) + "|" + Campo(TB_CLIndirizzo.Text) + "|" + Campo(TB_CLCap.Text) + "|"
				+ Campo(TB_CLCitta.Text) + "|" + Campo(TB_CLProvincia.Text) + "|" + Campo(TB_CLTelefono.Text) + "|"
				+ Campo(TB_CLDescrizione.Text) + "|";

			// For a new job only, both LastModalitaInput and ModalitaInput receive the InMode
			// index mapped from the combo position.
			if (!ModificaDati && CB_ModInput.SelectedIndex >= 0)
				SettaggiGlobali.LastModalitaInput = SettaggiGlobali.ModalitaInput = (int)IndiciModInput[CB_ModInput.SelectedIndex];

			this.Close();
		}

		private void BT_Annulla_Click(object sender, System.EventArgs e)
		{
			// Load only filled the controls, so closing here leaves SettaggiGlobali as it was.
			this.Close();
		}
	}
}
