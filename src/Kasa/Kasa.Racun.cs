/*
 * Runs a warehouse cash register form. On load it reads the warehouse's goods, plus this user's
 * unpaid lines from KasaStavke, into two tables. Codes typed or double-clicked are matched in the
 * chosen entry column and added as lines, and every change is written back at once through
 * adapterStavki. Issuing a receipt sends the lines to the fiscal device, then writes them as paid.
 * Shift handover turns the paid lines into posted documents and recomputes the shift number.
 * Kasa_Load must run before anything that uses adapterStavki or conn; the handover-only
 * constructor skips both.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.NorrevexUtil;
using RMPCSharpMySql.NorrevexUtil.Stampe;

namespace RMPCSharpMySql.Kasa
{
    /// <summary>
    /// The cash register: goods of the warehouse are entered on a receipt by their code (the lines
    /// are kept in KasaStavke until paid), the receipt is issued through the fiscal device, and a
    /// shift handover moves the paid lines into a fiscal receipts document.
    /// </summary>
    public partial class Kasa
    {
        private string _dozvoli_usluge = string.Empty;
        /// <summary>
        /// The column of tabelaRobe that Ponuda compares entered codes with; set from koloneUnosa
        /// by the combo box index.
        /// </summary>
        private string kolonaUnosa = "idRoba";
        /// <summary>
        /// While true and a device exists, each added line is also shown on the device's display.
        /// </summary>
        private bool na_displej = true;
        /// <summary>
        /// Shared by adapterStavki and TrenutnaSmena; the adapter opens and closes it itself, and
        /// TrenutnaSmena opens it only for its own query.
        /// </summary>
        private MySqlConnection conn;
        private IFiskalniUredjaj FiskalniUredjaj;
        private string izabraniUredjaj = string.Empty;
        private readonly DataTable tabelaRobe = new DataTable("Roba");
        /// <summary>
        /// The receipt's open lines; after Kasa_Load it also has a NazivRobe column that the
        /// database table lacks.
        /// </summary>
        private readonly DataTable tabelaStavki = new DataTable("KasaStavke");
        private MySqlDataAdapter adapterStavki;
        /// <summary>
        /// The shift written on new lines; recomputed after each handover.
        /// </summary>
        private uint smena;

        /// <summary>
        /// Order matches the combo box: index 0 idRoba, 1 KorisnickaSifra, 2 Barkod.
        /// </summary>
        private static readonly string[] koloneUnosa = { "idRoba", "KorisnickaSifra", "Barkod" };

        public Kasa() : this(false)
        {
        }

        /// <summary>
        /// With samo_predaja_smene the shift is handed over and nothing is shown (as after a
        /// journal import); the object is not to be shown then.
        /// </summary>
        public Kasa(bool samo_predaja_smene)
        {
            // In this mode no controls are created and conn stays null, so only the static
            // PredajaSmene may run.
            if (samo_predaja_smene)
            {
                PredajaSmene();
                return;
            }
            InitializeComponent();
            conn = new MySqlConnection(Program.ConnectionString);
        }

        private void Kasa_Load(object sender, EventArgs e)
        {
            Text = "Kasa - " + Program.ImeMagacina;
            UcitajRobu();
            PovezivanjeTabeleRobe.DataSource = tabelaRobe;
            // The grids are bound once their lists have columns: Mono's grid leaves a column
            // empty whose property its list did not have when bound.
            robaDataGridView.DataSource = PovezivanjeTabeleRobe;

            // Only unpaid (Status 0) lines of this warehouse and user are read; MySQL's <=>
            // matches even when both ids are NULL.
            adapterStavki = new MySqlDataAdapter("SELECT * FROM KasaStavke WHERE idMagacin = ?idMagacin AND Status = 0 AND idKorisnik <=> ?idKorisnik", conn);
            adapterStavki.SelectCommand.Parameters.AddWithValue("?idMagacin", Program.SifraMagacina);
            adapterStavki.SelectCommand.Parameters.AddWithValue("?idKorisnik", Program.idKorisnik);
            // AddWithKey brings the primary key, so the command builder can produce update and
            // delete commands and idKasaStavke exists before its settings below.
            adapterStavki.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            adapterStavki.Fill(tabelaStavki);
            // The builder's insert is cloned and extended with LAST_INSERT_ID, and
            // FirstReturnedRecord copies that id into the row after each insert; without it a new
            // row would keep its temporary id and later updates or deletes of it would not match
            // the stored row.
            MySqlCommand insert = (MySqlCommand)new MySqlCommandBuilder(adapterStavki).GetInsertCommand().Clone();
            insert.CommandText += ";SELECT LAST_INSERT_ID() AS `idKasaStavke`;";
            insert.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;
            adapterStavki.InsertCommand = insert;
            // New rows get -1, -2, -3 … as temporary keys until the insert returns the real id.
            tabelaStavki.Columns["idKasaStavke"].AutoIncrement = true;
            tabelaStavki.Columns["idKasaStavke"].AutoIncrementSeed = -1;
            tabelaStavki.Columns["idKasaStavke"].AutoIncrementStep = -1;
            // Added after the insert command was built, so the name is not sent to the database;
            // it is filled from tabelaRobe.
            tabelaStavki.Columns.Add("NazivRobe", typeof(string));
            foreach (DataRow stavka in tabelaStavki.Rows)
                stavka["NazivRobe"] = Roba(stavka["idRoba"]) == null ? null : Roba(stavka["idRoba"])["NazivRobe"];
            // Filling the names must not leave rows Modified, or the next Update would write them
            // back.
            tabelaStavki.AcceptChanges();
            PovezivanjeTabeleKasaStavke.DataSource = tabelaStavki;
            stavkeDataGridView.DataSource = PovezivanjeTabeleKasaStavke;
            // The total and the handover menu follow every change in the list of lines.
            PovezivanjeTabeleKasaStavke.ListChanged += (s, a) => PrikaziUkupno();

            // The setting defaults to true when absent.
            dozvoliProdajuUslugeToolStripMenuItem.Checked = Convert.ToBoolean(Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(Podesavanja_dozvoli_usluge, true));
            Podesi_dozvoljenost_usluge(dozvoliProdajuUslugeToolStripMenuItem.Checked);
            // Any coding type other than 0 starts with KorisnickaSifra; Barkod is only chosen by
            // the user.
            kolonaUnosaComboBox.SelectedIndex = Program.TipSifriranja == 0 ? 0 : 1;
            smena = TrenutnaSmena();
            PrimeniFiskalniUredjaj();
            PrikaziUkupno();
        }

        /// <summary>
        /// The warehouse's goods, with their tax rate and the device's tax group.
        /// </summary>
        private void UcitajRobu()
        {
            // Usluga is true only for goods of type 4, and goods without a type count as type 1.
            // The name order is the order in which Ponuda finds the first match.
            MySqlDataAdapter robe = new MySqlDataAdapter(@"SELECT r.idRoba, r.StaraSifra AS KorisnickaSifra, r.SifraRobe AS Barkod, r.NazivRobe, r.MaloprodajnaCena, r.KolicinaNaZalihi,
  r.idJedinicaMere, p.Procenat, p.`Tarifna grupa` AS TarifnaGrupa, COALESCE(r.idTipRobe, 1) = 4 AS Usluga
  FROM roba r JOIN pdv p USING(idPDV) WHERE r.Magacin = ?idMagacin ORDER BY r.NazivRobe", conn);
            robe.SelectCommand.Parameters.AddWithValue("?idMagacin", Program.SifraMagacina);
            // Cleared before filling, so a reload holds only the current result.
            tabelaRobe.Clear();
            robe.Fill(tabelaRobe);
        }

        private void Kasa_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Open lines are saved, so the next opening reads them back as Status 0 lines.
            SacuvajStavke();
            if (FiskalniUredjaj != null)
                FiskalniUredjaj.Destroy();
        }

        /// <summary>
        /// The device chosen in the settings; the menu items that need one are off without it.
        /// </summary>
        private void PrimeniFiskalniUredjaj()
        {
            // The previous device is released before another is initialized; izabraniUredjaj goes
            // by ref so the initializer can set it.
            if (FiskalniUredjaj != null)
                FiskalniUredjaj.Destroy();
            izabraniUredjaj = string.Empty;
            FiskalniUredjaj = FunkcijeBaze.InicijalizacijaFiskalnogUredjaja(ref izabraniUredjaj);
            citanjeArtikalaIzKaseToolStripMenuItem.Enabled = ubacivanjeArtikalaUKasuToolStripMenuItem.Enabled = FiskalniUredjaj != null;
        }

        /// <summary>
        /// The shift of new lines: one more than the shifts of the posting day already handed over.
        /// </summary>
        private uint TrenutnaSmena()
        {
            // Counts the warehouse's 'f' documents of the posting day by their number. With shifts
            // 1 and 2 handed over, MAX is 2 and the result 3; with none, COALESCE gives 0 and the
            // result 1. BINARY makes the 'f' match case-sensitive.
            MySqlCommand com = new MySqlCommand("SELECT COALESCE(MAX(CAST(BrojDokumenta AS UNSIGNED)), 0) + 1 FROM zaglavlje WHERE BINARY Opis = 'f' AND idMagacin = ?idMagacin AND DatumKnjizenja = ?datum", conn);
            com.Parameters.AddWithValue("?idMagacin", Program.SifraMagacina);
            com.Parameters.AddWithValue("?datum", Program.DatumKnjizenja.Date);
            // Opened only for the scalar and closed in finally, even on error, so the adapter
            // later finds it closed.
            conn.Open();
            try
            {
                return Convert.ToUInt32(com.ExecuteScalar());
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// A linear scan that returns null when nothing matches. Equals compares boxed values, so a
        /// match needs the same value type as well as the same number.
        /// </summary>
        private DataRow Roba(object idRoba)
        {
            foreach (DataRow roba in tabelaRobe.Rows)
                if (roba["idRoba"].Equals(idRoba))
                    return roba;
            return null;
        }

        /// <summary>
        /// The goods offered (services only when allowed) whose code in the entry column is sifra.
        /// </summary>
        private DataRowView Ponuda(string sifra)
        {
            // Walks the binding source, not the table, so only rows the source currently lists can
            // match, and the first match wins. A NULL code reads as an empty string.
            foreach (DataRowView ponuda in PovezivanjeTabeleRobe)
                if (ponuda[kolonaUnosa].ToString() == sifra)
                    return ponuda;
            return null;
        }

        /// <summary>
        /// Puts the goods whose code (in the entry column) is sifra on the receipt: a line of the
        /// same goods and price gets the quantity added. False when no goods offered have that code.
        /// </summary>
        private bool UbaciUGrid(string sifra, decimal kolicina, decimal cena)
        {
            DataRowView roba = Ponuda(sifra);
            if (roba == null)
            {
                MessageBox.Show(string.Format("Nema artikla sa šifrom \"{0}\".", sifra), "Obaveštenje...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            DataRow stavka = null;
            // Deleted rows are skipped before their fields are read, because reading a deleted
            // row's current values throws. The last matching line is kept.
            foreach (DataRow red in tabelaStavki.Rows)
                if (red.RowState != DataRowState.Deleted && red["idRoba"].Equals(roba["idRoba"]) && Convert.ToDecimal(red["ProdajnaCena"]) == cena)
                    stavka = red;
            if (stavka == null)
            {
                stavka = tabelaStavki.NewRow();
                stavka["idRoba"] = roba["idRoba"];
                stavka["NazivRobe"] = roba["NazivRobe"];
                stavka["ProdajnaCena"] = cena;
                // A new line starts at quantity 0, so the addition below serves new and existing
                // lines alike.
                stavka["Kolicina"] = 0m;
                stavka["idKorisnik"] = Program.idKorisnik;
                stavka["ImeKorisnik"] = Program.Korisnik;
                stavka["Smena"] = smena;
                // Times are kept as text; payment and handover times stay empty until those steps
                // fill them.
                stavka["VremeKreiranja"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                stavka["VremeNaplate"] = stavka["VremeUZaglavlje"] = string.Empty;
                // Status 0 is the unpaid state that Kasa_Load reads back.
                stavka["Status"] = 0;
                stavka["idObracunskeJedinice"] = 1u;
                stavka["idMagacin"] = Program.SifraMagacina;
                stavka["idPoslovniPartner"] = 4u;
                stavka["DatumDokumenta"] = stavka["DatumKnjizenja"] = stavka["DatumValute"] = Program.DatumKnjizenja.Date;
                stavka["BrojRacuna"] = string.Empty;
                // idZaglavlje 0 marks a line not yet handed over; PredajaSmene takes only such
                // paid lines.
                stavka["idZaglavlje"] = 0u;
                tabelaStavki.Rows.Add(stavka);
            }
            // The price includes tax, and the tax is taken out of the rounded value. Example: 2 ×
            // 60.00 at 20% gives 120.00, tax 120 − 120/1.2 = 20.00, and 100.00 without tax.
            // Math.Round uses banker's rounding.
            stavka["Kolicina"] = Convert.ToDecimal(stavka["Kolicina"]) + kolicina;
            decimal vrednost = Math.Round(Convert.ToDecimal(stavka["Kolicina"]) * cena, 2);
            stavka["ProdajnaVrednost"] = vrednost;
            stavka["IznosPDV"] = Math.Round(vrednost - vrednost / (1m + Convert.ToDecimal(roba["Procenat"]) / 100m), 2);
            stavka["ProdajnaVrednostBezPDV"] = vrednost - Convert.ToDecimal(stavka["IznosPDV"]);
            // Moves the grid's current row to the changed line; the source holds DataRowViews, so
            // their rows are compared.
            for (int i = 0; i < PovezivanjeTabeleKasaStavke.Count; i++)
                if (((DataRowView)PovezivanjeTabeleKasaStavke[i]).Row == stavka)
                    PovezivanjeTabeleKasaStavke.Position = i;
            if (na_displej && FiskalniUredjaj != null)
                FiskalniUredjaj.OdstampajKomandu(MoguceKomande.IspisNaDispleju, string.Format("{0}\n{1:0.###} x {2:0.00}", roba["NazivRobe"], stavka["Kolicina"], cena), false);
            return true;
        }

        /// <summary>
        /// Writes the receipt's lines into KasaStavke.
        /// </summary>
        private void SacuvajStavke()
        {
            // EndEdit puts a pending grid edit into its row first, or Update would miss it. Update
            // sends inserts, updates and deletes by row state.
            PovezivanjeTabeleKasaStavke.EndEdit();
            adapterStavki.Update(tabelaStavki);
        }

        private decimal Ukupno()
        {
            object ukupno = tabelaStavki.Compute("SUM(ProdajnaVrednost)", string.Empty);
            // With no lines SUM is DBNull, and the total is 0.
            return ukupno is DBNull ? 0m : Convert.ToDecimal(ukupno);
        }

        private void PrikaziUkupno()
        {
            ukupnoLabel.Text = string.Format("Ukupno: {0:N2}", Ukupno());
            // Handover is only offered while the receipt has no lines.
            predajaSmeneToolStripMenuItem.Enabled = PovezivanjeTabeleKasaStavke.Count == 0;
        }

        private static decimal Iznos(TextBox polje)
        {
            decimal iznos;
            // Empty or unparsable text counts as 0; the decimal separator follows the current
            // culture.
            return decimal.TryParse(polje.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out iznos) ? iznos : 0m;
        }

        /// <summary>
        /// Issues the receipt through the device: what card and cheque don't cover is cash. The
        /// fiscal receipt counter goes up by one, the bon counter too (from one on a new day),
        /// and the lines are written paid.
        /// </summary>
        private void IzdajRacun()
        {
            if (tabelaStavki.Rows.Count == 0)
                return;
            if (FiskalniUredjaj == null)
            {
                MessageBox.Show("Nije izabran fiskalni uređaj (Kasa > Izbor fiskalnog uređaja).", "Obaveštenje...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Example: total 1500, card 1000, cheque 0 gives cash 500; a card amount of 1600 makes
            // cash negative, and the receipt is refused.
            decimal ukupno = Ukupno(), kartica = Iznos(karticaTextBox), cek = Iznos(cekTextBox), gotovina = ukupno - kartica - cek;
            if (gotovina < 0)
            {
                MessageBox.Show("Kartica i ček prelaze iznos računa.", "Obaveštenje...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Lines are saved before printing, so if the device fails they remain stored as
            // unpaid.
            SacuvajStavke();
            // Both counters are read here but stored only after the device succeeds, so a failed
            // print uses no number.
            int isecak = Convert.ToInt32(Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(Podesavanja_broj_fiskalnog_isecka, 0)) + 1;
            // A missing reset date falls back to DateTime.MinValue, so the first receipt counts as
            // a new day.
            bool novi_dan = Funkcije.Datum_iz_podesavanja(Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(Podesavanja_datum_reseta_brojaca_bona, DateTime.MinValue.ToString("dd.MM.yyyy.HH.mm.ss"))).Date != DateTime.Today;
            // Example: with the last reset yesterday, bon is 1; with the reset today and the
            // counter at 7, bon is 8.
            int bon = novi_dan ? 1 : Convert.ToInt32(Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(Podesavanja_brojac_bona, 0)) + 1;

            DataSetCRStampe.metalink_bonDataTable stavke = new DataSetCRStampe.metalink_bonDataTable();
            foreach (DataRow red in tabelaStavki.Rows)
                stavke.Rows.Add(red["idRoba"], Roba(red["idRoba"])["TarifnaGrupa"], red["NazivRobe"], red["ProdajnaCena"], red["Kolicina"]);
            DataTable odgovor;
            if (!FiskalniUredjaj.OdstampajKomandu(MoguceKomande.FiskalniRacun, out odgovor, new object[] { stavke, gotovina, kartica, cek, Program.Korisnik, bon }))
            {
                MessageBox.Show("Fiskalni uređaj nije izdao račun.", "Obaveštenje...", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(Podesavanja_broj_fiskalnog_isecka, isecak);
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(Podesavanja_brojac_bona, bon);
            // The reset date is stored only when the bon counter restarted at 1.
            if (novi_dan)
                Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(Podesavanja_datum_reseta_brojaca_bona, DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss"));

            string vreme = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            foreach (DataRow red in tabelaStavki.Rows)
            {
                // Status 1 takes the lines out of Kasa_Load's query and into PredajaSmene's. Every
                // line carries the whole receipt's totals and payment split.
                red["Status"] = red["Placeno"] = 1;
                red["VremeNaplate"] = vreme;
                red["BrojRacuna"] = bon.ToString();
                red["BrojFiskalnogIsecka"] = isecak.ToString();
                red["UkupanIznos"] = ukupno;
                red["Gotovina"] = gotovina;
                red["Kartica"] = kartica;
                red["Cek"] = cek;
            }
            SacuvajStavke();
            // Clear removes rows without marking them deleted, so the paid lines stay in the
            // database.
            tabelaStavki.Clear();
            karticaTextBox.Text = cekTextBox.Text = "0";
            PrikaziUkupno();
        }

        /// <summary>
        /// Hands the shift over: the paid lines not yet handed over go, one posting day's shift at
        /// a time, into a posted fiscal receipts document ('f', numbered with the shift), summed by
        /// goods and price, and the lines get its id. Returns the number of documents.
        /// </summary>
        private static int PredajaSmene()
        {
            // Paid lines of the warehouse that are not yet handed over; this method is static and
            // uses its own connection, so it works without the form.
            const string uslov = " FROM KasaStavke WHERE idMagacin = ?idMagacin AND Status = 1 AND idZaglavlje = 0";
            DataTable smene = new DataTable();
            using (MySqlConnection veza = new MySqlConnection(Program.ConnectionString))
            {
                // One row per posting day and shift with its sum; the adapter fills while veza is
                // still closed.
                MySqlDataAdapter da = new MySqlDataAdapter("SELECT DatumKnjizenja, Smena, SUM(ProdajnaVrednost) AS Iznos" + uslov + " GROUP BY DatumKnjizenja, Smena", veza);
                da.SelectCommand.Parameters.AddWithValue("?idMagacin", Program.SifraMagacina);
                da.Fill(smene);
                veza.Open();
                foreach (DataRow smena in smene.Rows)
                {
                    // A shift's document, its lines and the marking of its KasaStavke commit
                    // together. On an error, disposing without Commit rolls that shift back,
                    // earlier shifts stay committed, and the exception leaves the method.
                    using (MySqlTransaction transakcija = veza.BeginTransaction())
                    {
                        // The document number is the shift, which TrenutnaSmena later reads back
                        // as the day's MAX.
                        MySqlCommand com = new MySqlCommand(@"INSERT INTO zaglavlje (idPoslovniPartner, DatumDokumenta, DatumKnjizenja, DatumPrometaDobara, DatumValute, BrojDokumenta, BrojKalkulacijeFakture, Opis, PDV, Iznos, Status, idMagacin, idMagacin2, idKorisnik)
  VALUES (4, ?datum, ?datum, ?datum, ?datum, ?smena, '', 'f', ?pdv, ?iznos, 1, ?idMagacin, ?idMagacin, ?idKorisnik)", veza, transakcija);
                        com.Parameters.AddWithValue("?datum", smena["DatumKnjizenja"]);
                        com.Parameters.AddWithValue("?smena", smena["Smena"]);
                        com.Parameters.AddWithValue("?pdv", Program.FirmaJeU_PDVu);
                        com.Parameters.AddWithValue("?iznos", smena["Iznos"]);
                        com.Parameters.AddWithValue("?idMagacin", Program.SifraMagacina);
                        com.Parameters.AddWithValue("?idKorisnik", Program.idKorisnik);
                        com.ExecuteNonQuery();
                        // The command is reused, so ?datum, ?smena and ?idMagacin stay set for the
                        // second batch; LastInsertedId is the new document's id.
                        com.Parameters.AddWithValue("?id", com.LastInsertedId);
                        com.Parameters.AddWithValue("?vreme", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        string smenaDana = uslov + " AND DatumKnjizenja = ?datum AND Smena = ?smena";
                        // Lines of the same goods, price and purchase price are summed: quantities
                        // 1 and 2 of goods 5 at 60.00 become one line of 3. The UPDATE runs after
                        // the INSERT…SELECT, so the select still sees idZaglavlje = 0; the
                        // Substring removes " FROM KasaStavke" and leaves the same WHERE.
                        com.CommandText = @"INSERT INTO stavke (idZaglavlje, idRoba, idRoba2, Kolicina, NabavnaCena, ProdajnaCena, CenaSaRabatom, ProdajnaVrednost, IznosPDV, ProdajnaVrednostBezPDV, NabavnaVrednost, NabavniIznosPDV, NabavnaVrednostBezPDV)
  SELECT ?id, idRoba, idRoba, SUM(Kolicina), NabavnaCena, ProdajnaCena, ProdajnaCena, SUM(ProdajnaVrednost), SUM(IznosPDV), SUM(ProdajnaVrednostBezPDV), SUM(NabavnaVrednost), SUM(NabavniIznosPDV), SUM(NabavnaVrednostBezPDV)"
                            + smenaDana + " GROUP BY idRoba, ProdajnaCena, NabavnaCena; UPDATE KasaStavke SET idZaglavlje = ?id, VremeUZaglavlje = ?vreme" + smenaDana.Substring(" FROM KasaStavke".Length);
                        com.ExecuteNonQuery();
                        transakcija.Commit();
                    }
                }
            }
            // Zero when no paid lines were waiting.
            return smene.Rows.Count;
        }

        /// <summary>
        /// Prints a test text on the device; false when there is none or it did not print.
        /// </summary>
        public bool TestVezeSaFiskalnimUredjajem()
        {
            // Without a device, no command is sent.
            return FiskalniUredjaj != null && FiskalniUredjaj.OdstampajKomandu(MoguceKomande.StampajSlobodanTekst, "Komunikacija sa fiskalnim uređajem je u redu.", true);
        }

        private void Dodaj()
        {
            decimal kolicina;
            // Unparsable text or 0 becomes quantity 1.
            if (!decimal.TryParse(kolicinaTextBox.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out kolicina) || kolicina == 0m)
                kolicina = 1m;
            string sifra = unosTextBox.Text.Trim();
            DataRowView ponuda = Ponuda(sifra);
            // The goods' current retail price is the line price; when the code has no match,
            // UbaciUGrid reports it and returns false.
            if (UbaciUGrid(sifra, kolicina, ponuda == null ? 0m : Convert.ToDecimal(ponuda["MaloprodajnaCena"])))
            {
                // Saved after each addition, so the lines survive closing the form.
                SacuvajStavke();
                unosTextBox.Clear();
                kolicinaTextBox.Text = "1";
                unosTextBox.Focus();
            }
        }

        private void dodajButton_Click(object sender, EventArgs e)
        {
            Dodaj();
        }

        private void unosTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Keeps the Enter key press from reaching the text box.
                e.SuppressKeyPress = true;
                Dodaj();
            }
        }

        private void robaDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header double-click gives RowIndex -1.
            if (e.RowIndex < 0 || PovezivanjeTabeleRobe.Current == null)
                return;
            // The goods' code in the entry column goes through the same path as a typed code.
            unosTextBox.Text = ((DataRowView)PovezivanjeTabeleRobe.Current)[kolonaUnosa].ToString();
            Dodaj();
        }

        private void obrisiButton_Click(object sender, EventArgs e)
        {
            if (PovezivanjeTabeleKasaStavke.Current == null)
                return;
            // The row is deleted in its table: Mono's bound grid would leave it in the source.
            ((DataRowView)PovezivanjeTabeleKasaStavke.Current).Row.Delete();
            SacuvajStavke();
        }

        private void kolonaUnosaComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Max turns an empty selection (-1) into the first column.
            kolonaUnosa = koloneUnosa[Math.Max(kolonaUnosaComboBox.SelectedIndex, 0)];
        }

        private void izdajRacunButton_Click(object sender, EventArgs e)
        {
            IzdajRacun();
        }

        private void dozvoliProdajuUslugeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Stored for all users, then applied to the offered goods.
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(Podesavanja_dozvoli_usluge, dozvoliProdajuUslugeToolStripMenuItem.Checked);
            Podesi_dozvoljenost_usluge(dozvoliProdajuUslugeToolStripMenuItem.Checked);
        }

        /// <summary>
        /// The device prints its shift report, then the shift is handed over.
        /// </summary>
        private void predajaSmeneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Predati smenu?", "Predaja smene", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            DataTable odgovor;
            if (FiskalniUredjaj != null)
                FiskalniUredjaj.OdstampajKomandu(MoguceKomande.PresekStanja, out odgovor, new object[0]);
            int predato = PredajaSmene();
            // After handover the day's highest document number has grown, so the next shift
            // follows it.
            smena = TrenutnaSmena();
            MessageBox.Show(predato == 0 ? "Nema naplaćenih računa za predaju." : "Smena je predata.", "Predaja smene", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void izborFiskalnogUređajaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (PodesavanjaFiskalnogStampaca podesavanja = new PodesavanjaFiskalnogStampaca())
                podesavanja.ShowDialog(this);
            // The settings may have changed, so the device is initialized again.
            PrimeniFiskalniUredjaj();
        }

        private void citanjeArtikalaIzKaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (PotvrdaCitanjaArtikalaIzKase citanje = new PotvrdaCitanjaArtikalaIzKase(Program.ConnectionString))
                citanje.ShowDialog(this);
            // Reading articles from the device may change the goods, so they are reloaded.
            UcitajRobu();
        }

        private void ubacivanjeArtikalaUKasuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the goods selected in the grid are passed to the dialog.
            using (PotvrdaUbacivanjaArtikalaUKasu ubacivanje = new PotvrdaUbacivanjaArtikalaUKasu(Program.ConnectionString, robaDataGridView.SelectedRows))
                ubacivanje.ShowDialog(this);
        }
    }
}
