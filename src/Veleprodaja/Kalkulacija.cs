/*
 * Runs a costing form for supplier invoices, with a header grid bound through
 * PovezivanjeKalkulacije and a line table, TabelaStavkiUlazneFakture, that holds purchase value,
 * sale value, dependent costs and input VAT. OsvezavanjePrikaza reloads the lines of the current
 * header, totals them, moves the supplier binding to the header's partner and sets which controls
 * can be used. Edits are kept in the DataTables until SnimiFakturu writes the header and then its
 * lines inside one MySQL transaction and refreshes the form. NovoZaglavlje writes a new header at
 * once, and ObrisiFakturu deletes a header only once it has no lines. Closing the form offers to
 * save any pending header or line changes.
 */
namespace RMPCSharpMySql.Veleprodaja
{
	using System;
	using System.Data;
	using System.Windows.Forms;
	using MySql.Data.MySqlClient;
	using RMPCSharpMySql.NorrevexUtil;
	using RMPCSharpMySql.NorrevexUtil.Stampe;
	using RMPCSharpMySql.NorrevexUtil.Sifrarnici;
	using Program = RMPCSharpMySql.Program;

	public partial class Kalkulacija : Form
	{
		#region 

		private void SkrivanjePrikazivanjeOpcija()
		{
			if (this.PovezivanjeKalkulacije.Position == -1)
			{
				// With no header selected, the line table is emptied so that lines of an earlier
				// header are not left on screen.
				this.TabelaStavkiUlazneFakture.Clear();
				this.dataGridViewStavke.AllowUserToAddRows = false;
				this.toolStripButtonNovaStavka.Enabled = false;
				this.toolStripButtonRasknjizi.Enabled = false;
				this.toolStripButtonBrisi.Enabled = false;
				this.toolStripButtonStampa.Enabled = false;
				this.toolStripButton4.Enabled = false;
				//meni
				this.unosNoveStavkeToolStripMenuItem.Enabled = false;
				this.prenosUFinansijskoToolStripMenuItem.Enabled = true;
				this.stampaCtrlPToolStripMenuItem.Enabled = false;
				this.snimiIzmeneCtrlSToolStripMenuItem.Enabled = false;
				this.brisanjeDeleteToolStripMenuItem.Enabled = false;
				this.rasknjiziOtkljucajToolStripMenuItem.Enabled = false;
				this.Placeno.Enabled = false;
				this.DatumValute.Enabled = false;
				this.DatumFakture.Enabled = false;
				this.DatumPrometa.Enabled = false;
				this.comboBoxDobavljac.Enabled = false;
				this.dobavljac_2TextBox.Enabled = false;
				this.toolStripComboBox1.Enabled = false;
				this.brFaktureDobavljaca.Enabled = false;
				this.BrojKalukulacije.Enabled = false;
			}
			else
			{
				// Any exception while reading the current row, such as Convert.ToBoolean on a
				// DBNull status, is swallowed. Controls that were already set keep their new state
				// and the rest keep their old one.
				try
				{
					if (((DataRowView)this.PovezivanjeKalkulacije.Current)["Opis"].Equals(OZNAKA_U_ZAGLAVLJU))
					{
						// Line editing and print follow the header status column; delete is offered as its
						// menu item is (it refuses a locked costing itself). The grid offers
						// no new row: lines are added by "Nova stavka" (Mono's grid loses what is typed
						// into the new row of a bound list).
						this.dataGridViewStavke.AllowUserToAddRows = false;
						this.toolStripButtonNovaStavka.Enabled = Convert.ToBoolean(((DataRowView)this.PovezivanjeKalkulacije.Current)["status"]);
						this.toolStripButtonRasknjizi.Enabled = true;
						this.toolStripButtonBrisi.Enabled = true;
						this.toolStripButtonStampa.Enabled = Convert.ToBoolean(((DataRowView)this.PovezivanjeKalkulacije.Current)["status"]);
						//meni
						this.unosNoveStavkeToolStripMenuItem.Enabled = Convert.ToBoolean(((DataRowView)this.PovezivanjeKalkulacije.Current)["status"]);
						// Transfer is the inverse of line entry and print: with status true, lines
						// and print are on and transfer is off; with status false, it is the other
						// way round.
						this.prenosUFinansijskoToolStripMenuItem.Enabled = !Convert.ToBoolean(((DataRowView)this.PovezivanjeKalkulacije.Current)["status"]);
						this.stampaCtrlPToolStripMenuItem.Enabled = Convert.ToBoolean(((DataRowView)this.PovezivanjeKalkulacije.Current)["status"]);
						this.brisanjeDeleteToolStripMenuItem.Enabled = true;
						this.rasknjiziOtkljucajToolStripMenuItem.Enabled = true;
						this.Placeno.Enabled = true;
						this.DatumValute.Enabled = true;
						this.DatumFakture.Enabled = true;
						this.DatumPrometa.Enabled = true;
						this.comboBoxDobavljac.Enabled = true;
						this.dobavljac_2TextBox.Enabled = true;
						this.toolStripComboBox1.Enabled = true;
						this.brFaktureDobavljaca.Enabled = true;
						this.BrojKalukulacije.Enabled = true;
					}
					else
					{
						this.dataGridViewStavke.AllowUserToAddRows = false;
						this.toolStripButtonNovaStavka.Enabled = false;
						this.toolStripButtonRasknjizi.Enabled = false;
						this.toolStripButtonBrisi.Enabled = false;
						this.toolStripButtonStampa.Enabled = false;
						//meni
						this.unosNoveStavkeToolStripMenuItem.Enabled = false;
						this.prenosUFinansijskoToolStripMenuItem.Enabled = false;
						this.stampaCtrlPToolStripMenuItem.Enabled = false;
						this.brisanjeDeleteToolStripMenuItem.Enabled = false;
						this.rasknjiziOtkljucajToolStripMenuItem.Enabled = false;
						this.Placeno.Enabled = false;
						this.DatumValute.Enabled = false;
						this.DatumFakture.Enabled = false;
						this.DatumPrometa.Enabled = false;
						this.comboBoxDobavljac.Enabled = false;
						this.dobavljac_2TextBox.Enabled = false;
						this.toolStripComboBox1.Enabled = false;
						this.brFaktureDobavljaca.Enabled = false;
						this.BrojKalukulacije.Enabled = false;
					}
				}
				catch (Exception)
				{
 				}
			}
		}

