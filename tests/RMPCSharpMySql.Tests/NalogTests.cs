/*
 * Tests that drive the Nalog form as a user would, against the demo database, reaching its private
 * controls and methods through reflection. Each test calls Baza.Pripremi, replaces every row of
 * Promene through NoviNalozi and opens the form on one order with Otvori. It answers the modal
 * dialogs that open through Odgovori, using the Unesi and Pritisni actions in the order the
 * dialogs appear. After closing the form, it reads back the stored lines through Stavke or
 * Baza.Skalar. The row indexes asserted follow idPromene order, so they are the order in which
 * lines were saved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace RMPCSharpMySql.Tests
{
    /// <summary>
    /// xUnit does not run tests of the same collection in parallel, which matters here because
    /// every test deletes and refills the same demo tables.
    /// </summary>
    [Collection("Baza")]
    public class NalogTests
    {
        /// <summary>
        /// Quotes only the database name, so Demo("Promene") yields the DemoBaza schema in
        /// backquotes followed by .Promene.
        /// </summary>
        private static string Demo(string tabela)
        {
            return "`" + Baza.DemoBaza + "`." + tabela;
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a mistyped name fails at GetValue, and a
        /// wrong T fails at the cast.
        /// </summary>
        private static T Polje<T>(Nalog nalog, string ime)
        {
            return (T)typeof(Nalog).GetField(ime, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(nalog);
        }

        /// <summary>
        /// An exception thrown inside the invoked method reaches the test wrapped in a
        /// TargetInvocationException.
        /// </summary>
        private static void Pozovi(Nalog nalog, string metoda, params object[] argumenti)
        {
            typeof(Nalog).GetMethod(metoda, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(nalog, argumenti);
        }

        /// <summary>
        /// Find with true searches nested containers too; indexing [0] throws when no control has
        /// that name.
        /// </summary>
        private static Control Nadji(Form forma, string ime)
        {
            return forma.Controls.Find(ime, true)[0];
        }

        /// <summary>
        /// TraziPodatak: types the text and presses "U redu".
        /// </summary>
        private static Action<Form> Unesi(string tekst)
        {
            return f =>
            {
                // Fails the test if the queued answer meets any dialog other than the data prompt,
                // meaning the dialogs came in an unexpected order.
                Assert.IsType<NorrevexUtil.TraziPodatak>(f);
                Nadji(f, "podatak").Text = tekst;
                ((Button)Nadji(f, "OKButton")).PerformClick();
            };
        }

        /// <summary>
        /// A message box: presses its button with this text.
        /// </summary>
        private static Action<Form> Pritisni(string dugme)
        {
            return f =>
            {
                // Mnemonic ampersands are stripped so a button captioned "&Yes" matches "Yes".
                Button b = f.Controls.OfType<Button>().FirstOrDefault(x => x.Text.Replace("&", "") == dugme);
                // With no matching button the dialog is closed as cancelled, so the job continues
                // instead of waiting on it.
                if (b != null)
                    b.PerformClick();
                else
                    f.DialogResult = DialogResult.Cancel;
            };
        }

        /// <summary>
        /// Each argument gives the first five columns as SQL literals; the dates become today and
        /// Rasknjizen 0, e.g. "'100001', '2410', 100.00, 0.00, 'Prva'" is order 100001 with one
        /// 100.00 debit line.
        /// </summary>
        private static void NoviNalozi(params string[] redovi)
        {
            Baza.Izvrsi("DELETE FROM " + Demo("Promene"));
            foreach (string red in redovi)
                Baza.Izvrsi("INSERT INTO " + Demo("Promene") + " (BrojNaloga, Konto, Duguje, Potrazuje, Opis, DatumKnjizenja, DatumDokumenta, Rasknjizen) VALUES (" + red + ", CURDATE(), CURDATE(), 0)");
        }

        private static Nalog Otvori(string brojNaloga)
        {
            Nalog nalog = new Nalog();
            // Show followed by DoEvents lets the form's load handling fill the order list before
            // it is read.
            nalog.Show();
            Application.DoEvents();
            DataGridView nalozi = Polje<DataGridView>(nalog, "dataGridViewBrojNaloga");
            if (brojNaloga != null)
            {
                // Single throws unless exactly one listed order has that number; moving
                // CurrentCell selects it as a click would, and the next DoEvents lets the form
                // load its lines.
                nalozi.CurrentCell = nalozi.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["BrojNaloga"].Value.ToString() == brojNaloga).Cells["BrojNaloga"];
                Application.DoEvents();
            }
            return nalog;
        }

        /// <summary>
        /// Opens its own connection rather than the form's, so it sees only what was actually
        /// written to the database.
        /// </summary>
        private static DataTable Stavke(string brojNaloga)
        {
            DataTable t = new DataTable();
            using (MySql.Data.MySqlClient.MySqlConnection conn = new MySql.Data.MySqlClient.MySqlConnection(Program.ConnectionString))
            {
                // The table name is unqualified and resolves in the connection string's database;
                // ORDER BY idPromene gives the lines in the order they were inserted.
                MySql.Data.MySqlClient.MySqlDataAdapter a = new MySql.Data.MySqlClient.MySqlDataAdapter("SELECT Konto, Opis, Duguje, Potrazuje, DatumDokumenta, DatumValute FROM Promene WHERE BrojNaloga = ?b ORDER BY idPromene", conn);
                a.SelectCommand.Parameters.AddWithValue("?b", brojNaloga);
                // Fill opens and closes the connection itself when it is closed.
                a.Fill(t);
            }
            return t;
        }

        private static string Datoteka(string ime, string sadrzaj)
        {
            // A fresh folder per call lets the file keep the exact name given, which the import
            // reads: "17.txt" becomes the description "Izvod broj 17".
            string folder = Path.Combine(Path.GetTempPath(), "rmp_nalog_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string putanja = Path.Combine(folder, ime);
            File.WriteAllText(putanja, sadrzaj);
            return putanja;
        }

        // ---- the jobs ----

        /// <summary>
        /// Types into a cell as a user does: the cursor onto it, the text in its editing control.
        /// </summary>
        private static void Upisi(DataGridView grid, int red, string kolona, string tekst)
        {
            // BeginEdit(true) opens the cell's editing control with its text selected; EndEdit
            // then commits the text through the grid's usual parsing and events. Writing on
            // NewRowIndex creates a row and moves NewRowIndex down by one.
            grid.CurrentCell = grid.Rows[red].Cells[kolona];
            grid.BeginEdit(true);
            grid.EditingControl.Text = tekst;
            grid.EndEdit();
        }

        [Fact]
        public void NalogMenjaStavkuINoveStavkeDobijajuBrojIIznosZaRavnotezu()
        {
            Baza.Pripremi();
            NoviNalozi("'100001', '2410', 100.00, 0.00, 'Prva'");
            using (Nalog nalog = Otvori("100001"))
            using (Odgovori odgovori = new Odgovori())
            {
                DataGridView grid = Polje<DataGridView>(nalog, "dataGridViewNalog");
                // Grid row counts include the grid's empty row for adding lines.
                Assert.Equal(2, grid.Rows.Count); // the line and the row for a new one

                Upisi(grid, 0, "Opis", "Prva izmenjena");
                // New lines typed into the grid's empty row; the cursor left in it at saving adds none.
                Upisi(grid, grid.NewRowIndex, "Konto", "4350");
                // By now the order is balanced, so this line gets no amount until the 5 typed on
                // the next line.
                Upisi(grid, grid.NewRowIndex, "Konto", "2410");
                // CurrentCell.RowIndex is the line just created, since NewRowIndex has already
                // moved past it.
                Upisi(grid, grid.CurrentCell.RowIndex, "Duguje", "5");
                grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells["Opis"];

                ToolStripButton snimi = Polje<ToolStripButton>(nalog, "toolStripButtonSnimi");
                // The save button is enabled only while there are unsaved edits, and disabled
                // again after a successful save.
                Assert.True(snimi.Enabled);
                snimi.PerformClick();
                Assert.Empty(odgovori.Dijalozi); // no error on saving
                Assert.False(snimi.Enabled);
                nalog.Close();
            }
            DataTable stavke = Stavke("100001");
            Assert.Equal(3, stavke.Rows.Count);
            // Counting the whole table proves nothing was written outside the three lines of this
            // order.
            Assert.Equal(3L, Convert.ToInt64(Baza.Skalar("SELECT COUNT(*) FROM " + Demo("Promene"))));
            Assert.Equal("Prva izmenjena", stavke.Rows[0]["Opis"]);
            Assert.Equal("4350", stavke.Rows[1]["Konto"]);
            Assert.Equal(0.00m, stavke.Rows[1]["Duguje"]);
            Assert.Equal(100.00m, stavke.Rows[1]["Potrazuje"]);
            Assert.Equal("Prva izmenjena", stavke.Rows[1]["Opis"]); // copied from the line above
            Assert.Equal("2410", stavke.Rows[2]["Konto"]);
            Assert.Equal(5.00m, stavke.Rows[2]["Duguje"]);
            Assert.Equal(0.00m, stavke.Rows[2]["Potrazuje"]);
        }

        private static string HalcomRed(string racun, string sifra, string datum, string valuta, long iznosUParama, string naziv, string svrha)
        {
            // A 240-character record of spaces in which each field is written at its fixed offset.
            // CopyTo throws if a field runs past the end.
            char[] red = new string(' ', 240).ToCharArray();
            Action<int, string> upisi = (od, tekst) => tekst.CopyTo(0, red, od, tekst.Length);
            upisi(0, racun);
            upisi(18, sifra);
            upisi(20, datum);
            upisi(66, valuta);
            // The amount is in paras, zero padded to 15 digits: 123456 becomes "000000000123456"
            // and is imported as 1234.56.
            upisi(90, iznosUParama.ToString().PadLeft(15, '0'));
            upisi(106, "RSD");
            upisi(159, naziv);
            upisi(205, svrha);
            return new string(red);
        }

        [Fact]
        public void NalogUvoziHalcomIzvodSaKontomZbirevaKojiKorisnikUnese()
        {
            Baza.Pripremi();
            NoviNalozi("'100001', '2410', 1.00, 1.00, 'Postojeca'");
            // Gives partner 5 a bank account; the first record's account is the same number
            // written as 18 digits without dashes, so the import matches it to partner 5.
            Baza.Izvrsi("DELETE FROM " + Demo("tekuciracun") + " WHERE idPoslovniPartner = 5; INSERT INTO " + Demo("tekuciracun") + " (idPoslovniPartner, BrojTekucegRacuna) VALUES (5, '160-12345-67')");
            string izvod = Datoteka("17.txt",
                HalcomRed("160000000001234567", "20", "05.03.24", "060324", 123456, "Poslovni Partner d.o.o. Novi Sad", "Uplata po racunu 12") + "\r\n" +
                HalcomRed("205000000000999999", "10", "05.03.24", "070324", 10000, "Dobavljac", "Placanje") + "\r\n");

            using (Nalog nalog = Otvori("100001"))
            using (Odgovori odgovori = new Odgovori(Unesi("2411")))
            {
                // Passing the path list straight to the private import skips the file picker.
                Pozovi(nalog, "Uvoz_izvoda", new List<string> { izvod });
                Assert.Equal(new[] { "Promena konta" }, odgovori.Dijalozi);
                Assert.Equal(0, odgovori.Neodgovoreni);
                nalog.Close();
            }
            DataTable stavke = Stavke("100001");
            // The rows are the existing line, the two imported records and one balancing line for
            // each.
            Assert.Equal(5, stavke.Rows.Count);
            // a partner's account: "dp" + its analytic, credit on 204
            Assert.StartsWith("204", stavke.Rows[1]["Konto"].ToString());
            Assert.EndsWith("0005", stavke.Rows[1]["Konto"].ToString());
            Assert.Equal(1234.56m, stavke.Rows[1]["Potrazuje"]);
            // The record dates 05.03.24 and 060324 become 5 and 6 March 2024.
            Assert.Equal(new DateTime(2024, 3, 5), stavke.Rows[1]["DatumDokumenta"]);
            Assert.Equal(new DateTime(2024, 3, 6), stavke.Rows[1]["DatumValute"]);
            // The record with code "10" and no matching partner becomes a debit on 2419, 10000
            // paras = 100.00, described as currency, name and purpose.
            Assert.Equal("2419", stavke.Rows[2]["Konto"]);
            Assert.Equal(100.00m, stavke.Rows[2]["Duguje"]);
            Assert.Equal("RSD, Dobavljac, Placanje", stavke.Rows[2]["Opis"]);
            // the balancing lines on the account typed in
            Assert.Equal("2411", stavke.Rows[3]["Konto"]);
            // The balancing lines come in reverse order: row 3 offsets row 2's debit and row 4
            // offsets row 1's credit.
            Assert.Equal(100.00m, stavke.Rows[3]["Potrazuje"]);
            Assert.Equal("2411", stavke.Rows[4]["Konto"]);
            Assert.Equal(1234.56m, stavke.Rows[4]["Duguje"]);
            Assert.Equal("Izvod broj 17", stavke.Rows[4]["Opis"]);
        }

        /// <summary>
        /// A statement imported into a new order: saved at once, with only its lines.
        /// </summary>
        [Fact]
        public void NalogUvoziIzvodUNoviNalogBezPrazneStavke()
        {
            Baza.Pripremi();
            NoviNalozi("'100001', '2410', 1.00, 1.00, 'Postojeca'");
            string izvod = Datoteka("18.txt",
                HalcomRed("160000000001234567", "20", "05.03.24", "060324", 123456, "Kupac", "Uplata") + "\r\n" +
                HalcomRed("205000000000999999", "10", "05.03.24", "070324", 10000, "Dobavljac", "Placanje") + "\r\n");

            using (Nalog nalog = Otvori("100001"))
            using (Odgovori odgovori = new Odgovori(Unesi("2411")))
            {
                // A new order is created first; the import then goes into it and the order is
                // numbered 100002, the next after 100001.
                Polje<ToolStripButton>(nalog, "toolStripButtonNovNalog").PerformClick();
                Application.DoEvents();
                Pozovi(nalog, "Uvoz_izvoda", new List<string> { izvod });
                Application.DoEvents();
                Assert.Equal(new[] { "Promena konta" }, odgovori.Dijalozi); // no error on saving
                Assert.Equal(5, Polje<DataGridView>(nalog, "dataGridViewNalog").Rows.Count); // its lines and the empty row
                nalog.Close();
            }
            // Four lines, not five, so the grid's empty row was not saved with the imported lines.
            Assert.Equal(4, Stavke("100002").Rows.Count);
        }

        [Fact]
        public void NalogUvoziFXClientIzvodIPostuNaKontoPoste()
        {
            Baza.Pripremi();
            NoviNalozi("'100001', '2410', 1.00, 1.00, 'Postojeca'");
            string izvod = Datoteka("izvod.xml", @"<?xml version=""1.0"" encoding=""utf-8""?>
<stmtrslist><stmtrs><stmtnumber>8</stmtnumber><trnlist>
<stmttrn><dtuser>2024-03-05T10:20:00</dtuser><benefit>debit</benefit><trnamt>250.50</trnamt><payeeinfo><name>JP POSTA ZA SRBIJU</name><city>Beograd</city></payeeinfo><payeeaccountinfo><acctid>200-0000000000001-11</acctid></payeeaccountinfo><purpose>Postarina</purpose></stmttrn>
<stmttrn><dtuser>2024-03-06T09:00:00</dtuser><benefit>credit</benefit><trnamt>1000.00</trnamt><payeeinfo><name>Kupac</name><city>Nis</city></payeeinfo><payeeaccountinfo><acctid>170-0000000000002-22</acctid></payeeaccountinfo><purpose>Uplata</purpose></stmttrn>
</trnlist></stmtrs></stmtrslist>");

            using (Nalog nalog = Otvori("100001"))
            using (Odgovori odgovori = new Odgovori(Unesi("2410"), Unesi("2020122")))
            {
                Pozovi(nalog, "Uvoz_izvoda", new List<string> { izvod });
                Assert.Equal(2, odgovori.Dijalozi.Count);
                Assert.Equal(0, odgovori.Neodgovoreni);
                nalog.Close();
            }
            DataTable stavke = Stavke("100001");
            Assert.Equal(5, stavke.Rows.Count);
            Assert.Equal("2020122", stavke.Rows[1]["Konto"]);
            Assert.Equal(250.50m, stavke.Rows[1]["Duguje"]);
            // The payee account keeps its digits only: "200-0000000000001-11" appears as
            // 200000000000000111.
            Assert.Equal("JP POSTA ZA SRBIJU, Beograd (200000000000000111) (Postarina)", stavke.Rows[1]["Opis"]);
            Assert.Equal("2419", stavke.Rows[2]["Konto"]);
            // The credit transaction goes to 2419 dated by its dtuser, 6 March.
            Assert.Equal(1000.00m, stavke.Rows[2]["Potrazuje"]);
            Assert.Equal(new DateTime(2024, 3, 6), stavke.Rows[2]["DatumDokumenta"]);
            // The statement number 8 from stmtnumber gives "Izvod8" on the balancing lines.
            Assert.Equal("Izvod8", stavke.Rows[3]["Opis"]);
            Assert.Equal(250.50m, stavke.Rows[3]["Potrazuje"]);
            Assert.Equal(1000.00m, stavke.Rows[4]["Duguje"]);
        }

        [Fact]
        public void NalogUvoziMiniMAXTemeljniceKaoNoveNalogeSaPartnerimaIVrstama()
        {
            Baza.Pripremi();
            NoviNalozi("'100001', '2410', 1.00, 1.00, 'Postojeca'");
            // Removing the XY document type makes the second temeljnica's type unknown to the
            // import.
            Baza.Izvrsi("DELETE FROM " + Demo("sifrarnikdokumenta") + " WHERE mM_sifra = 'XY'");
            // Dates are set to the posting date so the temeljnice fall inside the range the import
            // dialog offers by default.
            string danas = Program.DatumKnjizenja.ToString("yyyy-MM-dd");
            string izvod = Datoteka("minimax.xml", @"<?xml version=""1.0"" encoding=""utf-8""?>
<miniMAXUvozKnjigovodstvo>
<Stranke><Stranka><SifraStranke>MM7</SifraStranke><Naziv>Stranka iz miniMAX-a</Naziv></Stranka></Stranke>
<Temeljnice>
<Temeljnica><GlavaTemeljnice><DatumTemeljnice>" + danas + @"T00:00:00</DatumTemeljnice><SifraVrsteTemeljnice>TRD</SifraVrsteTemeljnice><OpisGlaveTemeljnice>Izvod 3</OpisGlaveTemeljnice></GlavaTemeljnice>
<VrsticeTemeljnice>
<VrsticaTemeljnice><SifraKonta>2040</SifraKonta><SifraStranke>MM7</SifraStranke><ZnesekVBremeVDenarniEnoti>500.00</ZnesekVBremeVDenarniEnoti><ZnesekVDobroVDenarniEnoti>0.00</ZnesekVDobroVDenarniEnoti><OpisVrsticeTemeljnice>Faktura kupcu</OpisVrsticeTemeljnice></VrsticaTemeljnice>
<VrsticaTemeljnice><SifraKonta>6040</SifraKonta><ZnesekVBremeVDenarniEnoti>0.00</ZnesekVBremeVDenarniEnoti><ZnesekVDobroVDenarniEnoti>500.00</ZnesekVDobroVDenarniEnoti><OpisVrsticeTemeljnice>Prihod</OpisVrsticeTemeljnice></VrsticaTemeljnice>
</VrsticeTemeljnice></Temeljnica>
<Temeljnica><GlavaTemeljnice><DatumTemeljnice>" + danas + @"T00:00:00</DatumTemeljnice><SifraVrsteTemeljnice>XY</SifraVrsteTemeljnice><OpisGlaveTemeljnice>Nova vrsta</OpisGlaveTemeljnice></GlavaTemeljnice>
<VrsticeTemeljnice>
<VrsticaTemeljnice><SifraKonta>5500</SifraKonta><ZnesekVBremeVDenarniEnoti>20.00</ZnesekVBremeVDenarniEnoti><ZnesekVDobroVDenarniEnoti>0.00</ZnesekVDobroVDenarniEnoti><OpisVrsticeTemeljnice>Trosak</OpisVrsticeTemeljnice></VrsticaTemeljnice>
</VrsticeTemeljnice></Temeljnica>
<Temeljnica><GlavaTemeljnice><DatumTemeljnice>" + danas + @"T00:00:00</DatumTemeljnice><SifraVrsteTemeljnice>OS</SifraVrsteTemeljnice><OpisGlaveTemeljnice>Osnovna sredstva</OpisGlaveTemeljnice></GlavaTemeljnice>
<VrsticeTemeljnice>
<VrsticaTemeljnice><SifraKonta>0220</SifraKonta><ZnesekVBremeVDenarniEnoti>1.00</ZnesekVBremeVDenarniEnoti><ZnesekVDobroVDenarniEnoti>0.00</ZnesekVDobroVDenarniEnoti><OpisVrsticeTemeljnice>OS</OpisVrsticeTemeljnice></VrsticaTemeljnice>
</VrsticeTemeljnice></Temeljnica>
</Temeljnice></miniMAXUvozKnjigovodstvo>");

            using (Nalog nalog = Otvori("100001"))
            using (Odgovori odgovori = new Odgovori(f => ((Button)Nadji(f, "OKButton")).PerformClick()))
            {
                Pozovi(nalog, "Uvoz_izvoda", new List<string> { izvod });
                Assert.Equal(new[] { "Datumski opseg uvoza" }, odgovori.Dijalozi);
                DataTable nalozi = Polje<DataTable>(nalog, "TabelaNaloga");
                // TRD becomes order 100002, and the unknown XY becomes 990001, the first number of
                // new type 99. The OS temeljnica creates no order.
                Assert.Equal(new[] { "100001", "100002", "990001" }, nalozi.Rows.Cast<DataRow>().Select(r => r["BrojNaloga"].ToString()).ToArray());
                nalog.Close();
            }
            uint partner = Convert.ToUInt32(Baza.Skalar("SELECT idPoslovniPartner FROM " + Demo("PoslovniPartner") + " WHERE Sifra = 'MM7'"));
            Assert.Equal("Stranka iz miniMAX-a", Baza.Skalar("SELECT Naziv FROM " + Demo("PoslovniPartner") + " WHERE Sifra = 'MM7'"));
            DataTable stavke = Stavke("100002");
            Assert.Equal(2, stavke.Rows.Count);
            // The partner's account is 204 padded with zeros to the analytic length, then the
            // partner id padded to four digits; id 12 would end in "0012".
            Assert.Equal("204".PadRight(Program.DuzinaAnalitikePoslovnihPartnera, '0') + partner.ToString().PadLeft(4, '0'), stavke.Rows[0]["Konto"]);
            Assert.Equal(500.00m, stavke.Rows[0]["Duguje"]);
            Assert.Equal("Faktura kupcu", stavke.Rows[0]["Opis"]);
            Assert.Equal("6040", stavke.Rows[1]["Konto"]);
            Assert.Equal(1, Stavke("990001").Rows.Count);
            Assert.Equal("XY", Baza.Skalar("SELECT mM_sifra FROM " + Demo("sifrarnikdokumenta") + " WHERE Sifra = '99'"));
            // No line of the OS temeljnica was stored anywhere.
            Assert.Equal(0L, Convert.ToInt64(Baza.Skalar("SELECT COUNT(*) FROM " + Demo("Promene") + " WHERE Konto = '0220'")));
        }

        [Fact]
        public void NalogSpajaNalogSaNalogomIznad()
        {
            Baza.Pripremi();
            NoviNalozi("'500001', '2410', 10.00, 0.00, 'A'", "'500002', '2020', 0.00, 10.00, 'B'");
            using (Nalog nalog = Otvori("500002"))
            using (Odgovori odgovori = new Odgovori(Pritisni("Yes")))
            {
                Polje<ToolStripMenuItem>(nalog, "spajanjeNalogaToolStripMenuItem").PerformClick();
                Assert.Single(odgovori.Dijalozi);
                DataTable nalozi = Polje<DataTable>(nalog, "TabelaNaloga");
                // Merging moved both lines of 500002 into 500001, the order above it, and removed
                // 500002 from the list.
                Assert.Equal(new[] { "500001" }, nalozi.Rows.Cast<DataRow>().Select(r => r["BrojNaloga"].ToString()).ToArray());
                nalog.Close();
            }
            Assert.Equal(2, Stavke("500001").Rows.Count);
            Assert.Equal(0, Stavke("500002").Rows.Count);
        }

        /// <summary>
        /// Only the first order number is opened; the others in the array are not used. The first
        /// dialog takes the typed number and the second, a message box, is closed with OK.
        /// </summary>
        private static string Prenumerisi(string unos, params string[] nalozi)
        {
            using (Nalog nalog = Otvori(nalozi[0]))
            using (Odgovori odgovori = new Odgovori(Unesi(unos), Pritisni("OK")))
            {
                Polje<ToolStripMenuItem>(nalog, "promenaBrojaNalogaToolStripMenuItem").PerformClick();
                Assert.Equal("Promena broja naloga", odgovori.Dijalozi[0]);
                // The new number is read from the binding source's current row, as the form shows
                // it after renumbering.
                string broj = ((DataRowView)Polje<BindingSource>(nalog, "PovezivanjeTabeleNaloga").Current)["BrojNaloga"].ToString();
                nalog.Close();
                return broj;
            }
        }

        [Fact]
        public void NalogMenjaBrojNalogaKojiKorisnikUnese()
        {
            Baza.Pripremi();
            NoviNalozi("'500001', '2410', 10.00, 0.00, 'A'");
            // The dash is not kept: "51-0007" yields 510007, and the line moves with the order.
            Assert.Equal("510007", Prenumerisi("51-0007", "500001"));
            Assert.Equal(1, Stavke("510007").Rows.Count);
            Assert.Equal(0, Stavke("500001").Rows.Count);
        }

        [Theory]
        [InlineData("12345", "120345")]   // three to five digits: the type, then the sequence padded
        [InlineData("1234567", "124567")] // more than six: the type and the last four
        [InlineData("5", "050001")]       // fewer than three: the next free number of that type
        [InlineData("50", "500003")]      // ... after the type's highest, skipping the order itself
        public void NalogNoviBrojNalogaSeDopunjujeIliSkracuje(string unos, string broj)
        {
            Baza.Pripremi();
            // Two type-50 orders exist, so "50" gives 500003 rather than 500002.
            NoviNalozi("'500001', '2410', 10.00, 0.00, 'A'", "'500002', '2410', 10.00, 0.00, 'B'");
            Assert.Equal(broj, Prenumerisi(unos, "500001"));
            // Whatever form the number takes, the order's one line must be found under it.
            Assert.Equal(1, Stavke(broj).Rows.Count);
        }
    }
}
