/*
 * Imports survey instrument data files into the shared record book DatiLavoro.Libretto, and also
 * defines a small borderless yes/no dialog. CaricaFile is the entry point. It optionally clears
 * existing records, then dispatches on SettaggiGlobali.ECodeTracciato to one of several format
 * parsers, or shows an unable-to-complete message. The parsers append station records (Tipo "1")
 * and reading records (Tipo "2") at index DatiLavoro.NumPtRil, advancing that count; most of them
 * shape names with ContC and turn type codes into notes with Tip2Not. Most parsers first read
 * their layout from STRUM.INI. Most finish by setting SettaggiGlobali.ModalitaInput and offering
 * to open the edit window.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using welveVan.Varie;

namespace welveVan.Topografia
{
    /// <summary>
    /// Borderless dark dialog with four white labels above a Si and a No button. Of the two
    /// buttons, only Yes has a handler, and it clears the record book. The static import members
    /// below never create an instance of this form: CaricaFile asks the same question through
    /// MessageBox. The form and the importers therefore share nothing but DatiLavoro.
    /// </summary>
    public class TracciatiImportazione1 : System.Windows.Forms.Form
    {
        private Label label2;
        private Label label4;
        private Label label5;
        private Button BT_Yes;
        private Button BT_No;
        private Label label1;

        /// <summary>
        /// Creates the controls through InitializeComponent. The form holds no data of its own, so
        /// construction needs nothing else.
        /// </summary>
        public TracciatiImportazione1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates the four labels and two buttons and places them at fixed positions in a 423 by
        /// 219 client area. It also attaches BT_Yes_Click to the Yes button. Layout is suspended
        /// while the controls are configured and resumed once at the end, so the form lays out a
        /// single time. FormBorderStyle.None removes the title bar and the close box.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.BT_Yes = new System.Windows.Forms.Button();
            this.BT_No = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(384, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "ATTENZIONE! Il lavoro contiene già dei dati.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(12, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(214, 24);
            this.label2.TabIndex = 1;
            this.label2.Text = "Eliminare i dati presenti?";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(12, 89);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(178, 24);
            this.label4.TabIndex = 2;
            this.label4.Text = "SI = Elimina TUTTO";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(12, 124);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(221, 24);
            this.label5.TabIndex = 3;
            this.label5.Text = "NO = Aggiungi nuovi dati";
            // 
            // BT_Yes
            // 
            this.BT_Yes.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BT_Yes.Location = new System.Drawing.Point(319, 175);
            this.BT_Yes.Name = "BT_Yes";
            this.BT_Yes.Size = new System.Drawing.Size(92, 32);
            this.BT_Yes.TabIndex = 4;
            this.BT_Yes.Text = "Si";
            this.BT_Yes.UseVisualStyleBackColor = true;
            this.BT_Yes.Click += new System.EventHandler(this.BT_Yes_Click);
            // 
            // BT_No
            // 
            this.BT_No.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BT_No.Location = new System.Drawing.Point(221, 175);
            this.BT_No.Name = "BT_No";
            this.BT_No.Size = new System.Drawing.Size(92, 32);
            this.BT_No.TabIndex = 5;
            this.BT_No.Text = "No";
            this.BT_No.UseVisualStyleBackColor = true;
            // 
            // TracciatiImportazione1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(423, 219);
            this.Controls.Add(this.BT_No);
            this.Controls.Add(this.BT_Yes);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TracciatiImportazione1";
            this.Text = "TracciatiImportazione1";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Entry point for an import. PathFile is handed unchanged to the parser chosen by
        /// SettaggiGlobali.ECodeTracciato. When the record book already holds records, the user is
        /// asked whether to delete them. Yes clears the book before parsing. No and Cancel both
        /// keep the existing records; the import still runs and appends after them. The chain of
        /// ifs compares the code with exact, case-sensitive strings, and a code that matches none
        /// of them does nothing and shows no message.
        /// </summary>
        public static void CaricaFile(string PathFile)
        {
            // NumPtRil is both the number of records in DatiLavoro.Libretto and the index where
            // the next record is written. At zero the book is empty and no question is asked.
            if (DatiLavoro.NumPtRil > 0)
                if (MessageBox.Show(Trd.Trad("Attenzione! Il lavoro contiene gia dei dati.\nEliminare i dati presenti?\nSI = elimina tutto\nNO = aggiungi nuovi dati£" + "Caution! The project already contains data.\nDelete all present data?\nSI = delete all\nNO = add new data"), "selviTra Mobile", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // Setting the count to zero after ResettaLibretto makes the chosen parser
                    // write its first record at index 0.
                    DatiLavoro.ResettaLibretto();
                    DatiLavoro.NumPtRil = 0;
                }
            // The two numbers passed for the GEO codes choose which data codes open a new record
            // in fai_geod. GEO1, GEO3 and GEO4 pass 2 and 5, so a code-2 or code-5 line starts the
            // next record. GEO2 passes 3 and 4.
            if (SettaggiGlobali.ECodeTracciato == "GEO1") fai_geod(2, 5, PathFile);
            if (SettaggiGlobali.ECodeTracciato == "GEO2") fai_geod(3, 4, PathFile);
            if (SettaggiGlobali.ECodeTracciato == "GEO3") fai_geod(2, 5, PathFile);
            if (SettaggiGlobali.ECodeTracciato == "GEO4") fai_geod(2, 5, PathFile);
            // GEO5 passes zero for both. That puts fai_geod in the mode where a group is written
            // once its codes are complete, or when a code arrives whose slot is already filled.
            if (SettaggiGlobali.ECodeTracciato == "GEO5") fai_geod(0, 0, PathFile);
            // For the KER codes the argument matters only when it is 3, which switches to
            // blank-separated tokens. Arguments 1 and 2 both read fixed columns from STRUM.INI.
            if (SettaggiGlobali.ECodeTracciato == "KER1") fai_kern(1, PathFile);
            if (SettaggiGlobali.ECodeTracciato == "KER2") fai_kern(2, PathFile);
            if (SettaggiGlobali.ECodeTracciato == "KER3") fai_kern(3, PathFile);

            // The NIK codes that have a parser all pass 8. That parser only tests for -1, so 8
            // selects its ordinary height and reading handling, with heights scaled by the UHSHP
            // setting.
            if (SettaggiGlobali.ECodeTracciato == "NIK1") fai_nikon(8, PathFile);
            if (SettaggiGlobali.ECodeTracciato == "NIK2") fai_nikon(8, PathFile);
            if (SettaggiGlobali.ECodeTracciato == "NIK3") fai_nikon(8, PathFile);
            if (SettaggiGlobali.ECodeTracciato == "NIK4") fai_nikon(8, PathFile);
            if (SettaggiGlobali.ECodeTracciato == "NIK5") fai_nikon(8, PathFile);
            // Codes with no parser show the translated unable-to-complete message. They import
            // nothing and leave the book as it is, apart from any clearing done above.
            if (SettaggiGlobali.ECodeTracciato == "NIK6") MessageBox.Show(Trd.Trad("Impossibile completare l'operazione£Unable to complete operation"), DatiApplicazione.Titolo);
            if (SettaggiGlobali.ECodeTracciato == "NIK7") fai_nikon(8, PathFile);
            if (SettaggiGlobali.ECodeTracciato == "NIK8") fai_nikon(8, PathFile);
            if (SettaggiGlobali.ECodeTracciato == "NIK14") MessageBox.Show(Trd.Trad("Impossibile completare l'operazione£Unable to complete operation"), DatiApplicazione.Titolo);
            if (SettaggiGlobali.ECodeTracciato == "NIKVERT") MessageBox.Show(Trd.Trad("Impossibile completare l'operazione£Unable to complete operation"), DatiApplicazione.Titolo);
            if (SettaggiGlobali.ECodeTracciato == "NIKONPCP1") MessageBox.Show(Trd.Trad("Impossibile completare l'operazione£Unable to complete operation"), DatiApplicazione.Titolo);
            if (SettaggiGlobali.ECodeTracciato == "NIKONPRE1") MessageBox.Show(Trd.Trad("Impossibile completare l'operazione£Unable to complete operation"), DatiApplicazione.Titolo);
            if (SettaggiGlobali.ECodeTracciato == "NIK17") MessageBox.Show(Trd.Trad("Impossibile completare l'operazione£Unable to complete operation"), DatiApplicazione.Titolo);
            // WLD4 and WLD8 reach the same parser with different arguments. That parser never
            // reads its tipo argument, so both codes behave alike, and the layout comes only from
            // STRUM.INI.
            if (SettaggiGlobali.ECodeTracciato == "WLD4") fai_wild(4, PathFile);
            if (SettaggiGlobali.ECodeTracciato == "WLD8") fai_wild(0, PathFile);
            // WLD9, WLD10 and WLD12 use three different parsers. The first handles word-coded
            // lines whose record codes come from STRUM.INI. The second handles lines typed by
            // their first two characters, "11" or "41". The third matches lines against patterns
            // loaded from a separate configuration file.
            if (SettaggiGlobali.ECodeTracciato == "WLD9") fai_leica(0, PathFile);
            if (SettaggiGlobali.ECodeTracciato == "WLD10") fai_leica10(0, PathFile);
            if (SettaggiGlobali.ECodeTracciato == "WLD11") MessageBox.Show(Trd.Trad("Impossibile completare l'operazione£Unable to complete operation"), DatiApplicazione.Titolo);
            if (SettaggiGlobali.ECodeTracciato == "WLD12") fai_leica12(0, PathFile);
            // PTX9 reads separator-delimited columns whose positions come from STRUM.INI, one
            // reading per line.
            if (SettaggiGlobali.ECodeTracciato == "PTX9") fai_pentax9(0, PathFile);
            if (SettaggiGlobali.ECodeTracciato == "GPSPMARKPTX1") MessageBox.Show(Trd.Trad("Impossibile completare l'operazione£Unable to complete operation"), DatiApplicazione.Titolo);
            if (SettaggiGlobali.ECodeTracciato == "SOK2") MessageBox.Show(Trd.Trad("Impossibile completare l'operazione£Unable to complete operation"), DatiApplicazione.Titolo);
            if (SettaggiGlobali.ECodeTracciato == "SOK3") MessageBox.Show(Trd.Trad("Impossibile completare l'operazione£Unable to complete operation"), DatiApplicazione.Titolo);
            if (SettaggiGlobali.ECodeTracciato == "SOK4") MessageBox.Show(Trd.Trad("Impossibile completare l'operazione£Unable to complete operation"), DatiApplicazione.Titolo);
            if (SettaggiGlobali.ECodeTracciato == "SOK9") MessageBox.Show(Trd.Trad("Impossibile completare l'operazione£Unable to complete operation"), DatiApplicazione.Titolo);
            // SOK10 parses comma-separated lines with fixed field numbers. SOK12 reads fixed
            // character columns named in STRUM.INI.
            if (SettaggiGlobali.ECodeTracciato == "SOK10") fai_sokk10(0, PathFile);
            if (SettaggiGlobali.ECodeTracciato == "SOK11") MessageBox.Show(Trd.Trad("Impossibile completare l'operazione£Unable to complete operation"), DatiApplicazione.Titolo);
            if (SettaggiGlobali.ECodeTracciato == "SOK12") fai_sokk12(0, PathFile);
            if (SettaggiGlobali.ECodeTracciato == "SOK13") MessageBox.Show(Trd.Trad("Impossibile completare l'operazione£Unable to complete operation"), DatiApplicazione.Titolo);
            if (SettaggiGlobali.ECodeTracciato == "SOK14") MessageBox.Show(Trd.Trad("Impossibile completare l'operazione£Unable to complete operation"), DatiApplicazione.Titolo);
            if (SettaggiGlobali.ECodeTracciato == "SOKREPP") MessageBox.Show(Trd.Trad("Impossibile completare l'operazione£Unable to complete operation"), DatiApplicazione.Titolo);
            if (SettaggiGlobali.ECodeTracciato == "SOKREPH") MessageBox.Show(Trd.Trad("Impossibile completare l'operazione£Unable to complete operation"), DatiApplicazione.Titolo);
            if (SettaggiGlobali.ECodeTracciato == "SOKGSR1") MessageBox.Show(Trd.Trad("Impossibile completare l'operazione£Unable to complete operation"), DatiApplicazione.Titolo);
            if (SettaggiGlobali.ECodeTracciato == "SOKSDRAUTO") MessageBox.Show(Trd.Trad("Impossibile completare l'operazione£Unable to complete operation"), DatiApplicazione.Titolo);
            // TOP3 and TOP4 scan each line for marker characters. TOP6 reuses the tag-code parser
            // with -1, which divides heights by 1000 and readings by 1000 or 10000. TOP7, TOP8 and
            // TOP9 handle delimited columns, keyword lines and an instruction file.
            if (SettaggiGlobali.ECodeTracciato == "TOP3") fai_topcon3(0, PathFile);
            if (SettaggiGlobali.ECodeTracciato == "TOP4") fai_topcon4(0, PathFile);
            if (SettaggiGlobali.ECodeTracciato == "TOP6") fai_nikon(-1, PathFile);
            if (SettaggiGlobali.ECodeTracciato == "TOP7") fai_topcon7(0, PathFile);
            if (SettaggiGlobali.ECodeTracciato == "TOP8") fai_topcon8(0, PathFile);
            if (SettaggiGlobali.ECodeTracciato == "TOP9") fai_topcon9(0, PathFile);
            if (SettaggiGlobali.ECodeTracciato == "TOP10") MessageBox.Show(Trd.Trad("Impossibile completare l'operazione£Unable to complete operation"), DatiApplicazione.Titolo);
            if (SettaggiGlobali.ECodeTracciato == "TOP11") MessageBox.Show(Trd.Trad("Impossibile completare l'operazione£Unable to complete operation"), DatiApplicazione.Titolo);
            if (SettaggiGlobali.ECodeTracciato == "TOP2XXX") MessageBox.Show(Trd.Trad("Impossibile completare l'operazione£Unable to complete operation"), DatiApplicazione.Titolo);
            if (SettaggiGlobali.ECodeTracciato == "TOPGPSGEO1") MessageBox.Show(Trd.Trad("Impossibile completare l'operazione£Unable to complete operation"), DatiApplicazione.Titolo);
            if (SettaggiGlobali.ECodeTracciato == "TRIMBLESC10") MessageBox.Show(Trd.Trad("Impossibile completare l'operazione£Unable to complete operation"), DatiApplicazione.Titolo);
            if (SettaggiGlobali.ECodeTracciato == "TRIMBLEGPS11SC") MessageBox.Show(Trd.Trad("Impossibile completare l'operazione£Unable to complete operation"), DatiApplicazione.Titolo);
            // ZSS9 reads fixed columns. ZSS10 and ZSS12 read ten-line groups with argument 0,
            // which gives input mode 5. ZSS11 reads them with argument 1, which gives mode 20 and
            // swaps where the second and third readings sit in the group.
            if (SettaggiGlobali.ECodeTracciato == "ZSS9") fai_Zeiss9(0, PathFile);
            if (SettaggiGlobali.ECodeTracciato == "ZSS10") fai_Zeiss10(0, PathFile);
            if (SettaggiGlobali.ECodeTracciato == "ZSS11") fai_Zeiss10(1, PathFile);
            if (SettaggiGlobali.ECodeTracciato == "ZSS12") fai_Zeiss10(0, PathFile);
            if (SettaggiGlobali.ECodeTracciato == "ZSSR5") MessageBox.Show(Trd.Trad("Impossibile completare l'operazione£Unable to complete operation"), DatiApplicazione.Titolo);
            if (SettaggiGlobali.ECodeTracciato == "ZSSM5AUTO") MessageBox.Show(Trd.Trad("Impossibile completare l'operazione£Unable to complete operation"), DatiApplicazione.Titolo);
            if (SettaggiGlobali.ECodeTracciato == "ZSS22") MessageBox.Show(Trd.Trad("Impossibile completare l'operazione£Unable to complete operation"), DatiApplicazione.Titolo);
        }

        /// <summary>
        /// Tests only the first character of InStr for an ASCII digit, so "7a" gives true and "a7"
        /// gives false. An empty string is first replaced by a space, so indexing [0] cannot throw
        /// and the result is false.
        /// </summary>
        private bool isdigit(string InStr)
        {
            if (InStr == "") InStr = " ";
            char c = InStr[0];
            return (c >= '0' & c <= '9');
        }

        /// <summary>
        /// Normalises a point or station name. A name starting with "PF" in any case is returned
        /// trimmed and unchanged. Otherwise leading zeros are dropped and only digits are kept; a
        /// non-digit also ends the zero skipping, so "S0012" keeps "0012". A station below 100 is
        /// multiplied by 100, so "12" becomes "1200". A point that is a multiple of 100 and
        /// contains "00" after its first character gets a "D" prefix when the record before index
        /// indiceRecord is named one less: "300" after "299" becomes "D300".
        /// </summary>
        static string ContC(string strst, bool isstaz, int indiceRecord)
        // STAZ O PUNTI ? PER PUNTI TOGLIE GLI ZERI SINISTRA
        {
            string primo;
            string daritorno = "";
            int indPunto;
            bool fistzero = true;

            // Trimming first means surrounding blanks neither count as non-zero characters nor
            // hide a "PF" prefix from the check below.
            strst = strst.Trim();

            if (strst.ToUpper().StartsWith("PF"))
                return strst;

            // The first character is taken before zeros and letters are removed. So a name such as
            // "S5" gets the station rule even when isstaz is false.
            primo = Stringhe.SubStringa(strst.ToUpper(), 0, 1);
            indPunto = strst.Length;

            // Single pass over the characters. fistzero stays true only while leading zeros are
            // being skipped. From the first other character on, every digit is kept and every
            // non-digit dropped, so "00A1B2" yields "12". A name made only of zeros yields an
            // empty string before the station or point rule is applied.
            for (int i = 0; i < indPunto; i++)
                if (Stringhe.SubStringa(strst.ToUpper(), i, 1) != "0" | !fistzero)
                {
                    fistzero = false;
                    if (Stringhe.isdigit(Stringhe.SubStringa(strst.ToUpper(), i, 1)))
                        daritorno = daritorno + Stringhe.SubStringa(strst, i, 1);
                }
            // Station rule. A value under 100 is rebuilt from the number times 100, so "7" gives
            // "700" and the leading zeros of "0012" disappear in "1200". A value of 100 or more
            // keeps its digit string, so "0250" from "S0250" stays "0250".
            if (isstaz | primo == "S")
            {
                if (Stringhe.lval(daritorno) < 100)
                    daritorno = System.Convert.ToString(Stringhe.lval(daritorno) * 100);
            }
            else
            {
                // Point rule. The digit string must contain "00" past its first character, must be
                // a multiple of 100, and indiceRecord must not exceed the current record count.
                // Only then is the previous record's name compared.
                if (daritorno.IndexOf("00", 0, daritorno.Length) > 0)
                    if (Stringhe.lval(daritorno) % 100 == 0)
                        if (indiceRecord <= DatiLavoro.NumPtRil)
                        {
                            // indiceRecord arrives as the index of the slot about to be written,
                            // so after the decrement it addresses the last record already stored.
                            // Because the index must be positive, the record at index 0 is never
                            // compared.
                            indiceRecord--;
                            if (indiceRecord > 0)
                                if (Stringhe.lval(daritorno) - 1 == Convert.ToInt32(Stringhe.lval(DatiLavoro.Libretto[indiceRecord].Nome)))
                                    daritorno = "D" + daritorno;
                        }
            }
            return daritorno;
        }

        /// <summary>
        /// Parses line-coded files in which a code field marks station lines (CodSt) and reading
        /// lines (CodLet1, CodLet2 or CodLet3). With tipo 3 the fields are blank-separated tokens.
        /// Otherwise every field is cut from fixed columns whose starts and lengths come from
        /// STRUM.INI, section ParamTracciato. Lines whose code matches none of the four are
        /// skipped. After the last line, ModalitaInput is set to 5 and the user may open the edit
        /// window.
        /// </summary>
        private static void fai_kern(int tipo, string PathFile)
        {
            string LineaLetta = "";
            string Linea = "";
            string Separatore = " ";
            string parset = SettaggiGlobali.ParamTracciato;
            string CodS = "", CodL = "", strzz = "", note = "", a = "", b = "", c = "", nn = "", sig = "", hpr = "", ultimo = "";
            int codii, codif, notei, noted, t1i, t1f, zzi, zzf, azi, azf, dri, drf, ali, alf, t2i;
            // Input mode written into every record's melab and into SettaggiGlobali.ModalitaInput.
            // This parser keeps it fixed at 5 and does not read it from STRUM.INI.
            int modal = 5;
            // Without STRUM.INI no layout can be read. The user is told to reinstall,
            // ModalitaInput is still set, and nothing is imported. The other INI-based parsers
            // below follow the same pattern.
            if (!System.IO.File.Exists(SettaggiGlobali.DirDrv + "STRUM.INI"))
            {
                MessageBox.Show(welveVan.Trd.Trad("Attenzione: file mancante: si consiglia di reinstallare il programma (647)£" + "Caution: missing file: it's necessary to reinstall the program (647)"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                SettaggiGlobali.ModalitaInput = modal;
                return;
            }

            FileIni iniFile = new FileIni(SettaggiGlobali.DirDrv + "STRUM.INI", 1900);
            // An empty code read from the INI is replaced with "§§". Without this, an empty code
            // would equal the trimmed code field of any line whose code columns are blank, and
            // such lines would be taken as records.
            CodS = iniFile.LeggiStringa(parset, "CodSt", "2");
            if (CodS == "") CodS = "§§";
            CodL = iniFile.LeggiStringa(parset, "CodLet1", "3");
            if (CodL == "") CodL = "§§";
            note = iniFile.LeggiStringa(parset, "CodLet2", "4");
            if (note == "") note = "§§";
            sig = iniFile.LeggiStringa(parset, "CodLet3", "");
            if (sig == "") sig = "§§";
            // Columns are 1-based in the INI and become 0-based by subtracting 1. Each start
            // defaults to the previous field's start plus its length. With no keys set, codii is 0
            // and codif is 8, so t1i is 8-1=7 and notei is (7+5)-1=11.
            codii = iniFile.LeggiInt(parset, "InizCod", 1) - 1;
            codif = iniFile.LeggiInt(parset, "LunCod", 8);
            t1i = iniFile.LeggiInt(parset, "InizStNome", codii + codif) - 1;
            t1f = iniFile.LeggiInt(parset, "LunStNome", 5);
            notei = iniFile.LeggiInt(parset, "InizStNota", t1i + t1f) - 1;
            noted = iniFile.LeggiInt(parset, "LunStNota", 12);
            azi = iniFile.LeggiInt(parset, "InizStAlt", notei + noted) - 1;
            azf = iniFile.LeggiInt(parset, "LunStAlt", 8);
            // Reading lines have their own chain of defaults, starting again after the code field.
            // The point name comes first, then the note, Dato1, Dato2, Dato3 and finally the prism
            // height, each starting by default where the previous one ends.
            zzi = iniFile.LeggiInt(parset, "InizLeNome", codii + codif) - 1;
            zzf = iniFile.LeggiInt(parset, "LunSLeome", 5);
            dri = iniFile.LeggiInt(parset, "InizLeNota", zzi + zzf) - 1;
            drf = iniFile.LeggiInt(parset, "LunLeNota", 12);
            ali = iniFile.LeggiInt(parset, "InizLeAC", dri + drf) - 1;
            alf = iniFile.LeggiInt(parset, "LunLeAC", 8);
            t2i = iniFile.LeggiInt(parset, "InizLeZen", ali + alf) - 1;
            int t2f = iniFile.LeggiInt(parset, "LunLeZen", 8);
            int a2i = iniFile.LeggiInt(parset, "InizLeDR", t2i + t2f) - 1;
            int a2f = iniFile.LeggiInt(parset, "LunLeDR", 8);
            int z2i = iniFile.LeggiInt(parset, "InizLeAlt", a2i + a2f) - 1;
            int z2f = iniFile.LeggiInt(parset, "LunLeAlt", 6);
            // AltCM divides both the station and the prism height by 100, so 145 becomes 1.45.
            // InsSpace prepends one blank. TrasfPF lets a reading note that begins with PF become
            // the point name.
            bool AltCM = iniFile.LeggiInt(parset, "AltCM", 0) == 1;
            bool instCarSpazi = iniFile.LeggiInt(parset, "InsSpace", 0) == 1;
            bool TrasfPF = iniFile.LeggiInt(parset, "TrasfPF", 0) == 1;
            iniFile.Dispose();

            StreamReader reader = new StreamReader(PathFile);
            string line = "";

            while ((line = reader.ReadLine()) != null)
            {
                Linea = Stringhe.tabExpand(line);
                // The flag is cleared on first use. Only the first line of the file gets the extra
                // leading blank, which shifts all its fixed columns right by one.
                if (instCarSpazi)
                {
                    instCarSpazi = false;
                    Linea = " " + Linea;
                }
                // Token mode. The line passes through DelBlank and Trim. Token 1 is then the code
                // and token 2 the name. Token 3 is the note and token 4 the station height or
                // Dato1. Tokens 5 and 6 are Dato2 and Dato3, and token 7 is the prism height.
                if (tipo == 3)
                {
                    Linea = Stringhe.DelBlank(Linea);
                    Linea = Linea.Trim();
                    LineaLetta = Stringhe.TokenF(Linea, Separatore, 1);
                    a = Stringhe.TokenF(Linea, Separatore, 2);
                    b = Stringhe.TokenF(Linea, Separatore, 3);
                    strzz = Stringhe.TokenF(Linea, Separatore, 4);
                    c = Stringhe.TokenF(Linea, Separatore, 5);
                    nn = Stringhe.TokenF(Linea, Separatore, 6);
                    hpr = Stringhe.TokenF(Linea, Separatore, 7);
                    ultimo = Stringhe.TokenF(Linea, Separatore, 8);
                }
                else
                    LineaLetta = Stringhe.SubStringa(Linea, codii, codif).Trim();
                // Station line. Name, height and note go into the next free slot. The name goes
                // through ContC with its station rule, so a numeric name under 100 is scaled up by
                // 100.
                if (LineaLetta == CodS)
                {
                    line = (tipo == 3 ? a : Stringhe.SubStringa(Linea, t1i, t1f));
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = ContC(line, true, DatiLavoro.NumPtRil);
                    line = (tipo == 3 ? strzz : Stringhe.SubStringa(Linea, azi, azf));
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].HStazione = (AltCM ? Stringhe.fval(line) / 100 : Stringhe.fval(line));
                    line = (tipo == 3 ? b : Stringhe.SubStringa(Linea, notei, noted));
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = line.Trim();
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "1";
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Origine = "S";
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].melab = modal.ToString();
                    DatiLavoro.NumPtRil++;
                }
                else if (LineaLetta == CodL | LineaLetta == note | LineaLetta == sig)
                {
                    // Reading line. The note is stored before the name is chosen, because with
                    // TrasfPF a note beginning with PF replaces the name. In fixed-column mode
                    // that name keeps the untrimmed padding of its field.
                    line = (tipo == 3 ? hpr : Stringhe.SubStringa(Linea, z2i, z2f));
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].HPrisma = (AltCM ? Stringhe.fval(line) / 100 : Stringhe.fval(line));
                    line = (tipo == 3 ? b : Stringhe.SubStringa(Linea, dri, drf));
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = line.Trim();
                    if (TrasfPF & Stringhe.SubStringa(line, 0, 2).ToUpper() == "PF")
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = line;
                    else
                    {
                        line = (tipo == 3 ? a : Stringhe.SubStringa(Linea, zzi, zzf));
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = ContC(line, false, DatiLavoro.NumPtRil);
                    }
                    // Dato1, Dato2 and Dato3 are stored as parsed, with no scaling; only the two
                    // heights depend on AltCM.
                    line = (tipo == 3 ? strzz : Stringhe.SubStringa(Linea, ali, alf));
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato1 = Stringhe.fval(line);
                    line = (tipo == 3 ? c : Stringhe.SubStringa(Linea, t2i, t2f));
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato2 = Stringhe.fval(line);
                    line = (tipo == 3 ? nn : Stringhe.SubStringa(Linea, a2i, a2f));
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato3 = Stringhe.fval(line);
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "2";
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Origine = "S";
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].melab = modal.ToString();
                    DatiLavoro.NumPtRil++;
                }
            }
            reader.Close();
            // ModalitaInput is set before the view prompt, so an edit window opened next sees the
            // mode of the imported records.
            SettaggiGlobali.ModalitaInput = modal;
            if (MessageBox.Show(Trd.Trad("Visualizzare i dati importati?£" + "View imported data?"), "selviTra Mobile", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // Any edit window left from before is disposed, and a fresh one is shown modally.
                // It is disposed as soon as it closes, so Finestre.FinEdita afterwards refers to a
                // disposed form. Every parser below ends with this same sequence.
                if (Finestre.FinEdita != null) Finestre.FinEdita.Dispose();
                Finestre.FinEdita = new welveVan.Libretto.FinLavEdita();
                Finestre.FinEdita.ShowDialog();
                Finestre.FinEdita.Dispose();
            }
        }   // kern()

        /// <summary>
        /// Parses files of "code=value" lines in which codes 1 to 9 fill the fields of a station or
        /// a reading. A first pass copies the usable lines to geod.tmp in SettaggiGlobali.DirTMP. A
        /// second pass collects values into slots dr[1] to dr[9] and hands each group to agg_geod,
        /// which writes one record and empties every slot. st1 and pd1 choose which codes open a
        /// new record, as set in CaricaFile. The temporary file is deleted after the second pass.
        /// </summary>
        private static void fai_geod(int st1, int pd1, string PathFile)
        {
            string linea, codcar;
            // The text before '=' is the numeric code and the text after it is the value.
            string Separatore = "=";
            // Slot i holds the latest value seen for code i, and slot 0 is never filled. Every
            // slot starts as an empty string because all the tests below compare with "".
            string[] dr = new string[10];
            int modal = 5;

            for (int i = 0; i < dr.Length; i++) dr[i] = "";

            if (!System.IO.File.Exists(SettaggiGlobali.DirDrv + "STRUM.INI"))
            {
                MessageBox.Show(welveVan.Trd.Trad("Attenzione: file mancante: si consiglia di reinstallare il programma (647)£" + "Caution: missing file: it's necessary to reinstall the program (647)"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                SettaggiGlobali.ModalitaInput = modal;
                return;
            }

            FileIni iniFile = new FileIni(SettaggiGlobali.DirDrv + "STRUM.INI", 1900);
            // CheckNum is read from section Geo rather than ParamTracciato. It decides whether
            // agg_geod passes names through ContC or stores them as read.
            bool CheckNum = iniFile.LeggiInt("Geo", "CheckNum", 1) == 1;
            iniFile.Dispose();

            System.IO.StreamWriter writer = new System.IO.StreamWriter(SettaggiGlobali.DirTMP + "geod.tmp", false);
            System.IO.StreamReader reader = new System.IO.StreamReader(PathFile);

            int cc = 0;
            string lineaprec, lineaok = "";
            // The first line of the file is read only to serve as the previous line, and it is
            // never copied to the temporary file.
            lineaprec = reader.ReadLine();
            while ((lineaok = reader.ReadLine()) != null)
            {
                linea = lineaok.Trim();
                codcar = Stringhe.TokenF(lineaok.Trim(), Separatore, 1);
                // A line with a code from 1 to 9 is copied only when its code differs from that of
                // the line before. A run of lines with the same code therefore keeps only its
                // first line. lineaprec is updated for every line, including lines with other
                // codes, so any different line in between breaks a run.
                if (Stringhe.lval(codcar) > 0 & Stringhe.lval(codcar) < 10)
                {
                    linea = lineaprec;
                    if (codcar != Stringhe.TokenF(linea, Separatore, 1))
                    {
                        writer.WriteLine(lineaok);
                        cc++;
                    }
                }
                lineaprec = lineaok;
            }
            reader.Close();
            writer.Close();

            // Second pass. For codes 2 to 9 the pending group may be written before the new value
            // is stored, so that value starts the next group. agg_geod with 2 picks station or
            // reading by whether dr[2] is set. It writes nothing when that makes a reading with
            // slots 4 to 8 empty. With st1 2, for example, the first code-2 line finds every slot
            // empty, writes nothing, and then fills dr[2].
            System.IO.StreamReader quanti = new System.IO.StreamReader(SettaggiGlobali.DirTMP + "geod.tmp");
            while ((lineaok = quanti.ReadLine()) != null)
            {
                codcar = Stringhe.TokenF(lineaok.Trim(), Separatore, 1);
                // Codes outside 1 to 9 are ignored. Code 1 never writes a group; it only fills
                // dr[1], which agg_geod uses as type or note when dr[4] is empty.
                if (Stringhe.lval(codcar) < 1 | Stringhe.lval(codcar) > 9) continue;

                if (codcar == "1") dr[1] = Stringhe.TokenF(lineaok.Trim(), Separatore, 2);
                // With st1 0, a code that arrives while its slot is still filled ends the current
                // group. For codes 2 and 3 the group is written as a station; code 4 lets agg_geod
                // choose, and codes 5 to 9 write it as a reading.
                if (codcar == "2")
                {
                    if (st1 == 0 & dr[2] != "") agg_geod(ref dr, 0, CheckNum);
                    // With st1 2, used by GEO1, GEO3 and GEO4, every code-2 line writes the
                    // pending group. With st1 3, used by GEO2, code-3 and code-4 lines do so.
                    if (st1 == 2) agg_geod(ref dr, 2, CheckNum);
                    dr[2] = Stringhe.TokenF(lineaok.Trim(), Separatore, 2);
                }
                if (codcar == "3")
                {
                    if (st1 == 0 & dr[3] != "") agg_geod(ref dr, 0, CheckNum);
                    if (st1 == 3) agg_geod(ref dr, 2, CheckNum);
                    dr[3] = Stringhe.TokenF(lineaok.Trim(), Separatore, 2);
                }
                if (codcar == "4")
                {
                    if (st1 == 0 & dr[4] != "") agg_geod(ref dr, 2, CheckNum);
                    if (st1 == 3) agg_geod(ref dr, 2, CheckNum);
                    dr[4] = Stringhe.TokenF(lineaok.Trim(), Separatore, 2);
                }
                if (codcar == "5")
                {
                    if (st1 == 0 & dr[5] != "") agg_geod(ref dr, 1, CheckNum);
                    // pd1 5 makes every code-5 line write the pending group too. With GEO1, GEO3
                    // and GEO4, both a station name and a point name therefore open a new record.
                    if (pd1 == 5) agg_geod(ref dr, 2, CheckNum);
                    dr[5] = Stringhe.TokenF(lineaok.Trim(), Separatore, 2);
                }
                if (codcar == "6")
                {
                    if (st1 == 0 & dr[6] != "") agg_geod(ref dr, 1, CheckNum);
                    dr[6] = Stringhe.TokenF(lineaok.Trim(), Separatore, 2);
                }
                if (codcar == "7")
                {
                    if (st1 == 0 & dr[7] != "") agg_geod(ref dr, 1, CheckNum);
                    dr[7] = Stringhe.TokenF(lineaok.Trim(), Separatore, 2);
                }
                if (codcar == "8")
                {
                    if (st1 == 0 & dr[8] != "") agg_geod(ref dr, 1, CheckNum);
                    dr[8] = Stringhe.TokenF(lineaok.Trim(), Separatore, 2);
                }
                if (codcar == "9")
                {
                    if (st1 == 0 & dr[9] != "") agg_geod(ref dr, 1, CheckNum);
                    dr[9] = Stringhe.TokenF(lineaok.Trim(), Separatore, 2);
                }
                // In mode st1 0 a group is also written as soon as it is complete. A station needs
                // dr[2], dr[3] and either dr[1] or dr[4]; a reading needs dr[4] to dr[9] all set.
                // The station test runs first and agg_geod empties the slots, so one line cannot
                // trigger both.
                if (st1 == 0)
                {
                    if (dr[2] != "" & dr[3] != "" & (dr[1] != "" | dr[4] != "")) agg_geod(ref dr, 0, CheckNum);
                    if (dr[4] != "" & dr[5] != "" & dr[6] != "" & dr[7] != "" & dr[8] != "" & dr[9] != "") agg_geod(ref dr, 1, CheckNum);
                }
            }
            quanti.Close();

            SettaggiGlobali.ModalitaInput = modal;

            // After the last line, a group still holding any of codes 4 to 9 is written, as a
            // station or reading depending on dr[2]. A group holding only codes 1 to 3 is dropped.
            if (dr[4] != "" | dr[5] != "" | dr[6] != "" | dr[7] != "" | dr[8] != "" | dr[9] != "") agg_geod(ref dr, 2, CheckNum);

            System.IO.File.Delete(SettaggiGlobali.DirTMP + "geod.tmp");
            if (MessageBox.Show(Trd.Trad("Visualizzare i dati importati?£" + "View imported data?"), "selviTra Mobile", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                if (Finestre.FinEdita != null) Finestre.FinEdita.Dispose();
                Finestre.FinEdita = new welveVan.Libretto.FinLavEdita();
                Finestre.FinEdita.ShowDialog();
                Finestre.FinEdita.Dispose();
            }
        }

        /// <summary>
        /// Settings and running state of the tag-code parser. Each line of that format begins with
        /// a short tag, such as the station tag cst or the reading tag cl, followed by its value.
        /// Everything sits in one static instance, so rlink_nik reads DelCarBegin, DelCarEnd,
        /// carsep and linnum from it without parameters. Because the instance is static, values
        /// such as notast and nota survive from one import to the next.
        /// </summary>
        public struct SNikon
        {
            /// <summary>
            /// Number of characters rlink_nik cuts from the start and from the end of every line
            /// before it reads the tag.
            /// </summary>
            public int DelCarBegin, DelCarEnd;
            /// <summary>
            /// carsep is turned into a blank before splitting, and c1 is the current line's tag.
            /// cst, chst and cnst are the station, station-height and station-note tags. cl, chl,
            /// ctl and cn are the reading, prism-height, type and note tags, and cd1 to cd3 tag the
            /// three readings. stz, ss and pnt hold names; tpg, nota, notast and nn hold type and
            /// notes.
            /// </summary>
            public string carsep, c1, parset, carst, cst, chst, cnst, cl, chl, ctl, cn, notast,
                cd1, cd2, cd3, stz, ss, nota, pnt, tpg, nn;
            /// <summary>
            /// modal comes from the INI key Modalita. UHSHP picks the height scaling: 1 keeps the
            /// value as read and 2 divides by 100. Any other value divides by 100 only when the
            /// height is 10 or more.
            /// </summary>
            public int modal, UHSHP;
            /// <summary>
            /// linnum means lines begin with a line number, which rlink_nik skips. blnot means a
            /// note read before a record, on its own line, belongs to that record.
            /// </summary>
            public bool linnum, blnot;
            public double altst, altpris, d1, d2, d3;
            /// <summary>
            /// IndL is the index of the current line in the loaded list. FormatP picks name
            /// handling: 0 uses ContC, 1 the trimmed text and 2 CarIn0.
            /// </summary>
            public int IndL, FormatP;
        }

        /// <summary>
        /// The shared instance read by the tag-code parser and by rlink_nik. Its settings must be
        /// loaded before the first rlink_nik call of an import.
        /// </summary>
        public static SNikon Nikon;

        /// <summary>
        /// Parses tag-coded files. All lines are loaded first because one record spans several
        /// lines. A station or reading tag opens the record, and the lines after it, up to the next
        /// station or reading tag, add heights, notes, type and readings. With tipo -1, heights are
        /// taken in thousandths and readings are scaled down as well. Any other tipo uses the UHSHP
        /// rule for heights and leaves readings as parsed.
        /// </summary>
        private static void fai_nikon(int tipo, string PathFile)
        {

            int modal = 5;
            if (!System.IO.File.Exists(SettaggiGlobali.DirDrv + "STRUM.INI"))
            {
                MessageBox.Show(welveVan.Trd.Trad("Attenzione: file mancante: si consiglia di reinstallare il programma (647)£" + "Caution: missing file: it's necessary to reinstall the program (647)"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                SettaggiGlobali.ModalitaInput = modal;
                return;
            }

            FileIni iniFile = new FileIni(SettaggiGlobali.DirDrv + "STRUM.INI", 1900);
            // Settings must be in the struct before rlink_nik runs, because it reads carsep,
            // linnum, DelCarBegin and DelCarEnd from there. Tags are upper-cased here to match the
            // upper-cased tag that rlink_nik returns.
            Nikon.parset = SettaggiGlobali.ParamTracciato;
            Nikon.modal = iniFile.LeggiInt(Nikon.parset, "Modalita", 5);
            modal = Nikon.modal;
            Nikon.carsep = iniFile.LeggiStringa(Nikon.parset, "CarSep", "");
            Nikon.carst = iniFile.LeggiStringa(Nikon.parset, "CarSt", "").ToUpper();
            Nikon.linnum = iniFile.LeggiInt(Nikon.parset, "LinNum", 0) == 1;
            Nikon.blnot = iniFile.LeggiInt(Nikon.parset, "Bloknota", 0) == 1;
            Nikon.FormatP = iniFile.LeggiInt(Nikon.parset, "FormatP", 0);
            Nikon.cst = iniFile.LeggiStringa(Nikon.parset, "CodSt", "ST").ToUpper();
            Nikon.chst = iniFile.LeggiStringa(Nikon.parset, "CodHSt", "HS").ToUpper();
            Nikon.cnst = iniFile.LeggiStringa(Nikon.parset, "CodnotSt", "IS").ToUpper();
            Nikon.cl = iniFile.LeggiStringa(Nikon.parset, "CodLet", "PN").ToUpper();
            Nikon.chl = iniFile.LeggiStringa(Nikon.parset, "CodHLet", "CN").ToUpper();
            Nikon.ctl = iniFile.LeggiStringa(Nikon.parset, "CodTipLet", "").ToUpper();
            Nikon.cn = iniFile.LeggiStringa(Nikon.parset, "CodNotLet", "CN").ToUpper();
            Nikon.cd1 = iniFile.LeggiStringa(Nikon.parset, "CodD1", "AZ").ToUpper();
            Nikon.cd2 = iniFile.LeggiStringa(Nikon.parset, "CodD2", "ZE").ToUpper();
            Nikon.cd3 = iniFile.LeggiStringa(Nikon.parset, "CodD3", "DT").ToUpper();
            Nikon.UHSHP = iniFile.LeggiInt(Nikon.parset, "UHPHS", 0);
            Nikon.DelCarBegin = iniFile.LeggiInt(Nikon.parset, "DelChrBegin", 0);
            Nikon.DelCarEnd = iniFile.LeggiInt(Nikon.parset, "DelChrEnd", 0);
            iniFile.Dispose();

            StreamReader reader = new StreamReader(PathFile);
            string line = "";

            ArrayList D = new ArrayList();
            while ((line = reader.ReadLine()) != null)
            {
                D.Add(line);
            }
            reader.Close();

            // Line cursor. The inner loops advance it past the lines they consume and stop on the
            // next station or reading tag, so the outer loop handles that line next.
            Nikon.IndL = 0;
            while (Nikon.IndL < D.Count)
            {
                // c1 is this line's tag. A station line and a reading line are handled by the two
                // blocks below, and any other line reaches the end of the loop body.
                Nikon.c1 = rlink_nik(true, D[Nikon.IndL].ToString());
                if (Nikon.c1 == Nikon.cst)
                {
                    Nikon.altst = 0;
                    Nikon.tpg = "";
                    Nikon.stz = rlink_nik(false, D[Nikon.IndL].ToString());
                    // With FormatP 0 a station name "12" becomes "1200" through ContC. With
                    // FormatP 2 the name "A12" becomes "012" through CarIn0.
                    switch (Nikon.FormatP)
                    {
                        case 0: Nikon.stz = ContC(Nikon.stz, true, DatiLavoro.NumPtRil); break;
                        case 1: Nikon.stz = Nikon.stz.Trim(); break;
                        case 2: Nikon.stz = CarIn0(Nikon.stz.Trim()); break;
                    }
                    // Without blnot the station note is collected from the lines after the station
                    // tag. With blnot, nn takes notast, which holds a note read before this line.
                    if (!Nikon.blnot) Nikon.notast = ""; else Nikon.nn = Nikon.notast;
                    Nikon.IndL++;
                    // Consumes the station's detail lines until the next station or reading tag,
                    // or the end of the list. A later line with the same tag overwrites the
                    // earlier value.
                    while (Nikon.IndL < D.Count & rlink_nik(true, D[Nikon.IndL].ToString()) != Nikon.cst & rlink_nik(true, D[Nikon.IndL].ToString()) != Nikon.cl)
                    {
                        if (rlink_nik(true, D[Nikon.IndL].ToString()) == Nikon.chst) Nikon.altst = Stringhe.fval(rlink_nik(false, D[Nikon.IndL].ToString()));
                        if (rlink_nik(true, D[Nikon.IndL].ToString()) == Nikon.cnst) Nikon.notast = rlink_nik(false, D[Nikon.IndL].ToString());
                        if (rlink_nik(true, D[Nikon.IndL].ToString()) == Nikon.cn) Nikon.nota = rlink_nik(false, D[Nikon.IndL].ToString()).Trim();
                        if (rlink_nik(true, D[Nikon.IndL].ToString()) == Nikon.ctl) Nikon.tpg = rlink_nik(false, D[Nikon.IndL].ToString()).Trim();
                        Nikon.IndL++;
                    }
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = Nikon.stz;
                    // Station height scaling. With tipo -1 the height is divided by 1000, so 1500
                    // becomes 1.5. Otherwise UHSHP 1 keeps the value and 2 divides by 100. Any
                    // other setting divides by 100 only at 10 or more, so 1.45 stays 1.45 and 145
                    // becomes 1.45.
                    if (tipo == -1) DatiLavoro.Libretto[DatiLavoro.NumPtRil].HStazione = Nikon.altst / 1000;
                    else
                    {
                        switch (Nikon.UHSHP)
                        {
                            case 1: DatiLavoro.Libretto[DatiLavoro.NumPtRil].HStazione = Nikon.altst; break;
                            case 2: DatiLavoro.Libretto[DatiLavoro.NumPtRil].HStazione = Nikon.altst / 100; break;
                            default: DatiLavoro.Libretto[DatiLavoro.NumPtRil].HStazione = Nikon.altst < 10 ? Nikon.altst : Nikon.altst / 100; break;
                        }
                    }

                    // Note selection. With blnot the note taken before the station line is used,
                    // otherwise the one found after it. When no reading-note tag is configured (cn
                    // empty), the note text is treated as a type code instead. An empty note with
                    // a type then gets its text from Tip2Not.
                    Nikon.nn = Nikon.blnot ? Nikon.nn.Trim() : Nikon.notast.Trim();
                    if (Nikon.cn == "")
                    {
                        Nikon.tpg = Nikon.nn;
                        Nikon.nn = "";
                    }

                    if (Nikon.nn == "" & Nikon.tpg != "") Nikon.nn = Tip2Not(Nikon.tpg);

                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = Nikon.nn;
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipologia = Nikon.tpg;
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "1";
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Origine = "S";
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].melab = Nikon.modal.ToString();
                    DatiLavoro.NumPtRil++;
                }
                // Reading block. Height, readings and type are reset first, so a detail line
                // missing from this reading leaves zero or empty instead of the previous reading's
                // value.
                if (Nikon.c1 == Nikon.cl)
                {
                    Nikon.altpris = 0;
                    Nikon.d1 = 0;
                    Nikon.d2 = 0;
                    Nikon.d3 = 0;
                    Nikon.tpg = "";
                    Nikon.ss = rlink_nik(false, D[Nikon.IndL].ToString());
                    switch (Nikon.FormatP)
                    {
                        // With CarSt set, the name gets ContC's station rule when the characters
                        // right after its first one equal carsep. Otherwise it gets the point
                        // rule.
                        case 0:
                            if (Nikon.carst != "")
                                Nikon.pnt = ContC(Nikon.ss, Stringhe.SubStringa(Nikon.ss, 1, Nikon.carsep.Length) == Nikon.carsep, DatiLavoro.NumPtRil);
                            else
                                Nikon.pnt = ContC(Nikon.ss, false, DatiLavoro.NumPtRil);
                            break;
                        case 1: Nikon.pnt = Nikon.ss.Trim(); break;
                        case 2: Nikon.pnt = CarIn0(Nikon.ss.Trim()); break;
                    }
                    // Same note rule as for stations. Without blnot the reading note comes from
                    // its detail lines; with blnot it comes from a note seen before.
                    if (!Nikon.blnot) Nikon.nota = ""; else Nikon.nn = Nikon.nota;
                    Nikon.IndL++;
                    // Collects detail lines until the next station or reading tag and leaves the
                    // cursor on that tag. A station-note line met here updates notast, which the
                    // next station uses when blnot is set.
                    while (Nikon.IndL < D.Count)
                    {
                        if (rlink_nik(true, D[Nikon.IndL].ToString()) != Nikon.cst & rlink_nik(true, D[Nikon.IndL].ToString()) != Nikon.cl)
                        {
                            if (rlink_nik(true, D[Nikon.IndL].ToString()) == Nikon.chl) Nikon.altpris = Stringhe.fval(rlink_nik(false, D[Nikon.IndL].ToString()));
                            if (rlink_nik(true, D[Nikon.IndL].ToString()) == Nikon.ctl) Nikon.tpg = rlink_nik(false, D[Nikon.IndL].ToString()).Trim();
                            if (rlink_nik(true, D[Nikon.IndL].ToString()) == Nikon.cd1) Nikon.d1 = Stringhe.fval(rlink_nik(false, D[Nikon.IndL].ToString()));
                            if (rlink_nik(true, D[Nikon.IndL].ToString()) == Nikon.cd2) Nikon.d2 = Stringhe.fval(rlink_nik(false, D[Nikon.IndL].ToString()));
                            if (rlink_nik(true, D[Nikon.IndL].ToString()) == Nikon.cd3) Nikon.d3 = Stringhe.fval(rlink_nik(false, D[Nikon.IndL].ToString()));
                            if (rlink_nik(true, D[Nikon.IndL].ToString()) == Nikon.cnst) Nikon.notast = rlink_nik(false, D[Nikon.IndL].ToString()).Trim();
                            if (rlink_nik(true, D[Nikon.IndL].ToString()) == Nikon.cn) Nikon.nota = rlink_nik(false, D[Nikon.IndL].ToString()).Trim();
                            if (rlink_nik(true, D[Nikon.IndL].ToString()) == Nikon.ctl) Nikon.tpg = rlink_nik(false, D[Nikon.IndL].ToString()).Trim();
                            Nikon.IndL += 1;
                        }
                        else
                        {
                            break;
                        }
                    }

                    // The prism height uses the same scaling as the station height.
                    if (tipo == -1) DatiLavoro.Libretto[DatiLavoro.NumPtRil].HPrisma = Nikon.altpris / 1000;
                    else
                    {
                        switch (Nikon.UHSHP)
                        {
                            case 1: DatiLavoro.Libretto[DatiLavoro.NumPtRil].HPrisma = Nikon.altpris; break;
                            case 2: DatiLavoro.Libretto[DatiLavoro.NumPtRil].HPrisma = Nikon.altpris / 100; break;
                            default: DatiLavoro.Libretto[DatiLavoro.NumPtRil].HPrisma = Nikon.altpris < 10 ? Nikon.altpris : Nikon.altpris / 100; break;
                        }
                    }

                    Nikon.nn = Nikon.blnot ? Nikon.nn.Trim() : Nikon.nota.Trim();
                    if (Nikon.IndL <= D.Count & Nikon.nn == "" & Nikon.tpg != "")
                        Nikon.nn = Tip2Not(Nikon.tpg);
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = Nikon.nn;
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = Nikon.pnt;
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipologia = Nikon.tpg;
                    // With tipo -1, Dato1 and Dato2 are divided by 10000 in total and Dato3 by
                    // 1000. So 1234567 becomes 123.4567, and a Dato3 of 25340 becomes 25.34.
                    if (tipo == -1)
                    {
                        Nikon.d1 /= 1000;
                        Nikon.d2 /= 1000;
                        Nikon.d3 /= 1000;
                        Nikon.d1 /= 10;
                        Nikon.d2 /= 10;
                    }
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato1 = Nikon.d1;
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato2 = Nikon.d2;
                    if (Nikon.IndL <= D.Count) DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato3 = Nikon.d3;
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "2";
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Origine = "S";
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].melab = Nikon.modal.ToString();
                    DatiLavoro.NumPtRil++;
                }
                // With blnot, a note line right after a record is stored now, to be picked up by
                // the next record.
                if (Nikon.IndL < D.Count & Nikon.blnot) //note su riga successiva
                {
                    if (rlink_nik(true, D[Nikon.IndL].ToString()) == Nikon.cnst) Nikon.notast = rlink_nik(false, D[Nikon.IndL].ToString());
                    if (rlink_nik(true, D[Nikon.IndL].ToString()) == Nikon.cn) Nikon.nota = rlink_nik(false, D[Nikon.IndL].ToString());
                }
                // A line that is neither a station nor a reading tag is skipped here, one at a
                // time. Tagged lines are left for the next turn of the loop.
                if (Nikon.IndL < D.Count)
                    if (rlink_nik(true, D[Nikon.IndL].ToString()) != Nikon.cst & rlink_nik(true, D[Nikon.IndL].ToString()) != Nikon.cl) Nikon.IndL += 1;
            }
            // ModalitaInput takes the Modalita value read from STRUM.INI, not the default of 5
            // used when the file is missing.
            SettaggiGlobali.ModalitaInput = Nikon.modal;

            if (MessageBox.Show(Trd.Trad("Visualizzare i dati importati?£" + "View imported data?"), "selviTra Mobile", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                SettaggiGlobali.ModalitaInput = modal;
                if (Finestre.FinEdita != null) Finestre.FinEdita.Dispose();
                Finestre.FinEdita = new welveVan.Libretto.FinLavEdita();
                Finestre.FinEdita.ShowDialog();
                Finestre.FinEdita.Dispose();
            }
        } // fai_nikon

        /// <summary>
        /// Scans each line for marker characters: an apostrophe opens a station and "*" opens a
        /// reading. The text after a marker is split on '_'. After a record, the line is cut just
        /// past its marker and scanned again from the start, so one physical line can yield several
        /// records. Input mode is fixed at 4. Any exception shows the import-error message and
        /// returns without the view prompt; records already written stay.
        /// </summary>
        private static void fai_topcon3(int tipo, string PathFile)
        {
            // Character code 39 is the ASCII apostrophe, used here as the station marker.
            char HHH = System.Convert.ToChar(39);
            string TTT = "*";
            int modal = 4;

            try
            {
                string line, xxx, yyy;
                StreamReader reader = new StreamReader(PathFile);

                while ((line = reader.ReadLine()) != null)
                {
                    // finito ends the rescanning of a line. It is set once the scan index reaches
                    // the last character, and an empty line skips the scan entirely.
                    bool finito = line.Length == 0;
                    while (!finito)
                    {
                        // Each pass stops at the first marker, through the break after the record.
                        // Without any marker it runs to the end of the line. Characters that are
                        // not markers are passed over with continue.
                        for (int i = 0; i < line.Length; i++)
                        {
                            if (i == line.Length - 1) finito = true;
                            if (line[i] == HHH)
                            {
                                line = line.Remove(0, i + 1);
                                // Station fields after the marker: token 1 is the name, token 2
                                // from its second character the note, and token 3 the height. The
                                // height is taken from its second character, for up to 10
                                // characters, and divided by 1000, so "x1550" gives 1.55.
                                DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = ContC(Stringhe.TokenF(line, "_", 1), true, DatiLavoro.NumPtRil);
                                DatiLavoro.Libretto[DatiLavoro.NumPtRil].HStazione = Stringhe.fval(Stringhe.SubStringa(Stringhe.TokenF(line, "_", 3), 1, 10)) / 1000;
                                DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = Stringhe.SubStringa(Stringhe.TokenF(line, "_", 2), 1, 100).Trim();
                                DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "1";
                                DatiLavoro.Libretto[DatiLavoro.NumPtRil].Origine = "S";
                                DatiLavoro.Libretto[DatiLavoro.NumPtRil].melab = modal.ToString();
                                DatiLavoro.NumPtRil++;
                            }

                            else
                                if (line[i].ToString() == TTT)
                                    {
                                        line = line.Remove(0, i + 1);
                                        // Reading label. When the first five characters of token 1
                                        // are "STAZ", the label is used as the name with the
                                        // station rule; otherwise token 2 is the point name.
                                        yyy = Stringhe.TokenF(line, "_", 1);
                                        if (Stringhe.SubStringa(yyy, 0, 5) == "STAZ")
                                            xxx = ContC(yyy, true, DatiLavoro.NumPtRil);
                                        else
                                            xxx = ContC(Stringhe.TokenF(line, "_", 2), false, DatiLavoro.NumPtRil);
                                        // Token 4, from its third character, packs the readings.
                                        // The value before 'm' divided by 1000 is Dato1. The next
                                        // value, before '+', divided by 10000 is Dato2. The last,
                                        // before 'g', divided by 10000 is Dato3. So
                                        // "xx12345m1000000+2500000g" gives 12.345, 100 and 250.
                                        double z = Stringhe.fval(Stringhe.SubStringa(Stringhe.TokenF(line, "_", 3), 1, 10));
                                        string c = Stringhe.SubStringa(Stringhe.TokenF(line, "_", 4), 2, 100);
                                        double x = Stringhe.fval(Stringhe.TokenF(c, "m", 1)) / 1000;
                                        c = Stringhe.TokenF(c, "m", 2);
                                        double y = Stringhe.fval(Stringhe.TokenF(c, "+", 1)) / 10000;
                                        c = Stringhe.TokenF(c, "+", 2);
                                        double t = Stringhe.fval(Stringhe.TokenF(c, "g", 1)) / 10000;

                                        // The prism height is token 3 divided by 1000, like the
                                        // station height. The label is kept as the note, and a
                                        // label starting with PF becomes the name itself.
                                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].HPrisma = z / 1000;
                                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = yyy;
                                        if (Stringhe.SubStringa(yyy, 0, 2) == "PF")
                                            DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = yyy;
                                        else
                                            DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = ContC(xxx.Trim(), false, DatiLavoro.NumPtRil);
                                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato1 = x;
                                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato2 = y;
                                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato3 = t;
                                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "2";
                                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Origine = "S";
                                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].melab = modal.ToString();
                                        DatiLavoro.NumPtRil++;
                                    }

                                    else
                                        continue;
                            break;
                        }
                    }
                }
                reader.Close();
            }
            catch
            {
                // Records written before the failure stay in the book, and ModalitaInput is still
                // set.
                MessageBox.Show(welveVan.Trd.Trad("Errore nell'importazione dei dati:\n verificare il file e riprovare (555)£" + "Error importing data:\n verify file and try again (555)"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                SettaggiGlobali.ModalitaInput = modal;
                return;
            }
            SettaggiGlobali.ModalitaInput = modal;

            if (MessageBox.Show(Trd.Trad("Visualizzare i dati importati?£" + "View imported data?"), "selviTra Mobile", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                SettaggiGlobali.ModalitaInput = modal;
                if (Finestre.FinEdita != null) Finestre.FinEdita.Dispose();
                Finestre.FinEdita = new welveVan.Libretto.FinLavEdita();
                Finestre.FinEdita.ShowDialog();
                Finestre.FinEdita.Dispose();
            }
        }   // fai_topcon3

        /// <summary>
        /// Uses the same rescanning scheme as the parser above. A station still starts at an
        /// apostrophe, but a reading starts at the two-character marker "_+", and its fields sit in
        /// different places. After a failure this parser shows the import-error message and still
        /// sets ModalitaInput and offers the view prompt.
        /// </summary>
        private static void fai_topcon4(int tipo, string PathFile)
        {
            char HHH = System.Convert.ToChar(39);
            string TTT = "_+";
            int modal = 4;

            try
            {
                string line, xxx, yyy;
                StreamReader reader = new StreamReader(PathFile);
                long maxlin = 0, max2 = 500;

                while ((line = reader.ReadLine()) != null)
                {
                    bool finito = line.Length == 0;
                    while (!finito)
                    {
                        if (line.Length > maxlin) maxlin = line.Length;

                        if (maxlin - line.Length > max2)
                        {
                            max2 += 500;
                        }

                        for (int i = 0; i < line.Length; i++)
                        {
                            if (i == line.Length - 1) finito = true;
                            if (line[i] == HHH)
                            {
                                line = line.Remove(0, i + 1);
                                DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = ContC(Stringhe.TokenF(line, "_", 1), true, DatiLavoro.NumPtRil);
                                DatiLavoro.Libretto[DatiLavoro.NumPtRil].HStazione = Stringhe.fval(Stringhe.SubStringa(Stringhe.TokenF(line, "_", 3), 1, 10)) / 1000;
                                DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = Stringhe.SubStringa(Stringhe.TokenF(line, "_", 2), 1, 100).Trim();
                                DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "1";
                                DatiLavoro.Libretto[DatiLavoro.NumPtRil].Origine = "S";
                                DatiLavoro.Libretto[DatiLavoro.NumPtRil].melab = modal.ToString();
                                DatiLavoro.NumPtRil++;
                            }
                            else
                                if (i + 1 < line.Length)
                                {
                                // The pair of characters is tested only when a next character
                                // exists, so the read never passes the end of the line.
                                if (System.Convert.ToString(line[i]) + System.Convert.ToString(line[i + 1]) == TTT)
                                {
                                    line = line.Remove(0, i + 2);
                                    // Reading fields after the marker. Token 5 from its second
                                    // character is the label and token 1 the point name. Token 6
                                    // from its second character is the prism height in
                                    // thousandths.
                                    yyy = Stringhe.SubStringa(Stringhe.TokenF(line, "_", 5), 1, 100).Trim();
                                    if (Stringhe.SubStringa(yyy, 0, 5) == "STAZ")
                                        xxx = ContC(yyy, true, DatiLavoro.NumPtRil);
                                    else
                                        xxx = ContC(Stringhe.TokenF(line, "_", 1), false, DatiLavoro.NumPtRil);
                                    double z = Stringhe.fval(Stringhe.SubStringa(Stringhe.TokenF(line, "_", 6), 1, 10));
                                    // The readings come from splitting the remaining text on '+'.
                                    // The second part up to 'g', divided by 10000, is Dato1; the
                                    // third part up to 'g', divided by 10000, is Dato2; the fourth
                                    // part up to 'm', divided by 1000, is Dato3. So parts
                                    // "1000000g", "2500000g" and "12345m" give 100, 250 and
                                    // 12.345.
                                    string c = Stringhe.TokenF(line, "+", 2);
                                    double y = Stringhe.fval(Stringhe.TokenF(c, "g", 1)) / 10000;
                                    c = Stringhe.TokenF(line, "+", 3);
                                    double t = Stringhe.fval(Stringhe.TokenF(c, "g", 1)) / 10000;
                                    c = Stringhe.TokenF(line, "+", 4);
                                    double x = Stringhe.fval(Stringhe.TokenF(c, "m", 1)) / 1000;
                                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].HPrisma = z / 1000;
                                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = yyy;
                                    if (Stringhe.SubStringa(yyy, 0, 2) == "PF")
                                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = yyy;
                                    else
                                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = ContC(xxx.Trim(), false, DatiLavoro.NumPtRil);
                                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato1 = y;
                                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato2 = t;
                                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato3 = x;
                                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "2";
                                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Origine = "S";
                                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].melab = modal.ToString();
                                    DatiLavoro.NumPtRil++;
                                }

                                else
                                    continue;
                                }
                            break;
                        }
                    }
                }
                reader.Close();
            }
            catch
            {
                // After reporting the error, execution goes on to set ModalitaInput and show the
                // view prompt, keeping whatever was read before the failure.
                MessageBox.Show(welveVan.Trd.Trad("Errore nell'importazione dei dati:\n verificare il file e riprovare (555)£" + "Error importing data:\n verify file and try again (555)"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            SettaggiGlobali.ModalitaInput = modal;

            if (MessageBox.Show(Trd.Trad("Visualizzare i dati importati?£" + "View imported data?"), "selviTra Mobile", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                SettaggiGlobali.ModalitaInput = modal;
                if (Finestre.FinEdita != null) Finestre.FinEdita.Dispose();
                Finestre.FinEdita = new welveVan.Libretto.FinLavEdita();
                Finestre.FinEdita.ShowDialog();
                Finestre.FinEdita.Dispose();
            }
        }   // fai_topcon4

        /// <summary>
        /// Parses separator-delimited lines. A line whose start equals CarSt is a station, and one
        /// starting with any of up to three reading prefixes is a reading. Blank lines and other
        /// lines are skipped. Field positions are 1-based token numbers in STRUM.INI, section
        /// ParamTracciato.
        /// </summary>
        private static void fai_topcon7(int tipo, string PathFile)
        {
            string parset = SettaggiGlobali.ParamTracciato;
            string carsep, CarSt, CarLet, CarLet2, CarLet3, Linea, NomePr, Nota;
            double HStaz, HPrisma, Az, Ze, Dr;
            int PosSt, PosHSt, PosNotSt, PosLet, PosHLet, PosNotLet, PosD1, PosD2, PosD3;
            bool TrasfPF, UseHSt, SaltaSt, SaltaPr;
            int modal = 5;

            if (!System.IO.File.Exists(SettaggiGlobali.DirDrv + "STRUM.INI"))
            {
                MessageBox.Show(welveVan.Trd.Trad("Attenzione: file mancante: si consiglia di reinstallare il programma (647)£" + "Caution: missing file: it's necessary to reinstall the program (647)"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                SettaggiGlobali.ModalitaInput = modal;
                return;
            }

            FileIni iniFile = new FileIni(SettaggiGlobali.DirDrv + "STRUM.INI", 1900);
            modal = iniFile.LeggiInt(parset, "Modalita", 5);
            carsep = iniFile.LeggiStringa(parset, "CarSep", "#29");
            // A separator written as '#' plus a number becomes the single character with that
            // code, so the default "#29" becomes the character with code 29. Any other text is
            // used as written.
            if (Stringhe.SubStringa(carsep, 0, 1) == "#") carsep = System.Convert.ToString((char)(Stringhe.lval(Stringhe.SubStringa(carsep, 1, 10))));
            CarSt = iniFile.LeggiStringa(parset, "CarSt", "S").ToUpper();
            CarLet = iniFile.LeggiStringa(parset, "CarLet", "P").ToUpper();
            // CarLet may list up to three reading prefixes separated by '§'. Missing prefixes are
            // empty and are left out of the tests below.
            CarLet2 = Stringhe.TokenF(CarLet, "§", 2);
            CarLet3 = Stringhe.TokenF(CarLet, "§", 3);
            CarLet = Stringhe.TokenF(CarLet, "§", 1);
            // SaltaNome (SaltaSt) keeps names as written instead of passing them through ContC.
            // ImpTipologia (SaltaPr) treats the note field as a type code.
            TrasfPF = iniFile.LeggiBool(parset, "TrasfPF", false);
            UseHSt = iniFile.LeggiBool(parset, "RilFR", false);
            SaltaSt = iniFile.LeggiBool(parset, "SaltaNome", false);
            SaltaPr = iniFile.LeggiBool(parset, "ImpTipologia", false);
            PosSt = iniFile.LeggiInt(parset, "PosSt", 2);
            PosHSt = iniFile.LeggiInt(parset, "PosHSt", 4);
            PosNotSt = iniFile.LeggiInt(parset, "PosnotSt", 3);
            PosLet = iniFile.LeggiInt(parset, "PosLet", 2);
            PosHLet = iniFile.LeggiInt(parset, "PosHLet", 4);
            PosNotLet = iniFile.LeggiInt(parset, "PosNotLet", 3);
            PosD1 = iniFile.LeggiInt(parset, "PosD1", 5);
            PosD2 = iniFile.LeggiInt(parset, "PosD2", 6);
            PosD3 = iniFile.LeggiInt(parset, "PosD3", 7);
            iniFile.Dispose();

            StreamReader reader = new StreamReader(PathFile);

            while ((Linea = reader.ReadLine()) != null)
            {
                if (Linea.Trim().Length == 0) continue;
                // The prefix tests compare upper-cased text, since CarSt and CarLet were
                // upper-cased when read.
                if (Linea.Substring(0, CarSt.Length).ToUpper() == CarSt.ToUpper())
                {
                    if (SaltaSt)
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = Stringhe.TokenF(Linea, carsep, PosSt);
                    else
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = ContC(Stringhe.TokenF(Linea, carsep, PosSt), true, DatiLavoro.NumPtRil);
                    // Heights above 10 are divided by 100, so 145 becomes 1.45 and 1.6 stays 1.6.
                    // Prism heights follow the same rule.
                    HStaz = Stringhe.fval(Stringhe.TokenF(Linea, carsep, PosHSt));
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].HStazione = HStaz > 10 ? HStaz / 100 : HStaz;
                    Nota = Stringhe.TokenF(Linea, carsep, PosNotSt).Trim();
                    // With ImpTipologia the field holds a type code. The code is kept in
                    // Tipologia, and its Tip2Not text goes to Nota.
                    if (!SaltaPr)
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = Nota;
                    else
                    {
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = Tip2Not(Nota);
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipologia = Nota;
                    }
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "1";
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Origine = "S";
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].melab = modal.ToString();
                    // Input modes 15 to 18 also take the three readings from the station line,
                    // from positions PosD1, PosD2 and PosD3.
                    if (modal >= 15 & modal <= 18)
                    {
                        Dr = Stringhe.fval(Stringhe.TokenF(Linea, carsep, PosD1));
                        Az = Stringhe.fval(Stringhe.TokenF(Linea, carsep, PosD2));
                        Ze = Stringhe.fval(Stringhe.TokenF(Linea, carsep, PosD3));
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato1 = Dr;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato2 = Az;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato3 = Ze;
                    }
                    DatiLavoro.NumPtRil++;
                    // continue keeps a station line from also being tested against the reading
                    // prefixes.
                    continue;
                }
                if (Stringhe.SubStringa(Linea, 0, CarLet.Length).ToUpper() == CarLet
                  | (CarLet2 != "" & Stringhe.SubStringa(Linea, 0, CarLet2.Length).ToUpper() == CarLet2)
                  | (CarLet3 != "" & Stringhe.SubStringa(Linea, 0, CarLet3.Length).ToUpper() == CarLet3))
                {
                    // NomePr is computed here and used further down, where a PF note can replace
                    // it.
                    if (SaltaSt)
                        NomePr = Stringhe.TokenF(Linea, carsep, PosLet).Trim();
                    else
                        NomePr = ContC(Stringhe.TokenF(Linea, carsep, PosLet), false, DatiLavoro.NumPtRil);
                    HPrisma = Stringhe.fval(Stringhe.TokenF(Linea, carsep, PosHLet));
                    Dr = Stringhe.fval(Stringhe.TokenF(Linea, carsep, PosD1));
                    Az = Stringhe.fval(Stringhe.TokenF(Linea, carsep, PosD2));
                    Ze = Stringhe.fval(Stringhe.TokenF(Linea, carsep, PosD3));
                    Nota = Stringhe.TokenF(Linea, carsep, PosNotLet).Trim();
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].HPrisma = HPrisma > 10 ? HPrisma / 100 : HPrisma;
                    if (!SaltaPr)
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = Nota;
                    else
                    {
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = Tip2Not(Nota);
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipologia = Nota;
                    }
                    // With TrasfPF set, a note starting with "PF" becomes the point name; the
                    // reading is stored either way.
                    if (Stringhe.SubStringa(Nota, 0, 2).ToUpper() == "PF" & TrasfPF)
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = Nota;
                    else
                    {
                        if (SaltaSt)
                            DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = NomePr.Trim();
                        else
                            DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = ContC(NomePr.Trim(), false, DatiLavoro.NumPtRil);
                    }
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato1 = Dr;
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato2 = Az;
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato3 = Ze;
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "2";
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Origine = "S";
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].melab = modal.ToString();
                    DatiLavoro.NumPtRil++;
                }
            }
            reader.Close();

            // The input mode from STRUM.INI stays in ModalitaInput unless the user opens the edit
            // window. In that case ModalitaInput is set to 5 first.
            SettaggiGlobali.ModalitaInput = modal;

            if (MessageBox.Show(Trd.Trad("Visualizzare i dati importati?£" + "View imported data?"), "selviTra Mobile", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                SettaggiGlobali.ModalitaInput = 5;
                if (Finestre.FinEdita != null) Finestre.FinEdita.Dispose();
                Finestre.FinEdita = new welveVan.Libretto.FinLavEdita();
                Finestre.FinEdita.ShowDialog();
                Finestre.FinEdita.Dispose();
            }
        }   // fai_topcon7

        /// <summary>
        /// Parses keyword lines without STRUM.INI. STN lines carry a station. SS, FS and BS lines
        /// carry a reading whose values are on the next line. An XYZ line before the first SS line
        /// gives an elevation stored with every station. Input mode is 5, or 20 when the first SS
        /// line is followed by an HD line.
        /// </summary>
        private static void fai_topcon8(int tipo, string PathFile)
        {
            string LineaLetta;
            string NomeSt, NomePr, App;
            int modal = 5;
            double HStaz, HPrisma, Az, Ze, Dr;
            double QI = 0;
            bool csq = true;

            StreamReader reader = new StreamReader(PathFile);
            string line;
            System.Collections.ArrayList D = new System.Collections.ArrayList();
            // Empty lines are dropped while loading. The entry after a reading header in the list
            // is therefore the next non-empty line of the file.
            while ((line = reader.ReadLine()) != null)
            {
                if (line != "")
                {
                    D.Add(line);
                }
            }
            reader.Close();

            // First pass, stopping at the first SS line. Each XYZ line before it overwrites QI
            // with its third comma field, so the last one wins.
            for (int i = 0; i < D.Count; i++)
            {
                if (Stringhe.SubStringa(D[i].ToString(), 0, 2).ToUpper() == "SS")
                {
                    if (i + 1 < D.Count) if (Stringhe.SubStringa(D[i + 1].ToString(), 0, 2).ToUpper() == "HD") modal = 20;
                    break;
                }

                if (Stringhe.SubStringa(D[i].ToString(), 0, 3).ToUpper() == "XYZ")
                    QI = Stringhe.fval(Stringhe.TokenF(D[i].ToString(), ",", 3));
            }

            for (int i = 0; i < D.Count; i++)
            {
                // Blanks are cleaned by DelBlank. The text after the first space is then split on
                // commas.
                LineaLetta = Stringhe.DelBlank(D[i].ToString());
                if (Stringhe.SubStringa(LineaLetta, 0, 3).ToUpper() == "STN")
                {
                    App = Stringhe.TokenF(LineaLetta, " ", 2);
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = ContC(Stringhe.TokenF(App, ",", 1), true, DatiLavoro.NumPtRil);
                    HStaz = Stringhe.fval(Stringhe.TokenF(App, ",", 2));
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].HStazione = HStaz > 10 ? HStaz / 100 : HStaz;
                    NomeSt = Stringhe.TokenF(App, ",", 3);
                    // A third field made only of digits and below 1000 is a type code. It is
                    // normalised through lval, so "007" becomes "7", kept in Tipologia and turned
                    // into a note by Tip2Not. Any other text is the note itself.
                    if (Stringhe.AllDigit(NomeSt) & Stringhe.lval(NomeSt) < 1000)
                    {
                        NomeSt = Stringhe.lval(NomeSt).ToString();
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipologia = NomeSt;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = Tip2Not(NomeSt);
                    }
                    else DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = NomeSt;
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "1";
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Origine = "S";
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].melab = modal.ToString();
                    // Every station gets QI, which stays 0 when no XYZ line comes before the first
                    // SS line.
                    if (csq) DatiLavoro.Libretto[DatiLavoro.NumPtRil].QUOTA_ASS = QI;
                    DatiLavoro.NumPtRil++;
                }
                // Reading header: field 1 is the point name, field 2 the prism height, and field 3
                // a type code or note. The next list line holds, after its first space, the values
                // stored as Dato1, Dato2 and Dato3, separated by commas. When that line reduces to
                // nothing after DelBlank, the one after it is used.
                if (Stringhe.SubStringa(LineaLetta, 0, 2).ToUpper() == "SS"
                  | Stringhe.SubStringa(LineaLetta, 0, 2).ToUpper() == "FS"
                  | Stringhe.SubStringa(LineaLetta, 0, 2).ToUpper() == "BS")
                {
                    App = Stringhe.TokenF(LineaLetta, " ", 2);
                    NomePr = Stringhe.TokenF(App, ",", 3);
                    NomeSt = ContC(Stringhe.TokenF(App, ",", 1), false, DatiLavoro.NumPtRil);
                    HPrisma = Stringhe.fval(Stringhe.TokenF(App, ",", 2));
                    // The data line is read here but the loop index is not advanced. It is
                    // examined again on the next turn and skipped there unless it starts with STN,
                    // SS, FS or BS.
                    LineaLetta = Stringhe.DelBlank(D[i + 1].ToString()).ToUpper();
                    if (LineaLetta == "") LineaLetta = Stringhe.DelBlank(D[i + 2].ToString()).ToUpper();
                    App = Stringhe.TokenF(LineaLetta, " ", 2);
                    Az = Stringhe.fval(Stringhe.TokenF(App, ",", 1));
                    Ze = Stringhe.fval(Stringhe.TokenF(App, ",", 2));
                    Dr = Stringhe.fval(Stringhe.TokenF(App, ",", 3));
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].HPrisma = HPrisma > 10 ? HPrisma / 100 : HPrisma;
                    if (Stringhe.AllDigit(NomePr) & Stringhe.lval(NomePr) < 1000)
                    {
                        NomePr = Stringhe.lval(NomePr).ToString();
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipologia = NomePr;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = Tip2Not(NomePr);
                    }
                    else
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = NomePr;
                    if (Stringhe.SubStringa(NomePr, 0, 2).ToUpper() == "PF")
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = NomePr;
                    else
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = ContC(NomeSt.Trim(), false, DatiLavoro.NumPtRil);
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato1 = Az;
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato2 = Ze;
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato3 = Dr;
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "2";
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Origine = "S";
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].melab = modal.ToString();
                    DatiLavoro.NumPtRil++;
                }
            }
            // ModalitaInput is set to 5 here. The detected mode, possibly 20, is applied only if
            // the user opens the edit window.
            SettaggiGlobali.ModalitaInput = 5;

            if (MessageBox.Show(Trd.Trad("Visualizzare i dati importati?£" + "View imported data?"), "selviTra Mobile", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                SettaggiGlobali.ModalitaInput = modal;
                if (Finestre.FinEdita != null) Finestre.FinEdita.Dispose();
                Finestre.FinEdita = new welveVan.Libretto.FinLavEdita();
                Finestre.FinEdita.ShowDialog();
                Finestre.FinEdita.Dispose();
            }
        }

        /// <summary>
        /// Instruction-driven parser. The instruction file named by FileSet gives the input mode
        /// and filters for the raw data. Its $-headed sections describe, line by line, the literal
        /// text and fields of a station record and of a reading record. The whole data file is read
        /// into one string, and records are cut from it in turn. Any exception ends parsing without
        /// a message, keeping the records already written.
        /// </summary>
        private static void fai_topcon9(int tipo, string PathFile)
        {
            string Stringa = "";
            string parset = SettaggiGlobali.ParamTracciato;
            string Filenom = "";
            string st, pr, app1, nomeSt, nomePr;
            string prossimo = "";
            string altro = "";
            string altro2 = "";
            string linea;
            int Posizione, posSt, posPr, posSep;
            int modal = 0;
            int finePunto = 0;
            int colonna = 0;
            bool unita = false;
            bool conf;
            char leggi = ' ';
            TreeView Istruzioni = new TreeView(); //Contiene il file istruzioni.ist

            if (!System.IO.File.Exists(SettaggiGlobali.DirDrv + "STRUM.INI"))
            {
                MessageBox.Show(welveVan.Trd.Trad("Attenzione: file mancante: si consiglia di reinstallare il programma (647)£" + "Caution: missing file: it's necessary to reinstall the program (647)"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            // Filenom is filled only for tipo 0, the value CaricaFile passes. With any other tipo
            // it stays empty, and the configuration-missing message is shown.
            if (tipo == 0)      //recupero file istruzioni.ist
            {
                FileIni iniFile0 = new FileIni(SettaggiGlobali.DirDrv + "STRUM.INI", 1900);
                Filenom = SettaggiGlobali.DirProgramma + iniFile0.LeggiStringa(parset, "FileSet", "");
                iniFile0.Dispose();
            }

            if (!System.IO.File.Exists(Filenom))
            {
                MessageBox.Show(welveVan.Trd.Trad("Attenzione: file di configurazione mancante (648)£" + "Caution: missing configuration file (648)"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            StreamReader istread = new StreamReader(Filenom);
            try
            {
                modal = System.Convert.ToInt32(Stringhe.lval(istread.ReadLine()));
                string line = istread.ReadLine();
                unita = Stringhe.lval(Stringhe.TokenF(line, "|", 1)) == 1;
                finePunto = System.Convert.ToInt32(Stringhe.lval(Stringhe.TokenF(line, "|", 2)));
                colonna = System.Convert.ToInt32(Stringhe.lval(Stringhe.TokenF(line, "|", 3)));
                // altro and altro2 name characters to drop from the data. Codifica turns each '#'
                // followed by three digits into the character with that code.
                altro = Codifica(Stringhe.TokenF(line, "|", 4).Trim());
                altro2 = Codifica(Stringhe.TokenF(line, "|", 5).Trim());
            }
            catch
            {
                MessageBox.Show(welveVan.Trd.Trad("Attenzione: file di configurazione errato (649)£" + "Caution: wrong configuration file (649)"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                if (istread != null) istread.Close();
                return;
            }
            if (istread != null) istread.Close();

            try
            {
                // Filtered read. Characters equal to the codes of altro or altro2 are dropped.
                // With unita, a code-2 character drops itself and the next finePunto characters,
                // and a code-3 character cuts the last colonna+1 collected characters. With
                // finePunto 2, a code-2 character followed by "abc" keeps only "c".
                if (unita | altro != "" | altro2 != "")
                {
                    Posizione = -1;
                    istread = new StreamReader(PathFile);
                    while (istread.Peek() >= 0)
                    {
                        leggi = System.Convert.ToChar(istread.Read());
                        if (altro != "" & leggi == Stringhe.ToInt(altro)) continue;
                        if (altro2 != "" & leggi == Stringhe.ToInt(altro2)) continue;
                        if (unita & leggi == 2) Posizione = finePunto;
                        if (Posizione < 0) Stringa += leggi;
                        Posizione -= 1;
                        if (unita & leggi == 3) Stringa = Stringa.Substring(0, Stringa.Length - colonna - 1);
                    }
                    istread.Close();
                }
                else
                {
                    // Without filters, the whole file is copied into Stringa one character at a
                    // time.
                    istread = new StreamReader(PathFile);
                    while (istread.Peek() >= 0)
                    {
                        leggi = System.Convert.ToChar(istread.Read());
                        Stringa += leggi;
                    }
                    istread.Close();
                }

                // st and pr will hold the literal text that opens a station record and a reading
                // record. Both start as two blanks.
                st = "  ";
                pr = "  ";
                string isti = "";
                string linTmp = "";
                string rigaIst = "";
                string inizioRigaSt = "";
                string inizioRigaPr = "";

                // The two header lines are skipped, and the third line is the first section
                // header, read without its '$'. For the first instruction line of each section,
                // the number after '-' in the header picks its role. With 1, that line's literal
                // becomes the station start text st; with 2, it becomes the reading start text pr.
                istread = new StreamReader(Filenom);
                istread.ReadLine();
                istread.ReadLine();
                linea = "";
                bool riselez = true;
                inizioRigaPr = istread.ReadLine().Remove(0, 1);
                while ((linea = istread.ReadLine()) != null)
                {
                    if (linea.StartsWith("$"))
                    {
                        inizioRigaPr = linea.Remove(0, 1);
                        riselez = true;
                        continue;
                    }
                    isti = linea;
                    // The literal is the text before '-' minus its last character, so "PT -NUM PT"
                    // gives "PT".
                    linTmp = Stringhe.TokenF(isti, "-", 1);
                    linTmp = linTmp.Substring(0, linTmp.Length - 1);
                    if ((Stringhe.lval(Stringhe.TokenF(inizioRigaPr, "-", 2)) == 1) & riselez == true)
                    {
                        st = linTmp;
                        inizioRigaSt = inizioRigaPr;
                        riselez = false;
                    }
                    if ((Stringhe.lval(Stringhe.TokenF(inizioRigaPr, "-", 2)) == 2) & riselez == true)
                    {
                        pr = linTmp;
                        rigaIst = inizioRigaPr;
                        riselez = false;
                    }
                }
                istread.Close();
                // A second read builds a two-level list in a TreeView: each $ header becomes a
                // node and the lines after it become its children. Sections are later picked by
                // position, node 0 for stations and node 1 for readings, so the station section
                // must come first in the file.
                istread = new StreamReader(Filenom);
                while ((linea = istread.ReadLine()) != null)
                {
                    if (linea.StartsWith("$"))
                    {
                        Istruzioni.Nodes.Add(linea.Remove(0, 1));
                        continue;
                    }
                    if (Istruzioni.Nodes.Count > 0)
                        Istruzioni.Nodes[Istruzioni.Nodes.Count - 1].Nodes.Add(linea);
                }
                istread.Close();
                int tipoPunto = -1;
                int ii = 0;
                double kl = 0;
                // Main loop. While either start text still occurs, the earlier occurrence decides
                // the record type and everything before it is discarded. A start text that is not
                // found counts as int.MaxValue.
                while (Stringhe.AT(Stringa, st) >= 0 | Stringhe.AT(Stringa, pr) >= 0)
                {
                    posSt = Stringhe.AT(Stringa, st);
                    if (posSt < 0) posSt = int.MaxValue;
                    posPr = Stringhe.AT(Stringa, pr);
                    if (posPr < 0) posPr = int.MaxValue;
                    if (posSt < posPr)
                    {
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "1";
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Origine = "S";
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].melab = modal.ToString();
                        tipoPunto = 0;
                        Stringa = Stringa.Substring(posSt, Stringa.Length - posSt);
                    }
                    else
                    {
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "2";
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Origine = "S";
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].melab = modal.ToString();
                        Stringa = Stringa.Substring(posPr, Stringa.Length - posPr);
                        tipoPunto = 1;
                    }
                    // Applies the section's instructions in order. Each instruction names a
                    // literal and a field. The literal of the following instruction, prossimo,
                    // marks where a value ends.
                    while (ii < Istruzioni.Nodes[tipoPunto].Nodes.Count)
                    {
                        isti = Istruzioni.Nodes[tipoPunto].Nodes[ii].Text;
                        linTmp = Stringhe.TokenF(isti, "-", 1);
                        linTmp = linTmp.Substring(0, linTmp.Length - 1);
                        rigaIst = Stringhe.TokenF(isti, "-", 2).Trim().ToUpper();
                        // conf is true when the field part holds '*' past its first character.
                        // Such an instruction requires the text to start with its literal,
                        // compared case-insensitively; otherwise the rest of the record's
                        // instructions are abandoned.
                        conf = Stringhe.AT(Stringhe.TokenF(isti, "-", 2), "*") > 0;
                        ii += 1;
                        if (ii < Istruzioni.Nodes[tipoPunto].Nodes.Count)
                        {
                            inizioRigaSt = Istruzioni.Nodes[tipoPunto].Nodes[ii].Text;

                            if (conf)
                            {
                                if (linTmp.ToUpper() != Stringa.Substring(0, linTmp.Length).ToUpper())
                                {
                                    break;
                                }
                            }
                            prossimo = Stringhe.TokenF(inizioRigaSt, "-", 1);
                            prossimo = prossimo.Substring(0, prossimo.Length - 1);
                            nomeSt = Stringhe.TokenF(inizioRigaSt, "-", 2).Trim().ToUpper();
                        }
                        // (STR instruction: the text up to the next instruction's literal is the
                        // value, assigned by field name. NOME STAZ and NUM PT go through ContC
                        // with the station or point rule; NOTA and TIPO are stored as is. If the
                        // next literal is not found, the record ends here.
                        if (linTmp.ToUpper().Trim().StartsWith("(STR"))
                        {
                            posSep = Stringhe.AT(Stringa, prossimo);
                            if (posSep >= 0)
                            {
                                app1 = Stringa.Substring(0, posSep);
                                Stringa = Stringa.Substring(posSep, Stringa.Length - posSep);
                            }
                            else
                            {
                                break;
                            }
                            if (rigaIst == "NOME STAZ") DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = ContC(app1, true, DatiLavoro.NumPtRil);
                            if (rigaIst == "NUM PT") DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = ContC(app1, false, DatiLavoro.NumPtRil);
                            if (rigaIst == "NOTA") DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = app1;
                            if (rigaIst == "TIPO") DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipologia = app1;
                            continue;
                        }
                        // (V instruction: EstraiValore reads a number from the start of the text,
                        // which is divided by the factor after '/'. So "(V/1000)" turns 1550 into
                        // 1.55, and with no factor the divisor is 1. The text is then advanced to
                        // the next literal when it is present.
                        if (linTmp.ToUpper().Trim().StartsWith("(V"))
                        {
                            app1 = EstraiValore(Stringa).ToString();
                            nomePr = Stringhe.TokenF(linTmp, "/", 2);
                            posSep = Stringhe.AT(Stringa, prossimo);
                            if (posSep >= 0) Stringa = Stringa.Substring(posSep, Stringa.Length - posSep);
                            if (nomePr == "")
                                kl = 1;
                            else
                                kl = Stringhe.fval(Stringhe.TokenF(nomePr, ")", 1));
                            // The slot for a value depends on the input mode. ANG CAMP goes to
                            // Dato1 in modes 1, 3, 5, 7, 9, 11, 19 and 20, to Dato2 in modes 2, 6,
                            // 8, 10, 12 and 21, and to Dato3 in mode 4. A mode missing from every
                            // list stores nothing. The pattern-file parser further down uses the
                            // same tables.
                            if (rigaIst == "ANG CAMP")
                            {
                                if (modal == 1 | modal == 3 | modal == 5 | modal == 7 | modal == 9 | modal == 11 | modal == 19 | modal == 20)
                                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato1 = Stringhe.fval(app1) / kl;
                                else
                                    if (modal == 2 | modal == 6 | modal == 8 | modal == 10 | modal == 12 | modal == 21)
                                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato2 = Stringhe.fval(app1) / kl;
                                    else
                                        if (modal == 4)
                                            DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato3 = Stringhe.fval(app1) / kl;
                            }
                            else
                                if (rigaIst == "ZENITH")
                                {
                                    if (modal == 6)
                                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato1 = Stringhe.fval(app1) / kl;
                                    else
                                        if (modal == 4 | modal == 5 | modal == 19)
                                            DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato2 = Stringhe.fval(app1) / kl;
                                        else
                                            if (modal == 3)
                                                DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato3 = Stringhe.fval(app1) / kl;
                                }
                                else
                                    if (rigaIst == "DIST RID")
                                    {
                                        if (modal == 2 | modal == 8 | modal == 10 | modal == 12 | modal == 21)
                                            DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato1 = Stringhe.fval(app1) / kl;
                                        else
                                            if (modal == 1 | modal == 7 | modal == 9 | modal == 11 | modal == 20)
                                                DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato2 = Stringhe.fval(app1) / kl;
                                            else
                                                if (modal == 19)
                                                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato3 = Stringhe.fval(app1) / kl;
                                    }
                                    else
                                        if (rigaIst == "DIST INCL")
                                        {
                                            if (modal == 4)
                                                DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato1 = Stringhe.fval(app1) / kl;
                                            else
                                                if (modal == 3)
                                                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato2 = Stringhe.fval(app1) / kl;
                                                else
                                                    if (modal == 5 | modal == 6)
                                                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato3 = Stringhe.fval(app1) / kl;
                                        }
                                        else
                                            if (rigaIst == "E ASS")
                                            {
                                                if (modal == 18)
                                                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato1 = Stringhe.fval(app1) / kl;
                                                else
                                                    if (modal == 17)
                                                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato2 = Stringhe.fval(app1) / kl;
                                            }
                                            else
                                                if (rigaIst == "N ASS")
                                                {
                                                    if (modal == 17)
                                                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato1 = Stringhe.fval(app1) / kl;
                                                    else
                                                        if (modal == 18)
                                                            DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato2 = Stringhe.fval(app1) / kl;
                                                }
                                                else
                                                    if (rigaIst == "Q ASS")
                                                    {
                                                        if (modal == 11 || modal == 12 || modal == 17 || modal == 18)
                                                            DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato3 = Stringhe.fval(app1) / kl;
                                                    }
                                                    else
                                                        if (rigaIst == "DQ")
                                                        {
                                                            if (modal == 20 || modal == 21)
                                                                DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato3 = Stringhe.fval(app1) / kl;
                                                        }
                                                        else
                                                            if (rigaIst == "H PRISMA")
                                                                DatiLavoro.Libretto[DatiLavoro.NumPtRil].HPrisma = Stringhe.fval(app1) / kl;
                                                            else
                                                                if (rigaIst == "H STAZ")
                                                                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].HStazione = Stringhe.fval(app1) / kl;

                            // For N ASS and E ASS the text is also advanced past the value as
                            // printed, found by searching for its digits without the minus sign.
                            if (rigaIst == "N ASS" || rigaIst == "E ASS")
                            {
                                string neg = "";
                                if (Convert.ToDouble(app1) < 0)
                                    neg = Convert.ToString(Convert.ToInt32(app1) * -1);
                                else
                                    neg = app1;
                                int dd = Stringhe.AT(Stringa, neg);
                                Stringa = Stringa.Substring(dd + Convert.ToString(neg).Length);
                            }
                            continue;
                        }
                        // A plain literal instruction removes its own length from the start of the
                        // text.
                        Stringa = Stringa.Substring(linTmp.Length, Stringa.Length - linTmp.Length);
                    }
                    // The record is finished: the instruction index is reset and NumPtRil
                    // advanced, including when instructions were abandoned early.
                    ii = 0;
                    tipoPunto += 1;
                    DatiLavoro.NumPtRil++;
                }
            }
            catch
            {
                // Any failure closes the instruction reader and falls through to the view prompt,
                // keeping the records already written.
                if (istread != null) istread.Close();
            }

            // ModalitaInput is set from the instruction file only when the user opens the edit
            // window.
            if (MessageBox.Show(Trd.Trad("Visualizzare i dati importati?£" + "View imported data?"), "selviTra Mobile", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                SettaggiGlobali.ModalitaInput = modal;
                if (Finestre.FinEdita != null) Finestre.FinEdita.Dispose();
                Finestre.FinEdita = new welveVan.Libretto.FinLavEdita();
                Finestre.FinEdita.ShowDialog();
                Finestre.FinEdita.Dispose();
            }

        }   // fai_topcon9

        /// <summary>
        /// Reads a number from the start of Stringa. The first character is taken if it is a sign,
        /// a digit or '.'. Further characters are taken while Stringhe.isdigit accepts the rest, or
        /// while the next character is found in "0123456789." at a position above 0. The collected
        /// text goes through fval, so "-12.5m" gives -12.5. The caller's string is unchanged, since
        /// it is passed by value; callers advance their own copy separately.
        /// </summary>
        private static double EstraiValore(string Stringa)
        {
            string Risultato = "";
            string visuale = "";

            visuale = Stringa.Substring(0, 1);
            if (Stringhe.isdigit(Stringa) | Stringhe.AT("+-.", visuale) >= 0)
            {
                Risultato += Stringa.Substring(0, 1);
                Stringa = Stringa.Substring(1, Stringa.Length - 1);
            }

            visuale = Stringa.Substring(0, 1);
            while (Stringhe.isdigit(Stringa) | Stringhe.AT("0123456789.", visuale) > 0)
            {
                Risultato += visuale;
                Stringa = Stringa.Substring(1, Stringa.Length - 1);
                try
                {
                    visuale = Stringa.Substring(0, 1);
                }
                catch { }
            }

            if (Stringhe.AT("mfdgm", Stringa.Substring(0, 1)) > 0)
                Stringa = Stringa.Substring(1, Stringa.Length - 1);

            return Stringhe.fval(Risultato);
        }   // EstraiValore()

        /// <summary>
        /// Text starting with '#' loses only that first character and is otherwise returned
        /// unchanged. Anywhere else, each '#' must be followed by three decimal digits; the '#' and
        /// the digits are replaced by the character with that code, so "A#066C" becomes "ABC". A
        /// '#' without three digits after it makes Substring or ToInt32 throw.
        /// </summary>
        private static string Codifica(string instr)
        {
            if (instr.StartsWith("#")) return instr.Remove(0, 1);
            string ot = instr;
            while (Stringhe.AT(ot, "#") >= 0)
            {
                string temp;
                int ii = Stringhe.AT(ot, "#");
                temp = ot.Substring(0, ii) + System.Convert.ToChar(System.Convert.ToInt32(ot.Substring(ii + 1, 3))) + ot.Substring(ii + 4);
                ot = temp;
            }
            return ot;
        }

        /// <summary>
        /// Parses one reading per line, with fields split by one or two configurable separators.
        /// The column number of every field comes from STRUM.INI, and a column of 0 leaves that
        /// field empty or zero. A station record is added whenever the station column changes from
        /// the previous line. Each line then adds a reading that also carries the station height.
        /// </summary>
        private static void fai_pentax9(int tipo, string PathFile)
        {
            string line;
            string parset = SettaggiGlobali.ParamTracciato;
            string st, pr, c, nomePr, nomeNota, app2;
            string app = "";
            int modal = 3;
            int NCarSep, i, ii, colid, coldist, ht, dp, hp, dn, nota, linearisparmiare;
            bool TrasfPF, UseTp;
            double HP, HS, d11, d22, d33;

            if (!System.IO.File.Exists(SettaggiGlobali.DirDrv + "STRUM.INI"))
            {
                MessageBox.Show(welveVan.Trd.Trad("Attenzione: file mancante: si consiglia di reinstallare il programma (647)£" + "Caution: missing file: it's necessary to reinstall the program (647)"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                SettaggiGlobali.ModalitaInput = modal;
                return;
            }

            FileIni iniFile = new FileIni(SettaggiGlobali.DirDrv + "STRUM.INI", 1900);
            modal = iniFile.LeggiInt(parset, "Modalita", 20);
            // In CarSep1 and CarSep2 an '&' stands for a blank. Both separators are later replaced
            // by '§', and fields are taken by their '§' position.
            c = iniFile.LeggiStringa(parset, "CarSep1", "");
            c = c.Replace("&", " ");
            nomePr = iniFile.LeggiStringa(parset, "CarSep2", "");
            nomePr = nomePr.Replace("&", " ");
            NCarSep = iniFile.LeggiInt(parset, "NCarSep", 3);
            linearisparmiare = iniFile.LeggiInt(parset, "SaltaLinee", 0);
            TrasfPF = iniFile.LeggiBool(parset, "TrasfPF", true);
            UseTp = iniFile.LeggiBool(parset, "UseTp", false);
            // The variables hold the columns read from these keys: i from CodSt (station), ii from
            // CodHSt (station height), colid from CodLet (point name), coldist from CodHLet (prism
            // height), ht from CodTipLet (type), dp from CodNotLet (note), and hp, dn and nota
            // from CodD1 to CodD3 (Dato1 to Dato3).
            i = iniFile.LeggiInt(parset, "CodSt", 1);
            ii = iniFile.LeggiInt(parset, "CodHSt", 5);
            colid = iniFile.LeggiInt(parset, "CodLet", 2);
            coldist = iniFile.LeggiInt(parset, "CodHLet", 6);
            ht = iniFile.LeggiInt(parset, "CodTipLet", 0);
            dp = iniFile.LeggiInt(parset, "CodNotLet", 10);
            hp = iniFile.LeggiInt(parset, "CodD1", 8);
            dn = iniFile.LeggiInt(parset, "CodD2", 9);
            nota = iniFile.LeggiInt(parset, "CodD3", 7);
            iniFile.Dispose();

            StreamReader quanti = new StreamReader(PathFile);
            // SaltaLinee header lines are read and discarded before parsing.
            for (int Skip = 0; Skip < linearisparmiare; Skip++) quanti.ReadLine();
            while ((line = quanti.ReadLine()) != null)
            {
                line = Stringhe.tabExpand(line.Trim());
                if (line.Trim() == "") continue;
                // When both separators are blanks, the line first passes through DelBlank before
                // separators are replaced.
                if (c == " " & nomePr == " ") line = Stringhe.DelBlank(line);
                line = Stringhe.Sostituisci(line, c, "§").Trim();
                line = Stringhe.Sostituisci(line, nomePr, "§").Trim();

                st = i > 0 ? ContC(Stringhe.TokenF(line, "§", i), true, DatiLavoro.NumPtRil) : "";
                HS = ii > 0 ? Stringhe.fval(Stringhe.TokenF(line, "§", ii)) : 0;
                pr = colid > 0 ? ContC(Stringhe.TokenF(line, "§", colid), false, DatiLavoro.NumPtRil) : "";
                HP = coldist > 0 ? Stringhe.fval(Stringhe.TokenF(line, "§", coldist)) : 0;
                app2 = ht > 0 ? Stringhe.TokenF(line, "§", ht) : "";
                nomeNota = dp > 0 ? Stringhe.TokenF(line, "§", dp) : "";
                d11 = hp > 0 ? Stringhe.fval(Stringhe.TokenF(line, "§", hp)) : 0;
                d22 = dn > 0 ? Stringhe.fval(Stringhe.TokenF(line, "§", dn)) : 0;
                d33 = Stringhe.fval(Stringhe.TokenF(line, "§", nota));

                // The NCarSep fields after the note column are appended to the note, separated by
                // blanks, so a note that contained separators is rebuilt. With dp 10 and NCarSep
                // 3, fields 10 to 13 form the note.
                if (NCarSep > 0)
                {
                    for (int oo = 1; oo <= NCarSep; oo++) nomeNota += " " + Stringhe.TokenF(line, "§", dp + oo);
                }
                nomeNota = nomeNota.Trim();
                st = st.Trim();
                // app holds the previous line's station and starts empty. A change adds a station
                // record, so consecutive lines of one station share it. A first line whose station
                // name is empty adds none.
                if (st != app)
                {
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = st;
                    // Heights under 10 are kept, and others are divided by 100: 1.5 stays 1.5 and
                    // 150 becomes 1.5.
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].HStazione = HS < 10 ? HS : HS / 100;
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "1";
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Origine = "S";
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].melab = modal.ToString();
                    DatiLavoro.NumPtRil++;
                }
                app = st;

                DatiLavoro.Libretto[DatiLavoro.NumPtRil].HPrisma = HP < 10 ? HP : HP / 100;
                DatiLavoro.Libretto[DatiLavoro.NumPtRil].HStazione = HS < 10 ? HS : HS / 100;
                // TrasfPF replaces the point name with a note starting with PF. UseTp then
                // replaces the note by the Tip2Not text of the type column, normalised through
                // lval.
                if (TrasfPF & Stringhe.SubStringa(nomeNota.Trim().ToUpper(), 0, 2) == "PF")
                    pr = nomeNota;
                if (UseTp)
                    nomeNota = Tip2Not(Stringhe.lval(app2).ToString());

                DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = nomeNota;
                DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = pr;
                DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipologia = app2;
                DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato1 = d11;
                DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato2 = d22;
                DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato3 = d33;
                DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "2";
                DatiLavoro.Libretto[DatiLavoro.NumPtRil].Origine = "S";
                DatiLavoro.Libretto[DatiLavoro.NumPtRil].melab = modal.ToString();
                DatiLavoro.NumPtRil++;
            }
            SettaggiGlobali.ModalitaInput = modal;

            if (MessageBox.Show(Trd.Trad("Visualizzare i dati importati?£" + "View imported data?"), "selviTra Mobile", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                SettaggiGlobali.ModalitaInput = modal;
                if (Finestre.FinEdita != null) Finestre.FinEdita.Dispose();
                Finestre.FinEdita = new welveVan.Libretto.FinLavEdita();
                Finestre.FinEdita.ShowDialog();
                Finestre.FinEdita.Dispose();
            }
        }   // fai_pentax9()

        /// <summary>
        /// Parses word-coded lines. Each line first loses CarSal leading characters, has CarSos
        /// replaced by '0' and has CarEli removed. Its first two characters then tell a reading
        /// line (CodNum) from a station line (CodSt). The rest is cut into words of LunPar
        /// characters, each starting with a two-character code. Values are scaled by powers of ten
        /// set by DecMis and DecAng, and other lines are ignored.
        /// </summary>
        private static void fai_leica(int tipo, string PathFile)
        {
            int modal = 5;
            int Prec = 0;
            string Notatr, strline, linea;
            string parset = SettaggiGlobali.ParamTracciato;
            string sig, CarEli, CodNum, CodSt, CodD1, CodD2, CodD3, CodHP, CodHS, CodNt;
            string ss = "";
            int Len_Cod, Len_Par, r_sal, Len_sal, DecMis, DecAng, PosQuest;

            if (!System.IO.File.Exists(SettaggiGlobali.DirDrv + "STRUM.INI"))
            {
                MessageBox.Show(welveVan.Trd.Trad("Attenzione: file mancante: si consiglia di reinstallare il programma (647)£" + "Caution: missing file: it's necessary to reinstall the program (647)"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                // Prec is still 0 at this point, so a missing STRUM.INI leaves ModalitaInput at 0.
                SettaggiGlobali.ModalitaInput = Prec;
                return;
            }

            FileIni iniFile = new FileIni(SettaggiGlobali.DirDrv + "STRUM.INI", 1900);
            Prec = iniFile.LeggiInt(parset, "Modalita", 5);
            modal = Prec;
            Len_Par = iniFile.LeggiInt(parset, "LunPar", 24);
            Len_Cod = iniFile.LeggiInt(parset, "LunCod", 6);
            r_sal = iniFile.LeggiInt(parset, "LInSal", 0);
            Len_sal = iniFile.LeggiInt(parset, "CarSal", 1);
            sig = iniFile.LeggiStringa(parset, "CarSos", "");
            CarEli = iniFile.LeggiStringa(parset, "CarEli", "");
            CodNum = iniFile.LeggiStringa(parset, "CodNum", "11");
            CodSt = iniFile.LeggiStringa(parset, "CodSt", "11");
            CodD1 = iniFile.LeggiStringa(parset, "CodD1", "21");
            CodD2 = iniFile.LeggiStringa(parset, "CodD2", "22");
            CodD3 = iniFile.LeggiStringa(parset, "CodD3", "31");
            CodHP = iniFile.LeggiStringa(parset, "CodHP", "87");
            CodHS = iniFile.LeggiStringa(parset, "CodHS", "88");
            CodNt = iniFile.LeggiStringa(parset, "CodNt", "71");
            DecMis = iniFile.LeggiInt(parset, "DecMis", 3);
            DecAng = iniFile.LeggiInt(parset, "DecAng", 5);
            iniFile.Dispose();

            StreamReader reader = new StreamReader(PathFile);

            while ((linea = reader.ReadLine()) != null)
            {
                strline = Stringhe.SubStringa(linea, Len_sal, linea.Length);
                strline = Stringhe.StrTran(strline, sig, "0", false, 0, 100);
                strline = Stringhe.StrTran(strline, CarEli, "", false, 0, 100);
                string pnt = strline.Substring(0, 2);
                if (pnt == CodNum | pnt == CodSt)
                {
                    string NomePr = "";
                    string Notat = "";
                    double altp = 0;
                    double alts = 0;
                    double d1 = 0;
                    double d2 = 0;
                    double d3 = 0;
                    // Whole words are cut while at least Len_Par characters remain, and a shorter
                    // tail is ignored. With Len_Par 24, a 50-character line gives two words with 2
                    // characters left over.
                    while (strline.Length + 1 > Len_Par)
                    {
                        string Linea = strline.Substring(0, Len_Par);
                        strline = strline.Substring(Len_Par, strline.Length - Len_Par);
                        string Cod = Linea.Substring(0, 2);
                        // Valore starts after the first Len_Cod characters, and Nome is the same
                        // field without its first character. With Len_Par 24 and Len_Cod 6, Valore
                        // has 18 characters and Nome 17.
                        string Valore = Linea.Substring(Len_Cod, Len_Par - Len_Cod);
                        string Nome = Linea.Substring(Len_Cod + 1, Len_Par - Len_Cod - 1);
                        if (Cod == CodNum | Cod == CodSt) NomePr = Nome;
                        // Heights are divided by 10 to the power DecMis, so with DecMis 3 the
                        // value 1550 becomes 1.55.
                        if (Cod == CodHS) alts = Stringhe.fval(Valore) / System.Math.Pow(10, DecMis);
                        if (Cod == CodHP) altp = Stringhe.fval(Valore) / System.Math.Pow(10, DecMis);
                        // The note word holds a type number, normalised through lval. Tip2Not
                        // later turns it into the note text.
                        if (Cod == CodNt) Notat = Stringhe.lval(Nome).ToString().Trim();
                        if (Cod == CodD1 & pnt == CodNum)
                        {
                            // Decimals depend on the input mode. Dato1 uses DecAng in modes 1, 3,
                            // 5, 6, 7, 9, 11, 19 and 20. Dato2 uses it in modes 2, 4, 5, 6, 8, 10,
                            // 12, 19 and 21, and Dato3 only in modes 3 and 4. Every other case
                            // uses DecMis, and readings are read from reading lines only.
                            PosQuest = modal == 1 | modal == 3 | modal == 5 | modal == 6 | modal == 7 | modal == 9 | modal == 11 | modal == 19 | modal == 20 ? DecAng : DecMis;
                            d1 = Stringhe.fval(Valore) / System.Math.Pow(10, PosQuest);
                        }
                        if (Cod == CodD2 & pnt == CodNum)
                        {
                            PosQuest = modal == 2 | modal == 4 | modal == 5 | modal == 6 | modal == 8 | modal == 10 | modal == 12 | modal == 19 | modal == 21 ? DecAng : DecMis;
                            d2 = Stringhe.fval(Valore) / System.Math.Pow(10, PosQuest);
                        }
                        if (Cod == CodD3 & pnt == CodNum)
                        {
                            PosQuest = modal == 3 | modal == 4 ? DecAng : DecMis;
                            d3 = Stringhe.fval(Valore) / System.Math.Pow(10, PosQuest);
                        }
                    }
                    if (Notat != "") Notatr = Tip2Not(Notat).Trim(); else Notatr = "";
                    // A line is a station when its code is CodSt. When CodNum and CodSt are equal,
                    // as with both defaults "11", a line whose three readings are all zero is a
                    // station and any other line is a reading.
                    int wop = pnt == CodSt ? 1 : 2;
                    if (CodNum == CodSt) wop = d1 == 0 & d2 == 0 & d3 == 0 ? 1 : 2;
                    // ContC applies the station rule to stations and the point rule to readings.
                    NomePr = ContC(NomePr, wop == 1, DatiLavoro.NumPtRil);
                    if (wop == 1)
                    {
                        // The station name is kept in ss and written as Stazione on the readings
                        // that follow.
                        ss = NomePr;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = ss;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].HStazione = alts;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipologia = Notat;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "1";
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = Notatr;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Origine = "S";
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].melab = modal.ToString();
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Stazione = ss;
                        DatiLavoro.NumPtRil++;
                    }
                    else
                    {
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].HPrisma = altp;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = Notatr;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = NomePr;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Stazione = ss;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato1 = d1;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato2 = d2;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato3 = d3;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "2";
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Origine = "S";
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].melab = modal.ToString();
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].HStazione = alts;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipologia = Notat;
                        DatiLavoro.NumPtRil += 1;
                    }
                }
            }
            SettaggiGlobali.ModalitaInput = modal;

            if (MessageBox.Show(Trd.Trad("Visualizzare i dati importati?£" + "View imported data?"), "selviTra Mobile", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                if (Finestre.FinEdita != null) Finestre.FinEdita.Dispose();
                Finestre.FinEdita = new welveVan.Libretto.FinLavEdita();
                Finestre.FinEdita.ShowDialog();
                Finestre.FinEdita.Dispose();
            }
        }   // fai_leica()

        /// <summary>
        /// Parses word-coded lines of two kinds: "11" reading lines, and "41" lines that may carry
        /// a station name, a type or heights. Each field is recognised by the code of its word and,
        /// on "41" lines, by the number Quest read from the line's first word. Codes and decimals
        /// come from STRUM.INI. One line can produce a station record, a reading record, and a note
        /// placed ahead for the next record.
        /// </summary>
        private static void fai_leica10(int tipo, string PathFile)
        {
            int modal = 5;
            int Prec = 0;
            string Notatr = "";
            string app, linea, line, blocco, codice, valore, valore2, Quest;
            string parset = SettaggiGlobali.ParamTracciato;
            string PD1 = "";
            string PD2 = "";
            string PD3 = "";
            string NomeNota = "";
            string sig, CarEli, CNSt, PNSt, CNT41, PNT41, CHS41, PHS41, CHP41, PHP41, PP, PNt11, PHp11, PHs11;
            string NomePr = "";
            string TipoPunto = "";
            double altp = 0;
            double alts = 0;
            double app22 = 0;
            double app23 = 0;
            double app24 = 0;
            double DecMis, DecAng, app30;
            int Len_Cod, Len_Par, Len_sal, r_sal;
            bool UseTp, NotaPost, RicNota;
            bool TrovatoCasoUno = false;
            bool TrovatoCasoDue = false;
            bool TrovatoCampi = false;

            if (!System.IO.File.Exists(SettaggiGlobali.DirDrv + "STRUM.INI"))
            {
                MessageBox.Show(welveVan.Trd.Trad("Attenzione: file mancante: si consiglia di reinstallare il programma (647)£" + "Caution: missing file: it's necessary to reinstall the program (647)"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                SettaggiGlobali.ModalitaInput = Prec;
                return;
            }

            FileIni iniFile = new FileIni(SettaggiGlobali.DirDrv + "STRUM.INI", 1900);
            Prec = iniFile.LeggiInt(parset, "Modalita", 5);
            modal = Prec;
            Len_Par = iniFile.LeggiInt(parset, "LunPar", 16);
            Len_Cod = iniFile.LeggiInt(parset, "LunCod", 8);
            r_sal = iniFile.LeggiInt(parset, "LInSal", 0);
            Len_sal = iniFile.LeggiInt(parset, "CarSal", 0);
            sig = iniFile.LeggiStringa(parset, "CarSos", "");
            CarEli = iniFile.LeggiStringa(parset, "CarEli", "");
            CNSt = iniFile.LeggiStringa(parset, "CNSt", "1");
            PNSt = iniFile.LeggiStringa(parset, "PNSt", "42");
            CNT41 = iniFile.LeggiStringa(parset, "CNT41", "5");
            PNT41 = iniFile.LeggiStringa(parset, "PNT41", "42");
            CHS41 = iniFile.LeggiStringa(parset, "CHS41", "0");
            PHS41 = iniFile.LeggiStringa(parset, "PHS41", "0");
            CHP41 = iniFile.LeggiStringa(parset, "CHP41", "0");
            PHP41 = iniFile.LeggiStringa(parset, "PHP41", "0");
            PP = iniFile.LeggiStringa(parset, "PP", "11");
            PD1 = iniFile.LeggiStringa(parset, "PD1", "21");
            PD2 = iniFile.LeggiStringa(parset, "PD2", "22");
            PD3 = iniFile.LeggiStringa(parset, "PD3", "31");
            PNt11 = iniFile.LeggiStringa(parset, "PNt11", "0");
            PHp11 = iniFile.LeggiStringa(parset, "PHp11", "0");
            PHs11 = iniFile.LeggiStringa(parset, "PHs11", "0");
            DecMis = iniFile.LeggiDouble(parset, "DecMis", 3.0, 3);
            DecAng = iniFile.LeggiDouble(parset, "DecAng", 5.0, 3);
            UseTp = iniFile.LeggiBool(parset, "UseTp", false);
            NotaPost = iniFile.LeggiBool(parset, "NotaPost", true);
            RicNota = iniFile.LeggiBool(parset, "RicNota", true);
            iniFile.Dispose();

            StreamReader reader = new StreamReader(PathFile);
            // LInSal header lines are skipped before parsing.
            for (int Skip = 0; Skip < r_sal; Skip++) reader.ReadLine();
            while ((linea = reader.ReadLine()) != null)
            {
                app = Stringhe.SubStringa(linea, Len_sal, linea.Length);
                app = Stringhe.StrTran(app, sig, "0", false, 0, 100);
                app = Stringhe.StrTran(app, CarEli, "", false, 0, 100);
                line = app.Substring(0, 2);
                // Quest is the number in the first word's value area, normalised through lval.
                // With the defaults LunCod 8 and LunPar 16 this is characters 7 to 14, so
                // "00000005" gives "5".
                Quest = app.Substring(Len_Cod - 1, Len_Par - Len_Cod);
                Quest = System.Convert.ToString(Stringhe.lval(Quest));
                TrovatoCasoUno = false;
                TrovatoCasoDue = false;
                TrovatoCampi = false;
                if (line == "11" | line == "41")
                {
                    NomePr = "";
                    alts = 0;
                    app22 = 0;
                    app23 = 0;
                    app24 = 0;
                    // Two values can carry over from earlier lines: the prism height when PHp11
                    // names a code, and the type when RicNota is set. The other fields are reset
                    // for every line.
                    if (!(Stringhe.lval(PHp11) > 0)) altp = 0;
                    if (!RicNota) TipoPunto = "";
                    while (app.Length + 1 > Len_Par)
                    {
                        blocco = app.Substring(0, Len_Par);
                        app = app.Substring(Len_Par, app.Length - Len_Par);
                        codice = blocco.Substring(0, 2);
                        valore = blocco.Substring(Len_Cod, Len_Par - Len_Cod);
                        valore2 = blocco.Substring(Len_Cod + 1, Len_Par - Len_Cod - 1);
                        // On "41" lines the station name is taken from word PNSt when Quest is -1
                        // or equals CNSt. Type, station height and prism height each need Quest to
                        // equal their own setting, or that setting to be -1, which accepts any
                        // Quest.
                        if (line == "41" && codice == PNSt && (Quest == "-1" || Quest == CNSt))
                        {
                            NomePr = ContC(valore2, true, DatiLavoro.NumPtRil);
                            TrovatoCasoUno = true;
                        }
                        if (line == "41" && codice == PNT41 && (Quest == CNT41 || CNT41 == "-1"))
                        {
                            if (!UseTp) TipoPunto = valore2; else TipoPunto = Stringhe.lval(valore2).ToString().Trim();
                            TrovatoCampi = true;
                        }
                        if (line == "41" && codice == PHS41 && (Quest == CHS41 || CHS41 == "-1")) alts = Stringhe.fval(valore) / System.Math.Pow(10, DecMis);
                        if (line == "41" && codice == PHP41 && (Quest == CHP41 || CHP41 == "-1")) altp = Stringhe.fval(valore) / System.Math.Pow(10, DecMis);
                        // On "11" lines each field is found by its word code alone. The readings
                        // use the same mode-dependent choice of DecAng or DecMis as the
                        // single-code parser above.
                        if (line == "11" && codice == PP)
                        {
                            NomePr = ContC(valore2, false, DatiLavoro.NumPtRil);
                            TrovatoCasoDue = true;
                        }
                        if (line == "11" && codice == PHs11) alts = Stringhe.fval(valore) / System.Math.Pow(10, DecMis);
                        if (line == "11" && codice == PHp11) altp = Stringhe.fval(valore) / System.Math.Pow(10, DecMis);
                        if (line == "11" && codice == PNt11)
                        {
                            if (!UseTp) TipoPunto = valore2; else TipoPunto = Stringhe.lval(valore2).ToString().Trim();
                            TrovatoCampi = true;
                        }
                        if (line == "11" && codice == PD1)
                        {
                            app30 = modal == 1 | modal == 3 | modal == 5 | modal == 6 | modal == 7 | modal == 9 | modal == 11 | modal == 19 | modal == 20 ? DecAng : DecMis;
                            app22 = Stringhe.fval(valore) / System.Math.Pow(10, app30);
                        }
                        if (line == "11" & codice == PD2)
                        {
                            app30 = modal == 2 | modal == 4 | modal == 5 | modal == 6 | modal == 8 | modal == 10 | modal == 12 | modal == 19 | modal == 21 ? DecAng : DecMis;
                            app23 = Stringhe.fval(valore) / System.Math.Pow(10, app30);
                        }
                        if (line == "11" & codice == PD3)
                        {
                            app30 = modal == 3 | modal == 4 ? DecAng : DecMis;
                            app24 = Stringhe.fval(valore) / System.Math.Pow(10, app30);
                        }
                    }
                    // With UseTp the note is the Tip2Not text of the type. Without it, the type
                    // text itself becomes the note and Tipologia is left empty. Leading zeros are
                    // stripped afterwards, so "0042" becomes "42".
                    if (UseTp) Notatr = TipoPunto != "" ? Tip2Not(TipoPunto).Trim() : "";
                    if (TrovatoCasoUno)
                    {
                        if (!UseTp)
                        {
                            Notatr = TipoPunto;
                            TipoPunto = "";
                        }
                        // NomeNota keeps the station name for the Stazione field of later
                        // readings.
                        NomeNota = NomePr;
                        while (Notatr != "" && Notatr[0] == '0')
                            Notatr = Notatr.Substring(1, Notatr.Length - 1);
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = NomeNota;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].HStazione = alts;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = Notatr;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipologia = TipoPunto;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "1";
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Origine = "S";
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].melab = modal.ToString();
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Stazione = NomeNota;
                        DatiLavoro.NumPtRil++;
                    }
                    if (TrovatoCasoDue)
                    {
                        if (!UseTp)
                        {
                            Notatr = TipoPunto;
                            TipoPunto = "";
                        }
                        while (Notatr != "" && Notatr[0] == '0')
                            Notatr = Notatr.Substring(1, Notatr.Length - 1);
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].HPrisma = altp;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = Notatr;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = NomePr;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Stazione = NomeNota;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato1 = app22;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato2 = app23;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato3 = app24;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "2";
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Origine = "S";
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].melab = modal.ToString();
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].HStazione = alts;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipologia = TipoPunto;
                        DatiLavoro.NumPtRil++;
                    }
                    // With NotaPost, a type found on the line is written into slot NumPtRil, the
                    // slot the next record will occupy, without advancing the count. Here Tipo
                    // receives TipoPunto.
                    if (TrovatoCampi & NotaPost)
                    {
                        if (!UseTp)
                        {
                            Notatr = TipoPunto;
                            TipoPunto = "";
                        }
                        while (Notatr != "" && Notatr[0] == '0')
                            Notatr = Notatr.Substring(1, Notatr.Length - 1);
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = Notatr;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = TipoPunto;
                    }
                }
            }
            SettaggiGlobali.ModalitaInput = modal;

            if (MessageBox.Show(Trd.Trad("Visualizzare i dati importati?£" + "View imported data?"), "selviTra Mobile", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                if (Finestre.FinEdita != null) Finestre.FinEdita.Dispose();
                Finestre.FinEdita = new welveVan.Libretto.FinLavEdita();
                Finestre.FinEdita.ShowDialog();
                Finestre.FinEdita.Dispose();
            }
        }   // fai_leica10

        /// <summary>
        /// Pattern-driven parser for word-coded lines. The configuration file named by FileSet
        /// gives the input mode, word and value lengths and default decimals, followed by $-headed
        /// sections. Each section lists, word by word, the code a line must carry and the field to
        /// take from that word. Every data line is matched against the sections in order. The first
        /// match decides whether a record is created and which fields are filled.
        /// </summary>
        private static void fai_leica12(int tipo, string PathFile)
        {
            int Prec = 0;
            string st = "", strline;
            string Linea = "";
            string parset = SettaggiGlobali.ParamTracciato;
            string app, FileConf, riga;
            int AutoRic = 0, Len_Par = 0, Len_Val = 0, Len_sal = 0, DecDefault = 0;
            int CodRic, CodLetto;
            int DecCampo = 0;
            int dd;
            bool AltCM = false, UsaContC = false, TrovatoCaso, TrovatoCampi;
            double num;

            TreeView Istruzioni = new TreeView(); //Contiene il file istruzioni.ist

            if (!System.IO.File.Exists(SettaggiGlobali.DirDrv + "STRUM.INI"))
            {
                MessageBox.Show(welveVan.Trd.Trad("Attenzione: file mancante: si consiglia di reinstallare il programma (647)£" + "Caution: missing file: it's necessary to reinstall the program (647)"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                SettaggiGlobali.ModalitaInput = Prec;
                return;
            }

            FileIni iniFile = new FileIni(SettaggiGlobali.DirDrv + "STRUM.INI", 1900);
            FileConf = SettaggiGlobali.DirProgramma + iniFile.LeggiStringa(parset, "FileSet", "");
            iniFile.Dispose();

            if (!System.IO.File.Exists(FileConf))
            {
                MessageBox.Show(welveVan.Trd.Trad("Attenzione: file di configurazione mancante (648)£" + "Caution: missing configuration file (648)"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            StreamReader istread = new StreamReader(FileConf);
            try
            {
                Prec = System.Convert.ToInt32(Stringhe.lval(istread.ReadLine()));
                string line = istread.ReadLine();
                AutoRic = System.Convert.ToInt32(Stringhe.TokenF(line, "|", 1));
                // AltCM here means every data line starts with one extra character to drop.
                // UsaContC sends names through ContC.
                AltCM = Stringhe.TokenF(line, "|", 2) == "0" ? false : true;
                UsaContC = Stringhe.TokenF(line, "|", 3) == "0" ? false : true;
                Len_Par = System.Convert.ToInt32(Stringhe.TokenF(line, "|", 4));
                Len_Val = System.Convert.ToInt32(Stringhe.TokenF(line, "|", 5));
                Len_sal = System.Convert.ToInt32(Stringhe.TokenF(line, "|", 6));
                DecDefault = System.Convert.ToInt32(Stringhe.TokenF(line, "|", 7));
            }
            catch
            {
                MessageBox.Show(welveVan.Trd.Trad("Attenzione: file di configurazione errato (649)£" + "Caution: wrong configuration file (649)"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                if (istread != null) istread.Close();
                return;
            }
            if (istread != null) istread.Close();

            // AutoRic 0 measures the layout from the first non-blank data line. A leading '*'
            // turns on AltCM, and the first blank-separated word sets Len_Par to its length plus
            // one. After '-' is mapped to '+' by StrTran, Len_Val is Len_Par minus the '+'
            // position minus 2, so "21.022+09000000" gives Len_Par 16 and Len_Val 16-6-2=8.
            // Without a '+' past the first character, Len_Par becomes 16.
            if (AutoRic == 0)
            {
                istread = new StreamReader(PathFile);
                string line = "";
                while ((line = istread.ReadLine()) != null)
                {
                    if (line.Trim() != "")
                    {
                        AltCM = line.Substring(0, 1) == "*";
                        if (AltCM) line = line.Substring(1, line.Length - 1);
                        line = Stringhe.TokenF(line, " ", 1);
                        Len_Par = line.Length + 1;
                        line = Stringhe.StrTran(line, "-", "+", false, 0, 1);
                        if (line.IndexOf("+") > 0)
                            Len_Val = Len_Par - line.IndexOf("+") - 2;
                        else
                            Len_Par = 16;
                        break;
                    }
                }
                istread.Close();
            }
            // Sections are loaded into a TreeView used as a two-level list: each $ line becomes a
            // node and the lines after it its children.
            istread = new StreamReader(FileConf);
            while ((riga = istread.ReadLine()) != null)
            {
                if (riga.StartsWith("$"))
                {
                    Istruzioni.Nodes.Add(riga.Remove(0, 1));
                    continue;
                }
                if (Istruzioni.Nodes.Count > 0)
                    Istruzioni.Nodes[Istruzioni.Nodes.Count - 1].Nodes.Add(riga);
            }
            istread.Close();

            int linetipo = -1;
            int linePntr = 0;
            StreamReader reader = new StreamReader(PathFile);
            string linea2 = "";
            while ((linea2 = reader.ReadLine()) != null)
            {
                // Blank lines and lines shorter than one word are skipped. The AltCM character is
                // removed before matching.
                if (linea2 == "" || linea2.Length < Len_Par) continue;
                if (AltCM) linea2 = linea2.Substring(1, linea2.Length - 1);
                TrovatoCaso = false;
                linetipo = 0;
                linePntr = 0;
                // Section matching. For each child line i, word i of the data line must exist. Its
                // first two characters must equal the pattern's first two, or the pattern must
                // start with "XX". When the pattern's code part holds ";n", the word's value read
                // as a number must equal n. The first section whose children all match wins, and a
                // line matching none is ignored.
                while (linetipo < Istruzioni.Nodes.Count)
                {
                    dd = 0;
                    TrovatoCaso = true;
                    while (linePntr < Istruzioni.Nodes[linetipo].Nodes.Count)
                    {
                        // A pattern with more words than the line does not match it.
                        if (linea2.Length < (dd + 1) * Len_Par)
                        {
                            TrovatoCaso = false;
                            break;
                        }
                        st = linea2.Substring(dd * Len_Par, Len_Par);
                        // The value is the Len_Val characters ending one character before the end
                        // of the word. With Len_Par 16 and Len_Val 8 these are characters 7 to 14.
                        strline = st.Substring(Len_Par - Len_Val - 1, Len_Val);
                        app = Stringhe.TokenF(Istruzioni.Nodes[linetipo].Nodes[linePntr].Text, "-", 1);
                        CodRic = -1;
                        CodLetto = -1;
                        if (!(app.IndexOf(";") < 0))
                        {
                            app = Stringhe.TokenF(app, ";", 2);
                            CodRic = (int)Stringhe.lval(app);
                            CodLetto = (int)Stringhe.lval(strline);
                        }
                        if ((Istruzioni.Nodes[linetipo].Nodes[linePntr].Text.Substring(0, 2) == "XX" || Istruzioni.Nodes[linetipo].Nodes[linePntr].Text.Substring(0, 2) == st.Substring(0, 2)) && (CodRic == -1 || CodRic == CodLetto))
                        { }
                        else
                        {
                            TrovatoCaso = false;
                            break;
                        }
                        dd += 1;
                        linePntr += 1;
                    }
                    if (linePntr >= Istruzioni.Nodes[linetipo].Nodes.Count & TrovatoCaso)
                    {
                        break;
                    }
                    linetipo += 1;
                    linePntr = 0;
                }
                if (TrovatoCaso)
                {

                    // The number after '-' in the section header gives the record type. A value of
                    // 1 or 2 creates a record, counted first, so its fields are written at
                    // NumPtRil-1. Other values, or none (-1), create no record.
                    st = Stringhe.TokenF(Istruzioni.Nodes[linetipo].Text, "-", 2);
                    if (st == "") tipo = -1; else tipo = (int)Stringhe.lval(st);
                    //Una stessa riga, a seconda dei dati, può indurre diversi ragionamenti, a seconda del tipo di punto
                    if (tipo == 1 || tipo == 2)
                    {
                        DatiLavoro.NumPtRil += 1;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil - 1].Tipo = tipo.ToString();
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil - 1].Origine = "S";
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil - 1].melab = Prec.ToString();
                    }
                    dd = 0;
                    linePntr = 0;
                    // Field pass: the section's children are walked again over the same words. A
                    // ";n" code that does not match stops the pass.
                    while (linePntr < Istruzioni.Nodes[linetipo].Nodes.Count)
                    {
                        st = linea2.Substring(dd * Len_Par, Len_Par);
                        strline = st.Substring(Len_Par - Len_Val - 1, Len_Val);
                        app = Stringhe.TokenF(Istruzioni.Nodes[linetipo].Nodes[linePntr].Text, "-", 1);
                        if (!(app.IndexOf(";") < 0))
                        {
                            app = Stringhe.TokenF(app, ";", 2);
                            CodRic = (int)Stringhe.lval(app);
                            CodLetto = (int)Stringhe.lval(strline);
                            if (CodRic != -1 && CodRic != CodLetto)
                            {
                                break;
                            }
                        }
                        // A field name may carry ";d" to fix its decimals; otherwise DecDefault
                        // applies.
                        Linea = Stringhe.TokenF(Istruzioni.Nodes[linetipo].Nodes[linePntr].Text, "-", 2).Trim().ToUpper();
                        DecCampo = -1;
                        if (!(Linea.IndexOf(";") < 0))
                        {
                            DecCampo = (int)Stringhe.lval(Stringhe.TokenF(Linea, ";", 2));
                            Linea = Stringhe.TokenF(Linea, ";", 1);
                        }
                        TrovatoCampi = false;
                        if (Linea == "STAZ" || Linea == "NUM")
                        {
                            // TrovatoCampi was just set to false, so ContC applies its point rule
                            // here to station and point names alike.
                            st = Stringhe.togli0in(st.Substring(Len_Par - Len_Val - 1, Len_Val));
                            if (UsaContC) st = ContC(st, TrovatoCampi, DatiLavoro.NumPtRil);
                            DatiLavoro.Libretto[DatiLavoro.NumPtRil - 1].Nome = st;
                        }
                        // A line that makes a record takes its own note and type; a line of
                        // another type leaves them for the record that follows.
                        if (Linea == "NOTA" || Linea == "+NOTA")
                        {
                            strline = st.Substring(Len_Par - Len_Val - 1, Len_Val);
                            strline = Stringhe.togli0in(strline);
                            DatiLavoro.Libretto[tipo == 1 || tipo == 2 ? DatiLavoro.NumPtRil - 1 : DatiLavoro.NumPtRil].Nota = strline.Trim();
                        }
                        if (Linea == "TIPO")
                        {
                            strline = st.Substring(Len_Par - Len_Val - 1, Len_Val);
                            strline = Stringhe.togli0in(strline);
                            DatiLavoro.Libretto[tipo == 1 || tipo == 2 ? DatiLavoro.NumPtRil - 1 : DatiLavoro.NumPtRil].Tipologia = strline.Trim();
                        }
                        // ANG_CAMP and ZENITH both write AngCampagna as well as a data slot. The
                        // slot follows the same mode tables as the instruction-file parser.
                        if (Linea == "ANG_CAMP")
                        {
                            num = Stringhe.fval(st.Substring(Len_Par - Len_Val - 1, Len_Val));
                            // With AutoRic 0, the sixth character of the word is looked up by
                            // LeicaPrec, and the result replaces DecDefault for this and later
                            // words and lines. A value of 00012345 with 3 decimals gives 12.345.
                            if (AutoRic == 0 && st.Length >= 6) DecDefault = LeicaPrec(st[5], DecDefault);
                            if (DecCampo < 0) DecCampo = DecDefault;
                            num /= System.Math.Pow(10, DecCampo);
                            if (tipo == 1 || tipo == 2)
                            {
                                DatiLavoro.Libretto[DatiLavoro.NumPtRil - 1].AngCampagna = num;
                                if (Prec == 1 | Prec == 3 | Prec == 5 | Prec == 7 | Prec == 9 | Prec == 11 | Prec == 19 | Prec == 20) DatiLavoro.Libretto[DatiLavoro.NumPtRil - 1].Dato1 = num;
                                else if (Prec == 2 | Prec == 6 | Prec == 8 | Prec == 10 | Prec == 12 | Prec == 21) DatiLavoro.Libretto[DatiLavoro.NumPtRil - 1].Dato2 = num;
                                else if (Prec == 4) DatiLavoro.Libretto[DatiLavoro.NumPtRil - 1].Dato3 = num;
                            }
                        }
                        if (Linea == "ZENITH")
                        {
                            num = Stringhe.fval(st.Substring(Len_Par - Len_Val - 1, Len_Val));
                            if (AutoRic == 0 && st.Length >= 6) DecDefault = LeicaPrec(st[5], DecDefault);
                            if (DecCampo < 0) DecCampo = DecDefault;
                            num /= System.Math.Pow(10, DecCampo);
                            if (tipo == 1 || tipo == 2)
                            {
                                DatiLavoro.Libretto[DatiLavoro.NumPtRil - 1].AngCampagna = num;
                                if (Prec == 6) DatiLavoro.Libretto[DatiLavoro.NumPtRil - 1].Dato1 = num;
                                else if (Prec == 4 | Prec == 5 | Prec == 19) DatiLavoro.Libretto[DatiLavoro.NumPtRil - 1].Dato2 = num;
                                else if (Prec == 3) DatiLavoro.Libretto[DatiLavoro.NumPtRil - 1].Dato3 = num;
                            }
                        }
                        if (Linea == "DIST_RID")
                        {
                            num = Stringhe.fval(st.Substring(Len_Par - Len_Val - 1, Len_Val));
                            if (AutoRic == 0 && st.Length >= 6) DecDefault = LeicaPrec(st[5], DecDefault);
                            if (DecCampo < 0) DecCampo = DecDefault;
                            num /= System.Math.Pow(10, DecCampo);
                            if (tipo == 1 || tipo == 2)
                            {
                                // DIST_RID also fills DistRidotta.
                                DatiLavoro.Libretto[DatiLavoro.NumPtRil - 1].DistRidotta = num;
                                if (Prec == 2 | Prec == 8 | Prec == 10 | Prec == 12 | Prec == 21) DatiLavoro.Libretto[DatiLavoro.NumPtRil - 1].Dato1 = num;
                                else if (Prec == 1 | Prec == 7 | Prec == 9 | Prec == 11 | Prec == 20) DatiLavoro.Libretto[DatiLavoro.NumPtRil - 1].Dato2 = num;
                                else if (Prec == 19) DatiLavoro.Libretto[DatiLavoro.NumPtRil - 1].Dato3 = num;
                            }
                        }
                        if (Linea == "DIST_INCL")
                        {
                            num = Stringhe.fval(st.Substring(Len_Par - Len_Val - 1, Len_Val));
                            if (AutoRic == 0 && st.Length >= 6) DecDefault = LeicaPrec(st[5], DecDefault);
                            if (DecCampo < 0) DecCampo = DecDefault;
                            num /= System.Math.Pow(10, DecCampo);
                            if (tipo == 1 || tipo == 2)
                            {
                                if (Prec == 4) DatiLavoro.Libretto[DatiLavoro.NumPtRil - 1].Dato1 = num;
                                else if (Prec == 3) DatiLavoro.Libretto[DatiLavoro.NumPtRil - 1].Dato2 = num;
                                else if (Prec == 5 | Prec == 6) DatiLavoro.Libretto[DatiLavoro.NumPtRil - 1].Dato3 = num;
                            }
                        }
                        if (Linea == "E_ASS")
                        {
                            num = Stringhe.fval(st.Substring(Len_Par - Len_Val - 1, Len_Val));
                            if (AutoRic == 0 && st.Length >= 6) DecDefault = LeicaPrec(st[5], DecDefault);
                            if (DecCampo < 0) DecCampo = DecDefault;
                            num /= System.Math.Pow(10, DecCampo);
                            if (tipo == 1 || tipo == 2)
                            {
                                if (Prec == 18) DatiLavoro.Libretto[DatiLavoro.NumPtRil - 1].Dato1 = num;
                                else if (Prec == 17) DatiLavoro.Libretto[DatiLavoro.NumPtRil - 1].Dato2 = num;
                            }
                        }
                        if (Linea == "N_ASS")
                        {
                            num = Stringhe.fval(st.Substring(Len_Par - Len_Val - 1, Len_Val));
                            if (AutoRic == 0 && st.Length >= 6) DecDefault = LeicaPrec(st[5], DecDefault);
                            if (DecCampo < 0) DecCampo = DecDefault;
                            num /= System.Math.Pow(10, DecCampo);
                            if (tipo == 1 || tipo == 2)
                            {
                                if (Prec == 17) DatiLavoro.Libretto[DatiLavoro.NumPtRil - 1].Dato1 = num;
                                else if (Prec == 18) DatiLavoro.Libretto[DatiLavoro.NumPtRil - 1].Dato2 = num;
                            }
                        }
                        if (Linea == "Q_ASS")
                        {
                            num = Stringhe.fval(st.Substring(Len_Par - Len_Val - 1, Len_Val));
                            if (AutoRic == 0 && st.Length >= 6) DecDefault = LeicaPrec(st[5], DecDefault);
                            if (DecCampo < 0) DecCampo = DecDefault;
                            num /= System.Math.Pow(10, DecCampo);
                            if (tipo == 1 || tipo == 2)
                            {
                                if (Prec == 11 | Prec == 12 | Prec == 17 | Prec == 18) DatiLavoro.Libretto[DatiLavoro.NumPtRil - 1].Dato3 = num;
                            }
                        }
                        if (Linea == "DQ")
                        {
                            num = Stringhe.fval(st.Substring(Len_Par - Len_Val - 1, Len_Val));
                            if (AutoRic == 0 && st.Length >= 6) DecDefault = LeicaPrec(st[5], DecDefault);
                            if (DecCampo < 0) DecCampo = DecDefault;
                            num /= System.Math.Pow(10, DecCampo);
                            if (tipo == 1 || tipo == 2)
                            {
                                if (Prec == 20 | Prec == 21) DatiLavoro.Libretto[DatiLavoro.NumPtRil - 1].Dato3 = num;
                            }
                        }
                        if (Linea == "H_PRISMA")
                        {
                            num = Stringhe.fval(st.Substring(Len_Par - Len_Val - 1, Len_Val));
                            if (AutoRic == 0 && st.Length >= 6) DecDefault = LeicaPrec(st[5], DecDefault);
                            if (DecCampo < 0) DecCampo = DecDefault;
                            num /= System.Math.Pow(10, DecCampo);
                            if (tipo == 1 || tipo == 2)
                            {
                                DatiLavoro.Libretto[DatiLavoro.NumPtRil - 1].HPrisma = num;
                            }
                        }
                        if (Linea == "H_STAZ")
                        {
                            num = Stringhe.fval(st.Substring(Len_Par - Len_Val - 1, Len_Val));
                            if (AutoRic == 0 && st.Length >= 6) DecDefault = LeicaPrec(st[5], DecDefault);
                            if (DecCampo < 0) DecCampo = DecDefault;
                            num /= System.Math.Pow(10, DecCampo);
                            if (tipo == 1 || tipo == 2)
                            {
                                DatiLavoro.Libretto[DatiLavoro.NumPtRil - 1].HStazione = num;
                            }
                        }
                        dd += 1;
                        linePntr += 1;
                    }
                }
            }
            SettaggiGlobali.ModalitaInput = Prec;

            if (MessageBox.Show(Trd.Trad("Visualizzare i dati importati?£" + "View imported data?"), "selviTra Mobile", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                if (Finestre.FinEdita != null) Finestre.FinEdita.Dispose();
                Finestre.FinEdita = new welveVan.Libretto.FinLavEdita();
                Finestre.FinEdita.ShowDialog();
                Finestre.FinEdita.Dispose();
            }
        }	// fai_leica12

        /// <summary>
        /// Maps one digit character to a number of decimals. '0' and '1' give 3; '2', '3', '4' and
        /// '8' give 5; '5', '6' and '7' give 4. Any other character returns Default, so the current
        /// decimals stay unchanged.
        /// </summary>
        private static int LeicaPrec(char NUnitaMisura, int Default)
        {
            switch (NUnitaMisura)
            {
                case '0':
                case '1':
                    return 3;
                case '2':
                case '3':
                case '4':
                case '8':
                    return 5;
                case '5':
                case '6':
                case '7':
                    return 4;
                default:
                    return Default;
            }
        }

        /// <summary>
        /// Splits one tagged line. With code true it returns the first blank-separated token,
        /// upper-cased, as the tag. With false it returns everything after that token, leading
        /// blanks included, which callers trim or parse. Characters with hex code 1A, tabs and NULs
        /// are removed first, then DelCarBegin and DelCarEnd characters are cut and carsep becomes
        /// a blank. With carsep "," and linnum, "12 ST,A5" gives tag "ST" and value " A5".
        /// </summary>
        private static string rlink_nik(bool code, string linea)
        {
            string temp = linea;
            // Because the removal goes through '$' and '§', any '$' or '§' already in the line is
            // removed as well.
            temp = temp.Replace('\x1A', '$').Replace("$", "");
            temp = temp.Replace('\t', '§').Replace('\0', '§').Replace("§", "");
            temp = Stringhe.SubStringa(temp, Nikon.DelCarBegin, temp.Length - Nikon.DelCarBegin);
            temp = Stringhe.SubStringa(temp, 0, temp.Length - Nikon.DelCarEnd);
            temp = Stringhe.Sostituisci(temp, Nikon.carsep, " ");
            // With linnum, saltacifre gives the index just past the first non-digit, so a leading
            // line number and the blank after it are dropped. A line without leading digits loses
            // its first character, and a line made only of digits is kept whole.
            if (Nikon.linnum & saltacifre(temp) != 0) temp = Stringhe.SubStringa(temp, saltacifre(temp), temp.Length);
            string app = Stringhe.TokenF(temp, " ", 1);
            if (code)
                return app.ToUpper();
            else
                return Stringhe.SubStringa(temp, app.Length, temp.Length);
        }   // rlink_nik

        /// <summary>
        /// Replaces every non-digit character with '0' and keeps the length, so "A12" becomes "012"
        /// and "P-7" becomes "007". An empty name stays empty.
        /// </summary>
        private static string CarIn0(string SsN)
        {
            string NumeroDafinire = "";
            for (int i = 0; i < SsN.Length; i++)
            {
                if (Stringhe.isdigit(Stringhe.SubStringa(SsN, i, 1)))
                    NumeroDafinire = NumeroDafinire + Stringhe.SubStringa(SsN, i, 1);
                else
                    NumeroDafinire = NumeroDafinire + "0";
            }
            return NumeroDafinire;
        }

        /// <summary>
        /// Returns one more than the index of the first non-digit character, or 0 for an empty or
        /// all-digit string. So "12 X" gives 3 and "X1" gives 1.
        /// </summary>
        private static int saltacifre(string str1)
        {
            if (str1 == "") return 0;
            for (int i = 0; i < str1.Length; i++)
            {
                if (!Stringhe.isdigit(Stringhe.SubStringa(str1, i, 1))) return i + 1;
            }
            return 0;
        }   // saltacifre

        /// <summary>
        /// Looks up a type code in the first SettaggiGlobali.IndiceNote entries of
        /// SettaggiGlobali.Nota. The first blank-separated token of each entry is its code. The
        /// first match returns only the second token, so entry "12 WALL NORTH" gives "WALL" for
        /// "12". The comparison is on exact text, so "012" does not match "12", and callers
        /// normalise codes through lval first. No match returns an empty string.
        /// </summary>
        private static string Tip2Not(string Ric)
        {
            string ret = "";
            for (int i = 0; i < SettaggiGlobali.IndiceNote; i++)
            {
                if (Stringhe.TokenF(SettaggiGlobali.Nota[i].Nota, " ", 1) == Ric)
                {
                    ret = Stringhe.TokenF(SettaggiGlobali.Nota[i].Nota, " ", 2);
                    break;
                }
                else ret = "";
            }
            return ret;
        }   // Tip2Not

        /// <summary>
        /// Writes the group held in ad as one record at NumPtRil. dove 0 writes a station, with
        /// name ad[2] and height ad[3]. dove 1 writes a reading: name ad[5], prism height ad[6],
        /// readings ad[7] to ad[9]. dove 2 writes a station when ad[2] is set and a reading
        /// otherwise. ad[4], or ad[1] when ad[4] is empty, supplies the type and note. All slots
        /// are cleared afterwards.
        /// </summary>
        private static void agg_geod(ref string[] ad, int dove, bool CheckNum)
        {
            if (dove == 2) dove = ad[2] == "" ? 1 : 0;
            string app;

            if (dove == 1)
            {
                bool test = false;
                // A reading needs at least one of slots 4 to 8. Without one, nothing is written
                // and the slots are left as they were.
                for (int i = 4; i < 9; i++)
                    if (!test)
                        test = ad[i] != "";
                if (!test) return;
            }

            if (dove == 0)
            {
                DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "1";
                if (CheckNum)
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = ContC(ad[2], true, DatiLavoro.NumPtRil);
                else
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = ad[2];
                DatiLavoro.Libretto[DatiLavoro.NumPtRil].HStazione = Stringhe.fval(ad[3]);
            }
            else
            {
                DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "2";
                if (CheckNum)
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = ContC(ad[5], false, DatiLavoro.NumPtRil);
                else
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = ad[5];
                DatiLavoro.Libretto[DatiLavoro.NumPtRil].HPrisma = Stringhe.fval(ad[6]);
                DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato1 = Stringhe.fval(ad[7]);
                DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato2 = Stringhe.fval(ad[8]);
                DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato3 = Stringhe.fval(ad[9]);
            }
            DatiLavoro.Libretto[DatiLavoro.NumPtRil].Origine = "S";
            // Records written here always get input mode 5 in melab.
            DatiLavoro.Libretto[DatiLavoro.NumPtRil].melab = "5";

            app = ad[4] == "" ? ad[1] : ad[4];
            // For parameter set TMB2 the value is kept as the note text. For any other set it is a
            // type code, stored in Tipologia with its Tip2Not text as the note.
            if (SettaggiGlobali.ParamTracciato.Trim().ToUpper() == "TMB2")
            {
                DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipologia = "";
                DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = app;
            }
            else
            {
                DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipologia = app;
                DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = Tip2Not(app);
            }

            for (int i = 0; i < ad.Length; i++)
            {
                ad[i] = "";
            }
            DatiLavoro.NumPtRil++;
        }   // agg_geod

        /// <summary>
        /// Parses comma-separated lines. Blank lines and lines starting "A," are skipped, and a
        /// line starting with M is a station. Every other line is a reading of the last station.
        /// Heights over 10 are divided by 1000, so 1550 becomes 1.55 and 1.6 stays 1.6.
        /// </summary>
        private static void fai_sokk10(int tipo, string PathFile)
        {
            string linea;
            string parset = SettaggiGlobali.ParamTracciato;
            string app;
            int modal = 4;
            // altS keeps the last station height and is copied into each following reading. It is
            // 0 for readings before any station.
            double altritorno = 0, altS = 0;

            if (!System.IO.File.Exists(SettaggiGlobali.DirDrv + "STRUM.INI"))
            {
                MessageBox.Show(welveVan.Trd.Trad("Attenzione: file mancante: si consiglia di reinstallare il programma (647)£" + "Caution: missing file: it's necessary to reinstall the program (647)"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                SettaggiGlobali.ModalitaInput = modal;
                return;
            }

            FileIni iniFile = new FileIni(SettaggiGlobali.DirDrv + "STRUM.INI", 1900);
            // The input mode comes from the INI key Modalita, default 4.
            modal = iniFile.LeggiInt(parset, "Modalita", 4);
            iniFile.Dispose();

            ArrayList strlette = new ArrayList();
            StreamReader reader = new StreamReader(PathFile);
            while ((linea = reader.ReadLine()) != null) strlette.Add(linea);
            reader.Close();

            int indch = 0;
            while (indch < strlette.Count)
            {
                linea = Stringhe.tabExpand(System.Convert.ToString(strlette[indch]));
                if (linea == "" || Stringhe.SubStringa(linea, 0, 2).ToUpper() == "A,")
                {
                    indch++;
                    continue;
                }
                if (Stringhe.SubStringa(linea, 0, 1).ToUpper() == "M")
                {
                    // Station fields: name in field 3, note in field 4, height in field 5.
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = ContC(Stringhe.TokenF(linea, ",", 3), true, DatiLavoro.NumPtRil);
                    altS = Stringhe.fval(Stringhe.TokenF(linea, ",", 5));
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].HStazione = altS > 10 ? altS / 1000 : altS;
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = Stringhe.TokenF(linea, ",", 4).Trim();
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "1";
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Origine = "S";
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].melab = modal.ToString();
                    DatiLavoro.NumPtRil++;
                }
                else
                {
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].HStazione = altS > 10 ? altS / 1000 : altS;
                    altritorno = Stringhe.fval(Stringhe.TokenF(linea, ",", 5));
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].HPrisma = altritorno > 10 ? altritorno / 1000 : altritorno;
                    // Reading fields: name in field 1, note in field 4, prism height in field 5,
                    // readings in fields 7 to 9. A note starting with PF becomes the name, and
                    // then no note is stored.
                    app = Stringhe.TokenF(linea, ",", 4).Trim();
                    if (Stringhe.SubStringa(app, 0, 2).ToUpper() == "PF")
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = app;
                    else
                    {
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = app;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = ContC(Stringhe.TokenF(linea, ",", 1), false, DatiLavoro.NumPtRil);
                    }
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato1 = Stringhe.fval(Stringhe.TokenF(linea, ",", 7));
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato2 = Stringhe.fval(Stringhe.TokenF(linea, ",", 8));
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato3 = Stringhe.fval(Stringhe.TokenF(linea, ",", 9));
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "2";
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Origine = "S";
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].melab = modal.ToString();
                    DatiLavoro.NumPtRil++;
                }
                indch++;
            }
            SettaggiGlobali.ModalitaInput = modal;

            if (MessageBox.Show(Trd.Trad("Visualizzare i dati importati?£" + "View imported data?"), "selviTra Mobile", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                SettaggiGlobali.ModalitaInput = modal;
                if (Finestre.FinEdita != null) Finestre.FinEdita.Dispose();
                Finestre.FinEdita = new welveVan.Libretto.FinLavEdita();
                Finestre.FinEdita.ShowDialog();
                Finestre.FinEdita.Dispose();
            }
        }   // fai_sokk10()

        /// <summary>
        /// Parses fixed-column lines typed by a code field. The station, reading, note,
        /// station-height and prism-height codes come from STRUM.INI, together with their columns,
        /// which are 1-based there. Height lines set values that later records use when those
        /// records have no height columns of their own.
        /// </summary>
        private static void fai_sokk12(int tipo, string PathFile)
        {
            string Linea, st, appa;
            string parset = SettaggiGlobali.ParamTracciato;
            string NomeSt, NomePr, NomeNota, HDist, HStaz;
            int popclea, cpi, cdi, cdf, cni, cnf, ddi, ddf, dhi, dhf, i1i, i1f, i2i, i2f, i3i, i3f, sti, stf, pri, prf, fileph, modal = 4;
            bool UseTp, TrasfPF, StimaCoor;
            double HP = 0, HS = 0;

            if (!System.IO.File.Exists(SettaggiGlobali.DirDrv + "STRUM.INI"))
            {
                MessageBox.Show(welveVan.Trd.Trad("Attenzione: file mancante: si consiglia di reinstallare il programma (647)£" + "Caution: missing file: it's necessary to reinstall the program (647)"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                SettaggiGlobali.ModalitaInput = modal;
                return;
            }

            FileIni iniFile = new FileIni(SettaggiGlobali.DirDrv + "STRUM.INI", 1900);
            modal = iniFile.LeggiInt(parset, "Modalita", 4);
            // NomeNota holds the station code, NomePr the reading code and NomeSt the note code.
            // HDist holds the prism-height code and HStaz the station-height code. An empty code
            // becomes "§§", so it does not match a blank code field.
            NomeNota = Stringhe.Codifica(iniFile.LeggiStringa(parset, "CodSt", "02TP"));
            if (NomeNota == "") NomeNota = "§§";
            NomeNota = NomeNota.Trim();
            NomePr = Stringhe.Codifica(iniFile.LeggiStringa(parset, "CodLet", "09F1"));
            if (NomePr == "") NomePr = "§§";
            NomePr = NomePr.Trim();
            NomeSt = Stringhe.Codifica(iniFile.LeggiStringa(parset, "CodNota", "13NM"));
            if (NomeSt == "") NomeSt = "§§";
            NomeSt = NomeSt.Trim();
            HDist = iniFile.LeggiStringa(parset, "CodHPr", "03NM");
            if (HDist == "") HDist = "§§";
            HStaz = iniFile.LeggiStringa(parset, "CodHSt", "");
            if (HStaz == "") HStaz = "§§";
            // Column pairs: cdi/cdf station name, cni/cnf station note, ddi/ddf station height,
            // dhi/dhf point name and i1i/i1f reading note. i2i/i2f, i3i/i3f and sti/stf are the
            // three readings. pri/prf is the station height on a reading line and fileph/d23 the
            // prism height.
            popclea = iniFile.LeggiInt(parset, "InizCod", 1);
            cpi = iniFile.LeggiInt(parset, "LunCod", 4);
            cdi = iniFile.LeggiInt(parset, "InizStNome", 5);
            cdf = iniFile.LeggiInt(parset, "LunStNome", 4);
            cni = iniFile.LeggiInt(parset, "InizStNota", 49);
            cnf = iniFile.LeggiInt(parset, "LunStNota", 16);
            ddi = iniFile.LeggiInt(parset, "InizStAlt", 37);
            ddf = iniFile.LeggiInt(parset, "LunStAlt", 9);
            dhi = iniFile.LeggiInt(parset, "InizLeNome", 9);
            dhf = iniFile.LeggiInt(parset, "LunSLeome", 4);
            i1i = iniFile.LeggiInt(parset, "InizLeNota", 42);
            i1f = iniFile.LeggiInt(parset, "LunLeNota", 15);
            i2i = iniFile.LeggiInt(parset, "InizLeD1", 13);
            i2f = iniFile.LeggiInt(parset, "LunLeD1", 10);
            i3i = iniFile.LeggiInt(parset, "InizLeD2", 23);
            i3f = iniFile.LeggiInt(parset, "LunLeD2", 10);
            sti = iniFile.LeggiInt(parset, "InizLeD3", 33);
            stf = iniFile.LeggiInt(parset, "LunLeD3", 10);
            pri = iniFile.LeggiInt(parset, "InizLeHS", 0);
            prf = iniFile.LeggiInt(parset, "LunLeHS", 0);
            fileph = iniFile.LeggiInt(parset, "InizLeHP", 0);
            int d23 = iniFile.LeggiInt(parset, "LunLeHP", 0);
            UseTp = iniFile.LeggiBool(parset, "UseTp", false);
            TrasfPF = iniFile.LeggiBool(parset, "TrasfPF", true);
            StimaCoor = iniFile.LeggiBool(parset, "CoordSt", false);
            iniFile.Dispose();

            ArrayList strlette = new ArrayList();
            StreamReader reader = new StreamReader(PathFile);
            while ((Linea = reader.ReadLine()) != null)
            {
                strlette.Add(Linea);
            }
            reader.Close();

            // Pre-scan. In a file of more than one line, a line whose code field reads "07RS"
            // leads to a question. On Yes, that line and the one before it are removed before
            // parsing.
            bool isSTZ = strlette.Count > 1;
            if (isSTZ)
            {
                int xx = 0;
                while (xx < strlette.Count)
                {
                    Linea = Stringhe.tabExpand(System.Convert.ToString(strlette[xx]));
                    st = Stringhe.SubStringa(Linea, popclea, cpi).Trim();
                    if (st == "07RS")
                    {
                        break;
                    }
                    xx += 1;
                }
                isSTZ = xx == strlette.Count ? false : true;
                if (isSTZ) isSTZ = System.Windows.Forms.MessageBox.Show(Trd.Trad("La stazione è determinata con un artificio?£" + "The occupied point is determined by an artifice?"), "selviTra Mobile", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes ? true : false;
                if (isSTZ)
                {
                    strlette.RemoveAt(xx);
                    strlette.RemoveAt(xx - 1);
                    xx = 0;
                }
            }
            int ij = 0;
            while (ij < strlette.Count)
            {
                Linea = Stringhe.tabExpand(System.Convert.ToString(strlette[ij]));
                // Codes are compared trimmed, and columns become 0-based by subtracting 1.
                st = Stringhe.SubStringa(Linea, popclea - 1, cpi).Trim();
                if (st == NomeNota)
                {
                    appa = Stringhe.SubStringa(Linea, cdi - 1, cdf);
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = ContC(appa, true, DatiLavoro.NumPtRil);
                    // The station height column is read only when the name columns are set.
                    // Otherwise the value HS from the last station-height line is used. Heights
                    // over 10 are divided by 1000.
                    if (cdf != 0 & cdi != 0)
                        appa = Stringhe.SubStringa(Linea, ddi - 1, ddf);
                    else
                        appa = HS.ToString();
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].HStazione = Stringhe.fval(appa) > 10 ? Stringhe.fval(appa) / 1000 : Stringhe.fval(appa);
                    appa = "";
                    if (cnf != 0 & cni != 0)
                        appa = Stringhe.SubStringa(Linea, cni - 1, cnf).Trim();
                    // With UseTp an all-digit note is a type code: it goes to Tipologia and its
                    // Tip2Not text to the note.
                    if (UseTp & Stringhe.AllDigit(appa))
                    {
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipologia = appa;
                        appa = Tip2Not(appa);
                    }
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = appa;
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "1";
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Origine = "S";
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].melab = modal.ToString();
                    // CoordSt reads three fields of i2f characters right after the name into
                    // NORD_LOC, EST_LOC and, outside modes 1 and 2, QUOTA_ASS.
                    if (StimaCoor)
                    {
                        appa = Stringhe.SubStringa(Linea, cdi + cdf - 1, i2f);
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].NORD_LOC = Stringhe.fval(appa);
                        appa = Stringhe.SubStringa(Linea, cdi + cdf + i2f - 1, i2f);
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].EST_LOC = Stringhe.fval(appa);
                        appa = Stringhe.SubStringa(Linea, cdi + cdf + i2f + i2f - 1, i2f);
                        if (!(modal == 1) & !(modal == 2)) DatiLavoro.Libretto[DatiLavoro.NumPtRil].QUOTA_ASS = Stringhe.fval(appa);
                    }
                    DatiLavoro.NumPtRil++;
                }
                if (st == NomePr)
                {
                    // Reading heights come from their own columns when those are set. Otherwise
                    // they come from the last station-height and prism-height lines.
                    if (prf != 0 & pri != 0)
                        appa = Stringhe.SubStringa(Linea, pri - 1, prf);
                    else
                        appa = HS.ToString();
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].HStazione = Stringhe.fval(appa) > 10 ? Stringhe.fval(appa) / 1000 : Stringhe.fval(appa);
                    appa = "";
                    if (d23 != 0 & fileph != 0)
                        appa = Stringhe.SubStringa(Linea, fileph - 1, d23);
                    else
                        appa = HP.ToString();
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].HPrisma = Stringhe.fval(appa) > 10 ? Stringhe.fval(appa) / 1000 : Stringhe.fval(appa);
                    appa = "";
                    if (i1f != 0 & i1i != 0)
                        appa = Stringhe.SubStringa(Linea, i1i - 1, i1f).Trim();
                    if (UseTp & Stringhe.AllDigit(appa))
                    {
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipologia = appa;
                        appa = Tip2Not(appa);
                    }
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = appa;
                    // With TrasfPF a note starting with PF becomes the name and the note is
                    // cleared.
                    if (TrasfPF & Stringhe.SubStringa(appa, 0, 2).ToUpper() == "PF")
                    {
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = appa;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = "";
                    }
                    else
                    {
                        appa = Stringhe.SubStringa(Linea, dhi - 1, dhf);
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = ContC(appa, false, DatiLavoro.NumPtRil);
                    }
                    appa = Stringhe.SubStringa(Linea, i2i - 1, i2f);
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato1 = Stringhe.fval(appa);
                    appa = Stringhe.SubStringa(Linea, i3i - 1, i3f);
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato2 = Stringhe.fval(appa);
                    appa = Stringhe.SubStringa(Linea, sti - 1, stf);
                    // In modes 1 and 2, Dato3 is not written.
                    if (!(modal == 1) & !(modal == 2)) DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato3 = Stringhe.fval(appa);
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "2";
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Origine = "S";
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].melab = modal.ToString();
                    DatiLavoro.NumPtRil++;
                }
                if (st == NomeSt & ij < strlette.Count)
                {
                    // A note line appends the 40 characters after its code to the Nota of slot
                    // NumPtRil. That is the slot of the next record, not the last one written.
                    // With UseTp the text goes through Tip2Not first.
                    appa = Stringhe.SubStringa(Linea, popclea + cpi - 1, 40);
                    if (UseTp)
                    {
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipologia = appa;
                        appa = Tip2Not(appa);
                    }
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota += " " + appa;
                }
                // Station-height and prism-height lines only update HS and HP for later lines.
                if (st == HStaz)
                {
                    HS = Stringhe.fval(Stringhe.SubStringa(Linea, popclea + cpi - 1, 40).Trim());
                }
                if (st == HDist)
                {
                    HP = Stringhe.fval(Stringhe.SubStringa(Linea, popclea + cpi - 1, 40).Trim());
                }
                ij += 1;
            }
            SettaggiGlobali.ModalitaInput = modal;

            if (MessageBox.Show(Trd.Trad("Visualizzare i dati importati?£" + "View imported data?"), "selviTra Mobile", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                SettaggiGlobali.ModalitaInput = modal;
                if (Finestre.FinEdita != null) Finestre.FinEdita.Dispose();
                Finestre.FinEdita = new welveVan.Libretto.FinLavEdita();
                Finestre.FinEdita.ShowDialog();
                Finestre.FinEdita.Dispose();
            }
        }   // fai_sokk12()

        /// <summary>
        /// Parses fixed-column lines whose column numbers are 0-based in STRUM.INI. A type field
        /// marks reading lines (CdLet) and height lines (CdGGen with subdivision CdSubD). When
        /// CdStaz is set, a separate code field marks station lines. Otherwise a station record is
        /// added whenever a reading's station changes. Heights from a height line apply to the
        /// readings after it.
        /// </summary>
        private static void fai_Zeiss9(int tipo, string PathFile)
        {
            int tipI, tipL, stI, stL, prI, prL, notI, notL, d1I, d1L, d2I, d2L, d3I, d3L, sdI, sdL, hpI, hpL, hsI, hsL, cStI, cStL;
            double altst = 0, altps = 0, n1, n2, n3;
            bool UseTp, TrasfPF;
            string linea;
            string parset = SettaggiGlobali.ParamTracciato;
            string CodLet, CodGGen, CodSubD, App20, sing, codSt, ssp;
            string st1 = "", pr1 = "", appx = "", appk = "", st = "";
            int modal = 3;

            if (!System.IO.File.Exists(SettaggiGlobali.DirDrv + "STRUM.INI"))
            {
                MessageBox.Show(welveVan.Trd.Trad("Attenzione: file mancante: si consiglia di reinstallare il programma (647)£" + "Caution: missing file: it's necessary to reinstall the program (647)"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }

            FileIni iniFile = new FileIni(SettaggiGlobali.DirDrv + "STRUM.INI", 1900);
            modal = iniFile.LeggiInt(parset, "Modalita", 3);
            CodLet = iniFile.LeggiStringa(parset, "CdLet", "PI1");
            CodGGen = iniFile.LeggiStringa(parset, "CdGGen", "TI");
            CodSubD = iniFile.LeggiStringa(parset, "CdSubD", "s");
            UseTp = iniFile.LeggiBool(parset, "UseTp", true);
            TrasfPF = iniFile.LeggiBool(parset, "TrasfPF", false);
            tipI = iniFile.LeggiInt(parset, "ti", 18);
            tipL = iniFile.LeggiInt(parset, "tl", 3);
            stI = iniFile.LeggiInt(parset, "si", 22);
            stL = iniFile.LeggiInt(parset, "sl", 5);
            prI = iniFile.LeggiInt(parset, "pi", 28);
            prL = iniFile.LeggiInt(parset, "pl", 5);
            notI = iniFile.LeggiInt(parset, "ni", 34);
            notL = iniFile.LeggiInt(parset, "nl", 3);
            d1I = iniFile.LeggiInt(parset, "d1i", 81);
            d1L = iniFile.LeggiInt(parset, "d1l", 10);
            d2I = iniFile.LeggiInt(parset, "d2i", 58);
            d2L = iniFile.LeggiInt(parset, "d2l", 10);
            d3I = iniFile.LeggiInt(parset, "d3i", 104);
            d3L = iniFile.LeggiInt(parset, "d3l", 10);
            sdI = iniFile.LeggiInt(parset, "sdi", 50);
            sdL = iniFile.LeggiInt(parset, "sdl", 3);
            hpI = iniFile.LeggiInt(parset, "hpi", 81);
            hpL = iniFile.LeggiInt(parset, "hpl", 10);
            hsI = iniFile.LeggiInt(parset, "hsi", 104);
            hsL = iniFile.LeggiInt(parset, "hsl", 10);
            sing = iniFile.LeggiStringa(parset, "CdStaz", "");
            cStI = iniFile.LeggiInt(parset, "CStazI", 0);
            cStL = iniFile.LeggiInt(parset, "CStazL", 0);
            iniFile.Dispose();

            ArrayList strlette = new ArrayList();
            StreamReader reader = new StreamReader(PathFile);
            while ((linea = reader.ReadLine()) != null) strlette.Add(linea);
            reader.Close();

            linea = "";
            for (int xx = 0; xx < strlette.Count - 1; xx++)
            {
                linea = strlette[xx].ToString();
                linea = Stringhe.tabExpand(linea);
                if (linea.Trim() == "") continue;
                // The type and station-code fields are cut from every non-blank line. Each such
                // line must reach both fields, or Substring throws.
                App20 = linea.Substring(tipI, tipL).Trim().ToUpper();
                codSt = linea.Substring(cStI, cStL).Trim();
                // A line whose CStazI/CStazL field equals CdStaz, when CdStaz is set, is a station
                // line. Its station column gives the name, or its point column when the station
                // column is empty.
                if (sing.Trim() != "" & codSt == sing.Trim())
                {
                    st1 = linea.Substring(stI, stL).Trim();
                    if (st1.Trim() != "") st1 = ContC(linea.Substring(stI, stL).Trim(), true, DatiLavoro.NumPtRil); else st1 = ContC(linea.Substring(prI, prL).Trim(), false, DatiLavoro.NumPtRil);
                    appk = linea.Substring(notI, notL).Trim();
                    appx = "";
                    if (UseTp)
                    {
                        appx = appk;
                        appk = Tip2Not(appx);
                    }
                    // A station record is added only when the name differs from the previous
                    // station, so repeated station lines give one record.
                    if (st1 != "")
                    {
                        if (st1 != st)
                        {
                            st = st1;
                            DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = st1;
                            DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "1";
                            DatiLavoro.Libretto[DatiLavoro.NumPtRil].Origine = "S";
                            DatiLavoro.Libretto[DatiLavoro.NumPtRil].melab = modal.ToString();
                            DatiLavoro.Libretto[DatiLavoro.NumPtRil].Stazione = st1;
                            DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = appk;
                            DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipologia = appx;
                            DatiLavoro.NumPtRil++;
                        }
                    }
                }
                else
                    if (App20.ToUpper() == CodLet.Trim().ToUpper())
                {
                    // Both names go through ContC, and the reading is stored only when both are
                    // non-empty.
                    st1 = ContC(linea.Substring(stI, stL), true, DatiLavoro.NumPtRil);
                    pr1 = ContC(linea.Substring(prI, prL), false, DatiLavoro.NumPtRil);
                    if (st1 != "" & pr1 != "")
                    {
                        // Without CdStaz, a change of station on a reading line adds the station
                        // record first. It gets the current station height and the type held in
                        // appx from an earlier line.
                        if (st1 != st & sing.Trim() == "")
                        {
                            st = st1;
                            DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = st1;
                            DatiLavoro.Libretto[DatiLavoro.NumPtRil].HStazione = altst;
                            DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "1";
                            DatiLavoro.Libretto[DatiLavoro.NumPtRil].Origine = "S";
                            DatiLavoro.Libretto[DatiLavoro.NumPtRil].melab = modal.ToString();
                            DatiLavoro.Libretto[DatiLavoro.NumPtRil].Stazione = st1;
                            DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipologia = appx;
                            DatiLavoro.NumPtRil++;
                        }
                        appk = linea.Substring(notI, notL).Trim();
                        appx = "";
                        if (UseTp)
                        {
                            appx = appk;
                            appk = Tip2Not(appx).Trim();
                        }
                        // TrasfPF: a note starting with PF replaces the point name.
                        if (TrasfPF) if (Stringhe.SubStringa(appk, 0, 2).ToUpper() == "PF") pr1 = appk;
                        n1 = Stringhe.fval(linea.Substring(d1I, d1L));
                        n2 = Stringhe.fval(linea.Substring(d2I, d2L));
                        n3 = Stringhe.fval(linea.Substring(d3I, d3L));
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].HPrisma = altps;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = appk;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = pr1;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Stazione = st1;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato1 = n1;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato2 = n2;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato3 = n3;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "2";
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Origine = "S";
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].melab = modal.ToString();
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].HStazione = altst;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipologia = appx;
                        DatiLavoro.NumPtRil++;
                    }
                }
                // Height line: the type field equals CdGGen, or CdGGen is "*", which accepts every
                // line, and the subdivision field equals CdSubD. Prism and station heights are
                // then read. This test runs after the record code, so new heights apply from the
                // next line on.
                if (App20.Trim().ToUpper() == CodGGen.Trim().ToUpper() | CodGGen == "*")
                {
                    ssp = linea.Substring(sdI, sdL).Trim();
                    if (ssp.ToUpper() == CodSubD.Trim().ToUpper())
                    {
                        altps = Stringhe.fval(linea.Substring(hpI, hpL));
                        altst = Stringhe.fval(linea.Substring(hsI, hsL));
                    }
                }
            }
            SettaggiGlobali.ModalitaInput = modal;

            if (MessageBox.Show(Trd.Trad("Visualizzare i dati importati?£" + "View imported data?"), "selviTra Mobile", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                SettaggiGlobali.ModalitaInput = modal;
                if (Finestre.FinEdita != null) Finestre.FinEdita.Dispose();
                Finestre.FinEdita = new welveVan.Libretto.FinLavEdita();
                Finestre.FinEdita.ShowDialog();
                Finestre.FinEdita.Dispose();
            }
        }   // fai_Zeiss9()

        /// <summary>
        /// Parses files in which each record takes ten consecutive lines. In order they are:
        /// station name, station height, prism height, point name, three readings and note, then
        /// two lines whose content is ignored. The record is written when the ninth line is
        /// reached, and the counter restarts after the tenth. No STRUM.INI is read; tipo sets the
        /// input mode and where the readings go.
        /// </summary>
        private static void fai_Zeiss10(int tipo, string PathFile)
        {
            int modal = 5;
            double HS = 0;
            double HP = 0;
            double s1 = 0;
            double s2 = 0;
            double s3 = 0;
            double c6 = 0;
            string Linea;
            string parset = SettaggiGlobali.ParamTracciato;
            string NomeNota = "";
            string NomePr = "";
            string NomeSt = "";
            string NomeStPrec = "";

            // tipo 0 gives input mode 5 and tipo 1 gives mode 20.
            if (tipo == 0) modal = 5;
            if (tipo == 1) modal = 20;

            ArrayList strlette = new ArrayList();
            StreamReader reader = new StreamReader(PathFile);
            while ((Linea = reader.ReadLine()) != null) strlette.Add(Linea);
            reader.Close();

            Linea = "";
            for (int xx = 0; xx < strlette.Count - 1; xx++)
            {
                Linea = strlette[xx].ToString();
                c6 += 1;
                if (c6 == 1) NomeSt = Linea;
                else if (c6 == 2)
                    HS = System.Convert.ToDouble(Linea);
                else if (c6 == 3)
                    HP = System.Convert.ToDouble(Linea);
                else if (c6 == 4)
                    NomePr = Linea;
                else if (c6 == 5)
                {
                    if (tipo == 0)
                        s3 = System.Convert.ToDouble(Linea);
                    else
                        s2 = System.Convert.ToDouble(Linea);
                }
                else if (c6 == 6)
                    s1 = System.Convert.ToDouble(Linea);
                else if (c6 == 7)
                {
                    if (tipo == 0)
                        s2 = System.Convert.ToDouble(Linea);
                    else
                        s3 = System.Convert.ToDouble(Linea);
                }
                else if (c6 == 8)
                    NomeNota = Linea;
                if (c6 == 9)
                {
                    // A station record is added only when the station name differs from the
                    // previous group's.
                    if (NomeStPrec != NomeSt)
                    {
                        NomeStPrec = NomeSt;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = NomeSt;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "1";
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Origine = "S";
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].melab = modal.ToString();
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Stazione = NomeSt;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = "";
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipologia = "";
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].HStazione = HS;
                        DatiLavoro.NumPtRil++;
                    }
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].HPrisma = HP;
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = NomeNota;
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = NomePr;
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Stazione = NomeSt;
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato1 = s1;
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato2 = s2;
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato3 = s3;
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "2";
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Origine = "S";
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].melab = modal.ToString();
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].HStazione = HS;
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipologia = "";
                    DatiLavoro.NumPtRil++;
                }
                if (c6 == 10) c6 = 0;
            }
            SettaggiGlobali.ModalitaInput = modal;

            if (MessageBox.Show(Trd.Trad("Visualizzare i dati importati?£" + "View imported data?"), "selviTra Mobile", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                SettaggiGlobali.ModalitaInput = modal;
                if (Finestre.FinEdita != null) Finestre.FinEdita.Dispose();
                Finestre.FinEdita = new welveVan.Libretto.FinLavEdita();
                Finestre.FinEdita.ShowDialog();
                Finestre.FinEdita.Dispose();
            }
        }	// fai_Zeiss10

        /// <summary>
        /// Parses files of fixed-width words, LunPar characters each. The first two characters of a
        /// line give its kind. "11" lines are readings. "41" lines carry, depending on the number
        /// in their first word, a station, a prism or station height, a type or a PF marker. Word
        /// positions and codes come from STRUM.INI. Heights are divided by 1000 and readings by
        /// 100000.
        /// </summary>
        private static void fai_wild(int tipo, string PathFile)
        {
            string parset = SettaggiGlobali.ParamTracciato;
            string app, App1, App2, AppO, AppO1, Quest4, appn, appn3, app22, Nome, campo;
            string TipPr = "";
            string NotaPr = "";
            string TipSt = "";
            string NotaSt = "";
            string QuestPrec = "";
            string appnPrec = "";
            string stazioneusata = "";
            string campo4 = "";
            int oo, rr, oo2;
            int modal, c1, ccod, cnum, codPF, chsta, chpri, pn, px, letnota, cnota, cc221, cc1, cc3, cid, iih;
            int punt = 0;
            bool UseTp, UseHSt, Check2S, CheckIC8X;
            double HP = 0, HSt = 0, n, n1, n2;
            if (!System.IO.File.Exists(SettaggiGlobali.DirDrv + "STRUM.INI"))
            {
                MessageBox.Show(welveVan.Trd.Trad("Attenzione: file mancante: si consiglia di reinstallare il programma (647)£" + "Caution: missing file: it's necessary to reinstall the program (647)"), "selviTra Mobile", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                SettaggiGlobali.ModalitaInput = 5;
                return;
            }

            FileIni iniFile = new FileIni(SettaggiGlobali.DirDrv + "STRUM.INI", 1900);
            modal = iniFile.LeggiInt(parset, "Modalita", 5);
            // c1 is the word length and ccod the number of leading lines to skip. cnum is the
            // station code, codPF the PF code, and chsta, chpri, pn and px the codes from CodNT,
            // CodHP, CodHS and CodID. letnota, cnota, cc221, cc1, cc3, cid and iih are 1-based
            // word positions on "11" lines: point name, three readings, prism height, station
            // height and type.
            c1 = iniFile.LeggiInt(parset, "LunPar", 16);
            ccod = iniFile.LeggiInt(parset, "LInSal", 0);
            UseTp = iniFile.LeggiBool(parset, "UseTp", false);
            UseHSt = iniFile.LeggiBool(parset, "UseHSt", false);
            Check2S = iniFile.LeggiBool(parset, "Check2S", false);
            CheckIC8X = iniFile.LeggiBool(parset, "IC8x", false);
            cnum = iniFile.LeggiInt(parset, "CodSt", 10);
            codPF = iniFile.LeggiInt(parset, "CodPF", 20);
            chsta = iniFile.LeggiInt(parset, "CodNT", 2);
            chpri = iniFile.LeggiInt(parset, "CodHP", 3);
            pn = iniFile.LeggiInt(parset, "CodHS", 4);
            px = iniFile.LeggiInt(parset, "CodID", 9);
            letnota = iniFile.LeggiInt(parset, "PosNum", 1);
            cnota = iniFile.LeggiInt(parset, "PosD1", 2);
            cc221 = iniFile.LeggiInt(parset, "PosD2", 3);
            cc1 = iniFile.LeggiInt(parset, "PosD3", 4);
            cc3 = iniFile.LeggiInt(parset, "PosHP", 5);
            cid = iniFile.LeggiInt(parset, "PosHS", 6);
            iih = iniFile.LeggiInt(parset, "PosNt", 7);
            iniFile.Dispose();

            ArrayList ArrayLinee = new ArrayList();
            StreamReader reader = new StreamReader(PathFile);
            string line = "";

            while ((line = reader.ReadLine()) != null)
            {
                ArrayLinee.Add(line);
            }
            reader.Close();

            // First pass: a "41" line whose second word holds the number px, taken from position
            // c1-7, is blanked together with the line before it.
            for (int c11 = ccod; c11 < ArrayLinee.Count; c11++)
            {
                app = ArrayLinee[c11].ToString();
                App1 = Stringhe.SubStringa(app, 0, c1);
                App2 = Stringhe.SubStringa(app, c1, c1);
                Quest4 = Stringhe.SubStringa(App1, 0, 2);
                appn = Stringhe.SubStringa(App2, c1 - 7, 8);
                AppO = Stringhe.SubStringa(App2, 0, 2);
                if (Quest4 == "41" & Stringhe.lval(appn) == px)
                {
                    if ((c11 - 1) >= 0) ArrayLinee[c11 - 1] = "";
                    ArrayLinee[c11] = "";
                }
            }
            // Second pass. Each line is split into its first four words, and the number in the
            // first word, from position c1-7, selects the "41" branch. st1Corrente keeps a line
            // from being handled by more than one of the branches below, taken in the order
            // written.
            for (int c11 = ccod; c11 < ArrayLinee.Count - 1; c11++)
            {
                bool st1Corrente = false;
                app = ArrayLinee[c11].ToString();
                App1 = Stringhe.SubStringa(app, 0, c1);
                App2 = Stringhe.SubStringa(app, c1, c1);
                AppO = Stringhe.SubStringa(app, c1 * 2, c1);
                AppO1 = Stringhe.SubStringa(app, c1 * 3, c1);
                Quest4 = Stringhe.SubStringa(App1, 0, 2);
                appn = Stringhe.SubStringa(App1, c1 - 7, 8);
                if (Quest4 == "41" & (Stringhe.lval(appn) == cnum | cnum == -1))
                {
                    st1Corrente = true;
                    // A station with an empty second word gets a generated name from punt: 1000,
                    // then 2000, and so on.
                    if (App2.Trim() == "")
                    {
                        punt += 1000;
                        oo = punt;
                    }
                    else
                        oo = (int)Stringhe.lval(Stringhe.SubStringa(App2, c1 - 7, 8));
                    oo2 = 0;
                    rr = 0;
                    // The next line is peeked at. With Check2S, when it is an "11" reading whose
                    // first-word number equals this station's number, this line is not a station.
                    // Instead its third word gives the prism height and its fourth the type and
                    // note for that reading.
                    if (c11 < ArrayLinee.Count - 1)
                    {
                        oo2 = (int)Stringhe.lval(Stringhe.SubStringa(ArrayLinee[c11 + 1].ToString(), 0, 2));
                        rr = (int)Stringhe.lval(Stringhe.SubStringa(ArrayLinee[c11 + 1].ToString(), c1 - 7, 8));
                        stazioneusata = Stringhe.SubStringa(app, c1 * 2, c1);
                        campo4 = Stringhe.SubStringa(app, c1 * 3, c1);
                    }
                    if (Check2S & oo2 == 11 & rr == oo)
                    {
                        HP = Stringhe.fval(Stringhe.SubStringa(stazioneusata, c1 - 7, 8)) / 1000;
                        appn3 = Stringhe.SubStringa(campo4, c1 - 7, 8);
                        TipPr = Stringhe.lval(appn3).ToString().Trim();
                        NotaPr = Tip2Not(TipPr);
                    }
                    else
                    {
                        // cnum -1 accepts any "41" line not caught otherwise as a station and
                        // names it from the first word's number.
                        if (cnum == -1)
                        {
                            Nome = ContC(appn, true, DatiLavoro.NumPtRil);
                        }
                        else
                        {
                            if (App2.Trim() == "") Nome = punt.ToString();
                            else
                                Nome = ContC(Stringhe.SubStringa(App2, c1 - 7, 8), true, DatiLavoro.NumPtRil);
                        }
                        // With UseHSt the third word gives the station height and the fourth the
                        // station type. Otherwise the height from earlier lines is kept and the
                        // type is left empty.
                        if (AppO.Trim() != "" & UseHSt)
                            HSt = Stringhe.fval(Stringhe.SubStringa(AppO, c1 - 8, 9)) / 1000;
                        TipSt = "";
                        NotaSt = "";
                        if (AppO1 != "" & UseHSt)
                        {
                            TipSt = Stringhe.lval(Stringhe.SubStringa(AppO1, c1 - 8, 9)).ToString();
                            NotaSt = Tip2Not(TipSt).Trim();
                        }
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = Nome;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].HStazione = HSt;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = NotaSt;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipologia = TipSt;
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "1";
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].Origine = "S";
                        DatiLavoro.Libretto[DatiLavoro.NumPtRil].melab = modal.ToString();
                        DatiLavoro.NumPtRil++;
                    }
                }
                // "41" lines with code chpri or pn only update the prism or station height for the
                // readings that follow.
                if ((Quest4 == "41") & (Stringhe.lval(appn) == chpri) & st1Corrente == false)
                {
                    HP = Stringhe.fval(Stringhe.SubStringa(App2, c1 - 8, 9)) / 1000;
                    st1Corrente = true;
                }
                if ((Quest4 == "41") & (Stringhe.lval(appn) == pn) & st1Corrente == false)
                {
                    HSt = Stringhe.fval(Stringhe.SubStringa(App2, c1 - 8, 9)) / 1000;
                    st1Corrente = true;
                }
                if (Quest4 == "11" & st1Corrente == false)
                {
                    st1Corrente = true;
                    // Reading: each field is the word at its configured position. Readings are
                    // divided by 100000, so 12345678 becomes 123.45678, and heights are divided by
                    // 1000.
                    campo = Stringhe.SubStringa(app, c1 * (letnota - 1), c1);
                    Nome = ContC(Stringhe.SubStringa(campo, c1 - 7, 8), false, DatiLavoro.NumPtRil);
                    campo = Stringhe.SubStringa(app, c1 * (cnota - 1), c1);
                    n = Stringhe.fval(Stringhe.SubStringa(campo, c1 - 8, 9));
                    n /= 100000.0;
                    campo = Stringhe.SubStringa(app, c1 * (cc221 - 1), c1);
                    n1 = Stringhe.fval(Stringhe.SubStringa(campo, c1 - 8, 9));
                    n1 /= 100000.0;
                    campo = Stringhe.SubStringa(app, c1 * (cc1 - 1), c1);
                    n2 = Stringhe.fval(Stringhe.SubStringa(campo, c1 - 8, 9));
                    n2 /= 100000.0;
                    campo = Stringhe.SubStringa(app, c1 * (cc3 - 1), c1);
                    if (campo.Trim() != "") HP = Stringhe.fval(Stringhe.SubStringa(campo, c1 - 9, 8)) / 1000;
                    campo = Stringhe.SubStringa(app, c1 * (cid - 1), c1);
                    if (campo.Trim() != "") HSt = Stringhe.fval(Stringhe.SubStringa(campo, c1 - 8, 9)) / 1000;
                    campo = Stringhe.SubStringa(app, c1 * (iih - 1), c1);
                    // When the previous line was a "41" line with the PF code, the name becomes
                    // "PF" plus the number padded by PadL, and the type word is not read.
                    if ((QuestPrec == "41") & (Stringhe.lval(appnPrec) == codPF)) Nome = "PF" + Stringhe.PadL(Nome, 2, "0");
                    else
                        if (campo.Trim() != "")
                    {
                        TipPr = Stringhe.lval(campo).ToString();
                        NotaPr = Tip2Not(TipPr).Trim();
                    }
                    // TipPr and NotaPr are not cleared between readings, so a reading without a
                    // type word keeps the last type and note set.
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].HPrisma = HP;
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nota = NotaPr;
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Nome = Nome;
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato1 = n;
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato2 = n1;
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Dato3 = n2;
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipo = "2";
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Origine = "S";
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].melab = modal.ToString();
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].HStazione = HSt;
                    DatiLavoro.Libretto[DatiLavoro.NumPtRil].Tipologia = TipPr;
                    DatiLavoro.NumPtRil++;
                }
                // Type lines. Without UseTp, a "41" line with code chsta takes the type from its
                // second word. With UseTp, any other "41" line except the PF code uses its own
                // first-word number as the type.
                if (Quest4 == "41" & (!UseTp) & (Stringhe.lval(appn) == chsta) & (st1Corrente == false))
                {
                    st1Corrente = true;
                    if (App2.Trim() != "")
                    {
                        app22 = Stringhe.SubStringa(App2, c1 - 7, 8);
                        TipPr = Stringhe.lval(app22).ToString().Trim();
                        NotaPr = Tip2Not(TipPr);
                    }
                }
                if (Quest4 == "41" & (UseTp) & (st1Corrente == false))
                    if ((Stringhe.lval(appn) != codPF))
                {
                    TipPr = Stringhe.lval(appn).ToString().Trim();
                    NotaPr = Tip2Not(TipPr);
                }
                // The line's kind and number are kept so that the next reading can see a PF marker
                // just before it.
                QuestPrec = Quest4;
                appnPrec = appn;
            }
            // ModalitaInput takes the INI mode; opening the edit window sets it to 5 instead.
            SettaggiGlobali.ModalitaInput = modal;

            if (MessageBox.Show(Trd.Trad("Visualizzare i dati importati?£" + "View imported data?"), "selviTra Mobile", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                SettaggiGlobali.ModalitaInput = 5;
                if (Finestre.FinEdita != null) Finestre.FinEdita.Dispose();
                Finestre.FinEdita = new welveVan.Libretto.FinLavEdita();
                Finestre.FinEdita.ShowDialog();
                Finestre.FinEdita.Dispose();
            }

        }   // fai_wild

        /// <summary>
        /// Clears the record book and resets the count, like the Yes answer in CaricaFile. The form
        /// stays open afterwards.
        /// </summary>
        private void BT_Yes_Click(object sender, System.EventArgs e)
        {
            DatiLavoro.ResettaLibretto();
            DatiLavoro.NumPtRil = 0;
        }
    }
}
