/*
 * Imports sales from an HCP cash register backup into the MySQL database. The work runs on a
 * BackgroundWorker inside one MySQL transaction. The OK button either starts an import or cancels
 * one. Ucitaj decompresses the chosen file and loads MySQL reference tables, existing documents
 * and the SQLite sales data into two DataSets. It then fills each HCP row's in-memory Mapiranje
 * column with the id of the matching MySQL row, inserting a row where none matches. deoSaKupcima
 * and ubaciStavke build headers and items from those mappings, so the matching steps must run
 * first. A cancellation rolls back and ends through an exception carrying porukaPrekida.
 */
using System;
using System.Windows.Forms;

using MySql.Data.MySqlClient;

namespace RMPCSharpMySql.Servisi
{
    public partial class Importovanje_iz_HCP_a : Form
    {
        /// <summary>
        /// Builds the designer controls; the file dialog's starting folder is set later, in the
        /// Load handler, not here.
        /// </summary>
        public Importovanje_iz_HCP_a()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts the open dialog in the user's Personal (documents) folder. The designer's default
        /// file name and its first filter pattern then narrow the list to backup files named like
        /// "Rezervna kopija*.hcp".
        /// </summary>
        private void Importovanje_iz_HCP_a_Load(object sender, EventArgs e)
        {
            openFileDialogOtvaranje.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        /// <summary>
        /// Refuses to close while the worker runs, so the form, its controls and the worker outlive
        /// the import. To leave during a run, the user must press the OK button, which then reads
        /// Prekini, and wait for completion. procesJeZapocet also disables the designer's Cancel
        /// button for the duration of the run.
        /// </summary>
        private void Importovanje_iz_HCP_a_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = backgroundWorkerUcitavanje.IsBusy;
        }

        /// <summary>
        /// Runs on the worker thread. e.Argument is the file name that buttonOK_Click passed to
        /// RunWorkerAsync. Ucitaj handles exceptions from its main body itself, so those exceptions
        /// do not reach RunWorkerCompleted through e.Error.
        /// </summary>
        private void backgroundWorkerUcitavanje_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            Ucitaj(e.Argument.ToString(), ref e);
        }

        /// <summary>
        /// Runs on the UI thread for each ReportProgress call made by Ucitaj. UserState must not be
        /// null, because ToString is called on it; every call in this form passes a message string.
        /// A negative percentage would change only the text and leave the bar where it is.
        /// </summary>
        private void backgroundWorkerUcitavanje_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            labelNapredak.Text = e.UserState.ToString();
            if(e.ProgressPercentage >= 0)
            {
                progressBar1.Value = e.ProgressPercentage;
            }
        }

        /// <summary>
        /// By this point Ucitaj has already reported whether the import committed, failed or was
        /// cancelled. Completion therefore only restores the buttons and flashes the window. The
        /// progress bar and its label stay visible and keep showing the last message.
        /// </summary>
        private void backgroundWorkerUcitavanje_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            procesJeZavrsen();
        }

        /// <summary>
        /// Shows the status label exactly while the bar is shown. The bar starts hidden, and
        /// procesJeZapocet makes it visible, so text written to labelNapredak before the first run
        /// stays hidden.
        /// </summary>
        private void progressBar1_VisibleChanged(object sender, EventArgs e)
        {
            labelNapredak.Visible = ((ProgressBar)sender).Visible;
        }

        /// <summary>
        /// One button serves two roles. While the worker is busy it requests cancellation;
        /// otherwise it asks for a file and starts the import. It is disabled first so that a
        /// second click cannot arrive before the state has changed.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            buttonOK.Enabled = false;
            // Cancellation is cooperative: CancelAsync only sets CancellationPending, which Ucitaj
            // polls between its steps. The button stays disabled until procesJeZavrsen re-enables
            // it from RunWorkerCompleted.
            if(backgroundWorkerUcitavanje.IsBusy)
            {
                backgroundWorkerUcitavanje.CancelAsync();
                return;
            }

            // RunWorkerAsync returns at once, so procesJeZapocet runs while the worker is already
            // busy. No ProgressChanged handler can run before this click handler returns, because
            // those handlers are posted to the UI thread.
            if(openFileDialogOtvaranje.ShowDialog().Equals(DialogResult.OK))
            {
                backgroundWorkerUcitavanje.RunWorkerAsync(openFileDialogOtvaranje.FileName);
                procesJeZapocet();
            }
            else
            {
                // This text is visible only if an earlier run made the progress bar visible,
                // because the label's visibility follows the bar.
                labelNapredak.Text = "Prekinut je izbor datoteke.";
                procesJeZavrsen();
            }
        }

        #region Funkcije

        /// <summary>
        /// Returns the form to the idle state: the OK button reads Uradi and starts a new import
        /// again, and the close button works again. It then calls NorrevexUtil.FlashWindow.Flash on
        /// this form.
        /// </summary>
        private void procesJeZavrsen()
        {
            buttonOK.Text = "&Uradi";
            buttonOK.Enabled = true;
            buttonCancel.Enabled = true;
            NorrevexUtil.FlashWindow.Flash(this);
        }

        /// <summary>
        /// Switches the form to the running state. The close button is disabled, and FormClosing
        /// refuses to close as well. The bar restarts at 0 and is shown, which also shows
        /// labelNapredak. The OK button is re-enabled as Prekini, so the next click cancels.
        /// </summary>
        private void procesJeZapocet()
        {
            buttonCancel.Enabled = false;
            progressBar1.Value = 0;
            progressBar1.Visible = true;
            buttonOK.Text = "&Prekini";
            buttonOK.Enabled = true;            
        }

        /// <summary>
        /// Performs the whole import on the worker thread inside one MySQL transaction. Progress is
        /// counted in eight stages, and each ++trenutniBrojKoraka report gives 100 * stage / 8 in
        /// integer arithmetic: stage 3 reports 300 / 8 = 37 and stage 8 reports 100. Every
        /// cancellation check opens the connection if needed, rolls back and throws an exception
        /// whose message is porukaPrekida. The finally block always closes the connection and
        /// deletes the decompressed file.
        /// </summary>
        private void Ucitaj(String datoteka, ref System.ComponentModel.DoWorkEventArgs e)
        {
            // The catch block compares ex.Message against this text to tell a cancellation from an
            // error. Any other failure whose message happened to equal it would also end without
            // an error box.
            String porukaPrekida = "PREKINI";
            int maksimalniBrojNapretka = 100;
            // Must equal the number of ++trenutniBrojKoraka reports in the method. There are
            // eight, so the last one reaches exactly 100.
            int ukupanBrojKoraka = 8;
            int trenutniBrojKoraka = 0;

            // The first report uses 0 and the same text as stage 1, so the bar starts empty while
            // the backup file is being decompressed.
            backgroundWorkerUcitavanje.ReportProgress(0, "U toku je priprema za učitavanje podataka...");

            // trans stays null until BeginTransaction succeeds. This lets the catch block skip the
            // rollback when opening the connection or decompressing fails.
            MySqlTransaction trans = null;
            // A new connection is created for each import. It is owned here and closed in the
            // finally block.
            MySqlConnection MySQLConn = new MySqlConnection(Program.ConnectionString);
            System.Data.ConnectionState state;

            try
            {
                // datoteka is reassigned to the path returned by the decompression. The SQLite
                // connection opens that path, and the finally block deletes whatever path datoteka
                // holds at that moment: nothing while the decompression fails, so the chosen file
                // stays.
                datoteka = null;
                // The archive path is read from e.Argument rather than from the datoteka
                // parameter. The returned path is what SQLitebuilder.DataSource uses at stage 3.
                datoteka = NorrevexUtil.FunkcijeBaze.KompresijaDatoteke.CitanjeIDekompresijaZIPa(e.Argument.ToString());
              
                // Stage 1 of 8: 100 * 1 / 8 = 12 in integer arithmetic.
                backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(maksimalniBrojNapretka * (++trenutniBrojKoraka) / ukupanBrojKoraka), "U toku je priprema za učitavanje podataka...");

                #region SQLite                

                // The SQLite objects are created now but connected only at stage 3. The adapter
                // starts with an empty command text, which each later query replaces before its
                // Fill.
                System.Data.SQLite.SQLiteConnectionStringBuilder SQLitebuilder = new System.Data.SQLite.SQLiteConnectionStringBuilder();
                System.Data.SQLite.SQLiteConnection SQLiteConn = new System.Data.SQLite.SQLiteConnection();
                System.Data.SQLite.SQLiteDataAdapter SQLiteAdapter = new System.Data.SQLite.SQLiteDataAdapter(String.Empty, SQLiteConn);
                // Holds one DataTable per HCP query. The BindingSources later fetch these tables
                // by their exact names, such as "Poreske stope", so renaming a table here also
                // means renaming its lookup.
                System.Data.DataSet dsSQLite = new System.Data.DataSet("HCP");

                // dataRow is reused as the current match in every lookup below. It is also passed
                // by ref to deoSaKupcima, which overwrites it.
                System.Data.DataRowView dataRow = null;

                #endregion

                #region MySQL

                // The connection was just created, so it is normally Closed here; BeginTransaction
                // needs it open.
                state = MySQLConn.State;
                if (state.Equals(System.Data.ConnectionState.Closed))
                {
                    MySQLConn.Open();
                }
                // Every MySQL command below is created with trans. Inserts made by the adapters'
                // Update calls, numbering calls and the final stock update therefore commit or
                // roll back together.
                trans = MySQLConn.BeginTransaction();

                // Collects the seven MySQL tables. All of them are fetched before the SQLite file
                // is opened, and every later lookup and insert works on these in-memory copies.
                System.Data.DataSet dsMySQL = new System.Data.DataSet("MySQL");

                // This is an assignment, not a comparison: the pending-cancel flag is copied into
                // e.Cancel and tested in one step. The same block follows every step. It reopens
                // the connection if needed so that Rollback can run, then throws with
                // porukaPrekida to leave through the catch block.
                if(e.Cancel = backgroundWorkerUcitavanje.CancellationPending)
                {
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), "Proces je prekinut");
                    state = MySQLConn.State;
                    if(state.Equals(System.Data.ConnectionState.Closed))
                    {
                        MySQLConn.Open();
                    }
                    trans.Rollback();
                    throw new NotImplementedException(porukaPrekida);
                }

                // Stage 2: 100 * 2 / 8 = 25.
                backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(maksimalniBrojNapretka * (++trenutniBrojKoraka) / ukupanBrojKoraka), "U toku je priprema RMP podataka...");

                System.Data.DataTable tabelaMySQL = new System.Data.DataTable("PoslovniPartner");
                // SELECT * loads every partner, so the later lookups by PIB_JMBG and by Naziv can
                // find any existing one. The command runs inside trans.
                MySqlDataAdapter MySQLAdapterPoslovniPartner = new MySqlDataAdapter(new MySqlCommand("SELECT * FROM PoslovniPartner;", trans.Connection, trans));
                // SrediInsertKomandu is called on each adapter with that table's key column name,
                // before the first Fill. The Update calls later in the method write added rows
                // through these same adapters.
                NorrevexUtil.Program.SrediInsertKomandu(ref MySQLAdapterPoslovniPartner, "idPoslovniPartner", true);
                MySQLAdapterPoslovniPartner.Fill(tabelaMySQL);
                dsMySQL.Tables.Add(tabelaMySQL);

                if(e.Cancel = backgroundWorkerUcitavanje.CancellationPending)
                {
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), "Proces je prekinut");
                    state = MySQLConn.State;
                    if(state.Equals(System.Data.ConnectionState.Closed))
                    {
                        MySQLConn.Open();
                    }
                    trans.Rollback();
                    throw new NotImplementedException(porukaPrekida);
                }

                tabelaMySQL = new System.Data.DataTable("Korisnici");
                // Korisnici is read from Norrevex_Schema by name, while the other MySQL queries
                // here name no schema.
                MySqlDataAdapter MySQLAdapterKorisnici = new MySqlDataAdapter(new MySqlCommand("SELECT * FROM Norrevex_Schema.Korisnici;", trans.Connection, trans));
                NorrevexUtil.Program.SrediInsertKomandu(ref MySQLAdapterKorisnici, "idKorisnik", true);
                MySQLAdapterKorisnici.Fill(tabelaMySQL);
                dsMySQL.Tables.Add(tabelaMySQL);

                if(e.Cancel = backgroundWorkerUcitavanje.CancellationPending)
                {
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), "Proces je prekinut");
                    state = MySQLConn.State;
                    if(state.Equals(System.Data.ConnectionState.Closed))
                    {
                        MySQLConn.Open();
                    }
                    trans.Rollback();
                    throw new NotImplementedException(porukaPrekida);
                }

                tabelaMySQL = new System.Data.DataTable("PDV");
                // Every PDV row is loaded, so the rate column chosen later by cPDVProcenatShema
                // can be searched across all rows.
                MySqlDataAdapter MySQLAdapterPDV = new MySqlDataAdapter(new MySqlCommand("SELECT * FROM PDV;", trans.Connection, trans));
                NorrevexUtil.Program.SrediInsertKomandu(ref MySQLAdapterPDV, "idPDV", true);
                MySQLAdapterPDV.Fill(tabelaMySQL);
                dsMySQL.Tables.Add(tabelaMySQL);

                if(e.Cancel = backgroundWorkerUcitavanje.CancellationPending)
                {
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), "Proces je prekinut");
                    state = MySQLConn.State;
                    if(state.Equals(System.Data.ConnectionState.Closed))
                    {
                        MySQLConn.Open();
                    }
                    trans.Rollback();
                    throw new NotImplementedException(porukaPrekida);
                }

                tabelaMySQL = new System.Data.DataTable("JedinicaMere");
                // All units are loaded; the matching step compares their JedinicaMere text with
                // the HCP unit names.
                MySqlDataAdapter MySQLAdapterJedinicaMere = new MySqlDataAdapter(new MySqlCommand("SELECT * FROM JedinicaMere;", trans.Connection, trans));
                NorrevexUtil.Program.SrediInsertKomandu(ref MySQLAdapterJedinicaMere, "idJedinicaMere", true);
                MySQLAdapterJedinicaMere.Fill(tabelaMySQL);
                dsMySQL.Tables.Add(tabelaMySQL);

                if(e.Cancel = backgroundWorkerUcitavanje.CancellationPending)
                {
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), "Proces je prekinut");
                    state = MySQLConn.State;
                    if(state.Equals(System.Data.ConnectionState.Closed))
                    {
                        MySQLConn.Open();
                    }
                    trans.Rollback();
                    throw new NotImplementedException(porukaPrekida);
                }

                tabelaMySQL = new System.Data.DataTable("Roba");
                // Only articles of warehouse Program.SifraMagacina are loaded, so matching by
                // barcode, name or old code never reaches another warehouse. Usluga is computed:
                // it is true only when idTipRobe is 4, with NULL counted as 1. This column list
                // fixes the order that the positional insert array in the Artikli step must
                // follow.
                MySqlDataAdapter MySQLAdapterRoba = new MySqlDataAdapter(new MySqlCommand(
                    String.Format("SELECT idRoba, idPDV, idJedinicaMere, SifraRobe, NazivRobe, KolicinaNaZalihi, ProdajnaCena, coalesce(idTipRobe, 1) = 4 as Usluga, Magacin, MaloprodajnaCena, StaraSifra, idTipRobe, idPoslovniPartner, KataloskiBroj, MinimalnaKolicina, MaksimalnaKolicina FROM Roba WHERE Magacin = {0};", Program.SifraMagacina),
                    trans.Connection, trans));
                NorrevexUtil.Program.SrediInsertKomandu(ref MySQLAdapterRoba, "idRoba", true);
                MySQLAdapterRoba.Fill(tabelaMySQL);
                dsMySQL.Tables.Add(tabelaMySQL);

                if(e.Cancel = backgroundWorkerUcitavanje.CancellationPending)
                {
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), "Proces je prekinut");
                    state = MySQLConn.State;
                    if(state.Equals(System.Data.ConnectionState.Closed))
                    {
                        MySQLConn.Open();
                    }
                    trans.Rollback();
                    throw new NotImplementedException(porukaPrekida);
                }

                tabelaMySQL = new System.Data.DataTable("Zaglavlje");
                // Loads only this warehouse's headers with Opis 'f' and Status 1. These are the
                // only headers the import can find when it decides between inserting and rewriting
                // a document.
                MySqlDataAdapter MySQLAdapterZaglavlje = new MySqlDataAdapter(new MySqlCommand(String.Format("SELECT * FROM Zaglavlje z WHERE idMagacin = {0} AND z.Opis = 'f' AND z.Status = 1;", Program.SifraMagacina), trans.Connection, trans));
                NorrevexUtil.Program.SrediInsertKomandu(ref MySQLAdapterZaglavlje, "idZaglavlje", true);
                MySQLAdapterZaglavlje.Fill(tabelaMySQL);
                dsMySQL.Tables.Add(tabelaMySQL);

                if(e.Cancel = backgroundWorkerUcitavanje.CancellationPending)
                {
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), "Proces je prekinut");
                    state = MySQLConn.State;
                    if(state.Equals(System.Data.ConnectionState.Closed))
                    {
                        MySQLConn.Open();
                    }
                    trans.Rollback();
                    throw new NotImplementedException(porukaPrekida);
                }

                tabelaMySQL = new System.Data.DataTable("Stavke");
                // Items are limited by the same header conditions through the join, so this table
                // holds exactly the items of the loaded headers. ubaciStavke adds new items to it,
                // and they are written only at the end.
                MySqlDataAdapter MySQLAdapterStavke = new MySqlDataAdapter(new MySqlCommand(
                    String.Format("SELECT s.* FROM Stavke s JOIN Zaglavlje z USING(idZaglavlje) WHERE z.idMagacin = {0} AND z.Opis = 'f' AND z.Status = 1;", Program.SifraMagacina),
                    trans.Connection, trans));
                NorrevexUtil.Program.SrediInsertKomandu(ref MySQLAdapterStavke, "idStavke", true);
                MySQLAdapterStavke.Fill(tabelaMySQL);
                dsMySQL.Tables.Add(tabelaMySQL);

                if(e.Cancel = backgroundWorkerUcitavanje.CancellationPending)
                {
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), "Proces je prekinut");
                    state = MySQLConn.State;
                    if(state.Equals(System.Data.ConnectionState.Closed))
                    {
                        MySQLConn.Open();
                    }
                    trans.Rollback();
                    throw new NotImplementedException(porukaPrekida);
                }

                #endregion

                #region SQLite

                // Stage 3: 100 * 3 / 8 = 37.
                backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(maksimalniBrojNapretka * (++trenutniBrojKoraka) / ukupanBrojKoraka), "U toku je priprema HCP podataka...");

                // ReadOnly opens the decompressed SQLite file without write access. All edits
                // below, including Mapiranje, stay in the in-memory DataTables.
                SQLitebuilder.DataSource = datoteka;
                SQLitebuilder.ReadOnly = true;
                SQLiteConn.ConnectionString = SQLitebuilder.ConnectionString;
                // The adapter was constructed before the connection string was set; this points
                // its command at the configured connection. Fill opens and closes a closed
                // connection by itself, so SQLiteConn is never opened explicitly.
                SQLiteAdapter.SelectCommand.Connection = SQLiteConn;

                if(e.Cancel = backgroundWorkerUcitavanje.CancellationPending)
                {
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), "Proces je prekinut");
                    state = MySQLConn.State;
                    if(state.Equals(System.Data.ConnectionState.Closed))
                    {
                        MySQLConn.Open();
                    }
                    trans.Rollback();
                    throw new NotImplementedException(porukaPrekida);
                }

                // table is reused for each SQLite result. After the last Fill it refers to the
                // customer item table, which is the one table cleared at the end.
                System.Data.DataTable table = new System.Data.DataTable("Kupci");
                // Only customers that appear on at least one sale are loaded. 0 AS Mapiranje adds
                // a writable column, which the matching step fills with the MySQL partner id.
                SQLiteAdapter.SelectCommand.CommandText = "SELECT DISTINCT k.*, 0 AS Mapiranje FROM Kupci k JOIN [Izlaz robe] i ON i.[idKupca] = k.id ORDER BY Naziv;";
                SQLiteAdapter.Fill(table);
                dsSQLite.Tables.Add(table);

                if(e.Cancel = backgroundWorkerUcitavanje.CancellationPending)
                {
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), "Proces je prekinut");
                    state = MySQLConn.State;
                    if(state.Equals(System.Data.ConnectionState.Closed))
                    {
                        MySQLConn.Open();
                    }
                    trans.Rollback();
                    throw new NotImplementedException(porukaPrekida);
                }

                table = new System.Data.DataTable("Kasiri");
                // Cashiers are limited to the operators found on sales. Their Mapiranje will hold
                // idKorisnik.
                SQLiteAdapter.SelectCommand.CommandText = "SELECT DISTINCT k.*, 0 AS Mapiranje FROM Kasiri k JOIN [Izlaz robe] i ON i.[Operater] = k.id ORDER BY Ime;";
                SQLiteAdapter.Fill(table);
                dsSQLite.Tables.Add(table);

                if(e.Cancel = backgroundWorkerUcitavanje.CancellationPending)
                {
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), "Proces je prekinut");
                    state = MySQLConn.State;
                    if(state.Equals(System.Data.ConnectionState.Closed))
                    {
                        MySQLConn.Open();
                    }
                    trans.Rollback();
                    throw new NotImplementedException(porukaPrekida);
                }

                table = new System.Data.DataTable("Poreske stope");
                // Tax rates, units and departments are each limited to those of articles that
                // appear on sold items, through joins over Artikli and the item table. DISTINCT
                // removes the repeats that these joins produce.
                SQLiteAdapter.SelectCommand.CommandText = "SELECT DISTINCT p.*, 0 AS Mapiranje FROM PoreskeStope p JOIN Artikli a ON a.[Poreska grupa] = p.id JOIN [Stavke izlaza robe] si ON si.[idRobe] = a.id;";
                SQLiteAdapter.Fill(table);
                dsSQLite.Tables.Add(table);

                if(e.Cancel = backgroundWorkerUcitavanje.CancellationPending)
                {
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), "Proces je prekinut");
                    state = MySQLConn.State;
                    if(state.Equals(System.Data.ConnectionState.Closed))
                    {
                        MySQLConn.Open();
                    }
                    trans.Rollback();
                    throw new NotImplementedException(porukaPrekida);
                }

                table = new System.Data.DataTable("Jedinice mere");
                SQLiteAdapter.SelectCommand.CommandText = "SELECT DISTINCT p.*, 0 AS Mapiranje FROM JedniniceMere p JOIN Artikli a ON a.[Jedinica mere] = p.id JOIN [Stavke izlaza robe] si ON si.[idRobe] = a.id;";
                SQLiteAdapter.Fill(table);
                dsSQLite.Tables.Add(table);

                if(e.Cancel = backgroundWorkerUcitavanje.CancellationPending)
                {
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), "Proces je prekinut");
                    state = MySQLConn.State;
                    if(state.Equals(System.Data.ConnectionState.Closed))
                    {
                        MySQLConn.Open();
                    }
                    trans.Rollback();
                    throw new NotImplementedException(porukaPrekida);
                }

                table = new System.Data.DataTable("Odeljenja");
                SQLiteAdapter.SelectCommand.CommandText = "SELECT DISTINCT p.*, 0 AS Mapiranje FROM Odeljenja p JOIN Artikli a ON a.[Odeljenje] = p.id JOIN [Stavke izlaza robe] si ON si.[idRobe] = a.id;";
                SQLiteAdapter.Fill(table);
                dsSQLite.Tables.Add(table);

                if(e.Cancel = backgroundWorkerUcitavanje.CancellationPending)
                {
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), "Proces je prekinut");
                    state = MySQLConn.State;
                    if(state.Equals(System.Data.ConnectionState.Closed))
                    {
                        MySQLConn.Open();
                    }
                    trans.Rollback();
                    throw new NotImplementedException(porukaPrekida);
                }

                table = new System.Data.DataTable("Artikli");
                // Only articles that were sold are loaded. Their Mapiranje becomes idRoba, the key
                // ubaciStavke uses to find the MySQL article.
                SQLiteAdapter.SelectCommand.CommandText = "SELECT DISTINCT sif.*, 0 AS Mapiranje FROM Artikli sif JOIN [Stavke izlaza robe] si ON sif.id = si.idRobe;";
                SQLiteAdapter.Fill(table);
                dsSQLite.Tables.Add(table);

                if(e.Cancel = backgroundWorkerUcitavanje.CancellationPending)
                {
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), "Proces je prekinut");
                    state = MySQLConn.State;
                    if(state.Equals(System.Data.ConnectionState.Closed))
                    {
                        MySQLConn.Open();
                    }
                    trans.Rollback();
                    throw new NotImplementedException(porukaPrekida);
                }

                table = new System.Data.DataTable("Izlaz robe bez stavke");
                // Totals per calendar day and operator over all sales, with or without a customer.
                // This table drives the main loop of the second phase, and its Gotovina, Kartica
                // and Cek sums become the payment headers. Multiplying by 1.0 makes SQLite return
                // real numbers.
                SQLiteAdapter.SelectCommand.CommandText =
