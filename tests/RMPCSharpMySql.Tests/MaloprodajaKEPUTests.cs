/*
 * Drives the demo firm's retail documents through their real forms. Each test opens a form with
 * Otvori, presses its toolbar buttons by name and types into the lines grid through Stavka. It
 * then checks the grid, the status bar and the rows saved in the demo database. Shared helpers
 * come in by the static import of VeleprodajaTests. Odgovori is kept open around each form; the
 * handlers given to it answer the dialogs that appear, and each test checks its Dijalozi last.
 * Saved documents are found by kind through Poslednji and read back as one string through Stavke.
 * Two tests move the session to the wholesale warehouse and always put it back on warehouse 2.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static RMPCSharpMySql.Tests.VeleprodajaTests;

namespace RMPCSharpMySql.Tests
{
    /// <summary>
    /// The retail documents of the demo firm's retail warehouse (2): customer returns, surplus,
    /// shrinkage and the KEPU book that opens them, driven through their commands and grids as a
    /// user does. The demo goods there: 4 "Maloprodajna roba" (VAT 20%, price 120), 5 "Druga
    /// maloprodajna roba" (10%, price 55); customer 5 "Poslovni Partner".
    /// </summary>
    [Collection("Baza")]
    public class MaloprodajaKEPUTests
    {
        /// <summary>
        /// Database prefix for table names: the demo database name in backticks followed by a dot,
        /// so queries read as `name`.zaglavlje.
        /// </summary>
        private static string Baza_ { get { return "`" + Baza.DemoBaza + "`."; } }

        /// <summary>
        /// Calls Baza.Pripremi before the form is shown, then lets pending window messages run so
        /// the controls are ready when the test touches them. It returns the same form, so the call
        /// can sit in a using.
        /// </summary>
        private static T Otvori<T>(T forma) where T : Form
        {
            Baza.Pripremi();
            forma.Show();
            Application.DoEvents();
            return forma;
        }

        /// <summary>
        /// A new line ("Nova stavka") with its goods code and the given cells; its row.
        /// </summary>
        private static int Stavka(Form forma, params object[] vrednosti)
        {
            // Pressing "Nova stavka" adds a line and makes it current, so the current cell's row
            // is the new line.
            Klik(forma, "toolStripButtonNovaStavka");
            DataGridView stavke = Polje<DataGridView>(forma, "dataGridView2");
            int red = stavke.CurrentCell.RowIndex;
            // The values come as column name and value pairs. Stavka(f, "idRoba", "4", "Kolicina",
            // 2) fills idRoba with "4", then Kolicina with 2; an odd count would index past the
            // end of the array.
            for (int i = 0; i < vrednosti.Length; i += 2)
                Unesi(stavke, red, (string)vrednosti[i], vrednosti[i + 1]);
            return red;
        }

        private static decimal Celija(DataGridView grid, int red, string kolona)
        {
            // Rounded to cents so that values the form computes, such as 250 / 1.1 = 227.2727,
            // compare equal to the two-place amounts asserted.
            return Math.Round(Convert.ToDecimal(grid.Rows[red].Cells[kolona].Value), 2);
        }

        private static string Stavke(uint id)
        {
            // Returns one string for all lines of a header, in idStavke order. Each line is
            // idRoba:Kolicina:ProdajnaCena:ProdajnaVrednost:IznosPDV:ProdajnaVrednostBezPDV, and
            // lines are joined by commas, with decimals as MySQL renders the stored values (a
            // quantity of 2 reads 2.000).
            return Convert.ToString(Baza.Skalar("SELECT GROUP_CONCAT(CONCAT_WS(':', idRoba, Kolicina, ProdajnaCena, ProdajnaVrednost, IznosPDV, ProdajnaVrednostBezPDV) ORDER BY idStavke) FROM "
                + Baza_ + "stavke WHERE idZaglavlje = " + id));
        }

        private static uint Poslednji(string opis)
        {
            // Returns the newest header of kind opis in retail warehouse 2. BINARY makes the match
            // case-sensitive, so "S" never matches a lowercase "s".
            return Convert.ToUInt32(Baza.Skalar("SELECT MAX(idZaglavlje) FROM " + Baza_ + "zaglavlje WHERE BINARY Opis = '" + opis + "' AND idMagacin = 2"));
        }

        [Fact]
        public void PovracajOdKupacaSaDveStavkeSeSnimaIOtvaraPonovo()
        {
            uint id;
            using (Odgovori odgovori = new Odgovori())
            {
                using (Maloprodaja.Povracaj_od_kupaca povracaj = Otvori(new Maloprodaja.Povracaj_od_kupaca()))
                {
                    Klik(povracaj, "toolStripButtonNovi");
                    ComboBox partner = Polje<ComboBox>(povracaj, "partnerComboBox");
                    partner.SelectedIndex = partner.FindStringExact("Poslovni Partner");
                    Application.DoEvents();
                    DataGridView stavke = Polje<DataGridView>(povracaj, "dataGridView2");
                    // Goods 4 at the retail price 120, VAT included: 2 x 120 = 240, of which 240 /
                    // 1.2 = 200 is without VAT and 40 is VAT.
                    int red = Stavka(povracaj, "idRoba", "4", "Kolicina", 2);
                    Assert.Equal("Maloprodajna roba", stavke.Rows[red].Cells["Naziv"].Value);
                    Assert.Equal(240m, Celija(stavke, red, "Vrednost"));
                    Assert.Equal(40m, Celija(stavke, red, "VrednostPDV"));
                    Assert.Equal(200m, Celija(stavke, red, "ProdajnaVrednostBezPDV"));
                    // Goods 5 at 55 with 10% VAT: 55 / 1.1 = 50 without VAT and 5 VAT.
                    red = Stavka(povracaj, "idRoba", "5", "Kolicina", 1);
                    Assert.Equal(55m, Celija(stavke, red, "Vrednost"));
                    Assert.Equal(5m, Celija(stavke, red, "VrednostPDV"));
                    Assert.Equal(new[] { "Maloprodajna roba", "Druga maloprodajna roba" }, stavke.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Naziv"].Value));
                    // Totals of both lines: 200 + 50 = 250 without VAT, 40 + 5 = 45 VAT, 295 in
                    // all.
                    Assert.Equal("Vrednost bez PDV-a: 250.00   PDV: 45.00   Ukupno: 295.00", Polje<StatusStrip>(povracaj, "statusStrip1").Items[0].Text);
                    Klik(povracaj, "toolStripButtonSnimi");
                    // The return is stored with kind "k"; its id is read while the form is still
                    // open, right after the save.
                    id = Poslednji("k");
                }
                // The stored lines match the grid, with the catalogue prices 120 and 55.
                Assert.Equal("4:2.000:120.00:240.00:40.00:200.00,5:1.000:55.00:55.00:5.00:50.00", Stavke(id));
                Assert.Equal(5u, Convert.ToUInt32(Baza.Skalar("SELECT idPoslovniPartner FROM " + Baza_ + "zaglavlje WHERE idZaglavlje = " + id)));
                // The header amount of a return is the total with VAT, 295.
                Assert.Equal(295m, Convert.ToDecimal(Baza.Skalar("SELECT Iznos FROM " + Baza_ + "zaglavlje WHERE idZaglavlje = " + id)));
                // Opening with the saved id loads its header and lines again; the discount price
                // column stays hidden in a retail return.
                using (Maloprodaja.Povracaj_od_kupaca povracaj = Otvori(new Maloprodaja.Povracaj_od_kupaca(id, 0)))
                {
                    DataGridView stavke = Polje<DataGridView>(povracaj, "dataGridView2");
                    Assert.Equal(new[] { "Maloprodajna roba", "Druga maloprodajna roba" }, stavke.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Naziv"].Value));
                    Assert.Equal("Poslovni Partner", Polje<ComboBox>(povracaj, "partnerComboBox").Text);
                    Assert.False(stavke.Columns["CenaSaRabatom"].Visible);
                }
                // No dialog appeared at any step, including both closes.
                Assert.Empty(odgovori.Dijalozi);
            }
        }

        /// <summary>
        /// A new return saved while its quantity cell is left emptied (Mono's grid refuses the
        /// empty value and keeps editing): the saved return stays current, with its own fields,
        /// and "Rasknjiži" posts it.
        /// </summary>
        [Fact]
        public void PovracajOstajeTekuciPosleSnimanjaSaOdbijenomIzmenom()
        {
            using (Odgovori odgovori = new Odgovori())
            using (Maloprodaja.Povracaj_od_kupaca povracaj = Otvori(new Maloprodaja.Povracaj_od_kupaca()))
            {
                Klik(povracaj, "toolStripButtonNovi");
                Kupac(Polje<ComboBox>(povracaj, "partnerComboBox"), "Poslovni Partner");
                int red = Stavka(povracaj, "idRoba", "4", "Kolicina", 2);
                DataGridView stavke = Polje<DataGridView>(povracaj, "dataGridView2");
                // Emptying the quantity through the editing control and marking the cell dirty
                // leaves an uncommitted empty edit in place when Snimi is pressed.
                stavke.CurrentCell = stavke.Rows[red].Cells["Kolicina"];
                stavke.BeginEdit(true);
                stavke.EditingControl.Text = string.Empty;
                stavke.NotifyCurrentCellDirty(true);
                Klik(povracaj, "toolStripButtonSnimi");
                uint id = Poslednji("k");
                // The binding's current header is the one just saved, not a fresh or earlier row,
                // and the number box shows that header's own number.
                Assert.Equal(id, ((DataRowView)Polje<BindingSource>(povracaj, "PovezivanjeZaglavlja").Current)["idZaglavlje"]);
                Assert.Equal(Zaglavlje("BrojKalkulacijeFakture", id), Polje<TextBox>(povracaj, "brojTextBox").Text);
                // With the form still on the saved header, the lock reaches that header and its
                // Status becomes true.
                Klik(povracaj, "toolStripButtonZakljucaj");
                Assert.True(Convert.ToBoolean(Zaglavlje("Status", id)));
                Assert.Empty(odgovori.Dijalozi);
            }
        }

        [Fact]
        public void RasturKaloLomRacunaCenuIzVrednostiISeSnima()
        {
            uint id;
            using (Odgovori odgovori = new Odgovori())
            {
                using (RasturKaloLomMaloprodaja rkl = Otvori(new RasturKaloLomMaloprodaja()))
                {
                    Klik(rkl, "toolStripButtonNovi");
                    DataGridView stavke = Polje<DataGridView>(rkl, "dataGridView2");
                    int red = Stavka(rkl, "idRoba", "4", "Kolicina", 2);
                    // A shrinkage starts from the retail price: 2 x 120 = 240 with VAT, 40 VAT,
                    // 200 without.
                    Assert.Equal(new[] { 240m, 40m, 200m }, new[] { "ProdajnaVrednost", "IznosPDV", "ProdajnaVrednostBezPDV" }.Select(k => Celija(stavke, red, k)));
                    // 100 without VAT at 20% is 120 with it, 60 a piece.
                    Unesi(stavke, red, "ProdajnaVrednostBezPDV", 100);
                    Assert.Equal(new[] { 60m, 120m, 20m, 100m }, new[] { "ProdajnaCena", "ProdajnaVrednost", "IznosPDV", "ProdajnaVrednostBezPDV" }.Select(k => Celija(stavke, red, k)));
                    // Here the value with VAT is entered instead: 250 for 3 pieces gives a price
                    // of 83.33, with 250 / 1.1 = 227.27 without VAT and 22.73 VAT.
                    red = Stavka(rkl, "idRoba", "5", "Kolicina", 3, "ProdajnaVrednost", 250);
                    Assert.Equal(new[] { 83.33m, 250m, 22.73m, 227.27m }, new[] { "ProdajnaCena", "ProdajnaVrednost", "IznosPDV", "ProdajnaVrednostBezPDV" }.Select(k => Celija(stavke, red, k)));
                    // A shrinkage totals with VAT, 120 + 250 = 370, which is also the header
                    // amount stored.
                    Assert.Equal("Ukupna vrednost: 370.00", Polje<StatusStrip>(rkl, "statusStrip1").Items[0].Text);
                    Klik(rkl, "toolStripButtonSnimi");
                    id = Poslednji("l");
                }
                // The stored lines keep the recomputed prices 60 and 83.33, not the catalogue
                // prices 120 and 55.
                Assert.Equal("4:2.000:60.00:120.00:20.00:100.00,5:3.000:83.33:250.00:22.73:227.27", Stavke(id));
                Assert.Equal(370m, Convert.ToDecimal(Baza.Skalar("SELECT Iznos FROM " + Baza_ + "zaglavlje WHERE idZaglavlje = " + id)));
                // Reopened with its id and a second argument of 5, the form is expected to have
                // the second line current.
                using (RasturKaloLomMaloprodaja rkl = Otvori(new RasturKaloLomMaloprodaja(id, 5)))
                {
                    DataGridView stavke = Polje<DataGridView>(rkl, "dataGridView2");
                    Assert.Equal(new[] { "Maloprodajna roba", "Druga maloprodajna roba" }, stavke.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Naziv"].Value));
                    Assert.Equal(1, stavke.CurrentRow.Index);
                }
                Assert.Empty(odgovori.Dijalozi);
            }
        }

        [Fact]
        public void VisakSaDveStavkeSeSnimaIZakljucavaUZalihe()
        {
            uint id;
            // The two URedu handlers answer the warnings from the posting and the save that are
            // refused while the unknown line is present.
            using (Odgovori odgovori = new Odgovori(URedu, URedu))
            {
                using (VisakMaloprodaja visak = Otvori(new VisakMaloprodaja()))
                {
                    Klik(visak, "toolStripButtonNovi");
                    DataGridView stavke = Polje<DataGridView>(visak, "dataGridView2");
                    // Surplus lines are also priced at retail: 2 x 120 = 240, 40 VAT, 200 without.
                    int red = Stavka(visak, "idRoba", "4", "Kolicina", 2);
                    Assert.Equal(new[] { 120m, 240m, 40m, 200m }, new[] { "ProdajnaCena", "ProdajnaVrednost", "IznosPDV", "ProdajnaVrednostBezPDV" }.Select(k => Celija(stavke, red, k)));
                    // A value of 231 for 4 pieces gives 57.75 a piece; 231 / 1.1 = 210 without VAT
                    // and 21 VAT.
                    red = Stavka(visak, "idRoba", "5", "Kolicina", 4, "ProdajnaVrednost", 231);
                    Assert.Equal(new[] { 57.75m, 231m, 21m, 210m }, new[] { "ProdajnaCena", "ProdajnaVrednost", "IznosPDV", "ProdajnaVrednostBezPDV" }.Select(k => Celija(stavke, red, k)));
                    // A line of an unknown goods code stops the save, and the posting, until
                    // "Briši" deletes it.
                    Stavka(visak, "idRoba", "999");
                    Klik(visak, "toolStripButtonZakljucaj");
                    // The posting was refused, so the current header's Status stays false.
                    Assert.False((bool)((DataRowView)Polje<BindingSource>(visak, "PovezivanjeZaglavlja").Current)["Status"]);
                    Klik(visak, "toolStripButtonSnimi");
                    Klik(visak, "toolStripButtonBrisi");
                    // Once Briši has removed the unknown line, this second save goes through.
                    Klik(visak, "toolStripButtonSnimi");
                    id = Poslednji("S");
                    Assert.Equal("4:2.000:120.00:240.00:40.00:200.00,5:4.000:57.75:231.00:21.00:210.00", Stavke(id));
                    // red still points at the goods 5 line, and the save leaves its value
                    // unchanged.
                    Assert.Equal(231m, Celija(stavke, red, "ProdajnaVrednost"));
                    // A surplus stores its amount without VAT: 200 + 210 = 410.
                    Assert.Equal(410m, Convert.ToDecimal(Baza.Skalar("SELECT Iznos FROM " + Baza_ + "zaglavlje WHERE idZaglavlje = " + id)));
                    // The stock of goods 5 is read just before posting so that only the change is
                    // checked. Posting adds the 4 units of the surplus and locks the quantity
                    // column.
                    decimal zaliha = Convert.ToDecimal(Baza.Skalar("SELECT KolicinaNaZalihi FROM " + Baza_ + "roba WHERE idRoba = 5"));
                    Klik(visak, "toolStripButtonZakljucaj");
                    Assert.Equal(zaliha + 4, Convert.ToDecimal(Baza.Skalar("SELECT KolicinaNaZalihi FROM " + Baza_ + "roba WHERE idRoba = 5")));
                    Assert.True(stavke.Columns["Kolicina"].ReadOnly);
                }
                Assert.Equal(new[] { "Upozorenje", "Upozorenje" }, odgovori.Dijalozi);
            }
        }

        /// <summary>
        /// A surplus and a shrinkage, each saved after another of its kind: each stores the amount
        /// of its own lines (without VAT for a surplus, with it for a shrinkage), and the status
        /// bar shows the totals of the document shown, also when the user goes back to the first.
        /// </summary>
        [Fact]
        public void VisakIRasturSabirajuSamoSvojeStavke()
        {
            using (Odgovori odgovori = new Odgovori())
            {
                // The same steps run on both forms through their common DokumentRobe base; visak
                // selects the expected amounts and the kind to look up.
                foreach (Veleprodaja.DokumentRobe forma in new Veleprodaja.DokumentRobe[] { new VisakMaloprodaja(), new RasturKaloLomMaloprodaja() })
                    using (Otvori(forma))
                    {
                        bool visak = forma is VisakMaloprodaja;
                        ToolStripItem ukupno = Polje<StatusStrip>(forma, "statusStrip1").Items[0];
                        Klik(forma, "toolStripButtonNovi");
                        // First document: 1 x 120 + 4 x 55 = 340 with VAT, 100 + 200 = 300
                        // without.
                        Stavka(forma, "idRoba", "4", "Kolicina", 1);
                        Stavka(forma, "idRoba", "5", "Kolicina", 4);
                        Klik(forma, "toolStripButtonSnimi");
                        Assert.Equal(visak ? 300m : 340m, Convert.ToDecimal(Zaglavlje("Iznos", Poslednji(visak ? "S" : "l"))));
                        Klik(forma, "toolStripButtonNovi");
                        // Second document: 2 x 55 = 110 with VAT, 100 without; its amount must not
                        // include the first document's lines.
                        Stavka(forma, "idRoba", "5", "Kolicina", 2);
                        Klik(forma, "toolStripButtonSnimi");
                        Assert.Equal(visak ? 100m : 110m, Convert.ToDecimal(Zaglavlje("Iznos", Poslednji(visak ? "S" : "l"))));
                        // For both kinds the status text ends in the total with VAT, here 110 for
                        // the new document.
                        Assert.EndsWith(" 110.00", ukupno.Text);
                        // Moving the header binding back one position shows the first document,
                        // and the status bar follows it to 340.
                        Polje<BindingSource>(forma, "PovezivanjeZaglavlja").Position--;
                        Assert.EndsWith(" 340.00", ukupno.Text);
                    }
                Assert.Empty(odgovori.Dijalozi);
            }
        }

        /// <summary>
        /// A document of kind opis in the retail warehouse with goods 4 (2 at 120) and 5 (1 at 55)
        /// (an internal delivery note to the wholesale warehouse).
        /// </summary>
        private static uint Dokument(string opis)
        {
            // Inserts one header and its two lines in a single batch; LAST_INSERT_ID() in the
            // second INSERT is the header id from the first. The second warehouse is 1 only for
            // the internal delivery note "v"; every other kind names warehouse 2 again. The lines
            // are given only a quantity and a price.
            Baza.Izvrsi("USE `" + Baza.DemoBaza + "`; INSERT INTO zaglavlje (idPoslovniPartner, BrojKalkulacijeFakture, Opis, DatumDokumenta, DatumValute, idMagacin, idMagacin2) VALUES (5, 'T', '"
                + opis + "', CURDATE(), CURDATE(), 2, " + (opis == "v" ? 1 : 2) + "); INSERT INTO stavke (idZaglavlje, idRoba, idRoba2, Kolicina, ProdajnaCena) VALUES (LAST_INSERT_ID(), 4, 4, 2, 120), (LAST_INSERT_ID(), 5, 5, 1, 55)");
            // The header just inserted has the highest id of its kind, so Poslednji returns it.
            return Poslednji(opis);
        }

        [Fact]
        public void KEPUPrikazujeDokumenteIOtvaraIhDvoklikom()
        {
            Baza.Pripremi();
            // Each type of document with its type code, the form that opens it, and whether it
            // charges the warehouse.
            string[,] tipovi = { { "k", "6PK", "Povracaj_od_kupaca", "+" }, { "l", "9LO", "RasturKaloLomMaloprodaja", "-" }, { "S", "9VI", "VisakMaloprodaja", "+" },
                { "D", "7PD", "Povracaj_dobavljacu", "-" }, { "N", "1NV", "Nivelacija", "+" }, { "P", "2PS", "PocetnoStanjeMaloprodaja", "+" }, { "m", "9MA", "Manjak", "-" },
                { "Z", "5ZR", "PromeneZiroRacun", "-" }, { "v", "9IO", "Interna_otpremnica", "-" }, { "U", "3UF", "Kalkulacija", "+" }, { "i", "4IF", "Faktura", "-" } };
            // The binding of each form's documents.
            Dictionary<string, string> dokumenti = new Dictionary<string, string> { { "Povracaj_dobavljacu", "PovezivanjePovracaja" }, { "Interna_otpremnica", "PovezivanjeIO" },
                { "Kalkulacija", "PovezivanjeKalkulacije" }, { "Faktura", "PovezivanjeIzlaznihFaktura" } };
            // ocekivani collects form name and id in the order the rows are double-clicked, and
            // otvoreni in the order the forms actually open. Equal lists mean each row opened its
            // own document, once.
            List<string> ocekivani = new List<string>(), otvoreni = new List<string>();
            // Each document opened is closed after the answer; a question on closing is answered
            // by dropping the changes.
            Action<Form> zatvori = f =>
            {
                if (f is PotvrdaSnimanjaPodataka)
                {
                    f.DialogResult = DialogResult.Cancel;
                    return;
                }
                // Forms derived from Veleprodaja.DokumentRobe keep their header in
                // PovezivanjeZaglavlja, and the others use the binding named in dokumenti. A form
                // type in neither would throw KeyNotFoundException.
                otvoreni.Add(f.GetType().Name + " " + ((DataRowView)Polje<BindingSource>(f, f is Veleprodaja.DokumentRobe ? "PovezivanjeZaglavlja" : dokumenti[f.GetType().Name]).Current)["idZaglavlje"]);
                // The close is queued with BeginInvoke, so it runs after the handler returns and
                // the form has finished opening.
                f.BeginInvoke(new Action(f.Close));
            };
            // Two handlers per type leave room for each opened form and for a save question when
            // it closes.
            using (Odgovori odgovori = new Odgovori(Enumerable.Repeat(zatvori, 2 * tipovi.GetLength(0)).ToArray()))
            {
                // One document of each kind is created before KEPU opens, so its book lists all of
                // them.
                uint[] id = Enumerable.Range(0, tipovi.GetLength(0)).Select(i => Dokument(tipovi[i, 0])).ToArray();
                using (Maloprodaja.KEPU kepu = Otvori(new Maloprodaja.KEPU()))
                {
                    DataGridView knjiga = Polje<DataGridView>(kepu, "dataGridView1");
                    Assert.False(Polje<NorrevexUtil.CheckBoxToolStripItem>(kepu, "checkBoxToolStripItemSaPDVom").Visible);
                    Assert.False(knjiga.Columns["Usaglasen"].Visible);
                    for (int i = 0; i < id.Length; i++)
                    {
                        // Single fails if a document is missing from the book or listed twice.
                        DataGridViewRow red = knjiga.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToUInt32(((DataRowView)r.DataBoundItem)["idZaglavlje"]) == id[i]);
                        Assert.Equal(tipovi[i, 1], ((DataRowView)red.DataBoundItem)["Tip"]);
                        // Sale values with VAT: 2 x 120 + 55 (a bank payment: its amount paid, none).
                        decimal iznos = tipovi[i, 0] == "Z" ? 0m : 295m;
                        Assert.Equal(new[] { tipovi[i, 3] == "+" ? iznos : 0m, tipovi[i, 3] == "+" ? 0m : iznos },
                            new[] { Convert.ToDecimal(red.Cells["Zaduzenje"].Value), Convert.ToDecimal(red.Cells["Razduzenje"].Value) });
                        knjiga.CurrentCell = red.Cells["OpisKnjizenja"];
                        // OnCellMouseDoubleClick is protected, so it is called by reflection, with
                        // arguments for two clicks of the left button on the description cell. The
                        // current cell is set to that same cell first.
                        typeof(DataGridView).GetMethod("OnCellMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(knjiga, new object[] { new DataGridViewCellMouseEventArgs(red.Cells["OpisKnjizenja"].ColumnIndex, red.Index, 1, 1, new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0)) });
                        // Lets the opened form appear and its queued close run before the next
                        // row.
                        Application.DoEvents();
                        ocekivani.Add(tipovi[i, 2] + " " + id[i]);
                    }
                }
                Assert.Equal(ocekivani, otvoreni);
            }
        }

        [Fact]
        public void NepoznataSifraSeOznacavaIDokumentSeNeSnima()
        {
            // The first handler acknowledges the warning from the refused save; the second answers
            // No to the save question on closing.
            using (Odgovori odgovori = new Odgovori(f => f.DialogResult = DialogResult.OK, f => f.DialogResult = DialogResult.No))
            using (VisakMaloprodaja visak = Otvori(new VisakMaloprodaja()))
            {
                Klik(visak, "toolStripButtonNovi");
                DataGridView stavke = Polje<DataGridView>(visak, "dataGridView2");
                int red = Stavka(visak, "idRoba", "999");
                // An unknown code is marked on its own cell and leaves the goods name empty.
                Assert.Equal("Greska, ta sifra ne postoji", stavke.Rows[red].Cells["idRoba"].ErrorText);
                Assert.Equal(string.Empty, Convert.ToString(stavke.Rows[red].Cells["Naziv"].Value));
                // Counting the surplus headers before and after the save shows that the refused
                // save added none.
                string broj = "SELECT COUNT(*) FROM " + Baza_ + "zaglavlje WHERE BINARY Opis = 'S'";
                object pre = Baza.Skalar(broj);
                Klik(visak, "toolStripButtonSnimi");
                Assert.Equal(new[] { "Upozorenje" }, odgovori.Dijalozi);
                Assert.Equal(pre, Baza.Skalar(broj));
                // Without known goods, the price cell stays locked.
                Assert.True(stavke.Rows[red].Cells["ProdajnaCena"].ReadOnly);
                // Goods with no stock may get a price.
                object nova = Baza.Skalar("INSERT INTO " + Baza_ + "roba (idPDV, idJedinicaMere, NazivRobe, Magacin, MaloprodajnaCena) VALUES (3, 1, 'Bez zalihe', 2, 10); SELECT LAST_INSERT_ID()");
                // Typing the new goods id into the code cell clears the error and unlocks the
                // price.
                Unesi(stavke, red, "idRoba", nova);
                Assert.Equal(string.Empty, stavke.Rows[red].Cells["idRoba"].ErrorText);
                Assert.False(stavke.Rows[red].Cells["ProdajnaCena"].ReadOnly);
                // Closing asks whether to save; not saved, the document is dropped.
                visak.Close();
                // Closing added the save question to the dialogs, answered No, so the count of
                // surplus headers is still the count taken before.
                Assert.Equal(2, odgovori.Dijalozi.Count);
                Assert.Equal(pre, Baza.Skalar(broj));
            }
        }

        /// <summary>
        /// Runs a job in the demo firm's wholesale warehouse (1): goods 1 (VAT 0%, price 50), 2
        /// (10%, price 10).
        /// </summary>
        private static void UVeleprodaji(Action posao)
        {
            // Prepares the database, then runs the job with the session on warehouse 1. finally
            // puts the session back on warehouse 2 even when an assertion fails, since the other
            // tests here look up documents in warehouse 2.
            Baza.Pripremi();
            GlavnaForma.PostaviSesiju(Baza.Prijava, Baza.DemoBaza, 1, null);
            try { posao(); }
            finally { GlavnaForma.PostaviSesiju(Baza.Prijava, Baza.DemoBaza, 2, null); }
        }

        [Fact]
        public void VeleprodajniPovracajIVisakRacunajuCeneBezPDVa()
        {
            UVeleprodaji(() =>
            {
                using (Odgovori odgovori = new Odgovori())
                {
                    using (Veleprodaja.Povracaj_od_kupaca povracaj = Otvori(new Veleprodaja.Povracaj_od_kupaca()))
                    {
                        Klik(povracaj, "toolStripButtonNovi");
                        ComboBox partner = Polje<ComboBox>(povracaj, "partnerComboBox");
                        partner.SelectedIndex = partner.FindStringExact("Poslovni Partner");
                        // Wholesale prices are without VAT: goods 1, 2 x 50 = 100, with 0% VAT.
                        Stavka(povracaj, "idRoba", "1", "Kolicina", 2);
                        // Goods 2: 5 at 10 with a discounted price of 9 gives a discount of 5 x 1
                        // = 5, a value of 45 and 10% VAT of 4.5 on top.
                        int red = Stavka(povracaj, "idRoba", "2", "Kolicina", 5, "CenaSaRabatom", 9);
                        DataGridView stavke = Polje<DataGridView>(povracaj, "dataGridView2");
                        Assert.Equal(new[] { 5m, 45m, 4.5m }, new[] { "UkupnoRabata", "Vrednost", "VrednostPDV" }.Select(k => Celija(stavke, red, k)));
                        // 100 + 45 = 145 without VAT, 4.5 VAT, 149.5 in all.
                        Assert.Equal("Vrednost bez PDV-a: 145.00   PDV: 4.50   Ukupno: 149.50", Polje<StatusStrip>(povracaj, "statusStrip1").Items[0].Text);
                        Klik(povracaj, "toolStripButtonSnimi");
                        // Looked up here with idMagacin = 1, because Poslednji searches only
                        // warehouse 2.
                        uint id = Convert.ToUInt32(Baza.Skalar("SELECT MAX(idZaglavlje) FROM " + Baza_ + "zaglavlje WHERE BINARY Opis = 'k' AND idMagacin = 1"));
                        // The stored sale value is 45, the value without VAT, next to the list
                        // price 10.
                        Assert.Equal("1:2.000:50.00:100.00:0.00:100.00,2:5.000:10.00:45.00:4.50:45.00", Stavke(id));
                        decimal zaliha = Convert.ToDecimal(Baza.Skalar("SELECT KolicinaNaZalihi FROM " + Baza_ + "roba WHERE idRoba = 2"));
                        // Posting the return adds its 5 units to the stock of goods 2.
                        Klik(povracaj, "toolStripButtonZakljucaj");
                        Assert.Equal(zaliha + 5, Convert.ToDecimal(Baza.Skalar("SELECT KolicinaNaZalihi FROM " + Baza_ + "roba WHERE idRoba = 2")));
                    }
                    using (Veleprodaja.Visak visak = Otvori(new Veleprodaja.Visak()))
                    {
                        Klik(visak, "toolStripButtonNovi");
                        // A wholesale surplus adds VAT to the value, 3 x 10 = 30 plus 3 VAT = 33.
                        // The value with VAT is only computed, never typed.
                        int red = Stavka(visak, "idRoba", "2", "Kolicina", 3);
                        DataGridView stavke = Polje<DataGridView>(visak, "dataGridView2");
                        Assert.Equal(new[] { 30m, 3m, 33m }, new[] { "ProdajnaVrednostBezPDV", "IznosPDV", "ProdajnaVrednost" }.Select(k => Celija(stavke, red, k)));
                        Assert.True(stavke.Columns["ProdajnaVrednost"].ReadOnly);
                        Klik(visak, "toolStripButtonSnimi");
                        uint id = Convert.ToUInt32(Baza.Skalar("SELECT MAX(idZaglavlje) FROM " + Baza_ + "zaglavlje WHERE BINARY Opis = 'S' AND idMagacin = 1"));
                        Assert.Equal("2:3.000:10.00:33.00:3.00:30.00", Stavke(id));
                    }
                    Assert.Empty(odgovori.Dijalozi);
                }
            });
        }

        [Fact]
        public void KEPUVeleprodajeBezIsaPDVom()
        {
            UVeleprodaji(() =>
            {
                using (Veleprodaja.KEPU.KEPU kepu = Otvori(new Veleprodaja.KEPU.KEPU()))
                {
                    DataGridView knjiga = Polje<DataGridView>(kepu, "dataGridView1");
                    Func<uint, string, decimal> iznos = (id, kolona) => Convert.ToDecimal(knjiga.Rows.Cast<DataGridViewRow>()
                        .Single(r => Convert.ToUInt32(((DataRowView)r.DataBoundItem)["idZaglavlje"]) == id).Cells[kolona].Value);
                    // The demo costing 3 (2 services at 1000, VAT 20%), price change 8 (45 at 5
                    // less) and bank payment 6 (1000).
                    Assert.Equal(new[] { 2000m, -225m, 1000m }, new[] { iznos(3, "Zaduzenje"), iznos(8, "Zaduzenje"), iznos(6, "Razduzenje") });
                    // Ticking the VAT box and letting messages run reloads the book. The costing
                    // rises to 2000 x 1.2 = 2400, while the price change and the bank payment keep
                    // their amounts.
                    Polje<NorrevexUtil.CheckBoxToolStripItem>(kepu, "checkBoxToolStripItemSaPDVom").Stikliran = true;
                    Application.DoEvents();
                    Assert.Equal(new[] { 2400m, -225m, 1000m }, new[] { iznos(3, "Zaduzenje"), iznos(8, "Zaduzenje"), iznos(6, "Razduzenje") });
                    Assert.Equal("5ZR", ((DataRowView)knjiga.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToUInt32(((DataRowView)r.DataBoundItem)["idZaglavlje"]) == 6).DataBoundItem)["Tip"]);
                    // Unlike the retail book, the wholesale book shows the Usaglasen column.
                    Assert.True(knjiga.Columns["Usaglasen"].Visible);
                }
            });
        }

        [Fact]
        public void GlavniProzorNudiDokumenteMaloprodaje()
        {
            Baza.Pripremi();
            using (GlavnaForma glavna = new GlavnaForma(null))
            {
                // PodesiMeni is not public, so it is called by reflection to build the menu; the
                // main form itself is never shown.
                typeof(GlavnaForma).GetMethod("PodesiMeni", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(glavna, null);
                // Collects the items of the first drop-down level under each top menu; Single
                // below fails if a caption is missing or appears twice.
                List<ToolStripItem> stavke = glavna.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).ToList();
                foreach (string stavka in new[] { "Povraćaj od kupaca", "Višak", "Rastur, kalo, lom", "KEPU" })
                    stavke.Single(s => s.Text == stavka).PerformClick();
                // Each click opens one MDI child, in the order of the clicks.
                Assert.Equal(new[] { typeof(Maloprodaja.Povracaj_od_kupaca), typeof(VisakMaloprodaja), typeof(RasturKaloLomMaloprodaja), typeof(Maloprodaja.KEPU) },
                    glavna.MdiChildren.Select(f => f.GetType()));
                // The children are closed before the main form is disposed at the end of the
                // using.
                foreach (Form forma in glavna.MdiChildren)
                    forma.Close();
            }
        }
    }
}
