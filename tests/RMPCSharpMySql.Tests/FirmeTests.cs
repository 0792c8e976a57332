using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.NorrevexUtil;
using Xunit;

namespace RMPCSharpMySql.Tests
{
    /// <summary>
    /// The firms' data: a new firm, the copy from another firm (PrenosPodataka) and the exchange
    /// files (RazmenaPodataka). The demo firm is the source; each test makes its own target firm
    /// and returns the session to the demo firm's retail warehouse.
    /// </summary>
    [Collection("Baza")]
    public class FirmeTests : IDisposable
    {
        private static string Cilj { get { return "test_firma_cilj" + DateTime.Now.Year; } }

        private static string Izvor { get { return "test_firma_izvor" + DateTime.Now.Year; } }

        /// <summary>
        /// The session back in the demo firm, and the test firms (and the exchange's temporary
        /// database) gone.
        /// </summary>
        public void Dispose()
        {
            if (Program.podaciNovo == null)
                return;
            GlavnaForma.PostaviSesiju(Baza.Prijava, Baza.DemoBaza, 2, null);
            foreach (string baza in new[] { Cilj, Izvor, NovaBaza, "bazatemp" })
                Baza.Izvrsi("DROP DATABASE IF EXISTS `" + baza + "`; DELETE FROM norrevex_schema.baze WHERE NazivBaze = '" + baza + "';");
            // A pooled connection still in a dropped database would have none selected; the login's
            // connection is left in the demo firm, as Baza.Pripremi leaves it.
            MySqlConnection.ClearAllPools();
            Baza.Izvrsi("USE `" + Baza.DemoBaza + "`");
        }

        private static string NovaBaza { get { return "nova_test_firma" + DateTime.Now.Year; } }

        /// <summary>
        /// A test firm made anew, with its first warehouse of type tip.
        /// </summary>
        private static void NapraviFirmu(string baza, ModulRMP tip)
        {
            Baza.Pripremi();
            Baza.Izvrsi("DROP DATABASE IF EXISTS `" + baza + "`; DELETE FROM norrevex_schema.baze WHERE NazivBaze = '" + baza + "';");
            Assert.True(SkriptNoveIDemoBaze.NapraviNovuFirmu(Baza.Prijava.ConnectionString, baza, baza, DateTime.Now.Year, "Glavni magacin", tip));
        }

        /// <summary>
        /// The target firm made anew, and the session in its warehouse.
        /// </summary>
        private static void NovaCiljnaFirma(ModulRMP tip)
        {
            NapraviFirmu(Cilj, tip);
            GlavnaForma.PostaviSesiju(Baza.Prijava, Cilj, 1, null);
            Program.podaciNovo.Serveri = Baza.Prijava.Server;
        }

        private static object Cilja(string upit) { return Baza.Skalar("USE `" + Cilj + "`; " + upit); }

        private static object Demo(string upit) { return Baza.Skalar("USE `" + Baza.DemoBaza + "`; " + upit); }

        private static object Izvora(string upit) { return Baza.Skalar("USE `" + Izvor + "`; " + upit); }

        private static T Polje<T>(object forma, string ime)
        {
            return (T)forma.GetType().GetField(ime, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(forma);
        }

        private static void Cekiraj(object forma, params string[] polja)
        {
            foreach (string polje in polja)
            {
                Control kontrola = Polje<Control>(forma, polje);
                kontrola.GetType().GetProperty("Checked").SetValue(kontrola, true);
            }
        }

        /// <summary>
        /// Runs radnja with the message boxes it opens answered by OK, and returns their captions.
        /// </summary>
        private static List<string> SaPorukama(Action radnja)
        {
            List<string> poruke = new List<string>();
            HashSet<Form> videne = new HashSet<Form>();
            using (Timer tajmer = new Timer { Interval = 50 })
            {
                tajmer.Tick += (s, e) =>
                {
                    Form dijalog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !videne.Contains(f));
                    if (dijalog != null && videne.Add(dijalog))
                    {
                        poruke.Add(dijalog.Text);
                        dijalog.DialogResult = DialogResult.OK;
                    }
                };
                tajmer.Start();
                radnja();
            }
            return poruke;
        }

