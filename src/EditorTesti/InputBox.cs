using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace welveVan.EditorTesti
{
	/// <summary>
	/// Dialog with up to four labelled fields. Callers set NumeroInformazioni, the labels and the
	/// required flags before showing it, then read TB_D1-TB_D4 after it closes.
	/// </summary>
	public class InputBox : System.Windows.Forms.Form
	{
		public System.Windows.Forms.TextBox TB_D1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label LB_Dato1;
		private System.Windows.Forms.Label LB_Descrivi;
		private System.Windows.Forms.Label LB_Dato2;
		public System.Windows.Forms.TextBox TB_D2;
		private System.Windows.Forms.Label LB_Dato3;
		public System.Windows.Forms.TextBox TB_D3;
		private System.Windows.Forms.Label LB_Dato4;
		public System.Windows.Forms.TextBox TB_D4;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Drawing.Graphics g;
		/// <summary>
		/// Header scaled from a 240x320 layout using the screen size at construction. For example,
		/// 480x640 gives 456x44.
		/// </summary>
		private Rectangle Testata = new Rectangle(0, 0, 228*DatiApplicazione.SchermoLarghezza/240, 22*DatiApplicazione.SchermoAltezza/320);
		public int NumeroInformazioni = 0;
		public string Label1 ="";
		public string Label2="";
		public string Label3="";
		public string Label4="";
		public bool D1obbligato = false;
		public bool D2obbligato = false;
		public bool D3obbligato = false;
		public bool D4obbligato = false;

		//ulteriori modifiche
		TextBox TextBoxDaModificare= new TextBox();
		ComboBox ComboBoxDaModificare = new ComboBox();
		
		public InputBox()
		{
			//
			// Necessario per il supporto della finestra di progettazione
			//
			InitializeComponent();
			g = this.CreateGraphics();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputBox));
            this.TB_D1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.LB_Dato1 = new System.Windows.Forms.Label();
            this.LB_Descrivi = new System.Windows.Forms.Label();
            this.LB_Dato2 = new System.Windows.Forms.Label();
            this.TB_D2 = new System.Windows.Forms.TextBox();
            this.LB_Dato3 = new System.Windows.Forms.Label();
            this.TB_D3 = new System.Windows.Forms.TextBox();
            this.LB_Dato4 = new System.Windows.Forms.Label();
            this.TB_D4 = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // TB_D1
            // 
            this.TB_D1.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_D1.Location = new System.Drawing.Point(222, 76);
            this.TB_D1.Name = "TB_D1";
            this.TB_D1.Size = new System.Drawing.Size(136, 31);
            this.TB_D1.TabIndex = 10;
            this.TB_D1.Visible = false;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.White;
            this.button1.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new System.Drawing.Point(91, 278);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(176, 30);
            this.button1.TabIndex = 9;
            this.button1.Text = "Conferma";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // LB_Dato1
            // 
            this.LB_Dato1.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_Dato1.ForeColor = System.Drawing.Color.White;
            this.LB_Dato1.Location = new System.Drawing.Point(8, 76);
            this.LB_Dato1.Name = "LB_Dato1";
            this.LB_Dato1.Size = new System.Drawing.Size(198, 31);
            this.LB_Dato1.TabIndex = 8;
            this.LB_Dato1.Text = "D1";
            this.LB_Dato1.Visible = false;
            // 
            // LB_Descrivi
            // 
            this.LB_Descrivi.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_Descrivi.ForeColor = System.Drawing.Color.White;
            this.LB_Descrivi.Location = new System.Drawing.Point(67, 13);
            this.LB_Descrivi.Name = "LB_Descrivi";
            this.LB_Descrivi.Size = new System.Drawing.Size(280, 36);
            this.LB_Descrivi.TabIndex = 7;
            this.LB_Descrivi.Text = "Request data entry";
            // 
            // LB_Dato2
            // 
            this.LB_Dato2.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_Dato2.ForeColor = System.Drawing.Color.White;
            this.LB_Dato2.Location = new System.Drawing.Point(8, 131);
            this.LB_Dato2.Name = "LB_Dato2";
            this.LB_Dato2.Size = new System.Drawing.Size(198, 31);
            this.LB_Dato2.TabIndex = 5;
            this.LB_Dato2.Text = "D1";
            this.LB_Dato2.Visible = false;
            // 
            // TB_D2
            // 
            this.TB_D2.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_D2.Location = new System.Drawing.Point(222, 131);
            this.TB_D2.Name = "TB_D2";
            this.TB_D2.Size = new System.Drawing.Size(136, 31);
            this.TB_D2.TabIndex = 6;
            this.TB_D2.Visible = false;
            // 
            // LB_Dato3
            // 
            this.LB_Dato3.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_Dato3.ForeColor = System.Drawing.Color.White;
            this.LB_Dato3.Location = new System.Drawing.Point(8, 189);
            this.LB_Dato3.Name = "LB_Dato3";
            this.LB_Dato3.Size = new System.Drawing.Size(198, 31);
            this.LB_Dato3.TabIndex = 3;
            this.LB_Dato3.Text = "D1";
            this.LB_Dato3.Visible = false;
            // 
            // TB_D3
            // 
            this.TB_D3.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_D3.Location = new System.Drawing.Point(222, 186);
            this.TB_D3.Name = "TB_D3";
            this.TB_D3.Size = new System.Drawing.Size(136, 31);
            this.TB_D3.TabIndex = 4;
            this.TB_D3.Visible = false;
            // 
            // LB_Dato4
            // 
            this.LB_Dato4.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_Dato4.ForeColor = System.Drawing.Color.White;
            this.LB_Dato4.Location = new System.Drawing.Point(8, 241);
            this.LB_Dato4.Name = "LB_Dato4";
            this.LB_Dato4.Size = new System.Drawing.Size(198, 31);
            this.LB_Dato4.TabIndex = 1;
            this.LB_Dato4.Text = "D1";
            this.LB_Dato4.Visible = false;
            // 
            // TB_D4
            // 
            this.TB_D4.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_D4.Location = new System.Drawing.Point(222, 241);
            this.TB_D4.Name = "TB_D4";
            this.TB_D4.Size = new System.Drawing.Size(136, 31);
            this.TB_D4.TabIndex = 2;
            this.TB_D4.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(12, 13);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // InputBox
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(370, 320);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.LB_Dato4);
            this.Controls.Add(this.TB_D4);
            this.Controls.Add(this.LB_Dato3);
            this.Controls.Add(this.TB_D3);
            this.Controls.Add(this.LB_Dato2);
            this.Controls.Add(this.TB_D2);
            this.Controls.Add(this.LB_Descrivi);
            this.Controls.Add(this.LB_Dato1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.TB_D1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(20, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.InputBox_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion

		private void InputBox_Load(object sender, System.EventArgs e)
		{
			// Fields are revealed cumulatively. The fourth appears only when the count is exactly
			// 4, so larger counts show three.
			if (NumeroInformazioni>0) 
			{
				LB_Dato1.Visible=true;
				TB_D1.Visible=true;
				LB_Dato1.Text = Label1;
				
			}
			if (NumeroInformazioni>1) 
			{
				LB_Dato2.Visible=true;
				TB_D2.Visible=true;
				LB_Dato2.Text = Label2;
			}
			if (NumeroInformazioni>2) 
			{
				LB_Dato3.Visible=true;
				TB_D3.Visible=true;
				LB_Dato3.Text = Label3;
			}
			if (NumeroInformazioni==4) 
			{
				LB_Dato4.Visible=true;
				TB_D4.Visible=true;
				LB_Dato4.Text = Label4;
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// Checks run in order and stop at the first required field that is empty or
			// whitespace-only, leaving the dialog open.
			if (D1obbligato) 
			{
				if (this.TB_D1.Text.Trim() == "")
				{
					MessageBox.Show(Trd.Trad("É necessario l'inserimento del campo £You must enter the field ") + LB_Dato1.Text + "!",Trd.Trad("Attenzione!£Caution!"));
					return;
				}
			}
			if (D2obbligato) 
			{
				if (this.TB_D2.Text.Trim() == "")
				{
					MessageBox.Show(Trd.Trad("É necessario l'inserimento del campo £You must enter the field ") + LB_Dato2.Text + "!",Trd.Trad("Attenzione!£Caution!"));
					return;
				}
			}
			if (D3obbligato) 
			{
				if (this.TB_D3.Text.Trim() == "")
				{
					MessageBox.Show(Trd.Trad("É necessario l'inserimento del campo £You must enter the field ") + LB_Dato3.Text + "!",Trd.Trad("Attenzione!£Caution!"));
					return;
				}
			}
			if (D4obbligato) 
			{
				if (this.TB_D4.Text.Trim() == "")
				{
					MessageBox.Show(Trd.Trad("É necessario l'inserimento del campo £You must enter the field ") + LB_Dato4.Text + "!",Trd.Trad("Attenzione!£Caution!"));
					return;
				}
			}
			Close();
		}
	}
}
