/*
 * Simulates an older firm database by dropping two columns and setting version 6.41 in both
 * registry tables. It then runs ProveriStrukturu and expects both columns restored and both
 * version fields raised to ProveraStruktureBaze.TRENUTNA_VERZIJA.
 */
using System;
using Xunit;

namespace RMPCSharpMySql.Tests
{
    [Collection("Baza")]
    public class StrukturaTests
    {
        [Fact]
        public void StarijaBazaSeDopunjujeDoTrenutneVerzije()
        {
            Baza.Pripremi();
            string baza = Baza.DemoBaza;
            // Both the firm's version in baze and both versions in nova_baza are lowered, so the
            // check has to upgrade the firm schema and norrevex_schema itself.
            Baza.Izvrsi("ALTER TABLE `" + baza + "`.poslovnipartner DROP COLUMN Drzava; ALTER TABLE `" + baza + "`.zaglavlje DROP COLUMN PK1;"
                + " UPDATE norrevex_schema.baze SET Verzija = '6.41'; UPDATE norrevex_schema.nova_baza SET Verzija = '6.41', Verzija_norrevex_schema = '6.41';");

            new ProveraStruktureBaze(Program.ConnectionString).ProveriStrukturu("norrevex_schema + " + baza, null);

            // A count of exactly 1 means the column was added back once, under its original name.
            Assert.Equal(1L, Convert.ToInt64(Baza.Skalar("SELECT COUNT(*) FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = '" + baza + "' AND TABLE_NAME = 'poslovnipartner' AND COLUMN_NAME = 'Drzava'")));
            Assert.Equal(1L, Convert.ToInt64(Baza.Skalar("SELECT COUNT(*) FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = '" + baza + "' AND TABLE_NAME = 'zaglavlje' AND COLUMN_NAME = 'PK1'")));
            Assert.Equal(ProveraStruktureBaze.TRENUTNA_VERZIJA, Baza.Skalar("SELECT Verzija FROM norrevex_schema.baze WHERE NazivBaze = '" + baza + "'"));
            Assert.Equal(ProveraStruktureBaze.TRENUTNA_VERZIJA, Baza.Skalar("SELECT Verzija_norrevex_schema FROM norrevex_schema.nova_baza"));
        }
    }
}
