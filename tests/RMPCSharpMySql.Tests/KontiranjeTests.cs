/*
 * Tests the posting-scheme form OsnovnaForma against the demo database. Otvori opens the form for
 * a document letter and a warehouse, Polje reaches its private controls by reflection, and Sema
 * reads back the KontiranjeDokumenata rows saved for a letter and warehouse in Redosled order.
 * Porodica logs into a warehouse, builds the main window's menu, clicks each "Šema kontiranja"
 * entry, and fills and saves the screen it opens through Odgovori. Every test that changes the
 * session logs back into warehouse 2 in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.Kontiranje;
using Xunit;

namespace RMPCSharpMySql.Tests
{
    /// <summary>
    /// Posting schemes (KontiranjeDokumenata): the base form's load and save, and each family of
    /// screens opened from the main window's "Šema kontiranja" menu in a warehouse of its kind.
    /// </summary>
    [Collection("Baza")]
    public class KontiranjeTests
    {
        /// <summary>
        /// Id of the materials warehouse. It is created once and reused while the database still
        /// has it; being static, it lasts across tests in the same process.
        /// </summary>
        private static uint radionica;

        private static T Polje<T>(OsnovnaForma forma, string ime)
        {
            return (T)typeof(OsnovnaForma).GetField(ime, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(forma);
        }

        private static OsnovnaForma Otvori(string opis, uint magacin)
        {
            // The same warehouse is passed for both warehouse parameters, and the connection
            // string gets the demo database appended.
            OsnovnaForma forma = new OsnovnaForma(opis, magacin, magacin, Baza.Prijava.ConnectionString + ";Database=" + Baza.DemoBaza);
            forma.Show();
            Application.DoEvents();
            return forma;
        }

        /// <summary>
        /// BINARY makes the Opis comparison case-sensitive, so rows saved for 'z' and 'Z' stay
        /// apart. Fill opens and closes the connection itself.
        /// </summary>
        private static DataTable Sema(char opis, uint magacin)
        {
            DataTable sema = new DataTable();
            using (MySqlConnection conn = new MySqlConnection(Baza.Prijava.ConnectionString))
                new MySqlDataAdapter("SELECT * FROM `" + Baza.DemoBaza + "`.KontiranjeDokumenata WHERE BINARY Opis = '" + opis + "' AND idMagacin = " + magacin + " ORDER BY Redosled", conn).Fill(sema);
            return sema;
        }

        [Fact]
        public void UcitavaSemuDemoMagacinaSaTekucimStopamaPDV()
        {
            Baza.Pripremi();
            using (OsnovnaForma forma = Otvori("N", 1))
            {
                // After Baza.Pripremi, the form for 'N' in warehouse 1 shows default accounts, VAT
                // labels with the current rates and a title ending in the wholesale name.
                Assert.Equal("1320", Polje<TextBox>(forma, "textBox001d").Text);
                Assert.Equal("1329", Polje<TextBox>(forma, "textBox002p").Text);
                Assert.Equal("PDV po opštoj stopi (20%) :", Polje<Label>(forma, "label005").Text);
                Assert.Equal("PDV pri uvozu po posebnoj stopi (10%) :", Polje<Label>(forma, "label008").Text);
                Assert.EndsWith(" - Veleprodaja", forma.Text);
            }
        }

        /// <summary>
        /// Cancel writes nothing; a save writes the visible rows that have a description or an
        /// account, in order and as typed, with the journal type; reopening shows them, and a
        /// second save replaces them. 'z' and 'Z' are different documents.
        /// </summary>
        [Fact]
        public void SnimaSemuIUcitavaJePonovo()
        {
            Baza.Pripremi();
            // Removes the schemes of documents 13 and 18 in warehouse 2, so both 'z' and 'Z' open
            // with their defaults; the rows saved for 'z' carry 18, as checked below.
            Baza.Izvrsi("DELETE FROM `" + Baza.DemoBaza + "`.KontiranjeDokumenata WHERE idMagacin = 2 AND idDokumenta IN (13, 18)");
            OsnovnaForma forma = Otvori("z", 2);
            Assert.Equal("1320", Polje<TextBox>(forma, "textBox001d").Text);
            Assert.Equal("433_", Polje<TextBox>(forma, "textBox003p").Text);
            Polje<TextBox>(forma, "textBox001d").Text = "x";
            // A typed change followed by Cancel must dispose the form and write no row.
            Polje<Button>(forma, "buttonOdustani").PerformClick();
            Assert.True(forma.IsDisposed);
            Assert.Equal(0, Sema('z', 2).Rows.Count);

            forma = Otvori("z", 2);
            // Row 1's debit gets a typed value, row 3's credit is emptied, and the journal type is
            // set to 6 before saving.
            Polje<TextBox>(forma, "textBox001d").Text = "-1321_";
            Polje<TextBox>(forma, "textBox003p").Text = string.Empty;
            Polje<ComboBox>(forma, "comboBox1").SelectedValue = 6u;
            Polje<Button>(forma, "buttonSnimi").PerformClick();
            DataTable sema = Sema('z', 2);
            // Nine rows are saved, numbered 1 to 9 in Redosled.
            Assert.Equal(Enumerable.Range(1, 9), sema.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["Redosled"])));
            // Every row stores document 18, the journal type 6 chosen in the combo and warehouse 2
            // as the second warehouse.
            Assert.All(sema.Rows.Cast<DataRow>(), r => Assert.Equal(new object[] { 18u, 6u, 2u }, new[] { r["idDokumenta"], r["idSifrarnik"], r["idMagacin2"] }));
            Assert.Equal(new object[] { "Prodajna vrednost robe :", "-1321_", "" }, new[] { sema.Rows[0]["OpisPromene"], sema.Rows[0]["KontoDuguje"], sema.Rows[0]["KontoPotrazuje"] });
            // Row 3's credit is stored empty, as typed, and not replaced by its default.
            Assert.Equal("", sema.Rows[2]["KontoPotrazuje"]);

            using (forma = Otvori("z", 2))
            {
                Assert.Equal("-1321_", Polje<TextBox>(forma, "textBox001d").Text);
                Assert.Equal("", Polje<TextBox>(forma, "textBox003p").Text);
                Assert.Equal(6u, Polje<ComboBox>(forma, "comboBox1").SelectedValue);
                // Saving the reopened scheme again must leave 9 rows, not 18, so a save replaces
                // the earlier rows.
                Polje<Button>(forma, "buttonSnimi").PerformClick();
            }
            Assert.Equal(9, Sema('z', 2).Rows.Count);
            // The uppercase 'Z' scheme is untouched by the 'z' saves and still opens with its
            // default.
            using (forma = Otvori("Z", 2))
                Assert.Equal("1320", Polje<TextBox>(forma, "textBox001d").Text);
        }

        /// <summary>
        /// Opens each screen of the warehouse's kind from the main window's menu, types an account
        /// into row 1 and saves: each screen posts its document type with its own visible rows.
        /// </summary>
        private static void Porodica(uint magacin, params object[] ocekivano)
        {
            // The main window builds its menu for the kind of the warehouse the session is logged
            // into.
            GlavnaForma.PostaviSesiju(Baza.Prijava, Baza.DemoBaza, magacin, null);
            try
            {
                using (GlavnaForma glavna = new GlavnaForma(null))
                {
                    // PodesiMeni is private, so reflection calls it to build the menu without
                    // showing the window.
                    typeof(GlavnaForma).GetMethod("PodesiMeni", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(glavna, null);
                    ToolStripMenuItem meni = glavna.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(m => m.Text == "Šema kontiranja");
                    // ocekivano holds groups of four: menu text, screen type, document letter and
                    // saved row count. The menu must have exactly one entry per group.
                    Assert.Equal(ocekivano.Length / 4, meni.DropDownItems.Count);
                    for (int i = 0; i < ocekivano.Length; i += 4)
                    {
                        // Each screen gets a distinct account, "770", "774", "778" and so on,
                        // since i steps by 4, so a row saved by one screen cannot pass for
                        // another's.
                        string konto = "77" + i;
                        List<Type> otvoreni = new List<Type>();
                        // The handler records each modal form opened, types the account into row 1
                        // and saves.
                        using (Odgovori odgovori = new Odgovori(f =>
                        {
                            otvoreni.Add(f.GetType());
                            Polje<TextBox>((OsnovnaForma)f, "textBox001d").Text = konto;
                            Polje<Button>((OsnovnaForma)f, "buttonSnimi").PerformClick();
                        }))
                            meni.DropDownItems.Cast<ToolStripItem>().Single(s => s.Text == (string)ocekivano[i]).PerformClick();
                        // The click must open exactly one screen, of the expected type.
                        Assert.Equal(new[] { (Type)ocekivano[i + 1] }, otvoreni);
                        DataTable sema = Sema((char)ocekivano[i + 2], magacin);
                        // The saved row count equals the screen's own visible rows, and row 1
                        // carries the account typed into it.
                        Assert.Equal((int)ocekivano[i + 3], sema.Rows.Count);
                        Assert.Equal(konto, sema.Rows[0]["KontoDuguje"]);
                    }
                }
            }
            finally
            {
                // Logs back into warehouse 2, the session the other tests expect.
                GlavnaForma.PostaviSesiju(Baza.Prijava, Baza.DemoBaza, 2, null);
            }
        }

        [Fact]
        public void VeleprodajneSemeIzGlavnogProzora()
        {
            Baza.Pripremi();
            Porodica(1,
                "Fakture", typeof(Veleprodaja.Kontiranje.Fakture), 'i', 14,
                "Kalkulacije", typeof(Veleprodaja.Kontiranje.Kalkulacije), 'U', 14,
                "Primljeni avansi", typeof(Veleprodaja.Kontiranje.PrimljenihAvansa), 'a', 6,
                "Dati avansi", typeof(Veleprodaja.Kontiranje.DatihAvansa), 'b', 6,
                "Početno stanje", typeof(Veleprodaja.Kontiranje.PocetnogStanja), 'P', 9,
                "Interne prijemnice", typeof(Veleprodaja.Kontiranje.InternePrijemnice), 'C', 9,
                "Manjak", typeof(Veleprodaja.Kontiranje.Manjka), 'm', 9);
        }

        [Fact]
        public void FakturaOtvaraSemuFakturaSvogMagacina()
        {
            Baza.Pripremi();
            GlavnaForma.PostaviSesiju(Baza.Prijava, Baza.DemoBaza, 1, null);
            try
            {
                using (Veleprodaja.Faktura faktura = new Veleprodaja.Faktura())
                {
                    List<Type> otvoreni = new List<Type>();
                    // The opened scheme is recorded and closed without saving.
                    using (new Odgovori(f => { otvoreni.Add(f.GetType()); f.Close(); }))
                        ((ToolStripMenuItem)typeof(Veleprodaja.Faktura).GetField("kontiranjeDokumenataToolStripMenuItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(faktura)).PerformClick();
                    Assert.Equal(new[] { typeof(Veleprodaja.Kontiranje.Fakture) }, otvoreni);
                }
            }
            finally
            {
                GlavnaForma.PostaviSesiju(Baza.Prijava, Baza.DemoBaza, 2, null);
            }
        }

        [Fact]
        public void MaloprodajneSemeIzGlavnogProzora()
        {
            Baza.Pripremi();
            Porodica(2,
                "Fakture", typeof(Maloprodaja.Kontiranje.Fakture), 'i', 7,
                "Kalkulacije", typeof(Maloprodaja.Kontiranje.Kalkulacije), 'U', 10,
                "Kalkulacije internih otpremnica", typeof(Maloprodaja.Kontiranje.IO_Kalkulacije), 'v', 4,
                "Nivelacije", typeof(Maloprodaja.Kontiranje.Nivelacije), 'N', 2,
                "Prijemnice", typeof(Maloprodaja.Kontiranje.Prijemnice), 'C', 9,
                "Primljeni avansi", typeof(Maloprodaja.Kontiranje.PrimljenihAvansa), 'a', 6,
                "Dati avansi", typeof(Maloprodaja.Kontiranje.DatihAvansa), 'b', 6,
                "Unos dnevnog pazara", typeof(Maloprodaja.Kontiranje.UnosaDnevnogPazara), 't', 9,
                "Uplate dnevnog pazara", typeof(Maloprodaja.Kontiranje.UplateDnevnogPazara), 'z', 9,
                "Prihodi", typeof(Maloprodaja.Kontiranje.Prihoda), 'r', 9);
        }

        /// <summary>
        /// The program has no screen that adds a warehouse, so the test adds one for materials
        /// (magacin.Tip 4).
        /// </summary>
        [Fact]
        public void SemeRepromaterijalaIzGlavnogProzora()
        {
            Baza.Pripremi();
            // A new materials warehouse (Tip 4) is inserted unless the remembered id still exists;
            // USE lets the insert name its table without the database.
            if (radionica == 0 || Baza.Skalar("SELECT idMagacin FROM `" + Baza.DemoBaza + "`.magacin WHERE idMagacin = " + radionica) == null)
                radionica = Convert.ToUInt32(Baza.Skalar("USE `" + Baza.DemoBaza + "`; INSERT INTO magacin (Naziv, Adresa, Mesto, Tip) VALUES ('Radionica', '', '', 4); SELECT LAST_INSERT_ID();"));
            Porodica(radionica,
                "Fakture", typeof(Repromaterijal.Servis.Kontiranje.Fakture), 'i', 14,
                "Kalkulacije", typeof(Repromaterijal.Servis.Kontiranje.Kalkulacije), 'U', 14,
                "Početno stanje", typeof(Repromaterijal.Servis.Kontiranje.PocetnogStanja), 'P', 9,
                "Interne prijemnice", typeof(Repromaterijal.Servis.Kontiranje.InternePrijemnice), 'C', 9,
                "Manjak", typeof(Repromaterijal.Servis.Kontiranje.Manjka), 'm', 9);
        }
    }
}
