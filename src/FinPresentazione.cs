using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;
using welveVan;
using System.ComponentModel;

namespace welveVan
{
	/// <summary>
	/// Splash window, shown at startup and while a job loads.
	/// </summary>
	public class FinPresentazione : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Timer TmrCaricaLavoro;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label Lb_Versione;
		public System.Windows.Forms.ProgressBar PB_Avanzamento;	
		public System.Windows.Forms.Label Lb_Info;
		internal System.Windows.Forms.PictureBox PB_Img;
		private Graphics g;

		public FinPresentazione()
		{
			InitializeComponent();
			//
			PB_Avanzamento.Location = new System.Drawing.Point(PB_Avanzamento.Location.X * DatiApplicazione.SchermoLarghezza / 240, PB_Avanzamento.Location.Y * DatiApplicazione.SchermoAltezza / 320);
			PB_Avanzamento.Size = new System.Drawing.Size(PB_Avanzamento.Size.Width * DatiApplicazione.SchermoLarghezza / 240, PB_Avanzamento.Size.Height * DatiApplicazione.SchermoAltezza / 320);
			label2.Location = new System.Drawing.Point(label2.Location.X * DatiApplicazione.SchermoLarghezza / 240, label2.Location.Y * DatiApplicazione.SchermoAltezza / 320);
			label2.Size = new System.Drawing.Size(label2.Size.Width * DatiApplicazione.SchermoLarghezza / 240, label2.Size.Height * DatiApplicazione.SchermoAltezza / 320);
			Lb_Versione.Location = new System.Drawing.Point(Lb_Versione.Location.X * DatiApplicazione.SchermoLarghezza / 240, Lb_Versione.Location.Y * DatiApplicazione.SchermoAltezza / 320);
			Lb_Versione.Size = new System.Drawing.Size(Lb_Versione.Size.Width * DatiApplicazione.SchermoLarghezza / 240, Lb_Versione.Size.Height * DatiApplicazione.SchermoAltezza / 320);
			Lb_Info.Location = new System.Drawing.Point(Lb_Info.Location.X * DatiApplicazione.SchermoLarghezza / 240, Lb_Info.Location.Y * DatiApplicazione.SchermoAltezza / 320);
			Lb_Info.Size = new System.Drawing.Size(Lb_Info.Size.Width * DatiApplicazione.SchermoLarghezza / 240, Lb_Info.Size.Height * DatiApplicazione.SchermoAltezza / 320);
			//
			PB_Img.Location = new Point(PB_Img.Location.X * DatiApplicazione.SchermoLarghezza / 240 + (DatiApplicazione.SchermoLarghezza / 15 - DatiApplicazione.SchermoAltezza / 20) * 6, PB_Img.Location.Y * DatiApplicazione.SchermoAltezza / 320);
			// Both dimensions scale by the height ratio, keeping the image's aspect on landscape
			// screens.
			PB_Img.Size = new Size(PB_Img.Size.Width * DatiApplicazione.SchermoAltezza / 320, PB_Img.Size.Height * DatiApplicazione.SchermoAltezza / 320);
			//
			this.ClientSize = new System.Drawing.Size(ClientSize.Width * DatiApplicazione.SchermoLarghezza / 240, ClientSize.Height * DatiApplicazione.SchermoAltezza / 320);
			this.Location = new System.Drawing.Point(Location.X * DatiApplicazione.SchermoLarghezza / 240, Location.Y * DatiApplicazione.SchermoAltezza / 320);
			//
			label2.Font = new Font(label2.Font.Name, label2.Font.Size * (float)DatiApplicazione.SchermoAltezza / 320f, label2.Font.Style);
			Lb_Versione.Font = new Font(Lb_Versione.Font.Name, Lb_Versione.Font.Size * (float)DatiApplicazione.SchermoAltezza / 320f, Lb_Versione.Font.Style);
			Lb_Info.Font = new Font(Lb_Info.Font.Name, Lb_Info.Font.Size * (float)DatiApplicazione.SchermoAltezza / 320f, Lb_Info.Font.Style);
			//
			label2.Text = "© by S.C.S. survey CAD system"; 
			Lb_Versione.Text = Trd.Trad ("Versione:£Version:");
			Lb_Info.Text = Trd.Trad ("Caricamento£Loading") ;
			//
			g = this.CreateGraphics();
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
			// g comes from CreateGraphics in the constructor and is released here, after the base
			// form.
			g.Dispose();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FinPresentazione));
			this.TmrCaricaLavoro = new System.Windows.Forms.Timer(this.components);
			this.label2 = new System.Windows.Forms.Label();
			this.Lb_Versione = new System.Windows.Forms.Label();
			this.PB_Avanzamento = new System.Windows.Forms.ProgressBar();
			this.Lb_Info = new System.Windows.Forms.Label();
			this.PB_Img = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.PB_Img)).BeginInit();
			this.SuspendLayout();
			this.TmrCaricaLavoro.Interval = 5000;
			this.TmrCaricaLavoro.Tick += new System.EventHandler(this.timer1_Tick);
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(5, 140);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(198, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "© by S.C.S. survey CAD system";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.Lb_Versione.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.Lb_Versione.ForeColor = System.Drawing.SystemColors.Highlight;
			this.Lb_Versione.Location = new System.Drawing.Point(5, 124);
			this.Lb_Versione.Name = "Lb_Versione";
			this.Lb_Versione.Size = new System.Drawing.Size(198, 18);
			this.Lb_Versione.TabIndex = 3;
			this.Lb_Versione.Text = "Versione:";
			this.Lb_Versione.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.PB_Avanzamento.Location = new System.Drawing.Point(10, 108);
			this.PB_Avanzamento.Name = "PB_Avanzamento";
			this.PB_Avanzamento.Size = new System.Drawing.Size(190, 16);
			this.PB_Avanzamento.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.PB_Avanzamento.TabIndex = 4;
			this.PB_Avanzamento.Visible = false;
			this.Lb_Info.ForeColor = System.Drawing.Color.White;
			this.Lb_Info.Location = new System.Drawing.Point(10, 90);
			this.Lb_Info.Name = "Lb_Info";
			this.Lb_Info.Size = new System.Drawing.Size(189, 18);
			this.Lb_Info.TabIndex = 1;
			this.Lb_Info.Text = "Caricamento";
			this.PB_Img.Image = ((System.Drawing.Image)(resources.GetObject("PB_Img.Image")));
			this.PB_Img.Location = new System.Drawing.Point(6, 8);
			this.PB_Img.Name = "PB_Img";
			this.PB_Img.Size = new System.Drawing.Size(208, 76);
			this.PB_Img.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PB_Img.TabIndex = 0;
			this.PB_Img.TabStop = false;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
			this.ClientSize = new System.Drawing.Size(220, 160);
			this.Controls.Add(this.PB_Img);
			this.Controls.Add(this.Lb_Info);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.Lb_Versione);
			this.Controls.Add(this.PB_Avanzamento);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Location = new System.Drawing.Point(14, 79);
			this.MaximizeBox = false;
			this.Name = "FinPresentazione";
			this.Load += new System.EventHandler(this.FinPresentazione_Load);
			((System.ComponentModel.ISupportInitialize)(this.PB_Img)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Esce dall'applicativo
		/// </summary>
		private void Chiudi()
		{
			try
			{
			}
			finally
			{
				Finestre.FinPresenta.Close();
				System.Windows.Forms.Application.Exit();
			}
		}

		private void FinPresentazione_Load(object sender, System.EventArgs e)
		{
			if (Finestre.FinWork != null)
			{
				// The DEMO suffix and the image from IL_PresAttesa are used only when FinWork
				// already exists.
				this.PB_Img.Image = Finestre.FinWork.IL_PresAttesa.Images[0];
				Lb_Info.Text = Trd.Trad("Caricamento£Loading");
                Lb_Versione.Text = String.Format(Trd.Trad("Versione {0} ({1}){2}£Version {0} ({1}){2}"), DatiApplicazione.Versione, DatiApplicazione.Build, ((Protezione.Demo == 1) ? " DEMO" : ""));
                
			}
			else
			{
				Lb_Info.Text = Trd.Trad("Inizializzazione£Starting");
				Lb_Versione.Text = String.Format(Trd.Trad("Versione {0} ({1})£Version {0} ({1})"),DatiApplicazione.Versione, DatiApplicazione.Build);
			}
			//
			Rectangle screen = Screen.PrimaryScreen.Bounds;
			int height = screen.Height;
			int width = screen.Width;
			// Centre on the primary screen. This overrides the scaled Location set in the
			// constructor.
			this.Left = width / 2 - this.Width / 2;
			this.Top = height / 2 - this.Height / 2;
			//
			TmrCaricaLavoro.Enabled = true;
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// The timer interval is 5000 ms, so the splash closes about 5 s after Load.
			Close();
			TmrCaricaLavoro.Enabled = false;
		}
	}
}
