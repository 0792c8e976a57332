/*
 * Imports a cash-register journal text file into the MySQL database on a background worker.
 * Clicking the action button opens a file picker and passes the chosen path to the worker; while
 * the worker runs, the same button requests cancellation and the form refuses to close. The worker
 * loads reference tables inside one transaction and parses header (Z) and item (S) lines into an
 * in-memory data set. It matches each item to a cashier and an article, creating either when
 * missing, builds register-item rows with tax amounts, and commits them. It then constructs
 * Kasa.Kasa, runs a stock-quantity update in a second transaction and renames the file, while
 * progress text and percentages flow back through the worker's progress event to the label and
 * bar.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using MySql.Data.Types;
using ConnectionState = System.Data.ConnectionState;

namespace RMPCSharpMySql.Servisi
{
    /// <summary>
    /// Window hosting the import; the worker, file dialog and controls are created in
    /// InitializeComponent, and Uradi holds all database and file work.
    /// </summary>
    public class Prijem_zurnala_iz_web_aplikacije : Form
    {
        private System.ComponentModel.IContainer components;
        private OpenFileDialog openFileDialogOtvaranje;
        /// <summary>
        /// Runs Uradi off the UI thread; its DoWork, ProgressChanged and RunWorkerCompleted
        /// handlers are attached in InitializeComponent.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorkerUcitavanje;
        private GroupBox groupBoxOpis;
        /// <summary>
        /// Posting date used to pick the VAT rate column; it is read from Program on every access,
        /// so a change there takes effect for the next imported item.
        /// </summary>
        protected DateTime _datum
        {
            get
            {
                DateTime datum = Program.DatumKnjizenja;
                return datum;
            }
        }
        /// <summary>
        /// Name of the PDV column holding the rate to apply. It returns "Novi procenat 1" only when
        /// the business year equals the year of the PDV_Novi_procenat_1 setting and the posting
        /// date is on or after that setting's date; otherwise it returns "Procenat". Assigning to
        /// it has no effect.
        /// </summary>
        protected string _kolona_procenta
        {
            get
            {
                string kolona = "Procenat";
                if (Program.GodinaPoslovanja.Equals(Properties.Settings.Default.PDV_Novi_procenat_1.Year))
                {
                    if (_datum >= Properties.Settings.Default.PDV_Novi_procenat_1.Date)
                    {
                        kolona = "Novi procenat 1";
                    }
                }
                return kolona;
            }
            set
            {
                ;
            }
        }
        public Prijem_zurnala_iz_web_aplikacije()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Starts the file picker in the current user's documents folder; RestoreDirectory keeps
        /// the dialog from changing the process's working folder.
        /// </summary>
        private void Prijem_zurnala_iz_web_aplikacije_Load(object sender, EventArgs e)
        {
            this.openFileDialogOtvaranje.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }
        /// <summary>
        /// Blocks closing the form, including through the Zatvori button, while an import is
        /// running; the user must first cancel with the action button and wait for the worker to
        /// finish.
        /// </summary>
        private void Prijem_zurnala_iz_web_aplikacije_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = this.backgroundWorkerUcitavanje.IsBusy;
        }
        /// <summary>
        /// Runs on the worker thread; the argument is the file path passed by buttonOK_Click.
        /// </summary>
        private void backgroundWorkerUcitavanje_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            this.Uradi(e.Argument.ToString(), ref e);
        }
        /// <summary>
        /// Runs on the UI thread. Uradi reports -1 for stage messages that should not move the bar,
        /// so only the label text changes then.
        /// </summary>
        private void backgroundWorkerUcitavanje_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            this.labelNapredak.Text = e.UserState.ToString();
            if (e.ProgressPercentage >= 0)
            {
                this.progressBar1.Value = e.ProgressPercentage;
            }
        }
        /// <summary>
        /// Restores the buttons after success, failure or cancellation alike, since Uradi handles
        /// its own errors and does not rethrow them.
        /// </summary>
        private void backgroundWorkerUcitavanje_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            this.procesJeZavrsen();
        }
        /// <summary>
        /// Keeps the progress label shown exactly while the bar is shown.
        /// </summary>
        private void progressBar1_VisibleChanged(object sender, EventArgs e)
        {
            this.labelNapredak.Visible = ((ProgressBar)sender).Visible;
        }
        /// <summary>
        /// Acts as a toggle: while the worker is busy the button reads Prekini and a click only
        /// requests cancellation, leaving the button disabled until RunWorkerCompleted re-enables
        /// it. Otherwise it asks for a file and starts the worker, or reports that the choice was
        /// dropped.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.buttonOK.Enabled = false;
            if (this.backgroundWorkerUcitavanje.IsBusy)
            {
                this.backgroundWorkerUcitavanje.CancelAsync();
                return;
            }
            if (this.openFileDialogOtvaranje.ShowDialog().Equals(DialogResult.OK))
            {
                this.backgroundWorkerUcitavanje.RunWorkerAsync(this.openFileDialogOtvaranje.FileName);
                this.procesJeZapocet();
                return;
            }
            this.labelNapredak.Text = "Prekinut je izbor datoteke.";
            this.procesJeZavrsen();
        }
        /// <summary>
        /// Returns the form to its idle state and flashes the window to draw attention once work
        /// ends.
        /// </summary>
        private void procesJeZavrsen()
        {
            this.buttonOK.Text = "&Uradi";
            this.buttonOK.Enabled = true;
            this.buttonCancel.Enabled = true;
            NorrevexUtil.FlashWindow.Flash(this);
        }
        /// <summary>
        /// The close button is disabled and the action button relabelled so that a running import
        /// can only be cancelled, not left behind.
        /// </summary>
        private void procesJeZapocet()
        {
            this.buttonCancel.Enabled = false;
            this.progressBar1.Value = 0;
            this.progressBar1.Visible = true;
            this.buttonOK.Text = "&Prekini";
            this.buttonOK.Enabled = true;
        }
        /// <summary>
        /// Does the whole import on the worker thread. Reference tables are read, and new cashiers,
        /// new articles and the register items are inserted, in a first transaction. After that
        /// commit, a second transaction covers the stock update. Every error, including
        /// cancellation, lands in the catch block, which rolls back the open transaction, while
        /// finally closes the connection.
        /// </summary>
        private void Uradi(string datoteka, ref System.ComponentModel.DoWorkEventArgs e)
        {
            // Marker message for the cancellation exception; the catch block compares against it
            // to skip the error report.
            string oznakaPrekida = "PREKINI";
            int ukupno = 100;
            // Progress is split into five stages of 20 percent each. korak counts finished stages,
            // so ukupno * korak / brojKoraka gives 20, 40, 60, 80 and 100 as korak is raised from
            // 1 to 5.
            int brojKoraka = 5;
            int korak = 0;
            this.backgroundWorkerUcitavanje.ReportProgress(0, "U toku je priprema za učitavanje podataka...");
            MySqlTransaction transakcija = null;
            MySqlConnection konekcija = new MySqlConnection(Program.ConnectionString);
            try
            {
                if (e.Cancel = this.backgroundWorkerUcitavanje.CancellationPending)
                {
                    this.backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(korak / brojKoraka * ukupno), "Proces je prekinut");
                    if (konekcija.State.Equals(ConnectionState.Closed))
                    {
                        konekcija.Open();
                    }
                    transakcija.Rollback();
                    throw new OperationCanceledException(oznakaPrekida);
                }
                this.backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(ukupno * (korak = korak + 1) / brojKoraka), "U toku je priprema za učitavanje podataka...");
                // One timestamp serves the whole run: it is written into every register item, into
                // the stamp appended to the file and into the renamed file's suffix, so all three
                // match.
                DateTime vremeUcitavanja = DateTime.Now;
                DataTable tabelaWeb;
                DataSet webPodaci = new DataSet("WEB");
                DataRowView roba = null;
                if (konekcija.State.Equals(ConnectionState.Closed))
                {
                    konekcija.Open();
                }
                // Every adapter below runs its SELECT and INSERT on this transaction, so the reads
                // and the inserts of new cashiers and articles form one unit with the register
                // items.
                transakcija = konekcija.BeginTransaction();
                DataTable tabela;
                DataSet podaci = new DataSet("MySQL");
                // Each cancellation check like this one stores the pending flag in e.Cancel so the
                // worker reports the run as cancelled. It then rolls back the transaction and
                // throws an exception carrying the marker, which the catch block recognises and
                // does not show as an error.
                if (e.Cancel = this.backgroundWorkerUcitavanje.CancellationPending)
                {
                    this.backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(korak / brojKoraka * ukupno), "Proces je prekinut");
                    if (konekcija.State.Equals(ConnectionState.Closed))
                    {
                        konekcija.Open();
                    }
                    transakcija.Rollback();
                    throw new OperationCanceledException(oznakaPrekida);
                }
                // A negative percentage changes only the label, so these table-loading messages
                // keep the bar where stage 1 left it.
                this.backgroundWorkerUcitavanje.ReportProgress(-1, "U toku je priprema RMP podataka (Korisnici)...");
                tabela = new DataTable("Korisnici");
                MySqlDataAdapter adapterKorisnici = new MySqlDataAdapter(new MySqlCommand("SELECT * FROM Norrevex_schema.Korisnici;", transakcija.Connection, transakcija));
                adapterKorisnici.Fill(tabela);
                MySqlCommandBuilder builderKorisnici = new MySqlCommandBuilder(adapterKorisnici);
                MySqlCommand komanda = (MySqlCommand)builderKorisnici.GetInsertCommand().Clone();
                // Appending a SELECT of LAST_INSERT_ID with FirstReturnedRecord makes Update write
                // the generated key back into the DataRow. A cashier inserted during the loop
                // therefore has its idKorisnik at once for the register item to reference. The
                // same pattern is used for the tables below.
                komanda.CommandText += ";SELECT LAST_INSERT_ID() AS `idKorisnik`;";
                komanda.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;
                adapterKorisnici.InsertCommand = komanda;
                podaci.Tables.Add(tabela);
                if (e.Cancel = this.backgroundWorkerUcitavanje.CancellationPending)
                {
                    this.backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(korak / brojKoraka * ukupno), "Proces je prekinut");
                    if (konekcija.State.Equals(ConnectionState.Closed))
                    {
                        konekcija.Open();
                    }
                    transakcija.Rollback();
                    throw new OperationCanceledException(oznakaPrekida);
                }
                this.backgroundWorkerUcitavanje.ReportProgress(-1, "U toku je priprema RMP podataka (PDV)...");
                tabela = new DataTable("PDV");
                // All VAT rates are loaded; the binding source over them is later filtered per
                // article to reach its rate row.
                MySqlDataAdapter adapterPDV = new MySqlDataAdapter(new MySqlCommand("SELECT * FROM PDV;", transakcija.Connection, transakcija));
                adapterPDV.Fill(tabela);
                MySqlCommandBuilder builderPDV = new MySqlCommandBuilder(adapterPDV);
                komanda = (MySqlCommand)builderPDV.GetInsertCommand().Clone();
                komanda.CommandText += ";SELECT LAST_INSERT_ID() AS `idPDV`;";
                komanda.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;
                adapterPDV.InsertCommand = komanda;
                podaci.Tables.Add(tabela);
                if (e.Cancel = this.backgroundWorkerUcitavanje.CancellationPending)
                {
                    this.backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(korak / brojKoraka * ukupno), "Proces je prekinut");
                    if (konekcija.State.Equals(ConnectionState.Closed))
                    {
                        konekcija.Open();
                    }
                    transakcija.Rollback();
                    throw new OperationCanceledException(oznakaPrekida);
                }
                this.backgroundWorkerUcitavanje.ReportProgress(-1, "U toku je priprema RMP podataka (Jedinice mere)...");
                tabela = new DataTable("JedinicaMere");
                // Units of measure; only the first row is used, as the unit for articles created
                // by the import.
                MySqlDataAdapter adapterJediniceMere = new MySqlDataAdapter(new MySqlCommand("SELECT * FROM JedinicaMere;", transakcija.Connection, transakcija));
                adapterJediniceMere.Fill(tabela);
                MySqlCommandBuilder builderJediniceMere = new MySqlCommandBuilder(adapterJediniceMere);
                komanda = (MySqlCommand)builderJediniceMere.GetInsertCommand().Clone();
                komanda.CommandText += ";SELECT LAST_INSERT_ID() AS `idJedinicaMere`;";
                komanda.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;
                adapterJediniceMere.InsertCommand = komanda;
                podaci.Tables.Add(tabela);
                if (e.Cancel = this.backgroundWorkerUcitavanje.CancellationPending)
                {
                    this.backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(korak / brojKoraka * ukupno), "Proces je prekinut");
                    if (konekcija.State.Equals(ConnectionState.Closed))
                    {
                        konekcija.Open();
                    }
                    transakcija.Rollback();
                    throw new OperationCanceledException(oznakaPrekida);
                }
                this.backgroundWorkerUcitavanje.ReportProgress(-1, "U toku je priprema RMP podataka (Roba)...");
                tabela = new DataTable("Roba");
                // Only articles of the current warehouse are read, so both matching by PLU and
                // creating new articles stay within Program.SifraMagacina.
                MySqlCommand komandaRoba = new MySqlCommand("SELECT idRoba, idPDV, idJedinicaMere, SifraRobe, NazivRobe, KolicinaNaZalihi, ProdajnaCena, coalesce(idTipRobe, 1) = 4 as Usluga, Magacin, MaloprodajnaCena, StaraSifra, idTipRobe, idPoslovniPartner, KataloskiBroj, MinimalnaKolicina, MaksimalnaKolicina FROM Roba WHERE Magacin = @magacin;", transakcija.Connection, transakcija);
                komandaRoba.Parameters.AddWithValue("@magacin", Program.SifraMagacina);
                MySqlDataAdapter adapterRoba = new MySqlDataAdapter(komandaRoba);
                adapterRoba.Fill(tabela);
                MySqlCommandBuilder builderRoba = new MySqlCommandBuilder(adapterRoba);
                komanda = (MySqlCommand)builderRoba.GetInsertCommand().Clone();
                // After the insert, the appended statements set idRoba to the PLU and read it
                // back, so the row's idRoba becomes the PLU rather than an auto number. They reuse
                // the builder's @p9, which must hold the StaraSifra value (the builder numbers the
                // written columns from @p1 and leaves out idRoba and Usluga), so keep the SELECT
                // column list in step with it.
                komanda.CommandText += ";UPDATE Roba SET idRoba = @p9 WHERE StaraSifra = @p9; SELECT idRoba AS `idRoba` FROM Roba WHERE StaraSifra = @p9;";
                komanda.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;
                adapterRoba.InsertCommand = komanda;
                podaci.Tables.Add(tabela);
                if (e.Cancel = this.backgroundWorkerUcitavanje.CancellationPending)
                {
                    this.backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(korak / brojKoraka * ukupno), "Proces je prekinut");
                    if (konekcija.State.Equals(ConnectionState.Closed))
                    {
                        konekcija.Open();
                    }
                    transakcija.Rollback();
                    throw new OperationCanceledException(oznakaPrekida);
                }
                this.backgroundWorkerUcitavanje.ReportProgress(-1, "U toku je priprema RMP podataka (Zaglavlje)...");
                tabela = new DataTable("Zaglavlje");
                // Only headers with Opis 'f' are read; during parsing they supply the highest
                // BrojDokumenta per posting date for the shift number.
                MySqlDataAdapter adapterZaglavlje = new MySqlDataAdapter(new MySqlCommand("SELECT * FROM Zaglavlje WHERE Opis = 'f';", transakcija.Connection, transakcija));
                adapterZaglavlje.Fill(tabela);
                MySqlCommandBuilder builderZaglavlje = new MySqlCommandBuilder(adapterZaglavlje);
                komanda = (MySqlCommand)builderZaglavlje.GetInsertCommand().Clone();
                komanda.CommandText += ";SELECT LAST_INSERT_ID() AS `idZaglavlje`;";
                komanda.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;
                adapterZaglavlje.InsertCommand = komanda;
                podaci.Tables.Add(tabela);
                if (e.Cancel = this.backgroundWorkerUcitavanje.CancellationPending)
                {
                    this.backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(korak / brojKoraka * ukupno), "Proces je prekinut");
                    if (konekcija.State.Equals(ConnectionState.Closed))
                    {
                        konekcija.Open();
                    }
                    transakcija.Rollback();
                    throw new OperationCanceledException(oznakaPrekida);
                }
                this.backgroundWorkerUcitavanje.ReportProgress(-1, "U toku je priprema RMP podataka (Stavke)...");
                tabela = new DataTable("Stavke");
                // LIMIT 0 reads only the column layout, so the table starts empty and Update later
                // inserts exactly the rows built from the file.
                MySqlDataAdapter adapterStavke = new MySqlDataAdapter(new MySqlCommand("SELECT * FROM Stavke LIMIT 0;", transakcija.Connection, transakcija));
                adapterStavke.Fill(tabela);
                MySqlCommandBuilder builderStavke = new MySqlCommandBuilder(adapterStavke);
                komanda = (MySqlCommand)builderStavke.GetInsertCommand().Clone();
                komanda.CommandText += ";SELECT LAST_INSERT_ID() AS `idStavke`;";
                komanda.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;
                adapterStavke.InsertCommand = komanda;
                podaci.Tables.Add(tabela);
                if (e.Cancel = this.backgroundWorkerUcitavanje.CancellationPending)
                {
                    this.backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(korak / brojKoraka * ukupno), "Proces je prekinut");
                    if (konekcija.State.Equals(ConnectionState.Closed))
                    {
                        konekcija.Open();
                    }
                    transakcija.Rollback();
                    throw new OperationCanceledException(oznakaPrekida);
                }
                this.backgroundWorkerUcitavanje.ReportProgress(-1, "U toku je priprema RMP podataka (KasaStavke)...");
                tabela = new DataTable("KasaStavke");
                // Also loaded empty, so every row it holds at the end is one imported item; the
                // positional row built in the loop must follow this table's column order.
                MySqlDataAdapter adapterKasaStavke = new MySqlDataAdapter(new MySqlCommand("SELECT * FROM KasaStavke LIMIT 0;", transakcija.Connection, transakcija));
                adapterKasaStavke.Fill(tabela);
                MySqlCommandBuilder builderKasaStavke = new MySqlCommandBuilder(adapterKasaStavke);
                komanda = (MySqlCommand)builderKasaStavke.GetInsertCommand().Clone();
                komanda.CommandText += ";SELECT LAST_INSERT_ID() AS `idKasaStavke`;";
                komanda.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;
                adapterKasaStavke.InsertCommand = komanda;
                podaci.Tables.Add(tabela);
                // Binding sources give each table a filterable view with a current position. Their
                // filters are reassigned for every imported item, so a lookup result is only valid
                // until the next filter change.
                BindingSource bsPDV = new BindingSource(podaci, "PDV");
                BindingSource bsJediniceMere = new BindingSource(podaci, "JedinicaMere");
                BindingSource bsRoba = new BindingSource(podaci, "Roba");
                BindingSource bsKasaStavke = new BindingSource(podaci, "KasaStavke");
                BindingSource bsKorisnici = new BindingSource(podaci, "Korisnici");
                if (e.Cancel = this.backgroundWorkerUcitavanje.CancellationPending)
                {
                    this.backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(korak / brojKoraka * ukupno), "Proces je prekinut");
                    if (konekcija.State.Equals(ConnectionState.Closed))
                    {
                        konekcija.Open();
                    }
                    transakcija.Rollback();
                    throw new OperationCanceledException(oznakaPrekida);
                }
                // Stage 2 begins at 40 percent: korak becomes 2, and 100 * 2 / 5 = 40.
                this.backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(ukupno * ((korak = korak + 1)) / brojKoraka), "U toku je učitavanje podataka iz izabrane datoteke...");
                // In-memory tables for the parsed file: one header row per Z line with payment
                // amounts, time, cashier and computed shift, and one item row per S line linked by
                // receipt number.
                tabelaWeb = new DataTable("Zaglavlje");
                tabelaWeb.Columns.Add("Broj racuna", typeof(int));
                tabelaWeb.Columns.Add("Gotovina", typeof(decimal));
                tabelaWeb.Columns.Add("Kartica", typeof(decimal));
                tabelaWeb.Columns.Add("Cek", typeof(decimal));
                tabelaWeb.Columns.Add("Kusur", typeof(decimal));
                tabelaWeb.Columns.Add("Vreme", typeof(DateTime));
                tabelaWeb.Columns.Add("Kasir", typeof(int));
                tabelaWeb.Columns.Add("Smena", typeof(int));
                tabelaWeb.Columns.Add("Mapiranje", typeof(int));
                webPodaci.Tables.Add(tabelaWeb);
                tabelaWeb = new DataTable("Stavke");
                tabelaWeb.Columns.Add("Broj racuna", typeof(int));
                tabelaWeb.Columns.Add("PLU", typeof(int));
                tabelaWeb.Columns.Add("Cena", typeof(decimal));
                tabelaWeb.Columns.Add("Kolicina", typeof(decimal));
                webPodaci.Tables.Add(tabelaWeb);
                string linija = string.Empty;
                int brojRacuna = 0;
                int maxDokument = 0;
                int smena = 0;
                object rezultat = null;
                StreamReader citac = File.OpenText(datoteka);
                while (!citac.EndOfStream)
                {
                    string procitano = citac.ReadLine();
                    linija = procitano;
                    // Reading stops at the first empty line or at a line starting with neither Z
                    // nor S (in either case), and the rest of the file is skipped. The load stamp
                    // this method appends begins with U, so any text after it is not read.
                    if (string.IsNullOrEmpty(procitano) || linija.Length < 1 || (!linija.ToUpper().StartsWith("Z") && !linija.ToUpper().StartsWith("S")))
                    {
                        break;
                    }
                    // Header lines need at least 78 characters: the receipt number in positions
                    // 1–10, four 13-character amounts from position 11, the time in 63–76 and a
                    // one-digit cashier at 77. A shorter Z line falls through and is ignored,
                    // because it does not start with S.
                    if (linija.ToUpper().StartsWith("Z") && linija.Length >= 78)
                    {
                        brojRacuna = Convert.ToInt32(linija.Substring(1, 10));
                        // The shift is one more than the larger of two values for that receipt
                        // date: the highest document number in the loaded headers and the highest
                        // shift in KasaStavke. With a maximum document of 7 and a maximum shift of
                        // 3, the receipt gets shift 8. Neither table gains rows while the file is
                        // read, so receipts with the same date share a shift.
                        rezultat = podaci.Tables["Zaglavlje"].Compute("MAX(BrojDokumenta)", string.Format("DatumKnjizenja = '{0:yyyy-MM-dd}'", Vreme(linija.Substring(63, 14))));
                        maxDokument = (rezultat is DBNull ? 0 : Convert.ToInt32(rezultat));
                        rezultat = podaci.Tables["KasaStavke"].Compute("MAX(Smena)", string.Format("DatumKnjizenja = '{0:yyyy-MM-dd}'", Vreme(linija.Substring(63, 14))));
                        smena = (rezultat is DBNull ? 0 : Convert.ToInt32(rezultat));
                        if (maxDokument > smena)
                        {
                            smena = maxDokument;
                        }
                        smena++;
                        // Amounts are in hundredths: a field of 0000000012550 becomes 125.50. The
                        // header keeps the receipt number as trimmed text, which the int column
                        // converts.
                        webPodaci.Tables["Zaglavlje"].Rows.Add(new object[] { linija.Substring(1, 10).Trim(), Convert.ToDecimal(linija.Substring(11, 13).Trim()) / 100, Convert.ToDecimal(linija.Substring(24, 13).Trim()) / 100, Convert.ToDecimal(linija.Substring(37, 13).Trim()) / 100, Convert.ToDecimal(linija.Substring(50, 13).Trim()) / 100, Vreme(linija.Substring(63, 14)), Convert.ToInt32(linija.Substring(77, 1).Trim()), smena, 0 });
                        continue;
                    }
                    // Item lines belong to the last header read; any before the first header are
                    // dropped, since brojRacuna is still 0. Layout: PLU in 1–5, price in 6–15 in
                    // hundredths, and quantity from 16 to the end in thousandths, so a price of
                    // 0000012550 and a quantity of 1500 give 125.50 and 1.5.
                    if (brojRacuna > 0 && linija.ToUpper().StartsWith("S"))
                    {
                        webPodaci.Tables["Stavke"].Rows.Add(new object[] { brojRacuna, Convert.ToInt32(linija.Substring(1, 5).Trim()), Convert.ToDecimal(linija.Substring(6, 10).Trim()) / 100, Convert.ToDecimal(linija.Substring(16).Trim()) / 1000 });
                        continue;
                    }
                }
                citac.Close();
                // Marks the file as read by appending a stamp line; a failure to write it is
                // ignored and does not stop the import.
                try
                {
                    StreamWriter pisac = File.AppendText(datoteka);
                    pisac.WriteLine(string.Format("Učitano je u {0:HH:mm:ss} na dan {0:dd.MM.yyyy.}.", vremeUcitavanja));
                    pisac.Close();
                }
                catch { }
                if (e.Cancel = this.backgroundWorkerUcitavanje.CancellationPending)
                {
                    this.backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(korak / brojKoraka * ukupno), "Proces je prekinut");
                    if (konekcija.State.Equals(ConnectionState.Closed))
                    {
                        konekcija.Open();
                    }
                    transakcija.Rollback();
                    throw new OperationCanceledException(oznakaPrekida);
                }
                this.backgroundWorkerUcitavanje.ReportProgress(-1, "U toku je priprema ažuriranja podataka...");
                BindingSource bsWebZaglavlje = new BindingSource(webPodaci, "Zaglavlje");
                BindingSource bsWebStavke = new BindingSource(webPodaci, "Stavke");
                DataRowView stavka = null;
                decimal iznos;
                iznos = 0;
                // Puts the unit-of-measure view on its first row, which every newly created
                // article gets.
                bsJediniceMere.MoveFirst();
                for (int indeks = 0; indeks < bsWebStavke.Count; indeks++)
                {
                    if (e.Cancel = this.backgroundWorkerUcitavanje.CancellationPending)
                    {
                        this.backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(korak / brojKoraka * ukupno), "Proces je prekinut");
                        if (konekcija.State.Equals(ConnectionState.Closed))
                        {
                            konekcija.Open();
                        }
                        transakcija.Rollback();
                        throw new OperationCanceledException(oznakaPrekida);
                    }
                    // Within stage 2 the bar moves from 40 to 60 percent with the item index: item
                    // 5 of 10 gives 100 * (2 + 0.5) / 5 = 50.
                    this.backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32((decimal)ukupno * ((decimal)korak + (decimal)1 * (decimal)indeks / (decimal)bsWebStavke.Count) / brojKoraka), "U toku je učitavanje podataka u tabelu...");
                    stavka = ((DataRowView)bsWebStavke[indeks]);
                    // Narrows the header view to this item's receipt; bsWebZaglavlje[0] below is
                    // that header.
                    bsWebZaglavlje.Filter = string.Format("`Broj racuna` = '{0}'", (stavka as DataRowView)["Broj racuna"]);
                    // Cashier lookup: first by an id equal to the cashier digit, then by the name
                    // Kasir N. Only if both fail is a new user named Kasir N inserted.
                    bsKorisnici.Filter = string.Format("idKorisnik = {0}", (bsWebZaglavlje[0] as DataRowView)["Kasir"]);
                    if (bsKorisnici.Count.Equals(0))
                    {
                        bsKorisnici.Filter = string.Format("Ime = 'Kasir {0}'", (bsWebZaglavlje[0] as DataRowView)["Kasir"]);
                    }
                    if (bsKorisnici.Count.Equals(0))
                    {
                        // The new user is saved at once so that its generated id is in the row
                        // before the register item refers to it; the Ime filter still applies, so
                        // bsKorisnici[0] is this row.
                        podaci.Tables["Korisnici"].Rows.Add(new object[] { null, string.Format("Kasir {0}", (bsWebZaglavlje[0] as DataRowView)["Kasir"]), string.Empty, 3, string.Empty, string.Empty, string.Empty });
                        bsKorisnici.EndEdit();
                        adapterKorisnici.Update(podaci.Tables["Korisnici"]);
                        bsKorisnici.MoveLast();
                    }
                    // Article lookup: first by StaraSifra equal to the PLU, then by idRoba equal
                    // to the PLU.
                    bsRoba.Filter = string.Format("StaraSifra = '{0}'", ((DataRowView)bsWebStavke[indeks])["PLU"]);
                    if (bsRoba.Count.Equals(0))
                    {
                        bsRoba.Filter = string.Format("idRoba = {0}", ((DataRowView)bsWebStavke[indeks])["PLU"]);
                    }
                    if (bsRoba.Count.Equals(0))
                    {
                        // A missing article is created from the item, with the PLU as idRoba and
                        // StaraSifra, the item's price as both prices and its quantity as stock.
                        // It is saved immediately so that a later item with the same PLU finds it
                        // instead of creating a second one. The values follow the column order of
                        // the Roba SELECT.
                        podaci.Tables["Roba"].Rows.Add(new object[] { ((DataRowView)bsWebStavke[indeks])["PLU"], (bsPDV.Current as DataRowView)["idPDV"], (bsJediniceMere.Current as DataRowView)["idJedinicaMere"], string.Empty, string.Format("Prijem iz zurnala web aplikacije PLU {0}", (stavka as DataRowView)["PLU"]), Convert.ToDecimal(stavka["Kolicina"]), Convert.ToDecimal(stavka["Cena"]), 0, Program.SifraMagacina, Convert.ToDecimal(stavka["Cena"]), stavka["PLU"], 1, 4, string.Empty, 1, 1 });
                        bsRoba.EndEdit();
                        adapterRoba.Update(podaci.Tables["Roba"]);
                    }
                    roba = (bsRoba[0] as DataRowView);
                    // Narrowing the PDV view to the article's idPDV makes bsPDV.Current the rate
                    // row used for the tax split below.
                    bsPDV.Filter = string.Format("idPDV = {0}", roba["idPDV"]);
                    // Values are positional and must match the KasaStavke column order. iznos is
                    // reassigned inside the array, which is evaluated left to right, so the first
                    // gross/tax/net trio uses the sold price and the second uses the article's
                    // ProdajnaCena. Example: quantity 2, price 60 and rate 20 give gross 120, net
                    // 120 / 1.2 = 100 and tax 20. The payment total is cash + card + cheque −
                    // change, e.g. 50 + 0 + 0 − 5 = 45.
                    podaci.Tables["KasaStavke"].Rows.Add(new object[]
				    {
					    null,
					    roba["idRoba"],
					    stavka["Kolicina"],
					    roba["ProdajnaCena"],
					    stavka["Cena"],
					    iznos = (Convert.ToDecimal(stavka["Kolicina"]) * Convert.ToDecimal(stavka["Cena"])),
					    iznos - (iznos / (Decimal.One + Convert.ToDecimal((bsPDV.Current as DataRowView)[_kolona_procenta]) / 100)),
					    iznos / (1 + Convert.ToDecimal((bsPDV.Current as DataRowView)[_kolona_procenta]) / 100),
					    iznos = (Convert.ToDecimal(stavka["Kolicina"]) * Convert.ToDecimal(roba["ProdajnaCena"])),
					    iznos - (iznos / (Decimal.One + Convert.ToDecimal((bsPDV.Current as DataRowView)[_kolona_procenta]) / 100)),
					    iznos / (Decimal.One + Convert.ToDecimal((bsPDV.Current as DataRowView)[_kolona_procenta]) / 100),
					    (bsKorisnici[0] as DataRowView)["idKorisnik"],
					    (bsKorisnici[0] as DataRowView)["Ime"],
					    (bsWebZaglavlje[0] as DataRowView)["Smena"],
					    Convert.ToDateTime((bsWebZaglavlje[0] as DataRowView)["Vreme"]).ToString("yyyy-MM-dd HH:mm:ss"),
					    Convert.ToDateTime((bsWebZaglavlje[0] as DataRowView)["Vreme"]).ToString("yyyy-MM-dd HH:mm:ss"),
					    string.Empty,
					    Program.SifraMagacina,
					    4u,
					    Convert.ToDateTime((bsWebZaglavlje[0] as DataRowView)["Vreme"]),
					    Convert.ToDateTime((bsWebZaglavlje[0] as DataRowView)["Vreme"]),
					    vremeUcitavanja,
						string.Format("Račun {0}", (bsWebZaglavlje[0] as DataRowView)["Broj racuna"]),
						string.Format("Broj fiskalnog isečka {0}", (bsWebZaglavlje[0] as DataRowView)["Broj racuna"]),
						string.Empty,
					    string.Empty,
					    Convert.ToDecimal((bsWebZaglavlje[0] as DataRowView)["Gotovina"]) + Convert.ToDecimal((bsWebZaglavlje[0] as DataRowView)["Kartica"]) + Convert.ToDecimal((bsWebZaglavlje[0] as DataRowView)["Cek"]) - Convert.ToDecimal((bsWebZaglavlje[0] as DataRowView)["Kusur"]),
					    Convert.ToDecimal((bsWebZaglavlje[0] as DataRowView)["Gotovina"]),
					    Convert.ToDecimal((bsWebZaglavlje[0] as DataRowView)["Kartica"]),
					    Convert.ToDecimal((bsWebZaglavlje[0] as DataRowView)["Cek"]),
					    0,
					    1,
					    1,
					    1,
					    0,
					    0
				    });
                }
                if (e.Cancel = this.backgroundWorkerUcitavanje.CancellationPending)
                {
                    this.backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(korak / brojKoraka * ukupno), "Proces je prekinut");
                    if (konekcija.State.Equals(ConnectionState.Closed))
                    {
                        konekcija.Open();
                    }
                    transakcija.Rollback();
                    throw new OperationCanceledException(oznakaPrekida);
                }
                // Stage 3 (60 percent): every register item built above is inserted by one Update
                // call inside the first transaction.
                this.backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(ukupno * ((korak = korak + 1)) / brojKoraka), "U toku je zapisivanje podataka u bazu 1/2 (može da potraje)...");
                bsKasaStavke.EndEdit();
                adapterKasaStavke.Update(podaci.Tables["KasaStavke"]);
                if (e.Cancel = this.backgroundWorkerUcitavanje.CancellationPending)
                {
                    this.backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(korak / brojKoraka * ukupno), "Proces je prekinut");
                    if (konekcija.State.Equals(ConnectionState.Closed))
                    {
                        konekcija.Open();
                    }
                    transakcija.Rollback();
                    throw new OperationCanceledException(oznakaPrekida);
                }
                this.backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(ukupno * ((korak = korak + 1)) / brojKoraka), "U toku je zapisivanje podataka u bazu 2/2 (može da potraje)...");
                // The shift handover works on its own connection and sees the imported items only
                // once they are committed; the stock refresh runs in a new transaction.
                transakcija.Commit();
                // The Roba adapter's select command is moved onto the new transaction, so the
                // stock update run through it at the end belongs to that transaction.
                transakcija = konekcija.BeginTransaction();
                adapterRoba.SelectCommand.Transaction = transakcija;
                // Failures while constructing Kasa.Kasa are only logged, so the import still
                // finishes and the file is renamed.
                try
                {
                    new Kasa.Kasa(true);
                }
                catch (Exception greskaKase)
                {
                    ErrorLogger.WriteToLog(greskaKase, Program.ImeRadnogPrograma, "Import web zurnala - Predaja smene");
                }
                if (e.Cancel = this.backgroundWorkerUcitavanje.CancellationPending)
                {
                    this.backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(korak / brojKoraka * ukupno), "Proces je prekinut");
                    if (konekcija.State.Equals(ConnectionState.Closed))
                    {
                        konekcija.Open();
                    }
                    transakcija.Rollback();
                    throw new OperationCanceledException(oznakaPrekida);
                }
                this.backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(ukupno * ((korak = korak + 1)) / brojKoraka), "U toku je raspremanje...");
                string upit = string.Empty;
                // Program.KolicinaNaZalihamaUpdate is executed by filling a throwaway table
                // through the Roba adapter, which runs the statement on the second transaction.
                upit += Program.KolicinaNaZalihamaUpdate + ";";
                if (!string.IsNullOrEmpty(upit))
                {
                    adapterRoba.SelectCommand.CommandText = upit;
                    adapterRoba.Fill(new DataTable());
                }
                // Drops the parsed item rows held in memory.
                tabelaWeb.Clear();
                if (konekcija.State.Equals(ConnectionState.Closed))
                {
                    konekcija.Open();
                }
                transakcija.Commit();
                // Renames the file with the load time inserted before its last dot, e.g.
                // zurnal.txt becomes zurnal_ucitano_ddMMyyyy_HHmmss.txt filled in from
                // vremeUcitavanja; rename errors are ignored.
                if (!string.IsNullOrEmpty(datoteka) && File.Exists(datoteka))
                {
                    try
                    {
                        File.Move(datoteka, datoteka.Insert(datoteka.LastIndexOf("."), string.Format("_ucitano_{0:ddMMyyyy_HHmmss}", vremeUcitavanja)));
                    }
                    catch { }
                }
                this.backgroundWorkerUcitavanje.ReportProgress(ukupno, "Proces je završen");
                return;
            }
            catch (Exception greska)
            {
                // Rolls back whichever transaction is open. Errors from the rollback itself are
                // swallowed, so the original failure is the one reported.
                if (transakcija != null)
                {
                    try
                    {
                        if (konekcija.State.Equals(ConnectionState.Closed))
                        {
                            konekcija.Open();
                        }
                        transakcija.Rollback();
                    }
                    catch { }
                }
                // Cancellation carries the marker message and ends quietly; any other error is
                // shown in the progress label and in a message box.
                if (!greska.Message.Equals(oznakaPrekida))
                {
                    this.backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(korak / brojKoraka * ukupno), string.Format("Greška... ({0})", greska.Message));
                    MessageBox.Show(string.Format("Greška prilikom otvaranje datoteke:\r\n{0}", greska.Message), "Greška...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                return;
            }
            finally
            {
                // The connection is closed on every exit path, whether the import succeeded,
                // failed or was cancelled.
                if (!konekcija.State.Equals(ConnectionState.Closed))
                {
                    konekcija.Close();
                }
            }
        }
        /// <summary>
        /// Parses a 14-character time written as day (0–1), month (2–3), year (4–7), hour (8–9),
        /// minute (10–11) and second (12–13); any other length yields the current time.
        /// Out-of-range digits make the DateTime constructor throw, which ends the import through
        /// the catch block.
        /// </summary>
        private DateTime Vreme(string vreme)
        {
            DateTime rezultat = DateTime.Now;
            if (!string.IsNullOrEmpty(vreme) && vreme.Length.Equals(14))
            {
                rezultat = new DateTime(Convert.ToInt32(vreme.Substring(4, 4)), Convert.ToInt32(vreme.Substring(2, 2)), Convert.ToInt32(vreme.Substring(0, 2)), Convert.ToInt32(vreme.Substring(8, 2)), Convert.ToInt32(vreme.Substring(10, 2)), Convert.ToInt32(vreme.Substring(12, 2)));
            }
            return rezultat;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout. The file dialog suggests zurnal*.txt files, and the worker is set to
        /// report progress and accept cancellation, which Uradi and buttonOK_Click depend on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Prijem_zurnala_iz_web_aplikacije));
            this.openFileDialogOtvaranje = new OpenFileDialog();
            this.backgroundWorkerUcitavanje = new System.ComponentModel.BackgroundWorker();
            this.groupBoxOpis = new GroupBox();
            this.labelNapredak = new Label();
            this.progressBar1 = new ProgressBar();
            this.labelOpis = new Label();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.groupBoxOpis.SuspendLayout();
            this.SuspendLayout();
            this.openFileDialogOtvaranje.FileName = "zurnal*.txt";
            this.openFileDialogOtvaranje.Filter = "zurnal*.txt|zurnal*.txt|Tekstualne datoteke (*.txt)|*.txt|Sve datoteke (*.*)|*.*";
            this.openFileDialogOtvaranje.RestoreDirectory = true;
            this.openFileDialogOtvaranje.SupportMultiDottedExtensions = true;
            this.openFileDialogOtvaranje.Title = "Izaberite datokeku";
            this.backgroundWorkerUcitavanje.WorkerReportsProgress = true;
            this.backgroundWorkerUcitavanje.WorkerSupportsCancellation = true;
            this.backgroundWorkerUcitavanje.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerUcitavanje_DoWork);
            this.backgroundWorkerUcitavanje.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerUcitavanje_RunWorkerCompleted);
            this.backgroundWorkerUcitavanje.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerUcitavanje_ProgressChanged);
            this.groupBoxOpis.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxOpis.Controls.Add(this.labelNapredak);
            this.groupBoxOpis.Controls.Add(this.progressBar1);
            this.groupBoxOpis.Controls.Add(this.labelOpis);
            this.groupBoxOpis.Location = new System.Drawing.Point(12, 12);
            this.groupBoxOpis.Name = "groupBoxOpis";
            this.groupBoxOpis.Size = new System.Drawing.Size(486, 195);
            this.groupBoxOpis.TabIndex = 0;
            this.groupBoxOpis.TabStop = false;
            this.groupBoxOpis.Text = "Opis";
            this.labelNapredak.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right;
            this.labelNapredak.Location = new System.Drawing.Point(6, 154);
            this.labelNapredak.Name = "labelNapredak";
            this.labelNapredak.Size = new System.Drawing.Size(474, 18);
            this.labelNapredak.TabIndex = 2;
            this.labelNapredak.Text = "U toku je obrada podataka...";
            this.labelNapredak.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelNapredak.Visible = false;
            this.progressBar1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right;
            this.progressBar1.Location = new System.Drawing.Point(6, 175);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(474, 14);
            this.progressBar1.Style = ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 1;
            this.progressBar1.Visible = false;
            this.progressBar1.VisibleChanged += new System.EventHandler(this.progressBar1_VisibleChanged);
            this.labelOpis.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
            this.labelOpis.Location = new System.Drawing.Point(6, 16);
            this.labelOpis.Name = "labelOpis";
            this.labelOpis.Size = new System.Drawing.Size(474, 138);
            this.labelOpis.TabIndex = 0;
            this.labelOpis.Text = resources.GetString("labelOpis.Text");
            this.buttonOK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.buttonOK.Location = new System.Drawing.Point(342, 213);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "&Uradi";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(423, 213);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "&Zatvori";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(510, 248);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBoxOpis);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Prijem_zurnala_iz_web_aplikacije";
            this.Text = "Prijem žurnala iz web aplikacije";
            this.Load += new System.EventHandler(this.Prijem_zurnala_iz_web_aplikacije_Load);
            this.FormClosing += new FormClosingEventHandler(this.Prijem_zurnala_iz_web_aplikacije_FormClosing);
            this.groupBoxOpis.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// labelNapredak shows the stage text that the worker reports, and progressBar1 shows the
        /// percentage.
        /// </summary>
        private Label labelNapredak;
        private ProgressBar progressBar1;
        private Label labelOpis;
        private Button buttonOK;
        private Button buttonCancel;
    }
}