        /// <summary>
        /// Shows the form, lets izbor set it up, presses its start button and waits until the form
        /// closes itself (its work done); returns the captions of the messages on the way.
        /// </summary>
        private static List<string> Pokreni(Form forma, string dugme, Action izbor)
        {
            return SaPorukama(() =>
            {
                forma.Show();
                Application.DoEvents();
                izbor();
                Polje<Button>(forma, dugme).PerformClick();
                DateTime rok = DateTime.Now.AddSeconds(120);
                while (forma.Visible && DateTime.Now < rok)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
                Assert.False(forma.Visible);
            });
        }

        [Fact]
        public void Nova_firma_se_pravi_i_nudi_pri_prijavi()
        {
            Baza.Pripremi();
            string baza = NovaBaza;
            Baza.Izvrsi("DROP DATABASE IF EXISTS `" + baza + "`; DELETE FROM norrevex_schema.baze WHERE NazivBaze = '" + baza + "';");
            using (NovaFirma forma = new NovaFirma())
            {
                forma.Show();
                List<string> poruke = SaPorukama(() =>
                {
                    forma.NazivFirmeTextBox.Text = "Nova Test Firma";
                    forma.TipMagacinaComboBox.SelectedItem = ModulRMP.Maloprodaja;
                    Polje<Button>(forma, "buttonNapravi").PerformClick();
                });
                Assert.Equal(baza, forma.BazaTextBox.Text);
                Assert.Equal(new[] { "Nova firma" }, poruke);
                Assert.Equal(DialogResult.OK, forma.DialogResult);
            }
            DataTable firme = new DataTable();
            new MySqlDataAdapter(string.Format(Izbor_firme_i_magacina.strUpitFirmiInicijalno, string.Empty), Baza.Prijava.ConnectionString).Fill(firme);
            Assert.Contains(firme.Rows.Cast<DataRow>(), r => (string)r["NazivBaze"] == baza && (string)r["NazivFirmeSaGodinom"] == "Nova Test Firma, " + DateTime.Now.Year);
            Assert.Equal("Veleprodaja 2", Baza.Skalar("SELECT GROUP_CONCAT(Naziv, ' ', Tip) FROM `" + baza + "`.magacin"));
            Assert.True(Convert.ToInt32(Baza.Skalar("SELECT COUNT(*) FROM `" + baza + "`.kontiranjedokumenata WHERE idMagacin = 1 AND idSifrarnik = 3")) > 0);
            Assert.Equal(1L, Baza.Skalar("SELECT COUNT(*) FROM information_schema.ROUTINES WHERE ROUTINE_SCHEMA = '" + baza + "' AND ROUTINE_NAME = 'prosecna_nabavna_cena'"));

            // The same firm again: its database is there, so the form says so and makes nothing.
            using (NovaFirma forma = new NovaFirma())
            {
                forma.Show();
                List<string> poruke = SaPorukama(() =>
                {
                    forma.NazivFirmeTextBox.Text = "Nova Test Firma";
                    Polje<Button>(forma, "buttonNapravi").PerformClick();
                });
                Assert.Equal(new[] { "Nova firma" }, poruke);
                Assert.NotEqual(DialogResult.OK, forma.DialogResult);
            }
            Assert.Equal(1L, Baza.Skalar("SELECT COUNT(*) FROM norrevex_schema.baze WHERE NazivBaze = '" + baza + "'"));
        }

        /// <summary>
        /// Opens the copy from the firm izvor, chooses it and what izbor checks, and runs it.
        /// </summary>
        private static List<string> Prenesi(string izvor, params string[] izbor)
        {
            PrenosPodataka forma = new PrenosPodataka();
            return Pokreni(forma, "buttonDa", () =>
            {
                ComboBox firme = Polje<ComboBox>(forma, "comboBoxIzBaze");
                Assert.DoesNotContain(firme.Items.Cast<DataRowView>(), r => (string)r["NazivBaze"] == Cilj);
                firme.SelectedValue = izvor;
                Cekiraj(forma, izbor);
            });
        }

