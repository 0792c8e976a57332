/*
 * Checks grid edits on line items against the database, tracks header edits to switch menu
 * commands on and off, and builds autocomplete lists for the note fields. When a price or quantity
 * cell is edited, the row's price or stock is read from the roba table, and the configured
 * reaction is applied: nothing, a warning, or undoing the change. Each header-field handler
 * compares its control with the bound current row and, on a difference, calls omoguciMenije. Each
 * menu item's EnabledChanged handler copies its state to a matching toolbar button. A background
 * worker collects note texts from TabelaOtpremnica off the UI thread, and its completion handler
 * assigns them to the text boxes.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.NorrevexUtil;

#endregion

namespace RMPCSharpMySql.Veleprodaja
{
    public partial class Otpremnica : Form
    {
        /// <summary>
        /// Header rows are reached through PovezivanjeOtpremnica and TabelaOtpremnica, and line
        /// items through PovezivanjeStavkiOtpremnica and TabelaStavkiOtpremnica.
        /// </summary>
        protected BindingSource PovezivanjeOtpremnica;
        protected BindingSource PovezivanjeStavkiOtpremnica;
        protected DataTable TabelaOtpremnica;
        protected DataTable TabelaStavkiOtpremnica;
        /// <summary>
        /// One connection is shared by every check here: each opens it only if it is closed and
        /// closes it again in a finally block.
        /// </summary>
        protected MySqlConnection conn;
        private PozicioniranjeProzora pozicija;
        private FormWindowState PrethodnoStanje;
        /// <summary>
        /// A document and item id waiting for SkociNaDokumentIRobu; zero means no jump for that
        /// level.
        /// </summary>
        private uint IDZaglavlje, IDRobe;
        private IContainer components;
        private ToolStripMenuItem unosNoveStavkeToolStripMenuItem;
        private ToolStripMenuItem snimiIzmeneCtrlSToolStripMenuItem;
        private ToolStripMenuItem brisanjeDeleteToolStripMenuItem;
        private ToolStripMenuItem stampaCtrlPToolStripMenuItem;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton9;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton4;
        private TextBox NapomenaGoreTextBox;
        private TextBox OsnovZaFakturisanjeTextBox;
        private TextBox NapomenaOPoreskomOslobadjanjuTextBox;
        private ComboBox KupacComboBox;
        private TextBox NapomenaDoleTextBox;
        protected DataGridView dataGridView2;
        private DataGridViewTextBoxColumn BrojKalkulacijeFakture;
        private DataGridViewTextBoxColumn DatumDokumenta;
        private ToolStripMenuItem rasknjiziOtkljucajToolStripMenuItem;
        private DataGridViewCheckBoxColumn ZaFakturu;
        private DataGridViewTextBoxColumn idRoba;
        private DataGridViewTextBoxColumn Kolicina;
        private DataGridViewTextBoxColumn ProdajnaCena;

        /// <summary>
        /// Runs after any line-item cell edit; only the ProdajnaCena and Kolicina columns trigger
        /// database checks, and each check has its own try/finally around the shared connection.
        /// </summary>
        private void dataGridView2_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Editing any column other than ZaFakturu makes that checkbox column editable again.
            if (e.ColumnIndex != dataGridView2.Columns["ZaFakturu"].Index &&
                (dataGridView2.Columns["ZaFakturu"] != null))
                dataGridView2.Columns["ZaFakturu"].ReadOnly = false;

            // With no current item row there is nothing to check.
            if (PovezivanjeStavkiOtpremnica.Current == null)
                return;

            // The item id is concatenated into a DataTable.Select filter, and the first match
            // ordered by idStavke decides whether the row is a service.
            var idRoba = ((DataGridView) sender).CurrentRow.Cells["idRoba"].Value.ToString();
            var DaLiJeCurrentUsluga =
                Program.BezbedanBool(
                    TabelaStavkiOtpremnica.Select("idRoba = " + idRoba, "idStavke")[0]["Usluga"]);

            // Services and goods each have their own configured reaction to a unit-price change.
            var ReagovanjeNaPromenuJedinicneCene = DaLiJeCurrentUsluga
                ? Program.ReagovanjaNaPromeneProdajneCeneUsluga
                : Program.ReagovanjaNaPromeneProdajneCene;

            if ((e.ColumnIndex == dataGridView2.Columns["ProdajnaCena"].Index) &&
                (ReagovanjeNaPromenuJedinicneCene != ProdajneCeneKolicine.Nista))
            {
                // The new price is read from the bound row, so it is the value committed by the
                // edit.
                var NovaJednicnaCena = ((DataRowView) PovezivanjeStavkiOtpremnica.Current)["ProdajnaCena"];
                var ProdajnaCenaIzSifrarnika = 0.00M;

                try
                {
                    if (conn.State == ConnectionState.Closed)
                        conn.Open();

                    MySqlCommand comm = new MySqlCommand("", conn);

                    // The Maloprodaja and Ugostitelj modules compare against MaloProdajnaCena, all
                    // others against ProdajnaCena; COALESCE turns a null price into 0.
                    if (DaLijeModul.Maloprodaja() || DaLijeModul.Ugostitelj())
                        comm.CommandText = "SELECT COALESCE(MaloProdajnaCena,0) FROM roba where idRoba=@idRoba";
                    else
                        comm.CommandText = "SELECT COALESCE(ProdajnaCena,0) FROM roba where idRoba=@idRoba";

                    comm.Parameters.AddWithValue("@idRoba", idRoba);

                    ProdajnaCenaIzSifrarnika = (decimal) comm.ExecuteScalar();

                    // Example: price list 100.00, entered 95.00. Upozoriti only warns and keeps
                    // 95.00; any other non-Nista setting writes 100.00 back into the row.
                    if (ProdajnaCenaIzSifrarnika != (decimal) NovaJednicnaCena)
                    {
                        if (ReagovanjeNaPromenuJedinicneCene == ProdajneCeneKolicine.Upozoriti)
                            MessageBox.Show("Promenili ste prodajnu cenu",
                                "Upozorenje",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                        else
                            ((DataRowView) PovezivanjeStavkiOtpremnica.Current)["ProdajnaCena"] =
                                ProdajnaCenaIzSifrarnika;
                    }
                }
                catch (Exception ex)
                {
                    // Failures are only logged; the edited value stays in the row.
                    ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                }
                finally
                {
                    if (conn.State != ConnectionState.Closed)
                        conn.Close();
                }
            }

            // The quantity check uses one reaction setting for all items, but the comparison below
            // skips services.
            if ((e.ColumnIndex == dataGridView2.Columns["Kolicina"].Index) &&
                (Program.ReagovanjaNaPromeneKolicine != ProdajneCeneKolicine.Nista))
            {
                var NovaKolicina = ((DataRowView) PovezivanjeStavkiOtpremnica.Current)["Kolicina"];
                var KolicinaNaZalihama = 0.00M;

                try
                {
                    if (conn.State == ConnectionState.Closed)
                        conn.Open();

                    // Program.KolicinaNaZalihama is inserted as the SELECT expression; the roba
                    // table is aliased r so that expression can refer to it.
                    var Komanda =
                        "SELECT " + Program.KolicinaNaZalihama + " FROM roba r WHERE idRoba=@idRoba";
                    var comm = new MySqlCommand(Komanda, conn);
                    comm.Parameters.AddWithValue("@idRoba", idRoba);

                    // The scalar is cast straight to decimal, so the expression must produce a
                    // decimal value.
                    KolicinaNaZalihama = (decimal) comm.ExecuteScalar();

                    // Example: 10 in stock, new quantity 12. The shortage shown is 10 - 12 = -2.00
                    // under Upozoriti, or -2.000 when blocking.
                    if ((KolicinaNaZalihama < (decimal) NovaKolicina) && !DaLiJeCurrentUsluga)
                    {
                        if (Program.ReagovanjaNaPromeneKolicine == ProdajneCeneKolicine.Upozoriti)
                            MessageBox.Show("Količina je prešla u minus" + Environment.NewLine +
                                            Environment.NewLine + $"Trenutno na zalihama: {KolicinaNaZalihama - (decimal)NovaKolicina:###,###,##0.00}",
                                "Upozorenje",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                        else
                        {
                            // In blocking mode the quantity cell is reset to 0 before the message.
                            // The message still uses the earlier NovaKolicina, so it shows the
                            // shortage that was entered.
                            dataGridView2.CurrentRow.Cells["Kolicina"].Value = 0.00M;
                            MessageBox.Show("Ne možete ići u minus!" + Environment.NewLine + Environment.NewLine + $"Trenutno na zalihama: {KolicinaNaZalihama - (decimal)NovaKolicina:###,###,##0.000}",
                                "Upozorenje",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logged like the price check; the quantity is left as it was.
                    ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                }
                finally
                {
                    if (conn.State != ConnectionState.Closed)
                        conn.Close();
                }
            }
        }

        /// <summary>
        /// When the window leaves the maximized state, its stored position is read back and
        /// applied. PrethodnoStanje remembers the state for the next size change.
        /// </summary>
        private void Otpremnica_SizeChanged(object sender, EventArgs e)
        {
            if (PrethodnoStanje == FormWindowState.Maximized)
                pozicija.ProcitajStanjeProzoraPozicija(this);

            PrethodnoStanje = WindowState;
        }

        /// <summary>
        /// Each argument drives one menu item: 0 disables it, 1 enables it, and 2 or more leaves it
        /// unchanged. The EnabledChanged handlers below then update the toolbar buttons.
        /// </summary>
        private void omoguciMenije(byte unosStavke, byte snimanje, byte brisanje, byte rasknjizavanje,
            byte stampanje)
        {
            if (unosStavke < 2) unosNoveStavkeToolStripMenuItem.Enabled = Convert.ToBoolean(unosStavke);

            if (snimanje < 2) snimiIzmeneCtrlSToolStripMenuItem.Enabled = Convert.ToBoolean(snimanje);

            if (brisanje < 2) brisanjeDeleteToolStripMenuItem.Enabled = Convert.ToBoolean(brisanje);

            if (rasknjizavanje < 2) rasknjiziOtkljucajToolStripMenuItem.Enabled = Convert.ToBoolean(rasknjizavanje);

            if (stampanje < 2) stampaCtrlPToolStripMenuItem.Enabled = Convert.ToBoolean(stampanje);
        }

        private void omoguciMenije()
        {
            // Default state: entry, save and delete are enabled; unlock and print are disabled.
            omoguciMenije(1, 1, 1, 0, 0);
        }

        /// <summary>
        /// Each EnabledChanged handler keeps one toolbar button in step with its menu item, so code
        /// only needs to set the menu items.
        /// </summary>
        private void snimiIzmeneCtrlSToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            toolStripButton2.Enabled = ((ToolStripMenuItem) sender).Enabled;
        }

        private void brisanjeDeleteToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            toolStripButton3.Enabled = ((ToolStripMenuItem) sender).Enabled;
        }

        private void stampaCtrlPToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            toolStripButton4.Enabled = ((ToolStripMenuItem) sender).Enabled;
        }

        private void rasknjiziOtkljucajToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            toolStripButton9.Enabled = ((ToolStripMenuItem) sender).Enabled;
        }

        private void unosNoveStavkeToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            toolStripButton1.Enabled = ((ToolStripMenuItem) sender).Enabled;
        }


        /// <summary>
        /// Each header handler follows one pattern: Position -1 means no current row, so nothing
        /// happens. A value that differs from the bound row enables save and disables print, and
        /// leaves the other commands as they are.
        /// </summary>
        private void brojFaktureTextBox_TextChanged(object sender, EventArgs e)
        {
            if (PovezivanjeOtpremnica.Position == -1)
                return;

            // Compared as references of the casted column value with the text; a null column would
            // differ from any text.
            if ((string) ((DataRowView) PovezivanjeOtpremnica.Current)["BrojKalkulacijeFakture"] !=
                ((TextBox) sender).Text)
                omoguciMenije(2, 1, 2, 2, 0);
        }

        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            if (PovezivanjeOtpremnica.Position == -1)
                return;

            // DateTime comparison is exact, so a difference only in time of day also counts as a
            // change.
            if ((DateTime) ((DataRowView) PovezivanjeOtpremnica.Current)["DatumDokumenta"] !=
                ((DateTimePicker) sender).Value)
                omoguciMenije(2, 1, 2, 2, 0);
        }

        private void dateTimePicker2_ValueChanged(object sender, EventArgs e)
        {
            if (PovezivanjeOtpremnica.Position == -1)
                return;

            if ((DateTime) ((DataRowView) PovezivanjeOtpremnica.Current)["DatumPrometaDobara"] !=
                ((DateTimePicker) sender).Value)
                omoguciMenije(2, 1, 2, 2, 0);
        }

        private void dateTimePicker3_ValueChanged(object sender, EventArgs e)
        {
            if (PovezivanjeOtpremnica.Position == -1)
                return;

            if ((DateTime) ((DataRowView) PovezivanjeOtpremnica.Current)["DatumValute"] !=
                ((DateTimePicker) sender).Value)
                omoguciMenije(2, 1, 2, 2, 0);
        }

        private void NapomenaOPoreskomOslobadjanjuTextBox_TextChanged(object sender, EventArgs e)
        {
            if (PovezivanjeOtpremnica.Position == -1)
                return;

            if ((string) ((DataRowView) PovezivanjeOtpremnica.Current)["NapomenaPDV"] !=
                ((TextBox) sender).Text)
                omoguciMenije(2, 1, 2, 2, 0);
        }

        private void OsnovZaFakturisanjeTextBox_TextChanged(object sender, EventArgs e)
        {
            if (PovezivanjeOtpremnica.Position == -1)
                return;

            if ((string) ((DataRowView) PovezivanjeOtpremnica.Current)["OsnovZaFakturisanje"] !=
                ((TextBox) sender).Text)
                omoguciMenije(2, 1, 2, 2, 0);
        }

        private void NapomenaGoreTextBox_TextChanged(object sender, EventArgs e)
        {
            if (PovezivanjeOtpremnica.Position == -1)
                return;

            if ((string) ((DataRowView) PovezivanjeOtpremnica.Current)["NapomenaGore"] !=
                ((TextBox) sender).Text)
                omoguciMenije(2, 1, 2, 2, 0);
        }

        private void NapomenaDoleTextBox_TextChanged(object sender, EventArgs e)
        {
            if (PovezivanjeOtpremnica.Position == -1)
                return;

            if ((string) ((DataRowView) PovezivanjeOtpremnica.Current)["NapomenaDole"] !=
                ((TextBox) sender).Text)
                omoguciMenije(2, 1, 2, 2, 0);
        }

        /// <summary>
        /// Runs on the worker thread. It only reads TabelaOtpremnica and builds new collections,
        /// and leaves control access to the completion handler.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            var NapomenaDole = new AutoCompleteStringCollection();
            var NapomenaGore = new AutoCompleteStringCollection();
            var OsnovZaFakturisanje = new AutoCompleteStringCollection();
            var NapomenaPDV = new AutoCompleteStringCollection();

            // Every header row adds each of its four notes, duplicates included.
            foreach (DataRow red in TabelaOtpremnica.Rows)
            {
                NapomenaDole.Add((string) red["NapomenaDole"]);
                NapomenaGore.Add((string) red["NapomenaGore"]);
                OsnovZaFakturisanje.Add((string) red["OsnovZaFakturisanje"]);
                NapomenaPDV.Add((string) red["NapomenaPDV"]);
            }

            // The array order is the contract with the completion handler: down note, top note,
            // invoicing basis, tax note.
            e.Result = new object[] {NapomenaDole, NapomenaGore, OsnovZaFakturisanje, NapomenaPDV};
        }

        /// <summary>
        /// Assigns the collections by the index order set in DoWork.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            NapomenaDoleTextBox.AutoCompleteCustomSource = (AutoCompleteStringCollection) ((object[]) e.Result)[0];
            NapomenaGoreTextBox.AutoCompleteCustomSource = (AutoCompleteStringCollection) ((object[]) e.Result)[1];
            OsnovZaFakturisanjeTextBox.AutoCompleteCustomSource =
                (AutoCompleteStringCollection) ((object[]) e.Result)[2];
            NapomenaOPoreskomOslobadjanjuTextBox.AutoCompleteCustomSource =
                (AutoCompleteStringCollection) ((object[]) e.Result)[3];
        }

        /// <summary>
        /// Partner lookup only runs while the customer combo box is enabled, so a disabled header
        /// cannot be changed this way.
        /// </summary>
        private void poslovniPartneri_Click(object sender, EventArgs e)
        {
            if (!KupacComboBox.Enabled)
                return;

            PronadjiPoslovnogPartnera();
        }

        private void KupacComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves focus to the next control, then EndEdit commits the pending header edit
            // to the bound row.
            if (e.KeyData == Keys.Enter)
            {
                this.SelectNextControl((Control) sender, true, true, true, true);
                PovezivanjeOtpremnica.EndEdit();
            }
        }

        private void NorrevexWeb_Click(object sender, EventArgs e)
        {
            Program.PozoviWebStranicu(Pomoc_na_internetu.Veleprodaja.Otpremnica);
        }

        /// <summary>
        /// Only stores the ids; the jump happens when the parameterless SkociNaDokumentIRobu runs.
        /// </summary>
        public void PostaviDokumentIRobu(uint idZaglavlje, uint idRobe)
        {
            IDZaglavlje = idZaglavlje;
            IDRobe = idRobe;
        }

        private void SkociNaDokumentIRobu()
        {
            // The ids are cleared after use, so a stored jump is performed once.
            SkociNaDokumentIRobu(IDZaglavlje, IDRobe);
            IDZaglavlje = 0;
            IDRobe = 0;
        }

        /// <summary>
        /// The header is positioned first, then the item, because the item search runs in the item
        /// binding that belongs to the selected header.
        /// </summary>
        private void SkociNaDokumentIRobu(uint IDZaglavlje, uint IDRobe)
        {
            if (IDZaglavlje > 0)
                PovezivanjeOtpremnica.Position = PovezivanjeOtpremnica.Find("idZaglavlje", IDZaglavlje);

            if (IDRobe > 0)
                PovezivanjeStavkiOtpremnica.Position = PovezivanjeStavkiOtpremnica.Find("idRoba", IDRobe);
        }

        /// <summary>
        /// Handling DataError with an empty body keeps the grid from showing its default error
        /// dialog.
        /// </summary>
        private void dataGridView2_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Suppress the error dialog and handle the error silently
        }

        /// <summary>
        /// Disposes designer components only on an explicit dispose, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