		/// <summary>
		/// Reloads everything that depends on the current header. It refills the VAT rates and
		/// advance links, sets the controls, reloads and totals the lines, positions the supplier,
		/// remembers the traffic type and locks or unlocks the form by status. Both saving and
		/// deleting call it afterwards.
		/// </summary>
		private void OsvezavanjePrikaza()
		{
            pDVTableAdapter.Fill(this.dataSetCRStampe.PDV);
			this.TabelaVezaAvansa.Clear();
			this.AdapterTabeleVezaAvansa.Fill(this.TabelaVezaAvansa);

			// The flag stays true while the supplier binding is moved in code below, and it is set
			// back to false at the end of the method.
			this.TrenutnoMenjaDokumenatINeTrebaRegistrovatiPromenuPoslovnogPartnera = true;
			this.toolStripButtonRasknjizi.Invalidate();
			// Controls are set before the early return, so an empty header list still leaves them
			// all turned off.
			SkrivanjePrikazivanjeOpcija();

			if (this.PovezivanjeKalkulacije.Current == null)
			{
				return;
			}

			// stavke
			this.AdapterStavkiUlaznihFaktura.SelectCommand.CommandText = stavkeAdapterCommand;
			// The lines are cleared and then filled again, using the select text in
			// stavkeAdapterCommand, so totals are always computed from a fresh load.
			this.TabelaStavkiUlazneFakture.Clear();
			this.AdapterStavkiUlaznihFaktura.Fill(this.TabelaStavkiUlazneFakture);
			IzracunajSume();

			// referenca na postojeceg poslovnog partnera
			uint idPP = (uint)((DataRowView)PovezivanjeKalkulacije.Current)["idPoslovniPartner"];
			// This is a linear search for the header's partner id. It compares
			// TabelaPoslovnihPartnera rows by the binding source's index, so it relies on the
			// binding showing that table unsorted and unfiltered. If nothing matches, i ends equal
			// to Count.
			int i;
			for (i = 0; (i != this.PovezivanjePoslovnihPartnera.Count) && ((uint)this.TabelaPoslovnihPartnera.Rows[i]["idPoslovniPartner"] != idPP); i++){}
			this.PovezivanjePoslovnihPartnera.Position = i;

			// The traffic type is kept in a field so that NovoZaglavlje can give a new header the
			// type of the header shown last.
			idTipPrometa = (int)(uint)((DataRowView)PovezivanjeKalkulacije.Current)["idTipPrometa"];

			// With no pending header changes there is nothing to save, so save is turned off and
			// print is turned back on, overriding what SkrivanjePrikazivanjeOpcija set.
			if(TabelaUlaznihFaktura.GetChanges() == null)
			{
				this.toolStripButton4.Enabled = false;
				this.toolStripButtonStampa.Enabled = true;
				this.stampaCtrlPToolStripMenuItem.Enabled = true;
				this.snimiIzmeneCtrlSToolStripMenuItem.Enabled = false;
			}

			if((bool)((DataRowView)PovezivanjeKalkulacije.Current)["Status"])
			{
				ZakljucavanjeForme();
			}
			else
			{
				OtkljucavanjeForme();
			}

			this.TrenutnoMenjaDokumenatINeTrebaRegistrovatiPromenuPoslovnogPartnera = false;

			// Shows the posting date in day.month.year form, for example 05.03.2024.
			this.statusBarDatum.Text = "Datum knjiženja: " + Program.DatumKnjizenja.ToString("dd.MM.yyyy");
		}