        [Fact]
        public void Prenos_robe_partnera_i_pocetnog_stanja_iz_demo_firme()
        {
            NovaCiljnaFirma(ModulRMP.Veleprodaja);
            // The target's own partner and goods first, so the copies get other ids than the source's.
            Cilja("INSERT INTO poslovnipartner (PIB_JMBG, Naziv) VALUES ('999', 'Domaci partner'); INSERT INTO roba (idPDV, idJedinicaMere, SifraRobe, NazivRobe, Magacin) VALUES (1, 1, 'D1', 'Domaca roba', 1)");
            Assert.Equal(new[] { "Info" }, Prenesi(Baza.DemoBaza, "checkBoxPoslovniPartneri", "checkBoxSifrarnikRobe", "cbSaKolicinom0", "checkBoxPocetnoStanjeRobe"));

            Assert.Equal(Demo("SELECT GROUP_CONCAT(Naziv ORDER BY Naziv) FROM poslovnipartner WHERE idPoslovniPartner > 4"),
                Cilja("SELECT GROUP_CONCAT(Naziv ORDER BY Naziv) FROM poslovnipartner WHERE idPoslovniPartner > 4 AND Naziv <> 'Domaci partner'"));
            Assert.Equal(Demo("SELECT GROUP_CONCAT(BrojTekucegRacuna ORDER BY BrojTekucegRacuna) FROM tekuciracun t JOIN poslovnipartner p USING(idPoslovniPartner) WHERE p.idPoslovniPartner > 4"),
                Cilja("SELECT GROUP_CONCAT(BrojTekucegRacuna ORDER BY BrojTekucegRacuna) FROM tekuciracun t JOIN poslovnipartner p USING(idPoslovniPartner) WHERE p.idPoslovniPartner > 4"));
            Assert.Equal(Demo("SELECT GROUP_CONCAT(NazivRobe, '/', j.JedinicaMere, '/', d.Procenat ORDER BY NazivRobe) FROM roba JOIN jedinicamere j USING(idJedinicaMere) JOIN pdv d USING(idPDV) WHERE Magacin = 1"),
                Cilja("SELECT GROUP_CONCAT(NazivRobe, '/', j.JedinicaMere, '/', d.Procenat ORDER BY NazivRobe) FROM roba JOIN jedinicamere j USING(idJedinicaMere) JOIN pdv d USING(idPDV) WHERE NazivRobe <> 'Domaca roba'"));
            // The opening stock is the source's stock (the goods with stock), and makes the target's.
            string zalihe = "SELECT GROUP_CONCAT(NazivRobe, ' ', KolicinaNaZalihi ORDER BY NazivRobe) FROM roba WHERE KolicinaNaZalihi > 0";
            Assert.Equal(Demo(zalihe + " AND Magacin = 1"),
                Cilja("SELECT GROUP_CONCAT(NazivRobe, ' ', Kolicina ORDER BY NazivRobe) FROM stavke JOIN zaglavlje USING(idZaglavlje) JOIN roba USING(idRoba) WHERE Opis = 'P' AND Status = 1"));
            Assert.Equal(Demo(zalihe + " AND Magacin = 1"), Cilja(zalihe));
            // A goods item's partner is the target's copy of the source's.
            string robaPartnera = "SELECT GROUP_CONCAT(r.NazivRobe, p.Naziv ORDER BY r.NazivRobe) FROM roba r JOIN poslovnipartner p USING(idPoslovniPartner) WHERE p.idPoslovniPartner > 4";
            Assert.Equal(Demo(robaPartnera + " AND r.Magacin = 1"), Cilja(robaPartnera));
        }

