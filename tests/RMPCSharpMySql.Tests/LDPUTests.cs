/*
 * Tests the caterer's daily turnover ledger form LDPU and its Azuriranje transfer in a caterer's
 * warehouse. Pripremi builds that warehouse once, reuses it while it exists, deletes its ledger
 * days and points Program.SifraMagacina at it, and each test calls Zavrsi in finally to set the
 * global back to 2. Steps that open dialogs run inside Uz, which answers modal windows from
 * Application.Idle. NoviDan, SnimljenDan and UDanu create a day, fill and save it, and read its
 * header. The fixed day Dan keeps the dates of the intakes and the assertions aligned.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using RMPCSharpMySql.NorrevexUtil.Stampe;
using RMPCSharpMySql.Ugostitelj;
using Xunit;

namespace RMPCSharpMySql.Tests
{
    /// <summary>
    /// The caterer's daily turnover ledger in a caterer's warehouse (magacin.Tip 3). The program
    /// has no screen that adds a warehouse, so the test inserts one, with a drink (idTipRobe 3),
    /// a dish (2) and an item of another type, and two intakes: 10 drinks the day before and 5
    /// drinks and 4 dishes on the day.
    /// </summary>
    [Collection("Baza")]
    public class LDPUTests
    {
        /// <summary>
        /// The day of the second intake; the first intake is dated the day before.
        /// </summary>
        private static readonly DateTime Dan = new DateTime(DateTime.Today.Year, 3, 10);
        /// <summary>
        /// Ids are static, so the warehouse and its goods are inserted once per process and found
        /// again by later tests.
        /// </summary>
        private static uint magacin, pice, jelo, ostalo;

        private static uint Id(string upit)
        {
            // USE makes unqualified table names resolve in the demo database, and the scalar is
            // the last statement's result, normally LAST_INSERT_ID.
            return Convert.ToUInt32(Baza.Skalar("USE `" + Baza.DemoBaza + "`; " + upit));
        }

        private static void Pripremi()
        {
            Baza.Pripremi();
            // Builds again when nothing was built yet or when the remembered warehouse no longer
            // exists in the database.
            if (magacin == 0 || Baza.Skalar("SELECT idMagacin FROM `" + Baza.DemoBaza + "`.magacin WHERE idMagacin = " + magacin) == null)
            {
                magacin = Id("INSERT INTO magacin (Naziv, Adresa, Mesto, Tip) VALUES ('Restoran', '', '', 3); SELECT LAST_INSERT_ID();");
                // Template arguments are name, retail price and idTipRobe: beer at 200 (3), a dish
                // at 500 (2) and a napkin at 1 (1).
                string roba = "INSERT INTO roba (idPDV, idJedinicaMere, SifraRobe, NazivRobe, MaloprodajnaCena, Magacin, idTipRobe) VALUES (1, 1, '', '{0}', {1}, " + magacin + ", {2}); SELECT LAST_INSERT_ID();";
                pice = Id(string.Format(roba, "Pivo", 200, 3));
                jelo = Id(string.Format(roba, "Pljeskavica", 500, 2));
                ostalo = Id(string.Format(roba, "Salveta", 1, 1));
                // Intake header template dated by {0}, with both warehouse columns set to the new
                // warehouse.
                string ulaz = "INSERT INTO zaglavlje (idPoslovniPartner, DatumDokumenta, DatumPrometaDobara, BrojKalkulacijeFakture, Opis, Status, DatumValute, idMagacin, idMagacin2) VALUES (5, '{0:yyyy-MM-dd}', '{0:yyyy-MM-dd}', 'LDPU-U', 'U', 1, '{0:yyyy-MM-dd}', " + magacin + ", " + magacin + "); SELECT LAST_INSERT_ID();";
                uint juce = Id(string.Format(ulaz, Dan.AddDays(-1)));
                uint danas = Id(string.Format(ulaz, Dan));
                // 10 beers the day before, and 5 beers plus 4 dishes on Dan; these give the
                // carried 10, bought 5, total 15 and bought 4 asserted later.
                Baza.Izvrsi("USE `" + Baza.DemoBaza + "`; INSERT INTO stavke (idZaglavlje, idRoba, idRoba2, Kolicina) VALUES (" + juce + ", " + pice + ", " + pice + ", 10), ("
                    + danas + ", " + pice + ", " + pice + ", 5), (" + danas + ", " + jelo + ", " + jelo + ", 4);");
            }
            // No LDPU days left from another test.
            Baza.Izvrsi("USE `" + Baza.DemoBaza + "`; DELETE s FROM stavke s JOIN zaglavlje z USING(idZaglavlje) WHERE z.Opis = 'i' AND z.SaRabatom = 999999999.99 AND z.idMagacin = " + magacin
                + "; DELETE FROM zaglavlje WHERE Opis = 'i' AND SaRabatom = 999999999.99 AND idMagacin = " + magacin + ";");
            // Otvori creates LDPU without a warehouse argument, and UDanu reads the days of this
            // warehouse.
            Program.SifraMagacina = magacin;
        }

        private static void Zavrsi()
        {
            Program.SifraMagacina = 2;
        }

        /// <summary>
        /// Answers the modal dialog of type T that the action opens; any other modal window
        /// (a message box) is closed with Cancel and reported, so no test can hang on one.
        /// </summary>
        private static string[] Uz<T>(Action<T> odgovor, Action radnja) where T : Form
        {
            // Titles of the modal windows that were not of type T.
            var neocekivani = new System.Collections.Generic.List<string>();
            // Idle fires each time the message queue empties, including inside the modal loop of a
            // dialog the action opened, so the handler sees each dialog while it is showing.
            EventHandler idle = (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // Hidden and modeless forms, such as the ledger itself, are left alone.
                    if (!f.Visible || !f.Modal)
                        continue;
                    if (f is T)
                        odgovor((T)f);
                    else
                    {
                        // Setting DialogResult on a modal form closes it, and the modal call
                        // returns Cancel.
                        neocekivani.Add(f.Text);
                        f.DialogResult = DialogResult.Cancel;
                    }
                }
            };
            Application.Idle += idle;
            try
            {
                radnja();
            }
            finally
            {
                // Removing the handler in finally stops it from answering dialogs in later tests.
                Application.Idle -= idle;
            }
            return neocekivani.ToArray();
        }

        /// <summary>
        /// The message boxes the action showed (each closed with Cancel).
        /// </summary>
        private static string[] BezDijaloga(Action radnja)
        {
            // No form is ever a Nijedan, so every modal window goes to the cancel branch and is
            // reported.
            return Uz<Nijedan>(n => { }, radnja);
        }

        /// <summary>
        /// An empty form used only as a type argument.
        /// </summary>
        private class Nijedan : Form { }

        private static LDPU Otvori()
        {
            LDPU forma = new LDPU();
            forma.Show();
            Application.DoEvents();
            return forma;
        }

        private static T Polje<T>(LDPU forma, string ime)
        {
            return (T)typeof(LDPU).GetField(ime, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(forma);
        }

        /// <summary>
        /// The grid of the day's lines.
        /// </summary>
        private static DataGridView Stavke(LDPU forma) { return Polje<DataGridView>(forma, "dataGridView1"); }

        private static DataGridViewRow Red(LDPU forma, uint idRoba)
        {
            // Single throws when the item has no row or more than one, so each lookup also checks
            // that the row is unique. The cell must hold a boxed uint for the cast.
            return Stavke(forma).Rows.Cast<DataGridViewRow>().Single(r => (uint)r.Cells["idRoba"].Value == idRoba);
        }

        private static void NoviDan(LDPU forma, DateTime dan)
        {
            // The new-day button opens the date dialog, which gets the given date and OK; no other
            // box may appear.
            Assert.Empty(Uz<LDPUNoviDatum>(d => { d.monthCalendar1.SetDate(dan); d.DialogResult = DialogResult.OK; },
                () => Polje<ToolStripButton>(forma, "toolStripButton8").PerformClick()));
        }

        private static object UDanu(string kolona)
        {
            // Reads a column of the warehouse's ledger-day header. Skalar returns the first row's
            // value, or null when no day exists, which the day-deletion test relies on.
            return Baza.Skalar("SELECT " + kolona + " FROM `" + Baza.DemoBaza + "`.zaglavlje WHERE Opis = 'i' AND SaRabatom = 999999999.99 AND idMagacin = " + magacin);
        }

        [Fact]
        public void GlavniProzorNudiLDPUUMagacinuUgostitelja()
        {
            Pripremi();
            try
            {
                GlavnaForma.PostaviSesiju(Baza.Prijava, Baza.DemoBaza, magacin, null);
                // Logging into a Tip 3 warehouse sets the program's warehouse kind to the
                // caterer's.
                Assert.Equal(ModulRMP.Ugostitelj, Program.TipMagacina);
                using (GlavnaForma glavna = new GlavnaForma(null))
                {
                    typeof(GlavnaForma).GetMethod("PodesiMeni", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(glavna, null);
                    ToolStripMenuItem promene = glavna.MainMenuStrip.Items.Cast<ToolStripItem>().OfType<ToolStripMenuItem>().Single(m => m.Text == "Promene");
                    promene.DropDownItems.Cast<ToolStripItem>().Single(s => s.Text == "Dnevni promet ugostitelja").PerformClick();
                    // The menu entry opens the ledger as the window's only MDI child.
                    LDPU forma = Assert.IsType<LDPU>(glavna.MdiChildren.Single());
                    forma.Close();
                }
            }
            finally
            {
                GlavnaForma.PostaviSesiju(Baza.Prijava, Baza.DemoBaza, 2, null);
            }
        }

        /// <summary>
        /// The ledger, opened from the main window's menu (after the login) and maximized, opens
        /// maximized again after the program is left; under Mono setting its stored size raised SizeChanged again
        /// on the maximized window, over and over, until the stack overflowed.
        /// </summary>
        [Fact]
        public void ProzorZatvorenMaksimizovanSeOtvaraMaksimizovan()
        {
            Pripremi();
            Func<Form> otvori = () =>
            {
                GlavnaForma glavna = Baza.GlavniProzor(magacin);
                glavna.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(m => m.Text == "Promene").DropDownItems.Cast<ToolStripItem>().Single(s => s.Text == "Dnevni promet ugostitelja").PerformClick();
                Application.DoEvents();
                return glavna.MdiChildren.Single();
            };
            try
            {
                Form forma = otvori();
                // The maximized state is set on the first window, and closing the main window
                // stores it.
                forma.WindowState = FormWindowState.Maximized;
                Application.DoEvents();
                forma.MdiParent.Close();
                forma = otvori();
                Assert.Equal(FormWindowState.Maximized, forma.WindowState);
                forma.MdiParent.Close();
            }
            finally
            {
                // Deletes the stored window settings, so later tests open the ledger with its
                // default size.
                Baza.Izvrsi("DELETE FROM norrevex_schema.Podesavanja WHERE Naziv LIKE 'LDPU.%'");
                GlavnaForma.PostaviSesiju(Baza.Prijava, Baza.DemoBaza, 2, null);
            }
        }

        [Fact]
        public void NoviDanPraviZaglavljeDana()
        {
            Pripremi();
            try
            {
                using (LDPU forma = Otvori())
                {
                    NoviDan(forma, Dan);
                    // The new day inserts exactly one header, dated Dan.
                    Assert.Equal(1L, Convert.ToInt64(UDanu("COUNT(*)")));
                    Assert.Equal(Dan, Convert.ToDateTime(UDanu("DatumPrometaDobara")));
                    Assert.Equal(3u, Convert.ToUInt32(UDanu("idPoslovniPartner")));
                    // The day list shows the new day as its only row.
                    Assert.Equal(1, Polje<DataGridView>(forma, "dataGridView2").RowCount);
                }
            }
            finally { Zavrsi(); }
        }

        [Fact]
        public void PrenosZalihaDajeStanjeINabavkuJelaIPica()
        {
            Pripremi();
            try
            {
                using (LDPU forma = Otvori())
                {
                    NoviDan(forma, Dan);
                    // The stock-transfer button loads the warehouse's drinks and dishes.
                    Polje<ToolStripButton>(forma, "toolStripButton4").PerformClick();

                    Assert.Equal(2, Stavke(forma).RowCount); // not the item of another type
                    DataGridViewRow pivo = Red(forma, pice);
                    // 10 beers carried from the day before, 5 bought on Dan, 15 in all; end stock
                    // starts at that total.
                    Assert.Equal(10m, Convert.ToDecimal(pivo.Cells["PrenetaKolicina"].Value));
                    Assert.Equal(5m, Convert.ToDecimal(pivo.Cells["NabavljenaKolicina"].Value));
                    Assert.Equal(15m, Convert.ToDecimal(pivo.Cells["Ukupno"].Value));
                    Assert.Equal(15m, Convert.ToDecimal(pivo.Cells["ZaliheNaKrajuDana"].Value));
                    // The dish's 4 bought on Dan come from the intake of Dan only.
                    Assert.Equal(4m, Convert.ToDecimal(Red(forma, jelo).Cells["NabavljenaKolicina"].Value));
                    // Saving becomes available after the transfer.
                    Assert.True(Polje<ToolStripMenuItem>(forma, "snimiToolStripMenuItem").Enabled);
                }
            }
            finally { Zavrsi(); }
        }

        /// <summary>
        /// The day with its drink and dish after a stock transfer; 3 drinks and 1 dish left at the end.
        /// </summary>
        private static LDPU SnimljenDan()
        {
            LDPU forma = Otvori();
            NoviDan(forma, Dan);
            Polje<ToolStripButton>(forma, "toolStripButton4").PerformClick();
            // End stocks left: 3 of 15 beers and 1 of 4 dishes.
            Red(forma, pice).Cells["ZaliheNaKrajuDana"].Value = 3m;
            Red(forma, jelo).Cells["ZaliheNaKrajuDana"].Value = 1m;
            // The save must show no message box.
            Assert.Empty(BezDijaloga(() => Polje<ToolStripButton>(forma, "tsBtnSnimi").PerformClick()));
            return forma;
        }

        [Fact]
        public void SnimanjeRacunaUtrosenoIPrometDana()
        {
            Pripremi();
            try
            {
                using (LDPU forma = SnimljenDan())
                {
                    // 15 drinks - 3 left = 12 at 200; 4 dishes - 1 left = 3 at 500.
                    Assert.Equal(12m, Convert.ToDecimal(Red(forma, pice).Cells["UtrosenaKolicina"].Value));
                    Assert.Equal(3m, Convert.ToDecimal(Red(forma, jelo).Cells["UtrosenaKolicina"].Value));
                    Assert.Equal(2400m, Convert.ToDecimal(Red(forma, pice).Cells["PrometOdPica"].Value));
                    Assert.Equal(1500m, Convert.ToDecimal(Red(forma, jelo).Cells["PrometOdJela"].Value));
                    // 2400 + 1500 = 3900 is stored as the day's total.
                    Assert.Equal(3900m, Convert.ToDecimal(UDanu("Iznos")));
                    // The beer's consumed 12 is written as its line quantity under the day header.
                    Assert.Equal(12m, Convert.ToDecimal(Baza.Skalar("SELECT s.Kolicina FROM `" + Baza.DemoBaza + "`.stavke s JOIN `" + Baza.DemoBaza + "`.zaglavlje z USING(idZaglavlje) WHERE z.Opis = 'i' AND z.idMagacin = " + magacin + " AND s.idRoba = " + pice)));
                    // Read back, the day shows what was entered.
                    Assert.Equal(3m, Convert.ToDecimal(Red(forma, pice).Cells["ZaliheNaKrajuDana"].Value));
                    // The status labels show the totals with a thousands separator and two
                    // decimals.
                    Assert.Equal("Ukupan promet od pića: 2,400.00", Polje<ToolStripStatusLabel>(forma, "toolStripStatusLabel2").Text);
                    Assert.Equal("Ukupan promet od jela: 1,500.00", Polje<ToolStripStatusLabel>(forma, "toolStripStatusLabel3").Text);
                    // Saving is disabled again once the day is saved.
                    Assert.False(Polje<ToolStripButton>(forma, "tsBtnSnimi").Enabled);
                }
            }
            finally { Zavrsi(); }
        }

        [Fact]
        public void NovaStavkaDodajeIzabranoJeloJednom()
        {
            Pripremi();
            try
            {
                using (LDPU forma = Otvori())
                {
                    NoviDan(forma, Dan);
                    Action<NorrevexUtil.Sifrarnici.Roba> izaberi = null;
                    // The handler reads trazena when it runs, so setting it before each click
                    // chooses which goods row is picked.
                    uint trazena = 0;
                    izaberi = r =>
                    {
                        // The goods dialog row with the wanted id is made current, and the dialog
                        // is confirmed with OK.
                        r.dataGridView1.CurrentCell = r.dataGridView1.Rows.Cast<DataGridViewRow>().Single(red => (uint)red.Cells["idRoba"].Value == trazena).Cells["NazivRobe"];
                        r.DialogResult = DialogResult.OK;
                    };
                    ToolStripButton nova = Polje<ToolStripButton>(forma, "toolStripButton1");
                    // The first click adds the dish.
                    trazena = jelo;
                    Assert.Empty(Uz(izaberi, () => nova.PerformClick()));
                    Assert.Equal(1, Stavke(forma).RowCount);
                    DataGridViewRow red1 = Red(forma, jelo);
                    Assert.Equal("Pljeskavica", red1.Cells["NazivJelaPica"].Value);
                    // A newly added dish line takes the 4 bought on Dan both as bought and as end
                    // stock.
                    Assert.Equal(4m, Convert.ToDecimal(red1.Cells["NabavljenaKolicina"].Value));
                    Assert.Equal(4m, Convert.ToDecimal(red1.Cells["ZaliheNaKrajuDana"].Value));

                    // The same dish again adds nothing.
                    Assert.Empty(Uz(izaberi, () => nova.PerformClick()));
                    Assert.Equal(1, Stavke(forma).RowCount);
                    // Neither does an item that is no food or drink (the refusal is a message).
                    trazena = ostalo;
                    // The napkin's refusal is exactly one message box, which Uz cancels and
                    // reports.
                    Assert.Single(Uz(izaberi, () => nova.PerformClick()));
                    Assert.Equal(1, Stavke(forma).RowCount);
                }
            }
            finally { Zavrsi(); }
        }

        [Fact]
        public void BrisanjeStavkeJeSkidaSaListeIzZbiraIPosleSnimanjaIzDana()
        {
            Pripremi();
            try
            {
                using (LDPU forma = SnimljenDan())
                {
                    // With a dish cell current and the lines grid focused, the delete button
                    // removes that line; when the day list has the focus, the same button deletes
                    // the whole day, as the next test shows.
                    Stavke(forma).CurrentCell = Red(forma, jelo).Cells["NazivJelaPica"];
                    Stavke(forma).Focus();
                    Polje<ToolStripButton>(forma, "toolStripButton2").PerformClick();
                    Assert.Equal(1, Stavke(forma).RowCount);
                    Assert.Equal(pice, (uint)Stavke(forma).Rows[0].Cells["idRoba"].Value);
                    // The dish total drops to zero as soon as its line is removed.
                    Assert.Equal("Ukupan promet od jela: 0.00", Polje<ToolStripStatusLabel>(forma, "toolStripStatusLabel3").Text);
                    Assert.Empty(BezDijaloga(() => Polje<ToolStripButton>(forma, "tsBtnSnimi").PerformClick()));
                }
                // After saving, only the beer line remains under the day header.
                Assert.Equal(1L, Convert.ToInt64(Baza.Skalar("SELECT COUNT(*) FROM `" + Baza.DemoBaza + "`.stavke s JOIN `" + Baza.DemoBaza + "`.zaglavlje z USING(idZaglavlje) WHERE z.Opis = 'i' AND z.idMagacin = " + magacin)));
            }
            finally { Zavrsi(); }
        }

        [Fact]
        public void BrisanjeDanaBriseSveNjegoveStavke()
        {
            Pripremi();
            try
            {
                using (LDPU forma = SnimljenDan())
                {
                    Polje<DataGridView>(forma, "dataGridView2").Focus();
                    // "Delete the document with all its lines?" No, then again (the question closed
                    // leaves Mono's grid without the focus): Yes; "Give up deleting them?" No.
                    using (new Odgovori(d => d.DialogResult = DialogResult.No, d => d.DialogResult = DialogResult.Yes, d => d.DialogResult = DialogResult.No))
                    {
                        // The first click is answered No, so the day survives; the second runs the
                        // deletion.
                        Polje<ToolStripButton>(forma, "toolStripButton2").PerformClick();
                        Polje<ToolStripButton>(forma, "toolStripButton2").PerformClick();
                    }
                }
                // Deleting the day removes all its lines and its header, and UDanu returns null.
                Assert.Equal(0L, Convert.ToInt64(Baza.Skalar("SELECT COUNT(*) FROM `" + Baza.DemoBaza + "`.stavke s JOIN `" + Baza.DemoBaza + "`.zaglavlje z USING(idZaglavlje) WHERE z.Opis = 'i' AND z.idMagacin = " + magacin)));
                Assert.Null(UDanu("idZaglavlje"));
            }
            finally { Zavrsi(); }
        }

        [Fact]
        public void PonovoOtvorenDanOdmahPokazujePrometDana()
        {
            Pripremi();
            try
            {
                // Saves a day and closes the form before reopening it.
                SnimljenDan().Dispose();
                using (LDPU forma = Otvori())
                {
                    // The totals show as soon as the form opens, without another save.
                    Assert.Equal("Ukupan promet od pića: 2,400.00", Polje<ToolStripStatusLabel>(forma, "toolStripStatusLabel2").Text);
                    Assert.Equal("Ukupan promet od jela: 1,500.00", Polje<ToolStripStatusLabel>(forma, "toolStripStatusLabel3").Text);
                }
            }
            finally { Zavrsi(); }
        }

        [Fact]
        public void RasknjizavanjeZakljucavaDanAKorisnikBezPravaGaNeOtkljucava()
        {
            Pripremi();
            string korisnik = Program.Korisnik;
            try
            {
                using (LDPU forma = SnimljenDan())
                {
                    // A price changed in the grid before the day is locked.
                    Red(forma, pice).Cells["ProdajnaCenaJM"].Value = 220m;
                    Polje<ToolStripMenuItem>(forma, "rasknjiziToolStripMenuItem").PerformClick();
                    // Locking sets the day's Status and writes the changed price 220 into the
                    // goods' retail price.
                    Assert.True(Convert.ToBoolean(UDanu("Status")));
                    Assert.Equal(220m, Convert.ToDecimal(Baza.Skalar("SELECT MaloprodajnaCena FROM `" + Baza.DemoBaza + "`.roba WHERE idRoba = " + pice)));
                    Assert.Equal("Otključaj", Polje<ToolStripMenuItem>(forma, "rasknjiziToolStripMenuItem").Text);
                    // A locked day offers to unlock it and no longer allows new lines.
                    Assert.False(Polje<ToolStripButton>(forma, "toolStripButton1").Enabled);
                }
                Program.Korisnik = "konobar"; // no operator row: no rights
                using (LDPU forma = Otvori())
                {
                    // With no rights, the unlock button shows no box and the day stays locked.
                    Assert.Empty(BezDijaloga(() => Polje<ToolStripButton>(forma, "toolStripButton7").PerformClick()));
                    Assert.True(Convert.ToBoolean(UDanu("Status")));
                }
            }
            finally
            {
                Program.Korisnik = korisnik;
                // Restores the beer's price to 200, the price it was inserted with, since later
                // tests reuse the same goods.
                Baza.Izvrsi("UPDATE `" + Baza.DemoBaza + "`.roba SET MaloprodajnaCena = 200 WHERE idRoba = " + pice);
                Zavrsi();
            }
        }

        [Fact]
        public void StampaPredajeIzvestajuStavkeIDan()
        {
            Pripremi();
            try
            {
                using (LDPU forma = SnimljenDan())
                {
                    // The day is locked before printing.
                    Polje<ToolStripMenuItem>(forma, "rasknjiziToolStripMenuItem").PerformClick();
                    ReportDocument izvestaj = null;
                    // The print button opens the report viewer modally; the handler takes its
                    // report source and closes it.
                    Assert.Empty(Uz<crStampa>(p => { izvestaj = (ReportDocument)p.crystalReportViewer1.ReportSource; p.Close(); },
                        () => Polje<ToolStripButton>(forma, "toolStripButton3").PerformClick()));

                    Assert.IsType<Stampe.StampaLDPU>(izvestaj);
                    Assert.Equal(Dan.ToString("dd.MM.yyyy"), izvestaj.ParameterValues["odDatum"]);
                    // The document number parameter is a blank line of underscores.
                    Assert.Equal("_______________", izvestaj.ParameterValues["brojDokumenta"]);
                    DataTable ldpu = izvestaj.DataSource.Tables["LDPU"];
                    Assert.Equal(2, ldpu.Rows.Count);
                    DataRow pivo = ldpu.Select("NazivJelaPica = 'Pivo'")[0];
                    Assert.Equal("1", pivo["RedniBroj"]);
                    // In the report data, RedniBroj and UtrosenaKolicina are strings, the quantity
                    // with three decimals, while PrometOdPica stays decimal.
                    Assert.Equal("12.000", pivo["UtrosenaKolicina"]);
                    Assert.Equal(2400m, pivo["PrometOdPica"]);
                }
            }
            finally { Zavrsi(); }
        }

        /// <summary>
        /// Po konobarima in a day's LDPU: two waiters' orders of the day, from the waiters' price
        /// list (a warehouse of Tip 10): a glass of half a drink at 100, a dish at 500. Only the
        /// chosen waiter's cash and card orders come in, per unit of the goods, read only, and print.
        /// </summary>
        [Fact]
        public void PoKonobarimaDajeStavkeIzabranogKonobaraIIzabranihNacinaPlacanja()
        {
            Pripremi();
            string baza = "USE `" + Baza.DemoBaza + "`; ";
            // Two waiters added only for this test and deleted in finally.
            uint izabrani = Id("INSERT INTO norrevex_schema.korisnici (Ime) VALUES ('Konobar A'); SELECT LAST_INSERT_ID();");
            uint drugi = Id("INSERT INTO norrevex_schema.korisnici (Ime) VALUES ('Konobar B'); SELECT LAST_INSERT_ID();");
            try
            {
                // A waiters' price-list warehouse of Tip 10, holding the price list the orders
                // below use.
                uint sank = Id("INSERT INTO magacin (Naziv, Adresa, Mesto, Tip) VALUES ('Šank', '', '', 10); SELECT LAST_INSERT_ID();");
                // Template arguments are name, retail price, idTipRobe, price-list price and the
                // link quantity in units of the goods. The id returned is that of the link row,
                // which the orders reference.
                string stavka = "INSERT INTO roba (idPDV, idJedinicaMere, SifraRobe, NazivRobe, MaloprodajnaCena, Magacin, idTipRobe) VALUES (1, 1, '', '{0}', {1}, " + sank + ", {2}); "
                    + "INSERT INTO cenovnik (Naziv, Cena, idMagacin) VALUES ('{0}', {3}, " + sank + "); "
                    + "INSERT INTO `veza cenovnika i robe` (idCenovnik, idRoba, Kolicina) VALUES (LAST_INSERT_ID(), (SELECT MAX(idRoba) FROM roba), {4}); SELECT LAST_INSERT_ID();";
                // A glass of beer costs 100 on the price list and is half a unit of the beer; a
                // dish costs 500 and is one unit.
                uint pivo = Id(string.Format(stavka, "Pivo", 200, 3, 100, "0.5")), pljeskavica = Id(string.Format(stavka, "Pljeskavica", 500, 2, 500, 1));
                // Template arguments are waiter, payment kind, link id and quantity. Each order is
                // dated noon of Dan, and its single item's value is quantity × price-list price.
                string porudzbina = "INSERT INTO `konobar porudzbenica` (idKonobar, Datum, Nacin_placanja) VALUES ({0}, '" + Dan.ToString("yyyy-MM-dd") + " 12:00', {1}); "
                    + "INSERT INTO `konobar stavke porudzbenice` (`idKonobar porudzbenica`, idCenovnik, Kolicina, Vrednost) SELECT LAST_INSERT_ID(), idCenovnik, {3}, {3} * Cena FROM cenovnik c JOIN `veza cenovnika i robe` v USING(idCenovnik) WHERE v.`idVeza cenovnika i robe` = {2};";
                // Five orders are inserted: the chosen waiter's 3 glasses with payment 1 and 2
                // dishes with payment 2, which are included, plus three more orders that must be
                // left out.
                Baza.Izvrsi(baza + string.Format(porudzbina, izabrani, 1, pivo, 3) + string.Format(porudzbina, izabrani, 2, pljeskavica, 2)
                    + string.Format(porudzbina, izabrani, 5, pivo, 1) + string.Format(porudzbina, izabrani, 0, pivo, 4) + string.Format(porudzbina, drugi, 1, pivo, 5));

                // Add returns false for a form already handled, so each modal window is answered
                // once, though Idle fires many times while it is open.
                var odgovoreni = new System.Collections.Generic.HashSet<Form>();
                var neocekivani = new System.Collections.Generic.List<string>();
                DataTable linije = null;
                bool snimanje = true;
                ReportDocument izvestaj = null;
                EventHandler idle = (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (!f.Visible || !f.Modal || !odgovoreni.Add(f))
                            continue;
                        if (f is OdabirKonobaraZaLDPU)
                        {
                            CheckedListBox konobari = (CheckedListBox)f.Controls["checkedListBoxKonobari"];
                            // Checks the chosen waiter, both payment kinds, and a range from the
                            // start to the last second of Dan.
                            konobari.SetItemChecked(konobari.Items.Cast<DataRowView>().ToList().FindIndex(r => Convert.ToUInt32(r["idKorisnik"]) == izabrani), true);
                            ((CheckBox)f.Controls["checkBoxGotovina"]).Checked = true;
                            ((CheckBox)f.Controls["checkBoxKartica"]).Checked = true;
                            ((DateTimePicker)f.Controls["dateTimePickerOd"]).Value = Dan;
                            ((DateTimePicker)f.Controls["dateTimePickerDo"]).Value = Dan.AddDays(1).AddSeconds(-1);
                            ((Button)f.Controls["buttonOK"]).PerformClick();
                        }
                        else if (f is LDPU)
                        {
                            // The results open as a modal LDPU. Its lines are copied before it
                            // closes, so they survive the form's disposal.
                            linije = ((DataTable)((BindingSource)Stavke((LDPU)f).DataSource).DataSource).Copy();
                            // Records whether either save control is enabled, to check that the
                            // results are read only.
                            snimanje = Polje<ToolStripButton>((LDPU)f, "tsBtnSnimi").Enabled || Polje<ToolStripMenuItem>((LDPU)f, "snimiToolStripMenuItem").Enabled;
                            // Printing from the results opens the report viewer, which a later
                            // Idle pass handles.
                            Polje<ToolStripButton>((LDPU)f, "toolStripButton3").PerformClick();
                            f.Close();
                        }
                        else if (f is crStampa)
                        {
                            izvestaj = (ReportDocument)((crStampa)f).crystalReportViewer1.ReportSource;
                            f.Close();
                        }
                        else
                        {
                            neocekivani.Add(f.Text);
                            f.DialogResult = DialogResult.Cancel;
                        }
                    }
                };
                using (LDPU forma = Otvori())
                {
                    NoviDan(forma, Dan);
                    Application.Idle += idle;
                    try
                    {
                        Polje<ToolStripMenuItem>(forma, "poKonobarimaToolStripMenuItem").PerformClick();
                    }
                    finally
                    {
                        Application.Idle -= idle;
                    }
                }

                Assert.Empty(neocekivani);
                Assert.Equal(2, linije.Rows.Count);
                DataRow pivoRed = linije.Select("NazivRobe = 'Pivo'").Single();
                Assert.Equal(1.5m, pivoRed["UtrosenaKolicina"]); // 3 glasses; not the invoice, the unpaid or the other waiter's
                Assert.Equal(200m, pivoRed["MaloprodajnaCena"]);
                // 3 glasses × 0.5 = 1.5 units at 200 give 300.
                Assert.Equal(300m, pivoRed["PrometOdPica"]);
                Assert.Equal(10m, pivoRed["KolicinaNaZalihi"]);
                // 10 carried plus 5 bought on Dan, less the 1.5 consumed, gives 13.5.
                Assert.Equal(13.5m, pivoRed["KolicinaNaKrajuDana"]);
                // 2 dishes at 500 give 1000.
                Assert.Equal(1000m, linije.Select("NazivRobe = 'Pljeskavica'").Single()["PrometOdJela"]);
                Assert.False(snimanje);
                // The results write no lines into the day.
                Assert.Equal(0L, Convert.ToInt64(Baza.Skalar("SELECT COUNT(*) FROM `" + Baza.DemoBaza + "`.stavke s JOIN `" + Baza.DemoBaza + "`.zaglavlje z USING(idZaglavlje) WHERE z.Opis = 'i' AND z.idMagacin = " + magacin)));
                Assert.Equal(2, izvestaj.DataSource.Tables["LDPU"].Rows.Count);
                Assert.Equal(Dan.ToString("dd.MM.yyyy"), izvestaj.ParameterValues["odDatum"]);
            }
            finally
            {
                // Deletes the two waiters, with their orders and order items.
                Baza.Izvrsi("DELETE FROM norrevex_schema.korisnici WHERE idKorisnik IN (" + izabrani + ", " + drugi + "); " + baza
                    + "DELETE s, p FROM `konobar stavke porudzbenice` s JOIN `konobar porudzbenica` p USING(`idKonobar porudzbenica`) WHERE p.idKonobar IN (" + izabrani + ", " + drugi + ");");
                Zavrsi();
            }
        }

        private static DataTable Porudzbina(params object[] redovi)
        {
            // Builds an order in the column shape Azuriranje reads: goods id, price and quantity,
            // from flat triples.
            DataTable t = new DataTable();
            t.Columns.Add("Mapiranje", typeof(uint));
            t.Columns.Add("Cena", typeof(decimal));
            t.Columns.Add("Količina", typeof(decimal));
            for (int i = 0; i < redovi.Length; i += 3)
                t.Rows.Add(redovi[i], redovi[i + 1], redovi[i + 2]);
            return t;
        }

        /// <summary>
        /// Runs LDPU.Azuriranje as its callers do: the constructor shows the progress dialog until
        /// the work ends. A dialog left open (the refusal) is closed once the work is done.
        /// </summary>
        private static void Azuriraj(DataTable porudzbina)
        {
            // Every 200 ms, any visible progress dialog is closed, so a refused transfer cannot
            // leave the constructor waiting.
            Timer zatvaranje = new Timer { Interval = 200 };
            zatvaranje.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f is LDPU.Azuriranje && f.Visible)
                        f.Close(); // refused while the work runs
            };
            zatvaranje.Start();
            try
            {
                // The constructor runs the transfer for this warehouse and Dan, and returns only
                // when the work ends.
                new LDPU.Azuriranje(porudzbina, Program.ConnectionString, magacin, Dan).Dispose();
            }
            finally
            {
                // Disposing the timer stops its ticks.
                zatvaranje.Dispose();
            }
        }

        [Fact]
        public void AzuriranjePrenosiPorudzbinuUDanSpajajuciIstuRobuPoCeni()
        {
            Pripremi();
            try
            {
                // Beer 2 and 3 at 200, beer 1 at 180 and a dish at 500 should give three lines:
                // beer 5 at 200, beer 1 at 180 and dish 1.
                Azuriraj(Porudzbina(pice, 200m, 2m, jelo, 500m, 1m, pice, 200m, 3m, pice, 180m, 1m));

                Assert.Equal(1L, Convert.ToInt64(UDanu("COUNT(*)")));
                string stavke = "SELECT {0} FROM `" + Baza.DemoBaza + "`.stavke s JOIN `" + Baza.DemoBaza + "`.zaglavlje z USING(idZaglavlje) WHERE z.Opis = 'i' AND z.SaRabatom = 999999999.99 AND z.idMagacin = " + magacin + " AND {1}";
                Assert.Equal(3L, Convert.ToInt64(Baza.Skalar(string.Format(stavke, "COUNT(*)", "1"))));
                Assert.Equal(5m, Convert.ToDecimal(Baza.Skalar(string.Format(stavke, "s.Kolicina", "s.idRoba = " + pice + " AND s.ProdajnaCena = 200"))));
                // 5 × 200 + 180 + 500 = 1680.
                Assert.Equal(1680m, Convert.ToDecimal(UDanu("Iznos")));
            }
            finally { Zavrsi(); }
        }

        [Fact]
        public void AzuriranjeNePrenosiUZakljucanDan()
        {
            Pripremi();
            try
            {
                Azuriraj(Porudzbina(pice, 200m, 2m));
                // Locks the day created by the first transfer.
                Baza.Izvrsi("UPDATE `" + Baza.DemoBaza + "`.zaglavlje SET Status = 1 WHERE Opis = 'i' AND SaRabatom = 999999999.99 AND idMagacin = " + magacin);
                Azuriraj(Porudzbina(pice, 200m, 7m));

                // The transfer of 7 into the locked day adds nothing, so the quantities still sum
                // to the first transfer's 2.
                Assert.Equal(2m, Convert.ToDecimal(Baza.Skalar("SELECT SUM(s.Kolicina) FROM `" + Baza.DemoBaza + "`.stavke s JOIN `" + Baza.DemoBaza + "`.zaglavlje z USING(idZaglavlje) WHERE z.Opis = 'i' AND z.SaRabatom = 999999999.99 AND z.idMagacin = " + magacin)));
            }
            finally { Zavrsi(); }
        }
    }
}
