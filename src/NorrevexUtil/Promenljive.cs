namespace RMPCSharpMySql.NorrevexUtil
{
    /// <summary>
    /// Values shared by the whole program.
    /// </summary>
    internal static class Promenljive
    {
        /// <summary>
        /// The predefined rows of TipRobe; goods types the user adds are numbered after them.
        /// </summary>
        public static int Broj_predefinisanih_tipova_robe = 8;

        /// <summary>
        /// Analytic accounts of partners and workers: the partner's id is appended to the account,
        /// zero-padded to this width (as the kontni_plan view joins 42930 + LPAD(id, 4)).
        /// </summary>
        public static int Duzina_dopunjavanja_sifre_u_kontu = 4;

        public static class Finansijsko
        {
            /// <summary>
            /// The account whose analytics are the workers (partners by the kontni_plan view).
            /// </summary>
            public static string Konto_radnika = "42930";
        }
    }
}
