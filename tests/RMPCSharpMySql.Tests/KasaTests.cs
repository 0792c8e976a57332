/*
 * Exercises the cash-register forms against the demo MySQL database, with an xUnit test for each
 * feature. Each test first calls Pripremi, which reuses or creates the register warehouse, wipes
 * its rows and the Kasa and MetaLINK settings, inserts three goods, chooses a device and a new
 * exchange folder, and points Program at the warehouse. The test then drives a form through its
 * private controls, which Polje reads by reflection, and answers modal dialogs through Odgovori.
 * The finally blocks call Zavrsi, which deletes the settings and points Program back at warehouse
 * 2 as retail. The static ids and folder are shared, so each test depends on its own Pripremi
 * having run first.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace RMPCSharpMySql.Tests
{
    /// <summary>
    /// The cash register in a cash-register warehouse (magacin.Tip 9, inserted here as the program
    /// has no screen that adds one), with bread (user code 11, 60.00, 10%), milk (12, 120.00,
    /// 20%) and a service (13). The fiscal device is the stand-in, its exchange folder a fresh
    /// temporary folder.
    /// </summary>
    [Collection("Baza")]
    public class KasaTests
    {
        /// <summary>
        /// Row ids set by Pripremi for the register warehouse, bread and milk; the helpers and the
        /// SQL assertions read them, and they hold the previous test's values until Pripremi runs
        /// again.
        /// </summary>
        private static uint kasa, hleb, mleko;
        /// <summary>
        /// Only the path is built; the device code writes files under it, and the BSYS test creates
        /// the folder itself before writing the article list there.
        /// </summary>
        private static string razmena;

        private static string Demo(string tabela)
        {
            // Qualifies a table with the demo database for statements that carry no USE prefix:
            // Demo("roba") gives the backquoted database name, a dot, then roba.
            return "`" + Baza.DemoBaza + "`." + tabela;
        }

        private static T Polje<T>(object forma, string ime)
        {
            // Reads a private instance field by name, so renaming a designer control breaks the
            // tests only at run time: GetField returns null and GetValue then throws, and a wrong
            // T fails the cast.
            return (T)forma.GetType().GetField(ime, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(forma);
        }

        private static void Podesi(string naziv, object vrednost)
        {
            // Writes a program-level setting for all users; the register forms read their device,
            // folders, counters and permissions from these entries.
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(naziv, vrednost);
        }

        private static uint Id(string upit)
        {
            // Used with "INSERT ...; SELECT LAST_INSERT_ID();" so that the scalar is the new row's
            // id; a statement without a result makes Convert.ToUInt32 fail.
            return Convert.ToUInt32(Baza.Skalar("USE `" + Baza.DemoBaza + "`; " + upit));
        }

        private static void Pripremi(string uredjaj)
        {
            Baza.Pripremi();
            // Reuses an existing warehouse named Kasa of Tip 9, so repeated runs don't add one
            // warehouse each.
            object postoji = Baza.Skalar("SELECT idMagacin FROM " + Demo("magacin") + " WHERE Naziv = 'Kasa' AND Tip = 9");
            kasa = postoji != null ? Convert.ToUInt32(postoji) : Id("INSERT INTO magacin (Naziv, Adresa, Mesto, Tip) VALUES ('Kasa', '', '', 9); SELECT LAST_INSERT_ID();");
            // The order matters: stavke is deleted through a join on zaglavlje, so it has to run
            // while the headers still exist, and only then are the headers, the goods and the
            // settings removed.
            Baza.Izvrsi("USE `" + Baza.DemoBaza + "`; DELETE FROM KasaStavke WHERE idMagacin = " + kasa + "; DELETE s FROM stavke s JOIN zaglavlje z USING(idZaglavlje) WHERE z.idMagacin = " + kasa
                + "; DELETE FROM zaglavlje WHERE idMagacin = " + kasa + "; DELETE FROM roba WHERE Magacin = " + kasa
                + "; DELETE FROM norrevex_schema.Podesavanja WHERE Naziv LIKE 'Kasa -%' OR Naziv LIKE 'MetaLINK -%';");
            // Placeholders are idPDV, SifraRobe, name, price, StaraSifra (the user code) and
            // idTipRobe; the warehouse id is concatenated in, so it is not a format argument. For
            // example, bread is idPDV 2, price 60, user code "11" and type 1.
            string roba = "INSERT INTO roba (idPDV, idJedinicaMere, SifraRobe, NazivRobe, MaloprodajnaCena, StaraSifra, Magacin, idTipRobe) VALUES ({0}, 1, '{1}', '{2}', {3}, '{4}', " + kasa + ", {5}); SELECT LAST_INSERT_ID();";
            hleb = Id(string.Format(roba, 2, "8600001", "Hleb", 60, "11", 1));
            mleko = Id(string.Format(roba, 3, "8600002", "Mleko", 120, "12", 1));
            // The service gets type 4 and no SifraRobe; its id is not kept, because the tests
            // reach it only through user code 13.
            Id(string.Format(roba, 3, "", "Dostava", 200, "13", 4));
            // The "N" Guid form is 32 hex digits without hyphens, so every run writes a new
            // journal and plu.xml and files left from earlier runs can't satisfy an assertion.
            razmena = Path.Combine(Path.GetTempPath(), "rmp-kasa-" + Guid.NewGuid().ToString("N"));
            Podesi("Kasa - Izabrani uredjaj", uredjaj);
            // The key embeds the device name; with the empty device used by the service test, the
            // key becomes "Kasa -  - Putanje razmene".
            Podesi("Kasa - " + uredjaj + " - Putanje razmene", razmena);
            // The forms read these statics, so they must be set before any form is created; Zavrsi
            // restores them.
            Program.SifraMagacina = kasa;
            Program.TipMagacina = ModulRMP.Kasa;
        }

        private static void Zavrsi()
        {
            // Database rows are left in place here and are removed by the next Pripremi; the
            // settings table is named with its schema, so no USE is needed.
            Baza.Izvrsi("DELETE FROM norrevex_schema.Podesavanja WHERE Naziv LIKE 'Kasa -%' OR Naziv LIKE 'MetaLINK -%'");
            Program.SifraMagacina = 2;
            Program.TipMagacina = ModulRMP.Maloprodaja;
        }

        private static object Skalar(string upit)
        {
            // Only the literal token {kasa} is replaced, not string.Format, so other braces stay
            // as written; a query with no row returns null, and Assert.Null relies on this.
            return Baza.Skalar("USE `" + Baza.DemoBaza + "`; " + upit.Replace("{kasa}", kasa.ToString()));
        }

        /// <summary>
        /// The register, taking goods by their user code.
        /// </summary>
        private static Kasa.Kasa Otvori()
        {
            Kasa.Kasa forma = new Kasa.Kasa();
            // Showing the form and pumping messages lets its load handlers fill the grids and
            // combos before the test changes a control.
            forma.Show();
            Application.DoEvents();
            Polje<ComboBox>(forma, "kolonaUnosaComboBox").SelectedIndex = 1;
            return forma;
        }

        private static void Unesi(Kasa.Kasa forma, string sifra, string kolicina)
        {
            // Quantity goes in before the code, because the add button reads both when clicked.
            Polje<TextBox>(forma, "kolicinaTextBox").Text = kolicina;
            Polje<TextBox>(forma, "unosTextBox").Text = sifra;
            Polje<Button>(forma, "dodajButton").PerformClick();
        }

        private static void Klikni(Kasa.Kasa forma, string stavka)
        {
            Polje<ToolStripMenuItem>(forma, stavka).PerformClick();
            // Pumps messages once the item's handler returns, so that work queued during the click
            // has run before the assertions.
            Application.DoEvents();
        }

        /// <summary>
        /// Answers the device settings dialog; a message before it (no COM port here) gets OK.
        /// The action runs once the answer is done, as it may open a dialog of its own.
        /// </summary>
        private static Action<Form> Podesavanja(Action<Form> radnja)
        {
            return f =>
            {
                // Only the settings dialog gets the action, posted through BeginInvoke so it runs
                // from that dialog's own message loop; any other form is closed by setting
                // DialogResult, which ends its modal loop.
                if (f is PodesavanjaFiskalnogStampaca)
                    f.BeginInvoke(new MethodInvoker(() => radnja(f)));
                else
                    f.DialogResult = DialogResult.OK;
            };
        }

        private static string Zurnal()
        {
            // The journal the device code writes in the exchange folder; if the file is missing,
            // ReadAllText throws and the test fails.
            return File.ReadAllText(Path.Combine(razmena, "zurnal.txt"));
        }

        /// <summary>
        /// A retail costing of the warehouse with the given lines (goods, quantity, price).
        /// </summary>
        private static uint Kalkulacija(params object[][] stavke)
        {
            // Header with partner 5, Status 1 and the register as both warehouses; the new id is
            // returned so tests can check which of its lines were marked.
            uint id = Id("INSERT INTO zaglavlje (idPoslovniPartner, DatumDokumenta, DatumPrometaDobara, BrojDokumenta, BrojKalkulacijeFakture, Opis, Status, DatumValute, idMagacin, idMagacin2) VALUES (5, CURDATE(), CURDATE(), '7', '', 'U', 1, CURDATE(), "
                + kasa + ", " + kasa + "); SELECT LAST_INSERT_ID();");
            // Each line is {goods id, quantity, price}, used for both idRoba and idRoba2; the
            // invariant culture writes a decimal argument with a dot.
            foreach (object[] s in stavke)
                Baza.Izvrsi(string.Format(System.Globalization.CultureInfo.InvariantCulture, "INSERT INTO {0} (idZaglavlje, idRoba, idRoba2, Kolicina, ProdajnaCena) VALUES ({1}, {2}, {2}, {3}, {4})", Demo("stavke"), id, s[0], s[1], s[2]));
            return id;
        }

        [Fact]
        public void GlavniProzorNudiKasuUMagacinuKase()
        {
            Pripremi("HCP Register");
            try
            {
                GlavnaForma.PostaviSesiju(Baza.Prijava, Baza.DemoBaza, kasa, null);
                using (GlavnaForma glavna = new GlavnaForma(null))
                {
                    // Menu building is private, so it is invoked by reflection without showing the
                    // main form.
                    typeof(GlavnaForma).GetMethod("PodesiMeni", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(glavna, null);
                    ToolStripMenuItem promene = glavna.MainMenuStrip.Items.Cast<ToolStripItem>().OfType<ToolStripMenuItem>().Single(m => m.Text == "Promene");
                    promene.DropDownItems.Cast<ToolStripItem>().Single(s => s.Text == "Kasa").PerformClick();
                    // Single fails when the click opened no MDI child or more than one; IsType
                    // returns the child cast, which is then closed.
                    Assert.IsType<Kasa.Kasa>(glavna.MdiChildren.Single()).Close();
                }
            }
            finally
            {
                GlavnaForma.PostaviSesiju(Baza.Prijava, Baza.DemoBaza, 2, null);
                Zavrsi();
            }
        }

        /// <summary>
        /// The device is chosen in the settings, saved, and its test prints through the open
        /// register.
        /// </summary>
        [Fact]
        public void UredjajSeBiraIProverava()
        {
            Pripremi("HCP Register");
            Kasa.Kasa forma = Otvori();
            try
            {
                // The printer was set up before: its helper program and folder are stored.
                Podesi("Kasa - FP550 - Putanje pomocnog programa", "fp550.exe");
                Podesi("Kasa - FP550 - Putanje razmene", razmena);
                // The same handler is passed for both forms this menu item opens: the message
                // before the dialog gets OK, and the dialog gets the choice and buttonDa.
                Action<Form> izbor = Podesavanja(f =>
                {
                    ComboBox uredjaji = Polje<ComboBox>(f, "comboBoxIzborUredjaja");
                    uredjaji.SelectedIndex = uredjaji.FindString("Galeb FP-550");
                    Polje<Button>(f, "buttonDa").PerformClick();
                });
                using (Odgovori odgovori = new Odgovori(izbor, izbor))
                    Klikni(forma, "izborFiskalnogUređajaToolStripMenuItem");
                // The saved key is FP550, although the list entry chosen was "Galeb FP-550".
                Assert.Equal("FP550", Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma("Kasa - Izabrani uredjaj", string.Empty));
                Action<Form> test = Podesavanja(f => Polje<Button>(f, "buttonPortTest").PerformClick());
                // The handlers answer, in turn, the message, the settings dialog (where the port
                // test is pressed), the test's message with OK, and then a form that is cancelled.
                using (Odgovori odgovori = new Odgovori(test, test, f => f.DialogResult = DialogResult.OK, f => f.DialogResult = DialogResult.Cancel))
                {
                    Klikni(forma, "izborFiskalnogUređajaToolStripMenuItem");
                    Assert.Contains("Obaveštenje...", odgovori.Dijalozi);
                }
                // The port test writes a section for FP550 and the success text to the journal.
                Assert.Contains("---- FP550", Zurnal());
                Assert.Contains("Komunikacija sa fiskalnim uređajem je u redu.", Zurnal());
            }
            finally
            {
                forma.Close();
                Zavrsi();
            }
        }

        /// <summary>
        /// Two goods on a receipt paid partly by card: the device prints it, the lines are paid
        /// with the receipt's payments, and the fiscal receipt and bon counters go up.
        /// </summary>
        [Fact]
        public void RacunSaDveStavkeSeIzdajeKrozUredjaj()
        {
            Pripremi("HCP Register");
            Kasa.Kasa forma = Otvori();
            // Built with no handlers, so any dialog the receipt raises is counted in Neodgovoreni,
            // which must stay 0.
            using (Odgovori neocekivani = new Odgovori())
            try
            {
                Unesi(forma, "11", "2");
                Unesi(forma, "12", "1");
                // A repeated user code adds to the open line: bread becomes 2 + 1 = 3, so two open
                // lines remain.
                Unesi(forma, "11", "1");
                Assert.Equal(2L, Convert.ToInt64(Skalar("SELECT COUNT(*) FROM KasaStavke WHERE idMagacin = {kasa} AND Status = 0")));
                Polje<TextBox>(forma, "karticaTextBox").Text = "100";
                Polje<Button>(forma, "izdajRacunButton").PerformClick();
                // Total 300 = 3 × 60 + 1 × 120; 100 by card leaves 200 cash, and both lines carry
                // the receipt totals and the numbers 1.
                Assert.Equal(2L, Convert.ToInt64(Skalar("SELECT COUNT(*) FROM KasaStavke WHERE idMagacin = {kasa} AND Status = 1 AND UkupanIznos = 300 AND Kartica = 100 AND Gotovina = 200 AND BrojFiskalnogIsecka = '1' AND BrojRacuna = '1'")));
                // 3 loaves × 60 = 180.
                Assert.Equal(180.00m, Convert.ToDecimal(Skalar("SELECT ProdajnaVrednost FROM KasaStavke WHERE idRoba = " + hleb)));
                Assert.Contains("Hleb (4)", Zurnal());
                Assert.Contains("UKUPNO 300.00", Zurnal());
                // A second receipt of one milk raises both the fiscal receipt counter and the bon
                // counter to 2.
                Unesi(forma, "12", "1");
                Polje<Button>(forma, "izdajRacunButton").PerformClick();
                Assert.Equal("2", Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(Kasa.Kasa.Podesavanja_broj_fiskalnog_isecka, null));
                Assert.Equal("2", Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(Kasa.Kasa.Podesavanja_brojac_bona, null));
                Assert.Equal(0, neocekivani.Neodgovoreni);
            }
            finally
            {
                forma.Close();
                Zavrsi();
            }
        }

        /// <summary>
        /// Without services allowed the service's code is not found; no device, no receipt.
        /// </summary>
        [Fact]
        public void UslugaSeNeProdajeBezDozvoleIRacunTraziUredjaj()
        {
            // No device is selected, so issuing the receipt has to fail with a message.
            Pripremi(string.Empty);
            Podesi(Kasa.Kasa.Podesavanja_dozvoli_usluge, false);
            Kasa.Kasa forma = Otvori();
            try
            {
                using (Odgovori odgovori = new Odgovori(f => f.DialogResult = DialogResult.OK, f => f.DialogResult = DialogResult.OK))
                {
                    // Code 13 is the service, so it is not found and a message appears; milk on
                    // the next line is added.
                    Unesi(forma, "13", "1");
                    Unesi(forma, "12", "1");
                    Polje<Button>(forma, "izdajRacunButton").PerformClick();
                    // One dialog for the unknown code and one for the missing device.
                    Assert.Equal(2, odgovori.Dijalozi.Count);
                }
                // Only the milk line stays open; no receipt was issued.
                Assert.Equal(1L, Convert.ToInt64(Skalar("SELECT COUNT(*) FROM KasaStavke WHERE idMagacin = {kasa} AND Status = 0")));
            }
            finally
            {
                forma.Close();
                Zavrsi();
            }
        }

        /// <summary>
        /// A costing's lines go on the receipt, summed by goods and price, and are marked taken.
        /// </summary>
        [Fact]
        public void PrenosIzKalkulacijeOznacavaPreneteStavke()
        {
            Pripremi("HCP Register");
            // Bread appears twice at the same price, 3 and 1, so the transfer should sum it to 4.
            uint kalkulacija = Kalkulacija(new object[] { hleb, 3, 60 }, new object[] { mleko, 2, 120 }, new object[] { hleb, 1, 60 });
            Kasa.Kasa forma = Otvori();
            try
            {
                // AcceptButton confirms the costing chosen by default in the transfer dialog.
                using (Odgovori odgovori = new Odgovori(f => f.AcceptButton.PerformClick()))
                    Klikni(forma, "prenosIzKalkulacijeToolStripMenuItem");
                Assert.Equal(4.000m, Convert.ToDecimal(Skalar("SELECT Kolicina FROM KasaStavke WHERE Status = 0 AND idRoba = " + hleb)));
                Assert.Equal(2L, Convert.ToInt64(Skalar("SELECT COUNT(*) FROM KasaStavke WHERE Status = 0 AND idMagacin = {kasa}")));
                // All three source lines are marked, including the two bread lines that were
                // merged.
                Assert.Equal(3L, Convert.ToInt64(Skalar("SELECT COUNT(*) FROM stavke WHERE Preneta_u_kasu = 1 AND idZaglavlje = " + kalkulacija)));
            }
            finally
            {
                forma.Close();
                Zavrsi();
            }
        }

        /// <summary>
        /// A costing with more lines than the device takes on one receipt stops at the limit with
        /// the register's message.
        /// </summary>
        [Fact]
        public void PrenosPrekoGraniceUredjajaDajePoruku()
        {
            Pripremi("HCP Register");
            // Prices 1 to 101 make every line distinct, so none are merged and the 101 lines
            // exceed the 100 that are accepted.
            uint kalkulacija = Kalkulacija(Enumerable.Range(1, 101).Select(i => new object[] { hleb, 1, i }).ToArray());
            Kasa.Kasa forma = Otvori();
            try
            {
                using (Odgovori odgovori = new Odgovori(f => f.AcceptButton.PerformClick(), f => f.DialogResult = DialogResult.OK))
                {
                    Klikni(forma, "prenosIzKalkulacijeToolStripMenuItem");
                    // The transfer dialog and the limit message.
                    Assert.Equal(2, odgovori.Dijalozi.Count);
                }
                Assert.Equal(100L, Convert.ToInt64(Skalar("SELECT COUNT(*) FROM KasaStavke WHERE Status = 0 AND idMagacin = {kasa}")));
                // Only the 100 lines that were taken are marked; the 101st stays available.
                Assert.Equal(100L, Convert.ToInt64(Skalar("SELECT COUNT(*) FROM stavke WHERE Preneta_u_kasu = 1 AND idZaglavlje = " + kalkulacija)));
            }
            finally
            {
                forma.Close();
                Zavrsi();
            }
        }

        /// <summary>
        /// Paid receipts of the posting day, each once; the shift handover (as the journal import
        /// runs it, without the form) moves them into a posted fiscal receipts document and the
        /// turnover since the last handover is empty.
        /// </summary>
        [Fact]
        public void PrometIPredajaSmene()
        {
            Pripremi("HCP Register");
            string racun = "INSERT INTO KasaStavke (idRoba, Kolicina, ProdajnaCena, ProdajnaVrednost, idMagacin, idPoslovniPartner, DatumKnjizenja, DatumValute, BrojRacuna, VremeNaplate, UkupanIznos, Gotovina, Kartica, Cek, Status, Smena, idZaglavlje)"
                + " VALUES ({0}, {1}, {2}, {1} * {2}, " + kasa + ", 4, CURDATE(), CURDATE(), '{3}', '{3}', {4}, {5}, {6}, 0, 1, 1, 0);";
            // Each row repeats its receipt's totals: receipt 1 is bread 2 × 60 + milk 120 = 240
            // (140 cash, 100 card), and receipt 2 is milk 120 in cash; Status 1 means paid and
            // idZaglavlje 0 means not yet posted.
            Skalar(string.Format(racun, hleb, 2, 60, "1", 240, 140, 100) + string.Format(racun, mleko, 1, 120, "1", 240, 140, 100) + string.Format(racun, mleko, 1, 120, "2", 120, 120, 0));
            // The posting date must match CURDATE() in the inserted rows, or the review would not
            // count them.
            Program.DatumKnjizenja = DateTime.Today;
            try
            {
                using (Kasa.Pregled_prometa pregled = new Kasa.Pregled_prometa())
                {
                    pregled.Show();
                    Application.DoEvents();
                    // Totals count once per receipt: 240 + 120 = 360, cash 140 + 120 = 260, card
                    // 100; N2 follows the current culture, as the form does.
                    Assert.Equal(360m.ToString("N2"), Polje<TextBox>(pregled, "ukupnoTextBox").Text);
                    Assert.Equal(260m.ToString("N2"), Polje<TextBox>(pregled, "gotovinaTextBox").Text);
                    Assert.Equal(100m.ToString("N2"), Polje<TextBox>(pregled, "karticaTextBox").Text);
                }

                // The constructor with true runs the handover without showing the form; the
                // instance is not used.
                new Kasa.Kasa(true);
                // BINARY makes the match on 'f' case-sensitive.
                Assert.Equal(360.00m, Convert.ToDecimal(Skalar("SELECT Iznos FROM zaglavlje WHERE BINARY Opis = 'f' AND Status = 1 AND BrojDokumenta = '1' AND idMagacin = {kasa}")));
                // Quantities 2 + 1 + 1 = 4 are moved into the document's lines.
                Assert.Equal(4.000m, Convert.ToDecimal(Skalar("SELECT SUM(s.Kolicina) FROM stavke s JOIN zaglavlje z USING(idZaglavlje) WHERE z.Opis = 'f' AND z.idMagacin = {kasa}")));
                Assert.Equal(0L, Convert.ToInt64(Skalar("SELECT COUNT(*) FROM KasaStavke WHERE idZaglavlje = 0 AND idMagacin = {kasa}")));
                using (Kasa.Pregled_prometa pregled = new Kasa.Pregled_prometa())
                {
                    pregled.Show();
                    Application.DoEvents();
                    // radioButton2 switches the review to the turnover since the last handover,
                    // which is now empty.
                    Polje<RadioButton>(pregled, "radioButton2").Checked = true;
                    Assert.Equal("--  Nema prodaje  --", Polje<TextBox>(pregled, "ukupnoTextBox").Text);
                }
            }
            finally
            {
                Zavrsi();
            }
        }

        /// <summary>
        /// The internal counters are shown and saved as edited.
        /// </summary>
        [Fact]
        public void BrojaciSeAzuriraju()
        {
            Pripremi("HCP Register");
            // Seeded before the form opens, so the counters dialog has to show 41.
            Podesi(Kasa.Kasa.Podesavanja_broj_fiskalnog_isecka, 41);
            Kasa.Kasa forma = Otvori();
            decimal isecak = 0m;
            try
            {
                using (Odgovori odgovori = new Odgovori(f =>
                {
                    // Captured in the closure, because the dialog is closed by the time the
                    // assertion runs.
                    isecak = Polje<NumericUpDown>(f, "broj_isecka_numericUpDown").Value;
                    Polje<NumericUpDown>(f, "broj_bona_numericUpDown").Value = 7;
                    Polje<Button>(f, "button_DA").PerformClick();
                }))
                    Klikni(forma, "brojaciFiskalnogRacunaIBonaToolStripMenuItem");
                Assert.Equal(41m, isecak);
                Assert.Equal("7", Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(Kasa.Kasa.Podesavanja_brojac_bona, null));
            }
            finally
            {
                forma.Close();
                Zavrsi();
            }
        }

        /// <summary>
        /// Selected goods go into the HCP register's article list, with their user code as PLU.
        /// </summary>
        [Fact]
        public void ArtikliSeUbacujuUKasu()
        {
            Pripremi("HCP Register");
            Kasa.Kasa forma = Otvori();
            try
            {
                DataGridView roba = Polje<DataGridView>(forma, "robaDataGridView");
                roba.ClearSelection();
                // Both rows are selected before the menu item is clicked; the assertion expects
                // these rows to be the service and bread.
                roba.Rows[0].Selected = roba.Rows[1].Selected = true;
                using (Odgovori odgovori = new Odgovori(f => Polje<Button>(f, "buttonDA").PerformClick()))
                    Klikni(forma, "ubacivanjeArtikalaUKasuToolStripMenuItem");
                DataTable plu = new DataTable();
                plu.ReadXml(Path.Combine(razmena, "plu.xml"));
                // Sorted, because the order of rows in plu.xml is not checked.
                Assert.Equal(new[] { "Dostava", "Hleb" }, plu.Rows.Cast<DataRow>().Select(r => r["naziv"].ToString()).OrderBy(n => n));
            }
            finally
            {
                forma.Close();
                Zavrsi();
            }
        }

        /// <summary>
        /// The BSYS register's article list comes into the goods: a PLU equal to a user code
        /// updates those goods, another one is added.
        /// </summary>
        [Fact]
        public void ArtikliSeCitajuIzKase()
        {
            Pripremi("BSYS UNIdriver");
            // No device has run yet, so the exchange folder doesn't exist.
            Directory.CreateDirectory(razmena);
            DataTable plu = new DataTable("PLU");
            foreach (Type tip in new[] { typeof(string), typeof(uint), typeof(uint), typeof(string), typeof(string), typeof(decimal) })
                plu.Columns.Add(new[] { "PLU", "PG", "JM", "barcode", "naziv", "cena" }[plu.Columns.Count], tip);
            // PLU 12 equals milk's user code, so milk is updated: the assertion expects the new
            // name, price 130 and idPDV 2.
            plu.Rows.Add("12", 4u, 0u, "8600002", "Mleko 1l", 130m);
            plu.Rows.Add("20", 3u, 1u, "8600020", "Sir", 900m);
            // PLU 99 is above the upper bound of 50 entered in the dialog, so it is not read.
            plu.Rows.Add("99", 3u, 0u, "", "Van opsega", 1m);
            // The schema is written with the data, so the column types survive the read.
            plu.WriteXml(Path.Combine(razmena, "plu.xml"), XmlWriteMode.WriteSchema);
            Kasa.Kasa forma = Otvori();
            try
            {
                using (Odgovori odgovori = new Odgovori(f =>
                {
                    Polje<TextBox>(f, "textBoxDoPLU").Text = "50";
                    Polje<Button>(f, "buttonDA").PerformClick();
                }))
                    Klikni(forma, "citanjeArtikalaIzKaseToolStripMenuItem");
                Assert.Equal("Mleko 1l", Skalar("SELECT NazivRobe FROM roba WHERE StaraSifra = '12' AND idPDV = 2 AND MaloprodajnaCena = 130"));
                Assert.Equal("Sir", Skalar("SELECT NazivRobe FROM roba WHERE StaraSifra = '20' AND idPDV = 3 AND idJedinicaMere = 2 AND Magacin = {kasa}"));
                Assert.Null(Skalar("SELECT NazivRobe FROM roba WHERE StaraSifra = '99'"));

                // A unit the program does not have stops the write, and the user is told so.
                plu.Clear();
                // Unit 5 is the unknown unit, so this write fails.
                plu.Rows.Add("30", 3u, 5u, "8600030", "Jogurt", 80m);
                plu.WriteXml(Path.Combine(razmena, "plu.xml"), XmlWriteMode.WriteSchema);
                using (Odgovori odgovori = new Odgovori(f =>
                {
                    Polje<TextBox>(f, "textBoxDoPLU").Text = "50";
                    // The click is posted, so the error it opens appears after this handler
                    // returns and Odgovori records its title.
                    f.BeginInvoke((Action)Polje<Button>(f, "buttonDA").PerformClick);
                }))
                {
                    Klikni(forma, "citanjeArtikalaIzKaseToolStripMenuItem");
                    Assert.Equal("Greška", odgovori.Dijalozi.Last());
                }
                Assert.Null(Skalar("SELECT NazivRobe FROM roba WHERE StaraSifra = '30'"));
            }
            finally
            {
                forma.Close();
                // These rows are deleted by user code in any warehouse, while Pripremi clears only
                // the register's goods.
                Baza.Izvrsi("DELETE FROM " + Demo("roba") + " WHERE StaraSifra IN ('20', '99')");
                Zavrsi();
            }
        }

        /// <summary>
        /// With MetaLINK chosen the receipt and texts are its files in the folders it is set to.
        /// </summary>
        [Fact]
        public void RacunKrozMetaLINKJeDatotekaZaKasu()
        {
            Pripremi("MetaLINK");
            foreach (string folder in new[] { "To FP", "From FP", "Priprema" })
                Podesi("MetaLINK - " + folder, Path.Combine(razmena, folder.Replace(' ', '_')));
            Kasa.Kasa forma = Otvori();
            using (Odgovori neocekivani = new Odgovori())
            try
            {
                Unesi(forma, "12", "2");
                Polje<Button>(forma, "izdajRacunButton").PerformClick();
                // Single fails unless exactly one receipt file was written.
                string bon = File.ReadAllText(Directory.GetFiles(Path.Combine(razmena, "To_FP"), "ABC_*.TXT").Single());
                // The line starts with milk's row id padded to 20 characters.
                Assert.StartsWith(mleko.ToString().PadRight(20) + "3Mleko", bon);
                Assert.Contains("END_OF_SALE", bon);
                Assert.Contains("PAY_CASH", bon);
                // The connection test (the device settings' "Test veze") is a text file for it.
                Assert.True(forma.TestVezeSaFiskalnimUredjajem());
                // A single text file holds the test message.
                Assert.Contains("Komunikacija sa fiskalnim uredjajem", File.ReadAllText(Directory.GetFiles(Path.Combine(razmena, "To_FP"), "TXT_*.TXT").Single()));
                Assert.Equal(1L, Convert.ToInt64(Skalar("SELECT COUNT(*) FROM KasaStavke WHERE Status = 1 AND idMagacin = {kasa}")));
                Assert.Equal(0, neocekivani.Neodgovoreni);
            }
            finally
            {
                forma.Close();
                Zavrsi();
            }
        }
    }
}
