/*
 * Tests building the cash-journal report through
 * Finansijsko.Izvestaji.Dnevnik_blagajne().Pripremi(). Three cash documents tagged TEST- are
 * inserted, and the report's data tables are checked for per-day carried balances, totals in words
 * and the firm header parameters. A template stored in norrevex_schema.stampa and enabled in the
 * program settings replaces the built-in report class. The remaining cases pin the number-to-words
 * conversion. Every test that inserts data removes it in finally, keyed on the TEST- prefix or the
 * whole stampa table.
 */
using System;
using System.Data;
using System.IO;
using CrystalDecisions.CrystalReports.Engine;
using RMPCSharpMySql.NorrevexUtil.Stampe;
using Xunit;

namespace RMPCSharpMySql.Tests
{
    [Collection("Baza")]
    public class StampeTests
    {
        /// <summary>
        /// Two cash days in the retail warehouse: day 1 takes in 100 and pays out 30, day 2 takes
        /// in 50.
        /// </summary>
        private static void UnesiBlagajnu()
        {
            // Each item copies its header's Iznos into Dinara and gets a distinguishable Sadrzaj.
            // The TEST- prefix in BrojKalkulacijeFakture is what ObrisiBlagajnu uses to find the
            // data again.
            Baza.Izvrsi("USE `" + Baza.DemoBaza + @"`;
                INSERT INTO zaglavlje (idPoslovniPartner, DatumDokumenta, DatumValute, BrojKalkulacijeFakture, Opis, Iznos, Status, idMagacin, idMagacin2) VALUES
                    (5, '2026-03-02', '2026-03-02', 'TEST-U1', 'Q', 100, 1, 2, 2),
                    (5, '2026-03-02', '2026-03-02', 'TEST-I1', 'j', 30, 1, 2, 2),
                    (5, '2026-03-03', '2026-03-03', 'TEST-U2', 'Q', 50, 1, 2, 2);
                INSERT INTO stavke_naloga_blagajni (idZaglavlje, Sadrzaj, Dinara, Racun_broj)
                    SELECT idZaglavlje, CONCAT('Stavka ', BrojKalkulacijeFakture), Iznos, 'R1' FROM zaglavlje WHERE BrojKalkulacijeFakture LIKE 'TEST-%';");
        }

        private static void ObrisiBlagajnu()
        {
            // Items go first because they are found by joining to the TEST- headers, and once the
            // headers are deleted that join matches nothing.
            Baza.Izvrsi("USE `" + Baza.DemoBaza + @"`;
                DELETE s FROM stavke_naloga_blagajni s JOIN zaglavlje z USING(idZaglavlje) WHERE z.BrojKalkulacijeFakture LIKE 'TEST-%';
                DELETE FROM zaglavlje WHERE BrojKalkulacijeFakture LIKE 'TEST-%';");
        }

        [Fact]
        public void DnevnikBlagajneNosiDaneISaldaIZaglavljeFirme()
        {
            Baza.Pripremi();
            UnesiBlagajnu();
            try
            {
                using (crStampa prikaz = new Finansijsko.Izvestaji.Dnevnik_blagajne().Pripremi())
                {
                    // IsType both checks that the built-in report class was used and gives the
                    // report document for the checks below.
                    ReportDocument izvestaj = Assert.IsType<Finansijsko.Stampe.Dnevnik_blagajne>(prikaz.crystalReportViewer1.ReportSource);
                    Assert.Equal("Štampa dnevnika blagajne", prikaz.Text);

                    DataTable dani = izvestaj.DataSource.Tables["Dnevnik_blagajne"];
                    Assert.False(dani.Columns.Contains("Saldo"));
                    // One row per cash document, three in all. The closing balance is not a column
                    // but is spelled out in Slovima.
                    Assert.Equal(3, dani.Rows.Count);
                    DataRow dan2 = dani.Select("Temeljica_uplata = 'TEST-U2'")[0];
                    Assert.Equal(50m, Convert.ToDecimal(dan2["Ulaz"]));
                    // Day 2 carries day 1's balance (100 - 30) and closes at 120.
                    Assert.Equal(70m, Convert.ToDecimal(dan2["Prethodni_saldo"]));
                    // The carried balance is dated with the previous day in dd.MM.yyyy. format
                    // with a trailing dot.
                    Assert.Equal("02.03.2026.", dan2["Datum_prethodnog_salda"]);
                    // 70 carried plus 50 taken in gives 120, spelled out.
                    Assert.Equal("stodvadeset i 00/100", dan2["Slovima"]);
                    DataRow dan1 = dani.Select("Temeljica_isplata = 'TEST-I1'")[0];
                    // The first day has nothing before it, so it carries 0 and the date is shown
                    // as "-".
                    Assert.Equal(0m, Convert.ToDecimal(dan1["Prethodni_saldo"]));
                    Assert.Equal("-", dan1["Datum_prethodnog_salda"]);
                    // 100 taken in minus 30 paid out gives 70 for the first day.
                    Assert.Equal("sedamdeset i 00/100", dan1["Slovima"]);
                    Assert.Equal(3, izvestaj.DataSource.Tables["Stampa_naloga_blagajni"].Rows.Count);

                    Assert.Equal("Demo firma", izvestaj.ParameterValues["levoObveznik"]);
                    Assert.Equal("123456789", izvestaj.ParameterValues["levoPIB"]);
                    Assert.Equal("Novi Sad", izvestaj.ParameterValues["levoSediste"]);
                    Assert.Equal("Primerna ulica 1", izvestaj.ParameterValues["levoAdresa"]);
                    // Exactly eight parameters are set, so adding or dropping one fails here. Only
                    // the four firm fields are checked by value.
                    Assert.Equal(8, izvestaj.ParameterValues.Count);
                }
            }
            finally
            {
                ObrisiBlagajnu();
            }
        }

        [Fact]
        public void KorisnickiObrazacIzBazeZamenjujeUgradjenu()
        {
            Baza.Pripremi();
            // The content is arbitrary; it only has to come back byte for byte from the file the
            // report is loaded from.
            byte[] obrazac = { 0xD0, 0xCF, 0x11, 0xE0, 1, 2, 3 };
            using (MySql.Data.MySqlClient.MySqlConnection conn = new MySql.Data.MySqlClient.MySqlConnection(Baza.Prijava.ConnectionString))
            {
                conn.Open();
                // The template is passed as a parameter so the byte array is stored as binary
                // data.
                MySql.Data.MySqlClient.MySqlCommand komanda = new MySql.Data.MySqlClient.MySqlCommand("INSERT INTO norrevex_schema.stampa (dokument, xml) VALUES ('Dnevnik_blagajne', ?xml)", conn);
                komanda.Parameters.AddWithValue("?xml", obrazac);
                komanda.ExecuteNonQuery();
            }
            // Enables custom templates for all users as a semicolon-separated list of document
            // names. The finally block sets it back to empty.
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma("Korisnicki obrasci", "StampaKEPU;Dnevnik_blagajne");
            try
            {
                // StampaKEPU is enabled but has no stored template, so the lookup yields an empty
                // string.
                Assert.Equal(string.Empty, NorrevexUtil.Program.IzvuciRPTIzBaze(Program.ImeRadnogPrograma, "StampaKEPU", Program.ConnectionString));

                using (crStampa prikaz = new Finansijsko.Izvestaji.Dnevnik_blagajne().Pripremi())
                {
                    ReportDocument izvestaj = (ReportDocument)prikaz.crystalReportViewer1.ReportSource;
                    Assert.IsNotType<Finansijsko.Stampe.Dnevnik_blagajne>(izvestaj);
                    // The stored bytes are written to a file that the report is loaded from. The
                    // test deletes that file itself afterwards.
                    Assert.Equal(obrazac, File.ReadAllBytes(izvestaj.FileName));
                    Assert.Equal("Demo firma", izvestaj.ParameterValues["levoObveznik"]);
                    // The firm parameters and data tables are still filled when a stored template
                    // is used.
                    Assert.NotNull(izvestaj.DataSource.Tables["Dnevnik_blagajne"]);
                    File.Delete(izvestaj.FileName);
                }
            }
            finally
            {
                Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma("Korisnicki obrasci", string.Empty);
                Baza.Izvrsi("DELETE FROM norrevex_schema.stampa");
            }
        }

        [Theory]
        [InlineData(0, "nula i 00/100")]
        [InlineData(1234.56, "hiljadudvestatridesetčetiri i 56/100")]
        [InlineData(21013, "dvadesetjednahiljadatrinaest i 00/100")]
        [InlineData(2002000, "dvamilionadvehiljade i 00/100")]
        [InlineData(-5.5, "minus pet i 50/100")]
        public void IznosSlovima(double iznos, string slovima)
        {
            // The amounts come in as double because decimal cannot be an attribute argument. They
            // are converted to decimal for the call, covering zero, cents, thousands, millions and
            // a negative amount.
            Assert.Equal(slovima, NorrevexUtil.Program.BrojUSlovo_bez_slovima((decimal)iznos));
        }
    }
}