        /// <summary>
        /// A partner without PIB is found by name: with "ne pravi razliku" a name that differs
        /// only in letter case is the same partner, with "pravi razliku" it is another; a goods
        /// item without stock is copied only "sa količinom 0".
        /// </summary>
        [Fact]
        public void Prenos_nalazi_partnera_po_nazivu_po_izboru_slova_i_robu_sa_zalihom()
        {
            NapraviFirmu(Izvor, ModulRMP.Veleprodaja);
            Izvora("INSERT INTO poslovnipartner (PIB_JMBG, Naziv) VALUES ('', 'Bez PIB-a'); INSERT INTO roba (idPDV, idJedinicaMere, SifraRobe, NazivRobe, Magacin) VALUES (1, 1, 'B1', 'Bez zalihe', 1)");
            NovaCiljnaFirma(ModulRMP.Veleprodaja);
            Cilja("INSERT INTO poslovnipartner (PIB_JMBG, Naziv) VALUES ('', 'bez pib-a')");
            Assert.Equal(new[] { "Info" }, Prenesi(Izvor, "checkBoxPoslovniPartneri", "checkBoxSifrarnikRobe"));
            Assert.Equal("bez pib-a", Cilja("SELECT GROUP_CONCAT(Naziv) FROM poslovnipartner WHERE idPoslovniPartner > 4"));
            Assert.Equal(0L, Cilja("SELECT COUNT(*) FROM roba"));

            Assert.Equal(new[] { "Info" }, Prenesi(Izvor, "checkBoxPoslovniPartneri", "poslovni_partneri_razlikuj_slova_radioButton", "checkBoxSifrarnikRobe", "cbSaKolicinom0"));
            Assert.Equal("Bez PIB-a,bez pib-a", Cilja("SELECT GROUP_CONCAT(Naziv ORDER BY BINARY Naziv) FROM poslovnipartner WHERE idPoslovniPartner > 4"));
            Assert.Equal("Bez zalihe", Cilja("SELECT GROUP_CONCAT(NazivRobe) FROM roba"));
        }

        [Fact]
        public void Prenos_bez_izabrane_izvorne_firme_trazi_ponovni_pokusaj()
        {
            NovaCiljnaFirma(ModulRMP.Veleprodaja);
            PrenosPodataka forma = new PrenosPodataka();
            List<string> poruke = Pokreni(forma, "buttonDa", () =>
            {
                Cekiraj(forma, "checkBoxPoslovniPartneri");
                Polje<ComboBox>(forma, "comboBoxIzBaze").SelectedIndex = -1;
            });
            Assert.Equal(new[] { "Greška" }, poruke);
            Assert.Equal(0L, Cilja("SELECT COUNT(*) FROM poslovnipartner WHERE idPoslovniPartner > 4"));
        }

        /// <summary>
        /// The turnover: the source warehouse's documents with their items, moved to the target's
        /// warehouse, partners and goods.
        /// </summary>
        [Fact]
        public void Prenos_prometa_prenosi_dokumente_sa_stavkama()
        {
            NovaCiljnaFirma(ModulRMP.Veleprodaja);
            Cilja("INSERT INTO poslovnipartner (PIB_JMBG, Naziv) VALUES ('999', 'Domaci partner'); INSERT INTO roba (idPDV, idJedinicaMere, SifraRobe, NazivRobe, Magacin) VALUES (1, 1, 'D1', 'Domaca roba', 1)");
            Assert.Equal(new[] { "Info" }, Prenesi(Baza.DemoBaza, "checkBoxSifrarnikRobe", "checkBoxPromet"));
            string dokumenti = "SELECT GROUP_CONCAT(z.Opis, z.BrojKalkulacijeFakture, p.Naziv, z.Iznos ORDER BY z.idZaglavlje) FROM zaglavlje z JOIN poslovnipartner p USING(idPoslovniPartner)";
            Assert.Equal(Demo(dokumenti + " WHERE z.idMagacin = 1"), Cilja(dokumenti));
            string stavke = "SELECT GROUP_CONCAT(z.Opis, r.NazivRobe, s.Kolicina ORDER BY z.idZaglavlje, s.idStavke) FROM stavke s JOIN zaglavlje z USING(idZaglavlje) JOIN roba r ON r.idRoba = s.idRoba";
            Assert.Equal(Demo(stavke + " WHERE z.idMagacin = 1"), Cilja(stavke));
        }

