/*
 * Lets the user edit document headers from the zaglavlje table whose Opis is 'D' for the active
 * warehouse, together with their item rows from stavke, in a Windows Forms window. The load
 * handler builds one shared MySqlConnection, three data adapters with hand-written insert, update
 * and delete commands, and the DataTables and BindingSources, then binds grids, text boxes and
 * date pickers to them. The field change handlers enable the save controls and disable the print
 * controls when a bound value differs from the current header row, and a successful SnimiPovracaj
 * reverses that. Saving writes the headers first and then the items inside one transaction,
 * copying the current header's id into newly added items between the two updates. NovoZaglavlje
 * inserts a new header at once, numbered by a database helper, and the closing handler offers to
 * save pending changes before the window goes.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;     
using MySql.Data.MySqlClient;
using System.Drawing.Printing;


namespace RMPCSharpMySql.Repromaterijal.Ulaz
{
    public partial class Povracaj_dobavljacu : Form
    {
        /// <summary>
        /// Saves pending header and item changes in one transaction and returns true only after the
        /// commit succeeds. It returns false without opening the connection when the current
        /// partner's Naziv is empty or when any item grid cell has error text.
        /// </summary>
        private bool SnimiPovracaj()
        {
            // Holds false and serves as the return value on the failure paths.
            bool SneTrebaRaditiPovratakNikvih = false;
            
            // An empty partner name stops the save before anything is opened or written.
            if((string)((DataRowView)PovezivanjePoslovnihPartnera.Current)["Naziv"]=="")
            {
                MessageBox.Show("Niste promenili poslovnog partnera." 
                                + Environment.NewLine 
                                + Environment.NewLine
                                + "Nemogu snimiti sa praznim poslovnim partnerom.",
                                "Upozorenje",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                return SneTrebaRaditiPovratakNikvih;
            }

            //Ovde se vrsi provera da se podaci u svim poljima u likove odnosno poljima gde se unosi zeVeDuja i dugPrePocetka
            //unesu tako da se sacuvaju u bazi
            foreach (DataGridViewRow red in dataGridView2.Rows)
            {
                foreach(DataGridViewCell celija in red.Cells)
                {
                    // Any non-empty ErrorText on any cell blocks the whole save, and the loops
                    // stop at the first such cell.
                    if (celija.ErrorText != "")
                    {
                        MessageBox.Show("Nemogu snimiti promene, imate greske u tabeli!", "Upozorenje");
                        // Making the faulty cell current shows the user where to correct it.
                        dataGridView2.CurrentCell = celija;
                        return false;
                    }
                    
                }
                
            }

            // An uncommitted new row in the item grid is cancelled so that the EndEdit calls below
            // do not push an empty placeholder row into the item table.
            if (dataGridView2.CurrentRow != null && dataGridView2.CurrentRow.IsNewRow)
            {
                dataGridView2.CancelEdit();
            }
                        
            // EndEdit on both BindingSources commits edits still pending in bound controls into
            // the DataTables, so the adapters see them as changed rows.
            PovezivanjeStavkiPovracaja.EndEdit();
            PovezivanjePovracaja.EndEdit();

            // The connection is opened only when closed, and the finally block closes it again, so
            // the method leaves it closed on every path past this point.
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            
            // All six adapter commands are enlisted below, so the header and item writes commit or
            // roll back together.
            MySqlTransaction trans = conn.BeginTransaction();
            // The header's Iznos becomes the sum of ProdajnaVrednostBezPDV over the item rows, for
            // example 100.00 and 25.50 give 125.50. When Compute does not return a decimal, for
            // instance DBNull when there are no items, 0.00 is stored instead.
            try
            {
                ((DataRowView)PovezivanjePovracaja.Current)["Iznos"]=TabelaStavkiPovracaja.Compute("SUM(ProdajnaVrednostBezPDV)","") is decimal ? (decimal)TabelaStavkiPovracaja.Compute("SUM(ProdajnaVrednostBezPDV)","") :0.00M;
                
                // Assign transaction object for a pending local transaction
                AdapterPovracaja.UpdateCommand.Transaction = trans;
                AdapterPovracaja.DeleteCommand.Transaction = trans;
                AdapterPovracaja.InsertCommand.Transaction = trans;
                AdapterStavkiPovracaja.UpdateCommand.Transaction = trans;
                AdapterStavkiPovracaja.InsertCommand.Transaction = trans;
                AdapterStavkiPovracaja.DeleteCommand.Transaction = trans;
                // With AcceptChangesDuringUpdate off, rows keep their RowState after each Update,
                // so nothing is marked saved before both updates and the commit succeed.
                // AcceptChanges is called by hand after Commit, and the finally block switches the
                // flag back on.
                AdapterPovracaja.AcceptChangesDuringUpdate = AdapterStavkiPovracaja.AcceptChangesDuringUpdate = false;
                // Headers are written first so that the SELECT in insertPovracaj can refresh an
                // inserted header's idZaglavlje into its row before the items need it.
                AdapterPovracaja.Update(TabelaPovracaja);
                // Only item rows in the Added state are touched, and each of them receives the
                // idZaglavlje of the header that is current at save time.
                foreach (DataRow row in TabelaStavkiPovracaja.Select("","",DataViewRowState.Added))
                {
                    row["idZaglavlje"] = ((DataRowView)PovezivanjePovracaja.Current)["idZaglavlje"];
                }
                AdapterStavkiPovracaja.Update(TabelaStavkiPovracaja);              
                
                trans.Commit();
                // Once the commit has succeeded, AcceptChanges marks every row unchanged, so
                // neither a later save nor the close check sends them again.
                TabelaPovracaja.AcceptChanges();
                TabelaStavkiPovracaja.AcceptChanges();
                // These are the same controls the field change handlers toggle: toolStripButton4
                // and the save menu item go off, and toolStripButton6 and the print menu item go
                // on.
                toolStripButton4.Enabled = false;
                toolStripButton6.Enabled = true;
                stampaCtrlPToolStripMenuItem.Enabled = true;
                snimiIzmeneCtrlSToolStripMenuItem.Enabled = false;
                OsvezavanjePrikaza();
                return true;
            }
            catch(Exception exc)
            {
                ErrorLogger.WriteToLog(exc, Program.ImeRadnogPrograma);
                MessageBox.Show("Doslo je do greske pri snimanju!", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // The rollback undoes the header and item writes together. The rows keep their
                // changes in memory, so the next save sends them again; the user is only shown a
                // general error message.
                trans.Rollback();
                return SneTrebaRaditiPovratakNikvih;
            }
            finally
            {
                // The flag is restored whether the save succeeded or failed, so later Update
                // calls, such as the one in NovoZaglavlje, accept changes as usual.
                AdapterPovracaja.AcceptChangesDuringUpdate = AdapterStavkiPovracaja.AcceptChangesDuringUpdate = true;
                // The connection is closed here, so the closing handler must reopen it before
                // running its own command.
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Compares the text box with BrojDokumenta of the current header and, when they differ,
        /// enables the save controls and disables the print controls. With no current header the
        /// position is -1 and nothing is checked. Because the box is bound to that same column, the
        /// values differ while typed text has not yet reached the row.
        /// </summary>
        private void brFaktureDobavljaca_TextChanged(object sender, EventArgs e)
        {
            if (PovezivanjePovracaja.Position == -1)
            {
                return;
            }

            if ((string)((DataRowView)PovezivanjePovracaja.Current)["BrojDokumenta"] != brFaktureDobavljaca.Text)
            {
                toolStripButton4.Enabled = true;
                toolStripButton6.Enabled = false;
                stampaCtrlPToolStripMenuItem.Enabled = false;
                snimiIzmeneCtrlSToolStripMenuItem.Enabled = true;
            }

        }

        /// <summary>
        /// Applies the same rule as brFaktureDobavljaca_TextChanged to BrojKalkulacijeFakture.
        /// </summary>
        private void BrojKalukulacije_TextChanged(object sender, EventArgs e)
        {
            if (PovezivanjePovracaja.Position == -1)
            {
                return;
            }

            if ((string)((DataRowView)PovezivanjePovracaja.Current)["BrojKalkulacijeFakture"] != BrojKalukulacije.Text)
            {
                toolStripButton4.Enabled = true;
                toolStripButton6.Enabled = false;
                stampaCtrlPToolStripMenuItem.Enabled = false;
                snimiIzmeneCtrlSToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Applies the same rule to DatumDokumenta, comparing it with the date picker's value.
        /// </summary>
        private void DatumFakture_ValueChanged(object sender, EventArgs e)
        {
            if (PovezivanjePovracaja.Position == -1)
            {
                return;
            }

            if ((DateTime)((DataRowView)PovezivanjePovracaja.Current)["DatumDokumenta"] != DatumFakture.Value)
            {


                toolStripButton4.Enabled = true;
                toolStripButton6.Enabled = false;
                stampaCtrlPToolStripMenuItem.Enabled = false;
                snimiIzmeneCtrlSToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Applies the same rule to DatumValute, comparing it with its date picker's value.
        /// </summary>
        private void DatumValute_ValueChanged(object sender, EventArgs e)
        {
            if (PovezivanjePovracaja.Position == -1)
            {
                return;
            }

            if ((DateTime)((DataRowView)PovezivanjePovracaja.Current)["DatumValute"] != DatumValute.Value)
            {


                toolStripButton4.Enabled = true;
                toolStripButton6.Enabled = false;
                stampaCtrlPToolStripMenuItem.Enabled = false;
                snimiIzmeneCtrlSToolStripMenuItem.Enabled = true;
            }
        }


        /// <summary>
        /// Creates a new header, stores it in the database straight away and makes it current.
        /// Nothing happens when UslovOSnimanju returns false.
        /// </summary>
        private void NovoZaglavlje()
        {
            if (UslovOSnimanju() == false)
            {
                return;
            }

            TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera = true;
            
            string brojDokumenta;
            int sledeciRedniBroj;
            // The helper returns the new document number and, through the out parameter, a
            // sequence number, and both are written into the new row.
            brojDokumenta=RMPCSharpMySql.NorrevexUtil.FunkcijeBaze.NoviBrojFakture(Program.ConnectionString,
                OZNAKA_U_ZAGLAVLJU,
                BrojKalukulacije.Text,
                false,
                Program.SifraMagacina,//ovde je vazno da se salje sifra magacina koji je trenutno aktivan
                out sledeciRedniBroj);
            try
            {
                // The position and row validation handlers are detached while the row is added and
                // stored, so they do not run on the half-built row. The finally block reattaches
                // them even when storing fails.
                PovezivanjePovracaja.PositionChanged -= new EventHandler(PovezivanjeUlaznihFaktura_PositionChanged);
                dataGridView1.RowValidating -= new DataGridViewCellCancelEventHandler(dataGridView1_RowValidating);
                // The values follow the column order of AdapterPovracaja's SELECT. The first is a
                // null idZaglavlje, the second is 4 for idPoslovniPartner, and three dates take
                // Program.DatumKnjizenja. BrojDokumenta is empty and the new number goes into
                // BrojKalkulacijeFakture. Near the end come the warehouse code for idMagacin, the
                // sequence number in the numeric sort column and an empty Naziv.
                TabelaPovracaja.Rows.Add(new object[] { null, 4, Program.DatumKnjizenja, Program.DatumKnjizenja, Program.DatumKnjizenja, "", brojDokumenta, OZNAKA_U_ZAGLAVLJU, 0, 0.00, 0, 0.0, "", "", "", "", 0.0, Program.DatumKnjizenja, 0,Program.SifraMagacina,sledeciRedniBroj,"" });
                PovezivanjePovracaja.EndEdit();
                // Select with an empty filter returns the current rows, which excludes deleted
                // ones, so this call sends added and modified headers but no deletions.
                AdapterPovracaja.Update( TabelaPovracaja.Select("",""));
                TabelaPovracaja.AcceptChanges();
            }

            catch(System.IndexOutOfRangeException ex)
            {
                MessageBox.Show("Prvo definisite novog poslovnog partnera pre nego sto kreirate kalkulaciju");
                ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
            }
            catch (Exception ex)
            {
                ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                // On any other failure, all pending header changes are discarded and the method
                // stops before selecting anything.
                TabelaPovracaja.RejectChanges();
                return;
            }
            finally
            {
                PovezivanjePovracaja.PositionChanged += new EventHandler(PovezivanjeUlaznihFaktura_PositionChanged);
                dataGridView1.RowValidating += new DataGridViewCellCancelEventHandler(dataGridView1_RowValidating);
            }

            // The new header is located by the number it was given and made current.
            PovezivanjePovracaja.Position = PovezivanjePovracaja.Find("BrojKalkulacijeFakture", brojDokumenta);
            PovezivanjePovracaja.EndEdit();
            // Focus moves to the partner combo box, which the load handler binds to the partner
            // list.
            comboBox1.Select();
            OsvezavanjePrikaza();
        }

        /// <summary>
        /// Commits pending grid edits, then asks the user through PotvrdaSnimanjaPodataka when
        /// either table has changes. OK saves and then runs Program.KolicinaNaZalihamaUpdate, Retry
        /// keeps the window open, and any other result lets it close without saving.
        /// </summary>
        private void KalkulacijaUlazRobe_FormClosing(object sender, FormClosingEventArgs e)
        {


             
            if (dataGridView2.CurrentRow != null && dataGridView2.CurrentRow.IsNewRow)
            {
                dataGridView2.CancelEdit();
            }
            
            
            //::::::::::::::::::::::::::::::::::::::Snimanje ako postoji neka promena u podacima
            PovezivanjeStavkiPovracaja.EndEdit();
            PovezivanjePovracaja.EndEdit();
            
            
            
            
            // GetChanges returns null when no row has been added, modified or deleted.
            if (TabelaPovracaja.GetChanges() != null || TabelaStavkiPovracaja.GetChanges() != null)
            {


                PotvrdaSnimanjaPodataka PonistiSnimi = new PotvrdaSnimanjaPodataka();
                DialogResult dr = PonistiSnimi.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    try
                    {
                        // A false result, whether from validation or a failed save, is turned into
                        // an exception so the catch below keeps the window open.
                        if (!SnimiPovracaj())
                        {
                            throw new Exception("Doslo je do greske prilikom snimanja");

                        }
                        // The connection was closed by SnimiPovracaj, so it is reopened here. This
                        // command runs after the commit and outside that transaction.
                        if (conn.State == ConnectionState.Closed)
                        {
                            conn.Open();
                        }
                        new MySqlCommand(Program.KolicinaNaZalihamaUpdate, conn).ExecuteNonQuery();
                     }
                     catch (Exception ex)
                     {
                         ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                         // Cancelling the close keeps the window and its unsaved rows available.
                         e.Cancel = true;
                     }
                     finally
                     {
                         if (conn.State == ConnectionState.Open)
                         {
                             conn.Close();
                         }
                     }
                     
                }
                if (dr == DialogResult.Retry)
                {
                    // Retry keeps the window open without saving anything.
                    e.Cancel = true;
                    return;
                }
            }
            
            
        }

        /// <summary>
        /// Builds all data access, bindings and handlers, but only at run time and not in the
        /// designer. The window stays hidden behind a wait cursor while it loads and is shown at
        /// the end.
        /// </summary>
        private void KalkulacijaUlazRobe_Load(object sender, EventArgs e)
        {
            // The PDV table of the print data set is filled first, in design mode as well.
            this.pDVTableAdapter.Fill(this.dataSetCRStampe.PDV);
            if (!DesignMode)
            {
                Cursor = Cursors.WaitCursor;
                Hide();

                // The flag stays raised while tables, bindings and handlers are set up, and is
                // lowered at the end of the method.
                TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera = true;



                //podesavanje conekcije i inicijalizacija promenljivih koje ce ici u adaptere
                conn = new MySqlConnection(Program.ConnectionString);

                // Keeps only headers with visible partners (Prikazi=1), opis 'D' and the active
                // warehouse passed in ?idMagacinFilter. The extra column converts
                // BrojKalkulacijeFakture to a signed integer, so sorting on it puts 10 after 9
                // rather than after 1.
                AdapterPovracaja = new MySqlDataAdapter("SELECT z.idZaglavlje,\r\n                                                                  z.idPoslovniPartner,\r\n                                                                  z.DatumDokumenta,\r\n                                                                  z.DatumKnjizenja,\r\n                                                                  z.DatumPrometaDobara,\r\n                                                                  z.BrojDokumenta,\r\n                                                                  z.BrojKalkulacijeFakture,\r\n                                                                  z.Opis,\r\n                                                                  z.PDV,\r\n                                                                  z.Iznos,\r\n                                                                  z.Kepu,\r\n                                                                  z.SaRabatom,\r\n                                                                  z.OsnovZaFakturisanje,\r\n                                                                  z.NapomenaDole,\r\n                                                                  z.NapomenaGore,\r\n                                                                  z.NapomenaPDV,\r\n                                                                  z.UplataNaRacun,\r\n                                                                  z.DatumValute,\r\n                                                                  z.Status,\r\n                                                                  z.idMagacin,\r\n                                                                  CONVERT(BrojKalkulacijeFakture,SIGNED) AS BrojKalkulacijeFakturePoKojojSortiraGrid,\r\n                                                                  p.Naziv FROM zaglavlje z\r\n                                                            JOIN poslovnipartner p USING(idPoslovniPartner)\r\n                                                            JOIN magacin m USING (idMagacin)\r\n                                                            WHERE p.Prikazi=1 AND opis='D' AND m.idMagacin=?idMagacinFilter", conn);
                AdapterPovracaja.SelectCommand.Parameters.AddWithValue("?idMagacinFilter", Program.SifraMagacina);



                // Only partners with Prikazi=1 are loaded for the combo box and the empty-name
                // check in SnimiPovracaj.
                AdapterPoslovnihPartnera = new MySqlDataAdapter("SELECT * \r\n                                                              FROM poslovnipartner p\r\n                                                              WHERE p.Prikazi=1",conn);



                // LIMIT 0 returns no rows. The Fill only creates the item table's columns
                // (Procenat, idPDV, NazivRobe and all stavke columns), so the item grid starts
                // empty.
                AdapterStavkiPovracaja = new MySqlDataAdapter("SELECT Procenat,r.idPDV,r.NazivRobe,s.*\r\n                                                                 FROM stavke AS s\r\n                                                                 JOIN roba r USING(idRoba)\r\n                                                                 JOIN pdv p USING(idPDV) LIMIT 0", conn);

                TabelaPovracaja =  new DataTable("zaglavlje");
                TabelaStavkiPovracaja = new DataTable("zaglavlje");
                TabelaPoslovnihPartnera = new DataTable("poslovnipartneri");

                
                                
                AdapterPovracaja.Fill(TabelaPovracaja);
                AdapterPoslovnihPartnera.Fill(TabelaPoslovnihPartnera);
                AdapterStavkiPovracaja.Fill(TabelaStavkiPovracaja);
                
                PovezivanjePovracaja = new BindingSource();
                PovezivanjeStavkiPovracaja = new BindingSource();
                PovezivanjePoslovnihPartnera = new BindingSource();

                PovezivanjeStavkiPovracaja.DataSource = TabelaStavkiPovracaja;
                PovezivanjePovracaja.DataSource =  TabelaPovracaja;
                PovezivanjePoslovnihPartnera.DataSource = TabelaPoslovnihPartnera;


                //sledi kacenje kolona sa 
                dataGridView1.AutoGenerateColumns = false;


                // With AutoGenerateColumns off, only the designer's columns are shown, each linked
                // by name to a column of the header table.
                dataGridView1.Columns["DatumDokumenta"].DataPropertyName = "DatumDokumenta";
                dataGridView1.Columns["BrojKalkulacijeFakture"].DataPropertyName = "BrojKalkulacijeFakture";
                dataGridView1.Columns["Dobavljac"].DataPropertyName = "Naziv";
                dataGridView1.Columns["BrojFaktureDobavljaca"].DataPropertyName = "BrojDokumenta";
                dataGridView1.Columns["Status"].DataPropertyName = "Status";
                
                
                
                
                // The grid, the navigator and the bound controls share PovezivanjePovracaja, so
                // moving in any of them changes the current header for all.
                dataGridView1.DataSource = PovezivanjePovracaja;
                bindingNavigator1.BindingSource = PovezivanjePovracaja;
                brFaktureDobavljaca.DataBindings.Add(new Binding("Text", PovezivanjePovracaja, "BrojDokumenta"));

                BrojKalukulacije.DataBindings.Add(new Binding("Text",PovezivanjePovracaja,"BrojKalkulacijeFakture"));
                
                // The date pickers write to the row on every value change (OnPropertyChanged) and
                // show DateTime.Now when the column holds null.
                DatumFakture.DataBindings.Add(new Binding("Value",PovezivanjePovracaja, "DatumDokumenta", true, DataSourceUpdateMode.OnPropertyChanged, DateTime.Now, ""));
                DatumValute.DataBindings.Add(new Binding("Value", PovezivanjePovracaja, "DatumValute", true, DataSourceUpdateMode.OnPropertyChanged, DateTime.Now, ""));
                DatumPrometa.DataBindings.Add(new Binding("Value", PovezivanjePovracaja, "DatumPrometaDobara", true, DataSourceUpdateMode.OnPropertyChanged, DateTime.Now, ""));
                // This handler runs once directly here, before it is attached to PositionChanged
                // further down, so the first header's state is applied.
                PovezivanjeUlaznihFaktura_PositionChanged(null, null);
                DodajIzracunateKolone();
                dataGridView2.AutoGenerateColumns = false;
                dataGridView2.DataSource = PovezivanjeStavkiPovracaja;
                dataGridView2.Columns["Kolicina"].DataPropertyName = "Kolicina";
                dataGridView2.Columns["NabavnaCena"].DataPropertyName = "NabavnaCena";
                dataGridView2.Columns["ProdajnaCena"].DataPropertyName = "ProdajnaCena";
                dataGridView2.Columns["ZavisniTroskovi"].DataPropertyName = "ZavisniTroskovi";
                dataGridView2.Columns["NabavnaVrednost"].DataPropertyName = "Nabavna Vrednost";
                dataGridView2.Columns["ProdajnaVrednost"].DataPropertyName = "ProdajnaVrednost";

                PromeniKolonuIDRoba();

                dataGridView2.Columns["Naziv"].DataPropertyName = "NazivRobe";
                
                
                
                
                
                dataGridView2.Columns["IznosPDV"].DataPropertyName = "IznosPDV";
                dataGridView2.Columns["ProdajnaVrednostBezPDV"].DataPropertyName = "ProdajnaVrednostBezPDV";
                dataGridView2.Columns["Marza"].DataPropertyName = "Marza";
                dataGridView2.Columns["JedinicaMere"].DataPropertyName = "JedinicaMere";
                dataGridView2.Columns["ProcenatPDV"].DataPropertyName = "Procenat";
                // For a non-VAT payer, the VAT amount, net value and VAT rate columns are hidden
                // and " sa PDV-om" is removed from the value column's header.
                if(Program.PDVObveznik==false)
                {
                    dataGridView2.Columns["IznosPDV"].Visible =false;
                    dataGridView2.Columns["ProdajnaVrednostBezPDV"].Visible =false;
                    dataGridView2.Columns["ProdajnaVrednost"].HeaderText = dataGridView2.Columns["ProdajnaVrednost"].HeaderText.Replace(" sa PDV-om", "");
                    dataGridView2.Columns["ProcenatPDV"].Visible = false;
                }
                


                deleteStavke = new MySqlCommand();

                deleteStavke.CommandText = "DELETE FROM stavke WHERE idStavke=?idStavke";
                // Deleted rows expose only their Original version, so the key is read from it.
                deleteStavke.Parameters.Add(new MySqlParameter("?idStavke", MySqlDbType.UInt32, 4, "idStavke")).SourceVersion = System.Data.DataRowVersion.Original;


                deleteStavke.Connection = conn;

                updateStavke = new MySqlCommand();
                // The single ?idRoba parameter fills both idRoba and idRoba2.
                updateStavke.CommandText = "UPDATE stavke SET idRoba=?idRoba,\r\n                                                           idRoba2=?idRoba,\r\n                                                           Kolicina=?Kolicina, \r\n                                                           NabavnaCena=?NabavnaCena, \r\n                                                           ProdajnaCena=?ProdajnaCena,\r\n                                                           ZavisniTroskovi=?ZavisniTroskovi, \r\n                                                           ProdajnaVrednost=?ProdajnaVrednost,  \r\n                                                           IznosPDV=?IznosPDV, \r\n                                                           ProdajnaVrednostBezPDV=?ProdajnaVrednostBezPDV \r\n                                                       WHERE idStavke=?idStavke"
;
                updateStavke.Parameters.Add("?NabavnaCena", MySqlDbType.Decimal, 18, "NabavnaCena");
                updateStavke.Parameters.Add("?Kolicina", MySqlDbType.Decimal, 18, "Kolicina");
                updateStavke.Parameters.Add("?ProdajnaCena", MySqlDbType.Decimal, 18, "ProdajnaCena");
                updateStavke.Parameters.Add("?ZavisniTroskovi", MySqlDbType.Decimal, 18, "ZavisniTroskovi");
                updateStavke.Parameters.Add("?idRoba", MySqlDbType.UInt32, 4, "idRoba");
                updateStavke.Parameters.Add("?ProdajnaVrednost", MySqlDbType.Decimal, 18, "ProdajnaVrednost");
                updateStavke.Parameters.Add("?IznosPDV", MySqlDbType.Decimal, 18, "IznosPDV");
                updateStavke.Parameters.Add("?ProdajnaVrednostBezPDV", MySqlDbType.Decimal, 18, "ProdajnaVrednostBezPDV");
                // The key comes from the Original version, so the UPDATE targets the stored row
                // even if idStavke was changed in memory.
                updateStavke.Parameters.Add(new MySqlParameter("?idStavke", MySqlDbType.UInt32, 4, "idStavke")).SourceVersion = System.Data.DataRowVersion.Original;
                updateStavke.Connection = conn;

                insertStavke = new MySqlCommand();
                // The SELECT after the INSERT refreshes the new row with its generated idStavke
                // and the joined item name. It finds the row by header, item, quantity and the id
                // just generated on this connection.
                insertStavke.CommandText = "INSERT INTO stavke (idZaglavlje,\r\n                                                             idRoba,\r\n                                                             idRoba2,\r\n                                                             Kolicina,\r\n                                                             NabavnaCena,\r\n                                                             ProdajnaCena,\r\n                                                             ZavisniTroskovi,\r\n                                                             CenaSaRabatom, \r\n                                                             ProdajnaVrednost,\r\n                                                             IznosPDV,\r\n                                                             ProdajnaVrednostBezPDV) \r\n                                                VALUES(?idZaglavlje,\r\n                                                       ?idRoba,\r\n                                                       ?idRoba,\r\n                                                       ?Kolicina,\r\n                                                       ?NabavnaCena,\r\n                                                       ?ProdajnaCena,\r\n                                                       ?ZavisniTroskovi,\r\n                                                       ?CenaSaRabatom,\r\n                                                       ?ProdajnaVrednost,\r\n                                                       ?IznosPDV,\r\n                                                       ?ProdajnaVrednostBezPDV);\r\n\r\n                                         SELECT r.idPDV,\r\n                                                r.NazivRobe,\r\n                                                s.* \r\n                                         FROM stavke as s \r\n                                         JOIN roba r USING(idRoba)\r\n                                         WHERE idZaglavlje=?idZaglavlje AND r.idRoba=?idRoba AND Kolicina=?Kolicina AND s.idStavke=LAST_INSERT_ID()";

                // idZaglavlje is read from the row, where SnimiPovracaj sets it for every added
                // item just before this command runs.
                insertStavke.Parameters.Add("?idZaglavlje", MySqlDbType.UInt32, 4, "idZaglavlje");
                insertStavke.Parameters.Add("?idRoba", MySqlDbType.UInt32, 4, "idRoba");
                insertStavke.Parameters.Add("?Kolicina", MySqlDbType.Decimal, 18, "Kolicina");
                insertStavke.Parameters.Add("?NabavnaCena", MySqlDbType.Decimal, 18, "NabavnaCena");
                insertStavke.Parameters.Add("?ProdajnaCena", MySqlDbType.Decimal, 18, "ProdajnaCena");
                insertStavke.Parameters.Add("?ZavisniTroskovi", MySqlDbType.Decimal, 18, "ZavisniTroskovi");
                insertStavke.Parameters.Add("?CenaSaRabatom", MySqlDbType.Decimal, 18, "CenaSaRabatom");
                insertStavke.Parameters.Add("?ProdajnaVrednost", MySqlDbType.Decimal, 18, "ProdajnaVrednost");
                insertStavke.Parameters.Add("?IznosPDV", MySqlDbType.Decimal, 18, "IznosPDV");
                insertStavke.Parameters.Add("?ProdajnaVrednostBezPDV", MySqlDbType.Decimal, 18, "ProdajnaVrednostBezPDV");


                insertStavke.Connection = conn;

                AdapterStavkiPovracaja.DeleteCommand = deleteStavke;
                AdapterStavkiPovracaja.UpdateCommand = updateStavke;
                AdapterStavkiPovracaja.InsertCommand = insertStavke;



	            //adapteri stavki odnosno povracaja i zaglavlja
	            

                insertPovracaj = new MySqlCommand("", conn);
                // Opis is written as the literal 'D' so new headers match the load filter, and
                // ?idMagacin fills both idMagacin and idMagacin2. The trailing SELECT reads the
                // row back by LAST_INSERT_ID(), which gives the adapter the stored idZaglavlje and
                // the partner Naziv.
                insertPovracaj.CommandText = "INSERT INTO zaglavlje (idZaglavlje,\r\n                                                                 idPoslovniPartner,\r\n                                                                 DatumDokumenta,\r\n                                                                 DatumKnjizenja,\r\n                                                                 DatumPrometaDobara,\r\n                                                                 BrojKalkulacijeFakture,\r\n                                                                 Opis,\r\n                                                                 SaRabatom,\r\n                                                                 BrojDokumenta,\r\n                                                                 Status,\r\n                                                                 idMagacin,\r\n                                                                 DatumValute,\r\n                                                                 idMagacin2)\r\n                                        VALUES(\r\n                                        ?idZaglavlje,\r\n                                        ?idPoslovniPartner,\r\n                                        ?MySqlDatumDokumenta, \r\n                                        ?MySqlDatumKnjizenja,\r\n                                        ?MySqlDatumPrometaDobara,\r\n                                        ?BrojKalkulacijeFakture,\r\n                                        'D',  \r\n                                        ?SaRabatom,\r\n                                        ?BrojDokumenta,\r\n                                        ?Status,\r\n                                        ?idMagacin,\r\n                                        ?MySqlDatumValute,\r\n                                        ?idMagacin\r\n                                        );\r\n\r\n\r\n                                        SELECT BrojKalkulacijeFakture,DatumDokumenta,\r\n                                               idZaglavlje,p.idPoslovniPartner,\r\n                                               DatumKnjizenja,OsnovZaFakturisanje,\r\n                                               Iznos,NapomenaPDV,NapomenaGore,\r\n                                               NapomenaDole,SaRabatom,\r\n                                               DatumPrometaDobara,p.Naziv\r\n                                        FROM zaglavlje z\r\n                                        JOIN poslovnipartner p USING(idPoslovniPartner)\r\n                                        WHERE idZaglavlje=LAST_INSERT_ID()"
;
                insertPovracaj.Parameters.Add(new MySqlParameter("?idZaglavlje", MySqlDbType.UInt32, 4, "idZaglavlje"));
                insertPovracaj.Parameters.Add(new MySqlParameter("?MySqlDatumDokumenta", MySqlDbType.DateTime, 0, "DatumDokumenta"));
                insertPovracaj.Parameters.Add(new MySqlParameter("?MySqlDatumKnjizenja", MySqlDbType.DateTime, 0, "DatumKnjizenja"));
                insertPovracaj.Parameters.Add(new MySqlParameter("?MySqlDatumPrometaDobara", MySqlDbType.DateTime, 0, "DatumPrometaDobara"));
                insertPovracaj.Parameters.Add(new MySqlParameter("?MySqlDatumValute", MySqlDbType.DateTime, 0, "DatumValute"));
                insertPovracaj.Parameters.Add(new MySqlParameter("?idPoslovniPartner", MySqlDbType.UInt32, 4, "idPoslovniPartner"));
                insertPovracaj.Parameters.Add(new MySqlParameter("?BrojDokumenta", MySqlDbType.String, 30, "BrojDokumenta"));
                insertPovracaj.Parameters.Add(new MySqlParameter("?SaRabatom", MySqlDbType.Decimal, 20, "SaRabatom"));
                insertPovracaj.Parameters.Add(new MySqlParameter("?idMagacin", MySqlDbType.UInt32, 4, "idMagacin"));
                insertPovracaj.Parameters.Add(new MySqlParameter("?BrojKalkulacijeFakture", MySqlDbType.VarChar, 12, "BrojKalkulacijeFakture"));
                insertPovracaj.Parameters.Add(new MySqlParameter("?Status", MySqlDbType.Bit, 1, "Status"));
                //sledi update komanda

                updatePovracaj = new MySqlCommand("", conn);
                // Iznos is the value SnimiPovracaj computes from the items just before Update. The
                // date columns are bound through the ?MySql… parameters.
                updatePovracaj.CommandText = "UPDATE zaglavlje \r\n                                          SET Status=?Status,\r\n                                              BrojDokumenta=?BrojDokumenta,\r\n                                              idPoslovniPartner=?idPoslovniPartner,\r\n                                              DatumDokumenta=?MySqlDatumDokumenta,\r\n                                              Iznos=?Iznos,\r\n                                              DatumPrometaDobara=?MySqlDatumPrometaDobara,\r\n                                              DatumValute=?MySqlDatumValute,\r\n                                              BrojKalkulacijeFakture=?BrojKalkulacijeFakture\r\n                                          WHERE idZaglavlje=?idZaglavlje"
							              ;
                updatePovracaj.Parameters.Add("?MySqlDatumDokumenta", MySqlDbType.DateTime, 0, "DatumDokumenta");
                updatePovracaj.Parameters.Add("?MySqlDatumValute", MySqlDbType.DateTime, 0, "DatumValute");
                updatePovracaj.Parameters.Add("?MySqlDatumPrometaDobara", MySqlDbType.DateTime, 0, "DatumPrometaDobara");
                updatePovracaj.Parameters.Add("?BrojDokumenta", MySqlDbType.VarChar, 30, "BrojDokumenta");
                updatePovracaj.Parameters.Add("?idPoslovniPartner", MySqlDbType.UInt32, 4, "idPoslovniPartner");
                updatePovracaj.Parameters.Add("?DatumDokumenta", MySqlDbType.Date, 10, "DatumDokumenta");
                updatePovracaj.Parameters.Add("?DatumValute", MySqlDbType.Date, 10, "DatumValute");
                updatePovracaj.Parameters.Add("?BrojKalkulacijeFakture", MySqlDbType.VarChar, 12, "BrojKalkulacijeFakture");
                updatePovracaj.Parameters.Add("?idZaglavlje", MySqlDbType.UInt32, 4, "idZaglavlje");
                updatePovracaj.Parameters.Add("?Iznos", MySqlDbType.Decimal, 20, "Iznos");
                updatePovracaj.Parameters.Add("?Status", MySqlDbType.Bit, 1, "Status");
                deletePovracaj = new MySqlCommand("", conn);
                deletePovracaj.CommandText = "DELETE FROM zaglavlje\r\n                                          WHERE idZaglavlje=?idZaglavlje"
                ;
                // Headers are deleted by idZaglavlje alone.
                deletePovracaj.Parameters.Add("?idZaglavlje", MySqlDbType.UInt32, 4, "idZaglavlje");

                AdapterPovracaja.UpdateCommand = updatePovracaj;
                AdapterPovracaja.DeleteCommand=deletePovracaj;
                AdapterPovracaja.InsertCommand = insertPovracaj;
                TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera = true;

                // The combo box lists partners by Naziv, and its current row is the one
                // SnimiPovracaj checks for an empty name.
                comboBox1.DataSource = PovezivanjePoslovnihPartnera;
                comboBox1.DisplayMember = "Naziv";

                //attachovanje neophodnih eventova
                PovezivanjePovracaja.PositionChanged += new EventHandler(PovezivanjeUlaznihFaktura_PositionChanged);


                // Handlers are attached only after all tables, bindings and commands exist, so
                // loading does not fire them.
                PovezivanjePoslovnihPartnera.PositionChanged += new EventHandler(PovezivanjePoslovnihPartnera_PositionChanged);
                
                TabelaPovracaja.ColumnChanged += new DataColumnChangeEventHandler(TabelaUlaznihFaktura_ColumnChanged);
                
                dataGridView2.Select();
                
                // The current user's rights are read once and kept in Prava.
                Privilegije PrivilegijeZaProzor = new Privilegije(Program.ConnectionString, Program.Korisnik);
                this.Prava = PrivilegijeZaProzor.IscitajPrava();

                // The window's saved position and state are read under the key
                // "KalkulacijaUlazRobe", and the resulting WindowState is kept in PrethodnoStanje.
                pozicija = new PozicioniranjeProzora(Program.ImeRadnogPrograma, "KalkulacijaUlazRobe");
                pozicija.ProcitajStanjeProzora(this);
                PrethodnoStanje = this.WindowState;
                
                dataGridView1.LostFocus += new EventHandler(dataGridView1_LostFocus);
                this.Text = "Povracaj dobavljacu    " + Program.ImeMagacina;

                // When the window was opened to show a specific document, it jumps to that
                // document and item before being shown.
                if (TrebaPronaciOdredjenuKalkulaciju == true)
                {
                    PronadjiOdredjenuKalkulaciju(IDKalkulacije, IDRobe);
                }
                Show();
                Cursor = Cursors.Default;
            }

            // Runs in design mode too, lowering the flag only after every handler has been
            // attached.
            TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera = false;
            dataGridView1.Select();
            dataGridView1.Focus();
        }

    }

    


}
