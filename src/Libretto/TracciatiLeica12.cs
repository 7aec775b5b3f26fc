using System;

namespace welveVan.Libretto
{
    /// <summary>
    /// Options of the Leica format driven by an instruction file (WLD12), read by
    /// TracciatiImportazione1.fai_leica12.
    /// </summary>
    public class TracciatiLeica12 : TracciatiParametri
    {
        public string ParSet = "";

        public TracciatiLeica12()
        {
            this.Load += new System.EventHandler(this.TracciatiLeica12_Load);
        }

        private void TracciatiLeica12_Load(object sender, System.EventArgs e)
        {
            this.Text = "Leica";
            ApriSezione(ParSet);
            FileSet();
        }
    }
}
