using System;

namespace welveVan.Libretto
{
    /// <summary>
    /// Options of the Kern formats (KER1, KER2: fixed columns; KER3: blank-separated tokens),
    /// read by TracciatiImportazione1.fai_kern. Column starts are 1-based; each one defaults to
    /// the 0-based start of the field before it plus its length, as the importer computes it.
    /// The columns are not used by KER3 and are not shown for it.
    /// </summary>
    public class TracciatiKern : TracciatiParametri
    {
        public int TipoKern = 1;
        public string ParSetKern = "";

        /// <summary>
        /// The keys are declared in Load, not here, so TipoKern and ParSetKern must be set after
        /// construction and before the form is shown. Later changes are not read.
        /// </summary>
        public TracciatiKern()
        {
            this.Load += new System.EventHandler(this.TracciatiKern_Load);
        }

        private void TracciatiKern_Load(object sender, System.EventArgs e)
        {
            this.Text = "Kern";
            ApriSezione(ParSetKern);
            Stringa("CodSt", Trd.Trad("Codice stazione£Station code"), "2");
            Stringa("CodLet1", Trd.Trad("Codice lettura 1£Reading code 1"), "3");
            Stringa("CodLet2", Trd.Trad("Codice lettura 2£Reading code 2"), "4");
            Stringa("CodLet3", Trd.Trad("Codice lettura 3£Reading code 3"), "");
            // Only TipoKern 3 skips the column keys. Any other value, 0 included, shows them.
            if (TipoKern != 3)
            {
                // Each start is read 1-based and kept 0-based, and the next start defaults to that
                // value plus the length, so these calls must keep this order. With the stock
                // values, code 0 + 8 gives 8 for the station name start, then 7 + 5 = 12 for the
                // note and 11 + 12 = 23 for the height.
                int Cod = Intero("InizCod", Trd.Trad("Codice: inizio£Code: start"), 1) - 1;
                int LCod = Intero("LunCod", Trd.Trad("Codice: lunghezza£Code: length"), 8);
                int StNome = Intero("InizStNome", Trd.Trad("Stazione, nome: inizio£Station, name: start"), Cod + LCod) - 1;
                int LStNome = Intero("LunStNome", Trd.Trad("Stazione, nome: lunghezza£Station, name: length"), 5);
                int StNota = Intero("InizStNota", Trd.Trad("Stazione, nota: inizio£Station, note: start"), StNome + LStNome) - 1;
                int LStNota = Intero("LunStNota", Trd.Trad("Stazione, nota: lunghezza£Station, note: length"), 12);
                Intero("InizStAlt", Trd.Trad("Stazione, altezza: inizio£Station, height: start"), StNota + LStNota);
                Intero("LunStAlt", Trd.Trad("Stazione, altezza: lunghezza£Station, height: length"), 8);
                // The reading chain starts again from the code's end, not from the station fields.
                // Its defaults are 8, 12, 23, 30, 37 and 44.
                int LeNome = Intero("InizLeNome", Trd.Trad("Lettura, nome: inizio£Reading, name: start"), Cod + LCod) - 1;
                // The key is spelled as it stands, and TracciatiSokkia12 uses the same spelling.
                int LLeNome = Intero("LunSLeome", Trd.Trad("Lettura, nome: lunghezza£Reading, name: length"), 5);
                int LeNota = Intero("InizLeNota", Trd.Trad("Lettura, nota: inizio£Reading, note: start"), LeNome + LLeNome) - 1;
                int LLeNota = Intero("LunLeNota", Trd.Trad("Lettura, nota: lunghezza£Reading, note: length"), 12);
                int LeAC = Intero("InizLeAC", Trd.Trad("Lettura, angolo: inizio£Reading, angle: start"), LeNota + LLeNota) - 1;
                int LLeAC = Intero("LunLeAC", Trd.Trad("Lettura, angolo: lunghezza£Reading, angle: length"), 8);
                int LeZen = Intero("InizLeZen", Trd.Trad("Lettura, zenit: inizio£Reading, zenith: start"), LeAC + LLeAC) - 1;
                int LLeZen = Intero("LunLeZen", Trd.Trad("Lettura, zenit: lunghezza£Reading, zenith: length"), 8);
                int LeDR = Intero("InizLeDR", Trd.Trad("Lettura, distanza: inizio£Reading, distance: start"), LeZen + LLeZen) - 1;
                int LLeDR = Intero("LunLeDR", Trd.Trad("Lettura, distanza: lunghezza£Reading, distance: length"), 8);
                Intero("InizLeAlt", Trd.Trad("Lettura, altezza: inizio£Reading, height: start"), LeDR + LLeDR);
                Intero("LunLeAlt", Trd.Trad("Lettura, altezza: lunghezza£Reading, height: length"), 6);
            }
            FlagInt("AltCM", Trd.Trad("Altezze in cm£Heights in cm"), 0);
            FlagInt("InsSpace", Trd.Trad("Spazio prima della prima riga£Blank before the first line"), 0);
            FlagInt("TrasfPF", Trd.Trad("Nota PF come nome£PF note as name"), 0);
        }
    }
}
