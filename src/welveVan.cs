/*
 * Holds the program's shared state as static fields: a registry of open window instances, the
 * survey record book (a fixed array of point rows), and three separate sets of rototranslation
 * calibration data (barycentric, raster and DXF). It also holds application settings and keyboard
 * layout data. Reset methods zero this state, but each clear loop only runs up to the matching
 * counter, so the counters must be accurate when they are called. ResettaLibretto also calls into
 * the FinWork window, so that window must already be assigned. Thread start-up reads the priority
 * setting from DatiApplicazione, and platform detection asks the operating system for a platform
 * string through a Win32 call.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.ComponentModel;
using System.Threading;
using welveVan;


namespace welveVan
{
    /// <summary>
    /// Static registry of window instances, one field per window type. Every field starts as null,
    /// so callers must assign the instance before any code dereferences it through here. Because
    /// the fields are static, every form in the program reads and replaces the same references.
    /// </summary>
    public class Finestre
    {
        public static FinPresentazione FinPresenta = null;
        public static FinLavoro FinWork = null;
        public static welveVan.Attiva.pf_AttivaProdotto FinProtezione = null;
        public static welveVan.Libretto.PFGInputLavoro FinInputLavoro = null;
        public static welveVan.Libretto.PFGInputDatiLavoro FinInputDatiLavoro = null;
        public static welveVan.Libretto.PFGInputManuale FinInputManuale = null;
        
        public static welveVan.Libretto.FinLavEdita FinEdita = null;
        public static welveVan.Libretto.FinLavImposta FinImpostaLavoro = null;
        public static infoprod FinInfo = null;
        public static Settaggi FinSettaggi = null;
        public static ExportDXF FinExportDXF = null;
        public static ExportASCII FinExportASCII = null;
        public static welveVan.Topografia.GraficoScarti DiagrammaErrori = null;
        public static ExpportpfCAD FinExportpfCAD = null;
        public static welveVan.Libretto.PFGInputStrumento FinInputStrum = null;
        public static welveVan.Strumento.Parametri ConfigStrum = null;
        public static welveVan.Strumento.RiceviDati RicezioneDati = null;
        public static welveVan.EditorTesti.Editor pfEditor = null;
        public static welveVan.Libretto.Tracciati FinTracciato = null;
        public static welveVan.Strumento.OpenFile ApriFile = null;
        public static welveVan.Libretto.TracciatiKern setKern = null;
        public static welveVan.Libretto.TracciatiNikon setNikon = null;
        public static welveVan.Libretto.TracciatiWild setWild = null;
        public static welveVan.Libretto.TracciatiTopcon7 setTopcon7 = null;
        public static welveVan.Libretto.TracciatiTopcon9 setTopcon9 = null;
        public static welveVan.Libretto.TracciatiPentax9 setPentax9 = null;
       
        public static welveVan.Pregeo.PregeoInOut PregeoInOut = null;
        public static welveVan.Libretto.FinVisualLibretto VisualizzaLibretto = null;

        public static welveVan.Topografia.Raster Raster = null;
        public static welveVan.Topografia.Calibrazione Calibrazione = null;
        public static welveVan.Topografia.CalibrazioneDXF CalibrazioneDXF = null;
        public static welveVan.Libretto.TracciatiSokkia12 setSokkia12 = null;
        public static welveVan.Libretto.TracciatiZeiss9 setZeiss9 = null;
        public static welveVan.Libretto.TracciatiLeica setLeica = null;
        public static welveVan.Libretto.TracciatiLeica10 setLeica10 = null;
        public static welveVan.Libretto.TracciatiLeica12 setLeica12 = null;
        public static welveVan.Strumento.AperturaATerra FinAperturaATerra = null;

        public static welveVan.Strumento.Tracciamento FinTracciamento = null;
        public static welveVan.Strumento.TestComunicazione TestTrasmissione = null;
        public static welveVan.Topografia.SelezioneDaGrafica FinSelezionaDaGrafica = null;
        public static welveVan.Topografia.CalibraDXF DXF = null;
        public static welveVan.Libretto.PuntoTopografico CreaPuntoTopografico = null;
        public static welveVan.Utility.SelezProblema SelezionaProblemaDaElenco = null;
        public static welveVan.Utility.IntInversaSmelliusPothenot  ProblIntInversa = null;
        public static welveVan.Utility.IntSmelliusAmpli ProblIntSmelliusAmpli = null;
        public static welveVan.Utility.DopIntInvHansen ProblDopIntInvHansen= null;
        public static welveVan.Utility.StazioeFuoricentro ProblStazioneFuoricentro= null;
        
        public static welveVan.CAD.Linea7Contorni CADFinContorni = null;
        public static welveVan.Libretto.FinLavGestBackUpFile FinGestioneLavoriBackUp = null;
        public static welveVan.Libretto.PFGRipristinaDatiInput FinRipristinaDatiInput = null;
        public static welveVan.Libretto.GeometriaRilievo FinGeometriaRilievo = null;
        public static welveVan.EditorTesti.InputBox FinInputBox = null;
        public static welveVan.NuoviPunti.Riepilogo1 NuoviPunti_Riepilogo1 = null;
        public static welveVan.NuoviPunti.Riepilogo2 NuoviPunti_Riepilogo2 = null;
        public static SoloGrafica Fin_SoloGrafica   = null;
        public static welveVan.Libretto.PFGAscii PFGAscii    = null;
        
        
        

        /// <summary>
        /// Read elsewhere as the code of the currently active window; this class only ever gives it
        /// its initial value of 0.
        /// </summary>
        public static int Attiva = 0; //--- 0=Finestra Presentazione
                                      //--- 1=Finestra Lavoro
                                      //--- 3=Finestra display Misura
    }

    /// <summary>
    /// Starts the worker thread whose entry point is PFCommConf.ThreadReadPortProc.
    /// </summary>
    public class ThreadPF
    {
        /// <summary>
        /// Builds a new Thread on each call and stores it in PFCommConf.ThreadReadPort, replacing
        /// any earlier reference held there. The priority is set before Start, so the thread runs
        /// at that priority from its first instruction.
        /// </summary>
        public static void LanciaThread()
        {
            welveVan.Strumento.PFCommConf.ThreadReadPort = new Thread(welveVan.Strumento.PFCommConf.ThreadReadPortProc);
            
            // Maps PrioritaSuSO to a thread priority: 2 gives Normal, 1 gives BelowNormal and 0
            // gives Lowest. Any other value matches none of the three tests, so the thread keeps
            // the default priority of a new thread, which is Normal. With the default setting of
            // 1, the thread starts at BelowNormal.
            if (welveVan.DatiApplicazione.PrioritaSuSO == 2) welveVan.Strumento.PFCommConf.ThreadReadPort.Priority = ThreadPriority.Normal;
            if (welveVan.DatiApplicazione.PrioritaSuSO == 1) welveVan.Strumento.PFCommConf.ThreadReadPort.Priority = ThreadPriority.BelowNormal;
            if (welveVan.DatiApplicazione.PrioritaSuSO == 0) welveVan.Strumento.PFCommConf.ThreadReadPort.Priority = ThreadPriority.Lowest;
            welveVan.Strumento.PFCommConf.ThreadReadPort.Start();

        }
    }

    
    /// <summary>
    /// Table of on-screen key positions, plus the text box those keys edit.
    /// </summary>
    public class Tastiera
    {
        /// <summary>
        /// Describes one key: the text it shows and its rectangle, given as x, y, height and width.
        /// </summary>
        public struct Lettera
        {
           public string Simbolo;
           public int x;
           public int y;
           public int Heigth;
           public int Widht;
        }

        /// <summary>
        /// Has exactly 44 slots. InserisciDatiTastiera fills them in order starting at Contatore,
        /// and a 45th insert would throw IndexOutOfRangeException.
        /// </summary>
        public static Lettera[] ElencoTasti = new Lettera[44];
        /// <summary>
        /// Index of the next free slot in ElencoTasti; nothing in this class ever sets it back to
        /// zero.
        /// </summary>
        private static int Contatore = 0;

        /// <summary>
        /// Text box that EliminaParteStringa reads from; it must be assigned before that method
        /// runs.
        /// </summary>
        public static TextBox Tb_NuovoNome;

        /// <summary>
        /// Writes the key into slot Contatore, then advances the counter, so keys end up stored in
        /// the order they were added.
        /// </summary>
        private static void InserisciDatiTastiera(string ss, int x, int y, int h, int w)
        {
            ElencoTasti[Contatore].Simbolo = ss;
            ElencoTasti[Contatore].x = x;
            ElencoTasti[Contatore].y = y;
            ElencoTasti[Contatore].Heigth = h;
            ElencoTasti[Contatore].Widht = w;
            Contatore ++;
        }
        /// <summary>
        /// Splits the text of Tb_NuovoNome around the current selection. Prima keeps only the text
        /// before SelectionStart, and Seconda keeps only the text after the end of the selection,
        /// so the selected characters are in neither part. Example: with text "ABCDE",
        /// SelectionStart 1 and SelectionLength 2, Prima is Remove(1, 4), which gives "A", and
        /// Seconda is Remove(0, 3), which gives "DE".
        /// </summary>
        private static void EliminaParteStringa(ref string Prima, ref string Seconda)
        {
           Prima = Tb_NuovoNome.Text;
           Prima = Prima.Remove( Tb_NuovoNome.SelectionStart, Tb_NuovoNome.TextLength - Tb_NuovoNome.SelectionStart );
           Seconda = Tb_NuovoNome.Text;
           Seconda = Seconda.Remove(0,Tb_NuovoNome.SelectionStart+ Tb_NuovoNome.SelectionLength);
        }
    
    }


    /// <summary>
    /// Static store for the current job: the record book rows, the contour list and the calibration
    /// data, together with the methods that add to or clear them.
    /// </summary>
    public class DatiLavoro
    {
        /// <summary>
        /// One row of the record book. It holds the point's identity, its local and final
        /// coordinates, instrument and prism heights, the raw field measurements and a set of short
        /// code fields.
        /// </summary>
        public struct DatiPunto
        {
            public string Tipo;            //SP = PuntoGeodetico,LI = Stazione libera,SS = secondo punto stazione Libera, BA=BattutaAPunto, S=nuova Stazione
            public string Nome;            //PUNT
            public double EST_LOC;          //Coordinata  EST in sistema locale
            public double EST_PAR;          // r7  Coordinata EST
            public double NORD_LOC;         //Coordinata  NORD in sistema locale
            public double NORD_PAR;         // r8  Coordinata NORD
            public double QUOTA_LOC;        //Quota ellissoidica locale
            public double QUOTA_PAR;        // r9  Coordinata QUOTA
            public double QUOTA_ASS;        //q
            public double HStazione;        //hs
            public double HPrisma;          //hp
            public string Nota;
            public string Tipologia;        //t
            public double Dato1;
            public double Dato2;
            public double Dato3;
            public double ModInput;         // -1 punto da immissione manuale, 
                                            // 0 = (valore revlog nel libretto),              
            public string Origine;            //wrsp,  battuta punto trovata nel libretto,
                                            //wrur , battuta punto in rilevazione
                                            //wrng ,  leggo UQ,NO  quando ho digitato la quota ed il nord
                                            //upalo , ho Upaletto inclinabile    
            public double AngCampagna;
            public double DistRidotta;
            public double DistInclinata;
            public double Azimut;
            public double Zenith;
            public double lato;
            /// <summary>
            /// Filled from the last argument of ListaPtAdd and cleared to an empty string by
            /// ResettaLibretto.
            /// </summary>
            public string DatiInputBackup;
           
            //r0
            public double campx;            //cm
            public double campy;            //cm
            public double disl_st;          //dc
            public double Formatl;          //fl
            public string rt;               //rt

            public string TMPC;             //tmpc    temperatura e pressione
            public int TMPN;                //tmpn

            public string Stazione;         //s0
            public string NS;               //W		
            public string SI;               //si		
            public string SA;               //sa		
            public string RT;               //rt		
            public string ROT;              //rot		
            public string RIB;              //rib		

            public double dq;
            public string melab;
            public string sw1;
            public string ORStLibera;       //col num5 
            
            /// <summary>
            /// Sets every numeric field to Num and every string field to Str, including Tipo and
            /// Nome. For example, new DatiPunto(0, "") gives a row of zeros and empty strings. A
            /// struct constructor must assign every field before it returns, which is why all
            /// fields are listed here; any field added to the struct must also be assigned here.
            /// </summary>
            public DatiPunto( int Num, string Str)
            {
                this.Tipo = Str;
                this.Nome = Str;
                this.EST_LOC  =  Num;
                this.EST_PAR  =  Num;
                this.NORD_LOC = Num;
                this.NORD_PAR = Num;
                this.QUOTA_LOC = Num;
                this.QUOTA_PAR = Num;
                this.QUOTA_ASS = Num;
                this.HStazione = Num;
                this.HPrisma   = Num;
                this.Nota       = Str;
                this.Tipologia = Str;
                this.Dato1 = Num;
                this.Dato2 = Num;
                this.Dato3 = Num;
                this.ModInput  = Num;
                this.Origine = Str;
                this.AngCampagna  = Num;
                this.DistRidotta = Num;
                this.DistInclinata = Num;
                this.Azimut		= Num;
                this.Zenith		= Num;
                this.lato		= Num;
                this.campx		= Num;
                this.campy		= Num;
                this.disl_st	= Num;
                this.Formatl	= Num;
                this.rt 		= Str;
                this.TMPC		= Str;
                this.TMPN		= Num;
                this.Stazione 	= Str;
                this.NS		    = Str;
                this.SI		    = Str;
                this.SA		    = Str;
                this.RT		    = Str;
                this.ROT		= Str;
                this.RIB 		= Str;
                this.dq		  	= Num;
                this.melab		= Str;
                this.sw1		= Str;
                this.ORStLibera = Str;
                this.DatiInputBackup  = Str;
            }
        };


        /// <summary>
        /// Used only as a container for static members. Every field is static, so all code shares
        /// one barycentric rototranslation data set, whatever struct value it holds.
        /// </summary>
        public struct DatiElaborazione
        {
            /// <summary>
            /// The RE_ and RS_ values are kept as text with a default of "0".
            /// ResettaDatiRototraslazione sets them back to "0".
            /// </summary>
            public static string RE_Punto1 = "0";          //Nome/Catasto Bar
            public static string RE_Punto1_Est = "0";      //Est Catas
            public static string RE_Punto1_Nord = "0";     //Nord Catas 

            public static string RE_Punto2 = "0";          //Nome/Catasto Barice
            public static string RE_Punto2_Est = "0";      //Est Catas
            public static string RE_Punto2_Nord = "0";     //Nord Catas
            public static string RE_Est_pt1 = "0";         //Est da Libretto Bary
            public static string RE_Nord_pt1 = "0";        //Nord da Libretto Bary
            public static string RE_Est_pt2 = "0";         //Est da Libretto Barice
            public static string RE_Nord_pt2 = "0";        //Nord da Libretto Barice
            public static string RS_TraslE = "0";          //Traslazioni
            public static string RS_TraslN = "0";
            public static string RS_Rotazione = "0";       //Rotazione

            public static bool CB_Conforme;             //true la procedura usa il metodo dei minimi quadrati per il calcolo della rototraslazione 
            public static bool CB_Ponderale;            //true la procedura partendo dal presupposto che i punti abbiano gli stessi scarati ne considera il peso   

            /// <summary>
            /// Number of entries in use in DatiRototBaric. CancellaDatiBaricentrica clears only
            /// this many entries, so the value must not go above 50.
            /// </summary>
            public static int NumPunti;                 //numero punti da elaborare

            /// <summary>
            /// One control point: record-book, computed and cadastral coordinates, plus its weight
            /// and its residuals (total, north and east).
            /// </summary>
            public struct Punto
            {
                public string Nome;
                public double NordLib;
                public double EstLib;
                public double NordCalc;
                public double EstCalc;
                public double NordCatast;
                public double EstCatast;
                public double Peso;
                public double Scarto;
                public double ScartoN;
                public double ScartoE;
            
            }
            /// <summary>
            /// Fixed at 50 slots; an index of 50 or more throws IndexOutOfRangeException.
            /// </summary>
            public static Punto[] DatiRototBaric = new Punto[50];      //Con 50 punti è impossibile avere problemi.
            public static bool RB_Fai;                  // true il nome dei punti catastali dipende di 2 opzioni

            public static double e0;                    //Centro di gravità - Est Locale
            public static double n0;                    //Centro di gravità - Nord Locale
            public static double alfa;                  //Rotazione
            public static double beta;                  //Fattore di scala
            public static double elxa;
            public static double elxb;
            public static double elxab;
            public static double scala;                 // Rapporto tra i lati

            public static double TraslazioneE;          //Traslazione 
            public static double TraslazioneN;          //Traslazione 
            public static double Rotazione;             //Rotazione
            public static double rot;                   //Rotazione delle coordinate presi un pò torto
            
        
        }


        /// <summary>
        /// Calibration data set for the raster image. It has the same layout as the barycentric
        /// set, plus a Numero field per point and the Nascondi flag. CancellaDatiCalibrazioneRaster
        /// resets it.
        /// </summary>
        public struct DatiRotazioneRaster
        {
            public struct Punto
            {
                public string Numero;
                public string Nome;
                public double NordLib;
                public double EstLib;
                public double NordCalc;
                public double EstCalc;
                public double NordCatast;
                public double EstCatast;
                public double Peso;
                public double Scarto;
                public double ScartoN;
                public double ScartoE;
            }
            /// <summary>
            /// Number of entries in use in DatiRototRaster; it bounds the clear loop in
            /// CancellaDatiCalibrazioneRaster.
            /// </summary>
            public static int NumPtXRotazRaster;                   //numero punti da elaborare
            /// <summary>
            /// Fixed at 50 slots, so NumPtXRotazRaster must stay at or below 50.
            /// </summary>
            public static Punto[] DatiRototRaster = new Punto[50]; //Con 50 punti è impossibile avere problemi.

            public static bool RBRaster_Fai;
            public static bool Nascondi;
            public static double e0;                    //Centro di gravità - Est Locale
            public static double n0;                    //Centro di gravità - Nord Locale
            public static double alfa;                  //Rotazione
            public static double beta;                  //Fattore di scala
            public static double elxa;
            public static double elxb;
            public static double elxab;
            public static double scala;                 // Rapporto tra i lati

            public static double TraslazioneE;          //Traslazione 
            public static double TraslazioneN;          //Traslazione 
            public static double Rotazione;             //Rotazione
            public static double rot;                  //Rotazione delle coordinate presi un pò torto
            
        }

        /// <summary>
        /// Calibration data set for a loaded DXF drawing. Alongside the transform values, it holds
        /// the drawing's entity lists in raw form and in processed (Elab) form.
        /// </summary>
        public struct DatiRotazioneDXF
        {
            public struct Punto
            {
                public string Numero;
                public string Nome;
                public double NordLib;
                public double EstLib;
                public double NordCalc;
                public double EstCalc;
                public double NordCatast;
                public double EstCatast;
                public double Peso;
                public double Scarto;
                public double ScartoN;
                public double ScartoE;
            }

            /// <summary>
            /// Untyped ArrayLists, so each element must be cast back to its type when read.
            /// CancellaDatiCalibrazioneDXF does not empty these lists or the Elab lists.
            /// </summary>
            public static System.Collections.ArrayList DXFPointList = new System.Collections.ArrayList();
            public static System.Collections.ArrayList DXFLineList = new System.Collections.ArrayList();
            public static System.Collections.ArrayList DXFTextList = new System.Collections.ArrayList();
            public static System.Collections.ArrayList DXFVertexPolylineList= new System.Collections.ArrayList();
        
            /// <summary>
            /// Processed copies of the four entity lists above, kept separate so the raw lists stay
            /// as they were loaded.
            /// </summary>
            public static System.Collections.ArrayList ElabDXFPointList = new System.Collections.ArrayList();
            public static System.Collections.ArrayList ElabDXFLineList = new System.Collections.ArrayList();
            public static System.Collections.ArrayList ElabDXFTextList = new System.Collections.ArrayList();
            public static System.Collections.ArrayList ElabDXFVertexPolylineList = new System.Collections.ArrayList();

            
            /// <summary>
            /// Number of entries in use in DatiRototDXF; it bounds the clear loop in
            /// CancellaDatiCalibrazioneDXF.
            /// </summary>
            public static int NumPtXRotazDXF = 0;                         //numero punti da elaborare
            /// <summary>
            /// Only 10 slots here, unlike the 50 in the other two sets, so NumPtXRotazDXF must stay
            /// at or below 10.
            /// </summary>
            public static Punto[] DatiRototDXF = new Punto[10];           //Con 10 punti è impossibile avere problemi.
            public static bool DXF_Calibrato = false;                     //true se il DXF è calibrato
            public static bool DXF_Congelato = false;                     //true se il DXF è congelato
            public static bool DXF_Caricato = false;                      //true se è stato caricato un DXF
            
            /// <summary>
            /// Path of the loaded drawing; CancellaDatiCalibrazioneDXF leaves this value and
            /// DXF_Caricato unchanged.
            /// </summary>
            public static string Path;
            public static double e0;                    //Centro di gravità - Est Locale
            public static double n0;                    //Centro di gravità - Nord Locale
            public static double alfa;                  //Rotazione
            public static double beta;                  //Fattore di scala
            public static double elxa;                  
            public static double elxb;
            public static double elxab;
            public static double scala;                 // Rapporto tra i lati

            public static double TraslazioneE;          //Traslazione 
            public static double TraslazioneN;          //Traslazione 
            public static double Rotazione;             //Rotazione
            public static double rot;                   //Rotazione delle coordinate presi un pò torto
        }


        //Il libretto è una lista di tipo stack
        public static int NumeroRigheFile = 0;
        /// <summary>
        /// Position inside the record book; nothing in this class reads or writes it after it is
        /// initialised.
        /// </summary>
        public static int NumeroRigaAttuale = 0;
        public static int ModalitaElaborazione = 0;   //0-->Generale    1-->Contorno    2-->Nuclei
        /// <summary>
        /// Both the count of filled rows in Libretto and the index of the next free row. ListaPtAdd
        /// increments it, and ResettaLibretto uses it as the upper limit of its clear loop.
        /// </summary>
        public static int NumPtRil = 0;               //Numero punti rilevati
        /// <summary>
        /// Fixed at 1500 rows. A call to ListaPtAdd with NumPtRil already at 1500 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static DatiLavoro.DatiPunto [] Libretto = new DatiLavoro.DatiPunto[1500];
        /// <summary>
        /// Untyped list of contours. ResettaLibretto empties it.
        /// </summary>
        public static ArrayList  ContorniLibretto = new ArrayList();


        /// <summary>
        /// Clears only the first NumPunti entries, then sets NumPunti to 0. The count must be read
        /// by the loop before it is zeroed; reversing the order would clear nothing. Example: with
        /// NumPunti 3, slots 0, 1 and 2 are cleared and slots from 3 upward are left unchanged.
        /// </summary>
        public static void CancellaDatiBaricentrica()
        {
            for ( int i = 0; i<DatiElaborazione.NumPunti; i++ )
            {
                DatiElaborazione.DatiRototBaric[i].Nome      = "";
                DatiElaborazione.DatiRototBaric[i].NordLib   = 0;
                DatiElaborazione.DatiRototBaric[i].EstLib    = 0;
                DatiElaborazione.DatiRototBaric[i].NordCatast = 0;
                DatiElaborazione.DatiRototBaric[i].EstCatast = 0;
                DatiElaborazione.DatiRototBaric[i].NordCalc  = 0;
                DatiElaborazione.DatiRototBaric[i].EstCalc   = 0;
                DatiElaborazione.DatiRototBaric[i].Peso      = 0;
                DatiElaborazione.DatiRototBaric[i].Scarto    = 0;
                DatiElaborazione.DatiRototBaric[i].ScartoN   = 0;
                DatiElaborazione.DatiRototBaric[i].ScartoE   = 0;
           } 
           DatiElaborazione.NumPunti = 0;
        }

        /// <summary>
        /// Resets the raster calibration. It zeroes alfa and beta, blanks the point entries below
        /// NumPtXRotazRaster, and only then zeroes the count, along with the other transform values
        /// and the flags. Entries at or above the old count are not touched.
        /// </summary>
        public static void CancellaDatiCalibrazioneRaster()
        {
            DatiRotazioneRaster.alfa = 0;
            DatiRotazioneRaster.beta = 0;
            
            for (int i = 0; i < DatiRotazioneRaster.NumPtXRotazRaster; i++)
            {
                DatiRotazioneRaster.DatiRototRaster[i].Numero = "";
                DatiRotazioneRaster.DatiRototRaster[i].Nome = "";
                DatiRotazioneRaster.DatiRototRaster[i].EstCalc = 0;
                DatiRotazioneRaster.DatiRototRaster[i].EstCatast = 0;
                DatiRotazioneRaster.DatiRototRaster[i].EstLib = 0;
                DatiRotazioneRaster.DatiRototRaster[i].NordCalc = 0;
                DatiRotazioneRaster.DatiRototRaster[i].NordCatast = 0;
                DatiRotazioneRaster.DatiRototRaster[i].NordLib = 0;
                DatiRotazioneRaster.DatiRototRaster[i].Peso = 0;
                DatiRotazioneRaster.DatiRototRaster[i].Scarto = 0;
                DatiRotazioneRaster.DatiRototRaster[i].ScartoE = 0;
                DatiRotazioneRaster.DatiRototRaster[i].ScartoN = 0;
            }
            DatiRotazioneRaster.e0 = 0;
            DatiRotazioneRaster.elxa = 0;
            DatiRotazioneRaster.elxb = 0;
            DatiRotazioneRaster.elxab = 0;
            DatiRotazioneRaster.n0 = 0;
            DatiRotazioneRaster.Nascondi = false;
            DatiRotazioneRaster.NumPtXRotazRaster = 0;
            DatiRotazioneRaster.RBRaster_Fai = false;
            DatiRotazioneRaster.rot = 0;
            DatiRotazioneRaster.Rotazione = 0;
            DatiRotazioneRaster.scala = 0;
            DatiRotazioneRaster.TraslazioneE = 0;
            DatiRotazioneRaster.TraslazioneN = 0;
        }

        /// <summary>
        /// Resets the DXF calibration in the same order as the raster version: transform values,
        /// then the point entries in use, then the count and the Calibrato and Congelato flags. The
        /// loaded drawing remains: Path, DXF_Caricato and the entity lists are left unchanged.
        /// </summary>
        public static void CancellaDatiCalibrazioneDXF()
        {

            DatiRotazioneDXF.alfa = 0;
            DatiRotazioneDXF.beta = 0;

            for (int i = 0; i < DatiRotazioneDXF.NumPtXRotazDXF; i++)
            {
                DatiRotazioneDXF.DatiRototDXF[i].Numero = "";
                DatiRotazioneDXF.DatiRototDXF[i].Nome = "";
                DatiRotazioneDXF.DatiRototDXF[i].EstCalc = 0;
                DatiRotazioneDXF.DatiRototDXF[i].EstCatast = 0;
                DatiRotazioneDXF.DatiRototDXF[i].EstLib = 0;
                DatiRotazioneDXF.DatiRototDXF[i].NordCalc = 0;
                DatiRotazioneDXF.DatiRototDXF[i].NordCatast = 0;
                DatiRotazioneDXF.DatiRototDXF[i].NordLib = 0;
                DatiRotazioneDXF.DatiRototDXF[i].Peso = 0;
                DatiRotazioneDXF.DatiRototDXF[i].Scarto = 0;
                DatiRotazioneDXF.DatiRototDXF[i].ScartoE = 0;
                DatiRotazioneDXF.DatiRototDXF[i].ScartoN = 0;
            }
            DatiRotazioneDXF.e0 = 0;
            DatiRotazioneDXF.elxa = 0;
            DatiRotazioneDXF.elxb = 0;
            DatiRotazioneDXF.elxab = 0;
            DatiRotazioneDXF.n0 = 0;
            DatiRotazioneDXF.DXF_Congelato = false;
            DatiRotazioneDXF.NumPtXRotazDXF = 0;
            DatiRotazioneDXF.DXF_Calibrato = false;
            DatiRotazioneDXF.rot = 0;
            DatiRotazioneDXF.Rotazione = 0;
            DatiRotazioneDXF.scala = 0;
            DatiRotazioneDXF.TraslazioneE = 0;
            DatiRotazioneDXF.TraslazioneN = 0;

        }

        /// <summary>
        /// Resets only the processing mode (to 0, "Generale") and the text values of the
        /// barycentric set to "0", and sets RB_Fai to false. It leaves alone the numeric results
        /// (e0, alfa, scala and the others), the CB_ flags, NumPunti and the point array;
        /// CancellaDatiBaricentrica clears the point array and NumPunti.
        /// </summary>
        public static void ResettaDatiRototraslazione()
        {
            ModalitaElaborazione = 0;
            DatiElaborazione.RE_Punto1 = "0";
            DatiElaborazione.RE_Punto1_Est = "0" ;
            DatiElaborazione.RE_Punto1_Nord = "0" ;

            DatiElaborazione.RE_Punto2 = "0";
            DatiElaborazione.RE_Punto2_Est = "0";
            DatiElaborazione.RE_Punto2_Nord = "0";
            DatiElaborazione.RE_Est_pt1 = "0";
            DatiElaborazione.RE_Nord_pt1 = "0";
            DatiElaborazione.RE_Est_pt2 = "0";
            DatiElaborazione.RE_Nord_pt2 = "0";
                    
            DatiElaborazione.RS_TraslE = "0";
            DatiElaborazione.RS_TraslN = "0";
            DatiElaborazione.RS_Rotazione = "0";

            DatiElaborazione.RB_Fai = false;
        }

        /// <summary>
        /// Appends a row at index NumPtRil. It writes only the fields passed as arguments, so every
        /// other field keeps what the slot already held: zero and null in a slot never used, or
        /// zero and an empty string after ResettaLibretto. Est and Nord go into the local fields
        /// EST_LOC and NORD_LOC, not into the _PAR fields.
        /// </summary>
        public static void ListaPtAdd(string Tipo, string Nome, double Dato1, double Dato2, double Dato3, string Nota, double H_Staz, double H_Pris, double Est, double Nord, double QuotaAss , string DatiInputBackup)
        {
            Libretto[NumPtRil].Tipo = Tipo;
            Libretto[NumPtRil].Nome = Nome;
            Libretto[NumPtRil].Dato1 = Dato1;
            Libretto[NumPtRil].Dato2 = Dato2;
            Libretto[NumPtRil].Dato3 = Dato3;
            Libretto[NumPtRil].Nota = Nota;
            Libretto[NumPtRil].HStazione = H_Staz;
            Libretto[NumPtRil].HPrisma = H_Pris;
            Libretto[NumPtRil].EST_LOC = Est;
            Libretto[NumPtRil].NORD_LOC = Nord;
            Libretto[NumPtRil].QUOTA_ASS = QuotaAss;
            Libretto[NumPtRil].DatiInputBackup = DatiInputBackup;
            // Incremented only after all the writes, so NumPtRil again equals the number of filled
            // rows.
            NumPtRil++;
            
       }
        
        
        /// <summary>
        /// Clears the job. It resets the Pregeo header and trailer templates and the client data in
        /// SettaggiGlobali, then blanks rows 0 to NumPtRil - 1 field by field. After that it
        /// removes the raster and DXF from the work window and empties ContorniLibretto.
        /// Finestre.FinWork must be assigned, or the calls to EliminaRaster and EliminaDXF throw
        /// NullReferenceException.
        /// </summary>
        public static void ResettaLibretto()
        {
            // Sets both lines back to their default pipe-delimited templates: a "0" record and a
            // "9" record with empty fields.
            SettaggiGlobali.PregeoLinea0 = "0|||||||||";
            SettaggiGlobali.PregeoLinea9 = "9||||||||";
            SettaggiGlobali.DatiCliente  = "";
           

            for (int i=0;i < NumPtRil; i++)
            {
              
                Libretto[i].AngCampagna = 0;
                Libretto[i].Azimut = 0;
                Libretto[i].campx = 0;
                Libretto[i].campy = 0;
                Libretto[i].Dato1 = 0;
                Libretto[i].Dato2 = 0;
                Libretto[i].Dato3 = 0;
                Libretto[i].disl_st = 0;
                Libretto[i].DistInclinata = 0;
                Libretto[i].DistRidotta = 0;
                Libretto[i].dq = 0;
                Libretto[i].EST_LOC = 0;
                Libretto[i].EST_PAR = 0;
                Libretto[i].Formatl = 0;
                Libretto[i].HPrisma = 0;
                Libretto[i].HStazione  = 0;
                Libretto[i].lato = 0;
                Libretto[i].melab = "";
                Libretto[i].ModInput = 0;
                Libretto[i].Nome = "";
                Libretto[i].NORD_LOC = 0;
                Libretto[i].NORD_PAR = 0;
                Libretto[i].Nota = "";
                Libretto[i].NS = "";
                Libretto[i].Origine = "";
                Libretto[i].QUOTA_ASS = 0;
                Libretto[i].QUOTA_LOC = 0;
                Libretto[i].QUOTA_PAR = 0;
                Libretto[i].RIB = "";
                Libretto[i].ROT = "";
                Libretto[i].rt = "";
                Libretto[i].SA = "";
                Libretto[i].SI = "";
                Libretto[i].Stazione = "";
                Libretto[i].sw1 = "";
                Libretto[i].Tipo = "";
                Libretto[i].Tipologia = "";
                Libretto[i].TMPC = "";
                Libretto[i].TMPN = 0;
                Libretto[i].Zenith = 0;
                Libretto[i].DatiInputBackup = "";
            }
            // These two calls run after the rows are cleared and before the contour list is
            // emptied.
            Finestre.FinWork.EliminaRaster();
            Finestre.FinWork.EliminaDXF();
            DatiLavoro.ContorniLibretto.Clear();
        }
       
    }

    /// <summary>
    /// Static settings for the whole application: platform mode, screen and drawing-area sizes,
    /// title strings, thread priority and session flags.
    /// </summary>
    public class DatiApplicazione
    {


        public static int Piattaforma = 0;                                        //0-->Modalità Emulatore   1-->modalità dispositivo Mobile   2-->modalità Win per testare le stampe
        public static int SchermoAltezza = 0;
        public static int SchermoLarghezza = 0;
        public static string WinVer;
        
        /// <summary>
        /// Read only by ThreadPF.LanciaThread. 0, 1 and 2 give Lowest, BelowNormal and Normal
        /// priority for the thread it starts. The default of 1 gives BelowNormal.
        /// </summary>
        public static int PrioritaSuSO = 1;                                                                                             //imposta la priorita del processo nel SO
        public static bool SelPtTopografico = false;
        public static bool Contorno = false;
        
        
        public static string Titolo;
        public static string Versione;	//Visualizzato nel Titolo
        public static string Build;	//Visualizzato nel Titolo
        public static string WebSite;
        /// <summary>
        /// Set once, when the class is first used, from the CodeBase of the running assembly.
        /// </summary>
        public static string FullPath = System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase;
        public static string DiscoPrg = "";

        public static bool ProtezioneDemo = false;

        public static int taskbarHeight = 0;
        public static double AreaDis_Height = 0;
        public static double AreaDis_Width = 0;
        public static bool TerminaSessione   = false;
        public static bool LetturaDaStrumento = false;
	    public static bool UtenteDemo = false;
        public static int Comando = 0;
	    public static int Fase = 0; 
        public static string Start_SeparatoreDecimale;
        public static string Start_RaggruppamentoCifre;

      
		/// <summary>
		/// Fills a 50-character StringBuilder through Win32.SystemParametersInfo4Strings and
		/// returns its text. A return value of zero from that call is treated as failure and
		/// becomes an Exception, so callers must expect this method to throw.
		/// </summary>
		public static string GetPlatformType()
		{
			StringBuilder osPlatform = new StringBuilder(50);
			
			// Pass SPI_GETPLATFORMTYPE as first param, and
			// pass a string builder object as the third param to receve the data. 
			// Pass zero as fourth param for this parameter. 
			
			if(Win32.SystemParametersInfo4Strings(Win32.SPI_GETPLATFORMTYPE,(uint)osPlatform.Capacity,osPlatform,0)==0)
				throw new Exception("Error getting platform type.");
			
			return osPlatform.ToString();
		}


    }

    /// <summary>
    /// Platform checks built on GetPlatformType.
    /// </summary>
    class PlatformDetection
    {
        public static bool IsSmartphone()
        {
            // Each call queries the system again and compares the result with ==, which is an
            // exact, case-sensitive match. Any failure from GetPlatformType reaches the caller
            // instead of producing false.
            return DatiApplicazione.GetPlatformType() == "SmartPhone";
        }

        public static bool IsPocketPC()
        {
            // Works like IsSmartphone, but tests for "PocketPC"; on any other platform string the
            // result is false.
            return DatiApplicazione.GetPlatformType() == "PocketPC";
        }
    }
}
