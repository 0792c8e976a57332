using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.NorrevexUtil;
using RMPCSharpMySql.Veleprodaja;

namespace RMPCSharpMySql.Maloprodaja
{
    /// <summary>
    /// What the retail goods receipt's loading and closing code calls: settling and saving, the
    /// display of the current receipt, its lock, the lines' goods lookup and the commands.
    /// </summary>
    public partial class Prijemnica
    {
        private static readonly string[] UnosneKolone = { "idRoba", "Kolicina", "NabavnaCena", "ProdajnaCena" };

        /// <summary>
        /// Settles the pending changes before the receipt is left: saved, kept for more editing
        /// (false) or dropped.
        /// </summary>
        private bool UslovOSnimanju()
        {
            return TabelaUlaznihFaktura == null || Dizajn.UslovOSnimanju(panelZaglavlje, dataGridView2, PovezivanjeUlaznihFaktura, TabelaUlaznihFaktura, TabelaStavkiUlazneFakture, SnimiFakturu);
        }

        /// <summary>
        /// Saves the receipt and its lines (its amount is their value without VAT) and the store's
        /// stock. A receipt without a supplier, or with lines in error, is refused.
        /// </summary>
        private bool SnimiFakturu()
        {
            Dizajn.UpisiPolja(panelZaglavlje);
            dataGridView1.EndEdit();
            dataGridView2.EndEdit();
            PovezivanjeStavkiUlaznihFaktura.EndEdit();
            PovezivanjeUlaznihFaktura.EndEdit();
            if (PovezivanjeUlaznihFaktura.Current == null)
                return true;
            DataRowView prijemnica = (DataRowView)PovezivanjeUlaznihFaktura.Current;
            if (Program.BezbedanString(prijemnica["Naziv"]).Trim().Length == 0)
            {
                MessageBox.Show("Izaberite dobavljača!", "Greška", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (Dizajn.ImaGresaka(dataGridView2))
                return false;
            Dizajn.UkloniPrazneStavke(TabelaStavkiUlazneFakture);
            decimal iznos = Program.BezbedanDecimal(TabelaStavkiUlazneFakture.Compute("SUM(ProdajnaVrednostBezPDV)", string.Empty));
            if (Program.BezbedanDecimal(prijemnica["Iznos"]) != iznos)
                prijemnica["Iznos"] = iznos;
            prijemnica.EndEdit();
            if (!Dizajn.SnimiDokument(conn, AdapterUlaznihFaktura, prijemnica.Row, AdapterStavkiUlaznihFaktura, TabelaStavkiUlazneFakture, Program.KolicinaNaZalihamaUpdate))
                return false;
            OsvezavanjePrikaza();
            return true;
        }

        /// <summary>
        /// Shows the current receipt: its supplier, its lines and totals, and its lock.
        /// </summary>
        private void OsvezavanjePrikaza()
        {
            DataRowView prijemnica = (DataRowView)PovezivanjeUlaznihFaktura.Current;
            // The grid is bound again to the loaded lines: Mono's grid, bound while they load,
            // loses track of its rows (and takes its columns' data names only when bound).
            object izvor = dataGridView2.DataSource;
            dataGridView2.DataSource = null;
            TabelaStavkiUlazneFakture.Clear();
            if (prijemnica != null)
            {
                AdapterStavkiUlaznihFaktura.SelectCommand.CommandText = AdapterStavkiUlaznihFaktura.SelectCommand.CommandText.Replace("LIMIT 0", "WHERE s.idZaglavlje = ?idZaglavlje ORDER BY s.idStavke");
                AdapterStavkiUlaznihFaktura.SelectCommand.Parameters.Clear();
                AdapterStavkiUlaznihFaktura.SelectCommand.Parameters.AddWithValue("?idZaglavlje", Program.BezbedanUInt32(prijemnica["idZaglavlje"]));
                AdapterStavkiUlaznihFaktura.Fill(TabelaStavkiUlazneFakture);
                TabelaStavkiUlazneFakture.AcceptChanges();
                // Showing the receipt's supplier is no change of it; a supplier picked from here on is.
                TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera = true;
                PovezivanjePoslovnihPartnera.Position = PovezivanjePoslovnihPartnera.Find("idPoslovniPartner", prijemnica["idPoslovniPartner"]);
                TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera = false;
            }
            dataGridView2.DataSource = izvor;
            IzracunajSume();
            if (prijemnica == null || Program.BezbedanBool(prijemnica["Status"]))
                ZakljucavanjeForme();
            else
                OtkljucavanjeForme();
            bool izmene = TabelaUlaznihFaktura.GetChanges() != null || TabelaStavkiUlazneFakture.GetChanges() != null;
            toolStripButton4.Enabled = snimiIzmeneCtrlSToolStripMenuItem.Enabled = izmene;
            toolStripButton6.Enabled = stampaCtrlPToolStripMenuItem.Enabled = prijemnica != null && !izmene;
        }

        /// <summary>
        /// The receipt's purchase and sale value in the status bar.
        /// </summary>
        private void IzracunajSume()
        {
            statusBarIznos.Text = string.Format("Prodajna vrednost: {0:N2}", Program.BezbedanDecimal(TabelaStavkiUlazneFakture.Compute("SUM(ProdajnaVrednost)", string.Empty)));
            if (TabelaStavkiUlazneFakture.Columns.Contains("Nabavna Vrednost"))
                statusBarIznos.Text = string.Format("Nabavna vrednost: {0:N2}   ", Program.BezbedanDecimal(TabelaStavkiUlazneFakture.Compute("SUM([Nabavna Vrednost])", string.Empty))) + statusBarIznos.Text;
        }

        /// <summary>
        /// The code column shows the goods' id, or their old code where goods are coded by it.
        /// </summary>
        private void PromeniKolonuIDRoba()
        {
            Dizajn.Povezi(dataGridView2, "idRoba", Program.TipSifriranja == 0 ? "idRoba" : "StaraSifra");
        }

        /// <summary>
        /// Goes to receipt idKalkulacije (the current one stays when it is not among them) and to
        /// its first line of goods idRobe.
        /// </summary>
        private void PronadjiOdredjenuKalkulaciju(uint idKalkulacije, uint idRobe)
        {
            Dizajn.Pronadji(PovezivanjeUlaznihFaktura, PovezivanjeStavkiUlaznihFaktura, idKalkulacije, idRobe, OsvezavanjePrikaza);
        }

        private void ZakljucavanjeForme()
        {
            Dizajn.PodesiUnos(false, dataGridView2, UnosneKolone, panelZaglavlje, novaStavkaToolStripMenuItem, toolStripButtonNovaStavka);
        }

        private void OtkljucavanjeForme()
        {
            Dizajn.PodesiUnos(true, dataGridView2, UnosneKolone, panelZaglavlje, novaStavkaToolStripMenuItem, toolStripButtonNovaStavka);
        }

        private void PovezivanjeUlaznihFaktura_PositionChanged(object sender, EventArgs e)
        {
            OsvezavanjePrikaza();
        }

        /// <summary>
        /// A supplier picked in the list becomes the current receipt's supplier.
        /// </summary>
        private void PovezivanjePoslovnihPartnera_PositionChanged(object sender, EventArgs e)
        {
            if (!TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera)
                Dizajn.PreuzmiPartnera(PovezivanjeUlaznihFaktura, PovezivanjePoslovnihPartnera, "Naziv", "Naziv");
        }

        /// <summary>
        /// A changed receipt is to be saved (and printed only then); a ticked or cleared Status
        /// locks or unlocks it.
        /// </summary>
        private void TabelaUlaznihFaktura_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            Izmenjena();
            if (e.Column.ColumnName == "Status")
            {
                if (Program.BezbedanBool(e.ProposedValue))
                    ZakljucavanjeForme();
                else
                    OtkljucavanjeForme();
            }
        }

        private void Izmenjena()
        {
            toolStripButton4.Enabled = snimiIzmeneCtrlSToolStripMenuItem.Enabled = true;
            toolStripButton6.Enabled = stampaCtrlPToolStripMenuItem.Enabled = false;
        }

        private void dataGridView1_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (dataGridView1.Focused && !UslovOSnimanju())
                e.Cancel = true;
        }

