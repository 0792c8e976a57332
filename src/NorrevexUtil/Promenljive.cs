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

        /// <summary>
        /// The MetaLINK fiscal device of the waiter terminal; null when the terminal prints through
        /// no such device.
        /// </summary>
        public static Kasa.IFiskalniUredjaj FiskalniUredjaj_Konobar;

        public static class Konobar
        {
            /// <summary>
            /// On sign-in the waiter sees his open tables first.
            /// </summary>
            public static bool Prikaz_zaduzene_stolove_konobara;

            /// <summary>
            /// A table's bill offers a discount on the whole bill.
            /// </summary>
            public static bool Popust_pri_naplati_faktura;
        }
    }
}
