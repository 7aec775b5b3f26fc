/*
 * Windows Forms dialog that previews computed new points and then appends them to the shared field
 * book DatiLavoro.Libretto under a chosen station. Before showing it, a caller sets
 * TitoloOperazione, the public reference coordinates and NuoviPunti, which holds one '|'-separated
 * string per point. On load, the station combo is bound to the book's Tipo "1" rows and the note
 * combos to Note.txt. Picking a station stores its local coordinates in Pt_E_st/Pt_N_st and
 * proposes numbers for P and Q. For the operation titles it recognises, the preview button builds
 * LN, PT and NPT records for a fresh SoloGrafica window. The insert button turns each point into a
 * polar reading from the station and writes it into the book after that station's readings.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using welveVan;
using welveVan.Topografia;

namespace welveVan.NuoviPunti {
	/// <summary> 
	/// Riepiloghi geometria progetto
	/// </summary>
	public class Riepilogo2 : System.Windows.Forms.Form {
    private Button button4;
    private Button button6;
    private Button button5;
    private Label label2;
    public Label label14;
    public Label label13;
    private Label label12;
    private ComboBox CB_NuoviPuntiStazione;
    private Label Lb_Descr;
    private TextBox TB_HPrisma;
    public Label label1;
    public Label label3;
    public ComboBox CB_NuoviPuntiNoteP;
    /// <summary>
    /// Only the P name and P note feed the rows written by button6_Click. The Q combos are read
    /// only by the preview's non-empty check and by the station handler, which fills both names.
    /// </summary>
    public ComboBox CB_NuoviPunti_NomePuntoP;
    public ComboBox CB_NuoviPunti_NomePuntoQ;
    public ComboBox CB_NuoviPuntiNoteQ;
    private System.Windows.Forms.Panel Pnl_Message;
    private System.Windows.Forms.Label LB_Message;
    private System.Windows.Forms.Button BT_Ok;
    /// <summary>
    /// Created in the constructor and released in Dispose, so it lives as long as the form.
    /// </summary>
    private System.Drawing.Graphics g;
    /// <summary>
    /// Selects the branch in both the preview and the insert handler by exact string comparison,
    /// and is copied into Lb_Descr on load. A title matching none of the branches makes both
    /// buttons do nothing beyond their station checks.
    /// </summary>
    public string TitoloOperazione = "";
    /// <summary>
    /// Each entry is a '|'-separated string read with Stringhe.TokenF. Fields 1, 2 and 3 are E, N
    /// and elevation. For "ALLINEAMENTO E SQUADRO", fields 4 and 5 are the name and note, and
    /// fields 6 and 7 are a second E/N pair.
    /// </summary>
    public ArrayList NuoviPunti = new ArrayList();
    /// <summary>
    /// Reference points supplied by the caller. They are only read here, as endpoints and markers
    /// in the preview.
    /// </summary>
    public Double Pt_E_1 = 0, Pt_N_1 = 0;
    public Double Pt_E_2 = 0, Pt_N_2 = 0;
    public Double Pt_E_3 = 0, Pt_N_3 = 0;
    public Double Pt_E_4 = 0, Pt_N_4 = 0;
    /// <summary>
    /// Local E/N of the selected station, written by CB_NuoviPuntiStazione_SelectedIndexChanged.
    /// They stay 0 until a station with that name is found.
    /// </summary>
    public Double Pt_E_st = 0, Pt_N_st = 0;
    /// <summary>
    /// Filled by ImpostaDatiPerSalvataggio for each inserted point and copied into that row's
    /// Dato1..Dato3.
    /// </summary>
    public Double DatiLib_1 = 0, DatiLib_2 = 0, DatiLib_3 = 0;
    /// <summary>
    /// Scales a 240x320 reference layout to the screen size in DatiApplicazione. For example, a
    /// screen height of 640 gives a height of 22 * 640 / 320 = 44.
    /// </summary>
    private System.Drawing.Rectangle	Testata = new Rectangle(0, 0,	240 * DatiApplicazione.SchermoLarghezza / 240, 22 * DatiApplicazione.SchermoAltezza / 320);
    /// <summary>
    /// Reassigned by TextBoxHaveFocus to whichever text box last got focus. The initial instance is
    /// only a placeholder until then.
    /// </summary>
    private System.Windows.Forms.TextBox	TextBoxDaModificare = new TextBox();
    private System.Windows.Forms.ComboBox	ComboBoxDaModificare = new System.Windows.Forms.ComboBox ();
		
		/// <summary>
		/// Graphics is created after InitializeComponent, so it belongs to the fully built form.
		/// </summary>
		public Riepilogo2() {
			InitializeComponent();
			g = this.CreateGraphics();
		}

    /// <summary>
    /// The Graphics from the constructor is released before the base form disposes its controls.
    /// </summary>
    protected override void Dispose( bool disposing ) {
			g.Dispose();
			base.Dispose( disposing );
		}


// ************************************
// *   INIZIALIZE COMPONENT
// ************************************
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(Riepilogo2));
      this.button4 = new System.Windows.Forms.Button();
      this.button6 = new System.Windows.Forms.Button();
      this.button5 = new System.Windows.Forms.Button();
      this.TB_HPrisma = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.label14 = new System.Windows.Forms.Label();
      this.CB_NuoviPuntiNoteP = new System.Windows.Forms.ComboBox();
      this.label13 = new System.Windows.Forms.Label();
      this.CB_NuoviPunti_NomePuntoP = new System.Windows.Forms.ComboBox();
      this.label12 = new System.Windows.Forms.Label();
      this.CB_NuoviPuntiStazione = new System.Windows.Forms.ComboBox();
      this.Lb_Descr = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.CB_NuoviPunti_NomePuntoQ = new System.Windows.Forms.ComboBox();
      this.label3 = new System.Windows.Forms.Label();
      this.CB_NuoviPuntiNoteQ = new System.Windows.Forms.ComboBox();
      this.Pnl_Message = new System.Windows.Forms.Panel();
      this.BT_Ok = new System.Windows.Forms.Button();
      this.LB_Message = new System.Windows.Forms.Label();
      this.Pnl_Message.SuspendLayout();
      this.SuspendLayout();
      // 
      // button4
      // 
      this.button4.BackColor = System.Drawing.Color.White;
      this.button4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.button4.ForeColor = System.Drawing.Color.Black;
      this.button4.Location = new System.Drawing.Point(8, 280);
      this.button4.Name = "button4";
      this.button4.Size = new System.Drawing.Size(259, 34);
      this.button4.TabIndex = 7;
      this.button4.Text = "Anteprima";
      this.button4.UseVisualStyleBackColor = false;
      this.button4.Click += new System.EventHandler(this.button4_Click);
      // 
      // button6
      // 
      this.button6.BackColor = System.Drawing.Color.White;
      this.button6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.button6.ForeColor = System.Drawing.Color.Black;
      this.button6.Location = new System.Drawing.Point(8, 320);
      this.button6.Name = "button6";
      this.button6.Size = new System.Drawing.Size(259, 34);
      this.button6.TabIndex = 8;
      this.button6.Text = "Inserisci Punti";
      this.button6.UseVisualStyleBackColor = false;
      this.button6.Click += new System.EventHandler(this.button6_Click);
      // 
      // button5
      // 
      this.button5.BackColor = System.Drawing.Color.White;
      this.button5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.button5.ForeColor = System.Drawing.Color.Black;
      this.button5.Location = new System.Drawing.Point(8, 360);
      this.button5.Name = "button5";
      this.button5.Size = new System.Drawing.Size(259, 34);
      this.button5.TabIndex = 9;
      this.button5.Text = "Chiudi";
      this.button5.UseVisualStyleBackColor = false;
      this.button5.Click += new System.EventHandler(this.button5_Click);
      // 
      // TB_HPrisma
      // 
      this.TB_HPrisma.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.TB_HPrisma.Location = new System.Drawing.Point(423, 167);
      this.TB_HPrisma.Name = "TB_HPrisma";
      this.TB_HPrisma.Size = new System.Drawing.Size(180, 29);
      this.TB_HPrisma.TabIndex = 10;
      this.TB_HPrisma.Text = "1.50";
      this.TB_HPrisma.GotFocus += new System.EventHandler(this.TextBoxHaveFocus);
      // 
      // label2
      // 
      this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label2.ForeColor = System.Drawing.Color.White;
      this.label2.Location = new System.Drawing.Point(4, 167);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(409, 29);
      this.label2.TabIndex = 11;
      this.label2.Text = "Prism H.";
      // 
      // label14
      // 
      this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label14.ForeColor = System.Drawing.Color.White;
      this.label14.Location = new System.Drawing.Point(4, 202);
      this.label14.Name = "label14";
      this.label14.Size = new System.Drawing.Size(409, 32);
      this.label14.TabIndex = 13;
      this.label14.Text = "Nota P:";
      // 
      // CB_NuoviPuntiNoteP
      // 
      this.CB_NuoviPuntiNoteP.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.CB_NuoviPuntiNoteP.Location = new System.Drawing.Point(423, 202);
      this.CB_NuoviPuntiNoteP.Name = "CB_NuoviPuntiNoteP";
      this.CB_NuoviPuntiNoteP.Size = new System.Drawing.Size(180, 32);
      this.CB_NuoviPuntiNoteP.TabIndex = 14;
      // 
      // label13
      // 
      this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label13.ForeColor = System.Drawing.Color.White;
      this.label13.Location = new System.Drawing.Point(4, 91);
      this.label13.Name = "label13";
      this.label13.Size = new System.Drawing.Size(409, 32);
      this.label13.TabIndex = 15;
      this.label13.Text = "Name P:";
      // 
      // CB_NuoviPunti_NomePuntoP
      // 
      this.CB_NuoviPunti_NomePuntoP.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.CB_NuoviPunti_NomePuntoP.Location = new System.Drawing.Point(423, 91);
      this.CB_NuoviPunti_NomePuntoP.Name = "CB_NuoviPunti_NomePuntoP";
      this.CB_NuoviPunti_NomePuntoP.Size = new System.Drawing.Size(180, 32);
      this.CB_NuoviPunti_NomePuntoP.TabIndex = 16;
      // 
      // label12
      // 
      this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label12.ForeColor = System.Drawing.Color.White;
      this.label12.Location = new System.Drawing.Point(4, 53);
      this.label12.Name = "label12";
      this.label12.Size = new System.Drawing.Size(409, 32);
      this.label12.TabIndex = 17;
      this.label12.Text = "Oc. point:";
      // 
      // CB_NuoviPuntiStazione
      // 
      this.CB_NuoviPuntiStazione.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.CB_NuoviPuntiStazione.Location = new System.Drawing.Point(423, 53);
      this.CB_NuoviPuntiStazione.Name = "CB_NuoviPuntiStazione";
      this.CB_NuoviPuntiStazione.Size = new System.Drawing.Size(180, 32);
      this.CB_NuoviPuntiStazione.TabIndex = 18;
      this.CB_NuoviPuntiStazione.SelectedIndexChanged += new System.EventHandler(this.CB_NuoviPuntiStazione_SelectedIndexChanged);
      // 
      // Lb_Descr
      // 
      this.Lb_Descr.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Lb_Descr.ForeColor = System.Drawing.Color.White;
      this.Lb_Descr.Location = new System.Drawing.Point(8, 9);
      this.Lb_Descr.Name = "Lb_Descr";
      this.Lb_Descr.Size = new System.Drawing.Size(595, 32);
      this.Lb_Descr.TabIndex = 6;
      this.Lb_Descr.Text = "DESCRIZIONE NUOVI PUNTI";
      this.Lb_Descr.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // label1
      // 
      this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label1.ForeColor = System.Drawing.Color.White;
      this.label1.Location = new System.Drawing.Point(4, 129);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(380, 32);
      this.label1.TabIndex = 4;
      this.label1.Text = "Name Q:";
      // 
      // CB_NuoviPunti_NomePuntoQ
      // 
      this.CB_NuoviPunti_NomePuntoQ.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.CB_NuoviPunti_NomePuntoQ.Location = new System.Drawing.Point(423, 129);
      this.CB_NuoviPunti_NomePuntoQ.Name = "CB_NuoviPunti_NomePuntoQ";
      this.CB_NuoviPunti_NomePuntoQ.Size = new System.Drawing.Size(180, 32);
      this.CB_NuoviPunti_NomePuntoQ.TabIndex = 5;
      // 
      // label3
      // 
      this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label3.ForeColor = System.Drawing.Color.White;
      this.label3.Location = new System.Drawing.Point(4, 240);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(409, 32);
      this.label3.TabIndex = 1;
      this.label3.Text = "Note Q:";
      // 
      // CB_NuoviPuntiNoteQ
      // 
      this.CB_NuoviPuntiNoteQ.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.CB_NuoviPuntiNoteQ.Location = new System.Drawing.Point(423, 240);
      this.CB_NuoviPuntiNoteQ.Name = "CB_NuoviPuntiNoteQ";
      this.CB_NuoviPuntiNoteQ.Size = new System.Drawing.Size(180, 32);
      this.CB_NuoviPuntiNoteQ.TabIndex = 2;
      // 
      // Pnl_Message
      // 
      this.Pnl_Message.BackColor = System.Drawing.Color.Gray;
      this.Pnl_Message.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.Pnl_Message.Controls.Add(this.BT_Ok);
      this.Pnl_Message.Controls.Add(this.LB_Message);
      this.Pnl_Message.Location = new System.Drawing.Point(663, 114);
      this.Pnl_Message.Name = "Pnl_Message";
      this.Pnl_Message.Size = new System.Drawing.Size(404, 133);
      this.Pnl_Message.TabIndex = 19;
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
      this.LB_Message.Location = new System.Drawing.Point(3, 31);
      this.LB_Message.Name = "LB_Message";
      this.LB_Message.Size = new System.Drawing.Size(60, 24);
      this.LB_Message.TabIndex = 0;
      this.LB_Message.Text = "label4";
      // 
      // Riepilogo2
      // 
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.ClientSize = new System.Drawing.Size(619, 406);
      this.ControlBox = false;
      this.Controls.Add(this.Pnl_Message);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.CB_NuoviPuntiNoteQ);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.CB_NuoviPunti_NomePuntoQ);
      this.Controls.Add(this.Lb_Descr);
      this.Controls.Add(this.button4);
      this.Controls.Add(this.button6);
      this.Controls.Add(this.button5);
      this.Controls.Add(this.TB_HPrisma);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label14);
      this.Controls.Add(this.CB_NuoviPuntiNoteP);
      this.Controls.Add(this.label13);
      this.Controls.Add(this.CB_NuoviPunti_NomePuntoP);
      this.Controls.Add(this.label12);
      this.Controls.Add(this.CB_NuoviPuntiStazione);
      this.ForeColor = System.Drawing.Color.White;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "Riepilogo2";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Load += new System.EventHandler(this.Riepilogo1_Load);
      this.Pnl_Message.ResumeLayout(false);
      this.Pnl_Message.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
        
// ************************************
// *   CARICA COMBO
// ************************************
    private void CaricaCombo() {
	    // Binds the station combo first. The two note combos are bound only when Note.txt exists;
	    // otherwise a message is shown and they stay empty.
	    System.Data.DataTable	DT_NuoviPuntiStazione = new System.Data.DataTable();

	    // Carica gli archivi
	    DT_NuoviPuntiStazione = CreaDT_DatiStazioni();

	    // Nuovi punti Stazioni
	    CB_NuoviPuntiStazione.DisplayMember = Trd.Trad("Stazione£Occupied Point");
	    // DisplayMember uses the same translated text as the column name built in
	    // CreaDT_DatiStazioni. The two strings must stay identical for the binding to find the
	    // column.
	    CB_NuoviPuntiStazione.DataSource = DT_NuoviPuntiStazione;

	    // Nuovi punti Note
	    if (!(System.IO.File.Exists(SettaggiGlobali.DirProgramma + "Note.txt"))) MessageBox.Show(Trd.Trad("Impossibile caricare l'archivio delle note: file inesistente£Unable to load notes file: It doesn't exist"),DatiApplicazione.Titolo);
	    else {
		    // DirProgramma is joined to the file name by plain concatenation, so it is expected to
		    // end with a path separator.
		    System.Data.DataTable DT_Note = new System.Data.DataTable();

		    DT_Note = CreaDT_NoteTipol(SettaggiGlobali.DirProgramma + "Note.txt");
		    CB_NuoviPuntiNoteP.DisplayMember = Trd.Trad("Nota£Note");
		    CB_NuoviPuntiNoteP.DataSource = DT_Note;
				
		    CB_NuoviPuntiNoteQ.DisplayMember = Trd.Trad("Nota£Note");
		    // Each note combo gets its own table, so their selections stay independent.
		    CB_NuoviPuntiNoteQ.DataSource = DT_Note.Copy();
	    }
    }
	
    /// <summary>
    /// Builds a one-column table of station names. Row 0 is blank, followed by every Libretto row
    /// of Tipo "1" in book order. A name that occurs twice in the book is listed twice, and the
    /// handlers below act on the first matching row.
    /// </summary>
    private System.Data.DataTable CreaDT_DatiStazioni() {
	    // Creazione del DataTable utilizzato dalla Combo delle stazioni
	    System.Data.DataTable	DT_Temp = new System.Data.DataTable();
	    System.Data.DataColumn	DC_Temp = new System.Data.DataColumn(Trd.Trad("Stazione£Occupied Point"));

	    // Station names are not limited in length in this table.
	    DC_Temp.MaxLength = -1;
	    DT_Temp.Columns.Add(DC_Temp);

	    // La prima stazione è sempre ""
	    System.Data.DataRow	DR_Temp = DT_Temp.NewRow();

	    DR_Temp[Trd.Trad("Stazione£Occupied Point")] = "";
	    DT_Temp.Rows.Add(DR_Temp);

	    // Scans only the first NumPtRil slots, the part of Libretto currently in use.
	    for (int Posto = 0; Posto < DatiLavoro.NumPtRil ; Posto++) {		
		    if (DatiLavoro.Libretto[Posto].Tipo == "1") {
			    System.Data.DataRow	DR_1 = DT_Temp.NewRow();
			    DR_1[Trd.Trad("Stazione£Occupied Point")] = DatiLavoro.Libretto[Posto].Nome.ToString();
			    DT_Temp.Rows.Add(DR_1);
		    }
	    }

	    return DT_Temp;
    }
	
    /// <summary>
    /// Builds the note list from a text file. Row 0 is blank so a point can be left without a note,
    /// then one row per file line.
    /// </summary>
    private System.Data.DataTable CreaDT_NoteTipol(string PathFile) {
	    //Creazione del DataTable utilizzato dalla Combo delle Note
	    System.Data.DataTable	DT_NoteTipol = new System.Data.DataTable();
	    System.Data.DataColumn	DC_Note = new System.Data.DataColumn(Trd.Trad("Nota£Note"));
	    // A column MaxLength makes the DataTable reject any value longer than 50 characters when
	    // it is assigned.
	    DC_Note.MaxLength = 50;
	    DT_NoteTipol.Columns.Add(DC_Note);
			
	    System.IO.StreamReader	Leggi = new System.IO.StreamReader(PathFile);
	    string	Legge = "";

	    System.Data.DataRow Nota_Def = DT_NoteTipol.NewRow();
	    Nota_Def[Trd.Trad("Nota£Note")] = "";
	    DT_NoteTipol.Rows.Add(Nota_Def);
	
	    // Each line contributes field 2 of its ':'-separated parts, as Stringhe.TokenF counts
	    // them. Every line adds a row, blank lines included.
	    while ((Legge = Leggi.ReadLine()) != null) {		
		    System.Data.DataRow	DR_Nota = DT_NoteTipol.NewRow();
		    DR_Nota[Trd.Trad("Nota£Note")] = Stringhe.TokenF(Legge, ":", 2);
		    DT_NoteTipol.Rows.Add(DR_Nota);
	    }
			
	    // The reader is closed only after the whole file has been read into the table.
	    Leggi.Close();
	    return DT_NoteTipol;
    }
	
		
    /// <summary>
    /// Translates the labels first. Each text given to Trd.Trad holds an Italian and an English
    /// variant separated by '£'.
    /// </summary>
    private void Riepilogo1_Load(object sender, System.EventArgs e) {
	    label13.Text = Trd.Trad("Nome Pt: £Name Pt:");
	    label1.Text = Trd.Trad("Nome Q: £Name Q:");
	    label12.Text = Trd.Trad("Oc Pt: £Pt. Occup.:");
	    label2.Text = Trd.Trad("H. Prisma: £Prism. H:");
	    label14.Text = Trd.Trad("Nota Pt: £Note Pt:");
	    label3.Text = Trd.Trad("Nota Q: £Note Q:");

	    // After binding, the station combo shows the blank first row. With that text the selection
	    // handler finds no station and leaves the name boxes as they are.
	    CaricaCombo();
	    Lb_Descr.Text = this.TitoloOperazione;
    }

    /// <summary>
    /// Closes the dialog without touching the field book.
    /// </summary>
    private void button5_Click(object sender, System.EventArgs e) {
	    this.Close();
    }

    /// <summary>
    /// Finds the selected station in the book and keeps its coordinates. It then looks through the
    /// rows up to the next station for integer names and proposes the next two numbers for P and Q.
    /// </summary>
    private void CB_NuoviPuntiStazione_SelectedIndexChanged(object sender, System.EventArgs e) {
	    bool	trovata = false;
	    int		Max = 0;
	    int		Temp_Stringa = 0;
			
	    for (int k = 0; k < DatiLavoro.NumPtRil ; k++) {
		    // Once the station is found, the following rows are its readings, up to the next Tipo
		    // "1" row.
		    if (trovata) {
			    if (DatiLavoro.Libretto[k].Tipo == "1") break;	//ultima cella in cui scrivere
			    else {
				    try {					
					    Temp_Stringa = Convert.ToInt32(DatiLavoro.Libretto[k].Nome);
										
					    // Names that are multiples of 100 are not counted. With readings 501, 503
					    // and 600, 600 is ignored and Max becomes 503.
					    if (Temp_Stringa % 100 == 0) continue;

					    // Max starts at 0, so zero or negative names never raise it, and 0 later
					    // means no usable reading was found.
					    if (Max < Temp_Stringa) Max = Temp_Stringa;
				    }
				    catch {}//no good: vertice
			    }
		    }
		    else {
			    // Rows before the station are ignored; trovata switches the scan into reading
			    // mode.
			    if (DatiLavoro.Libretto[k].Tipo == "1" && DatiLavoro.Libretto[k].Nome == this.CB_NuoviPuntiStazione.Text) {
				    Pt_E_st = DatiLavoro.Libretto[k].EST_LOC;
				    Pt_N_st = DatiLavoro.Libretto[k].NORD_LOC;
				    trovata = true;
			    }
		    }
	    }

	    try {		
		    // With no usable readings, numbering continues from the station name itself: station
		    // "500" gives P 501 and Q 502. If that name is not an integer, for example the blank
		    // row, the exception is swallowed and both boxes keep their text.
		    if (Max == 0) Max = Convert.ToInt32(this.CB_NuoviPuntiStazione.Text) + 1;
		    else Max += 1;

		    // Q is always one more than P. For example, readings up to 503 give P 504 and Q 505.
		    this.CB_NuoviPunti_NomePuntoP.Text = Max.ToString();
		    this.CB_NuoviPunti_NomePuntoQ.Text = Convert.ToString(Max+1);
					
	    }
	    catch {}
    }

    /// <summary>
    /// Preview: converts the reference points, the station and NuoviPunti into text records for a
    /// new SoloGrafica window, then shows it modally.
    /// </summary>
    private void button4_Click(object sender, System.EventArgs e) {
	    // The blank first station row has index 0, so it passes this check, and the preview then
	    // uses whatever Pt_E_st/Pt_N_st last held.
	    if ((this.CB_NuoviPuntiStazione.SelectedIndex >= 0) & (this.CB_NuoviPunti_NomePuntoP.Text.Length >= 1) & (this.CB_NuoviPunti_NomePuntoQ.Text.Length >= 1)) {
  		
		    // Any earlier preview window is disposed and replaced, so each preview starts from an
		    // empty ListaOggetti.
		    if (Finestre.Fin_SoloGrafica != null) Finestre.Fin_SoloGrafica.Dispose();
		    Finestre.Fin_SoloGrafica = new SoloGrafica();
		    Finestre.Fin_SoloGrafica.ListaOggetti.Clear();
		
		    Finestre.Fin_SoloGrafica.Attiva_NuoviPunti=false;
		    Finestre.Fin_SoloGrafica.Attiva_Strumento = true;
  		
		    // Assumes NuoviPunti holds at least two entries, because entries 0 and 1 are read
		    // directly.
		    if (this.TitoloOperazione == "SEGMENTO PARALLELO") {
			    // An LN record is "LN|R|G|B|1|E1|N1|E2|N2|": a pen color, a literal 1, and two
			    // coordinate pairs written with three decimals.
			    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("LN|" + Grafica.Pen_Nero.Color.R.ToString() + "|" + Grafica.Pen_Nero.Color.G.ToString() + "|" + Grafica.Pen_Nero.Color.B.ToString() + "|1|" + string.Format("{0:F3}", Pt_E_1) + "|"  + string.Format("{0:F3}", Pt_N_1) + "|"  + string.Format("{0:F3}", Pt_E_2) + "|"  + string.Format("{0:F3}", Pt_N_2) + "|" ));
			    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("LN|" + Grafica.Pen_Nero.Color.R.ToString() + "|" + Grafica.Pen_Nero.Color.G.ToString() + "|" + Grafica.Pen_Nero.Color.B.ToString() + "|1|" + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[0].ToString(), "|", 1))) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[0].ToString(), "|", 2))) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[1].ToString(), "|", 1))) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[1].ToString(), "|", 2))) + "|" ));
			    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("LN|" + Grafica.Pen_Nero.Color.R.ToString() + "|" + Grafica.Pen_Nero.Color.G.ToString() + "|" + Grafica.Pen_Nero.Color.B.ToString() + "|1|" + string.Format("{0:F3}", Pt_E_1) + "|"  + string.Format("{0:F3}", Pt_N_1) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[0].ToString(), "|", 1))) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[0].ToString(), "|", 2))) + "|" ));
			    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("LN|" + Grafica.Pen_Nero.Color.R.ToString() + "|" + Grafica.Pen_Nero.Color.G.ToString() + "|" + Grafica.Pen_Nero.Color.B.ToString() + "|1|" + string.Format("{0:F3}", Pt_E_2) + "|"  + string.Format("{0:F3}", Pt_N_2) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[1].ToString(), "|", 1))) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[1].ToString(), "|", 2))) + "|" ));
			    // The two lines from the station to the new points use the red pen instead of the
			    // black one.
			    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("LN|" + Grafica.Pen_Rosso.Color.R.ToString() + "|" + Grafica.Pen_Rosso.Color.G.ToString() + "|" + Grafica.Pen_Rosso.Color.B.ToString() + "|1|" + string.Format("{0:F3}", Pt_E_st) + "|"  + string.Format("{0:F3}", Pt_N_st) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[0].ToString(), "|", 1))) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[0].ToString(), "|", 2))) + "|" ));
			    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("LN|" + Grafica.Pen_Rosso.Color.R.ToString() + "|" + Grafica.Pen_Rosso.Color.G.ToString() + "|" + Grafica.Pen_Rosso.Color.B.ToString() + "|1|" + string.Format("{0:F3}", Pt_E_st) + "|"  + string.Format("{0:F3}", Pt_N_st) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[1].ToString(), "|", 1))) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[1].ToString(), "|", 2))) + "|" ));
			    // A PT record is "PT|" plus two RGB triples (LightSkyBlue or Red, then the black
			    // pen) and one coordinate pair. Reference points get LightSkyBlue and the station
			    // gets Red.
			    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("PT|" + System.Drawing.Color.LightSkyBlue.R.ToString() + "|" + System.Drawing.Color.LightSkyBlue.G.ToString() + "|" + System.Drawing.Color.LightSkyBlue.B.ToString() + "|" + Grafica.Pen_Nero.Color.R.ToString() + "|" + Grafica.Pen_Nero.Color.G.ToString() + "|" + Grafica.Pen_Nero.Color.B.ToString() + "|" + string.Format("{0:F3}", Pt_E_1) + "|" + string.Format("{0:F3}", Pt_N_1) + "|"));
			    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("PT|" + System.Drawing.Color.LightSkyBlue.R.ToString() + "|" + System.Drawing.Color.LightSkyBlue.G.ToString() + "|" + System.Drawing.Color.LightSkyBlue.B.ToString() + "|" + Grafica.Pen_Nero.Color.R.ToString() + "|" + Grafica.Pen_Nero.Color.G.ToString() + "|" + Grafica.Pen_Nero.Color.B.ToString() + "|" + string.Format("{0:F3}", Pt_E_2) + "|" + string.Format("{0:F3}", Pt_N_2) + "|"));
			    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("PT|" + System.Drawing.Color.Red.R.ToString() + "|" + System.Drawing.Color.Red.G.ToString() + "|" + System.Drawing.Color.Red.B.ToString() + "|" + Grafica.Pen_Nero.Color.R.ToString() + "|" + Grafica.Pen_Nero.Color.G.ToString() + "|" + Grafica.Pen_Nero.Color.B.ToString() + "|" + string.Format("{0:F3}", Pt_E_st) + "|" + string.Format("{0:F3}", Pt_N_st) + "|"));
			    // An NPT record carries only the E/N pair of a new point.
			    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("NPT|" + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[0].ToString(), "|", 1))) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[0].ToString(), "|", 2))) + "|"  ));
			    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("NPT|" + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[1].ToString(), "|", 1))) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[1].ToString(), "|", 2))) + "|"  ));
		    }
  			
		    // Needs at least one entry: entry 0 and the last entry are both read outside the loop.
		    if (this.TitoloOperazione == "PICCHETTAMENTO DI UNA CURVA") {
			    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("LN|" + Grafica.Pen_Nero.Color.R.ToString() + "|" + Grafica.Pen_Nero.Color.G.ToString() + "|" + Grafica.Pen_Nero.Color.B.ToString() + "|1|" + string.Format("{0:F3}", Pt_E_1) + "|"  + string.Format("{0:F3}", Pt_N_1) + "|"  + string.Format("{0:F3}", Pt_E_2) + "|"  + string.Format("{0:F3}", Pt_N_2) + "|" ));
			    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("LN|" + Grafica.Pen_Nero.Color.R.ToString() + "|" + Grafica.Pen_Nero.Color.G.ToString() + "|" + Grafica.Pen_Nero.Color.B.ToString() + "|1|" + string.Format("{0:F3}", Pt_E_1) + "|"  + string.Format("{0:F3}", Pt_N_1) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[0].ToString(), "|", 1))) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[0].ToString(), "|", 2))) + "|" ));
				
			    // The chain starts at point 1, so the first loop line repeats the point 1 to entry
			    // 0 segment added just above.
			    double	E_Temp = Pt_E_1, N_Temp = Pt_N_1;
				
			    // Each step links the previous point to the current entry, then links that entry
			    // to the station.
			    for (int k = 0; k < NuoviPunti.Count; k++) {
				    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("LN|" + Grafica.Pen_Nero.Color.R.ToString() + "|" + Grafica.Pen_Nero.Color.G.ToString() + "|" + Grafica.Pen_Nero.Color.B.ToString() + "|1|" + string.Format("{0:F3}", E_Temp) + "|"  + string.Format("{0:F3}", N_Temp) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[k].ToString(), "|", 1))) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[k].ToString(), "|", 2))) + "|" ));

				    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("LN|" + Grafica.Pen_Nero.Color.R.ToString() + "|" + Grafica.Pen_Nero.Color.G.ToString() + "|" + Grafica.Pen_Nero.Color.B.ToString() + "|1|" + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[k].ToString(), "|", 1))) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[k].ToString(), "|", 2))) + "|"  + string.Format("{0:F3}", Pt_E_st) + "|"  + string.Format("{0:F3}", Pt_N_st) + "|" ));

				    E_Temp = Convert.ToDouble(Stringhe.TokenF(NuoviPunti[k].ToString(), "|", 1));
				    N_Temp = Convert.ToDouble(Stringhe.TokenF(NuoviPunti[k].ToString(), "|", 2));
			    }
				
			    // Closes the chain from point 2 to the last new point.
			    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("LN|" + Grafica.Pen_Nero.Color.R.ToString() + "|" + Grafica.Pen_Nero.Color.G.ToString() + "|" + Grafica.Pen_Nero.Color.B.ToString() + "|1|" + string.Format("{0:F3}", Pt_E_2) + "|"  + string.Format("{0:F3}", Pt_N_2) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[NuoviPunti.Count - 1].ToString(), "|", 1))) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[NuoviPunti.Count - 1].ToString(), "|", 2))) + "|" ));
			    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("PT|" + System.Drawing.Color.LightSkyBlue.R.ToString() + "|" + System.Drawing.Color.LightSkyBlue.G.ToString() + "|" + System.Drawing.Color.LightSkyBlue.B.ToString() + "|" + Grafica.Pen_Nero.Color.R.ToString() + "|" + Grafica.Pen_Nero.Color.G.ToString() + "|" + Grafica.Pen_Nero.Color.B.ToString() + "|" + string.Format("{0:F3}", Pt_E_1) + "|" + string.Format("{0:F3}", Pt_N_1) + "|"));
			    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("PT|" + System.Drawing.Color.LightSkyBlue.R.ToString() + "|" + System.Drawing.Color.LightSkyBlue.G.ToString() + "|" + System.Drawing.Color.LightSkyBlue.B.ToString() + "|" + Grafica.Pen_Nero.Color.R.ToString() + "|" + Grafica.Pen_Nero.Color.G.ToString() + "|" + Grafica.Pen_Nero.Color.B.ToString() + "|" + string.Format("{0:F3}", Pt_E_2) + "|" + string.Format("{0:F3}", Pt_N_2) + "|"));
			    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("PT|" + System.Drawing.Color.Red.R.ToString() + "|" + System.Drawing.Color.Red.G.ToString() + "|" + System.Drawing.Color.Red.B.ToString() + "|" + Grafica.Pen_Nero.Color.R.ToString() + "|" + Grafica.Pen_Nero.Color.G.ToString() + "|" + Grafica.Pen_Nero.Color.B.ToString() + "|" + string.Format("{0:F3}", Pt_E_st) + "|" + string.Format("{0:F3}", Pt_N_st) + "|"));
			    for (int k = 0; k < NuoviPunti.Count; k++) {
				    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("NPT|" + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[k].ToString(), "|", 1))) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[k].ToString(), "|", 2))) + "|"  ));
			    }
		    }
			
		    // Draws segment 1 to 2, a line from point 1 to entry 0, and a line from each entry to
		    // the station. It needs at least one entry.
		    if (this.TitoloOperazione == "DIVISIONE DI UN SEGMENTO AB IN N PARTI") {
			    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("LN|" + Grafica.Pen_Nero.Color.R.ToString() + "|" + Grafica.Pen_Nero.Color.G.ToString() + "|" + Grafica.Pen_Nero.Color.B.ToString() + "|1|" + string.Format("{0:F3}", Pt_E_1) + "|"  + string.Format("{0:F3}", Pt_N_1) + "|"  + string.Format("{0:F3}", Pt_E_2) + "|"  + string.Format("{0:F3}", Pt_N_2) + "|" ));
			    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("LN|" + Grafica.Pen_Nero.Color.R.ToString() + "|" + Grafica.Pen_Nero.Color.G.ToString() + "|" + Grafica.Pen_Nero.Color.B.ToString() + "|1|" + string.Format("{0:F3}", Pt_E_1) + "|"  + string.Format("{0:F3}", Pt_N_1) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[0].ToString(), "|", 1))) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[0].ToString(), "|", 2))) + "|" ));
			    for (int k = 0; k < NuoviPunti.Count; k++) {
				    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("LN|" + Grafica.Pen_Nero.Color.R.ToString() + "|" + Grafica.Pen_Nero.Color.G.ToString() + "|" + Grafica.Pen_Nero.Color.B.ToString() + "|1|" + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[k].ToString(), "|", 1))) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[k].ToString(), "|", 2))) + "|"  + string.Format("{0:F3}", Pt_E_st) + "|"  + string.Format("{0:F3}", Pt_N_st) + "|" ));
			    }
			    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("PT|" + System.Drawing.Color.LightSkyBlue.R.ToString() + "|" + System.Drawing.Color.LightSkyBlue.G.ToString() + "|" + System.Drawing.Color.LightSkyBlue.B.ToString() + "|" + Grafica.Pen_Nero.Color.R.ToString() + "|" + Grafica.Pen_Nero.Color.G.ToString() + "|" + Grafica.Pen_Nero.Color.B.ToString() + "|" + string.Format("{0:F3}", Pt_E_1) + "|" + string.Format("{0:F3}", Pt_N_1) + "|"));
			    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("PT|" + System.Drawing.Color.LightSkyBlue.R.ToString() + "|" + System.Drawing.Color.LightSkyBlue.G.ToString() + "|" + System.Drawing.Color.LightSkyBlue.B.ToString() + "|" + Grafica.Pen_Nero.Color.R.ToString() + "|" + Grafica.Pen_Nero.Color.G.ToString() + "|" + Grafica.Pen_Nero.Color.B.ToString() + "|" + string.Format("{0:F3}", Pt_E_2) + "|" + string.Format("{0:F3}", Pt_N_2) + "|"));
			    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("PT|" + System.Drawing.Color.Red.R.ToString() + "|" + System.Drawing.Color.Red.G.ToString() + "|" + System.Drawing.Color.Red.B.ToString() + "|" + Grafica.Pen_Nero.Color.R.ToString() + "|" + Grafica.Pen_Nero.Color.G.ToString() + "|" + Grafica.Pen_Nero.Color.B.ToString() + "|" + string.Format("{0:F3}", Pt_E_st) + "|" + string.Format("{0:F3}", Pt_N_st) + "|"));
			    for (int k = 0; k < NuoviPunti.Count; k++) {
				    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("NPT|" + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[k].ToString(), "|", 1))) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[k].ToString(), "|", 2))) + "|"  ));
			    }
		    }
  			
		    // Both titles share this drawing. Three reference points are marked, and an empty
		    // NuoviPunti just leaves out the lines and NPT records.
		    if (this.TitoloOperazione == "CERCHIO DA 3 PUNTI" || this.TitoloOperazione == "ARCO DA 3 PUNTI") {
			    double	E_Temp = 0, N_Temp = 0;
			    for (int k = 0; k < NuoviPunti.Count; k++) {
				    // For k = 0 there is no previous point yet, so the chain between consecutive
				    // new points starts at the second entry.
				    if (k != 0) Finestre.Fin_SoloGrafica.ListaOggetti.Add(("LN|" + Grafica.Pen_Nero.Color.R.ToString() + "|" + Grafica.Pen_Nero.Color.G.ToString() + "|" + Grafica.Pen_Nero.Color.B.ToString() + "|1|" + string.Format("{0:F3}", E_Temp) + "|"  + string.Format("{0:F3}", N_Temp) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[k].ToString(), "|", 1))) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[k].ToString(), "|", 2))) + "|" ));
				    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("LN|" + Grafica.Pen_Nero.Color.R.ToString() + "|" + Grafica.Pen_Nero.Color.G.ToString() + "|" + Grafica.Pen_Nero.Color.B.ToString() + "|1|" + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[k].ToString(), "|", 1))) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[k].ToString(), "|", 2))) + "|"  + string.Format("{0:F3}", Pt_E_st) + "|"  + string.Format("{0:F3}", Pt_N_st) + "|" ));
				    E_Temp = Convert.ToDouble(Stringhe.TokenF(NuoviPunti[k].ToString(), "|", 1));
				    N_Temp = Convert.ToDouble(Stringhe.TokenF(NuoviPunti[k].ToString(), "|", 2));
			    }

			    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("PT|" + System.Drawing.Color.LightSkyBlue.R.ToString() + "|" + System.Drawing.Color.LightSkyBlue.G.ToString() + "|" + System.Drawing.Color.LightSkyBlue.B.ToString() + "|" + Grafica.Pen_Nero.Color.R.ToString() + "|" + Grafica.Pen_Nero.Color.G.ToString() + "|" + Grafica.Pen_Nero.Color.B.ToString() + "|" + string.Format("{0:F3}", Pt_E_1) + "|" + string.Format("{0:F3}", Pt_N_1) + "|"));
			    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("PT|" + System.Drawing.Color.LightSkyBlue.R.ToString() + "|" + System.Drawing.Color.LightSkyBlue.G.ToString() + "|" + System.Drawing.Color.LightSkyBlue.B.ToString() + "|" + Grafica.Pen_Nero.Color.R.ToString() + "|" + Grafica.Pen_Nero.Color.G.ToString() + "|" + Grafica.Pen_Nero.Color.B.ToString() + "|" + string.Format("{0:F3}", Pt_E_2) + "|" + string.Format("{0:F3}", Pt_N_2) + "|"));
			    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("PT|" + System.Drawing.Color.LightSkyBlue.R.ToString() + "|" + System.Drawing.Color.LightSkyBlue.G.ToString() + "|" + System.Drawing.Color.LightSkyBlue.B.ToString() + "|" + Grafica.Pen_Nero.Color.R.ToString() + "|" + Grafica.Pen_Nero.Color.G.ToString() + "|" + Grafica.Pen_Nero.Color.B.ToString() + "|" + string.Format("{0:F3}", Pt_E_3) + "|" + string.Format("{0:F3}", Pt_N_3) + "|"));
			    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("PT|" + System.Drawing.Color.Red.R.ToString() + "|" + System.Drawing.Color.Red.G.ToString() + "|" + System.Drawing.Color.Red.B.ToString() + "|" + Grafica.Pen_Nero.Color.R.ToString() + "|" + Grafica.Pen_Nero.Color.G.ToString() + "|" + Grafica.Pen_Nero.Color.B.ToString() + "|" + string.Format("{0:F3}", Pt_E_st) + "|" + string.Format("{0:F3}", Pt_N_st) + "|"));
			    for (int k = 0; k < NuoviPunti.Count; k++) {
				    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("NPT|" + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[k].ToString(), "|", 1))) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[k].ToString(), "|", 2))) + "|"  ));
			    }
		    }

		    // Draws the alignment as a polyline from point 1 through every new point to point 2.
		    if (this.TitoloOperazione == "ALLINEAMENTO E SQUADRO") {
				
			    double	E_Temp = Pt_E_1, N_Temp = Pt_N_1;
			    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("LN|" + Grafica.Pen_Nero.Color.R.ToString() + "|" + Grafica.Pen_Nero.Color.G.ToString() + "|" + Grafica.Pen_Nero.Color.B.ToString() + "|1|" + string.Format("{0:F3}", Pt_E_1) + "|"  + string.Format("{0:F3}", Pt_N_1) + "|"  + string.Format("{0:F3}", Pt_E_2) + "|"  + string.Format("{0:F3}", Pt_N_2) + "|" ));
			
			    for (int k = 0; k < NuoviPunti.Count; k++) {
				    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("LN|" + Grafica.Pen_Nero.Color.R.ToString() + "|" + Grafica.Pen_Nero.Color.G.ToString() + "|" + Grafica.Pen_Nero.Color.B.ToString() + "|1|" + string.Format("{0:F3}", E_Temp) + "|"  + string.Format("{0:F3}", N_Temp) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[k].ToString(), "|", 1))) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[k].ToString(), "|", 2))) + "|" ));

				    E_Temp = Convert.ToDouble(Stringhe.TokenF(NuoviPunti[k].ToString(), "|", 1));
				    N_Temp = Convert.ToDouble(Stringhe.TokenF(NuoviPunti[k].ToString(), "|", 2));
			    }

			    // E_Temp/N_Temp now hold the last new point, or point 1 if NuoviPunti is empty, so
			    // this closes the polyline at point 2.
			    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("LN|" + Grafica.Pen_Nero.Color.R.ToString() + "|" + Grafica.Pen_Nero.Color.G.ToString() + "|" + Grafica.Pen_Nero.Color.B.ToString() + "|1|" + string.Format("{0:F3}", E_Temp) + "|"  + string.Format("{0:F3}", N_Temp) + "|"  + string.Format("{0:F3}", Pt_E_2) + "|"  + string.Format("{0:F3}", Pt_N_2) + "|" ));
				
			    for (int k = 0; k < NuoviPunti.Count; k++) {
					
				    // The light-blue pen joins each point to its second pair (fields 6 and 7) and
				    // to the station.
				    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("LN|" + Grafica.Pen_BluChiaro.Color.R.ToString() + "|" + Grafica.Pen_BluChiaro.Color.G.ToString() + "|" + Grafica.Pen_BluChiaro.Color.B.ToString() + "|1|" + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[k].ToString(), "|", 1))) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[k].ToString(), "|", 2))) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[k].ToString(), "|", 6))) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[k].ToString(), "|", 7))) + "|"  ));
				    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("LN|" + Grafica.Pen_BluChiaro.Color.R.ToString() + "|" + Grafica.Pen_BluChiaro.Color.G.ToString() + "|" + Grafica.Pen_BluChiaro.Color.B.ToString() + "|1|" + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[k].ToString(), "|", 1))) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[k].ToString(), "|", 2))) + "|"  + string.Format("{0:F3}", Pt_E_st) + "|"  + string.Format("{0:F3}", Pt_N_st) + "|"  ));
  				
			    }
				
			    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("PT|" + System.Drawing.Color.LightSkyBlue.R.ToString() + "|" + System.Drawing.Color.LightSkyBlue.G.ToString() + "|" + System.Drawing.Color.LightSkyBlue.B.ToString() + "|" + Grafica.Pen_Nero.Color.R.ToString() + "|" + Grafica.Pen_Nero.Color.G.ToString() + "|" + Grafica.Pen_Nero.Color.B.ToString() + "|" + string.Format("{0:F3}", Pt_E_1) + "|" + string.Format("{0:F3}", Pt_N_1) + "|"));
			    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("PT|" + System.Drawing.Color.LightSkyBlue.R.ToString() + "|" + System.Drawing.Color.LightSkyBlue.G.ToString() + "|" + System.Drawing.Color.LightSkyBlue.B.ToString() + "|" + Grafica.Pen_Nero.Color.R.ToString() + "|" + Grafica.Pen_Nero.Color.G.ToString() + "|" + Grafica.Pen_Nero.Color.B.ToString() + "|" + string.Format("{0:F3}", Pt_E_2) + "|" + string.Format("{0:F3}", Pt_N_2) + "|"));
			    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("PT|" + System.Drawing.Color.Red.R.ToString() + "|" + System.Drawing.Color.Red.G.ToString() + "|" + System.Drawing.Color.Red.B.ToString() + "|" + Grafica.Pen_Nero.Color.R.ToString() + "|" + Grafica.Pen_Nero.Color.G.ToString() + "|" + Grafica.Pen_Nero.Color.B.ToString() + "|" + string.Format("{0:F3}", Pt_E_st) + "|" + string.Format("{0:F3}", Pt_N_st) + "|"));
			    for (int k = 0; k < NuoviPunti.Count; k++) {
				    Finestre.Fin_SoloGrafica.ListaOggetti.Add(("NPT|" + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[k].ToString(), "|", 1))) + "|"  + string.Format("{0:F3}", Convert.ToDouble(Stringhe.TokenF(NuoviPunti[k].ToString(), "|", 2))) + "|"  ));
			    }
		    }
  			
		    // The window is shown modally and disposed right after it closes. Fin_SoloGrafica
		    // keeps the disposed reference until the next preview replaces it.
		    Finestre.Fin_SoloGrafica.ShowDialog();
		    Finestre.Fin_SoloGrafica.Dispose();  			
		
	    }
	    else MessageBox.Show(Trd.Trad("Selezionare una stazione per visualizzare l'anteprima£Select an occupied point to preview"),Trd.Trad("Nuovi punti£New points"));
    }

    /// <summary>
    /// Inserts every entry of NuoviPunti into the field book as a Tipo "2" reading of the selected
    /// station. For each entry it computes the circle reading, zenith and distances from the
    /// station's coordinates.
    /// </summary>
    private void button6_Click(object sender, System.EventArgs e) {

    if (this.CB_NuoviPuntiStazione.SelectedIndex >= 0) {
	    if (this.TitoloOperazione == "SEGMENTO PARALLELO" || 
	    this.TitoloOperazione == "PICCHETTAMENTO DI UNA CURVA" || 
	    this.TitoloOperazione == "DIVISIONE DI UN SEGMENTO AB IN N PARTI" || 
	    this.TitoloOperazione == "CERCHIO DA 3 PUNTI" || 
	    this.TitoloOperazione == "ARCO DA 3 PUNTI" || 
	    this.TitoloOperazione == "ALLINEAMENTO E SQUADRO") {
		    // The blank first row has index 0, so it passes the outer check and is stopped here
		    // (message 154).
		    if (this.CB_NuoviPuntiStazione.Text == "") {
			    MessageBox.Show(Trd.Trad("ATTENZIONE!\n\nnon è possibile effettuare il calcolo poichè non è stata selezionata la stazione (154)£CAUTION!\n\nimpossible to calculate there isn't a selected occupied point (154)"), Trd.Trad("Dati mancanti£Missing data"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
			    return;
		    }
		
		    // Finds the first Tipo "1" row whose name equals the combo text. If none matches, kk
		    // ends at NumPtRil.
		    int	kk = 0, IndPten = -1, IndFinestraOrientamentoAndata = -1;
			    while (kk < DatiLavoro.NumPtRil && (DatiLavoro.Libretto[kk].Tipo != "1" || DatiLavoro.Libretto[kk].Nome != CB_NuoviPuntiStazione.Text)) kk++;

			    IndPten = kk;

			    // This starts after the station and stops at the next station or at the end of the book.
			    // The rows in between are this station's readings.
			    kk++;
			    while (kk < DatiLavoro.NumPtRil && DatiLavoro.Libretto[kk].Tipo != "1") kk++;

			    // Index of the next station, or NumPtRil when this station is last. New rows are
			    // inserted here, just after the station's readings.
			    IndFinestraOrientamentoAndata = kk;

			    // A difference of 1 means the station has no readings to orient from (message
			    // 152). An unmatched name also ends here: IndPten is NumPtRil and this index is
			    // NumPtRil + 1.
			    if (IndFinestraOrientamentoAndata - IndPten <= 1) {
				    MessageBox.Show(Trd.Trad("ATTENZIONE!\n\nnon è possibile effettuare il calcolo poichè non sono presenti punti per l'orientamento della stazione (152)£CAUTION!\n\nImpossible to calculate: there aren't points for the orientation of the occupied point (152)"), Trd.Trad("Dati mancanti£Missing data"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				    return;
			    }
						
			    for (int IndPt = 0; IndPt < NuoviPunti.Count ; IndPt++) {

				    double	E = Convert.ToDouble(Stringhe.TokenF(NuoviPunti[IndPt].ToString(), "|", 1));
				    double	N = Convert.ToDouble(Stringhe.TokenF(NuoviPunti[IndPt].ToString(), "|", 2));
				    double	Z = Convert.ToDouble(Stringhe.TokenF(NuoviPunti[IndPt].ToString(), "|", 3));
				    // Bearing from the station to the row just after it, which is the orientation
				    // reference. TrovaAngolo's result is scaled by 200/π into gon, mapped x -> 500
				    // - x, and folded once into 0..400. For example, x = 50 gives 450, folded to
				    // 50, and x = 130 gives 370.
				    double	AngDiv = 400 - Solutore.TrovaAngolo(DatiLavoro.Libretto[IndPten].EST_LOC, DatiLavoro.Libretto[IndPten].NORD_LOC, DatiLavoro.Libretto[IndPten + 1].EST_LOC, DatiLavoro.Libretto[IndPten + 1].NORD_LOC) / Math.PI * 200 + 100;

				    if (AngDiv>400)			AngDiv-=400;
				    if (AngDiv<0) 			AngDiv+=400;

				    // Same mapping, applied to the bearing from the station to the new point.
				    double	AngTemp = 400 - Solutore.TrovaAngolo(DatiLavoro.Libretto[IndPten].EST_LOC, DatiLavoro.Libretto[IndPten].NORD_LOC, E, N) / Math.PI * 200 + 100;

				    if (AngTemp>400)			AngTemp-=400;
				    if (AngTemp<0) 			AngTemp+=400;
  								
				    // The reference reading's AngCampagna shifted by the bearing difference.
				    // Reference 50 with AngDiv 100 and AngTemp 130 gives 80; with AngTemp 20 it
				    // gives -30, folded to 370.
				    double	AngCampagna = DatiLavoro.Libretto[IndPten + 1].AngCampagna - AngDiv + AngTemp;

				    if (AngCampagna > 400) AngCampagna -= 400;
				    if (AngCampagna < 0) AngCampagna += 400;

				    double	HPrisma = 0;

				    // Read again for every point; text that does not convert gives a prism height
				    // of 0.
				    try {
					    HPrisma = Convert.ToDouble(TB_HPrisma.Text);
				    }
				    catch
				    {
					    HPrisma = 0d;
				    }

				    // Calcolo Angolo zenitale
				    double	DL = Z + HPrisma - (DatiLavoro.Libretto[IndPten].QUOTA_ASS + DatiLavoro.Libretto[IndPten].HStazione);
				    // Horizontal distance from the station to the new point.
				    double	DO = Solutore.Distanza2D(DatiLavoro.Libretto[IndPten].EST_LOC, DatiLavoro.Libretto[IndPten].NORD_LOC, E, N);
				    double	ZL = 0;

				    // calcze returns the zenith through ZL. The next line treats it as gon (ZL /
				    // 200 * π radians).
				    Solutore.calcze(DO, DL, ref ZL);

				    // Slope distance is the horizontal distance divided by sin(zenith). At ZL =
				    // 100 gon the sine is 1, so it equals DO.
				    double	DisInclinata = DO / Math.Sin(ZL / 200 * Math.PI);

				    // Must run before the row is written, because it fills DatiLib_1..3, which
				    // become Dato1..Dato3 below.
				    ImpostaDatiPerSalvataggio(AngCampagna, ZL, DO, DisInclinata, DL);
  		
				    // Creo il posto per l'inserimento del punto
				    int Posto = DatiLavoro.NumPtRil;

				    // Moves slots IndFinestraOrientamentoAndata-1 .. NumPtRil-1 up by one index,
				    // working down from NumPtRil, which must therefore be a valid slot.
				    // IndFinestraOrientamentoAndata is not advanced between points, so each later
				    // point lands in front of the earlier ones. Three points end up ordered third,
				    // second, first.
				    while (IndFinestraOrientamentoAndata - 1 != Posto) {					    
					    DatiLavoro.Libretto[Posto] = DatiLavoro.Libretto[Posto - 1];
					    Posto--;
				    }
  			
				    // Tipo "2" keeps the new row out of the station list and lets the scans above
				    // treat it as a reading.
				    DatiLavoro.Libretto[IndFinestraOrientamentoAndata].Tipo = "2";
				    // For "ALLINEAMENTO E SQUADRO", the name comes from field 4 of the entry.
				    // Otherwise it is P's number plus the point's index: P "103" with three points
				    // gives 103, 104, 105. This path needs P to be an integer string.
				    DatiLavoro.Libretto[IndFinestraOrientamentoAndata].Nome = TitoloOperazione == "ALLINEAMENTO E SQUADRO" ? Stringhe.TokenF(NuoviPunti[IndPt].ToString(), "|", 4) : Convert.ToString(Convert.ToInt32(CB_NuoviPunti_NomePuntoP.Text) + IndPt);
				    // The note comes from field 5 for "ALLINEAMENTO E SQUADRO" and from the P note
				    // combo otherwise.
				    DatiLavoro.Libretto[IndFinestraOrientamentoAndata].Nota = TitoloOperazione == "ALLINEAMENTO E SQUADRO" ? Stringhe.TokenF(NuoviPunti[IndPt].ToString(), "|", 5) : CB_NuoviPuntiNoteP.Text; 
				    DatiLavoro.Libretto[IndFinestraOrientamentoAndata].QUOTA_LOC = 0;
				    DatiLavoro.Libretto[IndFinestraOrientamentoAndata].QUOTA_PAR = 0;
				    DatiLavoro.Libretto[IndFinestraOrientamentoAndata].EST_LOC = E;
				    DatiLavoro.Libretto[IndFinestraOrientamentoAndata].NORD_LOC = N;
				    DatiLavoro.Libretto[IndFinestraOrientamentoAndata].QUOTA_ASS = Z;
				    DatiLavoro.Libretto[IndFinestraOrientamentoAndata].AngCampagna = AngCampagna;
				    DatiLavoro.Libretto[IndFinestraOrientamentoAndata].DistInclinata = DisInclinata;
				    DatiLavoro.Libretto[IndFinestraOrientamentoAndata].DistRidotta = DO;
				    DatiLavoro.Libretto[IndFinestraOrientamentoAndata].Zenith = ZL;
				    DatiLavoro.Libretto[IndFinestraOrientamentoAndata].DatiInputBackup = "";
				    DatiLavoro.Libretto[IndFinestraOrientamentoAndata].Dato1 = DatiLib_1;
				    DatiLavoro.Libretto[IndFinestraOrientamentoAndata].Dato2 = DatiLib_2;
				    DatiLavoro.Libretto[IndFinestraOrientamentoAndata].Dato3 = DatiLib_3;
				    DatiLavoro.Libretto[IndFinestraOrientamentoAndata].HPrisma = HPrisma;
				    // The reading keeps the instrument height of the station it hangs from.
				    DatiLavoro.Libretto[IndFinestraOrientamentoAndata].HStazione = DatiLavoro.Libretto[IndPten].HStazione;
				    // Counted per point, so the next shift starts from the enlarged book.
				    DatiLavoro.NumPtRil++;
			    }
			    // The designer puts the panel at x 663, outside the 619-wide client area.
			    // Centering moves it into view: (619/2 - 404/2, 406/2 - 133/2) = (107, 137) with
			    // integer division.
			    Pnl_Message.Visible = true;
			    Pnl_Message.BringToFront();
			    Pnl_Message.Location = new Point((this.ClientSize.Width / 2) - (Pnl_Message.Size.Width / 2), (this.ClientSize.Height / 2) - (Pnl_Message.Size.Height / 2));
			    LB_Message.Text = Trd.Trad("Inserimento dei dati effettuato con successo!£Data entry successfully!");
		    }
	    }
	    else {
		    // The same centred panel is used to report that no station is selected.
		    Pnl_Message.Visible = true;
		    Pnl_Message.BringToFront();
		    Pnl_Message.Location = new Point((this.ClientSize.Width / 2) - (Pnl_Message.Size.Width / 2), (this.ClientSize.Height / 2) - (Pnl_Message.Size.Height / 2));
		    LB_Message.Text = Trd.Trad("É necessario selezionare una stazione per appendere i dati al libretto£You must select an occupied point to hang the data to the project");
		    return;
	    }
    }

    /// <summary>
    /// Keeps the angle, zenith and slope distance of the point being inserted in DatiLib_1..3. The
    /// reduced distance and height difference are not stored here.
    /// </summary>
    public void ImpostaDatiPerSalvataggio(double AngCamp, double Zenith, double DistRid, double DistIncl, double Disl)
    {
        DatiLib_1 = AngCamp;
        DatiLib_2 = Zenith;
        DatiLib_3 = DistIncl;
    }

    /// <summary>
    /// Remembers the text box that last received focus in TextBoxDaModificare.
    /// </summary>
    private void TextBoxHaveFocus(object sender, EventArgs e)
    {
        TextBoxDaModificare = (TextBox)sender;
    }

    /// <summary>
    /// Remembers the combo box passed as sender in ComboBoxDaModificare.
    /// </summary>
    private void ComboBoxHaveFocus(object sender, EventArgs e)
    {
        ComboBoxDaModificare = (ComboBox)sender;
    }

    /// <summary>
    /// Ok on the message panel closes the whole dialog, not just the panel.
    /// </summary>
    private void BT_Ok_Click(object sender, EventArgs e)
    {
        this.Close();
    }

  }
}
