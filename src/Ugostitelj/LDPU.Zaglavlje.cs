/*
 * Handles the day headers (zaglavlje rows) of the LDPU form and their item grid. It prints the
 * grid through a Crystal Reports document, posts or unlocks a day by writing the header Status to
 * MySQL, and finds or creates the header for a date. It also deletes headers and switches menus
 * and toolbar buttons between the locked and unlocked states. Menu handlers call the database
 * routines, which open the shared connection conn only for their own statement and close it in
 * finally. They then call OsveziPrikaz and ZakljucavanjeForme or OtkljucavanjeForme so the item
 * view and the button state follow the current day in PovezivanjeTabeleDatuma. The _po_konobarima
 * flag marks the per-waiter view, which keeps the form locked and skips the save prompt and header
 * deletion.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Text.RegularExpressions;

namespace RMPCSharpMySql.Ugostitelj {
    public partial class LDPU : Form {
        #region Metode
        /// <summary>
        /// Copies every bound grid row into a DataSetCRStampe, picks either the built-in report or
        /// a per-user layout stored in the database, and shows it in a modal preview.
        /// </summary>
        private void stampaToolStripMenuItem_Click(object sender, EventArgs e) {

            #region Stampanje

            Cursor.Current = Cursors.WaitCursor;

            bool privremenaStampa = false;
            List<string> Prava = new List<string>();
            CrystalDecisions.CrystalReports.Engine.ReportDocument cryRpt;
            string imeRPTFajla = string.Empty;
            string KorisnickaStampa = string.Empty;

            // The compiled report is the default, and its name is also used to look up a
            // user-specific layout.
            cryRpt = new RMPCSharpMySql.Stampe.StampaLDPU();

            // Takes the text after the last dot of the report's ToString. If that yields the full
            // type name RMPCSharpMySql.Stampe.StampaLDPU, the result is StampaLDPU.
            KorisnickaStampa = cryRpt.ToString().Split(new char[] { '.' })[cryRpt.ToString().Split(new char[] { '.' }).GetLength(0) - 1];
            // The program-wide setting is a semicolon-separated list of report names that have
            // custom layouts. Empty entries are dropped, so a trailing semicolon adds nothing.
            Prava.AddRange(Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma("Korisnicki obrasci", string.Empty).ToString().Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries));
            // When this report is in the list, the compiled report is replaced by an empty
            // ReportDocument, and the stored layout is loaded into it.
            privremenaStampa = Prava.Contains(KorisnickaStampa);
            if (privremenaStampa) {
                cryRpt = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                // The returned path points to a layout file that is deleted again either after the
                // preview closes or when loading fails.
                imeRPTFajla = RMPCSharpMySql.NorrevexUtil.Program.IzvuciRPTIzBaze(Program.ImeRadnogPrograma, KorisnickaStampa, Program.ConnectionString);
                try {
                    cryRpt.Load(imeRPTFajla);
                } catch {
                    // On a load failure the user sees the file path, the document is disposed and
                    // the file is removed, and printing stops before any data is built.
                    MessageBox.Show("Ne mogu da otvorim stampu." + Environment.NewLine + Environment.NewLine + "(Privremena datoteka stampe:" + Environment.NewLine + "  \"" + imeRPTFajla + "\".)");
                    cryRpt.Dispose();
                    if (System.IO.File.Exists(imeRPTFajla)) {
                        System.IO.File.Delete(imeRPTFajla);
                    }
                    return;
                }
            } 

            if (_po_konobarima) {
                TabelaDatuma.AcceptChanges();
                TabelaUgostitelja.AcceptChanges();
            }

            RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampe stampaDataSet = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampe();
            // Rows are only copied when the grid has any, and the report is still shown with an
            // empty dataset otherwise.
            if (dataGridView1.RowCount > 0) {
                // The current item position is saved and binding is suspended while cell values
                // are written. Both are restored after the loop.
                int trenutno = PovezivanjeTabeleUgostitelja.Position;
                PovezivanjeTabeleUgostitelja.SuspendBinding();
                foreach (DataGridViewRow row in dataGridView1.Rows) {
                    // The placeholder row for new input has no bound data, so it is skipped.
                    if (row.IsNewRow) {
                        continue;
                    }
                    foreach (DataGridViewColumn col in dataGridView1.Columns) {
                        // The form's CellFormatting handler is run by hand for each cell, with a
                        // null sender and null value and style, before the cell is read.
                        dataGridView1_CellFormatting(null, new DataGridViewCellFormattingEventArgs(col.Index, row.Index, null, null, null));
                        // DBNull cells get a typed default so that FormattedValue and
                        // Convert.ToDecimal below get a usable value, since Convert.ToDecimal
                        // cannot convert DBNull.
                        if (row.Cells[col.Index].Value is DBNull) {
                            if (row.Cells[col.Index].ValueType.GetConstructors().GetLength(0) > 0) {
                                // A type with public constructors gets the result of its first
                                // constructor called with one null argument, except that Boolean
                                // gets false. Types without public constructors fall through to
                                // the name checks below.
                                row.Cells[col.Index].Value = row.Cells[col.Index].ValueType.Name == "Boolean" ? false : row.Cells[col.Index].ValueType.GetConstructors()[0].Invoke(new object[1]);
                            } else if (row.Cells[col.Index].ValueType.Name.ToLower().Contains("int")) {
                                // Matched by type name. Int32 has no public constructor, so an
                                // empty Int32 cell lands here and becomes 0.
                                row.Cells[col.Index].Value = 0;
                            } else if (row.Cells[col.Index].ValueType.Name.ToLower().Contains("dec")) {
                                // Decimal-named types get 0.00m.
                                row.Cells[col.Index].Value = 0.00m;
                            } else if (row.Cells[col.Index].ValueType.Name.ToLower().Contains("date")) {
                                // Date-named types get the program's current posting date without
                                // the time.
                                row.Cells[col.Index].Value = Program.DatumKnjizenja.Date;
                            } else {
                                // Any other type gets an empty string.
                                row.Cells[col.Index].Value = string.Empty;
                            }
                        }
                    }
                    // Each row becomes one report row. The display columns are passed as their
                    // formatted text, while the three turnover and value columns are passed as
                    // decimals so the report can sum them.
                    stampaDataSet.LDPU.AddLDPURow(row.Cells["RedniBroj"].FormattedValue.ToString(),
                                                  row.Cells["NazivJelaPica"].FormattedValue.ToString(),
                                                  row.Cells["StopaPDV"].FormattedValue.ToString(),
                                                  row.Cells["JedinicaMere"].FormattedValue.ToString(),
                                                  row.Cells["PrenetaKolicina"].FormattedValue.ToString(),
                                                  row.Cells["NabavljenaKolicina"].FormattedValue.ToString(),
                                                  row.Cells["Ukupno"].FormattedValue.ToString(),
                                                  row.Cells["ZaliheNaKrajuDana"].FormattedValue.ToString(),
                                                  row.Cells["UtrosenaKolicina"].FormattedValue.ToString(),
                                                  row.Cells["ProdajnaCenaJM"].FormattedValue.ToString(),
                                                  Convert.ToDecimal(row.Cells["PrometOdPica"].Value),
                                                  Convert.ToDecimal(row.Cells["PrometOdJela"].Value),
                                                  Convert.ToDecimal(row.Cells["ProdajnaVrednost"].Value));
                    // The defaults written above change TabelaUgostitelja. Outside the per-waiter
                    // view, RejectChanges rolls back every pending change in the table, not only
                    // this row's. In that view the defaults are kept (its lines were accepted before
                    // the loop); accepting here would reset the grid rows being enumerated, since
                    // Mono's AcceptChanges always raises a Reset.
                    if (!_po_konobarima) {
                        TabelaUgostitelja.RejectChanges();
                    }
                    
                }
                // Binding resumes only after every row has been read, and then the saved item
                // position is restored.
                PovezivanjeTabeleUgostitelja.ResumeBinding();
                PovezivanjeTabeleUgostitelja.Position = trenutno;
            }
            // The data source is set once, after the dataset is complete.
            cryRpt.SetDataSource(stampaDataSet);

            // This requires a current day row whose DatumPrometaDobara is a DateTime. It is
            // printed as day.month.year with dots.
            cryRpt.SetParameterValue("odDatum", string.Format("{0:dd.MM.yyyy}", (DateTime)((DataRowView)PovezivanjeTabeleDatuma.Current)["DatumPrometaDobara"]));
            // The document number is always printed as a line of underscores.
            cryRpt.SetParameterValue("brojDokumenta", "_______________");
            // The preview form gets the connection string and the program flag that controls the
            // printed footer date.
            RMPCSharpMySql.NorrevexUtil.Stampe.crStampa frmStampa = new RMPCSharpMySql.NorrevexUtil.Stampe.crStampa(cryRpt, Program.ConnectionString, Program.StampatiDatumStampeFuter) { Text = "Štampa LDPU" };
            frmStampa.crystalReportViewer1.Zoom(1);
            // ShowDialog blocks, so the cleanup below runs only after the preview is closed.
            frmStampa.ShowDialog();
            frmStampa.Dispose();
            // The temporary layout file is removed and that document disposed only in the
            // custom-layout case. The compiled report is not disposed here.
            if (privremenaStampa) {
                if (System.IO.File.Exists(imeRPTFajla)) {
                    System.IO.File.Delete(imeRPTFajla);
                }
                cryRpt.Dispose();
            }

            #endregion
        }

        /// <summary>
        /// Unlocks the current day for users whose Prava is 1, and only after they re-enter the
        /// logged-in user's name and password. It then sets the header Status back to 0 in the
        /// database.
        /// </summary>
        private void Otkljucaj() {

            // Returns early when the current day row gives null for idZaglavlje.
            if (((DataRowView)PovezivanjeTabeleDatuma.Current)["idZaglavlje"] == null) {
                return;
            }

            if (this.Prava == 1) {

                ZakljucavanjeFakturaProvera frm = new ZakljucavanjeFakturaProvera(Program.Korisnik);
                if (frm.ShowDialog() == DialogResult.OK) {
                    // Both the typed user name and the password must match exactly the ones held
                    // by Program, otherwise nothing happens.
                    if (frm.KorisnikTextBox.Text == Program.Korisnik && frm.SifraTextBox.Text == Program.Sifra) {
                        this.OtkljucavanjeForme();

                        // Status 0 marks the header as open for editing.
                        MySqlCommand NaSnagu = new MySqlCommand("UPDATE zaglavlje SET Status=0 WHERE idZaglavlje=" + ((DataRowView)PovezivanjeTabeleDatuma.Current)["idZaglavlje"].ToString(), conn);
                        try {
                            // The connection is opened only if needed. Because the finally block
                            // always closes it, conn is closed after every call.
                            if (conn.State != ConnectionState.Open) {
                                conn.Open();
                            }
                            // Once the UPDATE succeeds, the local row is set to false so the day
                            // grid colour and the form state agree without a reload.
                            NaSnagu.ExecuteNonQuery();
                            ((DataRowView)PovezivanjeTabeleDatuma.Current)["Status"] = false;
                            this.OsveziPrikaz();
                            // The unlocked state is applied again after OsveziPrikaz has rebuilt
                            // the view.
                            this.OtkljucavanjeForme();
                        } catch (Exception g) {
                            MessageBox.Show("Došlo je do greške prilikom otključavanja forme", "Greška", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            ErrorLogger.WriteToLog(g, Program.ImeRadnogPrograma);
                        } finally {
                            if (conn.State != ConnectionState.Closed) {
                                conn.Close();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Posts the current day. Pending item edits are saved first, then the header gets Status 1
        /// and the program's posting date, and the form is switched to the locked state.
        /// </summary>
        private void Rasknjizi() {
            #region Rasknjizi
            if (((DataRowView)PovezivanjeTabeleDatuma.Current)["idZaglavlje"] == null) {
                return;
            }
            // A failed or refused save aborts the posting, so a day is never locked with unsaved
            // edits.
            if (!this.SnimiPromene(true)) {
                return;
            }

            // The posting date is written as a yyyy-MM-dd text literal, which is the date form
            // MySQL accepts.
            MySqlCommand NaSnagu = new MySqlCommand(string.Format("UPDATE zaglavlje SET Status=1,DatumKnjizenja='{0}' WHERE idZaglavlje={1}",
                                                                        Program.DatumKnjizenja.ToString("yyyy-MM-dd"),
                                                                        ((DataRowView)PovezivanjeTabeleDatuma.Current)["idZaglavlje"])
                                                    , conn);
            try {
                if (conn.State != ConnectionState.Open) {
                    conn.Open();
                }
                // The local Status, the refresh and the locked state follow only a successful
                // UPDATE. On an error the day stays as it was in the form.
                NaSnagu.ExecuteNonQuery();
                ((DataRowView)PovezivanjeTabeleDatuma.Current)["Status"] = true;
                this.OsveziPrikaz();
                this.ZakljucavanjeForme();
            } catch (Exception e) {
                MessageBox.Show("Došlo je do greške prilikom zaključavanja forme", "Greška", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.WriteToLog(e, Program.ImeRadnogPrograma);
            } finally {
                if (conn.State != ConnectionState.Closed) {
                    conn.Close();
                }
            }
            #endregion Rasknjizi
        }

        /// <summary>
        /// Puts the form into the locked state. Adding, deleting, saving and stock transfer are
        /// disabled, printing is enabled, and cells can change only from code.
        /// </summary>
        private void ZakljucavanjeForme() {
            #region ZakljucavanjeForme
            novaStavkaToolStripMenuItem.Enabled = false;
            toolStripButton1.Enabled = false;

            brisiToolStripMenuItem.Enabled = false;
            toolStripButton2.Enabled = false;

            stampaToolStripMenuItem.Enabled = true;
            toolStripButton3.Enabled = true;

            snimiToolStripMenuItem.Enabled = false;
            dataGridView1.EditMode = DataGridViewEditMode.EditProgrammatically;

            prenesiZaliheToolStripMenuItem.Enabled = false;
            toolStripButton4.Enabled = false;

            // These captions are what rasknjiziToolStripMenuItem_Click reads to choose between
            // posting and unlocking.
            toolStripButton7.Text = "Otključaj";
            rasknjiziToolStripMenuItem.Text = "Otključaj";

            // The per-waiter view also disables the post/unlock toggle, new headers, waiter
            // selection and refresh, so the user can only print there.
            if (_po_konobarima) {
                rasknjiziToolStripMenuItem.Enabled = false;
                toolStripButton7.Enabled = false;

                prenesiZaliheToolStripMenuItem.Enabled = false;
                toolStripButton4.Enabled = false;

                novoZaglavljeToolStripMenuItem.Enabled = false;
                toolStripButton8.Enabled = false;

                poKonobarimaToolStripMenuItem.Enabled = false;

                osvezavanjePrikazaToolStripMenuItem.Enabled = false;
                toolStripButton6.Enabled = false;
            }
            #endregion ZakljucavanjeForme
        }

        /// <summary>
        /// Reverses the locked state for a day that can be edited, but printing is disabled while a
        /// day is open. The save menu item is not changed here.
        /// </summary>
        private void OtkljucavanjeForme() {
            #region OtkljucavanjeForme

            // In the per-waiter view the form always stays locked.
            if (_po_konobarima) {
                return;
            }

            novaStavkaToolStripMenuItem.Enabled = true;
            toolStripButton1.Enabled = true;

            brisiToolStripMenuItem.Enabled = true;
            toolStripButton2.Enabled = true;

            stampaToolStripMenuItem.Enabled = false;
            toolStripButton3.Enabled = false;

            // With this caption, the shared toggle handler calls Rasknjizi.
            toolStripButton7.Text = "Rasknjiži";
            rasknjiziToolStripMenuItem.Text = "Rasknjiži";

            prenesiZaliheToolStripMenuItem.Enabled = true;
            toolStripButton4.Enabled = true;

            dataGridView1.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            

            #endregion OtkljucavanjeForme
        }

        /// <summary>
        /// Reloads the items only when the selected day row has changed since the last reload.
        /// Moving between cells of the same day therefore does not requery.
        /// </summary>
        void dataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e) {
            if (this.PrethodnaPozicija != PovezivanjeTabeleDatuma.Position) {
                this.OsveziPrikaz();
                this.PrethodnaPozicija = PovezivanjeTabeleDatuma.Position;
            }
        }

        /// <summary>
        /// Colours each day row by its Status, using separate program-wide colours for locked and
        /// open days.
        /// </summary>
        void dataGridView2_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
            // Row index -1 is the column header, which has no data row.
            if (e.RowIndex == -1) {
                return;
            }

            // The cast requires that Status holds a bool for every listed day.
            if ((bool)dataGridView2.Rows[e.RowIndex].Cells["Status"].Value) {
                e.CellStyle.BackColor = Program.BojaZakljucanihFaktura;
            } else {
                e.CellStyle.BackColor = Program.BojaOtkljucanihFaktura;
            }
        }

        /// <summary>
        /// Runs when a cell in the day grid is left while that grid has focus and the items have
        /// pending changes. It asks the user what to do with them.
        /// </summary>
        void dataGridView2_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
            #region Nesto
            
            // The per-waiter view cannot edit, so there is nothing to confirm.
            if (_po_konobarima) {
                return;
            }

            if (TabelaUgostitelja.GetChanges() != null && dataGridView2.Focused) {
                PotvrdaSnimanjaPodataka PSP = new PotvrdaSnimanjaPodataka();
                DialogResult result = PSP.ShowDialog();
                // OK saves, and a failed save keeps the user on the current day by cancelling
                // validation.
                if (result == DialogResult.OK) {
                    if (!this.SnimiPromene()) {
                        e.Cancel = true;
                    }
                }
                // Retry always keeps the user on the current day without saving.
                if (result == DialogResult.Retry) {
                    e.Cancel = true;
                }
                // Cancel discards all pending item changes and lets the move go ahead.
                if (result == DialogResult.Cancel) {
                    TabelaUgostitelja.RejectChanges();
                }
            }
            #endregion
        }

        /// <summary>
        /// Asks for a date and uses the program's warehouse and connection.
        /// </summary>
        private int NovoZaglavlje() {
            return this.NovoZaglavlje(DateTime.Now, false, Program.SifraMagacina, Program.ConnectionString);
        }
        /// <summary>
        /// Skips the question or not as the caller chooses, and uses today's date, the given
        /// warehouse and the program connection.
        /// </summary>
        private int NovoZaglavlje(bool bezPitanja, uint IDMagacin) {
            return this.NovoZaglavlje(DateTime.Now, bezPitanja, IDMagacin, Program.ConnectionString);
        }

        /// <summary>
        /// Finds the day header for a date and warehouse, or inserts it, then reloads the day list
        /// and selects that date. The outcome is given by the return value.
        /// </summary>
        private int NovoZaglavlje(DateTime datum, bool bezPitanja, uint IDMagacin, string _connectionString) {
            #region Novo zaglavlje
            int result = 0;

            DateTime SelektovaniIndeks = DateTime.Now;
            MySqlConnection CONN109 = null;

            // The form's own conn is reused for the program connection string. Any other string
            // gets a separate connection, which is also closed in finally.
            if (_connectionString.Equals(Program.ConnectionString)) {
                CONN109 = conn;
            } else {
                CONN109 = new MySqlConnection(_connectionString);
            }

            // Without bezPitanja the date comes from a calendar dialog. Cancelling returns -1
            // before any database work.
            if (!bezPitanja) {
                LDPUNoviDatum frmNoviDatum = new LDPUNoviDatum();
                if (frmNoviDatum.ShowDialog() == DialogResult.OK) {
                    SelektovaniIndeks = frmNoviDatum.monthCalendar1.SelectionStart;
                } else {
                    return -1;
                }

            } else {
                // Only the date part is used, so headers are matched per day.
                SelektovaniIndeks = datum.Date;
            }

            // If the date is already listed, the day grid moves to it before the query runs.
            PovezivanjeTabeleDatuma.Position = PovezivanjeTabeleDatuma.Find("DatumPrometaDobara", SelektovaniIndeks.Date);
            try {
                if (CONN109.State != ConnectionState.Open) {
                    CONN109.Open();
                }

                #region MySqlParameter
                // A day header is recognised by fixed values: partner 3, Opis 'i', SaRabatom
                // 999999999.99, empty numbers and notes, and all three dates equal to the day. The
                // SELECT below tests the same values.
                MySqlCommand komanda = new MySqlCommand(@"INSERT INTO zaglavlje (idZaglavlje,
                                                                               idPoslovniPartner,
                                                                               DatumDokumenta,
                                                                               DatumKnjizenja,
                                                                               DatumPrometaDobara,
                                                                               BrojDokumenta,
                                                                               BrojKalkulacijeFakture,
                                                                               Opis,
                                                                               PDV,
                                                                               Iznos,
                                                                               KEPU,
                                                                               SaRabatom,
                                                                               OsnovZaFakturisanje,
                                                                               NapomenaDole,
                                                                               NapomenaGore,
                                                                               NapomenaPDV,
                                                                               UplataNaRacun,
                                                                               DatumValute,
                                                                               Status,
                                                                               idMagacin,
                                                                               idMagacin2, idKorisnik)
                                                                VALUES(
                                                                    null,
                                                                    3,
                                                                    ?Datum,
                                                                    ?Datum,
                                                                    ?Datum,
                                                                    '',
                                                                    '',
                                                                    'i',
                                                                    0,
                                                                    COALESCE(?Iznos, 0.00),
                                                                    0,
                                                                    999999999.99,
                                                                    '',
                                                                    '',
                                                                    '',
                                                                    '',
                                                                    0.00,
                                                                    ?Datum,
                                                                    0,
                                                                    " + IDMagacin.ToString() + @",
                                                                    " + IDMagacin.ToString() + @", ?idKorisnik
                                                                );
                                                                ", CONN109);
                // The same day value fills the document, posting, turnover and due dates of the
                // new header.
                komanda.Parameters.Add(new MySqlParameter("?Datum", MySqlDbType.DateTime, 0, ParameterDirection.Output, false, 0, 0, String.Empty, DataRowVersion.Current, SelektovaniIndeks));
                // Iznos is the sum of the drink and food turnover columns, for example 120.00 +
                // 80.00 = 200.00. With no item rows Compute gives DBNull, which the ?? operator
                // leaves as it is, so the COALESCE in the INSERT turns it into 0.00.
                komanda.Parameters.Add(new MySqlParameter("?Iznos", MySqlDbType.Decimal, 20, ParameterDirection.Output, false, 2, 2, String.Empty, DataRowVersion.Current, TabelaUgostitelja.Compute("SUM(PrometOdPica)+SUM(PrometOdJela)", "") ?? 0.00m));
                // The header records the logged-in user's id.
                komanda.Parameters.Add(new MySqlParameter("?idKorisnik", MySqlDbType.UInt32, 10, ParameterDirection.Output, true, 10, 0, String.Empty, DataRowVersion.Current, Program.idKorisnik));

                /* command za select */
                MySqlCommand newComm = new MySqlCommand(@"SELECT idZaglavlje
                                                                  FROM zaglavlje
                                                                  WHERE DatumDokumenta=?Datum
                                                                     AND DatumPrometaDobara=?Datum
                                                                     AND DatumValute=?Datum
                                                                     AND idPoslovniPartner=3
                                                                     AND BrojDokumenta=''
                                                                     AND BrojKalkulacijeFakture=''
                                                                     AND Opis='i'
                                                                     AND idMagacin=" + IDMagacin.ToString() + @"
                                                                     AND SaRabatom=999999999.99
                                                                     AND NapomenaGore=''
                                                                     AND NapomenaDole=''
                                                                     ORDER BY idZaglavlje DESC
                                                                     LIMIT 1", CONN109);
                #endregion MySqlParameter

                /* menjanje select command-a*/
                newComm.CommandText = Regex.Replace(newComm.CommandText, @"[?]Datum", "'" + SelektovaniIndeks.ToString("yyyy-MM-dd") + "'");

                /* provera da li vec postoji zaglavlje za tu poslovnu jedinicu */
                object idzag = newComm.ExecuteScalar();
                // The SELECT has ?Datum replaced by the quoted yyyy-MM-dd day, so it runs without
                // parameters. A null result means no matching header exists for that day and
                // warehouse.
                if (idzag == null) {
                    // The SELECT is appended to the INSERT, so one ExecuteScalar inserts the row
                    // and returns its id from the SELECT, the only statement that produces rows.
                    komanda.CommandText += newComm.CommandText;
                    idzag = komanda.ExecuteScalar();
                }
                // The id, whether found or new, is kept for the Status check and the return value.
                result = Convert.ToInt32(idzag);

                // CellEnter is unhooked while the day table is cleared and refilled, so the reload
                // does not trigger OsveziPrikaz for the positions it passes through.
                dataGridView2.CellEnter -= new DataGridViewCellEventHandler(dataGridView2_CellEnter);
                TabelaDatuma.Clear();
                AdapterTabeleDatuma.Fill(TabelaDatuma);
                dataGridView2.CellEnter += new DataGridViewCellEventHandler(dataGridView2_CellEnter);

                // The day is now in the table, so this selects it.
                PovezivanjeTabeleDatuma.Position = PovezivanjeTabeleDatuma.Find("DatumPrometaDobara", SelektovaniIndeks.Date);
                // Return value: -1 when the date dialog is cancelled, 0 when an exception is
                // caught, the header id when the day is open, and minus that id when the day is
                // locked.
                // The lock is read from the header itself: for LDPU.Azuriranje the day lies in another
                // warehouse (or firm) than the days this form lists.
                MySqlCommand zakljucan = new MySqlCommand("SELECT Status FROM zaglavlje WHERE idZaglavlje = @id", CONN109);
                // The id is bound as a parameter of this Status query.
                zakljucan.Parameters.AddWithValue("@id", result);
                // A locked day returns the negated id, for example 57 becomes -57.
                if (Convert.ToBoolean(zakljucan.ExecuteScalar())) {
                    result = -result;
                }
                this.OsveziPrikaz();
            } catch (Exception e) {
                MessageBox.Show("Ne mogu kreirati novo zaglavlje", "Greška", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.WriteToLog(e, Program.ImeRadnogPrograma);
            } finally {
                // Whichever connection was used is closed, including the form's shared conn.
                if (CONN109.State != ConnectionState.Closed) {
                    CONN109.Close();
                }
            }
            #endregion Novo zaglavlje
            return result;
        }


        /// <summary>
        /// The returned id or status code is ignored here.
        /// </summary>
        private void novoZaglavljeToolStripMenuItem_Click(object sender, EventArgs e) {
            NovoZaglavlje();
        }

        private void Brisanje() {
            // Where the user is decides the target: the date grid deletes the day header, anything
            // else deletes an item.
            if (Veleprodaja.Dizajn.UGridu(dataGridView2)) {
                IzbrisiZaglavlje();
            } else {
                IzbrisiStavku();
            }
        }

        /// <summary>
        /// Deletes the current day header. When the day has items, the user must confirm twice and
        /// the items are deleted first.
        /// </summary>
        private void IzbrisiZaglavlje() {
            #region IzbrisiZaglavlje
            if (_po_konobarima) {
                return;
            }

            // No current day row means there is nothing to delete.
            if (dataGridView2.CurrentRow == null) {
                return;
            }

            if (!dataGridView1.Rows.Count.Equals(0)) {
                if (MessageBox.Show("Da li želite obrisati dokument sa svim stavkama?", "Upozorenje...", MessageBoxButtons.YesNo, MessageBoxIcon.Question).Equals(DialogResult.Yes)) {
                    // The second question is phrased as "give up?", so the answer No is the one
                    // that goes on to delete every item.
                    if (MessageBox.Show("Ovo je sigurnosno pitanje pre nego što se nepovratno izbrišu sve stavke dokumenta:" + Environment.NewLine + Environment.NewLine + "Da li želite da odustanete od brisanje svih stavki?", "Upozorenje...", MessageBoxButtons.YesNo, MessageBoxIcon.Question).Equals(DialogResult.No)) {
                        IzbrisiStavku(true);
                    } else {
                        return;
                    }
                } else {
                    return;
                }
            }
            // The header is deleted only when TabelaUgostitelja has no pending changes. Otherwise
            // the user is told to save first.
            if (TabelaUgostitelja.GetChanges() != null) {
                MessageBox.Show("Prvo snimite promene pre nego sto obrisete zaglavlje", "Info", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The id is read before RemoveCurrent, which moves Current to another row. The cast
            // requires the column to hold a uint.
            uint trenutno = (uint)((DataRowView)PovezivanjeTabeleDatuma.Current)["idZaglavlje"];
            // The header row is removed before the DELETE runs, and OsveziPrikaz runs in finally
            // whether the DELETE succeeded or not.
            PovezivanjeTabeleDatuma.RemoveCurrent();

            // The id is written directly into the DELETE text.
            MySqlCommand komanda = new MySqlCommand("DELETE FROM zaglavlje WHERE idZaglavlje=" + trenutno, conn);

            try {
                if (conn.State == ConnectionState.Closed) {
                    conn.Open();
                }
                komanda.ExecuteNonQuery();
            } catch (Exception e) {
                MessageBox.Show("Došlo je do greške prilikom brisanja zaglavlja:" + Environment.NewLine + e.Message, "Greška", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.WriteToLog(e, Program.ImeRadnogPrograma);
            } finally {
                if (conn.State != ConnectionState.Closed) {
                    conn.Close();
                }
                // The view is refreshed whether or not the DELETE succeeded.
                this.OsveziPrikaz();
            }
            #endregion IzbrisiZaglavlje
        }
        #endregion

        /// <summary>
        /// Chooses the action from the caption set by ZakljucavanjeForme or OtkljucavanjeForme:
        /// "Rasknjiži" posts the day, and anything else unlocks it. The sender is cast to
        /// ToolStripMenuItem.
        /// </summary>
        private void rasknjiziToolStripMenuItem_Click(object sender, EventArgs e) {
            if (((ToolStripMenuItem)sender).Text.Equals("Rasknjiži"))
                this.Rasknjizi();
            else
                this.Otkljucaj();
        }

        

        /// <summary>
        /// When the window leaves the maximized state, the saved position and size are restored.
        /// The current state is stored for the next change.
        /// </summary>
        private void LDPUTemp_SizeChanged(object sender, EventArgs e) {
            if (pozicija != null && PrethodnoStanje.Equals(FormWindowState.Maximized)) {
                pozicija.ProcitajStanjeProzoraPozicija(this);
            }
            PrethodnoStanje = this.WindowState;
        }

        /// <summary>
        /// Builds one UPDATE per row that is not deleted, setting the article's retail price from
        /// the row. Each UPDATE only hits rows whose stored price differs.
        /// </summary>
        private void Ubaci_prodajne_cene_u_sifrarnik() {
            string updateRobaEnter = @"update roba set MaloprodajnaCena={0} where idRoba={1} and MaloprodajnaCena<>{0};
";
            StringBuilder ukupanUpit = new StringBuilder();
            foreach (DataRow red in TabelaUgostitelja.Rows) {
                // Deleted rows are skipped because their current values cannot be read.
                if (!red.RowState.Equals(DataRowState.Deleted)) {
                    // Invariant culture makes decimals use a dot, so a price of 150.5 is written
                    // as 150.5 and not 150,5, which would break the SQL.
                    ukupanUpit.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, updateRobaEnter, red["MaloprodajnaCena"], red["idRoba"]);
                }
            }
            // All the statements run as one MySqlScript on the shared conn, split at the
            // semicolons.
            new MySqlScript(conn, ukupanUpit.ToString()).Execute();
        }

        /// <summary>
        /// The waiter selection dialog is modal, and its result is not used here.
        /// </summary>
        private void poKonobarimaToolStripMenuItem_Click(object sender, EventArgs e) {
            OdabirKonobaraZaLDPU frmOdabirKonobaraZaLDPU = new OdabirKonobaraZaLDPU();
            frmOdabirKonobaraZaLDPU.ShowDialog();
        }

        /// <summary>
        /// Keeps the toolbar save button enabled exactly when the save menu item is enabled.
        /// </summary>
        private void snimiToolStripMenuItem_EnabledChanged(object sender, EventArgs e) {
            this.tsBtnSnimi.Enabled = snimiToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// After the program-wide posting date changes, the status bar shows it in the same format
        /// used at load.
        /// </summary>
        private void promenaDatumaKnjiženjaToolStripMenuItem_Click(object sender, EventArgs e) {
            Program.PromeniDatumKnjizenja();
            this.statusBarDatum.Text = "Datum knjiženja: " + Program.DatumKnjizenja.ToString("dd.MM.yyyy");
        }

        /// <summary>
        /// Shows the posting date in the status bar when the form loads.
        /// </summary>
        private void LDPU_Load(object sender, EventArgs e) {
            this.statusBarDatum.Text = "Datum knjiženja: " + Program.DatumKnjizenja.ToString("dd.MM.yyyy");
        }

        /// <summary>
        /// Disposes the designer components container when disposing is true, before the base Form
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
