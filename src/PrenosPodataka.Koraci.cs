using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.NorrevexUtil;

namespace RMPCSharpMySql
{
    /// <summary>
    /// Copies chosen code lists and data of another firm (on this or another server) into the
    /// current firm and its warehouse: what is found in the target by its key stays, what is not is
    /// added, and the copied rows point at the target's own ids.
    /// </summary>
    public partial class PrenosPodataka : Form
    {
        private MySqlConnection conn;
        private MySqlConnection connOdakle;
        private MySqlConnectionStringBuilder mscsbOdakle = new MySqlConnectionStringBuilder();
        private readonly MySqlConnectionStringBuilder mscsb = new MySqlConnectionStringBuilder();
        private readonly DataTable TabelaFirmi = new DataTable("Firme");
        private readonly BindingSource PovezivanjeTabeleFirmi;
        private readonly bool plate;
        private readonly bool finansijsko;

        // The source's ids mapped to the target's, filled as the copy goes.
        private Dictionary<uint, uint> mapaPartnera, mapaRobe, mapaObracunskihJedinica, mapaZaglavlja;
        private readonly Dictionary<string, DataTable> koloneCilja = new Dictionary<string, DataTable>();

        /// <summary>
        /// The payroll (Plate) and finance (Finansijsko) warehouses offer their own parts; any
        /// other offers the goods part.
        /// </summary>
        public PrenosPodataka()
        {
            InitializeComponent();
            FormClosing += PrenosPodataka_FormClosing;
            plate = Program.TipMagacina == ModulRMP.Plate;
            finansijsko = Program.TipMagacina == ModulRMP.Finansijsko;
            PovezivanjeTabeleFirmi = new BindingSource(TabelaFirmi, string.Empty);
            // The program's login, as "Baza;Godina;Firma" in Database, for the server change.
            mscsb.Server = Program.Server;
            mscsb.Database = string.Format("{0};{1};{2}", Program.Baza, Program.GodinaPoslovanja, Program.Firma);
            mscsb.UserID = Program.Korisnik;
            mscsb.Password = Program.Sifra;
        }

        /// <summary>
        /// The firms of the source server, the current firm left out when the source is the
        /// program's own server.
        /// </summary>
        private MySqlCommand UpitFirmi
        {
            get
            {
                MySqlCommand upit = new MySqlCommand(string.Format(Izbor_firme_i_magacina.strUpitFirmiInicijalno,
                    mscsbOdakle.Server.ToLower().Equals(Program.Server.ToLower()) ? "AND NazivBaze <> @baza" : string.Empty), connOdakle);
                upit.Parameters.AddWithValue("@baza", Program.Baza);
                return upit;
            }
        }

        private void prebaci_Click(object sender, EventArgs e)
        {
            buttonDa.Enabled = buttonNe.Enabled = groupBox1.Enabled = groupBox2.Enabled = false;
            Text = "Prenos podataka je u toku...";
            if (comboBoxIzBaze.SelectedItem != null)
            {
                ProveriVerzijuIzabraneBaze();
            }
            progressBar1.Visible = true;
            backgroundWorker1.RunWorkerAsync(new object[] { comboBoxObjekat.Text });
        }