@"SELECT 
        DATE([Datum i vreme]) AS Datum, 
        1.0 * SUM(Iznos) AS Iznos,

        1.0 * SUM(Gotovina) AS Gotovina, 
        1.0 * SUM(Kartica) AS Kartica, 
        1.0 * SUM(Cek) AS Cek,

        Operater,

        0 AS Mapiranje
     
    FROM [Izlaz robe]

    GROUP BY DATE([Datum i vreme]), Operater
;";
                SQLiteAdapter.Fill(table);
                dsSQLite.Tables.Add(table);

                if(e.Cancel = backgroundWorkerUcitavanje.CancellationPending)
                {
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), "Proces je prekinut");
                    state = MySQLConn.State;
                    if(state.Equals(System.Data.ConnectionState.Closed))
                    {
                        MySQLConn.Open();
                    }
                    trans.Rollback();
                    throw new NotImplementedException(porukaPrekida);
                }

                table = new System.Data.DataTable("Izlaz robe sa stavkama bez kupca");
                // Same grouping, but only for sales whose idKupca is NULL or 0; COALESCE counts
                // NULL as 0. These totals become the partner-4 header for the day and operator.
                SQLiteAdapter.SelectCommand.CommandText =
@"SELECT 
        DATE([Datum i vreme]) AS Datum, 
        1.0 * SUM(Iznos) AS Iznos,

        1.0 * SUM(Gotovina) AS Gotovina, 
        1.0 * SUM(Kartica) AS Kartica, 
        1.0 * SUM(Cek) AS Cek,

        Operater,

        0 AS Mapiranje
     
    FROM [Izlaz robe]

    WHERE COALESCE(idKupca, 0) = 0

    GROUP BY DATE([Datum i vreme]), Operater
;";
                SQLiteAdapter.Fill(table);
                dsSQLite.Tables.Add(table);

                if(e.Cancel = backgroundWorkerUcitavanje.CancellationPending)
                {
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), "Proces je prekinut");
                    state = MySQLConn.State;
                    if(state.Equals(System.Data.ConnectionState.Closed))
                    {
                        MySQLConn.Open();
                    }
                    trans.Rollback();
                    throw new NotImplementedException(porukaPrekida);
                }

                table = new System.Data.DataTable("Izlaz robe sa stavkama sa kupcima");
                // Individual receipts that have a customer (idKupca > 0), in time order. Each one
                // becomes its own header, matched by date, shift, partner and fiscal receipt
                // number.
                SQLiteAdapter.SelectCommand.CommandText =
@"SELECT 
           idIzlazRobe, 
           idKupca, 
           [Datum i vreme], 
           DATE([Datum i vreme]) AS Datum, 
           [Broj fiskalnog računa], 
           1.0 * Iznos AS Iznos, 
           1.0 * Gotovina AS Gotovina, 
           1.0 * Kartica AS Kartica, 
           1.0 * Cek AS Cek,       
                  
           BrojKartice,       
           BrojSLIP,
           
           Operater,

           0 AS Mapiranje 
       
       FROM [Izlaz robe]

       WHERE COALESCE(idKupca, 0) > 0

       ORDER BY [Datum i vreme]
;";
                SQLiteAdapter.Fill(table);
                dsSQLite.Tables.Add(table);

                if(e.Cancel = backgroundWorkerUcitavanje.CancellationPending)
                {
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), "Proces je prekinut");
                    state = MySQLConn.State;
                    if(state.Equals(System.Data.ConnectionState.Closed))
                    {
                        MySQLConn.Open();
                    }
                    trans.Rollback();
                    throw new NotImplementedException(porukaPrekida);
                }

                table = new System.Data.DataTable("Stavke izlaza robe bez kupaca");
                // Items of sales without a customer, summed per day, operator, article and price.
                // The day's partner-4 header therefore gets one item per article and price, and
                // the same article sold at two prices stays in two rows.
                SQLiteAdapter.SelectCommand.CommandText =
@"SELECT 
       DATE(i.[Datum i vreme]) AS Datum,
       i.Operater, 
       si.idStavkeIzlazaRobe,  idRobe,       
       1.0 * SUM(si.Količina) AS Količina,        
       1.0 * si.[Prodajna cena] AS [Prodajna cena],       
              
       1.0 * SUM(si.Količina) * [Prodajna cena] AS Vrednost,

       1.0 * SUM(si.Količina) * [Prodajna cena] * (1 - 100 / (100 + p.[Procenat])) AS [Iznos PDVa],
       1.0 * SUM(si.Količina) * [Prodajna cena] / (1 + p.[Procenat] / 100) AS [Vrednost bez PDVa]
       
       FROM [Stavke izlaza robe] si 
       JOIN [Izlaz robe] i ON i.idIzlazRobe = si.idIzlazRobe
       JOIN [Artikli] a ON a.id = si.idRobe
       JOIN [PoreskeStope] p ON p.id = a.[Poreska grupa]

       WHERE COALESCE(i.idKupca, 0) = 0

       GROUP BY DATE(i.[Datum i vreme]), i.Operater, si.idRobe, si.[Prodajna cena]

       ORDER BY DATE(i.[Datum i vreme]), si.idStavkeIzlazaRobe
;";
                SQLiteAdapter.Fill(table);
                dsSQLite.Tables.Add(table);

                if(e.Cancel = backgroundWorkerUcitavanje.CancellationPending)
                {
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), "Proces je prekinut");
                    state = MySQLConn.State;
                    if(state.Equals(System.Data.ConnectionState.Closed))
                    {
                        MySQLConn.Open();
                    }
                    trans.Rollback();
                    throw new NotImplementedException(porukaPrekida);
                }

                table = new System.Data.DataTable("Stavke izlaza robe sa kupcima");
                // Items of customer receipts are not grouped. Each keeps its idIzlazRobe, so the
                // items can be filtered down to one receipt when that receipt's header is built.
                SQLiteAdapter.SelectCommand.CommandText =
@"SELECT 
       i.idKupca,
       si.idIzlazRobe,
       DATE(i.[Datum i vreme]) AS Datum,
       si.idStavkeIzlazaRobe,  idRobe,       
       1.0 * si.Količina AS Količina,        
       1.0 * si.[Prodajna cena] AS [Prodajna cena],       
              
       1.0 * si.Količina * [Prodajna cena] AS Vrednost,

       1.0 * si.Količina * [Prodajna cena] * (1 - 100 / (100 + p.[Procenat])) AS [Iznos PDVa],
       1.0 * si.Količina * [Prodajna cena] / (1 + p.[Procenat] / 100) AS [Vrednost bez PDVa]
       
       FROM [Stavke izlaza robe] si 
       JOIN [Izlaz robe] i ON i.idIzlazRobe = si.idIzlazRobe
       JOIN [Artikli] a ON a.id = si.idRobe
       JOIN [PoreskeStope] p ON p.id = a.[Poreska grupa]

       WHERE COALESCE(i.idKupca, 0) > 0

       ORDER BY DATE(i.[Datum i vreme]), si.idStavkeIzlazaRobe
