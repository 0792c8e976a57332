/*
 * Moves the rows of an incoming DataTable into a newly created header record in a chosen warehouse
 * database, while a progress form is shown. Azuriraj packs the table, connection string, warehouse
 * id and date into an object array, starts the background worker and shows the form modally.
 * DoWork asks LDPU.NovoZaglavlje for a header id and, when that id is positive, Uradi does the
 * work. Uradi loads PDV, Roba and the header's Stavke inside one MySQL transaction, merges each
 * incoming row into Stavke, writes them, recomputes the header total and commits; it rolls back on
 * cancellation or error. IDZaglavlje is shared by the worker, RunWorkerCompleted and the caller,
 * which receives it as the result.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using RMPCSharpMySql.NorrevexUtil;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql.Ugostitelj
{
	public partial class LDPU : Form
	{
        public class Azuriranje : Napredak_procesa
        {
            /// <summary>
            /// -1 means no header was created. RunWorkerCompleted reads any negative value as a day
            /// whose changes are locked. 0 means the items were not written.
            /// </summary>
            private int IDZaglavlje = -1;

            /// <summary>
            /// Only sets the form caption; the overloads below chain to it, so every instance shows
            /// the same title.
            /// </summary>
            public Azuriranje()
                : base()
            {
                this.NatpisOkvira = "Prenos porudžbenice u ugostitelj...";
            }

            /// <summary>
            /// Prompts for firm and warehouse with warehouse type 3 before starting, so
            /// constructing the form runs the whole transfer.
            /// </summary>
            public Azuriranje(DataTable dodatiStavke, DateTime datum)
                : this()
            {
                this.Azuriraj(dodatiStavke, 3, datum);
            }

            /// <summary>
            /// Skips the prompt; the caller supplies the connection string and warehouse id
            /// directly.
            /// </summary>
            public Azuriranje(DataTable dodatiStavke, string connectionString, uint IDMagacin, DateTime datum)
                : this()
            {
                this.Azuriraj(dodatiStavke, connectionString, IDMagacin, datum);
            }

            /// <summary>
            /// DoWork and Uradi read the array by index in this order (table, connection string,
            /// warehouse id, date), so the order must not change. ShowDialog blocks until the form
            /// closes, and by then the worker has set IDZaglavlje. If the form is already visible,
            /// the method returns without waiting and yields the value current at that moment.
            /// </summary>
            public int Azuriraj(DataTable dodatiStavke, string connectionString, uint IDMagacin, DateTime datum)
            {
                this.procesJeZapocet();
                this.napredakBackgroundWorker.RunWorkerAsync(new object[] { dodatiStavke, connectionString, IDMagacin, datum });
                if (!Visible)
                    this.ShowDialog();

                return this.IDZaglavlje;
            }

            /// <summary>
            /// Returns -1 and closes this form when the selection dialog is not confirmed with OK.
            /// Otherwise it passes the chosen connection string and warehouse id to the other
            /// overload.
            /// </summary>
            public int Azuriraj(DataTable dodatiStavke, int tipMagacina, DateTime datum)
            {
                string conn = string.Empty;
                uint idMagacin = 0;

                Izbor_firme_i_magacina iz = new Izbor_firme_i_magacina();
                iz.TipMagacina = tipMagacina;
                if (!iz.ShowDialog().Equals(DialogResult.OK))
                {
                    iz.Dispose();
                    this.Close();
                    return -1;
                }
                conn = iz.ConnectionString;
                idMagacin = iz.IDMagacina;
                iz.Dispose();

                return this.Azuriraj(dodatiStavke, conn, idMagacin, datum);
            }



            /// <summary>
            /// A negative header id means NovoZaglavlje refused the day; e.Result then holds the
            /// date set in DoWork, which goes into the message. A zero id without cancellation
            /// means Uradi caught an error. In both cases the form is kept open so the message can
            /// still be read. A cancelled run also leaves 0 but skips both branches, so the form
            /// closes as usual.
            /// </summary>
            protected override void napredakBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
            {
                if (this.IDZaglavlje < 0)
                {
                    this.PoZavrsetkuZatvoriFormu = false;
                    this.NaglasenNatpisNapretka = string.Format("Ne može se preneti za dan {0:dd.MM.yyyy.}, jer je promena zaključana!", Convert.ToDateTime(e.Result));
                }
                else if (this.IDZaglavlje == 0 && !e.Cancelled)
                    this.PoZavrsetkuZatvoriFormu = false;
                    

                base.napredakBackgroundWorker_RunWorkerCompleted(sender, e);
            }

            /// <summary>
            /// A fresh LDPU instance is created only to call NovoZaglavlje with the date, the flag
            /// true, the warehouse id and the connection string. A zero or negative result skips
            /// the transfer and leaves the date as the result for the completion message.
            /// </summary>
            protected override void napredakBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
            {
                object[] data = e.Argument as object[];

                LDPU ugostitelj = new LDPU();
                this.IDZaglavlje = ugostitelj.NovoZaglavlje(Convert.ToDateTime(data[3]), true, Convert.ToUInt32(data[2]), data[1].ToString());

                if (this.IDZaglavlje > 0)
                    this.Uradi(ref e, this.IDZaglavlje);
                else
                    e.Result = Convert.ToDateTime(data[3]);
            }

            /// <summary>
            /// Progress is split into operacija = 4 stages of ukupno = 100 percent. trenutno is
            /// raised at each stage, so the reported values are 25, 50, 75 and finally 100. Every
            /// cancellation check throws OperationCanceledException with the prekidanje text, so
            /// the catch block can tell it apart from a real error.
            /// </summary>
            private void Uradi(ref DoWorkEventArgs e, int IDZaglavlje)
            {
                string prekidanje = "PREKINI";
                int ukupno = 100;
                int operacija = 4;
                int trenutno = 0;
                this.napredakBackgroundWorker.ReportProgress(0, "U toku je priprema za učitavanje podataka...");

                DataTable dodati = (DataTable)((object[])e.Argument)[0];
                string connectionString = (string)((object[])e.Argument)[1];
                uint IDMagacin = (uint)((object[])e.Argument)[2];

                DateTime datumPrometa = Convert.ToDateTime(((object[])e.Argument)[3]);
                // The new tax column is used only when the business year equals the year of the
                // PDV_Novi_procenat_1 setting and the transaction date is on or after that
                // setting's date. A date one day earlier, or any date in another business year,
                // uses "Procenat".
                string kolonaPoreskeStope =
                    Program.GodinaPoslovanja.Equals(Properties.Settings.Default.PDV_Novi_procenat_1.Year) && datumPrometa >= Properties.Settings.Default.PDV_Novi_procenat_1.Date ?
                    "Novi procenat 1" : "Procenat";
                // Keeps the date as the worker result on this path too, matching what DoWork sets
                // when no header is created.
                e.Result = datumPrometa;

                DataTable administracija;
                DataSet tabeleBroker = new DataSet("MySQL");
                MySqlTransaction mySQLTransakcija = null;
                MySqlConnection mySQLKonekcija = new MySqlConnection(connectionString);

                #region try
                try
                {
                    #region Prvi deo
                    #region Prekid kroz prvi procenat
                    // The assignment stores the pending cancellation in e.Cancel and tests it in
                    // one step. The transaction is still null here, so no rollback happens.
                    if (e.Cancel = this.napredakBackgroundWorker.CancellationPending)
                    {
                        this.napredakBackgroundWorker.ReportProgress(Convert.ToInt32(trenutno / operacija * ukupno), "Proces je prekinut");
                        if (mySQLKonekcija.State.Equals(ConnectionState.Closed)) //još uvek nema potrebe
                            mySQLKonekcija.Open();
                        if (mySQLTransakcija != null)
                            mySQLTransakcija.Rollback();
                        throw new OperationCanceledException(prekidanje);
                    }
                    #endregion

                    this.napredakBackgroundWorker.ReportProgress(Convert.ToInt32(ukupno * ++trenutno / operacija), "U toku je priprema za učitavanje podataka...");

                    #region Inicijalizacija
                    
                    #region Otvaranje konekcije i transakcije
                    if (mySQLKonekcija.State.Equals(ConnectionState.Closed))
                        mySQLKonekcija.Open();

                    // Later Fill calls open and close the connection themselves through
                    // mySQLTransakcija.Connection. Every Commit or Rollback below first reopens
                    // the connection when it is closed.
                    mySQLTransakcija = mySQLKonekcija.BeginTransaction(); //na stranu servera
                    mySQLKonekcija.Close(); // samo na stranu klijenta 
                    #endregion Otvaranje konekcije i transakcije

                    #region Administracija
                    #region Prekid
                    if (e.Cancel = this.napredakBackgroundWorker.CancellationPending)
                    {
                        this.napredakBackgroundWorker.ReportProgress(Convert.ToInt32(trenutno / operacija * ukupno), "Proces je prekinut");
                        if (mySQLKonekcija.State.Equals(ConnectionState.Closed)) //još uvek nema potrebe
                            mySQLKonekcija.Open();
                        mySQLTransakcija.Rollback();
                        throw new OperationCanceledException(prekidanje);
                    }
                    #endregion

                    #region PDV
                    this.napredakBackgroundWorker.ReportProgress(-1, "U toku je priprema RMP podataka (PDV)...");
                    administracija = new DataTable("PDV");
                    MySqlDataAdapter PDVMySQLAdapter = new MySqlDataAdapter(new MySqlCommand("SELECT * FROM PDV;", mySQLTransakcija.Connection, mySQLTransakcija));
                    PDVMySQLAdapter.Fill(administracija);
                    MySqlCommandBuilder PDVMySQLKomande = new MySqlCommandBuilder(PDVMySQLAdapter);
                    // The insert command is cloned from the builder and extended with
                    // LAST_INSERT_ID. With FirstReturnedRecord, a row inserted through the adapter
                    // gets its generated id written back. Roba and Stavke use the same pattern.
                    MySqlCommand PDVMySQLKomanda = (MySqlCommand)PDVMySQLKomande.GetInsertCommand().Clone();
                    PDVMySQLKomanda.CommandText += ";SELECT LAST_INSERT_ID() AS `idPDV`;";
                    PDVMySQLKomanda.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;
                    PDVMySQLAdapter.InsertCommand = PDVMySQLKomanda;
                    tabeleBroker.Tables.Add(administracija);
                    #endregion PDV
                    
                    #region Prekid
                    if (e.Cancel = this.napredakBackgroundWorker.CancellationPending)
                    {
                        this.napredakBackgroundWorker.ReportProgress(Convert.ToInt32(trenutno / operacija * ukupno), "Proces je prekinut");
                        if (mySQLKonekcija.State.Equals(ConnectionState.Closed)) //još uvek nema potrebe
                            mySQLKonekcija.Open();
                        mySQLTransakcija.Rollback();
                        throw new OperationCanceledException(prekidanje);
                    }
                    #endregion

                    #region Roba
                    this.napredakBackgroundWorker.ReportProgress(-1, "U toku je priprema RMP podataka (Roba)...");


                    administracija = new DataTable("Roba");
                    // Only goods of the selected warehouse are loaded. Usluga is true when
                    // idTipRobe is 4; a null type is treated as 1 and so gives false.
                    MySqlDataAdapter RobaMySQLAdapter = new MySqlDataAdapter(new MySqlCommand(String.Format("SELECT idRoba, idPDV, idJedinicaMere, SifraRobe, NazivRobe, KolicinaNaZalihi, ProdajnaCena, coalesce(idTipRobe, 1) = 4 as Usluga, Magacin, MaloprodajnaCena, StaraSifra, idTipRobe, idPoslovniPartner, KataloskiBroj, MinimalnaKolicina, MaksimalnaKolicina FROM Roba WHERE Magacin = {0};", IDMagacin), mySQLTransakcija.Connection, mySQLTransakcija));
                    RobaMySQLAdapter.Fill(administracija);
                    MySqlCommandBuilder RobaMySQLKomande = new MySqlCommandBuilder(RobaMySQLAdapter);
                    MySqlCommand RobaMySQLKomanda = (MySqlCommand)RobaMySQLKomande.GetInsertCommand().Clone(); ;
                    RobaMySQLKomanda.CommandText += ";SELECT LAST_INSERT_ID() AS `idRoba`;";
                    RobaMySQLKomanda.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;
                    RobaMySQLAdapter.InsertCommand = RobaMySQLKomanda;
                    tabeleBroker.Tables.Add(administracija);
                    #endregion Roba
                    
                    #region Prekid
                    if (e.Cancel = this.napredakBackgroundWorker.CancellationPending)
                    {
                        this.napredakBackgroundWorker.ReportProgress(Convert.ToInt32(trenutno / operacija * ukupno), "Proces je prekinut");
                        if (mySQLKonekcija.State.Equals(ConnectionState.Closed)) //još uvek nema potrebe
                            mySQLKonekcija.Open();
                        mySQLTransakcija.Rollback();
                        throw new OperationCanceledException(prekidanje);
                    }
                    #endregion

                    #region Stavke
                    this.napredakBackgroundWorker.ReportProgress(-1, "U toku je priprema RMP podataka (Stavke)...");

                    administracija = new DataTable("Stavke");
                    // Loads the rows already stored under the new header, so incoming items can be
                    // merged with them instead of being duplicated.
                    MySqlDataAdapter stavkeMySQLAdapter = new MySqlDataAdapter(new MySqlCommand(string.Format("SELECT s.idStavke, s.idZaglavlje, s.idRoba, s.idRoba2, s.Kolicina, s.NabavnaCena, s.ProdajnaCena, s.ZavisniTroskovi, s.CenaSaRabatom, s.ProdajnaVrednost, s.IznosPDV, s.ProdajnaVrednostBezPDV, s.NabavnaVrednost, s.NabavniIznosPDV, s.NabavnaVrednostBezPDV, s.idZaglavlje2, s.idZaglavlje3 FROM Stavke s JOIN Zaglavlje z USING(idZaglavlje) WHERE z.idZaglavlje = {0};", this.IDZaglavlje),
                        mySQLTransakcija.Connection, mySQLTransakcija));
                    stavkeMySQLAdapter.Fill(administracija);
                    MySqlCommandBuilder stavkeMySQLKomande = new MySqlCommandBuilder(stavkeMySQLAdapter);
                    MySqlCommand stavkeMySQLKomanda = (MySqlCommand)stavkeMySQLKomande.GetInsertCommand().Clone(); ;
                    stavkeMySQLKomanda.CommandText += ";SELECT LAST_INSERT_ID() AS `idStavke`;";
                    stavkeMySQLKomanda.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;
                    stavkeMySQLAdapter.InsertCommand = stavkeMySQLKomanda;
                    tabeleBroker.Tables.Add(administracija);
                    #endregion Stavke
                    
                    // These BindingSources give Filter, Find and Position over the loaded tables
                    // for the merge loop below.
                    BindingSource lokalnetabelaStavke = new BindingSource();
                    BindingSource lokalnetabelaRoba = new BindingSource();
                    BindingSource lokalnetabelaPDV = new BindingSource();
                    lokalnetabelaStavke.DataSource = tabeleBroker.Tables["Stavke"];
                    lokalnetabelaRoba.DataSource = tabeleBroker.Tables["Roba"];
                    lokalnetabelaPDV.DataSource = tabeleBroker.Tables["PDV"];

                    #region Prekid
                    if (e.Cancel = this.napredakBackgroundWorker.CancellationPending)
                    {
                        this.napredakBackgroundWorker.ReportProgress(Convert.ToInt32(trenutno / operacija * ukupno), "Proces je prekinut");
                        if (mySQLKonekcija.State.Equals(ConnectionState.Closed)) //još uvek nema potrebe
                            mySQLKonekcija.Open();
                        mySQLTransakcija.Rollback();
                        throw new OperationCanceledException(prekidanje);
                    }
                    #endregion

                    this.napredakBackgroundWorker.ReportProgress(Convert.ToInt32(ukupno * ++trenutno / operacija), "U toku je učitavanje prosleđenih podataka...");
                    //ovde se daje ime tabeli za nove neslagane preostale artikle koji se mogu dodati i bez da se prethodno kreiraju
                    dodati.TableName = "Stavke";

                    #endregion Administracija
                    #endregion Inicijalizacija

                    #endregion Prvi deo

                    #region Drugi deo
                    #region Prekid
                    if (e.Cancel = this.napredakBackgroundWorker.CancellationPending)
                    {
                        this.napredakBackgroundWorker.ReportProgress(Convert.ToInt32(trenutno / operacija * ukupno), "Proces je prekinut");
                        if (mySQLKonekcija.State.Equals(ConnectionState.Closed)) //još uvek nema potrebe
                            mySQLKonekcija.Open();
                        mySQLTransakcija.Rollback();
                        throw new OperationCanceledException(prekidanje);
                    }
                    #endregion


                    this.napredakBackgroundWorker.ReportProgress(-1, "U toku je priprema ažuriranja podataka...");

                    #region Ažuriranje tabele Stavke
                    // Wraps the incoming rows so they can be read by index as DataRowView.
                    BindingSource tabelaStavkeUdaljena = new BindingSource(dodati, string.Empty);
                    
                    #region Dialozi
                    DataRowView red = null;

                    Pitanje_sa_cekiranjem pitanjeUvecanjeKolicine = new Pitanje_sa_cekiranjem();
                    pitanjeUvecanjeKolicine.NaslovProzora = "Artikal već postoji...";
                    pitanjeUvecanjeKolicine.Stikliran = false;
                    pitanjeUvecanjeKolicine.NatpisOK = "&Da";
                    pitanjeUvecanjeKolicine.NatpisCancel = "&Ne";
                    pitanjeUvecanjeKolicine.NaptisStikliranja = "Primeni isto na sve artikle";
                    #endregion Dialozi

                    #region Popunjavanje lokalne tabele stavkama
                    // Incoming rows are matched on idRoba = Mapiranje and ProdajnaCena = Cena. For
                    // example, two incoming rows for item 12 at price 150 with quantities 2 and 3
                    // first yield one new row with Kolicina 2. On the second pass the filter finds
                    // that row and raises it to 5. The same item at a different price gets its own
                    // row.
                    for (int j = 0; j < tabelaStavkeUdaljena.Count; ++j)
                    {
                        #region Prekid kroz prvi procenat
                        if (e.Cancel = this.napredakBackgroundWorker.CancellationPending)
                        {
                            this.napredakBackgroundWorker.ReportProgress(Convert.ToInt32(trenutno / operacija * ukupno), "Proces je prekinut");
                            if (mySQLKonekcija.State.Equals(ConnectionState.Closed)) //još uvek nema potrebe
                                mySQLKonekcija.Open();
                            mySQLTransakcija.Rollback();
                            throw new OperationCanceledException(prekidanje);
                        }
                        #endregion


                        // With trenutno = 2 and row 5 of 10, this is 100 × 2.5 / 4 = 62.5, which
                        // Convert.ToInt32 rounds to 62.
                        this.napredakBackgroundWorker.ReportProgress(Convert.ToInt32(ukupno * (trenutno + (1.0m * j / tabelaStavkeUdaljena.Count)) / operacija), "U toku je učitavanje stavki...");
                        
                        red = (DataRowView)tabelaStavkeUdaljena[j];
                        lokalnetabelaStavke.Filter = string.Format(NorrevexUtil.Program.FormatiranjeURMP, "idRoba = {0} and ProdajnaCena = {1}",
                            red["Mapiranje"],
                            red["Cena"]);
                        if (lokalnetabelaStavke.Count.Equals(0))
                        {
                            // Relies on the mapped id existing among this warehouse's Roba rows,
                            // and on its idPDV existing in PDV, because Current is read from these
                            // positions.
                            lokalnetabelaRoba.Position = lokalnetabelaRoba.Find("idRoba", Convert.ToInt32(red["Mapiranje"]));
                            lokalnetabelaPDV.Position = lokalnetabelaPDV.Find("idPDV", Convert.ToInt32(((DataRowView)lokalnetabelaRoba.Current)["idPDV"]));
                            // A rate of 20 in the chosen column gives stopa = 1.20.
                            decimal stopa = 1.0m + (Convert.ToDecimal(((DataRowView)lokalnetabelaPDV.Current)[kolonaPoreskeStope]) / 100m);
                            // Values follow the column order of the Stavke SELECT. idStavke is
                            // null so the database assigns it, and idRoba and idRoba2 both get
                            // Mapiranje. NabavnaCena takes the item's ProdajnaCena, while
                            // ProdajnaCena and CenaSaRabatom take Cena. The computed amounts are
                            // zero, and idZaglavlje2 and idZaglavlje3 are 0.
                            tabeleBroker.Tables["Stavke"].Rows.Add(new object[]{null, IDZaglavlje, red["Mapiranje"], red["Mapiranje"], red["Količina"],
                                Convert.ToDecimal(((DataRowView)lokalnetabelaRoba.Current)["ProdajnaCena"]), red["Cena"], 0.00m, red["Cena"], 0.00m, 0.00m, 
                                0.00m, 0.00m, 0.00m, 0.00m, 0, 0});
                        }
                        else
                            ((DataRowView)lokalnetabelaStavke[0])["Kolicina"] = Convert.ToDecimal(((DataRowView)lokalnetabelaStavke[0])["Kolicina"]) + Convert.ToDecimal(red["Količina"]);
                        
                        // Commits any pending edit on the current row before the filter changes in
                        // the next pass.
                        lokalnetabelaStavke.EndEdit();
                    }
                    #endregion Popunjavanje lokalne tabele stavkama
                    
                    #region Prekid
                    if (e.Cancel = this.napredakBackgroundWorker.CancellationPending)
                    {
                        this.napredakBackgroundWorker.ReportProgress(Convert.ToInt32(trenutno / operacija * ukupno), "Proces je prekinut");
                        if (mySQLKonekcija.State.Equals(ConnectionState.Closed)) //još uvek nema potrebe
                            mySQLKonekcija.Open();
                        mySQLTransakcija.Rollback();
                        throw new OperationCanceledException(prekidanje);
                    }
                    #endregion

                    this.napredakBackgroundWorker.ReportProgress(Convert.ToInt32(ukupno * ++trenutno / operacija), "U toku je zapisivanje izmene u bazu (može da potraje)...");
                    // Sends added rows as inserts and changed quantities as updates, all inside
                    // the transaction.
                    stavkeMySQLAdapter.Update(tabeleBroker.Tables["Stavke"]);
                    #endregion Ažuriranje tabele Stavke
                    #endregion Drugi deo

                    #region Treći deo
                    #region Prekid
                    if (e.Cancel = this.napredakBackgroundWorker.CancellationPending)
                    {
                        this.napredakBackgroundWorker.ReportProgress(Convert.ToInt32(trenutno / operacija * ukupno), "Proces je prekinut");
                        if (mySQLKonekcija.State.Equals(ConnectionState.Closed)) //još uvek nema potrebe
                            mySQLKonekcija.Open();
                        mySQLTransakcija.Rollback();
                        throw new OperationCanceledException(prekidanje);
                    }
                    #endregion // Prekid

                    this.napredakBackgroundWorker.ReportProgress(Convert.ToInt32(ukupno * ++trenutno / operacija), "U toku je raspremanje...");
                    #region Ažuriranje zaglavlja
                    // With ispis false, the command only sets Iznos and leaves Status and stock
                    // quantities untouched.
                    string komanda = string.Empty;
                    bool ispis = false;
                    
                    // Iznos becomes the sum of Kolicina × ProdajnaCena over the header's items;
                    // for example, 5 × 150 + 2 × 80 = 910.
                    komanda += string.Format("UPDATE Zaglavlje z SET z.Iznos = (SELECT SUM(s.Kolicina * s.ProdajnaCena) FROM Stavke s WHERE s.idZaglavlje = {0} GROUP BY s.idZaglavlje){1} WHERE z.idZaglavlje = {0};",
                            this.IDZaglavlje, ispis ? ", z.`Status` = 1" : string.Empty);
                    if (ispis)
                        komanda += Program.KolicinaNaZalihamaUpdate + ";";
                    #endregion

                    #region Popunjavanje i brisanje ala RMP
                    if (!string.IsNullOrEmpty(komanda))
                    {
                        // The Stavke adapter's select command is already bound to the transaction,
                        // so the update runs through Fill into a throwaway table.
                        stavkeMySQLAdapter.SelectCommand.CommandText = komanda;
                        stavkeMySQLAdapter.Fill(new DataTable());
                    }
                    #endregion

                    #region Zatvaranje
                    // Reopens the connection closed by the last Fill so that Commit can run.
                    if (mySQLKonekcija.State.Equals(ConnectionState.Closed)) //još uvek nema potrebe
                        mySQLKonekcija.Open();
                    mySQLTransakcija.Commit();

                    this.napredakBackgroundWorker.ReportProgress(ukupno, "Proces je završen");
                    #endregion Zatvaranje
                    #endregion Treći deo

                }
                #endregion finish try
                catch (Exception greska)
                {
                    // dodao u slučaju gašenja MySql servera tokom konekcije program se gasi
                    #region Obaveštavanje o grešci
                    if (mySQLTransakcija != null)
                        try
                        {
                            // Rollback is attempted even on a broken connection. Any failure there
                            // is swallowed, so the original error is still reported.
                            if (mySQLKonekcija.State.Equals(ConnectionState.Closed)) //još uvek nema potrebe
                                mySQLKonekcija.Open();
                            mySQLTransakcija.Rollback();
                        }
                        catch { }
                    // Marks the run as not written, even for a cancellation; RunWorkerCompleted
                    // uses e.Cancelled to tell the two cases apart.
                    this.IDZaglavlje = 0;
                    // A cancellation carries the prekidanje message and was already reported as
                    // "Proces je prekinut", so only other errors get a progress message.
                    if (!greska.Message.Equals(prekidanje))
                        this.napredakBackgroundWorker.ReportProgress(Convert.ToInt32(trenutno / operacija * ukupno),
                                string.Format("Greška... ({0})", greska.Message));
                    #endregion
                }
                #region finish finally
                finally
                {
                    // Closes the connection whatever happened, including after the throw from a
                    // cancellation check.
                    if (!mySQLKonekcija.State.Equals(ConnectionState.Closed))
                        mySQLKonekcija.Close();
                }
                #endregion

            }

        }
    }
}
