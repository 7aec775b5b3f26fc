using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using welveVan.Strumento;
using welveVan.Varie;

namespace welveVan
{
    /// <summary>
    /// Static state and protocol handling for the connected total station. Every member is static,
    /// so one instrument is handled at a time, and these fields carry state from one reply to the
    /// next.
    /// </summary>
    public class IterazioneStrumento
    {
        /// <summary>
        /// Settings of one instrument, all held as strings. Being a struct, ParametriStrumento is
        /// changed in place through the static field, while copies taken from it or from
        /// ListaStrumenti do not follow later changes.
        /// </summary>
        public struct Dati
        {
            public string NumSezione;					//numero sezione
            public string Titolo;						//nome dello strumento
            public string Group;							//gruppo di appartenenza dello strumento
            public string Porta;							//porta utilizzata
            public string Velocita;						//baud rate utilizzata
            public string BitDati;						//bit di dati
            public string Parita;						//parita
            public string BitStop;						//bit di stop
            public string Timeout;						//timeout
            public string Descr;							//descrizione dello strumento
            public string FImm;							//eventuale file di immagine
            public string FlX;							//file xml per le periferiche esterne
            public string FlDxR;							//file riprogrammazione tasti di DigiRec
            public string FlxTS;							//file xml per le stazioni totali
            public string Sfl;							//è vero quando lo strumento permette la trasmissione in full-duplex
            public string DNL;							//quando vero esegue il DoEvents dopo il comando di scrittura su seriale
            public string DS;							//quando vero esegue il DoEvents in interrogazione
            public string Protocollo;						//protocollo di comunicazione: "Full duplex", "CDC", "Nikon"
            public string DimLinea;						//numero di caratteri della linea di trasmissione
            public string Sif;							//prima di acquisire il dato, stabilisce se aspettare il segnale di periferica pronta
            public string Sff;							//al termine della trasmissione stabilisce se inviare il segnale proseguire
            public string esl;							//fissa se serve annullare la lettura dell'ingresso dati
            public string ans;							//fissa se esegue solo lo short-beep senza trasmettere nulla
            public string sda1;							//definisce eventuale impulso di sveglio che precede il comando di interrogazione
            public string scon1;							//definisce eventuale pausa in ms dopo il comando di sveglio e prima di effettuare l'interrogazione
            public string sda2;							//definisce eventuale impulso di sveglio che precede la stringa "CONT"
            public string scon2;							//definisce eventuale pausa in ms dopo il comando di sveglio e prima di inviare il comando CONT
            public int ModalTracc;						//definisce se lo strumento puo' funzionare in modalita tracciamento (in passato era anche utilizzato dai 561)
            public int SouthBiosVer;

        }
        /// <summary>
        /// The capacity is fixed at 500 entries; an index past 499 throws IndexOutOfRangeException.
        /// </summary>
        public static Dati[] ListaStrumenti = new Dati[500];
        public static Dati ParametriStrumento = new Dati();

        /// <summary>
        /// Starts true, so replies arriving before any read request are dropped by the branches
        /// that test it. InviaRichiestaLettura clears it, and the reply handlers set it again after
        /// writing the closing frame.
        /// </summary>
        public static bool ScrittoCodiceTerminaLettura = true;
        /// <summary>
        /// The reply buffer parsed by ElaboraDatiDaStrumento. It is emptied before each request and
        /// after each handled reply.
        /// </summary>
        public static string StringaDati = "";
        public static int NumCharTrovati = 0;
        /// <summary>
        /// Set by InviaRichiestaAngoli to make the parsers report angles only (phase 5). The parser
        /// that consumes the angles clears it.
        /// </summary>
        public static bool AzioneAngoli = false;
        /// <summary>
        /// Configuration requests waiting for confirmation. While one is set, the GALAXY, SOKKIA,
        /// SOUTH and PENTAX parsers treat a matching reply as its confirmation instead of as a
        /// measurement.
        /// </summary>
        public static bool AzioneConfCRS = false;
        public static bool AzioneConfFINE = false;
        public static bool AzioneConfTRK = false;

        public static bool StrumentoInterrogabile = false;
        /// <summary>
        /// Each character array is paired with a count of filled entries. The send methods use the
        /// count, not the array length, and a count of 0 means no code is configured.
        /// </summary>
        public static char[] CharFineLinea;
        public static int NumCharFineLinea;
        public static char[] Trasm_CharCRS;
        public static int Trasm_NumCharCRS;
        public static char[] Trasm_CharFINE;
        public static int Trasm_NumCharFINE;
        public static char[] Trasm_CharTRK;
        public static int Trasm_NumCharTRK;
        public static char[] Trasm_CharInterrogazione;
        public static int Trasm_NumCharInterrogazione;
        public static char[] Trasm_CharInterrompiInterrogazione;
        public static int Trasm_NumCharInterrompiInterrogazione;
        public static char[] Trasm_CharInterrogaAngoli;
        public static int Trasm_NumCharInterrogaAngoli;
        /// <summary>
        /// Position in the Nikon command sequence: the number of acknowledgements seen since the
        /// last request or data record.
        /// </summary>
        public static int Nikon_DTMA20Counter = 0;
        /// <summary>
        /// Selects which $MSR frame is sent: 0, 1 or 2; any other value sends none.
        /// </summary>
        public static int Nikon_MSRType = 0;
        /// <summary>
        /// Averaging of slope distances applies only with MSR types 1 and 2.
        /// </summary>
        public static bool Nikon_AveON = false;
        public static int Nikon_AveNum = 0;
        /// <summary>
        /// Running sum for the average; it and Nikon_AveNum are reset by InviaRichiestaLettura.
        /// </summary>
        public static double Nikon_AveSum_SD = 0;
        /// <summary>
        /// True while the reply to the 'L' sent after a PCS 1/2 record is awaited; that reply is
        /// discarded.
        /// </summary>
        public static bool StatoPentaxPCS = false;
        /// <summary>
        /// True until the first acknowledgement after a read request, so that acknowledgement does
        /// not stop the GTS timer.
        /// </summary>
        public static bool PrimoPassaggioTopconGTS300 = false;

        /// <summary>
        /// Looks up ParametriStrumento.Titolo in SettaggiGlobali.ListaStrumInterrogabili and loads
        /// its command codes. The counts are reset first, so with no matching entry they all stay 0
        /// and the send methods write nothing. It always returns true.
        /// </summary>
        public static bool InizializzaCodiciGestioneStrumento()
        {
            NumCharFineLinea = 0;
            Trasm_NumCharCRS = 0;
            Trasm_NumCharFINE = 0;
            Trasm_NumCharTRK = 0;
            Trasm_NumCharInterrogazione = 0;
            Trasm_NumCharInterrompiInterrogazione = 0;
            Trasm_NumCharInterrogaAngoli = 0;

            string strStringa;
            int i;
            for (i = 0; i < SettaggiGlobali.ListaStrumInterrogabili.Count; i++)
            {
                strStringa = SettaggiGlobali.ListaStrumInterrogabili[i].ToString();
                // Entries are '|'-separated. Field 2 is the title, field 1 the section number,
                // field 3 is "1" when the instrument can be queried, and fields 4 to 10 hold the
                // end-of-line, query, stop-query, angle-query, CRS, FINE and TRK codes.
                if (Stringhe.TokenF(strStringa, "|", 2) == ParametriStrumento.Titolo)
                {
                    ParametriStrumento.NumSezione = Stringhe.TokenF(strStringa, "|", 1);
                    if (Stringhe.TokenF(strStringa, "|", 3) == "1")
                        StrumentoInterrogabile = true;
                    else
                        StrumentoInterrogabile = false;
                    // Each code field is a '-'-separated list of decimal character codes. The
                    // array is sized by Stringhe.NumToken, and each token goes through
                    // Convert.ToInt32 and Convert.ToChar, so "13" becomes a carriage return. A
                    // non-numeric token throws out of this method.
                    CharFineLinea = new char[Stringhe.NumToken(Stringhe.TokenF(strStringa, "|", 4), "-")];
                    while (NumCharFineLinea < CharFineLinea.Length)
                    {
                        CharFineLinea[NumCharFineLinea] = Convert.ToChar(Convert.ToInt32(Stringhe.TokenF(Stringhe.TokenF(strStringa, "|", 4), "-", NumCharFineLinea + 2)));
                        NumCharFineLinea++;
                    }
                    Trasm_CharInterrogazione = new char[Stringhe.NumToken(Stringhe.TokenF(strStringa, "|", 5), "-")];
                    while (Trasm_NumCharInterrogazione < Trasm_CharInterrogazione.Length)
                    {
                        Trasm_CharInterrogazione[Trasm_NumCharInterrogazione] = Convert.ToChar(Convert.ToInt32(Stringhe.TokenF(Stringhe.TokenF(strStringa, "|", 5), "-", Trasm_NumCharInterrogazione + 2)));
                        Trasm_NumCharInterrogazione++;
                    }
                    Trasm_CharInterrompiInterrogazione = new char[Stringhe.NumToken(Stringhe.TokenF(strStringa, "|", 6), "-")];
                    while (Trasm_NumCharInterrompiInterrogazione < Trasm_CharInterrompiInterrogazione.Length)
                    {
                        Trasm_CharInterrompiInterrogazione[Trasm_NumCharInterrompiInterrogazione] = Convert.ToChar(Convert.ToInt32(Stringhe.TokenF(Stringhe.TokenF(strStringa, "|", 6), "-", Trasm_NumCharInterrompiInterrogazione + 2)));
                        Trasm_NumCharInterrompiInterrogazione++;
                    }
                    Trasm_CharInterrogaAngoli = new char[Stringhe.NumToken(Stringhe.TokenF(strStringa, "|", 7), "-")];
                    while (Trasm_NumCharInterrogaAngoli < Trasm_CharInterrogaAngoli.Length)
                    {
                        Trasm_CharInterrogaAngoli[Trasm_NumCharInterrogaAngoli] = Convert.ToChar(Convert.ToInt32(Stringhe.TokenF(Stringhe.TokenF(strStringa, "|", 7), "-", Trasm_NumCharInterrogaAngoli + 2)));
                        Trasm_NumCharInterrogaAngoli++;
                    }
                    Trasm_CharCRS = new char[Stringhe.NumToken(Stringhe.TokenF(strStringa, "|", 8), "-")];
                    while (Trasm_NumCharCRS < Trasm_CharCRS.Length)
                    {
                        Trasm_CharCRS[Trasm_NumCharCRS] = Convert.ToChar(Convert.ToInt32(Stringhe.TokenF(Stringhe.TokenF(strStringa, "|", 8), "-", Trasm_NumCharCRS + 2)));
                        Trasm_NumCharCRS++;
                    }
                    Trasm_CharFINE = new char[Stringhe.NumToken(Stringhe.TokenF(strStringa, "|", 9), "-")];
                    while (Trasm_NumCharFINE < Trasm_CharFINE.Length)
                    {
                        Trasm_CharFINE[Trasm_NumCharFINE] = Convert.ToChar(Convert.ToInt32(Stringhe.TokenF(Stringhe.TokenF(strStringa, "|", 9), "-", Trasm_NumCharFINE + 2)));
                        Trasm_NumCharFINE++;
                    }
                    Trasm_CharTRK = new char[Stringhe.NumToken(Stringhe.TokenF(strStringa, "|", 10), "-")];
                    while (Trasm_NumCharTRK < Trasm_CharTRK.Length)
                    {
                        Trasm_CharTRK[Trasm_NumCharTRK] = Convert.ToChar(Convert.ToInt32(Stringhe.TokenF(Stringhe.TokenF(strStringa, "|", 10), "-", Trasm_NumCharTRK + 2)));
                        Trasm_NumCharTRK++;
                    }
                }
            }
            return true;
        }

        public static void BloccaEsecuzioneTimerStrumenti()
        {
            Finestre.FinWork.Tmr_Topcon_GPT3000.Enabled = false;
            Finestre.FinWork.Tmr_TopconGTS300.Enabled = false;
        }

        /// <summary>
        /// The angle-query code must already have been loaded by InviaRichiestaLettura or
        /// InizializzaCodiciGestioneStrumento. With none configured, only the buffer is cleared and
        /// AzioneAngoli stays false.
        /// </summary>
        public static void InviaRichiestaAngoli()
        {
            StringaDati = "";
            NumCharTrovati = 0;
            if (Trasm_NumCharInterrogaAngoli > 0)
            {
                AzioneAngoli = true;
                InterrogazioneStrumento.ScriviCodiceStrumento(Trasm_CharInterrogaAngoli, Trasm_NumCharInterrogaAngoli);
            }
        }

        /// <summary>
        /// The codes are reloaded on every call, so a change of ParametriStrumento.Titolo takes
        /// effect on the next request. Without a query code nothing is sent and no state is reset.
        /// </summary>
        public static void InviaRichiestaLettura()
        {
            StringaDati = "";
            NumCharTrovati = 0;
            InizializzaCodiciGestioneStrumento();
            if (Trasm_NumCharInterrogazione > 0)
            {
                // Order matters here: "TOPCON serie GTS" is also a prefix of the GTS 3 and GTS 220
                // titles, so the specific tests must come first.
                if (ParametriStrumento.Titolo.StartsWith("TOPCON serie GTS 3"))
                {
                    //Nessun timer
                }
                else if (ParametriStrumento.Titolo.StartsWith("TOPCON serie GTS 220"))
                {
                    Finestre.FinWork.Tmr_TopconGTS220.Enabled = true;
                }
                else if (ParametriStrumento.Titolo.StartsWith("TOPCON serie GPT"))
                {
                    Finestre.FinWork.Tmr_Topcon_GPT3000.Enabled = true;
                }
                else if (ParametriStrumento.Titolo.StartsWith("TOPCON serie GTS"))
                {
                    // The flag is set before the timer starts, so the first acknowledgement of
                    // this request leaves the timer running.
                    PrimoPassaggioTopconGTS300 = true;
                    Finestre.FinWork.Tmr_TopconGTS300.Enabled = true;
                }

                // Per-request state is reset before the query is written, so the reply to it is
                // parsed with a cleared end-of-read flag, a fresh Nikon counter and an empty
                // average.
                ScrittoCodiceTerminaLettura = false;
                Nikon_DTMA20Counter = 0;
                Nikon_AveNum = 0;
                Nikon_AveSum_SD = 0;
                InterrogazioneStrumento.ScriviCodiceStrumento(Trasm_CharInterrogazione, Trasm_NumCharInterrogazione);

                if (ParametriStrumento.Titolo.StartsWith("Topcon serie GTS 3"))
                {
                    byte[] b = new byte[5];
                    b[0] = Convert.ToByte('C');
                    b[1] = Convert.ToByte('0');
                    b[2] = Convert.ToByte('6');
                    b[3] = Convert.ToByte('7');
                    b[4] = Convert.ToByte('\x03');
                    PFCommConf.ThreadWritePortProc(ref b, 5, false);
                }
                else if (ParametriStrumento.Titolo.StartsWith("Topcon serie GTS 220"))
                {
                    byte[] b = new byte[5];
                    b[0] = Convert.ToByte('C');
                    b[1] = Convert.ToByte('0');
                    b[2] = Convert.ToByte('6');
                    b[3] = Convert.ToByte('7');
                    b[4] = Convert.ToByte('\x03');
                    PFCommConf.ThreadWritePortProc(ref b, 5, false);
                }
            }
        }