        /// <summary>
        /// The copy from the source firm's warehouse named objekat into the current warehouse;
        /// false when no source firm or warehouse is chosen, or a step fails (it is logged).
        /// </summary>
        private bool Prenos(string objekat)
        {
            if (!(comboBoxIzBaze.SelectedValue is string) || connOdakle == null)
            {
                return false;
            }
            mapaPartnera = new Dictionary<uint, uint>();
            mapaRobe = new Dictionary<uint, uint>();
            mapaObracunskihJedinica = new Dictionary<uint, uint>();
            mapaZaglavlja = new Dictionary<uint, uint>();
            uint ciljniMagacin = Program.SifraMagacina;
            try
            {
                connOdakle.Open();
                conn.Open();
                object izvorniMagacin = Skalar(connOdakle, "SELECT idMagacin FROM magacin WHERE Naziv = ?p0 ORDER BY idMagacin LIMIT 1", objekat);
                if (izvorniMagacin == null)
                {
                    return false;
                }
                uint magacin = Convert.ToUInt32(izvorniMagacin);
                if (plate)
                {
                    if (plate_radnici_checkBox.Checked) PrenesiRadnike();
                    if (plate_meseci_checkBox.Checked) PrenesiMesece(ciljniMagacin);
                    return true;
                }
                if (checkBoxPoslovniPartneri.Checked) PrenesiPartnere();
                if (checkBoxObracunskeJedinice.Checked)
                {
                    PrenesiSifrarnik("obracunskejedinice", "idObracunskeJedinice", "Naziv", obracunske_jedinice_razlikuj_slova_radioButton.Checked, mapaObracunskihJedinica);
                }
                if (checkBoxKontniPlan.Checked) PrenesiKontniPlan();
                if (checkBoxSifrarnikDokumenata.Checked)
                {
                    PrenesiSifrarnik("sifrarnikdokumenta", "idSifrarnik", "Sifra", dokumenti_razlikuj_slova_radioButton.Checked, new Dictionary<uint, uint>());
                }
                if (checkBoxPocetnoStanjeAnalitike.Checked || checkBoxPocetnoStanjePoslovnihPartnera.Checked)
                {
                    PrenesiPocetnoStanjeFinansijsko(checkBoxPocetnoStanjeAnalitike.Checked, checkBoxPocetnoStanjePoslovnihPartnera.Checked);
                }
                if (operacije_poreske_evidencije_checkBox.Checked)
                {
                    if (fkpr_checkBox.Checked) PrenesiOperacijePoreskeEvidencije("fkpr");
                    if (fkir_checkBox.Checked) PrenesiOperacijePoreskeEvidencije("fkir");
                }
                if (checkBoxSifrarnikRobe.Checked)
                {
                    PrenesiRobu(magacin, ciljniMagacin);
                }
                if (checkBoxPromet.Checked)
                {
                    PrenesiDokumente(magacin, ciljniMagacin, string.Empty);
                }
                else if (primljeni_avansiCheckBox.Checked || dati_avansiCheckBox.Checked)
                {
                    // Advances no invoice has been linked to yet.
                    PrenesiDokumente(magacin, ciljniMagacin, string.Format(@" AND z.Opis IN ({0}) AND z.idZaglavlje NOT IN (SELECT idZaglavlje1 FROM vezaavansa UNION SELECT idZaglavlje2 FROM vezaavansa UNION SELECT idAvans FROM zaglavlje)",
                        primljeni_avansiCheckBox.Checked && dati_avansiCheckBox.Checked ? "'a', 'b'" : primljeni_avansiCheckBox.Checked ? "'a'" : "'b'"));
                }
                if (checkBoxPocetnoStanjeRobe.Checked)
                {
                    PrenesiPocetnoStanjeRobe(magacin, ciljniMagacin);
                }
                if (checkBoxSifrarnikRobe.Checked)
                {
                    new MySqlCommand(Program.kolicinaNaZalihamaUpdate(ciljniMagacin), conn).ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex)
            {
                ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma, "Prenos podataka iz " + mscsbOdakle.Database);
                return false;
            }
            finally
            {
                connOdakle.Close();
                conn.Close();
            }
        }

        #region Koraci prenosa

