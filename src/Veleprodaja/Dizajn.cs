using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace RMPCSharpMySql.Veleprodaja
{
    /// <summary>
    /// Building blocks of the wholesale documents' designer parts.
    /// </summary>
    internal static class Dizajn
    {
        /// <summary>
        /// A text column bound to the data column of its name (Mono's grid binds a column only by
        /// the name it has when the data source is set); a format (e.g. "N2") also right-aligns it.
        /// </summary>
        public static DataGridViewTextBoxColumn Kolona(string ime, string naslov, int sirina, string format, bool samoCitanje)
        {
            return Kolona(ime, ime, naslov, sirina, format, samoCitanje);
        }

        /// <summary>
        /// A text column named ime bound to the data column podatak.
        /// </summary>
        public static DataGridViewTextBoxColumn Kolona(string ime, string podatak, string naslov, int sirina, string format, bool samoCitanje)
        {
            DataGridViewTextBoxColumn kolona = new DataGridViewTextBoxColumn();
            kolona.Name = ime;
            kolona.DataPropertyName = podatak;
            kolona.HeaderText = naslov;
            kolona.Width = sirina;
            kolona.ReadOnly = samoCitanje;
            if (format != null)
            {
                kolona.DefaultCellStyle.Format = format;
                kolona.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            return kolona;
        }

        /// <summary>
        /// Binds the grid's columns to data columns of other names: pairs of column, data column.
        /// </summary>
        public static void Podaci(DataGridView grid, params string[] parovi)
        {
            for (int i = 0; i < parovi.Length; i += 2)
                grid.Columns[parovi[i]].DataPropertyName = parovi[i + 1];
        }

        /// <summary>
        /// Binds a grid column to another data column, rebinding the grid so that Mono's grid
        /// follows the change.
        /// </summary>
        public static void Povezi(DataGridView grid, string kolona, string podatak)
        {
            if (grid.Columns[kolona].DataPropertyName == podatak)
                return;
            object izvor = grid.DataSource;
            grid.DataSource = null;
            grid.Columns[kolona].DataPropertyName = podatak;
            grid.DataSource = izvor;
        }

        public static DataGridViewCheckBoxColumn Kvacica(string ime, string naslov, int sirina, bool samoCitanje)
        {
            DataGridViewCheckBoxColumn kolona = new DataGridViewCheckBoxColumn();
            kolona.Name = kolona.DataPropertyName = ime;
            kolona.HeaderText = naslov;
            kolona.Width = sirina;
            kolona.ReadOnly = samoCitanje;
            return kolona;
        }

        /// <summary>
        /// A grid that is bound by the form's load: no generated columns. It offers no new row:
        /// lines are added as data rows by the form's "Nova stavka" (Mono's grid loses what is
        /// typed into its new row of a bound list).
        /// </summary>
        public static void Grid(DataGridView grid, string ime, params DataGridViewColumn[] kolone)
        {
            grid.Width = 400;
            grid.Name = ime;
            grid.AutoGenerateColumns = false;
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToAddRows = false;
            grid.RowHeadersWidth = 24;
            grid.Columns.AddRange(kolone);
        }

        public static ToolStripMenuItem Stavka(string ime, string tekst, Keys precica, EventHandler klik)
        {
            ToolStripMenuItem stavka = new ToolStripMenuItem(tekst);
            stavka.Name = ime;
            stavka.ShortcutKeys = precica;
            if (klik != null)
                stavka.Click += klik;
            return stavka;
        }

        public static ToolStripButton Taster(string ime, string tekst, EventHandler klik)
        {
            ToolStripButton taster = new ToolStripButton(tekst);
            taster.Name = ime;
            taster.DisplayStyle = ToolStripItemDisplayStyle.Text;
            if (klik != null)
                taster.Click += klik;
            return taster;
        }

        /// <summary>
        /// Mono's bound text box writes its unchanged text back when it is validated, which marks
        /// the row modified: a row whose values are all back to the stored ones is unchanged.
        /// </summary>
        public static void BezLaznihIzmena(params DataTable[] tabele)
        {
            foreach (DataTable tabela in tabele)
                tabela.RowChanged += (s, e) =>
                {
                    if (e.Action != DataRowAction.Change || e.Row.RowState != DataRowState.Modified)
                        return;
                    foreach (DataColumn kolona in e.Row.Table.Columns)
                        if (kolona.Expression.Length == 0 && !e.Row[kolona, DataRowVersion.Original].Equals(e.Row[kolona]))
                            return;
                    e.Row.AcceptChanges();
                };
        }

        /// <summary>
        /// Mono's grid bound through a relation keeps an edited cell's value in the cell and does
        /// not write it into the line: this writes it there, before the grid's other handlers of
        /// the change run, and shows the line's values again once the edit's handlers are done
        /// (they may set it otherwise).
        /// </summary>
        public static void UpisujUStavke(DataGridView grid)
        {
            grid.CellEndEdit += (s, e) =>
            {
                if (e.RowIndex < 0 || e.RowIndex >= grid.Rows.Count || !(grid.Rows[e.RowIndex].DataBoundItem is DataRowView))
                    return;
                DataRowView stavka = (DataRowView)grid.Rows[e.RowIndex].DataBoundItem;
                foreach (DataGridViewCell celija in grid.Rows[e.RowIndex].Cells)
                {
                    string podatak = celija.OwningColumn.DataPropertyName;
                    if (podatak.Length > 0 && stavka.Row.Table.Columns.Contains(podatak) && Convert.ToString(celija.Value) != Convert.ToString(stavka[podatak]))
                        celija.Value = stavka[podatak];
                }
            };
            grid.CellValueChanged += (s, e) =>
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0 || !(grid.Rows[e.RowIndex].DataBoundItem is DataRowView))
                    return;
                DataRowView stavka = (DataRowView)grid.Rows[e.RowIndex].DataBoundItem;
                string podatak = grid.Columns[e.ColumnIndex].DataPropertyName;
                if (podatak.Length == 0 || !stavka.Row.Table.Columns.Contains(podatak) || stavka.Row.Table.Columns[podatak].ReadOnly)
                    return;
                object vrednost = grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                vrednost = vrednost == null || vrednost is DBNull || (vrednost is string && ((string)vrednost).Length == 0) ? DBNull.Value
                    : Convert.ChangeType(vrednost, stavka.Row.Table.Columns[podatak].DataType, System.Globalization.CultureInfo.CurrentCulture);
                if (!stavka[podatak].Equals(vrednost))
                    stavka[podatak] = vrednost;
            };
        }

        /// <summary>
        /// A command with a parameter ?kolona taken from each given column of the row saved.
        /// </summary>
        public static MySql.Data.MySqlClient.MySqlCommand Komanda(string upit, MySql.Data.MySqlClient.MySqlConnection veza, params string[] kolone)
        {
            MySql.Data.MySqlClient.MySqlCommand komanda = new MySql.Data.MySqlClient.MySqlCommand(upit, veza);
            foreach (string kolona in kolone)
                komanda.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?" + kolona, null) { SourceColumn = kolona });
            return komanda;
        }

        /// <summary>
        /// The user was in the grid before a toolbar or menu click: the grid (or its cell's editor)
        /// is the form's active control. Under Mono the grid keeps that place but is left without
        /// the focus once a dialog has closed (the save's warning, the delete's question), so its
        /// focus alone does not tell.
        /// </summary>
        public static bool UGridu(DataGridView grid)
        {
            Control aktivna = grid.FindForm();
            while (aktivna is ContainerControl && ((ContainerControl)aktivna).ActiveControl != null)
                aktivna = ((ContainerControl)aktivna).ActiveControl;
            return grid.ContainsFocus || grid == aktivna || grid.Contains(aktivna);
        }

        /// <summary>
        /// What the delete command deletes, once the user confirms: the current line (removed
        /// here, true) where the user is in the lines' grid, else the document (false), but only
        /// once it has no lines (the user is told so, poruka). Null where nothing is deleted.
        /// </summary>
        public static bool? StavkaIliDokument(DataGridView grid, BindingSource stavke, DataTable tabelaStavki, string poruka)
        {
            bool stavka = UGridu(grid);
            if (stavka && stavke.Current == null)
                return null;
            if (!stavka && tabelaStavki.Select().Length > 0)
            {
                MessageBox.Show(poruka, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }
            using (NorrevexUtil.DeleteDialog brisanje = new NorrevexUtil.DeleteDialog())
                if (brisanje.ShowDialog() != DialogResult.Yes)
                    return null;
            if (stavka)
            {
                grid.EndEdit();
                stavke.RemoveCurrent();
            }
            return stavka;
        }

        /// <summary>
        /// The row becomes the grid's current one where the grid has none: Mono's grid takes no
        /// current row when the first row comes into an empty list.
        /// </summary>
        public static void TekuciRed(DataGridView grid, int red, string kolona)
        {
            if (grid.CurrentRow == null)
                grid.CurrentCell = grid.Rows[red].Cells[kolona];
        }

        /// <summary>
        /// A cell of the grid with an error (e.g. an unknown goods code) is shown, and the user
        /// told that nothing is saved.
        /// </summary>
        public static bool ImaGresaka(DataGridView grid)
        {
            foreach (DataGridViewRow red in grid.Rows)
                foreach (DataGridViewCell celija in red.Cells)
                    if (!string.IsNullOrEmpty(celija.ErrorText))
                    {
                        MessageBox.Show("Ne mogu snimiti promene, imate greške u tabeli!", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        grid.CurrentCell = celija;
                        return true;
                    }
            return false;
        }

        /// <summary>
        /// Saves a document's header row and its lines in one transaction, the lines added taking
        /// the header's id, and runs posle (e.g. the stock update) in it where given. False, with
        /// the user told, when it fails.
        /// </summary>
        public static bool SnimiDokument(MySql.Data.MySqlClient.MySqlConnection conn, MySql.Data.MySqlClient.MySqlDataAdapter dokumenti, DataRow dokument,
            MySql.Data.MySqlClient.MySqlDataAdapter stavke, DataTable tabelaStavki, string posle)
        {
            conn.Open();
            MySql.Data.MySqlClient.MySqlTransaction transakcija = conn.BeginTransaction();
            try
            {
                foreach (MySql.Data.MySqlClient.MySqlDataAdapter adapter in new[] { dokumenti, stavke })
                {
                    adapter.InsertCommand.Transaction = adapter.UpdateCommand.Transaction = adapter.DeleteCommand.Transaction = transakcija;
                    adapter.AcceptChangesDuringUpdate = false;
                }
                dokumenti.Update(new[] { dokument });
                foreach (DataRow stavka in tabelaStavki.Select(string.Empty, string.Empty, DataViewRowState.Added))
                    stavka["idZaglavlje"] = dokument["idZaglavlje"];
                stavke.Update(tabelaStavki);
                if (posle != null)
                    new MySql.Data.MySqlClient.MySqlCommand(posle, conn, transakcija).ExecuteNonQuery();
                transakcija.Commit();
                dokument.AcceptChanges();
                tabelaStavki.AcceptChanges();
                return true;
            }
            catch (Exception ex)
            {
                transakcija.Rollback();
                ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                MessageBox.Show("Ne mogu snimiti promene!" + Environment.NewLine + ex.Message, "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                dokumenti.AcceptChangesDuringUpdate = stavke.AcceptChangesDuringUpdate = true;
                conn.Close();
            }
        }

        /// <summary>
        /// A navigator that only moves through the list: documents are added and deleted by the
        /// form's own commands.
        /// </summary>
        public static BindingNavigator Navigator(string ime)
        {
            BindingNavigator navigator = new BindingNavigator(true);
            navigator.Name = ime;
            navigator.Items.Remove(navigator.AddNewItem);
            navigator.Items.Remove(navigator.DeleteItem);
            navigator.AddNewItem = null;
            navigator.DeleteItem = null;
            return navigator;
        }

        /// <summary>
        /// Opens or closes a document for editing: the lines' input columns and the header's
        /// fields (all but labels), and the given menu items and buttons.
        /// </summary>
        public static void PodesiUnos(bool dozvoljen, DataGridView grid, string[] kolone, Control zaglavlje, params ToolStripItem[] stavke)
        {
            foreach (string kolona in kolone)
                grid.Columns[kolona].ReadOnly = !dozvoljen;
            foreach (Control polje in zaglavlje.Controls)
                if (!(polje is Label))
                    polje.Enabled = dozvoljen;
            foreach (ToolStripItem stavka in stavke)
                stavka.Enabled = dozvoljen;
        }

        /// <summary>
        /// Writes the header fields that show another value than the document's into it: Mono
        /// writes a field's value only when the field is validated, not when the document is saved.
        /// </summary>
        public static void UpisiPolja(Control zaglavlje)
        {
            foreach (Control polje in zaglavlje.Controls)
                foreach (Binding veza in polje.DataBindings)
                {
                    if (veza.BindingManagerBase == null || veza.BindingManagerBase.Position < 0)
                        continue;
                    object uPolju = polje.GetType().GetProperty(veza.PropertyName).GetValue(polje, null);
                    object uDokumentu = ((DataRowView)veza.BindingManagerBase.Current)[veza.BindingMemberInfo.BindingField];
                    if (Convert.ToString(uPolju) != Convert.ToString(uDokumentu))
                        veza.WriteValue();
                }
        }

        /// <summary>
        /// Before the document is left: its header fields and lines' edits are taken (lines
        /// without goods dropped) and unsaved changes are saved (snimi), kept for more editing
        /// (false) or dropped, as the user answers.
        /// </summary>
        public static bool UslovOSnimanju(Control zaglavlje, DataGridView grid, BindingSource dokumenti, DataTable tabela, DataTable stavke, Func<bool> snimi)
        {
            UpisiPolja(zaglavlje);
            if (grid.CurrentRow != null && grid.CurrentRow.IsNewRow)
                grid.CancelEdit();
            else
                grid.EndEdit();
            ((BindingSource)grid.DataSource).EndEdit();
            UkloniPrazneStavke(stavke);
            dokumenti.EndEdit();
            return Dokumenti.UslovOSnimanju(snimi, stavke, tabela);
        }

        /// <summary>
        /// Drops the lines left without goods (Mono's grid adds one as soon as its new row is
        /// current).
        /// </summary>
        public static void UkloniPrazneStavke(DataTable stavke)
        {
            foreach (DataRow prazna in stavke.Select("idRoba IS NULL", string.Empty, DataViewRowState.Added))
                prazna.Delete();
        }

        /// <summary>
        /// A partner picked in the list (partneri) becomes the current document's partner, his
        /// name (the partners' column nazivPartnera) going into the document's column
        /// kolonaNaziva. False where there is no document or partner, or he is its partner already.
        /// </summary>
        public static bool PreuzmiPartnera(BindingSource dokumenti, BindingSource partneri, string kolonaNaziva, string nazivPartnera)
        {
            if (dokumenti.Current == null || partneri.Current == null)
                return false;
            DataRowView dokument = (DataRowView)dokumenti.Current;
            DataRowView partner = (DataRowView)partneri.Current;
            if (dokument["idPoslovniPartner"].Equals(partner["idPoslovniPartner"]))
                return false;
            dokument["idPoslovniPartner"] = partner["idPoslovniPartner"];
            dokument[kolonaNaziva] = partner[nazivPartnera];
            return true;
        }

        /// <summary>
        /// Goes to document idDokumenta (the current one stays when it is not listed), shown by
        /// osvezi where given, and to its first line of goods idRobe (none for 0).
        /// </summary>
        public static void Pronadji(BindingSource dokumenti, BindingSource stavke, uint idDokumenta, uint idRobe, Action osvezi)
        {
            int pozicija = dokumenti.Find("idZaglavlje", idDokumenta);
            if (pozicija >= 0)
                dokumenti.Position = pozicija;
            if (osvezi != null)
                osvezi();
            pozicija = idRobe > 0 ? stavke.Find("idRoba", idRobe) : -1;
            if (pozicija >= 0)
                stavke.Position = pozicija;
        }

        /// <summary>
        /// The goods of the code in line red's code cell (their id, or the old code where goods
        /// are coded by it) in warehouse magacin, with the VAT rate of the column procenat; null,
        /// with an error on the cell, where there are none.
        /// </summary>
        public static DataRow PronadjiRobu(DataGridViewRow red, uint magacin, string procenat)
        {
            DataTable roba = new DataTable();
            try
            {
                MySql.Data.MySqlClient.MySqlDataAdapter upit = new MySql.Data.MySqlClient.MySqlDataAdapter(string.Format(@"SELECT r.idRoba, r.NazivRobe, r.StaraSifra, r.idPDV,
    j.JedinicaMere, {0} AS Procenat, r.ProdajnaCena, r.MaloprodajnaCena, coalesce(r.idTipRobe, 1) = 4 AS Usluga FROM roba r JOIN pdv p USING(idPDV) JOIN JedinicaMere j USING(idJedinicaMere)
WHERE r.Magacin = @magacin AND {1} LIMIT 1", procenat, Program.TipSifriranja == 0 ? "r.idRoba = @sifra" : "r.StaraSifra LIKE @sifra"), Program.ConnectionString);
                upit.SelectCommand.Parameters.AddWithValue("@magacin", magacin);
                upit.SelectCommand.Parameters.AddWithValue("@sifra", Program.BezbedanString(red.Cells["idRoba"].Value).Trim());
                upit.Fill(roba);
            }
            catch (Exception ex)
            {
                red.Cells["idRoba"].ErrorText = "Greska u sifri robe!";
                ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                return null;
            }
            red.Cells["idRoba"].ErrorText = roba.Rows.Count == 0 ? "Greska ta sifra ne postoji" : string.Empty;
            return roba.Rows.Count == 0 ? null : roba.Rows[0];
        }

        /// <summary>
        /// Double click on a line's goods (code or name) of an editable document opens the goods
        /// register of the warehouse; the goods picked go into the line's code cell, which looks
        /// them up.
        /// </summary>
        public static void IzaberiRobu(DataGridView grid, DataGridViewCellEventArgs e, uint magacin)
        {
            if (e.RowIndex >= 0 && !grid.Columns["idRoba"].ReadOnly && !grid.Rows[e.RowIndex].ReadOnly
                && (grid.Columns[e.ColumnIndex].Name == "idRoba" || grid.Columns[e.ColumnIndex].Name == "Naziv"))
                IzaberiRobu(grid, e.RowIndex, magacin, null);
        }

        /// <summary>
        /// The goods register of the warehouse, searching for predlog; the goods picked go into
        /// the code cell of line red.
        /// </summary>
        public static void IzaberiRobu(DataGridView grid, int red, uint magacin, string predlog)
        {
            using (NorrevexUtil.Sifrarnici.Roba roba = new NorrevexUtil.Sifrarnici.Roba(Program.ConnectionString, magacin, Program.StampatiDatumStampeFuter))
            {
                roba.SakrijKolonuSifraRobe(Program.TipSifriranja == 1);
                roba.PredlogImenaRobe = predlog;
                if (roba.ShowDialog() != DialogResult.OK || roba.dataGridView1.CurrentRow == null)
                    return;
                grid.EndEdit();
                grid.CurrentCell = grid.Rows[red].Cells["idRoba"];
                grid.CurrentCell.Value = Program.TipSifriranja == 0 ? roba.dataGridView1.CurrentRow.Cells["idRoba"].Value.ToString()
                    : Program.BezbedanString(roba.dataGridView1.CurrentRow.Cells["StaraSifra"].Value);
            }
        }

        /// <summary>
        /// Adds a line to the lines' table (with the current document's id and no goods yet) and
        /// puts the cursor on its goods code. Lines shown through a relation of the documents'
        /// binding (dokumenti) are shown again, as Mono's relation view misses a row added to the
        /// table.
        /// </summary>
        public static void NovaStavka(DataGridView grid, DataTable stavke, object idZaglavlje, BindingSource dokumenti = null)
        {
            grid.EndEdit();
            if (grid.DataSource is BindingSource)
                ((BindingSource)grid.DataSource).EndEdit();
            DataRow stavka = stavke.NewRow();
            stavka["idZaglavlje"] = idZaglavlje;
            foreach (string kolona in new[] { "Kolicina", "NabavnaCena", "ProdajnaCena", "CenaSaRabatom", "ZavisniTroskovi" })
                if (stavke.Columns.Contains(kolona) && stavke.Columns[kolona].Expression.Length == 0 && !stavke.Columns[kolona].ReadOnly)
                    stavka[kolona] = 0.00M;
            stavke.Rows.Add(stavka);
            if (dokumenti != null)
            {
                dokumenti.CurrencyManager.Refresh();
                // Mono's grid shows the lines it had before as empty: it is bound again.
                object izvor = grid.DataSource;
                grid.DataSource = null;
                grid.DataSource = izvor;
            }
            grid.Select();
            foreach (DataGridViewRow red in grid.Rows)
                if (red.DataBoundItem is DataRowView && ((DataRowView)red.DataBoundItem).Row == stavka)
                    grid.CurrentCell = red.Cells["idRoba"];
        }

        /// <summary>
        /// Puts a field with its caption above it on the header panel.
        /// </summary>
        public static T Polje<T>(Control roditelj, T polje, string ime, string natpis, int x, int y, int sirina) where T : Control
        {
            Label labela = new Label();
            labela.AutoSize = true;
            labela.Location = new Point(x, y);
            labela.Text = natpis;
            polje.Name = ime;
            polje.Location = new Point(x, y + 16);
            polje.Width = sirina;
            roditelj.Controls.Add(labela);
            roditelj.Controls.Add(polje);
            return polje;
        }

        /// <summary>
        /// The notes of an invoice-like document's header, two a row under the first row of
        /// fields: basis of invoicing, tax exemption note, note above and below.
        /// </summary>
        public static TextBox[] Napomene(Control zaglavlje, int sirina)
        {
            TextBox[] napomene = {
                Polje(zaglavlje, new TextBox(), "OsnovZaFakturisanjeTextBox", "Osnov za fakturisanje", 6, 46, sirina),
                Polje(zaglavlje, new TextBox(), "NapomenaOPoreskomOslobadjanjuTextBox", "Napomena o poreskom oslobađanju", sirina + 18, 46, sirina),
                Polje(zaglavlje, new TextBox(), "NapomenaGoreTextBox", "Napomena gore", 6, 88, sirina),
                Polje(zaglavlje, new TextBox(), "NapomenaDoleTextBox", "Napomena dole", sirina + 18, 88, sirina) };
            foreach (TextBox napomena in napomene)
                napomena.MaxLength = 120;
            return napomene;
        }

        /// <summary>
        /// Binds an invoice-like document's header fields to the current document: its number,
        /// its dates of issue, supply and payment (an empty one shows today) and its notes (as
        /// Napomene gives them).
        /// </summary>
        public static void PoveziZaglavlje(BindingSource dokumenti, TextBox broj, DateTimePicker[] datumi, TextBox[] napomene)
        {
            broj.DataBindings.Add("Text", dokumenti, "BrojKalkulacijeFakture");
            string[] kolone = { "DatumDokumenta", "DatumPrometaDobara", "DatumValute", "OsnovZaFakturisanje", "NapomenaPDV", "NapomenaGore", "NapomenaDole" };
            for (int i = 0; i < datumi.Length; i++)
            {
                Binding datum = new Binding("Value", dokumenti, kolone[i], true, DataSourceUpdateMode.OnPropertyChanged, DateTime.Now, "");
                // The shown today of an empty date goes back as empty (Mono's binding would
                // write it into the document, as a change).
                datum.Parse += (s, e) => { if (e.Value.Equals(datum.NullValue)) e.Value = DBNull.Value; };
                datumi[i].DataBindings.Add(datum);
            }
            for (int i = 0; i < napomene.Length; i++)
                napomene[i].DataBindings.Add("Text", dokumenti, kolone[i + 3]);
        }

        /// <summary>
        /// The form's window: the list and the document's lines side by side under the menu,
        /// the toolbars and the navigator, with the status bar at the bottom.
        /// </summary>
        public static void Prozor(Form forma, Control sadrzaj, StatusStrip status, params ToolStrip[] trake)
        {
            forma.Controls.Add(sadrzaj);
            forma.Controls.Add(status);
            for (int i = trake.Length - 1; i >= 0; i--)
                forma.Controls.Add(trake[i]);
            if (trake[0] is MenuStrip)
                forma.MainMenuStrip = (MenuStrip)trake[0];
            forma.ClientSize = new Size(1000, 640);
            forma.MinimumSize = new Size(640, 420);
            SplitContainer podela = sadrzaj as SplitContainer;
            if (podela != null)
            {
                podela.Size = forma.ClientSize;
                podela.FixedPanel = FixedPanel.Panel1;
                podela.SplitterDistance = 340;
            }
            forma.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
