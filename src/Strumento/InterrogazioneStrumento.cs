using System;

namespace welveVan.Strumento
{
    /// <summary>
    /// Sends the instrument's command codes (query, angles, CRS/FINE/TRK) loaded from
    /// DATATRANSFER.INI by IterazioneStrumento.InizializzaCodiciGestioneStrumento.
    /// </summary>
    public static class InterrogazioneStrumento
    {
        /// <summary>
        /// Writes the first numCaratteri codes, one byte each (codes are 0-255); a count of 0
        /// writes nothing.
        /// </summary>
        public static void ScriviCodiceStrumento(char[] codici, int numCaratteri)
        {
            byte[] b = new byte[numCaratteri];
            for (int i = 0; i < numCaratteri; i++) b[i] = (byte)codici[i];
            PFCommConf.ThreadWritePortProc(ref b, b.Length, false);
        }
    }
}