        /// <summary>
        /// Partners from id 5 on (1 to 4 are every firm's own), found by PIB/JMBG or, without
        /// one, by name; a new one comes with its bank accounts.
        /// </summary>
        private void PrenesiPartnere()
        {
            for (uint id = 1; id <= 4; id++)
            {
                mapaPartnera[id] = id;
            }
            DataTable racuni = Citaj(connOdakle, "SELECT * FROM tekuciracun");
            foreach (DataRow partner in Citaj(connOdakle, "SELECT * FROM poslovnipartner WHERE idPoslovniPartner > 4 ORDER BY idPoslovniPartner").Rows)
            {
                string pib = partner["PIB_JMBG"].ToString().Trim();
                object id = pib.Length > 0
                    ? Nadji("poslovnipartner", "idPoslovniPartner", "PIB_JMBG", pib, true, " AND idPoslovniPartner > 4")
                    : Nadji("poslovnipartner", "idPoslovniPartner", "Naziv", partner["Naziv"], poslovni_partneri_razlikuj_slova_radioButton.Checked, " AND idPoslovniPartner > 4");
                if (id == null)
                {
                    id = Ubaci("poslovnipartner", partner, null);
                    foreach (DataRow racun in racuni.Select("idPoslovniPartner = " + partner["idPoslovniPartner"]))
                    {
                        Ubaci("tekuciracun", racun, new Dictionary<string, object> { { "idPoslovniPartner", id } });
                    }
                }
                mapaPartnera[Convert.ToUInt32(partner["idPoslovniPartner"])] = Convert.ToUInt32(id);
            }
        }

        /// <summary>
        /// The rows of a code list that the target has no row of the same kljuc for.
        /// </summary>
        private void PrenesiSifrarnik(string tabela, string kolonaId, string kljuc, bool razlikujSlova, Dictionary<uint, uint> mapa)
        {
            foreach (DataRow red in Citaj(connOdakle, string.Format("SELECT * FROM `{0}`", tabela)).Rows)
            {
                object id = Nadji(tabela, kolonaId, kljuc, red[kljuc], razlikujSlova, string.Empty) ?? Ubaci(tabela, red, null);
                mapa[Convert.ToUInt32(red[kolonaId])] = Convert.ToUInt32(id);
            }
        }

        /// <summary>
        /// The firm's accounts and their analytics; a partner's analytic account (analitike.Tabela
        /// 1: the account's first digits and the partner's id) gets the target partner's id, in the
        /// plan too.
        /// </summary>
        private void PrenesiKontniPlan()
        {
            PrenesiKonta("analitike", "idAnalitike", "SELECT * FROM analitike");
            // An account of the firm's plan is one of its analytics (kontniplan.Konto refers to
            // analitike), so the analytics go first.
            PrenesiKonta("kontniplan", "idKontniPlan", "SELECT k.*, a.Tabela FROM kontniplan k JOIN analitike a USING(Konto)");
        }

        /// <summary>
        /// The rows of an accounts table (upit gives each with its analytic's Tabela) under their
        /// account in the target (KontoUCilju), where the target has no row of it yet.
        /// </summary>
        private void PrenesiKonta(string tabela, string kolonaId, string upit)
        {
            foreach (DataRow red in Citaj(connOdakle, upit).Rows)
            {
                string konto = KontoUCilju(red["Konto"].ToString(), Convert.ToInt32(red["Tabela"]) == 1);
                if (konto != null && Nadji(tabela, kolonaId, "Konto", konto, kontni_plan_razlikuj_slova_radioButton.Checked, string.Empty) == null)
                {
                    Ubaci(tabela, red, new Dictionary<string, object> { { "Konto", konto } });
                }
            }
        }

        /// <summary>
        /// A partner's account with the target partner's id in place of the source's, the width
        /// kept; null when the partner was not copied. Other accounts stay as they are.
        /// </summary>
        private string KontoUCilju(string konto, bool partnera)
        {
            int sinteticki = Program.DuzinaAnalitikePoslovnihPartnera;
            uint idPartnera;
            if (!partnera || konto.Length <= sinteticki || !uint.TryParse(konto.Substring(sinteticki), out idPartnera))
            {
                return konto;
            }
            return mapaPartnera.ContainsKey(idPartnera)
                ? konto.Substring(0, sinteticki) + mapaPartnera[idPartnera].ToString().PadLeft(konto.Length - sinteticki, '0')
                : null;
        }