        /// <summary>
        /// Elabora le stringhe che arrivano dagli strumenti: bloccato se arriva EL per evitare che mandi delle stringhe vuote
        /// impedendo l'esportazione delle coordinate
        /// </summary>
        public static bool ElaboraDatiDaStrumento(ref double AngCamp, ref double Zenith, ref double DistRid, ref double DistIncl, ref double Disl, ref int FaseTrasmissione)
        {
            if (ParametriStrumento.Titolo.StartsWith("GEOTRONICS") && ParametriStrumento.Titolo != "GEOTRONICS serie 400 (M)")
            {
                // Geotronics replies span several lines. Turning each carriage return into '|'
                // before the general strip below keeps the line boundaries as field separators for
                // Stringhe.TokenF. Model 400 (M) is parsed by its first character and '=' and does
                // not use them.
                StringaDati = StringaDati.Replace(Convert.ToString('\r'), "|");
                StringaDati = StringaDati.Replace(Convert.ToString('\n'), "");
            }
            
            // Every other brand is parsed at fixed character offsets, and those offsets hold only
            // with no line breaks left in the buffer.
            StringaDati = StringaDati.Replace(Convert.ToString('\r'), "");
            StringaDati = StringaDati.Replace(Convert.ToString('\n'), "");
            
            byte[] b;
                      

            // Brands are matched by prefix in this order, on the upper-cased title. Several model
            // tests inside a brand compare the title exactly and case-sensitively, so titles must
            // keep the spelling written in those tests.
            if (ParametriStrumento.Titolo.ToUpper().StartsWith("FOIF"))
            {
                #region "FOIF"
                // A reply starting with this acknowledgement prefix is a handshake, not data. It
                // is answered with its own five-byte frame and consumed without touching the
                // measurement values or ScrittoCodiceTerminaLettura.
                if (StringaDati.StartsWith(Convert.ToString('\x06') + "006"))
                {
                    b = new byte[5];
                    b[0] = Convert.ToByte('\x15');
                    b[1] = Convert.ToByte('0');
                    b[2] = Convert.ToByte('2');
                    b[3] = Convert.ToByte('1');
                    b[4] = Convert.ToByte('\x03');
                    PFCommConf.ThreadWritePortProc(ref b, 5, false);
                    StringaDati = "";
                    FaseTrasmissione = 0;
                    return true;
                }
                else
                {
                    // Only the first reply after InviaRichiestaLettura is parsed. That call clears
                    // this flag, and the flag is set again below once the closing frame is
                    // written. Later replies before the next request are dropped with phase 0 and
                    // true.
                    if (ScrittoCodiceTerminaLettura)
                    {
                        FaseTrasmissione = 0;
                        return true;
                    }
                    // The closing frame and the flag are written before parsing, so a malformed
                    // record still ends the exchange; the catch below only reports the failure.
                    b = new byte[5];
                    b[0] = Convert.ToByte('\x06');
                    b[1] = Convert.ToByte('0');
                    b[2] = Convert.ToByte('0');
                    b[3] = Convert.ToByte('6');
                    b[4] = Convert.ToByte('\x03');
                    PFCommConf.ThreadWritePortProc(ref b, 5, false);
                    ScrittoCodiceTerminaLettura = true;
                    try
                    {

                        // The first character selects the layout: '<' carries angles only (phase
                        // 5), while '?' and 'R' also carry distances (phase 4). Any other prefix
                        // leaves every value and the caller's phase as they were, yet still
                        // returns true.
                        if (StringaDati.StartsWith("<"))
                        {
                            // These are fixed columns scaled by 10000. Zenith comes from
                            // characters 1–7, for example "0950000" → 95.0000, and AngCamp from
                            // the 8 characters after it.
                            Zenith = (Convert.ToDouble(StringaDati.Substring(1, 7)) / 10000);
                            AngCamp = (Convert.ToDouble(StringaDati.Substring(8, 8)) / 10000);
                            FaseTrasmissione = 5;
                        }
                        else if (StringaDati.StartsWith("?"))
                        {
                            // In a '?' record the slope distance (characters 2–9, in thousandths),
                            // zenith, horizontal angle and reduced distance all come from the
                            // device; only the height difference is computed.
                            DistIncl = (Convert.ToDouble(StringaDati.Substring(2, 8)) / 1000);
                            Zenith = (Convert.ToDouble(StringaDati.Substring(11, 7)) / 10000);
                            AngCamp = (Convert.ToDouble(StringaDati.Substring(19, 7)) / 10000);
                            DistRid = (Convert.ToDouble(StringaDati.Substring(28, 8)) / 1000);
                            // Zenith is in gon: ×0.9 gives degrees, then /180×π gives radians. At
                            // 100 gon the cosine is 0, so a level sight has no height difference.
                            // At 90 gon (81°) a 50 m slope distance gives Disl 50 × 0.15643 =
                            // 7.822.
                            Disl = Math.Round(DistIncl * Math.Cos((Zenith * 0.9) / 180 * Math.PI), 3);
                            FaseTrasmissione = 4;
                        }
                        else if (StringaDati.StartsWith("R"))
                        {
                            // An 'R' record supplies the reduced distance and height difference
                            // instead, so here the slope distance is the derived value.
                            DistRid = (Convert.ToDouble(StringaDati.Substring(2, 8)) / 1000);
                            Zenith = (Convert.ToDouble(StringaDati.Substring(11, 7)) / 10000);
                            AngCamp = (Convert.ToDouble(StringaDati.Substring(19, 7)) / 10000);
                            Disl = (Convert.ToDouble(StringaDati.Substring(28, 8)) / 1000);
                            // The slope distance is recovered from the reduced one: 49.384 /
                            // sin(81°) = 49.384 / 0.98769 ≈ 50.000. At Zenith 0 the sine is
                            // exactly 0, so the double division gives infinity, or NaN when
                            // DistRid is also 0, rather than throwing.
                            DistIncl = Math.Round((DistRid / (Math.Sin((Zenith * 0.9) / 180 * Math.PI))), 3);
                            FaseTrasmissione = 4;
                        }
                        StringaDati = "";
                        return true;
                    }
                    catch
                    {
                        FaseTrasmissione = 0;
                        StringaDati = "";
                        return false;
                    }
                }
                #endregion
            }
            else if (ParametriStrumento.Titolo.ToUpper().StartsWith("GALAXY"))
            {
                // A reply that is exactly this one control character confirms a configuration
                // command. Only the first pending flag among CRS, FINE and TRK is cleared and
                // announced per reply. With no flag pending, control falls through to the final
                // return false.
                if (StringaDati == Convert.ToString('\x06'))
                {
                    if (AzioneConfCRS)
                    {
                        AzioneConfCRS = false;
                        StringaDati = "";
                        System.Windows.Forms.MessageBox.Show(string.Format(Trd.Trad("{0} è stato configurato in modalita CRS (precisione misurazione a 2 decimali)£{0} has been configured in CRS mode (decimal precision to 2 decimal)"),ParametriStrumento.Titolo), Trd.Trad("Configurazione strumento£Configuration total station"));
                        FaseTrasmissione = 0;
                        return true;
                    }
                    if (AzioneConfFINE)
                    {
                        AzioneConfFINE = false;
                        StringaDati = "";
                        MessageBox.Show(string.Format(Trd.Trad("{0} è stato configurato in modalita FINE (precisione misurazione a 3 decimali)£{0} has been configured in FINE mode (decimal precision to 3 decimal)"),ParametriStrumento.Titolo), Trd.Trad("Configurazione strumento£Configuration total station"));
                        FaseTrasmissione = 0;
                        return true;
                    }
                    if (AzioneConfTRK)
                    {
                        AzioneConfTRK = false;
                        StringaDati = "";
                        MessageBox.Show(string.Format(Trd.Trad("{0} è stato configurato in modalita TRK (modalità tracciamento)£{0} has been configured in TRK mode (stake out mode)"),ParametriStrumento.Titolo), Trd.Trad("Configurazione strumento£Configuration total station"));
                        FaseTrasmissione = 0;
                        return true;
                    }
                }
                else if (StringaDati == Convert.ToString('\x15'))
                {
                    // A configuration failure is shown, but no pending flag is cleared, and the
                    // method ends in the final return false.
                    MessageBox.Show(string.Format(Trd.Trad("Errore durante la configurazione di {0}.£Error during configuration {0}."),ParametriStrumento.Titolo), Trd.Trad("Configurazione strumento£Configuration total station"));
                }
                else if (StringaDati != "")
                {
                    
                    #region "GALAXY"

                    // The one-byte answer is written before parsing, so the device is answered
                    // even if the fields below fail to convert.
                    b = new byte[1];
                    b[0] = Convert.ToByte('\x12');
                    PFCommConf.ThreadWritePortProc(ref b, 1, false);
                    ScrittoCodiceTerminaLettura = true;
                    try
                    {
                        // The fields are space-separated. Field 1 is the slope distance in
                        // thousandths, and fields 2 and 3 are zenith and horizontal angle as
                        // packed degrees, minutes and seconds.
                        DistIncl = Convert.ToDouble(Stringhe.TokenF(StringaDati, " ", 1)) / 1000;
                        string sCent;
                        string sDec;
                        string sUnit;
                        sUnit = Stringhe.TokenF(StringaDati, " ", 2);
                        sUnit = sUnit.Substring(sUnit.Length - 2, 2);
                        sDec = Stringhe.TokenF(StringaDati, " ", 2);
                        sDec = sDec.Substring(sDec.Length - 4, 2);
                        sCent = Stringhe.TokenF(StringaDati, " ", 2);
                        sCent = sCent.Substring(0, sCent.Length - 4);
                        // The last two digits are seconds, the two before them minutes, and the
                        // rest degrees; ×10/9 turns degrees into gon. "1234530" → 123 + 45/60 +
                        // 30/3600 = 123.758333° → 137.50926 gon. A field shorter than 4 characters
                        // makes Substring throw, which the catch turns into false.
                        Zenith = (Convert.ToDouble(sCent) + Convert.ToDouble(sDec) / 60 + Convert.ToDouble(sUnit) / 3600) * 10 / 9;

                        sUnit = Stringhe.TokenF(StringaDati, " ", 3);
                        sUnit = sUnit.Substring(sUnit.Length - 2, 2);
                        sDec = Stringhe.TokenF(StringaDati, " ", 3);
                        sDec = sDec.Substring(sDec.Length - 4, 2);
                        sCent = Stringhe.TokenF(StringaDati, " ", 3);
                        sCent = sCent.Substring(0, sCent.Length - 4);
                        AngCamp = (Convert.ToDouble(sCent) + Convert.ToDouble(sDec) / 60 + Convert.ToDouble(sUnit) / 3600) * 10 / 9;
                    }
                    catch
                    {
                        FaseTrasmissione = 0;
                        StringaDati = "";
                        return false;
                    }
                    // After InviaRichiestaAngoli only angles are reported (phase 5), even though a
                    // distance was parsed. Otherwise horizontal distance and height difference are
                    // derived here without rounding.
                    if (AzioneAngoli)
                    {
                        AzioneAngoli = false;
                        FaseTrasmissione = 5;
                    }
                    else
                    {
                        DistRid = DistIncl * Math.Sin((Zenith * 0.9) / 180 * Math.PI);
                        Disl = DistIncl * Math.Cos((Zenith * 0.9) / 180 * Math.PI);
                        FaseTrasmissione = 4;
                    }
                    StringaDati = "";
                    return true;

                    #endregion
                }
            }
            else if (ParametriStrumento.Titolo.ToUpper().StartsWith("GEOTRONICS"))
            {
                if (ParametriStrumento.Titolo == "GEOTRONICS serie 400 (M)")
                {
                    #region "GEOTRONICS serie 400 (M)"
                    // The buffer is emptied before parsing, so each record is handled once
                    // whatever the outcome.
                    string strStringa = StringaDati;
                    StringaDati = "";
                    try
                    {
                        // Model 400 (M) sends one value per record, tagged by its first character,
                        // so a full measurement takes several calls. '7' gives the horizontal
                        // angle (phase 1), '8' the zenith (phase 2) and '9' the slope distance;
                        // '0' is consumed with phase 0.
                        if (strStringa.StartsWith("0"))
                        {
                            FaseTrasmissione = 0;
                            return true;
                        }
                        if (strStringa.StartsWith("7"))
                        {
                            // The value is the text after '='.
                            AngCamp = Convert.ToDouble(Stringhe.TokenF(strStringa, "=", 2));
                            FaseTrasmissione = 1;
                            return true;
                        }
                        if (strStringa.StartsWith("8"))
                        {
                            Zenith = Convert.ToDouble(Stringhe.TokenF(strStringa, "=", 2));
                            FaseTrasmissione = 2;
                            return true;
                        }
                        if (strStringa.StartsWith("9"))
                        {
                            DistIncl = Convert.ToDouble(Stringhe.TokenF(strStringa, "=", 2));
                        }
                    }
                    catch
                    {
                        StringaDati = "";
                        FaseTrasmissione = 0;
                        return false;
                    }
                    // This is reached by the '9' record and by any record not matched above. The
                    // zenith used is the one the caller passed back from the earlier '8' record,
                    // so the same variables must be handed in on every call of the sequence.
                    DistRid = Math.Round(DistIncl * Math.Sin((Zenith * 0.9) / 180 * Math.PI), 3);
                    Disl = Math.Round(DistIncl * Math.Cos((Zenith * 0.9) / 180 * Math.PI), 3);
                    FaseTrasmissione = 4;
                    return true;

                    #endregion
                }
                else
                {
                    #region "GEOTRONICS"
                    // Field 1 is a status. "0" means "name=value" data follows in fields 2 and 3.
                    // The other listed codes are device errors shown to the user.
                    if (AzioneAngoli)
                    {
                        string strStringa = StringaDati;
                        StringaDati = "";
                        string tempGeotronics = Stringhe.TokenF(strStringa, "|", 1);
                        if (tempGeotronics == "0")
                        {
                            AngCamp = Convert.ToDouble(Stringhe.TokenF(Stringhe.TokenF(strStringa, "|", 2), "=", 2));
                            Zenith = Convert.ToDouble(Stringhe.TokenF(Stringhe.TokenF(strStringa, "|", 3), "=", 2));
                            FaseTrasmissione = 5;
                            return true;
                        }
                        if (tempGeotronics == "10")
                            System.Windows.Forms.MessageBox.Show(Trd.Trad("Nessuna periferica connessa£No device connected"), Trd.Trad("ATTENZIONE£CAUTION"));
                        if (tempGeotronics == "22")
                            System.Windows.Forms.MessageBox.Show(Trd.Trad("Connessione non valida o non presente, oppure periferica errata connessa£Connection not present, or incorrect device connected"), Trd.Trad("ATTENZIONE£CAUTION"));
                        if (tempGeotronics == "23")
                            System.Windows.Forms.MessageBox.Show("Time out", Trd.Trad("ATTENZIONE£CAUTION"));
                        if (tempGeotronics == "24")
                            System.Windows.Forms.MessageBox.Show(Trd.Trad("Stato non valido per eseguire il comando. Si verifica quando si riprova a comunicare in posizione C2£Invalid state to execute command. Occurs when test to communicate in position C2"), Trd.Trad("ATTENZIONE£CAUTION"));
                        if (tempGeotronics == "30")
                            System.Windows.Forms.MessageBox.Show(Trd.Trad("Errore di sintassi£Sintax error"), Trd.Trad("ATTENZIONE£CAUTION"));
                        if (tempGeotronics == "35")
                            System.Windows.Forms.MessageBox.Show(Trd.Trad("Errore dati£Data error"), Trd.Trad("ATTENZIONE£CAUTION"));
                        // AzioneAngoli is cleared on an error too. Those replies end in the final
                        // return false with the buffer already emptied.
                        AzioneAngoli = false;
                    }
                    else
                    {
                        string strStringa = StringaDati;
                        StringaDati = "";
                        string tempGeotronics = Stringhe.TokenF(strStringa, "|", 1);
                        // '>' carries no measurement and is consumed with phase 0.
                        if (tempGeotronics == ">")
                        {
                            FaseTrasmissione = 0;
                            return true;
                        }
                        if (tempGeotronics == "0")
                        {
                            int iNumCar = Stringhe.NumToken(strStringa, "|");
                            // Fewer than four fields means the distance is missing. The calling
                            // thread sleeps for 2 s, then the same RG frame used for status "3" is
                            // written and phase 0 returned.
                            if (iNumCar < 4)
                            {
                                FaseTrasmissione = 0;
                                System.Threading.Thread.Sleep((int)(2 * 1000));
                                byte[] b1 = new byte[3];
                                b1[0] = Convert.ToByte('R');
                                b1[1] = Convert.ToByte('G');
                                b1[2] = Convert.ToByte('\x0d');
                                PFCommConf.ThreadWritePortProc(ref b1, 3, false);
                                return true;
                            }
                            else
                            {
                                // Fields 2 to 4 hold horizontal angle, zenith and slope distance,
                                // each after '='.
                                AngCamp = Convert.ToDouble(Stringhe.TokenF(Stringhe.TokenF(strStringa, "|", 2), "=", 2));
                                Zenith = Convert.ToDouble(Stringhe.TokenF(Stringhe.TokenF(strStringa, "|", 3), "=", 2));
                                DistIncl = Convert.ToDouble(Stringhe.TokenF(Stringhe.TokenF(strStringa, "|", 4), "=", 2));
                                DistRid = Math.Round(DistIncl * Math.Sin((Zenith * 0.9) / 180 * Math.PI), 3);
                                Disl = Math.Round(DistIncl * Math.Cos((Zenith * 0.9) / 180 * Math.PI), 3);
                                FaseTrasmissione = 4;
                                // The PG frame is written only after a complete measurement has
                                // been parsed.
                                byte[] b2 = new byte[7];
                                b2[0] = Convert.ToByte('P');
                                b2[1] = Convert.ToByte('G');
                                b2[2] = Convert.ToByte(',');
                                b2[3] = Convert.ToByte('3');
                                b2[4] = Convert.ToByte('=');
                                b2[5] = Convert.ToByte('0');
                                b2[6] = Convert.ToByte('\x0d');
                                PFCommConf.ThreadWritePortProc(ref b2, 7, false);
                                return true;
                            }
                        }
                        // Status "3" is answered with the RG frame and consumed.
                        if (tempGeotronics == "3")
                        {
                            byte[] b1 = new byte[3];
                            b1[0] = Convert.ToByte('R');
                            b1[1] = Convert.ToByte('G');
                            b1[2] = Convert.ToByte('\x0d');
                            PFCommConf.ThreadWritePortProc(ref b1, 3, false);
                            FaseTrasmissione = 0;
                            return true;
                        }
                        if (tempGeotronics == "4")
                            MessageBox.Show(Trd.Trad("La misurazione non è valida e la registrazione non è possibile£The measurement isn't valid and registration isn't possible"), Trd.Trad("ATTENZIONE£CAUTION"));
                        else if (tempGeotronics == "5")
                            MessageBox.Show(Trd.Trad("La registrazione non è possibile con l'impostazione modo selezionata dallo strumento£Registration isn't possible with the set mode selected from the total station"), Trd.Trad("ATTENZIONE£CAUTION"));
                        else if (tempGeotronics == "10")
                            MessageBox.Show(Trd.Trad("Nessuna periferica connessa£No device connected"), Trd.Trad("ATTENZIONE£CAUTION"));
                        else if (tempGeotronics == "20")
                            MessageBox.Show(Trd.Trad("Errore etichetta. Questa etichetta non può essere trattata dallo strumento.£Error label. This label can't be treated from total station."), Trd.Trad("ATTENZIONE£CAUTION"));
                        else if (tempGeotronics == "21")
                            MessageBox.Show(Trd.Trad("Errore di parità. Questa etichetta non può essere trattata dallo strumento£Parity error. This label can't be treated from total station"), Trd.Trad("ATTENZIONE£CAUTION"));
                        else if (tempGeotronics == "22")
                            MessageBox.Show(Trd.Trad("Connessione non valida o non presente, oppure periferica errata connessa£Connection not present, or incorrect device connected"), Trd.Trad("ATTENZIONE£CAUTION"));
                        else if (tempGeotronics == "23")
                            MessageBox.Show("Time out", Trd.Trad("ATTENZIONE£CAUTION"));
                        else if (tempGeotronics == "24")
                            MessageBox.Show(Trd.Trad("Stato non valido per eseguire il comando. Si verifica quando si riprova a comunicare in posizione C2£Invalid state to execute command. Occurs when test to communicate in position C2"), Trd.Trad("ATTENZIONE£CAUTION"));
                        else if (tempGeotronics == "30")
                            MessageBox.Show(Trd.Trad("Errore di sintassi£Sintax error"), Trd.Trad("ATTENZIONE£CAUTION"));
                        else if (tempGeotronics == "35")
                            MessageBox.Show(Trd.Trad("Errore dati£Data error"), Trd.Trad("ATTENZIONE£CAUTION"));
                        // Every status not handled above returns true with the caller's phase
                        // unchanged, whether or not a message was shown.
                        return true;
                    }
                    #endregion
                }
            }
            else if (ParametriStrumento.Titolo.ToUpper().StartsWith("KERN"))
            {
                #region "KERN"
                // This brand is not parsed: the reply is discarded and the method ends in the
                // final return false.
                StringaDati = "";
                FaseTrasmissione = 0;
                #endregion
            }
            else if (ParametriStrumento.Titolo.ToUpper().StartsWith("LEICA"))
            {
                #region "LEICA"
                // A measurement takes three replies chained by this code. The distance record "31"
                // triggers the WI21 request, whose record "21" triggers WI22, whose record "22"
                // completes the set. An optional leading '*' is removed, then the first 7
                // characters, leaving only the value.
                if (StringaDati.StartsWith("31") || StringaDati.StartsWith("*31"))
                {
                    if (StringaDati.StartsWith("*")) StringaDati = StringaDati.Substring(1, StringaDati.Length - 1);
                    StringaDati = StringaDati.Substring(7, StringaDati.Length - 7);
                    // The distance is scaled by 1000: "00050000" → 50.000.
                    DistIncl = Convert.ToDouble(StringaDati) / 1000;
                    b = new byte[12];
                    b[0] = Convert.ToByte('G');
                    b[1] = Convert.ToByte('E');
                    b[2] = Convert.ToByte('T');
                    b[3] = Convert.ToByte('/');
                    b[4] = Convert.ToByte('M');
                    b[5] = Convert.ToByte('/');
                    b[6] = Convert.ToByte('W');
                    b[7] = Convert.ToByte('I');
                    b[8] = Convert.ToByte('2');
                    b[9] = Convert.ToByte('1');
                    b[10] = Convert.ToByte('\x0d');
                    b[11] = Convert.ToByte('\x0a');
                    PFCommConf.ThreadWritePortProc(ref b, 12, false);
                    FaseTrasmissione = 1;
                    StringaDati = "";
                    return true;
                }
                else if (StringaDati.StartsWith("21") || StringaDati.StartsWith("*21"))
                {
                    if (StringaDati.StartsWith("*")) StringaDati = StringaDati.Substring(1, StringaDati.Length - 1);
                    StringaDati = StringaDati.Substring(7, StringaDati.Length - 7);
                    // The angle is scaled by 100000: "09500000" → 95.00000.
                    AngCamp = Convert.ToDouble(StringaDati) / 100000;
                    b = new byte[12];
                    b[0] = Convert.ToByte('G');
                    b[1] = Convert.ToByte('E');
                    b[2] = Convert.ToByte('T');
                    b[3] = Convert.ToByte('/');
                    b[4] = Convert.ToByte('M');
                    b[5] = Convert.ToByte('/');
                    b[6] = Convert.ToByte('W');
                    b[7] = Convert.ToByte('I');
                    b[8] = Convert.ToByte('2');
                    b[9] = Convert.ToByte('2');
                    b[10] = Convert.ToByte('\x0d');
                    b[11] = Convert.ToByte('\x0a');
                    PFCommConf.ThreadWritePortProc(ref b, 12, false);
                    FaseTrasmissione = 2;
                    StringaDati = "";
                    return true;
                }
                else if (StringaDati.StartsWith("22") || StringaDati.StartsWith("*22"))
                {
                    if (StringaDati.StartsWith("*")) StringaDati = StringaDati.Substring(1, StringaDati.Length - 1);
                    StringaDati = StringaDati.Substring(7, StringaDati.Length - 7);
                    // The horizontal distance and height difference use the DistIncl read from the
                    // earlier "31" record. That value only survives if the caller passes the same
                    // variables back on each call of the chain.
                    Zenith = Convert.ToDouble(StringaDati) / 100000;
                    StringaDati = "";
                    // After InviaRichiestaAngoli the chain ends with angles only (phase 5) and no
                    // distance is derived.
                    if (AzioneAngoli)
                    {
                        AzioneAngoli = false;
                        FaseTrasmissione = 5;
                        return true;
                    }
                    else
                    {
                        DistRid = Math.Round(DistIncl * Math.Sin((Zenith * 0.9) / 180 * Math.PI), 3);
                        Disl = Math.Round(DistIncl * Math.Cos((Zenith * 0.9) / 180 * Math.PI), 3);
                        FaseTrasmissione = 4;
                        return true;
                    }
                }
                else if (StringaDati.StartsWith("@"))
                {
                    // Each known code shows its own message. Any reply starting with '@', known or
                    // not, resets the phase and returns false.
                    if (StringaDati == "@W100")
                        System.Windows.Forms.MessageBox.Show(Trd.Trad("Un dispositivo esterno stà cercando di collegarsi allo strumento£An external device is attempting to connect to your total station"), "Instrument busy");
                    else if (StringaDati == "@W127")
                        MessageBox.Show(Trd.Trad("Errore nella trasmissione dei dati. Lo strumento non riesce a codificarli£Error in data transmission. The total station can't encode this data"), "Invalid command");
                    else if (StringaDati == "@E112")
                        MessageBox.Show(Trd.Trad("Batteria dello strumento scarica£Total station battery discharge"), "Battery low");
                    else if (StringaDati == "@E117")
                        MessageBox.Show(Trd.Trad("Errore di inizializzazione£Inizialization error"), "Initialization error");
                    else if (StringaDati == "@E119")
                        MessageBox.Show(Trd.Trad("Temperatura dello strumento fuori dal range£Total Station temperature out of range"), "Temperature out of range");
                    else if (StringaDati == "@E139")
                        MessageBox.Show(Trd.Trad("Segnale assente o molto debole: controllare il prisma£Signal absent or very weak: control the prism"), "EDM error");
                    else if (StringaDati == "@E144")
                        MessageBox.Show(Trd.Trad("Controllare i dati di calibrazione£Check the calibration data"), "V or Hz collimation error");
                    else if (StringaDati == "@E150")
                        MessageBox.Show(Trd.Trad("Errore angolare: problemi interni dello strumento£Angular error: internal problems of the total station"), "Angle error");
                    else if (StringaDati == "@E158")
                        MessageBox.Show(Trd.Trad("Strumento non stabile, non livellato o presenti vibrazioni. Disattivare il compensatore£Total Station not stable, not leveled or vibration present. Deactivate the compensator"), "Sensor corrections problem");
                    else if (StringaDati == "@E182")
                        MessageBox.Show(Trd.Trad("Posizionamento scaduto. Riprovare£Positioning expired. Try again"), "Telescope position out of range");
                    else if (StringaDati == "@E190")
                        MessageBox.Show(Trd.Trad("Se capita spesso, contattare l'assistenza dello strumento£If it happens frequently, contact the assistence of the total station"), "General motorisation error");
                    else if (StringaDati == "@E191")
                        MessageBox.Show(Trd.Trad("Controllare la maschera record£Check the record mask"), "Data error");
                    else if (StringaDati == "@E194")
                        MessageBox.Show(Trd.Trad("Se capita spesso, contattare l'assistenza dello strumento£If it happens frequently, contact the assistence of the total station"), "General error");
                    else if (StringaDati == "@E197")
                        MessageBox.Show(Trd.Trad("Controllare le funzioni ATR£Check the ATR functions"), "ATR error");
                    FaseTrasmissione = 0;
                    StringaDati = "";
                    return false;
                }
                #endregion
            }
            else if (ParametriStrumento.Titolo.ToUpper().StartsWith("NIKON"))
            {
                #region "NIKON"
                if (ParametriStrumento.Titolo == "NIKON Serie DTM 700" || ParametriStrumento.Titolo == "NIKON Serie DTM 800" || ParametriStrumento.Titolo == "NIKON Serie DTM 801")
                {
                    // These models send the whole measurement in one record. Five framing
                    // characters are cut from each end, then slope distance (÷10000), horizontal
                    // angle and zenith (÷100000) are read at fixed offsets. A record shorter than
                    // ten characters makes Remove throw.
                    StringaDati = StringaDati.Remove(0, 5);
                    StringaDati = StringaDati.Remove(StringaDati.Length - 5, 5);
                    DistIncl = (Convert.ToDouble(StringaDati.Substring(14, 9)) / 10000);
                    AngCamp = (Convert.ToDouble(StringaDati.Substring(27, 9)) / 100000);
                    Zenith = (Convert.ToDouble(StringaDati.Substring(40, 9)) / 100000);
                    DistRid = Math.Round(DistIncl * Math.Sin((Zenith * 0.9) / 180 * Math.PI), 3);
                    Disl = Math.Round(DistIncl * Math.Cos((Zenith * 0.9) / 180 * Math.PI), 3);
                    FaseTrasmissione = 4;
                    StringaDati = "";
                    return true;

                }
                else
                {
                    // For the other Nikon models, each acknowledgement reply advances
                    // Nikon_DTMA20Counter, which InviaRichiestaLettura resets to 0, and the
                    // counter picks the next frame to send.
                    if (AzioneAngoli)
                    {
                        if (StringaDati.StartsWith(Convert.ToString('\x01') + "TC" + Convert.ToString('\x06') + "="))
                        {
                            StringaDati = "";
                            Nikon_DTMA20Counter += 1;
                            FaseTrasmissione = 0;
                            // On the angles path the first two acknowledgements both send the $ANG
                            // frame and the third sends $REC. Later ones send nothing and end in
                            // the final return false.
                            if (Nikon_DTMA20Counter == 1 | Nikon_DTMA20Counter == 2)
                            {
                                b = new byte[13];
                                b[0] = Convert.ToByte('\x01');
                                b[1] = Convert.ToByte('C');
                                b[2] = Convert.ToByte('T');
                                b[3] = Convert.ToByte('\x02');
                                b[4] = Convert.ToByte('$');
                                b[5] = Convert.ToByte('A');
                                b[6] = Convert.ToByte('N');
                                b[7] = Convert.ToByte('G');
                                b[8] = Convert.ToByte('\x03');
                                b[9] = Convert.ToByte('6');
                                b[10] = Convert.ToByte('\x04');
                                b[11] = Convert.ToByte('\x0d');
                                b[12] = Convert.ToByte('\x0a');
                                PFCommConf.ThreadWritePortProc(ref b, 13, false);
                                return true;
                            }
                            else if (Nikon_DTMA20Counter == 3)
                            {
                                b = new byte[13];
                                b[0] = Convert.ToByte('\x01');
                                b[1] = Convert.ToByte('C');
                                b[2] = Convert.ToByte('T');
                                b[3] = Convert.ToByte('\x02');
                                b[4] = Convert.ToByte('$');
                                b[5] = Convert.ToByte('R');
                                b[6] = Convert.ToByte('E');
                                b[7] = Convert.ToByte('C');
                                b[8] = Convert.ToByte('\x03');
                                b[9] = Convert.ToByte(':');
                                b[10] = Convert.ToByte('\x04');
                                b[11] = Convert.ToByte('\x0d');
                                b[12] = Convert.ToByte('\x0a');
                                PFCommConf.ThreadWritePortProc(ref b, 13, false);
                                return true;
                            }
                        }
                        else if (StringaDati.StartsWith(Convert.ToString('\x01') + "TC" + Convert.ToString('\x02') + " "))
                        {
                            // A data record is acknowledged first. Then 5 leading characters are
                            // removed and the angles are read at offsets 27 and 40, the same
                            // offsets the DTM 700 branch uses after its own trim.
                            b = new byte[8];
                            b[0] = Convert.ToByte('\x01');
                            b[1] = Convert.ToByte('C');
                            b[2] = Convert.ToByte('T');
                            b[3] = Convert.ToByte('\x06');
                            b[4] = Convert.ToByte('=');
                            b[5] = Convert.ToByte('\x04');
                            b[6] = Convert.ToByte('\x0d');
                            b[7] = Convert.ToByte('\x0a');
                            PFCommConf.ThreadWritePortProc(ref b, 8, false);
                            AzioneAngoli = false;
                            StringaDati = StringaDati.Remove(0, 5);
                            AngCamp = (Convert.ToDouble(StringaDati.Substring(27, 9)) / 100000);
                            Zenith = (Convert.ToDouble(StringaDati.Substring(40, 9)) / 100000);
                            // The counter is reset so the next exchange starts again from the
                            // first frame.
                            Nikon_DTMA20Counter = 0;
                            AzioneAngoli = false;
                            FaseTrasmissione = 5;
                            StringaDati = "";
                            return true;
                        }
                    }
                    else
                    {
                        // On the measurement path, acknowledgements 1, 2 and 3 send $ANG, $DNX and
                        // the $MSR frame chosen by Nikon_MSRType.
                        if (StringaDati.StartsWith(Convert.ToString('\x01') + "TC" + Convert.ToString('\x06') + "="))
                        {
                            StringaDati = "";
                            Nikon_DTMA20Counter += 1;
                            FaseTrasmissione = 0;
                            string strTitolo = ParametriStrumento.Titolo.ToUpper();
                            bool ComandaXMSR2 = strTitolo.IndexOf("NIKON") >= 0 & strTitolo.IndexOf("MSR2") >= 0;

                            if (Nikon_DTMA20Counter == 1)
                            {
                                b = new byte[13];
                                b[0] = Convert.ToByte('\x01');
                                b[1] = Convert.ToByte('C');
                                b[2] = Convert.ToByte('T');
                                b[3] = Convert.ToByte('\x02');
                                b[4] = Convert.ToByte('$');
                                b[5] = Convert.ToByte('A');
                                b[6] = Convert.ToByte('N');
                                b[7] = Convert.ToByte('G');
                                b[8] = Convert.ToByte('\x03');
                                b[9] = Convert.ToByte('6');
                                b[10] = Convert.ToByte('\x04');
                                b[11] = Convert.ToByte('\x0d');
                                b[12] = Convert.ToByte('\x0a');
                                PFCommConf.ThreadWritePortProc(ref b, 13, false);
                                return true;
                            }
                            else if (Nikon_DTMA20Counter == 2)
                            {
                                b = new byte[13];
                                b[0] = Convert.ToByte('\x01');
                                b[1] = Convert.ToByte('C');
                                b[2] = Convert.ToByte('T');
                                b[3] = Convert.ToByte('\x02');
                                b[4] = Convert.ToByte('$');
                                b[5] = Convert.ToByte('D');
                                b[6] = Convert.ToByte('N');
                                b[7] = Convert.ToByte('X');
                                b[8] = Convert.ToByte('\x03');
                                b[9] = Convert.ToByte('J');
                                b[10] = Convert.ToByte('\x04');
                                b[11] = Convert.ToByte('\x0d');
                                b[12] = Convert.ToByte('\x0a');
                                PFCommConf.ThreadWritePortProc(ref b, 13, false);
                                return true;
                            }
                            else if (Nikon_DTMA20Counter == 3)
                            {
                                // Nikon_MSRType 0, 1 and 2 select three different $MSR frames of
                                // 13, 14 and 14 bytes. Any other value sends nothing, and the
                                // reply ends in the final return false.
                                if (Nikon_MSRType == 0)
                                {
                                    b = new byte[13];
                                    b[0] = Convert.ToByte('\x01');
                                    b[1] = Convert.ToByte('C');
                                    b[2] = Convert.ToByte('T');
                                    b[3] = Convert.ToByte('\x02');
                                    b[4] = Convert.ToByte('$');
                                    b[5] = Convert.ToByte('M');
                                    b[6] = Convert.ToByte('S');
                                    b[7] = Convert.ToByte('R');
                                    b[8] = Convert.ToByte('\x03');
                                    b[9] = Convert.ToByte('R');
                                    b[10] = Convert.ToByte('\x04');
                                    b[11] = Convert.ToByte('\x0d');
                                    b[12] = Convert.ToByte('\x0a');
                                    PFCommConf.ThreadWritePortProc(ref b, 13, false);
                                    return true;
                                }
                                if (Nikon_MSRType == 1)
                                {
                                    b = new byte[14];
                                    b[0] = Convert.ToByte('\x01');
                                    b[1] = Convert.ToByte('C');
                                    b[2] = Convert.ToByte('T');
                                    b[3] = Convert.ToByte('\x02');
                                    b[4] = Convert.ToByte('$');
                                    b[5] = Convert.ToByte('M');
                                    b[6] = Convert.ToByte('S');
                                    b[7] = Convert.ToByte('R');
                                    b[8] = Convert.ToByte('1');
                                    b[9] = Convert.ToByte('\x03');
                                    b[10] = Convert.ToByte('C');
                                    b[11] = Convert.ToByte('\x04');
                                    b[12] = Convert.ToByte('\x0d');
                                    b[13] = Convert.ToByte('\x0a');
                                    PFCommConf.ThreadWritePortProc(ref b, 14, false);
                                    return true;
                                }
                                if (Nikon_MSRType == 2)
                                {
                                    b = new byte[14];
                                    b[0] = Convert.ToByte('\x01');
                                    b[1] = Convert.ToByte('C');
                                    b[2] = Convert.ToByte('T');
                                    b[3] = Convert.ToByte('\x02');
                                    b[4] = Convert.ToByte('$');
                                    b[5] = Convert.ToByte('M');
                                    b[6] = Convert.ToByte('S');
                                    b[7] = Convert.ToByte('R');
                                    b[8] = Convert.ToByte('2');
                                    b[9] = Convert.ToByte('\x03');
                                    b[10] = Convert.ToByte('D');
                                    b[11] = Convert.ToByte('\x04');
                                    b[12] = Convert.ToByte('\x0d');
                                    b[13] = Convert.ToByte('\x0a');
                                    PFCommConf.ThreadWritePortProc(ref b, 14, false);
                                    return true;
                                }
                            }

                        }
                        else if (StringaDati.StartsWith(Convert.ToString('\x01') + "TC" + Convert.ToString('\x02') + " "))
                        {
                            // The data record is acknowledged with the CT frame before it is
                            // parsed, so the answer goes out even when both layouts fail.
                            b = new byte[8];
                            b[0] = Convert.ToByte('\x01');
                            b[1] = Convert.ToByte('C');
                            b[2] = Convert.ToByte('T');
                            b[3] = Convert.ToByte('\x06');
                            b[4] = Convert.ToByte('=');
                            b[5] = Convert.ToByte('\x04');
                            b[6] = Convert.ToByte('\x0d');
                            b[7] = Convert.ToByte('\x0a');
                            PFCommConf.ThreadWritePortProc(ref b, 8, false);
                            try
                            {
                                // There are two record layouts: distance at offset 8 with angles
                                // at 21 and 34, or distance at 19 with angles at 32 and 45. The
                                // first is tried, and the second only if a Substring or conversion
                                // throws. A record that parses under the first layout is never
                                // read with the second.
                                DistIncl = (Convert.ToDouble(StringaDati.Substring(8, 9)) / 10000);
                                // With averaging on and MSR type 1 or 2, DistIncl becomes the
                                // running mean of every distance since the last
                                // InviaRichiestaLettura. Readings 10.000 then 10.004 give 20.004 /
                                // 2 = 10.002.
                                if ((Nikon_MSRType == 1 | Nikon_MSRType == 2) & Nikon_AveON)
                                {
                                    Nikon_AveNum += 1;
                                    Nikon_AveSum_SD = Nikon_AveSum_SD + DistIncl;
                                    DistIncl = Nikon_AveSum_SD / Nikon_AveNum;
                                }
                                AngCamp = (Convert.ToDouble(StringaDati.Substring(21, 9)) / 100000);
                                Zenith = (Convert.ToDouble(StringaDati.Substring(34, 9)) / 100000);
                                DistRid = Math.Round(DistIncl * Math.Sin((Zenith * 0.9) / 180 * Math.PI), 3);
                                Disl = Math.Round(DistIncl * Math.Cos((Zenith * 0.9) / 180 * Math.PI), 3);
                                FaseTrasmissione = 4;
                            }
                            catch
                            {
                                try
                                {
                                    DistIncl = (Convert.ToDouble(StringaDati.Substring(19, 9)) / 10000);
                                    if ((Nikon_MSRType == 1 | Nikon_MSRType == 2) & Nikon_AveON)
                                    {
                                        Nikon_AveNum += 1;
                                        Nikon_AveSum_SD = Nikon_AveSum_SD + DistIncl;
                                        DistIncl = Nikon_AveSum_SD / Nikon_AveNum;
                                    }
                                    AngCamp = Math.Round((Convert.ToDouble(StringaDati.Substring(32, 9)) / 100000), 4);
                                    Zenith = Math.Round((Convert.ToDouble(StringaDati.Substring(45, 9)) / 100000), 4);
                                    DistRid = Math.Round(DistIncl * Math.Sin((Zenith * 0.9) / 180 * Math.PI), 3);
                                    Disl = Math.Round(DistIncl * Math.Cos((Zenith * 0.9) / 180 * Math.PI), 3);
                                    FaseTrasmissione = 4;
                                }
                                catch
                                {
                                    FaseTrasmissione = 0;
                                    StringaDati = "";
                                    return false;
                                }
                            }
                            // The counter is cleared after a data record, so the next
                            // acknowledgement restarts the sequence at $ANG.
                            Nikon_DTMA20Counter = 0;
                            StringaDati = "";
                            return true;
                        }
                        else if (StringaDati.StartsWith(Convert.ToString('\x01') + "TR" + Convert.ToString('\x02') + " "))
                        {
                            // A TR record is answered with an RT acknowledgement instead of CT. It
                            // is read only with the offset-19 layout and never averaged.
                            b = new byte[8];
                            b[0] = Convert.ToByte('\x01');
                            b[1] = Convert.ToByte('R');
                            b[2] = Convert.ToByte('T');
                            b[3] = Convert.ToByte('\x06');
                            b[4] = Convert.ToByte('=');
                            b[5] = Convert.ToByte('\x04');
                            b[6] = Convert.ToByte('\x0d');
                            b[7] = Convert.ToByte('\x0a');
                            PFCommConf.ThreadWritePortProc(ref b, 8, false);
                            try
                            {
                                DistIncl = (Convert.ToDouble(StringaDati.Substring(19, 9)) / 10000);
                                AngCamp = Math.Round((Convert.ToDouble(StringaDati.Substring(32, 9)) / 100000), 4);
                                Zenith = Math.Round((Convert.ToDouble(StringaDati.Substring(45, 9)) / 100000), 4);
                                DistRid = Math.Round(DistIncl * Math.Sin((Zenith * 0.9) / 180 * Math.PI), 3);
                                Disl = Math.Round(DistIncl * Math.Cos((Zenith * 0.9) / 180 * Math.PI), 3);
                            }
                            catch
                            {
                                FaseTrasmissione = 0;
                                StringaDati = "";
                                return false;
                            }
                            FaseTrasmissione = 4;
                            StringaDati = "";
                            return true;
                        }
                        // Any other reply is discarded and ends in the final return false.
                        StringaDati = "";
                    }
                }
                #endregion
            }
            else if (ParametriStrumento.Titolo.ToUpper().StartsWith("PENTAX"))
            {
                #region "PENTAX"
                // Only the listed titles reach this parser. PCS 1/2 and 1s/2s have their own
                // branch below, and any other PENTAX title ends in the final return false.
                if (ParametriStrumento.Titolo == "PENTAX PTS 10" || ParametriStrumento.Titolo == "PENTAX PTS II 20F/20C" || ParametriStrumento.Titolo == "PENTAX serie PTS II" || ParametriStrumento.Titolo == "PENTAX serie PTS III" || ParametriStrumento.Titolo == "PENTAX serie PTS V" || ParametriStrumento.Titolo == "PENTAX serie PTS 600" || ParametriStrumento.Titolo == "PENTAX serie PCS 200" || ParametriStrumento.Titolo == "PENTAX serie PCS 300" || ParametriStrumento.Titolo == "PENTAX PCS 515" || ParametriStrumento.Titolo == "PENTAX serie R-100" || ParametriStrumento.Titolo == "PENTAX serie ATS" || ParametriStrumento.Titolo == "PENTAX serie R-300" || ParametriStrumento.Titolo == "PENTAX serie R-300X")
                {

                    // While a configuration is pending, every reply is consumed here with phase 0
                    // and no measurement is parsed. 'm' is answered with the mode frame, 'j' with
                    // 'l', and 'i' completes the configuration and clears the flag.
                    if (AzioneConfFINE)
                    {
                        if (StringaDati.StartsWith("m"))
                        {
                            b = new byte[3];
                            b[0] = Convert.ToByte('p');
                            b[1] = Convert.ToByte(';');
                            b[2] = Convert.ToByte('0');
                            StringaDati = "";
                            PFCommConf.ThreadWritePortProc(ref b, 3, false);
                        }
                        else if (StringaDati.StartsWith("i"))
                        {
                            AzioneConfFINE = false;
                            StringaDati = "";
                            MessageBox.Show(string.Format(Trd.Trad("{0} è stato configurato in modalita tracciamento FINE (precisione misurazione a 3 decimali lenta)£{0} has been configured in END stake out mode (decimal precision to 3 decimal slow)"),ParametriStrumento.Titolo), Trd.Trad("Configurazione strumento£Configuration total station"));
                        }
                        else if (StringaDati.StartsWith("j"))
                        {
                            b = new byte[1];
                            b[0] = Convert.ToByte('l');
                            StringaDati = "";
                            PFCommConf.ThreadWritePortProc(ref b, 1, false);
                        }
                        FaseTrasmissione = 0;
                        return true;
                    }
                    else if (AzioneConfTRK)
                    {
                        // This is the same exchange as FINE, with a different mode frame.
                        if (StringaDati.StartsWith("m"))
                        {
                            b = new byte[3];
                            b[0] = Convert.ToByte('p');
                            b[1] = Convert.ToByte('0');
                            b[2] = Convert.ToByte('1');
                            StringaDati = "";
                            PFCommConf.ThreadWritePortProc(ref b, 3, false);
                        }
                        else if (StringaDati.StartsWith("i"))
                        {
                            AzioneConfTRK = false;
                            StringaDati = "";
                            MessageBox.Show(string.Format(Trd.Trad("{0} è stato configurato in modalita TRK veloce (precisione misurazione a 2/3 decimali)£{0} has been configured in fasting RTK mode (decimal precision to 2/3 decimal)"),ParametriStrumento.Titolo), Trd.Trad("Configurazione strumento£Configuration total station"));
                        }
                        else if (StringaDati.StartsWith("j"))
                        {
                            b = new byte[1];
                            b[0] = Convert.ToByte('l');
                            StringaDati = "";
                            PFCommConf.ThreadWritePortProc(ref b, 1, false);
                        }
                        FaseTrasmissione = 0;
                        return true;
                    }

                    // PTS 10 is absent from this list, so its 'm', 'i' and 'j' replies are not
                    // consumed here and go on to the record parser below. For the listed models,
                    // 'm' gets the p70 frame, 'i' is dropped and 'j' gets 'L', all with phase 0.
                    if (ParametriStrumento.Titolo == "PENTAX serie R-300" || ParametriStrumento.Titolo == "PENTAX serie R-300X" ||
                        ParametriStrumento.Titolo == "PENTAX serie PTS 600" || ParametriStrumento.Titolo == "PENTAX serie PCS 200" ||
                        ParametriStrumento.Titolo == "PENTAX serie PCS 300" || ParametriStrumento.Titolo == "PENTAX PCS 515" ||
                        ParametriStrumento.Titolo == "PENTAX serie R-100" || ParametriStrumento.Titolo == "PENTAX serie ATS" ||
                        ParametriStrumento.Titolo == "PENTAX PTS II 20F/20C" || ParametriStrumento.Titolo == "PENTAX serie PTS II" ||
                        ParametriStrumento.Titolo == "PENTAX serie PTS III" || ParametriStrumento.Titolo == "PENTAX serie PTS V")
                    {
                        if (StringaDati.StartsWith("m"))
                        {
                            StringaDati = "";
                            b = new byte[3];
                            b[0] = Convert.ToByte('p');
                            b[1] = Convert.ToByte('7');
                            b[2] = Convert.ToByte('0');
                            PFCommConf.ThreadWritePortProc(ref b, 3, false);
                            FaseTrasmissione = 0;
                            return true;
                        }
                        else if (StringaDati.StartsWith("i"))
                        {
                            StringaDati = "";
                            FaseTrasmissione = 0;
                            return true;
                        }
                        else if (StringaDati.StartsWith("j"))
                        {
                            StringaDati = "";
                            b = new byte[1];
                            b[0] = Convert.ToByte('L');
                            PFCommConf.ThreadWritePortProc(ref b, 1, false);
                            FaseTrasmissione = 0;
                            return true;
                        }
                    }

                    // Anything received before the HHG or HHD marker is cut off, at the position
                    // Stringhe.AT reports, so the StartsWith test below can match.
                    if (Stringhe.AT(StringaDati, "HHG") > 0) StringaDati = StringaDati.Substring(Stringhe.AT(StringaDati, "HHG"), StringaDati.Length - Stringhe.AT(StringaDati, "HHG"));
                    if (Stringhe.AT(StringaDati, "HHD") > 0) StringaDati = StringaDati.Substring(Stringhe.AT(StringaDati, "HHD"), StringaDati.Length - Stringhe.AT(StringaDati, "HHD"));

                    // Replies without the marker are not parsed and end in the final return false.
                    if (StringaDati.StartsWith("HHG") || StringaDati.StartsWith("HHD"))
                    {
                        try
                        {

                            // Angolo di campagna
                            StringaDati = StringaDati.Substring(4, StringaDati.Length - 4);
                            // A field with dots in its first 11 characters is read as three parts.
                            // Characters 0–4 are whole units, 6–7 hundredths and 9–10
                            // ten-thousandths: "00095.12.34" → 95 + 0.12 + 0.0034 = 95.1234.
                            // Without dots, the first 10 characters are read as one number.
                            if (Stringhe.NumToken(StringaDati.Substring(0, 11), ".") > 1)
                            {
                                AngCamp = Convert.ToDouble(StringaDati.Substring(0, 5));
                                AngCamp = AngCamp + Convert.ToDouble(StringaDati.Substring(6, 2)) / 100;
                                AngCamp = AngCamp + Convert.ToDouble(StringaDati.Substring(9, 2)) / 10000;
                            }
                            else
                            {
                                AngCamp = Convert.ToDouble(StringaDati.Substring(0, 10));
                            }

                            // Angolo zenitale
                            StringaDati = StringaDati.Substring(15, StringaDati.Length - 15);
                            // This marks the reply as angles only until a distance is found. It is
                            // cleared below together with the switch to phase 4, so a record
                            // without a distance leaves phase 5 and AzioneAngoli set.
                            AzioneAngoli = true;
                            if (Stringhe.NumToken(StringaDati.Substring(0, 9), ".") > 1)
                            {
                                Zenith = Convert.ToDouble(StringaDati.Substring(0, 5));
                                Zenith = Zenith + Convert.ToDouble(StringaDati.Substring(6, 2)) / 100;
                                Zenith = Zenith + Convert.ToDouble(StringaDati.Substring(9, 2)) / 10000;
                            }
                            else
                            {
                                Zenith = Convert.ToDouble(StringaDati.Substring(0, 9));
                            }
                            AngCamp = Math.Round(AngCamp, 4);
                            Zenith = Math.Round(Zenith, 4);
                            FaseTrasmissione = 5;

                            // More than 14 characters left after the zenith field means a distance
                            // follows, 15 characters further on.
                            if (StringaDati.Length > 14)
                            {
                                // Distanza inclinata
                                StringaDati = StringaDati.Substring(15, StringaDati.Length - 15);
                                DistIncl = Convert.ToDouble(StringaDati);
                                if (Stringhe.NumToken(StringaDati, ".") == 0) DistIncl = DistIncl / 1000;
                                DistIncl = Math.Round(DistIncl, 3);

                                DistRid = Math.Round(DistIncl * Math.Sin((Zenith * 0.9) / 180 * Math.PI), 3);
                                Disl = Math.Round(DistIncl * Math.Cos((Zenith * 0.9) / 180 * Math.PI), 3);

                                AzioneAngoli = false;
                                FaseTrasmissione = 4;
                            }

                            // After a record, PTS 10 is answered with 'h' and PTS III and V with
                            // 'l'. On a parse failure PTS III and V get 'L' instead.
                            if (ParametriStrumento.Titolo == "PENTAX PTS 10")
                            {
                                b = new byte[1];
                                b[0] = Convert.ToByte('h');
                                PFCommConf.ThreadWritePortProc(ref b, 1, false);
                            }
                            if (ParametriStrumento.Titolo == "PENTAX serie PTS III" || ParametriStrumento.Titolo == "PENTAX serie PTS V")
                            {
                                b = new byte[1];
                                b[0] = Convert.ToByte('l');
                                PFCommConf.ThreadWritePortProc(ref b, 1, false);
                            }
                            StringaDati = "";
                            return true;
                        }
                        catch
                        {
                            if (ParametriStrumento.Titolo == "PENTAX PTS 10")
                            {
                                b = new byte[1];
                                b[0] = Convert.ToByte('h');
                                PFCommConf.ThreadWritePortProc(ref b, 1, false);
                            }
                            else if (ParametriStrumento.Titolo == "PENTAX serie PTS III" || ParametriStrumento.Titolo == "PENTAX serie PTS V")
                            {
                                b = new byte[1];
                                b[0] = Convert.ToByte('L');
                                PFCommConf.ThreadWritePortProc(ref b, 1, false);
                            }
                            FaseTrasmissione = 0;
                            StringaDati = "";
                            return false;
                        }
                    }
                }
                else if (ParametriStrumento.Titolo == "PENTAX PCS 1/2" || ParametriStrumento.Titolo == "PENTAX PCS 1s/2s")
                {
                    // After each data record this branch sends 'L' and sets StatoPentaxPCS, so the
                    // next reply is taken as the answer to it and discarded with phase 0.
                    if (StatoPentaxPCS)
                    {
                        StringaDati = "";
                        StatoPentaxPCS = false;
                        FaseTrasmissione = 0;
                        return true;
                    }

                    if (Stringhe.AT(StringaDati, "HHG") > 0) StringaDati = StringaDati.Substring(Stringhe.AT(StringaDati, "HHG"), StringaDati.Length - Stringhe.AT(StringaDati, "HHG"));
                    if (Stringhe.AT(StringaDati, "HHD") > 0) StringaDati = StringaDati.Substring(Stringhe.AT(StringaDati, "HHD"), StringaDati.Length - Stringhe.AT(StringaDati, "HHD"));

                    if (StringaDati.StartsWith("HHG") || StringaDati.StartsWith("HHD"))
                    {
                        try
                        {
                            
                            // Angolo di campagna
                            StringaDati = StringaDati.Substring(4, StringaDati.Length - 4);
                            AngCamp = Convert.ToDouble(StringaDati.Substring(0, 5));
                            // Here the parts are degrees, minutes and seconds, for example
                            // "00081.30.00" → 81 + 30/60 = 81.5. The result is rounded to 3
                            // places, while the other Pentax branch uses /100, /10000 and 4
                            // places.
                            AngCamp = AngCamp + Convert.ToDouble(StringaDati.Substring(6, 2)) / 60;
                            AngCamp = AngCamp + Convert.ToDouble(StringaDati.Substring(9, 2)) / 3600;
                            
                            // Angolo zenitale
                            StringaDati = StringaDati.Substring(15, StringaDati.Length - 15);
                            Zenith = Convert.ToDouble(StringaDati.Substring(0, 5));
                            Zenith = Zenith + Convert.ToDouble(StringaDati.Substring(6, 2)) / 60;
                            Zenith = Zenith + Convert.ToDouble(StringaDati.Substring(9, 2)) / 3600;

                            // Distanza inclinata
                            StringaDati = StringaDati.Substring(15, StringaDati.Length - 17);
                            DistIncl = Convert.ToDouble(StringaDati);
                            if (Stringhe.NumToken(StringaDati, ".") == 0) DistIncl = DistIncl / 1000;
                            
                            AngCamp = Math.Round(AngCamp, 3);
                            Zenith = Math.Round(Zenith, 3);
                            DistIncl = Math.Round(DistIncl, 3);
                            
                            DistRid = Math.Round(DistIncl * Math.Sin((Zenith * 0.9) / 180 * Math.PI), 3);
                            Disl = Math.Round(DistIncl * Math.Cos((Zenith * 0.9) / 180 * Math.PI), 3);

                            b = new byte[1];
                            b[0] = Convert.ToByte('L');
                            PFCommConf.ThreadWritePortProc(ref b, 1, false);
                            StatoPentaxPCS = true;

                            FaseTrasmissione = 4;
                            StringaDati = "";
                            return true;
                        }
                        catch
                        {
                            // Even when parsing fails, 'L' is sent and the flag set, so the next
                            // reply is discarded either way.
                            StringaDati = "";
                            b = new byte[1];
                            b[0] = Convert.ToByte('L');
                            PFCommConf.ThreadWritePortProc(ref b, 1, false);
                            StatoPentaxPCS = true;
                            FaseTrasmissione = 0;
                            return false;
                        }
                    }
                }
                #endregion
            }
            else if (ParametriStrumento.Titolo.ToUpper().StartsWith("SOKKIA"))
            {
                #region "SOKKIA"
                // Confirmation handling is the same as in the GALAXY branch: one flag per
                // acknowledgement, and a failure reply ends in the final return false.
                if (StringaDati == Convert.ToString('\x06'))
                {
                    if (AzioneConfCRS)
                    {
                        AzioneConfCRS = false;
                        StringaDati = "";
                        MessageBox.Show(string.Format(Trd.Trad("{0} è stato configurato in modalita CRS (precisione misurazione a 2 decimali)£{0} has been configured in CRS mode (decimal precision to 2 decimal)"),ParametriStrumento.Titolo), Trd.Trad("Configurazione strumento£Configuration total station"));
                        FaseTrasmissione = 0;
                        return true;
                    }
                    if (AzioneConfFINE)
                    {
                        AzioneConfFINE = false;
                        StringaDati = "";
                        MessageBox.Show(string.Format(Trd.Trad("{0} è stato configurato in modalita FINE (precisione misurazione a 3 decimali)£{0} has been configured in FINE mode (decimal precision to 3 decimal)"),ParametriStrumento.Titolo), Trd.Trad("Configurazione strumento£Configuration total station"));
                        FaseTrasmissione = 0;
                        return true;
                    }
                    if (AzioneConfTRK)
                    {
                        AzioneConfTRK = false;
                        StringaDati = "";
                        MessageBox.Show(string.Format(Trd.Trad("{0} è stato configurato in modalita TRK (modalità tracciamento)£{0} has been configured in TRK mode (stake out mode)"),ParametriStrumento.Titolo), Trd.Trad("Configurazione strumento£Configuration total station"));
                        FaseTrasmissione = 0;
                        return true;
                    }
                }
                else if (StringaDati == Convert.ToString('\x15'))
                {
                    MessageBox.Show(string.Format(Trd.Trad("Errore durante la configurazione di {0}.£Error during configuration {0}."),ParametriStrumento.Titolo), Trd.Trad("Configurazione strumento£Configuration total station"));
                }
                else if (StringaDati != "")
                {
                    
                    #region "SOKKIA"
                    b = new byte[1];
                    b[0] = Convert.ToByte('\x12');
                    PFCommConf.ThreadWritePortProc(ref b, 1, false);
                    ScrittoCodiceTerminaLettura = true;
                    try
                    {
                        // Unlike GALAXY, the angles arrive already scaled: both are divided by
                        // 10000 and the distance by 1000.
                        DistIncl = Convert.ToDouble(Stringhe.TokenF(StringaDati, " ", 1)) / 1000;
                        Zenith = (Convert.ToDouble(Stringhe.TokenF(StringaDati, " ", 2)) / 10000);
                        AngCamp = (Convert.ToDouble(Stringhe.TokenF(StringaDati, " ", 3)) / 10000);
                    }
                    catch
                    {
                        FaseTrasmissione = 0;
                        StringaDati = "";
                        return false;
                    }
                    if (AzioneAngoli)
                    {
                        AzioneAngoli = false;
                        FaseTrasmissione = 5;
                    }
                    else
                    {
                        DistRid = DistIncl * Math.Sin((Zenith * 0.9) / 180 * Math.PI);
                        Disl = DistIncl * Math.Cos((Zenith * 0.9) / 180 * Math.PI);
                        FaseTrasmissione = 4;
                    }
                    StringaDati = "";
                    return true;
                    #endregion
                }
                #endregion
            }
            else if (ParametriStrumento.Titolo.StartsWith("SOUTH serie NTS 350-360 (vers 05.11.24)") | ParametriStrumento.Titolo.StartsWith("SOUTH serie NTS 350 (vers 07.05.08)")
                | ParametriStrumento.Titolo.StartsWith("SOUTH serie NTS 320") | ParametriStrumento.Titolo.StartsWith("SOUTH NTS 660") |
                ParametriStrumento.Titolo.StartsWith("SOUTH N3") | ParametriStrumento.Titolo.StartsWith("SOUTH serie NTS 960"))
            {
                #region "SOUTH"
                // Pending CRS or FINE requests are checked before anything else, so the next reply
                // of any content is taken as their confirmation and no measurement is read from
                // it.
                if (AzioneConfCRS)
                {
                    AzioneConfCRS = false;
                    StringaDati = "";
                    MessageBox.Show(string.Format(Trd.Trad("{0} è stato configurato in modalita CRS (precisione misurazione a 2 decimali)£{0} has been configured in CRS mode (decimal precision to 2 decimal)"),ParametriStrumento.Titolo), Trd.Trad("Configurazione strumento£Configuration total station"));
                    FaseTrasmissione = 0;
                    return true;
                }
                if (AzioneConfFINE)
                {
                    AzioneConfFINE = false;
                    StringaDati = "";
                    MessageBox.Show(string.Format(Trd.Trad("{0} è stato configurato in modalita FINE (precisione misurazione a 3 decimali)£{0} has been configured in FINE mode (decimal precision to 3 decimal)"),ParametriStrumento.Titolo), Trd.Trad("Configurazione strumento£Configuration total station"));
                    FaseTrasmissione = 0;
                    return true;
                }
                // FaseTrasmissione is read here as well as written, so the caller must pass back
                // the value this method left on the previous reply. In phase 0 an acknowledgement
                // sends the follow-up frame and moves to 1. In phase 1 a second acknowledgement
                // moves to 2. Only in phase 2 is the reply parsed as data.
                if (FaseTrasmissione == 0 & StringaDati.StartsWith(Convert.ToString('\x06') + "006"))
                {
                    StringaDati = "";
                    FaseTrasmissione = 1;
                    b = new byte[5];
                    b[0] = Convert.ToByte('C');
                    b[1] = Convert.ToByte('0');
                    b[2] = Convert.ToByte('6');
                    b[3] = Convert.ToByte('9');
                    b[4] = Convert.ToByte('\x03');
                    PFCommConf.ThreadWritePortProc(ref b, 5, false);
                    return true;
                }
                else if (FaseTrasmissione == 1 & StringaDati.StartsWith(Convert.ToString('\x06') + "006"))
                {
                    StringaDati = "";
                    FaseTrasmissione = 2;
                    return true;
                }
                else if (FaseTrasmissione == 2)
                {
                    // The closing frame is sent before parsing, so the exchange is closed even
                    // when the reply fails to convert. Phase 2 becomes 5 or 4 on a recognised
                    // record, stays 2 for an unknown prefix, and becomes 0 only through the catch.
                    b = new byte[5];
                    b[0] = Convert.ToByte('\x06');
                    b[1] = Convert.ToByte('0');
                    b[2] = Convert.ToByte('0');
                    b[3] = Convert.ToByte('6');
                    b[4] = Convert.ToByte('\x03');
                    PFCommConf.ThreadWritePortProc(ref b, 5, false);
                    ScrittoCodiceTerminaLettura = true;
                    try
                    {

                        if (StringaDati.StartsWith("<"))
                        {
                            // Degrees, minutes and seconds sit at fixed columns of 3, 2 and 2
                            // digits and are turned into gon. For example "090", "30", "15" →
                            // 90.504167° / 360 × 400 = 100.5602 gon after rounding to 4 places.
                            Zenith = Math.Round((((Convert.ToDouble(StringaDati.Substring(1, 3))) + (Convert.ToDouble(StringaDati.Substring(4, 2)) / 60) + (Convert.ToDouble(StringaDati.Substring(6, 2)) / 3600)) / 360) * 400, 4);
                            AngCamp = Math.Round((((Convert.ToDouble(StringaDati.Substring(9, 3))) + (Convert.ToDouble(StringaDati.Substring(12, 2)) / 60) + (Convert.ToDouble(StringaDati.Substring(14, 2)) / 3600)) / 360) * 400, 4);
                            FaseTrasmissione = 5;
                        }
                        else if (StringaDati.StartsWith("?"))
                        {
                            Zenith = Math.Round((((Convert.ToDouble(StringaDati.Substring(11, 3))) + (Convert.ToDouble(StringaDati.Substring(14, 2)) / 60) + (Convert.ToDouble(StringaDati.Substring(16, 2)) / 3600)) / 360) * 400, 4);
                            AngCamp = Math.Round((((Convert.ToDouble(StringaDati.Substring(19, 3))) + (Convert.ToDouble(StringaDati.Substring(22, 2)) / 60) + (Convert.ToDouble(StringaDati.Substring(24, 2)) / 3600)) / 360) * 400, 4);
                            DistIncl = (Convert.ToDouble(StringaDati.Substring(2, 8)) / 1000);
                            DistRid = (Convert.ToDouble(StringaDati.Substring(28, 8)) / 1000);
                            Disl = Math.Round(DistIncl * Math.Cos((Zenith * 0.9) / 180 * Math.PI), 3);
                            FaseTrasmissione = 4;
                        }
                        else if (StringaDati.StartsWith("R"))
                        {
                            Zenith = Math.Round((((Convert.ToDouble(StringaDati.Substring(11, 3))) + (Convert.ToDouble(StringaDati.Substring(14, 2)) / 60) + (Convert.ToDouble(StringaDati.Substring(16, 2)) / 3600)) / 360) * 400, 4);
                            AngCamp = Math.Round((((Convert.ToDouble(StringaDati.Substring(19, 3))) + (Convert.ToDouble(StringaDati.Substring(22, 2)) / 60) + (Convert.ToDouble(StringaDati.Substring(24, 2)) / 3600)) / 360) * 400, 4);
                            Disl = (Convert.ToDouble(StringaDati.Substring(28, 8)) / 1000);
                            DistRid = (Convert.ToDouble(StringaDati.Substring(2, 8)) / 1000);
                            DistIncl = Math.Round(DistRid / (Math.Sin((Zenith * 0.9) / 180 * Math.PI)), 3);
                            FaseTrasmissione = 4;
                        }
                        StringaDati = "";
                        return true;
                    }
                    catch
                    {
                        StringaDati = "";
                        FaseTrasmissione = 0;
                        return false;
                    }
                }
                #endregion
            }
            else if (ParametriStrumento.Titolo.StartsWith("SOUTH serie NTS 350-360 (vers 2008.07.01)"))
            {
                if (AzioneConfCRS)
                {
                    AzioneConfCRS = false;
                    StringaDati = "";
                    System.Windows.Forms.MessageBox.Show(
                        string.Format(Trd.Trad("{0} è stato configurato in modalita CRS (precisione misurazione a 2 decimali)£{0} has been configured in CRS mode (decimal precision to 2 decimal)"),
                        ParametriStrumento.Titolo),
                        Trd.Trad("Configurazione strumento£Configuration total station"));
                    FaseTrasmissione = 0;
                    return true;
                }
                if (AzioneConfFINE)
                {
                    AzioneConfFINE = false;
                    StringaDati = "";
                    System.Windows.Forms.MessageBox.Show(
                        string.Format(Trd.Trad("{0} è stato configurato in modalita FINE (precisione misurazione a 3 decimali)£{0} has been configured in FINE mode (decimal precision to 3 decimal)"),
                        ParametriStrumento.Titolo),
                        Trd.Trad("Configurazione strumento£Configuration total station"));
                    FaseTrasmissione = 0;
                    return true;
                }
                // An acknowledgement in phase 0 is consumed without answering. Every other reply,
                // in any phase, is treated as data and answered with the closing frame first.
                if (FaseTrasmissione == 0 & StringaDati.StartsWith(Convert.ToString('\x06') + "006"))
                {
                    StringaDati = "";
                    return true;
                }
                else
                {
                    try
                    {
                        b = new byte[5];
                        b[0] = Convert.ToByte('\x06');
                        b[1] = Convert.ToByte('0');
                        b[2] = Convert.ToByte('0');
                        b[3] = Convert.ToByte('6');
                        b[4] = Convert.ToByte('\x03');
                        PFCommConf.ThreadWritePortProc(ref b, 5, false);
                        ScrittoCodiceTerminaLettura = true;

                        // A character at a fixed column gives the unit. With 'g' the values are
                        // gon scaled by 10000 or 100000; with 'd' they are degrees, minutes and
                        // seconds converted to gon. Any other character leaves the values
                        // unchanged.
                        if (StringaDati.StartsWith("<"))
                        {
                            if (StringaDati.Substring(21, 1) == "g")
                            {
                                Zenith = (Convert.ToDouble(StringaDati.Substring(1, 7)) / 10000);
                                AngCamp = (Convert.ToDouble(StringaDati.Substring(9, 7)) / 10000);
                                FaseTrasmissione = 5;
                            }
                            else if (StringaDati.Substring(21, 1) == "d")
                            {
                                Zenith = Math.Round((((Convert.ToDouble(StringaDati.Substring(1, 3))) + (Convert.ToDouble(StringaDati.Substring(4, 2)) / 60) + (Convert.ToDouble(StringaDati.Substring(6, 2)) / 3600)) / 360) * 400, 4);
                                AngCamp = Math.Round((((Convert.ToDouble(StringaDati.Substring(9, 3))) + (Convert.ToDouble(StringaDati.Substring(12, 2)) / 60) + (Convert.ToDouble(StringaDati.Substring(14, 2)) / 3600)) / 360) * 400, 4);
                                FaseTrasmissione = 5;
                            }
                        }

                        if (StringaDati.StartsWith("'"))
                        {
                            if (StringaDati.Substring(24, 1) == "g")
                            {
                                Zenith = (Convert.ToDouble(StringaDati.Substring(1, 8)) / 100000);
                                AngCamp = (Convert.ToDouble(StringaDati.Substring(10, 8)) / 100000);
                                FaseTrasmissione = 5;
                            }
                            else if (StringaDati.Substring(24, 1) == "d")
                            {
                                Zenith = Math.Round((((Convert.ToDouble(StringaDati.Substring(1, 3))) + (Convert.ToDouble(StringaDati.Substring(4, 2)) / 60) + (Convert.ToDouble(StringaDati.Substring(6, 2)) / 3600)) / 360) * 400, 4);
                                AngCamp = Math.Round((((Convert.ToDouble(StringaDati.Substring(10, 3))) + (Convert.ToDouble(StringaDati.Substring(13, 2)) / 60) + (Convert.ToDouble(StringaDati.Substring(15, 2)) / 3600)) / 360) * 400, 4);
                                FaseTrasmissione = 5;
                            }
                        }

                        else if (StringaDati.StartsWith("("))
                        {
                            if (StringaDati.Substring(29, 1) == "g")
                            {
                                // With the 'g' marker the distance is in ten-thousandths; with 'd'
                                // it is in thousandths.
                                DistIncl = (Convert.ToDouble(StringaDati.Substring(2, 9)) / 10000);
                                Zenith = (Convert.ToDouble(StringaDati.Substring(12, 8)) / 100000);
                                AngCamp = (Convert.ToDouble(StringaDati.Substring(21, 8)) / 100000);
                                // Zenith/200×π equals Zenith×0.9/180×π, so both forms give the
                                // same radians. DistRid is left unrounded here.
                                DistRid = DistIncl * Math.Sin((Zenith / 200) * Math.PI);
                                Disl = Math.Round(DistIncl * Math.Cos((Zenith * 0.9) / 180 * Math.PI), 3);
                            }
                            else if (StringaDati.Substring(29, 1) == "d")
                            {
                                DistIncl = (Convert.ToDouble(StringaDati.Substring(2, 9)) / 1000);
                                Zenith = Math.Round((((Convert.ToDouble(StringaDati.Substring(12, 3))) + (Convert.ToDouble(StringaDati.Substring(15, 2)) / 60) + (Convert.ToDouble(StringaDati.Substring(17, 2)) / 3600)) / 360) * 400, 4);
                                AngCamp = Math.Round((((Convert.ToDouble(StringaDati.Substring(21, 3))) + (Convert.ToDouble(StringaDati.Substring(24, 2)) / 60) + (Convert.ToDouble(StringaDati.Substring(26, 2)) / 3600)) / 360) * 400, 4);
                                DistRid = DistIncl * Math.Sin((Zenith / 200) * Math.PI);
                                Disl = Math.Round(DistIncl * Math.Cos((Zenith * 0.9) / 180 * Math.PI), 3);
                                FaseTrasmissione = 4;
                            }
                            FaseTrasmissione = 4;
                        }

                        else if (StringaDati.StartsWith("?"))
                        {
                            if (StringaDati.Substring(26, 1) == "g")
                            {
                                DistIncl = (Convert.ToDouble(StringaDati.Substring(2, 8)) / 1000);
                                Zenith = (Convert.ToDouble(StringaDati.Substring(11, 7)) / 10000);
                                AngCamp = (Convert.ToDouble(StringaDati.Substring(19, 7)) / 10000);
                                DistRid = DistIncl * Math.Sin((Zenith / 200) * Math.PI);
                                Disl = Math.Round(DistIncl * Math.Cos((Zenith * 0.9) / 180 * Math.PI), 3);
                            }
                            else if (StringaDati.Substring(26, 1) == "d")
                            {
                                DistIncl = (Convert.ToDouble(StringaDati.Substring(2, 8)) / 1000);
                                Zenith = Math.Round((((Convert.ToDouble(StringaDati.Substring(11, 3))) + (Convert.ToDouble(StringaDati.Substring(14, 2)) / 60) + (Convert.ToDouble(StringaDati.Substring(16, 2)) / 3600)) / 360) * 400, 4);
                                AngCamp = Math.Round((((Convert.ToDouble(StringaDati.Substring(19, 3))) + (Convert.ToDouble(StringaDati.Substring(22, 2)) / 60) + (Convert.ToDouble(StringaDati.Substring(24, 2)) / 3600)) / 360) * 400, 4);
                                DistRid = DistIncl * Math.Sin((Zenith / 200) * Math.PI);
                                Disl = Math.Round(DistIncl * Math.Cos((Zenith * 0.9) / 180 * Math.PI), 3);
                                FaseTrasmissione = 4;
                            }
                            FaseTrasmissione = 4;
                        }
                        StringaDati = "";
                        return true;
                    }
                    catch
                    {
                        StringaDati = "";
                        FaseTrasmissione = 0;
                        return false;
                    }
                }
            }
            else if (ParametriStrumento.Titolo.ToUpper().StartsWith("SPECTRA"))
            {
                #region "SPECTRA"
                FaseTrasmissione = 0;
                StringaDati = "";
                #endregion
            }
            else if (ParametriStrumento.Titolo.ToUpper().StartsWith("TOPCON"))
            {
                #region "TOPCON"
                // GPT 8200A uses the same unit-marker layouts as the SOUTH 2008 branch.
                if (ParametriStrumento.Titolo.StartsWith("TOPCON serie GPT 8200A"))
                {
                    if (StringaDati.StartsWith(Convert.ToString('\x06') + "006"))
                    {
                        FaseTrasmissione = 0;
                        StringaDati = "";
                        return true;
                    }
                    // On an angles request only '<' and ''' records are parsed. Every reply that
                    // does not throw is then answered with the five-byte closing frame, and true
                    // is returned, even if it matched neither.
                    if (AzioneAngoli)
                    {
                        try
                        {

                            if (StringaDati.StartsWith("<"))
                            {
                                if (StringaDati.Substring(21, 1) == "g")
                                {
                                    Zenith = (Convert.ToDouble(StringaDati.Substring(1, 7)) / 10000);
                                    AngCamp = (Convert.ToDouble(StringaDati.Substring(9, 7)) / 10000);
                                }
                                else if (StringaDati.Substring(21, 1) == "d")
                                {
                                    Zenith = Math.Round((((Convert.ToDouble(StringaDati.Substring(1, 3))) + (Convert.ToDouble(StringaDati.Substring(4, 2)) / 60) + (Convert.ToDouble(StringaDati.Substring(6, 2)) / 3600)) / 360) * 400, 4);
                                    AngCamp = Math.Round((((Convert.ToDouble(StringaDati.Substring(9, 3))) + (Convert.ToDouble(StringaDati.Substring(12, 2)) / 60) + (Convert.ToDouble(StringaDati.Substring(14, 2)) / 3600)) / 360) * 400, 4);
                                }
                                AzioneAngoli = false;
                                FaseTrasmissione = 5;
                                StringaDati = "";
                                return true;
                            }
                            else if (StringaDati.StartsWith("'"))
                            {
                                if (StringaDati.Substring(24, 1) == "g")
                                {
                                    Zenith = (Convert.ToDouble(StringaDati.Substring(1, 8)) / 100000);
                                    AngCamp = (Convert.ToDouble(StringaDati.Substring(10, 8)) / 100000);
                                }
                                else if (StringaDati.Substring(24, 1) == "d")
                                {
                                    Zenith = Math.Round((((Convert.ToDouble(StringaDati.Substring(1, 3))) + (Convert.ToDouble(StringaDati.Substring(4, 2)) / 60) + (Convert.ToDouble(StringaDati.Substring(6, 2)) / 3600)) / 360) * 400, 4);
                                    AngCamp = Math.Round((((Convert.ToDouble(StringaDati.Substring(10, 3))) + (Convert.ToDouble(StringaDati.Substring(13, 2)) / 60) + (Convert.ToDouble(StringaDati.Substring(15, 2)) / 3600)) / 360) * 400, 4);
                                }
                                AzioneAngoli = false;
                                FaseTrasmissione = 5;
                                StringaDati = "";
                                return true;
                            }
                        }
                        catch
                        {
                            AzioneAngoli = false;
                            FaseTrasmissione = 0;
                            StringaDati = "";
                            b = new byte[5];
                            b[0] = Convert.ToByte('\x06');
                            b[1] = Convert.ToByte('0');
                            b[2] = Convert.ToByte('0');
                            b[3] = Convert.ToByte('6');
                            b[4] = Convert.ToByte('\x03');
                            PFCommConf.ThreadWritePortProc(ref b, 5, false);
                            return false;
                        }
                        b = new byte[5];
                        b[0] = Convert.ToByte('\x06');
                        b[1] = Convert.ToByte('0');
                        b[2] = Convert.ToByte('0');
                        b[3] = Convert.ToByte('6');
                        b[4] = Convert.ToByte('\x03');
                        PFCommConf.ThreadWritePortProc(ref b, 5, false);
                        return true;
                    }
                    else
                    {
                        // A data reply first stops the timer that InviaRichiestaLettura enabled
                        // for this series, then answers with the closing frame before parsing.
                        Finestre.FinWork.Tmr_Topcon_GPT3000.Enabled = false;
                        b = new byte[5];
                        b[0] = Convert.ToByte('\x06');
                        b[1] = Convert.ToByte('0');
                        b[2] = Convert.ToByte('0');
                        b[3] = Convert.ToByte('6');
                        b[4] = Convert.ToByte('\x03');
                        PFCommConf.ThreadWritePortProc(ref b, 5, false);
                        try
                        {
                            if (StringaDati.StartsWith("<"))
                            {
                                if (StringaDati.Substring(21, 1) == "g")
                                {
                                    Zenith = (Convert.ToDouble(StringaDati.Substring(1, 7)) / 10000);
                                    AngCamp = (Convert.ToDouble(StringaDati.Substring(9, 7)) / 10000);
                                }
                                else if (StringaDati.Substring(21, 1) == "d")
                                {
                                    Zenith = Math.Round((((Convert.ToDouble(StringaDati.Substring(1, 3))) + (Convert.ToDouble(StringaDati.Substring(4, 2)) / 60) + (Convert.ToDouble(StringaDati.Substring(6, 2)) / 3600)) / 360) * 400, 4);
                                    AngCamp = Math.Round((((Convert.ToDouble(StringaDati.Substring(9, 3))) + (Convert.ToDouble(StringaDati.Substring(12, 2)) / 60) + (Convert.ToDouble(StringaDati.Substring(14, 2)) / 3600)) / 360) * 400, 4);
                                }
                                FaseTrasmissione = 5;
                            }

                            else if (StringaDati.StartsWith("'"))
                            {
                                if (StringaDati.Substring(24, 1) == "g")
                                {
                                    Zenith = (Convert.ToDouble(StringaDati.Substring(1, 8)) / 100000);
                                    AngCamp = (Convert.ToDouble(StringaDati.Substring(10, 8)) / 100000);
                                }
                                else if (StringaDati.Substring(24, 1) == "d")
                                {
                                    Zenith = Math.Round((((Convert.ToDouble(StringaDati.Substring(1, 3))) + (Convert.ToDouble(StringaDati.Substring(4, 2)) / 60) + (Convert.ToDouble(StringaDati.Substring(6, 2)) / 3600)) / 360) * 400, 4);
                                    AngCamp = Math.Round((((Convert.ToDouble(StringaDati.Substring(10, 3))) + (Convert.ToDouble(StringaDati.Substring(13, 2)) / 60) + (Convert.ToDouble(StringaDati.Substring(15, 2)) / 3600)) / 360) * 400, 4);
                                }
                                FaseTrasmissione = 5;
                            }

                            else if (StringaDati.StartsWith("("))
                            {
                                if (StringaDati.Substring(29, 1) == "g")
                                {
                                    DistIncl = (Convert.ToDouble(StringaDati.Substring(2, 9)) / 10000);
                                    Zenith = (Convert.ToDouble(StringaDati.Substring(12, 8)) / 100000);
                                    AngCamp = (Convert.ToDouble(StringaDati.Substring(21, 8)) / 100000);
                                    DistRid = DistIncl * Math.Sin((Zenith / 200) * Math.PI);
                                    Disl = Math.Round(DistIncl * Math.Cos((Zenith * 0.9) / 180 * Math.PI), 3);
                                }
                                else if (StringaDati.Substring(29, 1) == "d")
                                {
                                    DistIncl = (Convert.ToDouble(StringaDati.Substring(2, 9)) / 1000);
                                    Zenith = Math.Round((((Convert.ToDouble(StringaDati.Substring(12, 3))) + (Convert.ToDouble(StringaDati.Substring(15, 2)) / 60) + (Convert.ToDouble(StringaDati.Substring(17, 2)) / 3600)) / 360) * 400, 4);
                                    AngCamp = Math.Round((((Convert.ToDouble(StringaDati.Substring(21, 3))) + (Convert.ToDouble(StringaDati.Substring(24, 2)) / 60) + (Convert.ToDouble(StringaDati.Substring(26, 2)) / 3600)) / 360) * 400, 4);
                                    DistRid = DistIncl * Math.Sin((Zenith / 200) * Math.PI);
                                    Disl = Math.Round(DistIncl * Math.Cos((Zenith * 0.9) / 180 * Math.PI), 3);
                                    FaseTrasmissione = 4;
                                }
                                FaseTrasmissione = 4;
                            }

                            else if (StringaDati.StartsWith("?"))
                            {
                                if (StringaDati.Substring(26, 1) == "g")
                                {
                                    DistIncl = (Convert.ToDouble(StringaDati.Substring(2, 8)) / 1000);
                                    Zenith = (Convert.ToDouble(StringaDati.Substring(11, 7)) / 10000);
                                    AngCamp = (Convert.ToDouble(StringaDati.Substring(19, 7)) / 10000);
                                    DistRid = DistIncl * Math.Sin((Zenith / 200) * Math.PI);
                                    Disl = Math.Round(DistIncl * Math.Cos((Zenith * 0.9) / 180 * Math.PI), 3);
                                }
                                else if (StringaDati.Substring(26, 1) == "d")
                                {
                                    DistIncl = (Convert.ToDouble(StringaDati.Substring(2, 8)) / 1000);
                                    Zenith = Math.Round((((Convert.ToDouble(StringaDati.Substring(11, 3))) + (Convert.ToDouble(StringaDati.Substring(14, 2)) / 60) + (Convert.ToDouble(StringaDati.Substring(16, 2)) / 3600)) / 360) * 400, 4);
                                    AngCamp = Math.Round((((Convert.ToDouble(StringaDati.Substring(19, 3))) + (Convert.ToDouble(StringaDati.Substring(22, 2)) / 60) + (Convert.ToDouble(StringaDati.Substring(24, 2)) / 3600)) / 360) * 400, 4);
                                    DistRid = DistIncl * Math.Sin((Zenith / 200) * Math.PI);
                                    Disl = Math.Round(DistIncl * Math.Cos((Zenith * 0.9) / 180 * Math.PI), 3);
                                    FaseTrasmissione = 4;
                                }
                                FaseTrasmissione = 4;
                            }
                            // After a successful parse a second, different five-byte frame is
                            // written; it is skipped when parsing throws.
                            b = new byte[5];
                            b[0] = Convert.ToByte('\x3c');
                            b[1] = Convert.ToByte('0');
                            b[2] = Convert.ToByte('6');
                            b[3] = Convert.ToByte('0');
                            b[4] = Convert.ToByte('\x03');
                            PFCommConf.ThreadWritePortProc(ref b, 5, false);
                            StringaDati = "";
                            return true;
                        }
                        catch
                        {
                            FaseTrasmissione = 0;
                            StringaDati = "";
                            return false;
                        }
                    }
                }
                else if (ParametriStrumento.Titolo.StartsWith("TOPCON serie GPT"))
                {
                    // An acknowledgement reply is consumed with phase 0 and no frame is sent.
                    if (StringaDati.StartsWith(Convert.ToString('\x06') + "006"))
                    {
                        FaseTrasmissione = 0;
                        StringaDati = "";
                        return true;
                    }
                    if (AzioneAngoli)
                    {
                        try
                        {
                            if (StringaDati.StartsWith("<"))
                            {
                                Zenith = (Convert.ToDouble(StringaDati.Substring(1, 7)) / 10000);
                                AngCamp = (Convert.ToDouble(StringaDati.Substring(8, 8)) / 10000);
                                AzioneAngoli = false;
                                FaseTrasmissione = 5;
                                StringaDati = "";
                                return true;
                            }
                        }
                        catch
                        {
                            AzioneAngoli = false;
                            FaseTrasmissione = 0;
                            StringaDati = "";
                            b = new byte[5];
                            b[0] = Convert.ToByte('\x06');
                            b[1] = Convert.ToByte('0');
                            b[2] = Convert.ToByte('0');
                            b[3] = Convert.ToByte('6');
                            b[4] = Convert.ToByte('\x03');
                            PFCommConf.ThreadWritePortProc(ref b, 5, false);
                            return false;
                        }
                        b = new byte[5];
                        b[0] = Convert.ToByte('\x06');
                        b[1] = Convert.ToByte('0');
                        b[2] = Convert.ToByte('0');
                        b[3] = Convert.ToByte('6');
                        b[4] = Convert.ToByte('\x03');
                        PFCommConf.ThreadWritePortProc(ref b, 5, false);
                        return true;
                    }
                    else
                    {
                        Finestre.FinWork.Tmr_Topcon_GPT3000.Enabled = false;
                        b = new byte[5];
                        b[0] = Convert.ToByte('\x06');
                        b[1] = Convert.ToByte('0');
                        b[2] = Convert.ToByte('0');
                        b[3] = Convert.ToByte('6');
                        b[4] = Convert.ToByte('\x03');
                        PFCommConf.ThreadWritePortProc(ref b, 5, false);
                        try
                        {
                            if (StringaDati.StartsWith("<"))
                            {
                                Zenith = (Convert.ToDouble(StringaDati.Substring(1, 7)) / 10000);
                                AngCamp = (Convert.ToDouble(StringaDati.Substring(8, 8)) / 10000);
                                FaseTrasmissione = 5;
                            }

                            else if (StringaDati.StartsWith("?"))
                            {
                                DistIncl = (Convert.ToDouble(StringaDati.Substring(2, 8)) / 1000);
                                Zenith = (Convert.ToDouble(StringaDati.Substring(11, 7)) / 10000);
                                AngCamp = (Convert.ToDouble(StringaDati.Substring(19, 7)) / 10000);
                                DistRid = (Convert.ToDouble(StringaDati.Substring(28, 8)) / 1000);
                                Disl = Math.Round(DistIncl * Math.Cos((Zenith * 0.9) / 180 * Math.PI), 3);
                                FaseTrasmissione = 4;
                            }

                            else if (StringaDati.StartsWith("R"))
                            {
                                DistRid = (Convert.ToDouble(StringaDati.Substring(2, 8)) / 1000);
                                Zenith = (Convert.ToDouble(StringaDati.Substring(11, 7)) / 10000);
                                AngCamp = (Convert.ToDouble(StringaDati.Substring(19, 7)) / 10000);
                                Disl = (Convert.ToDouble(StringaDati.Substring(28, 8)) / 1000);
                                DistIncl = Math.Round((DistRid / (Math.Sin((Zenith * 0.9) / 180 * Math.PI))), 3);
                                FaseTrasmissione = 4;
                            }
                            b = new byte[5];
                            b[0] = Convert.ToByte('\x3c');
                            b[1] = Convert.ToByte('0');
                            b[2] = Convert.ToByte('6');
                            b[3] = Convert.ToByte('0');
                            b[4] = Convert.ToByte('\x03');
                            PFCommConf.ThreadWritePortProc(ref b, 5, false);
                            StringaDati = "";
                            return true;
                        }
                        catch
                        {
                            FaseTrasmissione = 0;
                            StringaDati = "";
                            return false;
                        }
                    }
                }
                else if (ParametriStrumento.Titolo == "TOPCON serie GTS 3")
                {
                    // This is an exact title match. Longer titles that start with "TOPCON serie
                    // GTS 3" go to the general GTS branch below.
                    if (StringaDati.StartsWith(Convert.ToString('\x06') + "006"))
                    {
                        FaseTrasmissione = 0;
                        StringaDati = "";
                        return true;
                    }
                    // Unlike GPT, angle requests here also accept full '?' and 'R' records and
                    // report them as phase 4.
                    if (AzioneAngoli)
                    {
                        try
                        {
                            // Topcon serie GTS 300
                            if (StringaDati.StartsWith("<"))
                            {
                                Zenith = (Convert.ToDouble(StringaDati.Substring(1, 7)) / 10000);
                                AngCamp = (Convert.ToDouble(StringaDati.Substring(8, 8)) / 10000);
                                AzioneAngoli = false;
                                FaseTrasmissione = 5;
                                StringaDati = "";
                            }
                            else if (StringaDati.StartsWith("?"))
                            {
                                DistIncl = (Convert.ToDouble(StringaDati.Substring(2, 8)) / 1000);
                                Zenith = (Convert.ToDouble(StringaDati.Substring(11, 7)) / 10000);
                                AngCamp = (Convert.ToDouble(StringaDati.Substring(19, 7)) / 10000);
                                DistRid = (Convert.ToDouble(StringaDati.Substring(28, 8)) / 1000);
                                Disl = Math.Round(DistIncl * Math.Cos((Zenith * 0.9) / 180 * Math.PI), 3);
                                FaseTrasmissione = 4;
                                AzioneAngoli = false;
                                StringaDati = "";
                            }
                            else if (StringaDati.StartsWith("R"))
                            {
                                DistRid = (Convert.ToDouble(StringaDati.Substring(2, 8)) / 1000);
                                Zenith = (Convert.ToDouble(StringaDati.Substring(11, 7)) / 10000);
                                AngCamp = (Convert.ToDouble(StringaDati.Substring(19, 7)) / 10000);
                                Disl = (Convert.ToDouble(StringaDati.Substring(28, 8)) / 1000);
                                DistIncl = Math.Round((DistRid / (Math.Sin((Zenith * 0.9) / 180 * Math.PI))), 3);
                                FaseTrasmissione = 4;
                                AzioneAngoli = false;
                                StringaDati = "";
                            }
                        }
                        catch
                        {
                            AzioneAngoli = false;
                            FaseTrasmissione = 0;
                            StringaDati = "";
                            b = new byte[5];
                            b[0] = Convert.ToByte('\x06');
                            b[1] = Convert.ToByte('0');
                            b[2] = Convert.ToByte('0');
                            b[3] = Convert.ToByte('6');
                            b[4] = Convert.ToByte('\x03');
                            PFCommConf.ThreadWritePortProc(ref b, 5, false);
                            return false;
                        }
                        b = new byte[5];
                        b[0] = Convert.ToByte('\x06');
                        b[1] = Convert.ToByte('0');
                        b[2] = Convert.ToByte('0');
                        b[3] = Convert.ToByte('6');
                        b[4] = Convert.ToByte('\x03');
                        PFCommConf.ThreadWritePortProc(ref b, 5, false);
                        return true;
                    }
                    else
                    {
                        b = new byte[5];
                        b[0] = Convert.ToByte('\x06');
                        b[1] = Convert.ToByte('0');
                        b[2] = Convert.ToByte('0');
                        b[3] = Convert.ToByte('6');
                        b[4] = Convert.ToByte('\x03');
                        PFCommConf.ThreadWritePortProc(ref b, 5, false);
                        try
                        {
                            // Topcon serie GTS 300
                            if (StringaDati.StartsWith("<"))
                            {
                                Zenith = (Convert.ToDouble(StringaDati.Substring(1, 7)) / 10000);
                                AngCamp = (Convert.ToDouble(StringaDati.Substring(8, 8)) / 10000);
                                FaseTrasmissione = 5;
                            }
                            else if (StringaDati.StartsWith("?"))
                            {
                                DistIncl = (Convert.ToDouble(StringaDati.Substring(2, 8)) / 1000);
                                Zenith = (Convert.ToDouble(StringaDati.Substring(11, 7)) / 10000);
                                AngCamp = (Convert.ToDouble(StringaDati.Substring(19, 7)) / 10000);
                                DistRid = (Convert.ToDouble(StringaDati.Substring(28, 8)) / 1000);
                                Disl = Math.Round(DistIncl * Math.Cos((Zenith * 0.9) / 180 * Math.PI), 3);
                                FaseTrasmissione = 4;
                            }
                            else if (StringaDati.StartsWith("R"))
                            {
                                DistRid = (Convert.ToDouble(StringaDati.Substring(2, 8)) / 1000);
                                Zenith = (Convert.ToDouble(StringaDati.Substring(11, 7)) / 10000);
                                AngCamp = (Convert.ToDouble(StringaDati.Substring(19, 7)) / 10000);
                                Disl = (Convert.ToDouble(StringaDati.Substring(28, 8)) / 1000);
                                DistIncl = Math.Round((DistRid / (Math.Sin((Zenith * 0.9) / 180 * Math.PI))), 3);
                                FaseTrasmissione = 4;
                            }
                            StringaDati = "";
                            return true;
                        }
                        catch
                        {
                            FaseTrasmissione = 0;
                            StringaDati = "";
                            return false;
                        }
                    }
                }
                else if (ParametriStrumento.Titolo == "TOPCON serie GTS 220")
                {
                    if (StringaDati.StartsWith(Convert.ToString('\x06') + "006"))
                    {
                        FaseTrasmissione = 0;
                        StringaDati = "";
                        return true;
                    }
                    if (AzioneAngoli)
                    {
                        try
                        {
                            if (StringaDati.StartsWith("<"))
                            {
                                Zenith = (Convert.ToDouble(StringaDati.Substring(1, 7)) / 10000);
                                AngCamp = (Convert.ToDouble(StringaDati.Substring(8, 8)) / 10000);
                                AzioneAngoli = false;
                                FaseTrasmissione = 5;
                                StringaDati = "";
                            }
                            else if (StringaDati.StartsWith("?"))
                            {
                                DistIncl = (Convert.ToDouble(StringaDati.Substring(2, 8)) / 1000);
                                Zenith = (Convert.ToDouble(StringaDati.Substring(11, 7)) / 10000);
                                AngCamp = (Convert.ToDouble(StringaDati.Substring(19, 7)) / 10000);
                                DistRid = (Convert.ToDouble(StringaDati.Substring(28, 8)) / 1000);
                                Disl = Math.Round(DistIncl * Math.Cos((Zenith * 0.9) / 180 * Math.PI), 3);
                                FaseTrasmissione = 4;
                                AzioneAngoli = false;
                                StringaDati = "";
                            }
                            else if (StringaDati.StartsWith("R"))
                            {
                                DistRid = (Convert.ToDouble(StringaDati.Substring(2, 8)) / 1000);
                                Zenith = (Convert.ToDouble(StringaDati.Substring(11, 7)) / 10000);
                                AngCamp = (Convert.ToDouble(StringaDati.Substring(19, 7)) / 10000);
                                Disl = (Convert.ToDouble(StringaDati.Substring(28, 8)) / 1000);
                                DistIncl = Math.Round((DistRid / (Math.Sin((Zenith * 0.9) / 180 * Math.PI))), 3);
                                FaseTrasmissione = 4;
                                AzioneAngoli = false;
                                StringaDati = "";
                            }
                        }
                        catch
                        {
                            AzioneAngoli = false;
                            FaseTrasmissione = 0;
                            StringaDati = "";
                            b = new byte[5];
                            b[0] = Convert.ToByte('\x06');
                            b[1] = Convert.ToByte('0');
                            b[2] = Convert.ToByte('0');
                            b[3] = Convert.ToByte('6');
                            b[4] = Convert.ToByte('\x03');
                            PFCommConf.ThreadWritePortProc(ref b, 5, false);
                            return false;
                        }
                        b = new byte[5];
                        b[0] = Convert.ToByte('\x06');
                        b[1] = Convert.ToByte('0');
                        b[2] = Convert.ToByte('0');
                        b[3] = Convert.ToByte('6');
                        b[4] = Convert.ToByte('\x03');
                        PFCommConf.ThreadWritePortProc(ref b, 5, false);
                        return true;
                    }
                    else
                    {

                        // A data reply stops the GTS 220 timer before the closing frame is
                        // written.
                        Finestre.FinWork.Tmr_TopconGTS220.Enabled = false;
                        b = new byte[5];
                        b[0] = Convert.ToByte('\x06');
                        b[1] = Convert.ToByte('0');
                        b[2] = Convert.ToByte('0');
                        b[3] = Convert.ToByte('6');
                        b[4] = Convert.ToByte('\x03');
                        PFCommConf.ThreadWritePortProc(ref b, 5, false);
                        try
                        {
                            if (StringaDati.StartsWith("<"))
                            {
                                Zenith = (Convert.ToDouble(StringaDati.Substring(1, 7)) / 10000);
                                AngCamp = (Convert.ToDouble(StringaDati.Substring(8, 8)) / 10000);
                                FaseTrasmissione = 5;
                            }
                            else if (StringaDati.StartsWith("?"))
                            {
                                DistIncl = (Convert.ToDouble(StringaDati.Substring(2, 8)) / 1000);
                                Zenith = (Convert.ToDouble(StringaDati.Substring(11, 7)) / 10000);
                                AngCamp = (Convert.ToDouble(StringaDati.Substring(19, 7)) / 10000);
                                DistRid = (Convert.ToDouble(StringaDati.Substring(28, 8)) / 1000);
                                Disl = Math.Round(DistIncl * Math.Cos((Zenith * 0.9) / 180 * Math.PI), 3);
                                FaseTrasmissione = 4;
                            }
                            else if (StringaDati.StartsWith("R"))
                            {
                                DistRid = (Convert.ToDouble(StringaDati.Substring(2, 8)) / 1000);
                                Zenith = (Convert.ToDouble(StringaDati.Substring(11, 7)) / 10000);
                                AngCamp = (Convert.ToDouble(StringaDati.Substring(19, 7)) / 10000);
                                Disl = (Convert.ToDouble(StringaDati.Substring(28, 8)) / 1000);
                                DistIncl = Math.Round((DistRid / (Math.Sin((Zenith * 0.9) / 180 * Math.PI))), 3);
                                FaseTrasmissione = 4;
                            }
                            b = new byte[5];
                            b[0] = Convert.ToByte('\x3c');
                            b[1] = Convert.ToByte('0');
                            b[2] = Convert.ToByte('6');
                            b[3] = Convert.ToByte('0');
                            b[4] = Convert.ToByte('\x03');
                            PFCommConf.ThreadWritePortProc(ref b, 5, false);
                            StringaDati = "";
                            return true;
                        }
                        catch
                        {
                            FaseTrasmissione = 0;
                            StringaDati = "";
                            return false;
                        }
                    }
                }
                else if (ParametriStrumento.Titolo.StartsWith("TOPCON serie GTS"))
                {
                    if (StringaDati.StartsWith(Convert.ToString('\x06') + "006"))
                    {
                        // InviaRichiestaLettura sets PrimoPassaggioTopconGTS300 before enabling
                        // the timer. The first acknowledgement after a request only clears that
                        // flag, and a later one stops the timer.
                        if (PrimoPassaggioTopconGTS300)
                            PrimoPassaggioTopconGTS300 = false;
                        else
                            Finestre.FinWork.Tmr_TopconGTS300.Enabled = false;
                        StringaDati = "";
                        FaseTrasmissione = 0;
                        return true;
                    }
                    // Replies after the first data record of a request are dropped, as in the FOIF
                    // branch.
                    if (ScrittoCodiceTerminaLettura)
                    {
                        StringaDati = "";
                        FaseTrasmissione = 0;
                        return true;
                    }

                    b = new byte[5];
                    b[0] = Convert.ToByte('\x06');
                    b[1] = Convert.ToByte('0');
                    b[2] = Convert.ToByte('0');
                    b[3] = Convert.ToByte('6');
                    b[4] = Convert.ToByte('\x03');
                    PFCommConf.ThreadWritePortProc(ref b, 5, false);
                    ScrittoCodiceTerminaLettura = true;
                    try
                    {
                        // Topcon serie GTS 300
                        if (StringaDati.StartsWith("<"))
                        {
                            Zenith = (Convert.ToDouble(StringaDati.Substring(1, 7)) / 10000);
                            AngCamp = (Convert.ToDouble(StringaDati.Substring(8, 8)) / 10000);
                            FaseTrasmissione = 5;
                        }
                        else if (StringaDati.StartsWith("?"))
                        {
                            DistIncl = (Convert.ToDouble(StringaDati.Substring(2, 8)) / 1000);
                            Zenith = (Convert.ToDouble(StringaDati.Substring(11, 7)) / 10000);
                            AngCamp = (Convert.ToDouble(StringaDati.Substring(19, 7)) / 10000);
                            DistRid = (Convert.ToDouble(StringaDati.Substring(28, 8)) / 1000);
                            Disl = Math.Round(DistIncl * Math.Cos((Zenith * 0.9) / 180 * Math.PI), 3);
                            FaseTrasmissione = 4;
                        }
                        else if (StringaDati.StartsWith("R"))
                        {
                            DistRid = (Convert.ToDouble(StringaDati.Substring(2, 8)) / 1000);
                            Zenith = (Convert.ToDouble(StringaDati.Substring(11, 7)) / 10000);
                            AngCamp = (Convert.ToDouble(StringaDati.Substring(19, 7)) / 10000);
                            Disl = (Convert.ToDouble(StringaDati.Substring(28, 8)) / 1000);
                            DistIncl = Math.Round((DistRid / (Math.Sin((Zenith * 0.9) / 180 * Math.PI))), 3);
                            FaseTrasmissione = 4;
                        }
                        StringaDati = "";
                        return true;
                    }
                    catch
                    {
                        FaseTrasmissione = 0;
                        StringaDati = "";
                        return false;
                    }
                }
                else
                {
                    // Any other TOPCON title uses the GTS handshake without a timer.
                    if (StringaDati.StartsWith(Convert.ToString('\x06') + "006"))
                    {
                        FaseTrasmissione = 0;
                        StringaDati = "";
                        return true;
                    }
                    if (ScrittoCodiceTerminaLettura)
                    {
                        FaseTrasmissione = 0;
                        StringaDati = "";
                        return true;
                    }

                    b = new byte[5];
                    b[0] = Convert.ToByte('\x06');
                    b[1] = Convert.ToByte('0');
                    b[2] = Convert.ToByte('0');
                    b[3] = Convert.ToByte('6');
                    b[4] = Convert.ToByte('\x03');
                    PFCommConf.ThreadWritePortProc(ref b, 5, false);
                    ScrittoCodiceTerminaLettura = true;
                    try
                    {
                        if (StringaDati.StartsWith("<"))
                        {
                            Zenith = (Convert.ToDouble(StringaDati.Substring(1, 7)) / 10000);
                            AngCamp = (Convert.ToDouble(StringaDati.Substring(8, 8)) / 10000);
                            FaseTrasmissione = 5;
                        }
                        else if (StringaDati.StartsWith("?"))
                        {
                            DistIncl = (Convert.ToDouble(StringaDati.Substring(2, 8)) / 1000);
                            Zenith = (Convert.ToDouble(StringaDati.Substring(11, 7)) / 10000);
                            AngCamp = (Convert.ToDouble(StringaDati.Substring(19, 7)) / 10000);
                            DistRid = (Convert.ToDouble(StringaDati.Substring(28, 8)) / 1000);
                            Disl = Math.Round(DistIncl * Math.Cos((Zenith * 0.9) / 180 * Math.PI), 3);
                            FaseTrasmissione = 4;
                        }
                        else if (StringaDati.StartsWith("R"))
                        {
                            DistRid = (Convert.ToDouble(StringaDati.Substring(2, 8)) / 1000);
                            Zenith = (Convert.ToDouble(StringaDati.Substring(11, 7)) / 10000);
                            AngCamp = (Convert.ToDouble(StringaDati.Substring(19, 7)) / 10000);
                            Disl = (Convert.ToDouble(StringaDati.Substring(28, 8)) / 1000);
                            DistIncl = Math.Round((DistRid / (Math.Sin((Zenith * 0.9) / 180 * Math.PI))), 3);
                            FaseTrasmissione = 4;
                        }
                        StringaDati = "";
                        return true;
                    }
                    catch
                    {
                        FaseTrasmissione = 0;
                        StringaDati = "";
                        return false;
                    }
                }
                #endregion
            }
            else
            {
                if (ParametriStrumento.Titolo.ToUpper().StartsWith("TRIMBLE"))
                {
                    #region "TRIMBLE"
                    if (StringaDati == "E")
                    {
                        FaseTrasmissione = 0;
                        StringaDati = "";
                        return false;
                    }
                    if (StringaDati != "")
                    {
                        // Records use fixed columns. A two-character label before each value
                        // decides which variable it fills; in "For R4", for example, the label at
                        // column 18 is SD or HD and its value starts at column 21.
                        if (StringaDati.StartsWith("For M5"))
                        {
                            try
                            {
                                if (StringaDati.Substring(49, 2) == "SD")
                                    DistIncl = Convert.ToDouble(StringaDati.Substring(52, 14));
                                if (StringaDati.Substring(49, 2) == "HD")
                                    DistRid = Convert.ToDouble(StringaDati.Substring(52, 14));
                                if (StringaDati.Substring(72, 2) == "Hz")
                                    AngCamp = Convert.ToDouble(StringaDati.Substring(75, 14));
                                if (StringaDati.Substring(95, 1) == "h")
                                    Disl = Convert.ToDouble(StringaDati.Substring(98, 14));
                                if (StringaDati.Substring(95, 2) == "V1")
                                    Zenith = Convert.ToDouble(StringaDati.Substring(98, 14));
                            }
                            catch
                            {
                                FaseTrasmissione = 0;
                                StringaDati = "";
                                return false;
                            }
                        }
                        else if (StringaDati.StartsWith("For R4"))
                        {
                            try
                            {
                                if (StringaDati.Substring(18, 2) == "SD")
                                    DistIncl = Convert.ToDouble(StringaDati.Substring(21, 11));
                                if (StringaDati.Substring(18, 2) == "HD")
                                    DistRid = Convert.ToDouble(StringaDati.Substring(21, 11));
                                if (StringaDati.Substring(38, 2) == "Hz")
                                    AngCamp = Convert.ToDouble(StringaDati.Substring(41, 11));
                                if (StringaDati.Substring(58, 1) == "h")
                                    Disl = Convert.ToDouble(StringaDati.Substring(61, 11));
                                if (StringaDati.Substring(58, 2) == "V1")
                                    Zenith = Convert.ToDouble(StringaDati.Substring(61, 11));
                            }
                            catch
                            {
                                FaseTrasmissione = 0;
                                StringaDati = "";
                                return false;
                            }
                        }
                        else if (StringaDati.StartsWith("For R5"))
                        {
                            try
                            {
                                DistIncl = Convert.ToDouble(StringaDati.Substring(30, 11));
                                AngCamp = Convert.ToDouble(StringaDati.Substring(50, 11));
                                if (StringaDati.Substring(27, 2) == "SD")
                                    DistIncl = Convert.ToDouble(StringaDati.Substring(30, 11));
                                if (StringaDati.Substring(27, 2) == "HD")
                                    DistRid = Convert.ToDouble(StringaDati.Substring(30, 11));
                                if (StringaDati.Substring(47, 2) == "Hz")
                                    AngCamp = Convert.ToDouble(StringaDati.Substring(50, 11));
                                if (StringaDati.Substring(67, 1) == "h")
                                    Disl = Convert.ToDouble(StringaDati.Substring(70, 11));
                                if (StringaDati.Substring(67, 2) == "V1")
                                    Zenith = Convert.ToDouble(StringaDati.Substring(70, 11));
                            }
                            catch
                            {
                                FaseTrasmissione = 0;
                                StringaDati = "";
                                return false;
                            }
                        }
                        // A value of zero is taken to mean the record did not supply it. The out
                        // values are not cleared on entry, so the caller must pass zeros for
                        // anything it wants derived. A genuine zero reading is also treated as
                        // missing.
                        if (Zenith == 0)
                        {
                            if (DistIncl == 0)
                                Zenith = Matematica.calcolaZenith(DistRid, Disl);
                            else
                            {
                                DistRid = Math.Sqrt(DistIncl * DistIncl - Disl * Disl);
                                Zenith = Matematica.calcolaZenith(DistRid, Disl);
                            }
                        }
                        if (DistRid == 0)
                            DistRid = DistIncl * Math.Sin((Zenith * 0.9) / 180 * Math.PI);
                        if (DistIncl == 0)
                            DistIncl = DistRid / Math.Sin((Zenith * 0.9) / 180 * Math.PI);
                        if (Disl == 0)
                            Disl = DistIncl * Math.Cos((Zenith * 0.9) / 180 * Math.PI);
                        FaseTrasmissione = 4;
                        StringaDati = "";
                        return true;
                    }
                    #endregion
                }
                else if (ParametriStrumento.Titolo.ToUpper().StartsWith("WILD"))
                {
                    #region "WILD"
                    FaseTrasmissione = 0;
                    StringaDati = "";
                    #endregion
                }
                else if (ParametriStrumento.Titolo.ToUpper().StartsWith("ZEISS"))
                {
                    if (ParametriStrumento.Titolo == "ZEISS serie ELTA (mem esterna)")
                    {
                        #region "ZEISS serie ELTA (mem esterna)"
                        // A single-character reply with code 69 ends the exchange with false. One
                        // with code 65 is answered with the B frame.
                        if (StringaDati == Convert.ToString(Convert.ToChar(69)))
                        {
                            StringaDati = "";
                            FaseTrasmissione = 0;
                            return false;
                        }

                        // Comminucazione di inizio comunicazione
                        if (StringaDati == Convert.ToString(Convert.ToChar(65)))
                        {
                            StringaDati = "";
                            b = new byte[3];
                            b[0] = Convert.ToByte('B');
                            b[1] = Convert.ToByte('\x0d');
                            b[2] = Convert.ToByte('\x0a');
                            PFCommConf.ThreadWritePortProc(ref b, 3, false);
                            FaseTrasmissione = 0;
                            return true;
                        }
                        else
                        {
                            // Record Tipo D 
                            if (StringaDati.StartsWith(Convert.ToString(Convert.ToChar(2)) + "48" + "{D"))
                            {
                                try
                                {
                                    // The values sit at fixed columns and are trimmed of padding:
                                    // distance at 17–25, horizontal angle at 27–36, zenith at
                                    // 38–47. Record D gives the slope distance and record E the
                                    // reduced one, and each is acknowledged with the Q frame.
                                    DistIncl = Convert.ToDouble(StringaDati.Substring(17, 9).Trim());
                                    AngCamp = Convert.ToDouble(StringaDati.Substring(27, 10).Trim());
                                    Zenith = Convert.ToDouble(StringaDati.Substring(38, 10).Trim());
                                    b = new byte[3];
                                    b[0] = Convert.ToByte('Q');
                                    b[1] = Convert.ToByte('\x0d');
                                    b[2] = Convert.ToByte('\x0a');
                                    PFCommConf.ThreadWritePortProc(ref b, 3, false);
                                    StringaDati = "";
                                    FaseTrasmissione = 4;
                                }
                                catch
                                {
                                    StringaDati = "";
                                    FaseTrasmissione = 0;
                                    return false;
                                }
                            }
                            // Record Tipo E 
                            else if (StringaDati.StartsWith(Convert.ToString(Convert.ToChar(2)) + "48" + "{E"))
                            {
                                try
                                {
                                    DistRid = Convert.ToDouble(StringaDati.Substring(17, 9).Trim());
                                    AngCamp = Convert.ToDouble(StringaDati.Substring(27, 10).Trim());
                                    Zenith = Convert.ToDouble(StringaDati.Substring(38, 10).Trim());
                                    b = new byte[3];
                                    b[0] = Convert.ToByte('Q');
                                    b[1] = Convert.ToByte('\x0d');
                                    b[2] = Convert.ToByte('\x0a');
                                    PFCommConf.ThreadWritePortProc(ref b, 3, false);
                                    StringaDati = "";
                                    FaseTrasmissione = 4;
                                }
                                catch
                                {
                                    FaseTrasmissione = 0;
                                    StringaDati = "";
                                    return false;
                                }
                            }
                            else
                            {
                                FaseTrasmissione = 0;
                                StringaDati = "";
                                return false;
                            }
                        }

                        // Gestione delle variabili DistRid, DistIncl e Disl
                        if (DistRid == 0)
                            DistRid = Math.Round(DistIncl * Math.Sin((Zenith * 0.9) / 180 * Math.PI), 3);

                        // Whichever distance the record lacked is derived from the other through
                        // sin(zenith). A 50 m slope distance at 90 gon gives 49.384 reduced, and
                        // 49.384 reduced gives back 50.000.
                        if (DistIncl == 0)
                            DistIncl = Math.Round(DistRid / Math.Sin((Zenith * 0.9) / 180 * Math.PI), 3);

                        if (Disl == 0)
                            Disl = DistIncl * Math.Cos((Zenith * 0.9) / 180 * Math.PI);

                        FaseTrasmissione = 4;
                        StringaDati = "";
                        return true;
                        #endregion
                    }
                    else
                    {
                        #region "ZEISS"
                        if (StringaDati == "E")
                        {
                            FaseTrasmissione = 0;
                            StringaDati = "";
                            return false;
                        }
                        if (StringaDati != "")
                        {
                            if (StringaDati.StartsWith("For M5"))
                            {
                                try
                                {
                                    if (StringaDati.Substring(49, 2) == "SD")
                                        DistIncl = Convert.ToDouble(StringaDati.Substring(52, 14));
                                    if (StringaDati.Substring(49, 2) == "HD")
                                        DistRid = Convert.ToDouble(StringaDati.Substring(52, 14));
                                    if (StringaDati.Substring(72, 2) == "Hz")
                                        AngCamp = Convert.ToDouble(StringaDati.Substring(75, 14));
                                    if (StringaDati.Substring(95, 1) == "h")
                                        Disl = Convert.ToDouble(StringaDati.Substring(98, 14));
                                    if (StringaDati.Substring(95, 2) == "V1")
                                        Zenith = Convert.ToDouble(StringaDati.Substring(98, 14));
                                }
                                catch
                                {
                                    FaseTrasmissione = 0;
                                    StringaDati = "";
                                    return false;
                                }
                            }
                            else if (StringaDati.StartsWith("For R4"))
                            {
                                try
                                {
                                    if (StringaDati.Substring(18, 2) == "SD")
                                        DistIncl = Convert.ToDouble(StringaDati.Substring(21, 11));
                                    if (StringaDati.Substring(18, 2) == "HD")
                                        DistRid = Convert.ToDouble(StringaDati.Substring(21, 11));
                                    if (StringaDati.Substring(38, 2) == "Hz")
                                        AngCamp = Convert.ToDouble(StringaDati.Substring(41, 11));
                                    if (StringaDati.Substring(58, 1) == "h")
                                        Disl = Convert.ToDouble(StringaDati.Substring(61, 11));
                                    if (StringaDati.Substring(58, 2) == "V1")
                                        Zenith = Convert.ToDouble(StringaDati.Substring(61, 11));
                                }
                                catch
                                {
                                    FaseTrasmissione = 0;
                                    StringaDati = "";
                                    return false;
                                }
                            }
                            else if (StringaDati.StartsWith("For R5"))
                            {
                                try
                                {
                                    DistIncl = Convert.ToDouble(StringaDati.Substring(30, 11));
                                    AngCamp = Convert.ToDouble(StringaDati.Substring(50, 11));
                                    if (StringaDati.Substring(27, 2) == "SD")
                                        DistIncl = Convert.ToDouble(StringaDati.Substring(30, 11));
                                    if (StringaDati.Substring(27, 2) == "HD")
                                        DistRid = Convert.ToDouble(StringaDati.Substring(30, 11));
                                    if (StringaDati.Substring(47, 2) == "Hz")
                                        AngCamp = Convert.ToDouble(StringaDati.Substring(50, 11));
                                    if (StringaDati.Substring(67, 1) == "h")
                                        Disl = Convert.ToDouble(StringaDati.Substring(70, 11));
                                    if (StringaDati.Substring(67, 2) == "V1")
                                        Zenith = Convert.ToDouble(StringaDati.Substring(70, 11));
                                }
                                catch
                                {
                                    FaseTrasmissione = 0;
                                    StringaDati = "";
                                    return false;
                                }
                            }
                            // As in the TRIMBLE branch, zero marks a value the record did not
                            // supply, so the caller must pass zeros for values it wants derived.
                            if (Zenith == 0)
                            {
                                if (DistIncl == 0)
                                    Zenith = Matematica.calcolaZenith(DistRid, Disl);
                                else
                                {
                                    DistRid = Math.Sqrt(DistIncl * DistIncl - Disl * Disl);
                                    Zenith = Matematica.calcolaZenith(DistRid, Disl);
                                }
                            }
                            if (DistRid == 0)
                                DistRid = DistIncl * Math.Sin((Zenith * 0.9) / 180 * Math.PI);
                            if (DistIncl == 0)
                                DistIncl = DistRid / Math.Sin((Zenith * 0.9) / 180 * Math.PI);
                            if (Disl == 0)
                                Disl = DistIncl * Math.Cos((Zenith * 0.9) / 180 * Math.PI);
                            StringaDati = "";
                            FaseTrasmissione = 4;
                            return true;
                        }
                        #endregion
                    }
                }
                else
                {
                    // An unknown brand has its reply discarded and returns false.
                    FaseTrasmissione = 0;
                    StringaDati = "";
                    return false;
                }


            }
            // This is reached by branches that handle a reply without returning, such as
            // configuration errors, unrecognised replies and brands that are not parsed.
            return false;
        }