        /// <summary>
        /// In a finance warehouse: the chart of accounts with the partners' analytic accounts,
        /// whose partner part becomes the target partner's id (in the plan too), and the balances
        /// as the opening balance order; the VAT book's operations; the document catalogue by code.
        /// </summary>
        [Fact]
        public void Prenos_finansijskog_kontnog_plana_i_pocetnog_stanja()
        {
            NapraviFirmu(Izvor, ModulRMP.Finansijsko);
            int sinteticki = Program.DuzinaAnalitikePoslovnihPartnera;
            string kontoPartnera = "2020".PadRight(sinteticki, '0') + "0005";
            Izvora("INSERT INTO poslovnipartner (idPoslovniPartner, PIB_JMBG, Naziv) VALUES (5, '111', 'Kupac');"
                + "INSERT INTO analitike (Konto, Tabela) VALUES ('2411', 2), ('" + kontoPartnera + "', 1); INSERT INTO kontniplan (Konto, Opis) VALUES ('2411', 'Racun u banci'), ('" + kontoPartnera + "', 'Kupac');"
                + "INSERT INTO promene (Konto, BrojNaloga, Duguje, Potrazuje) VALUES ('2411', '100001', 500, 0), ('" + kontoPartnera + "', '100001', 0, 300), ('" + kontoPartnera + "', '100002', 100, 0), ('4350', '100001', 0, 300);"
                + "INSERT INTO sifrarnikdokumenta (Sifra, Naziv) VALUES ('PS', 'Prenos stanja');"
                + "UPDATE fkpr SET Konto = '4350' WHERE idFKPR = 3; INSERT INTO fkpr_operacije (idFKPR, Konto, idFKIR_FKPR_tip_operacije) VALUES (3, '4350', 1)");
            NovaCiljnaFirma(ModulRMP.Finansijsko);
            Cilja("INSERT INTO poslovnipartner (PIB_JMBG, Naziv) VALUES ('999', 'Domaci partner')");
            Assert.Equal(new[] { "Info" }, Prenesi(Izvor, "checkBoxKontniPlan", "checkBoxPocetnoStanjeAnalitike", "checkBoxPocetnoStanjePoslovnihPartnera",
                "checkBoxSifrarnikDokumenata", "operacije_poreske_evidencije_checkBox"));
            string kontoUCilju = kontoPartnera.Substring(0, sinteticki) + Cilja("SELECT idPoslovniPartner FROM poslovnipartner WHERE Naziv = 'Kupac'").ToString().PadLeft(4, '0');
            Assert.NotEqual(kontoPartnera, kontoUCilju);
            Assert.Equal("2411 2," + kontoUCilju + " 1", Cilja("SELECT GROUP_CONCAT(Konto, ' ', Tabela ORDER BY Tabela DESC) FROM analitike"));
            Assert.Equal(kontoUCilju + " Kupac,2411 Racun u banci", Cilja("SELECT GROUP_CONCAT(Konto, ' ', Opis ORDER BY Konto) FROM kontniplan"));
            Assert.Equal(kontoUCilju + " 0.00 200.00,2411 500.00 0.00,4350 0.00 300.00",
                Cilja("SELECT GROUP_CONCAT(Konto, ' ', Duguje, ' ', Potrazuje ORDER BY Konto) FROM promene WHERE BrojNaloga = '600001' AND DatumKnjizenja = '" + DateTime.Now.Year + "-01-01'"));
            Assert.Equal("Prenos stanja", Cilja("SELECT Naziv FROM sifrarnikdokumenta WHERE Sifra = 'PS'"));
            Assert.Equal(Izvora("SELECT GROUP_CONCAT(Konto, '/', idFKIR_FKPR_tip_operacije ORDER BY idFKPR_operacije) FROM fkpr_operacije WHERE idFKPR = 3"),
                Cilja("SELECT GROUP_CONCAT(Konto, '/', idFKIR_FKPR_tip_operacije ORDER BY idFKPR_operacije) FROM fkpr_operacije WHERE idFKPR = 3"));
        }