        /// <summary>
        /// The balances of the source's accounts go into an opening balance order ("60") dated
        /// the first day of the business year: the partners' analytic accounts when partneri,
        /// the other accounts when analitike.
        /// </summary>
        private void PrenesiPocetnoStanjeFinansijsko(bool analitike, bool partneri)
        {
            DataTable partnerska = Citaj(connOdakle, "SELECT Konto FROM analitike WHERE Tabela = 1");
            string brojNaloga = null;
            DateTime datum = new DateTime(Program.GodinaPoslovanja, 1, 1);
            foreach (DataRow saldo in Citaj(connOdakle, "SELECT Konto, SUM(COALESCE(Duguje, 0)) - SUM(COALESCE(Potrazuje, 0)) AS Saldo FROM promene GROUP BY Konto HAVING Saldo <> 0 ORDER BY Konto").Rows)
            {
                bool partnera = partnerska.Select(string.Format("Konto = '{0}'", saldo["Konto"].ToString().Replace("'", "''"))).Length > 0;
                string konto = KontoUCilju(saldo["Konto"].ToString(), partnera);
                if ((partnera ? !partneri : !analitike) || konto == null)
                {
                    continue;
                }
                if (brojNaloga == null)
                {
                    brojNaloga = NorrevexUtil.Program.prviSlobodanBroj("promene", "BrojNaloga", "60", (MySqlConnection)conn.Clone());
                }
                decimal iznos = Convert.ToDecimal(saldo["Saldo"]);
                Izvrsi(conn, "INSERT INTO promene (Konto, BrojNaloga, DatumKnjizenja, DatumDokumenta, Duguje, Potrazuje, Opis) VALUES (?p0, ?p1, ?p2, ?p2, ?p3, ?p4, 'Početno stanje')",
                    konto, brojNaloga, datum, Math.Max(iznos, 0m), Math.Max(-iznos, 0m));
            }
        }

        /// <summary>
        /// The VAT book's columns (fkpr or fkir: a document's column with its account) and their
        /// operations: a column the target has is given the source's account and operations.
        /// </summary>
        private void PrenesiOperacijePoreskeEvidencije(string knjiga)
        {
            DataTable operacije = Citaj(connOdakle, string.Format("SELECT * FROM `{0}_operacije`", knjiga));
            foreach (DataRow kolona in Citaj(connOdakle, string.Format("SELECT * FROM `{0}`", knjiga)).Rows)
            {
                object id = Skalar(conn, string.Format("SELECT id{0} FROM `{0}` WHERE SifraDokumenta = ?p0 AND Kolona = ?p1 LIMIT 1", knjiga), kolona["SifraDokumenta"], kolona["Kolona"]);
                if (id == null)
                {
                    id = Ubaci(knjiga, kolona, null);
                }
                else
                {
                    Izvrsi(conn, string.Format("UPDATE `{0}` SET Konto = ?p1, Opis = ?p2, Menja = ?p3 WHERE id{0} = ?p0; DELETE FROM `{0}_operacije` WHERE id{0} = ?p0", knjiga),
                        id, kolona["Konto"], kolona["Opis"], kolona["Menja"]);
                }
                foreach (DataRow operacija in operacije.Select(string.Format("id{0} = {1}", knjiga, kolona["id" + knjiga])))
                {
                    Ubaci(knjiga + "_operacije", operacija, new Dictionary<string, object> { { "id" + knjiga, id } });
                }
            }
        }

