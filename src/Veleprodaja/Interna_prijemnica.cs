/*
 * Runs an internal receipt form. Its header grid is bound through PovezivanjeIP to TabelaIP, and
 * its item grid shows TabelaStavkiIP, filled by AdapterStavkiIP for the current header.
 * OsvezavanjePrikaza runs after every load, save or delete: it reloads the items, recomputes the
 * totals, enables controls by whether a header is selected, and locks or unlocks the form by the
 * header's Status. Edits to the number, date or items enable saving. SnimiIP writes the header and
 * then the items in one MySQL transaction, mapping item columns by the header's Opis value.
 * NovoZaglavlje stores a new header at once, ObrisiIP deletes a header only when it has no items,
 * and the closing handler offers to save pending changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.NorrevexUtil;
using CrystalDecisions.Windows.Forms;
using RMPCSharpMySql.NorrevexUtil.Stampe;
namespace RMPCSharpMySql.Veleprodaja
{
    public partial class Interna_prijemnica : Form
    {
        #region Polja klase
        #endregion
        #region Funkcije
        /// <summary>
        /// Switches all header-dependent buttons, menu items and inputs as one group. When there is
        /// no binding source or no current position (Position is -1), the item rows are cleared and
        /// adding rows is blocked, so no item can be entered without a header.
        /// </summary>
        private void SkrivanjePrikazivanjeOpcija()
        {
            if (PovezivanjeIP == null || PovezivanjeIP.Position == -1)
            {
                // The null check lets this run before the items table exists.
                if (TabelaStavkiIP != null)
                    TabelaStavkiIP.Clear();
                dataGridView2.AllowUserToAddRows = false;
                toolStripButtonNovaStavka.Enabled = false;
                toolStripButtonRasknjizi.Enabled = false;
                toolStripButtonBrisi.Enabled = false;
                toolStripButtonStampaj.Enabled = false;
                toolStripButtonSnimi.Enabled = false;
                unosNoveStavkeToolStripMenuItem.Enabled = false;
                stampaCtrlPToolStripMenuItem.Enabled = false;
                snimiIzmeneCtrlSToolStripMenuItem.Enabled = false;
                brisanjeDeleteToolStripMenuItem.Enabled = false;
                rasknjiziOtkljucajToolStripMenuItem.Enabled = false;
                DatumFakture.Enabled = false;
                DatumPrometa.Enabled = false;
                BrojKalukulacije.Enabled = false;
            }
            else
            {

                DatumFakture.Enabled = true;
                DatumPrometa.Enabled = true;
                BrojKalukulacije.Enabled = true;
                dataGridView2.AllowUserToAddRows = true;
                toolStripButtonNovaStavka.Enabled = true;
                toolStripButtonRasknjizi.Enabled = true;
                toolStripButtonBrisi.Enabled = true;
                toolStripButtonStampaj.Enabled = true;
                toolStripButtonSnimi.Enabled = true;
                unosNoveStavkeToolStripMenuItem.Enabled = true;
                stampaCtrlPToolStripMenuItem.Enabled = true;
                snimiIzmeneCtrlSToolStripMenuItem.Enabled = true;
                brisanjeDeleteToolStripMenuItem.Enabled = true;
                rasknjiziOtkljucajToolStripMenuItem.Enabled = true;
            }
        }
        /// <summary>
        /// Reloads the PDV table used for printing, then the current header's items. The adapter's
        /// SELECT is rebuilt as a command prefix plus the header id: Opis "v" picks
        /// stavkeAdapterCommand2, and any other value picks stavkeAdapterCommand. After that the
        /// totals are recalculated, the dispatching warehouse name goes into three column headers,
        /// and the form is locked or unlocked.
        /// </summary>
        private void OsvezavanjePrikaza()
        {
            this.pDVTableAdapter.Fill(this.dataSetCRStampe.PDV);

            toolStripButtonRasknjizi.Invalidate();
            SkrivanjePrikazivanjeOpcija();
            // With no current header, only the enable/disable pass above applies, and the items
            // stay cleared.
            if (PovezivanjeIP.Current == null) return;
            // The header id is concatenated into the SQL text, so each prefix must end where an id
            // followed by " ORDER BY idStavke ASC" completes a valid query.
            if (((DataRowView)PovezivanjeIP.Current)["Opis"].ToString() == "v")
                AdapterStavkiIP.SelectCommand.CommandText = stavkeAdapterCommand2
               + ((DataRowView)PovezivanjeIP.Current)["idZaglavlje"].ToString()
               + " ORDER BY idStavke ASC";
            else
                AdapterStavkiIP.SelectCommand.CommandText = stavkeAdapterCommand
                + ((DataRowView)PovezivanjeIP.Current)["idZaglavlje"].ToString()
                + " ORDER BY idStavke ASC";
            // Clearing before Fill keeps items of the previously selected header from remaining in
            // the table.
            TabelaStavkiIP.Clear();
            AdapterStavkiIP.Fill(TabelaStavkiIP);
            IzracunajSume();
            // The handler is detached while the header texts change and reattached afterwards, so
            // relabeling the columns does not reach dataGridView2_CellValueChanged.
            dataGridView2.CellValueChanged -= new DataGridViewCellEventHandler(dataGridView2_CellValueChanged);
            dataGridView2.Columns["SifraRobeOtpremnogMagacina"].HeaderText = "Sifra robe: " + NazivOtpremnogMagacina;
            dataGridView2.Columns["ProdajnaCena2"].HeaderText = "Prodajna cena: " + NazivOtpremnogMagacina;
            dataGridView2.Columns["ProdajnaVrednostBezPDV2"].HeaderText = "Prodajna vrednost: " + NazivOtpremnogMagacina;
            dataGridView2.CellValueChanged += new DataGridViewCellEventHandler(dataGridView2_CellValueChanged);
            // With no pending header changes, saving is disabled and printing enabled; otherwise
            // the button states are left as they were.
            if (TabelaIP.GetChanges() == null)
            {
                toolStripButtonSnimi.Enabled = false;
                toolStripButtonStampaj.Enabled = true;
                stampaCtrlPToolStripMenuItem.Enabled = true;
                snimiIzmeneCtrlSToolStripMenuItem.Enabled = false;
            }
            // A Status of 1 calls ZakljucavanjeForme and any other value calls OtkljucavanjeForme.
            if (Convert.ToSByte(((DataRowView)PovezivanjeIP.Current)["Status"]) == 1)
            {
                ZakljucavanjeForme();
            }
            else
                OtkljucavanjeForme();
        }
        /// <summary>
        /// Refreshes from the menu, but refuses while either table has unsaved changes, because the
        /// refresh clears and refills the items. It then shows every header and tries to make the
        /// previously selected header row current again.
        /// </summary>
        private void OsveziPrikazPozivIzMenija()
        {
            if (TabelaIP.GetChanges() != null || TabelaStavkiIP.GetChanges() != null)
            {
                MessageBox.Show("Trenutne izmene nisu snimljene", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            bool nulaRedova = false;
            // The current row's values are copied into a detached clone, so they are still
            // available after the refresh rebinds the grid.
            DataGridViewRow trenutniSelektovaniRed = new DataGridViewRow();
            if (dataGridView1.CurrentRow == null)
            {
                nulaRedova = true;
            }
            if (!nulaRedova)
            {
                trenutniSelektovaniRed = (DataGridViewRow)dataGridView1.CurrentRow.Clone();
                for (int i = 0; i < dataGridView1.CurrentRow.Cells.Count; i++)
                {
                    trenutniSelektovaniRed.Cells[i].Value = dataGridView1.CurrentRow.Cells[i].Value;
                }
            }
            // Clearing the filter shows all headers, so the remembered row can be searched among
            // them.
            PovezivanjeIP.Filter = "";
            OsvezavanjePrikaza();
            if (!nulaRedova)
            {
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    // A row matches when its first four cells agree with the remembered ones; the
                    // first match becomes current and the search stops.
                    if (row.Cells[0].Value.Equals(trenutniSelektovaniRed.Cells[0].Value) && row.Cells[1].Value == trenutniSelektovaniRed.Cells[1].Value && row.Cells[2].Value == trenutniSelektovaniRed.Cells[2].Value && row.Cells[3].Value == trenutniSelektovaniRed.Cells[3].Value)
                    {
                        dataGridView1.CurrentCell = row.Cells[0];
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Computes two totals. The first is the sum of ProdajnaVrednostBezPDV. The second is the
        /// sum of ProdajnaVrednostBezPDV2 when warehouse 2 is retail, otherwise the sum of
        /// ProdajnaVrednost2, each only if that column exists. On an empty table Compute returns
        /// DBNull, Convert.ToDecimal throws, and the catch sets 0. Example: items of 100.50 and
        /// 20.00 show "Prodajna vrednost: 120.50", and 1234567.8 shows 1,234,567.80 under a culture
        /// with comma grouping.
        /// </summary>
        private void IzracunajSume()
        {
            decimal ukupno = 0.00M;
            decimal ukupno2 = 0.00M;
            try
            {
                ukupno = Convert.ToDecimal(this.TabelaStavkiIP.Compute("SUM(ProdajnaVrednostBezPDV)", ""));
            }
            catch { ukupno = 0.00M; }
            try
            {
                if (TipMagacina2JeMaloprodaja && TabelaStavkiIP.Columns.Contains("ProdajnaVrednostBezPDV2"))
                    ukupno2 = Convert.ToDecimal(TabelaStavkiIP.Compute("SUM(ProdajnaVrednostBezPDV2)", string.Empty));
                else if (!TipMagacina2JeMaloprodaja && TabelaStavkiIP.Columns.Contains("ProdajnaVrednost2"))
                    ukupno2 = Convert.ToDecimal(TabelaStavkiIP.Compute("SUM(ProdajnaVrednost2)", string.Empty));
            }
            catch { ukupno2 = 0.00M; }
            this.UkupnaProdajnaVrednostLabel.Text = String.Format("Prodajna vrednost: {0:###,###,##0.00}", ukupno);
            this.UkupnaProdajnaVrednost2Label.Text = String.Format("Prodajna vrednost2: {0:###,###,##0.00}", ukupno2);
        }
        /// <summary>
        /// Deletes the selected item after confirmation, but only while adding rows is allowed.
        /// Delete only marks the DataRow as deleted; the database changes on the next SnimiIP,
        /// which is why saving is enabled here.
        /// </summary>
        private void ObrisiStavkuIP()
        {
            if (!dataGridView2.AllowUserToAddRows) return;
            DeleteDialog brisanje = new DeleteDialog();
            DialogResult rezultat = brisanje.ShowDialog();
            if (rezultat == DialogResult.Yes)
            {
                // The grid's new-row placeholder has no data row behind it, so it is skipped.
                if (dataGridView2.CurrentRow != null && !dataGridView2.CurrentRow.IsNewRow)
                {
                    ((DataRowView)dataGridView2.CurrentRow.DataBoundItem).Delete();
                    toolStripButtonSnimi.Enabled = true;
                    snimiIzmeneCtrlSToolStripMenuItem.Enabled = true;
                }
            }
        }
        /// <summary>
        /// Deletes the current header after confirmation, only when it has no unsaved item changes
        /// and no items at all. A header with Status 1 raises an exception on purpose, which routes
        /// to the catch and its message. The finally refreshes the view on every path after
        /// confirmation.
        /// </summary>
        private void ObrisiIP()
        {
            DeleteDialog brisanje = new DeleteDialog();
            DialogResult rezultat = brisanje.ShowDialog();
            if (rezultat == DialogResult.Yes)
            {
                if (TabelaStavkiIP.GetChanges() != null)
                {
                    MessageBox.Show("Prvo snimite stavke interne prijemnice!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Since GetChanges returned null just above, no deleted rows are pending, so this
                // count is exactly the stored items.
                if (TabelaStavkiIP.Rows.Count > 0)
                {
                    MessageBox.Show("Prvo obrisite stavke interne prijemnice da bi ste je obrisali", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                try
                {
                    // The id is read before Delete, because the current values of a deleted
                    // DataRow can no longer be read.
                    uint idZaglavlja = Convert.ToUInt32(((DataRowView)PovezivanjeIP.Current)["idZaglavlje"]);
                    if (dataGridView1.CurrentRow != null && Convert.ToSByte(dataGridView1.CurrentRow.Cells["Status"].Value) == 1)
                        throw new Exception();
                    if (dataGridView1.CurrentRow != null)
                        ((DataRowView)dataGridView1.CurrentRow.DataBoundItem).Delete();
                    dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    PovezivanjeIP.EndEdit();
                    // Only rows in the Deleted state are passed to the adapter, so other pending
                    // header edits are not written by this call.
                    AdapterIP.Update(TabelaIP.Select("", "", DataViewRowState.Deleted));
                    // AcceptChanges removes the deleted row from the table once the database
                    // delete has run.
                    TabelaIP.AcceptChanges();
                    // The created-document record is removed only after the header delete
                    // succeeded, since an exception from Update skips this call.
                    dataset2_upiti.kreirani_dokumenti_obrisi_kreiranog_dokumenta(idZaglavlja);
                    return;
                }
                catch (Exception ex)
                {
                    ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                    MessageBox.Show("Nemogu obrisati internu prijemnicu", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // RejectChanges brings back the row marked deleted, together with any other
                    // unsaved header edits.
                    TabelaIP.RejectChanges();
                    return;
                }
                finally
                {
                    OsvezavanjePrikaza();
                }

            }
        }
        /// <summary>
        /// Saves the header and items, returning true only after the transaction commits. Any cell
        /// with ErrorText blocks the save and receives focus. Otherwise pending edits are ended,
        /// the header's Iznos is set to the item sum, and all six adapter commands are bound to one
        /// transaction. AcceptChangesDuringUpdate is turned off, so a rollback leaves every row in
        /// its pending state for another attempt; changes are accepted explicitly only after the
        /// commit.
        /// </summary>
        private bool SnimiIP()
        {
            bool rezultat = false;
            foreach (DataGridViewRow row in dataGridView2.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (cell.ErrorText != "")
                    {
                        MessageBox.Show("Nemogu snimiti promene, imate greske u tabeli!", "Upozorenje");
                        dataGridView2.CurrentCell = cell;
                        return false;
                    }
                }
            }
            // The uncommitted placeholder row is canceled, so EndEdit does not add an empty item.
            if (dataGridView2.CurrentRow != null && dataGridView2.CurrentRow.IsNewRow)
            {
                dataGridView2.CancelEdit();
            }
            dataGridView2.EndEdit();
            PovezivanjeStavkiIP.EndEdit();
            PovezivanjeIP.EndEdit();
            // The connection is opened only if it is closed; the finally closes it on every
            // outcome.
            if (conn.State == ConnectionState.Closed)
                conn.Open();

            MySqlTransaction transakcija;

            transakcija = conn.BeginTransaction();
            // Iznos is set inside the try so a failure rolls back. SUM yields a decimal when items
            // exist and DBNull when there are none, and 0.00 is used in that case. Example: items
            // 50 and 25.5 give Iznos 75.5.
            try
            {
                ((DataRowView)PovezivanjeIP.Current)["Iznos"] = (TabelaStavkiIP.Compute("SUM(ProdajnaVrednostBezPDV)", "") is decimal) ? (decimal)TabelaStavkiIP.Compute("SUM(ProdajnaVrednostBezPDV)", "") : 0.00M;
                AdapterIP.UpdateCommand.Transaction = transakcija;
                AdapterIP.DeleteCommand.Transaction = transakcija;
                AdapterIP.InsertCommand.Transaction = transakcija;
                AdapterStavkiIP.UpdateCommand.Transaction = transakcija;
                AdapterStavkiIP.InsertCommand.Transaction = transakcija;
                AdapterStavkiIP.DeleteCommand.Transaction = transakcija;
                AdapterIP.AcceptChangesDuringUpdate = AdapterStavkiIP.AcceptChangesDuringUpdate = false;
                AdapterIP.Update(TabelaIP);
                // New items receive the current header's idZaglavlje before the item update, so
                // the inserted rows reference that header.
                foreach (DataRow row in TabelaStavkiIP.Select("", "", DataViewRowState.Added))
                {
                    row["idZaglavlje"] = ((DataRowView)PovezivanjeIP.Current)["idZaglavlje"];
                }
                // With Opis "C", item columns map directly. Any other value swaps idRoba with
                // idRoba2 and NabavnaCena with ProdajnaCena, and takes ProdajnaVrednost, IznosPDV
                // and ProdajnaVrednostBezPDV from their "2" columns. A DBNull Opis fails this
                // cast, and the save rolls back.
                if ((string)((DataRowView)PovezivanjeIP.Current)["Opis"] == "C")
                {
                    AdapterStavkiIP.UpdateCommand.CommandText = @"UPDATE stavke SET idRoba=?idRoba,
                                                                                                idRoba2=?idRoba2,
                                                                                                Kolicina=?Kolicina, 
                                                                                                NabavnaCena=?NabavnaCena, 
                                                                                                ProdajnaCena=?ProdajnaCena,
                                                                                                ZavisniTroskovi=?ZavisniTroskovi ,
                                                                                                   CenaSaRabatom=?CenaSaRabatom,
                                                                                                   ProdajnaVrednost=?ProdajnaVrednost,
                                                                                                   IznosPDV=?IznosPDV,
                                                                                                   ProdajnaVrednostBezPDV=?ProdajnaVrednostBezPDV
                                                                             WHERE idStavke=?idStavke";
                    // After the insert, the trailing SELECT returns the joined row so the adapter
                    // can refresh the new line's idStavke, idPDV and NazivRobe. It filters
                    // idStavke by LAST_INSERT_ID(), so it depends on the INSERT and the SELECT
                    // running as one batch on the same connection.
                    AdapterStavkiIP.InsertCommand.CommandText = @"INSERT INTO stavke (idZaglavlje,
                                                                                                  idRoba,
                                                                                                  idRoba2,
                                                                                                  Kolicina,
                                                                                                  NabavnaCena,
                                                                                                  ProdajnaCena,
                                                                                                  ZavisniTroskovi,
                                                                                                  CenaSaRabatom, 
                                                                                                  ProdajnaVrednost, 
                                                                                                  IznosPDV, 
                                                                                                  ProdajnaVrednostBezPDV) 
                                                                              VALUES(?idZaglavlje,
                                                                                     ?idRoba,
                                                                                     ?idRoba2,
                                                                                     ?Kolicina,
                                                                                     ?NabavnaCena,
                                                                                     ?ProdajnaCena,
                                                                                     ?ZavisniTroskovi,
                                                                                     ?CenaSaRabatom,
                                                                                     ?ProdajnaVrednost,
                                                                                     ?IznosPDV,
                                                                                     ?ProdajnaVrednostBezPDV);

                                                                             SELECT r.idPDV,
                                                                                    r.NazivRobe,
                                                                                    s.* 
                                                                             FROM stavke as s 
                                                                             JOIN roba r USING(idRoba)
                                                                             WHERE idStavke=LAST_INSERT_ID()";
                }
                else
                {
                    // Here the swap sits in the SET list: the idRoba column receives ?idRoba2, the
                    // price columns receive each other's parameter, and the value columns come
                    // from the "2" parameters.
                    AdapterStavkiIP.UpdateCommand.CommandText = @"UPDATE stavke SET idRoba=?idRoba2,
                                                                                                idRoba2=?idRoba,
                                                                                                Kolicina=?Kolicina, 
                                                                                                NabavnaCena=?ProdajnaCena, 
                                                                                                ProdajnaCena=?NabavnaCena,
                                                                                                ZavisniTroskovi=?ZavisniTroskovi ,
                                                                                               CenaSaRabatom=?CenaSaRabatom,
                                                                                               ProdajnaVrednost=?ProdajnaVrednost2,
                                                                                               IznosPDV=?IznosPDV2,
                                                                                               ProdajnaVrednostBezPDV=?ProdajnaVrednostBezPDV2
                                                                              WHERE idStavke=?idStavke";
                    // In this INSERT the swap is made by the column list order: the idRoba2 column
                    // takes ?idRoba, idRoba takes ?idRoba2, and ProdajnaCena and NabavnaCena
                    // likewise take each other's value. The command texts are set on every save,
                    // so they always follow the current header's Opis.
                    AdapterStavkiIP.InsertCommand.CommandText = @"INSERT INTO stavke (idZaglavlje,
                                                                                                  idRoba2,
                                                                                                  idRoba,
                                                                                                  Kolicina,
                                                                                                  ProdajnaCena,
                                                                                                  NabavnaCena,
                                                                                                  ZavisniTroskovi,
                                                                                                  CenaSaRabatom, 
                                                                                                  ProdajnaVrednost, 
                                                                                                  IznosPDV, 
                                                                                                  ProdajnaVrednostBezPDV) 
                                                                              VALUES(?idZaglavlje,
                                                                                     ?idRoba,
                                                                                     ?idRoba2,
                                                                                     ?Kolicina,
                                                                                     ?NabavnaCena,
                                                                                     ?ProdajnaCena,
                                                                                     ?ZavisniTroskovi,
                                                                                     ?CenaSaRabatom,
                                                                                     ?ProdajnaVrednost2,
                                                                                     ?IznosPDV2,
                                                                                     ?ProdajnaVrednostBezPDV2);

                                                                             SELECT r.idPDV,
                                                                                    r.NazivRobe,
                                                                                    s.* 
                                                                             FROM stavke as s 
                                                                             JOIN roba r USING(idRoba)
                                                                             WHERE idZaglavlje=LAST_INSERT_ID()";
                }
                // One Update call sends the deleted, modified and added items, all inside the
                // transaction.
                AdapterStavkiIP.Update(TabelaStavkiIP);
                transakcija.Commit();
                // The rows are accepted only after the commit, so a failed commit leaves them
                // pending.
                TabelaIP.AcceptChanges();
                TabelaStavkiIP.AcceptChanges();
                toolStripButtonSnimi.Enabled = false;
                toolStripButtonStampaj.Enabled = true;
                stampaCtrlPToolStripMenuItem.Enabled = true;
                snimiIzmeneCtrlSToolStripMenuItem.Enabled = false;
                // The refresh reloads the items from the database, replacing local values with the
                // stored ones.
                OsvezavanjePrikaza();
                rezultat = true;
            }
            catch (Exception ex)
            {
                ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                MessageBox.Show("Doslo je do greske pri snimanju!", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // After the rollback the rows keep their pending state, because
                // AcceptChangesDuringUpdate was off.
                transakcija.Rollback();
            }
            finally
            {
                // Restored to true for the other Update calls on these adapters, in ObrisiIP and
                // NovoZaglavlje.
                AdapterIP.AcceptChangesDuringUpdate = AdapterStavkiIP.AcceptChangesDuringUpdate = true;
                if (conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }
            }
            return rezultat;

        }
        #endregion

        /// <summary>
        /// When the number text differs from the stored BrojKalkulacijeFakture, saving is enabled
        /// and printing disabled. The buttons are not switched back if the text later matches
        /// again.
        /// </summary>
        private void BrojKalukulacije_TextChanged(object sender, EventArgs e)
        {
            // With no current header there is nothing to compare.
            if (PovezivanjeIP.Position == -1) return;
            if ((string)((DataRowView)PovezivanjeIP.Current)["BrojKalkulacijeFakture"] != BrojKalukulacije.Text)
            {
                toolStripButtonSnimi.Enabled = true;
                toolStripButtonStampaj.Enabled = false;
                stampaCtrlPToolStripMenuItem.Enabled = false;
                snimiIzmeneCtrlSToolStripMenuItem.Enabled = true;

            }
        }

        /// <summary>
        /// Same as for the number field, but it compares the picker with the stored DatumDokumenta.
        /// </summary>
        private void DatumFakture_ValueChanged(object sender, EventArgs e)
        {
            if ((DateTime)((DataRowView)PovezivanjeIP.Current)["DatumDokumenta"] != DatumFakture.Value)
            {
                toolStripButtonSnimi.Enabled = true;
                toolStripButtonStampaj.Enabled = false;
                stampaCtrlPToolStripMenuItem.Enabled = false;
                snimiIzmeneCtrlSToolStripMenuItem.Enabled = true;

            }
        }

        /// <summary>
        /// Creates a header, but only when UslovOSnimanju passes. A calculation number is
        /// generated; a second, retail one is generated only when one of the listed modules is
        /// active and warehouse 2 is wholesale, and otherwise it stays an empty string. The row is
        /// added and stored at once with AcceptChanges, so it has a database record before any
        /// items are entered.
        /// </summary>
        private void NovoZaglavlje()
        {
            if (!UslovOSnimanju()) return;


            // Example: Maloprodaja() true and TipMagacina2JeVeleprodaja true make this true; if
            // TipMagacina2JeVeleprodaja is false, it is false whatever the modules are.
            bool KreirajStavkeOtpremljenogDokumentaUMaloprodaji = (DaLijeModul.Maloprodaja() || DaLijeModul.Ugostitelj() || DaLijeModul.Repromaterijal() || DaLijeModul.Magacin()) && TipMagacina2JeVeleprodaja;
            string noviBrojKalkulacije, noviBrojKalkulacijeUMaloprodaji = string.Empty;
            DataRow novaPrijemnica = null;
            int godina, godinaUMaloprodaji = -1;
            noviBrojKalkulacije = FunkcijeBaze.NoviBrojKalkulacijeSaInternomDokumentacijom(Program.ConnectionString, string.Empty, Program.SifraMagacina, Interna_otpremnica.OZNAKA_U_ZAGLAVLJU, OZNAKA_U_ZAGLAVLJU, string.Empty, false, Program.SifraMagacina, out godina);
            if (KreirajStavkeOtpremljenogDokumentaUMaloprodaji)
                noviBrojKalkulacijeUMaloprodaji = FunkcijeBaze.NoviBrojKalkulacijeSaInternomDokumentacijom(Program.ConnectionString, Maloprodaja.Kalkulacija.OZNAKA_U_ZAGLAVLJU, Program.SifraMagacina, Interna_otpremnica.OZNAKA_U_ZAGLAVLJU, OZNAKA_U_ZAGLAVLJU, string.Empty, false, Program.SifraMagacina, out godinaUMaloprodaji);

            try
            {
                // The position-change and row-validation handlers are detached, so adding and
                // storing the row does not trigger them midway.
                PovezivanjeIP.PositionChanged -= new EventHandler(PovezivanjeUlaznihFaktura_PositionChanged);
                dataGridView1.RowValidating -= new DataGridViewCellCancelEventHandler(dataGridView1_RowValidating);

                // The values are positional and must follow TabelaIP's column order; the posting
                // date fills every date field, and the warehouse codes, year and dispatching
                // warehouse name come last.
                novaPrijemnica = TabelaIP.Rows.Add(null, 4, Program.DatumKnjizenja, Program.DatumKnjizenja, Program.DatumKnjizenja, noviBrojKalkulacijeUMaloprodaji, noviBrojKalkulacije, OZNAKA_U_ZAGLAVLJU, 0, 0.00, 0, 0.00, "", "", "", "", 0.00, Program.DatumKnjizenja, 0, Program.SifraMagacina, this.SifraOtpremnogMagacina, godina, this.NazivOtpremnogMagacina);

                PovezivanjeIP.EndEdit();
                // Select("", "") returns every row, and the adapter writes only rows with pending
                // changes, here the new header.
                AdapterIP.Update(TabelaIP.Select("", ""));
                TabelaIP.AcceptChanges();
                dataGridView1.Invalidate();
            }
            catch (IndexOutOfRangeException ex)
            {
                // This path shows the message and logs the exception, then carries on to the
                // repositioning below.
                MessageBox.Show("Prvo definisite novog poslovnog partnera pre nego sto kreirate internu prijemnicu");
                ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
            }
            catch (Exception ex)
            {
                ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                // Any other exception removes the added row and returns before repositioning.
                TabelaIP.RejectChanges();
                return;
            }
            finally
            {
                // The finally reattaches both handlers on every path, including the early return,
                // so they are never left detached.
                PovezivanjeIP.PositionChanged += new EventHandler(PovezivanjeUlaznihFaktura_PositionChanged);
                dataGridView1.RowValidating += new DataGridViewCellCancelEventHandler(dataGridView1_RowValidating);
            }

            // The new header is found again by its row: its number may also be a listed note's.
            PovezivanjeIP.Position = Dokumenti.Pozicija(PovezivanjeIP, novaPrijemnica);
            PovezivanjeIP.EndEdit();
            // The refresh loads the new header's items, which are none, and sets the controls for
            // it.
            OsvezavanjePrikaza();
        }

        /// <summary>
        /// Before closing, the item placeholder is canceled and edits are ended. If changes are
        /// pending, the user is asked. OK saves and then runs Program.KolicinaNaZalihamaUpdate, and
        /// any failure there logs and cancels the close. Retry cancels the close without saving.
        /// </summary>
        private void KalkulacijaUlazRobe_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (dataGridView2.CurrentRow != null && dataGridView2.CurrentRow.IsNewRow)
            {
                dataGridView2.CancelEdit();
            }
            PovezivanjeStavkiIP.EndEdit();
            PovezivanjeIP.EndEdit();
            if (TabelaIP.GetChanges() != null || TabelaStavkiIP.GetChanges() != null)
            {
                PotvrdaSnimanjaPodataka potvrdaPromena = new PotvrdaSnimanjaPodataka();
                DialogResult rezultat = potvrdaPromena.ShowDialog();
                if (rezultat == DialogResult.OK)
                {
                    try
                    {
                        // SnimiIP shows its own error message; this exception only sends control
                        // to the catch, so the close is canceled.
                        if (!SnimiIP())
                        {
                            throw new Exception("Doslo je do greske prilikom snimanja");
                        }
                        // SnimiIP's finally closes the connection, so it is reopened here for the
                        // stock update.
                        if (conn.State == ConnectionState.Closed)
                            conn.Open();
                        MySqlCommand komandaTemp;
                        komandaTemp = new MySqlCommand(Program.KolicinaNaZalihamaUpdate, conn);
                        komandaTemp.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                        e.Cancel = true;
                    }
                    finally
                    {
                        if (conn.State != ConnectionState.Closed)
                        {
                            conn.Close();
                        }
                    }
                }
                // Any result other than OK or Retry lets the form close with the changes unsaved.
                if (rezultat == DialogResult.Retry)
                {
                    e.Cancel = true;
                }
            }
        }

    }
}
