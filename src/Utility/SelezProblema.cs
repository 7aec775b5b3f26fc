/*
 * A modal list lets the user open, create or delete named cases for one of four problem types.
 * Each case is stored as a section in a per-type text file under SettaggiGlobali.DirTMP. The
 * caller sets NumerProblema before the form loads. Load uses it to pick the file, then lists every
 * "[P:name]" header line. Create appends a new header followed by zeroed key=value lines. Delete
 * rewrites the file without the chosen section. Open copies the chosen name into
 * ProblemaSelezionato and closes, so the caller reads that field afterwards; it stays empty if the
 * form is closed with Close.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.IO;

namespace welveVan.Utility
{
public class SelezProblema : System.Windows.Forms.Form
{
  private System.Windows.Forms.ListBox LB_Problemi;
  private System.Windows.Forms.Label label1;
  private System.Drawing.Graphics g;
  private System.Windows.Forms.Button BT_Elimina;
  private System.Windows.Forms.Button BT_Crea;
  private System.Windows.Forms.Button BT_Apri;
  private System.Windows.Forms.Button BT_Chiudi;
  private System.Windows.Forms.Label label2;
  private System.Windows.Forms.Button button1;
  private System.Windows.Forms.Button button2;
  private System.Windows.Forms.Label label3;
  private System.Windows.Forms.Panel Pnl_NomeProbl;
  private System.Windows.Forms.TextBox TB_NomeNuovoProbl;

  /// <summary>
  /// Both strings are set in Load from NumerProblema; NomeFileDaImportare is joined to DirTMP on
  /// every read or write of the case file.
  /// </summary>
  private String TitoloSchermata="";
  private String NomeFileDaImportare="";
  /// <summary>
  /// Only 6, 8, 9 and 10 select a file and a set of default keys in Load and AggiungiProblema, so
  /// the caller must set one of them before the form loads.
  /// </summary>
  public int NumerProblema=0;
  public String ProblemaSelezionato="";

  private Rectangle Testata=new Rectangle(0,0,240*DatiApplicazione.SchermoLarghezza/240,22*DatiApplicazione.SchermoAltezza/320);
  /// <summary>
  /// Starts as a new TextBox so it is non-null before any text box gets focus; TextBoxHaveFocus
  /// replaces it with whichever box last got focus.
  /// </summary>
  System.Windows.Forms.TextBox TextBoxDaModificare=new TextBox();
  System.Windows.Forms.ComboBox ComboBoxDaModificare=new ComboBox();

  #region Codici automatici

  public SelezProblema()
  {
    InitializeComponent();

    // Positions come from a 240x320 design and are scaled by the real screen size, multiplying
    // before dividing. For example, on a 320-pixel-wide screen, 8*320/240 = 2560/240 = 10 after
    // integer truncation.
    LB_Problemi.Location=new System.Drawing.Point(8*DatiApplicazione.SchermoLarghezza/240,44*DatiApplicazione.SchermoAltezza/320);
    LB_Problemi.Size=new System.Drawing.Size(128*DatiApplicazione.SchermoLarghezza/240,146*DatiApplicazione.SchermoAltezza/320);

    BT_Elimina.Location=new System.Drawing.Point(144*DatiApplicazione.SchermoLarghezza/240,92*DatiApplicazione.SchermoAltezza/320);
    BT_Elimina.Size=new System.Drawing.Size(88*DatiApplicazione.SchermoLarghezza/240,42*DatiApplicazione.SchermoAltezza/320);

    BT_Crea.Location=new System.Drawing.Point(144*DatiApplicazione.SchermoLarghezza/240,46*DatiApplicazione.SchermoAltezza/320);
    BT_Crea.Size=new System.Drawing.Size(42*DatiApplicazione.SchermoLarghezza/240,42*DatiApplicazione.SchermoAltezza/320);

    BT_Apri.Location=new System.Drawing.Point(190*DatiApplicazione.SchermoLarghezza/240,46*DatiApplicazione.SchermoAltezza/320);
    BT_Apri.Size=new System.Drawing.Size(42*DatiApplicazione.SchermoLarghezza/240,42*DatiApplicazione.SchermoAltezza/320);

    BT_Chiudi.Location=new System.Drawing.Point(144*DatiApplicazione.SchermoLarghezza/240,138*DatiApplicazione.SchermoAltezza/320);
    BT_Chiudi.Size=new System.Drawing.Size(88*DatiApplicazione.SchermoLarghezza/240,42*DatiApplicazione.SchermoAltezza/320);

    label1.Location=new System.Drawing.Point(8*DatiApplicazione.SchermoLarghezza/240,24*DatiApplicazione.SchermoAltezza/320);
    label1.Size=new System.Drawing.Size(224*DatiApplicazione.SchermoLarghezza/240,20*DatiApplicazione.SchermoAltezza/320);

    Pnl_NomeProbl.Location=new System.Drawing.Point(4*DatiApplicazione.SchermoLarghezza/240,22*DatiApplicazione.SchermoAltezza/320);
    Pnl_NomeProbl.Size=new System.Drawing.Size(232*DatiApplicazione.SchermoLarghezza/240,163*DatiApplicazione.SchermoAltezza/320);

    label3.Location=new System.Drawing.Point(48*DatiApplicazione.SchermoLarghezza/240,42*DatiApplicazione.SchermoAltezza/320);
    label3.Size=new System.Drawing.Size(134*DatiApplicazione.SchermoLarghezza/240,20*DatiApplicazione.SchermoAltezza/320);

    TB_NomeNuovoProbl.Location=new System.Drawing.Point(48*DatiApplicazione.SchermoLarghezza/240,66*DatiApplicazione.SchermoAltezza/320);
    TB_NomeNuovoProbl.Size=new System.Drawing.Size(134*DatiApplicazione.SchermoLarghezza/240,30*DatiApplicazione.SchermoAltezza/320);

    button2.Location=new System.Drawing.Point(12*DatiApplicazione.SchermoLarghezza/240,116*DatiApplicazione.SchermoAltezza/320);
    button2.Size=new System.Drawing.Size(100*DatiApplicazione.SchermoLarghezza/240,39*DatiApplicazione.SchermoAltezza/320);

    button1.Location=new System.Drawing.Point(120*DatiApplicazione.SchermoLarghezza/240,116*DatiApplicazione.SchermoAltezza/320);
    button1.Size=new System.Drawing.Size(100*DatiApplicazione.SchermoLarghezza/240,39*DatiApplicazione.SchermoAltezza/320);

    label2.Location=new System.Drawing.Point(4*DatiApplicazione.SchermoLarghezza/240,6*DatiApplicazione.SchermoAltezza/320);
    label2.Size=new System.Drawing.Size(224*DatiApplicazione.SchermoLarghezza/240,20*DatiApplicazione.SchermoAltezza/320);

    // The form sits 16 scaled pixels from the top and is 288 scaled pixels tall, replacing the
    // designer's 304 height and 60 top.
    this.ClientSize=new System.Drawing.Size(240*DatiApplicazione.SchermoLarghezza/240,288*DatiApplicazione.SchermoAltezza/320);
    this.Location=new System.Drawing.Point(0,16*DatiApplicazione.SchermoAltezza/320);

    LB_Problemi.Font=new Font("Verdana",(float)15*DatiApplicazione.SchermoAltezza/320,FontStyle.Regular);
    BT_Elimina.Font=new Font("Verdana",(float)9.75*DatiApplicazione.SchermoAltezza/320,FontStyle.Regular);
    BT_Crea.Font=new Font("Verdana",(float)9.75*DatiApplicazione.SchermoAltezza/320,FontStyle.Regular);
    BT_Apri.Font=new Font("Verdana",(float)9.75*DatiApplicazione.SchermoAltezza/320,FontStyle.Regular);
    BT_Chiudi.Font=new Font("Verdana",(float)9.75*DatiApplicazione.SchermoAltezza/320,FontStyle.Regular);
    label1.Font=new Font("Verdana",(float)9.75*DatiApplicazione.SchermoAltezza/320,FontStyle.Regular);
    label3.Font=new Font("Verdana",(float)9.75*DatiApplicazione.SchermoAltezza/320,FontStyle.Regular);
    label2.Font=new Font("Verdana",(float)9.75*DatiApplicazione.SchermoAltezza/320,FontStyle.Regular);
    button2.Font=new Font(button2.Font.Name,button2.Font.Size*DatiApplicazione.SchermoAltezza/320,button2.Font.Style);
    button1.Font=new Font(button1.Font.Name,button1.Font.Size*DatiApplicazione.SchermoAltezza/320,button1.Font.Style);
    // Size*3*H/640 equals Size*1.5*H/320, so the name box's font grows one and a half times as
    // fast as the other controls' fonts.
    TB_NomeNuovoProbl.Font=new Font(TB_NomeNuovoProbl.Font.Name,TB_NomeNuovoProbl.Font.Size*3*DatiApplicazione.SchermoAltezza/640,TB_NomeNuovoProbl.Font.Style);
    // One Graphics is kept for the form's lifetime and used by DisegnaContorno on every Paint;
    // Dispose releases it.
    g=this.CreateGraphics();
  }

  protected override void Dispose( bool disposing )
  {
    g.Dispose();
    base.Dispose( disposing );
  }

  private void InitializeComponent()
  {
    this.LB_Problemi = new System.Windows.Forms.ListBox();
    this.BT_Elimina = new System.Windows.Forms.Button();
    this.BT_Crea = new System.Windows.Forms.Button();
    this.BT_Apri = new System.Windows.Forms.Button();
    this.BT_Chiudi = new System.Windows.Forms.Button();
    this.label1 = new System.Windows.Forms.Label();
    this.Pnl_NomeProbl = new System.Windows.Forms.Panel();
    this.label3 = new System.Windows.Forms.Label();
    this.TB_NomeNuovoProbl = new System.Windows.Forms.TextBox();
    this.button2 = new System.Windows.Forms.Button();
    this.button1 = new System.Windows.Forms.Button();
    this.label2 = new System.Windows.Forms.Label();
    this.Pnl_NomeProbl.SuspendLayout();
    this.SuspendLayout();
    // LB_Problemi
    this.LB_Problemi.Font = new System.Drawing.Font("Verdana", 9.75F);
    this.LB_Problemi.ItemHeight = 16;
    this.LB_Problemi.Location = new System.Drawing.Point(8, 44);
    this.LB_Problemi.Name = "LB_Problemi";
    this.LB_Problemi.Size = new System.Drawing.Size(128, 132);
    this.LB_Problemi.TabIndex = 7;
    // BT_Elimina
    this.BT_Elimina.Enabled = false;
    this.BT_Elimina.Font = new System.Drawing.Font("Verdana", 9.75F);
    this.BT_Elimina.Location = new System.Drawing.Point(144, 110);
    this.BT_Elimina.Name = "BT_Elimina";
    this.BT_Elimina.Size = new System.Drawing.Size(88, 28);
    this.BT_Elimina.TabIndex = 6;
    this.BT_Elimina.Text = "Delete";
    this.BT_Elimina.Click += new System.EventHandler(this.BT_Elimina_Click);
    // BT_Crea
    this.BT_Crea.Font = new System.Drawing.Font("Verdana", 9.75F);
    this.BT_Crea.Location = new System.Drawing.Point(144, 46);
    this.BT_Crea.Name = "BT_Crea";
    this.BT_Crea.Size = new System.Drawing.Size(88, 28);
    this.BT_Crea.TabIndex = 5;
    this.BT_Crea.Text = "Create";
    this.BT_Crea.Click += new System.EventHandler(this.BT_Crea_Click);
    // BT_Apri
    this.BT_Apri.Enabled = false;
    this.BT_Apri.Font = new System.Drawing.Font("Verdana", 9.75F);
    this.BT_Apri.Location = new System.Drawing.Point(144, 78);
    this.BT_Apri.Name = "BT_Apri";
    this.BT_Apri.Size = new System.Drawing.Size(88, 28);
    this.BT_Apri.TabIndex = 4;
    this.BT_Apri.Text = "Open";
    this.BT_Apri.Click += new System.EventHandler(this.button3_Click);
    // BT_Chiudi
    this.BT_Chiudi.Font = new System.Drawing.Font("Verdana", 9.75F);
    this.BT_Chiudi.Location = new System.Drawing.Point(144, 158);
    this.BT_Chiudi.Name = "BT_Chiudi";
    this.BT_Chiudi.Size = new System.Drawing.Size(88, 28);
    this.BT_Chiudi.TabIndex = 3;
    this.BT_Chiudi.Text = "Close";
    this.BT_Chiudi.Click += new System.EventHandler(this.button4_Click);
    // label1
    this.label1.Font = new System.Drawing.Font("Verdana", 9.75F);
    this.label1.Location = new System.Drawing.Point(8, 24);
    this.label1.Name = "label1";
    this.label1.Size = new System.Drawing.Size(224, 20);
    this.label1.TabIndex = 2;
    this.label1.Text = "Choose the problem:";
    // Pnl_NomeProbl
    this.Pnl_NomeProbl.Controls.Add(this.label3);
    this.Pnl_NomeProbl.Controls.Add(this.TB_NomeNuovoProbl);
    this.Pnl_NomeProbl.Controls.Add(this.button2);
    this.Pnl_NomeProbl.Controls.Add(this.button1);
    this.Pnl_NomeProbl.Controls.Add(this.label2);
    this.Pnl_NomeProbl.Location = new System.Drawing.Point(4, 22);
    this.Pnl_NomeProbl.Name = "Pnl_NomeProbl";
    this.Pnl_NomeProbl.Size = new System.Drawing.Size(232, 172);
    this.Pnl_NomeProbl.TabIndex = 1;
    this.Pnl_NomeProbl.Visible = false;
    // label3
    this.label3.Font = new System.Drawing.Font("Verdana", 9.75F);
    this.label3.Location = new System.Drawing.Point(48, 44);
    this.label3.Name = "label3";
    this.label3.Size = new System.Drawing.Size(134, 18);
    this.label3.TabIndex = 0;
    this.label3.Text = "Problem\'s name";
    // TB_NomeNuovoProbl
    this.TB_NomeNuovoProbl.Location = new System.Drawing.Point(48, 66);
    this.TB_NomeNuovoProbl.Name = "TB_NomeNuovoProbl";
    this.TB_NomeNuovoProbl.Size = new System.Drawing.Size(134, 20);
    this.TB_NomeNuovoProbl.TabIndex = 1;
    this.TB_NomeNuovoProbl.GotFocus += new System.EventHandler(this.TextBoxHaveFocus);
    this.TB_NomeNuovoProbl.LostFocus += new System.EventHandler(this.textBox1_LostFocus);
    // button2
    this.button2.Location = new System.Drawing.Point(68, 138);
    this.button2.Name = "button2";
    this.button2.Size = new System.Drawing.Size(100, 26);
    this.button2.TabIndex = 2;
    this.button2.Text = "OK";
    this.button2.Click += new System.EventHandler(this.button2_Click);
    // button1
    this.button1.Location = new System.Drawing.Point(68, 106);
    this.button1.Name = "button1";
    this.button1.Size = new System.Drawing.Size(100, 26);
    this.button1.TabIndex = 3;
    this.button1.Text = "Cancel";
    this.button1.Click += new System.EventHandler(this.button1_Click);
    // label2
    this.label2.Font = new System.Drawing.Font("Verdana", 9.75F);
    this.label2.Location = new System.Drawing.Point(4, 6);
    this.label2.Name = "label2";
    this.label2.Size = new System.Drawing.Size(224, 20);
    this.label2.TabIndex = 4;
    this.label2.Text = "Creating a new problem";
    // SelezProblema
    this.ClientSize = new System.Drawing.Size(240, 304);
    this.ControlBox = false;
    this.Controls.Add(this.Pnl_NomeProbl);
    this.Controls.Add(this.label1);
    this.Controls.Add(this.BT_Chiudi);
    this.Controls.Add(this.BT_Apri);
    this.Controls.Add(this.BT_Crea);
    this.Controls.Add(this.BT_Elimina);
    this.Controls.Add(this.LB_Problemi);
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
    this.Location = new System.Drawing.Point(0, 60);
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = "SelezProblema";
    this.Load += new System.EventHandler(this.SelezProblema_Load);
    this.Paint += new System.Windows.Forms.PaintEventHandler(this.SelezProblema_Paint);
    this.Pnl_NomeProbl.ResumeLayout(false);
    this.Pnl_NomeProbl.PerformLayout();
    this.ResumeLayout(false);

  }
  #endregion

  private void SelezProblema_Load(object sender, System.EventArgs e)
  {
    // Each known problem number maps to a translated title and a file name. Any other number
    // leaves both fields as they were initialised.
    if (NumerProblema==6)
    {
      TitoloSchermata=Trd.Trad("intersezione inversa£intersection reverse");
      NomeFileDaImportare="intinv_smepot.tmp";
    }
    else if (NumerProblema==8)
    {
      TitoloSchermata=Trd.Trad("intersezione di snellius£snellius intersection");
      NomeFileDaImportare="intmet_smeamp.tmp";
    }
    else if (NumerProblema==9)
    {
      TitoloSchermata=Trd.Trad("doppia intersezione inversa£double intersection reverse");
      NomeFileDaImportare="dopint_invhan.tmp";
    }
    else if (NumerProblema==10)
    {
      TitoloSchermata=Trd.Trad("stazione fuori centro£occupied point off-center");
      NomeFileDaImportare="staz_fuoricen.tmp";
    }

    // The list is cleared before loading, so running Load again does not duplicate entries.
    LB_Problemi.Items.Clear();
    if (File.Exists(SettaggiGlobali.DirTMP+NomeFileDaImportare))
    {
      String variabile="";
      StreamReader sr=new StreamReader(SettaggiGlobali.DirTMP+NomeFileDaImportare);
      while ((variabile=sr.ReadLine())!=null)
      {
        if (variabile.StartsWith("[P:"))
        {
          // The case name is the header with "[P:" and the last character removed. For example,
          // "[P:Alpha]" has length 9, so Substring(3,5) gives "Alpha".
          LB_Problemi.Items.Add(variabile.Substring(3,variabile.Length-4));
        }
      }
      sr.Close();
    }
    else
    {
      // An empty file is created and its handle closed at once, so later reads in AggiungiProblema
      // and EliminaProblema find a file.
      File.Create(SettaggiGlobali.DirTMP+NomeFileDaImportare).Close();
    }
    // Open and Delete start disabled and are enabled here only when at least one case was loaded.
    if (LB_Problemi.Items.Count>0)
    {
      BT_Elimina.Enabled=true;
      BT_Apri.Enabled=true;
    }
  }

  private void DisegnaContorno()
  {
    // Draws a three-pixel bevel on the right, bottom and left edges, starting below the 22-pixel
    // scaled header. The inner lines are inset by one pixel per step.
    g.DrawLine(Grafica.Pen_Grigio1Cont,this.Width-3,22*DatiApplicazione.SchermoAltezza/320,this.Width-3,this.Height-3);
    g.DrawLine(Grafica.Pen_Grigio3Cont,this.Width-2,22*DatiApplicazione.SchermoAltezza/320,this.Width-2,this.Height-2);
    g.DrawLine(Grafica.Pen_Grigio2Cont,this.Width-1,22*DatiApplicazione.SchermoAltezza/320,this.Width-1,this.Height-1);
    g.DrawLine(Grafica.Pen_Grigio1Cont,2,this.Height-3,this.Width-3,this.Height-3);
    g.DrawLine(Grafica.Pen_Grigio3Cont,1,this.Height-2,this.Width-2,this.Height-2);
    g.DrawLine(Grafica.Pen_Grigio2Cont,0,this.Height-1,this.Width-1,this.Height-1);
    g.DrawLine(Grafica.Pen_Grigio1Cont,0,22*DatiApplicazione.SchermoAltezza/320,0,this.Height-2);
    g.DrawLine(Grafica.Pen_Bianco,1,22*DatiApplicazione.SchermoAltezza/320,1,this.Height-2);
    g.DrawLine(Grafica.Pen_Grigio1Cont,2,22*DatiApplicazione.SchermoAltezza/320,2,this.Height-3);
  }

  private void SelezProblema_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
  {
    DisegnaContorno();
  }

  private void button4_Click(object sender, System.EventArgs e)
  {
    Close();
  }

  private void button3_Click(object sender, System.EventArgs e)
  {
    // Open needs a selection. On success the chosen name is left in ProblemaSelezionato for the
    // caller.
    if (LB_Problemi.SelectedIndex<0)
    {
      MessageBox.Show(Trd.Trad("Selezionare un problema per continuare£Select a problem to continue"),DatiApplicazione.Titolo);
    }
    else
    {
      ProblemaSelezionato=Convert.ToString(LB_Problemi.Items[LB_Problemi.SelectedIndex]);
      Close();
    }
  }

  private void BT_Crea_Click(object sender, System.EventArgs e)
  {
    // Shows the panel for entering a new name. The panel lies over the list and buttons because it
    // was added to Controls first.
    Pnl_NomeProbl.Visible=true;
  }

  private void textBox1_GotFocus(object sender, System.EventArgs e)
  {

  }

  private void textBox1_LostFocus(object sender, System.EventArgs e)
  {

  }

  private void button1_Click(object sender, System.EventArgs e)
  {
    Pnl_NomeProbl.Visible=false;
    // Cancel clears the typed name, so the next Create starts with an empty box.
    TB_NomeNuovoProbl.Text="";
  }

  private void button2_Click(object sender, System.EventArgs e)
  {
    if (TB_NomeNuovoProbl.Text=="")
    {
      MessageBox.Show(Trd.Trad("Inserire il nome per il nuovo problema per continuare£Insert a name for the new problem to continue"),DatiApplicazione.Titolo);
    }
    else
    {
      // The duplicate check is an exact, case-sensitive match against the names in the list. Names
      // already in the file are covered because Load put them all in the list.
      for (int i=0;i<LB_Problemi.Items.Count;i++)
      {
        if (Convert.ToString(LB_Problemi.Items[i])==TB_NomeNuovoProbl.Text)
        {
          MessageBox.Show(Trd.Trad("Il nome immesso è già presente: specificarne un'altro£The inserted name already exists: please specify another one"),DatiApplicazione.Titolo);
          return;
        }
      }
      // The list entry is added and both buttons are enabled before AggiungiProblema writes the
      // section. The panel is hidden only after the write.
      LB_Problemi.Items.Add(TB_NomeNuovoProbl.Text);
      BT_Elimina.Enabled=true;
      BT_Apri.Enabled=true;
      AggiungiProblema();
      Pnl_NomeProbl.Visible=false;
    }
  }

  private void BT_Elimina_Click(object sender, System.EventArgs e)
  {
    if (LB_Problemi.SelectedIndex<0)
    {
      MessageBox.Show(Trd.Trad("Selezionare un problema per continuare£Select a problem to continue"),DatiApplicazione.Titolo);
      return;
    }
    // EliminaProblema reads the name at SelectedIndex, so it must run before RemoveAt removes that
    // item.
    EliminaProblema();
    LB_Problemi.Items.RemoveAt(LB_Problemi.SelectedIndex);
    if (LB_Problemi.Items.Count==0)
    {
      BT_Apri.Enabled=false;
      BT_Elimina.Enabled=false;
    }
  }

  /// <summary>
  /// Reads the whole file into memory, then rewrites it line by line. The flag test decides whether
  /// non-header lines are copied. It starts true, so lines before the first header are kept. A
  /// header beginning with "[P:name]" sets it false and drops that header and its lines. Any other
  /// header sets it true and is copied. If the name appears as several headers, every matching
  /// section is dropped.
  /// </summary>
  private void EliminaProblema()
  {
    ArrayList Lista=new ArrayList();
    StreamReader sr=new StreamReader(SettaggiGlobali.DirTMP+NomeFileDaImportare);
    String variabile="";
    while ((variabile=sr.ReadLine())!=null)
    {
      Lista.Add(variabile);
    }
    sr.Close();
    StreamWriter sw=new StreamWriter(SettaggiGlobali.DirTMP+NomeFileDaImportare);
    bool test=true;
    for (int i=0;i<Lista.Count;i++)
    {
      if (Lista[i].ToString().StartsWith("[P:"))
      {
        if (Lista[i].ToString().StartsWith("[P:"+LB_Problemi.Items[LB_Problemi.SelectedIndex].ToString()+"]"))
          test=false;
        else
        {
          test=true;
          sw.WriteLine(Lista[i].ToString());
        }
      }
      else if (test)
        sw.WriteLine(Lista[i].ToString());
    }
    sw.Close();
  }

  /// <summary>
  /// Rewrites the file's whole text unchanged, then appends the new section. For problem 10, a case
  /// named "X" adds "[P:X]", "CN=0", "CE=0", "DIRC=0", "ECC=0" and "P=0|0|0". Each problem number
  /// writes its own set of keys, all set to zero.
  /// </summary>
  private void AggiungiProblema()
  {
    String variabile="";
    StreamReader sr=new StreamReader(SettaggiGlobali.DirTMP+NomeFileDaImportare);
    variabile=sr.ReadToEnd();
    sr.Close();
    StreamWriter sw=new StreamWriter(SettaggiGlobali.DirTMP+NomeFileDaImportare);
    sw.Write(variabile);
    if (NumerProblema==6)
    {
      sw.WriteLine("[P:"+TB_NomeNuovoProbl.Text+"]");
      sw.WriteLine("AN=0");
      sw.WriteLine("AE=0");
      sw.WriteLine("BN=0");
      sw.WriteLine("BE=0");
      sw.WriteLine("CN=0");
      sw.WriteLine("CE=0");
      sw.WriteLine("APB=0");
      sw.WriteLine("BPC=0");
    }
    else if (NumerProblema==8)
    {
      sw.WriteLine("[P:"+TB_NomeNuovoProbl.Text+"]");
      sw.WriteLine("AN=0");
      sw.WriteLine("AE=0");
      sw.WriteLine("BN=0");
      sw.WriteLine("BE=0");
      sw.WriteLine("CN=0");
      sw.WriteLine("CE=0");
      sw.WriteLine("AP1B=0");
      sw.WriteLine("BP1P2=0");
      sw.WriteLine("P1P2B=0");
      sw.WriteLine("BP2C=0");
    }
    else if (NumerProblema==9)
    {
      sw.WriteLine("[P:"+TB_NomeNuovoProbl.Text+"]");
      sw.WriteLine("AN=0");
      sw.WriteLine("AE=0");
      sw.WriteLine("BN=0");
      sw.WriteLine("BE=0");
      sw.WriteLine("AP1P2=0");
      sw.WriteLine("P1P2A=0");
      sw.WriteLine("BP1P2=0");
      sw.WriteLine("P1P2B=0");
    }
    else if (NumerProblema==10)
    {
      sw.WriteLine("[P:"+TB_NomeNuovoProbl.Text+"]");
      sw.WriteLine("CN=0");
      sw.WriteLine("CE=0");
      sw.WriteLine("DIRC=0");
      sw.WriteLine("ECC=0");
      sw.WriteLine("P=0|0|0");
    }
    sw.Close();
  }

  private void TextBoxHaveFocus(object sender, System.EventArgs e)
  {
    // Casting sender requires that this handler is attached only to TextBox controls; here it is
    // attached to TB_NomeNuovoProbl.
    TextBoxDaModificare=(TextBox)sender;
  }

  private void ComboBoxHaveFocus(object sender, System.EventArgs e)
  {
    ComboBoxDaModificare=(ComboBox)sender;
  }
}
}
