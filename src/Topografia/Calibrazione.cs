/*
 * Lets the user pair reference points from a shared point array with known points and fits a
 * four-parameter plane transform (scale, rotation and two offsets) between their two coordinate
 * pairs by least squares. On load the array in DatiLavoro.DatiRotazioneRaster is copied into a
 * DataTable shown in a DataGrid. A floating TextBox is laid over the current cell for editing, and
 * a timer writes its text back once the cell moves. Two buttons open modal dialogs whose chosen
 * point fills the name and the first coordinate pair of the selected row. The calibrate image
 * reads every grid row back into the shared array, runs the fit and shows the parameters; on
 * confirmation it writes computed coordinates and deviations into the grid and closes with
 * CloseAll set to true.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using welveVan.Varie;
using welveVan.Libretto;

namespace welveVan.Topografia
{
    public class Calibrazione : System.Windows.Forms.Form
    {
        /// <summary>
        /// Reports how the form closed: set to true only after an accepted calibration in
        /// PB_Calibra_Click, and to false by PB_Chiudi_Click.
        /// </summary>
        public bool CloseAll = false;
        /// <summary>
        /// Backs the grid through a DataView. Columns 0 and 1 are strings and 2 to 8 are doubles,
        /// and the other handlers address them by these indexes.
        /// </summary>
        private System.Data.DataTable dt;
        private System.Windows.Forms.DataGrid DG_DatiRaster;
        /// <summary>
        /// Enabled on the first cell change and disabled before every Close call below, so its Tick
        /// handler stops touching the grid and Cella once the form is closing.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Editor laid over the current grid cell; its position is compared against the cell bounds
        /// in timer1_Tick to tell when the cell has moved.
        /// </summary>
        private System.Windows.Forms.TextBox Cella;
        private System.Windows.Forms.Button BT_Libretto;
        /// <summary>
        /// Created once in the constructor and released in Dispose, which assumes the constructor
        /// has run.
        /// </summary>
        private Graphics g;
        /// <summary>
        /// Scales a 240 by 320 reference layout to the screen with integer arithmetic: on a 480 by
        /// 640 screen the width is 240*480/240 = 480 and the height is 22*640/320 = 44.
        /// </summary>
        private Rectangle Testata = new Rectangle(0, 0, (240 * DatiApplicazione.SchermoLarghezza) / 240, (22 * DatiApplicazione.SchermoAltezza) / 320);
        /// <summary>
        /// Replaced by the sender in TextBoxHaveFocus; ComboBoxDaModificare below is replaced the
        /// same way in ComboBoxHaveFocus.
        /// </summary>
        private TextBox TextBoxDaModificare = new TextBox();
        private ComboBox ComboBoxDaModificare = new ComboBox();
        private Button button4;
        private Label label1;
        private System.ComponentModel.IContainer components;
        private PictureBox PB_Calibra;
        private PictureBox PB_Chiudi;

        public Calibrazione()
        {
            this.InitializeComponent();
            // g lives as long as the form, because Dispose calls g.Dispose without checking for
            // null.
            g = this.CreateGraphics();
        }

        /// <summary>
        /// Pulisce le risorse in uso.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // g is released before base.Dispose.
            g.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Calibrazione));
            this.DG_DatiRaster = new System.Windows.Forms.DataGrid();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.Cella = new System.Windows.Forms.TextBox();
            this.BT_Libretto = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.PB_Calibra = new System.Windows.Forms.PictureBox();
            this.PB_Chiudi = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.DG_DatiRaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Calibra)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Chiudi)).BeginInit();
            this.SuspendLayout();
            // 
            // DG_DatiRaster
            // 
            this.DG_DatiRaster.DataMember = "";
            this.DG_DatiRaster.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DG_DatiRaster.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.DG_DatiRaster.Location = new System.Drawing.Point(6, 12);
            this.DG_DatiRaster.Name = "DG_DatiRaster";
            this.DG_DatiRaster.Size = new System.Drawing.Size(962, 388);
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
            this.Cella.Location = new System.Drawing.Point(7, 43);
            this.Cella.Name = "Cella";
            this.Cella.Size = new System.Drawing.Size(80, 29);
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
            this.BT_Libretto.Location = new System.Drawing.Point(21, 490);
            this.BT_Libretto.Name = "BT_Libretto";
            this.BT_Libretto.Size = new System.Drawing.Size(228, 31);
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
            this.button4.Location = new System.Drawing.Point(21, 453);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(228, 31);
            this.button4.TabIndex = 1;
            this.button4.Text = "GRAPHIC";
            this.button4.UseVisualStyleBackColor = false;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.label1.Location = new System.Drawing.Point(17, 415);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(310, 35);
            this.label1.TabIndex = 5;
            this.label1.Text = "Select the associated point by:";
            // 
            // PB_Calibra
            // 
            this.PB_Calibra.Image = ((System.Drawing.Image)(resources.GetObject("PB_Calibra.Image")));
            this.PB_Calibra.Location = new System.Drawing.Point(834, 465);
            this.PB_Calibra.Name = "PB_Calibra";
            this.PB_Calibra.Size = new System.Drawing.Size(64, 64);
            this.PB_Calibra.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PB_Calibra.TabIndex = 6;
            this.PB_Calibra.TabStop = false;
            this.PB_Calibra.Click += new System.EventHandler(this.PB_Calibra_Click);
            // 
            // PB_Chiudi
            // 
            this.PB_Chiudi.Image = ((System.Drawing.Image)(resources.GetObject("PB_Chiudi.Image")));
            this.PB_Chiudi.Location = new System.Drawing.Point(904, 465);
            this.PB_Chiudi.Name = "PB_Chiudi";
            this.PB_Chiudi.Size = new System.Drawing.Size(64, 64);
            this.PB_Chiudi.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PB_Chiudi.TabIndex = 7;
            this.PB_Chiudi.TabStop = false;
            this.PB_Chiudi.Click += new System.EventHandler(this.PB_Chiudi_Click);
            // 
            // Calibrazione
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
            this.Name = "Calibrazione";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.Calibrazione_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DG_DatiRaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Calibra)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Chiudi)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Loads the shared point array into a new table, binds the grid to it, and sizes each
        /// column relative to the screen width.
        /// </summary>
        private void Calibrazione_Load(object sender, System.EventArgs e)
        {

            label1.Text = Trd.Trad("Seleziona il punto da associare da:£Sellect the associatd point by:");

            button4.Text = Trd.Trad("GRAFICA£GRAPHIC");
            BT_Libretto.Text = Trd.Trad("LIBRETTO£PROJECT");

            // The column captions produced here are reused verbatim as keys into GridColumnStyles
            // below, so each pair of strings must stay identical.
            dt = new DataTable();
            dt.Columns.Add(new DataColumn("Numero", typeof(string)));
            dt.Columns.Add(new DataColumn(Trd.Trad("Nome£Name"), typeof(string)));
            dt.Columns.Add(new DataColumn(Trd.Trad("Nord Cat.£Cad. North"), typeof(double)));
            dt.Columns.Add(new DataColumn(Trd.Trad("Est Cat.£Cad. East"), typeof(double)));
            dt.Columns.Add(new DataColumn(Trd.Trad("Nord Calc.£Calc. North"), typeof(double)));
            dt.Columns.Add(new DataColumn(Trd.Trad("Est Calc.£Calc. East"), typeof(double)));
            dt.Columns.Add(new DataColumn(Trd.Trad("PX Nord£PX North"), typeof(double)));
            dt.Columns.Add(new DataColumn(Trd.Trad("PX Est£PX East"), typeof(double)));
            dt.Columns.Add(new DataColumn(Trd.Trad("Scarto£Deviation"), typeof(double)));

            DataRow r;
            // One row is added per entry up to NumPtXRotazRaster; with a count of 0 the table
            // stays empty.
            for (int i = 0; i < DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster; i++)
            {
                r = dt.NewRow();
                r[0] = DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].Numero;
                r[1] = DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].Nome;
                r[2] = DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].NordCatast;
                r[3] = DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].EstCatast;
                r[4] = DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].NordCalc;
                r[5] = DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].EstCalc;
                r[6] = DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].NordLib;
                r[7] = DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].EstLib;
                r[8] = DatiLavoro.DatiRotazioneRaster.DatiRototRaster[i].Scarto;
                dt.Rows.Add(r);
            }
            DG_DatiRaster.DataSource = new DataView(dt);
            DG_DatiRaster.TableStyles.Add(new DataGridTableStyle());
            // Widths scale from a 240-pixel reference: on a 480-pixel-wide screen 15*480/240 gives
            // 30 and 20*480/240 gives 40.
            DG_DatiRaster.TableStyles[0].GridColumnStyles["Numero"].Width = (15 * DatiApplicazione.SchermoLarghezza) / 240;
            DG_DatiRaster.TableStyles[0].GridColumnStyles[Trd.Trad("Nome£Name")].Width = (15 * DatiApplicazione.SchermoLarghezza) / 240;
            DG_DatiRaster.TableStyles[0].GridColumnStyles[Trd.Trad("Nord Cat.£Cad. North")].Width = (20 * DatiApplicazione.SchermoLarghezza) / 240;
            DG_DatiRaster.TableStyles[0].GridColumnStyles[Trd.Trad("Est Cat.£Cad. East")].Width = (20 * DatiApplicazione.SchermoLarghezza) / 240;
            DG_DatiRaster.TableStyles[0].GridColumnStyles[Trd.Trad("Nord Calc.£Calc. North")].Width = (20 * DatiApplicazione.SchermoLarghezza) / 240;
            DG_DatiRaster.TableStyles[0].GridColumnStyles[Trd.Trad("Est Calc.£Calc. East")].Width = (20 * DatiApplicazione.SchermoLarghezza) / 240;
            DG_DatiRaster.TableStyles[0].GridColumnStyles[Trd.Trad("PX Nord£PX North")].Width = (15 * DatiApplicazione.SchermoLarghezza) / 240;
            DG_DatiRaster.TableStyles[0].GridColumnStyles[Trd.Trad("PX Est£PX East")].Width = (15 * DatiApplicazione.SchermoLarghezza) / 240;
            DG_DatiRaster.TableStyles[0].GridColumnStyles[Trd.Trad("Scarto£Deviation")].Width = (20 * DatiApplicazione.SchermoLarghezza) / 240;

            DG_DatiRaster.CurrentRowIndex = 0;
        }

        /// <summary>
        /// Detects that the current cell is no longer where Cella was placed, for example after
        /// scrolling. It then commits Cella's text to that cell according to the column type and
        /// hides the editor. Any exception only hides the editor.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                Rectangle rect = DG_DatiRaster.GetCellBounds(SettaggiGlobali.CurrentRowNumber, SettaggiGlobali.CurrentColumnNumber);
                // The offsets +4 and -1 and the grid's Top must match those used when Cella is
                // placed in DG_DatiRaster_CurrentCellChanged. Otherwise every tick sees a mismatch
                // and hides the editor. For a cell at Left 100, Cella.Left is expected to be 104.
                if ((rect.Left + 4 != Cella.Left) | (rect.Top + DG_DatiRaster.Top - 1 != Cella.Top))
                {
                    if (dt.Columns[DG_DatiRaster.CurrentCell.ColumnNumber].DataType == Type.GetType("System.String"))
                        DG_DatiRaster[DG_DatiRaster.CurrentCell.RowNumber, DG_DatiRaster.CurrentCell.ColumnNumber] = Cella.Text;
                    if (dt.Columns[DG_DatiRaster.CurrentCell.ColumnNumber].DataType == Type.GetType("System.Int32"))
                        DG_DatiRaster[DG_DatiRaster.CurrentCell.RowNumber, DG_DatiRaster.CurrentCell.ColumnNumber] = Stringhe.ToInt(Cella.Text);
                    if (dt.Columns[DG_DatiRaster.CurrentCell.ColumnNumber].DataType == Type.GetType("System.Double"))
                        DG_DatiRaster[DG_DatiRaster.CurrentCell.RowNumber, DG_DatiRaster.CurrentCell.ColumnNumber] = Stringhe.ToDouble(Cella.Text);
                    Cella.Visible = false;
                }
            }
            catch (Exception) { Cella.Visible = false; }

        }

        /// <summary>
        /// Opens the editor on the newly selected cell. It records the cell in SettaggiGlobali,
        /// copies the cell value into Cella as text, and positions and sizes Cella over the cell
        /// bounds.
        /// </summary>
        private void DG_DatiRaster_CurrentCellChanged(object sender, EventArgs e)
        {
            // A row number equal to Rows.Count is the empty append line below the last table row;
            // no editor is opened there.
            if (dt.Rows.Count == DG_DatiRaster.CurrentCell.RowNumber)
                return;

            if (dt.Rows.Count == 0)
                return;

            // The timer starts only after a real cell has been selected, so its first Tick already
            // has valid row and column numbers in SettaggiGlobali.
            if (!timer1.Enabled)
                timer1.Enabled = true;


            // The last position is stored only while both values are still negative, so once set
            // it keeps the first cell visited.
            if ((SettaggiGlobali.LastColumnNumber < 0) & (SettaggiGlobali.LastRowNumber < 0))
            {
                SettaggiGlobali.LastColumnNumber = DG_DatiRaster.CurrentCell.ColumnNumber;
                SettaggiGlobali.LastRowNumber = DG_DatiRaster.CurrentCell.RowNumber;
            }
            SettaggiGlobali.CurrentRowNumber = DG_DatiRaster.CurrentCell.RowNumber;
            SettaggiGlobali.CurrentColumnNumber = DG_DatiRaster.CurrentCell.ColumnNumber;

            // Setting Cella.Text raises Cella_TextChanged, which writes the same value straight
            // back into the new current cell.
            if (dt.Columns[DG_DatiRaster.CurrentCell.ColumnNumber].DataType == Type.GetType("System.String"))
                Cella.Text = (string)DG_DatiRaster[SettaggiGlobali.CurrentRowNumber, SettaggiGlobali.CurrentColumnNumber];
            if (dt.Columns[SettaggiGlobali.CurrentColumnNumber].DataType == Type.GetType("System.Int32"))
            {
                Int32 i = (Int32)DG_DatiRaster[SettaggiGlobali.CurrentRowNumber, SettaggiGlobali.CurrentColumnNumber];
                Cella.Text = i.ToString();
            }
            if (dt.Columns[SettaggiGlobali.CurrentColumnNumber].DataType == Type.GetType("System.Double"))
            {
                // The unboxing cast needs an actual double in the cell; a DBNull there throws.
                double dd = (double)DG_DatiRaster[SettaggiGlobali.CurrentRowNumber, SettaggiGlobali.CurrentColumnNumber];
                Cella.Text = dd.ToString();
            }

            // GetCellBounds is relative to the grid, so the grid's Top is added for the vertical
            // position. For a grid at Top 12 and a cell rectangle at Top 30, Cella.Top becomes 41,
            // and it is drawn 2 pixels wider and taller than the cell.
            Rectangle rect = DG_DatiRaster.GetCellBounds(SettaggiGlobali.CurrentRowNumber, SettaggiGlobali.CurrentColumnNumber);
            Cella.Left = rect.Left + 4;
            Cella.Top = rect.Top + DG_DatiRaster.Top - 1;
            Cella.Width = rect.Width + 2;
            Cella.Height = rect.Height + 2;
            Cella.Visible = true;
        }

        /// <summary>
        /// Writes the editor text into the current cell on every change, converting it to the
        /// column's type, so the table follows each keystroke.
        /// </summary>
        private void Cella_TextChanged(object sender, EventArgs e)
        {
            if (dt.Columns[DG_DatiRaster.CurrentCell.ColumnNumber].DataType == Type.GetType("System.String"))
                DG_DatiRaster[DG_DatiRaster.CurrentCell.RowNumber, DG_DatiRaster.CurrentCell.ColumnNumber] = Cella.Text;
            if (dt.Columns[DG_DatiRaster.CurrentCell.ColumnNumber].DataType == Type.GetType("System.Int32"))
                DG_DatiRaster[DG_DatiRaster.CurrentCell.RowNumber, DG_DatiRaster.CurrentCell.ColumnNumber] = Stringhe.ToInt(Cella.Text);
            if (dt.Columns[DG_DatiRaster.CurrentCell.ColumnNumber].DataType == Type.GetType("System.Double"))
                DG_DatiRaster[DG_DatiRaster.CurrentCell.RowNumber, DG_DatiRaster.CurrentCell.ColumnNumber] = Stringhe.ToDouble(Cella.Text);
        }

        /// <summary>
        /// Lets the user pick a known point from a FinVisualLibretto dialog, preselected by the
        /// Numero of the current row. On return, the point's name and its north and east values
        /// fill columns 1, 2 and 3 of that row.
        /// </summary>
        private void BT_Libretto_Click(object sender, EventArgs e)
        {
            if (Cella.Visible)
                Cella.Visible = false;

            if (DG_DatiRaster.CurrentRowIndex >= 0)
            {
                // The shared reference in Finestre is disposed and replaced, so each click works
                // on a fresh dialog.
                if (Finestre.VisualizzaLibretto != null)
                    Finestre.VisualizzaLibretto.Dispose();
                Finestre.VisualizzaLibretto = new welveVan.Libretto.FinVisualLibretto();

                // Must be set before ShowDialog so the dialog opens on the matching point.
                Finestre.VisualizzaLibretto.Seleziona = DG_DatiRaster[DG_DatiRaster.CurrentRowIndex, 0].ToString();
                Finestre.VisualizzaLibretto.ShowDialog();
                string sNord = Convert.ToString(Finestre.VisualizzaLibretto.Nord);
                string sEst = Convert.ToString(Finestre.VisualizzaLibretto.Est);
                string NomePt = Finestre.VisualizzaLibretto.NomePunto;
                // The results are read before Dispose, since the dialog is not used afterwards.
                Finestre.VisualizzaLibretto.Dispose();
                // An empty name means no point was chosen, and the row is left unchanged. North
                // and east are passed as strings to double columns.
                if (NomePt != "")
                {
                    DG_DatiRaster[DG_DatiRaster.CurrentRowIndex, 1] = NomePt;
                    DG_DatiRaster[DG_DatiRaster.CurrentRowIndex, 2] = sNord;
                    DG_DatiRaster[DG_DatiRaster.CurrentRowIndex, 3] = sEst;
                }
            }
            else
            {
                MessageBox.Show(Trd.Trad("Selezionare una riga della tabella prima di impostare il punto noto£Select a table row before setting the known point"), Trd.Trad("Operazione Terminata£Finished Operation"));
            }
        }
        /// <summary>
        /// Same flow as BT_Libretto_Click using a SelezioneDaGrafica dialog, but with no
        /// preselection. EstPt goes to column 3 and NordPt to column 2.
        /// </summary>
        private void button4_Click(object sender, System.EventArgs e)
        {
            if (Cella.Visible)
                Cella.Visible = false;

            if (DG_DatiRaster.CurrentRowIndex >= 0)
            {
                if (Finestre.FinSelezionaDaGrafica != null)
                    Finestre.FinSelezionaDaGrafica.Dispose();
                Finestre.FinSelezionaDaGrafica = new SelezioneDaGrafica();
                Finestre.FinSelezionaDaGrafica.ShowDialog();
                string sE = Finestre.FinSelezionaDaGrafica.EstPt;
                string sN = Finestre.FinSelezionaDaGrafica.NordPt;
                string sNomePt = Finestre.FinSelezionaDaGrafica.NomePt;
                Finestre.FinSelezionaDaGrafica.Dispose();
                if (sNomePt != "")
                {
                    DG_DatiRaster[DG_DatiRaster.CurrentRowIndex, 1] = sNomePt;
                    DG_DatiRaster[DG_DatiRaster.CurrentRowIndex, 2] = sN;
                    DG_DatiRaster[DG_DatiRaster.CurrentRowIndex, 3] = sE;
                }
            }
            else
            {
                MessageBox.Show(Trd.Trad("Selezionare una riga della tabella prima di impostare il punto noto£Select a table row before setting the known point"), Trd.Trad("Operazione Terminata£Finished Operation"));
            }

        }
        /// <summary>
        /// Stores the TextBox that last received focus; the cast throws if the handler is attached
        /// to any other control type.
        /// </summary>
        private void TextBoxHaveFocus(Object sender, EventArgs e)
        {
            TextBoxDaModificare = (TextBox)sender;
        }

        private void ComboBoxHaveFocus(Object sender, EventArgs e)
        {
            ComboBoxDaModificare = (ComboBox)sender;
        }

        /// <summary>
        /// Fits N = n0 + alfa*n + beta*e and E = e0 - beta*n + alfa*e. Here N and E are columns 2
        /// and 3, and n and e are columns 6 and 7, all with weight 1. Weighted means center both
        /// sets. Then alfa = (sum dN*dn + dE*de) / sum(dn^2 + de^2) and beta = (sum dN*de - dE*dn)
        /// over the same denominator. The user confirms the result before it is applied.
        /// </summary>
        private void PB_Calibra_Click(object sender, EventArgs e)
        {
            // Editing is disabled while the calibration runs. It is enabled again when the fit
            // fails or the result is declined, since the form then stays open.
            Cella.Enabled = false;

            if (Cella.Visible)
                Cella.Visible = false;

            double sommaNordPesato = 0;
            double sommaEstPesato = 0;
            double surfaceEst = 0;
            double surfaceNord = 0;
            double sommapesi = 0;
            double somma1 = 0;
            double somma2 = 0;
            double somma3 = 0;
            double somma4 = 0;
            double somma5 = 0;
            double somma6 = 0;

            double nordCatLoc;
            double estCatLoc;
            double nordLoc;
            double estLoc;
            double mediaNordPesata;
            double mediaEstPesata;
            double mediaNordLocPesata;
            double mediaEstLocPesata;

            Double num;

            // The shared array is rebuilt from the grid, so edits made in the grid and rows filled
            // by the dialogs reach the shared data here.
            DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster = 0;   // setta il numero di punti della rototraslazione

            for (int k = 0; k < dt.Rows.Count; k++)    // carica i dati
            {
                DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].Numero = DG_DatiRaster[k, 0].ToString();
                DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].Nome = DG_DatiRaster[k, 1].ToString();
                DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].NordCatast = Convert.ToDouble(DG_DatiRaster[k, 2].ToString());
                DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].EstCatast = Convert.ToDouble(DG_DatiRaster[k, 3].ToString());
                DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].NordCalc = Convert.ToDouble(DG_DatiRaster[k, 4].ToString());
                DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].EstCalc = Convert.ToDouble(DG_DatiRaster[k, 5].ToString());
                DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].NordLib = Convert.ToDouble(DG_DatiRaster[k, 6].ToString());
                DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].EstLib = Convert.ToDouble(DG_DatiRaster[k, 7].ToString());
                // Every point gets weight 1, so the weighted means below are plain averages.
                DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].Peso = 1;
                DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].Scarto = Convert.ToDouble(DG_DatiRaster[k, 8].ToString());

                num = DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].Peso;
                estCatLoc = DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].EstCatast;
                nordCatLoc = DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].NordCatast;
                estLoc = DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].EstLib;
                nordLoc = DatiLavoro.DatiRotazioneRaster.DatiRototRaster[DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster].NordLib;
                sommaEstPesato = sommaEstPesato + (estCatLoc * num);
                sommaNordPesato = sommaNordPesato + (nordCatLoc * num);
                surfaceEst = surfaceEst + (estLoc * num);
                surfaceNord = surfaceNord + (nordLoc * num);
                sommapesi = sommapesi + num;
                DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster++;

            }
            mediaEstPesata = Matematica.dividi(sommaEstPesato, sommapesi, 0);
            mediaNordPesata = Matematica.dividi(sommaNordPesato, sommapesi, 0);
            mediaEstLocPesata = Matematica.dividi(surfaceEst, sommapesi, 0);
            mediaNordLocPesata = Matematica.dividi(surfaceNord, sommapesi, 0);

            // Worked example: local points (0,0) and (10,0) mapped to (100,200) and (100,220). The
            // means are (5,0) and (100,210), giving somma3 = 50 and somma6 = 100, with the other
            // sums 0. That yields elxa = 0 and elxb = -2.
            for (int j = 0; j < DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster; j++)
            {

                num = DatiLavoro.DatiRotazioneRaster.DatiRototRaster[j].Peso;
                double prodNord = DatiLavoro.DatiRotazioneRaster.DatiRototRaster[j].NordCatast - mediaNordPesata;
                double prodEst = DatiLavoro.DatiRotazioneRaster.DatiRototRaster[j].EstCatast - mediaEstPesata;
                double prodNordLoc = DatiLavoro.DatiRotazioneRaster.DatiRototRaster[j].NordLib - mediaNordLocPesata;
                double prodEstLoc = DatiLavoro.DatiRotazioneRaster.DatiRototRaster[j].EstLib - mediaEstLocPesata;

                double v1 = prodNord * prodNordLoc * num;
                double v2 = prodEst * prodEstLoc * num;
                double v3 = prodNordLoc * prodNordLoc * num;
                double v4 = prodEstLoc * prodEstLoc * num;
                double v5 = prodNord * prodEstLoc * num;
                double v6 = prodEst * prodNordLoc * num;

                somma1 = somma1 + v1;
                somma2 = somma2 + v2;
                somma3 = somma3 + v3;
                somma4 = somma4 + v4;
                somma5 = somma5 + v5;
                somma6 = somma6 + v6;
            }
            DatiLavoro.DatiRotazioneRaster.elxa = Matematica.dividi((somma1 + somma2), (somma3 + somma4), 0);
            DatiLavoro.DatiRotazioneRaster.elxb = Matematica.dividi((somma5 - somma6), (somma3 + somma4), 0);
            // Both coefficients at zero means no scale or rotation was found. For instance, with a
            // single point every centered difference is 0, so all six sums are 0. Editing is
            // re-enabled and the form stays open.
            if (DatiLavoro.DatiRotazioneRaster.elxa == 0 & DatiLavoro.DatiRotazioneRaster.elxb == 0)
            {
                MessageBox.Show(Trd.Trad("Attenzione!!\n Impossibile effettuare il calcolo\n\nVerificare che i punti noti siano almeno 2 e che il peso attribuito sia esatto£Caution!!\n Unable to compute\n\nVerify that data points are at least 2 and that the weight given is correct"), DatiApplicazione.Titolo);
                Cella.Enabled = true;
                return;
            }
            DatiLavoro.DatiRotazioneRaster.elxab = Math.Sqrt(Math.Pow(DatiLavoro.DatiRotazioneRaster.elxa, 2) + Math.Pow(DatiLavoro.DatiRotazioneRaster.elxb, 2));
            double barl = 0;
            // With barl at 0, Math.Pow returns 1, so alfa and beta equal elxa and elxb and scala
            // equals elxab. In the example above scala is 2.
            DatiLavoro.DatiRotazioneRaster.alfa = DatiLavoro.DatiRotazioneRaster.elxa / Math.Pow(DatiLavoro.DatiRotazioneRaster.elxab, barl);
            DatiLavoro.DatiRotazioneRaster.beta = DatiLavoro.DatiRotazioneRaster.elxb / Math.Pow(DatiLavoro.DatiRotazioneRaster.elxab, barl);
            DatiLavoro.DatiRotazioneRaster.scala = Math.Sqrt(Math.Pow(DatiLavoro.DatiRotazioneRaster.alfa, 2) + Math.Pow(DatiLavoro.DatiRotazioneRaster.beta, 2));

            // The offsets move the local mean onto the other mean. In the example, n0 = 100 - 0*5
            // - (-2)*0 = 100 and e0 = 210 + (-2)*5 - 0*0 = 200, which maps local (10,0) to
            // (100,220).
            DatiLavoro.DatiRotazioneRaster.n0 = mediaNordPesata - (DatiLavoro.DatiRotazioneRaster.alfa * mediaNordLocPesata) -
                (DatiLavoro.DatiRotazioneRaster.beta * mediaEstLocPesata);
            DatiLavoro.DatiRotazioneRaster.e0 = mediaEstPesata + (DatiLavoro.DatiRotazioneRaster.beta * mediaNordLocPesata) -
                (DatiLavoro.DatiRotazioneRaster.alfa * mediaEstLocPesata);
            // The factor 200/π converts a radian angle into gon, and the result is taken from 400.
            DatiLavoro.DatiRotazioneRaster.rot = 400 - Solutore.Cal_Azip(0, 0, DatiLavoro.DatiRotazioneRaster.beta, DatiLavoro.DatiRotazioneRaster.alfa) * 200 / Math.PI;

            double Resso = 0;
            double Rirro = 0;

            // The four means are rounded to three decimals through a formatted string before the
            // residuals are computed; n0 and e0 above already used the unrounded values.
            mediaEstLocPesata = Stringhe.fval(String.Format("{0:F3}", mediaEstLocPesata).Trim());
            mediaNordLocPesata = Stringhe.fval(String.Format("{0:F3}", mediaNordLocPesata).Trim());
            mediaEstPesata = Stringhe.fval(String.Format("{0:F3}", mediaEstPesata).Trim());
            mediaNordPesata = Stringhe.fval(String.Format("{0:F3}", mediaNordPesata).Trim());

            // p1 and p2 are the east and north residuals of each centered, transformed point
            // against its centered target. For local (0,0) in the example, p1 = 0 - (-5)(-2) -
            // (-10) = 0. Scarto is their Euclidean length.
            for (int k = 0; k < DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster; k++)
            {
                double p1 = (DatiLavoro.DatiRotazioneRaster.DatiRototRaster[k].EstLib - mediaEstLocPesata) * DatiLavoro.DatiRotazioneRaster.alfa -
                    (DatiLavoro.DatiRotazioneRaster.DatiRototRaster[k].NordLib - mediaNordLocPesata) * DatiLavoro.DatiRotazioneRaster.beta -
                    (DatiLavoro.DatiRotazioneRaster.DatiRototRaster[k].EstCatast - mediaEstPesata);
                double p2 = (DatiLavoro.DatiRotazioneRaster.DatiRototRaster[k].NordLib - mediaNordLocPesata) * DatiLavoro.DatiRotazioneRaster.alfa +
                    (DatiLavoro.DatiRotazioneRaster.DatiRototRaster[k].EstLib - mediaEstLocPesata) * DatiLavoro.DatiRotazioneRaster.beta -
                    (DatiLavoro.DatiRotazioneRaster.DatiRototRaster[k].NordCatast - mediaNordPesata);
                Resso = Resso + p1;
                Rirro = Rirro + p2;
                DatiLavoro.DatiRotazioneRaster.DatiRototRaster[k].ScartoN = Math.Abs(p2);
                DatiLavoro.DatiRotazioneRaster.DatiRototRaster[k].ScartoE = Math.Abs(p1);
                DatiLavoro.DatiRotazioneRaster.DatiRototRaster[k].Scarto = Math.Sqrt((p2) * (p2) + (p1) * (p1));
            }
            string messaggio = "";
            // Shows scala, rot, n0 and e0 and asks the user whether to apply them.
            messaggio = String.Format(Trd.Trad("Var. di scala: 1:{0:F5}\nRotazione assi:\n{1:F4} g.\nNord di origine: {2:F3}\nEst di origine: {3:F3}\nProcedere?£Scale Dev.: 1:{0:F5}\nRotation axis:\n{1:F4} g.\nNorth of origin: {2:F3}\nEast of origin: {3:F3}\nProceed?"), DatiLavoro.DatiRotazioneRaster.scala, DatiLavoro.DatiRotazioneRaster.rot, DatiLavoro.DatiRotazioneRaster.n0,
            DatiLavoro.DatiRotazioneRaster.e0);
            if (MessageBox.Show(messaggio, Trd.Trad("Rototraslazione immagine raster£Raster map rototranslation"),
            MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // On confirmation, each point's computed coordinates use the uncentered formula
                // with n0 and e0. They are written to grid columns 4 and 5, with the deviation in
                // column 8.
                DatiLavoro.DatiRotazioneRaster.RBRaster_Fai = true;
                for (int k = 0; k < DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster; k++)
                {
                    DatiLavoro.DatiRotazioneRaster.DatiRototRaster[k].NordCalc = DatiLavoro.DatiRotazioneRaster.n0 + DatiLavoro.DatiRotazioneRaster.alfa *
                        DatiLavoro.DatiRotazioneRaster.DatiRototRaster[k].NordLib +
                        DatiLavoro.DatiRotazioneRaster.beta * DatiLavoro.DatiRotazioneRaster.DatiRototRaster[k].EstLib;
                    DG_DatiRaster[k, 4] = DatiLavoro.DatiRotazioneRaster.DatiRototRaster[k].NordCalc;

                    DatiLavoro.DatiRotazioneRaster.DatiRototRaster[k].EstCalc = DatiLavoro.DatiRotazioneRaster.e0 - DatiLavoro.DatiRotazioneRaster.beta *
                        DatiLavoro.DatiRotazioneRaster.DatiRototRaster[k].NordLib +
                        DatiLavoro.DatiRotazioneRaster.alfa * DatiLavoro.DatiRotazioneRaster.DatiRototRaster[k].EstLib;
                    DG_DatiRaster[k, 5] = DatiLavoro.DatiRotazioneRaster.DatiRototRaster[k].EstCalc;
                    DG_DatiRaster[k, 8] = DatiLavoro.DatiRotazioneRaster.DatiRototRaster[k].Scarto;
                }
            }
            else
            {
                // On refusal, the computed values and deviations in the shared array are zeroed
                // and the form stays open for further edits. The grid columns 4, 5 and 8 keep
                // whatever they showed before.
                for (int k = 0; k < DatiLavoro.DatiRotazioneRaster.NumPtXRotazRaster; k++)
                {
                    DatiLavoro.DatiRotazioneRaster.DatiRototRaster[k].NordCalc = 0;
                    DatiLavoro.DatiRotazioneRaster.DatiRototRaster[k].EstCalc = 0;
                    DatiLavoro.DatiRotazioneRaster.DatiRototRaster[k].Scarto = 0;
                    DatiLavoro.DatiRotazioneRaster.DatiRototRaster[k].ScartoE = 0;
                    DatiLavoro.DatiRotazioneRaster.DatiRototRaster[k].ScartoN = 0;
                }
                DatiLavoro.DatiRotazioneRaster.RBRaster_Fai = false;
                Cella.Enabled = true;
                return;
            }

            // Only the confirmed path reaches this point. The timer is stopped before closing so
            // Tick cannot act on the grid during shutdown.
            if (DatiLavoro.DatiRotazioneRaster.RBRaster_Fai)
            {
                timer1.Enabled = false;
                CloseAll = true;
                this.Close();
            }
        }

        /// <summary>
        /// Closes without calibrating and leaves CloseAll false; this handler does not change the
        /// shared array.
        /// </summary>
        private void PB_Chiudi_Click(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            CloseAll = false;
            this.Close();
        }
    }
}
