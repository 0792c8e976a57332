using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RMPCSharpMySql.Maloprodaja;
using Xunit;
using static RMPCSharpMySql.Tests.VeleprodajaTests;

namespace RMPCSharpMySql.Tests
{
    /// <summary>
    /// The retail documents in the demo firm's retail warehouse (2), driven as a user does. The
    /// demo goods there: 4 "Maloprodajna roba" (VAT 20%, 100 without and 120 with VAT, old code
    /// M1), 5 "Druga maloprodajna roba" (10%, 20 and 22, M2); partner 5 "Poslovni Partner".
    /// </summary>
    [Collection("Baza")]
    public class MaloprodajaTests
    {
        private static string Stavke(uint id)
        {
            return Convert.ToString(Baza.Skalar("SELECT GROUP_CONCAT(CONCAT_WS(':', idRoba, Kolicina, ProdajnaCena) ORDER BY idStavke) FROM "
                + Baza_ + "stavke WHERE idZaglavlje = " + id));
        }

        /// <summary>
        /// Removes a test's document, whose number another warehouse's test may take.
        /// </summary>
        private static void Obrisi(uint id)
        {
            Baza.Izvrsi("DELETE FROM " + Baza_ + "stavke WHERE idZaglavlje = " + id + "; DELETE FROM " + Baza_ + "zaglavlje WHERE idZaglavlje = " + id);
        }

        private static uint Poslednji(string opis)
        {
            return Convert.ToUInt32(Baza.Skalar("SELECT MAX(idZaglavlje) FROM " + Baza_ + "zaglavlje WHERE BINARY Opis = '" + opis + "' AND idMagacin = 2"));
        }

        [Fact]
        public void OtpremnicaMaloprodajeSaDveStavkeSeSnimaSaPDVomUCeni()
        {
            Baza.Pripremi();
            ProdajneCeneKolicine kolicine = Program.ReagovanjaNaPromeneKolicine;
            // Goods may be issued below the stock.
            Program.ReagovanjaNaPromeneKolicine = ProdajneCeneKolicine.Nista;
            uint id = 0;
            try
            {
                using (Odgovori odgovori = new Odgovori())
                {
                    using (OtpremniceMaloprodaja otpremnica = Otvori(new OtpremniceMaloprodaja()))
                    {
                        Klik(otpremnica, "toolStripButtonNova");
                        Kupac(Polje<ComboBox>(otpremnica, "KupacComboBox"), "Poslovni Partner");
                        Stavka(otpremnica, "dataGridView2", "toolStripButton1", "idRoba", "4", "Kolicina", 2);
                        Stavka(otpremnica, "dataGridView2", "toolStripButton1", "idRoba", "5", "Kolicina", 3);
                        Klik(otpremnica, "toolStripButton2");
                        id = Poslednji("o");
                    }
                    Assert.Equal("4:2.000:120.00,5:3.000:22.00", Stavke(id));
                    using (OtpremniceMaloprodaja otpremnica = new OtpremniceMaloprodaja())
                    {
                        otpremnica.PostaviDokumentIRobu(id, 0);
                        Otvori(otpremnica);
                        DataGridView stavke = Polje<DataGridView>(otpremnica, "dataGridView2");
                        Assert.Equal(new object[] { "Maloprodajna roba", "Druga maloprodajna roba" }, stavke.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Naziv"].Value));
                        // Retail prices hold the VAT: 2 x 120 holds 40 of VAT at 20%, 3 x 22 holds 6 at 10%.
                        Assert.Equal(new[] { 240m, 66m }, stavke.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToDecimal(r.Cells["ProdajnaVrednost"].Value)));
                        Assert.Equal(new[] { 40m, 6m }, stavke.Rows.Cast<DataGridViewRow>().Select(r => Math.Round(Convert.ToDecimal(r.Cells["PDV"].Value), 2)));
                        Assert.False(stavke.Columns["CenaSaRabatom"].Visible);
                    }
                    Assert.Empty(odgovori.Dijalozi);
                }
            }
            finally
            {
                Program.ReagovanjaNaPromeneKolicine = kolicine;
                Obrisi(id);
            }
        }

        /// <summary>
        /// A bill is for the daily takings (partner 4) unless another customer is picked; posted,
        /// it takes its goods from the stock and prints on the cash-bill layout.
        /// </summary>
        [Fact]
        public void FiskalniRacunZaDnevniPazarSeSnimaRasknjizavaIStampa()
        {
            Baza.Pripremi();
            Pregled pregled = new Pregled { Tabela = "KalkulacijaFakturaSaRabatom" };
            using (Odgovori odgovori = new Odgovori(pregled.Odgovor))
            {
                uint id;
                using (Fiskalni_racuni racuni = Otvori(new Fiskalni_racuni()))
                {
                    Klik(racuni, "toolStripButtonNovaF");
                    Assert.Equal("DNEVNI PAZAR", Polje<ComboBox>(racuni, "KupacComboBox").Text);
                    Stavka(racuni, "dataGridView2", "toolStripButtonNovaSt", "idRoba", "4", "Kolicina", 2);
                    Stavka(racuni, "dataGridView2", "toolStripButtonNovaSt", "idRoba", "5", "Kolicina", 3);
                    Klik(racuni, "toolStripButtonSnimi");
                    id = Poslednji("f");
                    Assert.Equal("Fiskalni računi     Maloprodaja", racuni.Text);
                }
                Assert.Equal(4u, Convert.ToUInt32(Zaglavlje("idPoslovniPartner", id)));
                Assert.Equal("4:2.000:100.00,5:3.000:20.00", Stavke(id));
                decimal zaliha = Zaliha(4);
                using (Fiskalni_racuni racuni = Otvori(new Fiskalni_racuni(id, 0)))
                {
                    Assert.Equal("DNEVNI PAZAR", Polje<DataGridView>(racuni, "dataGridView1").CurrentRow.Cells["Kupac"].Value);
                    Klik(racuni, "toolStripButtonRasknjizi");
                    Assert.True((bool)Zaglavlje("Status", id));
                    Assert.Equal(zaliha - 2, Zaliha(4));
                    Klik(racuni, "toolStripButtonStampa");
                }
                Assert.Equal(new[] { "Štampa fakture" }, odgovori.Dijalozi);
                Assert.Equal(2, pregled.Redova);
                // 200 + 60 without VAT, 40 + 6 of VAT.
                Assert.Equal(306m, Convert.ToDecimal(pregled.Parametri["ZaUplatuUkupno"]));
            }
        }
    }
}