        /// <summary>
        /// The source warehouse's goods (those with stock unless "sa količinom 0"), found in the
        /// target warehouse by code, old code or name; new ones get the target's VAT rate, unit and
        /// type of the same value and name.
        /// </summary>
        private void PrenesiRobu(uint magacin, uint ciljniMagacin)
        {
            Izvrsi(connOdakle, Program.kolicinaNaZalihamaUpdate(magacin));
            DataTable pdv = Citaj(connOdakle, "SELECT * FROM pdv"), jedinice = Citaj(connOdakle, "SELECT * FROM jedinicamere"), tipovi = Citaj(connOdakle, "SELECT * FROM tiprobe");
            bool razlikuj = roba_razlikuj_slova_radioButton.Checked;
            foreach (DataRow roba in Citaj(connOdakle, "SELECT * FROM roba WHERE Magacin = ?p0" + (cbSaKolicinom0.Checked ? string.Empty : " AND COALESCE(KolicinaNaZalihi, 0) <> 0") + " ORDER BY idRoba", magacin).Rows)
            {
                string kljuc = roba["SifraRobe"].ToString().Trim().Length > 0 && roba["SifraRobe"].ToString().Trim() != "0" ? "SifraRobe"
                    : roba["StaraSifra"].ToString().Length > 0 ? "StaraSifra" : "NazivRobe";
                object id = Nadji("roba", "idRoba", kljuc, roba[kljuc], razlikuj, " AND Magacin = ?p1", ciljniMagacin);
                if (id == null)
                {
                    DataRow stopa = pdv.Select("idPDV = " + roba["idPDV"]).FirstOrDefault();
                    DataRow jedinica = jedinice.Select("idJedinicaMere = " + roba["idJedinicaMere"]).FirstOrDefault();
                    DataRow tip = tipovi.Select("idTipRobe = " + Program.BezbedanUInt32(roba["idTipRobe"], 1)).FirstOrDefault();
                    id = Ubaci("roba", roba, new Dictionary<string, object>
                    {
                        { "Magacin", ciljniMagacin },
                        { "KolicinaNaZalihi", 0m },
                        { "idPDV", stopa == null ? 1u : Nadji("pdv", "idPDV", "Procenat", stopa["Procenat"], true, string.Empty) ?? Ubaci("pdv", stopa, null) },
                        { "idJedinicaMere", jedinica == null ? 1u : Nadji("jedinicamere", "idJedinicaMere", "JedinicaMere", jedinica["JedinicaMere"], razlikuj, string.Empty) ?? Ubaci("jedinicamere", jedinica, null) },
                        { "idTipRobe", tip == null ? 1u : Nadji("tiprobe", "idTipRobe", "Naziv", tip["Naziv"], razlikuj, string.Empty) ?? Ubaci("tiprobe", tip, null) },
                        { "idPoslovniPartner", Mapiraj(mapaPartnera, roba["idPoslovniPartner"], 4) }
                    });
                }
                mapaRobe[Convert.ToUInt32(roba["idRoba"])] = Convert.ToUInt32(id);
            }
        }