		/// <summary>
		/// Sums four line columns with DataTable.Compute and shows three of them in labels. The
		/// purchase value and input VAT totals are passed to NapuniRekapitulacijuAvansa for the
		/// advance summary.
		/// </summary>
		private void IzracunajSume()
		{
			// ukupna nabavna vrednost
			decimal nabVr = 0.00M;
			// ukupna prodajna vrednost
			decimal proVr = 0.00M;
			// ukupni zavisni troskovi
			decimal zavTro = 0.00M; 
			// ukupan iznosNabavniPDV
			decimal nabPDV = 0M;

			// On an empty table, Compute returns DBNull and Convert.ToDecimal throws, so each
			// catch turns "no lines" into 0.00. Each sum is caught on its own so that one failing
			// column does not zero the others.
			try
			{
				nabVr = Convert.ToDecimal(TabelaStavkiUlazneFakture.Compute("sum(`Nabavna Vrednost`)", string.Empty));
			}
			catch
			{
				nabVr = 0.00M;
			}
			try
			{
				proVr = Convert.ToDecimal(TabelaStavkiUlazneFakture.Compute("sum(ProdajnaVrednostBezPDV)", string.Empty));
			}
			catch
			{
				proVr = 0.00M;
			}
			try
			{
				zavTro = Convert.ToDecimal(TabelaStavkiUlazneFakture.Compute("sum(ZavisniTroskovi)", string.Empty));
			}
			catch
			{
				zavTro = 0.00M;
			}
			try
			{
				nabPDV = Convert.ToDecimal(TabelaStavkiUlazneFakture.Compute("sum(IznosNabavniPDV)", string.Empty));
			}
			catch
			{
				nabPDV = 0M;
			}

			// The custom format groups thousands and always shows two decimals. For example,
			// 1234567.5 prints as 1,234,567.50 under invariant culture; the separators follow the
			// current culture.
			this.UkupnaNabavnaVrednostLabel.Text = string.Format("Nabavna vrednost:  {0:###,###,##0.00}", nabVr);
			this.UkupnaProdajnaVrednostLabel.Text = string.Format("Prodajna vrednost: {0:###,###,##0.00}", proVr);
			this.UkupniZavisniTroskoviLabel.Text = string.Format("Zavisni troskovi: {0:###,###,##0.00}", zavTro);
			NapuniRekapitulacijuAvansa(nabVr, nabPDV);
		}

		/// <summary>
		/// Opens the partner search with an empty search text.
		/// </summary>
		private void PronadjiPoslovnogPartnera()
		{
			this.PronadjiPoslovnogPartnera(string.Empty);
		}

		/// <summary>
		/// Lets the user pick a partner in the PoslovniPartneri dialog, searched by name. On OK it
		/// reloads the local partner table, moves to the partner of the chosen name and writes its
		/// id into the matching header row and its name into the header grid's Dobavljac cell.
		/// Cancel leaves everything unchanged.
		/// </summary>
		private void PronadjiPoslovnogPartnera(string zaPretragu)
		{
			PoslovniPartneri poslovniPartneri = new PoslovniPartneri(Program.ConnectionString, Program.StampatiDatumStampeFuter);
			poslovniPartneri.PretragaPo = "Naziv";
			poslovniPartneri.Trazi = zaPretragu;
			if (poslovniPartneri.ShowDialog() == DialogResult.OK)
			{
				int k = 0;

				// An empty new row in the dialog grid is cancelled rather than committed.
				// Otherwise the pending edit in the dialog is committed so that a partner just
				// typed in is stored before its name is read.
				if (poslovniPartneri.dataGridView1.CurrentRow != null && poslovniPartneri.dataGridView1.CurrentRow.IsNewRow)
				{
					poslovniPartneri.dataGridView1.CancelEdit();
				}
				else
				{
					poslovniPartneri.dataGridView1.EndEdit();
					poslovniPartneri.PovezivanjeTabelePoslovnihPartnera.EndEdit();
				}

				// The match is by name, not by id, because the local partner table is refilled
				// below and may now hold a partner added in the dialog.
				string nazivNadjenogPP = (string)poslovniPartneri.dataGridView1.CurrentRow.Cells["Naziv"].Value;
				if (nazivNadjenogPP == null)
					return;

				this.TrenutnoMenjaDokumenatINeTrebaRegistrovatiPromenuPoslovnogPartnera = true;
				this.TabelaPoslovnihPartnera.Clear();
				this.AdapterPoslovnihPartnera.Fill(this.TabelaPoslovnihPartnera);
				this.PovezivanjePoslovnihPartnera.EndEdit();

				// Searches by Naziv in the same index-aligned way as OsvezavanjePrikaza. If no
				// name matches, k ends equal to Count.
				for (; (k != this.PovezivanjePoslovnihPartnera.Count) && (this.TabelaPoslovnihPartnera.Rows[k]["Naziv"].ToString() != nazivNadjenogPP); k++)
				{ }
				this.PovezivanjePoslovnihPartnera.Position = k;

				// If no partner is positioned or the chosen name is not found, partner 4 is used, the
				// same default a new header is created with.
				if (this.PovezivanjePoslovnihPartnera.Position.Equals(-1) || k == this.PovezivanjePoslovnihPartnera.Count)
					this.PovezivanjePoslovnihPartnera.Position = this.PovezivanjePoslovnihPartnera.Find("idPoslovniPartner", 4);


				if (this.dataGridViewZaglavlje.CurrentRow != null)
				{
					// The header row to update is found by idZaglavlje among all header rows. The
					// last match wins, and index 0 is used if none matches.
					uint idZag = 0;
					try
					{
						// A failure here is only logged; the grid cell below is still set to the
						// partner's name.
						idZag = this.ID_Zaglavlje;
						//zbog prilagodjavanja legacy sistemu potrebno je da kada se menja id poslovnog 
						//partnera obavezno se menja i naziv u zaglavlju, da bi se izbegao slucaj da se prikazuje
						//nepostojeci naziv firme u zaglavlju u slucaju pojave greske pri azuriranju stavli faktura
						int indexNadjenogZaglavlja = 0;
						for (int i = 0; i < this.TabelaUlaznihFaktura.Rows.Count; i++)
							if ((uint)this.TabelaUlaznihFaktura.Rows[i]["idZaglavlje"] == idZag)
								indexNadjenogZaglavlja = i;
						this.TabelaUlaznihFaktura.Rows[indexNadjenogZaglavlja]["idPoslovniPartner"] = ((DataRowView)PovezivanjePoslovnihPartnera.Current)["idPoslovniPartner"];
					}
					catch (Exception ex)
					{
						ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
					}
					// BezbedanString is given the name with an empty fallback, and its result is
					// written straight into the grid cell.
					this.dataGridViewZaglavlje.CurrentRow.Cells["Dobavljac"].Value = Program.BezbedanString(((DataRowView)this.PovezivanjePoslovnihPartnera.Current)["Naziv"], "");
					this.PovezivanjePoslovnihPartnera.EndEdit();
				}

				this.TrenutnoMenjaDokumenatINeTrebaRegistrovatiPromenuPoslovnogPartnera = false;

				poslovniPartneri.Dispose();
			}
		}