        /// <summary>
        /// In a payroll warehouse: a worker found by JMBG is updated or skipped as chosen, a new
        /// one added; each month takes the source's December.
        /// </summary>
        [Fact]
        public void Prenos_radnika_po_JMBG_i_meseci_iz_decembra()
        {
            NapraviFirmu(Izvor, ModulRMP.Plate);
            Izvora("INSERT INTO radnici (Prezime, Ime, PIB_JMBG, Adresa) VALUES ('Petrovic', 'Petar', '0101990710001', 'Nova adresa'), ('Jovic', 'Jova', '0202990710002', '');"
                + "CALL inicijalizuj_meseci(1); UPDATE meseci SET `Fond sati` = 176, `Topli obrok` = 500 WHERE idMeseci = 12");
            NovaCiljnaFirma(ModulRMP.Plate);
            Cilja("INSERT INTO radnici (Prezime, Ime, PIB_JMBG, Adresa) VALUES ('Petrovic', 'Petar', '0101990710001', 'Stara adresa')");
            Assert.Equal(new[] { "Info" }, Prenesi(Izvor, "plate_radnici_checkBox", "plate_meseci_checkBox"));
            Assert.Equal("Jovic,Petrovic Stara adresa", Cilja("SELECT GROUP_CONCAT(TRIM(CONCAT(Prezime, ' ', Adresa)) ORDER BY Prezime) FROM radnici"));
            Assert.Equal("12 176 500.00", Cilja("SELECT CONCAT(COUNT(*), ' ', MIN(`Fond sati`), ' ', MAX(`Topli obrok`)) FROM meseci WHERE `Fond sati` = 176 AND `Topli obrok` = 500"));

            Assert.Equal(new[] { "Info" }, Prenesi(Izvor, "plate_radnici_checkBox", "plate_radnici_po_JMBG_azuriraj_radioButton"));
            Assert.Equal("Jovic,Petrovic Nova adresa", Cilja("SELECT GROUP_CONCAT(TRIM(CONCAT(Prezime, ' ', Adresa)) ORDER BY Prezime) FROM radnici"));
        }

        /// <summary>
        /// The partners' balances: a charge typed into the grid's current row (the cursor then moved
        /// on with Tab) is saved and lowers the balance by as much.
        /// </summary>
        [Fact]
        public void Korekcija_salda_snima_zaduzenje()
        {
            Baza.Pripremi();
            Demo("UPDATE poslovnipartner SET Zaduzenje = 0, Razduzenje = 0 WHERE idPoslovniPartner > 4");
            using (KorekcijaSalda forma = new KorekcijaSalda(false))
            {
                forma.Show();
                Application.DoEvents();
                DataGridView grid = Polje<DataGridView>(forma, "dataGridViewPartneri");
                DataGridViewRow red = grid.CurrentRow;
                object id = red.Cells["idPoslovniPartner"].Value;
                decimal saldo = (decimal)red.Cells["Saldo"].Value;
                grid.CurrentCell = red.Cells["Zaduzenje"];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "150";
                grid.CurrentCell = red.Cells["Razduzenje"];
                Assert.Empty(SaPorukama(() => Polje<Button>(forma, "buttonSnimi").PerformClick()));
                Assert.Equal(150m, Demo("SELECT Zaduzenje FROM poslovnipartner WHERE idPoslovniPartner = " + id));
                Assert.Equal(saldo - 150m, (decimal)((DataTable)grid.DataSource).Select("idPoslovniPartner = " + id)[0]["Saldo"]);
            }
            Demo("UPDATE poslovnipartner SET Zaduzenje = 0 WHERE idPoslovniPartner > 4");
        }