;";
                SQLiteAdapter.Fill(table);
                dsSQLite.Tables.Add(table);

                if(e.Cancel = backgroundWorkerUcitavanje.CancellationPending)
                {
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), "Proces je prekinut");
                    state = MySQLConn.State;
                    if(state.Equals(System.Data.ConnectionState.Closed))
                    {
                        MySQLConn.Open();
                    }
                    trans.Rollback();
                    throw new NotImplementedException(porukaPrekida);
                }

                #endregion

                // Stage 4 (50). From here on, the in-memory tables are matched and the documents
                // are built.
                backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(maksimalniBrojNapretka * (++trenutniBrojKoraka) / ukupanBrojKoraka), "U toku je ažuriranje podataka...");

                #region Povezivanje SQLite i MySQL tabela

                // One timestamp serves the whole run: every header that is created or rewritten
                // gets it as DatumValute.
                DateTime sada = DateTime.Now;
                
                // Each BindingSource wraps the default view of one DataTable and adds Position,
                // Find, Filter and Current. The code steers lookups by moving Position and reading
                // Current. povezivanjeMySQLBezStavke, povezivanjeMySQLBezStavkeSStavkamaBezKupaca
                // and povezivanjeMySQLSaStavkamaSaKupcima wrap SQLite tables.
                System.Windows.Forms.BindingSource povezivanjeHCPKupci = new System.Windows.Forms.BindingSource();
                // DataTableCollection returns null for an unknown name, so each name here must
                // match the name given when that table was filled.
                povezivanjeHCPKupci.DataSource = dsSQLite.Tables["Kupci"];
                System.Windows.Forms.BindingSource povezivanjeHCPKasiri = new System.Windows.Forms.BindingSource();
                povezivanjeHCPKasiri.DataSource = dsSQLite.Tables["Kasiri"];
                System.Windows.Forms.BindingSource povezivanjeHCPPoreskeStope = new System.Windows.Forms.BindingSource();
                povezivanjeHCPPoreskeStope.DataSource = dsSQLite.Tables["Poreske stope"];
                System.Windows.Forms.BindingSource povezivanjeHCPJediniceMere = new System.Windows.Forms.BindingSource();
                povezivanjeHCPJediniceMere.DataSource = dsSQLite.Tables["Jedinice mere"];
                System.Windows.Forms.BindingSource povezivanjeHCPOdeljenja = new System.Windows.Forms.BindingSource();
                povezivanjeHCPOdeljenja.DataSource = dsSQLite.Tables["Odeljenja"];
                System.Windows.Forms.BindingSource povezivanjeHCPArtikli = new System.Windows.Forms.BindingSource();
                povezivanjeHCPArtikli.DataSource = dsSQLite.Tables["Artikli"];                
                System.Windows.Forms.BindingSource povezivanjeMySQLBezStavkeSStavkamaBezKupaca = new System.Windows.Forms.BindingSource();
                povezivanjeMySQLBezStavkeSStavkamaBezKupaca.DataSource = dsSQLite.Tables["Izlaz robe sa stavkama bez kupca"];
                System.Windows.Forms.BindingSource povezivanjeMySQLBezStavke = new System.Windows.Forms.BindingSource();
                povezivanjeMySQLBezStavke.DataSource = dsSQLite.Tables["Izlaz robe bez stavke"];                
                System.Windows.Forms.BindingSource povezivanjeMySQLSaStavkamaSaKupcima = new System.Windows.Forms.BindingSource();
                povezivanjeMySQLSaStavkamaSaKupcima.DataSource = dsSQLite.Tables["Izlaz robe sa stavkama sa kupcima"];
                System.Windows.Forms.BindingSource povezivanjeHCPStavkeIzlazaRobeBezKupaca = new System.Windows.Forms.BindingSource();
                povezivanjeHCPStavkeIzlazaRobeBezKupaca.DataSource = dsSQLite.Tables["Stavke izlaza robe bez kupaca"];
                System.Windows.Forms.BindingSource povezivanjeHCPIzlazRobeSaStavkamaSaKupcima = new System.Windows.Forms.BindingSource();
                povezivanjeHCPIzlazRobeSaStavkamaSaKupcima.DataSource = dsSQLite.Tables["Stavke izlaza robe sa kupcima"];                

                // Because the MySQL tables also have BindingSources, rows added through a
                // DataTable show up at once in Find and MoveLast on the same view.
                System.Windows.Forms.BindingSource povezivanjeMySQLPoslovniPartner = new System.Windows.Forms.BindingSource();
                povezivanjeMySQLPoslovniPartner.DataSource = dsMySQL.Tables["PoslovniPartner"];
                System.Windows.Forms.BindingSource povezivanjeMySQLKorisnici = new System.Windows.Forms.BindingSource();
                povezivanjeMySQLKorisnici.DataSource = dsMySQL.Tables["Korisnici"];
                System.Windows.Forms.BindingSource povezivanjeMySQLPDV = new System.Windows.Forms.BindingSource();
                povezivanjeMySQLPDV.DataSource = dsMySQL.Tables["PDV"];
                System.Windows.Forms.BindingSource povezivanjeMySQLJedinicaMere = new System.Windows.Forms.BindingSource();
                povezivanjeMySQLJedinicaMere.DataSource = dsMySQL.Tables["JedinicaMere"];
                System.Windows.Forms.BindingSource povezivanjeMySQLRoba = new System.Windows.Forms.BindingSource();
                povezivanjeMySQLRoba.DataSource = dsMySQL.Tables["Roba"];
                System.Windows.Forms.BindingSource povezivanjeMySQLZaglavlje = new System.Windows.Forms.BindingSource();
                povezivanjeMySQLZaglavlje.DataSource = dsMySQL.Tables["Zaglavlje"];
                System.Windows.Forms.BindingSource povezivanjeMySQLStavke = new System.Windows.Forms.BindingSource();
                povezivanjeMySQLStavke.DataSource = dsMySQL.Tables["Stavke"];

                #region Povezivanje Kasira SQLite i MySQL
                // Maps each HCP cashier to a Korisnici row with the same Ime, inserting a row when
                // no user has that name. Find returns -1 on a miss, so the text comparison against
                // the row at Current decides whether the match is real.
                for(int i = 0; i < povezivanjeHCPKasiri.Count; i++)
                {
                    System.Data.DataRowView HCPRow = (System.Data.DataRowView)povezivanjeHCPKasiri[i];
                    if(e.Cancel = backgroundWorkerUcitavanje.CancellationPending)
                    {
                        backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), "Proces je prekinut");
                        state = MySQLConn.State;
                        if(state.Equals(System.Data.ConnectionState.Closed))
                        {
                            MySQLConn.Open();
                        }
                        trans.Rollback();
                        throw new NotImplementedException(porukaPrekida);
                    }

                    // Progress inside a loop lies between the current stage and the next. With
                    // trenutniBrojKoraka at 4 and i = 5 of 10 rows, 100 * (4 + 0.5) / 8 = 56.25,
                    // which Convert.ToInt32 rounds to 56. An empty table never enters the loop, so
                    // Count is never zero here.
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(
                        maksimalniBrojNapretka * (trenutniBrojKoraka + 1 * i / (decimal)povezivanjeHCPKasiri.Count) / ukupanBrojKoraka),
                        "U toku je ažuriranje šifrarnika korisnika (Kasiri)..."
                    );

                    povezivanjeMySQLKorisnici.Position = povezivanjeMySQLKorisnici.Find("Ime", HCPRow["Ime"].ToString());
                    dataRow = (System.Data.DataRowView)povezivanjeMySQLKorisnici.Current;
                    if(!dataRow["Ime"].ToString().Equals(HCPRow["Ime"].ToString()))
                    {
                        // The positional values follow the Korisnici column order. The cashier's
                        // Ime fills both the name column and the last column, GrupaKorisnika is 3,
                        // and the other texts are empty. Update writes the row at once inside
                        // trans, and the repeated Find then moves Current onto it.
                        dsMySQL.Tables["Korisnici"].Rows.Add(new Object[] { null, /*Naziv*/HCPRow["Ime"], /*Sifra*/String.Empty, /*GrupaKorisnika*/3, string.Empty, string.Empty, HCPRow["Ime"] });
                        MySQLAdapterKorisnici.Update(dsMySQL.Tables["Korisnici"]);

                        povezivanjeMySQLKorisnici.Position = povezivanjeMySQLKorisnici.Find("Ime", HCPRow["Ime"].ToString());
                    }
                    // Mapiranje lives only in the in-memory SQLite DataTable; nothing writes it
                    // back to the file. Later steps turn an HCP operator id into idKorisnik by
                    // finding this row.
                    HCPRow["Mapiranje"] = ((System.Data.DataRowView)povezivanjeMySQLKorisnici.Current)["idKorisnik"];
                }
                povezivanjeHCPKasiri.EndEdit();
                #endregion
                
                #region Povezivanje Kupaca SQLite i MySQL
                // Matches each HCP customer first by tax id ("PIB (JMBG)" against PIB_JMBG, both
                // trimmed), then by Naziv. A new partner is inserted only when both tests fail. An
                // empty tax id skips straight to the name test, and an empty name forces an
                // insert.
                for(int i = 0; i < povezivanjeHCPKupci.Count; i++)
                {
                    if(e.Cancel = backgroundWorkerUcitavanje.CancellationPending)
                    {
                        backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), "Proces je prekinut");
                        state = MySQLConn.State;
                        if(state.Equals(System.Data.ConnectionState.Closed))
                        {
                            MySQLConn.Open();
                        }
                        trans.Rollback();
                        throw new NotImplementedException(porukaPrekida);
                    }

                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(
                        maksimalniBrojNapretka * (trenutniBrojKoraka + 1 * i / (decimal)povezivanjeHCPKupci.Count) / ukupanBrojKoraka),
                        "U toku je ažuriranje šifrarnika poslovnih partnera (Kupci)..."
                    );

                    System.Data.DataRowView HCPRow = (System.Data.DataRowView)povezivanjeHCPKupci[i];
                    povezivanjeMySQLPoslovniPartner.Position = povezivanjeMySQLPoslovniPartner.Find("PIB_JMBG", HCPRow["PIB (JMBG)"].ToString());
                    dataRow = (System.Data.DataRowView)povezivanjeMySQLPoslovniPartner.Current;
                    if(String.IsNullOrEmpty(HCPRow["PIB (JMBG)"].ToString().Trim()) ||
                        !dataRow["PIB_JMBG"].ToString().Trim().Equals(HCPRow["PIB (JMBG)"].ToString().Trim()))
                    {
                        //ne postoji zapis sa istim PIBom, proveri
                        //da li postoji zapis sa istim imenom
                        povezivanjeMySQLPoslovniPartner.Position = povezivanjeMySQLPoslovniPartner.Find("Naziv", HCPRow["Naziv"].ToString());
                        // This is the second chance, by name and with the same trimming. The
                        // position left by the failed tax-id search is overwritten.
                        dataRow = (System.Data.DataRowView)povezivanjeMySQLPoslovniPartner.Current;
                        if(String.IsNullOrEmpty(HCPRow["Naziv"].ToString().Trim()) || 
                            !dataRow["Naziv"].ToString().Trim().Equals(HCPRow["Naziv"].ToString().Trim()))
                        {
                            // The new partner copies tax id, name, address, seat, contact person
                            // and phone from HCP. It is a retail customer, a customer and a
                            // taxpayer, not a supplier, with zero discount and "RS" as the last
                            // value. The positions must follow the column order of
                            // PoslovniPartner's SELECT *.
                            dsMySQL.Tables["PoslovniPartner"].Rows.Add(new Object[] { 
                                null, /*PIB*/HCPRow["PIB (JMBG)"], /*MaticniBroj*/string.Empty, /*Naziv*/HCPRow["Naziv"], 
                                /*Adresa*/HCPRow["Adresa"], 
                                /*ProcenatRabata*/0.00m, /*MaloprodajniKupac*/true, /*Dobavljac*/false, /*Kupac*/true, 
                                /*PoreskiObveznik*/true, /*Mesto*/HCPRow["Sedište"], HCPRow["Kontakt osoba"], HCPRow["Telefon"], 
                                string.Empty, string.Empty, string.Empty, false,
                                0.00m, 0.00m, 0.00m, 
                                false, null, "RS"});
                            MySQLAdapterPoslovniPartner.Update(dsMySQL.Tables["PoslovniPartner"]);

                            // The new partner is the last row.
                            povezivanjeMySQLPoslovniPartner.MoveLast();
                        }
                    }
                    // For a matched partner, Current is the row found by tax id or by name; for a
                    // new partner, it is the row selected by MoveLast.
                    HCPRow["Mapiranje"] = ((System.Data.DataRowView)povezivanjeMySQLPoslovniPartner.Current)["idPoslovniPartner"];
                }
                povezivanjeHCPKupci.EndEdit();
                #endregion

                // Chooses which MySQL PDV column holds the rate to compare. It is "Novi procenat
                // 1" when the business year equals the year of the PDV_Novi_procenat_1 setting and
                // the posting date is on or after that setting's date; otherwise it is "Procenat".
                // The choice is fixed for the whole run.
                string cPDVProcenatShema = "Procenat";
                if(Program.GodinaPoslovanja.Equals(Properties.Settings.Default.PDV_Novi_procenat_1.Year) && Program.DatumKnjizenja >= Properties.Settings.Default.PDV_Novi_procenat_1.Date)
                    cPDVProcenatShema = "Novi procenat 1";
                string cPDVProcenat = cPDVProcenatShema;

                #region Povezivanje Poreske Stope SQLite i MySQL
                for(int i = 0; i < povezivanjeHCPPoreskeStope.Count; i++)
                {
                    if(e.Cancel = backgroundWorkerUcitavanje.CancellationPending)
                    {
                        backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), "Proces je prekinut");
                        state = MySQLConn.State;
                        if(state.Equals(System.Data.ConnectionState.Closed))
                        {
                            MySQLConn.Open();
                        }
                        trans.Rollback();
                        throw new NotImplementedException(porukaPrekida);
                    }

                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(
                        maksimalniBrojNapretka * (trenutniBrojKoraka + 1 * i / (decimal)povezivanjeHCPPoreskeStope.Count) / ukupanBrojKoraka),
                        "U toku je ažuriranje šifrarnika PDV-a (Poreske stope)..."
                    );
                    
                    System.Data.DataRowView HCPRow = (System.Data.DataRowView)povezivanjeHCPPoreskeStope[i];
                    // Rates are compared as whole numbers after Convert.ToInt32, which rounds. A
                    // numeric 20.0 matches 20, and 8.5 becomes 8, because halves round to the even
                    // number.
                    povezivanjeMySQLPDV.Position = povezivanjeMySQLPDV.Find(cPDVProcenat, Convert.ToInt32(HCPRow["Procenat"]));
                    if(!Convert.ToInt32(((System.Data.DataRowView)povezivanjeMySQLPDV.Current)[cPDVProcenat]).Equals(Convert.ToInt32(HCPRow["Procenat"])))
                    {
                        // A new PDV row takes the HCP description, and the same rounded rate fills
                        // both its third and fourth values.
                        dsMySQL.Tables["PDV"].Rows.Add(new Object[] { null, HCPRow["Opis"], Convert.ToInt32(HCPRow["Procenat"]), Convert.ToInt32(HCPRow["Procenat"]) });
                        MySQLAdapterPDV.Update(dsMySQL.Tables["PDV"]);

                        povezivanjeMySQLPDV.Position = povezivanjeMySQLPDV.Find(cPDVProcenat, Convert.ToInt32(HCPRow["Procenat"]));
                    }
                    // Mapiranje gets the matched or newly inserted PDV id. The Artikli insert
                    // later reads it through the tax-rate row of each new article.
                    HCPRow["Mapiranje"] = ((System.Data.DataRowView)povezivanjeMySQLPDV.Current)["idPdv"];
                }
                povezivanjeHCPPoreskeStope.EndEdit();
                #endregion

                #region Povezivanje Jedinica Mere SQLite i MySQL
                // Maps each HCP unit to a MySQL JedinicaMere row, inserting a row when the text
                // rule finds no match.
                for(int i = 0; i < povezivanjeHCPJediniceMere.Count; i++)
                {
                    if(e.Cancel = backgroundWorkerUcitavanje.CancellationPending)
                    {
                        backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), "Proces je prekinut");
                        state = MySQLConn.State;
                        if(state.Equals(System.Data.ConnectionState.Closed))
                        {
                            MySQLConn.Open();
                        }
                        trans.Rollback();
                        throw new NotImplementedException(porukaPrekida);
                    }

                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(
                        maksimalniBrojNapretka * (trenutniBrojKoraka + 1 * i / (decimal)povezivanjeHCPJediniceMere.Count) / ukupanBrojKoraka),
                        "U toku je ažuriranje šifrarnika jedinice mere..."
                    );

                    System.Data.DataRowView HCPRow = (System.Data.DataRowView)povezivanjeHCPJediniceMere[i];
                    povezivanjeMySQLJedinicaMere.Position = povezivanjeMySQLJedinicaMere.Find("JedinicaMere", HCPRow["JedinicaMere"].ToString());
                    dataRow = (System.Data.DataRowView)povezivanjeMySQLJedinicaMere.Current;
                    // A stored unit longer than one character matches when it starts with the HCP
                    // unit: "kom" matches an HCP "ko". A one-character unit needs exact equality,
                    // so "l" against "kg" leads to an insert. A stored value of length 0 satisfies
                    // neither test and counts as a match.
                    if((dataRow["JedinicaMere"].ToString().Length > 1 && !dataRow["JedinicaMere"].ToString().StartsWith(HCPRow["JedinicaMere"].ToString())) ||
                        (dataRow["JedinicaMere"].ToString().Length.Equals(1) && !dataRow["JedinicaMere"].ToString().Equals(HCPRow["JedinicaMere"].ToString())))
                    {
                        dsMySQL.Tables["JedinicaMere"].Rows.Add(new Object[] { null, HCPRow["JedinicaMere"] });
                        MySQLAdapterJedinicaMere.Update(dsMySQL.Tables["JedinicaMere"]);

                        povezivanjeMySQLJedinicaMere.Position = povezivanjeMySQLJedinicaMere.Find("JedinicaMere", HCPRow["JedinicaMere"].ToString());
                    }
                    // Current is either the matched row or, after an insert, the row that the
                    // repeated Find located.
                    HCPRow["Mapiranje"] = ((System.Data.DataRowView)povezivanjeMySQLJedinicaMere.Current)["idJedinicaMere"];
                }
                povezivanjeHCPJediniceMere.EndEdit();
                #endregion

                #region Povezivanje Artikli SQLite i MySQL
                // Looks for an article of this warehouse by barcode, then by name, then by old
                // code (StaraSifra against HCP "Šifra"). A new article is inserted only when all
                // three searches fail. dataRow is null when the Roba table is empty, and the null
                // tests treat that as not found. A barcode that is empty or "0" never counts as a
                // barcode match.
                for(int i = 0; i < povezivanjeHCPArtikli.Count; i++)
                {
                    if(e.Cancel = backgroundWorkerUcitavanje.CancellationPending)
                    {
                        backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), "Proces je prekinut");
                        state = MySQLConn.State;
                        if(state.Equals(System.Data.ConnectionState.Closed))
                        {
                            MySQLConn.Open();
                        }
                        trans.Rollback();
                        throw new NotImplementedException(porukaPrekida);
                    }

                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(
                        maksimalniBrojNapretka * (trenutniBrojKoraka + 1 * i / (decimal)povezivanjeHCPArtikli.Count) / ukupanBrojKoraka),
                        "U toku je ažuriranje šifrarnika robe (Artikli)..."
                    );

                    System.Data.DataRowView HCPRow = (System.Data.DataRowView)povezivanjeHCPArtikli[i];
                    povezivanjeMySQLRoba.Position = povezivanjeMySQLRoba.Find("SifraRobe", HCPRow["Barkod"].ToString());
                    dataRow = (System.Data.DataRowView)povezivanjeMySQLRoba.Current;
                    if(dataRow == null || String.IsNullOrEmpty(HCPRow["Barkod"].ToString().Trim()) || HCPRow["Barkod"].ToString().Trim().Equals("0") ||
                        !dataRow["SifraRobe"].ToString().Trim().Equals(HCPRow["Barkod"].ToString().Trim()))
                    {
                        //ne postoji zapis sa istim barkodom, proveri
                        //da li postoji zapis sa istim imenom
                        povezivanjeMySQLRoba.Position = povezivanjeMySQLRoba.Find("NazivRobe", HCPRow["Naziv"].ToString());
                        dataRow = (System.Data.DataRowView)povezivanjeMySQLRoba.Current;
                        if(dataRow == null || String.IsNullOrEmpty(HCPRow["Naziv"].ToString().Trim()) ||
                            !dataRow["NazivRobe"].ToString().Trim().Equals(HCPRow["Naziv"].ToString().Trim()))
                        {
                            // This is the third chance: the HCP code against StaraSifra, which is
                            // also the column a new article fills with that code.
                            povezivanjeMySQLRoba.Position = povezivanjeMySQLRoba.Find("StaraSifra", HCPRow["Šifra"].ToString());
                            dataRow = (System.Data.DataRowView)povezivanjeMySQLRoba.Current;
                            if(dataRow == null || String.IsNullOrEmpty(HCPRow["Šifra"].ToString().Trim()) ||
                                !dataRow["StaraSifra"].ToString().Trim().Equals(HCPRow["Šifra"].ToString().Trim()))
                            {
                                // The new article's tax and unit ids come from the Mapiranje
                                // already stored on the HCP tax-rate and unit rows. This loop
                                // therefore depends on those two loops having run first.
                                povezivanjeHCPPoreskeStope.Position = povezivanjeHCPPoreskeStope.Find("id", HCPRow["Poreska grupa"]);
                                povezivanjeHCPJediniceMere.Position = povezivanjeHCPJediniceMere.Find("id", HCPRow["Jedinica mere"]);
                                // Values follow the column order of the Roba SELECT above,
                                // including the computed Usluga. An empty or "0" barcode is stored
                                // as an empty SifraRobe, and both prices take the HCP price. Stock
                                // starts at 0, minimum and maximum at 1000, the type is 1 and the
                                // partner is 4.
                                dsMySQL.Tables["Roba"].Rows.Add(new Object[] {
                                    /*idRoba*/null, /*idPdv*/((System.Data.DataRowView)povezivanjeHCPPoreskeStope.Current)["Mapiranje"], /*idJedinicaMere*/((System.Data.DataRowView)povezivanjeHCPJediniceMere.Current)["Mapiranje"], 
                                    /*SifraRobe*/(String.IsNullOrEmpty(HCPRow["Barkod"].ToString().Trim()) || HCPRow["Barkod"].ToString().Trim().Equals("0") ? String.Empty : HCPRow["Barkod"].ToString()), 
                                    /*NazivRobe*/HCPRow["Naziv"], /*KolicinaNaZalihi*/0.000m, /*ProdajnaCena*/HCPRow["Cena"], /*Usluga*/false, 
                                    /*Magacin*/Program.SifraMagacina, /*MaloprodajnaCena*/HCPRow["Cena"], /*StaraSifra*/HCPRow["Šifra"], /*idTipRobe*/1, /*idPoslovniPartner*/4, 
                                    /*KataloskiBroj*/String.Empty, /*MinimalnaKolicina*/1000.000m, /*MaksimalnaKolicina*/1000.000m});
                                MySQLAdapterRoba.Update(dsMySQL.Tables["Roba"]);

                                // The new row is found again by StaraSifra, because the HCP code
                                // is the value always copied into that column.
                                povezivanjeMySQLRoba.Position = povezivanjeMySQLRoba.Find("StaraSifra", HCPRow["Šifra"].ToString());
                            }
                        }
                    }
                    // Mapiranje now holds idRoba, which ubaciStavke looks up to attach each item
                    // to its MySQL article.
                    HCPRow["Mapiranje"] = ((System.Data.DataRowView)povezivanjeMySQLRoba.Current)["idRoba"];
                }
                povezivanjeHCPArtikli.EndEdit();
                #endregion

                #region RMP dodavanje Izlaz robe sa stavkama SQLite i MySQL
                // maskaIzvodjacanBroj is the prefix passed to NoviBrojFakture. For document number
                // 57 and payment Gotovina, maskaBrojaFakture yields "HCP57G/" followed by the
                // two-digit year of Program.DatumKnjizenja.
                String maskaIzvodjacanBroj = "HCP0";
                String nacinPlacanja = String.Empty;
                String NoviBroj = String.Empty;
                String maskaBrojaFakture = "HCP{0}/" + Program.DatumKnjizenja.ToString("yy");
                // smenaZaUbaciti is written as BrojDokumenta on every header. It is also part of
                // the lookup filter for customer headers.
                int smenaZaUbaciti = 1;
                int NoviBrojDokumenta = 0;

                System.Data.DataRowView redBezKupaca = null;
                // The sales branches set this to Yes before testing it, and the payment branches
                // turn None into Yes. Existing headers therefore take the overwrite path.
                DialogResult odgovorZaIzbor = DialogResult.Yes;
                // Cleared so that phase one starts without a header left over from the matching
                // steps.
                dataRow = null;
                System.Data.DataRowView trenutniMySQLRed = null;

                // Stage 5 (62). The documents are built in three phases around the
                // day-and-operator totals. Phase one handles customer receipts dated before the
                // first totals row, phase two handles each totals row together with its same-day
                // customer receipts, and phase three handles customer receipts dated after the
                // last totals row.
                backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(maksimalniBrojNapretka * (++trenutniBrojKoraka) / ukupanBrojKoraka), "U toku je ažuriranje podataka (1/3)...");

                // Baratamo samo sa kupcima
                povezivanjeMySQLBezStavke.MoveFirst();
                // Limits the customer receipts to dates strictly before the Datum of the first
                // totals row.
                povezivanjeMySQLSaStavkamaSaKupcima.Filter = String.Format(@"Datum < '{0:yyyy-MM-dd}'", ((System.Data.DataRowView)povezivanjeMySQLBezStavke.Current)["Datum"]);

                // The argument order matters. The filtered receipt list becomes the method's loop
                // source, povezivanjeHCPIzlazRobeSaStavkamaSaKupcima, and the customer item source
                // becomes povezivanjeHCPStavkeIzlazaRobeSaKupcima. trenutniBrojKoraka is passed by
                // value, so progress inside the method stays between stages 5 and 6.
                deoSaKupcima(e, porukaPrekida, maksimalniBrojNapretka, ukupanBrojKoraka, trenutniBrojKoraka, trans, MySQLConn, ref dataRow, dsMySQL, MySQLAdapterZaglavlje, ref sada, povezivanjeHCPKupci, povezivanjeHCPKasiri, povezivanjeHCPPoreskeStope, povezivanjeHCPArtikli, povezivanjeMySQLSaStavkamaSaKupcima, povezivanjeHCPIzlazRobeSaStavkamaSaKupcima, povezivanjeMySQLRoba, povezivanjeMySQLZaglavlje, povezivanjeMySQLStavke, ref maskaIzvodjacanBroj, smenaZaUbaciti, ref NoviBrojDokumenta, ref odgovorZaIzbor);
                backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(maksimalniBrojNapretka * (++trenutniBrojKoraka) / ukupanBrojKoraka), "U toku je ažuriranje podataka (2/3)...");
                // Main loop of phase two: one pass per day-and-operator totals row.
                for(int i = 0; i < povezivanjeMySQLBezStavke.Count; i++)
                {
                    if(e.Cancel = backgroundWorkerUcitavanje.CancellationPending)
                    {
                        backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), "Proces je prekinut");
                        state = MySQLConn.State;
                        if(state.Equals(System.Data.ConnectionState.Closed))
                        {
                            MySQLConn.Open();
                        }
                        trans.Rollback();
                        throw new NotImplementedException(porukaPrekida);
                    }

                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(
                        maksimalniBrojNapretka * (trenutniBrojKoraka + 1 * i / (decimal)povezivanjeMySQLBezStavke.Count) / ukupanBrojKoraka),
                       "U toku je ažuriranje prodaje (Izlaz robe)..."
                    );

                    System.Data.DataRowView HCPRow = (System.Data.DataRowView)povezivanjeMySQLBezStavke[i];

                    // Only the date is filtered here, not the operator. A day's customer receipts
                    // are therefore visited again on the pass of each operator row for that day.
                    povezivanjeMySQLSaStavkamaSaKupcima.Filter = String.Format(@"Datum = '{0:yyyy-MM-dd}'", HCPRow["Datum"]);
                    // A day without customer receipts skips straight to the no-customer header and
                    // the payment headers.
                    if(!povezivanjeMySQLSaStavkamaSaKupcima.Count.Equals(0))
                    {
                        #region Izmene Izlaz Robe sa stavkama
                        for(int j = 0; j < povezivanjeMySQLSaStavkamaSaKupcima.Count; j++)
                        {
                            if(e.Cancel = backgroundWorkerUcitavanje.CancellationPending)
                            {
                                backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), "Proces je prekinut");
                                state = MySQLConn.State;
                                if(state.Equals(System.Data.ConnectionState.Closed))
                                {
                                    MySQLConn.Open();
                                }
                                trans.Rollback();
                                throw new NotImplementedException(porukaPrekida);
                            }

                            backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(
                                maksimalniBrojNapretka * (trenutniBrojKoraka + 1 * j / (decimal)povezivanjeMySQLSaStavkamaSaKupcima.Count) / ukupanBrojKoraka),
                               "U toku je ažuriranje prodaje (Izlaz robe)..."
                            );
                            
                            System.Data.DataRowView HCPRow1 = (System.Data.DataRowView)povezivanjeMySQLSaStavkamaSaKupcima[j];


                            // The HCP cashier and customer rows are positioned by id, so their
                            // Mapiranje values supply idKorisnik and the partner for the header.
                            povezivanjeHCPKasiri.Position = povezivanjeHCPKasiri.Find("id", HCPRow1["Operater"]);
                            povezivanjeHCPKupci.Position = povezivanjeHCPKupci.Find("id", HCPRow1["idKupca"]);

                            // An existing header is recognised by posting date, shift number,
                            // mapped partner and the fiscal receipt number text in NapomenaGore.
                            povezivanjeMySQLZaglavlje.Filter = String.Format(
                                @"DatumKnjizenja = '{0:yyyy-MM-dd}' AND BrojDokumenta = '{1}' AND " +
                                "idPoslovniPartner = {2} AND NapomenaGore = 'Broj fiskalnog isecka: {3}'",
                                 HCPRow1["Datum"], smenaZaUbaciti, ((System.Data.DataRowView)povezivanjeHCPKupci.Current)["Mapiranje"], HCPRow1["Broj fiskalnog računa"]);

                            // Reset for each receipt so that the previous receipt's header is
                            // never reused.
                            trenutniMySQLRed = null;
                            if(povezivanjeMySQLZaglavlje.Count > 0)
                            {
                                povezivanjeMySQLZaglavlje.MoveFirst();
                                trenutniMySQLRed = (System.Data.DataRowView)povezivanjeMySQLZaglavlje.Current;
                            }

                            // Datum is the receipt's calendar day from SQLite DATE(). It fills the
                            // three date positions of a new header.
                            String cKlasa = "Datum";
                            if(trenutniMySQLRed == null)
                            {
                                // Positional values follow the Zaglavlje column order; the inline
                                // names mark the positions. NoviBrojFakture counts within trans.
                                // Its out parameter also sets NoviBrojDokumenta.
                                dsMySQL.Tables["Zaglavlje"].Rows.Add(new object[] { null, /*Dobavljac*/((System.Data.DataRowView)povezivanjeHCPKupci.Current)["Mapiranje"],
                                /*DatumKnjizenja*/HCPRow1[cKlasa], /*DatumFakture*/HCPRow1[cKlasa], /*DatumPDV*/HCPRow1[cKlasa], /*BrojDokumenta*/smenaZaUbaciti,
                                /*BrojFakture*/NorrevexUtil.FunkcijeBaze.NoviBrojFakture(Program.ConnectionString, "f", maskaIzvodjacanBroj + "/" + Program.DatumKnjizenja.ToString("yy"), true, Program.SifraMagacina, out NoviBrojDokumenta, trans),
                                /*Opis*/"f", /*Rabat*/0, /*Iznos*/HCPRow1["Iznos"], /*Akontacija*/0, /*Ziro*/HCPRow1["Kartica"], 
                                /*NacinPlacanja*/String.Empty, 
                                /*NapomenaGore*/String.Format("Broj kartice: {0}; broj SLIP: {1}", HCPRow1["BrojKartice"], HCPRow1["BrojSLIP"]),
                                /*NapomenaDole*/String.Format("Broj fiskalnog isecka: {0}", HCPRow1["Broj fiskalnog računa"]),
                                /*NapomenaPDV*/String.Empty,
                                /*UplataNaRacun*/HCPRow1["Cek"], 
                                /*DatumValute*/sada, /*Referent*/1,
                                /*idMagacin*/Program.SifraMagacina, /*idMagacinPrijem*/Program.SifraMagacina, /*Status*/1, /*idKorisnik*/((System.Data.DataRowView)povezivanjeHCPKasiri.Current)["Mapiranje"],
                                /*Fiskalni*/1, /*PreuzetNalog*/0, /*ObradjenNalog*/1, /*OmoguciIzmenuCene(NalogPrebacen)*/0,
                                /*Cash*/0, /*Authorized*/0, /*Exchange*/Decimal.One, /*PrenetiNalog*/0});
                                // The header is written before its items are built; ubaciStavke
                                // takes idZaglavlje from this row for each new item.
                                MySQLAdapterZaglavlje.Update(dsMySQL.Tables["Zaglavlje"]);

                                povezivanjeMySQLZaglavlje.MoveLast();
                                trenutniMySQLRed = (System.Data.DataRowView)povezivanjeMySQLZaglavlje.Current;

                                // Restricts the customer items to this receipt before ubaciStavke
                                // walks through them.
                                povezivanjeHCPIzlazRobeSaStavkamaSaKupcima.Filter = String.Format(@"idIzlazRobe = {0}", HCPRow1["idIzlazRobe"]);
                                ubaciStavke(dsMySQL, povezivanjeHCPPoreskeStope, povezivanjeHCPArtikli,
                                    povezivanjeHCPIzlazRobeSaStavkamaSaKupcima, povezivanjeMySQLRoba, povezivanjeMySQLStavke, trenutniMySQLRed);
                            }
                            else
                            {
                                // The found header is overwritten with this receipt's values;
                                // deoSaKupcima has the same branch.
                                odgovorZaIzbor = DialogResult.Yes;
                                if(odgovorZaIzbor.Equals(DialogResult.Yes))
                                {
                                    //                            ZAPIS ZA IZMENU                                           /  Zapisi Iz SQLite baze
                                    trenutniMySQLRed["Iznos"] = Convert.ToDecimal(HCPRow1["Iznos"]);
                                    // SaRabatom takes the card amount and UplataNaRacun the cheque
                                    // amount, the same values the insert branch places for Kartica
                                    // and Cek.
                                    trenutniMySQLRed["SaRabatom"] = Convert.ToDecimal(HCPRow1["Kartica"]);
                                    trenutniMySQLRed["UplataNaRacun"] = Convert.ToDecimal(HCPRow1["Cek"]);
                                    trenutniMySQLRed["DatumValute"] = sada;
                                    // Chained assignment: DatumPrometaDobara and DatumDokumenta
                                    // both receive the receipt day.
                                    trenutniMySQLRed["DatumPrometaDobara"] = trenutniMySQLRed["DatumDokumenta"] = HCPRow1[cKlasa];
                                    trenutniMySQLRed["NapomenaDole"] = String.Format("Broj kartice: {0}; broj SLIP: {1}", HCPRow1["BrojKartice"], HCPRow1["BrojSLIP"]);
                                    trenutniMySQLRed["BrojDokumenta"] = smenaZaUbaciti;
                                    trenutniMySQLRed["idKorisnik"] = ((System.Data.DataRowView)povezivanjeHCPKasiri.Current)["Mapiranje"];
                                    trenutniMySQLRed["NapomenaGore"] = String.Format("Broj fiskalnog isecka: {0}", HCPRow1["Broj fiskalnog računa"]);

                                    // Before the items are rebuilt, the header's existing items
                                    // are pruned. An item is removed when no HCP article maps to
                                    // its idRoba or the receipt no longer contains that article.
                                    povezivanjeMySQLStavke.Filter = String.Format(@"idZaglavlje = {0}", trenutniMySQLRed["idZaglavlje"]);

                                    for(int k = 0; k < povezivanjeMySQLStavke.Count; k++)
                                    {
                                        // Find on Mapiranje turns the MySQL idRoba back into the
                                        // HCP article; -1 means no sold HCP article maps to it.
                                        int artikal = povezivanjeHCPArtikli.Find("Mapiranje", ((System.Data.DataRowView)povezivanjeMySQLStavke[k])["idRoba"]);
                                        povezivanjeHCPArtikli.Position = artikal;
                                        povezivanjeHCPIzlazRobeSaStavkamaSaKupcima.Filter = String.Format("idIzlazRobe = {0} AND idRobe = {1}", 
                                            HCPRow1["idIzlazRobe"], ((System.Data.DataRowView)povezivanjeHCPArtikli.Current)["id"]);
                                        // RemoveAt marks the item deleted in the Stavke table and
                                        // shifts the later rows down, so k-- revisits the same
                                        // index. The deletion reaches MySQL with the final Stavke
                                        // Update.
                                        if(artikal < 0 || povezivanjeHCPIzlazRobeSaStavkamaSaKupcima.Count.Equals(0))
                                            povezivanjeMySQLStavke.RemoveAt(k--);
                                    }
                                    povezivanjeMySQLStavke.EndEdit();


                                    // The pruning loop narrowed the filter to one article at a
                                    // time; here it is set back to the whole receipt before
                                    // ubaciStavke rebuilds the items.
                                    povezivanjeHCPIzlazRobeSaStavkamaSaKupcima.Filter = String.Format(@"idIzlazRobe = {0}", HCPRow1["idIzlazRobe"]);
                                    ubaciStavke(dsMySQL, povezivanjeHCPPoreskeStope, povezivanjeHCPArtikli,
                                        povezivanjeHCPIzlazRobeSaStavkamaSaKupcima, povezivanjeMySQLRoba, povezivanjeMySQLStavke, trenutniMySQLRed);

                                    povezivanjeMySQLStavke.Filter = String.Empty;
                                }
                                else if( odgovorZaIzbor.Equals(DialogResult.No))
                                {
                                    //                            ZAPIS ZA DODAVANJE                                        /  Zapisi Iz SQLite baze
                                    trenutniMySQLRed["Iznos"] = Convert.ToDecimal(trenutniMySQLRed["Iznos"]) + Convert.ToDecimal(HCPRow1["Iznos"]);
                                    trenutniMySQLRed["SaRabatom"] = Convert.ToDecimal(trenutniMySQLRed["SaRabatom"]) + Convert.ToDecimal(HCPRow1["Kartica"]);
                                    trenutniMySQLRed["UplataNaRacun"] = Convert.ToDecimal(trenutniMySQLRed["UplataNaRacun"]) + Convert.ToDecimal(HCPRow1["Cek"]);
                                    trenutniMySQLRed["DatumValute"] = sada;
                                    trenutniMySQLRed["DatumPrometaDobara"] = trenutniMySQLRed["DatumDokumenta"] = HCPRow1[cKlasa];
                                    trenutniMySQLRed["NapomenaDole"] = String.Format("Broj kartice: {0}; broj SLIP: {1}", HCPRow1["BrojKartice"], HCPRow1["BrojSLIP"]);
                                    trenutniMySQLRed["BrojDokumenta"] = smenaZaUbaciti;
                                    trenutniMySQLRed["idKorisnik"] = ((System.Data.DataRowView)povezivanjeHCPKasiri.Current)["Mapiranje"];
                                    trenutniMySQLRed["NapomenaGore"] = String.Format("Broj fiskalnog isecka: {0}", HCPRow1["Broj fiskalnog računa"]);
                                
                                    povezivanjeHCPIzlazRobeSaStavkamaSaKupcima.Filter = String.Format(@"idIzlazRobe = {0}", HCPRow1["idIzlazRobe"]);
                                    ubaciStavke(true, dsMySQL, povezivanjeHCPPoreskeStope, povezivanjeHCPArtikli,
                                        povezivanjeHCPIzlazRobeSaStavkamaSaKupcima, povezivanjeMySQLRoba, povezivanjeMySQLStavke, trenutniMySQLRed);
                                }
                                // Commits the field edits to the header row in memory; MySQL
                                // receives them with the final Zaglavlje Update.
                                povezivanjeMySQLZaglavlje.EndEdit();
                            }

                            // Mapiranje slogova
                            HCPRow1["Mapiranje"] = trenutniMySQLRed["idZaglavlje"];
                        }
                        #endregion
                    }
                    // Restores the full receipt list before the next totals row filters it again.
                    povezivanjeMySQLSaStavkamaSaKupcima.Filter = String.Empty;
                    povezivanjeMySQLSaStavkamaSaKupcima.EndEdit();

                    #region Izlaz robe sa stavkama bez kupaca
                    // The cashier row of this totals row supplies idKorisnik to the partner-4
                    // header and the payment headers below.
                    povezivanjeHCPKasiri.Position = povezivanjeHCPKasiri.Find("id", HCPRow["Operater"]);
                    dataRow = null;
                    // A new invoice number is drawn for every totals row. Its out value,
                    // NoviBrojDokumenta, also numbers this pass's Gotovina, Kartica and Cek
                    // headers.
                    NoviBroj = NorrevexUtil.FunkcijeBaze.NoviBrojFakture(Program.ConnectionString, "f", maskaIzvodjacanBroj + "/" + Program.DatumKnjizenja.ToString("yy"), true, Program.SifraMagacina, out NoviBrojDokumenta, trans);
                    // At most one row can match, because the no-customer totals are grouped by the
                    // same day and operator.
                    povezivanjeMySQLBezStavkeSStavkamaBezKupaca.Filter = String.Format(@"Datum = '{0:yyyy-MM-dd}' AND Operater = {1}", HCPRow["Datum"], HCPRow["Operater"]);
                    // When every sale of the day and operator had a customer, no partner-4 header
                    // is created or changed.
                    if(!povezivanjeMySQLBezStavkeSStavkamaBezKupaca.Count.Equals(0))
                    {
                        povezivanjeMySQLBezStavkeSStavkamaBezKupaca.MoveFirst();
                        redBezKupaca = (System.Data.DataRowView)povezivanjeMySQLBezStavkeSStavkamaBezKupaca.Current;
                        if(e.Cancel = backgroundWorkerUcitavanje.CancellationPending)
                        {
                            backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), "Proces je prekinut");
                            state = MySQLConn.State;
                            if(state.Equals(System.Data.ConnectionState.Closed))
                            {
                                MySQLConn.Open();
                            }
                            trans.Rollback();
                            throw new NotImplementedException(porukaPrekida);
                        }

                        // The partner-4 header for the day is found by posting date and mapped
                        // cashier, and the first match is used.
                        povezivanjeMySQLZaglavlje.Filter = String.Format(@"DatumKnjizenja = '{0:yyyy-MM-dd}' AND idPoslovniPartner = 4 AND idKorisnik = {1}",
                            redBezKupaca["Datum"], ((System.Data.DataRowView)povezivanjeHCPKasiri.Current)["Mapiranje"]);
                        if(povezivanjeMySQLZaglavlje.Count > 0)
                        {
                            povezivanjeMySQLZaglavlje.MoveFirst();
                            dataRow = (System.Data.DataRowView)povezivanjeMySQLZaglavlje.Current;
                        }

                        // With no header yet, one is inserted and its items are built; otherwise
                        // the found header is overwritten.
                        if(dataRow == null)
                        {
                            // Same column positions as the customer-header insert. It holds
                            // partner 4, the day three times and the shift as text, then NoviBroj.
                            // The totals come from the day's no-customer sums, with Kartica in the
                            // Ziro position and Cek in UplataNaRacun. Four empty texts follow,
                            // then status 1 and the mapped cashier.
                            dsMySQL.Tables["Zaglavlje"].Rows.Add(new object[] { null, 4,
                                redBezKupaca["Datum"], redBezKupaca["Datum"], redBezKupaca["Datum"], smenaZaUbaciti.ToString(),
                                NoviBroj,
                                "f", 0, redBezKupaca["Iznos"], 0, redBezKupaca["Kartica"],
                                String.Empty, String.Empty, String.Empty, String.Empty,
                                redBezKupaca["Cek"],
                                sada, 1,
                                Program.SifraMagacina, Program.SifraMagacina, 1, ((System.Data.DataRowView)povezivanjeHCPKasiri.Current)["Mapiranje"],
                                1, 0, 1, 0,
                                0, 0, Decimal.One, 0});
                            MySQLAdapterZaglavlje.Update(dsMySQL.Tables["Zaglavlje"]);

                            povezivanjeMySQLZaglavlje.MoveLast();
                            dataRow = (System.Data.DataRowView)povezivanjeMySQLZaglavlje.Current;

                            // The items come from the grouped no-customer item table for the same
                            // day and operator.
                            povezivanjeHCPStavkeIzlazaRobeBezKupaca.Filter = String.Format("Datum = '{0}' AND Operater = {1}", redBezKupaca["Datum"], redBezKupaca["Operater"]);
                            ubaciStavke(dsMySQL, povezivanjeHCPPoreskeStope, povezivanjeHCPArtikli,
                                povezivanjeHCPStavkeIzlazaRobeBezKupaca, povezivanjeMySQLRoba, povezivanjeMySQLStavke, dataRow);

                            // Mapiranje on the grouped SQLite row records which header received
                            // it; the value stays in memory.
                            redBezKupaca["Mapiranje"] = dataRow["idZaglavlje"];
                        }
                        else
                        {
                            odgovorZaIzbor = DialogResult.Yes;
                            if(odgovorZaIzbor.Equals(DialogResult.Yes))
                            {
                                // Overwrite path: the totals are replaced by the day's no-customer
                                // sums. Items no longer present in HCP for this day and operator
                                // are then removed, and ubaciStavke updates or adds the rest.
                                dataRow["Iznos"] = Convert.ToDecimal(redBezKupaca["Iznos"]);
                                dataRow["SaRabatom"] = Convert.ToDecimal(redBezKupaca["Kartica"]);
                                dataRow["UplataNaRacun"] = Convert.ToDecimal(redBezKupaca["Cek"]);
                                dataRow["DatumValute"] = sada;
                                dataRow["BrojDokumenta"] = smenaZaUbaciti.ToString();
                                dataRow["idKorisnik"] = ((System.Data.DataRowView)povezivanjeHCPKasiri.Current)["Mapiranje"];

                                // Pruning as for customer headers, except that an item survives
                                // when the day-and-operator item table contains its article.
                                povezivanjeMySQLStavke.Filter = String.Format(@"idZaglavlje = {0}", dataRow["idZaglavlje"]);

                                for(int k = 0; k < povezivanjeMySQLStavke.Count; k++)
                                {
                                    int artikal = povezivanjeHCPArtikli.Find("Mapiranje", ((System.Data.DataRowView)povezivanjeMySQLStavke[k])["idRoba"]);
                                    povezivanjeHCPArtikli.Position = artikal;
                                    povezivanjeHCPStavkeIzlazaRobeBezKupaca.Filter = String.Format("Datum = '{0}' AND Operater = {1} AND idRobe = {2}",
                                        redBezKupaca["Datum"], redBezKupaca["Operater"], ((System.Data.DataRowView)povezivanjeHCPArtikli.Current)["id"]);
                                    if(artikal < 0 || povezivanjeHCPStavkeIzlazaRobeBezKupaca.Count.Equals(0))
                                        povezivanjeMySQLStavke.RemoveAt(k--);
                                }
                                povezivanjeMySQLStavke.EndEdit();

                                // The article filter from pruning is replaced by the
                                // day-and-operator filter before the items are rebuilt.
                                povezivanjeHCPStavkeIzlazaRobeBezKupaca.Filter = String.Format("Datum = '{0}' AND Operater = {1}", redBezKupaca["Datum"], redBezKupaca["Operater"]);
                                ubaciStavke(dsMySQL, povezivanjeHCPPoreskeStope, povezivanjeHCPArtikli,
                                    povezivanjeHCPStavkeIzlazaRobeBezKupaca, povezivanjeMySQLRoba, povezivanjeMySQLStavke, dataRow);

                                povezivanjeMySQLStavke.Filter = String.Empty;
                            }
                            else if(odgovorZaIzbor.Equals(DialogResult.No))
                            {
                                dataRow["Iznos"] = Convert.ToDecimal(dataRow["Iznos"]) + Convert.ToDecimal(redBezKupaca["Iznos"]);
                                dataRow["SaRabatom"] = Convert.ToDecimal(dataRow["SaRabatom"]) + Convert.ToDecimal(redBezKupaca["Kartica"]);
                                dataRow["UplataNaRacun"] = Convert.ToDecimal(dataRow["UplataNaRacun"]) + Convert.ToDecimal(redBezKupaca["Cek"]);
                                dataRow["DatumValute"] = sada;
                                dataRow["BrojDokumenta"] = smenaZaUbaciti.ToString();
                                dataRow["idKorisnik"] = ((System.Data.DataRowView)povezivanjeHCPKasiri.Current)["Mapiranje"];

                                povezivanjeHCPStavkeIzlazaRobeBezKupaca.Filter = String.Format("Datum = '{0}' AND Operater = {1}", redBezKupaca["Datum"], redBezKupaca["Operater"]);
                                ubaciStavke(true, dsMySQL, povezivanjeHCPPoreskeStope, povezivanjeHCPArtikli,
                                    povezivanjeHCPStavkeIzlazaRobeBezKupaca, povezivanjeMySQLRoba, povezivanjeMySQLStavke, dataRow);
                            }
                            // The header edits reach MySQL with the final Zaglavlje Update, and
                            // the grouped row's mapping points at the updated header.
                            povezivanjeMySQLZaglavlje.EndEdit();

                            redBezKupaca["Mapiranje"] = dataRow["idZaglavlje"];
                        }
                    }
                    #endregion

                    #region Gotovina
                    if(e.Cancel = backgroundWorkerUcitavanje.CancellationPending)
                    {
                        backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), "Proces je prekinut");
                        state = MySQLConn.State;
                        if(state.Equals(System.Data.ConnectionState.Closed))
                        {
                            MySQLConn.Open();
                        }
                        trans.Rollback();
                        throw new NotImplementedException(porukaPrekida);
                    }

                    // Each payment type with a non-zero daily sum gets its own header for the day
                    // and cashier: Gotovina uses partner 1, Kartica 2 and Cek 3. The sums come
                    // from the totals row, which includes customer receipts.
                    nacinPlacanja = "Gotovina";
                    // A zero daily sum for a payment type creates or changes no header.
                    if(!Convert.ToDecimal(HCPRow[nacinPlacanja]).Equals(Decimal.Zero))
                    {
                        // Only invoice headers (Opis 'f') of partner 1 for this day and cashier
                        // are considered, and the first one found is reused.
                        povezivanjeMySQLZaglavlje.Filter = String.Format(@"Opis = 'f' AND idPoslovniPartner = 1 AND DatumKnjizenja = '{0:yyyy-MM-dd}' AND idKorisnik = {1}",
                            HCPRow["Datum"], ((System.Data.DataRowView)povezivanjeHCPKasiri.Current)["Mapiranje"]);
                        dataRow = null;
                        if(povezivanjeMySQLZaglavlje.Count > 0)
                        {
                            povezivanjeMySQLZaglavlje.MoveFirst();
                            dataRow = (System.Data.DataRowView)povezivanjeMySQLZaglavlje.Current;
                        }

                        maskaIzvodjacanBroj = "HCP0";
                        String cKlasa = "Datum";
                        if(dataRow == null)
                        {
                            // Both amount positions take the cash sum, and the payment name goes
                            // into the payment-method position. The Cash flag position is 1 here,
                            // where the sales headers use 0. The invoice number comes from
                            // maskaBrojaFakture with the suffix "G".
                            dsMySQL.Tables["Zaglavlje"].Rows.Add(new object[] { null, 1,
                                HCPRow[cKlasa], HCPRow[cKlasa], HCPRow[cKlasa], smenaZaUbaciti.ToString(),
                                String.Format(maskaBrojaFakture, NoviBrojDokumenta.ToString() + nacinPlacanja.Substring(0, 1).ToUpper()),
                                "f", 0, HCPRow[nacinPlacanja], 0, HCPRow[nacinPlacanja],
                                nacinPlacanja, String.Empty, String.Empty, String.Empty,
                                Decimal.Zero,
                                sada, 1,
                                Program.SifraMagacina, Program.SifraMagacina, 1, ((System.Data.DataRowView)povezivanjeHCPKasiri.Current)["Mapiranje"],
                                1, 0, 1, 0,
                                1, 0, Decimal.One, 0});
                            MySQLAdapterZaglavlje.Update(dsMySQL.Tables["Zaglavlje"]);

                            povezivanjeMySQLZaglavlje.MoveLast();
                            dataRow = (System.Data.DataRowView)povezivanjeMySQLZaglavlje.Current;
                            // The new payment header's id is passed with trans to
                            // NorrevexUtil.FunkcijeBaze.ZakljucajUKEPU, so that call takes part in
                            // the import's transaction.
                            NorrevexUtil.FunkcijeBaze.ZakljucajUKEPU("Zaglavlje", Convert.ToUInt32(dataRow["idZaglavlje"]), true, true, true, trans);
                        }
                        else
                        {
                            if(odgovorZaIzbor.Equals(DialogResult.None))
                                odgovorZaIzbor = DialogResult.Yes;

                            if(odgovorZaIzbor.Equals(DialogResult.Yes))
                            {
                                // An existing payment header is rewritten with the day's sum. The
                                // three notes are cleared, UplataNaRacun becomes zero, and
                                // OsnovZaFakturisanje gets the payment name.
                                dataRow["Iznos"] = Convert.ToDecimal(HCPRow[nacinPlacanja]);
                                dataRow["SaRabatom"] = dataRow["Iznos"];
                                dataRow["UplataNaRacun"] = Decimal.Zero;
                                dataRow["DatumValute"] = sada;
                                dataRow["DatumPrometaDobara"] = dataRow["DatumDokumenta"] = HCPRow[cKlasa];
                                dataRow["NapomenaDole"] = String.Empty;
                                dataRow["NapomenaGore"] = String.Empty;
                                dataRow["NapomenaPDV"] = String.Empty;
                                dataRow["BrojDokumenta"] = smenaZaUbaciti.ToString();
                                dataRow["idKorisnik"] = ((System.Data.DataRowView)povezivanjeHCPKasiri.Current)["Mapiranje"];
                                dataRow["OsnovZaFakturisanje"] = nacinPlacanja;
                            }
                            else if(odgovorZaIzbor.Equals(DialogResult.No))
                            {
                                dataRow["Iznos"] = Convert.ToDecimal(dataRow["Iznos"]) + Convert.ToDecimal(HCPRow[nacinPlacanja]);
                                dataRow["SaRabatom"] = dataRow["Iznos"];
                                dataRow["UplataNaRacun"] = Decimal.Zero;
                                dataRow["DatumValute"] = sada;
                                dataRow["DatumPrometaDobara"] = dataRow["DatumDokumenta"] = HCPRow[cKlasa];
                                dataRow["NapomenaDole"] = String.Empty;
                                dataRow["NapomenaGore"] = String.Empty;
                                dataRow["NapomenaPDV"] = String.Empty;
                                dataRow["BrojDokumenta"] = smenaZaUbaciti.ToString();
                                dataRow["idKorisnik"] = ((System.Data.DataRowView)povezivanjeHCPKasiri.Current)["Mapiranje"];
                                dataRow["OsnovZaFakturisanje"] = nacinPlacanja;
                            }
                            // Commits the field edits to the row in memory; MySQL receives them
                            // with the final Zaglavlje Update.
                            povezivanjeMySQLZaglavlje.EndEdit();
                        }
                    }
                    #endregion

                    #region Kartica
                    // Same steps as Gotovina, but with partner 2 and the suffix "K". When an
                    // existing header is rewritten, NapomenaPDV is left as it is.
                    nacinPlacanja = "Kartica";
                    if(e.Cancel = backgroundWorkerUcitavanje.CancellationPending)
                    {
                        backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), "Proces je prekinut");
                        state = MySQLConn.State;
                        if(state.Equals(System.Data.ConnectionState.Closed))
                        {
                            MySQLConn.Open();
                        }
                        trans.Rollback();
                        throw new NotImplementedException(porukaPrekida);
                    }

                    if(!Convert.ToDecimal(HCPRow[nacinPlacanja]).Equals(Decimal.Zero))
                    {
                        povezivanjeMySQLZaglavlje.Filter = String.Format(@"Opis = 'f' AND idPoslovniPartner = 2 AND DatumKnjizenja = '{0:yyyy-MM-dd}' AND idKorisnik = {1}",
                            HCPRow["Datum"], ((System.Data.DataRowView)povezivanjeHCPKasiri.Current)["Mapiranje"]);
                        dataRow = null;
                        if(povezivanjeMySQLZaglavlje.Count > 0)
                        {
                            povezivanjeMySQLZaglavlje.MoveFirst();
                            dataRow = (System.Data.DataRowView)povezivanjeMySQLZaglavlje.Current;
                        }

                        maskaIzvodjacanBroj = "HCP0";
                        String cKlasa = "Datum";
                        if(dataRow == null)
                        {
                            // Same layout as the Gotovina insert, with partner 2 in the second
                            // position and the card sum in both amount positions.
                            dsMySQL.Tables["Zaglavlje"].Rows.Add(new object[] { null, 2,
                                HCPRow[cKlasa], HCPRow[cKlasa], HCPRow[cKlasa], smenaZaUbaciti.ToString(),
                                String.Format(maskaBrojaFakture, NoviBrojDokumenta.ToString() + nacinPlacanja.Substring(0, 1).ToUpper()),
                                "f", 0, HCPRow[nacinPlacanja], 0, HCPRow[nacinPlacanja],
                                nacinPlacanja, String.Empty, String.Empty, String.Empty,
                                Decimal.Zero,
                                sada, 1,
                                Program.SifraMagacina, Program.SifraMagacina, 1, ((System.Data.DataRowView)povezivanjeHCPKasiri.Current)["Mapiranje"],
                                1, 0, 1, 0,
                                1, 0, Decimal.One, 0});
                            MySQLAdapterZaglavlje.Update(dsMySQL.Tables["Zaglavlje"]);

                            povezivanjeMySQLZaglavlje.MoveLast();
                            dataRow = (System.Data.DataRowView)povezivanjeMySQLZaglavlje.Current;
                            NorrevexUtil.FunkcijeBaze.ZakljucajUKEPU("Zaglavlje", Convert.ToUInt32(dataRow["idZaglavlje"]), true, true, true, trans);
                        }
                        else
                        {
                            if(odgovorZaIzbor.Equals(DialogResult.None))
                                odgovorZaIzbor = DialogResult.Yes;

                            if(odgovorZaIzbor.Equals(DialogResult.Yes))
                            {
                                dataRow["Iznos"] = Convert.ToDecimal(HCPRow[nacinPlacanja]);
                                dataRow["SaRabatom"] = dataRow["Iznos"];
                                dataRow["UplataNaRacun"] = Decimal.Zero;
                                dataRow["DatumValute"] = sada;
                                dataRow["DatumPrometaDobara"] = dataRow["DatumDokumenta"] = HCPRow[cKlasa];
                                dataRow["NapomenaDole"] = String.Empty;
                                dataRow["NapomenaGore"] = String.Empty;
                                dataRow["BrojDokumenta"] = smenaZaUbaciti.ToString();
                                dataRow["idKorisnik"] = ((System.Data.DataRowView)povezivanjeHCPKasiri.Current)["Mapiranje"];
                                dataRow["OsnovZaFakturisanje"] = nacinPlacanja;
                            }
                            else if(odgovorZaIzbor.Equals(DialogResult.No))
                            {
                                dataRow["Iznos"] = Convert.ToDecimal(dataRow["Iznos"]) + Convert.ToDecimal(HCPRow[nacinPlacanja]);
                                dataRow["SaRabatom"] = dataRow["Iznos"];
                                dataRow["UplataNaRacun"] = Decimal.Zero;
                                dataRow["DatumValute"] = sada;
                                dataRow["DatumPrometaDobara"] = dataRow["DatumDokumenta"] = HCPRow[cKlasa];
                                dataRow["NapomenaDole"] = String.Empty;
                                dataRow["NapomenaGore"] = String.Empty;
                                dataRow["BrojDokumenta"] = smenaZaUbaciti.ToString();
                                dataRow["idKorisnik"] = ((System.Data.DataRowView)povezivanjeHCPKasiri.Current)["Mapiranje"];
                                dataRow["OsnovZaFakturisanje"] = nacinPlacanja;
                            }
                            povezivanjeMySQLZaglavlje.EndEdit();
                        }
                    }
                    #endregion

                    #region Cek
                    // Same steps as Gotovina, with partner 3 and the suffix "C". A rewritten
                    // header gets NapomenaGore "Broj fiskalnog isecka:" with no number after it.
                    nacinPlacanja = "Cek";
                    if(e.Cancel = backgroundWorkerUcitavanje.CancellationPending)
                    {
                        backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), "Proces je prekinut");
                        state = MySQLConn.State;
                        if(state.Equals(System.Data.ConnectionState.Closed))
                        {
                            MySQLConn.Open();
                        }
                        trans.Rollback();
                        throw new NotImplementedException(porukaPrekida);
                    }

                    if(!Convert.ToDecimal(HCPRow[nacinPlacanja]).Equals(Decimal.Zero))
                    {
                        povezivanjeMySQLZaglavlje.Filter = String.Format(@"Opis = 'f' AND idPoslovniPartner = 3 AND DatumKnjizenja = '{0:yyyy-MM-dd}' AND idKorisnik = {1}",
                            HCPRow["Datum"], ((System.Data.DataRowView)povezivanjeHCPKasiri.Current)["Mapiranje"]);
                        dataRow = null;
                        if(povezivanjeMySQLZaglavlje.Count > 0)
                        {
                            povezivanjeMySQLZaglavlje.MoveFirst();
                            dataRow = (System.Data.DataRowView)povezivanjeMySQLZaglavlje.Current;
                        }

                        maskaIzvodjacanBroj = "HCP0";
                        String cKlasa = "Datum";
                        if(dataRow == null)
                        {
                            // Same layout as the Gotovina insert, with partner 3 and the cheque
                            // sum in both amount positions.
                            dsMySQL.Tables["Zaglavlje"].Rows.Add(new object[] { null, 3,
                                HCPRow[cKlasa], HCPRow[cKlasa], HCPRow[cKlasa], smenaZaUbaciti.ToString(),
                                String.Format(maskaBrojaFakture, NoviBrojDokumenta.ToString() + nacinPlacanja.Substring(0, 1).ToUpper()),
                                "f", 0, HCPRow[nacinPlacanja], 0, HCPRow[nacinPlacanja],
                                nacinPlacanja, String.Empty, String.Empty, String.Empty,
                                Decimal.Zero,
                                sada, 1,
                                Program.SifraMagacina, Program.SifraMagacina, 1, ((System.Data.DataRowView)povezivanjeHCPKasiri.Current)["Mapiranje"],
                                1, 0, 1, 0,
                                1, 0, Decimal.One, 0});
                            MySQLAdapterZaglavlje.Update(dsMySQL.Tables["Zaglavlje"]);

                            povezivanjeMySQLZaglavlje.MoveLast();
                            dataRow = (System.Data.DataRowView)povezivanjeMySQLZaglavlje.Current;
                            NorrevexUtil.FunkcijeBaze.ZakljucajUKEPU("Zaglavlje", Convert.ToUInt32(dataRow["idZaglavlje"]), true, true, true, trans);
                        }
                        else
                        {
                            if(odgovorZaIzbor.Equals(DialogResult.None))
                                odgovorZaIzbor = DialogResult.Yes;

                            if(odgovorZaIzbor.Equals(DialogResult.Yes))
                            {
                                dataRow["Iznos"] = Convert.ToDecimal(HCPRow[nacinPlacanja]);
                                dataRow["SaRabatom"] = dataRow["Iznos"];
                                dataRow["UplataNaRacun"] = Decimal.Zero;
                                dataRow["DatumValute"] = sada;
                                dataRow["DatumPrometaDobara"] = dataRow["DatumDokumenta"] = HCPRow[cKlasa];
                                dataRow["NapomenaDole"] = String.Empty;
                                dataRow["NapomenaGore"] = "Broj fiskalnog isecka:";
                                dataRow["NapomenaPDV"] = String.Empty;
                                dataRow["BrojDokumenta"] = smenaZaUbaciti.ToString();
                                dataRow["idKorisnik"] = ((System.Data.DataRowView)povezivanjeHCPKasiri.Current)["Mapiranje"];
                                dataRow["OsnovZaFakturisanje"] = nacinPlacanja;
                            }
                            else if(odgovorZaIzbor.Equals(DialogResult.No))
                            {
                                dataRow["Iznos"] = Convert.ToDecimal(dataRow["Iznos"]) + Convert.ToDecimal(HCPRow[nacinPlacanja]);
                                dataRow["SaRabatom"] = dataRow["Iznos"];
                                dataRow["UplataNaRacun"] = Decimal.Zero;
                                dataRow["DatumValute"] = sada;
                                dataRow["DatumPrometaDobara"] = dataRow["DatumDokumenta"] = HCPRow[cKlasa];
                                dataRow["NapomenaDole"] = String.Empty;
                                dataRow["NapomenaGore"] = "Broj fiskalnog isecka:";
                                dataRow["NapomenaPDV"] = String.Empty;
                                dataRow["BrojDokumenta"] = smenaZaUbaciti.ToString();
                                dataRow["idKorisnik"] = ((System.Data.DataRowView)povezivanjeHCPKasiri.Current)["Mapiranje"];
                                dataRow["OsnovZaFakturisanje"] = nacinPlacanja;
                            }
                            povezivanjeMySQLZaglavlje.EndEdit();
                        }
                    }
                    #endregion
                }
                // Resets the filter so the no-customer totals view is whole again.
                povezivanjeMySQLBezStavkeSStavkamaBezKupaca.Filter = String.Empty;
                povezivanjeMySQLBezStavke.EndEdit();
                #endregion

                // Stage 7 (87). Phase three mirrors phase one, for customer receipts dated after
                // the last totals row.
                backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(maksimalniBrojNapretka * (++trenutniBrojKoraka) / ukupanBrojKoraka), "U toku je ažuriranje podataka (3/3)...");
                // Od datuma poslednje stavke, sa drugim iznosima, dodaj...
                povezivanjeMySQLBezStavke.MoveLast();
                // Keeps only customer receipts dated strictly after the Datum of the last totals
                // row.
                povezivanjeMySQLSaStavkamaSaKupcima.Filter = String.Format(@"Datum > '{0:yyyy-MM-dd}'", ((System.Data.DataRowView)povezivanjeMySQLBezStavke.Current)["Datum"]);
                // Same call as in phase one; progress inside the method now starts from stage 7.
                deoSaKupcima(e, porukaPrekida, maksimalniBrojNapretka, ukupanBrojKoraka, trenutniBrojKoraka, trans, MySQLConn, ref dataRow, dsMySQL, MySQLAdapterZaglavlje, ref sada, povezivanjeHCPKupci, povezivanjeHCPKasiri, povezivanjeHCPPoreskeStope, povezivanjeHCPArtikli, povezivanjeMySQLSaStavkamaSaKupcima, povezivanjeHCPIzlazRobeSaStavkamaSaKupcima, povezivanjeMySQLRoba, povezivanjeMySQLZaglavlje, povezivanjeMySQLStavke, ref maskaIzvodjacanBroj, smenaZaUbaciti, ref NoviBrojDokumenta, ref odgovorZaIzbor);

                // Headers were written one by one as they were added; this Update sends the field
                // edits made on existing headers. The Stavke Update then sends, in one call, every
                // item added, changed or removed in memory during the run.
                MySQLAdapterZaglavlje.Update(dsMySQL.Tables["Zaglavlje"]);
                // Only the Stavke write is timed. The elapsed TimeSpan, as text, goes to
                // ErrorLogger.WriteToEventLog with the program name.
                DateTime Start = DateTime.Now;
                MySQLAdapterStavke.Update(dsMySQL.Tables["Stavke"]);
                DateTime Stop = DateTime.Now;

                ErrorLogger.WriteToEventLog(Stop.Subtract(Start).ToString(), Program.ImeRadnogPrograma, System.Diagnostics.EventLogEntryType.Information, "NorrevexLog");

                // Stage 8 reports 100 * 8 / 8 = 100 before the stock update, which is the last
                // step before the commit.
                backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(maksimalniBrojNapretka * (++trenutniBrojKoraka) / ukupanBrojKoraka), "U toku je ažuriranje količina...");

                if(e.Cancel = backgroundWorkerUcitavanje.CancellationPending)
                {
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), "Proces je prekinut");
                    state = MySQLConn.State;
                    if(state.Equals(System.Data.ConnectionState.Closed))
                    {
                        MySQLConn.Open();
                    }
                    trans.Rollback();
                    throw new NotImplementedException(porukaPrekida);
                }

                #endregion

                #region Ažuriranje

                // The statement is Program.KolicinaNaZalihamaUpdate with a terminating semicolon.
                string KomandaZaAzuriranje = string.Empty;

                // Running this SQL through the Roba adapter's Fill executes it on trans. The stock
                // recalculation therefore sees the items written above and commits or rolls back
                // with them.
                KomandaZaAzuriranje += Program.KolicinaNaZalihamaUpdate + ";";

                MySQLAdapterRoba.SelectCommand.CommandText = KomandaZaAzuriranje;
                // The empty DataTable only receives whatever result set the statement returns, and
                // it is discarded.
                MySQLAdapterRoba.Fill(new System.Data.DataTable());

                //Brišemo tabele iz memorije
                table.Clear();

                //Zatvaramo pristup SQLite bazi
                SQLiteAdapter.Dispose();
                // The SQLite objects are released here, before the finally block tries to delete
                // the decompressed file.
                SQLiteConn.Dispose();

                #endregion

                // Commit needs an open connection, so the same state check as in the rollback
                // blocks runs first.
                state = MySQLConn.State;
                if(state.Equals(System.Data.ConnectionState.Closed))
                {
                    MySQLConn.Open();
                }
                // The only commit: nothing written through trans persists unless every step up to
                // here has succeeded.
                trans.Commit();

                // Reports a full bar with the completion message; RunWorkerCompleted then
                // re-enables the buttons.
                backgroundWorkerUcitavanje.ReportProgress(maksimalniBrojNapretka, "Proces je završen");
            }
            catch(Exception ex)
            {
                // After any failure, including a cancellation whose block has already rolled back,
                // a rollback is tried again. Its own errors are ignored so they do not replace the
                // original exception.
                if(trans != null)
                {
                    try
                    {
                        state = MySQLConn.State;
                        if(state.Equals(System.Data.ConnectionState.Closed))
                        {
                            MySQLConn.Open();
                        }
                        trans.Rollback();
                    }
                    catch
                    {
                    }
                }

                // A cancellation ends here silently, because its exception carries porukaPrekida.
                // Any other error is reported both in the progress label and in a message box
                // showing ex.Message.
                if(!ex.Message.Equals(porukaPrekida))
                {
                    // Reports the error text against the current stage; the label keeps showing it
                    // after completion.
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), String.Format("Greška... ({0})", ex.Message));
                    MessageBox.Show(String.Format("Greška prilikom otvaranje datoteke Kasikoma (HCP):\r\n{0}", ex.Message), "Greška...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                // Runs on success, failure and cancellation alike: the connection is closed unless
                // it is already closed, and the decompressed file is deleted.
                state = MySQLConn.State;
                if(!state.Equals(System.Data.ConnectionState.Closed))
                {
                    MySQLConn.Close();
                }

                // File.Exists skips a path that is already gone, and any delete error is swallowed
                // so it cannot replace the import's outcome.
                if(!String.IsNullOrEmpty(datoteka) && System.IO.File.Exists(datoteka))
                {
                    try
                    {
                        System.IO.File.Delete(datoteka);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Creates or rewrites one header per customer receipt visible in the receipt source, which
        /// the caller has already filtered by date. For each receipt it reads the mapped customer
        /// and cashier and looks for an existing header by date, shift, partner and fiscal number.
        /// It either inserts a numbered header with its items, or overwrites the found header and
        /// prunes and refreshes its items. dataRow, primerBroj, NoviBrojDokumenta and odgovor are
        /// passed by ref, so the caller sees their last values.
        /// </summary>
        private void deoSaKupcima(System.ComponentModel.DoWorkEventArgs e, String porukaPrekida, int maksimalniBrojNapretka, int ukupanBrojKoraka, int trenutniBrojKoraka,
            MySqlTransaction trans, MySqlConnection MySQLConn, ref System.Data.DataRowView dataRow, System.Data.DataSet dsMySQL, MySqlDataAdapter MySQLAdapterZaglavlje, 
            ref DateTime sada, System.Windows.Forms.BindingSource povezivanjeHCPKupci, System.Windows.Forms.BindingSource povezivanjeHCPKasiri, 
            System.Windows.Forms.BindingSource povezivanjeHCPPoreskeStope, System.Windows.Forms.BindingSource povezivanjeHCPArtikli, 
            System.Windows.Forms.BindingSource povezivanjeHCPIzlazRobeSaStavkamaSaKupcima, System.Windows.Forms.BindingSource povezivanjeHCPStavkeIzlazaRobeSaKupcima, 
            System.Windows.Forms.BindingSource povezivanjeMySQLRoba, System.Windows.Forms.BindingSource povezivanjeMySQLZaglavlje, 
            System.Windows.Forms.BindingSource povezivanjeMySQLStavke, ref String primerBroj, int smenaZaUbaciti, ref int NoviBrojDokumenta, ref DialogResult odgovor)
        {
            // Walks the receipts through the caller's filter. This method changes filters only on
            // the header, item and customer-item sources, never on the loop source.
            for(int j = 0; j < povezivanjeHCPIzlazRobeSaStavkamaSaKupcima.Count; j++)
            {
                if(e.Cancel = backgroundWorkerUcitavanje.CancellationPending)
                {
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(trenutniBrojKoraka / ukupanBrojKoraka * maksimalniBrojNapretka), "Proces je prekinut");
                    // Declared locally because this method has no shared state variable; otherwise
                    // this is the same cancel block as in Ucitaj.
                    System.Data.ConnectionState state = MySQLConn.State;
                    if(state.Equals(System.Data.ConnectionState.Closed))
                    {
                        MySQLConn.Open();
                    }
                    trans.Rollback();
                    throw new NotImplementedException(porukaPrekida);
                }

                // With trenutniBrojKoraka at 5, receipt 3 of 12 reports 100 * (5 + 0.25) / 8 =
                // 65.625, rounded to 66.
                backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(
                    maksimalniBrojNapretka * (trenutniBrojKoraka + 1 * j / (decimal)povezivanjeHCPIzlazRobeSaStavkamaSaKupcima.Count) / ukupanBrojKoraka),
                   "U toku je ažuriranje prodaje (Izlaz robe)..."
                );

                System.Data.DataRowView HCPRow1 = (System.Data.DataRowView)povezivanjeHCPIzlazRobeSaStavkamaSaKupcima[j];

                // Customer and cashier rows are positioned by their HCP ids, so Current gives
                // their Mapiranje ids.
                povezivanjeHCPKupci.Position = povezivanjeHCPKupci.Find("id", HCPRow1["idKupca"]);
                povezivanjeHCPKasiri.Position = povezivanjeHCPKasiri.Find("id", HCPRow1["Operater"]);

                // Existing headers are recognised by posting date, shift, mapped partner and the
                // fiscal receipt number text.
                povezivanjeMySQLZaglavlje.Filter = String.Format(
                    @"DatumKnjizenja = '{0:yyyy-MM-dd}' AND BrojDokumenta = '{1}' AND " +
                    "idPoslovniPartner = {2} AND NapomenaGore = 'Broj fiskalnog isecka: {3}'", 
                    HCPRow1["Datum"], smenaZaUbaciti, ((System.Data.DataRowView)povezivanjeHCPKupci.Current)["Mapiranje"], HCPRow1["Broj fiskalnog računa"]);

                // Reset so that the previous receipt's header is not reused; the caller also
                // receives this value through ref.
                dataRow = null;
                if(povezivanjeMySQLZaglavlje.Count > 0)
                {
                    povezivanjeMySQLZaglavlje.MoveFirst();
                    dataRow = (System.Data.DataRowView)povezivanjeMySQLZaglavlje.Current;
                }

                // Because primerBroj is passed by ref, the caller's mask is set too. The invoice
                // number is then drawn with the mask "HCP0/" followed by the year digits.
                primerBroj = "HCP0";
                String cKlasa = "Datum";
                if(dataRow == null)
                {
                    // Same column positions as the customer-header insert in Ucitaj.
                    // NoviBrojFakture also sets NoviBrojDokumenta through out, which reaches the
                    // caller by ref.
                    dsMySQL.Tables["Zaglavlje"].Rows.Add(new object[] { null, /*Dobavljac*/((System.Data.DataRowView)povezivanjeHCPKupci.Current)["Mapiranje"],
                                /*DatumKnjizenja*/HCPRow1[cKlasa], /*DatumFakture*/HCPRow1[cKlasa], /*DatumPDV*/HCPRow1[cKlasa], /*BrojDokumenta*/smenaZaUbaciti,
                                /*BrojFakture*/NorrevexUtil.FunkcijeBaze.NoviBrojFakture(Program.ConnectionString, "f", primerBroj + "/" + Program.DatumKnjizenja.ToString("yy"), true, Program.SifraMagacina, out NoviBrojDokumenta, trans),
                                /*Opis*/"f", /*Rabat*/0, /*Iznos*/HCPRow1["Iznos"], /*Akontacija*/0, /*Ziro*/HCPRow1["Kartica"], 
                                /*NacinPlacanja*/String.Empty, 
                                /*NapomenaGore*/String.Format("Broj kartice: {0}; broj SLIP: {1}", HCPRow1["BrojKartice"], HCPRow1["BrojSLIP"]), 
                                /*NapomenaDole*/String.Format("Broj fiskalnog isecka: {0}", HCPRow1["Broj fiskalnog računa"]),
                                /*NapomenaPDV*/String.Empty,
                                /*UplataNaRacun*/HCPRow1["Cek"], 
                                /*DatumValute*/sada, /*Referent*/1,
                                /*idMagacin*/Program.SifraMagacina, /*idMagacinPrijem*/Program.SifraMagacina, /*Status*/1, 
                                /*idKorisnik*/((System.Data.DataRowView)povezivanjeHCPKasiri.Current)["Mapiranje"],
                                /*Fiskalni*/1, /*PreuzetNalog*/0, /*ObradjenNalog*/1, /*OmoguciIzmenuCeneNalogPrebacen*/0,
                                /*Cash*/0, /*Authorized*/0, /*Exchange*/Decimal.One, /*PrenetiNalog*/0});
                    // Written immediately so that ubaciStavke can give each new item this header's
                    // idZaglavlje.
                    MySQLAdapterZaglavlje.Update(dsMySQL.Tables["Zaglavlje"]);                    

                    povezivanjeMySQLZaglavlje.MoveLast();
                    dataRow = (System.Data.DataRowView)povezivanjeMySQLZaglavlje.Current;
                    // Limits the items to this receipt's idIzlazRobe before ubaciStavke walks
                    // through them.
                    povezivanjeHCPStavkeIzlazaRobeSaKupcima.Filter = String.Format(@"idIzlazRobe = {0}", HCPRow1["idIzlazRobe"]);
                    ubaciStavke(dsMySQL, povezivanjeHCPPoreskeStope, povezivanjeHCPArtikli,
                        povezivanjeHCPStavkeIzlazaRobeSaKupcima, povezivanjeMySQLRoba, povezivanjeMySQLStavke, dataRow);
                }
                else
                {
                    // The found header is overwritten with this receipt's amounts, dates, cashier
                    // and notes.
                    odgovor = DialogResult.Yes;
                    if(odgovor.Equals(DialogResult.Yes))
                    {
                        //                            ZAPIS ZA IZMENU                                                /  Zapisi Iz SQLite baze
                        dataRow["Iznos"] = Convert.ToDecimal(HCPRow1["Iznos"]);
                        // SaRabatom and UplataNaRacun take the card and cheque parts of the
                        // receipt.
                        dataRow["SaRabatom"] = Convert.ToDecimal(HCPRow1["Kartica"]);
                        dataRow["UplataNaRacun"] = Convert.ToDecimal(HCPRow1["Cek"]);
                        dataRow["DatumValute"] = sada;
                        dataRow["DatumPrometaDobara"] = dataRow["DatumDokumenta"] = HCPRow1[cKlasa];
                        dataRow["NapomenaDole"] = String.Format("Broj kartice: {0}; broj SLIP: {1}", HCPRow1["BrojKartice"], HCPRow1["BrojSLIP"]);
                        dataRow["BrojDokumenta"] = smenaZaUbaciti;
                        dataRow["idKorisnik"] = ((System.Data.DataRowView)povezivanjeHCPKasiri.Current)["Mapiranje"];
                        dataRow["NapomenaGore"] = String.Format("Broj fiskalnog isecka: {0}", HCPRow1["Broj fiskalnog računa"]);

                        // Compares the header's existing items with the receipt. An item is
                        // removed when no HCP article maps to its idRoba or the receipt lacks that
                        // article, and k-- compensates for the shift after RemoveAt.
                        povezivanjeMySQLStavke.Filter = String.Format(@"idZaglavlje = {0}", dataRow["idZaglavlje"]);

                        for(int k = 0; k < povezivanjeMySQLStavke.Count; k++)
                        {
                            int artikal = povezivanjeHCPArtikli.Find("Mapiranje", ((System.Data.DataRowView)povezivanjeMySQLStavke[k])["idRoba"]);
                            povezivanjeHCPArtikli.Position = artikal;
                            povezivanjeHCPStavkeIzlazaRobeSaKupcima.Filter = String.Format("idIzlazRobe = {0} AND idRobe = {1}", HCPRow1["idIzlazRobe"], ((System.Data.DataRowView)povezivanjeHCPArtikli.Current)["id"]);
                            if(artikal < 0 || povezivanjeHCPStavkeIzlazaRobeSaKupcima.Count.Equals(0))
                                povezivanjeMySQLStavke.RemoveAt(k--);
                        }
                        povezivanjeMySQLStavke.EndEdit();

                        // Restores the whole-receipt filter after the per-article filters of the
                        // pruning loop.
                        povezivanjeHCPStavkeIzlazaRobeSaKupcima.Filter = String.Format(@"idIzlazRobe = {0}", HCPRow1["idIzlazRobe"]);
                        ubaciStavke(dsMySQL, povezivanjeHCPPoreskeStope, povezivanjeHCPArtikli,
                            povezivanjeHCPStavkeIzlazaRobeSaKupcima, povezivanjeMySQLRoba, povezivanjeMySQLStavke, dataRow);

                        // Clearing the filter lets later Find calls on the item source see the
                        // items of every header.
                        povezivanjeMySQLStavke.Filter = String.Empty;
                    }
                    else if(odgovor.Equals(DialogResult.No))
                    {
                        //                            ZAPIS ZA DODAVANJE                                             /  Zapisi Iz SQLite baze
                        dataRow["Iznos"] = Convert.ToDecimal(dataRow["Iznos"]) + Convert.ToDecimal(HCPRow1["Iznos"]);
                        dataRow["SaRabatom"] = Convert.ToDecimal(dataRow["SaRabatom"]) + Convert.ToDecimal(HCPRow1["Kartica"]);
                        dataRow["UplataNaRacun"] = Convert.ToDecimal(dataRow["UplataNaRacun"]) + Convert.ToDecimal(HCPRow1["Cek"]);
                        dataRow["DatumValute"] = sada;
                        dataRow["DatumPrometaDobara"] = dataRow["DatumDokumenta"] = HCPRow1[cKlasa];
                        dataRow["NapomenaDole"] = String.Format("Broj kartice: {0}; broj SLIP: {1}", HCPRow1["BrojKartice"], HCPRow1["BrojSLIP"]);
                        dataRow["BrojDokumenta"] = smenaZaUbaciti;
                        dataRow["idKorisnik"] = ((System.Data.DataRowView)povezivanjeHCPKasiri.Current)["Mapiranje"];
                        dataRow["NapomenaGore"] = String.Format("Broj fiskalnog isecka: {0}", HCPRow1["Broj fiskalnog računa"]);

                        povezivanjeHCPStavkeIzlazaRobeSaKupcima.Filter = String.Format(@"idIzlazRobe = {0}", HCPRow1["idIzlazRobe"]);
                        ubaciStavke(true, dsMySQL, povezivanjeHCPPoreskeStope, povezivanjeHCPArtikli,
                            povezivanjeHCPStavkeIzlazaRobeSaKupcima, povezivanjeMySQLRoba, povezivanjeMySQLStavke, dataRow);
                    }
                    povezivanjeMySQLZaglavlje.EndEdit();
                }

                // Mapiranje slogova
                HCPRow1["Mapiranje"] = dataRow["idZaglavlje"];
            }
            // Commits any pending edit on the current receipt row in memory.
            povezivanjeHCPIzlazRobeSaStavkamaSaKupcima.EndEdit();
        }

        /// <summary>
        /// Default overload: it replaces or adds items rather than summing into existing ones.
        /// </summary>
        static void ubaciStavke(System.Data.DataSet dsMySQL,
            System.Windows.Forms.BindingSource povezivanjeHCPPoreskeStope, System.Windows.Forms.BindingSource povezivanjeHCPArtikli,
            System.Windows.Forms.BindingSource povezivanjeHCPStavkeIzlazaRobe, System.Windows.Forms.BindingSource povezivanjeMySQLRoba,
            System.Windows.Forms.BindingSource povezivanjeMySQLStavke,
            System.Data.DataRowView trenutniMySQLRed)
        {
            ubaciStavke(false, dsMySQL, povezivanjeHCPPoreskeStope, povezivanjeHCPArtikli, povezivanjeHCPStavkeIzlazaRobe, povezivanjeMySQLRoba, povezivanjeMySQLStavke, trenutniMySQLRed);
        }

        /// <summary>
        /// Builds the MySQL items of one header from the HCP items visible in
        /// povezivanjeHCPStavkeIzlazaRobe, which callers filter to one receipt or to one day and
        /// operator. Each HCP item reaches its MySQL article through the Mapiranje of its HCP
        /// article. With dodavanje true, the item is summed into an existing item of the same
        /// article; otherwise an existing item is compared and replaced, and a missing one is
        /// added. Rows are only added to the Stavke DataTable and reach MySQL with the final Update
        /// in Ucitaj.
        /// </summary>
        static void ubaciStavke(bool dodavanje, System.Data.DataSet dsMySQL,
                System.Windows.Forms.BindingSource povezivanjeHCPPoreskeStope, System.Windows.Forms.BindingSource povezivanjeHCPArtikli,
                System.Windows.Forms.BindingSource povezivanjeHCPStavkeIzlazaRobe, System.Windows.Forms.BindingSource povezivanjeMySQLRoba,
                System.Windows.Forms.BindingSource povezivanjeMySQLStavke,
                System.Data.DataRowView trenutniMySQLRed)
        {
            // A null header leaves the items untouched, so a failed header lookup costs nothing
            // here.
            if(trenutniMySQLRed == null)
            {
                return;
            }

            // nasao is set only in adding mode, once for each HCP item.
            bool nasao = false;
            int pronadjen = -1;

            #region Stavke
            // Iterates the filtered SQLite view; editing Stavke inside the loop does not change
            // this view.
            foreach(System.Data.DataRowView HCPRow2 in povezivanjeHCPStavkeIzlazaRobe)
            {
                // Three lookups position the HCP article, its tax rate and the mapped MySQL
                // article; the rest of the body reads them through Current.
                povezivanjeHCPArtikli.Position = povezivanjeHCPArtikli.Find("id", HCPRow2["idRobe"]);
                povezivanjeHCPPoreskeStope.Position = povezivanjeHCPPoreskeStope.Find("id", ((System.Data.DataRowView)povezivanjeHCPArtikli.Current)["Poreska grupa"]);
                // This MySQL article's ProdajnaCena becomes the item's NabavnaCena, so purchase
                // values follow the catalogue price.
                povezivanjeMySQLRoba.Position = povezivanjeMySQLRoba.Find("idRoba", ((System.Data.DataRowView)povezivanjeHCPArtikli.Current)["Mapiranje"]);

                if(dodavanje)
                {
                    // Adding mode looks for an item of this header with the same mapped article.
                    povezivanjeMySQLStavke.Filter = String.Format("idZaglavlje = {0} AND idRoba = {1}",
                        trenutniMySQLRed["idZaglavlje"], ((System.Data.DataRowView)povezivanjeHCPArtikli.Current)["Mapiranje"]);
                    nasao = (povezivanjeMySQLStavke.Count > 0);
                }

                if(dodavanje && nasao)
                {
                    povezivanjeMySQLStavke.MoveFirst();
                    // The first matching item of the header absorbs the HCP item.
                    System.Data.DataRowView dataRow = (System.Data.DataRowView)povezivanjeMySQLStavke.Current;

                    //ZAPIS ZA DODAVANJE sa SQLite baze
                    dataRow["Kolicina"] = Convert.ToDecimal(dataRow["Kolicina"]) + Convert.ToDecimal(HCPRow2["Količina"]);

                    // The catalogue price replaces NabavnaCena, and the HCP price replaces both
                    // price fields. Quantity and all value fields accumulate.
                    dataRow["NabavnaCena"] = Convert.ToDecimal(((System.Data.DataRowView)povezivanjeMySQLRoba.Current)["ProdajnaCena"]);
                    dataRow["ProdajnaCena"] = Convert.ToDecimal(HCPRow2["Prodajna cena"]);
                    dataRow["CenaSaRabatom"] = Convert.ToDecimal(HCPRow2["Prodajna cena"]);

                    dataRow["ProdajnaVrednost"] = Convert.ToDecimal(dataRow["ProdajnaVrednost"]) + Convert.ToDecimal(HCPRow2["Vrednost"]);

                    // VAT is extracted from a gross value. Vrednost 120 at Procenat 20 gives 120 *
                    // (1 - 100 / 120) ≈ 20 VAT and 120 / 1.2 = 100 without VAT. The arithmetic is
                    // decimal because the rate goes through Convert.ToDecimal.
                    dataRow["IznosPDV"] = Convert.ToDecimal(dataRow["IznosPDV"]) + Convert.ToDecimal(HCPRow2["Vrednost"]) * (1 - 100 / (100 + Convert.ToDecimal(((System.Data.DataRowView)povezivanjeHCPPoreskeStope.Current)["Procenat"])));
                    dataRow["ProdajnaVrednostBezPDV"] = Convert.ToDecimal(dataRow["ProdajnaVrednostBezPDV"]) + Convert.ToDecimal(HCPRow2["Vrednost"]) / (1 + Convert.ToDecimal(((System.Data.DataRowView)povezivanjeHCPPoreskeStope.Current)["Procenat"]) / 100);

                    // Purchase values use quantity times the catalogue price, with the same VAT
                    // split. Two units at 50 give 100, about 16.67 VAT and 83.33 without VAT.
                    dataRow["NabavnaVrednost"] = Convert.ToDecimal(dataRow["NabavnaVrednost"]) + Convert.ToDecimal(HCPRow2["Količina"]) * Convert.ToDecimal(((System.Data.DataRowView)povezivanjeMySQLRoba.Current)["ProdajnaCena"]);
                    dataRow["NabavniIznosPDV"] = Convert.ToDecimal(dataRow["NabavniIznosPDV"]) + Convert.ToDecimal(HCPRow2["Količina"]) * Convert.ToDecimal(((System.Data.DataRowView)povezivanjeMySQLRoba.Current)["ProdajnaCena"]) * (1 - 100 / (100 + Convert.ToDecimal(((System.Data.DataRowView)povezivanjeHCPPoreskeStope.Current)["Procenat"])));
                    dataRow["NabavnaVrednostBezPDV"] = Convert.ToDecimal(dataRow["NabavnaVrednostBezPDV"]) + Convert.ToDecimal(HCPRow2["Količina"]) * Convert.ToDecimal(((System.Data.DataRowView)povezivanjeMySQLRoba.Current)["ProdajnaCena"]) / (1 + Convert.ToDecimal(((System.Data.DataRowView)povezivanjeHCPPoreskeStope.Current)["Procenat"]) / 100);
                }
                else
                {
                    pronadjen = -1;
                    // Searches the items of this header only.
                    povezivanjeMySQLStavke.Filter = String.Format("idZaglavlje = {0}", trenutniMySQLRed["idZaglavlje"]);
                    // Find returns -1 when this header has no item for the mapped article yet,
                    // which leads to an insert.
                    pronadjen = povezivanjeMySQLStavke.Find("idRoba", ((System.Data.DataRowView)povezivanjeHCPArtikli.Current)["Mapiranje"]);
                    if(pronadjen < 0)
                    {
                        // The new item stores the header id in the idKalkulacije position and the
                        // mapped article id both as idRoba and as BrojStavke. It takes the HCP
                        // quantity, the catalogue price as purchase price, and the HCP price as
                        // sale price and discounted price, with zero discount. Its values are
                        // derived as in the adding branch.
                        dsMySQL.Tables["Stavke"].Rows.Add(new object[] { null, /*idKalkulacije*/trenutniMySQLRed["idZaglavlje"], /*idRoba*/((System.Data.DataRowView)povezivanjeHCPArtikli.Current)["Mapiranje"], /*BrojStavke*/((System.Data.DataRowView)povezivanjeHCPArtikli.Current)["Mapiranje"],
                            HCPRow2["Količina"], ((System.Data.DataRowView)povezivanjeMySQLRoba.Current)["ProdajnaCena"], HCPRow2["Prodajna cena"], /*ProcenatRabata*/Decimal.Zero, /*CenaSaRabatom*/HCPRow2["Prodajna cena"],
                            /*ProdajnaVrednost*/Convert.ToDecimal(HCPRow2["Vrednost"]), 
                            /*IznosPDV*/Convert.ToDecimal(HCPRow2["Vrednost"]) * (1 - 100 / (100 + Convert.ToDecimal(((System.Data.DataRowView)povezivanjeHCPPoreskeStope.Current)["Procenat"]))),
                            /*ProdajnaVrednostBezPDV*/Convert.ToDecimal(HCPRow2["Vrednost"]) / (1 + Convert.ToDecimal(((System.Data.DataRowView)povezivanjeHCPPoreskeStope.Current)["Procenat"]) / 100),
                            /*NabavnaVrednost*/Convert.ToDecimal(HCPRow2["Količina"]) * Convert.ToDecimal(((System.Data.DataRowView)povezivanjeMySQLRoba.Current)["ProdajnaCena"]),
                            /*NabavniIznosPDV*/Convert.ToDecimal(HCPRow2["Količina"]) * Convert.ToDecimal(((System.Data.DataRowView)povezivanjeMySQLRoba.Current)["ProdajnaCena"]) * (1 - 100 / (100 + Convert.ToDecimal(((System.Data.DataRowView)povezivanjeHCPPoreskeStope.Current)["Procenat"]))),
                            /*NabavnaVrednostBezPDV*/Convert.ToDecimal(HCPRow2["Količina"]) * Convert.ToDecimal(((System.Data.DataRowView)povezivanjeMySQLRoba.Current)["ProdajnaCena"]) / (1 + Convert.ToDecimal(((System.Data.DataRowView)povezivanjeHCPPoreskeStope.Current)["Procenat"]) / 100),
                            /*PopustVPFakture*/0, /*PorezNaPotrosnju*/0});
                    }
                    else
                    {
                        // Sale fields are rewritten only when quantity or sale price differ from
                        // HCP, so an unchanged item keeps its stored values.
                        System.Data.DataRowView dataRow = (System.Data.DataRowView)povezivanjeMySQLStavke[pronadjen];
                        //ZAPIS ZA IZMENU
                        if(!Convert.ToDecimal(dataRow["Kolicina"]).Equals(Convert.ToDecimal(HCPRow2["Količina"])) ||
                            !Convert.ToDecimal(dataRow["ProdajnaCena"]).Equals(Convert.ToDecimal(HCPRow2["Prodajna cena"])))
                        {
                            // Quantity, prices and sale values are replaced, not summed, and VAT
                            // is split from the gross value as in the adding branch.
                            dataRow["Kolicina"] = Convert.ToDecimal(HCPRow2["Količina"]);
                            dataRow["ProdajnaCena"] = Convert.ToDecimal(HCPRow2["Prodajna cena"]);
                            dataRow["CenaSaRabatom"] = Convert.ToDecimal(HCPRow2["Prodajna cena"]);
                            dataRow["ProdajnaVrednost"] = Convert.ToDecimal(HCPRow2["Vrednost"]);
                            dataRow["IznosPDV"] = Convert.ToDecimal(HCPRow2["Vrednost"]) * (1 - 100 / (100 + Convert.ToDecimal(((System.Data.DataRowView)povezivanjeHCPPoreskeStope.Current)["Procenat"])));
                            dataRow["ProdajnaVrednostBezPDV"] = Convert.ToDecimal(HCPRow2["Vrednost"]) / (1 + Convert.ToDecimal(((System.Data.DataRowView)povezivanjeHCPPoreskeStope.Current)["Procenat"]) / 100);
                        }

                        // Nabavna cena se uvek poredi sa cenom iz šifrarnika robe
                        if(!Convert.ToDecimal(dataRow["NabavnaCena"]).Equals(Convert.ToDecimal(((System.Data.DataRowView)povezivanjeMySQLRoba.Current)["ProdajnaCena"])))
                        {
                            // When the catalogue price has changed, the purchase values are
                            // recomputed from the HCP quantity and the new price, independently of
                            // the sale-field check above.
                            dataRow["NabavnaCena"] = Convert.ToDecimal(((System.Data.DataRowView)povezivanjeMySQLRoba.Current)["ProdajnaCena"]);
                            dataRow["NabavnaVrednost"] = Convert.ToDecimal(HCPRow2["Količina"]) * Convert.ToDecimal(((System.Data.DataRowView)povezivanjeMySQLRoba.Current)["ProdajnaCena"]);
                            dataRow["NabavniIznosPDV"] = Convert.ToDecimal(HCPRow2["Količina"]) * Convert.ToDecimal(((System.Data.DataRowView)povezivanjeMySQLRoba.Current)["ProdajnaCena"]) * (1 - 100 / (100 + Convert.ToDecimal(((System.Data.DataRowView)povezivanjeHCPPoreskeStope.Current)["Procenat"])));
                            dataRow["NabavnaVrednostBezPDV"] = Convert.ToDecimal(HCPRow2["Količina"]) * Convert.ToDecimal(((System.Data.DataRowView)povezivanjeMySQLRoba.Current)["ProdajnaCena"]) / (1 + Convert.ToDecimal(((System.Data.DataRowView)povezivanjeHCPPoreskeStope.Current)["Procenat"]) / 100);
                        }
                    }
                }
                // Commits the row edits in memory after each HCP item.
                povezivanjeMySQLStavke.EndEdit();
                povezivanjeMySQLRoba.EndEdit();
            }
            // Clears the header filter set in the loop, so callers start from the full item view.
            povezivanjeMySQLStavke.Filter = String.Empty;
            #endregion
        }

        #endregion
    }
}
