using System;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql.NorrevexUtil
{
    /// <summary>
    /// The shared helpers' view of the running program. The session values are those of
    /// RMPCSharpMySql.Program, so there is one state.
    /// </summary>
    internal static class Program
    {
        public static string ImeRadnogPrograma
        {
            get { return RMPCSharpMySql.Program.ImeRadnogPrograma; }
        }

        /// <summary>
        /// Numbers as the program stores them in the database: a point for the decimal separator.
        /// </summary>
        public static readonly IFormatProvider FormatiranjeURMP = System.Globalization.CultureInfo.InvariantCulture;

        public static string Server { get { return RMPCSharpMySql.Program.Server; } set { RMPCSharpMySql.Program.Server = value; } }
        public static string Baza { get { return RMPCSharpMySql.Program.Baza; } set { RMPCSharpMySql.Program.Baza = value; } }
        public static string Korisnik { get { return RMPCSharpMySql.Program.Korisnik; } set { RMPCSharpMySql.Program.Korisnik = value; } }
        public static string Sifra { get { return RMPCSharpMySql.Program.Sifra; } set { RMPCSharpMySql.Program.Sifra = value; } }
        public static string Firma { get { return RMPCSharpMySql.Program.Firma; } set { RMPCSharpMySql.Program.Firma = value; } }
        public static int GodinaPoslovanja { get { return RMPCSharpMySql.Program.GodinaPoslovanja; } set { RMPCSharpMySql.Program.GodinaPoslovanja = value; } }
        public static string ConnectionString { get { return RMPCSharpMySql.Program.ConnectionString; } set { RMPCSharpMySql.Program.ConnectionString = value; } }
        public static DateTime DatumKnjizenja { get { return RMPCSharpMySql.Program.DatumKnjizenja; } set { RMPCSharpMySql.Program.DatumKnjizenja = value; } }
        public static Podesavanja.Podesavanja_programa podaciNovo { get { return RMPCSharpMySql.Program.podaciNovo; } }

        #region Licenciranje

        /// <summary>
        /// This computer's row in norrevex_schema.firma_2.
        /// </summary>
        public static string IDRacunara
        {
            get { return Environment.MachineName; }
        }

        public static bool DemoKljuc { get; set; }
        public static ulong TipProgramaIzSerijskogBroja { get; set; }
        public static ulong TipProgramaIzAktivacionogKoda { get; set; }
        public static ulong RedniBrojProgramaIzSerijskogBroja { get; set; }

        /// <summary>
        /// Forgets what an earlier check read from a serial number or activation code.
        /// </summary>
        public static void InicializujAktivaciju()
        {
            DemoKljuc = false;
            TipProgramaIzSerijskogBroja = 0;
            TipProgramaIzAktivacionogKoda = 0;
            RedniBrojProgramaIzSerijskogBroja = 0;
        }

        /// <summary>
        /// Checks a serial number (vrsta 1) or an activation code (vrsta 3). This build has no key
        /// scheme, so no code is valid: the edition read from it stays 0 and the program runs as the
        /// demo edition.
        /// </summary>
        public static bool daLiJeValidan(string kod, int vrsta, MySqlConnection conn, ulong tipPrograma, ulong redniBrojPrograma)
        {
            InicializujAktivaciju();
            DemoKljuc = true;
            return false;
        }
        #endregion
    }
}