        private static string PosaljiDemo()
        {
            Baza.Pripremi();
            string datoteka = Path.Combine(Path.GetTempPath(), "demo_razmena_test.rmp");
            File.Delete(datoteka);
            RazmenaPodataka slanje = new RazmenaPodataka("slanje", Program.ConnectionString, Program.Korisnik, Program.TipPrograma);
            Assert.Equal(new[] { "Info" }, Pokreni(slanje, "OK", () => slanje.textBoxPutanje.Text = datoteka));
            return datoteka;
        }

        private static List<string> Primi(string datoteka, params string[] izbor)
        {
            RazmenaPodataka prijem = new RazmenaPodataka("prijem", Program.ConnectionString, Program.Korisnik, Program.TipPrograma);
            return Pokreni(prijem, "OK", () =>
            {
                prijem.textBoxPutanje.Text = datoteka;
                Cekiraj(prijem, izbor);
            });
        }

        private static readonly string[] UporediPosleRazmene = {
            "SELECT GROUP_CONCAT(idPoslovniPartner, Naziv ORDER BY idPoslovniPartner) FROM poslovnipartner",
            "SELECT GROUP_CONCAT(idZaglavlje, Opis, idPoslovniPartner, idMagacin, Iznos ORDER BY idZaglavlje) FROM zaglavlje",
            "SELECT GROUP_CONCAT(idStavke, idZaglavlje, idRoba, Kolicina ORDER BY idStavke) FROM stavke",
            "SELECT GROUP_CONCAT(idMagacin, Naziv ORDER BY idMagacin) FROM magacin" };

        [Fact]
        public void Razmena_demo_firme_slanjem_i_prijemom_u_drugu_firmu()
        {
            string datoteka = PosaljiDemo();
            NovaCiljnaFirma(ModulRMP.Maloprodaja);
            Assert.Equal(new[] { "Korekcija salda poslovnih partnera", "Info" }, Primi(datoteka));
            foreach (string upit in UporediPosleRazmene)
                Assert.Equal(Demo(upit), Cilja(upit));
        }

        /// <summary>
        /// A file of an older version goes through the temporary database, brought to the
        /// current structure there, and is received from it: time columns and columns whose
        /// names are not plain words come through; the shared schema sent with the firm stays out.
        /// </summary>
        [Fact]
        public void Razmena_starije_verzije_ide_kroz_privremenu_bazu()
        {
            NapraviFirmu(Izvor, ModulRMP.Maloprodaja);
            GlavnaForma.PostaviSesiju(Baza.Prijava, Izvor, 1, null);
            Izvora("INSERT INTO `Konobar porudzbenica` (idKonobar, Broj, Iznos, `Iznos PDV-a`, idMagacin) VALUES (1, 'K1', 120, 20, 1);"
                + "ALTER TABLE cenovnici ADD `Popust (%)` DECIMAL(5,2);"
                + "INSERT INTO cenovnici (Naziv, AktivanOdVremena, AktivanDoVremena, `Popust (%)`) VALUES ('Vecernji', '18:00:00', '23:30:00', 10)");
            string datoteka = Path.Combine(Path.GetTempPath(), "izvor_razmena_test.rmp");
            File.Delete(datoteka);
            RazmenaPodataka slanje = new RazmenaPodataka("slanje", Program.ConnectionString, Program.Korisnik, Program.TipPrograma);
            Assert.Equal(new[] { "Info" }, Pokreni(slanje, "OK", () =>
            {
                slanje.textBoxPutanje.Text = datoteka;
                Cekiraj(slanje, "norrevex_schemaCheckBox");
            }));

            NovaCiljnaFirma(ModulRMP.Maloprodaja);
            Baza.Izvrsi("DROP DATABASE IF EXISTS bazatemp");
            Assert.Equal(new[] { "Korekcija salda poslovnih partnera", "Info" }, Primi(datoteka, "StaraVerzijaCheckBox"));
            Assert.Equal("K1 20.00", Cilja("SELECT CONCAT(Broj, ' ', `Iznos PDV-a`) FROM `Konobar porudzbenica`"));
            Assert.Equal("18:00:00 23:30:00", Cilja("SELECT CONCAT(AktivanOdVremena, ' ', AktivanDoVremena) FROM cenovnici WHERE Naziv = 'Vecernji'"));
            Assert.Equal(0L, Baza.Skalar("SELECT COUNT(*) FROM information_schema.TABLES WHERE TABLE_SCHEMA = 'bazatemp' AND TABLE_NAME LIKE 'norrevex_schema%'"));
            Assert.Equal(10m, Baza.Skalar("SELECT `Popust (%)` FROM bazatemp.cenovnici WHERE Naziv = 'Vecernji'"));
            foreach (string upit in UporediPosleRazmene)
                Assert.Equal(Izvora(upit), Cilja(upit));
        }

