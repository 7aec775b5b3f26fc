/*
 * Builds a borderless form that takes the north and east coordinates of two known points, A and B,
 * and four angles in gons, and computes two further points, P1 and P2. It shows their offsets from
 * A, their absolute coordinates and the directions from A and B to each of them on a results tab.
 * The constructor rescales the designer layout, which is drawn for 240x320, to the screen size
 * held in DatiApplicazione. The close button is not a control: it is a rectangle drawn on a
 * Graphics created once and hit-tested in the mouse handlers. Load fills the inputs from the
 * section of a temporary file whose header holds NomeProblema, and each calculation writes the
 * inputs back into that section, so NomeProblema must be set before the form loads.
 */
using System;
using System.Drawing;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Win32;

using welveVan.Varie;
using welveVan.Topografia;





namespace welveVan.Utility
{
/// <summary>
/// All geometry is scaled from a 240-wide, 320-high reference by multiplying first and then
/// dividing as integers, so results truncate. For example, 110 on a 320-pixel-wide screen gives
/// 110*320/240 = 146, not 146.67.
/// </summary>
public class DopIntInvHansen : System.Windows.Forms.Form
{

    private Rectangle Testata = new Rectangle(0, 0, DatiApplicazione.SchermoLarghezza * 240 / 240, 22 * DatiApplicazione.SchermoAltezza / 320);
    /// <summary>
    /// Serves both as the bounds passed to DisegnaPulsante and as the hit-test area in the mouse
    /// handlers. At 240x320 it spans x 122 to 234 and y 271 to 319; at 480x640 every value doubles,
    /// giving left 244, top 542, width 224 and height 96.
    /// </summary>
    private Rectangle BT_Chiudi = new Rectangle(122 * DatiApplicazione.SchermoLarghezza / 240, 271 * DatiApplicazione.SchermoAltezza / 320, 112 * DatiApplicazione.SchermoLarghezza / 240, 48 * DatiApplicazione.SchermoAltezza / 320);
    private Rectangle BT_Calcola = new Rectangle(6 * DatiApplicazione.SchermoLarghezza / 240, 271 * DatiApplicazione.SchermoAltezza / 320, 112 * DatiApplicazione.SchermoLarghezza / 240, 48 * DatiApplicazione.SchermoAltezza / 320);

    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage tabPage1;
    private System.Windows.Forms.TabPage tabPage2;
    private System.Windows.Forms.TabPage tabPage3;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Label label17;
    private System.Windows.Forms.Label LB_NomeProblema;
    private System.Windows.Forms.Label label18;
    private System.Windows.Forms.Label label21;
    /// <summary>
    /// A single Graphics obtained from CreateGraphics at the end of the constructor. The border and
    /// button drawing all go through it rather than through the Paint event's Graphics, and Dispose
    /// releases it.
    /// </summary>
    private Graphics g;
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.Label label26;
    private System.Windows.Forms.TextBox TB_ANord;
    private System.Windows.Forms.TextBox TB_AEst;
    private System.Windows.Forms.TextBox TB_BNord;
    private System.Windows.Forms.TextBox TB_BEst;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.Panel panel4;
    private System.Windows.Forms.Label label22;
    private System.Windows.Forms.Label label23;
    private System.Windows.Forms.Label label24;
    private System.Windows.Forms.Panel panel5;
    private System.Windows.Forms.Label label30;
    private System.Windows.Forms.Label label31;
    private System.Windows.Forms.TextBox TB_Angp1p2b;
    private System.Windows.Forms.TextBox TB_Angbp1p2;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.TextBox TB_Angp1p2a;
    private System.Windows.Forms.TextBox TB_Angap1p2;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label15;
    private System.Windows.Forms.Label label16;
    private System.Windows.Forms.Label label20;
    private System.Windows.Forms.Label label29;
    private System.Windows.Forms.Label LB_EstP1;
    private System.Windows.Forms.Label LB_NordP1;
    private System.Windows.Forms.Label label34;
    private System.Windows.Forms.Label label35;
    private System.Windows.Forms.Label LB_EstP2;
    private System.Windows.Forms.Label LB_NordP2;
    private System.Windows.Forms.Label label36;
    private System.Windows.Forms.Label label19;
    private System.Windows.Forms.Label LB_DirAP1;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label LB_EstP1A;
    private System.Windows.Forms.Label LB_NordP1A;
    private System.Windows.Forms.Label LB_EstP2A;
    private System.Windows.Forms.Label LB_NordP2A;
    private System.Windows.Forms.Label LB_DirAP2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label LB_DirBp2;
    private System.Windows.Forms.Label LB_DirBP1;


    /// <summary>
    /// Public name of the problem, shown in LB_NomeProblema and used as the section key in the
    /// temporary file. Load reads it once, while button1_Click reads it on every save, so a later
    /// change moves only where the inputs are saved.
    /// </summary>
    public string NomeProblema = "";
    /// <summary>
    /// Starts as a detached TextBox so the field is not null before any input box has had focus;
    /// TextBoxHaveFocus then replaces it with the box that last got focus.
    /// </summary>
    private TextBox TextBoxDaModificare = new TextBox();
    private ComboBox ComboBoxDaModificare = new ComboBox();
    /// <summary>
    /// Hover state of the drawn close button: 1 while the pointer is inside BT_Chiudi and -1
    /// otherwise. The mouse handler compares against it so the button is redrawn only when the
    /// state changes.
    /// </summary>
    private int Selezionato = -1;

