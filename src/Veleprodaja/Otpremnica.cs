/*
 * Prints, saves, deletes and navigates delivery notes on a form that keeps headers and their items
 * in two bound tables. Printing copies the visible item rows into a print dataset and fills report
 * parameters from the selected partner, the form's fields and the user's own company data. Saving
 * writes headers, then items, then a stock-quantity statement in one MySQL transaction, and
 * afterwards always reloads both tables. Moving between headers goes through ProveriISnimi, which
 * uses TrenutnaPozicijaPovezivanja to offer a save before leaving a header with pending edits. PSD
 * and the locking calls decide which inputs and menus are enabled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.Stampe;
using RMPCSharpMySql.NorrevexUtil.Stampe;
using RMPCSharpMySql.NorrevexUtil;
using dgv = System.Windows.Forms.DataGridView;
using CrystalDecisions.CrystalReports.Engine;

namespace RMPCSharpMySql.Veleprodaja
{
    public partial class Otpremnica : Form
    {
        /// <summary>
        /// With no header rows in the list there is nothing to print, so the handler returns before
        /// changing the cursor.
        /// </summary>
        void stampaCtrlPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView1.RowCount < 1)
            {
                return;
            }

            Cursor = Cursors.WaitCursor;

            bool crReportIzBaze = false;

            List<string> liste;
            ReportDocument cryRpt;
            string tempFile = string.Empty;

            string nazivRPT = string.Empty;

            cryRpt = new StampaOtpremnica();
            // The report name is the text after the last dot of the report object's ToString(), so
            // a value "A.B.StampaOtpremnica" gives "StampaOtpremnica". That name is looked up in
            // the user-form list below.
            nazivRPT = cryRpt.ToString().Split('.')[cryRpt.ToString().Split('.').GetLength(0) - 1];

            // The setting holds report names separated by ";", and empty entries are dropped. When
            // the name is listed, a report file extracted from the database replaces the built-in
            // layout.
            liste = new List<string>(Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma("Korisnicki obrasci", string.Empty).ToString().Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries));

            crReportIzBaze = liste.Contains(nazivRPT);

            if (crReportIzBaze)
            {
                cryRpt = new ReportDocument();
                // The returned path is a temporary file. It is deleted on a load failure here, or
                // after the viewer closes at the end of this method.
                tempFile = NorrevexUtil.Program.IzvuciRPTIzBaze(Program.ImeRadnogPrograma, nazivRPT, Program.ConnectionString);
                try
                {
                    cryRpt.Load(tempFile);
                }
                catch
                {
                    // A failed load shows the temporary path, then disposes the report, deletes
                    // the file and resets the cursor before returning, so nothing is printed.
                    MessageBox.Show("Ne mogu da otvorim štampu." + Environment.NewLine + Environment.NewLine + "(Privremena datoteka stampe:" + Environment.NewLine + "  \"" + tempFile + "\".)");
                    cryRpt.Dispose();
                    if (File.Exists(tempFile))
                    {
                        File.Delete(tempFile);
                    }
                    Cursor = Cursors.Default;

                    return;
                }
            }

            DataSetCRStampe ds1 = new DataSetCRStampe();

            if (dataGridView2.RowCount > 0)
            {
                uint redBr = 0;
                decimal rabat;

                // The position is saved and bindingless state taken before any cell is written.
                // bezPromena has to be read now, because the DBNull overwrites below add changes
                // of their own.
                int po = PovezivanjeStavkiOtpremnica.Position;
                bool bezPromena = TabelaStavkiOtpremnica.GetChanges() == null;
                // With binding suspended, walking the rows and writing cells does not move the
                // current item or start edits on it. Position is restored once binding resumes.
                PovezivanjeStavkiOtpremnica.SuspendBinding();

                foreach (DataGridViewRow dgvr in dataGridView2.Rows)
                {
                    if (!(dgvr.IsNewRow))
                    {
                        // Print line numbers start at 1 and count only real rows. The placeholder
                        // row for new input is skipped, so it gets no number.
                        redBr++;

                        foreach (DataGridViewColumn dgvc in dataGridView2.Columns)
                        {
                            // The grid's formatting handler is called directly for every cell. The
                            // event args carry only the column and row index, with no value or
                            // style.
                            dataGridView2_CellFormatting(null, new DataGridViewCellFormattingEventArgs(dgvc.Index, dgvr.Index, null, null, null));
                            if (dgvr.Cells[dgvc.Index].Value is DBNull)
                            {
                                // DBNull cells are overwritten in the grid: false for Boolean
                                // columns, otherwise the type's empty value (0, or "" for text;
                                // Mono lists a type's constructors in another order, and gives the
                                // cells of a bound column no type, so the data column's is taken).
                                // The casts and conversions below then do not fail on empty cells.
                                Type tip = dgvr.Cells[dgvc.Index].ValueType == typeof(object) ? TabelaStavkiOtpremnica.Columns[dgvc.DataPropertyName].DataType : dgvr.Cells[dgvc.Index].ValueType;
                                dgvr.Cells[dgvc.Index].Value = (tip.Name == "Boolean") ? false : tip == typeof(string) ? (object)string.Empty : Activator.CreateInstance(tip);
                            }
                        }

                        // The discount percent is recovered from the two prices, so a price of 200
                        // with a discounted price of 150 prints as 25. A zero ProdajnaCena prints
                        // a discount of 0.
                        rabat = ((decimal)dgvr.Cells["ProdajnaCena"].Value == decimal.Zero) ? decimal.Zero : 100.0M - 100.0M * (decimal)dgvr.Cells["CenaSaRabatom"].Value / (decimal)dgvr.Cells["ProdajnaCena"].Value;
                        try
                        {
                            // Columns are filled in positional order: line number, code, name,
                            // unit and quantity, a fixed zero, price and value, the discount as
                            // text, VAT percent and VAT amount. Then come value plus VAT, quantity
                            // times price before discount, and the total discount. For a quantity
                            // of 3 at a price of 200, the gross column is 600.
                            ds1.Otpremnica.AddOtpremnicaRow(
                                redBr.ToString(),
                                dgvr.Cells["idRoba"].FormattedValue.ToString(),
                                dgvr.Cells["Naziv"].FormattedValue.ToString(),
                                dgvr.Cells["JedinicaMere"].FormattedValue.ToString(),
                                Convert.ToDecimal(dgvr.Cells["Kolicina"].Value),
                                decimal.Zero,
                                Convert.ToDecimal(dgvr.Cells["ProdajnaCena"].Value),
                                Convert.ToDecimal(dgvr.Cells["ProdajnaVrednost"].Value),
                                rabat.ToString(),
                                dgvr.Cells["ProcenatPDV"].FormattedValue.ToString(),
                                Convert.ToDecimal(dgvr.Cells["PDV"].Value),
                                Convert.ToDecimal(dgvr.Cells["ProdajnaVrednost"].Value) + Convert.ToDecimal(dgvr.Cells["PDV"].Value),
                                Convert.ToDecimal(dgvr.Cells["Kolicina"].Value) * Convert.ToDecimal(dgvr.Cells["ProdajnaCena"].Value),
                                Convert.ToDecimal(dgvr.Cells["UkupnoRabata"].Value)
                            );
                        }
                        catch
                        {
                            // If any row fails to convert, the whole print ends without a message.
                            // Only the cursor is reset before returning.
                            Cursor = Cursors.Default;
                            return;
                        }
                    }
                }
                // The cell writes above changed the bound item rows, and this discards
                // them so printing leaves no unsaved edits. It runs only when the items
                // had no edits before printing, so the user's own edits are kept.
                if (bezPromena)
                {
                    // RejectChanges clears every change in the item table. That is why it runs
                    // only when bezPromena showed the table was unchanged before printing.
                    TabelaStavkiOtpremnica.RejectChanges();
                }
                PovezivanjeStavkiOtpremnica.ResumeBinding();
                PovezivanjeStavkiOtpremnica.Position = po;
            }

            // The data source is set after all item rows are in ds1. The logo row is added to the
            // same dataset later, just before the logo is set.
            cryRpt.SetDataSource(ds1);

            // Partner fields come from the row at the partner binding's position. A missing row or
            // column falls back to an empty value. The fallbacks of these first three parameters
            // are not wrapped, so these parameters must exist in the report.
            try { cryRpt.SetParameterValue("desnoObveznik", TabelaPoslovnihPartnera.Rows[PovezivanjeTabelePoslovnihPartnera.Position]["Naziv"]); }
            catch { cryRpt.SetParameterValue("desnoObveznik", ""); }

            try { cryRpt.SetParameterValue("desnoSediste", TabelaPoslovnihPartnera.Rows[PovezivanjeTabelePoslovnihPartnera.Position]["Sediste"]); }
            catch { cryRpt.SetParameterValue("desnoSediste", ""); }

            try { cryRpt.SetParameterValue("desnoPIB", TabelaPoslovnihPartnera.Rows[PovezivanjeTabelePoslovnihPartnera.Position]["PIB_JMBG"]); }
            catch { cryRpt.SetParameterValue("desnoPIB", ""); }

            // An empty or blank address is sent as a single space rather than an empty string. The
            // inner try means a report without this parameter is simply skipped.
            try { cryRpt.SetParameterValue("desnoAdresa", ((TabelaPoslovnihPartnera.Rows[PovezivanjeTabelePoslovnihPartnera.Position]["Adresa"].ToString().Trim() == string.Empty) ? " " : TabelaPoslovnihPartnera.Rows[PovezivanjeTabelePoslovnihPartnera.Position]["Adresa"])); }
            catch { try { cryRpt.SetParameterValue("desnoAdresa", " "); } catch { } }

            // Phone and fax are trimmed and joined with ", " only when both are non-empty. Phone
            // "A" with fax "B" gives "A, B", phone "A" with no fax gives "A", and no phone with
            // fax "B" gives "B".
            try { cryRpt.SetParameterValue("desnoTelefonFax", (TabelaPoslovnihPartnera.Rows[PovezivanjeTabelePoslovnihPartnera.Position]["Telefon"].ToString().Trim() + ((TabelaPoslovnihPartnera.Rows[PovezivanjeTabelePoslovnihPartnera.Position]["Telefon"].ToString().Trim() == string.Empty || TabelaPoslovnihPartnera.Rows[PovezivanjeTabelePoslovnihPartnera.Position]["Fax"].ToString().Trim() == string.Empty) ? string.Empty : ", ") + TabelaPoslovnihPartnera.Rows[PovezivanjeTabelePoslovnihPartnera.Position]["Fax"].ToString().Trim())); }
            catch { try { cryRpt.SetParameterValue("desnoTelefonFax", " "); } catch { } }

            try { cryRpt.SetParameterValue("desnoIme", ((TabelaPoslovnihPartnera.Rows[PovezivanjeTabelePoslovnihPartnera.Position]["OvlascenaOsoba"].ToString().Trim() == string.Empty) ? " " : TabelaPoslovnihPartnera.Rows[PovezivanjeTabelePoslovnihPartnera.Position]["OvlascenaOsoba"])); }
            catch { try { cryRpt.SetParameterValue("desnoIme", " "); } catch { } }

            try { cryRpt.SetParameterValue("desnoMaticniBroj", TabelaPoslovnihPartnera.Rows[PovezivanjeTabelePoslovnihPartnera.Position]["MaticniBroj"]); }
            catch { try { cryRpt.SetParameterValue("desnoMaticniBroj", " "); } catch { } }

            try { cryRpt.SetParameterValue("desnoRegistarskiBroj", TabelaPoslovnihPartnera.Rows[PovezivanjeTabelePoslovnihPartnera.Position]["RegistarskiBroj"]); }
            catch { try { cryRpt.SetParameterValue("desnoRegistarskiBroj", " "); } catch { } }

            // The advance is always printed as zero. If the report rejects a decimal there, a
            // space is tried instead.
            try { cryRpt.SetParameterValue("Avans", decimal.Zero); } catch { try { cryRpt.SetParameterValue("Avans", " "); } catch { } }

            try { cryRpt.SetParameterValue("vrstaPrometa", "PRODAJA"); }
            catch { try { cryRpt.SetParameterValue("vrstaPrometa", " "); } catch { } }

            // All dates print as dd.MM.yyyy. Picker 1 gives the issue date, picker 3 the due date,
            // and picker 2 both NaslovStampe2 and DatumPrometa below.
            try { cryRpt.SetParameterValue("datumIzdavanjaRacuna", dateTimePicker1.Value.Date.ToString("dd.MM.yyyy")); }
            catch { try { cryRpt.SetParameterValue("datumIzdavanjaRacuna", " "); } catch { } }

            try { cryRpt.SetParameterValue("datumValute", dateTimePicker3.Value.Date.ToString("dd.MM.yyyy")); }
            catch { try { cryRpt.SetParameterValue("datumValute", " "); } catch { } }

            // This parameter is set without a try, so every report used here must define
            // brojDokumenta.
            cryRpt.SetParameterValue("brojDokumenta", "OTPREMNICA");

            try
            {
                // The document number is read from the current row of the header list. With no
                // current row or an empty cell, a space is printed.
                cryRpt.SetParameterValue("brojDokumenta2", dataGridView1.CurrentRow.Cells["BrojKalkulacijeFakture"].Value.ToString());
            }
            catch
            {
                try { cryRpt.SetParameterValue("brojDokumenta2", " "); }
                catch { }
            }

            // The parameters from here to the logo are optional. Any failure is ignored and the
            // parameter keeps the report's own value.
            try { cryRpt.SetParameterValue("brojDokumenta3", " "); } catch { }

            try { cryRpt.SetParameterValue("NaslovStampe2", dateTimePicker2.Value.Date.ToString("dd.MM.yyyy")); }
            catch { }

            try { cryRpt.SetParameterValue("NaslovStampe3", OsnovZaFakturisanjeTextBox.Text); }
            catch { }

            try { cryRpt.SetParameterValue("NaslovStampe4", NapomenaOPoreskomOslobadjanjuTextBox.Text); }
            catch { }

            try { cryRpt.SetParameterValue("NaOsnovu", OsnovZaFakturisanjeTextBox.Text); }
            catch { }

            try { cryRpt.SetParameterValue("DatumPrometa", dateTimePicker2.Value.Date.ToString("dd.MM.yyyy")); }
            catch { }

            try { cryRpt.SetParameterValue("NapomenaPDV", NapomenaOPoreskomOslobadjanjuTextBox.Text); }
            catch { }

            try { cryRpt.SetParameterValue("NapomenaGore", NapomenaGoreTextBox.Text); }
            catch { }

            try { cryRpt.SetParameterValue("NapomenaDole", NapomenaDoleTextBox.Text); }
            catch { }

            try { cryRpt.SetParameterValue("Grad", Program.MestoMagacina); }
            catch { }

            // The viewer form gets the report, the connection string and the footer-date setting.
            // The logo step below needs both the viewer and the dataset's image table.
            crStampa stampa = new crStampa(Levo_podaci_korisnika_je_vlasnik, cryRpt, Program.ConnectionString, Program.StampatiDatumStampeFuter);

            // A single image row holding the user's logo is added, and the viewer then places it
            // on the left of the report.
            ds1.slike.AddslikeRow(NorrevexUtil.Program.levoPodaciKorisnikaLogo, null);
            stampa.PodesiLogoLevo(cryRpt, ds1.slike);

            // Index 5 of the user data is printed as the capital value. An empty or zero value
            // prints nothing, and a value Convert cannot read as decimal ends in the catch and
            // also prints nothing.
            try { cryRpt.SetParameterValue("vrednostKapitala", ((NorrevexUtil.Program.levoPodaciKorisnika[5].ToString().Trim() == string.Empty || Convert.ToDecimal(NorrevexUtil.Program.levoPodaciKorisnika[5].ToString().Trim()) == decimal.Zero) ? string.Empty : string.Format("Vrednost kapitala: {0:###,###,##0.##} EUR", NorrevexUtil.Program.levoPodaciKorisnika[5]))); }
            catch { try { cryRpt.SetParameterValue("vrednostKapitala", ""); } catch { } }

            // Entries 18 to 21 of the user data are each trimmed and joined with single spaces.
            try { cryRpt.SetParameterValue("levoTelefonFax", NorrevexUtil.Program.levoPodaciKorisnika[18].ToString().Trim() + " " + NorrevexUtil.Program.levoPodaciKorisnika[19].ToString().Trim() + " " + NorrevexUtil.Program.levoPodaciKorisnika[20].ToString().Trim() + " " + NorrevexUtil.Program.levoPodaciKorisnika[21].ToString().Trim()); }
            catch { cryRpt.SetParameterValue("levoTelefonFax", ""); }

            try { cryRpt.SetParameterValue("levoSediste2", NorrevexUtil.Program.levoPodaciKorisnika[7]); }
            catch { }

            try { cryRpt.SetParameterValue("levoTekuciRacuni", NorrevexUtil.Program.levoPodaciKorisnika[6]); }
            catch { }

            stampa.Text = "Stampa otpremnice";
            stampa.crystalReportViewer1.Zoom(1);
            // ShowDialog blocks until the viewer closes. Only then is the viewer disposed and, for
            // a report loaded from the database, the temporary file deleted and the report
            // disposed.
            stampa.ShowDialog();

            stampa.Dispose();

            if (crReportIzBaze)
            {
                if (File.Exists(tempFile))
                {
                    File.Delete(tempFile);
                }

                cryRpt.Dispose();
            }
            Cursor = Cursors.Default;
        }

        void rasknjiziOtkljucajToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The same menu item un-books or unlocks. The current caption of toolStripButton9
            // decides which, so the caption must be kept in step with the document's state.
            if (toolStripButton9.Text == Program.TextZaRasknjizavanje)
            {
                Rasknjizi();
            }
            else
            {
                Otkljucaj();
            }
        }

        private void toolStripButton11_Click(object sender, EventArgs e)
        {
            Otkljucaj();
        }

        private void Otpremnica_FormClosed(object sender, FormClosedEventArgs e)
        {
            pozicija.SnimiStanjeProzora(this);
        }

        private void Otpremnica_Shown(object sender, EventArgs e)
        {
            // Toolbar, navigator, status bar and quick entry visibility are stored per user under
            // keys built from the form's Name. Each defaults to true when no setting exists.
            toolStrip1.Visible = Convert.ToBoolean(Program.podaciNovo.CitajZaTrenutnogKorisnikaNaNivouPrograma(string.Format("{0}: Glavni ToolBar vidljiv", Name), true));
            bindingNavigator1.Visible = Convert.ToBoolean(Program.podaciNovo.CitajZaTrenutnogKorisnikaNaNivouPrograma(string.Format("{0}: Navigacija vidljiva", Name), true));
            statusStrip1.Visible = Convert.ToBoolean(Program.podaciNovo.CitajZaTrenutnogKorisnikaNaNivouPrograma(string.Format("{0}: StatusBar vidljiv", Name), true));
            brziUnosRobe3SlovaToolStripMenuItem.Checked = Convert.ToBoolean(Program.podaciNovo.CitajZaTrenutnogKorisnikaNaNivouPrograma(string.Format("{0} - brzi unos robe", Name), true));

            prikaziGlavniToolbarToolStripMenuItem.Checked = toolStrip1.Visible;
            prikaziNavigacijuToolStripMenuItem.Checked = bindingNavigator1.Visible;
            sakrijPrikaziStatusBarToolStripMenuItem.Checked = statusStrip1.Visible;

            // PSD enables or disables the inputs first. The lock check that follows then decides
            // the final state for the current header.
            PSD();

            // Ovde proveravam da li je nalog zakljucan ili nije.
            if (PovezivanjeOtpremnica == null || PovezivanjeOtpremnica.Current == null || ((bool)((DataRowView)PovezivanjeOtpremnica.Current)["Status"] == true))
            {
                ZakljucavanjeForme();
            }
            else
            {
                OtkljucavanjeForme();
            }

            statusBarDatum.Text = "Datum knjiženja: " + Program.DatumKnjizenja.ToString("dd.MM.yyyy");
            // SkociNaDokumentIRobu runs last, after locking and the status text, so it works on
            // the final enabled state.
            SkociNaDokumentIRobu();
        }

        private void Otpremnica_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled whenever UslovOSnimanju(true) returns false, which leaves the
            // form open with its pending edits.
            e.Cancel = !UslovOSnimanju(true);
        }

        private void PovezivanjeTabelePoslovnihPartnera_PositionChanged(object sender, EventArgs e)
        {
            // Both bindings need a current row. Otherwise a position of -1 would make the casts
            // below fail.
            if (PovezivanjeOtpremnica.Position != -1 && PovezivanjeTabelePoslovnihPartnera.Position != -1)
            {
                try
                {
                    // The header is written only when the partner id really differs. This keeps a
                    // reposition to the same partner from marking the header as changed. Both ids
                    // are unboxed as uint, and any cast or write failure is only logged.
                    if ((uint)((DataRowView)PovezivanjeOtpremnica.Current)["idPoslovniPartner"] != (uint)((DataRowView)PovezivanjeTabelePoslovnihPartnera.Current)["idPoslovniPartner"])
                    {
                        ((DataRowView)PovezivanjeOtpremnica.Current)["idPoslovniPartner"] = ((DataRowView)PovezivanjeTabelePoslovnihPartnera.Current)["idPoslovniPartner"];
                        // The grid's Kupac cell is set directly so the list shows the new partner
                        // name before the data is reloaded.
                        dataGridView1.CurrentRow.Cells["Kupac"].Value = ((DataRowView)PovezivanjeTabelePoslovnihPartnera.Current)["Naziv"];
                        omoguciMenije(2, 2, 1, 2, 2);
                    }
                }
                catch (Exception ex)
                {
                    ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                }
            }
        }

        private void PovezivanjeOtpremnica_CurrentChanged(object sender, EventArgs e)
        {
            if (PovezivanjeOtpremnica.Position == -1)
            {
                return;
            }

            // ProveriISnimi must run before the customer lookup. It may move the position back to
            // the previous header when the user does not save.
            ProveriISnimi();

            // The partner id is unboxed as uint. A header whose idPoslovniPartner is DBNull would
            // throw here.
            PronadjiKupca((uint)((DataRowView)PovezivanjeOtpremnica.Current)["idPoslovniPartner"]);

            IzracunajSume();
        }

        private void ProveriISnimi()
        {
            // TrenutnaPozicijaPovezivanja holds the last header the user was on. A call at that
            // same position returns at once, which also stops the reentry caused by the position
            // changes below.
            if (TrenutnaPozicijaPovezivanja == PovezivanjeOtpremnica.Position)
            {
                return;
            }

            if (TrenutnaPozicijaPovezivanja != -1)
            {
                if (TabelaStavkiOtpremnica.GetChanges() != null || TabelaOtpremnica.GetChanges() != null)
                {
                    // For example, the tracker is 2 and the user moves to 5 with unsaved items.
                    // The position goes back to 2 and the save question is asked there. If it
                    // succeeds, the tracker and the position both become 5.
                    int tempPosition = PovezivanjeOtpremnica.Position;

                    PovezivanjeOtpremnica.Position = TrenutnaPozicijaPovezivanja;

                    if (UslovOSnimanju())
                    {
                        // The tracker is updated before the position is set. The CurrentChanged
                        // this triggers then finds them equal and returns, so the question is not
                        // asked twice.
                        TrenutnaPozicijaPovezivanja = tempPosition;
                        PovezivanjeOtpremnica.Position = tempPosition;

                        if (PovezivanjeOtpremnica.Position != -1)
                        {
                            PovezivanjeOtpremnica.CurrencyManager.Refresh();
                        }
                    }
                    // When UslovOSnimanju is false, the tracker and position both stay on the old
                    // header. The user remains there with their edits.
                    return;
                }
            }

            // With no pending changes, or on the first call when the tracker is -1, the new
            // position is accepted without a question.
            TrenutnaPozicijaPovezivanja = PovezivanjeOtpremnica.Position;
        }

        private void TabelaOtpremnica_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Any change to a header column switches the menus into their changed state so saving
            // becomes available.
            omoguciMenije(2, 1, 2, 2, 2);
        }

        private void OdradiRabat()
        {
            // The discount applies only while the item grid has focus, a current row and an
            // editable current cell. EndEdit commits the typed value first so the price is read up
            // to date.
            if (dataGridView2.Focused && dataGridView2.CurrentRow != null && !(dataGridView2.CurrentCell.ReadOnly))
            {
                dataGridView2.EndEdit();

                Unos_vrednosti unos_Vrednosti = new Unos_vrednosti();
                if (unos_Vrednosti.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                foreach (DataGridViewCell dgvc in dataGridView2.SelectedCells)
                {
                    try
                    {
                        // The discounted price is the price reduced by the entered percent: a
                        // price of 200 with 25 gives 150. A row with several selected cells is
                        // simply computed again with the same result.
                        dataGridView2.Rows[dgvc.RowIndex].Cells["CenaSaRabatom"].Value =
                            (Convert.ToDecimal(dataGridView2.Rows[dgvc.RowIndex].Cells["ProdajnaCena"].Value)) *
                            (100.00M - unos_Vrednosti.numericUpDown1.Value) / 100.00M;

                        dataGridView2.Rows[dgvc.RowIndex].Cells["CenaSaRabatom"].ErrorText = string.Empty;
                        omoguciMenije(2, 1, 2, 2, 0);
                        PovezivanjeStavkiOtpremnica.EndEdit();
                    }
                    catch (Exception ex)
                    {
                        ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                        // On failure the error is logged and shown on the UkupnoRabata cell. The
                        // other selected rows are still processed.
                        dataGridView2.Rows[dgvc.RowIndex].Cells["UkupnoRabata"].ErrorText = "Kolicina nije postavljena!";
                    }
                }

                unos_Vrednosti.Dispose();
            }
        }

        /// <summary>
        /// The button caption always names the action that the next click will perform, so it is
        /// set from the panel's state before the panel is toggled.
        /// </summary>
        private void SakrijPrikazi()
        {
            if (!splitContainer1.Panel1Collapsed)
            {
                toolStripButton7.Text = "Prikaži";
                toolStripButton7.ToolTipText = "Prikaži spisak otpremnica";
            }
            else
            {
                toolStripButton7.Text = "Sakrij";
                toolStripButton7.ToolTipText = "Sakrij spisak otpremnica";
            }
            splitContainer1.Panel1Collapsed = !splitContainer1.Panel1Collapsed;
        }

        private bool SnimiFakturuRasknjizeno(string pamtiOtpremnicu)
        {
            #region validacija

            // An edit on the new-row placeholder is cancelled instead of committed, so an
            // unfinished row is not saved. Otherwise both bindings end their edits so the tables
            // hold the typed values.
            if (dataGridView2.CurrentRow != null && dataGridView2.CurrentRow.IsNewRow)
            {
                dataGridView2.CancelEdit();
            }
            else
            {
                PovezivanjeOtpremnica.EndEdit();
                PovezivanjeStavkiOtpremnica.EndEdit();
            }

            // Any cell error text in the item grid stops the save before the database is touched.
            if (Dizajn.ImaGresaka(dataGridView2))
                return false;

            // A partner id of 4 is refused. The remembered header is selected again before the
            // message so the user sees the document being saved.
            if ((uint)((DataRowView)PovezivanjeOtpremnica.Current)["idPoslovniPartner"] == 4)
            {
                PovezivanjeOtpremnica.Position =
                    PovezivanjeOtpremnica.Find("BrojKalkulacijeFakture", pamtiOtpremnicu);
                MessageBox.Show("Promenite poslovnog partnera!", "Greska", MessageBoxButtons.OK,
                                 MessageBoxIcon.Error);
                return false;
            }

            #endregion

            #region snimanje cele otpremnice

            if (conn.State == ConnectionState.Closed)
                conn.Open();

            MySqlTransaction Trans = conn.BeginTransaction();
            bool snimljeno = false;

            try
            {
                AdapterTabeleOtpremnica.UpdateCommand.Transaction = Trans;
                AdapterTabeleOtpremnica.DeleteCommand.Transaction = Trans;
                AdapterTabeleOtpremnica.InsertCommand.Transaction = Trans;
                // Headers are written before items, both on the same transaction. A failure in
                // either one or in the stock statement rolls back everything.
                AdapterTabeleOtpremnica.Update(TabelaOtpremnica);

                AdapterTabeleStavkiOtpremnica.UpdateCommand.Transaction = Trans;
                AdapterTabeleStavkiOtpremnica.InsertCommand.Transaction = Trans;
                AdapterTabeleStavkiOtpremnica.DeleteCommand.Transaction = Trans;
                AdapterTabeleStavkiOtpremnica.Update(TabelaStavkiOtpremnica);

                // The stock-quantity statement runs on the same connection after both tables have
                // been written and before the commit.
                new MySqlCommand(Program.KolicinaNaZalihamaUpdate, conn).ExecuteNonQuery();

                Trans.Commit();

                // Texts from a successful save are added to their boxes' autocomplete lists, and a
                // text is added only once.
                if (!NapomenaOPoreskomOslobadjanjuTextBox.AutoCompleteCustomSource.Contains(NapomenaOPoreskomOslobadjanjuTextBox.Text))
                {
                    NapomenaOPoreskomOslobadjanjuTextBox.AutoCompleteCustomSource.Add(NapomenaOPoreskomOslobadjanjuTextBox.Text);
                }

                if (!OsnovZaFakturisanjeTextBox.AutoCompleteCustomSource.Contains(OsnovZaFakturisanjeTextBox.Text))
                {
                    OsnovZaFakturisanjeTextBox.AutoCompleteCustomSource.Add(OsnovZaFakturisanjeTextBox.Text);
                }

                if (!NapomenaGoreTextBox.AutoCompleteCustomSource.Contains(NapomenaGoreTextBox.Text))
                {
                    NapomenaGoreTextBox.AutoCompleteCustomSource.Add(NapomenaGoreTextBox.Text);
                }

                if (!NapomenaDoleTextBox.AutoCompleteCustomSource.Contains(NapomenaDoleTextBox.Text))
                {
                    NapomenaDoleTextBox.AutoCompleteCustomSource.Add(NapomenaDoleTextBox.Text);
                }

                omoguciMenije(2, 0, 1, 2, 1);
                snimljeno = true;
            }
            catch (Exception e)
            {
                ErrorLogger.WriteToLog(e, Program.ImeRadnogPrograma);
                MessageBox.Show("Ne mogu snimiti promene!", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Trans.Rollback();
                snimljeno = false;
            }
            finally
            {
                // The connection is closed and both tables are reloaded whether the save worked or
                // not. After a failure this means unsaved edits are replaced by the stored rows.
                if (conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }
                OsvezavanjePrikaza();
            }

            #endregion

            // After the reload the header is found again by its number. Positions from before the
            // reload no longer apply.
            PovezivanjeOtpremnica.Position = PovezivanjeOtpremnica.Find("BrojKalkulacijeFakture", pamtiOtpremnicu);

            if (dataGridView2.Rows.Count >= 2)
            {
                // Count - 2 is the last real row, since the final row is the placeholder for new
                // input. With only the placeholder present, nothing is selected.
                dataGridView2.CurrentCell = dataGridView2.Rows[dataGridView2.Rows.Count - 2].Cells["idRoba"];
            }

            return snimljeno;
        }

        private bool SnimiOtpremnicu()
        {
            #region validacija

            // The number is read before edits end and the position can change. It is used to find
            // the same header again after checks and reload.
            string pamtiOtpremnicu = brojFaktureTextBox.Text;

            if (dataGridView2.CurrentRow != null && dataGridView2.CurrentRow.IsNewRow)
            {
                dataGridView2.CancelEdit();
            }
            else
            {
                PovezivanjeOtpremnica.EndEdit();
                PovezivanjeStavkiOtpremnica.EndEdit();
            }

            // Only added or modified items are checked, in idStavke order. A single item booked to
            // an invoice stops the whole save.
            foreach (DataRow dr in TabelaStavkiOtpremnica.Select(string.Empty, "idStavke", DataViewRowState.Added | DataViewRowState.ModifiedCurrent))
            {
                // A ZaFakturu value of 0 is treated as empty. Any other value means the item is
                // booked to an invoice and cannot be saved through this path. The server may give
                // the flag as a long or an int.
                if (!(dr["ZaFakturu"] is DBNull) && Convert.ToInt64(dr["ZaFakturu"]) == 0)
                {
                    dr["ZaFakturu"] = DBNull.Value;
                }
                if (dr["ZaFakturu"] != DBNull.Value)
                {
                    MessageBox.Show("Ne mogu snimiti promene! Ne možete snimiti otpremnicu kao rasknjiženu!  Koristite opciju rasknjižavanja.", "Upozorenje",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // The header is selected again by number before saving, because ending edits and the
            // checks above can leave another header current.
            PovezivanjeOtpremnica.Position = PovezivanjeOtpremnica.Find("BrojKalkulacijeFakture", pamtiOtpremnicu);

            #endregion

            return SnimiFakturuRasknjizeno(pamtiOtpremnicu);
        }

        private void ObrisiStavkuOtpremnice()
        {
            try
            {
                if (dataGridView2.CurrentRow != null && !dataGridView2.CurrentRow.IsNewRow)
                {
                    // The placeholder row cannot be removed. Removal only marks the item deleted
                    // in the table until the next save writes it.
                    PovezivanjeStavkiOtpremnica.RemoveCurrent();
                }
                toolStripButton2.Enabled = true;
            }
            catch (Exception ex)
            {
                ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                MessageBox.Show("Došlo je do greške pri brisanju otpremnice", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ObrisiOtpremnicu()
        {
            DeleteDialog deleteForma = new DeleteDialog();
            if (deleteForma.ShowDialog() == DialogResult.Yes && dataGridView1.CurrentRow != null)
            {
                try
                {
                    // proverava da li ima ili nema stavki koje pripadaju zaglavlju koje brises
                    if (ds.Tables["Stavke"].Select("idZaglavlje=" + ((DataRowView)PovezivanjeOtpremnica.Current)["idZaglavlje"].ToString(), "").Length == 0)
                    {
                        // The number is read before RemoveCurrent, because afterwards the current
                        // row is a different header.
                        string value = (string)dataGridView1.CurrentRow.Cells["BrojKalkulacijeFakture"].Value;

                        PovezivanjeOtpremnica.RemoveCurrent();

                        // Only rows in the Deleted state are sent, so other pending header edits
                        // are not written here. AcceptChanges then treats the deletion as done.
                        AdapterTabeleOtpremnica.Update(TabelaOtpremnica.Select(string.Empty, string.Empty, DataViewRowState.Deleted));
                        TabelaOtpremnica.AcceptChanges();
                        try
                        {
                            if (conn.State == ConnectionState.Closed)
                            {
                                conn.Open();
                            }
                            MySqlCommand upit = new MySqlCommand("SELECT idZaglavlje FROM zaglavlje WHERE Opis='i' AND BrojDokumenta LIKE @BrojDokumenta", conn);
                            // The linked record in zaglavlje is found by Opis 'i' and a document
                            // number of "O" followed by this header's number. Its BrojDokumenta is
                            // cleared so that number is no longer linked.
                            upit.Parameters.AddWithValue("@BrojDokumenta", "O" + value);
                            object x = upit.ExecuteScalar();
                            // ExecuteScalar returns null when nothing matches. The update runs
                            // only when the id comes back as uint.
                            if (x is uint)
                            {
                                new MySqlCommand("UPDATE zaglavlje SET BrojDokumenta=null WHERE idZaglavlje=" + x.ToString(), conn).ExecuteNonQuery();
                            }
                        }
                        catch (Exception x)
                        {
                            // A failure while unlinking is shown and logged. The header deletion
                            // has already been accepted and stays in effect.
                            MessageBox.Show(x.Message);
                            ErrorLogger.WriteToLog(x, Program.ImeRadnogPrograma);
                        }
                        finally
                        {
                            if (conn.State != ConnectionState.Closed)
                            {
                                conn.Close();
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("Prvo morate obrisati stavke otpremnica !", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch (Exception ex)
                {
                    ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                    MessageBox.Show("Doslo je do greske prilikom brisanja", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // RejectChanges restores the removed header in the table only when the failure
                    // came before AcceptChanges.
                    TabelaOtpremnica.RejectChanges();
                }
                finally
                {
                    // When the deletion left no current header, PSD disables the inputs and the
                    // menus that need one.
                    if (PovezivanjeOtpremnica.Current == null)
                    {
                        PSD();
                    }
                }
            }
        }

        private void PSD()
        {
            // With no binding or no current header, inputs and row adding are turned off and the
            // early return skips enabling them.
            if (PovezivanjeOtpremnica == null || PovezivanjeOtpremnica.Position == -1)
            {
                dataGridView2.AllowUserToAddRows = false;
                omoguciMenije(0, 2, 0, 0, 0);

                brojFaktureTextBox.Enabled = false;
                KupacComboBox.Enabled = false;
                dateTimePicker1.Enabled = false;
                dateTimePicker2.Enabled = false;
                dateTimePicker3.Enabled = false;
                NapomenaOPoreskomOslobadjanjuTextBox.Enabled = false;
                OsnovZaFakturisanjeTextBox.Enabled = false;

                return;
            }

            brojFaktureTextBox.Enabled = true;
            KupacComboBox.Enabled = true;
            dateTimePicker1.Enabled = true;
            dateTimePicker2.Enabled = true;
            dateTimePicker3.Enabled = true;
            NapomenaOPoreskomOslobadjanjuTextBox.Enabled = true;
            OsnovZaFakturisanjeTextBox.Enabled = true;

            // Menus are switched to their state for an existing header. The lock check elsewhere
            // may still disable editing.
            omoguciMenije(1, 2, 1, 1, 2);
        }

        private void OsvezavanjePrikaza()
        {
            PSD();

            // Items are emptied before the headers, and they are refilled only after the headers
            // are back.
            TabelaStavkiOtpremnica.Clear();

            // The CurrentChanged handler is detached while headers are refilled. The position
            // changes during Fill then do not run ProveriISnimi or the customer lookup on rows
            // that are still loading.
            PovezivanjeOtpremnica.CurrentChanged -= new EventHandler(PovezivanjeOtpremnica_CurrentChanged);
            TabelaOtpremnica.Clear();
            AdapterTabeleOtpremnica.Fill(TabelaOtpremnica);
            PovezivanjeOtpremnica.CurrentChanged += new EventHandler(PovezivanjeOtpremnica_CurrentChanged);

            AdapterTabeleStavkiOtpremnica.Fill(TabelaStavkiOtpremnica);

            IzracunajSume();

            // After a reload that yields no headers there is no current row. The customer lookup
            // is skipped, while the sums and the jump still run.
            if (PovezivanjeOtpremnica.Current != null)
            {
                PronadjiKupca((uint)((DataRowView)PovezivanjeOtpremnica.Current)["idPoslovniPartner"]);
            }
            SkociNaDokumentIRobu();
        }
    }
}
