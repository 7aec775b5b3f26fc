/*
 * Holds the application's settings and shared working state as static fields of one class, and
 * loads and saves them. CaricaImpostazioni first fixes DirProgramma, then reads welveVan.INI
 * through welveVan.Varie.FileIni, fills InMode from InMode.inf and ends by calling CaricaNote, so
 * every path-derived value depends on that first step. SalvaImpostazioni writes most of the same
 * keys back and also records the version and program folder in a second INI. CaricaNote and
 * SalvaNuovaNota read and write Note.txt in one "type:text" line format, and CaricaDatiInterrStrum
 * appends one |-joined entry per section of DATATRANSFER.INI. DirSupport and DirDrv are set only
 * by CaricaImpostazioni, so the image and transfer-file lookups must run after it.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace welveVan
{
    /// <summary>
    /// Process-wide settings held in static fields. CaricaImpostazioni fills them from welveVan.INI
    /// and SalvaImpostazioni writes them back. Every reader of these fields sees whatever the last
    /// assignment left.
    /// </summary>
    public class SettaggiGlobali
    {
        public static bool ImpostatoOsnap = false;
        /// <summary>
        /// The initial values of StatoMenuZoom, StatoMenuInterroga and StatoMenuNuoviPunti equal
        /// the defaults CaricaImpostazioni uses for LastMenuZoom, LastMenuAsk and LastMenuNewPt, so
        /// they read the same before a load and after a load with those keys absent.
        /// </summary>
        public static int StatoMenuZoom = 4;
        public static int StatoMenuInterroga = 2;
        public static int StatoMenuNuoviPunti = 0;
        public static int RototNMaxPt = 3;
        public static string Lavoro;
        /// <summary>
        /// DirLavori and the other Dir* strings start null and get values only in
        /// CaricaImpostazioni. Most of the defaults built there end in a backslash, and this class
        /// appends file names straight onto DirDrv and DirSupport.
        /// </summary>
        public static string DirLavori;
        public static string DirLavoriBackup;
        public static string EstensioneStrumento;
        public static string DirTMP;
        public static string DirDrv;
        public static string DirTAF;
        public static string DirMisurate;
        public static string DirImgRaster;
        public static string DirFilePregeo;
        public static string DirFileAscii;
        public static string DirFilepfCAD;
        public static string DirDisegni;
        /// <summary>
        /// Set at the start of CaricaImpostazioni. Every default folder and the paths to
        /// welveVan.INI, InMode.inf and Note.txt are built from it.
        /// </summary>
        public static string DirProgramma;
        public static string DirFileStrum;
        /// <summary>
        /// Always DirProgramma plus Support\ and never read from or written to the INI, so
        /// configuration cannot move it.
        /// </summary>
        public static string DirSupport;
        public static string DirMonografie;
        public static bool UtilizzoSD;
        public static bool StatoRicezione = false;
        public static string PregeoLinea0;
        public static string PregeoLinea9;
        public static bool Grp_Nome = false;
        public static bool Grp_Nota = false;
        public static bool Grp_Quota = false;
        public static bool Grp_Scala = false;
        public static bool Grp_StAvStIn = true;
        public static bool Grp_LinOss = false;
        public static bool Grafica = false;
        public static bool Elaborazione = false;
        public static bool Directory = false;
        public static string GrpParametri = "200";
        public static string DatiCliente;
        /// <summary>
        /// Full path of the main settings file. CaricaImpostazioni sets it and SalvaImpostazioni
        /// reuses it, so a load must come before a save.
        /// </summary>
        public static string FileIni;
        public static string StringaStrumento;
        public static int MarcaImpostata;
        public static int StrumImpostato;
        public static int AutoSave;
        public static bool SavingWork;
        public static int NumAutomatica;
        public static int AutoSel;
        public static int MostraStazioni;
        public static string PFSep;
        public static string PFCodeLanguage;
        public static bool GraficiAltimetria;
        public static bool GraficiEtichetta;
        public static System.Drawing.Rectangle AreaDisegno;
        public static int DimCarattereEdita;

        public static int ModalitàImportDiretto;
        public static int NumSecondiIndervalloInterrStrum;
        public static int ModalitàImportZenith;
        public static string NomeTracciato;
        public static string ECodeTracciato;
        public static string ParamTracciato;
        public static bool Poligonale;
        public static bool TriangFiduciale;
        public static bool SaltaPassaggio = false;
        public static bool VisualizzaSessagesimali = false;
        public static int ModalitaInput = 5;
        public static bool ConnessioneAutomatica = true;
        public static bool ConnessioneAttiva = false;
        /// <summary>
        /// Filled only by CaricaDatiInterrStrum, one string per DATATRANSFER.INI section. Nothing
        /// in this class clears it, so each call appends its entries again.
        /// </summary>
        public static ArrayList ListaStrumInterrogabili = new ArrayList();

        /// <summary>
        /// Loaded from GENERAL/LMI and saved back to it. ModalitaInput itself is neither read from
        /// nor written to the INI in this class.
        /// </summary>
        public static int LastModalitaInput;

        public struct LineaGrafica
        {
            public double x1;
            public double x2;
            public double y1;
            public double y2;
        }

        public static string Info;
        public static int Mode;
        public static int indTriangoloFiduciale;
        public static LineaGrafica[] TriangoloFiduciale = new LineaGrafica[100];

        public static bool VarRegIsStaz;
        public static bool AcIntAv;
        public static bool AcIntInv;
        public static bool ScartiCopieRib;
        public static bool ScartiRib;
        public static bool ScartiStaz;
        public static bool FaiTipo;
        public static bool MediaRib;
        public static bool CBRipHPrisma;
        public static bool CBRipHStrum;
        public static bool ForzaLocali;

        public static double Nord1;
        public static double Est1;
        public static double Quota1;
        public static double Rot1;
        public static double RappDis;
        public static int NumeroPunti = 0;

        public static string NomeStru;
        public static string OldNStru;
        public static string NotaStru;
        public static string TRegStru;
        public static string CodeStru;
        public static string Param;
        public static string VediSet;

        /// <summary>
        /// Indexed by the number in the first field of each InMode.inf entry, so those numbers must
        /// lie in 0..99. Slots the file does not name stay null.
        /// </summary>
        public static string[] InMode = new string[100];

        public struct Note
        {
            public string Nota;
            public int Tipologia;
        }
        /// <summary>
        /// Fixed store of 300 notes. Only indexes below IndiceNote hold loaded entries, and
        /// CaricaNote and SalvaNuovaNota both work on exactly that range.
        /// </summary>
        public static Note[] Nota = new Note[300];
        /// <summary>
        /// Count of valid Nota entries, which is also the next free slot. CaricaNote resets it to 0
        /// before reading.
        /// </summary>
        public static int IndiceNote = 0;


        public static bool Aggiunta = false;
        public static bool CancAggiunta = false;
        public static bool Canc = false;
        public static bool SalvataggioInCorso = false;
        public static string VarTBPtNome = "";
        public static string VarTBPtQuotaMan = "";
        public static string VarTBHAnt = "";
        public static string VarTBPtTipo = "";
        public static string VarTBPtZona = "";
        public static string VarTbPtNota = "";
        public static int VarRegistraContPause = 0;
        public static bool PrimoPassaggioSalvato = false;

        public static double Infinitesimo = 0.000001;
        public static int DinPanX = 0;
        public static int DinPanY = 0;
        /// <summary>
        /// A class, not a struct. The single ActualZoom instance is shared by reference, so a
        /// change made through any alias is seen everywhere.
        /// </summary>
        public class CActualZoom
        {
            public double MaxEst = 0;
            public double MaxNord = 0;
            public double MinEst = 0;
            public double MinNord = 0;

        }
        public static CActualZoom ActualZoom = new CActualZoom();

        public static ArrayList CAD_Layer = new ArrayList();
        public static ArrayList CAD_Linee = new ArrayList();
        public static ArrayList PuntiGraficiContorno = new ArrayList();

        /// <summary>
        /// These four fields start at -1, which is distinct from any index of 0 or more, to mark
        /// that no row or column has been recorded yet.
        /// </summary>
        public static int LastRowNumber = -1;
        public static int LastColumnNumber = -1;
        public static int CurrentRowNumber = -1;
        public static int CurrentColumnNumber = -1;

        /// <summary>
        /// Only its static DatiExpDXF array is used here. Row n is loaded from and saved to the
        /// EXPDXF keys with suffix n+1: row 0 uses Nome1, Quota1 and Nota1, and so on up to row 2.
        /// </summary>
        public struct DatiExportDXF
        {
            public struct Punto
            {
                public double Nome;
                public double Quota;
                public double Nota;
            }
            public static Punto[] DatiExpDXF = new Punto[3];

        }

        /// <summary>
        /// Checks for DirSupport + BT_&lt;n&gt;.BMP. With DirProgramma C:\App\ and NumeroPulsante
        /// "12", it tests C:\App\Support\BT_12.BMP. A missing file gives false, not an exception.
        /// </summary>
        public static bool CercaImmaginePulsanti(string NumeroPulsante)
        {
            if (File.Exists(DirSupport + "BT_" + NumeroPulsante + ".BMP")) return true;
            else return false;
        }
        /// <summary>
        /// Loads the same path that CercaImmaginePulsanti checks. Any failure, such as a missing or
        /// unreadable file, is caught and gives null, so callers must test for null before using
        /// the bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ConvertiImmagine(string NumeroPulsante)
        {
            try
            {
                System.Drawing.Bitmap Immagine = new System.Drawing.Bitmap(DirSupport + "BT_" + NumeroPulsante + ".BMP");
                return Immagine;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Must run before anything that uses DirProgramma, DirSupport, FileIni or the notes. It
        /// derives the program folder, copies every INI section into static fields and into
        /// IterazioneStrumento.ParametriStrumento, disposes the INI reader, parses InMode.inf and
        /// then reloads the notes.
        /// </summary>
        public static void CaricaImpostazioni()
        {
            // All keys are read with defaults, so a missing or partial welveVan.INI still yields a
            // complete set of values.
            welveVan.Varie.FileIni FileIni;
            // DirProgramma is the executable's folder, ending with the path separator.
            DirProgramma = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            // The INI always sits in the program folder. For example, a BaseDirectory of C:\App\
            // or C:\App both yield C:\App\welveVan.INI, because the trailing separators are
            // trimmed and exactly one is added back.
            SettaggiGlobali.FileIni = DirProgramma + "welveVan.INI";

            // A single reader is opened here and used for every read below, until Dispose after
            // the EXPDXF section.
            FileIni = new welveVan.Varie.FileIni(SettaggiGlobali.FileIni, 200);

            SettaggiGlobali.Lavoro = FileIni.LeggiStringa("GENERAL", "Work", "WELVEVAN");
            SettaggiGlobali.PFSep = FileIni.LeggiStringa("GENERAL", "PFSep", "|");
            SettaggiGlobali.PFCodeLanguage = FileIni.LeggiStringa("GENERAL", "Language", "ITA");
            // Here only a stored value of 1 counts as true: SD=1 gives true, while SD=0 or SD=2
            // give false. SalvaImpostazioni does not write SD, so this value changes only by
            // editing the file.
            SettaggiGlobali.UtilizzoSD = (FileIni.LeggiInt("GENERAL", "SD", 1) == 1) ? true : false;
            SettaggiGlobali.VisualizzaSessagesimali = FileIni.LeggiBool("GENERAL", "SESSAGESIM", false);
            SettaggiGlobali.LastModalitaInput = FileIni.LeggiInt("GENERAL", "LMI", 5);
            SettaggiGlobali.ConnessioneAutomatica = (FileIni.LeggiInt("GENERAL", "Conn", 1) == 1) ? true : false;
            SettaggiGlobali.StatoMenuZoom = FileIni.LeggiInt("GENERAL", "LastMenuZoom", 4);
            SettaggiGlobali.StatoMenuInterroga = FileIni.LeggiInt("GENERAL", "LastMenuAsk", 2);
            SettaggiGlobali.StatoMenuNuoviPunti = FileIni.LeggiInt("GENERAL", "LastMenuNewPt", 0);
            // Directory defaults are built from DirProgramma, so a missing key puts that folder
            // under the program folder. With C:\App\, an absent DirWork gives C:\App\Dati\. A
            // value present in the file is used as stored, with no separator added.
            SettaggiGlobali.DirLavori = FileIni.LeggiStringa("DIRECTORY", "DirWork", SettaggiGlobali.DirProgramma + "Dati\\");
            SettaggiGlobali.DirLavoriBackup = FileIni.LeggiStringa("DIRECTORY", "DirWorkBak", SettaggiGlobali.DirProgramma + "Bak\\");
            SettaggiGlobali.DirFileStrum = FileIni.LeggiStringa("DIRECTORY", "DirFileStrum", SettaggiGlobali.DirProgramma + "RAW Strumento");
            SettaggiGlobali.DirDisegni = FileIni.LeggiStringa("DIRECTORY", "DirDisegni", SettaggiGlobali.DirProgramma + "Disegni\\");
            SettaggiGlobali.DirFilePregeo = FileIni.LeggiStringa("DIRECTORY", "DirPregeo", SettaggiGlobali.DirProgramma + "Pregeo\\");
            SettaggiGlobali.DirFileAscii = FileIni.LeggiStringa("DIRECTORY", "DirAscii", SettaggiGlobali.DirProgramma + "OutTxt\\");
            SettaggiGlobali.DirFilepfCAD = FileIni.LeggiStringa("DIRECTORY", "DirpfCAD", SettaggiGlobali.DirProgramma + "selviTra Catasto\\");
            SettaggiGlobali.DirImgRaster = FileIni.LeggiStringa("DIRECTORY", "DirRaster", SettaggiGlobali.DirProgramma + "Raster\\");
            SettaggiGlobali.DirDrv = FileIni.LeggiStringa("DIRECTORY", "DirDrv", SettaggiGlobali.DirProgramma + "Drv\\");
            SettaggiGlobali.DirTAF = FileIni.LeggiStringa("DIRECTORY", "DirTAF", SettaggiGlobali.DirProgramma + "TAF\\");
            SettaggiGlobali.DirMisurate = FileIni.LeggiStringa("DIRECTORY", "DirMisurate", SettaggiGlobali.DirProgramma + "Misurate\\");
            SettaggiGlobali.DirTMP = FileIni.LeggiStringa("DIRECTORY", "DirTmp", SettaggiGlobali.DirProgramma + "Dati\\Tmp\\");
            // When the key is absent, DirMonografie is the program folder itself rather than a
            // subfolder.
            SettaggiGlobali.DirMonografie = FileIni.LeggiStringa("DIRECTORY", "DirMonografie", SettaggiGlobali.DirProgramma);
            SettaggiGlobali.DirSupport = SettaggiGlobali.DirProgramma + "Support\\";
            SettaggiGlobali.NomeStru = FileIni.LeggiStringa("STRUM", "NomeStru", "");
            SettaggiGlobali.OldNStru = FileIni.LeggiStringa("STRUM", "OldNStru", "");
            SettaggiGlobali.NotaStru = FileIni.LeggiStringa("STRUM", "NotaStru", "");
            SettaggiGlobali.TRegStru = FileIni.LeggiStringa("STRUM", "TRegStru", "");
            SettaggiGlobali.CodeStru = FileIni.LeggiStringa("STRUM", "CodeStru", "");
            SettaggiGlobali.Param = FileIni.LeggiStringa("STRUM", "Param", "");
            SettaggiGlobali.VediSet = FileIni.LeggiStringa("STRUM", "VediSet", "");
            SettaggiGlobali.ModalitàImportDiretto = FileIni.LeggiInt("STRUM", "ModImport", 2);
            SettaggiGlobali.ModalitàImportZenith = FileIni.LeggiInt("STRUM", "ModImpZen", 0);
            SettaggiGlobali.NumSecondiIndervalloInterrStrum = FileIni.LeggiInt("STRUM", "IntervalImport", 10);
            // Instrument communication parameters go into IterazioneStrumento.ParametriStrumento,
            // not into this class. Each key from Sezione to ModalTracc has a matching write in
            // SalvaImpostazioni.
            IterazioneStrumento.ParametriStrumento.NumSezione = FileIni.LeggiStringa("STRUM", "Sezione", "");
            IterazioneStrumento.ParametriStrumento.Group = FileIni.LeggiStringa("STRUM", "Group", "");
            IterazioneStrumento.ParametriStrumento.Titolo = FileIni.LeggiStringa("STRUM", "Titolo", "");
            IterazioneStrumento.ParametriStrumento.Porta = FileIni.LeggiStringa("STRUM", "Porta", "");
            IterazioneStrumento.ParametriStrumento.Velocita = FileIni.LeggiStringa("STRUM", "Velocita", "");
            IterazioneStrumento.ParametriStrumento.BitDati = FileIni.LeggiStringa("STRUM", "BitDati", "");
            IterazioneStrumento.ParametriStrumento.Parita = FileIni.LeggiStringa("STRUM", "Parita", "");
            IterazioneStrumento.ParametriStrumento.BitStop = FileIni.LeggiStringa("STRUM", "BitStop", "");
            IterazioneStrumento.ParametriStrumento.Timeout = FileIni.LeggiStringa("STRUM", "TimeOut", "");
            IterazioneStrumento.ParametriStrumento.Descr = FileIni.LeggiStringa("STRUM", "Descr", "");
            IterazioneStrumento.ParametriStrumento.FImm = FileIni.LeggiStringa("STRUM", "FImm", "");
            IterazioneStrumento.ParametriStrumento.FlX = FileIni.LeggiStringa("STRUM", "FlX", "");
            IterazioneStrumento.ParametriStrumento.FlDxR = FileIni.LeggiStringa("STRUM", "FlDxR", "");
            IterazioneStrumento.ParametriStrumento.FlxTS = FileIni.LeggiStringa("STRUM", "FlxTS", "");
            IterazioneStrumento.ParametriStrumento.Sfl = FileIni.LeggiStringa("STRUM", "Sfl", "");
            IterazioneStrumento.ParametriStrumento.DNL = FileIni.LeggiStringa("STRUM", "DNL", "");
            IterazioneStrumento.ParametriStrumento.DS = FileIni.LeggiStringa("STRUM", "DS", "");
            IterazioneStrumento.ParametriStrumento.Protocollo = FileIni.LeggiStringa("STRUM", "Protoc", "");
            IterazioneStrumento.ParametriStrumento.DimLinea = FileIni.LeggiStringa("STRUM", "DimLinea", "");
            IterazioneStrumento.ParametriStrumento.Sif = FileIni.LeggiStringa("STRUM", "Sif", "");
            IterazioneStrumento.ParametriStrumento.Sff = FileIni.LeggiStringa("STRUM", "Sff", "");
            // The field esl is stored under the key els, both here and in SalvaImpostazioni, so
            // the file keeps the key name els.
            IterazioneStrumento.ParametriStrumento.esl = FileIni.LeggiStringa("STRUM", "els", "");
            IterazioneStrumento.ParametriStrumento.ans = FileIni.LeggiStringa("STRUM", "ans", "");
            IterazioneStrumento.ParametriStrumento.sda1 = FileIni.LeggiStringa("STRUM", "sda1", "");
            IterazioneStrumento.ParametriStrumento.scon1 = FileIni.LeggiStringa("STRUM", "scon1", "");
            IterazioneStrumento.ParametriStrumento.sda2 = FileIni.LeggiStringa("STRUM", "sda2", "");
            IterazioneStrumento.ParametriStrumento.scon2 = FileIni.LeggiStringa("STRUM", "scon2", "");
            IterazioneStrumento.ParametriStrumento.ModalTracc = FileIni.LeggiInt("STRUM", "ModalTracc", 5);

            // SouthBiosVer is read here, but SalvaImpostazioni writes no matching key, so its
            // value always comes from the file or from the default 1.
            IterazioneStrumento.ParametriStrumento.SouthBiosVer= FileIni.LeggiInt("STRUM", "SouthBiosVer", 1);
            SettaggiGlobali.MarcaImpostata = FileIni.LeggiInt("INFO", "MStru", 0);
            SettaggiGlobali.StrumImpostato = FileIni.LeggiInt("INFO", "NStru", 0);
            SettaggiGlobali.EstensioneStrumento = FileIni.LeggiStringa("INFO", "Esten", "TXT");
            SettaggiGlobali.DimCarattereEdita = FileIni.LeggiInt("INFO", "DimCharEdit", 9);
            SettaggiGlobali.NomeTracciato = FileIni.LeggiStringa("INFO", "Tracc", "Seleziona");
            SettaggiGlobali.ECodeTracciato = FileIni.LeggiStringa("INFO", "ECode", "");
            // INFO/Param and STRUM/Param are separate keys in different sections. This one feeds
            // ParamTracciato, and the STRUM one feeds Param.
            SettaggiGlobali.ParamTracciato = FileIni.LeggiStringa("INFO", "Param", "");
            // The GRAPHICS flags use Convert.ToBoolean, where any nonzero value is true, so
            // ShowName=2 gives true. The same 2 under a key read with the == 1 test gives false.
            // Both kinds are saved as 1 or 0, so values written by SalvaImpostazioni read back the
            // same either way.
            SettaggiGlobali.Grp_Nome = Convert.ToBoolean(FileIni.LeggiInt("GRAPHICS", "ShowName", 1));
            SettaggiGlobali.Grp_Nota = Convert.ToBoolean(FileIni.LeggiInt("GRAPHICS", "ShowNote", 0));
            SettaggiGlobali.Grp_Quota = Convert.ToBoolean(FileIni.LeggiInt("GRAPHICS", "ShowQuote", 0));
            SettaggiGlobali.Grp_Scala = Convert.ToBoolean(FileIni.LeggiInt("GRAPHICS", "ShowScale", 1));
            SettaggiGlobali.GrpParametri = FileIni.LeggiStringa("GRAPHICS", "Paramet", "200");
            SettaggiGlobali.Grp_LinOss = Convert.ToBoolean(FileIni.LeggiInt("GRAPHICS", "LineObs", 0));
            SettaggiGlobali.Grp_StAvStIn = Convert.ToBoolean(FileIni.LeggiInt("GRAPHICS", "StaFoRe", 1));

            // GENERAL/NumALSU goes to Protezione.SavedCodAttiva, and SalvaImpostazioni writes it
            // back from there.
            Protezione.SavedCodAttiva = FileIni.LeggiInt("GENERAL", "NumALSU", 0);
            // DatiApplicazione.WebSite changes only when the key holds a non-empty string;
            // otherwise it keeps whatever value it already had. The key is read twice, once to
            // test it and once to assign it.
            if (FileIni.LeggiStringa("GENERAL", "WebSite", "") != "") DatiApplicazione.WebSite = FileIni.LeggiStringa("GENERAL", "WebSite", "");
            SettaggiGlobali.AcIntAv = (FileIni.LeggiInt("SOLUTORE", "AcIntAv", 1) == 1) ? true : false;
            SettaggiGlobali.AcIntInv = (FileIni.LeggiInt("SOLUTORE", "AcIntInv", 0) == 1) ? true : false;
            SettaggiGlobali.ScartiCopieRib = (FileIni.LeggiInt("SOLUTORE", "ScartiCopieRib", 1) == 1) ? true : false;
            SettaggiGlobali.ScartiRib = (FileIni.LeggiInt("SOLUTORE", "ScartiRib", 1) == 1) ? true : false;
            SettaggiGlobali.ScartiStaz = (FileIni.LeggiInt("SOLUTORE", "ScartiStat", 1) == 1) ? true : false;
            SettaggiGlobali.FaiTipo = (FileIni.LeggiInt("SOLUTORE", "FaiTipo", 0) == 1) ? true : false;
            SettaggiGlobali.MediaRib = (FileIni.LeggiInt("SOLUTORE", "MediaRib", 1) == 1) ? true : false;
            SettaggiGlobali.CBRipHPrisma = (FileIni.LeggiInt("SOLUTORE", "CBRipHPrisma", 1) == 1) ? true : false;
            SettaggiGlobali.CBRipHStrum = (FileIni.LeggiInt("SOLUTORE", "CBRipHStrum", 1) == 1) ? true : false;
            SettaggiGlobali.ForzaLocali = (FileIni.LeggiInt("SOLUTORE", "ForzaLocali", 0) == 1) ? true : false;
            SettaggiGlobali.Poligonale = (FileIni.LeggiInt("SOLUTORE", "Poligonale", 0) == 1) ? true : false;
            SettaggiGlobali.TriangFiduciale = (FileIni.LeggiInt("SOLUTORE", "TriangFiduc", 0) == 1) ? true : false;
            // Nord1, Est1, Quota1 and Rot1 are read with the final argument 3, and
            // SalvaImpostazioni passes the same 3 when writing them. The EXPDXF values pair 1 with
            // 1 in the same way, so changing one side means changing the other.
            SettaggiGlobali.Nord1 = FileIni.LeggiDouble("SOLUTORE", "Nord1", 0, 3);
            SettaggiGlobali.Est1 = FileIni.LeggiDouble("SOLUTORE", "Est1", 0, 3);
            SettaggiGlobali.Quota1 = FileIni.LeggiDouble("SOLUTORE", "Quota1", 0, 3);
            SettaggiGlobali.Rot1 = FileIni.LeggiDouble("SOLUTORE", "Rot1", 0, 3);
            // Linea0 and Linea9 are kept as whole |-separated strings. Nothing in this class
            // splits or checks their fields.
            SettaggiGlobali.PregeoLinea0 = FileIni.LeggiStringa("PREGEO", "Linea0", "0|01012005|1|A000|0010|56|ROSSI MARIO|GEOMETRA|VERONA|");
            SettaggiGlobali.PregeoLinea9 = FileIni.LeggiStringa("PREGEO", "Linea9", "9|0|10|100|0|8.00-G|FR|STAZIONE TOTALE|");
            SettaggiGlobali.GraficiAltimetria = (FileIni.LeggiInt("GRAFICA", "Altimetria", 1) == 1) ? true : false;
            SettaggiGlobali.GraficiEtichetta = (FileIni.LeggiInt("GRAFICA", "Etichetta", 1) == 1) ? true : false;

            //Impostazioni Export DXF
            SettaggiGlobali.DatiExportDXF.DatiExpDXF[0].Nome = FileIni.LeggiDouble("EXPDXF", "Nome1", 0.3, 1);
            SettaggiGlobali.DatiExportDXF.DatiExpDXF[0].Quota = FileIni.LeggiDouble("EXPDXF", "Quota1", 0.3, 1);
            SettaggiGlobali.DatiExportDXF.DatiExpDXF[0].Nota = FileIni.LeggiDouble("EXPDXF", "Nota1", 0.3, 1);

            // The defaults differ per row: row 0 uses 0.3 for all three values, row 1 uses 0, 3
            // and 1.5, and row 2 uses 1 for all.
            SettaggiGlobali.DatiExportDXF.DatiExpDXF[1].Nome = FileIni.LeggiDouble("EXPDXF", "Nome2", 0, 1);
            SettaggiGlobali.DatiExportDXF.DatiExpDXF[1].Quota = FileIni.LeggiDouble("EXPDXF", "Quota2", 3, 1);
            SettaggiGlobali.DatiExportDXF.DatiExpDXF[1].Nota = FileIni.LeggiDouble("EXPDXF", "Nota2", 1.5, 1);

            SettaggiGlobali.DatiExportDXF.DatiExpDXF[2].Nome = FileIni.LeggiDouble("EXPDXF", "Nome3", 1, 1);
            SettaggiGlobali.DatiExportDXF.DatiExpDXF[2].Quota = FileIni.LeggiDouble("EXPDXF", "Quota3", 1, 1);
            SettaggiGlobali.DatiExportDXF.DatiExpDXF[2].Nota = FileIni.LeggiDouble("EXPDXF", "Nota3", 1, 1);

            // The INI reader is disposed before InMode.inf is opened. Every INI value has already
            // been copied into fields by this point.
            FileIni.Dispose();




            // InMode.inf must exist in the program folder. It is opened without an existence check
            // or try, so if it is missing, StreamReader throws FileNotFoundException out of this
            // method before CaricaNote runs.
            StreamReader FileModI = new StreamReader(SettaggiGlobali.DirProgramma + "InMode.inf");
            string SLine = "";
            int IndInMode = 0;
            bool Dentro = false;

            // Only lines strictly between the [#<MODINPUT] and [#MODINPUT>] markers are parsed.
            // The markers themselves and any lines outside them are skipped, and several such
            // blocks may appear in the file.
            while ((SLine = FileModI.ReadLine()) != null)
            {
                if (SLine == "[#<MODINPUT]") Dentro = true;
                else
                    if (SLine == "[#MODINPUT>]") Dentro = false;
                else
                    if (Dentro == true)
                    {
                        IndInMode = Convert.ToInt32(Stringhe.TokenF(SLine, "|", 1));
                        SettaggiGlobali.InMode[IndInMode] = Stringhe.TokenF(SLine, "|", 2);
                    }
            }

            IndInMode = 0;
            FileModI.Close();

            // The notes are loaded last because CaricaNote builds its path from DirProgramma,
            // which is set at the start of this method. CaricaNote also resets IndiceNote, so a
            // second load replaces the notes instead of adding to them.
            CaricaNote();
        }
        /// <summary>
        /// Does nothing when DATATRANSFER.INI is absent from DirDrv. DirDrv comes from
        /// CaricaImpostazioni, so this must be called after it.
        /// </summary>
        public static void CaricaDatiInterrStrum()
        {
            if (File.Exists(DirDrv + "DATATRANSFER.INI"))
            {
                StreamReader DatiTransfer = new StreamReader(DirDrv + "DATATRANSFER.INI");

                string sLine = "";
                string StrIf = "";
                // Any exception in the scan ends it and is swallowed. This includes a line shorter
                // than its removal count, or the file ending inside a block, where ReadLine
                // returns null. Entries added before the exception stay in the list.
                try
                {
                    while ((sLine = DatiTransfer.ReadLine()) != null)
                    {
                        // A section header starts a fixed block: the header and the nine lines
                        // after it are consumed together. Other lines are skipped.
                        if (sLine.StartsWith("[Sezione"))
                        {
                            // Drops the last character, then the first eight, which is the length
                            // of [Sezione. So [Sezione3] becomes [Sezione3 and then 3, and StrIf
                            // starts as 3|.
                            sLine = sLine.Substring(0, sLine.Length - 1);
                            StrIf = sLine.Remove(0, 8) + "|";

                            // Each of the next nine lines loses a fixed count of leading
                            // characters (7, 4, 3, 4, 5, 5, 4, 5 and 4 in turn), and the rest is
                            // appended with a trailing |. The counts depend on position only, so
                            // these lines must appear in exactly this order right after the
                            // header.
                            sLine = DatiTransfer.ReadLine();
                            StrIf = StrIf + sLine.Remove(0, 7) + "|";
                            sLine = DatiTransfer.ReadLine();
                            StrIf = StrIf + sLine.Remove(0, 4) + "|";
                            sLine = DatiTransfer.ReadLine();
                            StrIf = StrIf + sLine.Remove(0, 3) + "|";
                            sLine = DatiTransfer.ReadLine();
                            StrIf = StrIf + sLine.Remove(0, 4) + "|";
                            sLine = DatiTransfer.ReadLine();
                            StrIf = StrIf + sLine.Remove(0, 5) + "|";
                            sLine = DatiTransfer.ReadLine();
                            StrIf = StrIf + sLine.Remove(0, 5) + "|";
                            sLine = DatiTransfer.ReadLine();
                            StrIf = StrIf + sLine.Remove(0, 4) + "|";
                            sLine = DatiTransfer.ReadLine();
                            StrIf = StrIf + sLine.Remove(0, 5) + "|";
                            sLine = DatiTransfer.ReadLine();
                            StrIf = StrIf + sLine.Remove(0, 4) + "|";
                            // The stored entry has ten fields, the section number followed by the
                            // nine values, each ending in |, for example 3|a|b|c|d|e|f|g|h|i|.
                            SettaggiGlobali.ListaStrumInterrogabili.Add(StrIf);
                        }
                    }
                    DatiTransfer.Close();
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Rewrites Note.txt in full from Nota[0] to Nota[IndiceNote-1], one line each, in the
        /// format CaricaNote parses. This StreamWriter constructor replaces any existing file, so
        /// with IndiceNote at 0 the file ends up empty.
        /// </summary>
        public static void SalvaNuovaNota()
        {
            StreamWriter Note = new StreamWriter(SettaggiGlobali.DirProgramma + "Note.txt");
            for (int i = 0; i < SettaggiGlobali.IndiceNote; i++)
            {
                Note.WriteLine(String.Format("{0}:{1}", SettaggiGlobali.Nota[i].Tipologia, SettaggiGlobali.Nota[i].Nota));
            }
            Note.Close();
        }
        /// <summary>
        /// A missing Note.txt only shows a message and leaves IndiceNote at 0, so Nota is treated
        /// as empty and no exception is raised.
        /// </summary>
        public static void CaricaNote()
        {
            SettaggiGlobali.IndiceNote = 0;
            if (!File.Exists(SettaggiGlobali.DirProgramma + "Note.txt"))
            {
                MessageBox.Show(Trd.Trad("Impossibile caricare le note: file mancante£Unable to load Notes: missing file"), DatiApplicazione.Titolo);
            }
            else
            {
                string Line;
                StreamReader Note = new StreamReader(SettaggiGlobali.DirProgramma + "Note.txt");
                while ((Line = Note.ReadLine()) != null)
                {
                    // A line is kept only when it is non-empty and both the first and second
                    // :-separated fields that TokenF returns are non-empty; the single & evaluates
                    // all three tests. So 2:Fence is stored, while a blank line is skipped.
                    if (Line != "" & Stringhe.TokenF(Line, ":", 1) != "" & Stringhe.TokenF(Line, ":", 2) != "")
                    {
                        // IndiceNote grows only for accepted lines, so skipped lines leave no gaps
                        // in Nota, and the next accepted line lands in the next slot.
                        SettaggiGlobali.Nota[SettaggiGlobali.IndiceNote].Tipologia = Stringhe.ToInt(Stringhe.TokenF(Line, ":", 1));
                        SettaggiGlobali.Nota[SettaggiGlobali.IndiceNote].Nota = Stringhe.TokenF(Line, ":", 2);
                        SettaggiGlobali.IndiceNote++;
                    }
                }
                Note.Close();
            }
        }
        /// <summary>
        /// Writes the current static values back to the path held in FileIni, which
        /// CaricaImpostazioni sets, so a load must come before a save. Booleans are stored as 1 or
        /// 0, except VisualizzaSessagesimali, which goes through ScriviBool to match its LeggiBool
        /// read.
        /// </summary>
        public static void SalvaImpostazioni()
        {
            // Only the keys written here change in welveVan.INI. Any key this method does not
            // write keeps whatever value is already in the file.
            welveVan.Varie.FileIni FileIni = new welveVan.Varie.FileIni(SettaggiGlobali.FileIni, 200);
            FileIni.ScriviStringa("GENERAL", "Work", SettaggiGlobali.Lavoro);
            FileIni.ScriviStringa("GENERAL", "PFSep", SettaggiGlobali.PFSep);
            FileIni.ScriviStringa("GENERAL", "Language", SettaggiGlobali.PFCodeLanguage);
            FileIni.ScriviBool("GENERAL", "SESSAGESIM", SettaggiGlobali.VisualizzaSessagesimali);
            FileIni.ScriviInt("GENERAL", "LMI", SettaggiGlobali.LastModalitaInput);
            FileIni.ScriviInt("GENERAL", "Conn", (SettaggiGlobali.ConnessioneAutomatica) ? 1 : 0);
            FileIni.ScriviInt("GENERAL", "LastMenuZoom", SettaggiGlobali.StatoMenuZoom);
            FileIni.ScriviInt("GENERAL", "LastMenuAsk", SettaggiGlobali.StatoMenuInterroga);
            FileIni.ScriviInt("GENERAL", "LastMenuNewPt", SettaggiGlobali.StatoMenuNuoviPunti);
            FileIni.ScriviStringa("DIRECTORY", "DirWork", SettaggiGlobali.DirLavori);
            FileIni.ScriviStringa("DIRECTORY", "DirWorkBak", SettaggiGlobali.DirLavoriBackup);
            FileIni.ScriviStringa("DIRECTORY", "DirFileStrum", SettaggiGlobali.DirFileStrum);
            FileIni.ScriviStringa("DIRECTORY", "DirDisegni", SettaggiGlobali.DirDisegni);
            FileIni.ScriviStringa("DIRECTORY", "DirPregeo", SettaggiGlobali.DirFilePregeo);
            FileIni.ScriviStringa("DIRECTORY", "DirAscii", SettaggiGlobali.DirFileAscii);
            FileIni.ScriviStringa("DIRECTORY", "DirpfCAD", SettaggiGlobali.DirFilepfCAD);
            FileIni.ScriviStringa("DIRECTORY", "DirRaster", SettaggiGlobali.DirImgRaster);
            FileIni.ScriviStringa("DIRECTORY", "DirTmp", SettaggiGlobali.DirTMP);
            FileIni.ScriviStringa("DIRECTORY", "DirDrv", SettaggiGlobali.DirDrv);
            FileIni.ScriviStringa("DIRECTORY", "DirTAF", SettaggiGlobali.DirTAF);
            FileIni.ScriviStringa("DIRECTORY", "DirMisurate", SettaggiGlobali.DirMisurate);
            FileIni.ScriviStringa("DIRECTORY", "DirMonografie", SettaggiGlobali.DirMonografie);

            // A second, small INI at \Windows\welveVan.ini records the running version and the
            // program folder, separate from the main settings file.
            welveVan.Varie.FileIni WIni = new welveVan.Varie.FileIni("\\Windows\\welveVan.ini", 20);
            // The path \Windows\welveVan.ini has no drive letter, so Windows resolves it against
            // the root of the current drive.
            System.Reflection.Assembly Asbl = System.Reflection.Assembly.GetExecutingAssembly();
            // Assembly.ToString gives the full name, in the form Name, Version=a.b.c.d,
            // Culture=..., PublicKeyToken=.... Field 2 on commas is " Version=a.b.c.d", and field
            // 2 of that on = is a.b.c.d after Trim.
            string VERSIONE = Stringhe.TokenF(Asbl.ToString(), ",", 2);
            VERSIONE = Stringhe.TokenF(VERSIONE, "=", 2).Trim();
            WIni.ScriviStringa("INFO", "Version", VERSIONE);
            WIni.ScriviStringa("DIRECTORY", "DirProgramma", SettaggiGlobali.DirProgramma);

            // The second INI object is disposed here, while the main FileIni stays in use for the
            // INFO, STRUM, GRAPHICS and later sections below.
            WIni.Dispose();

            FileIni.ScriviInt("INFO", "MStru", SettaggiGlobali.MarcaImpostata);
            FileIni.ScriviInt("INFO", "NStru", SettaggiGlobali.StrumImpostato);
            FileIni.ScriviStringa("INFO", "Esten", SettaggiGlobali.EstensioneStrumento);
            FileIni.ScriviInt("INFO", "DimCharEdit", SettaggiGlobali.DimCarattereEdita);
            FileIni.ScriviStringa("INFO", "Tracc", SettaggiGlobali.NomeTracciato);
            FileIni.ScriviStringa("INFO", "ECode", SettaggiGlobali.ECodeTracciato);
            FileIni.ScriviStringa("INFO", "Param", SettaggiGlobali.ParamTracciato);

            FileIni.ScriviStringa("STRUM", "NomeStru", SettaggiGlobali.NomeStru);
            FileIni.ScriviStringa("STRUM", "OldNStru", SettaggiGlobali.OldNStru);
            FileIni.ScriviStringa("STRUM", "NotaStru", SettaggiGlobali.NotaStru);
            FileIni.ScriviStringa("STRUM", "TRegStru", SettaggiGlobali.TRegStru);
            FileIni.ScriviStringa("STRUM", "CodeStru", SettaggiGlobali.CodeStru);
            FileIni.ScriviStringa("STRUM", "Param", SettaggiGlobali.Param);
            FileIni.ScriviStringa("STRUM", "VediSet", SettaggiGlobali.VediSet);
            FileIni.ScriviInt("STRUM", "ModImport", SettaggiGlobali.ModalitàImportDiretto);
            FileIni.ScriviInt("STRUM", "ModImpZen", SettaggiGlobali.ModalitàImportZenith);
            FileIni.ScriviInt("STRUM", "IntervalImport", SettaggiGlobali.NumSecondiIndervalloInterrStrum);

            // The order of these writes does not matter to the reads, which look keys up by
            // section and name. What matters is that each key name stays identical to the one
            // CaricaImpostazioni reads.
            FileIni.ScriviStringa("STRUM", "Sezione", IterazioneStrumento.ParametriStrumento.NumSezione);
            FileIni.ScriviStringa("STRUM", "Group", IterazioneStrumento.ParametriStrumento.Group);
            FileIni.ScriviStringa("STRUM", "Titolo", IterazioneStrumento.ParametriStrumento.Titolo);
            FileIni.ScriviStringa("STRUM", "Porta", IterazioneStrumento.ParametriStrumento.Porta);
            FileIni.ScriviStringa("STRUM", "Velocita", IterazioneStrumento.ParametriStrumento.Velocita);
            FileIni.ScriviStringa("STRUM", "BitDati", IterazioneStrumento.ParametriStrumento.BitDati);
            FileIni.ScriviStringa("STRUM", "Parita", IterazioneStrumento.ParametriStrumento.Parita);
            FileIni.ScriviStringa("STRUM", "BitStop", IterazioneStrumento.ParametriStrumento.BitStop);
            FileIni.ScriviStringa("STRUM", "TimeOut", IterazioneStrumento.ParametriStrumento.Timeout);
            FileIni.ScriviStringa("STRUM", "Descr", IterazioneStrumento.ParametriStrumento.Descr);
            FileIni.ScriviStringa("STRUM", "FImm", IterazioneStrumento.ParametriStrumento.FImm);
            FileIni.ScriviStringa("STRUM", "FlX", IterazioneStrumento.ParametriStrumento.FlX);
            FileIni.ScriviStringa("STRUM", "FlDxR", IterazioneStrumento.ParametriStrumento.FlDxR);
            FileIni.ScriviStringa("STRUM", "FlxTS", IterazioneStrumento.ParametriStrumento.FlxTS);
            FileIni.ScriviStringa("STRUM", "Sfl", IterazioneStrumento.ParametriStrumento.Sfl);
            FileIni.ScriviStringa("STRUM", "DNL", IterazioneStrumento.ParametriStrumento.DNL);
            FileIni.ScriviStringa("STRUM", "DS", IterazioneStrumento.ParametriStrumento.DS);
            FileIni.ScriviStringa("STRUM", "Protoc", IterazioneStrumento.ParametriStrumento.Protocollo);
            FileIni.ScriviStringa("STRUM", "DimLinea", IterazioneStrumento.ParametriStrumento.DimLinea);
            FileIni.ScriviStringa("STRUM", "Sif", IterazioneStrumento.ParametriStrumento.Sif);
            FileIni.ScriviStringa("STRUM", "Sff", IterazioneStrumento.ParametriStrumento.Sff);
            FileIni.ScriviStringa("STRUM", "els", IterazioneStrumento.ParametriStrumento.esl);
            FileIni.ScriviStringa("STRUM", "ans", IterazioneStrumento.ParametriStrumento.ans);
            FileIni.ScriviStringa("STRUM", "sda1", IterazioneStrumento.ParametriStrumento.sda1);
            FileIni.ScriviStringa("STRUM", "scon1", IterazioneStrumento.ParametriStrumento.scon1);
            FileIni.ScriviStringa("STRUM", "sda2", IterazioneStrumento.ParametriStrumento.sda2);
            FileIni.ScriviStringa("STRUM", "scon2", IterazioneStrumento.ParametriStrumento.scon2);
            FileIni.ScriviInt("STRUM", "ModalTracc", IterazioneStrumento.ParametriStrumento.ModalTracc);

            // Convert.ToInt32 on a bool gives 1 or 0, the same result as the ?: form used for
            // LineObs and StaFoRe.
            FileIni.ScriviInt("GRAPHICS", "ShowName", Convert.ToInt32(SettaggiGlobali.Grp_Nome));
            FileIni.ScriviInt("GRAPHICS", "ShowNote", Convert.ToInt32(SettaggiGlobali.Grp_Nota));
            FileIni.ScriviInt("GRAPHICS", "ShowQuote", Convert.ToInt32(SettaggiGlobali.Grp_Quota));
            FileIni.ScriviInt("GRAPHICS", "ShowScale", Convert.ToInt32(SettaggiGlobali.Grp_Scala));
            FileIni.ScriviInt("GRAPHICS", "LineObs", (SettaggiGlobali.Grp_LinOss) ? 1 : 0);
            FileIni.ScriviInt("GRAPHICS", "StaFoRe", (SettaggiGlobali.Grp_StAvStIn) ? 1 : 0);
            FileIni.ScriviStringa("GRAPHICS", "Paramet", SettaggiGlobali.GrpParametri);

            FileIni.ScriviInt("GENERAL", "NumALSU", Protezione.SavedCodAttiva);
            // WebSite is always written, even when empty. An empty value is then ignored on the
            // next load, which leaves DatiApplicazione.WebSite at the value it already had.
            FileIni.ScriviStringa("GENERAL", "WebSite", DatiApplicazione.WebSite);
            FileIni.ScriviInt("SOLUTORE", "AcIntAv", (SettaggiGlobali.AcIntAv) ? 1 : 0);
            FileIni.ScriviInt("SOLUTORE", "AcIntInv", (SettaggiGlobali.AcIntInv) ? 1 : 0);
            FileIni.ScriviInt("SOLUTORE", "ScartiCopieRib", (SettaggiGlobali.ScartiCopieRib) ? 1 : 0);
            FileIni.ScriviInt("SOLUTORE", "ScartiRib", (SettaggiGlobali.ScartiRib) ? 1 : 0);
            FileIni.ScriviInt("SOLUTORE", "ScartiStat", (SettaggiGlobali.ScartiStaz) ? 1 : 0);
            FileIni.ScriviInt("SOLUTORE", "FaiTipo", (SettaggiGlobali.FaiTipo) ? 1 : 0);
            FileIni.ScriviInt("SOLUTORE", "MediaRib", (SettaggiGlobali.MediaRib) ? 1 : 0);
            FileIni.ScriviInt("SOLUTORE", "CBRipHPrisma", (SettaggiGlobali.CBRipHPrisma) ? 1 : 0);
            FileIni.ScriviInt("SOLUTORE", "CBRipHStrum", (SettaggiGlobali.CBRipHStrum) ? 1 : 0);
            FileIni.ScriviInt("SOLUTORE", "ForzaLocali", (SettaggiGlobali.ForzaLocali) ? 1 : 0);
            FileIni.ScriviDouble("SOLUTORE", "Nord1", SettaggiGlobali.Nord1, 3);
            FileIni.ScriviDouble("SOLUTORE", "Est1", SettaggiGlobali.Est1, 3);
            FileIni.ScriviDouble("SOLUTORE", "Quota1", SettaggiGlobali.Quota1, 3);
            FileIni.ScriviDouble("SOLUTORE", "Rot1", SettaggiGlobali.Rot1, 3);
            FileIni.ScriviInt("SOLUTORE", "Poligonale", (SettaggiGlobali.Poligonale) ? 1 : 0);
            FileIni.ScriviInt("SOLUTORE", "TriangFiduc", (SettaggiGlobali.TriangFiduciale) ? 1 : 0);
            FileIni.ScriviStringa("PREGEO", "Linea0", SettaggiGlobali.PregeoLinea0);
            FileIni.ScriviStringa("PREGEO", "Linea9", SettaggiGlobali.PregeoLinea9);
            FileIni.ScriviInt("GRAFICA", "Altimetria", (SettaggiGlobali.GraficiAltimetria) ? 1 : 0);
            FileIni.ScriviInt("GRAFICA", "Etichetta", (SettaggiGlobali.GraficiEtichetta) ? 1 : 0);
            // Row n of DatiExpDXF goes to the keys with suffix n+1, mirroring the EXPDXF reads, so
            // row 0 is saved as Nome1, Quota1 and Nota1.
            FileIni.ScriviDouble("EXPDXF", "Nome1", SettaggiGlobali.DatiExportDXF.DatiExpDXF[0].Nome, 1);
            FileIni.ScriviDouble("EXPDXF", "Quota1", SettaggiGlobali.DatiExportDXF.DatiExpDXF[0].Quota, 1);
            FileIni.ScriviDouble("EXPDXF", "Nota1", SettaggiGlobali.DatiExportDXF.DatiExpDXF[0].Nota, 1);

            FileIni.ScriviDouble("EXPDXF", "Nome2", SettaggiGlobali.DatiExportDXF.DatiExpDXF[1].Nome, 1);
            FileIni.ScriviDouble("EXPDXF", "Quota2", SettaggiGlobali.DatiExportDXF.DatiExpDXF[1].Quota, 1);
            FileIni.ScriviDouble("EXPDXF", "Nota2", SettaggiGlobali.DatiExportDXF.DatiExpDXF[1].Nota, 1);

            FileIni.ScriviDouble("EXPDXF", "Nome3", SettaggiGlobali.DatiExportDXF.DatiExpDXF[2].Nome, 1);
            FileIni.ScriviDouble("EXPDXF", "Quota3", SettaggiGlobali.DatiExportDXF.DatiExpDXF[2].Quota, 1);
            FileIni.ScriviDouble("EXPDXF", "Nota3", SettaggiGlobali.DatiExportDXF.DatiExpDXF[2].Nota, 1);



            FileIni.Dispose();
        }
    }
}
