/*
 * Drives the waiter terminal form end to end against the demo database, typing commands as a
 * waiter would and reading the resulting order rows back with SQL. Each test first calls Pripremi
 * to reset the order tables, the price list, the waiter and the saved settings. It then opens the
 * form with Otvori and feeds it command lines through Unesi, which reaches the form's private
 * controls by reflection through Polje. Printing runs on the form's background worker, so tests
 * that print or bill call SacekajStampu before they query. The shared "Baza" collection keeps
 * these tests from running in parallel with the other classes that use the same database and
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace RMPCSharpMySql.Tests
{
    /// <summary>
    /// The waiter terminal: a waiter (a user, signed in with his password as code) takes orders
    /// from the warehouse's price list and bills tables.
    /// </summary>
    [Collection("Baza")]
    public class KonobarTests
    {
        /// <summary>
        /// Prefixes a table name with the demo database in backticks; a name containing spaces must
        /// already carry its own backticks, as the "`Konobar porudzbenica`" calls do.
        /// </summary>
        private static string Demo(string tabela)
        {
            return "`" + Baza.DemoBaza + "`." + tabela;
        }

        /// <summary>
        /// Reads a private instance field of the form by its name. A misspelt name makes GetField
        /// return null and the call throws NullReferenceException, and a wrong T throws
        /// InvalidCastException.
        /// </summary>
        private static T Polje<T>(Konobar.Konobar forma, string ime)
        {
            return (T)typeof(Konobar.Konobar).GetField(ime, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(forma);
        }

        /// <summary>
        /// A waiter with code 4711, two price-list entries of the session's warehouse, no orders.
        /// </summary>
        private static void Pripremi(params Action[] podesavanja)
        {
            Baza.Pripremi();
            // Order items are deleted before their orders, and price-list links before the price
            // list, so each test starts with no orders and only the two entries inserted below.
            // The waiter row is removed as well, so the insert that follows never adds a second
            // one.
            Baza.Izvrsi("DELETE FROM " + Demo("`Konobar stavke porudzbenice`") + "; DELETE FROM " + Demo("`Konobar porudzbenica`") + "; DELETE FROM " + Demo("`Veza cenovnika i robe`") + "; DELETE FROM " + Demo("`Cenovnik`")
                + "; DELETE FROM norrevex_schema.korisnici WHERE Ime = 'Pera'");
            // The Sifra column holds 4711, the code every test types first to sign in.
            Baza.Izvrsi("INSERT INTO norrevex_schema.korisnici (Ime, Sifra, Prava, ImePrezimeZaStampu) VALUES ('Pera', '4711', 2, 'Pera Perić')");
            // Coffee at 120 and juice at 150, both in warehouse 2. Every total asserted in these
            // tests is built from these two prices: 120, 150, 240, 270, 1080.
            Baza.Izvrsi("INSERT INTO " + Demo("Cenovnik") + " (Sifra, Naziv, Cena, idMagacin) VALUES ('101', 'Kafa', 120.00, 2), ('102', 'Sok', 150.00, 2)");
            // Settings go back to their defaults, then each caller action may change one, and Save
            // stores the result so the form reads it when it loads. For example, the discount test
            // turns on one visibility flag this way.
            Properties.Settings.Default.Reset();
            foreach (Action p in podesavanja)
                p();
            Properties.Settings.Default.Save();
        }

        private static Konobar.Konobar Otvori()
        {
            Konobar.Konobar forma = new Konobar.Konobar();
            // Show raises the form's Load event, and the DoEvents that follows lets pending
            // messages run before the first command is typed.
            forma.Show();
            Application.DoEvents();
            return forma;
        }

        /// <summary>
        /// Types a line into the command box and confirms it.
        /// </summary>
        private static void Unesi(Konobar.Konobar forma, string tekst)
        {
            // The text goes into the command box and the confirm button is clicked, which is how
            // the form receives any command: a waiter's code, an item code, or a command such as
            // "k 3" or "racun".
            Polje<ToolStripTextBox>(forma, "unos_toolStripTextBox").Text = tekst;
            Polje<ToolStripButton>(forma, "unos_natpis_toolStripButton").PerformClick();
            // Pumps the messages the click posted, so database writes made from UI handlers are
            // finished before the caller's query.
            Application.DoEvents();
        }

        private static object Skalar(string upit)
        {
            // Expands {kp} to the qualified order table and {ks} to the qualified order-item
            // table, so "SELECT COUNT(*) FROM {kp}" counts the demo database's orders.
            return Baza.Skalar(upit.Replace("{kp}", Demo("`Konobar porudzbenica`")).Replace("{ks}", Demo("`Konobar stavke porudzbenice`")));
        }

        /// <summary>
        /// Waits for the print worker (the ticket or bill goes to the printer; here there is none).
        /// </summary>
        private static void SacekajStampu(Konobar.Konobar forma)
        {
            // The worker is read through reflection because the form keeps it private.
            System.ComponentModel.BackgroundWorker radnik = Polje<System.ComponentModel.BackgroundWorker>(forma, "stampaBackgroundWorker");
            DateTime kraj = DateTime.Now.AddSeconds(30);
            // Pumps messages every 20 ms while the worker is busy or no form is open, so the
            // worker's completion handler can run on the UI thread. The loop gives up after 30
            // seconds, and the test's assertions then fail instead of hanging.
            while ((radnik.IsBusy || Application.OpenForms.Count == 0) && DateTime.Now < kraj)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            // Extra passes let handlers queued by the worker's completion finish before the test
            // queries the database.
            for (int i = 0; i < 10; i++)
                Application.DoEvents();
        }

        [Fact]
        public void Porudzbenica_se_stampa_i_otvara_nova()
        {
            Pripremi();
            Konobar.Konobar forma = Otvori();
            try
            {
                // Signing in leaves one open order; the sign-in test further down checks that the
                // count of orders is 1.
                Unesi(forma, "4711");
                Unesi(forma, "102");
                // The print command closes the current order. The order holding the single juice,
                // found by its 150 total, must have Status 1, and a second order row must exist.
                Unesi(forma, "Porudžbenica");
                SacekajStampu(forma);
                Assert.Equal(1, Convert.ToInt32(Skalar("SELECT Status FROM {kp} WHERE Iznos = 150")));
                Assert.Equal(2L, Convert.ToInt64(Skalar("SELECT COUNT(*) FROM {kp}")));
                // The next item goes to the new order.
                Unesi(forma, "101");
                // Only the new order still has Status 0, and its total is the coffee's 120, so the
                // printed order did not receive the coffee.
                Assert.Equal(120.00m, Convert.ToDecimal(Skalar("SELECT Iznos FROM {kp} WHERE Status = 0")));
            }
            finally
            {
                // Closing in finally keeps a failed test from leaving its form in
                // Application.OpenForms, which SacekajStampu and the dialog handlers of later
                // tests scan.
                forma.Close();
            }
        }

        [Fact]
        public void Racun_gotovinom_zatvara_porudzbenicu()
        {
            Pripremi();
            Konobar.Konobar forma = Otvori();
            try
            {
                Unesi(forma, "4711");
                Unesi(forma, "101");
                Unesi(forma, "102");
                // Billing coffee plus juice by the "racun" command pays in cash (Nacin_placanja 1)
                // for 120 + 150 = 270 and sets the bill date. It also opens one unbilled order,
                // which the next assertion counts.
                Unesi(forma, "racun");
                SacekajStampu(forma);
                Assert.Equal(1L, Convert.ToInt64(Skalar("SELECT COUNT(*) FROM {kp} WHERE `Datum racuna` IS NOT NULL AND Nacin_placanja = 1 AND Iznos = 270")));
                Assert.Equal(1L, Convert.ToInt64(Skalar("SELECT COUNT(*) FROM {kp} WHERE `Datum racuna` IS NULL")));
                // The order opened after the bill takes its items' total too.
                Unesi(forma, "s 6");
                // "s 6" set the open order's table to 6. Billing by table must then write a total
                // of 120, the one coffee, and a bill date on that order.
                Unesi(forma, "101");
                Unesi(forma, "gotovina za sto");
                SacekajStampu(forma);
                Assert.Equal(1L, Convert.ToInt64(Skalar("SELECT COUNT(*) FROM {kp} WHERE Sto = '6' AND `Datum racuna` IS NOT NULL AND Iznos = 120")));
            }
            finally
            {
                forma.Close();
            }
        }

        /// <summary>
        /// With a fiscal device chosen, a cash bill is issued on it (the stand-in's journal in
        /// its exchange folder).
        /// </summary>
        [Fact]
        public void Racun_se_izdaje_na_fiskalnom_uredjaju()
        {
            Pripremi();
            // A folder name made unique with a GUID, so a journal left by an earlier run can never
            // satisfy the assertions.
            string razmena = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "rmp-konobar-" + Guid.NewGuid().ToString("N"));
            // Both device settings are stored at program level before the form opens, because the
            // form reads them when it is created.
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma("Kasa - Izabrani uredjaj", "FP550");
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma("Kasa - FP550 - Putanje razmene", razmena);
            Konobar.Konobar forma = Otvori();
            try
            {
                Unesi(forma, "4711");
                Unesi(forma, "101");
                Unesi(forma, "102");
                Unesi(forma, "racun");
                SacekajStampu(forma);
                // The device writes its journal into the exchange folder. The bill must list the
                // coffee by name and end with a cash line for 270.00.
                string zurnal = System.IO.File.ReadAllText(System.IO.Path.Combine(razmena, "zurnal.txt"));
                Assert.Contains("Kafa", zurnal);
                Assert.Contains("GOTOVINA 270.00", zurnal);
            }
            finally
            {
                forma.Close();
                // Removes every setting whose name starts with "Kasa -", so later tests bill
                // without a device.
                Baza.Izvrsi("DELETE FROM norrevex_schema.Podesavanja WHERE Naziv LIKE 'Kasa -%'");
            }
        }

        /// <summary>
        /// The discount on a table's bill, switched on in the program-level settings as the
        /// README says; the program reads it at its login. The waiter's tables, billed ones too,
        /// show the bill.
        /// </summary>
        [Fact]
        public void Racun_za_sto_karticom_sa_popustom_na_ceo_racun()
        {
            Pripremi(() => Properties.Settings.Default["Konobar_zbirni_stolovi_vidljiv_naplaceni"] = true);
            // Turns on the discount question at billing.
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma("Konobar - Popust pri naplati", true);
            // Turns on the display of the waiter's charged tables.
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma("Konobar - Prikaz zaduzenih stolova konobara", true);
            // The default discount as the settings' "Prodajne cene i količine" page saves it.
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma("Podrazumevani rabat", 10m);
            // Logging in again to warehouse 2 makes the program read the program-level settings
            // just stored.
            GlavnaForma.PostaviSesiju(Baza.Prijava, Baza.DemoBaza, 2, null);
            Konobar.Konobar forma = Otvori();
            try
            {
                Unesi(forma, "4711");
                Unesi(forma, "101");
                Unesi(forma, "k 10");
                Unesi(forma, "s 7");
                // Returns the table number as the string "7", which the Sto column holds.
                Assert.Equal("7", Skalar("SELECT Sto FROM {kp}"));
                // Every dialog that opens inside this block is accepted with OK.
                using (Odgovori odgovori = new Odgovori(f => f.DialogResult = DialogResult.OK))
                {
                    Unesi(forma, "kartica za sto");
                    SacekajStampu(forma);
                    // The discount question must be the only dialog shown while the table is
                    // billed by card.
                    Assert.Equal(new[] { "Rabat na račun" }, odgovori.Dijalozi);
                }
                // 1200 less the 10% default discount gives 1080, stored on the card-paid order
                // (Nacin_placanja 2) of table 7 together with its bill date.
                Assert.Equal(1080.00m, Convert.ToDecimal(Skalar("SELECT Iznos FROM {kp} WHERE Sto = '7' AND Nacin_placanja = 2 AND `Datum racuna` IS NOT NULL")));
                // The item values also sum to 1080, so the discount is applied to the items
                // themselves and not only to the order's total.
                Assert.Equal(1080.00m, Convert.ToDecimal(Skalar("SELECT SUM(Vrednost) FROM {ks}")));
                // The table summary label shows the billed total, because the visibility flag set
                // in Pripremi includes billed tables.
                Assert.Equal("1,080.00", Polje<Label>(forma, "iznos_zbirnih_stavki_label").Text);
            }
            finally
            {
                // Settings are cleaned up and the session is logged in again, so later tests start
                // from settings without the discount.
                Baza.Izvrsi("DELETE FROM norrevex_schema.Podesavanja WHERE Naziv LIKE 'Konobar -%'");
                GlavnaForma.PostaviSesiju(Baza.Prijava, Baza.DemoBaza, 2, null);
                forma.Close();
            }
        }

        [Fact]
        public void Nepoznata_sifra_ne_dodaje_nista()
        {
            Pripremi();
            Konobar.Konobar forma = Otvori();
            try
            {
                Unesi(forma, "4711");
                Unesi(forma, "101");
                // An unknown item code must add no item and leave the total at the coffee's 120.
                Unesi(forma, "999");
                Assert.Equal(1L, Convert.ToInt64(Skalar("SELECT COUNT(*) FROM {ks}")));
                Assert.Equal(120.00m, Convert.ToDecimal(Skalar("SELECT Iznos FROM {kp}")));
            }
            finally
            {
                forma.Close();
            }
        }

        [Fact]
        public void Kolicina_popust_i_storno_menjaju_poslednju_stavku()
        {
            Pripremi();
            Konobar.Konobar forma = Otvori();
            try
            {
                Unesi(forma, "4711");
                Unesi(forma, "101");
                Unesi(forma, "k 3");
                Assert.Equal(360.00m, Convert.ToDecimal(Skalar("SELECT Vrednost FROM {ks}")));
                Unesi(forma, "k /0");
                Unesi(forma, "k 2/999");
                // Neither of the two slash-form quantity commands changes the line; it stays at
                // 360.
                Assert.Equal(360.00m, Convert.ToDecimal(Skalar("SELECT Vrednost FROM {ks}")));
                Unesi(forma, "p 10");
                // "p 10" takes 10% off the last line: 360 × 0.9 = 324.
                Assert.Equal(324.00m, Convert.ToDecimal(Skalar("SELECT Vrednost FROM {ks}")));
                Unesi(forma, "102");
                // "storno" removes the juice just added, the last item, so one line remains and
                // the order total returns to 324.
                Unesi(forma, "storno");
                Assert.Equal(1L, Convert.ToInt64(Skalar("SELECT COUNT(*) FROM {ks}")));
                Assert.Equal(324.00m, Convert.ToDecimal(Skalar("SELECT Iznos FROM {kp}")));
            }
            finally
            {
                forma.Close();
            }
        }

        /// <summary>
        /// Signed out, the terminal lists every waiter's orders and moves the billed ones not yet
        /// discharged into the caterer's daily ledger of their bill's day, through the price-list
        /// norms; the caterer's warehouse is picked in the firm and warehouse chooser.
        /// </summary>
        [Fact]
        public void Prenos_u_ugostitelj_razduzuje_naplacene_porudzbenice()
        {
            // The server the program signed in to is on the saved list (as Login leaves it).
            Pripremi(() => new NorrevexUtil.Serveri().DodajServer(Program.Server));
            // Reuses the caterer warehouse named 'Kafana' from an earlier run, and inserts one
            // only when it is missing. The multi-statement insert returns LAST_INSERT_ID as its
            // scalar.
            object postoji = Baza.Skalar("SELECT idMagacin FROM " + Demo("magacin") + " WHERE Naziv = 'Kafana' AND Tip = 3");
            uint kafana = postoji != null ? Convert.ToUInt32(postoji)
                : Convert.ToUInt32(Baza.Skalar("INSERT INTO " + Demo("magacin") + " (Naziv, Adresa, Mesto, Tip) VALUES ('Kafana', '', '', 3); SELECT LAST_INSERT_ID();"));
            // The FROM and WHERE tail that selects the ledger day's lines in the caterer
            // warehouse. It is used both to clean up here and to assert further down.
            string ldpu = " FROM " + Demo("stavke") + " s JOIN " + Demo("zaglavlje") + " z USING(idZaglavlje) WHERE z.Opis = 'i' AND z.SaRabatom = 999999999.99 AND z.idMagacin = " + kafana;
            // Lines are deleted before their headers, and the warehouse's goods are removed too,
            // so the two goods inserted below are the only ones there.
            Baza.Izvrsi("DELETE s" + ldpu + "; DELETE FROM " + Demo("zaglavlje") + " WHERE Opis = 'i' AND SaRabatom = 999999999.99 AND idMagacin = " + kafana + "; DELETE FROM " + Demo("roba") + " WHERE Magacin = " + kafana);
            // Goods are inserted with zero prices; the prices asserted later (120 and 75)
            // therefore come from the orders.
            string roba = "INSERT INTO " + Demo("roba") + " (idPDV, idJedinicaMere, SifraRobe, NazivRobe, ProdajnaCena, MaloprodajnaCena, Magacin, idTipRobe) VALUES (1, 1, '', '{0}', 0, 0, " + kafana + ", 3); SELECT LAST_INSERT_ID();";
            uint kafa = Convert.ToUInt32(Baza.Skalar(string.Format(roba, "Kafa"))), sok = Convert.ToUInt32(Baza.Skalar(string.Format(roba, "Sok")));
            // A juice on the price list is two units of the caterer's juice.
            Baza.Izvrsi("INSERT INTO " + Demo("`Veza cenovnika i robe`") + " (idCenovnik, idRoba, Kolicina) SELECT idCenovnik, IF(Sifra = '101', " + kafa + ", " + sok + "), IF(Sifra = '101', 1, 2) FROM " + Demo("Cenovnik"));
            // Inserts one order whose bill date is the SQL expression racun ("NOW()" or "NULL").
            // Its items follow as triples of price-list code, quantity and value. Each item takes
            // the newest order id through MAX, which is the order inserted just before it in the
            // same batch.
            Action<string, object[]> porudzbenica = (racun, stavke) =>
            {
                string upit = "INSERT INTO {kp} (idKonobar, Datum, Broj, Sto, `Datum racuna`, idMagacin) VALUES (1, NOW(), '1', '1', " + racun + ", 2);";
                // The doubled braces are string.Format escapes, so {ks} and {kp} survive the
                // format and Skalar replaces them afterwards.
                for (int i = 0; i < stavke.Length; i += 3)
                    upit += string.Format(" INSERT INTO {{ks}} (`idKonobar porudzbenica`, idCenovnik, Kolicina, Vrednost) SELECT (SELECT MAX(`idKonobar porudzbenica`) FROM {{kp}}), idCenovnik, {1}, {2} FROM "
                        + Demo("Cenovnik") + " WHERE Sifra = '{0}';", stavke[i], stavke[i + 1], stavke[i + 2]);
                Skalar(upit);
            };
            // Two billed orders (2 coffees and a juice, and a coffee) and one not billed yet.
            porudzbenica("NOW()", new object[] { "101", 2, 240, "102", 1, 150 });
            porudzbenica("NOW()", new object[] { "101", 1, 120 });
            porudzbenica("NULL", new object[] { "102", 1, 150 });

            Konobar.Konobar forma = Otvori();
            try
            {
                // dijalozi records the dialogs the handler answered, and ostali records any other
                // modal window, which it closes.
                List<string> dijalozi = new List<string>(), ostali = new List<string>();
                int tikova = 0;
                // A WinForms timer ticks on the UI thread, so it keeps answering dialogs while the
                // menu click runs their modal loops.
                using (Timer tajmer = new Timer { Interval = 50 })
                {
                    tajmer.Tick += (s, e) =>
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray())
                        {
                            // tikova counts each modal form seen across ticks. Once it passes 400,
                            // every window falls to the last branch and is cancelled, so a dialog
                            // that keeps reappearing cannot hold the test forever.
                            if (++tikova < 400 && f is NorrevexUtil.Izbor_firme_i_magacina)
                            {
                                // The firm and warehouse chooser is answered with the caterer
                                // warehouse and confirmed with its Da button.
                                dijalozi.Add(f.GetType().Name);
                                ((NorrevexUtil.Izbor_firme_i_magacina)f).IDMagacina = kafana;
                                ((Button)f.Controls.Find("buttonDa", true)[0]).PerformClick();
                            }
                            else if (tikova < 400 && f is Ugostitelj.LDPU.Azuriranje)
                            {
                                // The progress dialog is only recorded, once; it closes itself
                                // when the transfer ends.
                                if (!dijalozi.Contains(f.GetType().Name))
                                    dijalozi.Add(f.GetType().Name);
                            }
                            else
                            {
                                // Any other modal window is recorded by its title, then cancelled
                                // and closed.
                                ostali.Add(f.Text);
                                f.DialogResult = DialogResult.Cancel;
                                f.Close();
                            }
                        }
                    };
                    tajmer.Start();
                    // The menu item starts the transfer of billed orders into the ledger.
                    Polje<ToolStripMenuItem>(forma, "prenosUUgostiteljToolStripMenuItem").PerformClick();
                    // Until the billed orders are discharged (the progress dialog may come and go
                    // between two ticks).
                    for (DateTime rok = DateTime.Now.AddSeconds(30); Convert.ToInt64(Skalar("SELECT COUNT(*) FROM {kp} WHERE idZaglavlje IS NOT NULL")) < 2 && DateTime.Now < rok; )
                    {
                        // Each pass pumps messages so the timer ticks and the transfer's dialogs
                        // get answered.
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }
                    Application.DoEvents();
                }
                // The chooser must be the first dialog the transfer shows.
                Assert.Equal("Izbor_firme_i_magacina", dijalozi.First());
                // The caterer's day lies in another warehouse than the terminal's: its lock is read
                // from its own header, with no error box.
                Assert.Empty(ostali);
                // No progress dialog is left open after the transfer.
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is Ugostitelj.LDPU.Azuriranje);

                // 3 coffees at 120 merge into one line; the juice is 2 units at 75.
                Assert.Equal(2L, Convert.ToInt64(Baza.Skalar("SELECT COUNT(*)" + ldpu)));
                // The coffees from the two billed orders, 2 and 1, merge into one line of 3 at
                // 120. The one juice at 150 becomes 2 units of the caterer's juice at 150 / 2 =
                // 75.
                Assert.Equal(3m, Convert.ToDecimal(Baza.Skalar("SELECT s.Kolicina" + ldpu + " AND s.idRoba = " + kafa + " AND s.ProdajnaCena = 120")));
                Assert.Equal(2m, Convert.ToDecimal(Baza.Skalar("SELECT s.Kolicina" + ldpu + " AND s.idRoba = " + sok + " AND s.ProdajnaCena = 75")));
                object dan = Baza.Skalar("SELECT z.idZaglavlje" + ldpu + " LIMIT 1");
                // Both orders were billed with NOW(), so the day header carries today's date.
                Assert.Equal(DateTime.Today, Convert.ToDateTime(Baza.Skalar("SELECT DatumPrometaDobara FROM " + Demo("zaglavlje") + " WHERE idZaglavlje = " + dan)));
                // Both billed orders now point at that day's header.
                Assert.Equal(2L, Convert.ToInt64(Skalar("SELECT COUNT(*) FROM {kp} WHERE idZaglavlje = " + dan)));
                // The unbilled order keeps no header and no bill date.
                Assert.Equal(1L, Convert.ToInt64(Skalar("SELECT COUNT(*) FROM {kp} WHERE idZaglavlje IS NULL AND `Datum racuna` IS NULL")));
            }
            finally
            {
                forma.Close();
            }
        }

        [Fact]
        public void Konobar_se_prijavljuje_i_unosi_stavku_po_sifri()
        {
            Pripremi();
            Konobar.Konobar forma = Otvori();
            try
            {
                Unesi(forma, "4711");
                // Sign-in greets the waiter by the print name stored in ImePrezimeZaStampu.
                Assert.Equal("Dobrodošli, Pera Perić", Polje<Label>(forma, "dobrodoslica_label").Text);
                Assert.Equal(1L, Convert.ToInt64(Skalar("SELECT COUNT(*) FROM {kp}")));
                Unesi(forma, "101");
                Unesi(forma, "101");
                // Entering the same code twice gives two item rows rather than one line of
                // quantity 2, and the total is 2 × 120 = 240.
                Assert.Equal(2L, Convert.ToInt64(Skalar("SELECT COUNT(*) FROM {ks}")));
                Assert.Equal(240.00m, Convert.ToDecimal(Skalar("SELECT Iznos FROM {kp}")));
            }
            finally
            {
                forma.Close();
            }
        }
    }
}
