/*
 * Holds one TipSifriranja as four strings: a registry name, a user-facing name, and technical and
 * logical column names.
 */
namespace RMPCSharpMySql.Kasa
{
    internal struct TipSifriranja
    {
        public string NazivURegistry;
        public string NazivZaKorisnika;
        public string TehnickiNazivKolone;
        public string LogickiNazivKolone;

        /// <summary>
        /// Arguments are stored unchanged, with no checks, so null or empty values pass through.
        /// </summary>
        public TipSifriranja(string nazivURegistry, string nazivZaKorisnika, string tehnickiNazivKolone, string logickiNazivKolone)
        {
            this.NazivURegistry = nazivURegistry;
            this.NazivZaKorisnika = nazivZaKorisnika;
            this.TehnickiNazivKolone = tehnickiNazivKolone;
            this.LogickiNazivKolone = logickiNazivKolone;
        }
    }
}
