/*
 * Shows and edits goods-receipt headers and their items for the current warehouse in a Windows
 * form. Load builds one MySQL connection, three adapters and three DataTables (headers, items,
 * partners), binds them to the grids and date pickers, and wires hand-written insert, update and
 * delete commands so that a single adapter Update writes the tables back. NovoZaglavlje adds and
 * saves a header row at once, and closing the form offers to save any pending changes before
 * running a stock-quantity update. The connection, tables and binding sources are shared form
 * state, and the handlers are attached only after Load has filled them.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.NorrevexUtil;


namespace RMPCSharpMySql.Maloprodaja
{
    public partial class Prijemnica : Form
    {
        /// <summary>
        /// Compares the current header row's DatumDokumenta with the picker and, when they differ,
        /// switches the toolbar into the unsaved state. It needs a current row whose DatumDokumenta
        /// is not null, or the casts throw. DateTime != compares full ticks, so a different time of
        /// day also counts as a change.
        /// </summary>
        private void DatumFakture_ValueChanged(object sender, EventArgs e)
        {
            if ((DateTime)((DataRowView)PovezivanjeUlaznihFaktura.Current)["DatumDokumenta"] != DatumFakture.Value)
            {


                // Only control states change here. Nothing is written to the database until a save
                // runs, and printing stays disabled in the meantime.
                toolStripButton4.Enabled = true;
                toolStripButton6.Enabled = false;
                stampaCtrlPToolStripMenuItem.Enabled = false;

                snimiIzmeneCtrlSToolStripMenuItem.Enabled = true;
            }
        }


        /// <summary>
        /// Same check as the invoice date, but for DatumValute. It also needs a current row with a
        /// non-null DatumValute.
        /// </summary>
        private void DatumValute_ValueChanged(object sender, EventArgs e)
        {
            if ((DateTime)((DataRowView)PovezivanjeUlaznihFaktura.Current)["DatumValute"] != DatumValute.Value)
            {
                toolStripButton4.Enabled = true;
                toolStripButton6.Enabled = false;
                stampaCtrlPToolStripMenuItem.Enabled = false;

                snimiIzmeneCtrlSToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Creates a new header row and stores it in the database at once. It gets a fresh document
        /// number, plus a group number through the out parameter, from
        /// FunkcijeBaze.NoviBrojFakture, then moves the binding to that row. It returns without
        /// doing anything when UslovOSnimanju refuses the save.
        /// </summary>
        private void NovoZaglavlje()
        {
            if (!UslovOSnimanju())
            {
                return;
            }
            // Set before rows are added so that handlers reading this flag treat the coming
            // changes as made by the form itself.
            TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera = true;
            String NoviBrojKalkulacije;
            Int32 BrojGrupe;

            NoviBrojKalkulacije = FunkcijeBaze.NoviBrojFakture(Program.ConnectionString,
                                                            OZNAKA_U_ZAGLAVLJU, 
                                                            BrojKalukulacije.Text, 
                                                            false,
                                                            Program.SifraMagacina,
                                                            out BrojGrupe);

            // The position and row-validation handlers are detached so that adding the row and
            // saving it do not fire them halfway through. The finally block reattaches them on
            // every path, including the early return.
            try
            {
                PovezivanjeUlaznihFaktura.PositionChanged -= new EventHandler(PovezivanjeUlaznihFaktura_PositionChanged);
                dataGridView1.RowValidating -= new DataGridViewCellCancelEventHandler(dataGridView1_RowValidating);
                // Values are positional and must follow the column order of the header SELECT in
                // Load: 23 values for 23 columns. BrojGrupe goes into
                // BrojKalkulacijeFakturePoKojojSortiraGrid, the three dates and DatumValute get
                // Program.DatumKnjizenja, Status is 0, and the warehouse is Program.SifraMagacina.
                TabelaUlaznihFaktura.Rows.Add(null, 4, Program.DatumKnjizenja, Program.DatumKnjizenja, Program.DatumKnjizenja, String.Empty, NoviBrojKalkulacije, OZNAKA_U_ZAGLAVLJU, 0, 0.00d, 0, 0.00d,
                                                String.Empty, String.Empty, String.Empty, String.Empty, 0.00d, Program.DatumKnjizenja, 0,Program.SifraMagacina,BrojGrupe,string.Empty,false);    
                PovezivanjeUlaznihFaktura.EndEdit();
                // Select with empty filter and sort returns every row, but Update only sends rows
                // with pending changes. The new row goes through insertFakture, whose trailing
                // SELECT refreshes it from the stored record, and AcceptChanges then marks the
                // table clean.
                AdapterUlaznihFaktura.Update(TabelaUlaznihFaktura.Select(string.Empty, string.Empty));
                TabelaUlaznihFaktura.AcceptChanges();
            }
            catch (IndexOutOfRangeException i)
            {
                // This path logs and informs the user but neither rejects the changes nor returns,
                // so the method goes on to look up and select the new number.
                MessageBox.Show("Prvo definisite novog poslovnog partnera pre nego sto kreirate prijemnicu");
                ErrorLogger.WriteToLog(i, Program.ImeRadnogPrograma);
            }
            catch (Exception d)
            {
                ErrorLogger.WriteToLog(d, Program.ImeRadnogPrograma);
                // RejectChanges undoes every pending change in the header table, not only the row
                // just added.
                TabelaUlaznihFaktura.RejectChanges();
                return;
            }
            finally
            {
                PovezivanjeUlaznihFaktura.PositionChanged += new EventHandler(PovezivanjeUlaznihFaktura_PositionChanged);
                dataGridView1.RowValidating += new DataGridViewCellCancelEventHandler(dataGridView1_RowValidating);
            }

            // Runs after the handlers are back in place, so moving to the new row fires
            // PositionChanged for it. The lookup matches on the document-number string just
            // generated.
            PovezivanjeUlaznihFaktura.Position = PovezivanjeUlaznihFaktura.Find("BrojKalkulacijeFakture", NoviBrojKalkulacije);
            PovezivanjeUlaznihFaktura.EndEdit();
            comboBox1.Select();
            OsvezavanjePrikaza();

        }

        /// <summary>
        /// On close, commits open edits and asks whether to save if either table has changes. OK
        /// saves through SnimiFakturu and then runs Program.KolicinaNaZalihamaUpdate. Any failure
        /// is logged and keeps the form open. Retry keeps the form open without saving. Any other
        /// result lets the form close without saving.
        /// </summary>
        private void KalkulacijaUlazRobe_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels the grid's blank new-item row so that the EndEdit calls below do not commit
            // it as a pending change.
            if (dataGridView2.CurrentRow != null && dataGridView2.CurrentRow.IsNewRow)
            {
                dataGridView2.CancelEdit();
            }

            PovezivanjeStavkiUlaznihFaktura.EndEdit();
            PovezivanjeUlaznihFaktura.EndEdit();
            if (TabelaUlaznihFaktura.GetChanges() != null ||
                TabelaStavkiUlazneFakture.GetChanges() != null)
            {
                PotvrdaSnimanjaPodataka PotvrdaSnimanja = new PotvrdaSnimanjaPodataka();


                DialogResult rezultat;
                
                
                rezultat = PotvrdaSnimanja.ShowDialog();
                
                if (rezultat == DialogResult.OK)
                {
                    try
                    {
                        // A false result is turned into an exception so that it reaches the same
                        // catch that logs and cancels the close.
                        if (!SnimiFakturu())
                            throw new Exception("Doslo je do greske prilikom snimanja");

                        // The stock update only runs after the save succeeded. The connection is
                        // opened only if it is closed, and the finally block closes it on every
                        // path.
                        if(conn.State==System.Data.ConnectionState.Closed)
                            conn.Open();
                        MySqlCommand KolicinaNaZalihamaUpdate = new MySqlCommand(Program.KolicinaNaZalihamaUpdate, conn);
                        KolicinaNaZalihamaUpdate.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        ErrorLogger.WriteToLog(ex,Program.ImeRadnogPrograma);
                        e.Cancel = true;
                    }
                    finally
                    {
                        if (conn.State != System.Data.ConnectionState.Closed)
                            conn.Close();
                    }
                }
                if (rezultat == DialogResult.Retry)
                {
                    e.Cancel = true;
                }
            }
        }

       

        /// <summary>
        /// Fills the VAT reference table, and outside the designer builds the whole data layer
        /// while the form is hidden. After that it clears the flag, focuses the header grid and
        /// locks or unlocks the form from the current row's Status.
        /// </summary>
        private void KalkulacijaUlazRobe_Load(object sender, EventArgs e)
        {
            pDVTableAdapter.Fill(dataSetCRStampe.PDV);

           
            if (!DesignMode)
            {
                // The form stays hidden with a wait cursor until every binding and command is
                // ready, and it is shown again at the end of this block.
                Cursor = Cursors.WaitCursor;
                Hide();
                TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera = true;
                conn = new MySqlConnection(Program.ConnectionString);
                
                // The header query also returns a numeric copy of the document number so the grid
                // can sort "10" after "9". ZaKalkulaciju counts the items whose idZaglavlje2 is
                // non-zero. If that count is 0 the result is False, if it equals all items it is
                // True, and otherwise it is NULL. For example, 3 of 3 linked items give True, 1 of
                // 3 gives NULL, and a header with no items gives False.
                this.AdapterUlaznihFaktura = new MySqlDataAdapter(
                "SELECT z.idZaglavlje," + "\r\n" +
                "    z.idPoslovniPartner," + "\r\n" +
                "    z.DatumDokumenta," + "\r\n" +
                "    z.DatumKnjizenja," + "\r\n" +
                "    z.DatumPrometaDobara," + "\r\n" +
                "    z.BrojDokumenta," + "\r\n" +
                "    z.BrojKalkulacijeFakture," + "\r\n" +
                "    z.Opis," + "\r\n" +
                "    z.PDV," + "\r\n" +
                "    z.Iznos," + "\r\n" +
                "    z.Kepu," + "\r\n" +
                "    z.SaRabatom," + "\r\n" +
                "    z.OsnovZaFakturisanje," + "\r\n" +
                "    z.NapomenaDole," + "\r\n" +
                "    z.NapomenaGore," + "\r\n" +
                "    z.NapomenaPDV," + "\r\n" +
                "    z.UplataNaRacun," + "\r\n" +
                "    z.DatumValute," + "\r\n" +
                "    z.Status," +"\r\n" +
                "    z.idMagacin," + "\r\n" +
                "    CONVERT(BrojKalkulacijeFakture,SIGNED) AS BrojKalkulacijeFakturePoKojojSortiraGrid," + "\r\n" +
                "    p.Naziv," + "\r\n" +
                @"    CASE (SELECT COUNT(idStavke) FROM Stavke s WHERE s.idZaglavlje = z.idZaglavlje AND COALESCE(s.idZaglavlje2, 0))
        WHEN 0 THEN False
        WHEN (SELECT COUNT(idStavke) FROM Stavke s WHERE s.idZaglavlje = z.idZaglavlje) THEN True
        ELSE NULL
    END AS ZaKalkulaciju" + "\r\n" + "\r\n" +
                "    FROM zaglavlje z" + "\r\n" +
                "    JOIN poslovnipartner p USING(idPoslovniPartner)" + "\r\n" +
                "    JOIN magacin m USING (idMagacin)" + "\r\n" +
                "    WHERE p.Prikazi=1 AND opis=?Oznaka AND m.idMagacin=?SifraMagacina",conn);
                // Only headers carrying OZNAKA_U_ZAGLAVLJU in the current warehouse are loaded.
                // Because of the join on Prikazi=1, headers whose partner is hidden do not appear
                // at all.
                this.AdapterUlaznihFaktura.SelectCommand.Parameters.AddWithValue("?Oznaka", OZNAKA_U_ZAGLAVLJU);
                this.AdapterUlaznihFaktura.SelectCommand.Parameters.AddWithValue("?SifraMagacina", Program.SifraMagacina);
                // Only partners with Prikazi=1 fill the partner list bound to comboBox1.
                this.AdapterPoslovnihPartnera = new MySqlDataAdapter("SELECT * \r\n" +
                "                                              FROM poslovnipartner p\r\n" +
                 "                                              WHERE p.Prikazi=1",conn);
                // LIMIT 0 returns no rows, so filling from this query only builds the item columns
                // and the item table starts empty. Per item, ZaKalkulaciju is true when
                // idZaglavlje2 is non-zero.
                this.AdapterStavkiUlaznihFaktura = new MySqlDataAdapter(@"SELECT Procenat,
                                                                        r.idPDV,
                                                                        r.NazivRobe,
                                                                        s.*,
                                                                        j.JedinicaMere,
                                                                        r.StaraSifra,
                                                                        COALESCE(idZaglavlje2, 0) <> 0 AS ZaKalkulaciju
                                                                 FROM stavke AS s
                                                                 JOIN roba r USING(idRoba)
                                                                 JOIN pdv p USING(idPDV)
                                                                 JOIN jedinicamere j USING(idJedinicaMere)
                                                                 LIMIT 0",conn);
                TabelaUlaznihFaktura = new DataTable("zaglavlje");
                TabelaStavkiUlazneFakture = new DataTable("stavke");
                TabelaPoslovnihPartnera = new DataTable("poslovnipartneri");

                AdapterUlaznihFaktura.Fill(TabelaUlaznihFaktura);
                AdapterPoslovnihPartnera.Fill(TabelaPoslovnihPartnera);
                AdapterStavkiUlaznihFaktura.Fill(TabelaStavkiUlazneFakture);
                Veleprodaja.Dizajn.BezLaznihIzmena(TabelaUlaznihFaktura, TabelaStavkiUlazneFakture);
                PovezivanjeUlaznihFaktura = new BindingSource();
                PovezivanjeStavkiUlaznihFaktura = new BindingSource();
                PovezivanjePoslovnihPartnera = new BindingSource();
                PovezivanjeStavkiUlaznihFaktura.DataSource = TabelaStavkiUlazneFakture;
                PovezivanjeUlaznihFaktura.DataSource = TabelaUlaznihFaktura;
                PovezivanjePoslovnihPartnera.DataSource = TabelaPoslovnihPartnera;

                
                // With AutoGenerateColumns off, only the designer's columns appear, and each one
                // is mapped to its data column by name in the lines below.
                dataGridView1.AutoGenerateColumns = false;
                
                dataGridView1.Columns["ZaKalkulaciju1"].DataPropertyName = "ZaKalkulaciju";
                
                dataGridView1.Columns["DatumDokumenta"].DataPropertyName = "DatumDokumenta";
                dataGridView1.Columns["BrojKalkulacijeFakture"].DataPropertyName = "BrojKalkulacijeFakture";
                dataGridView1.Columns["Dobavljac"].DataPropertyName = "Naziv";
                dataGridView1.Columns["BrojFaktureDobavljaca"].DataPropertyName = "BrojDokumenta";
                dataGridView1.Columns["Status"].DataPropertyName = "Status";
                
                dataGridView1.DataSource = PovezivanjeUlaznihFaktura;
                bindingNavigator1.BindingSource = PovezivanjeUlaznihFaktura;
                brFaktureDobavljaca.DataBindings.Add(new Binding("Text", PovezivanjeUlaznihFaktura, "BrojDokumenta"));
                BrojKalukulacije.DataBindings.Add(new Binding("Text", PovezivanjeUlaznihFaktura, "BrojKalkulacijeFakture"));
                // Formatting is enabled and updates are written on every property change, so a
                // picker edit goes straight into the bound row. DateTime.Now is shown when the
                // column holds DBNull.
                DatumFakture.DataBindings.Add(new Binding("Value", PovezivanjeUlaznihFaktura, "DatumDokumenta", true, DataSourceUpdateMode.OnPropertyChanged, DateTime.Now, ""));
                DatumValute.DataBindings.Add(new Binding("Value", PovezivanjeUlaznihFaktura, "DatumValute", true, DataSourceUpdateMode.OnPropertyChanged, DateTime.Now, ""));
                DatumPrometa.DataBindings.Add(new Binding("Value", PovezivanjeUlaznihFaktura, "DatumPrometaDobara", true, DataSourceUpdateMode.OnPropertyChanged, DateTime.Now, ""));
                // Called by hand to bring the controls in line with the first row, because the
                // PositionChanged handler is attached further down.
                PovezivanjeUlaznihFaktura_PositionChanged(null, null);
                // A computed column. For NabavnaCena 2.5 and Kolicina 4 it shows 10. It is
                // read-only, and none of the item commands send it to the database.
                TabelaStavkiUlazneFakture.Columns.Add("Nabavna Vrednost",typeof(decimal));
                TabelaStavkiUlazneFakture.Columns["Nabavna Vrednost"].Expression = "NabavnaCena*Kolicina";
                dataGridView2.AutoGenerateColumns = false;
                dataGridView2.DataSource = PovezivanjeStavkiUlaznihFaktura;
                dataGridView2.Columns["ZaKalkulaciju2"].DataPropertyName = "ZaKalkulaciju";
                dataGridView2.Columns["Kolicina"].DataPropertyName = "Kolicina";
                dataGridView2.Columns["NabavnaCena"].DataPropertyName = "NabavnaCena";
                dataGridView2.Columns["NabavnaVrednost"].DataPropertyName = "Nabavna Vrednost";
                PromeniKolonuIDRoba();
                dataGridView2.Columns["Naziv"].DataPropertyName = "NazivRobe";
                dataGridView2.Columns["IznosPDV"].DataPropertyName = "IznosPDV";
                dataGridView2.Columns["JedinicaMere"].DataPropertyName = "JedinicaMere";
                dataGridView2.Columns["ProcenatPDV"].DataPropertyName = "Procenat";
                dataGridView2.Columns["ProdajnaCena"].DataPropertyName = "ProdajnaCena";
                dataGridView2.Columns["ProdajnaVrednost"].DataPropertyName = "ProdajnaVrednost";
                dataGridView2.Columns["ProdajnaVrednostBezPDV"].DataPropertyName = "ProdajnaVrednostBezPDV";

                // Businesses that are not VAT payers do not see the VAT columns, and the " sa
                // PDV-om" suffix is removed from the sales-value header.
                if (!Program.PDVObveznik)
                {
                    dataGridView2.Columns["IznosPDV"].Visible = false;
                    dataGridView2.Columns["ProdajnaVrednostBezPDV"].Visible = false;
                    dataGridView2.Columns["ProdajnaVrednost"].HeaderText = dataGridView2.Columns["ProdajnaVrednost"].HeaderText.Replace(" sa PDV-om", String.Empty);
                    dataGridView2.Columns["ProcenatPDV"].Visible = false;

                }
                // Deletes one item by key. The key is read from the Original row version, the
                // version a deleted row still holds.
                deleteStavke = new MySqlCommand();
                deleteStavke.CommandText = "DELETE FROM stavke WHERE idStavke=?idStavke";
                deleteStavke.Parameters.Add(new MySqlParameter("?idStavke", MySqlDbType.UInt32, 10, "idStavke")).SourceVersion = DataRowVersion.Original;
                deleteStavke.Connection = conn;

                // The update also copies idRoba into idRoba2 and resets ZavisniTroskovi to 0.00 on
                // every save. The row is matched on its original idStavke.
                updateStavke = new MySqlCommand();
                updateStavke.CommandText = @"UPDATE stavke SET idRoba=?idRoba,
                                                           idRoba2=?idRoba,
                                                           Kolicina=?Kolicina,
                                                           NabavnaCena=?NabavnaCena, 
                                                           ProdajnaCena=?ProdajnaCena,
                                                           ZavisniTroskovi=0.00, 
                                                           ProdajnaVrednost=?ProdajnaVrednost,  
                                                           IznosPDV=?IznosPDV, 
                                                           ProdajnaVrednostBezPDV=?ProdajnaVrednostBezPDV, 
                                                           idZaglavlje2=?idZaglavlje2 
                                                       WHERE idStavke=?idStavke";
                updateStavke.Parameters.Add("?NabavnaCena",MySqlDbType.Decimal, 18, "NabavnaCena");
                updateStavke.Parameters.Add("?Kolicina", MySqlDbType.Decimal, 18, "Kolicina");
                updateStavke.Parameters.Add("?ProdajnaCena", MySqlDbType.Decimal, 18, "ProdajnaCena");
                updateStavke.Parameters.Add("?idRoba",MySqlDbType.UInt32, 10, "idRoba");
                updateStavke.Parameters.Add("?ProdajnaVrednost", MySqlDbType.Decimal, 18, "ProdajnaVrednost");
                updateStavke.Parameters.Add("?IznosPDV", MySqlDbType.Decimal, 18, "IznosPDV");
                updateStavke.Parameters.Add("?ProdajnaVrednostBezPDV", MySqlDbType.Decimal, 18, "ProdajnaVrednostBezPDV");
                updateStavke.Parameters.Add("?idZaglavlje2", MySqlDbType.UInt32, 10, "idZaglavlje2");
                updateStavke.Parameters.Add(new MySqlParameter("?idStavke",MySqlDbType.UInt32, 10, "idStavke")).SourceVersion = DataRowVersion.Original;
                updateStavke.Connection = conn;

                insertStavke = new MySqlCommand();
                // The trailing SELECT reads back the inserted row, so the adapter can fill in the
                // generated idStavke. The row is matched by header, item, quantity and the id just
                // generated on this connection.
                // CenaSaRabatom is filled from the ProdajnaCena column.
                insertStavke.CommandText = @"INSERT INTO stavke (idZaglavlje,
                                                             idRoba,
                                                             idRoba2,
                                                             Kolicina,
                                                             NabavnaCena,
                                                             ProdajnaCena,
                                                             ZavisniTroskovi,
                                                             CenaSaRabatom, 
                                                             ProdajnaVrednost,
                                                             IznosPDV,
                                                             ProdajnaVrednostBezPDV,
                                                            idZaglavlje2) 
                                                 VALUES (?idZaglavlje,
                                                         ?idRoba,
                                                         ?idRoba,
                                                         ?Kolicina,
                                                         ?NabavnaCena,
                                                         ?ProdajnaCena,
                                                         0.00,
                                                         ?CenaSaRabatom,
                                                         ?ProdajnaVrednost,
                                                         ?IznosPDV,
                                                         ?ProdajnaVrednostBezPDV,
                                                        ?idZaglavlje2);
                                         SELECT r.idPDV,
                                                r.NazivRobe,
                                                s.* 
                                         FROM stavke AS s 
                                         JOIN roba r USING(idRoba)
                                         WHERE idZaglavlje=?idZaglavlje AND r.idRoba=?idRoba AND kolicina=?Kolicina AND s.idStavke=LAST_INSERT_ID()";
                insertStavke.Parameters.Add("?idZaglavlje", MySqlDbType.UInt32, 10, "idZaglavlje"); 
                insertStavke.Parameters.Add("?idRoba", MySqlDbType.UInt32, 10, "idRoba");
                insertStavke.Parameters.Add("?Kolicina", MySqlDbType.Decimal, 18, "Kolicina");
                insertStavke.Parameters.Add("?NabavnaCena", MySqlDbType.Decimal, 18, "NabavnaCena");
                insertStavke.Parameters.Add("?ProdajnaCena", MySqlDbType.Decimal, 18, "ProdajnaCena");
                insertStavke.Parameters.Add("?CenaSaRabatom", MySqlDbType.Decimal, 18, "ProdajnaCena");
                insertStavke.Parameters.Add("?ProdajnaVrednost", MySqlDbType.Decimal, 18, "ProdajnaVrednost");
                insertStavke.Parameters.Add("?IznosPDV", MySqlDbType.Decimal, 18, "IznosPDV");
                insertStavke.Parameters.Add("?ProdajnaVrednostBezPDV", MySqlDbType.Decimal, 18, "ProdajnaVrednostBezPDV");
                insertStavke.Parameters.Add("?idZaglavlje2", MySqlDbType.UInt32, 10, "idZaglavlje2");
                insertStavke.Connection = conn;

                // From here on, AdapterStavkiUlaznihFaktura.Update uses these three commands for
                // deleted, modified and added item rows.
                AdapterStavkiUlaznihFaktura.DeleteCommand = deleteStavke;
                AdapterStavkiUlaznihFaktura.UpdateCommand = updateStavke;
                AdapterStavkiUlaznihFaktura.InsertCommand = insertStavke;
          
                // The insert writes idMagacin into both idMagacin and idMagacin2. The trailing
                // SELECT finds the new row by Opis, document number, partner, supplier document
                // number and warehouse, and copies those columns back into the row, including the
                // partner's Naziv.
                insertFakture = new MySqlCommand();
                insertFakture.CommandText = "INSERT INTO zaglavlje (idZaglavlje,idPoslovniPartner,DatumDokumenta,DatumKnjizenja,DatumPrometaDobara,BrojKalkulacijeFakture,Opis,SaRabatom,BrojDokumenta,Status,idMagacin,DatumValute,idMagacin2)"+
                                        @"VALUES(
                                        ?idZaglavlje,
                                        ?idPoslovniPartner,
                                        ?MySqlDatumDokumenta, 
                                        ?MySqlDatumKnjizenja,
                                        ?MySqlDatumPrometaDobara,
                                        ?BrojKalkulacijeFakture,
                                        ?Opis,  " + "\r\n" +
                                        @"?SaRabatom,
                                        ?BrojDokumenta,
                                        ?Status,
                                        ?idMagacin,
                                        ?MySqlDatumValute,
                                        ?idMagacin
                                        );" +
                                        @"SELECT BrojKalkulacijeFakture,DatumDokumenta,
                                               idZaglavlje,p.idPoslovniPartner,
                                               DatumKnjizenja,OsnovZaFakturisanje,
                                               Iznos,NapomenaPDV,NapomenaGore,
                                               NapomenaDole,SaRabatom,
                                               DatumPrometaDobara,p.Naziv
                                        FROM zaglavlje z
                                        JOIN poslovnipartner p USING(idPoslovniPartner)
                                        WHERE opis=?Opis AND BrojKalkulacijeFakture=?BrojKalkulacijeFakture AND z.idPoslovniPartner=?idPoslovniPartner AND BrojDokumenta=?BrojDokumenta AND idMagacin=?SifraMagacina";
                insertFakture.Connection = conn;

                insertFakture.Parameters.Add(new MySqlParameter("?idZaglavlje", MySqlDbType.UInt32, 10, "idZaglavlje"));
                insertFakture.Parameters.Add(new MySqlParameter("?MySqlDatumDokumenta", MySqlDbType.DateTime, 0, "DatumDokumenta"));
                insertFakture.Parameters.Add(new MySqlParameter("?MySqlDatumKnjizenja", MySqlDbType.DateTime, 0, "DatumKnjizenja"));
                insertFakture.Parameters.Add(new MySqlParameter("?MySqlDatumPrometaDobara", MySqlDbType.DateTime, 0, "DatumPrometaDobara"));
                insertFakture.Parameters.Add(new MySqlParameter("?MySqlDatumValute", MySqlDbType.DateTime, 0, "DatumValute"));
               
                insertFakture.Parameters.Add(new MySqlParameter("?idPoslovniPartner", MySqlDbType.UInt32, 4, "idPoslovniPartner"));
                insertFakture.Parameters.Add(new MySqlParameter("?BrojDokumenta", MySqlDbType.String, 30, "BrojDokumenta"));
                insertFakture.Parameters.Add(new MySqlParameter("?SaRabatom", MySqlDbType.Decimal, 20, "SaRabatom"));
                insertFakture.Parameters.Add(new MySqlParameter("?idMagacin", MySqlDbType.UInt32, 10, "idMagacin"));
                insertFakture.Parameters.Add(new MySqlParameter("?BrojKalkulacijeFakture", MySqlDbType.VarChar, 12, "BrojKalkulacijeFakture"));
                insertFakture.Parameters.Add(new MySqlParameter("?Status", MySqlDbType.Bit, 1, "Status"));
                // Opis and SifraMagacina are fixed values, not mapped from row columns. Every
                // inserted header therefore gets OZNAKA_U_ZAGLAVLJU, and the read-back is limited
                // to the current warehouse.
                insertFakture.Parameters.AddWithValue("?Opis", OZNAKA_U_ZAGLAVLJU);
                insertFakture.Parameters.AddWithValue("?SifraMagacina", Program.SifraMagacina);
          

                // Writes status, supplier document number, partner, amount, three dates and
                // document number back to the header, matched by idZaglavlje.
                updateFakture = new MySqlCommand();
                updateFakture.CommandText = @"UPDATE zaglavlje 
                                          SET Status=?Status,
                                              BrojDokumenta=?BrojDokumenta,
                                              idPoslovniPartner=?idPoslovniPartner,
                                              Iznos=?Iznos,
                                              DatumDokumenta=?MySqlDatumDokumenta,
                                              DatumPrometaDobara=?MySqlDatumPrometaDobara,
                                              DatumValute=?MySqlDatumValute,
                                              BrojKalkulacijeFakture=?BrojKalkulacijeFakture
                                          WHERE idZaglavlje=?idZaglavlje";
                updateFakture.Parameters.Add("?MySqlDatumDokumenta", MySqlDbType.DateTime, 0, "DatumDokumenta");
                updateFakture.Parameters.Add("?MySqlDatumValute", MySqlDbType.DateTime, 0, "DatumValute");
                updateFakture.Parameters.Add("?MySqlDatumPrometaDobara", MySqlDbType.DateTime, 0, "DatumPrometaDobara");
                updateFakture.Parameters.Add("?BrojDokumenta", MySqlDbType.VarChar, 30, "BrojDokumenta");
                updateFakture.Parameters.Add("?idPoslovniPartner", MySqlDbType.UInt32, 10, "idPoslovniPartner");
                updateFakture.Parameters.Add("?DatumDokumenta", MySqlDbType.Date, 10, "DatumDokumenta");
                updateFakture.Parameters.Add("?DatumValute", MySqlDbType.Date, 10, "DatumValute");
                updateFakture.Parameters.Add("?BrojKalkulacijeFakture", MySqlDbType.VarChar, 12, "BrojKalkulacijeFakture");
                updateFakture.Parameters.Add("?idZaglavlje", MySqlDbType.UInt32, 10, "idZaglavlje");
                updateFakture.Parameters.Add("?Iznos", MySqlDbType.Decimal, 20, "Iznos");
                updateFakture.Parameters.Add("?Status", MySqlDbType.Bit, 1, "Status");
                updateFakture.Connection = conn;

                // Removes a header by idZaglavlje. Together with the two commands above, it lets
                // one AdapterUlaznihFaktura.Update call cover inserts, edits and deletions.
                deleteFakture = new MySqlCommand();
                deleteFakture.CommandText = @"DELETE FROM zaglavlje
                                          WHERE idZaglavlje=?idZaglavlje";
                deleteFakture.Parameters.Add("?idZaglavlje", MySqlDbType.UInt32, 10, "idZaglavlje");
                deleteFakture.Connection = conn;
                AdapterUlaznihFaktura.UpdateCommand = updateFakture;
                AdapterUlaznihFaktura.DeleteCommand = deleteFakture;
                AdapterUlaznihFaktura.InsertCommand = insertFakture;
                

                TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera = true;
                
                // The partner combo is bound to its own BindingSource, whose position changes are
                // handled separately from header position changes.
                comboBox1.DataSource = PovezivanjePoslovnihPartnera;
                comboBox1.DisplayMember = "Naziv";
                // The handlers are attached only after the tables are filled and bound, so the
                // setup above does not fire them.
                PovezivanjeUlaznihFaktura.PositionChanged += new EventHandler(PovezivanjeUlaznihFaktura_PositionChanged);
                PovezivanjePoslovnihPartnera.PositionChanged += new EventHandler(PovezivanjePoslovnihPartnera_PositionChanged);
                TabelaUlaznihFaktura.ColumnChanged += new DataColumnChangeEventHandler(TabelaUlaznihFaktura_ColumnChanged);
                TabelaStavkiUlazneFakture.ColumnChanged += new DataColumnChangeEventHandler(TabelaStavkiUlazneFakture_ColumnChanged);
                dataGridView2.Select();
                // The user's rights are read into Prava, and the saved window position and state
                // are restored under the "Prijemnica" key.
                Privilegije Privilegija = new Privilegije(Program.ConnectionString, Program.Korisnik);
                Prava = Privilegija.IscitajPrava();
                pozicija = new PozicioniranjeProzora(Program.ImeRadnogPrograma, "Prijemnica");
                pozicija.ProcitajStanjeProzora(this);
                PrethodnoStanje = WindowState;
                dataGridView1.LostFocus += new EventHandler(dataGridView1_LostFocus);
                this.Text = "Prijemnice       " + Program.ImeMagacina;


                // When the form was opened to show a particular document, it moves to
                // IDKalkulacije and IDRobe before being shown.
                if (TrebaPronaciOdredjenuKalkulaciju)
                {
                    PronadjiOdredjenuKalkulaciju(IDKalkulacije, IDRobe);
                }


                Show();
                Cursor = Cursors.Default;
            }
            // Runs in design mode as well. From this point, handlers that read the flag treat
            // changes as made by the user.
            TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera = false;
            dataGridView1.Select();
            dataGridView1.Focus();
            
            // A Status of true locks the form against editing, and false unlocks it. With no
            // current row, the controls keep their current state.
            if (PovezivanjeUlaznihFaktura.Current != null)
            {
                if ((bool)((DataRowView)PovezivanjeUlaznihFaktura.Current)["Status"])
                {
                    ZakljucavanjeForme();
                }
                else
                {
                    OtkljucavanjeForme();
                }
            }
                  
        }

        /// <summary>
        /// Toggling ZaKalkulaciju on an item is accepted immediately, so it is not counted as an
        /// unsaved change. Only that item row is accepted, and only when it is already stored and
        /// holds no other pending edit.
        /// </summary>
        private void TabelaStavkiUlazneFakture_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Matches on Caption, not ColumnName. The RowState test excludes added rows, which
            // have no Original version. Every other column's Original and Default values must be
            // equal. For example, a stored row where only ZaKalkulaciju flipped is accepted, while
            // the same row with a changed Kolicina stays Modified.
            if(e.Column.Caption.Equals("ZaKalkulaciju")
                && (e.Row.RowState == DataRowState.Unchanged || e.Row.RowState == DataRowState.Modified)
                && TabelaStavkiUlazneFakture.Columns.Cast<DataColumn>().All(c => c == e.Column
                    || Equals(e.Row[c, DataRowVersion.Original], e.Row[c, DataRowVersion.Default])))
                {
                    e.Row.AcceptChanges();
                }    
        }

        /// <summary>
        /// Shows Program.DatumKnjizenja as dd.MM.yyyy in the status bar, so a change made elsewhere
        /// appears on the next tick.
        /// </summary>
        private void timerDatum_Tick(object sender, EventArgs e)
        {
            statusBarDatum.Text = "Datum knjiženja: " + Program.DatumKnjizenja.ToString("dd.MM.yyyy");
        }

        /// <summary>
        /// Enter moves to the next control and Shift+Enter to the previous one. Suppressing the key
        /// press stops the Enter from reaching the text box. Because KeyData is compared exactly,
        /// Ctrl+Enter and other combinations are not handled.
        /// </summary>
        private void brFaktureDobavljaca_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData.Equals(Keys.Return) || e.KeyData.Equals(Keys.Return | Keys.Shift))
            {
                e.Handled = true;
                SelectNextControl((Control)sender, !e.Shift, true, true, true);
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// The same Enter and Shift+Enter navigation for the invoice-date picker.
        /// </summary>
        private void DatumFakture_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData.Equals(Keys.Return) || e.KeyData.Equals(Keys.Return | Keys.Shift))
            {
                e.Handled = true;
                SelectNextControl((Control)sender, !e.Shift, true, true, true);
                e.SuppressKeyPress = true;
            }
        }
        /// <summary>
        /// The same Enter and Shift+Enter navigation for the due-date picker.
        /// </summary>
        private void DatumValute_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData.Equals(Keys.Return) || e.KeyData.Equals(Keys.Return | Keys.Shift))
            {
                e.Handled = true;
                SelectNextControl((Control)sender, !e.Shift, true, true, true);
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// The same Enter and Shift+Enter navigation for the document-number box.
        /// </summary>
        private void BrojKalukulacije_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData.Equals(Keys.Return) || e.KeyData.Equals(Keys.Return | Keys.Shift))
            {
                e.Handled = true;
                SelectNextControl((Control)sender, !e.Shift, true, true, true);
                e.SuppressKeyPress = true;
            }
        }
    }
}
