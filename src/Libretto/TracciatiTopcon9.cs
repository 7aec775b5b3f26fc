using System;

namespace welveVan.Libretto
{
    /// <summary>
    /// Options of the Topcon format driven by an instruction file (TOP9), read by
    /// TracciatiImportazione1.fai_topcon9.
    /// </summary>
    public class TracciatiTopcon9 : TracciatiParametri
    {
        public string ParSet = "";

        public TracciatiTopcon9()
        {
            this.Load += new System.EventHandler(this.TracciatiTopcon9_Load);
        }

        private void TracciatiTopcon9_Load(object sender, System.EventArgs e)
        {
            this.Text = "Topcon";
            ApriSezione(ParSet);
            FileSet();
        }
    }
}
