using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace welveVan
{
    /// <summary>
    /// The handheld's system calls, done with the framework here: full screen is a borderless
    /// maximised window, sounds are played with SoundPlayer and programs are started with
    /// Process.Start.
    /// </summary>
    public static class Win32
    {
        public const uint SPI_GETPLATFORMTYPE = 257;

        /// <summary>
        /// Layout of the handheld's SHELLEXECUTEINFO. File and Parameters name the program to
        /// start and its arguments; lpFile and lpParameters, pointers the handheld read the same
        /// strings from, are kept for the callers that set them and never read.
        /// </summary>
        public class ShellExecuteInfo
        {
            public uint cbSize = 60;
            public uint fMask;
            public IntPtr hwnd;
            public IntPtr lpVerb;
            public IntPtr lpFile;
            public IntPtr lpParameters;
            public IntPtr lpDirectory;
            public int nShow;
            public IntPtr hInstApp;
            public string File;
            public string Parameters;
        }

        /// <summary>
        /// Starts the program named by info.File with info.Parameters. False when no program is
        /// named or it cannot be started.
        /// </summary>
        public static bool ShellExecuteEx(ShellExecuteInfo info)
        {
            if (string.IsNullOrEmpty(info.File)) return false;
            try
            {
                Process.Start(new ProcessStartInfo(info.File, info.Parameters ?? "") { UseShellExecute = false });
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static void StartFullScreen(Form f)
        {
            f.FormBorderStyle = FormBorderStyle.None;
            // Without a window manager Maximized alone leaves the window where it was.
            f.Bounds = Screen.PrimaryScreen.Bounds;
            f.WindowState = FormWindowState.Maximized;
        }

        public static void StopFullScreen(Form f)
        {
            f.WindowState = FormWindowState.Normal;
            f.FormBorderStyle = FormBorderStyle.Sizable;
        }

        /// <summary>
        /// Only SPI_GETPLATFORMTYPE is answered: the platform name (never "PocketPC" or
        /// "SmartPhone"), cut to uiParam - 1 characters. Returns 0 for anything else.
        /// </summary>
        public static int SystemParametersInfo4Strings(uint uiAction, uint uiParam, StringBuilder pvParam, uint fWinIni)
        {
            if (uiAction != SPI_GETPLATFORMTYPE) return 0;
            string Piattaforma = Environment.OSVersion.Platform.ToString();
            if (uiParam > 0 && Piattaforma.Length > uiParam - 1) Piattaforma = Piattaforma.Substring(0, (int)uiParam - 1);
            pvParam.Append(Piattaforma);
            return 1;
        }

        /// <summary>
        /// Plays a WAV by its handheld name ("Alarm3.WAV"): a rooted path that exists, else the
        /// file of that name, in any case, in DirSupport or DirProgramma. Flag 1 (SND_ASYNC) plays
        /// it without waiting. Returns 0 when no such file exists.
        /// </summary>
        public static int sndPlaySound(string szSound, uint fuSound)
        {
            string Percorso = TrovaSuono(szSound);
            if (Percorso == null) return 0;
            System.Media.SoundPlayer Suono = new System.Media.SoundPlayer(Percorso);
            Suono.Load();
            if ((fuSound & 1) != 0) Suono.Play();
            else Suono.PlaySync();
            return 1;
        }

        private static string TrovaSuono(string Nome)
        {
            if (string.IsNullOrEmpty(Nome)) return null;
            if (Path.IsPathRooted(Nome)) return System.IO.File.Exists(Nome) ? Nome : null;
            foreach (string Cartella in new string[] { SettaggiGlobali.DirSupport, SettaggiGlobali.DirProgramma })
            {
                if (string.IsNullOrEmpty(Cartella) || !Directory.Exists(Cartella)) continue;
                foreach (string f in Directory.GetFiles(Cartella))
                    if (string.Equals(Path.GetFileName(f), Nome, StringComparison.OrdinalIgnoreCase)) return f;
            }
            return null;
        }
    }
}
