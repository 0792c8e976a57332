/*
 * Drives the retail forms of warehouse 2 through their controls, as a user would, and checks what
 * they save to the demo database, show and print. It relies on the demo data the class summary
 * describes. Each test starts from Baza.Pripremi (or Sesija for the wholesale case) and answers
 * the forms' dialogs in order through an Odgovori list. It finds the saved header with Poslednji
 * and compares its lines with Stavke. It deletes its document in a finally block with Obrisi,
 * which also recounts the stock, so a failed test leaves no document behind.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RMPCSharpMySql.Maloprodaja;
using RMPCSharpMySql.NorrevexUtil.Stampe;
using Xunit;
using static RMPCSharpMySql.Tests.VeleprodajaTests;

namespace RMPCSharpMySql.Tests
{
    /// <summary>
    /// The retail documents in the demo firm's retail warehouse (2), driven as a user does. The
    /// demo goods there: 4 "Maloprodajna roba" (VAT 20%, 100 without and 120 with VAT, old code
    /// M1), 5 "Druga maloprodajna roba" (10%, 50 and 55, M2); partner 5 "Poslovni Partner".
    /// </summary>
    [Collection("Baza")]
    public class MaloprodajaTests
    {
        /// <summary>
        /// Builds one text from a document's lines, ordered by idStavke, each as
        /// idRoba:Kolicina:ProdajnaCena. For example "4:2.000:120.00,5:3.000:55.00" is two lines,
        /// so a single string comparison checks goods, quantities, prices and order together.
        /// </summary>
        private static string Stavke(uint id)
        {
            return Convert.ToString(Baza.Skalar("SELECT GROUP_CONCAT(CONCAT_WS(':', idRoba, Kolicina, ProdajnaCena) ORDER BY idStavke) FROM "
                + Baza_ + "stavke WHERE idZaglavlje = " + id));
        }

        /// <summary>
        /// Removes a test's document, whose number another warehouse's test may take, and counts
        /// the store's stock again.
        /// </summary>
        private static void Obrisi(uint id)
        {
            // Runs in the demo database. It removes the lines and then the header, and appends the
            // SQL from Program.kolicinaNaZalihamaUpdate(2) so warehouse 2's stock is counted again
            // from the remaining documents. Called with 0, it removes nothing and only recounts.
            Baza.Izvrsi("USE `" + Baza.DemoBaza + "`; DELETE FROM stavke WHERE idZaglavlje = " + id + "; DELETE FROM zaglavlje WHERE idZaglavlje = " + id + "; "
                + Program.kolicinaNaZalihamaUpdate(2));
        }

        /// <summary>
        /// Returns the newest header id in warehouse 2 whose Opis matches exactly. BINARY makes the
        /// match case-sensitive, and COALESCE yields 0 when there is none, which lets a test assert
        /// that nothing was saved.
        /// </summary>
        private static uint Poslednji(string opis)
        {
            return Convert.ToUInt32(Baza.Skalar("SELECT COALESCE(MAX(idZaglavlje), 0) FROM " + Baza_ + "zaglavlje WHERE BINARY Opis = '" + opis + "' AND idMagacin = 2"));
        }

        /// <summary>
        /// Invokes the private PodesiMeni through reflection to build the menu, then clicks each
        /// "Promene" entry. Single fails if an entry is missing or appears twice.
        /// </summary>
        [Fact]
        public void GlavniProzorNudiDokumenteUMagacinuMaloprodaje()
        {
            Baza.Pripremi();
            using (GlavnaForma glavna = new GlavnaForma(null))
            {
                typeof(GlavnaForma).GetMethod("PodesiMeni", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(glavna, null);
                ToolStripMenuItem promene = glavna.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(m => m.Text == "Promene");
                foreach (string stavka in new[] { "Fiskalni računi", "Predračuni", "Otpremnice", "Prijemnice", "Porudžbenice" })
                    promene.DropDownItems.Cast<ToolStripItem>().Single(s => s.Text == stavka).PerformClick();
                // The MDI children must open in the order of the clicks, one form type per entry.
                Assert.Equal(new[] { typeof(Fiskalni_racuni), typeof(Maloprodaja.Predracun), typeof(OtpremniceMaloprodaja), typeof(Prijemnica), typeof(Porudzbenica) },
                    glavna.MdiChildren.Select(f => f.GetType()));
                // The children are closed before the main form is disposed.
                foreach (Form forma in glavna.MdiChildren)
                    forma.Close();
            }
        }

        /// <summary>
        /// A new document (the command nova) for customer 5 with goods 4 (2 of them) and 5 (3),
        /// and a line of an unknown goods code, which the form marks; its lines' grid.
        /// </summary>
        private static DataGridView SaNepoznatomSifrom(Form forma, string nova, string stavke, string novaStavka)
        {
            // The third line's code 999 matches no goods, so the grid sets an error text on that
            // row's idRoba cell, at row index 2.
            Klik(forma, nova);
            Kupac(Polje<ComboBox>(forma, "KupacComboBox"), "Poslovni Partner");
            Stavka(forma, stavke, novaStavka, "idRoba", "4", "Kolicina", 2);
            Stavka(forma, stavke, novaStavka, "idRoba", "5", "Kolicina", 3);
            Stavka(forma, stavke, novaStavka, "idRoba", "999");
            DataGridView grid = Polje<DataGridView>(forma, stavke);
            Assert.Equal("Greska ta sifra ne postoji", grid.Rows[2].Cells["idRoba"].ErrorText);
            return grid;
        }

        [Fact]
        public void OtpremnicaMaloprodajeSaDveStavkeSeSnimaSaPDVomUCeni()
        {
            Baza.Pripremi();
            // Keeps the current quantity reaction so the finally block can restore it for the
            // other tests.
            ProdajneCeneKolicine kolicine = Program.ReagovanjaNaPromeneKolicine;
            // Goods may be issued below the stock.
            Program.ReagovanjaNaPromeneKolicine = ProdajneCeneKolicine.Nista;
            // Starts at 0 so the finally block still has an id to pass to Obrisi if the test fails
            // before saving.
            uint id = 0;
            try
            {
                using (Odgovori odgovori = new Odgovori(URedu))
                {
                    using (OtpremniceMaloprodaja otpremnica = Otvori(new OtpremniceMaloprodaja()))
                    {
                        // The warehouse's first note is the current row of its list, with its customer.
                        Assert.Equal(0u, Poslednji("o"));
                        // The save clicks follow with the unknown-code line still present. The
                        // dialog list checked afterwards shows a single "Upozorenje", answered by
                        // URedu.
                        DataGridView nove = SaNepoznatomSifrom(otpremnica, "toolStripButtonNova", "dataGridView2", "toolStripButton1");
                        Assert.Equal("Poslovni Partner", Polje<DataGridView>(otpremnica, "dataGridView1").CurrentRow.Cells["Kupac"].Value);
                        Assert.Equal("Maloprodajna roba", nove.Rows[0].Cells["Naziv"].Value);
                        Klik(otpremnica, "toolStripButton2");
                        nove.Focus();
                        Klik(otpremnica, "toolStripButton3");
                        Klik(otpremnica, "toolStripButton2");
                        // Opis "o" is the value this note is found under once saved.
                        id = Poslednji("o");
                    }
                    // The stored prices are 120 and 55, the goods' prices with VAT.
                    Assert.Equal("4:2.000:120.00,5:3.000:55.00", Stavke(id));
                    using (OtpremniceMaloprodaja otpremnica = new OtpremniceMaloprodaja())
                    {
                        // Loads the saved document into the form before it is shown.
                        otpremnica.PostaviDokumentIRobu(id, 0);
                        Otvori(otpremnica);
                        DataGridView stavke = Polje<DataGridView>(otpremnica, "dataGridView2");
                        Assert.Equal(new object[] { "Maloprodajna roba", "Druga maloprodajna roba" }, stavke.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Naziv"].Value));
                        // Retail prices hold the VAT: 2 x 120 holds 40 of VAT at 20%, 3 x 55 holds 15 at 10%.
                        Assert.Equal(new[] { 240m, 165m }, stavke.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToDecimal(r.Cells["ProdajnaVrednost"].Value)));
                        // PDV is rounded to two places before the compare: 240 × 20 / 120 = 40 and
                        // 165 × 10 / 110 = 15.
                        Assert.Equal(new[] { 40m, 15m }, stavke.Rows.Cast<DataGridViewRow>().Select(r => Math.Round(Convert.ToDecimal(r.Cells["PDV"].Value), 2)));
                        Assert.False(stavke.Columns["CenaSaRabatom"].Visible);
                        // The total is 240 + 165 = 405.
                        Assert.EndsWith("Ukupno: 405.00", Polje<ToolStripStatusLabel>(otpremnica, "statusBarIznos").Text);
                    }
                    Assert.Equal(new[] { "Upozorenje" }, odgovori.Dijalozi);
                }
            }
            finally
            {
                // Restored before Obrisi so later tests see the usual reaction to quantity
                // changes.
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
            // Collects what the print preview receives: the number of rows and the report
            // parameters.
            Pregled pregled = new Pregled { Tabela = "KalkulacijaFakturaSaRabatom" };
            uint id = 0;
            try
            {
                // The only answer expected is the print dialog, which pregled.Odgovor takes.
                using (Odgovori odgovori = new Odgovori(pregled.Odgovor))
                {
                    using (Fiskalni_racuni racuni = Otvori(new Fiskalni_racuni()))
                    {
                        Klik(racuni, "toolStripButtonNovaF");
                        // A new bill starts on the daily-takings customer without one being
                        // picked.
                        Assert.Equal("DNEVNI PAZAR", Polje<ComboBox>(racuni, "KupacComboBox").Text);
                        Stavka(racuni, "dataGridView2", "toolStripButtonNovaSt", "idRoba", "4", "Kolicina", 2);
                        Stavka(racuni, "dataGridView2", "toolStripButtonNovaSt", "idRoba", "5", "Kolicina", 3);
                        Klik(racuni, "toolStripButtonSnimi");
                        id = Poslednji("f");
                        Assert.Equal("Fiskalni računi     Maloprodaja", racuni.Text);
                    }
                    Assert.Equal(4u, Convert.ToUInt32(Zaglavlje("idPoslovniPartner", id)));
                    // Unlike the delivery note, the bill stores 100 and 50, the prices without
                    // VAT.
                    Assert.Equal("4:2.000:100.00,5:3.000:50.00", Stavke(id));
                    // Stock of goods 4 is read before posting so that the posting's effect of
                    // minus 2 can be checked.
                    decimal zaliha = Zaliha(4);
                    using (Fiskalni_racuni racuni = Otvori(new Fiskalni_racuni(id, 0)))
                    {
                        Assert.Equal("DNEVNI PAZAR", Polje<DataGridView>(racuni, "dataGridView1").CurrentRow.Cells["Kupac"].Value);
                        Klik(racuni, "toolStripButtonRasknjizi");
                        // Posting sets the header's Status.
                        Assert.True((bool)Zaglavlje("Status", id));
                        Assert.Equal(zaliha - 2, Zaliha(4));
                        Klik(racuni, "toolStripButtonStampa");
                    }
                    Assert.Equal(new[] { "Štampa fakture" }, odgovori.Dijalozi);
                    // Two report rows, one per line of the bill.
                    Assert.Equal(2, pregled.Redova);
                    // 200 + 150 without VAT, 40 + 15 of VAT.
                    Assert.Equal(405m, Convert.ToDecimal(pregled.Parametri["ZaUplatuUkupno"]));
                }
            }
            finally
            {
                Obrisi(id);
            }
        }

        /// <summary>
        /// A bill that is not saved for a line of an unknown goods code is saved once "Briši"
        /// deletes that line, which the save shows (the form's dialogs take the grid's focus
        /// under Mono).
        /// </summary>
        [Fact]
        public void FiskalniRacunSeSnimaKadBrisiStavkuNepoznateSifre()
        {
            Baza.Pripremi();
            uint id = 0;
            try
            {
                // The answers, in order: URedu for the warning at the first save, and Da for
                // confirming the deletion.
                using (Odgovori odgovori = new Odgovori(URedu, Da))
                {
                    using (Fiskalni_racuni racuni = Otvori(new Fiskalni_racuni()))
                    {
                        DataGridView stavke = SaNepoznatomSifrom(racuni, "toolStripButtonNovaF", "dataGridView2", "toolStripButtonNovaSt");
                        // This first save is refused because of the unknown code, and the warning
                        // dialog is answered.
                        Klik(racuni, "toolStripButtonSnimi");
                        // A click on the line's code, which Mono's grid opens for editing.
                        stavke.CurrentCell = stavke.Rows[2].Cells["idRoba"];
                        stavke.BeginEdit(true);
                        Klik(racuni, "toolStripButtonBrisi");
                        // The deletion has to close the cell editor too. Otherwise the edit would
                        // remain open on a line that no longer exists.
                        Assert.Null(stavke.EditingControl);
                        Klik(racuni, "toolStripButtonSnimi");
                        id = Poslednji("f");
                    }
                    Assert.Equal(new[] { "Upozorenje", "Brisanje" }, odgovori.Dijalozi);
                }
                // Only the two known lines are stored, at the prices without VAT.
                Assert.Equal("4:2.000:100.00,5:3.000:50.00", Stavke(id));
            }
            finally
            {
                Obrisi(id);
            }
        }

        /// <summary>
        /// The print a pro-forma shows: its layout and its parameters.
        /// </summary>
        private static Action<Form> Predracun(Pregled pregled, List<string> izvestaj)
        {
            // Used as a dialog answer. It casts the shown form to crStampa and records the report
            // class name of its viewer's source, so the layout can be checked. Then it lets
            // pregled read the data.
            return prikaz =>
            {
                izvestaj.Add(((crStampa)prikaz).crystalReportViewer1.ReportSource.GetType().Name);
                pregled.Odgovor(prikaz);
            };
        }

        /// <summary>
        /// A retail pro-forma takes the goods' prices with VAT; an unknown goods code stops its
        /// saving until the line is deleted; saved, the warehouse's first pro-forma prints at once
        /// on the retail layout without a discount, and so it does when opened again.
        /// </summary>
        [Fact]
        public void PredracunMaloprodajeSaDveStavkeSeSnimaIStampa()
        {
            Baza.Pripremi();
            Pregled pregled = new Pregled { Tabela = "KalkulacijaFakturaSaRabatom" };
            List<string> izvestaj = new List<string>();
            uint id = 0;
            try
            {
                // Answers in order: the warning, two delete confirmations, and two print previews,
                // one for each print.
                using (Odgovori odgovori = new Odgovori(URedu, Da, Da, Predracun(pregled, izvestaj), Predracun(pregled, izvestaj)))
                {
                    using (Maloprodaja.Predracun predracun = Otvori(new Maloprodaja.Predracun()))
                    {
                        DataGridView stavke = SaNepoznatomSifrom(predracun, "toolStripButtonNovi", "dataGridViewStavke", "toolStripButtonNovaStavka");
                        Klik(predracun, "toolStripButtonSnimi");
                        id = Poslednji("r");
                        // With the unknown code present nothing was saved, so Poslednji finds no
                        // pro-forma and returns 0.
                        Assert.Equal(0u, id);
                        Klik(predracun, "toolStripButtonBrisi");
                        // Another such line, whose code is being edited.
                        Stavka(predracun, "dataGridViewStavke", "toolStripButtonNovaStavka", "idRoba", "999");
                        // The new line's code is left open for editing while Brisi is clicked,
                        // which is the case the second delete covers.
                        stavke.BeginEdit(true);
                        Klik(predracun, "toolStripButtonBrisi");
                        Assert.Null(stavke.EditingControl);
                        Klik(predracun, "toolStripButtonSnimi");
                        id = Poslednji("r");
                        Klik(predracun, "toolStripButtonStampa");
                    }
                    // The retail pro-forma stores the prices with VAT, 120 and 55.
                    Assert.Equal("4:2.000:120.00,5:3.000:55.00", Stavke(id));
                    using (Maloprodaja.Predracun predracun = Otvori(new Maloprodaja.Predracun()))
                    {
                        DataGridView stavke = Polje<DataGridView>(predracun, "dataGridViewStavke");
                        Assert.Equal(new object[] { "Maloprodajna roba", "Druga maloprodajna roba" }, stavke.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Naziv"].Value));
                        // The total is 2 × 120 + 3 × 55 = 405, and the VAT inside it is 40 + 15 =
                        // 55.
                        Assert.Equal("Iznos predračuna: 405.00", Polje<ToolStripStatusLabel>(predracun, "statusBarIznos").Text);
                        Assert.Equal("PDV: 55.00", Polje<ToolStripStatusLabel>(predracun, "sumaSaPDV").Text);
                        Klik(predracun, "toolStripButtonStampa");
                    }
                    Assert.Equal(new[] { "Upozorenje", "Brisanje", "Brisanje", "Štampa predračuna", "Štampa predračuna" }, odgovori.Dijalozi);
                }
                // Both prints, the one after saving and the one after reopening, use the layout
                // without a discount.
                Assert.Equal(new[] { "StampaMaloprodajneFaktureBezRabata", "StampaMaloprodajneFaktureBezRabata" }, izvestaj);
                Assert.Equal(2, pregled.Redova);
                // These parameters come from the last print that pregled saw.
                Assert.Equal("PREDRAČUN", pregled.Parametri["brojDokumenta"]);
                Assert.Equal("Poslovni Partner", pregled.Parametri["desnoObveznik"]);
            }
            finally
            {
                Obrisi(id);
            }
        }

        /// <summary>
        /// A wholesale pro-forma takes the goods' wholesale prices and adds the VAT; a discounted
        /// line prints it on the layout with a discount.
        /// </summary>
        [Fact]
        public void PredracunVeleprodajeSaRabatomSeSnimaIStampa()
        {
            // This uses Sesija rather than Baza.Pripremi, and Zavrsi in the finally block ends it.
            // Goods 1 and 2 and warehouse 1 belong to the wholesale data.
            Sesija();
            Pregled pregled = new Pregled { Tabela = "KalkulacijaFakturaSaRabatom" };
            List<string> izvestaj = new List<string>();
            uint id = 0;
            try
            {
                using (Odgovori odgovori = new Odgovori(Predracun(pregled, izvestaj)))
                using (Veleprodaja.Predracun predracun = Otvori(new Veleprodaja.Predracun()))
                {
                    Klik(predracun, "toolStripButtonNovi");
                    Kupac(Polje<ComboBox>(predracun, "KupacComboBox"), "Poslovni Partner");
                    // The first line gets a discounted price of 40, so the saved document prints
                    // on the layout with a discount.
                    Stavka(predracun, "dataGridViewStavke", "toolStripButtonNovaStavka", "idRoba", "1", "Kolicina", 2, "CenaSaRabatom", 40);
                    Stavka(predracun, "dataGridViewStavke", "toolStripButtonNovaStavka", "idRoba", "2", "Kolicina", 3);
                    Klik(predracun, "toolStripButtonSnimi");
                    // The wholesale pro-forma is in warehouse 1, so Poslednji, which looks only in
                    // warehouse 2, cannot find it.
                    id = Convert.ToUInt32(Baza.Skalar("SELECT MAX(idZaglavlje) FROM " + Baza_ + "zaglavlje WHERE BINARY Opis = 'r' AND idMagacin = 1"));
                    // 2 x 40 at 0% and 3 x 10 with 10% VAT.
                    Assert.Equal(110m, Convert.ToDecimal(Zaglavlje("Iznos", id)));
                    // Iznos is 2 × 40 + 3 × 10 = 110 without VAT. With the 10% VAT on the second
                    // line added, it is 80 + 33 = 113.
                    Assert.Equal(113m, Convert.ToDecimal(Zaglavlje("SaRabatom", id)));
                    Klik(predracun, "toolStripButtonStampa");
                    Assert.Equal(new[] { "Štampa predračuna" }, odgovori.Dijalozi);
                }
                Assert.Equal(new[] { "StampaMaloprodajneFaktureSaRabatom" }, izvestaj);
                // The amount to pay on the print matches the header's amount with VAT.
                Assert.Equal(113m, Convert.ToDecimal(pregled.Parametri["ZaUplatuUkupno"]));
            }
            finally
            {
                // Obrisi removes the document by its id, whatever its warehouse.
                Obrisi(id);
                Zavrsi();
            }
        }

        /// <summary>
        /// A receipt from supplier 5 with goods 4 and 5 at their retail prices; locked and saved,
        /// its goods come into the store's stock.
        /// </summary>
        [Fact]
        public void PrijemnicaSaDveStavkeSeSnimaIZakljucanaMenjaZalihe()
        {
            Baza.Pripremi();
            uint id = 0;
            try
            {
                // The stock as the documents give it.
                Obrisi(0);
                // The quantities before the receipt, so the posting can be checked as plus 10 and
                // plus 20.
                decimal roba4 = Zaliha(4), roba5 = Zaliha(5);
                // No answers are given, and the end of the test asserts that no dialog was shown
                // at all.
                using (Odgovori odgovori = new Odgovori())
                {
                    using (Prijemnica prijemnica = Otvori(new Prijemnica()))
                    {
                        Klik(prijemnica, "toolStripButtonNova");
                        // A header exists as soon as Nova is clicked. The id read here is the one
                        // the later asserts check.
                        id = Poslednji("H");
                        Kupac(Polje<ComboBox>(prijemnica, "comboBox1"), "Poslovni Partner");
                        // The purchase prices are typed in, but the retail sale value below comes
                        // from the goods' price with VAT.
                        Stavka(prijemnica, "dataGridView2", "toolStripButtonNovaStavka", "idRoba", "4", "Kolicina", 10, "NabavnaCena", 80);
                        Stavka(prijemnica, "dataGridView2", "toolStripButtonNovaStavka", "idRoba", "5", "Kolicina", 20, "NabavnaCena", 40);
                        DataGridView stavke = Polje<DataGridView>(prijemnica, "dataGridView2");
                        // 10 x 120 holds 200 of VAT at 20%.
                        Assert.Equal(1200m, Convert.ToDecimal(stavke.Rows[0].Cells["ProdajnaVrednost"].Value));
                        // VAT held in the price: 1200 × 20 / 120 = 200.
                        Assert.Equal(200m, Convert.ToDecimal(stavke.Rows[0].Cells["IznosPDV"].Value));
                        Klik(prijemnica, "toolStripButton4");
                        Assert.Equal(5u, Convert.ToUInt32(Zaglavlje("idPoslovniPartner", id)));
                        Assert.True(Polje<ToolStripButton>(prijemnica, "toolStripButton6").Enabled);
                        // Saving an unlocked receipt leaves the stock untouched.
                        Assert.Equal(roba4, Zaliha(4));
                        DataGridView prijemnice = Polje<DataGridView>(prijemnica, "dataGridView1");
                        prijemnice.Focus();
                        // The lock is set by ticking Status on the receipt's row in the list.
                        // DoEvents lets the form react, and after that the lines' goods codes
                        // become read-only.
                        prijemnice.CurrentCell = prijemnice.CurrentRow.Cells["Status"];
                        prijemnice.CurrentCell.Value = true;
                        Application.DoEvents();
                        Assert.True(stavke.Columns["idRoba"].ReadOnly);
                        Klik(prijemnica, "toolStripButton4");
                    }
                    // The stored prices are the retail ones with VAT, not the purchase prices
                    // typed in.
                    Assert.Equal("4:10.000:120.00,5:20.000:55.00", Stavke(id));
                    Assert.True((bool)Zaglavlje("Status", id));
                    Assert.Equal(roba4 + 10, Zaliha(4));
                    Assert.Equal(roba5 + 20, Zaliha(5));
                    // Reopened with 5 as the second argument, the current line is index 1, which
                    // is goods 5's line.
                    using (Prijemnica prijemnica = Otvori(new Prijemnica(id, 5)))
                    {
                        DataGridView stavke = Polje<DataGridView>(prijemnica, "dataGridView2");
                        Assert.Equal(new object[] { "Maloprodajna roba", "Druga maloprodajna roba" }, stavke.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Naziv"].Value));
                        Assert.Equal(1, stavke.CurrentRow.Index);
                        Assert.Equal("Poslovni Partner", Polje<ComboBox>(prijemnica, "comboBox1").Text);
                        // Closed untouched, it asks nothing.
                        prijemnica.Close();
                    }
                    Assert.Empty(odgovori.Dijalozi);
                }
            }
            finally
            {
                Obrisi(id);
            }
        }

        /// <summary>
        /// Builds a dialog answer that casts the form to the fill-options dialog, sets its four
        /// choices, and sets DialogResult to OK, which closes a modal WinForms dialog.
        /// </summary>
        private static Action<Form> Punjenje(bool samoDobavljac, bool ikad, int kolicina, bool gazi)
        {
            return f =>
            {
                PorudzbenicaIzborNacinaPunjenjeSaRobom izbor = (PorudzbenicaIzborNacinaPunjenjeSaRobom)f;
                izbor.SamoIzabraniDobavljac = samoDobavljac;
                izbor.IkadKupljeno = ikad;
                izbor.KolicinaIMinMaks = kolicina;
                izbor.Gazi = gazi;
                izbor.DialogResult = DialogResult.OK;
            };
        }

        /// <summary>
        /// An order to partner 5 filled with the goods marked for him below their maximal quantity
        /// (goods 4, 3 below it; goods 5 is not his): added again, its edited line stays; replaced,
        /// it is back at 3. Then the goods ever bought from him (goods 5, on his receipt) whatever
        /// their stock are added.
        /// </summary>
        [Fact]
        public void PorudzbenicaSePuniRobomDobavljacaDoMaksimalneKolicine()
        {
            Baza.Pripremi();
            // Goods 4 is given supplier 5 and a maximum of 3 above its stock. Goods 5 is given
            // supplier 4 and a maximum of 2 above. A receipt from partner 5 with one unit of goods
            // 5 is inserted; LAST_INSERT_ID links its line to the new header. That makes goods 5
            // bought from partner 5 without being marked as his.
            Baza.Izvrsi("USE `" + Baza.DemoBaza + "`; UPDATE roba SET MaksimalnaKolicina = KolicinaNaZalihi + IF(idRoba = 4, 3, 2), idPoslovniPartner = IF(idRoba = 4, 5, 4) WHERE idRoba IN (4, 5); "
                + "INSERT INTO zaglavlje (idPoslovniPartner, BrojKalkulacijeFakture, Opis, DatumDokumenta, DatumValute, idMagacin, idMagacin2) VALUES (5, 'T', 'H', CURDATE(), CURDATE(), 2, 2); "
                + "INSERT INTO stavke (idZaglavlje, idRoba, idRoba2, Kolicina) VALUES (LAST_INSERT_ID(), 5, 5, 1)");
            // Keeps the inserted receipt's id so the finally block can delete it.
            uint prijemnica = Poslednji("H"), id = 0;
            try
            {
                // Four fills, in order: the supplier's goods without overwriting, the same again,
                // the same with overwriting, and then the goods ever bought from him with option
                // 4.
                using (Odgovori odgovori = new Odgovori(Punjenje(true, false, 2, false), Punjenje(true, false, 2, false), Punjenje(true, false, 2, true), Punjenje(true, true, 4, false)))
                {
                    using (Porudzbenica porudzbenica = Otvori(new Porudzbenica()))
                    {
                        Klik(porudzbenica, "toolStripButtonNovi");
                        Kupac(Polje<ComboBox>(porudzbenica, "partnerComboBox"), "Poslovni Partner");
                        DataGridView stavke = Polje<DataGridView>(porudzbenica, "dataGridView2");
                        // Clicks the fill button through the tool strip, then lets pending window
                        // messages run so the dialog and the grid have finished.
                        Action punjenje = () => { Polje<ToolStrip>(porudzbenica, "toolStrip1").Items["toolStripButtonPunjenjeRobom"].PerformClick(); Application.DoEvents(); };
                        // The filled quantity shows as 3.000 and the typed 7 as 7. So the string
                        // also tells an edited line from one that was filled again.
                        Func<string> redovi = () => string.Join(",", stavke.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["idRoba"].Value + ":" + Convert.ToDecimal(r.Cells["Kolicina"].Value)));
                        punjenje();
                        Assert.Equal("4:3.000", redovi());
                        Unesi(stavke, 0, "Kolicina", 7);
                        punjenje();
                        // Without overwriting, the line already in the grid keeps its edited
                        // quantity.
                        Assert.Equal("4:7", redovi());
                        punjenje();
                        Assert.Equal("4:3.000", redovi());
                        punjenje();
                        Klik(porudzbenica, "toolStripButtonSnimi");
                        id = Poslednji("E");
                        // The total with VAT is 3 × 120 + 2 × 55 = 470. The stored prices below
                        // are those without VAT.
                        Assert.EndsWith("Ukupno: 470.00", Polje<ToolStripStatusLabel>(porudzbenica, "statusBarIznos").Text);
                    }
                    Assert.Equal("4:3.000:100.00,5:2.000:50.00", Stavke(id));
                    Assert.Equal(5u, Convert.ToUInt32(Zaglavlje("idPoslovniPartner", id)));
                    // Every prepared answer has been used, so each fill opened its dialog.
                    Assert.Equal(0, odgovori.Neodgovoreni);
                }
            }
            finally
            {
                // Puts back the maximum and supplier values that the test changed, before its
                // order and the receipt are deleted.
                Baza.Izvrsi("UPDATE " + Baza_ + "roba SET MaksimalnaKolicina = 1, idPoslovniPartner = 4 WHERE idRoba IN (4, 5)");
                Obrisi(id);
                Obrisi(prijemnica);
            }
        }
    }
}
