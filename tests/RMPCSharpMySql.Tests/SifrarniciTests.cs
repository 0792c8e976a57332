/*
 * Drives WinForms dialogs directly and reads back what they stored. Each form is shown, and
 * Application.DoEvents lets its Load and Shown handlers run. Controls and menu items are found by
 * designer name, filled in, and then clicked. Results are checked with SQL against the demo firm's
 * schema. The cost-type dialog only edits a DataRowView, and the caller commits it through a table
 * adapter. The chart of accounts for transfer orders loads in the background and is polled until
 * bound. The tax and contribution grids are checked for which rows they show after
 * procedure-seeded data.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RMPCSharpMySql.Likvidatura;
using RMPCSharpMySql.NorrevexUtil.Sifrarnici.Porez_i_doprinosi;
using RMPCSharpMySql.NorrevexUtil.Stampe;
using RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters;
using Xunit;

namespace RMPCSharpMySql.Tests
{
    [Collection("Baza")]
    public class SifrarniciTests
    {
        /// <summary>
        /// Controls.Find with true also searches nested containers. The [0] throws if no control
        /// has that name, and the cast throws if it is of another type, so a renamed or retyped
        /// designer control fails the test here.
        /// </summary>
        private static T Kontrola<T>(Control forma, string ime) where T : Control
        {
            return (T)forma.Controls.Find(ime, true)[0];
        }

        private static ToolStripMenuItem Meni(Form forma, string ime)
        {
            // Searches only the direct drop-down items of each top-level menu. Single throws if
            // the name is missing or appears twice.
            return forma.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).Single(m => m.Name == ime);
        }

        private static string Demo(string tabela)
        {
            // The demo database name is quoted with backticks so it works as a schema qualifier in
            // raw SQL.
            return "`" + Baza.DemoBaza + "`." + tabela;
        }

        // ---- Unos_tipa_troska: the caller's part as the cost-types list does it ----

        private static void Unesi(DataRowView red, Action<Unos_tipa_troska> popuni)
        {
            // The form writes only into the DataRowView it is given. Clicking button2 applies the
            // fields to that row, and the caller must then EndEdit and Update the adapter, or
            // nothing reaches the database.
            using (Unos_tipa_troska forma = new Unos_tipa_troska())
            {
                forma.Podaci = red;
                forma.Show(); // Load fills the lists, Shown puts the row into the fields
                // Pumps the queued messages so that Shown has already copied the row into the
                // fields before popuni reads or changes them.
                Application.DoEvents();
                popuni(forma);
                Kontrola<Button>(forma, "button2").PerformClick();
                forma.Close();
            }
        }

        [Fact]
        public void TipTroskaNovSeUnosiKrozFormuIPozivalacGaSnima()
        {
            Baza.Pripremi();
            Baza.Izvrsi("INSERT INTO " + Demo("grupe") + " (Naziv) VALUES ('Režija')");
            // Takes the largest idGrupe as the group just inserted, which holds as long as nothing
            // else inserts into grupe meanwhile.
            uint grupa = Convert.ToUInt32(Baza.Skalar("SELECT MAX(idGrupe) FROM " + Demo("grupe")));

            DataSetCRStampe ds = new DataSetCRStampe();
            tipovi_troskaTableAdapter adapter = new tipovi_troskaTableAdapter();
            adapter.Fill(ds.tipovi_troska);
            // AddNew puts the row into edit state on the view. It becomes part of the table only
            // at EndEdit, after the form has filled it.
            DataRowView novi = ds.tipovi_troska.DefaultView.AddNew();
            novi["idTipovi_troska"] = 0u; // placeholder: an unsigned key is no DataTable auto-increment; MySQL gives the id, the reload shows it
            string opis = null;
            Unesi(novi, forma =>
            {
                Assert.Equal("Unos tipa troška", forma.Text);
                Assert.Equal("Visa stopa 20%", Kontrola<ComboBox>(forma, "comboBox3").Text); // preset rate
                Kontrola<ComboBox>(forma, "comboBox1").SelectedValue = grupa;
                // Choosing account 513 makes the form offer that account's name in textBox1, which
                // is checked next and then overwritten with "Gorivo".
                Kontrola<ComboBox>(forma, "comboBox2").SelectedValue = "513";
                Assert.Equal("Troskovi goriva i energije", Kontrola<TextBox>(forma, "textBox1").Text); // offered name
                Kontrola<CheckBox>(forma, "checkBox1").Checked = true;
                Kontrola<TextBox>(forma, "textBox1").Text = "Gorivo";
                opis = Kontrola<RichTextBox>(forma, "richTextBox1").Text;
            });
            // The description is composed by the form from name, account with its name, rate with
            // "i odbija se" when the deduction box is ticked, and group. The expected string pins
            // the exact separators and spacing.
            Assert.Equal("Gorivo ; 513 Troskovi goriva i energije ; Visa stopa 20% i odbija se ;Režija", opis);
            novi.EndEdit();
            // Update sends the committed new row as an INSERT. The 0 placeholder key is not the
            // stored id, so the table is reloaded below.
            adapter.Update(ds.tipovi_troska);

            // A fresh table is filled so the row carries the id MySQL assigned and the values
            // exactly as stored.
            DataTable ponovo = new DataTable();
            adapter.Fill(ponovo);
            DataRow red = ponovo.Rows.Cast<DataRow>().Single(r => r["Naziv"].ToString() == "Gorivo");
            Assert.Equal(grupa, Convert.ToUInt32(red["idGrupa"]));
            Assert.Equal("513", red["Konto"]);
            // The preset rate shown as "Visa stopa 20%" is stored as idPDV 3.
            Assert.Equal(3u, Convert.ToUInt32(red["idPDV"]));
            Assert.True(Convert.ToBoolean(red["PDV_se_odbija"]));
            Assert.Equal(opis, red["Opis"]);

            // Edit: the form shows the stored row; a new rate is saved.
            DataRowView postojeci = ponovo.DefaultView[ponovo.Rows.IndexOf(red)];
            Unesi(postojeci, forma =>
            {
                Assert.Equal("Izmena tipa troška", forma.Text);
                Assert.Equal(grupa, Kontrola<ComboBox>(forma, "comboBox1").SelectedValue);
                Assert.Equal("513", Kontrola<ComboBox>(forma, "comboBox2").SelectedValue);
                Assert.True(Kontrola<CheckBox>(forma, "checkBox1").Checked);
                Assert.Equal("Gorivo", Kontrola<TextBox>(forma, "textBox1").Text);
                Assert.Equal(opis, Kontrola<RichTextBox>(forma, "richTextBox1").Text);
                // Rate 2 is the one the saved description below spells as "Niza stopa 10%", so the
                // description is rebuilt on edit, not just the rate id.
                Kontrola<ComboBox>(forma, "comboBox3").SelectedValue = 2u;
            });
            // The edit reaches the database only through EndEdit plus Update on the reloaded
            // table, exactly as for the new row.
            postojeci.EndEdit();
            adapter.Update(ponovo);
            Assert.Equal(2u, Convert.ToUInt32(Baza.Skalar("SELECT idPDV FROM " + Demo("tipovi_troska") + " WHERE Naziv = 'Gorivo'")));
            Assert.Equal("Gorivo ; 513 Troskovi goriva i energije ; Niza stopa 10% i odbija se ;Režija",
                Baza.Skalar("SELECT Opis FROM " + Demo("tipovi_troska") + " WHERE Naziv = 'Gorivo'"));
        }

        // ---- SifrarniciKontoPlanZaVirmane ----

        private static DataGridView OtvoriKontniPlan(Form forma)
        {
            forma.Show(); // Load starts the background load
            DataGridView grid = Kontrola<DataGridView>(forma, "dataGridViewKontniPlan");
            // Waits up to 20 seconds, pumping messages every 10 ms, for the background load to
            // bind the grid. NotNull then fails the test instead of hanging if it never does.
            DateTime rok = DateTime.Now.AddSeconds(20);
            while (grid.DataSource == null && DateTime.Now < rok)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.NotNull(grid.DataSource);
            return grid;
        }

        private static DataGridViewRow Red(DataGridView grid, string konto)
        {
            // Single fails if the account is missing from the grid or shown twice.
            return grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Konto"].Value.ToString() == konto);
        }

        [Fact]
        public void KontniPlanZaVirmaneMenjaRacunKontaSaAnalitikom()
        {
            Baza.Pripremi();
            // Both accounts get analytics and chart entries, but with different Tabela values.
            // Only 2411 is expected in the grid, so the form filters on the analytics kind.
            Baza.Izvrsi("INSERT INTO " + Demo("analitike") + " (Konto, Tabela) VALUES ('2411', 2), ('2419', 1);"
                + "INSERT INTO " + Demo("kontniplan") + " (Konto, Opis) VALUES ('2411', 'Tekući račun kod banke'), ('2419', 'Partner');");
            SynchronizationContext ranije = SynchronizationContext.Current;
            // The form posts work back from its background load. A WinForms synchronization
            // context on the test thread lets that run during DoEvents in OtvoriKontniPlan. The
            // previous context is restored in finally so other tests are unaffected.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                using (SifrarniciKontoPlanZaVirmane forma = new SifrarniciKontoPlanZaVirmane())
                {
                    DataGridView grid = OtvoriKontniPlan(forma);
                    Assert.DoesNotContain(grid.Rows.Cast<DataGridViewRow>(), r => r.Cells["Konto"].Value.ToString() == "2419"); // analytics of another kind
                    DataGridViewRow red = Red(grid, "2411");
                    Assert.Equal("Tekući račun kod banke", red.Cells["Naziv"].Value);
                    // Only the account columns are editable, while the name column is locked.
                    Assert.True(grid.Columns["Racun"].Visible && !grid.Columns["Racun"].ReadOnly);
                    Assert.True(grid.Columns["Naziv"].ReadOnly);
                    red.Cells["Racun"].Value = "160-0000000123456-78";
                    red.Cells["DoznakaRacun"].Value = "Banka Intesa, Novi Sad";
                    Kontrola<Button>(forma, "buttonSnimi").PerformClick();
                    forma.Close();
                }
                Assert.Equal("160-0000000123456-78", Baza.Skalar("SELECT Racun FROM " + Demo("kontniplan") + " WHERE Konto = '2411'"));

                // A second, fresh form proves both values were persisted and are read back from
                // the database, not kept by the first form.
                using (SifrarniciKontoPlanZaVirmane forma = new SifrarniciKontoPlanZaVirmane())
                {
                    DataGridViewRow red = Red(OtvoriKontniPlan(forma), "2411");
                    Assert.Equal("160-0000000123456-78", red.Cells["Racun"].Value);
                    Assert.Equal("Banka Intesa, Novi Sad", red.Cells["DoznakaRacun"].Value);
                    forma.Close();
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(ranije);
            }
        }

        // ---- Porez / Na_teret_radnika ----

        private static void InicijalizujDoprinose()
        {
            // USE is needed because the procedure is called without a schema qualifier. It seeds
            // the doprinosi rows the two tests below filter.
            Baza.Izvrsi("USE `" + Baza.DemoBaza + "`; CALL inicijalizuj_doprinose(1);");
        }

        private static uint[] Prikazani(DataGridView grid)
        {
            // Reads the id from the bound DataRowView. The cast fails if the grid is ever bound to
            // something other than a DataView.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToUInt32(((DataRowView)r.DataBoundItem)["idDoprinosi"])).ToArray();
        }

        [Fact]
        public void PorezPrikazujeSamoPorezFirmeIPamtiIzmenu()
        {
            Baza.Pripremi();
            InicijalizujDoprinose();
            // The first form is opened with an explicit connection string and false, and the
            // second with the parameterless constructor. Both must show the same saved value.
            using (Porez forma = new Porez(Program.ConnectionString, false))
            {
                forma.Show();
                DataGridView grid = Kontrola<DataGridView>(forma, "dataGridView1");
                Assert.Equal("Porez na zarade", forma.Text);
                Assert.Equal(new uint[] { 5 }, Prikazani(grid)); // the only row with idDoprinos_na_teret 3
                Assert.Equal("Porez na zarade", grid.Rows[0].Cells["Naziv"].Value);
                Assert.False(grid.Columns["Sifra_republike"].Visible);
                grid.Rows[0].Cells["Procenat"].Value = 10.5m;
                // Editing the cell alone is not enough: the value is stored only through the
                // meniSnimi menu item.
                Meni(forma, "meniSnimi").PerformClick();
                forma.Close();
            }
            Assert.Equal(10.5m, Convert.ToDecimal(Baza.Skalar("SELECT Procenat FROM " + Demo("doprinosi") + " WHERE idDoprinosi = 5")));
            using (Porez forma = new Porez())
            {
                forma.Show();
                Assert.Equal(10.5m, Convert.ToDecimal(Kontrola<DataGridView>(forma, "dataGridView1").Rows[0].Cells["Procenat"].Value));
                forma.Close();
            }
        }

        [Fact]
        public void NaTeretRadnikaPrikazujeDoprinoseRadnikaPremaOblikuFirme()
        {
            Baza.Pripremi();
            InicijalizujDoprinose();
            // {0} is filled with the organization-form id for each case. The finally block
            // restores 1 so later tests see the firm as before.
            string oblik = "UPDATE norrevex_schema.baze SET idOblik_organizovanosti = {0} WHERE nazivbaze = '" + Baza.DemoBaza + "'";
            try
            {
                // Each case sets the firm's organization form and lists the contribution ids the
                // worker's-share grid must show. Ids 1 and 2 appear in both cases, and the rest
                // differ.
                foreach (var slucaj in new[] { new { Oblik = 1, Redovi = new uint[] { 1, 2, 6 } }, new { Oblik = 2, Redovi = new uint[] { 1, 2, 8, 9 } } })
                {
                    Baza.Izvrsi(string.Format(oblik, slucaj.Oblik));
                    using (Na_teret_radnika forma = new Na_teret_radnika())
                    {
                        forma.Show();
                        // The ids are sorted first, so only which rows are shown is checked, not
                        // their display order.
                        Assert.Equal(slucaj.Redovi, Prikazani(Kontrola<DataGridView>(forma, "dataGridView1")).OrderBy(i => i));
                        forma.Close();
                    }
                }
            }
            finally
            {
                Baza.Izvrsi(string.Format(oblik, 1));
            }
        }
    }
}