        public static void NikonImpostaTarget(int tipo)
        {
            // Sends a 14-byte RT frame. tipo 2 selects the TGTN variant and any other value TGTP.
            // Bytes 8 and 10 both differ between the variants, so each frame must be changed as a
            // whole.
            byte[] by;
            by = new byte[14];
            by[00] = Convert.ToByte('\x01');
            by[01] = Convert.ToByte('R');
            by[02] = Convert.ToByte('T');
            by[03] = Convert.ToByte('\x02');
            if (tipo == 2)
            {
                by[04] = Convert.ToByte('!');
                by[05] = Convert.ToByte('T');
                by[06] = Convert.ToByte('G');
                by[07] = Convert.ToByte('T');
                by[08] = Convert.ToByte('N');
                by[09] = Convert.ToByte('\x03');
                by[10] = Convert.ToByte(')');
            }
            else
            {
                by[04] = Convert.ToByte('!');
                by[05] = Convert.ToByte('T');
                by[06] = Convert.ToByte('G');
                by[07] = Convert.ToByte('T');
                by[08] = Convert.ToByte('P');
                by[09] = Convert.ToByte('\x03');
                by[10] = Convert.ToByte('+');
            }
            by[11] = Convert.ToByte('\x04');
            by[12] = Convert.ToByte('\x0d');
            by[13] = Convert.ToByte('\x0a');
            PFCommConf.ThreadWritePortProc(ref by, 14, false);
        }

    }
}
