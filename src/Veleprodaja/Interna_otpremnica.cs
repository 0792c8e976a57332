/*
 * Manages internal delivery notes that move goods from the session's warehouse to one chosen
 * receiving warehouse, in a Windows Forms window over MySQL. A header table (TabelaIO, bound
 * through PovezivanjeIO to dataGridView1) and a line table (TabelaStavkiIO, reloaded for the
 * current header by OsvezavanjePrikaza) are edited in memory and written together by SnimiIO in
 * one transaction. Moving between headers with unsaved changes goes through UslovOSnimanju first.
 * Unlocking a note saves it with Status false, then adds each line's quantity back to the issuing
 * article and takes it off the receiving article in the roba table. Creating, posting, locking and
 * printing lean on shared Dokumenti, Dizajn and StampaDokumenta helpers, and the single connection
 * conn is opened per operation and closed again in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using RMPCSharpMySql.NorrevexUtil;

namespace RMPCSharpMySql.Veleprodaja
{
    public partial class Interna_otpremnica : Form
    {
        

        /// <summary>
        /// Unlocks a locked note and reverses its stock moves. The caller either passes a string[]
        /// of user, password and header id, or any other sender, which opens
        /// ZakljucavanjeFakturaProvera to ask for the credentials. Only a user whose Prava equals 1
        /// gets past the first test; for anyone else the click does nothing.
        /// </summary>
        private void toolStripButton10_Click(object sender, EventArgs e)
        {
            if (Prava == 1)
            {
                bool dozvoliRasknjizavanje = false;
                uint idZaglavlje = 0;
                if (sender is string[])
                {
                    // Both credentials must equal the session's own user and password; any
                    // mismatch leaves the note locked and nothing else happens.
                    dozvoliRasknjizavanje = ((string[])sender)[0].Equals(Program.Korisnik) && ((string[])sender)[1].Equals(Program.Sifra);
                    // The third element becomes the header id. On the dialog path idZaglavlje
                    // stays 0, and that 0 later selects the simple per-line decrement instead of
                    // the summed one.
                    idZaglavlje = Program.BezbedanUInt32(((string[])sender)[2]);
                }
                else
                {
                    ZakljucavanjeFakturaProvera f = new ZakljucavanjeFakturaProvera(Program.Korisnik);
                    // The dialog must end with OK, and its two text boxes must match the session's
                    // user and password.
                    dozvoliRasknjizavanje = f.ShowDialog() == DialogResult.OK && f.KorisnikTextBox.Text == Program.Korisnik && f.SifraTextBox.Text == Program.Sifra;
                }
                if (dozvoliRasknjizavanje)
                {
                    // A passed header id moves the binding to that header first, so the Status
                    // change and the save below act on it rather than on whichever row was
                    // current.
                    if (idZaglavlje > 0)
                        PovezivanjeIO.Position = PovezivanjeIO.Find("idZaglavlje", idZaglavlje);
                    OtkljucavanjeForme();
                    // Status is cleared through the grid row when dataGridView1 has one.
                    // Otherwise, with a passed id, it is cleared on the bound row, and EndEdit
                    // commits it into TabelaIO so SnimiIO sees a change to write.
                    if (dataGridView1.CurrentRow != null)
                        dataGridView1.CurrentRow.Cells["Status"].Value = false;
                    else if(idZaglavlje > 0)
                    {
                        ((DataRowView)PovezivanjeIO.Current)["status"] = false;
                        PovezivanjeIO.EndEdit();
                    }
                    // A refused save keeps the note locked, with its stock as it was.
                    if (!SnimiIO())
                    {
                        // RejectChanges restores the old Status, and dataGridView1_CellEnter
                        // reruns OsvezavanjePrikaza, which locks the form again from that restored
                        // value.
                        TabelaIO.RejectChanges();
                        dataGridView1_CellEnter(null, null);
                        return;
                    }
                    try
                    {
                        // SnimiIO closes conn in its finally block, so it is reopened here for the
                        // stock updates.
                        if (conn.State == ConnectionState.Closed) conn.Open();

                        MySqlCommand odrediMagacinPotrosnje = new MySqlCommand(String.Empty, conn);

                        MySqlCommand odrediMagacinPromena = new MySqlCommand("SELECT Tip FROM magacin WHERE idMagacin=?idMagacin", conn);
                        odrediMagacinPromena.Parameters.AddWithValue("?idMagacin", ((DataRowView)PovezivanjeIO.Current)["idMagacin2"].ToString());

                        String upitOdbijanjeKolicine =
        
                        @"UPDATE roba r
                                             SET 
                                                    r.KolicinaNaZalihi = r.KolicinaNaZalihi - ?Kolicina
                                             WHERE r.idRoba = ?idRoba2;";

                        // With no header id, this UPDATE takes the quantity off the receiving
                        // article (idRoba2), once per line.
                        odrediMagacinPotrosnje.CommandText = upitOdbijanjeKolicine;

                        // Puts each line's quantity back on the issuing article (idRoba).
                        MySqlCommand uvecajKolicinu = new MySqlCommand(
                        @"UPDATE roba
                                                                                    SET 
                                                                                        KolicinaNaZalihi = KolicinaNaZalihi + ?Kolicina
                                                                                    WHERE idRoba=?idRoba;",
                                                                                conn);
                        decimal kolicina = 0.0M;
                        uint idRobe = 0;
                        object tmpVal;

                        // All four parameters are added once with starting values of zero, and
                        // only their Value changes per row. ?idRoba and ?idZaglavlje_2 are not in
                        // this SQL yet; the text rewritten for the summed case below refers to
                        // them.
                        odrediMagacinPotrosnje.Parameters.AddWithValue("?Kolicina", kolicina);
                        odrediMagacinPotrosnje.Parameters.AddWithValue("?idRoba2", idRobe);
                        odrediMagacinPotrosnje.Parameters.AddWithValue("?idRoba", idRobe);
                        odrediMagacinPotrosnje.Parameters.AddWithValue("?idZaglavlje_2", idZaglavlje);
                        
                        uvecajKolicinu.Parameters.AddWithValue("?Kolicina", kolicina);
                        uvecajKolicinu.Parameters.AddWithValue("?idRoba", idRobe);

                        // First pass, over the current rows of the lines table (Select() with no
                        // filter leaves out rows marked deleted).
                        foreach (DataRow stavkaRow in TabelaStavkiIO.Select())
                        {
                            // The (uint) cast is an unboxing cast, so idRoba must hold a UInt32 in
                            // the table; any other type throws InvalidCastException, which the
                            // catch below reports.
                            idRobe = (uint)stavkaRow["idRoba"];

                            tmpVal = stavkaRow["Kolicina"];

                            // A Kolicina that is not a Decimal, such as DBNull, counts as 0, so
                            // the UPDATEs still run but change nothing. Example: a line of 4 units
                            // of idRoba 10, received as idRoba 20, adds 4 to roba 10 here and, on
                            // the dialog path, takes 4 from roba 20 below.
                            if (tmpVal is Decimal)
                                kolicina = (Decimal)tmpVal;
                            else
                                kolicina = 0.00M;
                            uvecajKolicinu.Parameters["?Kolicina"].Value = kolicina;
                            uvecajKolicinu.Parameters["?idRoba"].Value = idRobe;

                            uvecajKolicinu.ExecuteNonQuery();

                            // Only on the dialog path; a passed header id leaves the receiving
                            // side to the summed pass after this loop.
                            if (idZaglavlje.Equals(0))
                            {
                                odrediMagacinPotrosnje.Parameters["?Kolicina"].Value = kolicina;
                                odrediMagacinPotrosnje.Parameters["?idRoba2"].Value = stavkaRow["idRoba2"];
                                odrediMagacinPotrosnje.ExecuteNonQuery();
                            }

                               
                        }

                        if (!idZaglavlje.Equals(0))
                        {
                            // Receiving articles already decremented in this pass; Contains
                            // compares the boxed values with Equals.
                            List<object> rasknjizene = new List<object>();

                            // With a known header, the quantity is the sum of the saved item lines of
                            // that header for the same goods, matched on idRoba. The summed Kolicina
                            // of the rows is used only when no such line exists. This Replace edits
                            // the SQL text once, so later iterations keep the same subquery.
                            odrediMagacinPotrosnje.CommandText = odrediMagacinPotrosnje.CommandText.Replace("?Kolicina", "coalesce((select sum(Kolicina) from stavke where idZaglavlje = ?idZaglavlje_2 and idRoba = r.idRoba), ?Kolicina)");
                            // Second pass, run only when the caller passed a header id.
                            foreach (DataRow stavkaRow in TabelaStavkiIO.Select())
                            {
                                // Each receiving article (idRoba2) is decremented at most once per
                                // unlock, even if several lines share it. For example, lines of 3
                                // and 5 units of the same idRoba2 give one UPDATE, using their
                                // summed quantity.
                                if (!rasknjizene.Contains(stavkaRow["idRoba2"]))
                                {
                                    rasknjizene.Add(stavkaRow["idRoba2"]);
                                    idRobe = (uint)stavkaRow["idRoba"];

                                    // The inner loop sums Kolicina over all lines with the same
                                    // idRoba2 and skips values that are not Decimal. That total
                                    // serves only as the fallback of the COALESCE in the rewritten
                                    // SQL.
                                    kolicina = 0.00M;
                                    foreach (DataRow istiRed in TabelaStavkiIO.Select())
                                    {
                                        tmpVal = istiRed["Kolicina"];

                                        // Example: lines of 3 units and of DBNull for the same
                                        // idRoba2 give a fallback of 3.
                                        if (istiRed["idRoba2"].Equals(stavkaRow["idRoba2"]) && tmpVal is Decimal)
                                            kolicina += (Decimal)tmpVal;
                                    }

                                    odrediMagacinPotrosnje.Parameters["?Kolicina"].Value = kolicina;
                                    odrediMagacinPotrosnje.Parameters["?idRoba2"].Value = stavkaRow["idRoba2"];
                                    odrediMagacinPotrosnje.Parameters["?idRoba"].Value = stavkaRow["idRoba"];
                                    // The header id fixes which saved lines the subquery sums.
                                    odrediMagacinPotrosnje.Parameters["?idZaglavlje_2"].Value = idZaglavlje;

                                    odrediMagacinPotrosnje.ExecuteNonQuery();
                                }
                            }

                        }
                        
                    }
                    catch (Exception ex)
                    {
                        // Errors here are logged and shown. The header was already saved unlocked
                        // by SnimiIO, and these commands use no transaction, so any UPDATE that
                        // ran before the exception stays applied.
                        ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                        MessageBox.Show("Došlo je do greške prilikom rasknjižavanja:" +
                                         Environment.NewLine +
                                         Environment.NewLine + ex.Message);
                    }
                    finally
                    {
                        
                        if (conn.State != ConnectionState.Closed) conn.Close();
                    }
                    // Reloads the current header's lines and applies the now-unlocked state to the
                    // controls.
                    dataGridView1_CellEnter(null, null);
                }
            }
        }

        /// <summary>
        /// Marks the note dirty: saving is turned on and printing off until a successful SnimiIO
        /// turns them back. dataGridView2_CellValueChanged also calls this with a null argument,
        /// which this handler never reads.
        /// </summary>
        private void TabelaUlaznihFaktura_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            toolStripButtonSnimi.Enabled = true;
            toolStripButtonStampaj.Enabled = false;
            stampaCtrlPToolStripMenuItem.Enabled = false;
            snimiIzmeneCtrlSToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// The position last shown. The constructor sets -1, meaning none yet, which lets the first
        /// move skip the unsaved-changes check.
        /// </summary>
        private int TrenutnaPozicijaPovezivanja;
        private void PovezivanjeUlaznihFaktura_PositionChanged(object sender, EventArgs e)
        {
            // Setting Position below raises this event again. This early return makes those nested
            // calls do nothing, because the field already equals the new position.
            if (TrenutnaPozicijaPovezivanja == PovezivanjeIO.Position) return;
            
            if (TrenutnaPozicijaPovezivanja != -1 &&
                (TabelaStavkiIO.GetChanges() != null ||
                TabelaIO.GetChanges() != null))
            {
                // With pending changes in either table, the binding goes back to the old header so
                // UslovOSnimanju deals with that header's changes. Example: on row 2 with edits,
                // clicking row 5 returns to 2, and the view moves to 5 only if UslovOSnimanju
                // returns true; otherwise it stays on 2.
                int nextPos = PovezivanjeIO.Position;
                PovezivanjeIO.Position = TrenutnaPozicijaPovezivanja;
                if (UslovOSnimanju())
                {
                    // The field is updated before Position is set, so the nested event returns at
                    // once.
                    TrenutnaPozicijaPovezivanja = nextPos;
                    PovezivanjeIO.Position = nextPos;
                    if (PovezivanjeIO.Position != -1)
                        PovezivanjeIO.CurrencyManager.Refresh();

                    OsvezavanjePrikaza();
                }
            }
            else
            {
                TrenutnaPozicijaPovezivanja = PovezivanjeIO.Position;
                OsvezavanjePrikaza();
            }
        }

        /// <summary>
        /// With no current header, the lines are cleared and every edit, save, print and lock
        /// control is turned off. Otherwise all of them are turned on, and OsvezavanjePrikaza then
        /// narrows them by the pending changes and the Status value.
        /// </summary>
        private void SkrivanjePrikazivanjeOpcija()
        {
            if (PovezivanjeIO == null || PovezivanjeIO.Position == -1)
            {
                if(TabelaStavkiIO != null)
                    TabelaStavkiIO.Clear();
                if(PovezivanjeIO.Current == null)
                    dataGridView2.AllowUserToAddRows = false;
                toolStripButtonNovaStaka.Enabled = false;
                toolStripButtonZakljucaj.Enabled = false;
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
                return;
            }
            DatumFakture.Enabled = true;
            DatumPrometa.Enabled = true;
            BrojKalukulacije.Enabled = true;
            dataGridView2.AllowUserToAddRows = true;
            toolStripButtonNovaStaka.Enabled = true;
            toolStripButtonZakljucaj.Enabled = true;
            toolStripButtonBrisi.Enabled = true;
            toolStripButtonStampaj.Enabled = true;
            toolStripButtonSnimi.Enabled = true;
            unosNoveStavkeToolStripMenuItem.Enabled = true;
            stampaCtrlPToolStripMenuItem.Enabled = true;
            snimiIzmeneCtrlSToolStripMenuItem.Enabled = true;
            brisanjeDeleteToolStripMenuItem.Enabled = true;
            rasknjiziOtkljucajToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Redraws everything for the current header. It fills the PDV table of the print dataset,
        /// sets the controls through SkrivanjePrikazivanjeOpcija, reloads the lines with a query
        /// chosen by the header's Opis, recomputes the totals, renames the receiving-side columns,
        /// and locks or unlocks the form from Status. With no current header it stops right after
        /// the controls are set.
        /// </summary>
        private void OsvezavanjePrikaza()
        {
            pDVTableAdapter.Fill(dataSetCRStampe.PDV);
            toolStripButtonZakljucaj.Invalidate();

            SkrivanjePrikazivanjeOpcija();
            if (PovezivanjeIO.Current == null) return;
            if (((DataRowView)PovezivanjeIO.Current)["Opis"].ToString() == "C")
            {
                // Opis 'C' takes the lines from stavkeAdapterCommand2; any other header uses
                // stavkeAdapterCommand. The header id is appended as a number, and the lines are
                // ordered by idStavke.
                AdapterStavkiIO.SelectCommand.CommandText = stavkeAdapterCommand2 + ((DataRowView)PovezivanjeIO.Current)["idZaglavlje"].ToString() + " ORDER BY idStavke ASC";
            }
            else
            {
                AdapterStavkiIO.SelectCommand.CommandText = stavkeAdapterCommand + ((DataRowView)PovezivanjeIO.Current)["idZaglavlje"].ToString() + " ORDER BY idStavke ASC";
            }
            // The table is cleared before Fill, so lines of the previous header do not stay in it.
            TabelaStavkiIO.Clear();
            AdapterStavkiIO.Fill(TabelaStavkiIO);
             if (conn.State == ConnectionState.Closed) conn.Open();
            IzracunajSume();
            // The handler is removed while the column headers and menu text are renamed and added
            // back after. Removing it before adding also keeps repeated refreshes from subscribing
            // it twice.
            dataGridView2.CellValueChanged -= new DataGridViewCellEventHandler(dataGridView2_CellValueChanged);

            dataGridView2.Columns["SifraPrijemnogMagacina"].HeaderText = "Šifra robe : " + NazivPrijemnogMagacina;

            dataGridView2.Columns["ProdajnaCena2"].HeaderText = "Prodajna cena: " + NazivPrijemnogMagacina;

            dataGridView2.Columns["ProdajnaVrednostBezPDV2"].HeaderText = "Prodajna vrednost: " + NazivPrijemnogMagacina;

            prenesiProdajnuCenuUMagacin2ToolStripMenuItem.Text = "Prenesi prodajnu cenu u " + NazivPrijemnogMagacina;

            dataGridView2.CellValueChanged += new DataGridViewCellEventHandler(dataGridView2_CellValueChanged); 

            // Without pending header changes, save is turned off and print on; with changes, both
            // stay as SkrivanjePrikazivanjeOpcija left them.
            if (TabelaIO.GetChanges() == null)
            {
                toolStripButtonSnimi.Enabled = false;
                toolStripButtonStampaj.Enabled = true;
                stampaCtrlPToolStripMenuItem.Enabled = true;
                snimiIzmeneCtrlSToolStripMenuItem.Enabled = false;
            }

            // The Status column is read as a number. A value of 1 (true) means locked and the
            // form becomes read-only.
            if (Convert.ToSByte(((DataRowView)PovezivanjeIO.Current)["Status"]) == 1)
            {
                ZakljucavanjeForme();
            }
            else
            {
                OtkljucavanjeForme();
            }
        }

        /// <summary>
        /// Reloads on request, but only when nothing is unsaved; otherwise it warns and stops. It
        /// copies the values of the selected dataGridView1 row, clears the header filter,
        /// refreshes, and then selects the first row whose every cell equals the copy.
        /// </summary>
        private void OsveziPrikazPozivIzMenija()
        {
            if (TabelaIO.GetChanges() != null || TabelaStavkiIO.GetChanges() != null)
            {
                System.Windows.Forms.MessageBox.Show("Trenutne izmene nisu snimljene",
                                                     "Upozorenje",
                                                     System.Windows.Forms.MessageBoxButtons.OK,
                                                     System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            DataGridViewRow zeljeniRed = new DataGridViewRow();
            bool tabelaJeBilaPrazna = false;
            if(dataGridView1.CurrentRow == null)
            {
                tabelaJeBilaPrazna = true;
            }

            if (!tabelaJeBilaPrazna)
            {
                // The copy's values are set cell by cell from the current row, so the search below
                // still has them after the refresh.
                zeljeniRed = (DataGridViewRow)dataGridView1.CurrentRow.Clone();

                for (int i = 0; i < dataGridView1.CurrentRow.Cells.Count; i++)
                {
                    zeljeniRed.Cells[i].Value = dataGridView1.CurrentRow.Cells[i].Value;
                }
            }
            PovezivanjeIO.Filter = "";
            OsvezavanjePrikaza();

            if (!tabelaJeBilaPrazna)
            {
                // Rows are matched on all cell values, not on an id. If two rows are equal in
                // every cell, the first is chosen; with no match, the selection stays where the
                // refresh put it.
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    bool rown = true;
                    foreach (DataGridViewCell cel in row.Cells)
                    {
                        rown = rown && cel.Value.Equals(zeljeniRed.Cells[cel.ColumnIndex].Value);
                    }
                    if (rown)
                    {
                        dataGridView1.CurrentCell = row.Cells[0];
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Shows two totals. The first is the issuing side's ProdajnaVrednostBezPDV. The second is
        /// the receiving side's value, taken from ProdajnaVrednost2 (with VAT) when the receiving
        /// warehouse is retail and from ProdajnaVrednostBezPDV2 otherwise.
        /// </summary>
        private void IzracunajSume()
        {
            Decimal ukupnaProdajnaVrednost = 0.00M;
            Decimal ukupnaProdajnaVrednost2 = 0.00M;
            
            try
            {
                // On a table with no lines, SUM gives DBNull and Convert.ToDecimal throws, so the
                // catch sets 0. A missing column also leaves 0.
                if (TabelaStavkiIO.Columns.Contains("ProdajnaVrednostBezPDV"))
                    ukupnaProdajnaVrednost = Convert.ToDecimal(TabelaStavkiIO.Compute("SUM(ProdajnaVrednostBezPDV)", String.Empty));
            }
            catch
            {
                ukupnaProdajnaVrednost = 0.00M;
            }
            try
            {
                if(!TipMagacina2JeMaloprodaja && TabelaStavkiIO.Columns.Contains("ProdajnaVrednostBezPDV2"))
                    ukupnaProdajnaVrednost2 = Convert.ToDecimal(TabelaStavkiIO.Compute("SUM(ProdajnaVrednostBezPDV2)", String.Empty));
                else if(TipMagacina2JeMaloprodaja && TabelaStavkiIO.Columns.Contains("ProdajnaVrednost2"))
                    ukupnaProdajnaVrednost2 = Convert.ToDecimal(TabelaStavkiIO.Compute("SUM(ProdajnaVrednost2)", String.Empty));
            }
            catch
            {
                ukupnaProdajnaVrednost2 = 0.00M;
            }

            // The format groups thousands and keeps two decimals: 1234567.5 shows as 1,234,567.50
            // in a culture with comma grouping and a decimal point.
            UkupnaProdajnaVrednostLabel.Text = String.Format("Prodajna vrednost  " + Program.ImeMagacina + ": {0:###,###,##0.00}", ukupnaProdajnaVrednost);

            UkupnaProdajnaVrednostLabel2.Text = String.Format("Prodajna vrednost2  " + NazivPrijemnogMagacina + " : {0:###,###,##0.00}", ukupnaProdajnaVrednost2);
        }
        /// <summary>
        /// Marks the current line deleted in TabelaStavkiIO; the row leaves the database only at
        /// the next SnimiIO.
        /// </summary>
        private void ObrisiStavkuIO()
        {
            // AllowUserToAddRows is turned off when there is no current header (see
            // SkrivanjePrikazivanjeOpcija), and nothing is deleted then.
            if (!dataGridView2.AllowUserToAddRows)
                return;
            DeleteDialog del = new DeleteDialog();
            DialogResult dr = del.ShowDialog();
            if (dr == DialogResult.Yes)
            {
                if (dataGridView2.CurrentRow != null)
                {
                    // The grid's blank new row has no bound row to delete, so it is skipped.
                    if (!dataGridView2.CurrentRow.IsNewRow)
                    {
                        ((DataRowView)dataGridView2.CurrentRow.DataBoundItem).Delete();
                        toolStripButtonSnimi.Enabled = true;
                        snimiIzmeneCtrlSToolStripMenuItem.Enabled = true;
                    }
                }
            }
        }
        /// <summary>
        /// Deletes the current header after confirmation, but only when its lines are saved, none
        /// are left and the note is not locked. Only the header row is written, and then the record
        /// of the created document with that id is removed through dataset2_upiti. Any failure
        /// logs, shows a message and undoes the in-memory delete; the view is refreshed either way.
        /// </summary>
        private void ObrisiIO()
        {
            DeleteDialog del = new DeleteDialog();
            if (del.ShowDialog() == DialogResult.Yes)
            {
                if (TabelaStavkiIO.GetChanges() != null)
                {
                    MessageBox.Show("Prvo snimite stavke interne otrpemnice!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (TabelaStavkiIO.Rows.Count > 0)
                {
                    MessageBox.Show("Prvo obrišite stavke interne otpremnice da bi ste je mogli obrisati ", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                try
                {
                    // The id is read before Delete, because the current values of a deleted
                    // DataRow can no longer be read.
                    uint idBrisanogZaglavlja = Convert.ToUInt32(((DataRowView)PovezivanjeIO.Current)["idZaglavlje"]);
                    // A locked note (Status 1) throws here on purpose, so the catch shows the
                    // refusal message and rejects the changes.
                    if (dataGridView1.CurrentRow != null && Convert.ToSByte(dataGridView1.CurrentRow.Cells["Status"].Value) == 1)
                        throw new Exception();
                    if (dataGridView1.CurrentRow != null)
                        ((DataRowView)dataGridView1.CurrentRow.DataBoundItem).Delete();
                    dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    PovezivanjeIO.EndEdit();
                    // Only rows in the Deleted state are passed to the adapter, so no other
                    // pending header edit is written by this call.
                    AdapterIO.Update(TabelaIO.Select("", "", DataViewRowState.Deleted));
                    TabelaIO.AcceptChanges();
                    dataset2_upiti.kreirani_dokumenti_obrisi_kreiranog_dokumenta(idBrisanogZaglavlja);
                }
                catch (Exception ex)
                {
                    ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                    MessageBox.Show("Ne mogu obrisati internu otpremnicu", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    TabelaIO.RejectChanges();
                }
                finally
                {
                    OsvezavanjePrikaza();
                }
            }
        }
        /// <summary>
        /// Saves the header and its lines in one transaction. It returns true on success, and false
        /// when a cell shows an error or any write throws. On success it turns save off and print
        /// on, then refreshes the view.
        /// </summary>
        private bool SnimiIO()
        {
            bool snimiLiOdmah = false;
            foreach (DataGridViewRow red in dataGridView2.Rows)
            {
                foreach (DataGridViewCell cel in red.Cells)
                {
                    // A cell with an ErrorText stops the save before anything is written, and the
                    // current cell moves to the first such cell, scanning row by row.
                    if (cel.ErrorText != "")
                    {
                        MessageBox.Show("Ne mogu snimiti promene, imate greške u tabeli!", "Upozorenje");
                        dataGridView2.CurrentCell = cel;
                        return false;
                    }
                }
            }
            // An uncommitted new grid row is cancelled, so a blank line is never written; the
            // EndEdit calls then push pending edits into both tables.
            if (dataGridView2.CurrentRow != null)
                if (dataGridView2.CurrentRow.IsNewRow)
                    dataGridView2.CancelEdit();
            dataGridView2.EndEdit();
            PovezivanjeStavkiIO.EndEdit();
            PovezivanjeIO.EndEdit();
            
            if (conn.State == ConnectionState.Closed) conn.Open();
            // The transaction is set on all six adapter commands before any Update, so the header
            // and the lines commit or roll back together.
            MySqlTransaction tr = conn.BeginTransaction();
            
            
            try
            {
                ((DataRowView)PovezivanjeIO.Current)["Iznos"] = (TabelaStavkiIO.Compute("SUM(ProdajnaVrednostBezPDV)", "") is Decimal ? (Decimal)TabelaStavkiIO.Compute("SUM(ProdajnaVrednostBezPDV)", "") : 0.00M);
                AdapterIO.UpdateCommand.Transaction = tr;
                AdapterIO.DeleteCommand.Transaction = tr;
                AdapterIO.InsertCommand.Transaction = tr;
                AdapterStavkiIO.UpdateCommand.Transaction = tr;
                AdapterStavkiIO.InsertCommand.Transaction = tr;
                AdapterStavkiIO.DeleteCommand.Transaction = tr;
                
                // The header is written before the lines. New lines then take the idZaglavlje that
                // the current header row holds after that write.
                AdapterIO.Update(TabelaIO);

                foreach (DataRow redStavke in TabelaStavkiIO.Select(String.Empty, String.Empty, DataViewRowState.Added))
                {
                    redStavke["idZaglavlje"] = ((DataRowView)PovezivanjeIO.Current)["idZaglavlje"];
                }
                
                

                // Headers whose Opis equals OZNAKA_U_ZAGLAVLJU map each line column straight to
                // the same stavke column; all other headers get the crossed mapping of the else
                // branch.
                if (((DataRowView)PovezivanjeIO.Current)["Opis"].ToString().Equals(OZNAKA_U_ZAGLAVLJU))
                {
                    AdapterStavkiIO.UpdateCommand.CommandText = @"UPDATE stavke SET idRoba=?idRoba,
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
                    // After the insert, the SELECT returns the inserted line joined with roba, so
                    // the adapter refreshes the new row with idStavke, idPDV and NazivRobe.
                    AdapterStavkiIO.InsertCommand.CommandText = @"INSERT INTO stavke (idZaglavlje,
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
                                                                               LEFT JOIN roba r USING(idRoba)
                                                                               WHERE s.idStavke=LAST_INSERT_ID()";
                }
                else
                {

                    
                    // Here each pair is crossed: idRoba takes ?idRoba2 and idRoba2 takes ?idRoba,
                    // purchase and sale prices change places, and the value and VAT fields come
                    // from the columns ending in 2. A line shown with idRoba 10 and idRoba2 20 is
                    // therefore stored with idRoba 20 and idRoba2 10.
                    AdapterStavkiIO.UpdateCommand.CommandText = @"UPDATE stavke SET idRoba=?idRoba2,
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
                    AdapterStavkiIO.InsertCommand.CommandText = @"INSERT INTO stavke (idZaglavlje,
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
                                                                                     ?idRoba2,
                                                                                     ?idRoba,
                                                                                     ?Kolicina,
                                                                                     ?ProdajnaCena,
                                                                                     ?NabavnaCena,
                                                                                     ?ZavisniTroskovi,
                                                                                     ?CenaSaRabatom,
                                                                                     ?ProdajnaVrednost2,
                                                                                     ?IznosPDV2,
                                                                                     ?ProdajnaVrednostBezPDV2);

                                                                               SELECT r.idPDV,
                                                                                      r.NazivRobe,
                                                                                      s.* 
                                                                               FROM stavke as s 
                                                                               LEFT JOIN roba r USING(idRoba)
                                                                               WHERE s.idStavke=LAST_INSERT_ID()";
                }
                // Added, changed and deleted lines are all written here with the commands chosen
                // above, and Commit follows only when no Update threw.
                AdapterStavkiIO.Update(TabelaStavkiIO);
                tr.Commit();
                toolStripButtonSnimi.Enabled = false;
                toolStripButtonStampaj.Enabled = true;
                stampaCtrlPToolStripMenuItem.Enabled = true;
                snimiIzmeneCtrlSToolStripMenuItem.Enabled = false;
                OsvezavanjePrikaza();
                return true;
            }
            catch(Exception exc)
            {
                ErrorLogger.WriteToLog(exc, Program.ImeRadnogPrograma);
                MessageBox.Show("Došlo je do greške pri snimanju!", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Rollback undoes both writes in the database, and the method then falls through
                // to return false.
                tr.Rollback();
            }
            finally
            {
                if (conn.State != ConnectionState.Closed) conn.Close();
            }
            return snimiLiOdmah;
        }
        /// <summary>
        /// Marks the note dirty only when the text differs from the bound BrojKalkulacijeFakture,
        /// so a text box set from the binding leaves save off.
        /// </summary>
        private void BrojKalukulacije_TextChanged(object sender, EventArgs e)
        {
            if (PovezivanjeIO.Position == -1) return;
            if ((String)((DataRowView)PovezivanjeIO.Current)["BrojKalkulacijeFakture"] != BrojKalukulacije.Text)
            {
                toolStripButtonSnimi.Enabled = true;
                toolStripButtonStampaj.Enabled = false;
                stampaCtrlPToolStripMenuItem.Enabled = false;
                snimiIzmeneCtrlSToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Same rule for the date: the note is marked dirty only when the picker differs from the
        /// bound DatumDokumenta.
        /// </summary>
        private void DatumFakture_ValueChanged(object sender, EventArgs e)
        {
            if ((DateTime)((DataRowView)PovezivanjeIO.Current)["DatumDokumenta"] != DatumFakture.Value)
            {
                toolStripButtonSnimi.Enabled = true;
                toolStripButtonStampaj.Enabled = false;
                stampaCtrlPToolStripMenuItem.Enabled = false;
                snimiIzmeneCtrlSToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Creates a new note and returns its idZaglavlje, or 0 when UslovOSnimanju refuses or the
        /// insert fails. FunkcijeBaze.NoviBrojKalkulacijeSaInternomDokumentacijom generates two
        /// calculation numbers, one with an empty first mark and one with the retail calculation
        /// mark. Both numbers and the generated id go into the new row.
        /// </summary>
        private uint NovoZaglavlje()
        {
            uint noviId = 0;
            if (!UslovOSnimanju()) return noviId;
            bool magacin2NaPrometProdaje = DaLijeModul.Veleprodaja() ? TipMagacina2JeMaloprodaja : false;

            String brojKalk = String.Empty;
            DataRow novaOtpremnica = null;
            Int32 generisanID;
            String maloprodajaBrojKalk = String.Empty;
            Int32 maloprodajaGenerisanID = -1;
            brojKalk = RMPCSharpMySql.NorrevexUtil.FunkcijeBaze.NoviBrojKalkulacijeSaInternomDokumentacijom(Program.ConnectionString,
                                                                                           String.Empty, 
                                                                                           SifraPrijemnogMagacinaID,
                                                                                           OZNAKA_U_ZAGLAVLJU, 
                                                                                           Interna_prijemnica.OZNAKA_U_ZAGLAVLJU,
                                                                                           BrojKalukulacije.Text, 
                                                                                           false,
                                                                                           SifraMagacinaZaPrikaz,
                                                                                           out generisanID);
            maloprodajaBrojKalk = RMPCSharpMySql.NorrevexUtil.FunkcijeBaze.NoviBrojKalkulacijeSaInternomDokumentacijom(Program.ConnectionString,
                                                                                           RMPCSharpMySql.Maloprodaja.Kalkulacija.OZNAKA_U_ZAGLAVLJU,
                                                                                           SifraPrijemnogMagacinaID,
                                                                                           OZNAKA_U_ZAGLAVLJU,
                                                                                           Interna_prijemnica.OZNAKA_U_ZAGLAVLJU,
                                                                                           BrojKalukulacije.Text,
                                                                                           false,
                                                                                           SifraMagacinaZaPrikaz,
                                                                                           out maloprodajaGenerisanID);
            try
            {
                // Both handlers are detached while the row is added and saved, so the new row's
                // position change triggers neither the unsaved-changes check nor row validation.
                // The finally block reattaches them even on failure.
                this.PovezivanjeIO.PositionChanged -= new EventHandler(PovezivanjeUlaznihFaktura_PositionChanged);
                dataGridView1.RowValidating -= new DataGridViewCellCancelEventHandler(dataGridView1_RowValidating);
                // The values follow TabelaIO's column order. The id column is null, and each date
                // is Program.DatumKnjizenja. Then come the retail number, this note's number and
                // OZNAKA_U_ZAGLAVLJU as Opis. Near the end come the issuing and receiving
                // warehouses, the generated id and the receiving name. More values than columns
                // makes Rows.Add throw.
                novaOtpremnica = TabelaIO.Rows.Add(null,
                                    4,
                                    Program.DatumKnjizenja,
                                    Program.DatumKnjizenja,
                                    Program.DatumKnjizenja,
                                    maloprodajaBrojKalk,
                                    brojKalk,
                                    OZNAKA_U_ZAGLAVLJU, 
                                    0, 
                                    0.0, 
                                    0, 
                                    0.0, 
                                    string.Empty,
                                    string.Empty,
                                    string.Empty, 
                                    string.Empty, 
                                    0.0, 
                                    Program.DatumKnjizenja,
                                    0,
                                    SifraMagacinaZaPrikaz,
                                    SifraPrijemnogMagacinaID,
                                    generisanID,
                                    NazivPrijemnogMagacina);
                PovezivanjeIO.EndEdit();
                // Select with an empty filter and sort passes all current rows, and the adapter
                // writes only those with pending changes, here the new one.
                AdapterIO.Update(TabelaIO.Select(String.Empty, String.Empty));
                
                TabelaIO.AcceptChanges();
            }
            catch(IndexOutOfRangeException except)
            {
                // An IndexOutOfRangeException is reported as a missing business partner; the new
                // row is rejected and 0 is returned.
                MessageBox.Show("Prvo definišite novog poslovnog partnera pre nego sto kreirate internu otpremnicu");
                ErrorLogger.WriteToLog(except, Program.ImeRadnogPrograma);
                TabelaIO.RejectChanges();
                return noviId;
            }
            catch (Exception ex)
            {
                ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                TabelaIO.RejectChanges();
                return noviId;
            }
            finally
            {
                this.PovezivanjeIO.PositionChanged += new EventHandler(PovezivanjeUlaznihFaktura_PositionChanged);
                dataGridView1.RowValidating += new DataGridViewCellCancelEventHandler(dataGridView1_RowValidating);
            }
            // The new note is found again by its row: its number may also be a listed receipt's.
            PovezivanjeIO.Position = Dokumenti.Pozicija(PovezivanjeIO, novaOtpremnica);
            // The id is read back from the saved row once the binding sits on it.
            noviId = Convert.ToUInt32(((DataRowView)PovezivanjeIO.Current)["idZaglavlje"]);
            PovezivanjeIO.EndEdit();
            OsvezavanjePrikaza();
            return noviId;
        }

        /// <summary>
        /// Before the window closes, pending edits are committed. If either table has changes,
        /// PotvrdaSnimanjaPodataka asks what to do: OK saves and cancels the close when the save
        /// fails, Retry keeps the window open, and any other answer closes without saving.
        /// </summary>
        private void KalkulacijaUlazRobe_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (dataGridView2.CurrentRow != null)
                if(dataGridView2.CurrentRow.IsNewRow)
                    dataGridView2.CancelEdit();
            PovezivanjeStavkiIO.EndEdit();
            PovezivanjeIO.EndEdit();
            if (TabelaIO.GetChanges() != null || TabelaStavkiIO.GetChanges() != null)
            {
                PotvrdaSnimanjaPodataka frmPotvrda = new PotvrdaSnimanjaPodataka();
                DialogResult rezultat = frmPotvrda.ShowDialog();
                if (rezultat == DialogResult.OK)
                {
                    try
                    {
                        // A false from SnimiIO is turned into an exception, so the same catch
                        // cancels the close.
                        if (!SnimiIO())
                            throw new Exception("Došlo je do greške prilikom snimanja");
                        if (conn.State == ConnectionState.Closed) conn.Open();
                        
                    }
                    catch (Exception ex)
                    {
                        ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                        e.Cancel = true;
                    }
                    finally
                    {
                         if (conn.State != ConnectionState.Closed) conn.Close();
                    }
                }

                if (rezultat == DialogResult.Retry)
                {
                    e.Cancel = true;
                    return;
                }
            }
            
        }

        /// <summary>
        /// The one connection shared by the adapters and the unlock commands; each operation opens
        /// it when closed and closes it in finally.
        /// </summary>
        private MySqlConnection conn;
        private MySqlDataAdapter AdapterIO;
        private MySqlDataAdapter AdapterStavkiIO;
        private MySqlDataAdapter AdapterTabelePDVa;
        private DataTable TabelaIO;
        private DataTable TabelaStavkiIO;
        private DataTable TabelaPDVa;
        private BindingSource PovezivanjeIO;
        private BindingSource PovezivanjeStavkiIO;
        private MySqlCommand insertIO, updateIO, deleteIO, insertStavke, updateStavke, deleteStavke;
        private string tmpRobaIzDrugogMagacina;
        private string tmpWhereOrder = Dokumenti.UparivanjeRobe;
        private bool _load_je_pozvan;
        /// <summary>
        /// Rights level; toolStripButton10_Click unlocks only when it is 1.
        /// </summary>
        private int Prava;
        private PozicioniranjeProzora pozicija;
        private FormWindowState PrethodnoStanje;
        private uint IDKalkulacije, IDRobe;
        private NorrevexUtil.DataSet2TableAdapters.QueriesTableAdapter dataset2_upiti = new NorrevexUtil.DataSet2TableAdapters.QueriesTableAdapter();
        /// <summary>
        /// The receiving warehouse's id and name and the session's warehouse id are fixed in the
        /// constructor and never change for this window.
        /// </summary>
        private readonly uint SifraPrijemnogMagacinaID;
        private readonly string NazivPrijemnogMagacina;
        private readonly uint SifraMagacinaZaPrikaz;
        /// <summary>
        /// The issuing warehouse (the session's) sells at retail prices, with VAT.
        /// </summary>
        private readonly bool maloprodaja;
        private bool TipMagacina2JeVeleprodaja { get; set; }
        /// <summary>
        /// True when the receiving warehouse is retail. It picks the column of the second total in
        /// IzracunajSume and is passed to Dokumenti.PromenaStavke.
        /// </summary>
        private bool TipMagacina2JeMaloprodaja { get; set; }
        private int TipMagacina2 { get; set; }
        private bool TrebaPronaciOdredjenuKalkulaciju { get; set; }

        /// <summary>
        /// The internal delivery notes from the session's warehouse to warehouse
        /// sifraPrijemnogMagacina (named nazivPrijemnogMagacina).
        /// </summary>
        public Interna_otpremnica(uint sifraPrijemnogMagacina, string nazivPrijemnogMagacina)
        {
            InitializeComponent();
            SifraPrijemnogMagacinaID = sifraPrijemnogMagacina;
            NazivPrijemnogMagacina = nazivPrijemnogMagacina;
            SifraMagacinaZaPrikaz = Program.SifraMagacina;
            // maloprodaja comes from the type of the session's warehouse. The position starts at
            // -1, so the first PositionChanged shows the header without asking to save.
            maloprodaja = Dokumenti.Maloprodajni(Dokumenti.TipMagacina(SifraMagacinaZaPrikaz));
            TrenutnaPozicijaPovezivanja = -1;
        }

        /// <summary>
        /// The lines of a note; the header id follows.
        /// </summary>
        private string stavkeAdapterCommand { get { return Dokumenti.StavkeSvojeStrane; } }

        /// <summary>
        /// The lines of a receipt of the receiving warehouse ('C'), seen from this one.
        /// </summary>
        private string stavkeAdapterCommand2 { get { return string.Format(Dokumenti.StavkeDrugeStrane, maloprodaja ? 1 : 0); } }

        /// <summary>
        /// Passes SnimiIO and both tables to the shared check that NovoZaglavlje and
        /// PovezivanjeUlaznihFaktura_PositionChanged run before leaving unsaved changes.
        /// </summary>
        private bool UslovOSnimanju()
        {
            return Dokumenti.UslovOSnimanju(SnimiIO, TabelaIO, TabelaStavkiIO);
        }

        private void ZakljucavanjeForme()
        {
            Zakljucaj(true);
        }

        private void OtkljucavanjeForme()
        {
            Zakljucaj(false);
        }

        private void Zakljucaj(bool zakljucano)
        {
            Dokumenti.Zakljucaj(zakljucano, dataGridView2, toolStripButton10, BrojKalukulacije, DatumFakture, DatumPrometa, toolStripButtonNovaStaka, toolStripButtonBrisi,
                toolStripButtonZakljucaj, unosNoveStavkeToolStripMenuItem, brisanjeDeleteToolStripMenuItem);
            // This menu text is how rasknjiziOtkljucajToolStripMenuItem_Click later picks its
            // action: unlock text on a locked note, posting text otherwise.
            rasknjiziOtkljucajToolStripMenuItem.Text = zakljucano ? Program.TextZaOtkljucavanje : Program.TextZaRasknjizavanje;
        }

        private void PromeniKolonuIDRoba()
        {
            Dokumenti.PromeniKolonuIDRoba(dataGridView2);
        }

        public void PronadjiOdredjenuKalkulaciju(uint idKalkulacije, uint idRobe)
        {
            Dizajn.Pronadji(PovezivanjeIO, PovezivanjeStavkiIO, idKalkulacije, idRobe, null);
        }

        /// <summary>
        /// The receiving warehouse menu: each other warehouse opens its own notes.
        /// </summary>
        private void DodajOpcijeZaPrebacivanjeUDrugiMagacin()
        {
            // id and naziv are declared inside the loop, so each menu item's lambda captures its
            // own warehouse. Each click opens a new window in the same MDI parent, and the current
            // receiving warehouse is shown checked.
            foreach (DataRow magacin in Dokumenti.DrugiMagacini(SifraMagacinaZaPrikaz).Rows)
            {
                uint id = Convert.ToUInt32(magacin["idMagacin"]);
                string naziv = magacin["Naziv"].ToString();
                ToolStripMenuItem stavka = new ToolStripMenuItem(naziv, null, (s, e) => new Interna_otpremnica(id, naziv) { MdiParent = MdiParent }.Show());
                stavka.Checked = id == SifraPrijemnogMagacinaID;
                prijemniMagacinToolStripMenuItem.DropDownItems.Add(stavka);
            }
        }

        /// <summary>
        /// The end of the load: the lines' adapter is readied (Dokumenti.UpisStavki), the tables
        /// take no change that Mono's text boxes only seem to make, and the window, hidden while
        /// the load fills it, shows.
        /// </summary>
        private void KalkulacijaUlazRobe_Shown(object sender, EventArgs e)
        {
            Dokumenti.UpisStavki(AdapterStavkiIO);
            Dizajn.BezLaznihIzmena(TabelaIO, TabelaStavkiIO);
            Show();
        }

        /// <summary>
        /// Every cell entry in the header grid reruns the whole refresh, including the reload of
        /// the lines.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            OsvezavanjePrikaza();
        }

        /// <summary>
        /// Commits header edits when a row is left or the grid loses focus, so GetChanges sees them
        /// in the position and save checks.
        /// </summary>
        private void dataGridView1_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            PovezivanjeIO.EndEdit();
        }

        private void dataGridView1_LostFocus(object sender, EventArgs e)
        {
            PovezivanjeIO.EndEdit();
        }

        private void dataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Dokumenti.PromenaStavke handles the edited line. A false stops here; otherwise the
            // totals are recomputed and the note is marked dirty.
            if (!Dokumenti.PromenaStavke(dataGridView2, e, "SifraPrijemnogMagacina", SifraMagacinaZaPrikaz, SifraPrijemnogMagacinaID, maloprodaja, TipMagacina2JeMaloprodaja, tmpRobaIzDrugogMagacina))
                return;
            IzracunajSume();
            TabelaUlaznihFaktura_ColumnChanged(sender, null);
        }

        /// <summary>
        /// Posts the note; the stock of both warehouses follows.
        /// </summary>
        private void toolStripButtonZakljucaj_Click(object sender, EventArgs e)
        {
            // The header panel's fields go through Dizajn.UpisiPolja before posting, just as
            // before a manual save.
            Dizajn.UpisiPolja(panelZaglavlje);
            Dokumenti.Rasknjizi(PovezivanjeIO, SnimiIO, SifraMagacinaZaPrikaz, SifraPrijemnogMagacinaID);
        }

        private void rasknjiziOtkljucajToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Compares against the text set by Zakljucaj. The menu item as sender is not a
            // string[], so unlocking from here asks for credentials in the dialog.
            if (rasknjiziOtkljucajToolStripMenuItem.Text == Program.TextZaRasknjizavanje)
                toolStripButtonZakljucaj_Click(sender, e);
            else
                toolStripButton10_Click(sender, e);
        }

        private void novaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NovoZaglavlje();
        }

        private void brisanjeOtpremniceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (PovezivanjeIO.Current != null)
                ObrisiIO();
        }

        private void unosNoveStavkeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dataGridView2.NovaStavka("idRoba");
        }

        private void snimiIzmeneCtrlSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Dizajn.UpisiPolja(panelZaglavlje);
            SnimiIO();
        }

        private void brisanjeDeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ObrisiStavkuIO();
        }

        private void osveziToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OsveziPrikazPozivIzMenija();
        }

        private void stampaCtrlPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Prints the bound lines of the current header with the form's number and date, under
            // the names of the session warehouse and the receiving warehouse.
            StampaDokumenta.StampajInterni(dataSetCRStampe, PovezivanjeStavkiIO, "INTERNA OTPREMNICA", BrojKalukulacije.Text, DatumPrometa.Value, Program.ImeMagacina,
                NazivPrijemnogMagacina, "Štampa interne otpremnice");
        }
    }
}
