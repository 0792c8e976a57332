/*
 * Checks what the first start leaves in a fresh MySQL server and what the session state looks like
 * afterwards. After Baza.Pripremi, the registry schema norrevex_schema must list exactly one firm
 * database, stamped with ProveraStruktureBaze.TRENUTNA_VERZIJA and carrying its own stored
 * routine. Program then holds the demo firm, warehouse 2 and program type 0. A licence row stored
 * for this computer must still leave the type at 0. The shared xUnit collection "Baza" keeps these
 * classes from running in parallel against the one database.
 */
using System;
using Xunit;

namespace RMPCSharpMySql.Tests
{
    [Collection("Baza")]
    public class PokretanjeTests
    {
        [Fact]
        public void PrviStartPraviSemuIDemoFirmuADrugiNistaNovo()
        {
            Baza.Pripremi();

            Assert.Equal(1L, Convert.ToInt64(Baza.Skalar("SELECT COUNT(*) FROM norrevex_schema.baze")));
            Assert.Equal(ProveraStruktureBaze.TRENUTNA_VERZIJA, Baza.Skalar("SELECT Verzija FROM norrevex_schema.nova_baza"));
            // The firm's own routines come with it.
            Assert.Equal(1L, Convert.ToInt64(Baza.Skalar("SELECT COUNT(*) FROM information_schema.ROUTINES WHERE ROUTINE_SCHEMA = '" + Baza.DemoBaza + "' AND ROUTINE_NAME = 'prosecna_nabavna_cena'")));

            // A second start on the same server must succeed and leave the firm count at one, so
            // starting again never adds a second firm.
            Assert.True(GlavnaForma.PripremiServer(Baza.Prijava.ConnectionString));
            Assert.Equal(1L, Convert.ToInt64(Baza.Skalar("SELECT COUNT(*) FROM norrevex_schema.baze")));
        }

        [Fact]
        public void SesijaJeUIzabranojFirmiIMagacinuKaoDemoBezLicence()
        {
            Baza.Pripremi();

            Assert.Equal("Demo firma", Program.Firma);
            Assert.Equal(Baza.DemoBaza, Program.Baza);
            // Warehouse 2 is the retail warehouse: its name, ModulRMP type and the DaLijeModul
            // check below must all agree with that id.
            Assert.Equal(2u, Program.SifraMagacina);
            Assert.Equal("Maloprodaja", Program.ImeMagacina);
            Assert.Equal(ModulRMP.Maloprodaja, Program.TipMagacina);
            Assert.True(DaLijeModul.Maloprodaja());
            Assert.Equal(0ul, Program.TipPrograma);
            Assert.Equal("Demo verzija", Program.NaslovFormePrviDeo);
            Assert.True(Program.idKorisnik > 0);
            Assert.Equal(1, new Privilegije(Program.ConnectionString, Program.Korisnik).IscitajPrava());
        }

        [Fact]
        public void LicencaNePrihvataNijedanKod()
        {
            Baza.Pripremi();
            // The row is keyed by this computer's IDRacunara, and the codes are arbitrary. The
            // finally block deletes every firma_2 row, so later tests start with no licence row.
            Baza.Izvrsi("INSERT INTO norrevex_schema.firma_2 (ID, SerijskiBroj, AktivacioniKod) VALUES ('" + NorrevexUtil.Program.IDRacunara + "', 'AAAA-BBBB-CCCC-DDDD', 'EEEE-FFFF-GGGG-HHHH')");
            try
            {
                Program.IzvuciTipPrograma(Program.ConnectionString);
                Assert.Equal(0ul, Program.TipPrograma);
                // The serial number is checked on its own as well, and must also map to type 0.
                Assert.Equal(0ul, Program.VratiTipPrograma("AAAA-BBBB-CCCC-DDDD"));
            }
            finally
            {
                Baza.Izvrsi("DELETE FROM norrevex_schema.firma_2");
            }
        }
    }
}
