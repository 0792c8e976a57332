/*
 * Drives the program's stock-count, supplier-return, ledger-export and VAT reports end to end
 * against the demo database and checks the figures they produce. Most tests seed rows with Magacin
 * or Knjizi, then open the real forms or static entry points. Every modal dialog is answered by
 * Odgovori handlers, listed in the order the dialogs are expected to appear, and the last handler
 * usually captures the report or control that dialog shows. Private fields of the forms are
 * reached by reflection through Polje. Seeded rows are removed in finally blocks by Obrisi or
 * Ponisti, and Obrisi also sets the program's current warehouse back to 2.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using RMPCSharpMySql.NorrevexUtil.Stampe;
using Xunit;

namespace RMPCSharpMySql.Tests
{
    /// <summary>
    /// Stock counts on a date, the electronic ledger export, the tax return and the VAT-book recap.
    /// A count runs in a warehouse of its own (the program has no screen that adds one): an item
    /// received 10 at 100 on day 1 and 5 at 120 on day 3, 4 issued on day 3, a service and an item
    /// never received.
    /// </summary>
    [Collection("Baza")]
    public class IzvestajiTests
    {
        /// <summary>
        /// Feb 1 of the current year is day 1 of the seeded movements. Dan.AddDays(2) is day 3,
        /// when both the second receipt and the issue fall.
        /// </summary>
        private static readonly DateTime Dan = new DateTime(DateTime.Today.Year, 2, 1);

        /// <summary>
        /// Runs the statement in the demo database and returns the value of the appended
        /// LAST_INSERT_ID query as a uint. NoviPovracaj also uses it for a plain SELECT whose value
        /// comes first.
        /// </summary>
        private static uint Id(string upit)
        {
            return Convert.ToUInt32(Baza.Skalar("USE `" + Baza.DemoBaza + "`; " + upit + " SELECT LAST_INSERT_ID();"));
        }

        /// <summary>
        /// Seeds a new warehouse of the given type with three items and three documents and makes
        /// it the program's current warehouse. The returned id is what Obrisi needs afterwards.
        /// </summary>
        private static uint Magacin(int tip)
        {
            Baza.Pripremi();
            uint magacin = Id("INSERT INTO magacin (Naziv, Adresa, Mesto, Tip) VALUES ('Popis', '', '', " + tip + ");");
            // {0} is the name, {1} the old code and {2} the item type: 1 for the two goods and 4
            // for the service.
            string roba = "INSERT INTO roba (idPDV, idJedinicaMere, SifraRobe, NazivRobe, Magacin, StaraSifra, idTipRobe) VALUES (1, 1, '', '{0}', " + magacin + ", '{1}', {2});";
            uint artikal = Id(string.Format(roba, "Artikal", "A1", 1));
            uint usluga = Id(string.Format(roba, "Usluga", "U1", 4));
            // This item never appears in a document, so it is the one with no movement.
            Id(string.Format(roba, "Bez prometa", "B1", 1));
            // The same date fills both date columns, and both warehouse columns point at the new
            // warehouse. The Opis letter separates the receipts ('U') from the issue ('i').
            string dokument = "INSERT INTO zaglavlje (idPoslovniPartner, DatumDokumenta, BrojKalkulacijeFakture, Opis, Status, DatumValute, idMagacin, idMagacin2) VALUES (5, '{0:yyyy-MM-dd}', 'POPIS', '{1}', 1, '{0:yyyy-MM-dd}', " + magacin + ", " + magacin + ");";
            string stavka = "INSERT INTO stavke (idZaglavlje, idRoba, idRoba2, Kolicina, NabavnaCena) VALUES ({0}, {1}, {1}, {2}, {3});";
            uint prvi = Id(string.Format(dokument, Dan, "U"));
            // Day 1 receipt of 10 at 100 for the item, plus one service line at 50 on the same
            // document.
            Id(string.Format(stavka, prvi, artikal, 10, 100) + string.Format(stavka, prvi, usluga, 1, 50));
            Id(string.Format(stavka, Id(string.Format(dokument, Dan.AddDays(2), "U")), artikal, 5, 120));
            // Issue of 4 on day 3, so on day 3 the item holds 10 + 5 − 4 = 11.
            Id(string.Format(stavka, Id(string.Format(dokument, Dan.AddDays(2), "i")), artikal, 4, 0));
            // The count dialogs work on the current warehouse, so it must point at the new one
            // before Popis runs.
            Program.SifraMagacina = magacin;
            return magacin;
        }

        private static void Obrisi(uint magacin)
        {
            // Resets the current warehouse before deleting, so later tests do not point at a
            // removed warehouse.
            Program.SifraMagacina = 2;
            // Items are deleted first because they are found through a join on their headers,
            // which the next statement removes. Goods and the warehouse go last.
            Baza.Izvrsi("USE `" + Baza.DemoBaza + "`; DELETE s FROM stavke s JOIN zaglavlje z USING(idZaglavlje) WHERE z.idMagacin = " + magacin
                + "; DELETE FROM zaglavlje WHERE idMagacin = " + magacin + "; DELETE FROM roba WHERE Magacin = " + magacin + "; DELETE FROM magacin WHERE idMagacin = " + magacin + ";");
        }

        /// <summary>
        /// Runs a count through its dialogs: the date dialog gets the day (after its Load), the
        /// options dialog its choices; returns the report the preview showed.
        /// </summary>
        private static ReportDocument Popis(bool materijal, Action<Form> datum, Action<Form> opcije)
        {
            ReportDocument izvestaj = null;
            // Three handlers: the date dialog, the options dialog, then the crStampa preview,
            // whose report source is kept before the preview is closed.
            using (Odgovori odgovori = new Odgovori(
                d => { datum(d); d.DialogResult = DialogResult.OK; },
                d => { opcije(d); d.DialogResult = DialogResult.OK; },
                d => { izvestaj = (ReportDocument)((crStampa)d).crystalReportViewer1.ReportSource; d.Close(); }))
            {
                new Izvestaji.Stampa_popisa_na_dan(materijal).Stampaj();
                // Zero unanswered handlers shows that all three dialogs opened.
                Assert.Equal(0, odgovori.Neodgovoreni);
            }
            return izvestaj;
        }

        /// <summary>
        /// Looks up one line of the count by item name. It returns null when the report left the
        /// item out and throws if the name appears more than once.
        /// </summary>
        private static DataRow Red(ReportDocument izvestaj, string naziv)
        {
            return izvestaj.DataSource.Tables["PopisRobeStavke"].Select("[Naziv robe] = '" + naziv + "'").SingleOrDefault();
        }

        [Fact]
        public void PopisRobeNaDanDajeZalihuTogDana()
        {
            // Type 1 warehouse; the count is run with materijal false.
            uint magacin = Magacin(1);
            try
            {
                Action<Form> saKnjigovodstvenom = d => { ((Izvestaji.Popis_robe_na_dan_Opcije_stampe)d).Lista = false; ((Izvestaji.Popis_robe_na_dan_Opcije_stampe)d).KnjigovodstvenaKolicina = true; };
                // Count on day 2, after the first receipt but before day 3's movements, so the
                // item holds only the 10 received.
                ReportDocument izvestaj = Popis(false, d => ((Izvestaji.PopisRobePitajDatum)d).Datum = Dan.AddDays(1), saKnjigovodstvenom);
                Assert.IsType<Stampe.Popis_na_dan_sa_knjigovodstvenom_kolicinom>(izvestaj);
                Assert.Equal(10m, Red(izvestaj, "Artikal")["Količina"]);
                // An item with no movement is still listed, with zero.
                Assert.Equal(0m, Red(izvestaj, "Bez prometa")["Količina"]);
                // The service is not listed in this count.
                Assert.Null(Red(izvestaj, "Usluga"));
                // The header text carries the date in dd.MM.yyyy. form, e.g. 02.02. followed by
                // the current year.
                Assert.Equal("Popis na dan " + Dan.AddDays(1).ToString("dd.MM.yyyy."), izvestaj.ParameterValues["kojeZaglavlje"]);

                // On day 3 the count includes the second receipt and the issue: 10 + 5 − 4 = 11.
                Assert.Equal(11m, Red(Popis(false, d => ((Izvestaji.PopisRobePitajDatum)d).Datum = Dan.AddDays(2), saKnjigovodstvenom), "Artikal")["Količina"]);
            }
            finally { Obrisi(magacin); }
        }

        [Fact]
        public void PopisMaterijalaSaNabavnomCenomBezNulaSaUslugama()
        {
            // Type 4 warehouse with materijal true, so the materials dialogs are used.
            uint magacin = Magacin(4);
            try
            {
                Action<Form> datum = d =>
                {
                    Repromaterijal.Izvestaji.PopisMaterijalaPitajDatum pitaj = (Repromaterijal.Izvestaji.PopisMaterijalaPitajDatum)d;
                    pitaj.Datum = Dan.AddDays(2);
                    // Leaves out items with zero quantity, so the never-received item disappears.
                    pitaj.NulaKolicine = false;
                    // Keeps services, so the service line shows.
                    pitaj.Usluge = true;
                };
                // Builds the options handler for either price basis: the last purchase price with
                // true, the averaged one with false.
                Func<bool, Action<Form>> nabavna = poslednja => d =>
                {
                    Repromaterijal.Izvestaji.Popis_materijala_dan_Opcije_stampe opcije = (Repromaterijal.Izvestaji.Popis_materijala_dan_Opcije_stampe)d;
                    opcije.Lista = false;
                    opcije.NabavnaCena = true;
                    opcije.NabavnaCenaPoslednja = poslednja;
                };
                ReportDocument izvestaj = Popis(true, datum, nabavna(true));
                Assert.IsType<Stampe.Popis_na_dan_sa_nabavnom_cenom>(izvestaj);
                Assert.Equal(true, izvestaj.ParameterValues["PoslednjaNabavnaCena"]);
                DataRow artikal = Red(izvestaj, "Artikal");
                // The last purchase price is day 3's 120, and the value is 11 × 120 = 1320.
                Assert.Equal(120m, artikal["Nabavna cena"]);
                Assert.Equal(1320m, artikal["Nabavna vrednost"]);
                Assert.NotNull(Red(izvestaj, "Usluga"));
                Assert.Null(Red(izvestaj, "Bez prometa"));

                // The averaged price is (10 × 100 + 5 × 120) / 15 = 1600 / 15 = 106.666…, shown as
                // 106.67.
                Assert.Equal(106.67m, Red(Popis(true, datum, nabavna(false)), "Artikal")["Nabavna cena"]);
            }
            finally { Obrisi(magacin); }
        }

        /// <summary>
        /// A new return in a warehouse of type tip with the count's item (11 in stock), the
        /// partner (unless 0) and one item of the given quantity, not yet saved.
        /// </summary>
        private static Repromaterijal.Ulaz.Povracaj_dobavljacu NoviPovracaj(int tip, uint partner, decimal kolicina, out uint magacin)
        {
            // Reuses the count's seeding, so the returned item has 11 in stock on day 3.
            magacin = Magacin(tip);
            Repromaterijal.Ulaz.Povracaj_dobavljacu forma = new Repromaterijal.Ulaz.Povracaj_dobavljacu();
            // Showing the form and pumping messages once lets its Load run before any field is
            // touched.
            forma.Show();
            Application.DoEvents();
            // No return of this warehouse yet: a date change has no document to mark edited.
            Polje<DateTimePicker>(forma, "DatumFakture").Value = Dan.AddDays(1);
            // Novi starts a new return on the date just set.
            Polje<ToolStripButton>(forma, "toolStripButtonNovi").PerformClick();
            DataTable partneri = Polje<DataTable>(forma, "TabelaPoslovnihPartnera");
            if (partner != 0)
                Polje<ComboBox>(forma, "comboBox1").SelectedIndex = partneri.Rows.IndexOf(partneri.Select("idPoslovniPartner = " + partner)[0]);
            // Adds an item line. Its row is the binding source's current row, filled in below.
            Polje<ToolStripButton>(forma, "toolStripButtonNovaStavka").PerformClick();
            DataRowView stavka = (DataRowView)Polje<BindingSource>(forma, "PovezivanjeStavkiPovracaja").Current;
            stavka["idRoba"] = Id("SELECT idRoba FROM roba WHERE Magacin = " + magacin + " AND NazivRobe = 'Artikal';");
            stavka["Kolicina"] = kolicina;
            stavka["NabavnaCena"] = 100m;
            // The value without VAT is the quantity times the price of 100, e.g. 3 × 100 = 300.
            stavka["ProdajnaVrednostBezPDV"] = kolicina * 100m;
            return forma;
        }

        /// <summary>
        /// Reads one column of the return ('D') in the given warehouse. The LEFT JOIN keeps the
        /// header visible even when it has no items; item columns then come back as DBNull.
        /// </summary>
        private static object Povracaj(uint magacin, string kolona)
        {
            return Baza.Skalar("SELECT " + kolona + " FROM `" + Baza.DemoBaza + "`.zaglavlje z LEFT JOIN `" + Baza.DemoBaza + "`.stavke s USING(idZaglavlje) WHERE z.Opis = 'D' AND z.idMagacin = " + magacin);
        }

        [Fact]
        public void PovracajDobavljacuSeSnimaZakljucanSmanjujeZaliheIStampa()
        {
            // Starting at zero lets the finally block run even if seeding fails before the out
            // value is set.
            uint magacin = 0;
            try
            {
                // Type 1 warehouse, partner 5, returning 3 of the 11 in stock.
                Repromaterijal.Ulaz.Povracaj_dobavljacu forma = NoviPovracaj(1, 5, 3, out magacin);
                ((DataRowView)Polje<BindingSource>(forma, "PovezivanjeStavkiPovracaja").Current)["ZavisniTroskovi"] = 7m;
                ((DataRowView)Polje<BindingSource>(forma, "PovezivanjePovracaja").Current)["Status"] = true;
                // Closing saves the return. The only dialog expected is the saving one, answered
                // OK.
                using (Odgovori odgovori = new Odgovori(d => d.DialogResult = DialogResult.OK))
                {
                    forma.Close();
                    Assert.Equal(new[] { "Snimanje podešavanja" }, odgovori.Dijalozi);
                }
                Assert.True(forma.IsDisposed);
                Assert.Equal(5u, Convert.ToUInt32(Povracaj(magacin, "z.idPoslovniPartner")));
                Assert.Equal(3m, Convert.ToDecimal(Povracaj(magacin, "s.Kolicina")));
                // The form leaves CenaSaRabatom unset.
                Assert.Equal(DBNull.Value, Povracaj(magacin, "s.CenaSaRabatom"));
                // The total is 3 × 100 = 300; the ZavisniTroskovi of 7 set above is not in it.
                Assert.Equal(300m, Convert.ToDecimal(Povracaj(magacin, "z.Iznos")));
                // Stock drops from 11 to 8 after the return of 3.
                Assert.Equal(8m, Convert.ToDecimal(Baza.Skalar("SELECT KolicinaNaZalihi FROM `" + Baza.DemoBaza + "`.roba WHERE NazivRobe = 'Artikal' AND Magacin = " + magacin)));

                // KEPU opens a return at its document and item: locked, printed with its item.
                uint id = Convert.ToUInt32(Povracaj(magacin, "z.idZaglavlje"));
                // Opened with the saved header id and the item id.
                using (forma = new Repromaterijal.Ulaz.Povracaj_dobavljacu(id, Convert.ToUInt32(Povracaj(magacin, "s.idRoba"))))
                {
                    forma.Show();
                    Application.DoEvents();
                    Assert.Equal(id, ((DataRowView)Polje<BindingSource>(forma, "PovezivanjePovracaja").Current)["idZaglavlje"]);
                    // The saved return had Status set, so its item grid is read-only.
                    Assert.True(Polje<DataGridView>(forma, "dataGridView2").ReadOnly);
                    ReportDocument izvestaj = null;
                    // The print button opens a preview; its report is kept and the preview closed.
                    using (Odgovori odgovori = new Odgovori(d => { izvestaj = (ReportDocument)((crStampa)d).crystalReportViewer1.ReportSource; d.Close(); }))
                        Polje<ToolStripButton>(forma, "toolStripButton6").PerformClick();
                    // The report holds only the opened return, with its single item of 3.
                    Assert.Single(izvestaj.DataSource.Tables["zaglavlje"].Rows);
                    Assert.Equal(3m, izvestaj.DataSource.Tables["stavke"].Rows[0]["Kolicina"]);
                    // Nothing changed, so nothing is asked.
                    using (Odgovori odgovori = new Odgovori())
                    {
                        forma.Close();
                        Assert.Empty(odgovori.Dijalozi);
                    }
                }
            }
            finally { Obrisi(magacin); }
        }

        /// <summary>
        /// Without a partner nothing is saved; in a materials warehouse a return of more than the
        /// stock is refused by the database and rolled back; closing then drops the changes.
        /// </summary>
        [Fact]
        public void PovracajBezPartneraIliPrekoZaliheSeNeSnima()
        {
            // Starting at zero lets the finally block run even if seeding fails.
            uint magacin = 0;
            try
            {
                // Type 4 warehouse, no partner, and 20 to return against 11 in stock.
                Repromaterijal.Ulaz.Povracaj_dobavljacu forma = NoviPovracaj(4, 0, 20, out magacin);
                // The handlers answer the two warnings with OK and the closing question with
                // Cancel.
                using (Odgovori odgovori = new Odgovori(d => d.DialogResult = DialogResult.OK, d => d.DialogResult = DialogResult.OK, d => d.DialogResult = DialogResult.Cancel))
                {
                    // Saving with no partner chosen gives a warning.
                    Polje<ToolStripButton>(forma, "toolStripButton4").PerformClick();
                    Assert.Equal(new[] { "Upozorenje" }, odgovori.Dijalozi);
                    // Selects index 1 of the partner list; the check below expects partner 4 to be
                    // stored.
                    Polje<ComboBox>(forma, "comboBox1").SelectedIndex = 1;
                    // The second save is refused because 20 exceeds the 11 in stock, which gives a
                    // second warning.
                    Polje<ToolStripButton>(forma, "toolStripButton4").PerformClick();
                    Assert.Equal("Upozorenje", odgovori.Dijalozi[1]);
                    forma.Close();
                    // Closing asks a third question, answered Cancel, and the form still ends up
                    // disposed.
                    Assert.Equal(3, odgovori.Dijalozi.Count);
                }
                Assert.True(forma.IsDisposed);
                // The header is stored with partner 4, but no item row exists, so the joined item
                // id is DBNull.
                Assert.Equal(4u, Convert.ToUInt32(Povracaj(magacin, "z.idPoslovniPartner")));
                Assert.IsType<DBNull>(Povracaj(magacin, "s.idStavke"));
            }
            finally { Obrisi(magacin); }
        }

        /// <summary>
        /// Kvartal to Kvartal.AddMonths(3).AddDays(-1) runs from January 1 to March 31, 2010, which
        /// contains every posting Knjizi adds.
        /// </summary>
        private static readonly DateTime Kvartal = new DateTime(2010, 1, 1);

        /// <summary>
        /// Posted in February 2010: an issued invoice (document code 40) to a partner with
        /// diacritics in his name, 1000 + 200 VAT, and a received one (30), 500 + 100 VAT; and an
        /// unposted line. The invoice's accounts are among the firm's analytic accounts.
        /// </summary>
        private static void Knjizi()
        {
            Baza.Pripremi();
            // Every invoice number starts with IZV-, which is what Ponisti deletes by. Only the 77
            // line has Rasknjizen 0.
            Baza.Izvrsi("USE `" + Baza.DemoBaza + @"`;
                INSERT INTO poslovnipartner (idPoslovniPartner, Naziv, PIB_JMBG, Prikazi) VALUES (9001, 'Đorđe Šćekić', '999', 1);
                INSERT INTO analitike (Konto, Tabela) VALUES ('202009001', 1), ('6040', 2);
                INSERT INTO promene (Konto, BrojNaloga, DatumKnjizenja, DatumDokumenta, Duguje, Potrazuje, Opis, Rasknjizen, BrojRacuna) VALUES
                    ('202009001', '400001', '2010-02-10', '2010-02-10', 1200, 0, 'IZV faktura', 1, 'IZV-F1'),
                    ('6040', '400001', '2010-02-10', '2010-02-10', 0, 1000, 'IZV faktura', 1, 'IZV-F1'),
                    ('4700', '400001', '2010-02-10', '2010-02-10', 0, 200, 'IZV faktura', 1, 'IZV-F1'),
                    ('433009001', '300001', '2010-02-11', '2010-02-11', 0, 600, 'IZV ulazna', 1, 'IZV-U1'),
                    ('5010', '300001', '2010-02-11', '2010-02-11', 500, 0, 'IZV ulazna', 1, 'IZV-U1'),
                    ('2700', '300001', '2010-02-11', '2010-02-11', 100, 0, 'IZV ulazna', 1, 'IZV-U1'),
                    ('6040', '400002', '2010-02-12', '2010-02-12', 0, 77, 'IZV neproknjizena', 0, 'IZV-N1');");
        }

        /// <summary>
        /// Removes what Knjizi added: the IZV- postings, its two analytic accounts and partner
        /// 9001.
        /// </summary>
        private static void Ponisti()
        {
            Baza.Izvrsi("USE `" + Baza.DemoBaza + @"`; DELETE FROM promene WHERE BrojRacuna LIKE 'IZV-%';
                DELETE FROM analitike WHERE Konto IN ('202009001', '6040'); DELETE FROM poslovnipartner WHERE idPoslovniPartner = 9001;");
        }

        /// <summary>
        /// Reads a non-public instance field by name. A wrong name makes GetField return null, and
        /// the call then throws.
        /// </summary>
        private static T Polje<T>(object forma, string ime)
        {
            return (T)forma.GetType().GetField(ime, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(forma);
        }

        /// <summary>
        /// Fills the from and to dates of an OdDoDatum dialog and confirms it.
        /// </summary>
        private static void Period(Form d, DateTime od, DateTime @do)
        {
            ((NorrevexUtil.OdDoDatum)d).PocetniDatum = od;
            ((NorrevexUtil.OdDoDatum)d).ZavrsniDatum = @do;
            d.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Presses Kreiraj in the export dialog once the answer has returned, so that the folder
        /// dialog it opens is answered in turn; the folder is the one the export starts at.
        /// </summary>
        private static void Kreiraj(Form izvod, string folder)
        {
            // Sets the form's private putanje field to the folder, which the export starts at.
            izvod.GetType().GetField("putanje", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(izvod, folder);
            // BeginInvoke defers the click until this handler has returned. The folder dialog the
            // click opens is then answered by the next handler instead of nesting inside this one.
            izvod.BeginInvoke(new Action(() => Polje<Button>(izvod, "buttonDa").PerformClick()));
        }

        private static string Folder()
        {
            // A fresh folder per test, named with a GUID, so runs never see each other's files.
            // The tests delete it recursively afterwards.
            string folder = Path.Combine(Path.GetTempPath(), "rmp-izvod-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void GlavniProzorNudiIzvestaje()
        {
            Baza.Pripremi();
            using (GlavnaForma glavna = new GlavnaForma(null))
            {
                // The menu is built by the private PodesiMeni, which the test calls itself.
                typeof(GlavnaForma).GetMethod("PodesiMeni", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(glavna, null);
                ToolStripMenuItem izvestaji = glavna.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(m => m.Text == "Izveštaji");
                string[] stavke = izvestaji.DropDownItems.Cast<ToolStripItem>().Select(s => s.Text).ToArray();
                // Only the report and tax items are compared, and their menu order is part of the
                // check.
                Assert.Equal(new[] { "Popis robe na dan", "Elektronski izvod - glavna knjiga", "Elektronski izvod - KIR", "Elektronski izvod - KPR", "Rekapitulacija KPR", "Poreska prijava PPPDV" },
                    stavke.Where(s => s.StartsWith("Popis") || s.StartsWith("Elektronski") || s.Contains("KPR") || s.StartsWith("Poreska")));
                izvestaji.DropDownItems.Cast<ToolStripItem>().Single(s => s.Text == "Poreska prijava PPPDV").PerformClick();
                // Clicking the item opens a Poreska_prijava as the only MDI child. It is closed so
                // the next Single check sees just the return form.
                Assert.IsType<Finansijsko.Izvestaji.Poreska_evidencija.Poreska_prijava>(glavna.MdiChildren.Single()).Close();
                ToolStripMenuItem promene = glavna.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(m => m.Text == "Promene");
                promene.DropDownItems.Cast<ToolStripItem>().Single(s => s.Text == "Povraćaj dobavljaču").PerformClick();
                Assert.IsType<Repromaterijal.Ulaz.Povracaj_dobavljacu>(glavna.MdiChildren.Single()).Close();
            }
        }

        [Fact]
        public void IzvodKIRPiseKnjiguIBrojiZapise()
        {
            Knjizi();
            string folder = Folder();
            try
            {
                string brojZapisa = null;
                // Handlers: the period, Kreiraj in the export dialog, OK for the folder dialog,
                // then the result dialog, whose record-count label is read.
                using (Odgovori odgovori = new Odgovori(
                    d => Period(d, Kvartal, Kvartal.AddMonths(3).AddDays(-1)),
                    d => Kreiraj(d, folder),
                    d => d.DialogResult = DialogResult.OK,
                    d => { brojZapisa = Polje<Label>(d, "labelKIR").Text; d.Close(); }))
                {
                    Izvestaji.Knjige_PDV.Izvod(true);
                    Assert.Equal(0, odgovori.Neodgovoreni);
                }
                string[] redovi = File.ReadAllLines(Path.Combine(folder, "ISPIS OBRAČUNATOG PDV.TXT"));
                // Only the issued invoice gives a line. Its fields are serial 1, the date 10 Feb
                // 2010 as 10022010, its number, an empty field, the partner name with diacritics
                // written in plain Latin letters, tax id 999, and the total with VAT of 1200.00.
                Assert.Equal("1,10022010,IZV-F1,,Djordje Scekic,999,1200.00", string.Join(",", redovi.Single().Split(',').Take(7)));
                Assert.EndsWith("broj zapisa u datoteci : 1", brojZapisa);
            }
            finally
            {
                Ponisti();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void IzvodGlavneKnjigePiseProknjizeneStavkeIPitaPrePrepisivanja()
        {
            Knjizi();
            string folder = Folder();
            try
            {
                string datoteka = Path.Combine(folder, "ISPIS GLAVNE KNJIGE.TXT");
                string[] redovi = null;
                // The first export runs through Kreiraj and the folder OK. The result dialog then
                // reads the file, replaces it with "staro" and exports again. After that come the
                // folder OK, No to the overwrite warning, and closing.
                using (Izvestaji.ElektronskiIzvodPodataka izvod = new Izvestaji.ElektronskiIzvodPodataka("Glavna knjiga", null))
                using (Odgovori odgovori = new Odgovori(
                    d => Kreiraj(d, folder),
                    d => d.DialogResult = DialogResult.OK,
                    d => { redovi = File.ReadAllLines(datoteka); File.WriteAllText(datoteka, "staro"); Kreiraj(d, folder); },
                    d => d.DialogResult = DialogResult.OK,
                    d => d.DialogResult = DialogResult.No,
                    d => d.Close()))
                {
                    izvod.ShowDialog();
                    Assert.Equal(0, odgovori.Neodgovoreni);
                    // The fifth dialog is the overwrite warning.
                    Assert.Equal("Upozorenje...", odgovori.Dijalozi[4]);
                }
                // Answering No leaves the existing file as it was.
                Assert.Equal("staro", File.ReadAllText(datoteka));
                Assert.StartsWith("Konto,Naz konta,Dat knjiz,", redovi[0]);
                // Account codes are padded with spaces, so the prefix test includes one.
                string[] faktura = redovi.Single(r => r.StartsWith("202009001 ")).Split(',');
                Assert.Equal("Djordje Scekic", faktura[1].Trim());
                Assert.Equal("10022010", faktura[2]);
                // Field 7 holds the debit of 1200.
                Assert.Equal("1200", faktura[7].Trim());
                // Account 6040 has a posted 1000 and an unposted 77, and only one line appears, so
                // unposted lines are left out.
                Assert.Single(redovi, r => r.StartsWith("6040 "));
            }
            finally
            {
                Ponisti();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void RekapitulacijaKPRDajeZbiroveKolonaPoNaslovima()
        {
            Knjizi();
            try
            {
                ListView stavke = null;
                using (Odgovori odgovori = new Odgovori(
                    d => Period(d, Kvartal, Kvartal.AddMonths(3).AddDays(-1)),
                    d => { stavke = Polje<ListView>(d, "listView1"); d.Close(); }))
                {
                    Izvestaji.Knjige_PDV.RekapitulacijaKPR();
                    Assert.Equal(0, odgovori.Neodgovoreni);
                }
                ListViewItem naknada = stavke.Items.Cast<ListViewItem>().Single(s => s.Text == "Naknada bez PDV");
                // The expected values go through the same format string, so the check holds under
                // any culture. They are 500 without VAT from the received invoice and 600 with its
                // 100 VAT.
                Assert.Equal(500m.ToString("###,###,##0.00"), naknada.SubItems[1].Text);
                Assert.Equal(600m.ToString("###,###,##0.00"), stavke.Items.Cast<ListViewItem>().Single(s => s.Text == "Ukupna naknada sa PDV-om").SubItems[1].Text);
            }
            finally { Ponisti(); }
        }

        [Fact]
        public void PoreskaPrijavaStampaZbiroveKnjigaZaPeriod()
        {
            Knjizi();
            try
            {
                using (Finansijsko.Izvestaji.Poreska_evidencija.Poreska_prijava prijava = new Finansijsko.Izvestaji.Poreska_evidencija.Poreska_prijava())
                {
                    prijava.Show();
                    ((DateTimePicker)prijava.Controls.Find("dateTimePickerOd", true).Single()).Value = Kvartal;
                    ((DateTimePicker)prijava.Controls.Find("dateTimePickerDo", true).Single()).Value = Kvartal.AddMonths(3).AddDays(-1);
                    ReportDocument izvestaj = null;
                    using (Odgovori odgovori = new Odgovori(d => { izvestaj = (ReportDocument)((crStampa)d).crystalReportViewer1.ReportSource; d.Close(); }))
                    {
                        ((Button)prijava.Controls.Find("buttonStampa", true).Single()).PerformClick();
                        Assert.Equal(0, odgovori.Neodgovoreni);
                    }
                    // The report's period starts where the from-date was set.
                    Assert.Equal(Kvartal, izvestaj.ParameterValues["periodOd"]);
                    DataTable pppdv = izvestaj.DataSource.Tables["PPPDV"];
                    // Row 3 carries the issued invoice: a base of 1000 and VAT of 200.
                    DataRow opsta = pppdv.Select("Red = '3'").Single();
                    Assert.Equal(1000m, opsta["Naknada"]);
                    Assert.Equal(200m, opsta["PDV"]);
                    // Row 8 carries the received invoice's base of 500.
                    Assert.Equal(500m, pppdv.Select("Red = '8'").Single()["Naknada"]);
                    // Row 10's VAT is checked as row 5's VAT minus row 9's.
                    Assert.Equal((decimal)pppdv.Select("Red = '5'").Single()["PDV"] - (decimal)pppdv.Select("Red = '9'").Single()["PDV"], pppdv.Select("Red = '10'").Single()["PDV"]);
                }
            }
            finally { Ponisti(); }
        }
    }
}
