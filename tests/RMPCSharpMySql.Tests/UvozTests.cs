/*
 * Drives three import forms through their own UI against the demo database: register backups,
 * article lists and journals from the web application. Uradi sets the file, queues answers for the
 * modal dialogs, clicks buttonOK and pumps messages until the background worker is done and
 * buttonCancel is enabled again. Helpers build each input format in a new temp folder (HcpKopija,
 * Artikal, Racun, Stavka), and Redovi reads results back as "|"-joined strings for exact
 * comparison. The tests check the rows written, that a failed job writes nothing, how read files
 * are renamed, and the messages given for files of another kind.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace RMPCSharpMySql.Tests
{
    /// <summary>
    /// Shares the database collection so these imports never run at the same time as other database
    /// tests.
    /// </summary>
    [Collection("Baza")]
    public class UvozTests
    {
        /// <summary>
        /// Reads a private instance field declared on the form's own type; an unknown name makes
        /// GetValue throw NullReferenceException.
        /// </summary>
        private static T Polje<T>(Form forma, string ime)
        {
            return (T)forma.GetType().GetField(ime, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(forma);
        }

        /// <summary>
        /// Presses "Uradi", chooses datoteka in the file dialog, answers the dialogs the import
        /// opens and waits for it to end. Returns the titles of those dialogs.
        /// </summary>
        private static string[] Uradi(Form forma, string datoteka, params Action<Form>[] odgovori)
        {
            // FileName is set before the click. The first queued answer presses the AcceptButton
            // of the first modal form to open, and Skip(1) drops that form's title from the
            // result, so callers see only the dialogs after it.
            Polje<OpenFileDialog>(forma, "openFileDialogOtvaranje").FileName = datoteka;
            // The caller's answers follow that first one in order. Any dialog that opens after
            // they run out is cancelled and counted, which fails the assert below.
            using (Odgovori o = new Odgovori(new Action<Form>[] { f => f.AcceptButton.PerformClick() }.Concat(odgovori).ToArray()))
            {
                Polje<Button>(forma, "buttonOK").PerformClick();
                BackgroundWorker bw = Polje<BackgroundWorker>(forma, "backgroundWorkerUcitavanje");
                // Waits up to two minutes while the worker is busy or buttonCancel is still
                // disabled. DoEvents lets the worker's completion handlers and the Odgovori timer
                // run on this thread, and the 10 ms sleep keeps the loop from spinning. After a
                // timeout the test simply goes on to its asserts.
                for (DateTime kraj = DateTime.Now.AddMinutes(2); (bw.IsBusy || !Polje<Button>(forma, "buttonCancel").Enabled) && DateTime.Now < kraj; System.Threading.Thread.Sleep(10))
                    Application.DoEvents();
                // One more pass handles messages queued as the loop ended.
                Application.DoEvents();
                // On failure the message lists the dialog titles and the progress label, showing
                // how far the job got.
                Assert.True(o.Neodgovoreni == 0, string.Join(", ", o.Dijalozi) + ": " + Polje<Label>(forma, "labelNapredak").Text);
                return o.Dijalozi.Skip(1).ToArray();
            }
        }

        /// <summary>
        /// A message box: presses OK.
        /// </summary>
        private static readonly Action<Form> U_redu = f => f.DialogResult = DialogResult.OK;

        /// <summary>
        /// The GUID keeps each call's folder unique, so a test that lists its folder sees only its
        /// own files.
        /// </summary>
        private static string Folder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "rmp_uvoz_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// The rows of upit on the demo firm, each as its values joined by "|".
        /// </summary>
        private static string[] Redovi(string upit)
        {
            // Runs on Program.ConnectionString, so table names without a database prefix refer to
            // the demo firm. Booleans become "1" or "0"; a NULL becomes an empty field, because
            // DBNull.ToString returns an empty string.
            DataTable t = new DataTable();
            new MySql.Data.MySqlClient.MySqlDataAdapter(upit, Program.ConnectionString).Fill(t);
            return t.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray.Select(v => v is bool ? ((bool)v ? "1" : "0") : v.ToString()))).ToArray();
        }

        /// <summary>
        /// A register's backup: the SQLite database of the register program, gzipped.
        /// </summary>
        private static string HcpKopija(string folder, string podaci)
        {
            // The register's tables and the podaci inserts are joined into one command text and
            // run by a single ExecuteNonQuery.
            string baza = Path.Combine(folder, "kasa.db");
            using (System.Data.SQLite.SQLiteConnection c = new System.Data.SQLite.SQLiteConnection("Data Source=" + baza))
            {
                c.Open();
                new System.Data.SQLite.SQLiteCommand(@"CREATE TABLE Kupci (id INTEGER PRIMARY KEY, Naziv TEXT, [PIB (JMBG)] TEXT, Adresa TEXT, [Sedište] TEXT, [Kontakt osoba] TEXT, Telefon TEXT);
CREATE TABLE Kasiri (id INTEGER PRIMARY KEY, Ime TEXT);
CREATE TABLE PoreskeStope (id INTEGER PRIMARY KEY, Opis TEXT, Procenat REAL);
CREATE TABLE JedniniceMere (id INTEGER PRIMARY KEY, JedinicaMere TEXT);
CREATE TABLE Odeljenja (id INTEGER PRIMARY KEY, Naziv TEXT);
CREATE TABLE Artikli (id INTEGER PRIMARY KEY, [Šifra] TEXT, Barkod TEXT, Naziv TEXT, Cena REAL, [Poreska grupa] INTEGER, [Jedinica mere] INTEGER, Odeljenje INTEGER);
CREATE TABLE [Izlaz robe] (idIzlazRobe INTEGER PRIMARY KEY, idKupca INTEGER, Operater INTEGER, [Datum i vreme] TEXT, [Broj fiskalnog računa] TEXT, Iznos REAL, Gotovina REAL, Kartica REAL, Cek REAL, BrojKartice TEXT, BrojSLIP TEXT);
CREATE TABLE [Stavke izlaza robe] (idStavkeIzlazaRobe INTEGER PRIMARY KEY, idIzlazRobe INTEGER, idRobe INTEGER, [Količina] REAL, [Prodajna cena] REAL);
" + podaci, c).ExecuteNonQuery();
            }
            // Clearing the pools releases the file that pooled connections keep open, so the
            // database can be read and then deleted.
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            string kopija = Path.Combine(folder, "Rezervna kopija 1.hcp");
            using (FileStream izlaz = File.Create(kopija))
            using (System.IO.Compression.GZipStream gzip = new System.IO.Compression.GZipStream(izlaz, System.IO.Compression.CompressionMode.Compress))
                gzip.Write(File.ReadAllBytes(baza), 0, (int)new FileInfo(baza).Length);
            // Only the backup is left in the folder.
            File.Delete(baza);
            return kopija;
        }

        // ---- the jobs ----

        [Fact]
        public void HcpKopijaDajeFaktureDanaPoKasiruIKupcuINacinuPlacanja()
        {
            // First, a backup that fails partway must write nothing. Then three imports in turn
            // (kopija, druga, kopija) must each replace what the previous one wrote, and the final
            // stock of Hleb in warehouse 2 is checked.
            Baza.Pripremi();
            // The import writes partners and invoices by position, in the demo firm's column order,
            // which StrukturaTests leaves with these two columns re-added at the end.
            Baza.Izvrsi("ALTER TABLE `" + Baza.DemoBaza + "`.poslovnipartner MODIFY Drzava VARCHAR(200) DEFAULT '' AFTER DatumPocetnogStanja;"
                + " ALTER TABLE `" + Baza.DemoBaza + "`.zaglavlje MODIFY PK1 INT(10) UNSIGNED DEFAULT 0 AFTER Placeno;"
                + " INSERT INTO `" + Baza.DemoBaza + "`.poslovnipartner (Naziv, PIB_JMBG) VALUES ('Partner bez PIB-a', '')");
            // HcpFakture turns this year into the two-digit invoice suffix: g % 100 formatted as
            // "00", so 2107 would give "07".
            int g = DateTime.Now.Year;
            string podaci = string.Format(@"
INSERT INTO Kupci VALUES (1, 'Kupac HCP doo', '109876543', 'Glavna 1', 'Novi Sad', 'Pera', '021111'), (2, 'Kupac HCP bez PIB-a', '', '', '', '', '');
INSERT INTO Kasiri VALUES (1, 'Kasir HCP Marko'), (2, 'Kasir HCP Jovana');
INSERT INTO PoreskeStope VALUES (1, 'Opsta', 20);
INSERT INTO JedniniceMere VALUES (1, 'kom');
INSERT INTO Odeljenja VALUES (1, 'Pekara');
INSERT INTO Artikli VALUES (1, '9101', '8600000091011', 'Hleb HCP', 80, 1, 1, 1), (2, '9102', '0', 'Mleko HCP', 150, 1, 1, 1), (3, '9103', '0', 'Jaja HCP', 20, 1, 1, 1);
INSERT INTO [Izlaz robe] VALUES
 (1, 0, 1, '{0}-01-05 10:00:00', '11', 310, 310, 0, 0, '', ''),
 (2, NULL, 2, '{0}-01-05 11:00:00', '12', 150, 0, 150, 0, '', ''),
 (3, 1, 1, '{0}-01-06 09:00:00', '13', 240, 0, 240, 0, '4111', '77'),
 (4, 0, 2, '{0}-01-06 12:00:00', '14', 80, 80, 0, 0, '', ''),
 (5, 2, 1, '{0}-01-06 13:00:00', '15', 80, 0, 80, 0, '4222', '78');
INSERT INTO [Stavke izlaza robe] VALUES (1, 1, 1, 2, 80), (2, 1, 2, 1, 150), (3, 2, 2, 1, 150), (4, 3, 1, 1, 90), (6, 3, 2, 1, 150), (5, 4, 1, 1, 80), (7, 5, 1, 1, 80);", g);
            // In druga, sale 1 becomes one Jaja at 310 and sale 3 one Jaja at 240. The totals stay
            // the same, so only the item lists of those invoices change.
            string kopija = HcpKopija(Folder(), podaci);
            // The same sales again, the first and the customer's now of other goods: their
            // invoices lose both earlier lines.
            string druga = HcpKopija(Folder(), podaci.Replace("(1, 1, 1, 2, 80), (2, 1, 2, 1, 150)", "(1, 1, 3, 1, 310)")
                .Replace("(4, 3, 1, 1, 90), (6, 3, 2, 1, 150)", "(4, 3, 3, 1, 240)"));

            // A backup that fails on the way (a name too long for the goods) writes nothing.
            using (Form f = new Servisi.Importovanje_iz_HCP_a())
            {
                f.Show();
                // A goods name too long for its column: exactly one "Greška..." dialog, answered
                // with OK.
                Assert.Equal(new[] { "Greška..." }, Uradi(f, HcpKopija(Folder(), podaci.Replace("'Hleb HCP'", "'Hleb HCP beli, tip 500, veknica od 600 g, sečen i pakovan u kesu'")), U_redu));
            }
            // No customer partner from the failed backup remains, so nothing was kept.
            Assert.Empty(Redovi("SELECT Naziv FROM poslovnipartner WHERE Naziv LIKE 'Kupac HCP%'"));

            // Passes 0 and 2 import kopija and pass 1 imports druga; after each pass HcpFakture
            // expects the item lists of the backup just imported.
            for (int put = 0; put < 3; put++) // each import overwrites what the one before wrote; the last sells no more Jaja
            {
                using (Form f = new Servisi.Importovanje_iz_HCP_a())
                {
                    f.Show();
                    Uradi(f, put == 1 ? druga : kopija);
                    Assert.Equal("Proces je završen", Polje<Label>(f, "labelNapredak").Text);
                }
                HcpFakture(g, put == 1 ? "Jaja HCP 1.000" : "Hleb HCP 2.000,Mleko HCP 1.000", put == 1 ? "Jaja HCP 1.000" : "Hleb HCP 1.000,Mleko HCP 1.000");
            }
            // The last import's Hleb sales are 2 + 1 + 1 + 1 = 5 (sales 1, 3, 4 and 5), giving -5.
            // The quantities of the earlier imports are not added on top.
            Assert.Equal(-5m, Convert.ToDecimal(Baza.Skalar("SELECT KolicinaNaZalihi FROM `" + Baza.DemoBaza + "`.roba WHERE NazivRobe = 'Hleb HCP' AND Magacin = 2")));
        }

        private static void HcpFakture(int g, string robaPrvogDana, string robaKupca)
        {
            string yy = (g % 100).ToString("00");
            // Lists the invoices of both days in warehouse 2, each with partner, operator, amount,
            // whether Kepu is set, the note, and its items sorted by name.
            string[] t = Redovi("SELECT DAY(z.DatumKnjizenja), z.BrojKalkulacijeFakture, p.Naziv, k.Ime, z.Iznos, z.Kepu > 0, z.NapomenaGore,"
                + " (SELECT GROUP_CONCAT(CONCAT(r.NazivRobe, ' ', s.Kolicina) ORDER BY r.NazivRobe) FROM stavke s JOIN roba r USING(idRoba) WHERE s.idZaglavlje = z.idZaglavlje)"
                + " FROM zaglavlje z JOIN poslovnipartner p USING(idPoslovniPartner) LEFT JOIN norrevex_schema.korisnici k USING(idKorisnik)"
                + " WHERE z.Opis = 'f' AND z.idMagacin = 2 AND z.DatumKnjizenja IN ('" + g + "-01-05', '" + g + "-01-06') ORDER BY z.DatumKnjizenja, z.BrojKalkulacijeFakture");
            // Customer id 0 or NULL counts as a retail sale. Day 5: Marko's cash sale 1 gives HCP1
            // and HCP1G, both 310, and Jovana's card sale 2 gives HCP2 and HCP2K, both 150. Day 6:
            // Marko's customer sales 3 (240) and 5 (80) give HCP3 and HCP4. Jovana's cash sale 4
            // gives HCP5 and HCP5G, both 80, and Marko's card total 240 + 80 gives HCP5K 320.
            Assert.Equal(new[]
            {
                "5|HCP1/" + yy + "||Kasir HCP Marko|310.00|0||" + robaPrvogDana, // retail sales of a day and cashier
                "5|HCP1G/" + yy + "|Pocetno stanje|Kasir HCP Marko|310.00|1||", // his cash that day, locked in the ledger
                "5|HCP2/" + yy + "||Kasir HCP Jovana|150.00|0||Mleko HCP 1.000",
                "5|HCP2K/" + yy + "|Nivelacija|Kasir HCP Jovana|150.00|1||",
                "6|HCP3/" + yy + "|Kupac HCP doo|Kasir HCP Marko|240.00|0|Broj fiskalnog isecka: 13|" + robaKupca, // the customer's sale, by its cashier
                "6|HCP4/" + yy + "|Kupac HCP bez PIB-a|Kasir HCP Marko|80.00|0|Broj fiskalnog isecka: 15|Hleb HCP 1.000", // a new one without PIB
                "6|HCP5/" + yy + "||Kasir HCP Jovana|80.00|0||Hleb HCP 1.000",
                "6|HCP5G/" + yy + "|Pocetno stanje|Kasir HCP Jovana|80.00|1||",
                "6|HCP5K/" + yy + "|Nivelacija|Kasir HCP Marko|320.00|1||",
            }, t);
        }

        /// <summary>
        /// A line of artikli*.txt: PLU, barcode, tax group, unit (hex, id - 1), price in
        /// hundredths, department, the name's length and the name.
        /// </summary>
        private static string Artikal(string plu, string barkod, int tarifnaGrupa, int jedinica, decimal cena, string naziv)
        {
            // Artikal("7001", "8600000070011", 4, 1, 120m, "Sok WEB") gives "07001", the barcode
            // padded to 20, "4", "0" for unit 1, "0000012000", "0", "07", then "Sok WEB". Unit 11
            // would be written as "A".
            return plu.PadLeft(5, '0') + barkod.PadRight(20) + tarifnaGrupa + (jedinica - 1).ToString("X") + ((long)(cena * 100)).ToString("0000000000") + "0" + naziv.Length.ToString("00") + naziv;
        }

        /// <summary>
        /// Imports the lines of artikli*.txt into the retail warehouse, which has the goods
        /// postojeci (roba rows: idPDV, idJedinicaMere, SifraRobe, NazivRobe, MaloprodajnaCena,
        /// StaraSifra), answering its questions. Returns them.
        /// </summary>
        private static string[] UvozArtikala(string datoteka, string postojeci, string[] linije, params Action<Form>[] odgovori)
        {
            // Each ")" gets ", 2" put before it, so every existing row lands in warehouse 2;
            // postojeci may use ")" only to close a row.
            Baza.Izvrsi("INSERT INTO `" + Baza.DemoBaza + "`.roba (idPDV, idJedinicaMere, SifraRobe, NazivRobe, MaloprodajnaCena, StaraSifra, Magacin) VALUES " + postojeci.Replace(")", ", 2)"));
            // Lines are joined with CRLF, and the file ends with one as well.
            File.WriteAllText(datoteka, string.Join("\r\n", linije) + "\r\n");
            using (Form f = new Servisi.Prijem_artikala_iz_web_aplikacije())
            {
                f.Show();
                string[] pitanja = Uradi(f, datoteka, odgovori);
                Assert.Equal("Proces je završen", Polje<Label>(f, "labelNapredak").Text);
                return pitanja;
            }
        }

        [Fact]
        public void ArtikliIzWebaDodajuNoviIMenjajuPostojeciPoOdgovoru()
        {
            // Existing Sok differs in price and tax group, and both questions are answered Da
            // without applying to all. Sok takes the new price, and Jabuke is added with its PLU
            // padded to "07002" as StaraSifra.
            Baza.Pripremi();
            string datoteka = Path.Combine(Folder(), "artikli_1.txt");
            UvozArtikala(datoteka, "(3, 1, '8600000070011', 'Sok WEB', 100, '07001')",
                new[] { Artikal("7001", "8600000070011", 4, 1, 120m, "Sok WEB"), Artikal("7002", "8600000070028", 3, 2, 45.5m, "Jabuke WEB") },
                Pitanje("različitom maloprodajnom cenom", "Da", false), Pitanje("različitom tarifnom grupom", "Da", false));
            Assert.Equal(new[] { "Jabuke WEB|8600000070028|07002|3|2|45.50", "Sok WEB|8600000070011|07001|2|1|120.00" },
                Redovi("SELECT NazivRobe, SifraRobe, StaraSifra, idPDV, idJedinicaMere, MaloprodajnaCena FROM roba WHERE Magacin = 2 AND NazivRobe IN ('Sok WEB', 'Jabuke WEB') ORDER BY NazivRobe"));
            // Afterwards the folder holds only the renamed file, time-stamped, whose last line
            // reports the load.
            string procitana = Directory.GetFiles(Path.GetDirectoryName(datoteka)).Single();
            Assert.Matches(@"artikli_1_ucitano_\d{8}_\d{6}\.txt$", procitana);
            Assert.StartsWith("Učitano je u ", File.ReadAllLines(procitana).Last());
        }

        [Fact]
        public void ArtikliOdgovorNeZaSveOstavljaCeneBezPonovnogPitanja()
        {
            Baza.Pripremi();
            // Answering Ne with apply to all ticked opens only one question, although both goods
            // differ in price, and both keep their old prices.
            Assert.Single(UvozArtikala(Path.Combine(Folder(), "artikli_2.txt"), "(3, 1, '8600000071018', 'Kafa WEB', 200, '07101'), (3, 1, '8600000071025', 'Caj WEB', 90, '07102')",
                new[] { Artikal("7101", "8600000071018", 3, 1, 210m, "Kafa WEB"), Artikal("7102", "8600000071025", 3, 1, 95m, "Caj WEB") },
                Pitanje("različitom maloprodajnom cenom", "Ne", true)));
            Assert.Equal(new[] { "Caj WEB|90.00", "Kafa WEB|200.00" }, Redovi("SELECT NazivRobe, MaloprodajnaCena FROM roba WHERE Magacin = 2 AND NazivRobe IN ('Kafa WEB', 'Caj WEB') ORDER BY NazivRobe"));
        }

        [Fact]
        public void ArtikliSaGreskomNeUpisujuNijedan()
        {
            Baza.Pripremi();
            string datoteka = Path.Combine(Folder(), "artikli_4.txt");
            // The second name is too long, so the job reports one error and even the valid first
            // line is not written.
            File.WriteAllText(datoteka, Artikal("7201", "8600000072015", 3, 1, 50m, "Pivo WEB") + "\r\n" + Artikal("7202", "8600000072022", 3, 1, 60m, "Vino WEB crno suvo iz podruma Vrsac, berba 2024, 0,75 l") + "\r\n");
            using (Form f = new Servisi.Prijem_artikala_iz_web_aplikacije())
            {
                f.Show();
                Assert.Equal(new[] { "Greška..." }, Uradi(f, datoteka, U_redu));
            }
            Assert.Empty(Redovi("SELECT NazivRobe FROM roba WHERE NazivRobe LIKE 'Pivo WEB%' OR NazivRobe LIKE 'Vino WEB%'"));
        }

        [Fact]
        public void ArtikliSaDatotekomKojeNemaJaviIZatvoriSe()
        {
            // The form is given a missing file in its constructor. Odgovori is created first so
            // that its timer is already running when the message opens during Show, and the form
            // must end up hidden.
            Baza.Pripremi();
            using (Odgovori o = new Odgovori(U_redu))
            using (Form f = new Servisi.Prijem_artikala_iz_web_aplikacije(Path.Combine(Folder(), "artikli_nema.txt")))
            {
                f.Show();
                Application.DoEvents();
                Assert.Equal(new[] { "Obaveštenje..." }, o.Dijalozi);
                Assert.False(f.Visible);
            }
        }

        /// <summary>
        /// A receipt's line of zurnal*.txt: its number, cash, card, cheque and change in
        /// hundredths, time and cashier; then its items: PLU, price in hundredths, quantity in
        /// thousandths.
        /// </summary>
        private static string Racun(int broj, decimal gotovina, decimal kartica, decimal kusur, string vreme, int kasir, params string[] stavke)
        {
            // Amounts are 13 digits in hundredths, and the cheque is always 0 here. For example,
            // 200m is written as "0000000020000".
            Func<decimal, string> iznos = v => ((long)(v * 100)).ToString("0000000000000");
            return "Z" + broj.ToString("0000000000") + iznos(gotovina) + iznos(kartica) + iznos(0m) + iznos(kusur) + vreme + kasir + "\r\n" + string.Concat(stavke);
        }

        private static string Stavka(int plu, decimal cena, decimal kolicina)
        {
            // The quantity in thousandths is not padded: 2m gives "2000" and 1.5m gives "1500".
            return "S" + plu.ToString("00000") + ((long)(cena * 100)).ToString("0000000000") + ((long)(kolicina * 1000)) + "\r\n";
        }

        [Fact]
        public void ZurnalIzWebaDajeStavkeKaseIPredajeSmenu()
        {
            Baza.Pripremi();
            int g = DateTime.Now.Year;
            // PLU 7201 already exists in warehouse 2 at a retail price of 60; PLU 7203 is left
            // unknown.
            Baza.Izvrsi("INSERT INTO `" + Baza.DemoBaza + "`.roba (idPDV, idJedinicaMere, SifraRobe, NazivRobe, Magacin, ProdajnaCena, MaloprodajnaCena, StaraSifra) VALUES (3, 1, '', 'Sok ZURNAL', 2, 55, 60, '7201')");
            // Falls back to "Kasir 9" when user 9 has no row.
            object kasir = Baza.Skalar("SELECT Ime FROM norrevex_schema.korisnici WHERE idKorisnik = 9") ?? "Kasir 9";
            string datoteka = Path.Combine(Folder(), "zurnal_1.txt");
            // Receipt 1: 200 cash minus 20 change is 180, that is 2 × 60 + 1 × 60. Receipt 2: 90
            // by card, that is 1.5 × 60. Together they make the invoice's 270.
            File.WriteAllText(datoteka, Racun(1, 200m, 0m, 20m, "0503" + g + "101500", 9, Stavka(7201, 60m, 2m), Stavka(7203, 60m, 1m))
                + Racun(2, 0m, 90m, 0m, "0503" + g + "110000", 9, Stavka(7201, 60m, 1.5m)));
            using (Form f = new Servisi.Prijem_zurnala_iz_web_aplikacije())
            {
                f.Show();
                Uradi(f, datoteka);
                Assert.Equal("Proces je završen", Polje<Label>(f, "labelNapredak").Text);
            }
            // the receipts' items, paid, in the shift after the day's last one, handed over into the day's invoice
            object faktura = Baza.Skalar("SELECT idZaglavlje FROM `" + Baza.DemoBaza + "`.zaglavlje WHERE Opis = 'f' AND idMagacin = 2 AND idPoslovniPartner = 4 AND DatumKnjizenja = '" + g + "-03-05' AND BrojDokumenta = '1' AND Iznos = 270");
            Assert.NotNull(faktura);
            Assert.Equal(new[] { "7201|2.000|60.00|" + kasir + "|1|Račun 1|180.00|1", "7203|1.000|60.00|" + kasir + "|1|Račun 1|180.00|1", "7201|1.500|60.00|" + kasir + "|1|Račun 2|90.00|1" },
                Redovi("SELECT r.StaraSifra, k.Kolicina, k.ProdajnaCena, k.ImeKorisnik, k.Smena, k.BrojRacuna, k.UkupanIznos, k.Status FROM kasastavke k JOIN roba r USING(idRoba) WHERE k.idZaglavlje = " + faktura + " ORDER BY k.idKasaStavke"));
            // The unknown PLU becomes new goods named after it, with stock -1, and its idRoba is
            // expected to equal 7203.
            Assert.Equal(new[] { "7203|Prijem iz zurnala web aplikacije PLU 7203|-1.000" }, Redovi("SELECT idRoba, NazivRobe, KolicinaNaZalihi FROM roba WHERE StaraSifra = '7203'"));
            string procitana = Directory.GetFiles(Path.GetDirectoryName(datoteka)).Single();
            Assert.Matches(@"zurnal_1_ucitano_\d{8}_\d{6}\.txt$", procitana);
            Assert.StartsWith("Učitano je u ", File.ReadAllLines(procitana).Last());
        }

        [Fact]
        public void ZurnalIstogDanaPosleSmeneDobijaSledecuSmenu()
        {
            Baza.Pripremi();
            int g = DateTime.Now.Year;
            string folder = Folder();
            // Two journals for the same day, at hours 01 and 02, each imported by its own form.
            // The second must land in shift 2 and document 2.
            for (int i = 1; i <= 2; i++)
            {
                string datoteka = Path.Combine(folder, "zurnal_" + i + ".txt");
                File.WriteAllText(datoteka, Racun(10 + i, 50m, 0m, 0m, "0603" + g + "0" + i + "0000", 1, Stavka(7301, 50m, 1m)));
                using (Form f = new Servisi.Prijem_zurnala_iz_web_aplikacije())
                {
                    f.Show();
                    Uradi(f, datoteka);
                }
            }
            Assert.Equal(new[] { "1|Račun 11|1", "2|Račun 12|2" }, Redovi("SELECT k.Smena, k.BrojRacuna, z.BrojDokumenta FROM kasastavke k JOIN zaglavlje z USING(idZaglavlje) WHERE k.DatumKnjizenja = '" + g + "-03-06' ORDER BY k.Smena"));
        }

        [Fact]
        public void DatotekaDrugeVrsteDajePorukuIOstajeKakvaJe()
        {
            Baza.Pripremi();
            // Each form is given a file of the wrong kind.
            DrugaVrsta(new Servisi.Importovanje_iz_HCP_a(), "Rezervna kopija 2.hcp", "Ovo je tekst, a ne rezervna kopija kase.");
            DrugaVrsta(new Servisi.Prijem_artikala_iz_web_aplikacije(), "artikli_3.txt", "Ovo je obican tekst, a ne spisak artikala iz web aplikacije.\r\n");
            DrugaVrsta(new Servisi.Prijem_zurnala_iz_web_aplikacije(), "zurnal_3.txt", "Zdravo! Ovo je pismo, a ne zurnal web aplikacije, pa ga program ne moze procitati kako treba.\r\n");
        }

        private static void DrugaVrsta(Form forma, string ime, string sadrzaj)
        {
            string datoteka = Path.Combine(Folder(), ime);
            File.WriteAllText(datoteka, sadrzaj);
            using (forma)
            {
                forma.Show();
                Assert.Equal(new[] { "Greška..." }, Uradi(forma, datoteka, U_redu));
                Assert.StartsWith("Greška... (", Polje<Label>(forma, "labelNapredak").Text);
            }
            // The folder still holds only the original file with its content unchanged, so a
            // failed read neither renames nor rewrites it.
            Assert.Equal(new[] { datoteka }, Directory.GetFiles(Path.GetDirectoryName(datoteka)));
            Assert.Equal(sadrzaj, File.ReadAllText(datoteka));
        }

        /// <summary>
        /// Pitanje_sa_cekiranjem: checks the question, ticks "apply to all" or not, answers.
        /// </summary>
        private static Action<Form> Pitanje(string sadrzi, string dugme, bool naSve)
        {
            return f =>
            {
                // Buttons are matched by their text with the '&' mnemonic removed, so "&Da"
                // matches "Da". First throws when no button has that text.
                NorrevexUtil.Pitanje_sa_cekiranjem p = (NorrevexUtil.Pitanje_sa_cekiranjem)f;
                Assert.Contains(sadrzi, p.Opis);
                p.Stikliran = naSve;
                f.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == dugme).PerformClick();
            };
        }
    }
}
