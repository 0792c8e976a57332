/*
 * Keeps the current warehouse's pro-forma invoices editable: on load it reads the headers
 * (zaglavlje rows with Opis 'r' and this warehouse's id), the customers and the VAT rates, then
 * shows the last pro-forma. Each move to another header reloads that pro-forma's lines and
 * customer. Edits to a line's inputs recompute its values and the totals. Saving writes the header
 * and then its lines through Dizajn.SnimiDokument. The shared ucitavanje flag is raised whenever
 * the code itself fills or moves the tables, so the event handlers skip work during those changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.NorrevexUtil;

namespace RMPCSharpMySql.Veleprodaja
{
    /// <summary>
    /// Pro-forma invoices (zaglavlje.Opis 'r') of the current warehouse: a customer, dates, notes
    /// and lines of goods with their price and discounted price, printed as "PREDRAČUN" on the
    /// invoice layouts. A pro-forma moves no goods. Here a line's value is its discounted price
    /// times the quantity, without VAT; the retail pro-forma computes its lines and totals from
    /// prices with VAT.
    /// </summary>
    public partial class Predracun : Form
    {
        /// <summary>
        /// Used by the header select, the insert and the new-number call; the select compares it
        /// with BINARY, so the match is case-sensitive.
        /// </summary>
        public const string OZNAKA_U_ZAGLAVLJU = "r";

        protected MySqlConnection conn;
        private MySqlDataAdapter AdapterPredracuna, AdapterStavkiPredracuna, AdapterPoslovnihPartnera;
        protected DataTable TabelaPredracuna, TabelaStavkiPredracuna, TabelaPoslovnihPartnera;
        protected BindingSource PovezivanjePredracuna, PovezivanjeStavkiPredracuna, PovezivanjeTabelePoslovnihPartnera;
        /// <summary>
        /// While true, the handlers for position changes, column changes, cell edits and row
        /// validation return at once. It starts true so that events raised during Load are ignored
        /// until Load has finished binding.
        /// </summary>
        private bool ucitavanje = true;

        /// <summary>
        /// The names given to Dizajn.Komanda match the ?name placeholders built from this list in
        /// the insert and update. idZaglavlje is not listed because the insert gets it back from
        /// LAST_INSERT_ID.
        /// </summary>
        private static readonly string[] KoloneZaglavlja = { "idPoslovniPartner", "DatumDokumenta", "DatumKnjizenja", "DatumPrometaDobara", "BrojKalkulacijeFakture",
            "Iznos", "SaRabatom", "OsnovZaFakturisanje", "NapomenaDole", "NapomenaGore", "NapomenaPDV", "DatumValute", "Status", "idMagacin" };
        /// <summary>
        /// Vrednost and VrednostPDV are the select's aliases for ProdajnaVrednost and IznosPDV, so
        /// the line insert and update map them back to those table columns.
        /// </summary>
        private static readonly string[] KoloneStavki = { "idZaglavlje", "idRoba", "Kolicina", "ProdajnaCena", "CenaSaRabatom", "Vrednost", "VrednostPDV", "ProdajnaVrednostBezPDV" };
        /// <summary>
        /// A change to any of these columns triggers the line's recalculation. Procenat is included
        /// so that a VAT rate taken from newly chosen goods also recomputes the line.
        /// </summary>
        private static readonly string[] UlazneKolone = { "Kolicina", "ProdajnaCena", "CenaSaRabatom", "Procenat" };

        public Predracun()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The lines of the pro-forma shown, with their goods' name, unit and VAT rate.
        /// </summary>
        private string UpitStavki
        {
            get
            {
                // Usluga is true only when idTipRobe is 4; goods with no type count as 1 and are
                // not services. The text is rebuilt on every refresh because the rate column
                // depends on the date of supply.
                return string.Format(@"SELECT s.idStavke, s.idZaglavlje, s.idRoba, r.StaraSifra, r.NazivRobe, j.JedinicaMere, {0} AS Procenat, coalesce(r.idTipRobe, 1) = 4 AS Usluga,
    s.Kolicina, s.ProdajnaCena, s.CenaSaRabatom, s.ProdajnaVrednost AS Vrednost, s.IznosPDV AS VrednostPDV, s.ProdajnaVrednostBezPDV
FROM stavke s JOIN roba r USING(idRoba) JOIN pdv p USING(idPDV) JOIN JedinicaMere j USING(idJedinicaMere) WHERE s.idZaglavlje = ?id ORDER BY s.idStavke", ProcenatUZavisnostiPDVObveznistva);
            }
        }

        /// <summary>
        /// The VAT rate column that applies on the pro-forma's date of supply: "Novi procenat 1"
        /// from its date on, in the year of that date.
        /// </summary>
        protected string ProcenatUZavisnostiPDVObveznistva
        {
            get
            {
                // If the setting's date falls in a year other than the business year, p.Procenat
                // is always used. Otherwise the setting is compared by its date only, so a date of
                // supply on that same day already takes the new column.
                return Program.GodinaPoslovanja.Equals(Properties.Settings.Default.PDV_Novi_procenat_1.Year)
                    && dateTimePrometa.Value >= Properties.Settings.Default.PDV_Novi_procenat_1.Date ? "p.`Novi procenat 1`" : "p.Procenat";
            }
        }

        /// <summary>
        /// Null when the table has no pro-forma; the callers below check this before reading
        /// columns.
        /// </summary>
        private DataRowView Tekuci
        {
            get { return (DataRowView)PovezivanjePredracuna.Current; }
        }

        protected DateTime datum1 { get { return Convert.ToDateTime(Tekuci["DatumDokumenta"]); } }
        protected DateTime datum2 { get { return Convert.ToDateTime(Tekuci["DatumPrometaDobara"]); } }
        protected DateTime datum3 { get { return Convert.ToDateTime(Tekuci["DatumValute"]); } }
        protected string Osnov_za_fakturisanje { get { return Program.BezbedanString(Tekuci["OsnovZaFakturisanje"]); } }
        protected string Napomena_o_poreskom_oslobadjanju { get { return Program.BezbedanString(Tekuci["NapomenaPDV"]); } }
        protected string Napomena_gore { get { return Program.BezbedanString(Tekuci["NapomenaGore"]); } }
        protected string Napomena_dole { get { return Program.BezbedanString(Tekuci["NapomenaDole"]); } }

        /// <summary>
        /// The higher (pdv 3) and lower (pdv 2) VAT rate on the pro-forma's date of supply.
        /// </summary>
        protected object Visa_stopa { get { return Stopa(3); } }
        protected object Niza_stopa { get { return Stopa(2); } }

        private object Stopa(int idPDV)
        {
            DataRow[] stopa = dataSetCRStampe.PDV.Select("idPDV = " + idPDV);
            // Substring(2) drops the "p." prefix and Trim removes the backticks, which leaves
            // "Novi procenat 1" or "Procenat" as the column name in the PDV table. A rate that is
            // not found prints as an empty string.
            return stopa.Length == 0 ? (object)string.Empty : stopa[0][ProcenatUZavisnostiPDVObveznistva.Substring(2).Trim('`')];
        }

        protected string Suma_iznos { get { return statusBarIznos.Text; } set { statusBarIznos.Text = value; } }
        protected string Suma_sa_rabatom { get { return sumaSaRabatom.Text; } set { sumaSaRabatom.Text = value; } }
        protected string Suma_PDV { get { return sumaPDV.Text; } set { sumaPDV.Text = value; } }
        protected string Suma_sa_PDV { get { return sumaSaPDV.Text; } set { sumaSaPDV.Text = value; } }

        protected bool Suma_sa_rabatom_vidljivost
        {
            set { sumaSaRabatom.Visible = value; }
        }

        private void Predracun_Load(object sender, EventArgs e)
        {
            if (DesignMode)
                return;
            // Order matters here. The PDV table is filled before Stopa can read it. The computed
            // columns are added and ColumnChanged is attached only after the fills, so loading
            // computes nothing.
            conn = new MySqlConnection(Program.ConnectionString);
            pDVTableAdapter.Fill(dataSetCRStampe.PDV);
            // BrojZaSortiranje converts the number text to an integer so "10" sorts after "9"
            // instead of before "2"; idZaglavlje breaks ties between equal numbers.
            AdapterPredracuna = new MySqlDataAdapter(@"SELECT z.idZaglavlje, z.idPoslovniPartner, z.DatumDokumenta, z.DatumKnjizenja, z.DatumPrometaDobara, z.BrojKalkulacijeFakture,
    z.Iznos, z.SaRabatom, z.OsnovZaFakturisanje, z.NapomenaDole, z.NapomenaGore, z.NapomenaPDV, z.DatumValute, z.Status, z.idMagacin, p.Naziv AS Kupac,
    CONVERT(z.BrojKalkulacijeFakture, SIGNED) AS BrojZaSortiranje
FROM zaglavlje z JOIN poslovnipartner p USING(idPoslovniPartner) WHERE BINARY z.Opis = ?Opis AND z.idMagacin = ?idMagacin ORDER BY BrojZaSortiranje, z.idZaglavlje", conn);
            AdapterPredracuna.SelectCommand.Parameters.AddWithValue("?Opis", OZNAKA_U_ZAGLAVLJU);
            AdapterPredracuna.SelectCommand.Parameters.AddWithValue("?idMagacin", Program.SifraMagacina);
            // idMagacin2 is filled from the same ?idMagacin placeholder as idMagacin. Opis is
            // added separately because the row does not hold it.
            AdapterPredracuna.InsertCommand = Dizajn.Komanda("INSERT INTO zaglavlje (Opis, idMagacin2, " + string.Join(", ", KoloneZaglavlja) + ") VALUES (?Opis, ?idMagacin, ?"
                + string.Join(", ?", KoloneZaglavlja) + "); SELECT LAST_INSERT_ID() AS idZaglavlje", conn, KoloneZaglavlja);
            AdapterPredracuna.InsertCommand.Parameters.AddWithValue("?Opis", OZNAKA_U_ZAGLAVLJU);
            AdapterPredracuna.UpdateCommand = Dizajn.Komanda("UPDATE zaglavlje SET " + string.Join(", ", KoloneZaglavlja.Select(k => k + " = ?" + k)) + " WHERE idZaglavlje = ?idZaglavlje",
                conn, KoloneZaglavlja.Concat(new[] { "idZaglavlje" }).ToArray());
            AdapterPredracuna.DeleteCommand = Dizajn.Komanda("DELETE FROM zaglavlje WHERE idZaglavlje = ?idZaglavlje", conn, "idZaglavlje");
            AdapterStavkiPredracuna = new MySqlDataAdapter(UpitStavki, conn);
            AdapterStavkiPredracuna.SelectCommand.Parameters.AddWithValue("?id", 0);
            // The purchase price is always written as 0, and idRoba2 repeats idRoba.
            AdapterStavkiPredracuna.InsertCommand = Dizajn.Komanda(@"INSERT INTO stavke (idZaglavlje, idRoba, idRoba2, Kolicina, NabavnaCena, ProdajnaCena, CenaSaRabatom, ProdajnaVrednost, IznosPDV, ProdajnaVrednostBezPDV)
VALUES (?idZaglavlje, ?idRoba, ?idRoba, ?Kolicina, 0, ?ProdajnaCena, ?CenaSaRabatom, ?Vrednost, ?VrednostPDV, ?ProdajnaVrednostBezPDV); SELECT LAST_INSERT_ID() AS idStavke", conn, KoloneStavki);
            AdapterStavkiPredracuna.UpdateCommand = Dizajn.Komanda(@"UPDATE stavke SET idRoba = ?idRoba, idRoba2 = ?idRoba, Kolicina = ?Kolicina, ProdajnaCena = ?ProdajnaCena, CenaSaRabatom = ?CenaSaRabatom,
    ProdajnaVrednost = ?Vrednost, IznosPDV = ?VrednostPDV, ProdajnaVrednostBezPDV = ?ProdajnaVrednostBezPDV WHERE idStavke = ?idStavke", conn, KoloneStavki.Concat(new[] { "idStavke" }).ToArray());
            AdapterStavkiPredracuna.DeleteCommand = Dizajn.Komanda("DELETE FROM stavke WHERE idStavke = ?idStavke", conn, "idStavke");
            // A deleted row keeps only its original version, so the delete command takes idStavke
            // from that version.
            AdapterStavkiPredracuna.DeleteCommand.Parameters[0].SourceVersion = DataRowVersion.Original;
            AdapterPoslovnihPartnera = new MySqlDataAdapter("SELECT * FROM poslovnipartner WHERE Prikazi = 1 ORDER BY Naziv", conn);

            TabelaPredracuna = new DataTable("zaglavlje");
            TabelaStavkiPredracuna = new DataTable("stavke");
            TabelaPoslovnihPartnera = new DataTable("poslovnipartner");
            AdapterPredracuna.Fill(TabelaPredracuna);
            // With ?id 0 this first fill mainly gives the lines table its columns;
            // OsvezavanjePrikaza loads the current pro-forma's lines at the end of Load.
            AdapterStavkiPredracuna.Fill(TabelaStavkiPredracuna);
            AdapterPoslovnihPartnera.Fill(TabelaPoslovnihPartnera);
            DodajIzracunateKolone();
            Dizajn.BezLaznihIzmena(TabelaPredracuna, TabelaStavkiPredracuna);
            TabelaStavkiPredracuna.ColumnChanged += TabelaStavkiPredracuna_ColumnChanged;

            PovezivanjePredracuna = new BindingSource(TabelaPredracuna, null);
            PovezivanjeStavkiPredracuna = new BindingSource(TabelaStavkiPredracuna, null);
            PovezivanjeTabelePoslovnihPartnera = new BindingSource(TabelaPoslovnihPartnera, null);
            dataGridViewZaglavlje.DataSource = PovezivanjePredracuna;
            Dokumenti.PromeniKolonuIDRoba(dataGridViewStavke);
            dataGridViewStavke.DataSource = PovezivanjeStavkiPredracuna;
            // The VAT columns are shown only when the program runs for a VAT payer.
            dataGridViewStavke.Columns["PDV"].Visible = dataGridViewStavke.Columns["ProcenatPDV"].Visible = Program.PDVObveznik;
            bindingNavigator1.BindingSource = PovezivanjePredracuna;
            KupacComboBox.DataSource = PovezivanjeTabelePoslovnihPartnera;
            KupacComboBox.DisplayMember = "Naziv";
            Dizajn.PoveziZaglavlje(PovezivanjePredracuna, brojTextBox, new[] { dateTimeDokumenta, dateTimePrometa, dateTimeValute }, napomene);
            Text = "Predračuni     " + Program.ImeMagacina;

            // Moving to another header reloads its lines, except when the code itself moves the
            // position while ucitavanje is raised.
            PovezivanjePredracuna.PositionChanged += (s, a) => { if (!ucitavanje) OsvezavanjePrikaza(); };
            PovezivanjeTabelePoslovnihPartnera.PositionChanged += PovezivanjeTabelePoslovnihPartnera_PositionChanged;
            ucitavanje = false;
            // MoveLast may not change the position (for example when the table is empty), which
            // raises no event, so the display is refreshed explicitly.
            PovezivanjePredracuna.MoveLast();
            OsvezavanjePrikaza();
        }

        /// <summary>
        /// The lines' discount per unit and in all.
        /// </summary>
        protected virtual void DodajIzracunateKolone()
        {
            // These are expression columns: they are recomputed from the row and are never saved.
            // Example: price 100, discounted price 90 and quantity 3 give 10 and 30. Stampa_Click
            // uses UkupnoRabata to pick the layout.
            TabelaStavkiPredracuna.Columns.Add("IznosRabata", typeof(decimal), "ProdajnaCena-CenaSaRabatom");
            TabelaStavkiPredracuna.Columns.Add("UkupnoRabata", typeof(decimal), "(ProdajnaCena-CenaSaRabatom)*Kolicina");
        }

        private void Predracun_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = !UslovOSnimanju();
        }

        private bool UslovOSnimanju()
        {
            return TabelaPredracuna == null || Dizajn.UslovOSnimanju(panelZaglavlje, dataGridViewStavke, PovezivanjePredracuna, TabelaPredracuna, TabelaStavkiPredracuna, SnimiPredracun);
        }

        /// <summary>
        /// Reloads the current pro-forma's lines and shows its customer and totals.
        /// </summary>
        private void OsvezavanjePrikaza()
        {
            // The flag keeps the clear, the fill and the customer-box move from reaching the
            // handlers; otherwise moving the box would write the customer back into the header as
            // a change. The finally block lowers the flag even when the database call fails.
            ucitavanje = true;
            try
            {
                TabelaStavkiPredracuna.Clear();
                AdapterStavkiPredracuna.SelectCommand.CommandText = UpitStavki;
                AdapterStavkiPredracuna.SelectCommand.Parameters["?id"].Value = Tekuci == null ? 0 : Tekuci["idZaglavlje"];
                AdapterStavkiPredracuna.Fill(TabelaStavkiPredracuna);
                // The loaded rows are marked unchanged so GetChanges in Stampa_Click reports
                // nothing to save. A customer that is not found leaves the box where it was.
                TabelaStavkiPredracuna.AcceptChanges();
                if (Tekuci != null)
                {
                    int partner = PovezivanjeTabelePoslovnihPartnera.Find("idPoslovniPartner", Tekuci["idPoslovniPartner"]);
                    if (partner >= 0)
                        PovezivanjeTabelePoslovnihPartnera.Position = partner;
                }
            }
            finally
            {
                ucitavanje = false;
            }
            Dizajn.PodesiUnos(Tekuci != null, dataGridViewStavke, new[] { "idRoba", "Kolicina", "ProdajnaCena", "CenaSaRabatom" }, panelZaglavlje,
                novaStavkaToolStripMenuItem, toolStripButtonNovaStavka);
            IzracunajSume();
        }

        /// <summary>
        /// The totals of the current pro-forma: its value without discount, the discount, VAT and
        /// the amount with VAT.
        /// </summary>
        protected virtual void IzracunajSume()
        {
            // Select() skips deleted rows, so deleted lines drop out of the totals. Example line:
            // quantity 2, price 100, discounted price 90, VAT 36 at 20%. This gives Rabat 20 (200
            // − 180), Vrednost 180, PDV 36 and Iznos predračuna 216.
            decimal bezRabata = 0, vrednost = 0, pdv = 0;
            foreach (DataRow stavka in TabelaStavkiPredracuna.Select())
            {
                bezRabata += Program.BezbedanDecimal(stavka["Kolicina"]) * Program.BezbedanDecimal(stavka["ProdajnaCena"]);
                vrednost += Program.BezbedanDecimal(stavka["Vrednost"]);
                pdv += Program.BezbedanDecimal(stavka["VrednostPDV"]);
            }
            Suma_iznos = string.Format("Iznos predračuna: {0:###,###,##0.00}", vrednost + pdv);
            Suma_sa_rabatom = string.Format("Rabat: {0:###,###,##0.00}", bezRabata - vrednost);
            Suma_PDV = string.Format("PDV: {0:###,###,##0.00}", pdv);
            Suma_sa_PDV = string.Format("Vrednost: {0:###,###,##0.00}", vrednost);
        }

        /// <summary>
        /// A changed quantity, price, discounted price or VAT rate computes the line again (a
        /// price given to a line without a discounted price is also its discounted price).
        /// </summary>
        private void TabelaStavkiPredracuna_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Output columns such as Vrednost are not inputs, so the writes in
            // Izracunaj_racunate_kolone do not recurse. If any input is still DBNull, nothing is
            // computed yet.
            if (ucitavanje || !UlazneKolone.Contains(e.Column.ColumnName))
                return;
            // Copying the price raises ColumnChanged again for CenaSaRabatom, and that second call
            // does the recalculation. Example: typing 100 into a line whose discounted price reads
            // as zero sets the discounted price to 100, then computes the line once quantity and
            // rate are present.
            if (e.Column.ColumnName == "ProdajnaCena" && Program.BezbedanDecimal(e.Row["CenaSaRabatom"]) == 0)
                e.Row["CenaSaRabatom"] = e.Row["ProdajnaCena"];
            else if (!UlazneKolone.Any(k => e.Row[k] is DBNull))
            {
                Izracunaj_racunate_kolone(e);
                IzracunajSume();
            }
        }

        /// <summary>
        /// The line's value without VAT, its VAT and the value without VAT again.
        /// </summary>
        protected virtual void Izracunaj_racunate_kolone(DataColumnChangeEventArgs e)
        {
            // Example: 90 × 3 = 270.00, and 20% of that gives VAT 54.00. Midpoints round away from
            // zero, so 0.125 becomes 0.13. Vrednost and ProdajnaVrednostBezPDV both hold the value
            // without VAT here; overrides can compute them differently.
            decimal vrednost = Math.Round(Convert.ToDecimal(e.Row["CenaSaRabatom"]) * Convert.ToDecimal(e.Row["Kolicina"]), 2, MidpointRounding.AwayFromZero);
            e.Row["Vrednost"] = e.Row["ProdajnaVrednostBezPDV"] = vrednost;
            e.Row["VrednostPDV"] = Math.Round(vrednost * Convert.ToDecimal(e.Row["Procenat"]) / 100, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// A goods code typed into the current line fills in the goods' name, unit, VAT rate and
        /// wholesale price.
        /// </summary>
        protected virtual void dataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only an edit to the goods code in the grid's current row counts; edits made during
            // loading or elsewhere are ignored.
            if (ucitavanje || e.RowIndex < 0 || e.ColumnIndex != dataGridViewStavke.Columns["idRoba"].Index || dataGridViewStavke.CurrentRow == null
                || dataGridViewStavke.CurrentRow.Index != e.RowIndex)
                return;
            // When no goods are found for the code, the line is left as typed.
            DataRow roba = Dizajn.PronadjiRobu(dataGridViewStavke.Rows[e.RowIndex], Program.SifraMagacina, ProcenatUZavisnostiPDVObveznistva);
            if (roba == null)
                return;
            DataRowView stavka = (DataRowView)dataGridViewStavke.Rows[e.RowIndex].DataBoundItem;
            // Setting Procenat and ProdajnaCena raises ColumnChanged. The line may first be
            // computed with the old discounted price; the assignment below resets the discounted
            // price to the new price, so choosing goods clears any discount.
            foreach (string kolona in new[] { "idRoba", "StaraSifra", "NazivRobe", "JedinicaMere", "Usluga", "Procenat", "ProdajnaCena" })
                stavka[kolona] = roba[kolona];
            stavka["CenaSaRabatom"] = roba["ProdajnaCena"];
        }

        private void dataGridViewStavke_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Dizajn.IzaberiRobu(dataGridViewStavke, e, Program.SifraMagacina);
        }

        private void dataGridViewZaglavlje_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Leaving a header row with unsaved work asks through UslovOSnimanju; cancelling keeps
            // the user on that row.
            if (!ucitavanje && !UslovOSnimanju())
                e.Cancel = true;
        }

        /// <summary>
        /// A customer picked in the customer box becomes the pro-forma's customer.
        /// </summary>
        private void PovezivanjeTabelePoslovnihPartnera_PositionChanged(object sender, EventArgs e)
        {
            if (!ucitavanje)
                Dizajn.PreuzmiPartnera(PovezivanjePredracuna, PovezivanjeTabelePoslovnihPartnera, "Kupac", "Naziv");
        }

        /// <summary>
        /// A new pro-forma with the next number, dated the booking date, for no customer yet.
        /// </summary>
        private void noviPredracun_Click(object sender, EventArgs e)
        {
            if (!UslovOSnimanju())
                return;
            int redniBroj;
            DataRow predracun = TabelaPredracuna.NewRow();
            // The out value is the number's sequence, stored in BrojZaSortiranje so the new row
            // sorts among the others before any reload. idZaglavlje stays 0 until the insert
            // returns the real id.
            predracun["BrojKalkulacijeFakture"] = FunkcijeBaze.NoviBrojFakture(Program.ConnectionString, OZNAKA_U_ZAGLAVLJU, brojTextBox.Text, false, Program.SifraMagacina, out redniBroj);
            predracun["BrojZaSortiranje"] = redniBroj;
            predracun["idZaglavlje"] = 0u;
            // Partner 4 goes with an empty Kupac. SnimiPredracun refuses an empty Kupac, so a
            // customer must be picked before the pro-forma can be saved.
            predracun["idPoslovniPartner"] = 4u;
            predracun["Kupac"] = string.Empty;
            predracun["DatumDokumenta"] = predracun["DatumKnjizenja"] = predracun["DatumPrometaDobara"] = predracun["DatumValute"] = Program.DatumKnjizenja;
            predracun["OsnovZaFakturisanje"] = predracun["NapomenaDole"] = predracun["NapomenaGore"] = predracun["NapomenaPDV"] = string.Empty;
            predracun["Iznos"] = predracun["SaRabatom"] = 0.00M;
            predracun["Status"] = false;
            predracun["idMagacin"] = Program.SifraMagacina;
            // The row is found in the binding source's own list because its order can differ from
            // the table's. The refresh after lowering the flag loads the (empty) lines for id 0.
            ucitavanje = true;
            TabelaPredracuna.Rows.Add(predracun);
            PovezivanjePredracuna.Position = PovezivanjePredracuna.IndexOf(PovezivanjePredracuna.List.Cast<DataRowView>().First(red => red.Row == predracun));
            Dizajn.TekuciRed(dataGridViewZaglavlje, PovezivanjePredracuna.Position, "BrojKalkulacijeFakture");
            ucitavanje = false;
            OsvezavanjePrikaza();
            KupacComboBox.Select();
        }

        private void novaStavka_Click(object sender, EventArgs e)
        {
            if (Tekuci != null && !dataGridViewStavke.Columns["idRoba"].ReadOnly)
                Dizajn.NovaStavka(dataGridViewStavke, TabelaStavkiPredracuna, Tekuci["idZaglavlje"]);
        }

        private void snimi_Click(object sender, EventArgs e)
        {
            SnimiPredracun();
        }

        /// <summary>
        /// Saves the pro-forma with its lines, its amount without VAT (Iznos) and with VAT
        /// (SaRabatom). One without a customer, or with lines in error, is refused.
        /// </summary>
        private bool SnimiPredracun()
        {
            // Field and grid edits are committed first so that values still being typed are
            // included in the checks. With no pro-forma there is nothing to save, and true lets
            // closing go on.
            Dizajn.UpisiPolja(panelZaglavlje);
            dataGridViewStavke.EndEdit();
            PovezivanjeStavkiPredracuna.EndEdit();
            PovezivanjePredracuna.EndEdit();
            if (Tekuci == null)
                return true;
            if (Program.BezbedanString(Tekuci["Kupac"]).Trim().Length == 0)
            {
                MessageBox.Show("Izaberite kupca!", "Greška", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (Dizajn.ImaGresaka(dataGridViewStavke))
                return false;
            Dizajn.UkloniPrazneStavke(TabelaStavkiPredracuna);
            decimal bezPDV = Program.BezbedanDecimal(TabelaStavkiPredracuna.Compute("SUM(ProdajnaVrednostBezPDV)", string.Empty));
            decimal saPDV = bezPDV + Program.BezbedanDecimal(TabelaStavkiPredracuna.Compute("SUM(VrednostPDV)", string.Empty));
            // Each amount is written only when it differs, so an unchanged pro-forma is not marked
            // modified. Example: line values 270 and VAT 54 give Iznos 270 and SaRabatom 324.
            if (Program.BezbedanDecimal(Tekuci["Iznos"]) != bezPDV)
                Tekuci["Iznos"] = bezPDV;
            if (Program.BezbedanDecimal(Tekuci["SaRabatom"]) != saPDV)
                Tekuci["SaRabatom"] = saPDV;
            Tekuci.EndEdit();
            if (!Dizajn.SnimiDokument(conn, AdapterPredracuna, Tekuci.Row, AdapterStavkiPredracuna, TabelaStavkiPredracuna, null))
                return false;
            // Reloading brings the saved lines back with their database ids and in an unchanged
            // state.
            OsvezavanjePrikaza();
            return true;
        }

        /// <summary>
        /// Deletes the current line (from the lines' grid) or, with no lines left, the pro-forma.
        /// </summary>
        private void brisanje_Click(object sender, EventArgs e)
        {
            // A true result means a line was deleted; null (also when there is no pro-forma) means
            // nothing more to do; false means the pro-forma itself is deleted below.
            bool? stavka = Tekuci == null ? null : Dizajn.StavkaIliDokument(dataGridViewStavke, PovezivanjeStavkiPredracuna, TabelaStavkiPredracuna, "Prvo obrišite stavke predračuna!");
            if (stavka == true)
                IzracunajSume();
            if (stavka != false)
                return;
            DataRow predracun = Tekuci.Row;
            ucitavanje = true;
            try
            {
                predracun.Delete();
                // Deleting a row that was added but never saved detaches it instead of marking it
                // deleted, so the database is contacted only for rows already stored.
                if (predracun.RowState == DataRowState.Deleted)
                    AdapterPredracuna.Update(new[] { predracun });
            }
            finally
            {
                ucitavanje = false;
            }
            OsvezavanjePrikaza();
        }

        /// <summary>
        /// Prints the saved pro-forma to the preview on the invoice layout (with or without
        /// discount, for a VAT payer or not), or the user's own layout of that name.
        /// </summary>
        protected virtual void Stampa_Click(object sender, EventArgs e)
        {
            if (Tekuci == null)
                return;
            // GetChanges returns null only when neither table holds pending edits, so only a saved
            // pro-forma can be printed.
            if (TabelaPredracuna.GetChanges() != null || TabelaStavkiPredracuna.GetChanges() != null)
            {
                MessageBox.Show("Trenutni predračun nije snimljen!!!");
                return;
            }
            bool saRabatom = Program.BezbedanDecimal(TabelaStavkiPredracuna.Compute("SUM(UkupnoRabata)", string.Empty)) != 0;
            StampaDokumenta.StampajFakturu(StampaDokumenta.Faktura(saRabatom), dataSetCRStampe, TabelaStavkiPredracuna.Select(string.Empty, "idStavke"), Tekuci,
                (DataRowView)PovezivanjeTabelePoslovnihPartnera.Current, (osnovica, pdv) => new Dictionary<string, object> {
                { "brojDokumenta", "PREDRAČUN" }, { "vrstaPrometa", "PRODAJA" }, { "Visa_stopa", Visa_stopa }, { "Niza_stopa", Niza_stopa },
                { "ZaUplatuOsnovica", osnovica }, { "ZaUplatuPDV", pdv }, { "ZaUplatuUkupno", osnovica + pdv }, { "Avans", 0m }, { "konacni", false } },
                Funkcije.Namesti_levo_podaci_korisnika_da_li_je_vlasnik(), "Štampa predračuna");
        }
    }
}
