/*
 * These xUnit tests drive the internal-document, bill-of-materials and advance forms of the demo
 * database through reflection, and then check the stored rows with scalar queries. They click tool
 * strip items by field name, type into grid cells and answer dialogs inside Odgovori scopes, whose
 * recorded Dijalozi they compare. Each test calls Pripremi with the session's warehouse, does its
 * work in try, and calls Zavrsi in finally, which disposes every open form and puts the session
 * back on warehouse 2. The IO test goods are shared across tests through static ids, and Pripremi
 * inserts them again whenever their row is gone.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using RMPCSharpMySql.NorrevexUtil.Stampe;
using RMPCSharpMySql.Veleprodaja;
using RMPCSharpMySql.Veleprodaja.Avansi;
using Xunit;

namespace RMPCSharpMySql.Tests
{
    /// <summary>
    /// The internal delivery note and receipt between the demo firm's Veleprodaja (1) and
    /// Maloprodaja (2), the bill of materials from the production warehouse (6), and the
    /// advances. The goods "IO test roba" stand in both warehouses (100 wholesale, 10% VAT; 150
    /// retail).
    /// </summary>
    [Collection("Baza")]
    public class InterniDokumentiTests
    {
        /// <summary>
        /// Ids of the IO test goods: roba1 in warehouse 1 and roba2 in warehouse 2. Both are
        /// static, so later tests reuse the rows the first one inserted, and 0 means they have not
        /// been inserted yet.
        /// </summary>
        private static uint roba1, roba2;

        /// <summary>
        /// Prefixes a USE of the demo schema so unqualified table names resolve there, then
        /// converts the scalar to uint. It is used with "SELECT LAST_INSERT_ID()" after an INSERT
        /// to get the new row's id.
        /// </summary>
        private static uint Id(string upit)
        {
            return Convert.ToUInt32(Baza.Skalar("USE `" + Baza.DemoBaza + "`; " + upit));
        }

        /// <summary>
        /// Returns the raw scalar from the demo schema; callers treat null as "no such row".
        /// </summary>
        private static object Vrednost(string upit)
        {
            return Baza.Skalar("USE `" + Baza.DemoBaza + "`; " + upit);
        }

        private static void Pripremi(uint magacin)
        {
            // Baza.Pripremi runs on every call and before the goods check, so the check sees the
            // database as Baza.Pripremi leaves it.
            Baza.Pripremi();
            // Inserts the goods again when they were never created in this run or their row no
            // longer exists.
            if (roba1 == 0 || Vrednost("SELECT idRoba FROM roba WHERE idRoba = " + roba1) == null)
            {
                // Format slots: {0} wholesale price, {1} retail price, {2} warehouse. The same
                // name is used in both warehouses; roba1 gets 100 wholesale in warehouse 1, and
                // roba2 gets 150 retail in warehouse 2.
                string roba = "INSERT INTO roba (idPDV, idJedinicaMere, SifraRobe, NazivRobe, ProdajnaCena, MaloprodajnaCena, Magacin) VALUES (2, 1, '', 'IO test roba', {0}, {1}, {2}); SELECT LAST_INSERT_ID();";
                roba1 = Id(string.Format(roba, 100, 0, 1));
                roba2 = Id(string.Format(roba, 0, 150, 2));
            }
            // The session is set only after the goods exist, with the warehouse the test works
            // from.
            GlavnaForma.PostaviSesiju(Baza.Prijava, Baza.DemoBaza, magacin, null);
        }

        private static void Zavrsi()
        {
            // ToArray takes a snapshot because disposing a form removes it from
            // Application.OpenForms, and changing that collection while enumerating it would
            // throw.
            foreach (Form forma in Application.OpenForms.Cast<Form>().ToArray())
                forma.Dispose();
            // Leaves the session on warehouse 2 whatever warehouse the test used.
            GlavnaForma.PostaviSesiju(Baza.Prijava, Baza.DemoBaza, 2, null);
        }

        /// <summary>
        /// The stock of goods after both warehouses' stock is worked out again.
        /// </summary>
        private static decimal Stanje(uint idRoba)
        {
            // Runs the stock recount for warehouses 1 and 2 before reading. Tests take their
            // baselines this way, but read KolicinaNaZalihi without a recount after an action, so
            // they check that the form updated the stock itself.
            Baza.Izvrsi("USE `" + Baza.DemoBaza + "`; " + Program.kolicinaNaZalihamaUpdate(1) + "; " + Program.kolicinaNaZalihamaUpdate(2));
            return Convert.ToDecimal(Vrednost("SELECT KolicinaNaZalihi FROM roba WHERE idRoba = " + idRoba));
        }

        private static T Polje<T>(object forma, string ime)
        {
            // Reads a private instance field by name. A wrong name makes GetField return null and
            // the call throw NullReferenceException; a wrong T throws InvalidCastException.
            return (T)forma.GetType().GetField(ime, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(forma);
        }

        private static object Pozovi(object forma, string metoda, params object[] argumenti)
        {
            // Finds a public or private instance method by name and invokes it; event handlers are
            // called this way with an explicit sender and EventArgs.
            return forma.GetType().GetMethod(metoda, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(forma, argumenti);
        }

        private static void Klik(object forma, string stavka)
        {
            // PerformClick raises Click synchronously. DoEvents then pumps queued messages so any
            // work posted by the handler has run before the caller checks.
            Polje<ToolStripItem>(forma, stavka).PerformClick();
            Application.DoEvents();
        }

        private static T Otvori<T>(T forma) where T : Form
        {
            // Show rather than ShowDialog keeps the test running on the same thread; DoEvents lets
            // the messages from showing and loading be processed.
            forma.Show();
            Application.DoEvents();
            return forma;
        }

        private static DataRowView Tekuci(object forma, string povezivanje)
        {
            // The row under the named binding source's current position, cast to DataRowView.
            return (DataRowView)Polje<BindingSource>(forma, povezivanje).Current;
        }

        /// <summary>
        /// A new line with the goods code and quantity typed into it.
        /// </summary>
        private static void Stavka(object forma, string novaStavka, string kolonaSifre, object sifra, decimal kolicina)
        {
            // Adds a line, commits the goods code, and types the quantity without committing it.
            // The caller's next click must take the quantity from the open editor.
            Klik(forma, novaStavka);
            Upisi(forma, kolonaSifre, sifra);
            Upisi(forma, "Kolicina", kolicina, false);
        }

        /// <summary>
        /// Types the value into the last line's cell, as a user does, and leaves the cell (when
        /// zavrsi; else a button is clicked next, with the typed value still in the cell).
        /// </summary>
        private static void Upisi(object forma, string kolona, object vrednost, bool zavrsi = true)
        {
            // Every form used here keeps its line grid in a field named dataGridView2.
            DataGridView stavke = Polje<DataGridView>(forma, "dataGridView2");
            // The last row is the line just added by the new-line button.
            stavke.CurrentCell = stavke.Rows[stavke.Rows.Count - 1].Cells[kolona];
            // BeginEdit(true) opens the cell's editor with its text selected, so the next line
            // replaces the text instead of appending to it.
            stavke.BeginEdit(true);
            // Setting the editor's text only changes the control; the cell value changes once the
            // edit is committed.
            stavke.EditingControl.Text = Convert.ToString(vrednost);
            if (zavrsi)
                stavke.EndEdit();
        }

        private static Action<Form> Odgovor(DialogResult odgovor)
        {
            // Setting DialogResult on a modal form closes it with that result, which answers a
            // question the form asks.
            return f => f.DialogResult = odgovor;
        }

        /// <summary>
        /// An internal note of 3 IO test goods from Veleprodaja to Maloprodaja, saved and posted
        /// (when rasknjizi) with no message while the quantity is still being typed; its id.
        /// </summary>
        private static uint Otpremnica(Interna_otpremnica forma, bool rasknjizi)
        {
            // Starts a new note so the line goes onto a fresh header.
            Klik(forma, "toolStripButtonNova");
            Stavka(forma, "toolStripButtonNovaStaka", "idRoba", roba1, 3);
            using (Odgovori odgovori = new Odgovori())
            {
                // No dialog may appear even though the quantity 3 is still uncommitted, so saving
                // or posting has to commit the open cell edit itself.
                Klik(forma, rasknjizi ? "toolStripButtonZakljucaj" : "toolStripButtonSnimi");
                Assert.Empty(odgovori.Dijalozi);
            }
            // The saved note stays current, so its header id is read from the binding source.
            return Convert.ToUInt32(Tekuci(forma, "PovezivanjeIO")["idZaglavlje"]);
        }

        [Fact]
        public void GlavniProzorNudiInterneDokumenteIAvanse()
        {
            Pripremi(1);
            try
            {
                using (GlavnaForma glavna = new GlavnaForma(null))
                {
                    // PodesiMeni is private and is invoked directly to build the menu on a window
                    // that has not been shown.
                    typeof(GlavnaForma).GetMethod("PodesiMeni", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(glavna, null);
                    ToolStripMenuItem promene = glavna.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(m => m.Text == "Promene");
                    string[] stavke = promene.DropDownItems.Cast<ToolStripItem>().Select(s => s.Text).ToArray();
                    // Assert.Subset checks that the five names are among the menu's items, so the
                    // menu may also hold others. With the session in warehouse 1, the menu texts
                    // name Maloprodaja as the other side.
                    Assert.Subset(stavke.ToHashSet(), new[] { "Interna otpremnica u Maloprodaja", "Interna prijemnica iz Maloprodaja", "Sastavnica", "Primljeni avansi", "Dati avansi" }.ToHashSet());
                    promene.DropDownItems.Cast<ToolStripItem>().Single(s => s.Text == "Interna otpremnica u Maloprodaja").PerformClick();
                    Application.DoEvents();
                    // The click opens exactly one MDI child, which must be an Interna_otpremnica.
                    Form forma = Assert.IsType<Interna_otpremnica>(glavna.MdiChildren.Single());
                    // The form opened from the menu targets warehouse 2 as its receiving
                    // warehouse.
                    Assert.Equal(2u, Polje<uint>(forma, "SifraPrijemnogMagacinaID"));
                    forma.Close();
                }
            }
            finally { Zavrsi(); }
        }

        [Fact]
        public void InternaOtpremnicaPrenosiRobuUPrijemniMagacin()
        {
            Pripremi(1);
            try
            {
                // Baselines are taken after a full recount of both warehouses.
                decimal pre1 = Stanje(roba1), pre2 = Stanje(roba2);
                uint id;
                using (Interna_otpremnica forma = Otvori(new Interna_otpremnica(2, "Maloprodaja")))
                {
                    id = Otpremnica(forma, true);
                    // toolStripButton10 is enabled on a posted note;
                    // RasknjizavanjeOtpremniceTraziPravaISifru shows its handler unposting one.
                    Assert.True(Polje<ToolStripButton>(forma, "toolStripButton10").Enabled);
                    // A posted note refuses new lines.
                    Assert.False(Polje<GridDokumenta>(forma, "dataGridView2").DodajStavku());
                }
                // Its own number and the receiving costing's, the sides' goods and values (3 * 100
                // + 10% VAT here, 3 * 150 with VAT there).
                Assert.Equal("v", Vrednost("SELECT Opis FROM zaglavlje WHERE Status = 1 AND idMagacin = 1 AND idMagacin2 = 2 AND idZaglavlje = " + id));
                // The line stores the receiving warehouse's goods in idRoba2.
                Assert.Equal(roba2, Convert.ToUInt32(Vrednost("SELECT idRoba2 FROM stavke WHERE idZaglavlje = " + id)));
                // 3 × 100 = 300, plus 10% VAT = 330.
                Assert.Equal(330m, Convert.ToDecimal(Vrednost("SELECT ProdajnaVrednost FROM stavke WHERE idZaglavlje = " + id)));
                // NabavnaCena holds the receiving side's retail price, 150.
                Assert.Equal(150m, Convert.ToDecimal(Vrednost("SELECT NabavnaCena FROM stavke WHERE idZaglavlje = " + id)));
                // The header total is the value without VAT, 3 × 100 = 300.
                Assert.Equal(300m, Convert.ToDecimal(Vrednost("SELECT Iznos FROM zaglavlje WHERE idZaglavlje = " + id)));
                Assert.NotEqual(string.Empty, Vrednost("SELECT BrojDokumenta FROM zaglavlje WHERE idZaglavlje = " + id));
                // Read without a recount: posting itself moved 3 out of warehouse 1 and 3 into
                // warehouse 2.
                Assert.Equal(pre1 - 3, Convert.ToDecimal(Vrednost("SELECT KolicinaNaZalihi FROM roba WHERE idRoba = " + roba1)));
                Assert.Equal(pre2 + 3, Convert.ToDecimal(Vrednost("SELECT KolicinaNaZalihi FROM roba WHERE idRoba = " + roba2)));

                // The receiving warehouse's receipt shows it from its side.
                Pripremi(2);
                using (Interna_prijemnica prijem = Otvori(new Interna_prijemnica(1, "Veleprodaja")))
                {
                    BindingSource prijemnice = Polje<BindingSource>(prijem, "PovezivanjeIP");
                    prijemnice.Position = prijemnice.Find("idZaglavlje", id);
                    Application.DoEvents();
                    DataRowView stavka = (DataRowView)Polje<BindingSource>(prijem, "PovezivanjeStavkiIP")[0];
                    // Seen from the receipt, the sides are swapped: idRoba is warehouse 2's goods
                    // and idRoba2 is warehouse 1's.
                    Assert.Equal(roba2, Convert.ToUInt32(stavka["idRoba"]));
                    Assert.Equal(roba1, Convert.ToUInt32(stavka["idRoba2"]));
                    Assert.Equal(150m, Convert.ToDecimal(stavka["ProdajnaCena"]));
                    // 3 × 150 = 450, which already includes VAT.
                    Assert.Equal(450m, Convert.ToDecimal(stavka["ProdajnaVrednost"]));
                    // VAT contained in 450 at 10%: 450 × 10 / 110 = 40.909, rounded to 40.91.
                    Assert.Equal(40.91m, Convert.ToDecimal(stavka["IznosPDV"]));
                    // ProdajnaVrednost2 carries the sending side's value, 330.
                    Assert.Equal(330m, Convert.ToDecimal(stavka["ProdajnaVrednost2"]));
                }
            }
            finally { Zavrsi(); }
        }

        /// <summary>
        /// The report that "Štampa" of the form shows in the print preview.
        /// </summary>
        private static ReportDocument Stampa(Form forma)
        {
            // Stays null if no print preview opens during the click.
            ReportDocument stampa = null;
            // The handler takes the report from the preview window's viewer and closes the window.
            // The handler only applies inside this using scope, which covers the one click.
            using (new Odgovori(f => { stampa = (ReportDocument)((crStampa)f).crystalReportViewer1.ReportSource; f.Close(); }))
                Klik(forma, "toolStripButtonStampaj");
            return stampa;
        }

        [Fact]
        public void InternaOtpremnicaIPrijemnicaSeStampajuSaStavkama()
        {
            Pripremi(1);
            try
            {
                uint id;
                ReportDocument stampa;
                using (Interna_otpremnica forma = Otvori(new Interna_otpremnica(2, "Maloprodaja")))
                {
                    id = Otpremnica(forma, false);
                    stampa = Stampa(forma);
                    // The document-number parameter is built from the number shown in the form's
                    // BrojKalukulacije box.
                    Assert.Equal("INTERNA OTPREMNICA BROJ : " + Polje<TextBox>(forma, "BrojKalukulacije").Text, stampa.ParameterValues["brojDokumenta"]);
                }
                // A note without VAT columns prints with StampaInternaOtpremnicaNEPDV.
                Assert.IsType<Stampe.StampaInternaOtpremnicaNEPDV>(stampa);
                // One report row for the one line of 3.
                DataRow red = Assert.Single(stampa.DataSource.Tables["InternaOtpremnica"].Rows.Cast<DataRow>());
                Assert.Equal(3m, red["Kolicina"]);
                // SifraRobe2 shows the receiving goods' id as text.
                Assert.Equal(roba2.ToString(), red["SifraRobe2"]);
                // The title names the sending and receiving warehouses by name.
                Assert.Equal("Iz magacina: Veleprodaja    u magacin: Maloprodaja", stampa.ParameterValues["NaslovStampe3"]);

                Pripremi(2);
                using (Interna_prijemnica forma = Otvori(new Interna_prijemnica(1, "Veleprodaja")))
                {
                    BindingSource prijemnice = Polje<BindingSource>(forma, "PovezivanjeIP");
                    prijemnice.Position = prijemnice.Find("idZaglavlje", id);
                    Application.DoEvents();
                    // The receipt prints the same note from warehouse 2's side.
                    stampa = Stampa(forma);
                }
                red = Assert.Single(stampa.DataSource.Tables["InternaOtpremnica"].Rows.Cast<DataRow>());
                // On the receipt, SifraRobe is the receiving warehouse's own goods, and the value
                // is the retail 3 × 150 = 450.
                Assert.Equal(roba2.ToString(), red["SifraRobe"]);
                Assert.Equal(450m, red["ProdajnaVrednost"]);
                // The title keeps the note's direction when printed from the receiving side.
                Assert.Equal("Iz magacina: Veleprodaja    u magacin: Maloprodaja", stampa.ParameterValues["NaslovStampe3"]);
            }
            finally { Zavrsi(); }
        }

        /// <summary>
        /// What the list's "Rasknjižena" box of the document id shows.
        /// </summary>
        private static object Rasknjizena(Form forma, string povezivanje, uint id)
        {
            // Uses the binding source's index as the grid row index, so the grid must show rows in
            // the binding source's order. FormattedValue of the check box column is a bool.
            return Polje<DataGridView>(forma, "dataGridView1").Rows[Polje<BindingSource>(forma, povezivanje).Find("idZaglavlje", id)].Cells["Status"].FormattedValue;
        }

        [Fact]
        public void RasknjizenaOtpremnicaJeOznacenaUObaSpiska()
        {
            Pripremi(1);
            try
            {
                uint id;
                using (Interna_otpremnica forma = Otvori(new Interna_otpremnica(2, "Maloprodaja")))
                    id = Otpremnica(forma, true);
                using (Interna_otpremnica forma = Otvori(new Interna_otpremnica(2, "Maloprodaja")))
                    Assert.Equal(true, Rasknjizena(forma, "PovezivanjeIO", id));
                Pripremi(2);
                // The receipt list in warehouse 2 shows the same posted mark for the same header.
                using (Interna_prijemnica forma = Otvori(new Interna_prijemnica(1, "Veleprodaja")))
                    Assert.Equal(true, Rasknjizena(forma, "PovezivanjeIP", id));
            }
            finally { Zavrsi(); }
        }

        [Fact]
        public void RasknjizavanjeOtpremniceTraziPravaISifru()
        {
            Pripremi(1);
            // Qualified with norrevex_schema, so it needs no USE. NOT EXISTS keeps repeated runs
            // from adding the user twice. The user gets Prava 2 and password 'x'.
            Baza.Izvrsi("INSERT INTO norrevex_schema.korisnici (Ime, Sifra, Prava) SELECT 'IO bez prava', 'x', 2 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM norrevex_schema.korisnici WHERE Ime = 'IO bez prava')");
            try
            {
                uint id;
                decimal posle1, posle2;
                using (Interna_otpremnica forma = Otvori(new Interna_otpremnica(2, "Maloprodaja")))
                {
                    // A saved note of 3, then a second line of 2 is added, and posting commits
                    // both: 5 leave warehouse 1.
                    id = Otpremnica(forma, false);
                    Stavka(forma, "toolStripButtonNovaStaka", "idRoba", roba1, 2);
                    Klik(forma, "toolStripButtonZakljucaj");
                }
                // Stock right after posting, the baseline for unposting.
                posle1 = Convert.ToDecimal(Vrednost("SELECT KolicinaNaZalihi FROM roba WHERE idRoba = " + roba1));
                posle2 = Convert.ToDecimal(Vrednost("SELECT KolicinaNaZalihi FROM roba WHERE idRoba = " + roba2));
                // Status comes back as a boolean, so its text is "True" or "False".
                Func<string> status = () => Vrednost("SELECT Status FROM zaglavlje WHERE idZaglavlje = " + id).ToString();

                Program.Korisnik = "IO bez prava";
                using (Interna_otpremnica forma = Otvori(new Interna_otpremnica(2, "Maloprodaja")))
                    Pozovi(forma, "toolStripButton10_Click", new[] { "IO bez prava", Program.Sifra, id.ToString() }, EventArgs.Empty);
                Assert.Equal("True", status());
                Program.Korisnik = "root";
                using (Interna_otpremnica forma = Otvori(new Interna_otpremnica(2, "Maloprodaja")))
                {
                    // root with a wrong password also leaves the note posted.
                    Pozovi(forma, "toolStripButton10_Click", new[] { "root", "pogresna", id.ToString() }, EventArgs.Empty);
                    Assert.Equal("True", status());
                    // root with Program.Sifra unposts the note.
                    Pozovi(forma, "toolStripButton10_Click", new[] { "root", Program.Sifra, id.ToString() }, EventArgs.Empty);
                }
                Assert.Equal("False", status());
                // Unposting returns the 5 pieces: +5 in warehouse 1 and −5 in warehouse 2.
                Assert.Equal(posle1 + 5, Convert.ToDecimal(Vrednost("SELECT KolicinaNaZalihi FROM roba WHERE idRoba = " + roba1)));
                Assert.Equal(posle2 - 5, Convert.ToDecimal(Vrednost("SELECT KolicinaNaZalihi FROM roba WHERE idRoba = " + roba2)));
            }
            finally
            {
                // Restores root even when an assertion failed, so later tests run as root.
                Program.Korisnik = "root";
                Zavrsi();
            }
        }

        [Fact]
        public void OtpremnicaSeBriseSamoPraznaISnimaUJednojTransakciji()
        {
            Pripremi(1);
            // Goods that exist only in warehouse 1, with no goods of the same name in warehouse 2.
            uint bezPara = Id("INSERT INTO roba (idPDV, idJedinicaMere, SifraRobe, NazivRobe, ProdajnaCena, Magacin) VALUES (2, 1, '', 'IO roba bez para', 10, 1); SELECT LAST_INSERT_ID();");
            try
            {
                using (Interna_otpremnica forma = Otvori(new Interna_otpremnica(2, "Maloprodaja")))
                {
                    uint id = Otpremnica(forma, false);
                    string[] poruke;
                    using (Odgovori odgovori = new Odgovori(Odgovor(DialogResult.Yes)))
                    {
                        Klik(forma, "brisanjeOtpremniceToolStripMenuItem");
                        poruke = odgovori.Dijalozi.ToArray();
                    }
                    // A note that still has a line is not deleted, even after a Yes: the question
                    // is followed by an Info message and the header remains.
                    Assert.Equal(new[] { "Brisanje", "Info" }, poruke);
                    Assert.Equal(1L, Convert.ToInt64(Vrednost("SELECT COUNT(*) FROM zaglavlje WHERE idZaglavlje = " + id)));

                    // A line whose goods the receiving warehouse lacks cannot be stored: the
                    // changed number is not stored either.
                    Polje<TextBox>(forma, "BrojKalukulacije").Text = "IO-T";
                    // The line with bezPara goes in with its quantity still uncommitted.
                    Stavka(forma, "toolStripButtonNovaStaka", "idRoba", bezPara, 1);
                    using (new Odgovori())
                        Klik(forma, "toolStripButtonSnimi");
                    // The failed save also rolls back the header's changed number, and the single
                    // line saved earlier is all that remains.
                    Assert.NotEqual("IO-T", Vrednost("SELECT BrojKalkulacijeFakture FROM zaglavlje WHERE idZaglavlje = " + id));
                    Assert.Equal(1L, Convert.ToInt64(Vrednost("SELECT COUNT(*) FROM stavke WHERE idZaglavlje = " + id)));

                    // A new note drops the unsaved changes when asked.
                    using (new Odgovori(Odgovor(DialogResult.No)))
                        Klik(forma, "toolStripButtonNova");
                    uint prazna = Convert.ToUInt32(Tekuci(forma, "PovezivanjeIO")["idZaglavlje"]);
                    using (new Odgovori(Odgovor(DialogResult.Yes)))
                        Klik(forma, "brisanjeOtpremniceToolStripMenuItem");
                    Assert.Equal(0L, Convert.ToInt64(Vrednost("SELECT COUNT(*) FROM zaglavlje WHERE idZaglavlje = " + prazna)));
                }
            }
            finally { Zavrsi(); }
        }

        [Fact]
        public void InternaPrijemnicaSeSnimaRasknjizavaIAzuriraZaliheNaZatvaranju()
        {
            Pripremi(2);
            try
            {
                // Baselines for both sides, after recounts.
                decimal pre2 = Stanje(roba2), pre1 = Stanje(roba1);
                uint id;
                // A listed note of Veleprodaja bears the number the new receipt gets.
                int redniBroj;
                string broj = NorrevexUtil.FunkcijeBaze.NoviBrojKalkulacijeSaInternomDokumentacijom(Program.ConnectionString, string.Empty, 2, "v", "C", string.Empty, false, 2, out redniBroj);
                // Inserted with Status 0, from warehouse 1 to 2, Opis 'v'.
                Baza.Izvrsi("USE `" + Baza.DemoBaza + "`; INSERT INTO zaglavlje (idPoslovniPartner, DatumDokumenta, DatumKnjizenja, DatumPrometaDobara, BrojKalkulacijeFakture, Opis, Status, DatumValute, idMagacin, idMagacin2) VALUES (4, CURDATE(), CURDATE(), CURDATE(), '"
                    + broj + "', 'v', 0, CURDATE(), 1, 2)");
                using (Interna_prijemnica forma = Otvori(new Interna_prijemnica(1, "Veleprodaja")))
                {
                    Klik(forma, "toolStripButtonNova");
                    // The header row exists as soon as Nova is clicked, before any line.
                    id = Convert.ToUInt32(Tekuci(forma, "PovezivanjeIP")["idZaglavlje"]);
                    Stavka(forma, "toolStripButtonNovaStavka", "idRoba", roba2, 2);
                    using (Odgovori odgovori = new Odgovori())
                    {
                        // No dialog appears, even though the listed note has the same number.
                        Klik(forma, "toolStripButtonRasknjizi");
                        Assert.Empty(odgovori.Dijalozi);
                    }
                    // Opis 'C' marks the receipt, going from idMagacin 2 to idMagacin2 1, the
                    // reverse of the note.
                    Assert.Equal("C", Vrednost("SELECT Opis FROM zaglavlje WHERE Status = 1 AND idMagacin = 2 AND idMagacin2 = 1 AND idZaglavlje = " + id));
                    Assert.Equal(roba1, Convert.ToUInt32(Vrednost("SELECT idRoba2 FROM stavke WHERE idZaglavlje = " + id)));
                    // 2 × 150 = 300.
                    Assert.Equal(300m, Convert.ToDecimal(Vrednost("SELECT ProdajnaVrednost FROM stavke WHERE idZaglavlje = " + id)));
                    // Posting the receipt moves stock the opposite way: +2 in warehouse 2 and −2
                    // in warehouse 1.
                    Assert.Equal(pre2 + 2, Convert.ToDecimal(Vrednost("SELECT KolicinaNaZalihi FROM roba WHERE idRoba = " + roba2)));
                    Assert.Equal(pre1 - 2, Convert.ToDecimal(Vrednost("SELECT KolicinaNaZalihi FROM roba WHERE idRoba = " + roba1)));

                    // An empty receipt is deleted.
                    Klik(forma, "toolStripButtonNova");
                    // The empty receipt is the newest 'C' header of warehouse 2, the one Nova just
                    // created.
                    uint prazna = Convert.ToUInt32(Vrednost("SELECT MAX(idZaglavlje) FROM zaglavlje WHERE Opis = 'C' AND idMagacin = 2"));
                    BindingSource prijemnice = Polje<BindingSource>(forma, "PovezivanjeIP");
                    prijemnice.Position = prijemnice.Find("idZaglavlje", prazna);
                    using (new Odgovori(Odgovor(DialogResult.Yes)))
                        Klik(forma, "brisanjePrijemniceToolStripMenuItem");
                    Assert.Equal(0L, Convert.ToInt64(Vrednost("SELECT COUNT(*) FROM zaglavlje WHERE idZaglavlje = " + prazna)));

                    // Closing with a change, saved: the warehouse's stock is worked out again.
                    Baza.Izvrsi("UPDATE `" + Baza.DemoBaza + "`.roba SET KolicinaNaZalihi = -99 WHERE idRoba = " + roba2);
                    prijemnice.Position = prijemnice.Find("idZaglavlje", id);
                    // Editing a header field gives the form a change to save on closing.
                    Tekuci(forma, "PovezivanjeIP")["NapomenaPDV"] = "IO napomena";
                    // OK answers the closing question; the saved note and the restored stock are
                    // then checked.
                    using (new Odgovori(Odgovor(DialogResult.OK)))
                        forma.Close();
                }
                Assert.Equal("IO napomena", Vrednost("SELECT NapomenaPDV FROM zaglavlje WHERE idZaglavlje = " + id));
                Assert.Equal(pre2 + 2, Convert.ToDecimal(Vrednost("SELECT KolicinaNaZalihi FROM roba WHERE idRoba = " + roba2)));
            }
            finally { Zavrsi(); }
        }

        /// <summary>
        /// The production warehouse (6) with a cake; the IO test goods of Veleprodaja are made of
        /// 0.5 kg of its flour (80 wholesale, 10% VAT). Two notes of 4 cakes to Veleprodaja: a
        /// posted one and one not; their ids.
        /// </summary>
        private static uint[] Sastavnice()
        {
            // Warehouse 6 is created once, when it is missing.
            if (Vrednost("SELECT idMagacin FROM magacin WHERE idMagacin = 6") == null)
                Baza.Izvrsi("USE `" + Baza.DemoBaza + "`; INSERT INTO magacin (idMagacin, Naziv, Adresa, Mesto, Tip) VALUES (6, 'Proizvodnja', '', '', 1)");
            // Each call inserts a new cake and flour, so the composition and line point to rows
            // made by this call.
            uint torta = Id("INSERT INTO roba (idPDV, idJedinicaMere, SifraRobe, NazivRobe, ProdajnaCena, Magacin) VALUES (2, 1, '', 'IO torta', 90, 6); SELECT LAST_INSERT_ID();");
            uint brasno = Id("INSERT INTO roba (idPDV, idJedinicaMere, SifraRobe, NazivRobe, ProdajnaCena, Magacin) VALUES (2, 2, '', 'IO brasno', 80, 6); SELECT LAST_INSERT_ID();");
            // Replaces roba1's composition with 0.5 units of the flour per unit.
            Baza.Izvrsi("USE `" + Baza.DemoBaza + "`; DELETE FROM roba_sastoji_se_od WHERE idRoba = " + roba1 + "; INSERT INTO roba_sastoji_se_od (idRoba, idRoba2, Kolicina) VALUES (" + roba1 + ", " + brasno + ", 0.5)");
            uint[] ids = new uint[2];
            for (int i = 0; i < 2; i++)
            {
                // i = 0 gives 'IO-S0' with Status 1 (posted); i = 1 gives 'IO-S1' with Status 0.
                // Both go from warehouse 6 to warehouse 1.
                ids[i] = Id("INSERT INTO zaglavlje (idPoslovniPartner, DatumDokumenta, DatumKnjizenja, DatumPrometaDobara, BrojKalkulacijeFakture, Opis, Status, DatumValute, idMagacin, idMagacin2) VALUES (4, CURDATE(), CURDATE(), CURDATE(), 'IO-S" + i + "', 'v', " + (1 - i) + ", CURDATE(), 6, 1); SELECT LAST_INSERT_ID();");
                // 4 cakes at 90: 360 without VAT, 36 VAT at 10%, 396 in total. idRoba2 is roba1.
                Baza.Izvrsi("USE `" + Baza.DemoBaza + "`; INSERT INTO stavke (idZaglavlje, idRoba, idRoba2, Kolicina, ProdajnaCena, NabavnaCena, ProdajnaVrednost, IznosPDV, ProdajnaVrednostBezPDV) VALUES ("
                    + ids[i] + ", " + torta + ", " + roba1 + ", 4, 90, 100, 396, 36, 360)");
            }
            return ids;
        }

        [Fact]
        public void SastavnicaPokazujeSastavIStampaSamoRasknjizenu()
        {
            Pripremi(1);
            try
            {
                uint[] ids = Sastavnice();
                using (Sastavnica forma = Otvori(new Sastavnica()))
                {
                    BindingSource dokumenti = Polje<BindingSource>(forma, "PovezivanjeIP");
                    dokumenti.Position = dokumenti.Find("idZaglavlje", ids[0]);
                    Application.DoEvents();
                    DataTable sastav = Polje<DataTable>(forma, "roba_TabelaStavkiIP");
                    // The flour is the only composition row.
                    Assert.Equal("IO brasno", Assert.Single(sastav.Rows.Cast<DataRow>())["roba_nazivRobe"]);
                    // 4 units × 0.5 = 2 of flour.
                    Assert.Equal(2m, Convert.ToDecimal(sastav.Rows[0]["roba_kolicina"]));
                    // 2 × 80 = 160, plus 10% VAT = 176.
                    Assert.Equal(176m, Convert.ToDecimal(sastav.Rows[0]["roba_prodajnaVrednost"]));

                    ReportDocument stampa = null;
                    using (new Odgovori(f => { stampa = (ReportDocument)((crStampa)f).crystalReportViewer1.ReportSource; f.Close(); }))
                        Klik(forma, "toolStripButtonStampaj");
                    // A posted bill of materials prints with StampaSastavnice.
                    Assert.IsType<Stampe.StampaSastavnice>(stampa);
                    // The main table has one row for the line: 4 of roba1.
                    DataRow roba = Assert.Single(stampa.DataSource.Tables["InternaOtpremnica"].Rows.Cast<DataRow>());
                    Assert.Equal(4m, roba["Kolicina"]);
                    Assert.Equal(roba1.ToString(), roba["SifraRobe"]);
                    // The first subreport lists the composition, here only the flour.
                    Assert.Equal("IO brasno", Assert.Single(stampa.Subreports[0].DataSource.Tables["InternaSastavnica"].Rows.Cast<DataRow>())["NazivRobe"]);
                    Assert.Equal("SASTAVNICA BROJ : IO-S0", stampa.ParameterValues["brojDokumenta"]);
                    Assert.Equal("Iz magacina: Proizvodnja    u magacin: Veleprodaja", stampa.ParameterValues["NaslovStampe3"]);

                    // Not posted: it is not printed, and its header is saved.
                    dokumenti.Position = dokumenti.Find("idZaglavlje", ids[1]);
                    Application.DoEvents();
                    using (Odgovori odgovori = new Odgovori())
                    {
                        Klik(forma, "toolStripButtonStampaj");
                        // Printing an unposted bill shows one "Obaveštenje..." message and no
                        // preview.
                        Assert.Equal(new[] { "Obaveštenje..." }, odgovori.Dijalozi);
                    }
                    Polje<TextBox>(forma, "BrojKalukulacije").Text = "IO-S9";
                    // Saving stores the header number typed into the box.
                    Klik(forma, "toolStripButtonSnimi");
                    Assert.Equal("IO-S9", Vrednost("SELECT BrojKalkulacijeFakture FROM zaglavlje WHERE idZaglavlje = " + ids[1]));

                    // Filtered to no document, a date change has none to mark edited.
                    dokumenti.Filter = "idZaglavlje = 0";
                    Polje<DateTimePicker>(forma, "DatumFakture").Value = DateTime.Today.AddDays(1);
                }
            }
            finally { Zavrsi(); }
        }

        private static DataRowView NoviAvans(Primljeni forma, uint partner)
        {
            Klik(forma, "toolStripButtonNovi");
            Pozovi(forma, "PronadjiKupca", partner);
            DataRowView avans = Tekuci(forma, "PovezivanjeAvansa");
            // The partner is also written into the current row, since the save reads
            // idPoslovniPartner from it.
            avans["idPoslovniPartner"] = partner;
            return avans;
        }

        private static void StavkaAvansa(Primljeni forma, decimal iznos)
        {
            Klik(forma, "toolStripButton1");
            Upisi(forma, "NazivStavkeAvansa", "IO uplata");
            Upisi(forma, "ProcenatPDV", 20);
            Upisi(forma, "IznosStavkeSaPDV", iznos);
        }

        [Fact]
        public void AvansSeKreiraSaStavkamaZakljucavaIBrise()
        {
            Pripremi(1);
            try
            {
                using (Primljeni forma = Otvori(new Primljeni(false)))
                {
                    Klik(forma, "toolStripButtonNovi");
                    DataRowView avans = Tekuci(forma, "PovezivanjeAvansa");
                    // The header id exists as soon as the advance is created.
                    uint id = Convert.ToUInt32(avans["idZaglavlje"]);
                    StavkaAvansa(forma, 1200);
                    DataRowView stavka = (DataRowView)Polje<BindingSource>(forma, "PovezivanjeStavkiAvansa")[0];
                    // 1200 with 20% VAT: 1200 × 20 / 120 = 200 VAT and 1000 without.
                    Assert.Equal(200m, stavka["IznosPDV"]);
                    Assert.Equal(1000m, stavka["IznosStavkeBezPDV"]);
                    using (Odgovori odgovori = new Odgovori())
                    {
                        // The new advance's partner is the empty one: not saved.
                        Klik(forma, "toolStripButton2");
                        Assert.Equal(new[] { "Upozorenje" }, odgovori.Dijalozi);
                    }
                    // Partner 5 is set both in the form and in the row before the save is retried.
                    Pozovi(forma, "PronadjiKupca", 5u);
                    avans["idPoslovniPartner"] = 5u;
                    Klik(forma, "toolStripButton2");
                    // Opis 'a' marks the advance, stored under warehouse 1.
                    Assert.Equal("a", Vrednost("SELECT Opis FROM zaglavlje WHERE idPoslovniPartner = 5 AND idMagacin = 1 AND idZaglavlje = " + id));
                    // Iznos holds the gross total, 1200.
                    Assert.Equal(1200m, Convert.ToDecimal(Vrednost("SELECT Iznos FROM zaglavlje WHERE idZaglavlje = " + id)));
                    Assert.Equal(200m, Convert.ToDecimal(Vrednost("SELECT IznosPDV FROM stavkeavansa WHERE idZaglavlje = " + id)));

                    // toolStripButton9 toggles posting: the first click sets Status True and
                    // blocks new lines, and the second sets it back to False.
                    Klik(forma, "toolStripButton9");
                    Assert.Equal("True", Vrednost("SELECT Status FROM zaglavlje WHERE idZaglavlje = " + id).ToString());
                    Assert.False(Polje<GridDokumenta>(forma, "dataGridView2").DodajStavku());
                    Klik(forma, "toolStripButton9");
                    Assert.Equal("False", Vrednost("SELECT Status FROM zaglavlje WHERE idZaglavlje = " + id).ToString());

                    using (Odgovori odgovori = new Odgovori(Odgovor(DialogResult.Yes)))
                    {
                        Klik(forma, "brisanjeAvansaToolStripMenuItem");
                        // As with the internal note, an advance with a line is answered with
                        // Brisanje then Info.
                        Assert.Equal(new[] { "Brisanje", "Info" }, odgovori.Dijalozi);
                    }
                    // Its line deleted and saved, it is deleted.
                    using (new Odgovori(Odgovor(DialogResult.Yes)))
                        Klik(forma, "toolStripButton3");
                    Klik(forma, "toolStripButton2");
                    using (new Odgovori(Odgovor(DialogResult.Yes)))
                        Klik(forma, "brisanjeAvansaToolStripMenuItem");
                    Assert.Equal(0L, Convert.ToInt64(Vrednost("SELECT COUNT(*) FROM zaglavlje WHERE idZaglavlje = " + id)));
                }
            }
            finally { Zavrsi(); }
        }

        /// <summary>
        /// In the advances' window the chosen posted advance of the invoice's customer is linked,
        /// or (brisanje) its link removed, and the window closed.
        /// </summary>
        private static Action<Form> Avans(uint avans, bool brisanje)
        {
            // The returned handler works on the advances window that the invoice opens.
            return f =>
            {
                // Selects the given advance in the window's list. DoEvents lets the selection
                // settle before the link or unlink click.
                BindingSource avansi = Polje<BindingSource>(f, "PovezivanjeAvansa");
                avansi.Position = avansi.Find("idZaglavlje", avans);
                Application.DoEvents();
                Klik(f, brisanje ? "brisiPovezanostSaAvansom" : "poveziSaAvansom");
                f.Close();
            };
        }

        /// <summary>
        /// A posted advance (600 with 20% VAT) is linked with a posted invoice of its customer
        /// (1000 and 100 of VAT) from the invoice's context menu, through the advances' window;
        /// the invoice then shows 500 to pay, and its link is removed from the invoice and, once
        /// linked again, from the advances' own window.
        /// </summary>
        [Fact]
        public void AvansSePovezujeSaKonacnimRacunomIRazvezuje()
        {
            Pripremi(1);
            try
            {
                // A posted invoice 'i' for partner 6 in warehouse 1. Its line below is 10 × 100 =
                // 1000 with 100 of VAT.
                uint avans, racun = Id("INSERT INTO zaglavlje (idPoslovniPartner, DatumDokumenta, DatumPrometaDobara, BrojKalkulacijeFakture, Opis, Status, DatumValute, idMagacin, idMagacin2) VALUES (6, CURDATE(), CURDATE(), 'IO-R', 'i', 1, CURDATE(), 1, 1); SELECT LAST_INSERT_ID();");
                Baza.Izvrsi("USE `" + Baza.DemoBaza + "`; INSERT INTO stavke (idZaglavlje, idRoba, idRoba2, Kolicina, ProdajnaCena, CenaSaRabatom, ProdajnaVrednost, IznosPDV, ProdajnaVrednostBezPDV) VALUES ("
                    + racun + ", " + roba1 + ", " + roba1 + ", 10, 100, 100, 1000, 100, 1000)");
                using (Primljeni forma = Otvori(new Primljeni(false)))
                {
                    // An advance of 600 for partner 6, saved and then posted with
                    // toolStripButton9.
                    NoviAvans(forma, 6);
                    avans = Convert.ToUInt32(Tekuci(forma, "PovezivanjeAvansa")["idZaglavlje"]);
                    StavkaAvansa(forma, 600);
                    Klik(forma, "toolStripButton2");
                    Klik(forma, "toolStripButton9");
                }
                // VeleprodajaTests.Pregled captures the parameters of the report printed from the
                // KalkulacijaFakturaSaRabatom table.
                VeleprodajaTests.Pregled pregled = new VeleprodajaTests.Pregled { Tabela = "KalkulacijaFakturaSaRabatom" };
                // The three handlers answer, in order, the advances window on linking, the print
                // preview and the advances window on unlinking.
                using (Odgovori odgovori = new Odgovori(Avans(avans, false), pregled.Odgovor, Avans(avans, true)))
                using (Faktura faktura = Otvori(new Faktura()))
                {
                    BindingSource fakture = Polje<BindingSource>(faktura, "PovezivanjeIzlaznihFaktura");
                    fakture.Position = fakture.Find("idZaglavlje", racun);
                    Application.DoEvents();
                    Klik(faktura, "poveziSaAvansom");
                    // Linking adds a vezaavansa row from the advance to the invoice and writes the
                    // invoice id into the advance's line.
                    Assert.Equal(1L, Convert.ToInt64(Vrednost("SELECT COUNT(*) FROM vezaavansa WHERE idZaglavlje1 = " + avans + " AND idZaglavlje2 = " + racun)));
                    Assert.Equal(racun, Convert.ToUInt32(Vrednost("SELECT idZaglavlje2 FROM stavkeavansa WHERE idZaglavlje = " + avans)));
                    // Row 6 of the summary list shows the amount to pay: 1000 + 100 − 600 = 500,
                    // formatted N2 in the current culture.
                    Assert.Equal((500m).ToString("N2"), Polje<ListView>(faktura, "listView1").Items[6].SubItems[1].Text);
                    Klik(faktura, "toolStripButtonStampa");
                    // The printed report gets Avans 600 and ZaUplatuUkupno 500.
                    Assert.Equal(600m, Convert.ToDecimal(pregled.Parametri["Avans"]));
                    Assert.Equal(500m, Convert.ToDecimal(pregled.Parametri["ZaUplatuUkupno"]));

                    // Unlinking from the invoice removes the vezaavansa row, resets the line's
                    // idZaglavlje2 to 0 and hides groupBox4.
                    Klik(faktura, "brisiPovezanostSaAvansom");
                    Assert.Equal(0L, Convert.ToInt64(Vrednost("SELECT COUNT(*) FROM vezaavansa WHERE idZaglavlje1 = " + avans)));
                    Assert.Equal(0u, Convert.ToUInt32(Vrednost("SELECT idZaglavlje2 FROM stavkeavansa WHERE idZaglavlje = " + avans)));
                    Assert.False(Polje<GroupBox>(faktura, "groupBox4").Visible);
                    // Three dialogs were shown, and each was answered by one of the three
                    // handlers.
                    Assert.Equal(3, odgovori.Dijalozi.Count);
                    Assert.Equal(0, odgovori.Neodgovoreni);
                }

                using (new Odgovori(Avans(avans, false)))
                using (Faktura faktura = Otvori(new Faktura(racun, 0)))
                    Klik(faktura, "poveziSaAvansomToolStripMenuItem");
                Assert.Equal(1L, Convert.ToInt64(Vrednost("SELECT COUNT(*) FROM vezaavansa WHERE idZaglavlje1 = " + avans)));
                using (Primljeni forma = Otvori(new Primljeni(false)))
                {
                    BindingSource avansi = Polje<BindingSource>(forma, "PovezivanjeAvansa");
                    avansi.Position = avansi.Find("idZaglavlje", avans);
                    Application.DoEvents();
                    // The advances window asks before removing the link to the final invoice, and
                    // Yes lets the removal go ahead.
                    using (new Odgovori(Odgovor(DialogResult.Yes)))
                        Klik(forma, "brisiPovezanostSaKonacnimRacunomToolStripMenuItem");
                }
                Assert.Equal(0L, Convert.ToInt64(Vrednost("SELECT COUNT(*) FROM vezaavansa WHERE idZaglavlje1 = " + avans)));
            }
            finally { Zavrsi(); }
        }
    }
}
