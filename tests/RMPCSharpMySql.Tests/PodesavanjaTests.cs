/*
 * Exercises the settings pages against a live MySQL database: operator accounts, sales price and
 * quantity rules, and payroll settings. Tests start with Baza.Pripremi. NoviOperateri creates
 * throwaway operators and records their names, so Dispose drops their MySQL accounts and korisnici
 * rows after each test. A page is reached either by building PodesavanjaX and selecting the page
 * by title, or by constructing the page class directly and calling UcitajPodesavanja before
 * SnimiPodesavanja. Private fields are read by reflection and controls are found by designer name,
 * so renaming either in the forms breaks these tests. KaoOperater swaps Program's static login for
 * one action and restores it afterwards.
 */
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.NorrevexUtil;
using RMPCSharpMySql.NorrevexUtil.Podesavanja;
using Xunit;

namespace RMPCSharpMySql.Tests
{
    /// <summary>
    /// The shared collection keeps these tests from running in parallel with the others in it,
    /// since they share one database and KaoOperater changes Program's static login.
    /// </summary>
    [Collection("Baza")]
    public class PodesavanjaTests : IDisposable
    {
        /// <summary>
        /// Holds the names of the operators this test created, in creation order. NoviOperateri
        /// adds each name before creating the account, so Dispose also removes an operator whose
        /// creation assertion failed.
        /// </summary>
        private readonly System.Collections.Generic.List<string> operateri = new System.Collections.Generic.List<string>();

        /// <summary>
        /// The test's operators go after it: their MySQL accounts and their rows.
        /// </summary>
        public void Dispose()
        {
            // xUnit makes a fresh instance per test and disposes it afterwards, so this runs once
            // per test; with no operators the list is empty and nothing is executed. IF EXISTS
            // keeps it from failing where the test already dropped the account, as with
            // tst_obrisan.
            foreach (string ime in operateri)
                Baza.Izvrsi("DROP USER IF EXISTS '" + ime + "'@'%'; DELETE FROM norrevex_schema.korisnici WHERE Ime = '" + ime + "'");
        }

        /// <summary>
        /// The search goes through nested containers. Indexing [0] throws when no control has that
        /// name, and the cast throws when its type differs, so a renamed designer control fails the
        /// test right here.
        /// </summary>
        private static T Kontrola<T>(Control c, string ime) where T : Control
        {
            return (T)c.Controls.Find(ime, true)[0];
        }

