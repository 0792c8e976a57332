/*
 * A WinForms editor for a document made of a header table (TabelaIP) and an item table
 * (TabelaStavkiIP), each loaded through its own MySqlDataAdapter and bound to the grids through a
 * BindingSource. A second set of item values (the columns ending in 2) is computed by DataColumn
 * expressions whose formulas depend on the type of the warehouse row with key
 * SifraOtpremnogMagacina. SnimiIP saves the header first and then the items inside one MySQL
 * transaction, and picks the item SQL according to the header's Opis value. The header edit
 * controls enable the save commands and disable printing when their value differs from the bound
 * row; a successful save does the reverse. On closing, unsaved changes lead to a confirmation
 * dialog that can save, keep the form open, or discard.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using CrystalDecisions.Windows.Forms;
using System.Data.OleDb;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Net.Mail;

namespace RMPCSharpMySql.Veleprodaja
{
    public partial class Sastavnica : Form
    {
        /// <summary>
        /// Shared by SnimiIP and the closing handler; each of them opens it only when it is closed
        /// and closes it again when done, so it is open only during those operations.
        /// </summary>
        private MySqlConnection conn;
        /// <summary>
        /// Header rows; PovezivanjeIP.Current is the header that SnimiIP totals and whose
        /// idZaglavlje it copies into new items.
        /// </summary>
        private DataTable TabelaIP;
        /// <summary>
        /// Item rows of the document; the columns ending in 2 receive their DataColumn.Expression
        /// from Postavi_formule_TabelaStavkiIP.
        /// </summary>
        private DataTable TabelaStavkiIP;

        /// <summary>
        /// Header adapter; SnimiIP points its insert, update and delete commands at the transaction
        /// before calling Update.
        /// </summary>
        private MySqlDataAdapter AdapterIP;
        /// <summary>
        /// Item adapter; SnimiIP replaces its insert and update CommandText before every save.
        /// </summary>
        private MySqlDataAdapter AdapterStavkiIP;

        private BindingSource PovezivanjeIP;
        private BindingSource PovezivanjeStavkiIP;
        /// <summary>
        /// Warehouse rows searched by idMagacin in the three warehouse-type properties; while it is
        /// null those properties return their defaults.
        /// </summary>
        private BindingSource Povezivanje_tabela_magacina;

        private ToolStripMenuItem stampaCtrlPToolStripMenuItem;
        private ToolStripMenuItem snimiIzmeneCtrlSToolStripMenuItem;

        private ToolStripButton toolStripButtonSnimi;
        private ToolStripButton toolStripButtonStampaj;

        private ToolStripStatusLabel UkupnaProdajnaVrednostLabel;
        private TextBox BrojKalukulacije;
        private DateTimePicker DatumFakture;
        private DataGridView dataGridView2;
        private DataGridView dataGridView1;
        private ToolStripStatusLabel UkupnaProdajnaVrednost2Label;
        private DataGridViewTextBoxColumn idRoba;
        private DataGridViewTextBoxColumn Kolicina;
        private DataGridViewTextBoxColumn ProdajnaCena;
        private DataGridViewTextBoxColumn ProdajnaVrednostBezPDV;
        private DataGridViewTextBoxColumn ProdajnaVrednostBezPDV2;
        private DataGridViewTextBoxColumn IznosPDV;
        private DataGridViewTextBoxColumn ProdajnaVrednost;
        private DataGridViewTextBoxColumn DatumDokumenta;
        private DataGridViewTextBoxColumn BrojKalkulacijeFakture;

        /// <summary>
        /// Key of the warehouse row looked up by the warehouse-type properties; it is fixed, so
        /// every lookup reads the same row.
        /// </summary>
        protected uint SifraOtpremnogMagacina
        {
            get { return 6; }
        }       
        
        /// <summary>
        /// Sets the formulas of the second value set. For the wholesale case the net value is
        /// NabavnaCena*Kolicina and PDV is added on top: NabavnaCena 100, Kolicina 2, Procenat2 20
        /// give 200 net, 40 PDV, 240 gross. Otherwise NabavnaCena*Kolicina is taken as the gross
        /// value and the PDV is taken out of it: 200*(1-100/120) = 33.33 PDV and 166.67 net.
        /// Columns that are absent from the table are skipped, but the grid column
        /// ProdajnaVrednostBezPDV2 must exist.
        /// </summary>
        private void Postavi_formule_TabelaStavkiIP()
        {
            if (TipMagacina2JeVeleprodaja)
            {
                if (TabelaStavkiIP.Columns.Contains("ProdajnaVrednost2"))
                {
                    TabelaStavkiIP.Columns["ProdajnaVrednost2"].Expression = "IznosPDV2+ProdajnaVrednostBezPDV2";
                }
                if (TabelaStavkiIP.Columns.Contains("IznosPDV2"))
                {
                    TabelaStavkiIP.Columns["IznosPDV2"].Expression = "NabavnaCena*Kolicina*(Procenat2/100.0)";
                }
                if (TabelaStavkiIP.Columns.Contains("ProdajnaVrednostBezPDV2"))
                {
                    TabelaStavkiIP.Columns["ProdajnaVrednostBezPDV2"].Expression = "NabavnaCena*Kolicina";
                }
                // In the wholesale case the grid column shows the net value.
                dataGridView2.Columns["ProdajnaVrednostBezPDV2"].DataPropertyName = "ProdajnaVrednostBezPDV2";
            }
            else
            {
                if (TabelaStavkiIP.Columns.Contains("ProdajnaVrednost2"))
                {
                    TabelaStavkiIP.Columns["ProdajnaVrednost2"].Expression = "NabavnaCena*Kolicina";
                }
                if (TabelaStavkiIP.Columns.Contains("IznosPDV2"))
                {
                    TabelaStavkiIP.Columns["IznosPDV2"].Expression = "ProdajnaVrednost2*(1-100/(100+Procenat2))";
                }
                if (TabelaStavkiIP.Columns.Contains("ProdajnaVrednostBezPDV2"))
                {
                    TabelaStavkiIP.Columns["ProdajnaVrednostBezPDV2"].Expression = "ProdajnaVrednost2-IznosPDV2";
                }
                // Here the same grid column is bound to the gross ProdajnaVrednost2, so its header
                // name no longer matches its content.
                dataGridView2.Columns["ProdajnaVrednostBezPDV2"].DataPropertyName = "ProdajnaVrednost2";
            
            }
        }

        /// <summary>
        /// Reloads the header list and tries to put the cursor back on the row that was current
        /// before. The reload is refused while either table holds unsaved changes, so pending edits
        /// are not lost.
        /// </summary>
        private void OsveziPrikazPozivIzMenija()
        {
            if (TabelaIP.GetChanges() != null || TabelaStavkiIP.GetChanges() != null)
            {
                MessageBox.Show("Trenutne izmene nisu snimljene", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            bool jePrazna = false;
            // Placeholder only; it is replaced by a clone whenever a current row exists.
            DataGridViewRow DataGridViewRowZaPozicioniranje = new DataGridViewRow();
            if (dataGridView1.CurrentRow == null)
            {
                jePrazna = true;
            }
            if (!jePrazna)
            {
                // The cell values are copied by hand into the clone so they survive the reload and
                // can be compared with the new rows afterwards.
                DataGridViewRowZaPozicioniranje = (DataGridViewRow)dataGridView1.CurrentRow.Clone();
                for (int Brojac = 0; Brojac < dataGridView1.CurrentRow.Cells.Count; Brojac++)
                {
                    DataGridViewRowZaPozicioniranje.Cells[Brojac].Value = dataGridView1.CurrentRow.Cells[Brojac].Value;
                }
            
            
            }
            // Clearing the filter makes every header row visible, so the earlier row can be found
            // even if a filter had hidden it.
            PovezivanjeIP.Filter = "";
            OsvezavanjePrikaza();
            if (!jePrazna)
            {

                // The earlier row is matched on its first four cells; the first match becomes
                // current. If nothing matches, the current cell stays where the reload left it.
                foreach (DataGridViewRow NoviRed in dataGridView1.Rows)
                {
                    if (object.Equals(NoviRed.Cells[0].Value, DataGridViewRowZaPozicioniranje.Cells[0].Value) && object.Equals(NoviRed.Cells[1].Value, DataGridViewRowZaPozicioniranje.Cells[1].Value) && object.Equals(NoviRed.Cells[2].Value, DataGridViewRowZaPozicioniranje.Cells[2].Value) && object.Equals(NoviRed.Cells[3].Value, DataGridViewRowZaPozicioniranje.Cells[3].Value))
                    {
                        dataGridView1.CurrentCell = NoviRed.Cells[0];
                        return;
                    }


                }
            }
        }
        /// <summary>
        /// Writes the two totals to the status bar. Compute returns DBNull when there are no rows,
        /// and Convert.ToDecimal fails on it, so the catch blocks turn an empty table (or a missing
        /// column) into 0.
        /// </summary>
        private void IzracunajSume()
        {
            decimal ProdajnaVrednostSuma = new decimal(0.00);
            decimal ProdajnaVrednost2Suma = new decimal(0.00);
            try
            {
                ProdajnaVrednostSuma = Convert.ToDecimal(TabelaStavkiIP.Compute("SUM(ProdajnaVrednostBezPDV)", ""));
            }
            catch
            {
                ProdajnaVrednostSuma = new decimal(0.00);
            }
            try
            {
                // For retail the net second values are summed; for any other type the gross
                // ProdajnaVrednost2 is summed. If the needed column is missing, the total stays 0.
                if (TipMagacina2JeMaloprodaja && TabelaStavkiIP.Columns.Contains("ProdajnaVrednostBezPDV2"))
                {
                    ProdajnaVrednost2Suma = Convert.ToDecimal(TabelaStavkiIP.Compute("SUM(ProdajnaVrednostBezPDV2)", string.Empty));
                }
                else
                    if (!TipMagacina2JeMaloprodaja && TabelaStavkiIP.Columns.Contains("ProdajnaVrednost2"))
                    {
                        ProdajnaVrednost2Suma = Convert.ToDecimal(TabelaStavkiIP.Compute("SUM(ProdajnaVrednost2)", string.Empty));
                    }
            }
            catch
            {
                ProdajnaVrednost2Suma = new decimal(0.00);
            }


            // Group separators with two decimals, using the current culture: 1234567.5 shows as
            // 1,234,567.50 under an English culture.
            UkupnaProdajnaVrednostLabel.Text = string.Format("Prodajna vrednost: {0:###,###,##0.00}", ProdajnaVrednostSuma);
            UkupnaProdajnaVrednost2Label.Text = string.Format("Prodajna vrednost2: {0:###,###,##0.00}", ProdajnaVrednost2Suma);

        }
        /// <summary>
        /// Saves header and items in one transaction and returns true only after commit. It refuses
        /// to start while any item cell has an error text, and moves the cursor to the first such
        /// cell.
        /// </summary>
        private bool SnimiIP()
        {
            bool UspesnoSnimanje = false;

            foreach (DataGridViewRow RedProvera in dataGridView2.Rows)
            {
                foreach (DataGridViewCell CelijaProvera in RedProvera.Cells)
                {
                    if (CelijaProvera.ErrorText != "")
                    {
                        MessageBox.Show("Nemogu snimiti promene, imate greske u tabeli!", "Upozorenje");
                        dataGridView2.CurrentCell = CelijaProvera;
                        return false;
                    }
                }
            }


            // An edit on the grid's placeholder new row is dropped so that it is not committed as
            // a real item.
            if (dataGridView2.CurrentRow != null && dataGridView2.CurrentRow.IsNewRow)
            {
                dataGridView2.CancelEdit();
            }

            // EndEdit pushes pending control edits into the DataTables, which Update then writes.
            PovezivanjeStavkiIP.EndEdit();
            PovezivanjeIP.EndEdit();
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            MySqlTransaction Transakcija = conn.BeginTransaction();
            try
            {
                ((DataRowView)PovezivanjeIP.Current)["Iznos"] = (TabelaStavkiIP.Compute("SUM(ProdajnaVrednostBezPDV)", "") is decimal) ? ((decimal)TabelaStavkiIP.Compute("SUM(ProdajnaVrednostBezPDV)", "")) : new decimal(0.00);
                // All six commands must be enlisted in the transaction, or the MySQL provider
                // refuses to run them on a connection that has an open transaction.
                AdapterIP.UpdateCommand.Transaction = Transakcija;
                AdapterIP.DeleteCommand.Transaction = Transakcija;
                AdapterIP.InsertCommand.Transaction = Transakcija;

                AdapterStavkiIP.UpdateCommand.Transaction = Transakcija;
                AdapterStavkiIP.InsertCommand.Transaction = Transakcija;
                AdapterStavkiIP.DeleteCommand.Transaction = Transakcija;
                // The header is written before the items. The current header's idZaglavlje is then
                // copied into every added item row so that the inserted items point to it.
                AdapterIP.Update(TabelaIP);
                foreach (DataRow Red in TabelaStavkiIP.Select("", "", DataViewRowState.Added))
                {
                    Red["idZaglavlje"] = ((DataRowView)PovezivanjeIP.Current)["idZaglavlje"];
                }

                // When Opis is "C", the item columns are stored as they are. The insert then
                // selects the new row together with r.idPDV and r.NazivRobe from roba, so the
                // adapter can fill the added row with those values.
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
                    // For any other Opis, idRoba and idRoba2 are swapped, and so are NabavnaCena
                    // and ProdajnaCena. The stored ProdajnaVrednost, IznosPDV and
                    // ProdajnaVrednostBezPDV come from the columns ending in 2.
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
                    // The column list is reordered against the unchanged VALUES list, which gives
                    // the same swap for inserted rows as the update above.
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
                // Items are written only after the CommandText has been set for this header,
                // because both branches share the same adapter.
                AdapterStavkiIP.Update(TabelaStavkiIP);
                Transakcija.Commit();
                // After a commit nothing is pending, so saving is disabled and printing is enabled
                // again; BrojKalukulacije_TextChanged and DatumFakture_ValueChanged reverse this.
                toolStripButtonSnimi.Enabled = false;
                toolStripButtonStampaj.Enabled = true;
                stampaCtrlPToolStripMenuItem.Enabled = true;
                snimiIzmeneCtrlSToolStripMenuItem.Enabled = false;

                OsvezavanjePrikaza();
                UspesnoSnimanje = true;
            }
            catch (Exception ex)
            {
                // On any failure the error is logged and shown, and the rollback undoes the header
                // and item writes together. The method then returns false.
                ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                MessageBox.Show("Doslo je do greske pri snimanju!", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Transakcija.Rollback();

            }
            finally
            {


                // The connection is closed whether the save worked or not, so callers that need it
                // afterwards must open it again.
                if (conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }
            }


            return UspesnoSnimanje;
        }
       
  
        /// <summary>
        /// Marks the document as changed when the number typed differs from the bound header value.
        /// Typing the old value back does not disable the save commands again.
        /// </summary>
        private void BrojKalukulacije_TextChanged(object sender, EventArgs e)
        {
            if (PovezivanjeIP.Position == -1)//kada filter nije dobar i nema nijednog reda u BindingSource-u onda je pozicija u BindingSource-u -1
            {
                return;
            }
            if ((string)((DataRowView)PovezivanjeIP.Current)["BrojKalkulacijeFakture"] != BrojKalukulacije.Text)
            {
                toolStripButtonSnimi.Enabled = true;
                toolStripButtonStampaj.Enabled = false;
                stampaCtrlPToolStripMenuItem.Enabled = false;
                snimiIzmeneCtrlSToolStripMenuItem.Enabled = true;
            }
        }
        /// <summary>
        /// DateTime inequality compares the time part as well, so any difference in time of day
        /// also counts as a change.
        /// </summary>
        private void DatumFakture_ValueChanged(object sender, EventArgs e)
        {
            if (PovezivanjeIP.Position == -1)
            {
                return;
            }
            if (((DateTime)((DataRowView)PovezivanjeIP.Current)["DatumDokumenta"]) != DatumFakture.Value)
            {
                toolStripButtonSnimi.Enabled = true;
                toolStripButtonStampaj.Enabled = false;
                stampaCtrlPToolStripMenuItem.Enabled = false;
                snimiIzmeneCtrlSToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Before closing, pending grid edits are committed so that GetChanges shows them. If the
        /// tables have changes, the confirmation dialog's OK saves, Retry keeps the form open, and
        /// any other result closes the form without saving.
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
                PotvrdaSnimanjaPodataka PSP = new PotvrdaSnimanjaPodataka();
                DialogResult Rezultat = PSP.ShowDialog();
                if (Rezultat == DialogResult.OK)
                {

                    try
                    {                       
                        // A failed save has already shown its own message; throwing sends control
                        // to the catch below, which logs the failure and cancels the close.
                        if (SnimiIP() == false)
                        {
                            throw new Exception("Doslo je do greske prilikom snimanja");
                        }


                        // SnimiIP closes the connection in its finally block, so it has to be
                        // opened again for the follow-up command.
                        if (conn.State == ConnectionState.Closed)
                        {
                            conn.Open();
                        }


                        // Runs the SQL text in Program.KolicinaNaZalihamaUpdate after the commit,
                        // outside the save transaction, so a failure here does not undo the saved
                        // document; it only keeps the form open.
                        new MySqlCommand(Program.KolicinaNaZalihamaUpdate, conn).ExecuteNonQuery();


                    }
                    catch (Exception ex)
                    {
                        ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                        e.Cancel = true;
                        return;
                    }
                    finally
                    {

                        if (conn.State != ConnectionState.Closed)
                        {
                            conn.Close();
                        }
                    }
                }
                if (Rezultat == DialogResult.Retry)
                {
                    e.Cancel = true;
                    return;
                }
            }

        }

        /// <summary>
        /// Looks up the warehouse row with key SifraOtpremnogMagacina and reads its
        /// TipMagacina2JeVeleprodaja flag. It returns true when the binding source is null or no
        /// row matches, so the wholesale formulas are the default.
        /// </summary>
        private bool TipMagacina2JeVeleprodaja
        {
            get
            {
                bool TipMagacina2JeVeleprodaja = true;
                if (Povezivanje_tabela_magacina != null)
                {
                    int PozicijaMagacina = Povezivanje_tabela_magacina.Find("idMagacin", SifraOtpremnogMagacina);
                    if (PozicijaMagacina >= 0)
                    {
                        TipMagacina2JeVeleprodaja = Convert.ToBoolean(((DataRowView)Povezivanje_tabela_magacina[PozicijaMagacina])["TipMagacina2JeVeleprodaja"]);
                    }
                }
                return TipMagacina2JeVeleprodaja;

            }
        }
        /// <summary>
        /// Same lookup as above but reads TipMagacina2JeMaloprodaja, with false as the default. The
        /// two flags are read separately, so their values are not tied to each other here.
        /// </summary>
        private bool TipMagacina2JeMaloprodaja
        {
            get
            {                
                bool TipMagacina2JeMaloprodaja = false;
                if (Povezivanje_tabela_magacina != null)
                {
                    int PozicijaMagacina = Povezivanje_tabela_magacina.Find("idMagacin", SifraOtpremnogMagacina);
                    if (PozicijaMagacina >= 0)
                    {
                        TipMagacina2JeMaloprodaja = Convert.ToBoolean(((DataRowView)Povezivanje_tabela_magacina[PozicijaMagacina])["TipMagacina2JeMaloprodaja"]);
                    }
                }
                return TipMagacina2JeMaloprodaja;
            }
        }
        /// <summary>
        /// Same lookup, returning the warehouse row's Tip as an int, or 0 when no row is found.
        /// </summary>
        private int TipMagacina2
        {
            get
            {

                int TipMagacina2 = 0;
                if (Povezivanje_tabela_magacina != null)
                {
                    int PozicijaMagacina = Povezivanje_tabela_magacina.Find("idMagacin", SifraOtpremnogMagacina);
                    if (PozicijaMagacina >= 0)
                    {
                        TipMagacina2 = Convert.ToInt32(((DataRowView)Povezivanje_tabela_magacina[PozicijaMagacina])["Tip"]);
                    }
                }
                return TipMagacina2;
            }
        }
    }
}
