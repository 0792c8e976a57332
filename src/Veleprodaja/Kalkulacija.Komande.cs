/*
 * Runs the commands and events of the purchase costing form: the header list, its grid of lines,
 * saving, locking, printing and the VAT recap. The current row of PovezivanjeKalkulacije yields
 * ID_Zaglavlje, which selects the lines through stavkeAdapterCommand and filters the advance
 * totals. Editing a line recomputes its values, enables saving and disables printing until the
 * costing is saved. Locking writes Status, saves, and then recomputes warehouse stock. The flag
 * TrenutnoMenjaDokumenatINeTrebaRegistrovatiPromenuPoslovnogPartnera stops the partner box and the
 * turnover-type box from writing into the costing while it is set.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.NorrevexUtil;
using RMPCSharpMySql.NorrevexUtil.DataSet2TableAdapters;
using RMPCSharpMySql.NorrevexUtil.Sifrarnici;

namespace RMPCSharpMySql.Veleprodaja
{
    /// <summary>
    /// Purchase costings (zaglavlje.Opis 'U') of the current warehouse: a supplier's goods with
    /// their purchase and sale prices. A locked (posted) costing counts in the stock.
    /// </summary>
    public partial class Kalkulacija : Form
    {
        /// <summary>
        /// Opened only for the stock update in Azuriraj_kolicine and always closed again in its
        /// finally block.
        /// </summary>
        private MySqlConnection conn;
        /// <summary>
        /// AdapterTabeleStornoStavkiAvansa refills TabelaStornoStavkiAvansa each time the advance
        /// recap is built.
        /// </summary>
        private MySqlDataAdapter AdapterUlaznihFaktura, AdapterStavkiUlaznihFaktura, AdapterPoslovnihPartnera, AdapterTabeleVezaAvansa, AdapterTabeleStornoStavkiAvansa;
        private DataTable TabelaUlaznihFaktura, TabelaStavkiUlazneFakture, TabelaPoslovnihPartnera;
        /// <summary>
        /// Created once and readonly, so it is cleared and refilled rather than replaced.
        /// </summary>
        private readonly DataTable TabelaVezaAvansa = new DataTable("vezaavansa");
        private readonly DataTable TabelaStornoStavkiAvansa = new DataTable("stornostavkeavansa");
        private BindingSource PovezivanjeKalkulacije, PovezivanjeStavkiUlaznihFaktura, PovezivanjePoslovnihPartnera;
        private MySqlCommand insertFakture, updateFakture, deleteFakture, insertStavke, updateStavke, deleteStavke;
        /// <summary>
        /// While true, a new partner position or a turnover-type selection is not copied into the
        /// current costing row.
        /// </summary>
        private bool TrenutnoMenjaDokumenatINeTrebaRegistrovatiPromenuPoslovnogPartnera;
        private int Prava;
        private PozicioniranjeProzora pozicija;
        private FormWindowState PrethodnoStanje;
        private bool povezivanjeSaAvansima = false;
        /// <summary>
        /// True only when the constructor got a nonzero costing id; Kalkulacija_Load reads it to
        /// select that costing.
        /// </summary>
        private bool TrebaPronaciOdredjenuKalkulaciju;
        private uint IDKalkulacije, IDRobe;
        private readonly QueriesTableAdapter dataset2_upiti = new QueriesTableAdapter();

        public Kalkulacija()
            : this(0, 0)
        {
        }

        /// <summary>
        /// Opens on costing IDKalkulacije and its line of goods IDRobe when they are given.
        /// </summary>
        public Kalkulacija(uint IDKalkulacije, uint IDRobe)
        {
            InitializeComponent();
            this.IDKalkulacije = IDKalkulacije;
            this.IDRobe = IDRobe;
            // The parameterless constructor passes 0, 0, so the form then opens without searching
            // for a costing.
            TrebaPronaciOdredjenuKalkulaciju = IDKalkulacije != 0;
        }

        /// <summary>
        /// The lines of the current costing (none without one).
        /// </summary>
        private string stavkeAdapterCommand
        {
            get
            {
                // The id is inserted into the SQL text as a number. The Usluga column is 1 only
                // for goods of type 4; goods with a null type count as type 1, so they are not
                // services. Lines come back in idStavke order.
                return string.Format(@"SELECT s.idStavke, s.idZaglavlje, s.idRoba, s.Kolicina, s.NabavnaCena, s.ProdajnaCena, s.ZavisniTroskovi, s.CenaSaRabatom,
    s.ProdajnaVrednost, s.IznosPDV, s.ProdajnaVrednostBezPDV, r.NazivRobe, r.StaraSifra, r.idPDV, j.JedinicaMere, p.Procenat, coalesce(r.idTipRobe, 1) = 4 AS Usluga
FROM stavke s JOIN roba r USING(idRoba) JOIN pdv p USING(idPDV) JOIN JedinicaMere j USING(idJedinicaMere)
WHERE s.idZaglavlje = {0} ORDER BY s.idStavke", ID_Zaglavlje);
            }
        }

        /// <summary>
        /// The current costing's id; 0 without one or before it is stored.
        /// </summary>
        private uint ID_Zaglavlje
        {
            get
            {
                // Both null checks are needed: the binding source is null before it is set up, and
                // Current is null when the list is empty.
                return PovezivanjeKalkulacije == null || PovezivanjeKalkulacije.Current == null ? 0
                    : Program.BezbedanUInt32(((DataRowView)PovezivanjeKalkulacije.Current)["idZaglavlje"]);
            }
        }

        /// <summary>
        /// The turnover type chosen in the toolbar (4, domestic purchase, when none is).
        /// </summary>
        private int idTipPrometa
        {
            // SelectedValue is an object, and the `is int` test also covers null or a value of
            // another type, which fall back to 4.
            get { return toolStripComboBox1.ComboBox.SelectedValue is int ? (int)toolStripComboBox1.ComboBox.SelectedValue : 4; }
            set { toolStripComboBox1.ComboBox.SelectedValue = value; }
        }

        private void ZakljucavanjeForme()
        {
            PodesiUnos(false);
            // The button shows the action its next click performs, so a locked form offers
            // unlocking.
            toolStripButtonRasknjizi.Text = "Otključaj";
        }

        private void OtkljucavanjeForme()
        {
            PodesiUnos(true);
            toolStripButtonRasknjizi.Text = "Zaključaj";
        }

        /// <summary>
        /// The only grid columns that PodesiUnos switches between editable and read-only.
        /// </summary>
        private static readonly string[] UnosneKolone = { "idRoba", "Kolicina", "NabavnaCena", "ZavisniTroskovi", "ProdajnaCena" };

        private void PodesiUnos(bool dozvoljen)
        {
            Dizajn.PodesiUnos(dozvoljen, dataGridViewStavke, UnosneKolone, panelZaglavlje, toolStripComboBox1,
                toolStripButtonNovaStavka, unosNoveStavkeToolStripMenuItem, uvozIzXMLaToolStripMenuItem);
        }

        private void UkloniPrazneStavke()
        {
            Dizajn.UkloniPrazneStavke(TabelaStavkiUlazneFakture);
        }

        private bool UslovOSnimanju()
        {
            // With no costing table loaded there is nothing to save, so leaving is allowed.
            // Otherwise Dizajn decides, with SnimiFakturu as its save step.
            return TabelaUlaznihFaktura == null || Dizajn.UslovOSnimanju(panelZaglavlje, dataGridViewStavke, PovezivanjeKalkulacije, TabelaUlaznihFaktura, TabelaStavkiUlazneFakture, SnimiFakturu);
        }

        /// <summary>
        /// Recomputes the goods' stock in the warehouse; tiho: a failure is only logged.
        /// </summary>
        private void Azuriraj_kolicine(bool tiho)
        {
            try
            {
                // The connection is opened only if it is closed, yet the finally block closes it
                // in every case. It is therefore closed after this call even if it was open
                // before.
                if (conn.State == ConnectionState.Closed)
                    conn.Open();
                new MySqlCommand(Program.KolicinaNaZalihamaUpdate, conn).ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                // With tiho set, a failure leaves only the log entry; the lock command passes
                // false, so the user sees the warning.
                if (!tiho)
                    MessageBox.Show("Nije uspelo ažuriranje količina na zalihama.", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// The advances linked to the current costing (their storno lines) and what is left to pay
        /// of its purchase value with VAT, in the status bar when there are any.
        /// </summary>
        private void NapuniRekapitulacijuAvansa(decimal nabVr, decimal nabPDV)
        {
            // Clearing first keeps a refill from adding to the rows of an earlier fill.
            TabelaStornoStavkiAvansa.Clear();
            AdapterTabeleStornoStavkiAvansa.Fill(TabelaStornoStavkiAvansa);
            // SUM over no matching rows gives DBNull rather than a decimal, which hides the label.
            // If the storno lines sum to -300 with nabVr 1000 and nabPDV 200, the label reads
            // "Avansi: 300.00   Za uplatu: 900.00".
            object avansi = TabelaStornoStavkiAvansa.Compute("SUM(Ukupno)", "idZaglavlje = " + ID_Zaglavlje);
            RekapitulacijaAvansaLabel.Visible = avansi is decimal;
            if (avansi is decimal)
                RekapitulacijaAvansaLabel.Text = string.Format("Avansi: {0:###,###,##0.00}   Za uplatu: {1:###,###,##0.00}", -(decimal)avansi, nabVr + nabPDV + (decimal)avansi);
        }

        private void PromeniKolonuIDRoba()
        {
            // TipSifriranja 0 shows the goods id; any other value binds the code column to
            // StaraSifra.
            Dizajn.Povezi(dataGridViewStavke, "idRoba", Program.TipSifriranja == 0 ? "idRoba" : "StaraSifra");
        }

        /// <summary>
        /// Selects costing idKalkulacije and its line of goods idRobe.
        /// </summary>
        private void PronadjiOdredjenuKalkulaciju(uint idKalkulacije, uint idRobe)
        {
            Dizajn.Pronadji(PovezivanjeKalkulacije, PovezivanjeStavkiUlaznihFaktura, idKalkulacije, idRobe, null);
        }

        private void PovezivanjeUlaznihFaktura_PositionChanged(object sender, EventArgs e)
        {
            OsvezavanjePrikaza();
        }

        /// <summary>
        /// A partner picked in the supplier box becomes the costing's supplier.
        /// </summary>
        private void PovezivanjePoslovnihPartnera_PositionChanged(object sender, EventArgs e)
        {
            // Ignored while a document is being changed, so moving between costings does not
            // overwrite their suppliers.
            if (!TrenutnoMenjaDokumenatINeTrebaRegistrovatiPromenuPoslovnogPartnera)
                Dizajn.PreuzmiPartnera(PovezivanjeKalkulacije, PovezivanjePoslovnihPartnera, "Naziv", "Naziv");
        }

        /// <summary>
        /// A changed header can be saved and not printed until it is.
        /// </summary>
        private void TabelaUlaznihFaktura_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // A change to Naziv alone does not mark the costing as changed.
            if (e.Column.ColumnName == "Naziv")
                return;
            // The chained assignments set the toolbar button and the menu item together: saving is
            // enabled and printing is disabled until the costing is saved.
            toolStripButton4.Enabled = snimiIzmeneCtrlSToolStripMenuItem.Enabled = true;
            toolStripButtonStampa.Enabled = stampaCtrlPToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Leaving a costing with unsaved changes asks what to do with them.
        /// </summary>
        private void dataGridView1_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Cancelling keeps the selection on the costing with the unsaved changes.
            if (TabelaUlaznihFaktura != null && !UslovOSnimanju())
                e.Cancel = true;
        }

        private void dataGridView1_LostFocus(object sender, EventArgs e)
        {
            // Commits the pending header edit into the row, so the change shows up in GetChanges
            // and in saving.
            PovezivanjeKalkulacije.EndEdit();
        }

        private void toolStripComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The value is written only when it differs, so just showing a costing does not fire
            // ColumnChanged and enable saving.
            if (!TrenutnoMenjaDokumenatINeTrebaRegistrovatiPromenuPoslovnogPartnera && PovezivanjeKalkulacije != null && PovezivanjeKalkulacije.Current != null
                && Convert.ToInt32(((DataRowView)PovezivanjeKalkulacije.Current)["idTipPrometa"]) != idTipPrometa)
                ((DataRowView)PovezivanjeKalkulacije.Current)["idTipPrometa"] = idTipPrometa;
        }

        /// <summary>
        /// A goods code fills in the goods' name, unit, VAT rate and sale price; a changed quantity
        /// or price computes the line's sale value, VAT and value with VAT.
        /// </summary>
        private void dataGridViewStavke_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Skips header cells (row index -1), the grid's empty new-row placeholder, and rows
            // not bound to a DataRowView.
            if (e.RowIndex < 0 || dataGridViewStavke.Rows[e.RowIndex].IsNewRow || !(dataGridViewStavke.Rows[e.RowIndex].DataBoundItem is DataRowView))
                return;
            DataRowView stavka = (DataRowView)dataGridViewStavke.Rows[e.RowIndex].DataBoundItem;
            string kolona = dataGridViewStavke.Columns[e.ColumnIndex].Name;
            // A change of goods first fills in the goods data and then falls through to the
            // recomputation; any column outside these four returns without recomputing.
            if (kolona == "idRoba")
                PronadjiRobu(dataGridViewStavke.Rows[e.RowIndex], stavka);
            else if (kolona != "Kolicina" && kolona != "ProdajnaCena" && kolona != "NabavnaCena" && kolona != "ZavisniTroskovi")
                return;
            // With ProdajnaCena 100, Kolicina 3 and Procenat 20, osnovica is 300, pdv 60.00 and
            // ProdajnaVrednost 360. Only the VAT is rounded to 2 places, and Math.Round by default
            // rounds a midpoint to even, so 0.125 becomes 0.12.
            decimal osnovica = Program.BezbedanDecimal(stavka["ProdajnaCena"]) * Program.BezbedanDecimal(stavka["Kolicina"]);
            decimal pdv = Math.Round(osnovica * Program.BezbedanDecimal(stavka["Procenat"]) / 100, 2);
            stavka["ProdajnaVrednostBezPDV"] = osnovica;
            stavka["IznosPDV"] = pdv;
            stavka["ProdajnaVrednost"] = osnovica + pdv;
            toolStripButton4.Enabled = snimiIzmeneCtrlSToolStripMenuItem.Enabled = true;
            toolStripButtonStampa.Enabled = stampaCtrlPToolStripMenuItem.Enabled = false;
            IzracunajSume();
        }

        private void PronadjiRobu(DataGridViewRow red, DataRowView stavka)
        {
            // A null result leaves the line as it was.
            DataRow roba = Dizajn.PronadjiRobu(red, Program.SifraMagacina, "p.Procenat");
            if (roba == null)
                return;
            foreach (string kolona in new[] { "idRoba", "NazivRobe", "StaraSifra", "idPDV", "JedinicaMere", "Procenat", "Usluga" })
                stavka[kolona] = roba[kolona];
            // The goods' sale price is taken only when the line has none (0), so a price typed
            // earlier survives a change of goods.
            if (Program.BezbedanDecimal(stavka["ProdajnaCena"]) == 0)
                stavka["ProdajnaCena"] = roba["ProdajnaCena"];
        }

        private void dataGridViewStavke_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Dizajn.IzaberiRobu(dataGridViewStavke, e, Program.SifraMagacina);
        }

        private void pictureBoxDobavljac_Click(object sender, EventArgs e)
        {
            PronadjiPoslovnogPartnera();
        }

        private void novaKalkulacijaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NovoZaglavlje();
        }

        private void unosNoveStavkeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // No line is added without a costing, or while the goods column is read-only.
            if (PovezivanjeKalkulacije.Current == null || dataGridViewStavke.Columns["idRoba"].ReadOnly)
                return;
            Dizajn.NovaStavka(dataGridViewStavke, TabelaStavkiUlazneFakture, ID_Zaglavlje);
        }

        private void snimiIzmeneCtrlSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The order matters: the grid's edit is committed, the header fields are written and
            // empty lines are dropped, so the save sees every edit and no blank lines.
            dataGridViewStavke.EndEdit();
            Dizajn.UpisiPolja(panelZaglavlje);
            UkloniPrazneStavke();
            SnimiFakturu();
        }

        /// <summary>
        /// From the lines' grid the current line is deleted, else the costing.
        /// </summary>
        private void brisanjeDeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Dizajn.UGridu(dataGridViewStavke))
                ObrisiStavkuFakture();
            else
                ObrisiFakturu();
        }

        /// <summary>
        /// Locks the costing (saved first), so that it counts in the stock, or unlocks it.
        /// </summary>
        private void rasknjiziOtkljucajToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (PovezivanjeKalkulacije.Current == null)
                return;
            Dizajn.UpisiPolja(panelZaglavlje);
            // Status is read before it is toggled; it decides both the direction and the save
            // step.
            bool zakljucana = Program.BezbedanBool(((DataRowView)PovezivanjeKalkulacije.Current)["Status"]);
            // Before locking, pending changes must be saved; if that save fails, the status is not
            // touched.
            if (!zakljucana && (TabelaUlaznihFaktura.GetChanges() != null || TabelaStavkiUlazneFakture.GetChanges() != null) && !SnimiFakturu())
                return;
            ((DataRowView)PovezivanjeKalkulacije.Current)["Status"] = !zakljucana;
            // If the save succeeds, stock is recomputed with any warning shown. If it fails,
            // RejectChanges undoes the status toggle, together with any other unsaved change in
            // the header table.
            if (SnimiFakturu(zakljucana))
                Azuriraj_kolicine(false);
            else
                TabelaUlaznihFaktura.RejectChanges();
            // Refreshes the view after the status change or its rollback.
            OsvezavanjePrikaza();
        }

        /// <summary>
        /// The costing has no built-in layout: the user's own layout "StampaKalkulacije" from the
        /// database is used when there is one; else the preview shows the data plainly.
        /// </summary>
        private void stampaCtrlPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (PovezivanjeKalkulacije.Current == null)
                return;
            string privremena;
            ReportDocument izvestaj = StampaDokumenta.Izvestaj(new ReportDocument(), "StampaKalkulacije", out privremena);
            // A null report ends the command without a preview.
            if (izvestaj == null)
                return;
            DataRowView kalkulacija = (DataRowView)PovezivanjeKalkulacije.Current;
            DataSet podaci = new DataSet("Kalkulacija");
            // A copy is added because a DataTable can belong to only one DataSet; the form's table
            // stays bound to the grid.
            DataTable stavke = TabelaStavkiUlazneFakture.Copy();
            stavke.TableName = "stavke";
            podaci.Tables.Add(stavke);
            izvestaj.SetDataSource(podaci);
            // These parameter names must match the ones defined in the stored layout.
            izvestaj.SetParameterValue("brojDokumenta", "KALKULACIJA " + kalkulacija["BrojKalkulacijeFakture"]);
            izvestaj.SetParameterValue("desnoObveznik", kalkulacija["Naziv"]);
            izvestaj.SetParameterValue("BrojFaktureDobavljaca", kalkulacija["BrojDokumenta"]);
            izvestaj.SetParameterValue("DatumDokumenta", Convert.ToDateTime(kalkulacija["DatumDokumenta"]).ToString("dd.MM.yyyy"));
            izvestaj.SetParameterValue("DatumPrometa", Convert.ToDateTime(kalkulacija["DatumPrometaDobara"]).ToString("dd.MM.yyyy"));
            // The totals are passed as the labels' formatted text, so they print exactly as shown
            // on screen.
            izvestaj.SetParameterValue("NabavnaVrednost", UkupnaNabavnaVrednostLabel.Text);
            izvestaj.SetParameterValue("ZavisniTroskovi", UkupniZavisniTroskoviLabel.Text);
            izvestaj.SetParameterValue("ProdajnaVrednost", UkupnaProdajnaVrednostLabel.Text);
            StampaDokumenta.Prikazi(izvestaj, privremena, Funkcije.Namesti_levo_podaci_korisnika_da_li_je_vlasnik(), "Štampa kalkulacije");
        }

        /// <summary>
        /// The costing's purchase value by VAT rate.
        /// </summary>
        private void rekapitulacijaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (PovezivanjeKalkulacije.Current == null)
                return;
            DataRowView kalkulacija = (DataRowView)PovezivanjeKalkulacije.Current;
            StringBuilder rekapitulacija = new StringBuilder();
            // Each pair gives a header column and its label; BezbedanDecimal turns the stored
            // value into the amount shown.
            foreach (string[] stopa in new[] { new[] { "NabavnaVrednost18", "opšta stopa" }, new[] { "NabavnaVrednost8", "posebna stopa" },
                new[] { "NabavnaVrednost5", "poljoprivrednici" }, new[] { "NabavnaVrednost0", "oslobođeno" } })
                rekapitulacija.AppendFormat("Nabavna vrednost, {0}: {1:###,###,##0.00}", stopa[1], Program.BezbedanDecimal(kalkulacija[stopa[0]])).AppendLine();
            MessageBox.Show(rekapitulacija.ToString(), "Rekapitulacija PDV-a", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void automatskoOsvezavanjeSifrarnikaRobeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            automatskoOsvezavanjeSifrarnikaRobeToolStripMenuItem.Checked = !automatskoOsvezavanjeSifrarnikaRobeToolStripMenuItem.Checked;
            // The toggled setting is stored for the current user, not only for this window.
            Program.podaciNovo.UbaciZaTrenutnogKorisnikaNaNivouPrograma("Automatsko osvezavanje sifrarnika robe", automatskoOsvezavanjeSifrarnikaRobeToolStripMenuItem.Checked);
        }

        /// <summary>
        /// After KalkulacijaUlazRobe_Load, which ends by reloading the lines: the line asked for
        /// is found again.
        /// </summary>
        private void Kalkulacija_Load(object sender, EventArgs e)
        {
            // A null table means the costings were not loaded, so there is nothing to mark
            // unchanged or select.
            if (TabelaUlaznihFaktura == null)
                return;
            Dizajn.BezLaznihIzmena(TabelaUlaznihFaktura, TabelaStavkiUlazneFakture);
            // Runs after the lines are reloaded, so the requested line can be found among them.
            if (TrebaPronaciOdredjenuKalkulaciju)
                PronadjiOdredjenuKalkulaciju(IDKalkulacije, IDRobe);
        }

        private void Kalkulacija_FormClosed(object sender, FormClosedEventArgs e)
        {
            // pozicija stays null if position handling was never set up, and then the window state
            // is not saved.
            if (pozicija != null)
                pozicija.SnimiStanjeProzora(this);
        }
    }
}
