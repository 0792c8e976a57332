namespace RMPCSharpMySql.NorrevexUtil.Pomoc_na_internetu
{
    /// <summary>
    /// Help pages on the vendor's site, nested as the screens' namespaces.
    /// </summary>
    public static class NorrevexUtil
    {
        public static class Sifrarnici
        {
            public static class Porez_i_doprinosi
            {
                private static string Stranica(string naziv)
                {
                    return "http://" + global::RMPCSharpMySql.Program.URLDramina + "/pomoc/sifrarnici/porez_i_doprinosi/" + naziv + ".html";
                }

                public static string Na_teret_radnika { get { return Stranica("na_teret_radnika"); } }

                public static string Porez { get { return Stranica("porez"); } }
            }
        }
    }
}

namespace RMPCSharpMySql.Pomoc_na_internetu
{
    /// <summary>
    /// Help pages of the waiter terminal.
    /// </summary>
    public static class Konobar
    {
        public static string Ispravka_stavke { get { return "http://" + global::RMPCSharpMySql.Program.URLDramina + "/pomoc/konobar/ispravka_stavke.html"; } }
    }

    /// <summary>
    /// Help pages of the wholesale documents.
    /// </summary>
    public static class Veleprodaja
    {
        public static string Otpremnica { get { return "http://" + global::RMPCSharpMySql.Program.URLDramina + "/pomoc/veleprodaja/otpremnica.html"; } }
    }
}
