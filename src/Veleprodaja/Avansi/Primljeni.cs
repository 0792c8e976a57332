/*
 * Runs the form for received advances: a header grid (dataGridView1) over TabelaAvansa and an item
 * grid (dataGridView2) over TabelaStavkiAvansa, whose VAT-inclusive amounts are split into VAT and
 * net as they change. Moving to another header goes through PovezivanjeAvansa_PositionChanged,
 * which may first ask to save pending changes and then calls OsvezavanjePrikaza to reload the
 * items, totals, partner selection and lock state from the header's Status. The flag
 * TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera is shared state: code sets it
 * around its own reloads and moves so that the partner and column-change handlers don't mark the
 * header as edited. Goods are picked in the Roba search form, by double-click or after three typed
 * characters, and the picked name, VAT rate and goods type go into the current item row.
 * SnimiFakturu writes headers and items in one MySQL transaction on con2, while NovaFaktura and
 * ObrisiFakturu write header rows directly through the header adapter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Text.RegularExpressions;
using RMPCSharpMySql.NorrevexUtil;
using RMPCSharpMySql.NorrevexUtil.Sifrarnici;
using RMPCSharpMySql.NorrevexUtil.FunkcijeGrida;


namespace RMPCSharpMySql.Veleprodaja.Avansi
{
    public partial class Primljeni : Form
    {
        #region Funkcije koje se odnose na brzi unos robe i usluga u stavke avansa u gridu

        /// <summary>
        /// Runs each time a cell editor opens. The handlers are removed first because the grid can
        /// hand the same TextBox to another cell; without the removal they would pile up and fire
        /// more than once, or stay on a column they don't belong to. The three-letter goods search
        /// is attached only to the name column and only while the quick-entry menu item is checked,
        /// and the key filter only to the VAT rate column.
        /// </summary>
        void dataGridView2_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridView dv = (DataGridView)sender;
            if (e.Control is TextBox)
            {
                TextBox tb = (TextBox)e.Control as TextBox;
                //odmah po otvrnaju se brisu sve evente na tekst box-u !!!
                tb.KeyPress -= tb_KeyPress;
                tb.TextChanged -= tb_TextChanged;
                tb.KeyPress -= tb_KeyPress2;
                if (dv.CurrentCell.ColumnIndex == dv.Columns["NazivStavkeAvansa"].Index && brziUnosRobe3SlovaToolStripMenuItem.Checked)
                {
                    tb.TextChanged += tb_TextChanged;
                }
                if (dv.CurrentCell.ColumnIndex == dv.Columns["ProcenatPDV"].Index)
                {
                    tb.KeyPress += tb_KeyPress2;
                }
            }
        }

        /// <summary>
        /// Key filter for the VAT rate editor: letters, digits, Tab and Backspace pass, and any
        /// other key is swallowed by setting Handled, so a comma, a point or a minus sign never
        /// reaches the cell.
        /// </summary>
        void tb_KeyPress2(object sender, KeyPressEventArgs e)
        {
            if (!char.IsLetterOrDigit(e.KeyChar) && e.KeyChar != '\t' && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Starts the goods search from typing in the item name cell. It fires only when the text
        /// is exactly three characters long and at least one of them is not a digit: "ab1" opens
        /// the search, "123" and "abcd" do not, and deleting back to three characters opens it
        /// again.
        /// </summary>
        void tb_TextChanged(object sender, EventArgs e)
        {
            string imeRobe = ((TextBox)sender).Text; ;
            if (imeRobe.Length == 3 && Regex.Match(imeRobe, @"[^0-9]").Success)//pretrazivanje robe i usluga pocinje kada se unezu tri slova
            {
                // The search form gets the connection, warehouse code and print flag, searches by
                // name and starts with the three typed characters already in its box, with the
                // caret placed after them so typing can go on there.
                Roba pretragaRobe = new Roba(Program.ConnectionString, Program.SifraMagacina, Program.StampatiDatumStampeFuter);
                pretragaRobe.UslovPretrage = "NazivRobe";
                pretragaRobe.PredlogImenaRobe = pretragaRobe.toolStripTextBox1.Text = imeRobe;
                pretragaRobe.toolStripTextBox1.Select(pretragaRobe.toolStripTextBox1.Text.Length, 0);
                if (pretragaRobe.ShowDialog() == DialogResult.OK)
                {
                    dataGridView2.CurrentRow.Cells["NazivStavkeAvansa"].Value = Program.BezbedanString(pretragaRobe.dataGridView1.CurrentRow.Cells["NazivRobe"].Value);

                    // The VAT rate is read from the picked row's formatted text, which has to
                    // contain a '%': the part before it, e.g. "20" from "20%", becomes the item's
                    // decimal rate.
                    string s = Program.BezbedanString(pretragaRobe.dataGridView1.CurrentRow.Cells["idPDV"].FormattedValue.ToString());
                    s = s.Substring(0, s.IndexOf('%'));
                    dataGridView2.CurrentRow.Cells["ProcenatPDV"].Value = Convert.ToDecimal(s);
                    // The name cell is made current again so the recalculation below is called
                    // with its indices; CellValueChanged then also copies the picked name into the
                    // editor that is still open.
                    dataGridView2.CurrentCell = dataGridView2.CurrentRow.Cells["NazivStavkeAvansa"];
                    ((DataRowView)PovezivanjeStavkiAvansa.Current)["idTipRobe"] = Program.BezbedanUInt32(pretragaRobe.dataGridView1.CurrentRow.Cells["TipRobe"].Value);
                    dataGridView2.NotifyCurrentCellDirty(true);
                    // The change handler is called by hand so the VAT split and the totals are
                    // worked out at once, not only when the grid commits the edit.
                    dataGridView2_CellValueChanged(dataGridView2, new DataGridViewCellEventArgs(dataGridView2.CurrentCell.ColumnIndex,
                           dataGridView2.CurrentCell.RowIndex));
                    // Editing then moves on to the VAT-inclusive amount cell.
                    dataGridView2.CurrentCell = dataGridView2.CurrentRow.Cells["IznosStavkeSaPDV"];
                    dataGridView2.BeginEdit(true);
                }
                else
                {
                    ((TextBox)sender).SelectAll();
                }
                pretragaRobe.Dispose();
            }
        }

        /// <summary>
        /// The result of GridStavki.UslovKolicine becomes Handled, so a true from it swallows the
        /// key.
        /// </summary>
        void tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = GridStavki.UslovKolicine((TextBox)sender, e.KeyChar);
        }

        #endregion

        #region Funkcije koje se odnose na grid stavki avansa

        /// <summary>
        /// Keeps the VAT split of an item row in step with its VAT-inclusive amount and rate, then
        /// refreshes the totals. It is the grid's value-changed handler and is also called by hand
        /// after a goods pick.
        /// </summary>
        void dataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The VAT is in the amount: 120 at 20% holds 20 of VAT and 100 without it. The cells
            // are read, as Mono's grid tells of a change before it gives the value to the row.
            if (e.RowIndex < 0 || !(dataGridView2.Rows[e.RowIndex].DataBoundItem is DataRowView))
                return;
            DataGridViewRow red = dataGridView2.Rows[e.RowIndex];
            // A value set in the cell being edited (the picked goods' name) is shown in its editor
            // too, else Mono's grid takes the editor's text back into the cell.
            if (dataGridView2.IsCurrentCellInEditMode && dataGridView2.CurrentCell == red.Cells[e.ColumnIndex])
                dataGridView2.EditingControl.Text = Convert.ToString(dataGridView2.CurrentCell.Value);
            // Both values are parsed from the cells' text with the current culture; an empty or
            // unparsable amount or rate leaves the row's derived values as they were and the
            // totals are not recomputed.
            decimal iznos, procenat;
            if (!decimal.TryParse(Convert.ToString(red.Cells["IznosStavkeSaPDV"].Value), out iznos) || !decimal.TryParse(Convert.ToString(red.Cells["ProcenatPDV"].Value), out procenat))
                return;
            // The parsed values are written to the bound row as well, so the row holds them even
            // before the grid pushes the cells to it.
            DataRowView stavka = (DataRowView)red.DataBoundItem;
            stavka["IznosStavkeSaPDV"] = iznos;
            stavka["ProcenatPDV"] = procenat;
            // VAT is taken out of the gross amount and rounded to two places: 100 at 10% gives
            // 100*10/110 = 9.0909, stored as 9.09, and the net on the next line becomes 90.91. As
            // the net is the gross minus the rounded VAT, net plus VAT equals the gross; the cast
            // back needs IznosPDV to be a decimal column.
            stavka["IznosPDV"] = Math.Round(iznos * procenat / (100 + procenat), 2);
            stavka["IznosStavkeBezPDV"] = iznos - (decimal)stavka["IznosPDV"];
            IzracunajSume();
        }

        /// <summary>
        /// Double-click on the name cell opens the full goods search, but only while the selected
        /// header's Status is false. The lock uses EditProgrammatically, which still lets the
        /// BeginEdit calls below run, so this Status check is what keeps a locked advance unchanged
        /// here.
        /// </summary>
        void dataGridView2_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            //pozivanje forme za pretragu robe
            if (dataGridView2.CurrentCell != null && e.ColumnIndex == dataGridView2.Columns["NazivStavkeAvansa"].Index
                && !(bool)dataGridView1.CurrentRow.Cells["Status"].Value)
            {
                Roba pretragaRobe = new Roba(Program.ConnectionString, Program.SifraMagacina, Program.StampatiDatumStampeFuter);
                // The goods code column is hidden when Program.TipSifriranja is 1.
                pretragaRobe.SakrijKolonuSifraRobe(Program.TipSifriranja == 1);
                pretragaRobe.toolStripTextBox1.Select();
                if (pretragaRobe.ShowDialog() == DialogResult.OK)
                {
                    // Any open edit is committed before the picked values are written, so closing
                    // the editor later cannot put its old text over them.
                    dataGridView2.EndEdit();
                    dataGridView2.CurrentCell = dataGridView2.CurrentRow.Cells["NazivStavkeAvansa"];
                    dataGridView2.CurrentRow.Cells["NazivStavkeAvansa"].Value = Program.BezbedanString(pretragaRobe.dataGridView1.CurrentRow.Cells["NazivRobe"].Value);

                    // Same rate extraction as in the typed search: the text before '%' is the
                    // rate.
                    string s = Program.BezbedanString(pretragaRobe.dataGridView1.CurrentRow.Cells["idPDV"].FormattedValue.ToString());
                    s = s.Substring(0, s.IndexOf('%'));
                    dataGridView2.CurrentRow.Cells["ProcenatPDV"].Value = Convert.ToDecimal(s);
                    ((DataRowView)PovezivanjeStavkiAvansa.Current)["idTipRobe"] = Program.BezbedanUInt32(pretragaRobe.dataGridView1.CurrentRow.Cells["TipRobe"].Value);
                    dataGridView2.NotifyCurrentCellDirty(true);
                    dataGridView2_CellValueChanged(dataGridView2, new DataGridViewCellEventArgs(dataGridView2.CurrentCell.ColumnIndex,
                           dataGridView2.CurrentCell.RowIndex));
                    dataGridView2.CurrentCell = dataGridView2.CurrentRow.Cells["IznosStavkeSaPDV"];
                    dataGridView2.BeginEdit(true);
                }
                pretragaRobe.Dispose();
            }
        }

        /// <summary>
        /// Puts the caret into the name cell of the last grid row, which is the empty new-item row
        /// while adding rows is allowed, and opens it for typing. With no rows the index is -1 and
        /// the exception is only logged.
        /// </summary>
        void NovaStavka()
        {
            try
            {
                dataGridView2.CurrentCell = dataGridView2.Rows[dataGridView2.Rows.Count - 1].Cells["NazivStavkeAvansa"];
                dataGridView2.BeginEdit(true);
            }
            catch (Exception ex)
            {
                ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
            }
        }

        #endregion

        #region Funkcije koje se odnose na povezivnje delova forme u kodu

        /// <summary>
        /// When the user picks another partner, the current header takes it and is marked as
        /// changed: save (toolStripButton2) is enabled, while toolStripButton4, printing and
        /// deleting are disabled. While the flag is set the move comes from the code's own reload
        /// and is ignored.
        /// </summary>
        void PovezivanjeTabelePoslovnihPartnera_PositionChanged(object sender, EventArgs e)
        {
            if (!TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera)
            {
                toolStripButton2.Enabled = true;
                toolStripButton4.Enabled = false;
                stampaCtrlPToolStripMenuItem.Enabled = false;
                brisanjeDeleteToolStripMenuItem.Enabled = false;
                if (PovezivanjeAvansa.Position != -1)
                {
                    uint IDajZaUpdate = 0;

                    try
                    {
                        // The header row is looked up by idZaglavlje in TabelaAvansa itself,
                        // because the binding's filter makes its positions differ from the table's
                        // row indices; if an id occurs twice, the last match is taken.
                        IDajZaUpdate = (uint)((DataRowView)PovezivanjeAvansa.Current)["idZaglavlje"];
                        int redBrojZaUpdate = 0;
                        for (int i = 0; i < TabelaAvansa.Rows.Count; i++)
                        {
                            if ((uint)TabelaAvansa.Rows[i]["idZaglavlje"] == IDajZaUpdate)
                            {
                                redBrojZaUpdate = i;
                            }
                        }

                        TabelaAvansa.Rows[redBrojZaUpdate]["idPoslovniPartner"] = ((DataRowView)PovezivanjeTabelePoslovnihPartnera.Current)["idPoslovniPartner"];
                        // The partner's name goes to the header grid's Kupac cell next to the id
                        // written into the table row.
                        dataGridView1.CurrentRow.Cells["Kupac"].Value = ((DataRowView)PovezivanjeTabelePoslovnihPartnera.Current)["Naziv"];

                    }
                    catch (Exception ex)
                    {
                        ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                    }
                }
            }
        }

        /// <summary>
        /// Any column change in a header row, unless the code is reloading under the flag, enables
        /// both save controls and disables toolStripButton4 and printing.
        /// </summary>
        void TabelaAvansa_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (!TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera)
            {
                toolStripButton2.Enabled = true;
                toolStripButton4.Enabled = false;
                stampaCtrlPToolStripMenuItem.Enabled = false;
                snimiIzmeneCtrlSToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Lets the user pick a partner in the partner form and sets it on the current header. A
        /// new row still being entered in that form is abandoned; otherwise its pending edits are
        /// committed to its binding.
        /// </summary>
        void PronadjiPoslovnogPartnera()
        {
            PoslovniPartneri poslovniPartnerForm = new PoslovniPartneri(Program.ConnectionString,Program.StampatiDatumStampeFuter);
            if (poslovniPartnerForm.ShowDialog() != DialogResult.OK)
                return;

            int i = 0;
            if (poslovniPartnerForm.dataGridView1.CurrentRow != null && poslovniPartnerForm.dataGridView1.CurrentRow.IsNewRow)
                poslovniPartnerForm.dataGridView1.CancelEdit();
            else
            {
                poslovniPartnerForm.dataGridView1.EndEdit();
                poslovniPartnerForm.PovezivanjeTabelePoslovnihPartnera.EndEdit();
            }
            // Nothing changes when that form has no current row or its Naziv is DBNull.
            if (poslovniPartnerForm.dataGridView1.CurrentRow == null || poslovniPartnerForm.dataGridView1.CurrentRow.Cells["Naziv"].Value == DBNull.Value)
                return;
            string NazivKupca = (string)poslovniPartnerForm.dataGridView1.CurrentRow.Cells["Naziv"].Value;

            // The partner table is cleared and refilled from the database under the flag, so the
            // partner position handler does not take the reload for the user's choice.
            TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera = true;
            TabelaPoslovnihPartnera.Clear();
            AdapterTabelePoslovnihPartnera.Fill(TabelaPoslovnihPartnera);

            PovezivanjeTabelePoslovnihPartnera.EndEdit();
            // The partner is found by name, not by id: the first row whose Naziv equals the chosen
            // name is taken, so of two partners with the same name the earlier one wins.
            while (i != PovezivanjeTabelePoslovnihPartnera.Count + 1 && TabelaPoslovnihPartnera.Rows[i]["Naziv"].ToString() != NazivKupca)
                i++;
            PovezivanjeTabelePoslovnihPartnera.Position = i;

            // The current header then gets the partner's id, through the same idZaglavlje scan as
            // in the position handler, and its Kupac cell gets the name; the flag is cleared only
            // after that.
            if (dataGridView1.CurrentRow != null)
            {
                uint IDajZaUpdate = 0;
                try
                {
                    IDajZaUpdate = (uint)((DataRowView)PovezivanjeAvansa.Current)["idZaglavlje"];
                    int redBrojZaUpdate = 0;
                    for (int j = 0; j < TabelaAvansa.Rows.Count; j++)
                    {
                        if ((uint)TabelaAvansa.Rows[j]["idZaglavlje"] == IDajZaUpdate)
                        {
                            redBrojZaUpdate = j;
                        }
                    }

                    TabelaAvansa.Rows[redBrojZaUpdate]["idPoslovniPartner"] = ((DataRowView)PovezivanjeTabelePoslovnihPartnera.Current)["idPoslovniPartner"];
                }
                catch (Exception ex)
                {
                    ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                }

                dataGridView1.CurrentRow.Cells["Kupac"].Value = ((DataRowView)PovezivanjeTabelePoslovnihPartnera.Current)["Naziv"];
            }

            PovezivanjeTabelePoslovnihPartnera.EndEdit();
            TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera = false;

            poslovniPartnerForm.Dispose();
        }

        /// <summary>
        /// Reloads the partner table and selects the partner whose idPoslovniPartner equals
        /// pozicija, without marking the header changed. The scan stops at the first match; with no
        /// match i ends equal to Count.
        /// </summary>
        public void PronadjiKupca(uint pozicija)
        {
            TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera = true;
            TabelaPoslovnihPartnera.Clear();
            AdapterTabelePoslovnihPartnera.Fill(TabelaPoslovnihPartnera);

            PovezivanjeTabelePoslovnihPartnera.EndEdit();
            int i = 0;
            while (i < PovezivanjeTabelePoslovnihPartnera.Count &&
                (uint)TabelaPoslovnihPartnera.Rows[i]["idPoslovniPartner"] != pozicija)
                i++;
            PovezivanjeTabelePoslovnihPartnera.Position = i;
            TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera = false;
        }


        /// <summary>
        /// TrenutnaPozicijaPovezivanja holds the last header position the form accepted, -1 meaning
        /// none; a move onto that same position does nothing.
        /// </summary>
        void PovezivanjeAvansa_PositionChanged(object sender, EventArgs e)
        {
            if (TrenutnaPozicijaPovezivanja == PovezivanjeAvansa.Position)
                return;
            // With unsaved changes in the headers or items, the binding is put back on the old
            // header before UslovOSnimanju runs, so it works on the edited record. That nested
            // move returns at the check above, since the position then equals
            // TrenutnaPozicijaPovezivanja.
            if (TrenutnaPozicijaPovezivanja != -1 && (TabelaStavkiAvansa.GetChanges() != null || TabelaAvansa.GetChanges() != null))
            {
                int i = PovezivanjeAvansa.Position;
                PovezivanjeAvansa.Position = TrenutnaPozicijaPovezivanja;
                // Only when UslovOSnimanju returns true does the form go on to the new header;
                // otherwise it stays on the old one.
                if (UslovOSnimanju())
                {
                    // The accepted position is stored before moving, so the PositionChanged raised
                    // by the next line returns at once.
                    TrenutnaPozicijaPovezivanja = i;
                    PovezivanjeAvansa.Position = i;
                    if (PovezivanjeAvansa.Position != -1)
                        PovezivanjeAvansa.CurrencyManager.Refresh();
                    OsvezavanjePrikaza();
                }
            }
            else
            {
                // Without pending changes the move is just recorded and the display reloaded.
                TrenutnaPozicijaPovezivanja = PovezivanjeAvansa.Position;
                OsvezavanjePrikaza();
            }
        }

        /// <summary>
        /// Sets the header filter and which controls are usable, in one of two modes: normal work,
        /// or linking advances (povezivanjeSaAvansima), where only closed headers are listed and
        /// nothing can be edited.
        /// </summary>
        void SkrivanjePrikazivanjeOpcija()
        {
            TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera = true;
            if (povezivanjeSaAvansima)
            {
                // For linking, the list holds headers with Status true for partner
                // idKupcaZaPovezivanje with a positive Iznos and DatumDokumenta on or before
                // datumKonacne; the # signs make the DataView filter read that value as a date.
                // When links are being removed (BrisanjeVezeSaAvansima), it holds instead the
                // headers with Status true whose idZaglavlje is in the list
                // idZaglavljeZaPovezivanje.
                string stringZaFilter = String.Format("Status AND DatumDokumenta <= #{0}# AND Iznos > 0 AND idPoslovniPartner = {1}", datumKonacne, idKupcaZaPovezivanje);
                if (BrisanjeVezeSaAvansima)
                {
                    string x = String.Format("Status AND idZaglavlje IN ({0})", idZaglavljeZaPovezivanje);
                    // The filter is assigned only when it differs, as each assignment makes the
                    // view rebuild.
                    if (PovezivanjeAvansa.Filter != x) PovezivanjeAvansa.Filter = x;
                }
                else
                    if (PovezivanjeAvansa.Filter != stringZaFilter) PovezivanjeAvansa.Filter = stringZaFilter;
            }
            else if (PovezivanjeAvansa.Filter != null) PovezivanjeAvansa.Filter = null;
            this.TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera = false;
            // With no current header the items are detached and every editing control is disabled.
            if (PovezivanjeAvansa.Position == -1)
            {
                PovezivanjeStavkiAvansa.DataSource = null;
                dataGridView2.AllowUserToAddRows = false;
                toolStripButton3.Enabled = false;
                brisanjeDeleteToolStripMenuItem.Enabled = false;
                stampaCtrlPToolStripMenuItem.Enabled = false;
                toolStripButton8.Enabled = false;
                rabatToolStripMenuItem.Enabled = false;
                toolStripButton9.Enabled = false;
                rasknjiziOtkljucajToolStripMenuItem.Enabled = false;
                toolStripButton1.Enabled = false;
                unosNoveStavkeToolStripMenuItem.Enabled = false;
                KupacComboBox.Enabled = false;
                brojFaktureTextBox.Enabled = false;
                NapomenaDoleTextBox.Enabled = false;
                NapomenaGoreTextBox.Enabled = false;
                NapomenaOPoreskomOslobadjanjuTextBox.Enabled = false;
                OsnovZaFakturisanjeTextBox.Enabled = false;
                dateTimePicker1.Enabled = false;
            }
            else if (!povezivanjeSaAvansima)
            {
                // In normal mode with a header selected the controls are enabled again; the
                // header's Status decides later, in ZakljucavanjeForme or OtkljucavanjeForme,
                // whether its fields are read-only.
                KupacComboBox.Enabled = true;
                brojFaktureTextBox.Enabled = true;
                NapomenaDoleTextBox.Enabled = true;
                NapomenaGoreTextBox.Enabled = true;
                NapomenaOPoreskomOslobadjanjuTextBox.Enabled = true;
                OsnovZaFakturisanjeTextBox.Enabled = true;
                dateTimePicker1.Enabled = true;
                toolStripButton3.Enabled = true;
                toolStripButton8.Enabled = true;
                rabatToolStripMenuItem.Enabled = true;
                toolStripButton9.Enabled = true;
                rasknjiziOtkljucajToolStripMenuItem.Enabled = true;
                toolStripButton1.Enabled = true;
                unosNoveStavkeToolStripMenuItem.Enabled = true;
                brisanjeDeleteToolStripMenuItem.Enabled = true;
            }
            if (povezivanjeSaAvansima)
            {
                // Linking mode disables all editing whatever the position, and several headers can
                // be selected only while links are being removed.
                dataGridView2.AllowUserToAddRows = false;
                toolStripButton3.Enabled = false;
                brisanjeDeleteToolStripMenuItem.Enabled = false;
                stampaCtrlPToolStripMenuItem.Enabled = false;
                toolStripButton8.Enabled = false;
                rabatToolStripMenuItem.Enabled = false;
                toolStripButton9.Enabled = false;
                rasknjiziOtkljucajToolStripMenuItem.Enabled = false;
                toolStripButton1.Enabled = false;
                unosNoveStavkeToolStripMenuItem.Enabled = false;
                KupacComboBox.Enabled = false;
                brojFaktureTextBox.Enabled = false;
                NapomenaDoleTextBox.Enabled = false;
                NapomenaGoreTextBox.Enabled = false;
                NapomenaOPoreskomOslobadjanjuTextBox.Enabled = false;
                OsnovZaFakturisanjeTextBox.Enabled = false;
                dateTimePicker1.Enabled = false;
                dataGridView1.MultiSelect = BrisanjeVezeSaAvansima;
            }
            else dataGridView1.MultiSelect = false;
        }

        /// <summary>
        /// Reloads everything shown for the current header: the PDV table of the print dataset, the
        /// advance link table, the filter and controls, then the items, totals, partner and lock
        /// state. It returns after the filter step when no header is current.
        /// </summary>
        void OsvezavanjePrikaza()
        {
            //poziv mora da bude ovde !!!
            this.pDVTableAdapter.Fill(this.dataSetCRStampe.PDV);
            TabelaVezaAvansa.Clear();
            AdapterTabeleVezaAvansa.Fill(TabelaVezaAvansa);
            SkrivanjePrikazivanjeOpcija();

            if (PovezivanjeAvansa.Current == null)
                return;

            // Item adding is turned on here; the lock step below turns it off again when Status is
            // true.
            dataGridView2.AllowUserToAddRows = true;
            TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera = true;
            TabelaStavkiAvansa.Clear();
            // Only the current header's items are loaded: its idZaglavlje is appended to the text
            // in stavkeAdapterCommand, so that text must end where the id belongs in the query.
            AdapterTabeleStavkiAvansa.SelectCommand.CommandText =
                stavkeAdapterCommand + ((DataRowView)PovezivanjeAvansa.Current)["idZaglavlje"];
            AdapterTabeleStavkiAvansa.Fill(TabelaStavkiAvansa);
            PovezivanjeStavkiAvansa.DataSource = TabelaStavkiAvansa;
            IzracunajSume();
            PronadjiKupca((uint)((DataRowView)PovezivanjeAvansa.Current)["idPoslovniPartner"]);
            // If the header table holds no unsaved change, save is disabled and delete enabled.
            if (TabelaAvansa.GetChanges() == null)
            {
                toolStripButton2.Enabled = false;
                brisanjeDeleteToolStripMenuItem.Enabled = true;
            }

            // Status true locks the form, false unlocks it.
            if ((bool)((DataRowView)PovezivanjeAvansa.Current)["Status"])
                ZakljucavanjeForme();
            else
                OtkljucavanjeForme();
            this.Refresh();
            TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera = false;
        }

        /// <summary>
        /// Totals of the loaded items for the status bar. With an empty table SUM gives DBNull,
        /// Convert.ToDecimal throws on it and the catch sets 0.
        /// </summary>
        void IzracunajSume()
        {
            decimal sumaPDVa, ukupnaSumaSaPDVa, sumaBezPDVa, nepovezaniAvans;

            try
            {
                ukupnaSumaSaPDVa = Convert.ToDecimal(TabelaStavkiAvansa.Compute("SUM(IznosStavkeSaPDV)", ""));
            }
            catch
            {
                ukupnaSumaSaPDVa = 0.0M;
            }
            try
            {
                sumaPDVa = Convert.ToDecimal(TabelaStavkiAvansa.Compute("SUM(IznosPDV)", ""));
            }
            catch
            {
                sumaPDVa = 0.0M;
            }
            try
            {
                sumaBezPDVa = Convert.ToDecimal(TabelaStavkiAvansa.Compute("SUM(IznosStavkeBezPDV)", ""));
            }
            catch
            {
            }
            try
            {
                // The unlinked amount sums only the items with idZaglavlje2 = 0, the value
                // SnimiFakturu gives new items that have none.
                nepovezaniAvans = Convert.ToDecimal(TabelaStavkiAvansa.Compute("SUM(IznosStavkeSaPDV)", "idZaglavlje2 = 0"));
            }
            catch
            {
                nepovezaniAvans = 0.0M;
            }

            // The amount shown for the advance is the VAT-inclusive total, which replaces the net
            // sum computed above; items of 120 and 110 show 230.
            sumaBezPDVa = ukupnaSumaSaPDVa;
            // The format groups thousands and keeps two decimals, e.g. 1234567.5 as 1,234,567.50,
            // with the separators of the current culture.
            statusBarIznosFakture.Text = String.Format("Nepovezani iznos avansa: {0:###,###,##0.00}",
                nepovezaniAvans);

            // The sumaSaPDV label shows the VAT sum and the sumaPDV label the advance amount.
            sumaSaPDV.Text = String.Format("PDV: {0:###,###,##0.00}", sumaPDVa);
            sumaPDV.Text = String.Format("Iznos avansa: {0:###,###,##0.00}", sumaBezPDVa);
        }

        /// <summary>
        /// Makes an open advance editable: header fields writable, items editable on a keystroke or
        /// F2, rows can be added or deleted. Does nothing with no header row selected. The save
        /// menu item starts disabled and TabelaAvansa_ColumnChanged turns it on at the next edit.
        /// </summary>
        void OtkljucavanjeForme()
        {
            if (dataGridView1.CurrentRow == null)
            {
                return;
            }
            dateTimePicker1.Enabled = true;
            KupacComboBox.Enabled = true;
            NapomenaDoleTextBox.ReadOnly = false;
            NapomenaGoreTextBox.ReadOnly = false;
            NapomenaOPoreskomOslobadjanjuTextBox.ReadOnly = false;
            OsnovZaFakturisanjeTextBox.ReadOnly = false;
            brojFaktureTextBox.ReadOnly = false;
            snimiIzmeneCtrlSToolStripMenuItem.Enabled = false;
            dataGridView2.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            dataGridView2.AllowUserToAddRows = true;
            dataGridView2.AllowUserToDeleteRows = true;
        }

        /// <summary>
        /// Makes the advance read-only. EditProgrammatically still lets code call BeginEdit, which
        /// is why the double-click search checks Status itself.
        /// </summary>
        void ZakljucavanjeForme()
        {
            if (dataGridView1.CurrentRow == null)
            {
                return;
            }
            dateTimePicker1.Enabled = false;
            KupacComboBox.Enabled = false;
            NapomenaDoleTextBox.ReadOnly = true;
            NapomenaGoreTextBox.ReadOnly = true;
            NapomenaOPoreskomOslobadjanjuTextBox.ReadOnly = true;
            OsnovZaFakturisanjeTextBox.ReadOnly = true;
            brojFaktureTextBox.ReadOnly = true;
            snimiIzmeneCtrlSToolStripMenuItem.Enabled = false;
            dataGridView2.EditMode = DataGridViewEditMode.EditProgrammatically;
            dataGridView2.AllowUserToAddRows = false;
            dataGridView2.AllowUserToDeleteRows = false;
        }

        /// <summary>
        /// Shows Program.DatumKnjizenja as day, month and year separated by dots, with a two-digit
        /// day and month and a four-digit year.
        /// </summary>
        void timerDatum_Tick(object sender, EventArgs e)
        {
            statusBarDatum.Text = "Datum knjiženja: " + Program.DatumKnjizenja.ToString("dd.MM.yyyy");
        }

        #endregion

        #region Funkcije koje se odnose na kreiranje, snimanje, brisanje i stampu faktura VP

        /// <summary>
        /// Creates a new advance header and writes it to the database at once, before any items
        /// exist. UslovOSnimanju runs first, and a false result aborts.
        /// </summary>
        void NovaFaktura()
        {

            if(!UslovOSnimanju())
                return;
            TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera = true;

            // The filter is cleared so the new row shows in the grid and can be found below.
            PovezivanjeAvansa.Filter = "";
            int idGodina;
            // The new number comes from FunkcijeBaze.NoviBrojFakture, given OZNAKA_U_ZAGLAVLJU,
            // the number now in the box and the warehouse code.
            string noviBrojFakture = FunkcijeBaze.NoviBrojFakture(Program.ConnectionString, OZNAKA_U_ZAGLAVLJU, brojFaktureTextBox.Text, false,
                Program.SifraMagacina, out idGodina);
            // The values fill the header columns by position, so their order and types must follow
            // TabelaAvansa's columns; the list holds 4U, and PronadjiKupca(4) below selects the
            // partner with id 4.
            TabelaAvansa.Rows.Add(new object[] { noviBrojFakture, DateTime.Now, 0, 4U, 0, DateTime.Now, "", 0d, "", "", "", 0d,
         DateTime.Now, "",0,0, Program.SifraMagacina });

            try
            {
                PovezivanjeAvansa.EndEdit();
                // The insert goes straight through the header adapter and the row is then accepted
                // as unchanged; on failure RejectChanges drops the added row again.
                AdapterTabeleAvansa.Update(TabelaAvansa);
                TabelaAvansa.AcceptChanges();
            }
            catch (Exception ex)
            {
                ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                MessageBox.Show("Nemogu kreirati novi avans!", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Error);
                TabelaAvansa.RejectChanges();
            }

            // The grid row carrying the new number is made current, so the form moves to the new
            // header.
            foreach (DataGridViewRow red in dataGridView1.Rows)
            {
                if ((string)red.Cells["BrojKalkulacijeFakture"].Value == noviBrojFakture)
                {
                    dataGridView1.CurrentCell = red.Cells["BrojKalkulacijeFakture"];
                    break;
                }
            }
            PronadjiKupca(4);
            KupacComboBox.Select();
            TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera = false;
            PovezivanjeAvansa.EndEdit();
            OsvezavanjePrikaza();
            // The header was just saved, so save is off; printing and toolStripButton4 stay off
            // and deleting is on.
            toolStripButton2.Enabled = false;
            toolStripButton4.Enabled = false;
            stampaCtrlPToolStripMenuItem.Enabled = false;
            brisanjeDeleteToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Deletes the current item after confirmation, only when items exist and the grid allows
        /// adding rows, which is false for a locked advance, in linking mode and with no header.
        /// The new-item row is never deleted. The delete is only marked in TabelaStavkiAvansa and
        /// reaches the database with the next SnimiFakturu, which is why the save controls are
        /// turned on.
        /// </summary>
        void ObrisiStavkuFakture()
        {
            DeleteDialog dd = new DeleteDialog();
            if (dd.ShowDialog() == DialogResult.Yes && TabelaStavkiAvansa.Rows.Count != 0
                && dataGridView2.AllowUserToAddRows)
            {
                try
                {
                    if (dataGridView2.CurrentRow != null && !dataGridView2.CurrentRow.IsNewRow)
                        ((DataRowView)dataGridView2.CurrentRow.DataBoundItem).Delete();
                    toolStripButton2.Enabled = true;
                    snimiIzmeneCtrlSToolStripMenuItem.Enabled = true;
                    toolStripButton4.Enabled = false;
                    stampaCtrlPToolStripMenuItem.Enabled = false;

                }
                catch (Exception ex)
                {
                    ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                    MessageBox.Show("Došlo je do greške pri brisanju avansa:" + Environment.NewLine + ex.Message, "Upozorenje",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Deletes the current header after confirmation, but only if it has no items: with items
        /// the throw leads to the catch, which then shows the message asking for the items to be
        /// deleted first.
        /// </summary>
        void ObrisiFakturu()
        {
            DeleteDialog dd = new DeleteDialog();
            if (dd.ShowDialog() == DialogResult.Yes)
            {
                try
                {
                    this.TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera = true;
                    if (this.dataGridView1.CurrentRow != null)
                    {
                        try
                        {
                            if (TabelaStavkiAvansa.Rows.Count > 0)
                                throw new Exception();
                            // No row was accepted while the deleted one is pending, so the move
                            // off it asks nothing.
                            TrenutnaPozicijaPovezivanja = -1;
                            ((DataRowView)dataGridView1.CurrentRow.DataBoundItem).Delete();
                            // Only rows in the Deleted state are sent to the database, so other
                            // pending header edits are not written here; AcceptChanges afterwards
                            // marks every row of TabelaAvansa unchanged.
                            AdapterTabeleAvansa.Update(this.TabelaAvansa.Select("", "", DataViewRowState.Deleted));
                            TabelaAvansa.AcceptChanges();
                        }
                        catch (Exception ex)
                        {
                            ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                            if (TabelaStavkiAvansa.Rows.Count > 0)
                                MessageBox.Show("Prvo morate obrisati stavke avansa !", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            else
                                MessageBox.Show("Došlo je do greške prilikom brisanja", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure outside the inner try clears the flag and rejects all header
                    // changes.
                    ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                    this.TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera = false;
                    this.TabelaAvansa.RejectChanges();
                    MessageBox.Show("Doslo je do greske prilikom kreiranja novog avansa!", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    // Whatever happened, the position reached now is recorded as accepted and the
                    // view reloaded.
                    TrenutnaPozicijaPovezivanja = PovezivanjeAvansa.Position;
                    OsvezavanjePrikaza();
                }
            }
        }

        /// <summary>
        /// Saves the current header and all item changes, returning true on success. It stops with
        /// a message when the selected partner's Naziv is empty or any item cell carries an error.
        /// </summary>
        bool SnimiFakturu()
        {
            bool uspesnost = false;

            if ((string)((DataRowView)PovezivanjeTabelePoslovnihPartnera.Current)["Naziv"] == "")
            {
                MessageBox.Show("Niste promenili poslovnog partnera." + Environment.NewLine + Environment.NewLine +
                "Nemogu snimiti sa praznim poslovnim partnerom.", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return uspesnost;
            }

            // Open edits are committed first; when the current item row is the new-item row its
            // edit is cancelled instead, so it does not become an empty item.
            if (dataGridView2.CurrentRow != null && dataGridView2.CurrentRow.IsNewRow)
            {
                dataGridView2.CancelEdit();
                this.dataGridView1.EndEdit();
                this.PovezivanjeAvansa.EndEdit();
            }
            else
            {
                this.dataGridView1.EndEdit();
                this.dataGridView2.EndEdit();
                this.PovezivanjeAvansa.EndEdit();
                this.PovezivanjeStavkiAvansa.EndEdit();
            }


            // Every real item must have a name, and an empty one gets an error text. An error text
            // on any cell, including one left from earlier or on the new-item row, stops the save
            // and the cell is made current.
            foreach (DataGridViewRow red in dataGridView2.Rows)
            {
                foreach (DataGridViewCell polje in red.Cells)
                {
                    if (!red.IsNewRow)
                    {
                        if (polje.ColumnIndex == dataGridView2.Columns["NazivStavkeAvansa"].Index)
                        {
                            if (polje.Value is DBNull || polje.Value == null || (string)polje.Value == String.Empty)
                            {
                                polje.ErrorText = "Naziv stavke ne moze biti prazan!";
                            }
                        }
                    }
                    if (polje.ErrorText != String.Empty)
                    {
                        MessageBox.Show("Nemogu snimiti promene, imate greške u tabeli!", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        dataGridView2.CurrentCell = polje;
                        return false;
                    }
                }
            }

            // Header and items are written in one transaction on con2, which therefore has to be
            // the connection of every adapter command that gets the transaction below; finally
            // closes it again.
            if (con2.State == ConnectionState.Closed) con2.Open();
            MySqlTransaction TransakcijaSnimanja = con2.BeginTransaction();
            try
            {
                // The header's Iznos becomes the sum of the items' VAT-inclusive amounts, 0.00
                // when there are none, since SUM then gives DBNull. The position handler is
                // detached around that write so a move raised by it does not run the save prompt.
                object oKolicina = TabelaStavkiAvansa.Compute("SUM(IznosStavkeSaPDV)", "");
                UInt32 salji = (UInt32)((DataRowView)PovezivanjeAvansa.Current)["idZaglavlje"];
                PovezivanjeAvansa.PositionChanged -= PovezivanjeAvansa_PositionChanged;
                ((DataRowView)PovezivanjeAvansa.Current)["Iznos"] = oKolicina is decimal ? (decimal)oKolicina : 0.00M;
                PovezivanjeAvansa.PositionChanged += PovezivanjeAvansa_PositionChanged;
                AdapterTabeleAvansa.UpdateCommand.Transaction = TransakcijaSnimanja;
                AdapterTabeleAvansa.DeleteCommand.Transaction = TransakcijaSnimanja;
                AdapterTabeleAvansa.InsertCommand.Transaction = TransakcijaSnimanja;
                AdapterTabeleAvansa.Update(this.TabelaAvansa);
                // Headers are saved before items. New items get the current header's id, read
                // before the update, and idZaglavlje2 = 0 when empty, which IzracunajSume counts
                // as unlinked.
                foreach (DataRow red in TabelaStavkiAvansa.Select("", "", DataViewRowState.Added))
                {
                    red["idZaglavlje"] = salji;
                    if (red["idZaglavlje2"] is DBNull) red["idZaglavlje2"] = 0U;
                }
                AdapterTabeleStavkiAvansa.UpdateCommand.Transaction = TransakcijaSnimanja;
                AdapterTabeleStavkiAvansa.InsertCommand.Transaction = TransakcijaSnimanja;
                AdapterTabeleStavkiAvansa.DeleteCommand.Transaction = TransakcijaSnimanja;

                AdapterTabeleStavkiAvansa.Update(this.TabelaStavkiAvansa);

                // The commit comes only after both updates succeed; any exception before it rolls
                // back both.
                TransakcijaSnimanja.Commit();


                this.toolStripButton2.Enabled = false;
                brisanjeDeleteToolStripMenuItem.Enabled = true;
                this.toolStripButton3.Enabled = true;
                this.snimiIzmeneCtrlSToolStripMenuItem.Enabled = false;
                OsvezavanjePrikaza();
                uspesnost = true;
            }
            catch (Exception ex)
            {
                ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                MessageBox.Show("Nemogu snimiti promene!", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Error);
                TransakcijaSnimanja.Rollback();
                uspesnost = false;
            }
            finally
            {
                if (con2.State != ConnectionState.Closed) con2.Close();
            }

            // Rows.Count - 2 is the last real item, as the last row is the new-item row; this
            // holds only while adding rows is allowed.
            if (dataGridView2.Rows.Count >= 2)
                dataGridView2.CurrentCell = dataGridView2.Rows[dataGridView2.Rows.Count - 2].Cells["NazivStavkeAvansa"];
            return uspesnost;
        }
        #endregion
    }
}
