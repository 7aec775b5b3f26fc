/*
 * Shows the DXF rotation-translation control points held in DatiLavoro.DatiRotazioneDXF in an
 * editable grid. It lets the user attach a known point to a row, either from the project book or
 * by picking it graphically. It then fits a weighted least-squares similarity transform from PX to
 * cadastral coordinates. The Load handler copies the shared point array into dt, and edits pass
 * through a floating TextBox laid over the current cell, with a timer that commits and hides it
 * once the cell no longer lines up. PB_Calibra_Click reads the grid back into the shared array and
 * computes scale, rotation and origin; on confirmation it writes the calculated coordinates, calls
 * Function.CalibrateDXF and closes with CloseAll set.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using welveVan.Varie;
using welveVan.CAD;

namespace welveVan.Topografia
{
	/// <summary>
	/// The dialog has no control box, so PB_Chiudi and a confirmed calibration are the close paths
	/// in this class.
	/// </summary>
	public class CalibrazioneDXF : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set to true only after a confirmed calibration has been applied, and to false when the
        /// form is closed through PB_Chiudi, so the two exits can be told apart after Close.
        /// </summary>
        public bool CloseAll = false;
        /// <summary>
        /// Holds the last TextBox that got focus; it starts as a detached instance so it is never
        /// null, and TextBoxHaveFocus replaces it with Cella.
        /// </summary>
        private System.Windows.Forms.TextBox TextBoxDaModificare = new System.Windows.Forms.TextBox();
        private System.Windows.Forms.ComboBox ComboBoxDaModificare = new System.Windows.Forms.ComboBox();

		public CalibrazioneDXF()
		{
			InitializeComponent();
			// The Graphics comes from the form's window and is released in Dispose.
			g = this.CreateGraphics();
		}
		
		protected override void Dispose(bool disposing)
		{
			// g is not part of components, so base.Dispose would not release it; it is disposed
			// explicitly here.
			g.Dispose();
			base.Dispose(disposing);
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Cella starts hidden and is placed over the grid at runtime; timer1 gets no Interval here
		/// and stays disabled until the first cell change enables it.
		/// </summary>
		private void InitializeComponent() 
		{
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalibrazioneDXF));
            DG_DatiRaster = new System.Windows.Forms.DataGrid();
            timer1 = new System.Windows.Forms.Timer(components);
            Cella = new System.Windows.Forms.TextBox();
            BT_Libretto = new System.Windows.Forms.Button();
            button4 = new System.Windows.Forms.Button();
            label1 = new System.Windows.Forms.Label();
            PB_Chiudi = new System.Windows.Forms.PictureBox();
            PB_Calibra = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(DG_DatiRaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(PB_Chiudi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(PB_Calibra)).BeginInit();
            this.SuspendLayout();
            // 
            // DG_DatiRaster
            // 
            this.DG_DatiRaster.DataMember = "";
            this.DG_DatiRaster.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DG_DatiRaster.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.DG_DatiRaster.Location = new System.Drawing.Point(6, 12);
            this.DG_DatiRaster.Name = "DG_DatiRaster";
            this.DG_DatiRaster.Size = new System.Drawing.Size(962, 417);
            this.DG_DatiRaster.TabIndex = 4;
            this.DG_DatiRaster.CurrentCellChanged += new System.EventHandler(this.DG_DatiRaster_CurrentCellChanged);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Cella
            // 
            this.Cella.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cella.Location = new System.Drawing.Point(12, 47);
            this.Cella.Name = "Cella";
            this.Cella.Size = new System.Drawing.Size(82, 29);
            this.Cella.TabIndex = 3;
            this.Cella.Text = "textBox1";
            this.Cella.Visible = false;
            this.Cella.TextChanged += new System.EventHandler(this.Cella_TextChanged);
            this.Cella.GotFocus += new System.EventHandler(this.TextBoxHaveFocus);
            // 
            // BT_Libretto
            // 
            this.BT_Libretto.BackColor = System.Drawing.Color.White;
            this.BT_Libretto.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.BT_Libretto.ForeColor = System.Drawing.Color.Black;
            this.BT_Libretto.Location = new System.Drawing.Point(12, 500);
            this.BT_Libretto.Name = "BT_Libretto";
            this.BT_Libretto.Size = new System.Drawing.Size(228, 30);
            this.BT_Libretto.TabIndex = 2;
            this.BT_Libretto.Text = "PROJECT";
            this.BT_Libretto.UseVisualStyleBackColor = false;
            this.BT_Libretto.Click += new System.EventHandler(this.BT_Libretto_Click);
            // 
            // button4
            // 
            this.button4.BackColor = System.Drawing.Color.White;
            this.button4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.button4.ForeColor = System.Drawing.Color.Black;
            this.button4.Location = new System.Drawing.Point(12, 464);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(228, 30);
            this.button4.TabIndex = 1;
            this.button4.Text = "GRAPHIC";
            this.button4.UseVisualStyleBackColor = false;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(8, 432);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(394, 29);
            this.label1.TabIndex = 5;
            this.label1.Text = "Select the associated point by:";
            // 
            // PB_Chiudi
            // 
            this.PB_Chiudi.Image = ((System.Drawing.Image)(resources.GetObject("PB_Chiudi.Image")));
            this.PB_Chiudi.Location = new System.Drawing.Point(906, 465);
            this.PB_Chiudi.Name = "PB_Chiudi";
            this.PB_Chiudi.Size = new System.Drawing.Size(64, 64);
            this.PB_Chiudi.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PB_Chiudi.TabIndex = 7;
            this.PB_Chiudi.TabStop = false;
            this.PB_Chiudi.Click += new System.EventHandler(this.PB_Chiudi_Click);
            // 
            // PB_Calibra
            // 
            this.PB_Calibra.Image = ((System.Drawing.Image)(resources.GetObject("PB_Calibra.Image")));
            this.PB_Calibra.Location = new System.Drawing.Point(832, 465);
            this.PB_Calibra.Name = "PB_Calibra";
            this.PB_Calibra.Size = new System.Drawing.Size(64, 64);
            this.PB_Calibra.TabIndex = 6;
            this.PB_Calibra.TabStop = false;
            this.PB_Calibra.Click += new System.EventHandler(this.PB_Calibra_Click);
            // 
            // CalibrazioneDXF
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(980, 541);
            this.ControlBox = false;
            this.Controls.Add(this.PB_Chiudi);
            this.Controls.Add(this.PB_Calibra);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.BT_Libretto);
            this.Controls.Add(this.Cella);
            this.Controls.Add(this.DG_DatiRaster);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CalibrazioneDXF";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.Calibrazione_Load);
            ((System.ComponentModel.ISupportInitialize)(DG_DatiRaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(PB_Chiudi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(PB_Calibra)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.DataGrid DG_DatiRaster;
		/// <summary>
		/// Backing table for the grid; the handlers address its columns by position: 0 number, 1
		/// name, 2-3 cadastral north/east, 4-5 calculated north/east, 6-7 PX north/east, 8
		/// deviation.
		/// </summary>
		private System.Data.DataTable dt;
		/// <summary>
		/// Polls whether the current cell has moved away from Cella, so the editor can be committed
		/// and hidden.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		/// <summary>
		/// Floating editor laid over the current grid cell; each text change is written straight
		/// back to that cell.
		/// </summary>
		private System.Windows.Forms.TextBox Cella;
		private System.Windows.Forms.Button BT_Libretto;

		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Label label1;
		
		private System.Drawing.Graphics g;
		private System.Windows.Forms.PictureBox PB_Calibra;
		private System.Windows.Forms.PictureBox PB_Chiudi;
		private System.ComponentModel.IContainer components;

		
		/// <summary>
		/// Builds dt from the first NumPtXRotazDXF entries of the shared point array, binds it
		/// through a DataView and sizes each column as a fraction of the screen width.
		/// </summary>
		private void Calibrazione_Load(object sender, System.EventArgs e)
		{
			label1.Text=Trd.Trad("Selezionare il punto da associare da:£Select the associated point by:");
			button4.Text=Trd.Trad("GRAFICA£GRAPHIC");
			BT_Libretto.Text=Trd.Trad("LIBRETTO£PROJECT");

			dt=new DataTable();
			
			// The first column keeps a fixed name while the others use the Trd.Trad text; the
			// width lookups below must use exactly the same strings or the column style is not
			// found.
			dt.Columns.Add(new DataColumn("Numero", typeof(string)));
			dt.Columns.Add(new DataColumn(Trd.Trad("Nome£Name"), typeof(string)));
			dt.Columns.Add(new DataColumn(Trd.Trad("Nord Cat.£Cad. North"), typeof(double)));
			dt.Columns.Add(new DataColumn(Trd.Trad("Est Cat.£Cad. East"), typeof(double)));
			dt.Columns.Add(new DataColumn(Trd.Trad("Nord Calc.£Calc. North"), typeof(double)));
			dt.Columns.Add(new DataColumn(Trd.Trad("Est Calc.£Calc. East"), typeof(double)));
			dt.Columns.Add(new DataColumn(Trd.Trad("PX Nord£PX North"), typeof(double)));
			dt.Columns.Add(new DataColumn(Trd.Trad("PX Est£PX East"), typeof(double)));
			dt.Columns.Add(new DataColumn(Trd.Trad("Scarto£Deviation"), typeof(double)));
            DataRow NuovaRigaDaInserire;
            for (int i=0;i<DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF;i++)
			{ 
				NuovaRigaDaInserire = dt.NewRow();
				NuovaRigaDaInserire[0]=DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].Numero;
				NuovaRigaDaInserire[1]=DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].Nome;
				NuovaRigaDaInserire[2]=DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].NordCatast;
				NuovaRigaDaInserire[3]=DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].EstCatast;
				NuovaRigaDaInserire[4]=DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].NordCalc;
				NuovaRigaDaInserire[5]=DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].EstCalc;
				NuovaRigaDaInserire[6]=DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].NordLib;
				NuovaRigaDaInserire[7]=DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].EstLib;
				NuovaRigaDaInserire[8]=DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].Scarto;
				dt.Rows.Add(NuovaRigaDaInserire);
			}
			DG_DatiRaster.DataSource = new DataView(dt);
			DG_DatiRaster.TableStyles.Add(new DataGridTableStyle());
			// Widths use integer arithmetic, multiplying before dividing: with SchermoLarghezza
			// 1024, 15*1024/240 gives 64 and 20*1024/240 gives 85, where dividing first would give
			// 60 and 80.
			DG_DatiRaster.TableStyles[0].GridColumnStyles["Numero"].Width = 15*DatiApplicazione.SchermoLarghezza/240;
			DG_DatiRaster.TableStyles[0].GridColumnStyles[Trd.Trad("Nome£Name")].Width = 15*DatiApplicazione.SchermoLarghezza/240;
			DG_DatiRaster.TableStyles[0].GridColumnStyles[Trd.Trad("Nord Cat.£Cad. North")].Width = 20*DatiApplicazione.SchermoLarghezza/240;
			DG_DatiRaster.TableStyles[0].GridColumnStyles[Trd.Trad("Est Cat.£Cad. East")].Width = 20*DatiApplicazione.SchermoLarghezza/240;
			DG_DatiRaster.TableStyles[0].GridColumnStyles[Trd.Trad("Nord Calc.£Calc. North")].Width = 20*DatiApplicazione.SchermoLarghezza/240;
			DG_DatiRaster.TableStyles[0].GridColumnStyles[Trd.Trad("Est Calc.£Calc. East")].Width = 20*DatiApplicazione.SchermoLarghezza/240;
			DG_DatiRaster.TableStyles[0].GridColumnStyles[Trd.Trad("PX Nord£PX North")].Width = 15*DatiApplicazione.SchermoLarghezza/240;
			DG_DatiRaster.TableStyles[0].GridColumnStyles[Trd.Trad("PX Est£PX East")].Width = 15*DatiApplicazione.SchermoLarghezza/240;
			DG_DatiRaster.TableStyles[0].GridColumnStyles[Trd.Trad("Scarto£Deviation")].Width = 15*DatiApplicazione.SchermoLarghezza/240;

            // Starts on the first row so the project and graphic buttons, which require
            // CurrentRowIndex >= 0, have a row to act on.
            DG_DatiRaster.CurrentRowIndex = 0;
		}

		/// <summary>
		/// Commits Cella and hides it once the current cell's bounds no longer line up with the
		/// editor, for example after the grid scrolls.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			try
			{
				Rectangle r =DG_DatiRaster.GetCellBounds(SettaggiGlobali.CurrentRowNumber,SettaggiGlobali.CurrentColumnNumber); 
				// The +4 and -1 offsets plus the grid's Top must match those used to place Cella
				// in DG_DatiRaster_CurrentCellChanged, otherwise the editor would be committed and
				// hidden on the tick right after being shown.
				if (!(r.Left+4==Cella.Left&r.Top+DG_DatiRaster.Top-1==Cella.Top))
				{
					// Cells are written according to the column's DataType. String-typed columns
					// receive the raw text and are not parsed.
					if(dt.Columns[DG_DatiRaster.CurrentCell.ColumnNumber].DataType==Type.GetType("System.String")) DG_DatiRaster[DG_DatiRaster.CurrentCell.RowNumber,
						DG_DatiRaster.CurrentCell.ColumnNumber]= Cella.Text;
				    if(dt.Columns[DG_DatiRaster.CurrentCell.ColumnNumber].DataType==Type.GetType("System.Int32")) DG_DatiRaster[DG_DatiRaster.CurrentCell.RowNumber,
						DG_DatiRaster.CurrentCell.ColumnNumber]= Stringhe.ToInt(Cella.Text);
					if(dt.Columns[DG_DatiRaster.CurrentCell.ColumnNumber].DataType==Type.GetType("System.Double")) DG_DatiRaster[DG_DatiRaster.CurrentCell.RowNumber,
						DG_DatiRaster.CurrentCell.ColumnNumber]= Stringhe.ToDouble(Cella.Text);


					Cella.Visible=false;
				}				
			}
			catch
			{
				// Any failure, such as asking bounds for a row that no longer exists, only hides
				// the editor without writing.
				Cella.Visible=false;				
			}

		}

		/// <summary>
		/// Places Cella over the newly current cell, loads it with the cell value and starts the
		/// polling timer.
		/// </summary>
		private void DG_DatiRaster_CurrentCellChanged(object sender, System.EventArgs e)
		{
			// A row index equal to the row count is the grid's append row at the bottom, which has
			// no DataRow behind it.
			if(dt.Rows.Count== DG_DatiRaster.CurrentCell.RowNumber)return;
			if(dt.Rows.Count==0)return;
			if(timer1.Enabled==false)timer1.Enabled=true;
			
			// The Last row and column are filled only the first time, while both still hold a
			// negative value.
			if (SettaggiGlobali.LastColumnNumber<0&SettaggiGlobali.LastRowNumber<0)
			{
				SettaggiGlobali.LastColumnNumber=DG_DatiRaster.CurrentCell.ColumnNumber;
				SettaggiGlobali.LastRowNumber=DG_DatiRaster.CurrentCell.RowNumber;
			}

			SettaggiGlobali.CurrentRowNumber=DG_DatiRaster.CurrentCell.RowNumber;
			SettaggiGlobali.CurrentColumnNumber=DG_DatiRaster.CurrentCell.ColumnNumber;
				
			// Setting Cella.Text raises Cella_TextChanged, which writes the value back into the
			// same cell, so loading a numeric cell is a round trip through ToString and Stringhe.
			if(dt.Columns[DG_DatiRaster.CurrentCell.ColumnNumber].DataType==Type.GetType("System.String")) Cella.Text=(string)DG_DatiRaster[SettaggiGlobali.CurrentRowNumber,SettaggiGlobali.CurrentColumnNumber];
			if(dt.Columns[SettaggiGlobali.CurrentColumnNumber].DataType==Type.GetType("System.Int32"))
			{
				int supInt=(int) DG_DatiRaster[SettaggiGlobali.CurrentRowNumber,SettaggiGlobali.CurrentColumnNumber];
				Cella.Text=supInt.ToString();
			}
			if(dt.Columns[SettaggiGlobali.CurrentColumnNumber].DataType==Type.GetType("System.Double"))
			{
				double supDouble=(double) DG_DatiRaster[SettaggiGlobali.CurrentRowNumber,SettaggiGlobali.CurrentColumnNumber];
				Cella.Text=supDouble.ToString();
			}

			// Cella belongs to the form, not the grid, so the grid's Top is added to the cell
			// bounds; width and height grow by 2 to cover the cell border.
			Rectangle r =DG_DatiRaster.GetCellBounds(SettaggiGlobali.CurrentRowNumber,SettaggiGlobali.CurrentColumnNumber); 
				
			Cella.Left=r.Left+4;
			Cella.Top=r.Top+DG_DatiRaster.Top-1;
			Cella.Width=r.Width+2;
			Cella.Height=r.Height+2;
			Cella.Visible=true;
		}

		private void Cella_TextChanged(object sender, System.EventArgs e)
		{
 			if(dt.Columns[DG_DatiRaster.CurrentCell.ColumnNumber].DataType==Type.GetType("System.String")) DG_DatiRaster[DG_DatiRaster.CurrentCell.RowNumber,
				DG_DatiRaster.CurrentCell.ColumnNumber]=Cella.Text;
			if(dt.Columns[DG_DatiRaster.CurrentCell.ColumnNumber].DataType==Type.GetType("System.Int32")) DG_DatiRaster[DG_DatiRaster.CurrentCell.RowNumber,
				DG_DatiRaster.CurrentCell.ColumnNumber]=Stringhe.ToInt(Cella.Text);
			if(dt.Columns[DG_DatiRaster.CurrentCell.ColumnNumber].DataType==Type.GetType("System.Double")) DG_DatiRaster[DG_DatiRaster.CurrentCell.RowNumber,
				DG_DatiRaster.CurrentCell.ColumnNumber]= Stringhe.ToDouble(Cella.Text);
		}


		/// <summary>
		/// Opens the project book dialog preselected on the current row's number and, if a point
		/// name comes back, copies name, north and east into columns 1-3.
		/// </summary>
		private void BT_Libretto_Click(object sender, System.EventArgs e)
		{
			if(Cella.Visible)Cella.Visible=false;
			if(DG_DatiRaster.CurrentRowIndex>=0)
			{
				// Finestre holds one shared instance; any previous one is disposed before a fresh
				// dialog replaces it.
				if (Finestre.VisualizzaLibretto!=null)Finestre.VisualizzaLibretto.Dispose();
				Finestre.VisualizzaLibretto=new Libretto.FinVisualLibretto();
				Finestre.VisualizzaLibretto.Seleziona=DG_DatiRaster[DG_DatiRaster.CurrentRowIndex,0].ToString();
				Finestre.VisualizzaLibretto.ShowDialog();
				// Results are copied out before Dispose; an empty NomePunto leaves the row
				// unchanged.
				string n=System.Convert.ToString(Finestre.VisualizzaLibretto.Nord);
				string e1=System.Convert.ToString(Finestre.VisualizzaLibretto.Est);
                string m=Finestre.VisualizzaLibretto.NomePunto;
				Finestre.VisualizzaLibretto.Dispose();
				if(m!="")
				{
					// Columns 2 and 3 are the cadastral north and east that PB_Calibra_Click uses
					// as target coordinates.
					DG_DatiRaster[DG_DatiRaster.CurrentRowIndex,1]=m;
					DG_DatiRaster[DG_DatiRaster.CurrentRowIndex,2]=n;
					DG_DatiRaster[DG_DatiRaster.CurrentRowIndex,3]=e1;
				}
			}
			else
			{
				MessageBox.Show(Trd.Trad("Selezionare una riga della tabella prima di impostare il punto noto£Select a table row before setting the known point"),Trd.Trad("Operazione Terminata£Finished operation"));
			}
		}

		/// <summary>
		/// Same flow as BT_Libretto_Click, but the point comes from SelezioneDaGrafica, which
		/// returns its coordinates as strings; an empty NomePt leaves the row unchanged.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
			if(Cella.Visible)Cella.Visible=false;
			if(DG_DatiRaster.CurrentRowIndex>=0)
			{
				if (Finestre.FinSelezionaDaGrafica!=null)Finestre.FinSelezionaDaGrafica.Dispose();
				Finestre.FinSelezionaDaGrafica=new SelezioneDaGrafica();
				Finestre.FinSelezionaDaGrafica.ShowDialog();

				string e1=Finestre.FinSelezionaDaGrafica.EstPt;
				string n=Finestre.FinSelezionaDaGrafica.NordPt;
			
				string Nom=Finestre.FinSelezionaDaGrafica.NomePt;
				Finestre.FinSelezionaDaGrafica.Dispose();

				if(Nom!="")
				{
					DG_DatiRaster[DG_DatiRaster.CurrentRowIndex,1]=Nom;
					DG_DatiRaster[DG_DatiRaster.CurrentRowIndex,2]=n;
					DG_DatiRaster[DG_DatiRaster.CurrentRowIndex,3]=e1;
				}
			}
			else
			{
				MessageBox.Show(Trd.Trad("Selezionare una riga della tabella prima di impostare il punto noto£Select a table row before setting the known point"),Trd.Trad("Operazione Terminata£Finished operation"));
			}
		}
        /// <summary>
        /// Remembers the focused TextBox; Cella is the one control wired to it in this form.
        /// </summary>
        private void TextBoxHaveFocus(object sender, EventArgs e) { TextBoxDaModificare = (TextBox)sender; }
        private void ComboBoxHaveFocus(object sender, EventArgs e) { ComboBoxDaModificare = (ComboBox)sender; }

        /// <summary>
        /// Reads every grid row back into DatiLavoro.DatiRotazioneDXF, fits a four-parameter
        /// similarity transform from PX (NordLib/EstLib) to cadastral coordinates by least squares,
        /// reports it and applies it if confirmed.
        /// </summary>
        private void PB_Calibra_Click(object sender, EventArgs e)
        {
            // Cella stays disabled during the fit and is re-enabled on each path that keeps the
            // form open.
            Cella.Enabled = false;
            if (Cella.Visible) Cella.Visible = false;

            // Weighted sums of the four coordinate sets and of products of their centred values,
            // filled by the two loops below.
            double sumWxea = 0, sumWxeb = 0, sumWxna = 0, sumWxnb = 0, sumXsWxsN = 0, sumYEsWxsN = 0, sumP = 0, sumP1 = 0, sumP2 = 0, sumNE = 0, sumEN = 0;
            double P, meanXs, meanYs, mXbN = 0, mXaB = 0;
            int j;

            double VNN = 0, VEE = 0, calcolo = 0, VNE = 0, VEN = 0;

            DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF = 0;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DatiLavoro.DatiRotazioneDXF.DatiRototDXF[DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF].Numero = DG_DatiRaster[i,0].ToString();
                DatiLavoro.DatiRotazioneDXF.DatiRototDXF[DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF].Nome = DG_DatiRaster[i, 1].ToString();
                DatiLavoro.DatiRotazioneDXF.DatiRototDXF[DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF].NordCatast = Convert.ToDouble(DG_DatiRaster[i, 2].ToString());
                DatiLavoro.DatiRotazioneDXF.DatiRototDXF[DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF].EstCatast = Convert.ToDouble(DG_DatiRaster[i, 3].ToString());
                
                DatiLavoro.DatiRotazioneDXF.DatiRototDXF[DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF].NordCalc = Convert.ToDouble(DG_DatiRaster[i, 4].ToString());
                DatiLavoro.DatiRotazioneDXF.DatiRototDXF[DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF].EstCalc = Convert.ToDouble(DG_DatiRaster[i, 5].ToString());

                DatiLavoro.DatiRotazioneDXF.DatiRototDXF[DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF].NordLib = Convert.ToDouble(DG_DatiRaster[i, 6].ToString());
                DatiLavoro.DatiRotazioneDXF.DatiRototDXF[DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF].EstLib = Convert.ToDouble(DG_DatiRaster[i, 7].ToString());
                // Every point gets weight 1, so the weighted means below are plain averages: east
                // values 10, 20 and 30 give sumP 3 and a mean of 20.
                DatiLavoro.DatiRotazioneDXF.DatiRototDXF[DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF].Peso = 1;

                DatiLavoro.DatiRotazioneDXF.DatiRototDXF[DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF].Scarto = Convert.ToDouble(DG_DatiRaster[i, 8].ToString());

                P = (DatiLavoro.DatiRotazioneDXF.DatiRototDXF[DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF].Peso);
                sumWxea = sumWxea + (DatiLavoro.DatiRotazioneDXF.DatiRototDXF[DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF].EstCatast * P);
                sumWxna = sumWxna + (DatiLavoro.DatiRotazioneDXF.DatiRototDXF[DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF].NordCatast * P);
                sumWxeb = sumWxeb + (DatiLavoro.DatiRotazioneDXF.DatiRototDXF[DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF].EstLib * P);
                sumWxnb = sumWxnb + (DatiLavoro.DatiRotazioneDXF.DatiRototDXF[DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF].NordLib * P);
                sumP = sumP + P;

                DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF = DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF + 1;
            }

            // meanXs and meanYs are the cadastral east and north centroids, mXaB and mXbN the PX
            // east and north centroids.
            meanXs = welveVan.Varie.Matematica.dividi(sumWxea, sumP, 0);
            meanYs = welveVan.Varie.Matematica.dividi(sumWxna, sumP, 0);
            mXaB = welveVan.Varie.Matematica.dividi(sumWxeb, sumP, 0);
            mXbN = welveVan.Varie.Matematica.dividi(sumWxnb, sumP, 0);

            // Centres each point on its centroid and accumulates cadastral-north times PX-north,
            // cadastral-east times PX-east, the PX squares, and the cross terms cadastral-north
            // times PX-east and cadastral-east times PX-north.
            for (j = 0; j < DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF; j++)
            {
                P = DatiLavoro.DatiRotazioneDXF.DatiRototDXF[j].Peso;

                VNN = DatiLavoro.DatiRotazioneDXF.DatiRototDXF[j].NordCatast - meanYs;
                VEE = DatiLavoro.DatiRotazioneDXF.DatiRototDXF[j].EstCatast - meanXs;

                VNE = DatiLavoro.DatiRotazioneDXF.DatiRototDXF[j].NordLib - mXbN;
                VEN = DatiLavoro.DatiRotazioneDXF.DatiRototDXF[j].EstLib - mXaB;

                calcolo = (VNN * VNE * P);
                sumXsWxsN = sumXsWxsN + calcolo;

                calcolo = (VEE * VEN * P);
                sumYEsWxsN = sumYEsWxsN + calcolo;

                calcolo = (VNE * VNE * P);
                sumP1 = sumP1 + calcolo;

                calcolo = (VEN * VEN * P);
                sumP2 = sumP2 + calcolo;

                calcolo = (VNN * VEN * P);
                sumNE = sumNE + calcolo;

                calcolo = (VEE * VNE * P);
                sumEN = sumEN + calcolo;
            }

            // elxa and elxb are a and b in N = n0 + a·n + b·e, E = e0 − b·n + a·e. Example: PX
            // (0,0),(0,10) matched to cadastral (100,200),(110,200) give centred PX east −5,+5 and
            // centred cadastral north −5,+5, so elxa = 0/50 = 0 and elxb = 50/50 = 1, a quarter
            // turn at unit scale.
            DatiLavoro.DatiRotazioneDXF.elxa = welveVan.Varie.Matematica.dividi((sumXsWxsN + sumYEsWxsN), (sumP1 + sumP2), 0);
            DatiLavoro.DatiRotazioneDXF.elxb = welveVan.Varie.Matematica.dividi(sumNE - sumEN, sumP1 + sumP2, 0);

            // Both coefficients zero means no usable fit; with a single point, for example, every
            // centred coordinate is 0 and so are both numerators.
            if (DatiLavoro.DatiRotazioneDXF.elxa == 0 && DatiLavoro.DatiRotazioneDXF.elxb == 0)
            {
                MessageBox.Show(Trd.Trad("Attenzione!!\n Impossibile effettuare il calcolo\n\nVerificare che i punti noti siano almeno 2 e che il peso attribuito sia esatto£Caution!!\n Unable to compute\n\nVerify that data points are at least 2 and that the weight given is correct"), DatiApplicazione.Titolo);
                Cella.Enabled = true;
            }
            else
            {
                DatiLavoro.DatiRotazioneDXF.elxab = Math.Sqrt(Math.Pow(DatiLavoro.DatiRotazioneDXF.elxa, 2) + Math.Pow(DatiLavoro.DatiRotazioneDXF.elxb, 2));
                int valpow = 0;
                // With valpow at 0 the divisor is 1, so alfa and beta equal elxa and elxb.
                DatiLavoro.DatiRotazioneDXF.alfa = DatiLavoro.DatiRotazioneDXF.elxa / Math.Pow(DatiLavoro.DatiRotazioneDXF.elxab, valpow);
                DatiLavoro.DatiRotazioneDXF.beta = DatiLavoro.DatiRotazioneDXF.elxb / Math.Pow(DatiLavoro.DatiRotazioneDXF.elxab, valpow);
                // scala is sqrt(a² + b²); in the example above it is 1.
                DatiLavoro.DatiRotazioneDXF.scala = Math.Sqrt(Math.Pow(DatiLavoro.DatiRotazioneDXF.alfa, 2) + Math.Pow(DatiLavoro.DatiRotazioneDXF.beta, 2));
                // The origin maps the PX centroid onto the cadastral one: in the example n0 = 105
                // − 0·0 − 1·5 = 100 and e0 = 200 + 1·0 − 0·5 = 200.
                DatiLavoro.DatiRotazioneDXF.n0 = meanYs - DatiLavoro.DatiRotazioneDXF.alfa * mXbN - DatiLavoro.DatiRotazioneDXF.beta * mXaB;
                DatiLavoro.DatiRotazioneDXF.e0 = meanXs + DatiLavoro.DatiRotazioneDXF.beta * mXbN - DatiLavoro.DatiRotazioneDXF.alfa * mXaB;
                // The rotation comes from Solutore.Cal_Azip on beta and alfa, scaled by 200/π and
                // negated; the confirmation message shows it in g.
                DatiLavoro.DatiRotazioneDXF.rot = -(Solutore.Cal_Azip(0, 0, DatiLavoro.DatiRotazioneDXF.beta, DatiLavoro.DatiRotazioneDXF.alfa) * 200 / Math.PI);

                double vnord;
                double vest;
                double sn = 0;
                double se = 0;

                // The centroids are rounded to three decimals through a formatted string before
                // the residuals use them.
                mXaB = Stringhe.fval((mXaB).ToString("F3").Trim());
                mXbN = Stringhe.fval((mXbN).ToString("F3").Trim());
                meanXs = Stringhe.fval((meanXs).ToString("F3").Trim());
                meanYs = Stringhe.fval((meanYs).ToString("F3").Trim());

                // Each residual maps the centred cadastral point back into PX space with the
                // inverse transform, dividing by scala squared, and compares it with the centred
                // PX point: vnord is the east-axis residual and vest the north-axis one, which is
                // why vest feeds ScartoN and vnord ScartoE. In the example both are 0.
                for (int i = 0; i < DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF; i++)
                {
                    vnord = -((DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].EstCatast - meanXs) * DatiLavoro.DatiRotazioneDXF.alfa + (DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].NordCatast - meanYs) * DatiLavoro.DatiRotazioneDXF.beta) / Math.Pow(DatiLavoro.DatiRotazioneDXF.scala, 2) + (DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].EstLib - mXaB);
                    vest = -((DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].NordCatast - meanYs) * DatiLavoro.DatiRotazioneDXF.alfa - (DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].EstCatast - meanXs) * DatiLavoro.DatiRotazioneDXF.beta) / Math.Pow(DatiLavoro.DatiRotazioneDXF.scala, 2) + (DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].NordLib - mXbN);
                    
                    sn = sn + vnord;
                    se = se + vest;
                    DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].ScartoN = Stringhe.fval((Math.Abs(vest)).ToString("F3"));
                    DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].ScartoE = Stringhe.fval((Math.Abs(vnord)).ToString("F3"));
                    // Scarto is the planar residual length in PX units, rounded to three decimals.
                    DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].Scarto = Stringhe.fval((Math.Sqrt(vest * vest + vnord * vnord)).ToString("F3"));
                }

                string MsgMessaggio = "";
                MsgMessaggio = string.Format(Trd.Trad("Var. di scala: 1:{0:F5}\nRotazione assi:\n{1:F4} g.\nNord di origine: {2:F3}\nEst di origine: {3:F3}\nProcedere?£Scale Dev.: 1:{0:F5}\nRotation axis:\n{1:F4} g.\nNorth of origin: {2:F3}\nEast of origin: {3:F3}\nProceed?"), DatiLavoro.DatiRotazioneDXF.scala, DatiLavoro.DatiRotazioneDXF.rot, DatiLavoro.DatiRotazioneDXF.n0, DatiLavoro.DatiRotazioneDXF.e0);


                // Yes applies the transform; any other answer clears the derived values and leaves
                // the form open.
                if (MessageBox.Show(MsgMessaggio, Trd.Trad("Rototraslazione DXF£DXF Rototranslation"), MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    
                    DatiLavoro.DatiRotazioneDXF.DXF_Calibrato = true;
                    for (int i = 0; i < DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF; i++)
                    {
                            // Calculated coordinates apply the forward transform to each PX point,
                            // rounded to three decimals, and are shown in grid columns 4, 5 and 8
                            // with the new deviation.
                            DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].NordCalc=System.Convert.ToDouble((String.Format("{0:F3}", DatiLavoro.DatiRotazioneDXF.n0 + DatiLavoro.DatiRotazioneDXF.alfa * DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].NordLib + DatiLavoro.DatiRotazioneDXF.beta * DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].EstLib)));
                            DG_DatiRaster[i,4]= DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].NordCalc;
                            DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].EstCalc = System.Convert.ToDouble((String.Format("{0:F3}", DatiLavoro.DatiRotazioneDXF.e0 - DatiLavoro.DatiRotazioneDXF.beta * DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].NordLib + DatiLavoro.DatiRotazioneDXF.alfa * DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].EstLib)));
                            DG_DatiRaster[i,5]= DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].EstCalc;
                            DG_DatiRaster[i,8]= DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].Scarto;
                    
                    }

                }
                else
                {
                    // The values are zeroed in the shared array only; the grid keeps what it
                    // currently shows.
                    for (int i = 0; i < DatiLavoro.DatiRotazioneDXF.NumPtXRotazDXF; i++)
                    {
                        //Se non effettuo la rototraslazione devo riazzzerare tutto... Per lo meno Vest, Vnord e calcolati
                        DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].NordCalc = 0;
                        DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].EstCalc = 0;
                        
                        DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].Scarto = 0;
                        DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].ScartoE = 0;
                        DatiLavoro.DatiRotazioneDXF.DatiRototDXF[i].ScartoN = 0;
                    }
                    DatiLavoro.DatiRotazioneDXF.DXF_Calibrato = false;
                    Cella.Enabled = true;
                    return;

                }

                // Reached only after a confirmed fit, so the flag is true here; polling stops
                // before Function.CalibrateDXF runs and the form closes with CloseAll set.
                if (DatiLavoro.DatiRotazioneDXF.DXF_Calibrato)
                {
                    timer1.Enabled = false;
                    Function.CalibrateDXF();
                    CloseAll = true;
                    Close();
                }
            }
            
        }

        /// <summary>
        /// Closes without calibrating; CloseAll false tells this exit apart from a confirmed
        /// calibration.
        /// </summary>
        private void PB_Chiudi_Click(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            CloseAll = false;
            Close();
        }
	}
}