        /// <summary>
        /// One posted opening stock document (P) on the first day of the business year, with the
        /// copied goods that the source warehouse has in stock, at their sale price.
        /// </summary>
        private void PrenesiPocetnoStanjeRobe(uint magacin, uint ciljniMagacin)
        {
            DataTable zalihe = Citaj(connOdakle, "SELECT idRoba, KolicinaNaZalihi, ProdajnaCena FROM roba WHERE Magacin = ?p0 AND KolicinaNaZalihi > 0 ORDER BY idRoba", magacin);
            DateTime datum = new DateTime(Program.GodinaPoslovanja, 1, 1);
            uint zaglavlje = 0;
            decimal ukupno = 0m;
            foreach (DataRow zaliha in zalihe.Rows)
            {
                uint idRoba;
                if (!mapaRobe.TryGetValue(Convert.ToUInt32(zaliha["idRoba"]), out idRoba))
                {
                    continue;
                }
                if (zaglavlje == 0)
                {
                    Izvrsi(conn, "INSERT INTO zaglavlje (idPoslovniPartner, DatumDokumenta, DatumPrometaDobara, BrojKalkulacijeFakture, Opis, Status, DatumValute, idMagacin, idMagacin2, idKorisnik) VALUES (1, ?p0, ?p0, '1', 'P', 1, ?p0, ?p1, ?p1, ?p2)",
                        datum, ciljniMagacin, Program.idKorisnik);
                    zaglavlje = Convert.ToUInt32(Skalar(conn, "SELECT LAST_INSERT_ID()"));
                }
                decimal kolicina = Convert.ToDecimal(zaliha["KolicinaNaZalihi"]), cena = Program.BezbedanDecimal(zaliha["ProdajnaCena"]);
                ukupno += kolicina * cena;
                Izvrsi(conn, "INSERT INTO stavke (idZaglavlje, idRoba, idRoba2, Kolicina, NabavnaCena, ProdajnaCena, ProdajnaVrednost, NabavnaVrednost) VALUES (?p0, ?p1, ?p1, ?p2, ?p3, ?p3, ?p4, ?p4)",
                    zaglavlje, idRoba, kolicina, cena, kolicina * cena);
            }
            if (zaglavlje != 0)
            {
                Izvrsi(conn, "UPDATE zaglavlje SET Iznos = ?p1 WHERE idZaglavlje = ?p0", zaglavlje, ukupno);
            }
        }

        /// <summary>
        /// The source warehouse's documents (those of uslov) with their goods items and advance
        /// items, moved to the target warehouse, partners, goods and accounting units; links to
        /// other documents stay only to documents copied before them.
        /// </summary>
        private void PrenesiDokumente(uint magacin, uint ciljniMagacin, string uslov)
        {
            DataTable stavke = Citaj(connOdakle, "SELECT s.* FROM stavke s JOIN zaglavlje z USING(idZaglavlje) WHERE z.idMagacin = ?p0" + uslov, magacin);
            DataTable stavkeAvansa = Citaj(connOdakle, "SELECT s.* FROM stavkeavansa s JOIN zaglavlje z USING(idZaglavlje) WHERE z.idMagacin = ?p0" + uslov, magacin);
            foreach (DataRow dokument in Citaj(connOdakle, "SELECT * FROM zaglavlje z WHERE z.idMagacin = ?p0" + uslov + " ORDER BY z.idZaglavlje", magacin).Rows)
            {
                uint id = Convert.ToUInt32(Ubaci("zaglavlje", dokument, new Dictionary<string, object>
                {
                    { "idMagacin", ciljniMagacin },
                    { "idMagacin2", ciljniMagacin },
                    { "idPoslovniPartner", Mapiraj(mapaPartnera, dokument["idPoslovniPartner"], 4) },
                    { "idObracunskeJedinice", Mapiraj(mapaObracunskihJedinica, dokument["idObracunskeJedinice"], 1) },
                    { "idAvans", Mapiraj(mapaZaglavlja, dokument["idAvans"], 0) },
                    { "idKorisnik", Program.idKorisnik }
                }));
                mapaZaglavlja[Convert.ToUInt32(dokument["idZaglavlje"])] = id;
                foreach (DataRow stavka in stavke.Select("idZaglavlje = " + dokument["idZaglavlje"]))
                {
                    uint roba = Mapiraj(mapaRobe, stavka["idRoba"], 0);
                    if (roba != 0)
                    {
                        Ubaci("stavke", stavka, new Dictionary<string, object> { { "idZaglavlje", id }, { "idRoba", roba }, { "idRoba2", Mapiraj(mapaRobe, stavka["idRoba2"], roba) }, { "idZaglavlje2", 0u }, { "idZaglavlje3", 0u } });
                    }
                }
                foreach (DataRow stavka in stavkeAvansa.Select("idZaglavlje = " + dokument["idZaglavlje"]))
                {
                    Ubaci("stavkeavansa", stavka, new Dictionary<string, object> { { "idZaglavlje", id }, { "idZaglavlje2", 0u } });
                }
            }
        }