    /// <summary>
    /// InitializeComponent must run first, because every statement after it sets properties on
    /// controls that it creates.
    /// </summary>
    public DopIntInvHansen()
    {
        InitializeComponent();

        // The positions and sizes below overwrite those set by InitializeComponent and win where
        // the two differ. For example, label10 is 85 units wide here but 69 in the designer, and
        // panel2 is 246 high here but 253 there.
        panel1.Location = new Point(DatiApplicazione.SchermoLarghezza * 1 / 240, DatiApplicazione.SchermoAltezza * 1 / 320);
        panel1.Size = new Size(DatiApplicazione.SchermoLarghezza * 224 / 240, DatiApplicazione.SchermoAltezza * 252 / 320);
        tabControl1.Size = new Size(DatiApplicazione.SchermoLarghezza * 224 / 240, DatiApplicazione.SchermoAltezza * 245 / 320);
        tabPage1.Location = new Point(DatiApplicazione.SchermoLarghezza * 4 / 240, DatiApplicazione.SchermoAltezza * 22 / 320);
        tabPage1.Size = new Size(DatiApplicazione.SchermoLarghezza * 216 / 240, DatiApplicazione.SchermoAltezza * 226 / 320);
        panel3.Location = new Point(DatiApplicazione.SchermoLarghezza * 3 / 240, DatiApplicazione.SchermoAltezza * 3 / 320);
        panel3.Size = new Size(DatiApplicazione.SchermoLarghezza * 216 / 240, DatiApplicazione.SchermoAltezza * 44 / 320);
        TB_AEst.Location = new Point(DatiApplicazione.SchermoLarghezza * 110 / 240, DatiApplicazione.SchermoAltezza * 22 / 320);
        TB_AEst.Size = new Size(DatiApplicazione.SchermoLarghezza * 104 / 240, DatiApplicazione.SchermoAltezza * 21 / 320);
        TB_ANord.Location = new Point(DatiApplicazione.SchermoLarghezza * 110 / 240, DatiApplicazione.SchermoAltezza * 2 / 320);
        TB_ANord.Size = new Size(DatiApplicazione.SchermoLarghezza * 104 / 240, DatiApplicazione.SchermoAltezza * 21 / 320);
        label10.Location = new Point(DatiApplicazione.SchermoLarghezza * 2 / 240, DatiApplicazione.SchermoAltezza * 4 / 320);
        label10.Size = new Size(DatiApplicazione.SchermoLarghezza * 85 / 240, DatiApplicazione.SchermoAltezza * 36 / 320);
        label21.Location = new Point(DatiApplicazione.SchermoLarghezza * 74 / 240, DatiApplicazione.SchermoAltezza * 24 / 320);
        label21.Size = new Size(DatiApplicazione.SchermoLarghezza * 33 / 240, DatiApplicazione.SchermoAltezza * 18 / 320);
        label18.Location = new Point(DatiApplicazione.SchermoLarghezza * 74 / 240, DatiApplicazione.SchermoAltezza * 4 / 320);
        label18.Size = new Size(DatiApplicazione.SchermoLarghezza * 34 / 240, DatiApplicazione.SchermoAltezza * 18 / 320);
        label26.Location = new Point(DatiApplicazione.SchermoLarghezza * 6 / 240, DatiApplicazione.SchermoAltezza * 195 / 320);
        label26.Size = new Size(DatiApplicazione.SchermoLarghezza * 207 / 240, DatiApplicazione.SchermoAltezza * 30 / 320);
        panel4.Location = new Point(DatiApplicazione.SchermoLarghezza * 3 / 240, DatiApplicazione.SchermoAltezza * 51 / 320);
        panel4.Size = new Size(DatiApplicazione.SchermoLarghezza * 216 / 240, DatiApplicazione.SchermoAltezza * 44 / 320);
        label22.Location = new Point(DatiApplicazione.SchermoLarghezza * 2 / 240, DatiApplicazione.SchermoAltezza * 4 / 320);
        label22.Size = new Size(DatiApplicazione.SchermoLarghezza * 85 / 240, DatiApplicazione.SchermoAltezza * 36 / 320);
        label23.Location = new Point(DatiApplicazione.SchermoLarghezza * 74 / 240, DatiApplicazione.SchermoAltezza * 24 / 320);
        label23.Size = new Size(DatiApplicazione.SchermoLarghezza * 33 / 240, DatiApplicazione.SchermoAltezza * 18 / 320);
        label24.Location = new Point(DatiApplicazione.SchermoLarghezza * 74 / 240, DatiApplicazione.SchermoAltezza * 4 / 320);
        label24.Size = new Size(DatiApplicazione.SchermoLarghezza * 34 / 240, DatiApplicazione.SchermoAltezza * 18 / 320);
        TB_BEst.Location = new Point(DatiApplicazione.SchermoLarghezza * 110 / 240, DatiApplicazione.SchermoAltezza * 22 / 320);
        TB_BEst.Size = new Size(DatiApplicazione.SchermoLarghezza * 104 / 240, DatiApplicazione.SchermoAltezza * 21 / 320);
        TB_BNord.Location = new Point(DatiApplicazione.SchermoLarghezza * 110 / 240, DatiApplicazione.SchermoAltezza * 2 / 320);
        TB_BNord.Size = new Size(DatiApplicazione.SchermoLarghezza * 104 / 240, DatiApplicazione.SchermoAltezza * 21 / 320);
        panel5.Location = new Point(DatiApplicazione.SchermoLarghezza * 3 / 240, DatiApplicazione.SchermoAltezza * 99 / 320);
        panel5.Size = new Size(DatiApplicazione.SchermoLarghezza * 216 / 240, DatiApplicazione.SchermoAltezza * 90 / 320);
        label11.Location = new Point(DatiApplicazione.SchermoLarghezza * 3 / 240, DatiApplicazione.SchermoAltezza * 26 / 320);
        label11.Size = new Size(DatiApplicazione.SchermoLarghezza * 102 / 240, DatiApplicazione.SchermoAltezza * 20 / 320);
        label12.Location = new Point(DatiApplicazione.SchermoLarghezza * 3 / 240, DatiApplicazione.SchermoAltezza * 6 / 320);
        label12.Size = new Size(DatiApplicazione.SchermoLarghezza * 104 / 240, DatiApplicazione.SchermoAltezza * 20 / 320);
        TB_Angp1p2a.Location = new Point(DatiApplicazione.SchermoLarghezza * 109 / 240, DatiApplicazione.SchermoAltezza * 24 / 320);
        TB_Angp1p2a.Size = new Size(DatiApplicazione.SchermoLarghezza * 104 / 240, DatiApplicazione.SchermoAltezza * 21 / 320);
        TB_Angap1p2.Location = new Point(DatiApplicazione.SchermoLarghezza * 109 / 240, DatiApplicazione.SchermoAltezza * 4 / 320);
        TB_Angap1p2.Size = new Size(DatiApplicazione.SchermoLarghezza * 104 / 240, DatiApplicazione.SchermoAltezza * 21 / 320);
        label30.Location = new Point(DatiApplicazione.SchermoLarghezza * 2 / 240, DatiApplicazione.SchermoAltezza * 66 / 320);
        label30.Size = new Size(DatiApplicazione.SchermoLarghezza * 102 / 240, DatiApplicazione.SchermoAltezza * 20 / 320);
        label31.Location = new Point(DatiApplicazione.SchermoLarghezza * 2 / 240, DatiApplicazione.SchermoAltezza * 46 / 320);
        label31.Size = new Size(DatiApplicazione.SchermoLarghezza * 104 / 240, DatiApplicazione.SchermoAltezza * 20 / 320);
        TB_Angp1p2b.Location = new Point(DatiApplicazione.SchermoLarghezza * 109 / 240, DatiApplicazione.SchermoAltezza * 64 / 320);
        TB_Angp1p2b.Size = new Size(DatiApplicazione.SchermoLarghezza * 104 / 240, DatiApplicazione.SchermoAltezza * 21 / 320);
        TB_Angbp1p2.Location = new Point(DatiApplicazione.SchermoLarghezza * 109 / 240, DatiApplicazione.SchermoAltezza * 44 / 320);
        TB_Angbp1p2.Size = new Size(DatiApplicazione.SchermoLarghezza * 104 / 240, DatiApplicazione.SchermoAltezza * 21 / 320);
        tabPage2.Location = new Point(DatiApplicazione.SchermoLarghezza * 4 / 240, DatiApplicazione.SchermoAltezza * 22 / 320);
        tabPage2.Size = new Size(DatiApplicazione.SchermoLarghezza * 216 / 240, DatiApplicazione.SchermoAltezza * 226 / 320);
        button1.Location = new Point(DatiApplicazione.SchermoLarghezza * 40 / 240, DatiApplicazione.SchermoAltezza * 196 / 320);
        button1.Size = new Size(DatiApplicazione.SchermoLarghezza * 136 / 240, DatiApplicazione.SchermoAltezza * 24 / 320);
        label3.Location = new Point(DatiApplicazione.SchermoLarghezza * 4 / 240, DatiApplicazione.SchermoAltezza * 48 / 320);
        label3.Size = new Size(DatiApplicazione.SchermoLarghezza * 112 / 240, DatiApplicazione.SchermoAltezza * 20 / 320);
        label7.Location = new Point(DatiApplicazione.SchermoLarghezza * 4 / 240, DatiApplicazione.SchermoAltezza * 32 / 320);
        label7.Size = new Size(DatiApplicazione.SchermoLarghezza * 112 / 240, DatiApplicazione.SchermoAltezza * 24 / 320);
        LB_DirBp2.Location = new Point(DatiApplicazione.SchermoLarghezza * 120 / 240, DatiApplicazione.SchermoAltezza * 48 / 320);
        LB_DirBp2.Size = new Size(DatiApplicazione.SchermoLarghezza * 92 / 240, DatiApplicazione.SchermoAltezza * 18 / 320);
        LB_DirBP1.Location = new Point(DatiApplicazione.SchermoLarghezza * 120 / 240, DatiApplicazione.SchermoAltezza * 32 / 320);
        LB_DirBP1.Size = new Size(DatiApplicazione.SchermoLarghezza * 92 / 240, DatiApplicazione.SchermoAltezza * 22 / 320);
        label6.Location = new Point(DatiApplicazione.SchermoLarghezza * 116 / 240, DatiApplicazione.SchermoAltezza * 80 / 320);
        label6.Size = new Size(DatiApplicazione.SchermoLarghezza * 32 / 240, DatiApplicazione.SchermoAltezza * 18 / 320);
        label5.Location = new Point(DatiApplicazione.SchermoLarghezza * 4 / 240, DatiApplicazione.SchermoAltezza * 80 / 320);
        label5.Size = new Size(DatiApplicazione.SchermoLarghezza * 44 / 240, DatiApplicazione.SchermoAltezza * 18 / 320);
        LB_EstP1A.Location = new Point(DatiApplicazione.SchermoLarghezza * 124 / 240, DatiApplicazione.SchermoAltezza * 80 / 320);
        LB_EstP1A.Size = new Size(DatiApplicazione.SchermoLarghezza * 88 / 240, DatiApplicazione.SchermoAltezza * 18 / 320);
        LB_NordP1A.Location = new Point(DatiApplicazione.SchermoLarghezza * 20 / 240, DatiApplicazione.SchermoAltezza * 80 / 320);
        LB_NordP1A.Size = new Size(DatiApplicazione.SchermoLarghezza * 92 / 240, DatiApplicazione.SchermoAltezza * 18 / 320);
        label15.Location = new Point(DatiApplicazione.SchermoLarghezza * 116 / 240, DatiApplicazione.SchermoAltezza * 112 / 320);
        label15.Size = new Size(DatiApplicazione.SchermoLarghezza * 32 / 240, DatiApplicazione.SchermoAltezza * 18 / 320);
        label16.Location = new Point(DatiApplicazione.SchermoLarghezza * 4 / 240, DatiApplicazione.SchermoAltezza * 112 / 320);
        label16.Size = new Size(DatiApplicazione.SchermoLarghezza * 44 / 240, DatiApplicazione.SchermoAltezza * 18 / 320);
        LB_EstP2A.Location = new Point(DatiApplicazione.SchermoLarghezza * 124 / 240, DatiApplicazione.SchermoAltezza * 112 / 320);
        LB_EstP2A.Size = new Size(DatiApplicazione.SchermoLarghezza * 88 / 240, DatiApplicazione.SchermoAltezza * 18 / 320);
        LB_NordP2A.Location = new Point(DatiApplicazione.SchermoLarghezza * 20 / 240, DatiApplicazione.SchermoAltezza * 112 / 320);
        LB_NordP2A.Size = new Size(DatiApplicazione.SchermoLarghezza * 92 / 240, DatiApplicazione.SchermoAltezza * 18 / 320);
        label20.Location = new Point(DatiApplicazione.SchermoLarghezza * 116 / 240, DatiApplicazione.SchermoAltezza * 144 / 320);
        label20.Size = new Size(DatiApplicazione.SchermoLarghezza * 32 / 240, DatiApplicazione.SchermoAltezza * 18 / 320);
        label29.Location = new Point(DatiApplicazione.SchermoLarghezza * 4 / 240, DatiApplicazione.SchermoAltezza * 144 / 320);
        label29.Size = new Size(DatiApplicazione.SchermoLarghezza * 44 / 240, DatiApplicazione.SchermoAltezza * 18 / 320);
        LB_EstP1.Location = new Point(DatiApplicazione.SchermoLarghezza * 128 / 240, DatiApplicazione.SchermoAltezza * 144 / 320);
        LB_EstP1.Size = new Size(DatiApplicazione.SchermoLarghezza * 84 / 240, DatiApplicazione.SchermoAltezza * 18 / 320);
        LB_NordP1.Location = new Point(DatiApplicazione.SchermoLarghezza * 20 / 240, DatiApplicazione.SchermoAltezza * 144 / 320);
        LB_NordP1.Size = new Size(DatiApplicazione.SchermoLarghezza * 92 / 240, DatiApplicazione.SchermoAltezza * 18 / 320);
        label34.Location = new Point(DatiApplicazione.SchermoLarghezza * 116 / 240, DatiApplicazione.SchermoAltezza * 176 / 320);
        label34.Size = new Size(DatiApplicazione.SchermoLarghezza * 32 / 240, DatiApplicazione.SchermoAltezza * 18 / 320);
        label35.Location = new Point(DatiApplicazione.SchermoLarghezza * 4 / 240, DatiApplicazione.SchermoAltezza * 176 / 320);
        label35.Size = new Size(DatiApplicazione.SchermoLarghezza * 44 / 240, DatiApplicazione.SchermoAltezza * 18 / 320);
        LB_EstP2.Location = new Point(DatiApplicazione.SchermoLarghezza * 128 / 240, DatiApplicazione.SchermoAltezza * 176 / 320);
        LB_EstP2.Size = new Size(DatiApplicazione.SchermoLarghezza * 84 / 240, DatiApplicazione.SchermoAltezza * 18 / 320);
        LB_NordP2.Location = new Point(DatiApplicazione.SchermoLarghezza * 20 / 240, DatiApplicazione.SchermoAltezza * 176 / 320);
        LB_NordP2.Size = new Size(DatiApplicazione.SchermoLarghezza * 92 / 240, DatiApplicazione.SchermoAltezza * 18 / 320);
        label36.Location = new Point(DatiApplicazione.SchermoLarghezza * 4 / 240, DatiApplicazione.SchermoAltezza * 160 / 320);
        label36.Size = new Size(DatiApplicazione.SchermoLarghezza * 208 / 240, DatiApplicazione.SchermoAltezza * 24 / 320);
        label19.Location = new Point(DatiApplicazione.SchermoLarghezza * 4 / 240, DatiApplicazione.SchermoAltezza * 96 / 320);
        label19.Size = new Size(DatiApplicazione.SchermoLarghezza * 208 / 240, DatiApplicazione.SchermoAltezza * 24 / 320);
        label9.Location = new Point(DatiApplicazione.SchermoLarghezza * 4 / 240, DatiApplicazione.SchermoAltezza * 128 / 320);
        label9.Size = new Size(DatiApplicazione.SchermoLarghezza * 208 / 240, DatiApplicazione.SchermoAltezza * 24 / 320);
        label4.Location = new Point(DatiApplicazione.SchermoLarghezza * 4 / 240, DatiApplicazione.SchermoAltezza * 64 / 320);
        label4.Size = new Size(DatiApplicazione.SchermoLarghezza * 208 / 240, DatiApplicazione.SchermoAltezza * 24 / 320);
        label2.Location = new Point(DatiApplicazione.SchermoLarghezza * 4 / 240, DatiApplicazione.SchermoAltezza * 16 / 320);
        label2.Size = new Size(DatiApplicazione.SchermoLarghezza * 112 / 240, DatiApplicazione.SchermoAltezza * 24 / 320);
        label1.Location = new Point(DatiApplicazione.SchermoLarghezza * 4 / 240, DatiApplicazione.SchermoAltezza * 0 / 320);
        label1.Size = new Size(DatiApplicazione.SchermoLarghezza * 112 / 240, DatiApplicazione.SchermoAltezza * 24 / 320);
        LB_DirAP2.Location = new Point(DatiApplicazione.SchermoLarghezza * 120 / 240, DatiApplicazione.SchermoAltezza * 16 / 320);
        LB_DirAP2.Size = new Size(DatiApplicazione.SchermoLarghezza * 92 / 240, DatiApplicazione.SchermoAltezza * 22 / 320);
        LB_DirAP1.Location = new Point(DatiApplicazione.SchermoLarghezza * 120 / 240, DatiApplicazione.SchermoAltezza * 0 / 320);
        LB_DirAP1.Size = new Size(DatiApplicazione.SchermoLarghezza * 92 / 240, DatiApplicazione.SchermoAltezza * 22 / 320);
        tabPage3.Location = new Point(DatiApplicazione.SchermoLarghezza * 4 / 240, DatiApplicazione.SchermoAltezza * 22 / 320);
        tabPage3.Size = new Size(DatiApplicazione.SchermoLarghezza * 216 / 240, DatiApplicazione.SchermoAltezza * 226 / 320);
        pictureBox1.Location = new Point(DatiApplicazione.SchermoLarghezza * 12 / 240, DatiApplicazione.SchermoAltezza * 8 / 320);
        pictureBox1.Size = new Size(DatiApplicazione.SchermoLarghezza * 200 / 240, DatiApplicazione.SchermoAltezza * 208 / 320);
        panel2.Location = new Point(DatiApplicazione.SchermoLarghezza * 7 / 240, DatiApplicazione.SchermoAltezza * 24 / 320);
        panel2.Size = new Size(DatiApplicazione.SchermoLarghezza * 226 / 240, DatiApplicazione.SchermoAltezza * 246 / 320);
        label17.Location = new Point(DatiApplicazione.SchermoLarghezza * 8 / 240, DatiApplicazione.SchermoAltezza * 280 / 320);
        label17.Size = new Size(DatiApplicazione.SchermoLarghezza * 108 / 240, DatiApplicazione.SchermoAltezza * 18 / 320);
        LB_NomeProblema.Location = new Point(DatiApplicazione.SchermoLarghezza * 8 / 240, DatiApplicazione.SchermoAltezza * 296 / 320);
        LB_NomeProblema.Size = new Size(DatiApplicazione.SchermoLarghezza * 108 / 240, DatiApplicazione.SchermoAltezza * 18 / 320);
        // With a 240x320 screen this is 240x320 exactly; otherwise the client area follows the
        // screen size directly.
        ClientSize = new Size(DatiApplicazione.SchermoLarghezza * 240 / 240, DatiApplicazione.SchermoAltezza * 320 / 320);
        // Font sizes scale with screen height only, so on a wider but equally tall screen the text
        // stays the same size. An 8.25-point font becomes 16.5 points at a height of 640.
        TB_AEst.Font = new Font("Verdana", (float)8.25 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        TB_ANord.Font = new Font("Verdana", (float)8.25 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        label10.Font = new Font("Verdana", (float)11.25 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Bold);
        label21.Font = new Font("Verdana", (float)9 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        label18.Font = new Font("Verdana", (float)9 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        label26.Font = new Font("Microsoft Sans Serif", (float)8.25 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Bold);
        label22.Font = new Font("Verdana", (float)11.25 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Bold);
        label23.Font = new Font("Verdana", (float)9 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        label24.Font = new Font("Verdana", (float)9 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        TB_BEst.Font = new Font("Verdana", (float)8.25 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        TB_BNord.Font = new Font("Verdana", (float)8.25 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        label11.Font = new Font("Verdana", (float)9 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        label12.Font = new Font("Verdana", (float)9 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        TB_Angp1p2a.Font = new Font("Verdana", (float)8.25 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        TB_Angap1p2.Font = new Font("Verdana", (float)8.25 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        label30.Font = new Font("Verdana", (float)9 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        label31.Font = new Font("Verdana", (float)9 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        TB_Angp1p2b.Font = new Font("Verdana", (float)8.25 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        TB_Angbp1p2.Font = new Font("Verdana", (float)8.25 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        button1.Font = new Font("Verdana", (float)9.75 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        label3.Font = new Font("Verdana", (float)9.75 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        label7.Font = new Font("Verdana", (float)9.75 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        LB_DirBp2.Font = new Font("Verdana", (float)9.75 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        LB_DirBP1.Font = new Font("Verdana", (float)9.75 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        label6.Font = new Font("Verdana", (float)9.75 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        label5.Font = new Font("Verdana", (float)9.75 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        LB_EstP1A.Font = new Font("Verdana", (float)9.75 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        LB_NordP1A.Font = new Font("Verdana", (float)9.75 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        label15.Font = new Font("Verdana", (float)9.75 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        label16.Font = new Font("Verdana", (float)9.75 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        LB_EstP2A.Font = new Font("Verdana", (float)9.75 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        LB_NordP2A.Font = new Font("Verdana", (float)9.75 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        label20.Font = new Font("Verdana", (float)9.75 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        label29.Font = new Font("Verdana", (float)9.75 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        LB_EstP1.Font = new Font("Verdana", (float)9.75 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        LB_NordP1.Font = new Font("Verdana", (float)9.75 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        label34.Font = new Font("Verdana", (float)9.75 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        label35.Font = new Font("Verdana", (float)9.75 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        LB_EstP2.Font = new Font("Verdana", (float)9.75 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        LB_NordP2.Font = new Font("Verdana", (float)9.75 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        label36.Font = new Font("Verdana", (float)9.75 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Bold);
        label19.Font = new Font("Verdana", (float)9.75 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Bold);
        label9.Font = new Font("Verdana", (float)9.75 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Bold);
        label4.Font = new Font("Verdana", (float)9.75 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Bold);
        label2.Font = new Font("Verdana", (float)9.75 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        label1.Font = new Font("Verdana", (float)9.75 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        LB_DirAP2.Font = new Font("Verdana", (float)9.75 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        LB_DirAP1.Font = new Font("Verdana", (float)9.75 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        label17.Font = new Font("Verdana", (float)9.75 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Regular);
        LB_NomeProblema.Font = new Font("Verdana", (float)9.75 * DatiApplicazione.SchermoAltezza / 320, FontStyle.Bold);
        // Scales the tab control's own current font size instead of a fixed value, so it depends
        // on this line running once per instance.
        tabControl1.Font = new Font(tabControl1.Font.Name, tabControl1.Font.Size * DatiApplicazione.SchermoAltezza / 320, tabControl1.Font.Style);
        // Created last, after all layout, and kept for the form's lifetime; Dispose releases it.
        g = this.CreateGraphics();
    }
    /// <summary>
    /// Disposes the shared Graphics before the base class releases the controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        g.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls at their 240x320 design positions, nests them (panel2 &gt; panel1 &gt;
    /// tabControl1 &gt; three tab pages) and wires the events. The text boxes start at "0" and the
    /// result labels start disabled until a calculation enables them. MouseDown and MouseMove share
    /// one handler, so pressing inside the close button highlights it just as hovering does. Layout
    /// is suspended while the controls are added and resumed at the end.
    /// </summary>
    private void InitializeComponent()
    {
        this.panel1 = new System.Windows.Forms.Panel();
        this.tabControl1 = new System.Windows.Forms.TabControl();
        this.tabPage1 = new System.Windows.Forms.TabPage();
        this.panel3 = new System.Windows.Forms.Panel();
        this.TB_AEst = new System.Windows.Forms.TextBox();
        this.TB_ANord = new System.Windows.Forms.TextBox();
        this.label10 = new System.Windows.Forms.Label();
        this.label21 = new System.Windows.Forms.Label();
        this.label18 = new System.Windows.Forms.Label();
        this.label26 = new System.Windows.Forms.Label();
        this.panel4 = new System.Windows.Forms.Panel();
        this.label22 = new System.Windows.Forms.Label();
        this.label23 = new System.Windows.Forms.Label();
        this.label24 = new System.Windows.Forms.Label();
        this.TB_BEst = new System.Windows.Forms.TextBox();
        this.TB_BNord = new System.Windows.Forms.TextBox();
        this.panel5 = new System.Windows.Forms.Panel();
        this.label11 = new System.Windows.Forms.Label();
        this.label12 = new System.Windows.Forms.Label();
        this.TB_Angp1p2a = new System.Windows.Forms.TextBox();
        this.TB_Angap1p2 = new System.Windows.Forms.TextBox();
        this.label30 = new System.Windows.Forms.Label();
        this.label31 = new System.Windows.Forms.Label();
        this.TB_Angp1p2b = new System.Windows.Forms.TextBox();
        this.TB_Angbp1p2 = new System.Windows.Forms.TextBox();
        this.tabPage2 = new System.Windows.Forms.TabPage();
        this.button1 = new System.Windows.Forms.Button();
        this.label3 = new System.Windows.Forms.Label();
        this.label7 = new System.Windows.Forms.Label();
        this.LB_DirBp2 = new System.Windows.Forms.Label();
        this.LB_DirBP1 = new System.Windows.Forms.Label();
        this.label6 = new System.Windows.Forms.Label();
        this.label5 = new System.Windows.Forms.Label();
        this.LB_EstP1A = new System.Windows.Forms.Label();
        this.LB_NordP1A = new System.Windows.Forms.Label();
        this.label15 = new System.Windows.Forms.Label();
        this.label16 = new System.Windows.Forms.Label();
        this.LB_EstP2A = new System.Windows.Forms.Label();
        this.LB_NordP2A = new System.Windows.Forms.Label();
        this.label20 = new System.Windows.Forms.Label();
        this.label29 = new System.Windows.Forms.Label();
        this.LB_EstP1 = new System.Windows.Forms.Label();
        this.LB_NordP1 = new System.Windows.Forms.Label();
        this.label34 = new System.Windows.Forms.Label();
        this.label35 = new System.Windows.Forms.Label();
        this.LB_EstP2 = new System.Windows.Forms.Label();
        this.LB_NordP2 = new System.Windows.Forms.Label();
        this.label36 = new System.Windows.Forms.Label();
        this.label19 = new System.Windows.Forms.Label();
        this.label9 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.label1 = new System.Windows.Forms.Label();
        this.LB_DirAP2 = new System.Windows.Forms.Label();
        this.LB_DirAP1 = new System.Windows.Forms.Label();
        this.tabPage3 = new System.Windows.Forms.TabPage();
        this.pictureBox1 = new System.Windows.Forms.PictureBox();
        this.panel2 = new System.Windows.Forms.Panel();
        this.label17 = new System.Windows.Forms.Label();
        this.LB_NomeProblema = new System.Windows.Forms.Label();
        this.panel1.SuspendLayout();
        this.tabControl1.SuspendLayout();
        this.tabPage1.SuspendLayout();
        this.panel3.SuspendLayout();
        this.panel4.SuspendLayout();
        this.panel5.SuspendLayout();
        this.tabPage2.SuspendLayout();
        this.tabPage3.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
        this.panel2.SuspendLayout();
        this.SuspendLayout();

        this.panel1.Controls.Add(this.tabControl1);
        this.panel1.Location = new System.Drawing.Point(1, 1);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(224, 252);
        this.panel1.TabIndex = 0;
        this.panel1.GotFocus += new System.EventHandler(this.panel1_GotFocus);

        this.tabControl1.Controls.Add(this.tabPage1);
        this.tabControl1.Controls.Add(this.tabPage2);
        this.tabControl1.Controls.Add(this.tabPage3);
        this.tabControl1.Location = new System.Drawing.Point(0, 0);
        this.tabControl1.Name = "tabControl1";
        this.tabControl1.SelectedIndex = 0;
        this.tabControl1.Size = new System.Drawing.Size(224, 252);
        this.tabControl1.TabIndex = 0;

        this.tabPage1.Controls.Add(this.panel3);
        this.tabPage1.Controls.Add(this.label26);
        this.tabPage1.Controls.Add(this.panel4);
        this.tabPage1.Controls.Add(this.panel5);
        this.tabPage1.Location = new System.Drawing.Point(4, 22);
        this.tabPage1.Name = "tabPage1";
        this.tabPage1.Size = new System.Drawing.Size(216, 226);
        this.tabPage1.TabIndex = 0;
        this.tabPage1.Text = "Input Data";

        this.panel3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
        this.panel3.Controls.Add(this.TB_AEst);
        this.panel3.Controls.Add(this.TB_ANord);
        this.panel3.Controls.Add(this.label10);
        this.panel3.Controls.Add(this.label21);
        this.panel3.Controls.Add(this.label18);
        this.panel3.Location = new System.Drawing.Point(3, 3);
        this.panel3.Name = "panel3";
        this.panel3.Size = new System.Drawing.Size(216, 44);
        this.panel3.TabIndex = 0;

        this.TB_AEst.Font = new System.Drawing.Font("Verdana", 8.25F);
        this.TB_AEst.Location = new System.Drawing.Point(110, 22);
        this.TB_AEst.Name = "TB_AEst";
        this.TB_AEst.Size = new System.Drawing.Size(104, 21);
        this.TB_AEst.TabIndex = 0;
        this.TB_AEst.Text = "0";
        this.TB_AEst.GotFocus += new System.EventHandler(this.TextBoxHaveFocus);
        this.TB_AEst.LostFocus += new System.EventHandler(this.TB_AEst_LostFocus);

        this.TB_ANord.Font = new System.Drawing.Font("Verdana", 8.25F);
        this.TB_ANord.Location = new System.Drawing.Point(110, 2);
        this.TB_ANord.Name = "TB_ANord";
        this.TB_ANord.Size = new System.Drawing.Size(104, 21);
        this.TB_ANord.TabIndex = 1;
        this.TB_ANord.Text = "0";
        this.TB_ANord.GotFocus += new System.EventHandler(this.TextBoxHaveFocus);
        this.TB_ANord.LostFocus += new System.EventHandler(this.TB_ANord_LostFocus);

        this.label10.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold);
        this.label10.Location = new System.Drawing.Point(2, 4);
        this.label10.Name = "label10";
        this.label10.Size = new System.Drawing.Size(69, 36);
        this.label10.TabIndex = 2;
        this.label10.Text = "Point Note A";

        this.label21.Font = new System.Drawing.Font("Verdana", 9F);
        this.label21.Location = new System.Drawing.Point(74, 24);
        this.label21.Name = "label21";
        this.label21.Size = new System.Drawing.Size(33, 14);
        this.label21.TabIndex = 3;
        this.label21.Text = "East";
        this.label21.TextAlign = System.Drawing.ContentAlignment.TopRight;

        this.label18.Font = new System.Drawing.Font("Verdana", 9F);
        this.label18.Location = new System.Drawing.Point(74, 4);
        this.label18.Name = "label18";
        this.label18.Size = new System.Drawing.Size(34, 14);
        this.label18.TabIndex = 4;
        this.label18.Text = "North";
        this.label18.TextAlign = System.Drawing.ContentAlignment.TopRight;

        this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
        this.label26.Location = new System.Drawing.Point(6, 195);
        this.label26.Name = "label26";
        this.label26.Size = new System.Drawing.Size(207, 30);
        this.label26.TabIndex = 1;
        this.label26.Text = "THE POINTS P1-P2 must be on the right of A-B";
        this.label26.TextAlign = System.Drawing.ContentAlignment.TopCenter;

        this.panel4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(255)), ((System.Byte)(255)));
        this.panel4.Controls.Add(this.label22);
        this.panel4.Controls.Add(this.label23);
        this.panel4.Controls.Add(this.label24);
        this.panel4.Controls.Add(this.TB_BEst);
        this.panel4.Controls.Add(this.TB_BNord);
        this.panel4.Location = new System.Drawing.Point(3, 51);
        this.panel4.Name = "panel4";
        this.panel4.Size = new System.Drawing.Size(216, 44);
        this.panel4.TabIndex = 2;

        this.label22.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold);
        this.label22.Location = new System.Drawing.Point(2, 4);
        this.label22.Name = "label22";
        this.label22.Size = new System.Drawing.Size(69, 36);
        this.label22.TabIndex = 0;
        this.label22.Text = "Point Note B";

        this.label23.Font = new System.Drawing.Font("Verdana", 9F);
        this.label23.Location = new System.Drawing.Point(74, 24);
        this.label23.Name = "label23";
        this.label23.Size = new System.Drawing.Size(33, 14);
        this.label23.TabIndex = 1;
        this.label23.Text = "East";
        this.label23.TextAlign = System.Drawing.ContentAlignment.TopRight;

        this.label24.Font = new System.Drawing.Font("Verdana", 9F);
        this.label24.Location = new System.Drawing.Point(74, 4);
        this.label24.Name = "label24";
        this.label24.Size = new System.Drawing.Size(34, 14);
        this.label24.TabIndex = 2;
        this.label24.Text = "North";
        this.label24.TextAlign = System.Drawing.ContentAlignment.TopRight;

        this.TB_BEst.Font = new System.Drawing.Font("Verdana", 8.25F);
        this.TB_BEst.Location = new System.Drawing.Point(110, 22);
        this.TB_BEst.Name = "TB_BEst";
        this.TB_BEst.Size = new System.Drawing.Size(104, 21);
        this.TB_BEst.TabIndex = 3;
        this.TB_BEst.Text = "0";
        this.TB_BEst.GotFocus += new System.EventHandler(this.TextBoxHaveFocus);
        this.TB_BEst.LostFocus += new System.EventHandler(this.TB_BEst_LostFocus);

        this.TB_BNord.Font = new System.Drawing.Font("Verdana", 8.25F);
        this.TB_BNord.Location = new System.Drawing.Point(110, 2);
        this.TB_BNord.Name = "TB_BNord";
        this.TB_BNord.Size = new System.Drawing.Size(104, 21);
        this.TB_BNord.TabIndex = 4;
        this.TB_BNord.Text = "0";
        this.TB_BNord.GotFocus += new System.EventHandler(this.TextBoxHaveFocus);
        this.TB_BNord.LostFocus += new System.EventHandler(this.TB_BNord_LostFocus);

        this.panel5.BackColor = System.Drawing.Color.Aqua;
        this.panel5.Controls.Add(this.label11);
        this.panel5.Controls.Add(this.label12);
        this.panel5.Controls.Add(this.TB_Angp1p2a);
        this.panel5.Controls.Add(this.TB_Angap1p2);
        this.panel5.Controls.Add(this.label30);
        this.panel5.Controls.Add(this.label31);
        this.panel5.Controls.Add(this.TB_Angp1p2b);
        this.panel5.Controls.Add(this.TB_Angbp1p2);
        this.panel5.Location = new System.Drawing.Point(3, 99);
        this.panel5.Name = "panel5";
        this.panel5.Size = new System.Drawing.Size(216, 90);
        this.panel5.TabIndex = 3;

        this.label11.Font = new System.Drawing.Font("Verdana", 9F);
        this.label11.Location = new System.Drawing.Point(3, 26);
        this.label11.Name = "label11";
        this.label11.Size = new System.Drawing.Size(102, 14);
        this.label11.TabIndex = 0;
        this.label11.Text = "P1P2A Angle";
        this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;

        this.label12.Font = new System.Drawing.Font("Verdana", 9F);
        this.label12.Location = new System.Drawing.Point(3, 6);
        this.label12.Name = "label12";
        this.label12.Size = new System.Drawing.Size(104, 14);
        this.label12.TabIndex = 1;
        this.label12.Text = "AP1P2 Angle";
        this.label12.TextAlign = System.Drawing.ContentAlignment.TopRight;

        this.TB_Angp1p2a.Font = new System.Drawing.Font("Verdana", 8.25F);
        this.TB_Angp1p2a.Location = new System.Drawing.Point(109, 24);
        this.TB_Angp1p2a.Name = "TB_Angp1p2a";
        this.TB_Angp1p2a.Size = new System.Drawing.Size(104, 21);
        this.TB_Angp1p2a.TabIndex = 2;
        this.TB_Angp1p2a.Text = "0";
        this.TB_Angp1p2a.GotFocus += new System.EventHandler(this.TextBoxHaveFocus);
        this.TB_Angp1p2a.LostFocus += new System.EventHandler(this.TB_Angp1p2a_LostFocus);

        this.TB_Angap1p2.Font = new System.Drawing.Font("Verdana", 8.25F);
        this.TB_Angap1p2.Location = new System.Drawing.Point(109, 4);
        this.TB_Angap1p2.Name = "TB_Angap1p2";
        this.TB_Angap1p2.Size = new System.Drawing.Size(104, 21);
        this.TB_Angap1p2.TabIndex = 3;
        this.TB_Angap1p2.Text = "0";
        this.TB_Angap1p2.GotFocus += new System.EventHandler(this.TextBoxHaveFocus);
        this.TB_Angap1p2.LostFocus += new System.EventHandler(this.TB_Angap1p2_LostFocus);

        this.label30.Font = new System.Drawing.Font("Verdana", 9F);
        this.label30.Location = new System.Drawing.Point(2, 66);
        this.label30.Name = "label30";
        this.label30.Size = new System.Drawing.Size(102, 14);
        this.label30.TabIndex = 4;
        this.label30.Text = "P1P2B Angle";
        this.label30.TextAlign = System.Drawing.ContentAlignment.TopRight;

        this.label31.Font = new System.Drawing.Font("Verdana", 9F);
        this.label31.Location = new System.Drawing.Point(2, 46);
        this.label31.Name = "label31";
        this.label31.Size = new System.Drawing.Size(104, 14);
        this.label31.TabIndex = 5;
        this.label31.Text = "BP1P2 Angle";
        this.label31.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.TB_Angp1p2b.Font = new System.Drawing.Font("Verdana", 8.25F);
        this.TB_Angp1p2b.Location = new System.Drawing.Point(109, 64);
        this.TB_Angp1p2b.Name = "TB_Angp1p2b";
        this.TB_Angp1p2b.Size = new System.Drawing.Size(104, 21);
        this.TB_Angp1p2b.TabIndex = 6;
        this.TB_Angp1p2b.Text = "0";
        this.TB_Angp1p2b.GotFocus += new System.EventHandler(this.TextBoxHaveFocus);
        this.TB_Angp1p2b.LostFocus += new System.EventHandler(this.TB_AngBPC_LostFocus);
        this.TB_Angbp1p2.Font = new System.Drawing.Font("Verdana", 8.25F);
        this.TB_Angbp1p2.Location = new System.Drawing.Point(109, 44);
        this.TB_Angbp1p2.Name = "TB_Angbp1p2";
        this.TB_Angbp1p2.Size = new System.Drawing.Size(104, 21);
        this.TB_Angbp1p2.TabIndex = 7;
        this.TB_Angbp1p2.Text = "0";
        this.TB_Angbp1p2.GotFocus += new System.EventHandler(this.TextBoxHaveFocus);
        this.TB_Angbp1p2.LostFocus += new System.EventHandler(this.TB_AngAPB_LostFocus);

        this.tabPage2.Controls.Add(this.button1);
        this.tabPage2.Controls.Add(this.label3);
        this.tabPage2.Controls.Add(this.label7);
        this.tabPage2.Controls.Add(this.LB_DirBp2);
        this.tabPage2.Controls.Add(this.LB_DirBP1);
        this.tabPage2.Controls.Add(this.label6);
        this.tabPage2.Controls.Add(this.label5);
        this.tabPage2.Controls.Add(this.LB_EstP1A);
        this.tabPage2.Controls.Add(this.LB_NordP1A);
        this.tabPage2.Controls.Add(this.label15);
        this.tabPage2.Controls.Add(this.label16);
        this.tabPage2.Controls.Add(this.LB_EstP2A);
        this.tabPage2.Controls.Add(this.LB_NordP2A);
        this.tabPage2.Controls.Add(this.label20);
        this.tabPage2.Controls.Add(this.label29);
        this.tabPage2.Controls.Add(this.LB_EstP1);
        this.tabPage2.Controls.Add(this.LB_NordP1);
        this.tabPage2.Controls.Add(this.label34);
        this.tabPage2.Controls.Add(this.label35);
        this.tabPage2.Controls.Add(this.LB_EstP2);
        this.tabPage2.Controls.Add(this.LB_NordP2);
        this.tabPage2.Controls.Add(this.label36);
        this.tabPage2.Controls.Add(this.label19);
        this.tabPage2.Controls.Add(this.label9);
        this.tabPage2.Controls.Add(this.label4);
        this.tabPage2.Controls.Add(this.label2);
        this.tabPage2.Controls.Add(this.label1);
        this.tabPage2.Controls.Add(this.LB_DirAP2);
        this.tabPage2.Controls.Add(this.LB_DirAP1);
        this.tabPage2.Location = new System.Drawing.Point(4, 22);
        this.tabPage2.Name = "tabPage2";
        this.tabPage2.Size = new System.Drawing.Size(216, 226);
        this.tabPage2.TabIndex = 1;
        this.tabPage2.Text = "Results";
        this.tabPage2.EnabledChanged += new System.EventHandler(this.tabPage2_EnabledChanged);

        this.button1.Font = new System.Drawing.Font("Verdana", 9.75F);
        this.button1.Location = new System.Drawing.Point(40, 196);
        this.button1.Name = "button1";
        this.button1.Size = new System.Drawing.Size(136, 24);
        this.button1.TabIndex = 0;
        this.button1.Text = "Calculate";
        this.button1.Click += new System.EventHandler(this.button1_Click);

        this.label3.Font = new System.Drawing.Font("Verdana", 9.75F);
        this.label3.Location = new System.Drawing.Point(4, 48);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(112, 16);
        this.label3.TabIndex = 1;
        this.label3.Text = "BP2 Direction";
        this.label7.Font = new System.Drawing.Font("Verdana", 9.75F);
        this.label7.Location = new System.Drawing.Point(4, 32);
        this.label7.Name = "label7";
        this.label7.Size = new System.Drawing.Size(112, 20);
        this.label7.TabIndex = 2;
        this.label7.Text = "BP1 Direction";
        this.LB_DirBp2.Enabled = false;
        this.LB_DirBp2.Font = new System.Drawing.Font("Verdana", 9.75F);
        this.LB_DirBp2.Location = new System.Drawing.Point(120, 48);
        this.LB_DirBp2.Name = "LB_DirBp2";
        this.LB_DirBp2.Size = new System.Drawing.Size(92, 16);
        this.LB_DirBp2.TabIndex = 3;
        this.LB_DirBp2.Text = "0";
        this.LB_DirBp2.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.LB_DirBP1.Enabled = false;
        this.LB_DirBP1.Font = new System.Drawing.Font("Verdana", 9.75F);
        this.LB_DirBP1.Location = new System.Drawing.Point(120, 32);
        this.LB_DirBP1.Name = "LB_DirBP1";
        this.LB_DirBP1.Size = new System.Drawing.Size(92, 20);
        this.LB_DirBP1.TabIndex = 4;
        this.LB_DirBP1.Text = "0";
        this.LB_DirBP1.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.label6.Font = new System.Drawing.Font("Verdana", 9.75F);
        this.label6.Location = new System.Drawing.Point(116, 80);
        this.label6.Name = "label6";
        this.label6.Size = new System.Drawing.Size(32, 16);
        this.label6.TabIndex = 5;
        this.label6.Text = "East:";
        this.label5.Font = new System.Drawing.Font("Verdana", 9.75F);
        this.label5.Location = new System.Drawing.Point(4, 80);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(44, 16);
        this.label5.TabIndex = 6;
        this.label5.Text = "North:";
        this.LB_EstP1A.Enabled = false;
        this.LB_EstP1A.Font = new System.Drawing.Font("Verdana", 9.75F);
        this.LB_EstP1A.Location = new System.Drawing.Point(124, 80);
        this.LB_EstP1A.Name = "LB_EstP1A";
        this.LB_EstP1A.Size = new System.Drawing.Size(88, 16);
        this.LB_EstP1A.TabIndex = 7;
        this.LB_EstP1A.Text = "0";
        this.LB_EstP1A.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.LB_NordP1A.Enabled = false;
        this.LB_NordP1A.Font = new System.Drawing.Font("Verdana", 9.75F);
        this.LB_NordP1A.Location = new System.Drawing.Point(20, 80);
        this.LB_NordP1A.Name = "LB_NordP1A";
        this.LB_NordP1A.Size = new System.Drawing.Size(92, 16);
        this.LB_NordP1A.TabIndex = 8;
        this.LB_NordP1A.Text = "0";
        this.LB_NordP1A.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.label15.Font = new System.Drawing.Font("Verdana", 9.75F);
        this.label15.Location = new System.Drawing.Point(116, 112);
        this.label15.Name = "label15";
        this.label15.Size = new System.Drawing.Size(32, 16);
        this.label15.TabIndex = 9;
        this.label15.Text = "East:";
        this.label16.Font = new System.Drawing.Font("Verdana", 9.75F);
        this.label16.Location = new System.Drawing.Point(4, 112);
        this.label16.Name = "label16";
        this.label16.Size = new System.Drawing.Size(44, 16);
        this.label16.TabIndex = 10;
        this.label16.Text = "North:";
        this.LB_EstP2A.Enabled = false;
        this.LB_EstP2A.Font = new System.Drawing.Font("Verdana", 9.75F);
        this.LB_EstP2A.Location = new System.Drawing.Point(124, 112);
        this.LB_EstP2A.Name = "LB_EstP2A";
        this.LB_EstP2A.Size = new System.Drawing.Size(88, 16);
        this.LB_EstP2A.TabIndex = 11;
        this.LB_EstP2A.Text = "0";
        this.LB_EstP2A.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.LB_NordP2A.Enabled = false;
        this.LB_NordP2A.Font = new System.Drawing.Font("Verdana", 9.75F);
        this.LB_NordP2A.Location = new System.Drawing.Point(20, 112);
        this.LB_NordP2A.Name = "LB_NordP2A";
        this.LB_NordP2A.Size = new System.Drawing.Size(92, 16);
        this.LB_NordP2A.TabIndex = 12;
        this.LB_NordP2A.Text = "0";
        this.LB_NordP2A.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.label20.Font = new System.Drawing.Font("Verdana", 9.75F);
        this.label20.Location = new System.Drawing.Point(116, 144);
        this.label20.Name = "label20";
        this.label20.Size = new System.Drawing.Size(32, 16);
        this.label20.TabIndex = 13;
        this.label20.Text = "East:";
        this.label29.Font = new System.Drawing.Font("Verdana", 9.75F);
        this.label29.Location = new System.Drawing.Point(4, 144);
        this.label29.Name = "label29";
        this.label29.Size = new System.Drawing.Size(44, 16);
        this.label29.TabIndex = 14;
        this.label29.Text = "North:";
        this.LB_EstP1.Enabled = false;
        this.LB_EstP1.Font = new System.Drawing.Font("Verdana", 9.75F);
        this.LB_EstP1.Location = new System.Drawing.Point(128, 144);
        this.LB_EstP1.Name = "LB_EstP1";
        this.LB_EstP1.Size = new System.Drawing.Size(84, 16);
        this.LB_EstP1.TabIndex = 15;
        this.LB_EstP1.Text = "0";
        this.LB_EstP1.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.LB_NordP1.Enabled = false;
        this.LB_NordP1.Font = new System.Drawing.Font("Verdana", 9.75F);
        this.LB_NordP1.Location = new System.Drawing.Point(20, 144);
        this.LB_NordP1.Name = "LB_NordP1";
        this.LB_NordP1.Size = new System.Drawing.Size(92, 16);
        this.LB_NordP1.TabIndex = 16;
        this.LB_NordP1.Text = "0";
        this.LB_NordP1.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.label34.Font = new System.Drawing.Font("Verdana", 9.75F);
        this.label34.Location = new System.Drawing.Point(116, 176);
        this.label34.Name = "label34";
        this.label34.Size = new System.Drawing.Size(32, 16);
        this.label34.TabIndex = 17;
        this.label34.Text = "East:";
        this.label35.Font = new System.Drawing.Font("Verdana", 9.75F);
        this.label35.Location = new System.Drawing.Point(4, 176);
        this.label35.Name = "label35";
        this.label35.Size = new System.Drawing.Size(44, 16);
        this.label35.TabIndex = 18;
        this.label35.Text = "North:";
        this.LB_EstP2.Enabled = false;
        this.LB_EstP2.Font = new System.Drawing.Font("Verdana", 9.75F);
        this.LB_EstP2.Location = new System.Drawing.Point(128, 176);
        this.LB_EstP2.Name = "LB_EstP2";
        this.LB_EstP2.Size = new System.Drawing.Size(84, 16);
        this.LB_EstP2.TabIndex = 19;
        this.LB_EstP2.Text = "0";
        this.LB_EstP2.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.LB_NordP2.Enabled = false;
        this.LB_NordP2.Font = new System.Drawing.Font("Verdana", 9.75F);
        this.LB_NordP2.Location = new System.Drawing.Point(20, 176);
        this.LB_NordP2.Name = "LB_NordP2";
        this.LB_NordP2.Size = new System.Drawing.Size(92, 16);
        this.LB_NordP2.TabIndex = 20;
        this.LB_NordP2.Text = "0";
        this.LB_NordP2.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.label36.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
        this.label36.Location = new System.Drawing.Point(4, 160);
        this.label36.Name = "label36";
        this.label36.Size = new System.Drawing.Size(208, 20);
        this.label36.TabIndex = 21;
        this.label36.Text = "Coordinates of P2 point:";
        this.label19.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
        this.label19.Location = new System.Drawing.Point(4, 96);
        this.label19.Name = "label19";
        this.label19.Size = new System.Drawing.Size(208, 20);
        this.label19.TabIndex = 22;
        this.label19.Text = "Coord. P2 relative to A";
        this.label9.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
        this.label9.Location = new System.Drawing.Point(4, 128);
        this.label9.Name = "label9";
        this.label9.Size = new System.Drawing.Size(208, 20);
        this.label9.TabIndex = 23;
        this.label9.Text = "Coordinates of P1 point:";
        this.label4.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
        this.label4.Location = new System.Drawing.Point(4, 64);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(208, 20);
        this.label4.TabIndex = 24;
        this.label4.Text = "Coord. P1 relative to A";
        this.label2.Font = new System.Drawing.Font("Verdana", 9.75F);
        this.label2.Location = new System.Drawing.Point(4, 16);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(112, 20);
        this.label2.TabIndex = 25;
        this.label2.Text = "AP2 Direction";
        this.label1.Font = new System.Drawing.Font("Verdana", 9.75F);
        this.label1.Location = new System.Drawing.Point(4, 0);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(112, 20);
        this.label1.TabIndex = 26;
        this.label1.Text = "AP1 Direction";
        this.LB_DirAP2.Enabled = false;
        this.LB_DirAP2.Font = new System.Drawing.Font("Verdana", 9.75F);
        this.LB_DirAP2.Location = new System.Drawing.Point(120, 16);
        this.LB_DirAP2.Name = "LB_DirAP2";
        this.LB_DirAP2.Size = new System.Drawing.Size(92, 20);
        this.LB_DirAP2.TabIndex = 27;
        this.LB_DirAP2.Text = "0";
        this.LB_DirAP2.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.LB_DirAP1.Enabled = false;
        this.LB_DirAP1.Font = new System.Drawing.Font("Verdana", 9.75F);
        this.LB_DirAP1.Location = new System.Drawing.Point(120, 0);
        this.LB_DirAP1.Name = "LB_DirAP1";
        this.LB_DirAP1.Size = new System.Drawing.Size(92, 20);
        this.LB_DirAP1.TabIndex = 28;
        this.LB_DirAP1.Text = "0";
        this.LB_DirAP1.TextAlign = System.Drawing.ContentAlignment.TopRight;

        this.tabPage3.Controls.Add(this.pictureBox1);
        this.tabPage3.Location = new System.Drawing.Point(4, 22);
        this.tabPage3.Name = "tabPage3";
        this.tabPage3.Size = new System.Drawing.Size(216, 226);
        this.tabPage3.TabIndex = 2;
        this.tabPage3.Text = "Example Graphic";

        this.pictureBox1.Location = new System.Drawing.Point(12, 8);
        this.pictureBox1.Name = "pictureBox1";
        this.pictureBox1.Size = new System.Drawing.Size(200, 208);
        this.pictureBox1.TabIndex = 0;
        this.pictureBox1.TabStop = false;

        this.panel2.BackColor = System.Drawing.Color.Black;
        this.panel2.Controls.Add(this.panel1);
        this.panel2.Location = new System.Drawing.Point(7, 24);
        this.panel2.Name = "panel2";
        this.panel2.Size = new System.Drawing.Size(226, 253);
        this.panel2.TabIndex = 1;

        this.label17.Font = new System.Drawing.Font("Verdana", 9.75F);
        this.label17.Location = new System.Drawing.Point(8, 280);
        this.label17.Name = "label17";
        this.label17.Size = new System.Drawing.Size(108, 18);
        this.label17.TabIndex = 2;
        this.label17.Text = "Problem:";

        this.LB_NomeProblema.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
        this.LB_NomeProblema.Location = new System.Drawing.Point(8, 296);
        this.LB_NomeProblema.Name = "LB_NomeProblema";
        this.LB_NomeProblema.Size = new System.Drawing.Size(108, 18);
        this.LB_NomeProblema.TabIndex = 3;

        this.ClientSize = new System.Drawing.Size(240, 320);
        this.ControlBox = false;
        this.Controls.Add(this.panel2);
        this.Controls.Add(this.label17);
        this.Controls.Add(this.LB_NomeProblema);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "DopIntInvHansen";
        this.Load += new System.EventHandler(this.IntInversaSmelliusPothenot_Load);
        this.Paint += new System.Windows.Forms.PaintEventHandler(this.IntInversaSmelliusPothenot_Paint);
        this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IntInversaSmelliusPothenot_MouseMove);
        this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.IntInversaSmelliusPothenot_MouseMove);
        this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.IntInversaSmelliusPothenot_MouseUp);
        this.panel1.ResumeLayout(false);
        this.tabControl1.ResumeLayout(false);
        this.tabPage1.ResumeLayout(false);
        this.panel3.ResumeLayout(false);
        this.panel3.PerformLayout();
        this.panel4.ResumeLayout(false);
        this.panel4.PerformLayout();
        this.panel5.ResumeLayout(false);
        this.panel5.PerformLayout();
        this.tabPage2.ResumeLayout(false);
        this.tabPage3.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
        this.panel2.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    /// <summary>
    /// Draws three adjacent one-pixel lines along the right, bottom and left edges, each with a
    /// different Grafica pen. The right and left lines start at the scaled height of 22 design
    /// units, so the area above stays free. The left edge uses Pen_Bianco for its middle line.
    /// </summary>
    private void DisegnaContorno()
    {
        g.DrawLine(Varie.Grafica.Pen_Grigio1Cont, DatiApplicazione.SchermoLarghezza - 3, 22 * DatiApplicazione.SchermoAltezza / 320, DatiApplicazione.SchermoLarghezza - 3, DatiApplicazione.SchermoAltezza - 3);
        g.DrawLine(Varie.Grafica.Pen_Grigio3Cont, DatiApplicazione.SchermoLarghezza - 2, 22 * DatiApplicazione.SchermoAltezza / 320, DatiApplicazione.SchermoLarghezza - 2, DatiApplicazione.SchermoAltezza - 2);
        g.DrawLine(Varie.Grafica.Pen_Grigio2Cont, DatiApplicazione.SchermoLarghezza - 1, 22 * DatiApplicazione.SchermoAltezza / 320, DatiApplicazione.SchermoLarghezza - 1, DatiApplicazione.SchermoAltezza - 1);
        g.DrawLine(Varie.Grafica.Pen_Grigio1Cont, 2, DatiApplicazione.SchermoAltezza - 3, DatiApplicazione.SchermoLarghezza - 3, DatiApplicazione.SchermoAltezza - 3);
        g.DrawLine(Varie.Grafica.Pen_Grigio3Cont, 1, DatiApplicazione.SchermoAltezza - 2, DatiApplicazione.SchermoLarghezza - 2, DatiApplicazione.SchermoAltezza - 2);
        g.DrawLine(Varie.Grafica.Pen_Grigio2Cont, 0, DatiApplicazione.SchermoAltezza - 1, DatiApplicazione.SchermoLarghezza - 1, DatiApplicazione.SchermoAltezza - 1);
        g.DrawLine(Varie.Grafica.Pen_Grigio1Cont, 0, 22 * DatiApplicazione.SchermoAltezza / 320, 0, DatiApplicazione.SchermoAltezza - 2);
        g.DrawLine(Varie.Grafica.Pen_Bianco, 1, 22 * DatiApplicazione.SchermoAltezza / 320, 1, DatiApplicazione.SchermoAltezza - 2);
        g.DrawLine(Varie.Grafica.Pen_Grigio1Cont, 2, 22 * DatiApplicazione.SchermoAltezza / 320, 2, DatiApplicazione.SchermoAltezza - 3);
    }

    /// <summary>
    /// Because the border and the button are drawn on the shared Graphics and not kept as controls,
    /// they must be redrawn on every Paint or they disappear when the form is covered.
    /// </summary>
    private void IntInversaSmelliusPothenot_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
        DisegnaContorno();
        DisegnaPulsanti();
    }
    /// <summary>
    /// Closes the form only when the release happens strictly inside BT_Chiudi; points on its edges
    /// do not count, because the comparisons are strict.
    /// </summary>
    private void IntInversaSmelliusPothenot_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        // Uses the non-short-circuit &, so all four comparisons are evaluated; with bools the
        // result equals that of &&.
        if (e.X > BT_Chiudi.Left & e.X < BT_Chiudi.Right &
            e.Y > BT_Chiudi.Top & e.Y < BT_Chiudi.Bottom)
        {
            this.Close();
        }
    }
    /// <summary>
    /// Also receives MouseDown. Crossing into the rectangle draws the highlighted button once, and
    /// crossing out draws the normal one, so movement within either region triggers no drawing.
    /// </summary>
    private void IntInversaSmelliusPothenot_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        if (e.X > BT_Chiudi.Left & e.X < BT_Chiudi.Right &
            e.Y > BT_Chiudi.Top & e.Y < BT_Chiudi.Bottom)
        {
            // The redraw only happens when Selezionato is not already 1, so pointer movement
            // inside the button does not repaint it repeatedly.
            if (!(Selezionato == 1)) welveVan.Varie.Grafica.DisegnaPulsante(g, BT_Chiudi, true, 9, FinLavoro.Comando.Chiudi.ToString());
            Selezionato = 1;
        }
        else
        {
            // Restores the normal look only if the button was highlighted. This avoids a redraw on
            // every move outside it.
            if (Selezionato == 1) welveVan.Varie.Grafica.DisegnaPulsante(g, BT_Chiudi, false, 9, FinLavoro.Comando.Chiudi.ToString());
            Selezionato = -1;
        }
    }
    /// <summary>
    /// Always draws the close button unhighlighted, even if the pointer is over it when Paint runs,
    /// while Selezionato may still be 1.
    /// </summary>
    private void DisegnaPulsanti()
    {
        welveVan.Varie.Grafica.DisegnaPulsante(g, BT_Chiudi, false, 9, FinLavoro.Comando.Chiudi.ToString());
    }

    /// <summary>
    /// Has no body; it exists only because InitializeComponent subscribes it to panel1.GotFocus.
    /// </summary>
    private void panel1_GotFocus(object sender, System.EventArgs e)
    {

    }

    /// <summary>
    /// Runs before the form is shown. It loads the example picture only if the file exists, shows
    /// NomeProblema, and then fills the input boxes from the matching file section.
    /// </summary>
    private void IntInversaSmelliusPothenot_Load(object sender, System.EventArgs e)
    {
        if (File.Exists(SettaggiGlobali.DirSupport + "CAT_HA.BMP")) pictureBox1.Image = new Bitmap(SettaggiGlobali.DirSupport + "CAT_HA.BMP");
        LB_NomeProblema.Text = NomeProblema;

        if (File.Exists(SettaggiGlobali.DirTMP + "dopint_invhan.tmp"))
        {
            // Lines before the first "[P:" header are ignored, because Copia starts false. A
            // header matches when it begins with "[P:" followed by NomeProblema and "]". If
            // several sections match, later values overwrite earlier ones.
            StreamReader fil = new StreamReader(SettaggiGlobali.DirTMP + "dopint_invhan.tmp");
            string linea = "";
            bool Copia = false;
            while ((linea = fil.ReadLine()) != null)
            {
                // Lines starting "[P:" open a section; only lines inside the section whose header
                // holds this problem's name are applied to the text boxes, and any other
                // section header switches copying off again.
                if (linea.StartsWith("[P:"))
                {
                    if (linea.StartsWith("[P:" + NomeProblema + "]"))
                    {
                        Copia = true;

                    }
                    else
                    {
                        Copia = false;
                    }
                }
                else if (Copia)
                {
                    // The key prefix length decides the substring start. "AN=123.4" yields "123.4"
                    // from index 3, and "AP1P2=50" yields "50" from index 6. The text is copied as
                    // is and is only checked when the box loses focus or Calculate runs. Unknown
                    // keys are skipped.
                    if (linea.StartsWith("AN=")) TB_ANord.Text = linea.Substring(3, linea.Length - 3);
                    else if (linea.StartsWith("AE=")) TB_AEst.Text = linea.Substring(3, linea.Length - 3);
                    else if (linea.StartsWith("BN=")) TB_BNord.Text = linea.Substring(3, linea.Length - 3);
                    else if (linea.StartsWith("BE=")) TB_BEst.Text = linea.Substring(3, linea.Length - 3);
                    else if (linea.StartsWith("AP1P2=")) TB_Angap1p2.Text = linea.Substring(6, linea.Length - 6);
                    else if (linea.StartsWith("P1P2A=")) TB_Angp1p2a.Text = linea.Substring(6, linea.Length - 6);
                    else if (linea.StartsWith("BP1P2=")) TB_Angbp1p2.Text = linea.Substring(6, linea.Length - 6);
                    else if (linea.StartsWith("P1P2B=")) TB_Angp1p2b.Text = linea.Substring(6, linea.Length - 6);
                }
            }
            fil.Close();
        }
    }


    /// <summary>
    /// Parses the inputs, computes P1 and P2, fills and enables the result labels, and then saves
    /// the inputs to the temporary file. The save happens only if parsing succeeded, because the
    /// catch returns early.
    /// </summary>
    private void button1_Click(object sender, System.EventArgs e)
    {
        double EstA, NordA, EstB, NordB, Angap1p2, Angp1p2a, Angbp1p2, Angp1p2b, dE, dN, Angp1p2, AngAp1, AngBp2, AngAp2, m, k, q, NordP1A, EstP1A, NordP2A, EstP2A, NordP1, NordP2, EstP1, EstP2, AngNP1, AngNP2, AngBNP1, AngBNP2;
        try
        {
            EstA = System.Convert.ToDouble(TB_AEst.Text);
            NordA = System.Convert.ToDouble(TB_ANord.Text);
            EstB = System.Convert.ToDouble(TB_BEst.Text);
            NordB = System.Convert.ToDouble(TB_BNord.Text);
            // Converts gons to radians: 200 gon equals π, so an input of 100 becomes π/2 and 50
            // becomes π/4.
            Angap1p2 = System.Convert.ToDouble(TB_Angap1p2.Text.Trim()) * Math.PI / 200;
            Angp1p2a = System.Convert.ToDouble(TB_Angp1p2a.Text.Trim()) * Math.PI / 200;
            Angbp1p2 = System.Convert.ToDouble(TB_Angbp1p2.Text.Trim()) * Math.PI / 200;
            Angp1p2b = System.Convert.ToDouble(TB_Angp1p2b.Text.Trim()) * Math.PI / 200;
        }
        catch
        {
            MessageBox.Show(Trd.Trad("Il valore non è corretto; verificarlo e riprovare£The value is incorrect, check it and try again"));
            return;
        }
        dE = EstB - EstA;
        dN = NordB - NordA;
        // Derives the angles used below from the four inputs. The angle between the two input
        // pairs is AP1P2 minus BP1P2. The angle at A toward P2 adds P1P2A to AP1P2, and the angle
        // at B toward P2 adds P1P2B to AP1P2.
        Angp1p2 = Angap1p2 - Angbp1p2;
        AngAp1 = Angap1p2;
        AngAp2 = Angap1p2 + Angp1p2a;
        AngBp2 = Angap1p2 + Angp1p2b;
        // Double division does not throw. An input angle that makes a tangent zero, such as 0 gon,
        // gives an infinite cotangent, and the later values become infinite or NaN and are
        // displayed as such.
        double cotan1 = 1.0 / Math.Tan(Angp1p2);
        double cotan3 = 1.0 / Math.Tan(AngAp1);
        double cotan5 = 1.0 / Math.Tan(AngAp2);
        double cotan7 = 1.0 / Math.Tan(AngBp2);
        // k and q combine the four cotangents into the coefficients that, together with the A-to-B
        // offsets, give m in the next step.
        k = (cotan7 * (cotan1 - cotan3) + cotan5 * (cotan7 - cotan1));
        q = cotan3 - cotan7;

        // m is the east-per-north slope of the line from A to P1: P1A's east offset is later taken
        // as m times its north offset. With dE = 0, dN = 100, k = 1 and q = 0, m = 0/100 = 0, so
        // P1 lies due north or south of A. If the denominator is zero, m becomes infinite or NaN
        // instead of raising an error.
        m = (dE * k + dN * q) / (dN * k - dE * q);
        // Math.Atan returns a value in (-π/2, π/2), so adding π puts psi0 in (π/2, 3π/2). Only
        // tangents of psi0 to psi3 are used below, so the results depend on these angles only
        // modulo π.
        double psi0 = Math.Atan(m) + Math.PI;

        if (psi0 >= 2 * Math.PI) psi0 -= 2 * Math.PI;
        if (psi0 < 0) psi0 += 2 * Math.PI;
        double psi1;
        double psi2;
        double psi3;


        // Each of the three directions is psi0 plus one of the derived angles, wrapped once into
        // [0, 2π). A single wrap is enough only while the added angle stays within one full
        // circle.
        psi2 = psi0 + AngAp2;
        if (psi2 >= 2 * Math.PI) psi2 -= 2 * Math.PI;
        if (psi2 < 0) psi2 += 2 * Math.PI;
        psi1 = psi0 + Angp1p2;
        if (psi1 >= 2 * Math.PI) psi1 -= 2 * Math.PI;
        if (psi1 < 0) psi1 += 2 * Math.PI;
        psi3 = psi0 + AngBp2;
        if (psi3 >= 2 * Math.PI) psi3 -= 2 * Math.PI;
        if (psi3 < 0) psi3 += 2 * Math.PI;

        // P1 is the intersection of the line from A with slope m and the line through B with
        // direction psi1. With dN = 100, dE = 50, m = 0 and tan(psi1) = 1, the north offset is (50
        // - 100)/(0 - 1) = 50 and the east offset is 0; this point lies on the slope-1 line
        // through B.
        NordP1A = (dE - Math.Tan(psi1) * dN) / (m - Math.Tan(psi1));
        EstP1A = m * NordP1A;

        // P2 is found the same way, intersecting the line from A with direction psi2 and the line
        // through B with direction psi3. When the two tangents are equal, the lines are parallel
        // and the division gives infinity or NaN.
        NordP2A = (dE - Math.Tan(psi3) * dN) / (Math.Tan(psi2) - Math.Tan(psi3));
        EstP2A = Math.Tan(psi2) * NordP2A;
        // The offsets are relative to A, so adding A's coordinates gives the absolute positions of
        // P1 and P2.
        EstP1 = EstA + EstP1A;
        NordP1 = NordA + NordP1A;
        EstP2 = EstA + EstP2A;
        NordP2 = NordA + NordP2A;
        AngNP1 = Solutore.TrovaAngolo(NordA, EstA, NordP1, EstP1);
        AngBNP1 = Solutore.TrovaAngolo(NordB, EstB, NordP1, EstP1);
        AngNP2 = Solutore.TrovaAngolo(NordA, EstA, NordP2, EstP2);
        AngBNP2 = Solutore.TrovaAngolo(NordB, EstB, NordP2, EstP2);

        // Multiplies by 200/π, the inverse of the input conversion, so the directions are shown in
        // the same gon unit as the entered angles.
        AngNP1 = AngNP1 * 200 / Math.PI;
        AngBNP1 = AngBNP1 * 200 / Math.PI;
        AngNP2 = AngNP2 * 200 / Math.PI;
        AngBNP2 = AngBNP2 * 200 / Math.PI;

        // Directions are shown with four decimals and coordinates with three; the formatting
        // follows the current culture.
        LB_DirAP1.Text = String.Format("{0:F4}", AngNP1);
        LB_DirAP2.Text = String.Format("{0:F4}", AngNP2);
        LB_DirBP1.Text = String.Format("{0:F4}", AngBNP1);
        LB_DirBp2.Text = String.Format("{0:F4}", AngBNP2);
        LB_NordP1A.Text = String.Format("{0:F3}", NordP1A);
        LB_EstP1A.Text = String.Format("{0:F3}", EstP1A);
        LB_NordP2A.Text = String.Format("{0:F3}", NordP2A);
        LB_EstP2A.Text = String.Format("{0:F3}", EstP2A);
        LB_NordP1.Text = String.Format("{0:F3}", NordP1);
        LB_EstP1.Text = String.Format("{0:F3}", EstP1);
        LB_NordP2.Text = String.Format("{0:F3}", NordP2);
        LB_EstP2.Text = String.Format("{0:F3}", EstP2);
        // The result labels start disabled in InitializeComponent and are enabled only after the
        // first successful calculation, which marks them as holding computed values.
        LB_DirAP1.Enabled = true;
        LB_DirAP2.Enabled = true;
        LB_DirBP1.Enabled = true;
        LB_DirBp2.Enabled = true;
        LB_NordP1A.Enabled = true;
        LB_EstP1A.Enabled = true;
        LB_NordP2A.Enabled = true;
        LB_EstP2A.Enabled = true;
        LB_NordP1.Enabled = true;
        LB_EstP1.Enabled = true;
        LB_NordP2.Enabled = true;
        LB_EstP2.Enabled = true;

        ArrayList listaq = new ArrayList();
        // The temporary file is opened here without an existence check, so it must already exist
        // when Calculate is pressed.
        StreamReader filee = new StreamReader(SettaggiGlobali.DirTMP + "dopint_invhan.tmp");
        string lineaq = "";
        while ((lineaq = filee.ReadLine()) != null)
        {
            listaq.Add(lineaq);
        }
        // The whole file is read into memory and the reader closed before the StreamWriter opens
        // the same path. Opening the writer truncates the file, so this order is what keeps the
        // other sections intact.
        filee.Close();
        StreamWriter fil = new StreamWriter(SettaggiGlobali.DirTMP + "dopint_invhan.tmp");
        // Copia starts true, so any lines before the first header are copied through unchanged.
        bool Copia = true;
        // Rewrites the file section by section: the section whose header holds this
        // problem's name is replaced by the current inputs and its old lines are dropped, and all
        // other sections are copied unchanged. If no section matches, nothing is appended, so the
        // inputs are not saved.
        for (int a = 0; a < listaq.Count; a++)
        {
            if (listaq[a].ToString().StartsWith("[P:"))
            {
                // Only the header with exactly this problem's name matches.
                if (listaq[a].ToString().StartsWith("[P:" + NomeProblema + "]"))
                {
                    Copia = false;
                    // Writes the raw text of the boxes, without trimming, in the same key order
                    // and with the same prefixes that Load parses.
                    fil.WriteLine("[P:" + NomeProblema + "]");
                    fil.WriteLine("AN=" + TB_ANord.Text);
                    fil.WriteLine("AE=" + TB_AEst.Text);
                    fil.WriteLine("BN=" + TB_BNord.Text);
                    fil.WriteLine("BE=" + TB_BEst.Text);
                    fil.WriteLine("AP1P2=" + TB_Angap1p2.Text);
                    fil.WriteLine("P1P2A=" + TB_Angp1p2a.Text);
                    fil.WriteLine("BP1P2=" + TB_Angbp1p2.Text);
                    fil.WriteLine("P1P2B=" + TB_Angp1p2b.Text);
                }
                else
                {
                    Copia = true;
                    fil.WriteLine(listaq[a].ToString());
                }
            }
            else if (Copia) fil.WriteLine(listaq[a].ToString());
        }
        fil.Close();
    }


    /// <summary>
    /// The lost-focus validators follow one pattern: they try to parse the box and show a message
    /// on failure. They change neither the text nor the focus, so an invalid value stays in place
    /// until corrected.
    /// </summary>
    private void TB_ANord_LostFocus(object sender, System.EventArgs e)
    {
        try
        {
            double aa = Convert.ToDouble(TB_ANord.Text);
        }
        catch
        {
            MessageBox.Show(Trd.Trad("La coordinata NORD del punto A non è corretta; verificarla e riprovare£The NORTH coordinate of point A is incorrect, verify it and try again"));
        }

    }

    private void TB_AEst_LostFocus(object sender, System.EventArgs e)
    {
        try
        {
            double aa = Convert.ToDouble(TB_AEst.Text);
        }
        catch
        {
            MessageBox.Show(Trd.Trad("La coordinata EST del punto A non è corretta; verificarla e riprovare£The EAST coordinate of point A is incorrect, verify it and try again"));
        }

    }

    private void TB_BNord_LostFocus(object sender, System.EventArgs e)
    {
        try
        {
            double aa = Convert.ToDouble(TB_BNord.Text);
        }
        catch
        {
            MessageBox.Show(Trd.Trad("La coordinata NORD del punto B non è corretta; verificarla e riprovare£The NORTH coordinate of point B is incorrect, verify it and try again"));
        }

    }

    private void TB_BEst_LostFocus(object sender, System.EventArgs e)
    {
        try
        {
            double aa = Convert.ToDouble(TB_BEst.Text);
        }
        catch
        {
            MessageBox.Show(Trd.Trad("La coordinata EST del punto B non è corretta; verificarla e riprovare£The EAST coordinate of point B is incorrect, verify it and try again"));
        }

    }

    /// <summary>
    /// Wired to TB_Angbp1p2 in InitializeComponent, and its message names the BP1P2 angle
    /// accordingly.
    /// </summary>
    private void TB_AngAPB_LostFocus(object sender, System.EventArgs e)
    {
        try
        {
            double aa = Convert.ToDouble(TB_Angbp1p2.Text);
        }
        catch
        {
            MessageBox.Show(Trd.Trad("L'angolo BP1P2 non è corretto; verificarlo e riprovare£The BP1P2 angle is wrong, check it and try again"));
        }

    }

    /// <summary>
    /// Wired to TB_Angp1p2b in InitializeComponent, and its message names the P1P2B angle
    /// accordingly.
    /// </summary>
    private void TB_AngBPC_LostFocus(object sender, System.EventArgs e)
    {
        try
        {
            double aa = Convert.ToDouble(TB_Angp1p2b.Text);
        }
        catch
        {
            MessageBox.Show(Trd.Trad("L'angolo P1P2B non è corretto; verificarlo e riprovare£The P1P2B angle is incorrect, check it and try again"));
        }

    }

    private void TB_Angap1p2_LostFocus(object sender, System.EventArgs e)
    {
        try
        {
            double aa = Convert.ToDouble(TB_Angap1p2.Text);
        }
        catch
        {
            MessageBox.Show(Trd.Trad("L'angolo AP1P2 non è corretto; verificarlo e riprovare£The AP1P2 angle is incorrect, check it and try again"));
        }

    }

    private void TB_Angp1p2a_LostFocus(object sender, System.EventArgs e)
    {
        try
        {
            double aa = Convert.ToDouble(TB_Angp1p2a.Text);
        }
        catch
        {
            MessageBox.Show(Trd.Trad("L'angolo P1P2A non è corretto; verificarlo e riprovare£The P1P2A angle is incorrect, check it and try again"));
        }

    }

    /// <summary>
    /// Has no body; it exists only because InitializeComponent subscribes it to
    /// tabPage2.EnabledChanged.
    /// </summary>
    private void tabPage2_EnabledChanged(object sender, System.EventArgs e)
    {

    }

    /// <summary>
    /// Subscribed to GotFocus on all eight input boxes and records the box that last received
    /// focus. The cast throws if the sender is not a TextBox.
    /// </summary>
    private void TextBoxHaveFocus(object sender, System.EventArgs e)
    {
        TextBoxDaModificare = (System.Windows.Forms.TextBox)sender;
    }
    /// <summary>
    /// Records a ComboBox sender in ComboBoxDaModificare; the cast throws InvalidCastException for
    /// any other sender type.
    /// </summary>
    private void ComboBoxHaveFocus(object sender, System.EventArgs e)
    {
        ComboBoxDaModificare = (System.Windows.Forms.ComboBox)sender;
    }


}
}