        /// <summary>
        /// A ticked Status goes into the receipt when the list is left.
        /// </summary>
        private void dataGridView1_LostFocus(object sender, EventArgs e)
        {
            dataGridView1.EndEdit();
        }

        /// <summary>
        /// A goods code typed into the current line fills in the goods' name, unit, VAT rate and
        /// retail price; a changed quantity or price computes the line's values with VAT.
        /// </summary>
        private void dataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || dataGridView2.CurrentRow == null || dataGridView2.CurrentRow.Index != e.RowIndex || !(dataGridView2.Rows[e.RowIndex].DataBoundItem is DataRowView))
                return;
            DataRowView stavka = (DataRowView)dataGridView2.Rows[e.RowIndex].DataBoundItem;
            string kolona = dataGridView2.Columns[e.ColumnIndex].Name;
            if (kolona == "idRoba")
            {
                DataRow roba = Dizajn.PronadjiRobu(dataGridView2.Rows[e.RowIndex], Program.SifraMagacina, "p.Procenat");
                if (roba == null)
                    return;
                foreach (string podatak in new[] { "idRoba", "StaraSifra", "NazivRobe", "idPDV", "JedinicaMere", "Procenat" })
                    stavka[podatak] = roba[podatak];
                stavka["ProdajnaCena"] = roba["MaloprodajnaCena"];
            }
            else if (kolona != "Kolicina" && kolona != "ProdajnaCena" && kolona != "NabavnaCena")
                return;
            NorrevexUtil.Program.RacunajProdajneIznoseMP(dataGridView2, e.RowIndex, "Kolicina");
            IzracunajSume();
            Izmenjena();
        }

        private void novaPrijemnica_Click(object sender, EventArgs e)
        {
            NovoZaglavlje();
        }

        private void novaStavka_Click(object sender, EventArgs e)
        {
            if (PovezivanjeUlaznihFaktura.Current != null && !dataGridView2.Columns["idRoba"].ReadOnly)
                Dizajn.NovaStavka(dataGridView2, TabelaStavkiUlazneFakture, ((DataRowView)PovezivanjeUlaznihFaktura.Current)["idZaglavlje"]);
        }

        private void snimi_Click(object sender, EventArgs e)
        {
            SnimiFakturu();
        }

        /// <summary>
        /// Deletes the current line (from the lines' grid) or, with no lines left, the unlocked
        /// receipt.
        /// </summary>
        private void brisanje_Click(object sender, EventArgs e)
        {
            DataRowView prijemnica = (DataRowView)PovezivanjeUlaznihFaktura.Current;
            bool? stavka = prijemnica == null || Program.BezbedanBool(prijemnica["Status"]) ? null
                : Dizajn.StavkaIliDokument(dataGridView2, PovezivanjeStavkiUlaznihFaktura, TabelaStavkiUlazneFakture, "Prvo obrišite stavke prijemnice!");
            if (stavka == true)
            {
                IzracunajSume();
                Izmenjena();
            }
            if (stavka != false)
                return;
            prijemnica.Row.Delete();
            AdapterUlaznihFaktura.Update(new[] { prijemnica.Row });
            OsvezavanjePrikaza();
        }

        /// <summary>
        /// The saved receipt, its header and lines, in the print preview of the receipt layout
        /// (with or without VAT), or the user's own layout of that name.
        /// </summary>
        private void stampa_Click(object sender, EventArgs e)
        {
            if (PovezivanjeUlaznihFaktura.Current == null || TabelaUlaznihFaktura.GetChanges() != null || TabelaStavkiUlazneFakture.GetChanges() != null)
                return;
            ReportDocument ugradjeni = Program.PDVObveznik ? (ReportDocument)new Repromaterijal.Ulaz.Prijemnica_stampa_PDV() : new Repromaterijal.Ulaz.Prijemnica_stampa_NEPDV();
            string privremena;
            ReportDocument izvestaj = StampaDokumenta.Izvestaj(ugradjeni, ugradjeni.GetType().Name, out privremena);
            if (izvestaj == null)
                return;
            DataTable zaglavlje = TabelaUlaznihFaktura.Clone();
            zaglavlje.ImportRow(((DataRowView)PovezivanjeUlaznihFaktura.Current).Row);
            DataTable stavke = TabelaStavkiUlazneFakture.Copy();
            DataSet podaci = new DataSet("Prijemnica");
            podaci.Tables.AddRange(new[] { zaglavlje, stavke });
            izvestaj.SetDataSource(podaci);
            StampaDokumenta.Prikazi(izvestaj, privremena, Funkcije.Namesti_levo_podaci_korisnika_da_li_je_vlasnik(), "Prijemnica " + BrojKalukulacije.Text);
        }

        /// <summary>
        /// The loading code names the lines' columns after binding the grid; Mono's grid shows
        /// their values only once bound again. Whether lines are taken into a costing (the
        /// server's number 1 or 0, none for a receipt partly taken) shows through a column of
        /// true and false: Mono's check box shows a number as undecided. The dates' changes are
        /// followed once a receipt is shown (binding them with no receipt changes them too).
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (PovezivanjeStavkiUlaznihFaktura == null)
                return;
            TabelaUlaznihFaktura.Columns.Add("UKalkulaciji", typeof(bool), "ZaKalkulaciju <> 0");
            TabelaStavkiUlazneFakture.Columns.Add("UKalkulaciji", typeof(bool), "ZaKalkulaciju <> 0");
            Dizajn.Povezi(dataGridView1, "ZaKalkulaciju1", "UKalkulaciji");
            dataGridView2.Columns["ZaKalkulaciju2"].DataPropertyName = "UKalkulaciji";
            dataGridView2.DataSource = null;
            dataGridView2.DataSource = PovezivanjeStavkiUlaznihFaktura;
            IzracunajSume();
            DatumFakture.ValueChanged += (s, a) => { if (PovezivanjeUlaznihFaktura.Current != null) DatumFakture_ValueChanged(s, a); };
            DatumValute.ValueChanged += (s, a) => { if (PovezivanjeUlaznihFaktura.Current != null) DatumValute_ValueChanged(s, a); };
        }
    }
}
