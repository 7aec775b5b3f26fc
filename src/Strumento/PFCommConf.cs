using System;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace welveVan.Strumento
{
    /// <summary>
    /// Serial link to the total station. ImpostaPorta opens the port with the settings of
    /// IterazioneStrumento.ParametriStrumento and makes sure the reader thread runs. The reader
    /// hands every chunk it receives to the UI thread, where the characters are collected in
    /// IterazioneStrumento.StringaDati until the instrument's end-of-line codes arrive; each line
    /// is then parsed by ElaboraDatiDaStrumento and the result goes to the window named by
    /// Finestre.Attiva, or the raw characters go to the receive window while it is open.
    /// </summary>
    public static class PFCommConf
    {
        public static Thread ThreadReadPort;

        private static SerialPort Porta = null;
        private static readonly object BloccoPorta = new object();
        /// <summary>
        /// Hidden control of the thread that opened the port (the UI thread): what is received is
        /// handed to it in order, so parsing, message boxes, instrument timers and the result
        /// windows all run there.
        /// </summary>
        private static Control ControlloUI = null;
        /// <summary>
        /// ISO-8859-1 maps every byte to the char of the same code and back.
        /// </summary>
        private static readonly Encoding Latino1 = Encoding.GetEncoding(28591);

        // The six values of ElaboraDatiDaStrumento are kept between calls: multi-record replies
        // (Leica, Geotronics, South) read values left by an earlier record.
        private static double AngCamp = 0;
        private static double Zenith = 0;
        private static double DistRid = 0;
        private static double DistIncl = 0;
        private static double Disl = 0;
        private static int FaseTrasmissione = 0;

        /// <summary>
        /// Opens, or re-opens, the port with the current ParametriStrumento and starts the reader
        /// if it is not running. A failure is shown unless FinWork.NoMessaggi is set.
        /// </summary>
        public static void ImpostaPorta()
        {
            ChiudiPorta();
            if (ControlloUI == null || ControlloUI.InvokeRequired)
            {
                ControlloUI = new Control();
                ControlloUI.CreateControl();
            }
            IterazioneStrumento.Dati p = IterazioneStrumento.ParametriStrumento;
            string NomePorta = NomeDellaPorta(p.Porta);
            try
            {
                SerialPort NuovaPorta = new SerialPort(NomePorta, Intero(p.Velocita, 9600), Parita(p.Parita), Intero(p.BitDati, 8), BitDiStop(p.BitStop));
                NuovaPorta.Handshake = Handshake.None;
                NuovaPorta.ReadTimeout = Intero(p.Timeout, 500);
                NuovaPorta.Open();
                lock (BloccoPorta) Porta = NuovaPorta;
            }
            catch (Exception ex)
            {
                if (Finestre.FinWork == null || !Finestre.FinWork.NoMessaggi)
                    MessageBox.Show(string.Format(Trd.Trad("Impossibile aprire la porta {0}.\n\n{1}£Unable to open the port {0}.\n\n{1}"), NomePorta, ex.Message), DatiApplicazione.Titolo);
                return;
            }
            if (ThreadReadPort == null || !ThreadReadPort.IsAlive) ThreadPF.LanciaThread();
        }

        /// <summary>
        /// Closes the port if one is open. The reader stays alive and waits for the next port.
        /// </summary>
        public static void ChiudiPorta()
        {
            SerialPort Vecchia;
            lock (BloccoPorta)
            {
                Vecchia = Porta;
                Porta = null;
            }
            if (Vecchia != null) Vecchia.Close();
        }

        /// <summary>
        /// Writes buffer[0..count) to the port; nothing is written while no port is open. The
        /// flag is accepted and ignored: the write is always synchronous.
        /// </summary>
        public static void ThreadWritePortProc(ref byte[] buffer, int count, bool flag)
        {
            lock (BloccoPorta)
            {
                if (Porta == null || !Porta.IsOpen) return;
                Porta.Write(buffer, 0, count);
            }
        }

        /// <summary>
        /// Body of ThreadReadPort: reads whatever the port has and hands it to the UI thread. It
        /// is a background thread, so it never keeps the process alive.
        /// </summary>
        public static void ThreadReadPortProc()
        {
            Thread.CurrentThread.IsBackground = true;
            byte[] Buffer = new byte[4096];
            while (!DatiApplicazione.TerminaSessione)
            {
                SerialPort p = Porta;
                if (p == null)
                {
                    Thread.Sleep(100);
                    continue;
                }
                int n;
                try
                {
                    n = p.Read(Buffer, 0, Buffer.Length);
                }
                catch (TimeoutException)
                {
                    continue;
                }
                catch (Exception)
                {
                    // The port was closed under the read, or the line failed: wait for the next port.
                    Thread.Sleep(100);
                    continue;
                }
                if (n <= 0) continue;
                string Testo = Latino1.GetString(Buffer, 0, n);
                try
                {
                    ControlloUI.BeginInvoke(new Action<string>(DatiRicevuti), Testo);
                }
                catch (Exception)
                {
                    // The UI thread has gone (the program is closing): nothing left to show.
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread for every chunk read, in arrival order.
        /// </summary>
        private static void DatiRicevuti(string Testo)
        {
            // While the receive window is open the instrument is downloading its memory: the
            // characters are shown as they are, not parsed.
            RiceviDati Ricezione = Finestre.RicezioneDati;
            if (Ricezione != null && !Ricezione.IsDisposed && Ricezione.Visible)
            {
                Ricezione.TB_DatiRicevuti.AppendText(Testo);
                RiceviDati.ContatoreByte += Testo.Length;
                Ricezione.LB_NumByte.Text = RiceviDati.ContatoreByte.ToString();
                return;
            }

            foreach (char c in Testo)
            {
                IterazioneStrumento.StringaDati += c;
                if (!FineLinea(c)) continue;
                try
                {
                    IterazioneStrumento.ElaboraDatiDaStrumento(ref AngCamp, ref Zenith, ref DistRid, ref DistIncl, ref Disl, ref FaseTrasmissione);
                }
                catch (Exception)
                {
                    // A malformed record: dropped, as the parsers do with the ones they catch.
                    IterazioneStrumento.StringaDati = "";
                    FaseTrasmissione = 0;
                }
                if (FaseTrasmissione == 4 || FaseTrasmissione == 5) InviaRisultato(FaseTrasmissione == 5);
            }
        }

        /// <summary>
        /// Counts, in IterazioneStrumento.NumCharTrovati, how many end-of-line codes have matched
        /// so far and tells when the whole sequence has arrived. With no end-of-line configured a
        /// line ends at LF.
        /// </summary>
        private static bool FineLinea(char c)
        {
            char[] Fine = IterazioneStrumento.CharFineLinea;
            int NumFine = IterazioneStrumento.NumCharFineLinea;
            if (NumFine == 0 || Fine == null)
            {
                Fine = new char[] { '\n' };
                NumFine = 1;
            }
            if (c == Fine[IterazioneStrumento.NumCharTrovati]) IterazioneStrumento.NumCharTrovati++;
            else IterazioneStrumento.NumCharTrovati = (c == Fine[0]) ? 1 : 0;
            if (IterazioneStrumento.NumCharTrovati < NumFine) return false;
            IterazioneStrumento.NumCharTrovati = 0;
            return true;
        }

        /// <summary>
        /// Gives a complete measurement (phase 4) or angles-only reading (phase 5) to the window
        /// in front: 4 manual input, 41 stake-out, 42 transmission test, 40 ground orientation.
        /// Then the values are cleared; after angles only the slope distance is kept.
        /// </summary>
        private static void InviaRisultato(bool SoloAngoli)
        {
            switch (Finestre.Attiva)
            {
                case 4:
                    if (Aperta(Finestre.FinInputManuale))
                        welveVan.Libretto.PFGInputManuale.ScriviDatiElaborati(AngCamp, Zenith, DistRid, DistIncl, Disl, SoloAngoli);
                    break;
                case 41:
                    if (Aperta(Finestre.FinTracciamento))
                        Tracciamento.ScriviDatiElaborati(AngCamp, Zenith, DistIncl, SoloAngoli);
                    break;
                case 42:
                    if (Aperta(Finestre.TestTrasmissione))
                        TestComunicazione.ScriviDatiElaborati(AngCamp, Zenith, DistRid, DistIncl, Disl, SoloAngoli);
                    break;
                case 40:
                    if (Aperta(Finestre.FinAperturaATerra))
                        AperturaATerra.ScriviDatiElaborati(AngCamp, Zenith, DistRid, DistIncl, Disl, SoloAngoli);
                    break;
            }
            if (!SoloAngoli)
            {
                AngCamp = 0;
                Zenith = 0;
                DistRid = 0;
                DistIncl = 0;
                Disl = 0;
            }
            FaseTrasmissione = 0;
        }

        private static bool Aperta(Form f)
        {
            return f != null && !f.IsDisposed;
        }

        /// <summary>
        /// "COM1:" style names lose the colon; on Unix COMn is the n-th serial device
        /// /dev/ttyS(n-1). Paths are used as they are.
        /// </summary>
        private static string NomeDellaPorta(string Nome)
        {
            Nome = (Nome ?? "").Trim().TrimEnd(':');
            int n;
            if (Environment.OSVersion.Platform == PlatformID.Unix && Nome.ToUpper().StartsWith("COM") && int.TryParse(Nome.Substring(3), out n))
                return "/dev/ttyS" + (n - 1);
            return Nome;
        }

        internal static int Intero(string Valore, int Predefinito)
        {
            int n;
            return int.TryParse(Valore, out n) && n > 0 ? n : Predefinito;
        }

        internal static Parity Parita(string Valore)
        {
            switch ((Valore ?? "").Trim().ToUpper())
            {
                case "ODD": case "O": case "DISPARI": case "1": return Parity.Odd;
                case "EVEN": case "E": case "PARI": case "2": return Parity.Even;
                case "MARK": case "M": case "3": return Parity.Mark;
                case "SPACE": case "S": case "4": return Parity.Space;
                default: return Parity.None;
            }
        }

        internal static StopBits BitDiStop(string Valore)
        {
            switch ((Valore ?? "").Trim().ToUpper())
            {
                case "1.5": case "15": case "ONEPOINTFIVE": return StopBits.OnePointFive;
                case "2": case "TWO": return StopBits.Two;
                default: return StopBits.One;
            }
        }
    }
}