        /// <summary>
        /// Workers found by JMBG, else by their data (surname, name, address, seat and
        /// municipality), are updated or skipped as the options say; the others are added.
        /// </summary>
        private void PrenesiRadnike()
        {
            foreach (DataRow radnik in Citaj(connOdakle, "SELECT * FROM radnici ORDER BY idRadnici").Rows)
            {
                string jmbg = radnik["PIB_JMBG"].ToString().Trim();
                object id = jmbg.Length > 0 ? Skalar(conn, "SELECT idRadnici FROM radnici WHERE PIB_JMBG = ?p0 LIMIT 1", jmbg) : null;
                bool azuriraj = plate_radnici_po_JMBG_azuriraj_radioButton.Checked;
                if (id == null)
                {
                    id = Skalar(conn, "SELECT idRadnici FROM radnici WHERE Prezime <=> ?p0 AND Ime <=> ?p1 AND Adresa <=> ?p2 AND Sediste <=> ?p3 AND idOpstine <=> ?p4 LIMIT 1",
                        radnik["Prezime"], radnik["Ime"], radnik["Adresa"], radnik["Sediste"], radnik["idOpstine"]);
                    azuriraj = plate_radnici_po_podacima_azuriraj_radioButton.Checked;
                }
                if (id == null)
                {
                    Ubaci("radnici", radnik, null);
                }
                else if (azuriraj)
                {
                    Azuriraj("radnici", "idRadnici", id, radnik);
                }
            }
        }

        /// <summary>
        /// The target's twelve months take the source's values month by month, or each takes the
        /// source's December (a new year).
        /// </summary>
        private void PrenesiMesece(uint ciljniMagacin)
        {
            Izvrsi(conn, "CALL inicijalizuj_meseci(?p0)", ciljniMagacin);
            DataTable meseci = Citaj(connOdakle, "SELECT * FROM meseci ORDER BY idMeseci");
            DataRow decembar = meseci.Select("idMeseci = 12").FirstOrDefault();
            for (uint mesec = 1; mesec <= 12; mesec++)
            {
                DataRow izvor = plate_meseci_prenos_decembar_za_svaki_mesec_radioButton.Checked ? decembar : meseci.Select("idMeseci = " + mesec).FirstOrDefault();
                if (izvor != null)
                {
                    Azuriraj("meseci", "idMeseci", mesec, izvor, "idMagacin", "Naziv");
                }
            }
        }
        #endregion

        #region Pomocne funkcije

        private static MySqlCommand Komanda(MySqlConnection veza, string upit, object[] parametri)
        {
            MySqlCommand komanda = new MySqlCommand(upit, veza);
            for (int i = 0; i < parametri.Length; i++)
            {
                komanda.Parameters.AddWithValue("?p" + i, parametri[i]);
            }
            return komanda;
        }

        private static DataTable Citaj(MySqlConnection veza, string upit, params object[] parametri)
        {
            DataTable tabela = new DataTable();
            new MySqlDataAdapter(Komanda(veza, upit, parametri)).Fill(tabela);
            return tabela;
        }

        private static object Skalar(MySqlConnection veza, string upit, params object[] parametri)
        {
            object vrednost = Komanda(veza, upit, parametri).ExecuteScalar();
            return vrednost is DBNull ? null : vrednost;
        }

        private static void Izvrsi(MySqlConnection veza, string upit, params object[] parametri)
        {
            Komanda(veza, upit, parametri).ExecuteNonQuery();
        }

        private static uint Mapiraj(Dictionary<uint, uint> mapa, object id, uint podrazumevano)
        {
            uint cilj;
            return mapa.TryGetValue(Program.BezbedanUInt32(id), out cilj) ? cilj : podrazumevano;
        }

