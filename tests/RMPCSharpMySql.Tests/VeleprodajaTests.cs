/*
 * Drives the wholesale costing, invoice and delivery-note forms through their toolbar buttons,
 * menus, grids and dialogs, then checks the database rows, stock figures and print previews those
 * actions leave behind. Each test calls Sesija before its try block and Zavrsi in its finally
 * block, and several also delete the rows they inserted so the later tests of the shared "Baza"
 * collection don't meet them. Private controls are reached by field name through Polje, clicked
 * through Klik and filled through Unesi, each followed by Application.DoEvents so queued window
 * messages run before the next step. Modal dialogs get the answers passed to Odgovori, and the
 * dialog titles it gathers are asserted at the end in the same order as those answers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using RMPCSharpMySql.NorrevexUtil;
using RMPCSharpMySql.NorrevexUtil.Stampe;
using RMPCSharpMySql.Veleprodaja;
using Xunit;

namespace RMPCSharpMySql.Tests
{
    /// <summary>
    /// The wholesale documents in the demo firm's wholesale warehouse (1): costings, invoices
    /// and delivery notes, driven through their menus and grids as a user does. The demo goods
    /// there: 1 "Demo roba" (VAT 0%, price 50), 2 "Druga demo roba" (10%, price 10), 3 a service;
    /// partner 5 "Poslovni Partner" (PIB 1234567890).
    /// </summary>
    [Collection("Baza")]
    public class VeleprodajaTests
    {
        /// <summary>
        /// Prefix for table names: the demo database name in backticks followed by a dot, so Baza_
        /// + "roba" names that database's table in full whatever database the connection is using
        /// at the time.
        /// </summary>
        internal static string Baza_ { get { return "`" + Baza.DemoBaza + "`."; } }

        /// <summary>
        /// Prepares the database through Baza.Pripremi and opens the session on the demo database
        /// with 1 as the third argument; every test calls it before its try block.
        /// </summary>
        internal static void Sesija()
        {
            Baza.Pripremi();
            GlavnaForma.PostaviSesiju(Baza.Prijava, Baza.DemoBaza, 1, null);
        }

        /// <summary>
        /// Sets the session again with 2 in place of 1; the tests call it from finally, so it runs
        /// whether the test passed or threw.
        /// </summary>
        internal static void Zavrsi()
        {
            GlavnaForma.PostaviSesiju(Baza.Prijava, Baza.DemoBaza, 2, null);
        }

        /// <summary>
        /// Reads an instance field, public or not, by its exact name, starting at the object's own
        /// type and stepping through its base types. The walk is needed because GetField on a
        /// derived type does not return private fields declared in a base class. A name found on no
        /// type throws MissingFieldException, and a field of another type throws
        /// InvalidCastException at the cast.
        /// </summary>
        internal static T Polje<T>(object forma, string ime)
        {
            for (Type t = forma.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo polje = t.GetField(ime, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (polje != null)
                    return (T)polje.GetValue(forma);
            }
            throw new MissingFieldException(ime);
        }

        /// <summary>
        /// Clicks a toolbar button or menu item found by its field name, as a user would, then
        /// pumps the message queue so work the click posted has run before the test reads the
        /// result.
        /// </summary>
        internal static void Klik(object forma, string ime)
        {
            Polje<ToolStripItem>(forma, ime).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Shows the form modelessly and pumps messages so its Load handler and first layout have
        /// run; it returns the same form, so the call fits inside a using statement.
        /// </summary>
        internal static T Otvori<T>(T forma) where T : Form
        {
            forma.Show();
            Application.DoEvents();
            return forma;
        }

        /// <summary>
        /// Types a value into a cell, as the user does, and leaves it.
        /// </summary>
        internal static void Unesi(DataGridView grid, int red, string kolona, object vrednost)
        {
            grid.Focus();
            // Moving CurrentCell ends any edit still open on the previous cell and raises the
            // enter events of the new one.
            grid.CurrentCell = grid.Rows[red].Cells[kolona];
            // BeginEdit(true) creates the editing control with its text selected, so the next line
            // replaces the whole cell text; on a read-only cell it fails, EditingControl stays
            // null and the next line throws.
            grid.BeginEdit(true);
            // The value is written as text in the current culture, so a decimal such as 4.8
            // carries the culture's own separator and parses back through the grid the same way a
            // typed value would.
            grid.EditingControl.Text = Convert.ToString(vrednost, System.Globalization.CultureInfo.CurrentCulture);
            // Marking the cell dirty makes EndEdit push the typed text into the cell value and
            // raise the grid's validation and value-changed events, where the forms' own handlers
            // run.
            grid.NotifyCurrentCellDirty(true);
            grid.EndEdit();
            Application.DoEvents();
        }

        /// <summary>
        /// A new line (the form's "Nova stavka" command) with goods code and the given cells.
        /// </summary>
        internal static void Stavka(Form forma, string grid, string novaStavka, params object[] vrednosti)
        {
            // The new-line command must leave the current cell on the row it added, because the
            // row index is taken from CurrentCell right after it.
            Klik(forma, novaStavka);
            DataGridView stavke = Polje<DataGridView>(forma, grid);
            int red = stavke.CurrentCell.RowIndex;
            // Values come in pairs of column name and value, each entered and committed before the
            // next: ("idRoba", "1", "Kolicina", 10) types goods code 1, then quantity 10 on the
            // same row. An odd count throws IndexOutOfRangeException at the last pair.
            for (int i = 0; i < vrednosti.Length; i += 2)
                Unesi(stavke, red, (string)vrednosti[i], vrednosti[i + 1]);
        }

        internal static void Kupac(ComboBox kupac, string naziv)
        {
            // FindStringExact returns -1 when no item matches, and SelectedIndex -1 clears the
            // selection rather than failing, so a misspelled name leaves the combo box empty.
            kupac.SelectedIndex = kupac.FindStringExact(naziv);
            Application.DoEvents();
        }

        internal static decimal Zaliha(uint idRoba)
        {
            // The tests read this before and after an action and compare the two; a NULL stock
            // value would make Convert.ToDecimal throw.
            return Convert.ToDecimal(Baza.Skalar("SELECT KolicinaNaZalihi FROM " + Baza_ + "roba WHERE idRoba = " + idRoba));
        }

        private static void AzurirajZalihe()
        {
            // Recalculates stock with the SQL built by Program.kolicinaNaZalihamaUpdate(1); the
            // USE statement runs first in the same batch so that SQL's unqualified table names
            // resolve in the demo database. Tests call it before taking the baseline stock, so
            // later comparisons start from recalculated figures.
            Baza.Izvrsi("USE `" + Baza.DemoBaza + "`; " + Program.kolicinaNaZalihamaUpdate(1));
        }

        internal static object Zaglavlje(string kolona, uint id)
        {
            // kolona goes into the SQL as text, so it must be a plain column name. After a delete
            // the tests expect null here, since no row matches.
            return Baza.Skalar("SELECT " + kolona + " FROM " + Baza_ + "zaglavlje WHERE idZaglavlje = " + id);
        }

        /// <summary>
        /// The print preview a job shows: its report's parameters and the rows of its table
        /// Tabela, taken by Odgovor (an answer for Odgovori) before it closes the preview.
        /// </summary>
        internal sealed class Pregled
        {
            /// <summary>
            /// Name of the DataTable in the report's data source whose rows are counted.
            /// </summary>
            public string Tabela;
            public IDictionary<string, object> Parametri;
            /// <summary>
            /// Stays -1 until the preview is answered, so a preview that never opened fails any
            /// assert expecting a count such as 2.
            /// </summary>
            public int Redova = -1;

            /// <summary>
            /// Passed to Odgovori as the answer to the print preview dialog.
            /// </summary>
            public void Odgovor(Form prikaz)
            {
                // The preview must be a crStampa form; the report is taken from its viewer's
                // ReportSource.
                ReportDocument izvestaj = (ReportDocument)((crStampa)prikaz).crystalReportViewer1.ReportSource;
                // Copied into a dictionary of its own, so the asserts read the parameters after
                // the preview has closed.
                Parametri = new Dictionary<string, object>(izvestaj.ParameterValues);
                Redova = izvestaj.DataSource.Tables[Tabela].Rows.Count;
                // OK closes the modal preview, so the print command returns control to the test.
                prikaz.DialogResult = DialogResult.OK;
            }
        }

        [Fact]
        public void GlavniProzorNudiDokumenteUMagacinuVeleprodaje()
        {
            Sesija();
            try
            {
                using (GlavnaForma glavna = new GlavnaForma(null))
                {
                    // PodesiMeni is private and is called through reflection to build the menu on
                    // a main window that is never shown.
                    typeof(GlavnaForma).GetMethod("PodesiMeni", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(glavna, null);
                    // Single throws unless exactly one top-level item reads "Promene"; the lookup
                    // of each subitem below works the same way.
                    ToolStripMenuItem promene = glavna.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(m => m.Text == "Promene");
                    foreach (string stavka in new[] { "Kalkulacije", "Fakture", "Otpremnice" })
                        promene.DropDownItems.Cast<ToolStripItem>().Single(s => s.Text == stavka).PerformClick();
                    // Each of the three commands opened its own MDI child, and the assert expects
                    // them in click order.
                    Assert.Equal(new[] { typeof(Kalkulacija), typeof(Faktura), typeof(Otpremnica) }, glavna.MdiChildren.Select(f => f.GetType()));
                    // The children are closed before the main window is disposed.
                    foreach (Form forma in glavna.MdiChildren)
                        forma.Close();
                }
            }
            finally { Zavrsi(); }
        }

        /// <summary>
        /// Delivery notes, received advances and costings, maximized from the main window and
        /// closed, open maximized again (the costing 1 untouched, closed without a question).
        /// Under Mono setting the stored size of the maximized window raised SizeChanged over and
        /// over until the stack overflowed, and a Show() in their Load, with the window already
        /// maximized, waited for ever.
        /// </summary>
        [Fact]
        public void ProzorZatvorenMaksimizovanSeOtvaraMaksimizovan()
        {
            Sesija();
            try
            {
                using (GlavnaForma glavna = Baza.GlavniProzor(1))
                using (Odgovori odgovori = new Odgovori())
                {
                    ToolStripMenuItem promene = glavna.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(m => m.Text == "Promene");
                    // For each of the three documents: open it, maximize it, close it, open it
                    // again and check that it comes back maximized.
                    foreach (string stavka in new[] { "Otpremnice", "Primljeni avansi", "Kalkulacije" })
                    {
                        promene.DropDownItems.Cast<ToolStripItem>().Single(s => s.Text == stavka).PerformClick();
                        Application.DoEvents();
                        // Single assumes this is the only open child; the Close at the end of each
                        // round keeps that true for the next document.
                        glavna.MdiChildren.Single().WindowState = FormWindowState.Maximized;
                        Application.DoEvents();
                        glavna.MdiChildren.Single().Close();
                        promene.DropDownItems.Cast<ToolStripItem>().Single(s => s.Text == stavka).PerformClick();
                        Application.DoEvents();
                        Assert.Equal(FormWindowState.Maximized, glavna.MdiChildren.Single().WindowState);
                        glavna.MdiChildren.Single().Close();
                    }
                    // No dialog may appear, so none of the windows asks a question on closing.
                    Assert.Empty(odgovori.Dijalozi);
                }
            }
            finally
            {
                // Removes the norrevex_schema.Podesavanja rows whose Naziv starts with the three
                // prefixes, so the maximized state checked here does not carry into later tests;
                // being in finally, it runs after a failure too.
                Baza.Izvrsi("DELETE FROM norrevex_schema.Podesavanja WHERE Naziv LIKE 'Otpremnice.%' OR Naziv LIKE 'Avansi.%' OR Naziv LIKE 'KalkulacijaUlazRobe.%'");
                Zavrsi();
            }
        }

        [Fact]
        public void BrojeviDokumenataRedomIPoUzorku()
        {
            Sesija();
            try
            {
                int redni;
                // Five headers of kind 'r': four in warehouse 1 and the '99' one in warehouse 2.
                Baza.Izvrsi("USE `" + Baza.DemoBaza + "`; INSERT INTO zaglavlje (idPoslovniPartner, BrojKalkulacijeFakture, Opis, DatumValute, idMagacin, idMagacin2) VALUES "
                    + "(5, 'R7/26', 'r', CURDATE(), 1, 1), (5, 'R12/26', 'r', CURDATE(), 1, 1), (5, '40', 'r', CURDATE(), 1, 1), (5, 'R3/25', 'r', CURDATE(), 1, 1), (5, '99', 'r', CURDATE(), 2, 2)");
                // With false and warehouse 1 the numbering is plain: the highest plain number of
                // the kind there is 40, so the next is "41" and redni is 41; the 99 in warehouse 2
                // does not count.
                Assert.Equal("41", FunkcijeBaze.NoviBrojFakture(Program.ConnectionString, "r", "R7/26", false, 1, out redni));
                Assert.Equal(41, redni);
                // With true and pattern "R0/26" only numbers shaped like R<n>/26 count, here 7 and
                // 12, so the next is R13/26; R3/25 has another suffix and is passed over.
                Assert.Equal("R13/26", FunkcijeBaze.NoviBrojFakture(Program.ConnectionString, "r", "R0/26", true, 1, out redni));
                // Kind "R" in upper case gives "1": the lower-case 'r' headers just inserted don't
                // count toward it.
                Assert.Equal("1", FunkcijeBaze.NoviBrojFakture(Program.ConnectionString, "R", string.Empty, false, 1, out redni));
                DataTable tipovi = FunkcijeBaze.TipoviPrometa(Kalkulacija.OZNAKA_U_ZAGLAVLJU, null, null, Program.ConnectionString);
                // The traffic types for the costing's header mark come back with IDs 4 through 9,
                // in that order.
                Assert.Equal(new[] { 4, 5, 6, 7, 8, 9 }, tipovi.Rows.Cast<DataRow>().Select(r => (int)r["ID"]));
            }
            finally
            {
                // BINARY makes the comparison case-sensitive, so only the lower-case 'r' headers
                // inserted here are deleted and any header with Opis 'R' stays.
                Baza.Izvrsi("DELETE FROM " + Baza_ + "zaglavlje WHERE BINARY Opis = 'r'");
                Zavrsi();
            }
        }

        /// <summary>
        /// A new costing of supplier 5 with goods 1 (10 at 40, dependent costs 5, sale price 50)
        /// and 2 (4 at 8, sale price 12), saved; its id.
        /// </summary>
        private static uint NovaKalkulacija(Kalkulacija kalkulacija)
        {
            Klik(kalkulacija, "toolStripButtonNova");
            Kupac(Polje<ComboBox>(kalkulacija, "comboBoxDobavljac"), "Poslovni Partner");
            Stavka(kalkulacija, "dataGridViewStavke", "toolStripButtonNovaStavka", "idRoba", "1", "Kolicina", 10, "NabavnaCena", 40, "ZavisniTroskovi", 5, "ProdajnaCena", 50);
            Stavka(kalkulacija, "dataGridViewStavke", "toolStripButtonNovaStavka", "idRoba", "2", "Kolicina", 4, "NabavnaCena", 8, "ProdajnaCena", 12);
            // toolStripButton4 saves the costing.
            Klik(kalkulacija, "toolStripButton4");
            // The new costing is taken as the highest id with Opis 'U', which holds only if
            // nothing else inserts a costing while the test runs.
            return Convert.ToUInt32(Baza.Skalar("SELECT MAX(idZaglavlje) FROM " + Baza_ + "zaglavlje WHERE Opis = 'U'"));
        }

        [Fact]
        public void KalkulacijaSaDveStavkeSeSnimaZakljucavaStampaIMenjaZalihe()
        {
            Sesija();
            try
            {
                AzurirajZalihe();
                decimal roba1 = Zaliha(1), roba2 = Zaliha(2);
                uint id;
                // The preview's rows are counted in its table "stavke".
                Pregled pregled = new Pregled { Tabela = "stavke" };
                // The print preview is the only dialog expected, and pregled.Odgovor answers it.
                using (Odgovori odgovori = new Odgovori(pregled.Odgovor))
                {
                    using (Kalkulacija kalkulacija = Otvori(new Kalkulacija()))
                    {
                        id = NovaKalkulacija(kalkulacija);
                        DataGridView stavke = Polje<DataGridView>(kalkulacija, "dataGridViewStavke");
                        Assert.Equal(2, stavke.Rows.Count);
                        // 50 - 40 - 5/10; 500 - 400 - 5; VAT 10% of 4 x 12.
                        Assert.Equal(9.5m, Convert.ToDecimal(stavke.Rows[0].Cells["Marza"].Value));
                        Assert.Equal(95m, Convert.ToDecimal(stavke.Rows[0].Cells["RazlikaUCeni"].Value));
                        Assert.Equal(4.8m, Convert.ToDecimal(stavke.Rows[1].Cells["IznosPDV"].Value));
                    }
                    Assert.Equal(5u, Convert.ToUInt32(Zaglavlje("idPoslovniPartner", id)));
                    // 548 = 500 + 48, the two lines' sale values without VAT (10 x 50 and 4 x 12);
                    // goods 2's stored ProdajnaVrednost of 52.80 includes its 4.80 VAT.
                    Assert.Equal(548m, Convert.ToDecimal(Zaglavlje("Iznos", id)));
                    // GROUP_CONCAT ordered by idStavke gives one string per costing, with the
                    // lines in entry order and fields joined by ':', the numbers as the columns
                    // store them: quantity with three decimals, amounts with two.
                    Assert.Equal("1:10.000:40.00:5.00:50.00:500.00:0.00,2:4.000:8.00:0.00:12.00:52.80:4.80", Baza.Skalar("SELECT GROUP_CONCAT(CONCAT_WS(':', idRoba, Kolicina, NabavnaCena, ZavisniTroskovi, ProdajnaCena, ProdajnaVrednost, IznosPDV) ORDER BY idStavke) FROM " + Baza_ + "stavke WHERE idZaglavlje = " + id));
                    // The dependent costs are no price after discount, which a costing does not enter.
                    Assert.Equal(0m, Convert.ToDecimal(Baza.Skalar("SELECT CenaSaRabatom FROM " + Baza_ + "stavke WHERE idRoba = 1 AND idZaglavlje = " + id)));

                    // Opened on this costing with 2, the form's binding source and grid land on
                    // the second line, goods 2's, at index 1.
                    using (Kalkulacija kalkulacija = Otvori(new Kalkulacija(id, 2)))
                    {
                        DataGridView stavke = Polje<DataGridView>(kalkulacija, "dataGridViewStavke");
                        Assert.Equal(new[] { "Demo roba", "Druga demo roba" }, stavke.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Naziv"].Value));
                        Assert.Equal("Poslovni Partner", Polje<ComboBox>(kalkulacija, "comboBoxDobavljac").Text);
                        Assert.Equal(1, Polje<BindingSource>(kalkulacija, "PovezivanjeStavkiUlaznihFaktura").Position);
                        Assert.Equal(1, stavke.CurrentRow.Index);
                        // Here Rasknjizi posts the costing: Status turns true and the quantity
                        // column becomes read-only.
                        Klik(kalkulacija, "toolStripButtonRasknjizi");
                        Assert.True((bool)Zaglavlje("Status", id));
                        Assert.True(stavke.Columns["Kolicina"].ReadOnly);
                        // Printing opens the preview, answered by pregled.Odgovor, which fills
                        // Parametri and Redova.
                        Klik(kalkulacija, "toolStripButtonStampa");
                        Assert.Equal("KALKULACIJA " + Zaglavlje("BrojKalkulacijeFakture", id), pregled.Parametri["brojDokumenta"]);
                        Assert.Equal("Poslovni Partner", pregled.Parametri["desnoObveznik"]);
                        Assert.Equal(2, pregled.Redova);
                        // Posting raised the stock by the costing's quantities, 10 and 4.
                        Assert.Equal(roba1 + 10, Zaliha(1));
                        Assert.Equal(roba2 + 4, Zaliha(2));
                    }
                    // The print preview was the only dialog.
                    Assert.Equal(new[] { "Štampa kalkulacije" }, odgovori.Dijalozi);
                }
            }
            finally { Zavrsi(); }
        }

        /// <summary>
        /// Yields every descendant control depth-first, each parent before its children; the XML
        /// test uses it to find a combo box nested anywhere in a dialog.
        /// </summary>
        private static IEnumerable<Control> Kontrole(Control roditelj)
        {
            foreach (Control kontrola in roditelj.Controls)
            {
                yield return kontrola;
                foreach (Control unutra in Kontrole(kontrola))
                    yield return unutra;
            }
        }

        /// <summary>
        /// Answers for Odgovori: setting DialogResult on a modal dialog closes it with that result.
        /// Da gives Yes, Odustani Cancel and URedu OK.
        /// </summary>
        internal static void Da(Form dijalog)
        {
            dijalog.DialogResult = DialogResult.Yes;
        }

        private static void Odustani(Form dijalog)
        {
            dijalog.DialogResult = DialogResult.Cancel;
        }

        internal static void URedu(Form dijalog)
        {
            dijalog.DialogResult = DialogResult.OK;
        }

        [Fact]
        public void NeizmenjenaKalkulacijaSeZatvaraBezPitanja()
        {
            Sesija();
            try
            {
                using (Odgovori odgovori = new Odgovori())
                {
                    // The demo costing 1 (posted, with no basis of invoicing), opened and closed.
                    using (Kalkulacija kalkulacija = Otvori(new Kalkulacija()))
                        kalkulacija.Close();
                    // A second form makes and saves a new costing and is closed; the empty list of
                    // dialogs shows that neither close asked anything.
                    using (Kalkulacija kalkulacija = Otvori(new Kalkulacija()))
                    {
                        NovaKalkulacija(kalkulacija);
                        kalkulacija.Close();
                    }
                    Assert.Empty(odgovori.Dijalozi);
                }
            }
            finally { Zavrsi(); }
        }

        [Fact]
        public void KalkulacijaSeBriseSamoPraznaIOtkljucana()
        {
            Sesija();
            try
            {
                // The five answers line up with the five asserted titles: Yes to each "Brisanje",
                // and OK to "Info" and to "Upozorenje".
                using (Odgovori odgovori = new Odgovori(Da, URedu, Da, URedu, Da))
                using (Kalkulacija kalkulacija = Otvori(new Kalkulacija()))
                {
                    uint id = NovaKalkulacija(kalkulacija);
                    // With the header grid focused, the delete command acts on the header rather
                    // than on a line; in the last delivery-note test, focusing the line grid makes
                    // the same kind of command delete a line.
                    Polje<DataGridView>(kalkulacija, "dataGridViewZaglavlje").Focus();
                    Klik(kalkulacija, "brisanjeDeleteToolStripMenuItem");
                    // The delete was confirmed, yet a costing that has lines is still there.
                    Assert.NotNull(Zaglavlje("idZaglavlje", id));

                    Klik(kalkulacija, "toolStripButtonNova");
                    // The new header is already in the database, empty, with partner 4 as its
                    // default.
                    uint prazna = Convert.ToUInt32(Baza.Skalar("SELECT MAX(idZaglavlje) FROM " + Baza_ + "zaglavlje WHERE Opis = 'U'"));
                    Assert.Equal(4u, Convert.ToUInt32(Zaglavlje("idPoslovniPartner", prazna)));
                    // Posts the empty costing, which is then refused deletion with "Upozorenje".
                    Klik(kalkulacija, "toolStripButtonRasknjizi");
                    Polje<DataGridView>(kalkulacija, "dataGridViewZaglavlje").Focus();
                    Klik(kalkulacija, "brisanjeDeleteToolStripMenuItem");
                    Assert.NotNull(Zaglavlje("idZaglavlje", prazna));
                    // A second Rasknjizi unposts it without any dialog, and after that the delete
                    // removes it.
                    Klik(kalkulacija, "toolStripButtonRasknjizi");
                    Klik(kalkulacija, "brisanjeDeleteToolStripMenuItem");
                    Assert.Null(Zaglavlje("idZaglavlje", prazna));
                    Assert.Equal(new[] { "Brisanje", "Info", "Brisanje", "Upozorenje", "Brisanje" }, odgovori.Dijalozi);
                }
            }
            finally { Zavrsi(); }
        }

        /// <summary>
        /// A costing that is not saved for a line of an unknown goods code is saved once "Briši",
        /// offered on the open costing, deletes that line.
        /// </summary>
        [Fact]
        public void KalkulacijaSeSnimaKadBrisiStavkuNepoznateSifre()
        {
            Sesija();
            try
            {
                // OK to the "Upozorenje" raised by saving with the unknown code, then Yes to each
                // "Brisanje".
                using (Odgovori odgovori = new Odgovori(URedu, Da, Da))
                using (Kalkulacija kalkulacija = Otvori(new Kalkulacija()))
                {
                    Klik(kalkulacija, "toolStripButtonNova");
                    Kupac(Polje<ComboBox>(kalkulacija, "comboBoxDobavljac"), "Poslovni Partner");
                    Stavka(kalkulacija, "dataGridViewStavke", "toolStripButtonNovaStavka", "idRoba", "1", "Kolicina", 10, "NabavnaCena", 40, "ProdajnaCena", 50);
                    Stavka(kalkulacija, "dataGridViewStavke", "toolStripButtonNovaStavka", "idRoba", "999");
                    // The save is refused with the warning while the 999 line is present, and
                    // Brisi is enabled for the current line.
                    Klik(kalkulacija, "toolStripButton4");
                    Assert.True(Polje<ToolStripButton>(kalkulacija, "toolStripButtonBrisi").Enabled);
                    Klik(kalkulacija, "toolStripButtonBrisi");
                    // Another such line, whose code is being edited.
                    Stavka(kalkulacija, "dataGridViewStavke", "toolStripButtonNovaStavka", "idRoba", "999");
                    // Reopens the edit on the current cell, so the delete below runs while the
                    // code is being typed.
                    Polje<DataGridView>(kalkulacija, "dataGridViewStavke").BeginEdit(true);
                    Klik(kalkulacija, "toolStripButtonBrisi");
                    // After the delete no editing control is left open.
                    Assert.Null(Polje<DataGridView>(kalkulacija, "dataGridViewStavke").EditingControl);
                    Klik(kalkulacija, "toolStripButton4");
                    uint id = Convert.ToUInt32(Baza.Skalar("SELECT MAX(idZaglavlje) FROM " + Baza_ + "zaglavlje WHERE Opis = 'U'"));
                    // Only goods 1's line reached the database.
                    Assert.Equal("1:10.000", Baza.Skalar("SELECT GROUP_CONCAT(CONCAT_WS(':', idRoba, Kolicina)) FROM " + Baza_ + "stavke WHERE idZaglavlje = " + id));
                    Assert.Equal(new[] { "Upozorenje", "Brisanje", "Brisanje" }, odgovori.Dijalozi);
                }
            }
            finally { Zavrsi(); }
        }

        [Fact]
        public void KalkulacijaIzXMLFaktureDobavljaca()
        {
            Sesija();
            // A GUID in the file name keeps repeated runs from sharing a file.
            string xml = Path.Combine(Path.GetTempPath(), "faktura-dobavljaca-" + Guid.NewGuid().ToString("N") + ".xml");
            // The supplier is given by PIB and the two lines by bar code and by catalogue number;
            // the second line has no ProdajnaCena.
            File.WriteAllText(xml, @"<Faktura>
  <Dobavljac PIB=""1234567890"" MB="""" />
  <BrojFaktureDobavljaca>F-77</BrojFaktureDobavljaca>
  <DatumFakture>02.03.2026</DatumFakture>
  <Stavka>
    <Roba KataloskiBroj="""" BarKod=""1234567898901"" />
    <NazivRobe>Demo roba</NazivRobe>
    <Kolicina>3</Kolicina>
    <NabavnaCena>41</NabavnaCena>
    <ProdajnaCena>55</ProdajnaCena>
    <ZavisniTroskovi>0</ZavisniTroskovi>
  </Stavka>
  <Stavka>
    <Roba KataloskiBroj=""KAT-XML"" BarKod="""" />
    <NazivRobe>Roba iz XML-a</NazivRobe>
    <Kolicina>2</Kolicina>
    <NabavnaCena>100</NabavnaCena>
    <ZavisniTroskovi>4</ZavisniTroskovi>
  </Stavka>
</Faktura>");
            try
            {
                // Answer to the file dialog: the first editable (DropDown style) combo box
                // anywhere in it receives the path, then its accept button is clicked;
                // AcceptButton must be a Button or the cast throws.
                Action<Form> datoteka = f =>
                {
                    Kontrole(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = xml;
                    ((Button)f.AcceptButton).PerformClick();
                };
                using (Odgovori odgovori = new Odgovori(datoteka))
                using (Kalkulacija kalkulacija = Otvori(new Kalkulacija()))
                {
                    Klik(kalkulacija, "toolStripButtonNova");
                    Klik(kalkulacija, "uvozIzXMLaToolStripMenuItem");
                    Klik(kalkulacija, "toolStripButton4");
                    // The file dialog was the only one.
                    Assert.Single(odgovori.Dijalozi);
                }
                uint id = Convert.ToUInt32(Baza.Skalar("SELECT MAX(idZaglavlje) FROM " + Baza_ + "zaglavlje WHERE Opis = 'U'"));
                // The supplier was found by PIB: partner 5.
                Assert.Equal(5u, Convert.ToUInt32(Zaglavlje("idPoslovniPartner", id)));
                Assert.Equal("F-77", Zaglavlje("BrojDokumenta", id));
                // The second line's goods was added to warehouse 1 under its catalogue number and
                // name; null would mean no such goods.
                object nova = Baza.Skalar("SELECT idRoba FROM " + Baza_ + "roba WHERE KataloskiBroj = 'KAT-XML' AND NazivRobe = 'Roba iz XML-a' AND Magacin = 1");
                Assert.NotNull(nova);
                // The new goods' sale price is taken from the purchase price.
                Assert.Equal("1:3.000:41.00:55.00:0.00," + nova + ":2.000:100.00:100.00:4.00", Baza.Skalar("SELECT GROUP_CONCAT(CONCAT_WS(':', idRoba, Kolicina, NabavnaCena, ProdajnaCena, ZavisniTroskovi) ORDER BY idStavke) FROM " + Baza_ + "stavke WHERE idZaglavlje = " + id));
            }
            finally
            {
                File.Delete(xml);
                Zavrsi();
            }
        }

        /// <summary>
        /// Answer to the value-entry dialog (Unos_vrednosti) that asks for the discount percentage:
        /// it fills the numeric box and confirms with OK. A value outside the box's Minimum to
        /// Maximum range throws ArgumentOutOfRangeException.
        /// </summary>
        private static Action<Form> Rabat(decimal procenat)
        {
            return f =>
            {
                ((Unos_vrednosti)f).numericUpDown1.Value = procenat;
                f.DialogResult = DialogResult.OK;
            };
        }

        /// <summary>
        /// Answer to the password check on unlocking: it fills the password box and confirms; the
        /// tests pass Program.Sifra to get through and a wrong one to be refused.
        /// </summary>
        private static Action<Form> Sifra(string sifra)
        {
            return f =>
            {
                ((ZakljucavanjeFakturaProvera)f).SifraTextBox.Text = sifra;
                f.DialogResult = DialogResult.OK;
            };
        }

        /// <summary>
        /// A new invoice for customer 5 with goods 1 (5 at 50) and 2 (3 at 10, with a 10%
        /// discount), saved; its id.
        /// </summary>
        private static uint NovaFaktura(Faktura faktura)
        {
            Klik(faktura, "toolStripButtonNovaF");
            Kupac(Polje<ComboBox>(faktura, "KupacComboBox"), "Poslovni Partner");
            Stavka(faktura, "dataGridView2", "toolStripButtonNovaSt", "idRoba", "1", "Kolicina", 5);
            Stavka(faktura, "dataGridView2", "toolStripButtonNovaSt", "idRoba", "2", "Kolicina", 3);
            // Only the quantity cell of the second row is selected before the discount command, so
            // the discount falls on goods 2 alone: with 10% its 10 becomes 9.00 while goods 1
            // keeps 50.00.
            DataGridView stavke = faktura.dataGridView2;
            stavke.ClearSelection();
            stavke.Rows[1].Cells["Kolicina"].Selected = true;
            Klik(faktura, "toolStripButton8");
            // toolStripButtonSnimi saves, and the newest invoice is the highest id of kind 'i'.
            Klik(faktura, "toolStripButtonSnimi");
            return Convert.ToUInt32(Baza.Skalar("SELECT MAX(idZaglavlje) FROM " + Baza_ + "zaglavlje WHERE Opis = 'i'"));
        }

        [Fact]
        public void FakturaSaDveStavkeSeSnimaRasknjizavaStampaIOtkljucava()
        {
            Sesija();
            try
            {
                AzurirajZalihe();
                decimal roba1 = Zaliha(1), roba2 = Zaliha(2);
                Pregled pregled = new Pregled { Tabela = "KalkulacijaFakturaSaRabatom" };
                uint id;
                // The answers in order: a 10% discount while the invoice is made, the print
                // preview, then the right password to unlock it.
                using (Odgovori odgovori = new Odgovori(Rabat(10), pregled.Odgovor, Sifra(Program.Sifra)))
                {
                    using (Faktura faktura = Otvori(new Faktura()))
                        id = NovaFaktura(faktura);
                    Assert.Equal(5u, Convert.ToUInt32(Zaglavlje("idPoslovniPartner", id)));
                    // 250 + 3 x 9; VAT 10% of 27.
                    Assert.Equal(277m, Convert.ToDecimal(Zaglavlje("Iznos", id)));
                    // 279.7 = 277 + 2.70 VAT on goods 2; goods 1 carries no VAT.
                    Assert.Equal(279.7m, Convert.ToDecimal(Zaglavlje("SaRabatom", id)));
                    Assert.Equal("1:5.000:50.00:50.00:250.00:0.00,2:3.000:10.00:9.00:27.00:2.70", Baza.Skalar("SELECT GROUP_CONCAT(CONCAT_WS(':', idRoba, Kolicina, ProdajnaCena, CenaSaRabatom, ProdajnaVrednost, IznosPDV) ORDER BY idStavke) FROM " + Baza_ + "stavke WHERE idZaglavlje = " + id));
                    // Saving alone does not change the stock.
                    Assert.Equal(roba1, Zaliha(1));

                    using (Faktura faktura = Otvori(new Faktura(id, 0)))
                    {
                        Assert.Equal(new[] { "Demo roba", "Druga demo roba" }, faktura.dataGridView2.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Naziv"].Value));
                        Assert.Equal("Poslovni Partner", Polje<ComboBox>(faktura, "KupacComboBox").Text);
                        // Posting lowers the stock by 5 and 3.
                        Klik(faktura, "toolStripButtonRasknjizi");
                        Assert.True((bool)Zaglavlje("Status", id));
                        Assert.Equal(roba1 - 5, Zaliha(1));
                        Assert.Equal(roba2 - 3, Zaliha(2));
                        Klik(faktura, "toolStripButtonStampa");
                        Assert.Equal(2, pregled.Redova);
                        Assert.Equal("Poslovni Partner", pregled.Parametri["desnoObveznik"]);
                        Assert.Equal(279.7m, Convert.ToDecimal(pregled.Parametri["ZaUplatuUkupno"]));
                        // A second Rasknjizi unlocks the invoice after the password dialog, and
                        // the stock goes back up.
                        Klik(faktura, "toolStripButtonRasknjizi");
                        Assert.False((bool)Zaglavlje("Status", id));
                        Assert.Equal(roba1, Zaliha(1));
                    }
                    Assert.Equal(new[] { "Rabat (%)", "Štampa fakture", "Otključavanje" }, odgovori.Dijalozi);
                }
            }
            finally { Zavrsi(); }
        }

        /// <summary>
        /// A price typed over the goods' 50 is the line's price: 4 x 200, and a 10% discount
        /// off 200.
        /// </summary>
        [Fact]
        public void UpisanaCenaStavkeSeNaplacujeIRabatSeRacunaOdNje()
        {
            Sesija();
            try
            {
                // The discount dialog is the only one answered.
                using (new Odgovori(Rabat(10)))
                using (Faktura faktura = Otvori(new Faktura()))
                {
                    Klik(faktura, "toolStripButtonNovaF");
                    Stavka(faktura, "dataGridView2", "toolStripButtonNovaSt", "idRoba", "1", "Kolicina", 4, "ProdajnaCena", 200);
                    DataGridViewRow red = faktura.dataGridView2.Rows[0];
                    Assert.Equal(800m, Convert.ToDecimal(red.Cells["ProdajnaVrednost"].Value));
                    // No discount exists before the discount command.
                    Assert.Equal(0m, Convert.ToDecimal(red.Cells["IznosRabata"].Value));
                    Klik(faktura, "toolStripButton8");
                    Assert.Equal(720m, Convert.ToDecimal(red.Cells["ProdajnaVrednost"].Value));
                }
            }
            finally { Zavrsi(); }
        }

        [Fact]
        public void FakturaBezKupcaIRasknjizenaBrisanjeIOtkljucavanjeSeOdbijaju()
        {
            Sesija();
            try
            {
                // The answers line up with the asserted titles: a 0% discount, OK to "Greška" on
                // saving without a customer, Cancel to "Snimanje podešavanja" on refresh, OK to
                // "Upozorenje" on deleting the posted invoice, a wrong password for
                // "Otključavanje", then OK to its "Upozorenje".
                using (Odgovori odgovori = new Odgovori(Rabat(0), URedu, Odustani, URedu, Sifra("pogresna"), URedu))
                using (Faktura faktura = Otvori(new Faktura()))
                {
                    uint id = NovaFaktura(faktura);
                    Klik(faktura, "toolStripButtonNovaF");
                    Stavka(faktura, "dataGridView2", "toolStripButtonNovaSt", "idRoba", "1", "Kolicina", 1);
                    Klik(faktura, "toolStripButtonSnimi");
                    // The newest invoice is still the first one: the invoice without a customer
                    // was not saved.
                    Assert.Equal(id, Convert.ToUInt32(Baza.Skalar("SELECT MAX(idZaglavlje) FROM " + Baza_ + "zaglavlje WHERE Opis = 'i'")));
                    Klik(faktura, "osveziPrikazF5ToolStripMenuItem");

                    BindingSource fakture = Polje<BindingSource>(faktura, "PovezivanjeIzlaznihFaktura");
                    // Find gives the invoice's index in the binding source, and Position moves the
                    // form to it.
                    fakture.Position = fakture.Find("idZaglavlje", id);
                    Application.DoEvents();
                    Assert.Equal(id, Convert.ToUInt32(((DataRowView)fakture.Current)["idZaglavlje"]));
                    Klik(faktura, "toolStripButtonRasknjizi");
                    Polje<DataGridView>(faktura, "dataGridView1").Focus();
                    Klik(faktura, "brisanjeDeleteToolStripMenuItem");
                    Klik(faktura, "toolStripButtonRasknjizi");
                    Assert.Equal(new[] { "Rabat (%)", "Greška", "Snimanje podešavanja", "Upozorenje", "Otključavanje", "Upozorenje" }, odgovori.Dijalozi);
                    // The wrong password left the invoice posted.
                    Assert.True((bool)Zaglavlje("Status", id));
                }
            }
            finally { Zavrsi(); }
        }

        /// <summary>
        /// An invoice without a supply date shows today's, and is left as it was: closing asks
        /// nothing.
        /// </summary>
        [Fact]
        public void FakturaBezDatumaPrometaSePrikazujeBezIzmene()
        {
            Sesija();
            // The header is inserted without a DatumPrometaDobara value, and its id is read
            // through LAST_INSERT_ID in the same batch, because MySQL keeps that value per
            // connection.
            uint id = Convert.ToUInt32(Baza.Skalar("USE `" + Baza.DemoBaza + "`; INSERT INTO zaglavlje (idPoslovniPartner, DatumDokumenta, BrojKalkulacijeFakture, Opis, Status, DatumValute, idMagacin, idMagacin2, OsnovZaFakturisanje, NapomenaPDV, NapomenaGore, NapomenaDole) VALUES (5, CURDATE(), 'BD', 'i', 0, CURDATE(), 1, 1, '', '', '', ''); SELECT LAST_INSERT_ID();"));
            try
            {
                using (Odgovori odgovori = new Odgovori())
                {
                    using (Faktura faktura = Otvori(new Faktura(id, 0)))
                    {
                        // The picker shows today's date for the missing one.
                        Assert.Equal(DateTime.Today, Polje<DateTimePicker>(faktura, "dateTimePrometa").Value.Date);
                        faktura.Close();
                    }
                    Assert.Empty(odgovori.Dijalozi);
                }
                // The column is still DBNull after closing: showing today's date wrote nothing
                // back.
                Assert.Equal(DBNull.Value, Zaglavlje("DatumPrometaDobara", id));
            }
            finally
            {
                Baza.Izvrsi("DELETE FROM " + Baza_ + "zaglavlje WHERE idZaglavlje = " + id);
                Zavrsi();
            }
        }

        /// <summary>
        /// Opened from a received advance of customer 5 (1200 with VAT, 1000 without, tied to the
        /// demo invoice 1), the invoice screen offers the customer's posted invoices, shows the
        /// advance against the invoice, and hands the chosen one back.
        /// </summary>
        [Fact]
        public void FakturaUPovezivanjuSaAvansomVracaIzabraneFakture()
        {
            Sesija();
            // An advance header of kind 'a', already posted, for partner 5, with its id read the
            // same way as above.
            uint avans = Convert.ToUInt32(Baza.Skalar("USE `" + Baza.DemoBaza + "`; INSERT INTO zaglavlje (idPoslovniPartner, DatumDokumenta, BrojKalkulacijeFakture, Opis, Status, DatumValute, idMagacin, idMagacin2) VALUES (5, CURDATE(), 'A1', 'a', 1, CURDATE(), 1, 1); SELECT LAST_INSERT_ID();"));
            try
            {
                // The advance's line refers to invoice 1 through idZaglavlje2, and vezaavansa ties
                // the advance to that invoice.
                Baza.Izvrsi("USE `" + Baza.DemoBaza + "`; INSERT INTO stavkeavansa (idZaglavlje, NazivStavkeAvansa, IznosStavkeSaPDV, ProcenatPDV, IznosPDV, IznosStavkeBezPDV, idZaglavlje2) VALUES ("
                    + avans + ", 'Avans', 1200, 20, 200, 1000, 1); INSERT INTO vezaavansa (idZaglavlje1, idZaglavlje2) VALUES (" + avans + ", 1);");
                using (Odgovori odgovori = new Odgovori())
                using (Faktura faktura = new Faktura { PozvanIzAvansa = true, IdZaglavljeOdAvansaZaPovezivanje = avans })
                {
                    Otvori(faktura);
                    BindingSource fakture = Polje<BindingSource>(faktura, "PovezivanjeIzlaznihFaktura");
                    // Every invoice listed is posted and belongs to partner 5.
                    Assert.All(fakture.Cast<DataRowView>(), f => Assert.True((bool)f["Status"] && (uint)f["idPoslovniPartner"] == 5));
                    // Moves the binding to invoice 1, then selects only its grid row at the same
                    // index, which is the selection the form reads.
                    fakture.Position = fakture.Find("idZaglavlje", 1u);
                    DataGridView spisak = Polje<DataGridView>(faktura, "dataGridView1");
                    spisak.ClearSelection();
                    spisak.Rows[fakture.Position].Selected = true;
                    Application.DoEvents();

                    // Exactly one chosen document; the boxed values are compared with Equals, so
                    // each expected value must have the same type as the actual one (1u, not 1;
                    // 0.00m, not 0).
                    Assert.Equal(new object[] { 1u, 0u, 0.00m, 5025.00m, false, "1" }, Assert.Single(faktura.IzabraniDokumenti));
                    Assert.Equal(avans.ToString(), faktura.KomplementarniIzabraniIDZaglavljeString);
                    ListView rekapitulacija = Polje<ListView>(faktura, "listView1");
                    Assert.True(Polje<GroupBox>(faktura, "groupBox4").Visible);
                    // 5025 of goods less the advance's 1000.
                    Assert.Equal((4025m).ToString("N2"), rekapitulacija.Items[5].SubItems[1].Text);
                    // Confirming closes the form with OK and shows no dialog.
                    Klik(faktura, "poveziSaAvansom");
                    Assert.Equal(DialogResult.OK, faktura.DialogResult);
                    Assert.Empty(odgovori.Dijalozi);
                }
            }
            finally
            {
                // Deletes the link, then the advance's lines, then its header.
                Baza.Izvrsi("USE `" + Baza.DemoBaza + "`; DELETE FROM vezaavansa WHERE idZaglavlje1 = " + avans + "; DELETE FROM stavkeavansa WHERE idZaglavlje = " + avans + "; DELETE FROM zaglavlje WHERE idZaglavlje = " + avans + ";");
                Zavrsi();
            }
        }

        /// <summary>
        /// A new delivery note for customer 5 with goods 1 (2 at 50) and 2 (3 at 10), saved; its id.
        /// </summary>
        private static uint NovaOtpremnica(Otpremnica otpremnica)
        {
            Klik(otpremnica, "toolStripButtonNova");
            Kupac(Polje<ComboBox>(otpremnica, "KupacComboBox"), "Poslovni Partner");
            Stavka(otpremnica, "dataGridView2", "toolStripButton1", "idRoba", "1", "Kolicina", 2);
            Stavka(otpremnica, "dataGridView2", "toolStripButton1", "idRoba", "2", "Kolicina", 3);
            // toolStripButton2 saves, and the newest note is the highest id of kind 'o'.
            Klik(otpremnica, "toolStripButton2");
            return Convert.ToUInt32(Baza.Skalar("SELECT MAX(idZaglavlje) FROM " + Baza_ + "zaglavlje WHERE Opis = 'o'"));
        }

        [Fact]
        public void OtpremnicaSaDveStavkeIzdajeRobuDajeRabatRasknjizavaSeIStampa()
        {
            Sesija();
            // The setting is kept on Program, outside any one form, so the test saves it here and
            // restores it in finally.
            ProdajneCeneKolicine kolicine = Program.ReagovanjaNaPromeneKolicine;
            // Goods may be issued below the stock (the price and stock checks have their own test).
            Program.ReagovanjaNaPromeneKolicine = ProdajneCeneKolicine.Nista;
            try
            {
                AzurirajZalihe();
                decimal roba1 = Zaliha(1), roba2 = Zaliha(2);
                Pregled pregled = new Pregled { Tabela = "Otpremnica" };
                uint id;
                using (Odgovori odgovori = new Odgovori(Rabat(20), pregled.Odgovor))
                {
                    using (Otpremnica otpremnica = Otvori(new Otpremnica()))
                        id = NovaOtpremnica(otpremnica);
                    Assert.Equal(5u, Convert.ToUInt32(Zaglavlje("idPoslovniPartner", id)));
                    // COALESCE turns a NULL ZavisniTroskovi into '', because CONCAT_WS skips NULL
                    // arguments and would drop the field; each line therefore ends in ':'.
                    // CenaSaRabatom equals the sale price before any discount.
                    Assert.Equal("1:2.000:50.00:50.00:,2:3.000:10.00:10.00:", Baza.Skalar("SELECT GROUP_CONCAT(CONCAT_WS(':', idRoba, Kolicina, ProdajnaCena, CenaSaRabatom, COALESCE(ZavisniTroskovi, '')) ORDER BY idStavke) FROM " + Baza_ + "stavke WHERE idZaglavlje = " + id));
                    // The note issues its goods as soon as it is saved.
                    Assert.Equal(roba1 - 2, Zaliha(1));
                    Assert.Equal(roba2 - 3, Zaliha(2));

                    using (Otpremnica otpremnica = new Otpremnica())
                    {
                        // Set before Otvori, so the form shows this note with goods 2's line
                        // current, index 1 as asserted.
                        otpremnica.PostaviDokumentIRobu(id, 2);
                        Otvori(otpremnica);
                        DataGridView stavke = Polje<DataGridView>(otpremnica, "dataGridView2");
                        Assert.Equal(new[] { "Demo roba", "Druga demo roba" }, stavke.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Naziv"].Value));
                        Assert.Equal(1, Polje<BindingSource>(otpremnica, "PovezivanjeStavkiOtpremnica").Position);
                        stavke.Focus();
                        stavke.ClearSelection();
                        // Only goods 1's quantity cell is selected; the 20% then gives 50 x 0.8 =
                        // 40, and 2 x 40 = 80.
                        stavke.Rows[0].Cells["Kolicina"].Selected = true;
                        Klik(otpremnica, "toolStripButton8");
                        Assert.Equal(40m, Convert.ToDecimal(stavke.Rows[0].Cells["CenaSaRabatom"].Value));
                        Assert.Equal(80m, Convert.ToDecimal(stavke.Rows[0].Cells["ProdajnaVrednost"].Value));
                        // toolStripButton2 saves, toolStripButton9 posts and toolStripButton4
                        // prints.
                        Klik(otpremnica, "toolStripButton2");
                        Klik(otpremnica, "toolStripButton9");
                        Assert.True((bool)Zaglavlje("Status", id));
                        Klik(otpremnica, "toolStripButton4");
                        Assert.Equal(2, pregled.Redova);
                        // For the note, brojDokumenta carries no number.
                        Assert.Equal("OTPREMNICA", pregled.Parametri["brojDokumenta"]);
                        Assert.Equal("Poslovni Partner", pregled.Parametri["desnoObveznik"]);
                    }
                    Assert.Equal(new[] { "Unos vrednosti", "Stampa otpremnice" }, odgovori.Dijalozi);
                }
                // After the form closed, the discounted price of 40 is in the database.
                Assert.Equal(40m, Convert.ToDecimal(Baza.Skalar("SELECT CenaSaRabatom FROM " + Baza_ + "stavke WHERE idZaglavlje = " + id + " AND idRoba = 1")));
            }
            finally
            {
                Program.ReagovanjaNaPromeneKolicine = kolicine;
                Zavrsi();
            }
        }

        [Fact]
        public void NovaOtpremnicaSeStampaPosleSnimanja()
        {
            Sesija();
            ProdajneCeneKolicine kolicine = Program.ReagovanjaNaPromeneKolicine;
            Program.ReagovanjaNaPromeneKolicine = ProdajneCeneKolicine.Nista;
            // Both ids start at 0, so the finally block can build its list even when a note was
            // never made.
            uint id = 0, druga = 0;
            try
            {
                Pregled pregled = new Pregled { Tabela = "Otpremnica" };
                using (Odgovori odgovori = new Odgovori(pregled.Odgovor))
                using (Otpremnica otpremnica = Otvori(new Otpremnica()))
                {
                    id = NovaOtpremnica(otpremnica);
                    // Printing is enabled straight after saving, without a refresh.
                    Assert.True(Polje<ToolStripMenuItem>(otpremnica, "stampaCtrlPToolStripMenuItem").Enabled);
                    Klik(otpremnica, "toolStripButton4");
                    Assert.Equal(2, pregled.Redova);
                    Assert.Equal(new[] { "Stampa otpremnice" }, odgovori.Dijalozi);
                    // Another note after it (5 of goods 2 at 10 with 10% VAT): the status bar shows
                    // the totals of the note shown, also when the user goes back to the first.
                    Klik(otpremnica, "toolStripButtonNova");
                    Kupac(Polje<ComboBox>(otpremnica, "KupacComboBox"), "Poslovni Partner");
                    Stavka(otpremnica, "dataGridView2", "toolStripButton1", "idRoba", "2", "Kolicina", 5);
                    Klik(otpremnica, "toolStripButton2");
                    druga = Convert.ToUInt32(Baza.Skalar("SELECT MAX(idZaglavlje) FROM " + Baza_ + "zaglavlje WHERE Opis = 'o'"));
                    ToolStripStatusLabel sume = Polje<ToolStripStatusLabel>(otpremnica, "statusBarIznos");
                    // 5 x 10 = 50, VAT 10% = 5, total 55.
                    Assert.Equal("Vrednost: 50.00   PDV: 5.00   Ukupno: 55.00", sume.Text);
                    Polje<BindingSource>(otpremnica, "PovezivanjeOtpremnica").Position--;
                    // Going back to the first note: 2 x 50 + 3 x 10 = 130, VAT 10% of 30 = 3,
                    // total 133.
                    Assert.Equal("Vrednost: 130.00   PDV: 3.00   Ukupno: 133.00", sume.Text);
                }
            }
            finally
            {
                // The notes are dropped again: the later tests open the notes as they left them.
                string ids = id + ", " + druga;
                // The lines are deleted before their headers.
                Baza.Izvrsi("DELETE FROM " + Baza_ + "stavke WHERE idZaglavlje IN (" + ids + "); DELETE FROM " + Baza_ + "zaglavlje WHERE idZaglavlje IN (" + ids + ")");
                Program.ReagovanjaNaPromeneKolicine = kolicine;
                Zavrsi();
            }
        }

        /// <summary>
        /// Where a changed price or a quantity over the stock is not allowed, the catalogue price
        /// comes back and the quantity becomes 0; a note without a customer is not saved; a note
        /// with lines is not deleted, an empty one is, and the invoice made from it loses its mark.
        /// </summary>
        [Fact]
        public void OtpremnicaProveraCeneIZalihaKupacIBrisanje()
        {
            Sesija();
            ProdajneCeneKolicine cene = Program.ReagovanjaNaPromeneProdajneCene, kolicine = Program.ReagovanjaNaPromeneKolicine;
            // Both reactions are saved and set to NeDozvoliti, and finally restores them.
            Program.ReagovanjaNaPromeneProdajneCene = Program.ReagovanjaNaPromeneKolicine = ProdajneCeneKolicine.NeDozvoliti;
            try
            {
                AzurirajZalihe();
                // Goods 2's stock, so the quantity typed below is one over it.
                decimal zaliha = Zaliha(2);
                // The answers line up with the asserted titles: OK to "Upozorenje" and "Greska",
                // Yes and OK to the first "Brisanje" and "Info", and Yes to the last "Brisanje".
                using (Odgovori odgovori = new Odgovori(URedu, URedu, Da, URedu, Da))
                using (Otpremnica otpremnica = Otvori(new Otpremnica()))
                {
                    Klik(otpremnica, "toolStripButtonNova");
                    // The new note's number, used to find it later without relying on the highest
                    // id.
                    string broj = Polje<TextBox>(otpremnica, "brojFaktureTextBox").Text;
                    Stavka(otpremnica, "dataGridView2", "toolStripButton1", "idRoba", "2", "ProdajnaCena", 99, "Kolicina", zaliha + 1);
                    DataGridView stavke = Polje<DataGridView>(otpremnica, "dataGridView2");
                    // The typed price of 99 gave way to the catalogue 10, and the quantity over
                    // the stock became 0.
                    Assert.Equal(10m, Convert.ToDecimal(stavke.Rows[0].Cells["ProdajnaCena"].Value));
                    Assert.Equal(0m, Convert.ToDecimal(stavke.Rows[0].Cells["Kolicina"].Value));
                    Klik(otpremnica, "toolStripButton2");
                    // Without a customer nothing was saved under that number.
                    Assert.Null(Baza.Skalar("SELECT idZaglavlje FROM " + Baza_ + "zaglavlje WHERE Opis = 'o' AND BrojKalkulacijeFakture = '" + broj + "'"));

                    Kupac(Polje<ComboBox>(otpremnica, "KupacComboBox"), "Poslovni Partner");
                    Klik(otpremnica, "toolStripButton2");
                    uint id = Convert.ToUInt32(Baza.Skalar("SELECT idZaglavlje FROM " + Baza_ + "zaglavlje WHERE Opis = 'o' AND BrojKalkulacijeFakture = '" + broj + "'"));
                    // Gives header 5 the note's number prefixed with 'O' as its BrojDokumenta,
                    // which deleting the note must clear.
                    Baza.Izvrsi("UPDATE " + Baza_ + "zaglavlje SET BrojDokumenta = 'O" + broj + "' WHERE idZaglavlje = 5");
                    Polje<DataGridView>(otpremnica, "dataGridView1").Focus();
                    // With the header grid focused, toolStripButton3 deletes the note, and it
                    // refuses while the note has a line.
                    Klik(otpremnica, "toolStripButton3");
                    Assert.NotNull(Zaglavlje("idZaglavlje", id));
                    // With the line grid focused, the same button deletes the line, and the save
                    // after it stores the empty note.
                    stavke.Focus();
                    Klik(otpremnica, "toolStripButton3");
                    Klik(otpremnica, "toolStripButton2");
                    Polje<DataGridView>(otpremnica, "dataGridView1").Focus();
                    Klik(otpremnica, "toolStripButton3");
                    // The now empty note is deleted.
                    Assert.Null(Zaglavlje("idZaglavlje", id));
                    // Header 5's BrojDokumenta became NULL.
                    Assert.Equal(DBNull.Value, Zaglavlje("BrojDokumenta", 5));
                    Assert.Equal(new[] { "Upozorenje", "Greska", "Brisanje", "Info", "Brisanje" }, odgovori.Dijalozi);
                }
            }
            finally
            {
                Program.ReagovanjaNaPromeneProdajneCene = cene;
                Program.ReagovanjaNaPromeneKolicine = kolicine;
                // Header 5 gets an empty BrojDokumenta in finally, whichever step the test
                // reached.
                Baza.Izvrsi("UPDATE " + Baza_ + "zaglavlje SET BrojDokumenta = '' WHERE idZaglavlje = 5");
                Zavrsi();
            }
        }
    }
}