        /// <summary>
        /// Looks only at private instance fields declared on the runtime type itself. For an
        /// unknown name GetField returns null and the following GetValue throws
        /// NullReferenceException.
        /// </summary>
        private static object Polje(object o, string ime)
        {
            return o.GetType().GetField(ime, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// After the page is selected, it is taken as the first child of panelStranica, so the test
        /// relies on that panel holding the selected page first.
        /// </summary>
        private static PodesavanjaOsnovnaKontrola Stranica(PodesavanjaX x, string naziv)
        {
            x.IzaberiPodesavanje(naziv);
            return (PodesavanjaOsnovnaKontrola)Kontrola<Panel>(x, "panelStranica").Controls[0];
        }

        /// <summary>
        /// Starts from Baza.Prijava's connection string and changes only the user, the password and
        /// the database. The login checks therefore hit the same server as the rest of the test,
        /// but in the demo database.
        /// </summary>
        private static string Prijava(string korisnik, string sifra)
        {
            return new MySqlConnectionStringBuilder(Baza.Prijava.ConnectionString) { UserID = korisnik, Password = sifra, Database = Baza.DemoBaza }.ConnectionString;
        }

        /// <summary>
        /// Opening and closing a connection tells whether MySQL accepts this password. Only a
        /// MySqlException counts as a refusal; any other exception fails the test.
        /// </summary>
        private static bool MozeDaSePrijavi(string korisnik, string sifra)
        {
            try
            {
                using (MySqlConnection c = new MySqlConnection(Prijava(korisnik, sifra)))
                    c.Open();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Fresh operators (no account, no row), created as the page's "Kreiraj" creates them.
        /// </summary>
        private void NoviOperateri(params object[] imeSifraPrava)
        {
            // Takes the arguments in triples of name, password and rights. For example
            // ("tst_admin", "a1", 1, "tst_obican", "o1", 2) gives two operators, at i = 0 and at i
            // = 3. A count that is not a multiple of three throws on the last, incomplete triple.
            for (int i = 0; i < imeSifraPrava.Length; i += 3)
            {
                operateri.Add((string)imeSifraPrava[i]);
                // Clears what an earlier run that stopped before Dispose may have left behind. A
                // leftover account or row would make the creation call refuse the name, as
                // KreiranjeOdbijaPraznoImeIPostojecegOperatera shows for an existing operator.
                Baza.Izvrsi("DROP USER IF EXISTS '" + imeSifraPrava[i] + "'@'%'; DELETE FROM norrevex_schema.korisnici WHERE Ime = '" + imeSifraPrava[i] + "'");
                // Uses the same call the page's creation uses, under the login currently in
                // Program.ConnectionString. The test fails here if that call returns false.
                Assert.True(FunkcijeBaze.KreirajNovogKorisnika(Program.ConnectionString, (string)imeSifraPrava[i], (string)imeSifraPrava[i + 1], (int)imeSifraPrava[i + 2], true));
            }
        }

        /// <summary>
        /// Runs akcija in the session of another operator.
        /// </summary>
        private static void KaoOperater(string korisnik, string sifra, Action akcija)
        {
            // Both static values are saved first and restored in finally. Even when akcija throws
            // a failed assertion, later tests do not run logged in as another operator.
            string korisnikPre = Program.Korisnik, connPre = Program.ConnectionString;
            Program.Korisnik = korisnik;
            Program.ConnectionString = Prijava(korisnik, sifra);
            try
            {
                akcija();
            }
            finally
            {
                Program.Korisnik = korisnikPre;
                Program.ConnectionString = connPre;
            }
        }

        /// <summary>
        /// Reads one column of the operator's korisnici row straight from the database. The asserts
        /// therefore check what was stored, not what the page shows.
        /// </summary>
        private static object Red(string ime, string kolona)
        {
            return Baza.Skalar("SELECT " + kolona + " FROM norrevex_schema.korisnici WHERE Ime = '" + ime + "'");
        }

        [Fact]
        public void KreiranOperaterImaNalogPravaNaBazamaIRedIStranicaGaPrikazuje()
        {
            // Checks creation end to end: a single MySQL account on host '%', grants on
            // norrevex_schema and on the demo database (two mysql.db rows), and the korisnici row
            // with its password and rights. It then checks a working login and the Operateri page
            // listing the row, with button1 enabled under the test's own login.
            Baza.Pripremi();
            NoviOperateri("tst_novi", "n1", 3);

            // GROUP_CONCAT equals "%" only when exactly one account exists and it is on host '%';
            // an account on a second host would add a comma-separated entry.
            Assert.Equal("%", Baza.Skalar("SELECT GROUP_CONCAT(Host) FROM mysql.user WHERE User = 'tst_novi'"));
            Assert.Equal(2L, Convert.ToInt64(Baza.Skalar("SELECT COUNT(*) FROM mysql.db WHERE User = 'tst_novi' AND Db IN ('norrevex_schema', '" + Baza.DemoBaza + "')")));
            Assert.Equal("n1", Red("tst_novi", "Sifra"));
            Assert.Equal(3, Convert.ToInt32(Red("tst_novi", "Prava")));
            Assert.True(MozeDaSePrijavi("tst_novi", "n1"));

            using (PodesavanjaX x = new PodesavanjaX(Program.ConnectionString, Program.Korisnik, Program.ImeRadnogPrograma, Program.TipPrograma))
            {
                PodesavanjaOsnovnaKontrola p = Stranica(x, "Operateri");
                // The filter must match exactly one row: the new operator stored with rights 3.
                Assert.Single(((DataTable)Polje(p, "TabelaKorisnika")).Select("Ime = 'tst_novi' AND Prava = 3"));
                Assert.True(Kontrola<Button>(p, "button1").Enabled);
            }
        }

        [Fact]
        public void KreiranjeOdbijaPraznoImeIPostojecegOperatera()
        {
            // Two refusals are checked. A blank name must create neither an account nor a row. An
            // existing name given a new password and rights must leave the first password in
            // place, both in the row and in the login.
            Baza.Pripremi();
            NoviOperateri("tst_dupli", "d1", 2);

            Assert.False(FunkcijeBaze.KreirajNovogKorisnika(Program.ConnectionString, "  ", "x", 2, true));
            // Counts both the empty and the untrimmed blank name, so neither form of the refused
            // name may have reached mysql.user.
            Assert.Equal(0L, Convert.ToInt64(Baza.Skalar("SELECT COUNT(*) FROM mysql.user WHERE User IN ('', '  ')")));
            Assert.Equal(0L, Convert.ToInt64(Baza.Skalar("SELECT COUNT(*) FROM norrevex_schema.korisnici WHERE TRIM(Ime) = ''")));

            Assert.False(FunkcijeBaze.KreirajNovogKorisnika(Program.ConnectionString, "tst_dupli", "d2", 1, true));
            // The row and the login both still use d1, so the refused second creation changed
            // neither.
            Assert.Equal("d1", Red("tst_dupli", "Sifra"));
            Assert.True(MozeDaSePrijavi("tst_dupli", "d1"));
        }

        [Fact]
        public void RootSnimaSifruIPodatkeOperatera()
        {
            // Runs under the default login, which a later comment calls root's. The test edits the
            // row in the page's own DataTable and saves; the new password must then reach both the
            // row and the MySQL account, and the old password must no longer log in.
            Baza.Pripremi();
            NoviOperateri("tst_op", "s1", 2);

            // The page is built without PodesavanjaX. UcitajPodesavanja has to run before
            // TabelaKorisnika is read by reflection.
            PodesavanjaOperateri p = new PodesavanjaOperateri(Program.ConnectionString, Program.Korisnik);
            p.UcitajPodesavanja();
            DataRow red = ((DataTable)Polje(p, "TabelaKorisnika")).Select("Ime = 'tst_op'")[0];
            red["Sifra"] = "s2";
            red["JMBG"] = "0101990710011";
            p.SnimiPodesavanja();

            Assert.Equal("s2", Red("tst_op", "Sifra"));
            Assert.Equal("0101990710011", Red("tst_op", "JMBG"));
            Assert.True(MozeDaSePrijavi("tst_op", "s2"));
            Assert.False(MozeDaSePrijavi("tst_op", "s1"));
        }

        [Fact]
        public void PrivilegovaniOperaterMenjaSifruDrugog()
        {
            // An operator with rights 1 changes another operator's password, and the change must
            // reach both the korisnici row and the MySQL account.
            Baza.Pripremi();
            NoviOperateri("tst_admin", "a1", 1, "tst_obican", "o1", 2);

            // Inside the action Program carries tst_admin's name and login, so the page is built
            // and saves under that operator's session.
            KaoOperater("tst_admin", "a1", () =>
            {
                PodesavanjaOperateri p = new PodesavanjaOperateri(Program.ConnectionString, Program.Korisnik);
                p.UcitajPodesavanja();
                ((DataTable)Polje(p, "TabelaKorisnika")).Select("Ime = 'tst_obican'")[0]["Sifra"] = "o2";
                p.SnimiPodesavanja();
            });

            Assert.Equal("o2", Red("tst_obican", "Sifra"));
            Assert.True(MozeDaSePrijavi("tst_obican", "o2"));
        }

        [Fact]
        public void OperaterBezPravaVidiSamoSebeINeMenjaSifru()
        {
            // An operator with rights 2 gets a disabled button1, a read-only TipKorisnika column,
            // a list filtered to its own name, and an update connection that does not use root's
            // user id. Its attempt to save a new password leaves both the row and the login on b1.
            Baza.Pripremi();
            NoviOperateri("tst_obican2", "b1", 2);

            KaoOperater("tst_obican2", "b1", () =>
            {
                PodesavanjaOperateri p = new PodesavanjaOperateri(Program.ConnectionString, Program.Korisnik);
                p.UcitajPodesavanja();
                Assert.False(Kontrola<Button>(p, "button1").Enabled);
                Assert.True(Kontrola<DataGridView>(p, "dataGridView1").Columns["TipKorisnika"].ReadOnly);
                // The exact filter text is compared, with no spaces around '=', so any change in
                // how the page builds it fails here.
                Assert.Equal("Ime='tst_obican2'", ((BindingSource)Polje(p, "PovezivanjeTabeleKorisnika")).Filter);
                // A password cell edit asks for the root login first: this login is not root's.
                Assert.DoesNotContain("user id=root", ((MySqlDataAdapter)Polje(p, "AdapterTabeleKorisnika")).UpdateCommand.Connection.ConnectionString, StringComparison.OrdinalIgnoreCase);

                ((DataTable)Polje(p, "TabelaKorisnika")).Select("Ime = 'tst_obican2'")[0]["Sifra"] = "b2";
                // The password is changed in the DataTable, not through a grid edit. The asserts
                // after KaoOperater still require the stored password and the account to stay
                // unchanged.
                p.SnimiPodesavanja();
            });

            Assert.Equal("b1", Red("tst_obican2", "Sifra"));
            Assert.True(MozeDaSePrijavi("tst_obican2", "b1"));
        }

        [Fact]
        public void IzmenaTipaISifreUTabeliSeOdmahSnima()
        {
            // Unlike the earlier tests, the edits go through the grid cells of a shown
            // PodesavanjaX. The database is checked right after each edit, without any save button
            // being pressed.
            Baza.Pripremi();
            NoviOperateri("tst_tip", "t1", 2, "tst_obrisan", "o1", 2);

            using (PodesavanjaX x = new PodesavanjaX(Program.ConnectionString, Program.Korisnik, Program.ImeRadnogPrograma, Program.TipPrograma))
            {
                // Shown because this test reads grid.Rows and edits grid cells.
                x.Show();
                DataGridView grid = Kontrola<DataGridView>(Stranica(x, "Operateri"), "dataGridView1");
                // The loop keeps the last matching index. If tst_tip is missing, the index stays
                // -1 and the first indexed cell access throws, failing the test there.
                int red = -1;
                foreach (DataGridViewRow r in grid.Rows)
                    if ("tst_tip".Equals(r.Cells["Operater"].Value))
                        red = r.Index;

                // The Prava column is read straight after this assignment, so the page must write
                // the new type when the cell value changes.
                grid["TipKorisnika", red].Value = 4;
                Assert.Equal(4, Convert.ToInt32(Red("tst_tip", "Prava")));

                // Root's login needs no second one.
                grid["Sifra", red].Value = "t2";
                Assert.Equal("t2", Red("tst_tip", "Sifra"));
                Assert.True(MozeDaSePrijavi("tst_tip", "t2"));

                // Clearing the password of an operator whose account is gone fails; the next
                // change still sets the password it is given.
                Baza.Izvrsi("DROP USER 'tst_obrisan'@'%'");
                // Only the MySQL account is dropped; the korisnici row and the grid row stay.
                // Odgovori presses OK on the one dialog expected, and its using block stops its
                // timer before the next edit.
                foreach (DataGridViewRow r in grid.Rows)
                    if ("tst_obrisan".Equals(r.Cells["Operater"].Value))
                        using (Odgovori odgovori = new Odgovori(d => d.DialogResult = DialogResult.OK))
                        {
                            r.Cells["Sifra"].Value = "";
                            // Exactly one dialog, titled "Upozorenje", must open while the
                            // password cell is cleared.
                            Assert.Equal(new[] { "Upozorenje" }, odgovori.Dijalozi);
                        }
                // red still points at tst_tip's row. A working login with t3 shows that the
                // earlier failure does not block later password changes.
                grid["Sifra", red].Value = "t3";
                Assert.True(MozeDaSePrijavi("tst_tip", "t3"));
            }
        }

        [Fact]
        public void ProdajneCeneIKolicineSeSnimajuSvojimDugmetomIVracajuPriPonovnomOtvaranju()
        {
            // Saves the price and quantity rules with the page's own save button, checks the
            // stored values, then reopens the window to check that they load back and are handed
            // on through PrenesiPodesavanjaRMP.
            Baza.Pripremi();
            using (PodesavanjaX x = new PodesavanjaX(Program.ConnectionString, Program.Korisnik, Program.ImeRadnogPrograma, Program.TipPrograma))
            {
                x.Show();
                PodesavanjaOsnovnaKontrola p = Stranica(x, "Prodajne cene i količine");
                // Which radio button means which rule follows the trailing comments. The
                // PrenesiPodesavanjaRMP asserts confirm them as Upozoriti, Nista and Upozoriti.
                Kontrola<RadioButton>(p, "radioButton2").Checked = true;   // goods: Upozoriti
                Kontrola<RadioButton>(p, "radioButton9").Checked = true;   // services: Nista
                Kontrola<RadioButton>(p, "radioButton5").Checked = true;   // quantity: Upozoriti
                Kontrola<NumericUpDown>(p, "numericUpDown1").Value = 12.5M;
                Button primeni = Kontrola<Button>(p, "buttonPrimeni");
                // The changes enable Primeni. Clicking save disables it again and hides the
                // window, which is why the window was shown first.
                Assert.True(primeni.Enabled);

                Kontrola<Button>(p, "buttonSnimi").PerformClick();
                Assert.False(primeni.Enabled);
                Assert.False(x.Visible);
            }

            // Read back at program level for all users. The discount is stored as the string
            // "12.5", with a dot.
            Assert.Equal("Upozoriti", Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma("Reagovanja na promene prodajne cene", null));
            Assert.Equal("12.5", Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma("Podrazumevani rabat", null));

            using (PodesavanjaX x = new PodesavanjaX(Program.ConnectionString, Program.Korisnik, Program.ImeRadnogPrograma, Program.TipPrograma))
            {
                PodesavanjaOsnovnaKontrola p = Stranica(x, "Prodajne cene i količine");
                Assert.True(Kontrola<RadioButton>(p, "radioButton2").Checked);
                Assert.True(Kontrola<RadioButton>(p, "radioButton9").Checked);
                Assert.True(Kontrola<RadioButton>(p, "radioButton5").Checked);
                Assert.Equal(12.5M, Kontrola<NumericUpDown>(p, "numericUpDown1").Value);
                // Values loaded on reopening do not count as changes, so Primeni stays disabled.
                Assert.False(Kontrola<Button>(p, "buttonPrimeni").Enabled);

                // What Program.PrikaziPodesavanja copies into the program's fields.
                Color b1 = Color.Empty, b2 = Color.Empty, b3 = Color.Empty, b4 = Color.Empty;
                // The three rule outputs start at NeDozvoliti, which none of them expects, so each
                // must really be set by the call to pass. The other outputs are not checked.
                long tipSifriranja = 0;
                NabavneCene nabavne = NabavneCene.PoslednjaNabavnaCena;
                bool datum = false;
                int duzina = 0;
                ProdajneCeneKolicine cene = ProdajneCeneKolicine.NeDozvoliti, usluge = ProdajneCeneKolicine.NeDozvoliti, kolicine = ProdajneCeneKolicine.NeDozvoliti;
                // The arguments are passed by position, so their order must match the method's
                // parameters; b4 sits between nabavne and datum.
                x.PrenesiPodesavanjaRMP(ref b1, ref b2, ref b3, ref tipSifriranja, ref nabavne, ref b4, ref datum, ref cene, ref usluge, ref kolicine, ref duzina);
                Assert.Equal(ProdajneCeneKolicine.Upozoriti, cene);
                Assert.Equal(ProdajneCeneKolicine.Nista, usluge);
                Assert.Equal(ProdajneCeneKolicine.Upozoriti, kolicine);
            }
        }

        [Fact]
        public void ProdajneCeneSuZakljucaneZaOperateraBezPrava()
        {
            // For an operator with rights 3, all three rule groups and the save button must be
            // disabled as soon as the page is built under a parent form, with no load call.
            Baza.Pripremi();
            NoviOperateri("tst_kasir", "k1", 3);

            KaoOperater("tst_kasir", "k1", () =>
            {
                using (Form roditelj = new Form())
                using (PodesavanjaProdajneCeneKolicine p = new PodesavanjaProdajneCeneKolicine(roditelj, Program.ConnectionString, Program.Korisnik))
                {
                    Assert.False(Kontrola<GroupBox>(p, "groupBoxRoba").Enabled);
                    Assert.False(Kontrola<GroupBox>(p, "groupBoxUsluge").Enabled);
                    Assert.False(Kontrola<GroupBox>(p, "groupBoxKolicina").Enabled);
                    Assert.False(Kontrola<Button>(p, "buttonSnimi").Enabled);
                }
            });
        }

        [Fact]
        public void PlateSnimajuDodatakZaStazObavestenjeIRedosledTipovaObracuna()
        {
            Baza.Pripremi();
            // Saves type 5's order first. finally puts it back, so a failing assert does not leave
            // the shared tip_obracuna reordered for later tests.
            object redosledPre = Baza.Skalar("SELECT Redosled FROM norrevex_schema.tip_obracuna WHERE idTip_obracuna = 5");
            try
            {
                using (PodesavanjaX x = new PodesavanjaX(Program.ConnectionString, Program.Korisnik, Program.ImeRadnogPrograma, Program.TipPrograma))
                {
                    x.Show();
                    PodesavanjaOsnovnaKontrola p = Stranica(x, "Plate");
                    NumericUpDown staz = Kontrola<NumericUpDown>(p, "procenat_dodatka_za_staz_numericUpDown");
                    DataGridView grid = Kontrola<DataGridView>(p, "tip_obracunaDataGridView");
                    // Expected starting state: a seniority bonus of 0.40, ten calculation types,
                    // and nothing to save yet.
                    Assert.Equal(0.40M, staz.Value);
                    Assert.Equal(10, grid.Rows.Count);
                    Assert.False(Kontrola<Button>(p, "buttonSnimi").Enabled);

                    staz.Value = 0.55M;
                    Kontrola<CheckBox>(p, "obavestenje_ppp_prosle_godine_checkBox").Checked = true;
                    // Finds type 5 by the id in column dataGridViewTextBoxColumn1 and moves it to
                    // position 11.
                    foreach (DataGridViewRow r in grid.Rows)
                        if (Convert.ToInt32(r.Cells["dataGridViewTextBoxColumn1"].Value) == 5)
                            r.Cells["Redosled"].Value = 11;
                    Button snimiStranice = Kontrola<Button>(p, "buttonSnimi");
                    Assert.True(snimiStranice.Enabled);

                    // This is the window's save button, not the page's. The page's button turning
                    // disabled shows that saving the window also saved this page.
                    Kontrola<Button>(x, "buttonSnimi").PerformClick();
                    Assert.False(snimiStranice.Enabled);
                }

                Assert.Equal(11, Convert.ToInt32(Baza.Skalar("SELECT Redosled FROM norrevex_schema.tip_obracuna WHERE idTip_obracuna = 5")));
                // Stored at firm level under the Plate.Obracuni key, as the string "0.55".
                Assert.Equal("0.55", Program.podaciNovo.CitajZaSveKorisnikeNaNivouFirme(RMPCSharpMySql.Plate.Obracuni.Podesavanja_procenat_dodatka_za_staz, null));

                using (PodesavanjaX x = new PodesavanjaX(Program.ConnectionString, Program.Korisnik, Program.ImeRadnogPrograma, Program.TipPrograma))
                {
                    PodesavanjaOsnovnaKontrola p = Stranica(x, "Plate");
                    Assert.Equal(0.55M, Kontrola<NumericUpDown>(p, "procenat_dodatka_za_staz_numericUpDown").Value);
                    Assert.True(Kontrola<CheckBox>(p, "obavestenje_ppp_prosle_godine_checkBox").Checked);
                }
            }
            finally
            {
                Baza.Izvrsi("UPDATE norrevex_schema.tip_obracuna SET Redosled = " + redosledPre + " WHERE idTip_obracuna = 5");
            }
        }
    }
}
