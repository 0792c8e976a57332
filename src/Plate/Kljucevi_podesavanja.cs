// The payroll screens are not part of this build; these holders carry the settings keys that
// the payroll settings page (NorrevexUtil.Podesavanja.Plate) shares with them. Partial, so the
// screens can join them.

namespace RMPCSharpMySql.Plate
{
    public partial class Obracuni
    {
        /// <summary>
        /// Firm level, all users: the seniority bonus in percent per year of service.
        /// </summary>
        public const string Podesavanja_procenat_dodatka_za_staz = "Procenat dodatka za staz";
    }
}

namespace RMPCSharpMySql.Izvestaji.Plate.Godisnji_izvestaji
{
    public partial class Pojedinacna_poreska_prijava
    {
        /// <summary>
        /// Program level, current user: don't show the notice about the firm's previous year.
        /// </summary>
        public const string Podesavanja_obavestenje_prosle_godine = "Pojedinacna poreska prijava - ne prikazuj obavestenje prosle godine";
    }
}
