namespace welveVan.Utility
{
    /// <summary>
    /// The system registry under the names the handheld framework gave it. Registry and
    /// RegistryValueKind pass straight through to Microsoft.Win32, so a key from
    /// Registry.LocalMachine takes RegistryValueKind.String in SetValue as it is.
    /// </summary>
    public class RegistroSistema
    {
        public static class Registry
        {
            /// <summary>
            /// Disposing this root key leaves it usable, as Microsoft.Win32 never closes its
            /// predefined keys.
            /// </summary>
            public static Microsoft.Win32.RegistryKey LocalMachine
            {
                get { return Microsoft.Win32.Registry.LocalMachine; }
            }
        }

        public static class RegistryValueKind
        {
            public const Microsoft.Win32.RegistryValueKind String = Microsoft.Win32.RegistryValueKind.String;
        }
    }
}
