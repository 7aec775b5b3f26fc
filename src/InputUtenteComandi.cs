namespace welveVan
{
    /// <summary>
    /// Codes of the new-point computations that wait for the user's OK on Pnl_Status. The confirm
    /// handlers of FinLavoro.Allineamenti.cs store them in DatiApplicazione.Comando, and
    /// Bt_StatusOk_Click (FinLavoro.StatusOk.cs) runs the branch that tests the same value.
    /// </summary>
    public static class InputUtenteComandi
    {
        /// <summary>
        /// Arc through 3 points: the branch reads the number of stakes from TB_NP_Arco3pt_Picchi.
        /// </summary>
        public const int NP_Arco3pt_Calcolo = 5005;

        /// <summary>
        /// Alignment and offsets: the branch reads the rows of dtAllineaSq.
        /// </summary>
        public const int NP_AllineaSq = 5007;

        /// <summary>
        /// Trilateration already computed: BT_NP_Trilateraz_Conferma_Click leaves the new point in
        /// x_p, y_p, and the branch only shows it in Riepilogo1.
        /// </summary>
        public const int NP_Trilateraz_Calcolo = 5008;
    }
}
