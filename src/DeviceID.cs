using System;
using System.IO;

namespace welveVan
{
    /// <summary>
    /// The fixed identifier of this machine, from which Protezione.TrovaSerNum derives the device
    /// number. Both lookups return true only with a non-empty identifier in Id, and read the same
    /// value on every run, so the device number stays the same across runs and reboots.
    /// </summary>
    public class DeviceID
    {
        /// <summary>
        /// The machine id of the system: /etc/machine-id, or on Windows the MachineGuid of
        /// HKLM\SOFTWARE\Microsoft\Cryptography.
        /// </summary>
        public static bool DeviceID_Load(ref string Id)
        {
            string Letto = LeggiPrimaRiga("/etc/machine-id");
            if (Letto == "")
            {
                try
                {
                    using (Microsoft.Win32.RegistryKey Base = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64))
                    using (Microsoft.Win32.RegistryKey Chiave = Base.OpenSubKey("SOFTWARE\\Microsoft\\Cryptography"))
                    {
                        if (Chiave != null) Letto = Convert.ToString(Chiave.GetValue("MachineGuid", "")).Trim();
                    }
                }
                catch
                {
                    Letto = "";
                }
            }
            if (Letto == "") return false;
            Id = Letto;
            return true;
        }

        /// <summary>
        /// The fallback serial file: the copy of the machine id that D-Bus keeps.
        /// </summary>
        public static bool SerNumFileFind(ref string Id)
        {
            string Letto = LeggiPrimaRiga("/var/lib/dbus/machine-id");
            if (Letto == "") return false;
            Id = Letto;
            return true;
        }

        /// <summary>
        /// First line of the file, trimmed; "" when the file is missing or unreadable.
        /// </summary>
        private static string LeggiPrimaRiga(string NomeFile)
        {
            try
            {
                if (!File.Exists(NomeFile)) return "";
                using (StreamReader Lettore = new StreamReader(NomeFile))
                {
                    string Riga = Lettore.ReadLine();
                    return Riga == null ? "" : Riga.Trim();
                }
            }
            catch
            {
                return "";
            }
        }
    }
}