        /// <summary>
        /// The id of the target's row whose kolona equals vrednost (letter case counting when
        /// razlikujSlova) and that meets uslov (its value ?p1), or null.
        /// </summary>
        private object Nadji(string tabela, string kolonaId, string kolona, object vrednost, bool razlikujSlova, string uslov, object vrednostUslova = null)
        {
            return Skalar(conn, string.Format("SELECT `{0}` FROM `{1}` WHERE {2}`{3}` = ?p0{4} ORDER BY `{0}` LIMIT 1", kolonaId, tabela, razlikujSlova ? "BINARY " : string.Empty, kolona, uslov), vrednost, vrednostUslova);
        }

        /// <summary>
        /// The target table's columns (its schema, no rows), its auto-numbered id marked.
        /// </summary>
        private DataColumnCollection KoloneCilja(string tabela)
        {
            if (!koloneCilja.ContainsKey(tabela))
            {
                DataTable kolone = new DataTable();
                new MySqlDataAdapter(string.Format("SELECT * FROM `{0}` LIMIT 0", tabela), conn).FillSchema(kolone, SchemaType.Source);
                object id = Skalar(conn, "SELECT COLUMN_NAME FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = ?p0 AND EXTRA LIKE '%auto_increment%'", tabela);
                if (id != null)
                {
                    kolone.Columns[id.ToString()].AutoIncrement = true;
                }
                koloneCilja[tabela] = kolone;
            }
            return koloneCilja[tabela].Columns;
        }

        /// <summary>
        /// Adds the source row to the target table: the columns they share, the auto-numbered id
        /// left to the target, izmene in place of the source's values. Returns the new id.
        /// </summary>
        private object Ubaci(string tabela, DataRow red, Dictionary<string, object> izmene)
        {
            List<string> kolone = new List<string>();
            List<object> vrednosti = new List<object>();
            izmene = new Dictionary<string, object>(izmene ?? new Dictionary<string, object>(), StringComparer.OrdinalIgnoreCase);
            foreach (DataColumn kolona in KoloneCilja(tabela))
            {
                if (kolona.AutoIncrement || !(red.Table.Columns.Contains(kolona.ColumnName) || izmene.ContainsKey(kolona.ColumnName)))
                {
                    continue;
                }
                kolone.Add("`" + kolona.ColumnName.Replace("`", "``") + "`");
                vrednosti.Add(izmene.ContainsKey(kolona.ColumnName) ? izmene[kolona.ColumnName] : red[kolona.ColumnName]);
            }
            Izvrsi(conn, string.Format("INSERT INTO `{0}` ({1}) VALUES ({2})", tabela, string.Join(", ", kolone), string.Join(", ", kolone.Select((k, i) => "?p" + i))), vrednosti.ToArray());
            return Convert.ToUInt32(Skalar(conn, "SELECT LAST_INSERT_ID()"));
        }

        /// <summary>
        /// Gives the target's row id the source row's values of the columns they share, except
        /// the id and the columns named in osim.
        /// </summary>
        private void Azuriraj(string tabela, string kolonaId, object id, DataRow red, params string[] osim)
        {
            List<object> vrednosti = new List<object> { id };
            List<string> postavi = new List<string>();
            foreach (DataColumn kolona in KoloneCilja(tabela))
            {
                if (kolona.ColumnName != kolonaId && !osim.Contains(kolona.ColumnName) && red.Table.Columns.Contains(kolona.ColumnName))
                {
                    postavi.Add(string.Format("`{0}` = ?p{1}", kolona.ColumnName.Replace("`", "``"), vrednosti.Count));
                    vrednosti.Add(red[kolona.ColumnName]);
                }
            }
            Izvrsi(conn, string.Format("UPDATE `{0}` SET {1} WHERE `{2}` = ?p0", tabela, string.Join(", ", postavi), kolonaId), vrednosti.ToArray());
        }
        #endregion
    }
}