        /// <summary>
        /// Only the calculations (U) and opening stock (P) are added to the firm's own data, with
        /// their warehouses, partners and goods found or added by name and code.
        /// </summary>
        [Fact]
        public void Razmena_samo_kalkulacija_i_pocetnog_stanja_dodaje_uz_postojece()
        {
            string datoteka = PosaljiDemo();
            NovaCiljnaFirma(ModulRMP.Veleprodaja);
            Cilja("INSERT INTO poslovnipartner (PIB_JMBG, Naziv) VALUES ('999', 'Domaci partner'); INSERT INTO roba (idPDV, idJedinicaMere, SifraRobe, NazivRobe, Magacin) VALUES (1, 1, 'D1', 'Domaca roba', 1)");
            Assert.Equal(new[] { "Korekcija salda poslovnih partnera", "Info" }, Primi(datoteka, "checkBoxSamoKalkulacijeIPocetnoStanje"));
            string dokumenti = "SELECT GROUP_CONCAT(z.Opis, p.Naziv, m.Naziv, z.Iznos ORDER BY z.Opis, z.Iznos) FROM zaglavlje z JOIN poslovnipartner p USING(idPoslovniPartner) JOIN magacin m USING(idMagacin)";
            Assert.Equal(Demo(dokumenti + " WHERE z.Opis IN ('U', 'P')"), Cilja(dokumenti));
            string stavke = "SELECT GROUP_CONCAT(z.Opis, r.NazivRobe, s.Kolicina ORDER BY z.Opis, r.NazivRobe, s.Kolicina) FROM stavke s JOIN zaglavlje z USING(idZaglavlje) JOIN roba r ON r.idRoba = s.idRoba";
            Assert.Equal(Demo(stavke + " WHERE z.Opis IN ('U', 'P')"), Cilja(stavke));
            Assert.Equal("Domaci partner", Cilja("SELECT Naziv FROM poslovnipartner WHERE PIB_JMBG = '999'"));
        }

        /// <summary>
        /// A file that is not an exchange file fails with the form's message; a missing one is
        /// named and nothing starts.
        /// </summary>
        [Fact]
        public void Razmena_odbija_datoteku_koja_nije_rmp_i_nepostojecu()
        {
            Baza.Pripremi();
            string datoteka = Path.Combine(Path.GetTempPath(), "nije_razmena.rmp");
            File.WriteAllText(datoteka, "ovo nije datoteka razmene");
            Assert.Equal("Greška", Primi(datoteka).Last());

            RazmenaPodataka prijem = new RazmenaPodataka("prijem", Program.ConnectionString, Program.Korisnik, Program.TipPrograma);
            prijem.Show();
            prijem.textBoxPutanje.Text = datoteka + ".nema";
            Assert.Equal(new[] { "Obaveštanje..." }, SaPorukama(() => Polje<Button>(prijem, "OK").PerformClick()));
            Assert.True(prijem.Visible);
            Assert.False(File.Exists(datoteka + ".nema"));
            prijem.Close();
        }
    }
}