		/// <summary>
		/// Removes the current line from the binding after a confirmation. The removal is only
		/// staged in the DataTable and reaches the database on the next SnimiFakturu, which is why
		/// save is turned on here.
		/// </summary>
		private void ObrisiStavkuFakture()
		{
			// Lines can be deleted only while they can be edited (the goods code is not locked).
			if (this.dataGridViewStavke.Columns["idRoba"].ReadOnly)
				return;
			DeleteDialog dd = new DeleteDialog();
			// The grid's placeholder new row is never removed; it has no bound row to delete.
			if ((dd.ShowDialog() == DialogResult.Yes) && (this.dataGridViewStavke.CurrentRow != null) && !(this.dataGridViewStavke.CurrentRow.IsNewRow))
			{
				this.dataGridViewStavke.EndEdit();
				this.PovezivanjeStavkiUlaznihFaktura.RemoveCurrent();
				this.toolStripButton4.Enabled = true;
				this.snimiIzmeneCtrlSToolStripMenuItem.Enabled = true;
			}
		}

		/// <summary>
		/// Deletes the current header after a confirmation, but only when it has no lines and no
		/// unsaved line changes. The row is deleted in the database, then the record in the
		/// created-documents table is removed by id, and the form is refreshed in every case.
		/// </summary>
		private void ObrisiFakturu()
		{
			DeleteDialog dd = new DeleteDialog();
			
			if (dd.ShowDialog() == DialogResult.Yes)
			{
				if (TabelaStavkiUlazneFakture.GetChanges() != null)
				{
					MessageBox.Show("Prvo snimite stavke kalkulacija!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				if (TabelaStavkiUlazneFakture.Rows.Count > 0)
				{
					MessageBox.Show("Prvo obrišite stavke kalkulacije da bi ste mogli obrisati kalkulaciju", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				//1. obrisati iz kreirani_dokumenti_poslovnog_partnera kreiranu_kalkulaciju

				try
				{
					// The id is read before RemoveCurrent moves the binding. A header whose Status
					// cell is true throws on the next line, so it takes the error path and is
					// kept.
					uint deletedID = this.ID_Zaglavlje;
					//treba ukloniti i iz glavne tabele
					if (this.dataGridViewZaglavlje.CurrentRow != null && (bool)this.dataGridViewZaglavlje.CurrentRow.Cells["Status"].Value)
						throw new Exception();
					if (this.dataGridViewZaglavlje.CurrentRow != null)
						this.PovezivanjeKalkulacije.RemoveCurrent();
					this.dataGridViewZaglavlje.CommitEdit(DataGridViewDataErrorContexts.Commit);
					this.PovezivanjeKalkulacije.EndEdit();
					// Only rows in Deleted state are sent, so this call issues just the delete and
					// no other pending header edits.
					this.AdapterUlaznihFaktura.Update(this.TabelaUlaznihFaktura.Select(string.Empty, string.Empty, DataViewRowState.Deleted));
					this.TabelaUlaznihFaktura.AcceptChanges();
					// This runs only after the header delete has succeeded, using the id saved
					// before the removal.
					this.dataset2_upiti.kreirani_dokumenti_obrisi_kreiranog_dokumenta(deletedID);
				}
				catch (Exception ex)
				{
					ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
					MessageBox.Show("Ne mogu obrisati kalkulaciju", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					// The removed row is restored locally, so the grid keeps showing the header
					// whose deletion failed.
					this.TabelaUlaznihFaktura.RejectChanges();
				}
				finally
				{
					this.OsvezavanjePrikaza();
				}
			}
		}

		/// <summary>
		/// Saves with the empty-line check enabled.
		/// </summary>
		private bool SnimiFakturu()
		{
			return SnimiFakturu(false);
		}

		/// <summary>
		/// Commits grid and binding edits and writes headers and lines in one transaction. On
		/// success it refreshes the form and returns true. With otkljucavanje true, lines are saved
		/// without dropping those lacking goods or checking cell errors. Any failure is logged,
		/// shown with the step it reached and rolled back, and the method returns false.
		/// </summary>
		private bool SnimiFakturu(bool otkljucavanje)
		{
			this.Cursor = Cursors.WaitCursor;
			this.Refresh();

			// A current row that is the empty new row, with no goods code, is cancelled so it is
			// not saved as a blank line. If the cancel throws, the edit is ended instead.
			if (this.dataGridViewStavke.CurrentRow == null || (this.dataGridViewStavke.CurrentRow.IsNewRow && (this.dataGridViewStavke.CurrentRow.Cells["idRoba"].Value is DBNull || this.dataGridViewStavke.CurrentRow.Cells["idRoba"].Value == null || string.IsNullOrEmpty(this.dataGridViewStavke.CurrentRow.Cells["idRoba"].Value.ToString()))))
			{
				try
				{
					this.dataGridViewStavke.CancelEdit();
				}
				catch
				{
					this.dataGridViewStavke.EndEdit();
				}
			}
			else
			{
				this.dataGridViewStavke.EndEdit();
			}

			bool uspelo = false;
			if (!otkljucavanje)
			{
				// A copy of the rows, as Mono's row collection may not change while it is walked.
				foreach (DataGridViewRow io in new System.Collections.ArrayList(this.dataGridViewStavke.Rows))
				{
					// Rows whose goods code is null, or DBNull outside the new row, are removed as
					// empty lines. A failure to remove one is ignored, and its cells are not
					// checked.
					if ((!io.IsNewRow && io.Cells["idRoba"].Value is DBNull) || io.Cells["idRoba"].Value == null)
					{
						try
						{
							this.dataGridViewStavke.Rows.Remove(io);
						}
						catch
						{
						}
						continue;
					}
					// Any cell still carrying validation error text stops the save before the
					// database is touched. That cell gets focus and false is returned.
					foreach (DataGridViewCell dataGridViewCell in io.Cells)
					{
						if (!string.IsNullOrEmpty(dataGridViewCell.ErrorText))
						{
							MessageBox.Show("Ne mogu snimiti promene, imate greške u tabeli!", "Upozorenje");
							dataGridViewStavke.CurrentCell = dataGridViewCell;
							this.Cursor = Cursors.Default;
							return false;
						}
					}
				}
			}

			if ((this.dataGridViewStavke.CurrentRow != null && this.dataGridViewStavke.CurrentRow.IsNewRow))
			{
				this.dataGridViewStavke.CancelEdit();
			}

			// trenutnaAkcija is moved forward before each step, so the log and the message name
			// the step that threw.
			string trenutnaAkcija = "Nepredvidjena greška.";
			try
			{
				trenutnaAkcija = "Nije uspelo da završi ažuriranje podataka u stavkama.";
				this.PovezivanjeStavkiUlaznihFaktura.EndEdit();
				trenutnaAkcija = "Nije uspelo da završi ažuriranje podataka iz zaglavlje.";
				this.PovezivanjeKalkulacije.EndEdit();

				trenutnaAkcija = "Nije uspelo da uspostavi vezu sa serverom." + Environment.NewLine + "Da nije prekinuta veza sa MySQL serverom ili je isti možda zaustavljen?";
				// The connection is opened only if it is closed, and it is closed again in the
				// finally block whether the save succeeded or not.
				if (this.conn.State == ConnectionState.Closed)
				{
					this.conn.Open();
				}

				trenutnaAkcija = "Nije uspelo da pokrene transakciju sa MySQL serverom.";
				MySql.Data.MySqlClient.MySqlTransaction trans = this.conn.BeginTransaction();

				try
				{
					trenutnaAkcija = "Nije uspelo da sabira prodajnu verdnost.";
					// The header's Iznos is the sum of the lines' sale value without VAT. With no
					// lines, Compute returns DBNull and the header gets 0.00.
					object sum = this.TabelaStavkiUlazneFakture.Compute("SUM(ProdajnaVrednostBezPDV)", "");
					trenutnaAkcija = "Nije uspelo da upise sabranu vrednost u zaglavlje.";
					((DataRowView)this.PovezivanjeKalkulacije.Current)["Iznos"] = sum is decimal ? (decimal)sum : 0.00M;

					trenutnaAkcija = "Nije uspelo da poveže komandu za ažuriranje podataka zaglavlje sa trenutnom transakcijom.";
					// All six adapter commands must join the transaction; otherwise their writes
					// could not be rolled back with the rest.
					this.AdapterUlaznihFaktura.UpdateCommand.Transaction = trans;
					this.AdapterUlaznihFaktura.DeleteCommand.Transaction = trans;
					this.AdapterUlaznihFaktura.InsertCommand.Transaction = trans;

					trenutnaAkcija = "Nije uspelo da poveže komandu za ažuriranje podataka stavki sa trenutnom transakcijom.";
					this.AdapterStavkiUlaznihFaktura.UpdateCommand.Transaction = trans;
					this.AdapterStavkiUlaznihFaktura.InsertCommand.Transaction = trans;
					this.AdapterStavkiUlaznihFaktura.DeleteCommand.Transaction = trans;

					trenutnaAkcija = "Nije uspelo da upiše podatke u bazu iz zaglavlje.";
					// The header is written first. The added lines below copy idZaglavlje from the
					// current header, so they must be stamped after this update.
					this.AdapterUlaznihFaktura.Update(this.TabelaUlaznihFaktura);

					trenutnaAkcija = "Nije uspelo da upiše idZaglavlje u stavkama.";
					foreach (DataRow row in this.TabelaStavkiUlazneFakture.Select("", "", DataViewRowState.Added))
					{
						row["idZaglavlje"] = ((DataRowView)this.PovezivanjeKalkulacije.Current)["idZaglavlje"];
					}

					trenutnaAkcija = "Nije uspelo da upiše podatke u bazu iz stavke.";
					// If the batch line update throws, the lines are sent again in two passes.
					// First the deleted rows are sent without accepting them, then accepting is
					// turned back on and only added or modified rows with a goods code are sent.
					// Rows without idRoba are left out.
					try
					{
						this.AdapterStavkiUlaznihFaktura.Update(this.TabelaStavkiUlazneFakture);
					}
					catch
					{
						//povratak stanja i ponavljanje glavne
						this.AdapterStavkiUlaznihFaktura.AcceptChangesDuringUpdate = false;
						//brisanje stavki u updejtovanoj tabeli
						this.AdapterStavkiUlaznihFaktura.Update(
							this.TabelaStavkiUlazneFakture.Select("", "", DataViewRowState.Deleted));
						//potvrda izmena i snimanje glavne
						this.AdapterStavkiUlaznihFaktura.AcceptChangesDuringUpdate = true;
						//unos izmena u stavkama
						this.AdapterStavkiUlaznihFaktura.Update(
							this.TabelaStavkiUlazneFakture.Select("not(idRoba is NULL)", "", DataViewRowState.Added | DataViewRowState.ModifiedCurrent));
					}

					// The lines are accepted locally before the commit. If the commit fails, the
					// local table already shows them as saved.
					this.TabelaStavkiUlazneFakture.AcceptChanges();

					trenutnaAkcija = "Nije uspelo da upiše izmene u bazu.";
					trans.Commit();

					// The partner registration runs on its own connection after the commit, so it
					// is not part of the transaction.
					RMPCSharpMySql.NorrevexUtil.FunkcijeBaze.DodajPoslovnogPartnera(Program.ConnectionString, Convert.ToInt32(((System.Data.DataRowView)this.PovezivanjeKalkulacije.Current)["idZaglavlje"]), true);

					this.toolStripButton4.Enabled = false;
					this.toolStripButtonStampa.Enabled = true;
					this.stampaCtrlPToolStripMenuItem.Enabled = true;
					this.snimiIzmeneCtrlSToolStripMenuItem.Enabled = false;
					trenutnaAkcija = "Nije uspelo da osveži prikaz podataka.";
					// The refresh runs inside the try, so a failed reload also makes the method
					// return false, even though the data is already committed.
					this.OsvezavanjePrikaza();
					uspelo = true;
				}
				catch (Exception ex)
				{
					ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma, trenutnaAkcija);
					MessageBox.Show("Došlo je do greške pri snimanju:" + Environment.NewLine + Environment.NewLine + trenutnaAkcija, "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					try
					{
						// A failed rollback is ignored; the original error has already been
						// reported.
						trans.Rollback();
					}
					catch { }
				}
			}
			catch (Exception ex)
			{
				ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma, trenutnaAkcija);
				MessageBox.Show("Došlo je do greške pri snimanju:" + Environment.NewLine + Environment.NewLine + trenutnaAkcija, "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			finally
			{
				if (this.conn.State != ConnectionState.Closed)
				{
					this.conn.Close();
				}
			}
			this.Cursor = Cursors.Default;

			return uspelo;
		}

		/// <summary>
		/// The change handlers below compare the control with the bound header field and, when they
		/// differ, turn save on and print off. They never turn save back off; OsvezavanjePrikaza
		/// and SnimiFakturu do that.
		/// </summary>
		private void brFaktureDobavljaca_TextChanged(object sender, EventArgs e)
		{
			if (this.PovezivanjeKalkulacije.Position == -1)
			{
				return;
			}
			// The cast to string expects BrojDokumenta to hold a string in the current header.
			if ((string)((DataRowView)this.PovezivanjeKalkulacije.Current)["BrojDokumenta"] != this.brFaktureDobavljaca.Text)
			{
				this.toolStripButton4.Enabled = true;
				this.toolStripButtonStampa.Enabled = false;
				this.stampaCtrlPToolStripMenuItem.Enabled = false;
				this.snimiIzmeneCtrlSToolStripMenuItem.Enabled = true;
			}
		}

		/// <summary>
		/// Same comparison as for the supplier's invoice number, here against
		/// BrojKalkulacijeFakture.
		/// </summary>
		private void BrojKalukulacije_TextChanged(object sender, EventArgs e)
		{
			if (this.PovezivanjeKalkulacije.Position == -1)
			{
				return;
			}
			if ((string)((DataRowView)this.PovezivanjeKalkulacije.Current)["BrojKalkulacijeFakture"] != this.BrojKalukulacije.Text)
			{
				this.toolStripButton4.Enabled = true;
				this.toolStripButtonStampa.Enabled = false;
				this.stampaCtrlPToolStripMenuItem.Enabled = false;
				this.snimiIzmeneCtrlSToolStripMenuItem.Enabled = true;
			}
		}

		/// <summary>
		/// Compares the bound DatumDokumenta with the picker, including the time part of both
		/// values.
		/// </summary>
		private void DatumFakture_ValueChanged(object sender, EventArgs e)
		{
			if ((DateTime)((DataRowView)this.PovezivanjeKalkulacije.Current)["DatumDokumenta"] != this.DatumFakture.Value)
			{
				this.toolStripButton4.Enabled = true;
				this.toolStripButtonStampa.Enabled = false;
				this.stampaCtrlPToolStripMenuItem.Enabled = false;
				this.snimiIzmeneCtrlSToolStripMenuItem.Enabled = true;
			}
		}

		/// <summary>
		/// Compares the bound DatumValute with the picker's value.
		/// </summary>
		private void DatumValute_ValueChanged(object sender, EventArgs e)
		{
			if ((DateTime)((DataRowView)this.PovezivanjeKalkulacije.Current)["DatumValute"] != this.DatumValute.Value)
			{
				this.toolStripButton4.Enabled = true;
				this.toolStripButtonStampa.Enabled = false;
				this.stampaCtrlPToolStripMenuItem.Enabled = false;
				this.snimiIzmeneCtrlSToolStripMenuItem.Enabled = true;
			}
		}

		/// <summary>
		/// Creates and saves a new header at once, so that it gets its database id before any line
		/// is added. It then selects the header by its new number and refreshes the form. Nothing
		/// happens when UslovOSnimanju refuses.
		/// </summary>
		private void NovoZaglavlje()
		{
			if (!UslovOSnimanju())
			{
				return;
			}

			this.TrenutnoMenjaDokumenatINeTrebaRegistrovatiPromenuPoslovnogPartnera = true;
			string sledeciBrojFakture;
			int commitedInsertId;

			// NoviBrojFakture returns the next costing number, based on the text in the number
			// field and the warehouse code, and gives back through commitedInsertId the value
			// stored in the InsertID column.
			sledeciBrojFakture = RMPCSharpMySql.NorrevexUtil.FunkcijeBaze.NoviBrojFakture(Program.ConnectionString, OZNAKA_U_ZAGLAVLJU, this.BrojKalukulacije.Text, false, Program.SifraMagacina, out commitedInsertId);
			try
			{
				// The position and row-validation handlers are detached while the row is added and
				// saved, and reattached in the finally block, so the new, incomplete row does not
				// trigger them. The array passes one value per column in the table's column order:
				// id null for autoincrement, partner 4, status 0, and the traffic type of the last
				// shown header.
				this.PovezivanjeKalkulacije.PositionChanged -= this.PovezivanjeUlaznihFaktura_PositionChanged;
				this.dataGridViewZaglavlje.RowValidating -= new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridView1_RowValidating);
				//u ovom slucaju imamo novu fakturu (kalkurturu)
				this.TabelaUlaznihFaktura.Rows.Add(new object[]{
														null, //idZaglavlje <- AUTOinc, popunjava se prilikom snimanja, pre toga se mora napraviti ovaj red
                                                        4, //ovo predstavlja idPoslovniPartner koji moguce nista ne znaci i ne pojavut se na listi
														Program.DatumKnjizenja, //DatumValute
														Program.DatumKnjizenja, //DatumPrometa
														Program.DatumKnjizenja, //DatumValute
														string.Empty,//BrojDokumenta
														sledeciBrojFakture, //Broj Kalkulacije/Fakture
														OZNAKA_U_ZAGLAVLJU, //Opis promene
														0, // BAM
														0.00, // Iznos
														0, // Status
														0.00, // UkupniPoreziUOkviruZavisnihTroskova
														string.Empty, //BrojMenice
														string.Empty, //UIP Broj
														string.Empty, //Voucher BR
														string.Empty, //DRP Broj
														0.00, //Avans
														Program.DatumKnjizenja, //DatumPDV
														0, //Placeno
														Program.SifraMagacina, //idMagacin
														commitedInsertId, //InsertID
														string.Empty, //Komentar
														idTipPrometa, //idTipPrometa
														0 //avans_po_kalkulaciji_id
													});
				this.PovezivanjeKalkulacije.EndEdit();
				// Select with no filter returns the current rows, so this sends the new row
				// together with any other pending header edits.
				this.AdapterUlaznihFaktura.Update(this.TabelaUlaznihFaktura.Select(string.Empty, string.Empty));
				this.TabelaUlaznihFaktura.AcceptChanges();
			}
			catch (IndexOutOfRangeException ex)
			{
				// In this case the changes are not rejected, and the method goes on to positioning
				// and refresh.
				MessageBox.Show("Prvo definišite novog poslovnog partnera pre nego što kreirate kalkulaciju");
				ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
			}
			catch (Exception ex)
			{
				ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
				// Other errors drop the unsaved new row and leave the method before any
				// repositioning.
				this.TabelaUlaznihFaktura.RejectChanges();
				return;
			}
			finally
			{
				this.PovezivanjeKalkulacije.PositionChanged += this.PovezivanjeUlaznihFaktura_PositionChanged;
				this.dataGridViewZaglavlje.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridView1_RowValidating);
			}

			// Selects the new header by its number, which stays unique as long as NoviBrojFakture
			// hands out unique numbers.
			PovezivanjeKalkulacije.Position = PovezivanjeKalkulacije.Find("BrojKalkulacijeFakture", sledeciBrojFakture);
			PovezivanjeKalkulacije.EndEdit();
			comboBoxDobavljac.Select();
			// The partner box gets focus first, and the refresh then loads the new header's empty
			// lines and controls.
			OsvezavanjePrikaza();
		}

		/// <summary>
		/// Before the form closes, this ends pending grid and binding edits in the same way as
		/// SnimiFakturu. If any header or line change is left, it asks what to do: OK saves and
		/// updates quantities, cancelling the close if either fails. Retry cancels the close. Any
		/// other answer closes the form without saving.
		/// </summary>
		private void KalkulacijaUlazRobe_FormClosing(object sender, FormClosingEventArgs e)
		{
			#region KalkurtaUlazRobe_FormClosing
			if (this.dataGridViewStavke.CurrentRow == null || (this.dataGridViewStavke.CurrentRow.IsNewRow && (this.dataGridViewStavke.CurrentRow.Cells["idRoba"].Value is DBNull || this.dataGridViewStavke.CurrentRow.Cells["idRoba"].Value == null || string.IsNullOrEmpty(this.dataGridViewStavke.CurrentRow.Cells["idRoba"].Value.ToString()))))
			{
				try
				{
					this.dataGridViewStavke.CancelEdit();
				}
				catch
				{
					this.dataGridViewStavke.EndEdit();
				}
			}
			else
			{
				this.dataGridViewStavke.EndEdit();
			}

			if ((this.dataGridViewStavke.CurrentRow != null && this.dataGridViewStavke.CurrentRow.IsNewRow))
			{
				this.dataGridViewStavke.CancelEdit();
			}

			this.PovezivanjeStavkiUlaznihFaktura.EndEdit();
			this.PovezivanjeKalkulacije.EndEdit();

			// GetChanges returns null when nothing is pending, so the question is asked only when
			// there is something to save.
			if (this.TabelaUlaznihFaktura.GetChanges() != null || this.TabelaStavkiUlazneFakture.GetChanges() != null)
			{
				PotvrdaSnimanjaPodataka psp = new PotvrdaSnimanjaPodataka();
				DialogResult dialogR = psp.ShowDialog();

				if (dialogR == DialogResult.OK)
				{
					try
					{
						if (!SnimiFakturu())
						{
							throw new Exception("Došlo je do greške prilikom snimanja");
						}
						// Quantities are updated only after a successful save; an exception from
						// either one keeps the form open.
						this.Azuriraj_kolicine(true);
					}
					catch (Exception ex)
					{
						ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
						e.Cancel = true;
					}
				}
				// Retry keeps the form open with its changes, so the user can go on editing.
				if (dialogR == DialogResult.Retry)
				{
					e.Cancel = true;
					return;
				}
			}
			#endregion
		}
		#endregion
	}
}
