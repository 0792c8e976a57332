/*
 * Imports articles from a fixed-width text file into the MySQL tables PDV, JedinicaMere and Roba,
 * all inside one transaction that runs on a BackgroundWorker. The file path comes from one of two
 * places. If it is passed to the constructor, loading starts in Load and the form closes itself
 * when done; otherwise the user picks a file through the OK button. Uradi is the worker body: it
 * loads the three tables, parses the file, adds missing tax groups, units and articles, asks per
 * field whether to overwrite differing values of existing articles, then saves Roba and commits.
 * Progress reaches the UI through ReportProgress, and procesJeZapocet and procesJeZavrsen switch
 * the buttons between running and idle.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using RMPCSharpMySql.NorrevexUtil;
using System.Diagnostics;
using System.IO;
using MySql.Data.MySqlClient;
using System.ComponentModel;

namespace RMPCSharpMySql.Servisi
{
    public class Prijem_artikala_iz_web_aplikacije : Form
    {
        private System.ComponentModel.IContainer components = null;
        private OpenFileDialog openFileDialogOtvaranje;
        private BackgroundWorker backgroundWorkerUcitavanje;
        private GroupBox groupBoxOpis;
        private Button buttonOK;
        private Button buttonCancel;
        private ProgressBar progressBar1;
        private Label labelOpis;
        private Label labelNapredak;

        /// <summary>
        /// Holds the path given to the constructor and stays empty when the user picks the file.
        /// Its emptiness decides whether Load waits for the user and whether the form closes itself
        /// after a run.
        /// </summary>
        private string datoteka = string.Empty;

        public Prijem_artikala_iz_web_aplikacije()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the controls exist before the path is stored;
        /// Load then starts the import at once.
        /// </summary>
        public Prijem_artikala_iz_web_aplikacije(string datoteka) : this()
        {
            this.datoteka = datoteka;
        }

        private void Prijem_artikala_iz_web_aplikacije_Load(object sender, EventArgs e)
        {
            // With no path the form only waits for the OK button, and the file dialog opens in the
            // user's documents folder.
            if (string.IsNullOrEmpty(datoteka))
            {
                openFileDialogOtvaranje.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                return;
            }
            // A missing file is written to the event log and reported, and the form closes without
            // opening the database.
            if (!File.Exists(datoteka))
            {
                ErrorLogger.WriteToEventLog("Nepostojeća datoteka pri importovanju artikala iz web-a.", Program.ImeRadnogPrograma, EventLogEntryType.FailureAudit, "NorrevexLog");
                MessageBox.Show(string.Format("Nije uspelo učitavanje artikala (nepostojeća datoteka \"{0}\")", datoteka), "Obaveštenje...");
                Close();
                return;
            }
            // Switches the buttons to running state before the worker starts, so Cancel is already
            // disabled while loading.
            procesJeZapocet();
            backgroundWorkerUcitavanje.RunWorkerAsync(datoteka);
        }

        private void Prijem_artikala_iz_web_aplikacije_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Keeps the form open while the worker runs, because the worker still reports progress
            // to these controls. The user has to stop it with the OK button, labelled Prekini
            // while running, and wait.
            e.Cancel = backgroundWorkerUcitavanje.IsBusy;
        }

        private void backgroundWorkerUcitavanje_DoWork(object sender, DoWorkEventArgs e)
        {
            // The path travels as the worker argument. e is passed by ref so Uradi can set
            // e.Cancel when it sees a cancellation request.
            Uradi(e.Argument.ToString(), ref e);
        }

        private void backgroundWorkerUcitavanje_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // A negative percentage, which Uradi uses for sub-steps, only changes the status text
            // and leaves the bar where it is.
            labelNapredak.Text = e.UserState.ToString();
            if (e.ProgressPercentage >= 0)
            {
                progressBar1.Value = e.ProgressPercentage;
            }
        }

        private void backgroundWorkerUcitavanje_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after Uradi returns, whether it succeeded, failed or was
            // cancelled.
            procesJeZavrsen();
            // When the form got its path from the constructor, clicking the Cancel button sets
            // DialogResult to Cancel, so an automatic import ends a modal showing by itself. After
            // a user-picked file the form stays open for another run.
            if (!string.IsNullOrEmpty(datoteka)) buttonCancel.PerformClick();
        }

        private void progressBar1_VisibleChanged(object sender, EventArgs e)
        {
            // Shows the status label exactly when the bar is shown, so both appear together once
            // procesJeZapocet makes the bar visible.
            labelNapredak.Visible = ((ProgressBar)sender).Visible;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Disabled at once so a repeated click cannot start a second action. It is enabled
            // again by procesJeZapocet, or by procesJeZavrsen once the worker completes.
            buttonOK.Enabled = false;
            if (backgroundWorkerUcitavanje.IsBusy)
            {
                // While the worker runs, this button only requests cancellation. Uradi notices the
                // request at its next check and rolls back.
                backgroundWorkerUcitavanje.CancelAsync();
                return;
            }
            if (openFileDialogOtvaranje.ShowDialog().Equals(DialogResult.OK))
            {
                backgroundWorkerUcitavanje.RunWorkerAsync(openFileDialogOtvaranje.FileName);
                procesJeZapocet();
            }
            else
            {
                // The file dialog was dismissed, so nothing runs and the buttons return to idle
                // state.
                labelNapredak.Text = "Prekinut je izbor datoteke.";
                procesJeZavrsen();
            }
        }

        /// <summary>
        /// Idle state: the OK button reads Uradi again, both buttons are enabled and
        /// FlashWindow.Flash is called on the form.
        /// </summary>
        private void procesJeZavrsen()
        {
            buttonOK.Text = "&Uradi";
            buttonOK.Enabled = true;
            buttonCancel.Enabled = true;
            FlashWindow.Flash(this);
        }
        /// <summary>
        /// Running state: Cancel is disabled, the bar is reset to zero and shown, and OK is
        /// relabelled Prekini so it acts as the stop button.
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
        /// Worker body, run off the UI thread; the datoteka parameter shadows the field and is the
        /// file actually read. Each stage ends with the same check: on a pending cancellation it
        /// sets e.Cancel, rolls back and throws OperationCanceledException with message PREKINI,
        /// which the catch recognises so no error box appears. Nothing is stored unless tr.Commit
        /// is reached.
        /// </summary>
        private void Uradi(string datoteka, ref DoWorkEventArgs e)
        {
            const string PREKINUTO = "PREKINI";
            const int PROCENTI = 100;
            // There are four progress stages. PROCENTI * ++brojKoraka / KORACI gives 25, 50, 75
            // and 100 as brojKoraka goes from 1 to 4.
            const int KORACI = 4;
            int brojKoraka = 0;
            backgroundWorkerUcitavanje.ReportProgress(0, "U toku je priprema za učitavanje podataka...");
            MySqlTransaction tr = null;
            MySqlConnection konekcija = new MySqlConnection(Program.ConnectionString);
            try
            {
                if ((e.Cancel = backgroundWorkerUcitavanje.CancellationPending))
                {
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(brojKoraka / KORACI * PROCENTI), "Proces je prekinut");
                    if (konekcija.State.Equals(ConnectionState.Closed)) konekcija.Open();
                    tr.Rollback();
                    throw new OperationCanceledException(PREKINUTO);
                }
                backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(PROCENTI * ++brojKoraka / KORACI), "U toku je priprema za učitavanje podataka...");
                DateTime vreme = DateTime.Now;
                DataTable dtArtikli;
                DataSet ws = new DataSet("WEB");
                DataRowView drv = null;
                if (konekcija.State.Equals(ConnectionState.Closed))
                {
                    konekcija.Open();
                }
                // Every read and write below uses this transaction, so the inserted tax groups and
                // units and the Roba changes are committed or rolled back together.
                tr = konekcija.BeginTransaction();
                DataTable dt;
                DataSet ds = new System.Data.DataSet("MySQL");
                if ((e.Cancel = backgroundWorkerUcitavanje.CancellationPending))
                {
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(brojKoraka / KORACI * PROCENTI), "Proces je prekinut");
                    if (konekcija.State.Equals(ConnectionState.Closed)) konekcija.Open();
                    tr.Rollback();
                    throw new OperationCanceledException(PREKINUTO);
                }
                backgroundWorkerUcitavanje.ReportProgress(-1, "U toku je priprema RMP podataka (PDV)...");
                dt = new DataTable("PDV");
                // PDV is loaded whole. The insert command from MySqlCommandBuilder is cloned and
                // extended with SELECT LAST_INSERT_ID(); with FirstReturnedRecord, the generated
                // idPDV is copied back into the new DataRow after da.Update.
                MySqlDataAdapter da = new MySqlDataAdapter(new MySqlCommand("SELECT * FROM PDV;", tr.Connection, tr));
                da.Fill(dt);
                MySqlCommandBuilder cb = new MySqlCommandBuilder(da);
                MySqlCommand it = (MySqlCommand)cb.GetInsertCommand().Clone();
                it.CommandText += ";SELECT LAST_INSERT_ID() AS `idPDV`;";
                it.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;
                da.InsertCommand = it;
                ds.Tables.Add(dt);
                if ((e.Cancel = backgroundWorkerUcitavanje.CancellationPending))
                {
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(brojKoraka / KORACI * PROCENTI), "Proces je prekinut");
                    if (konekcija.State.Equals(ConnectionState.Closed)) konekcija.Open();
                    tr.Rollback();
                    throw new OperationCanceledException(PREKINUTO);
                }
                backgroundWorkerUcitavanje.ReportProgress(-1, "U toku je priprema RMP podataka (Jedinice mere)...");
                dt = new DataTable("JedinicaMere");
                MySqlDataAdapter daJm = new MySqlDataAdapter(new MySqlCommand("SELECT * FROM JedinicaMere;", tr.Connection, tr));
                daJm.Fill(dt);
                cb = new MySqlCommandBuilder(daJm);
                it = (MySqlCommand)cb.GetInsertCommand().Clone();
                // The generated insert is followed by an UPDATE that sets idJedinicaMere to the
                // first two characters of @p1 where the JedinicaMere text equals @p1. The final
                // SELECT returns that idJedinicaMere into the new row.
                it.CommandText += ";UPDATE JedinicaMere SET idJedinicaMere = SUBSTR(@p1, 1, 2) WHERE CONVERT(JedinicaMere USING utf8) = @p1; SELECT idJedinicaMere FROM JedinicaMere WHERE CONVERT(JedinicaMere USING utf8) = @p1;";
                it.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;
                daJm.InsertCommand = it;
                ds.Tables.Add(dt);
                if ((e.Cancel = backgroundWorkerUcitavanje.CancellationPending))
                {
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(brojKoraka / KORACI * PROCENTI), "Proces je prekinut");
                    if (konekcija.State.Equals(ConnectionState.Closed)) konekcija.Open();
                    tr.Rollback();
                    throw new OperationCanceledException(PREKINUTO);
                }
                backgroundWorkerUcitavanje.ReportProgress(-1, "U toku je priprema RMP podataka (Roba)...");
                dt = new DataTable("Roba");
                // Only articles of Program.SifraMagacina are loaded, so matching and edits concern
                // that warehouse, and new rows are given the same Magacin. Usluga is true when
                // idTipRobe is 4, with a null type counted as 1.
                MySqlCommand komandaRoba = new MySqlCommand("SELECT idRoba, idPDV, idJedinicaMere, SifraRobe, NazivRobe, KolicinaNaZalihi, ProdajnaCena, coalesce(idTipRobe, 1) = 4 as Usluga, Magacin, MaloprodajnaCena, StaraSifra, idTipRobe, idPoslovniPartner, KataloskiBroj, MinimalnaKolicina, MaksimalnaKolicina FROM Roba WHERE Magacin = @Magacin;", tr.Connection, tr);
                komandaRoba.Parameters.AddWithValue("@Magacin", Program.SifraMagacina);
                MySqlDataAdapter daRoba = new MySqlDataAdapter(komandaRoba);
                daRoba.Fill(dt);
                cb = new MySqlCommandBuilder(daRoba);
                it = (MySqlCommand)cb.GetInsertCommand().Clone();
                // Uses the same LAST_INSERT_ID extension so new articles receive their idRoba
                // after daRoba.Update.
                it.CommandText += ";SELECT LAST_INSERT_ID() AS `idRoba`;";
                it.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;
                daRoba.InsertCommand = it;
                ds.Tables.Add(dt);
                // Binding sources over the loaded tables supply the Find, Position and Current
                // lookups used in the matching loop.
                BindingSource dsPdv = new BindingSource();
                BindingSource dsJm = new BindingSource();
                BindingSource dsOdKnjiz = new BindingSource();
                BindingSource dsArtikli = new BindingSource();
                dsPdv.DataSource = ds.Tables["PDV"];
                dsJm.DataSource = ds.Tables["JedinicaMere"];
                dsOdKnjiz.DataSource = ds.Tables["ObracunskeJedinice"];
                dsArtikli.DataSource = ds.Tables["Roba"];
                if ((e.Cancel = backgroundWorkerUcitavanje.CancellationPending))
                {
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(brojKoraka / KORACI * PROCENTI), "Proces je prekinut");
                    if (konekcija.State.Equals(ConnectionState.Closed)) konekcija.Open();
                    tr.Rollback();
                    throw new OperationCanceledException(PREKINUTO);
                }
                //Učitavanje web podataka
                backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(PROCENTI * ++brojKoraka / KORACI), "U toku je učitavanje podataka iz izabrane datoteke...");
                // In-memory table for the parsed file rows. Its column types convert the parsed
                // text, so a non-numeric tax group character throws and the import rolls back.
                dtArtikli = new DataTable("Artikli");
                dtArtikli.Columns.Add("PLU", typeof(string));
                dtArtikli.Columns.Add("Barkod", typeof(string));
                dtArtikli.Columns.Add("Tarifna grupa", typeof(int));
                dtArtikli.Columns.Add("Jedinica mere", typeof(int));
                dtArtikli.Columns.Add("Cena", typeof(decimal));
                dtArtikli.Columns.Add("Odeljenje", typeof(int));
                dtArtikli.Columns.Add("Naziv", typeof(string));
                ws.Tables.Add(dtArtikli);
                string linija = string.Empty;
                StreamReader sr = File.OpenText(datoteka);
                // Reads line by line and stops at the first line that is empty, shorter than 41
                // characters, or starting with U in either case. The line appended after a read
                // starts with "Učitano", so reading the same file again stops there.
                while (!sr.EndOfStream && (!string.IsNullOrEmpty(linija = sr.ReadLine()) && linija.Length >= 41 && !linija.ToUpper().StartsWith("U")))
                {
                    // Fixed-width record: 0–4 PLU, 5–24 barcode, 25 tax group, 26 unit as one hex
                    // digit plus 1, 27–36 price in hundredths, 37 department as hex digit plus 1,
                    // 38–39 two-digit name length, name from 40. For example, price "0000012999"
                    // gives 129.99, unit "A" gives 11, and length "12" takes characters 40–51. A
                    // malformed field throws, and everything rolls back.
                    ws.Tables["Artikli"].Rows.Add(new object[]
                    {
                        linija.Substring(0,5).Trim(), // PLU
                        linija.Substring(5,20).Trim(), // Barkod
                        linija.Substring(25,1), // Tarifna grupa
                        int.Parse(linija.Substring(26,1), System.Globalization.NumberStyles.AllowHexSpecifier) + 1, // Jedinica mere
                        Convert.ToDecimal(linija.Substring(27,10).Trim()) / 100, //Cena
                        int.Parse(linija.Substring(37,1), System.Globalization.NumberStyles.AllowHexSpecifier) + 1, // Odeljenje
                        linija.Substring(40, Convert.ToInt32(linija.Substring(38,2))).Trim() //Naziv
                    });
                }
                sr.Close();
                try
                {
                    // Appends the load time to the file. Any failure here is ignored and does not
                    // stop the import.
                    StreamWriter sw = File.AppendText(datoteka);
                    sw.WriteLine(string.Format("Učitano je u {0:HH:mm:ss} na dan {0:dd.MM.yyyy.}.", vreme));
                    sw.Close();
                }
                catch
                {
                    ;
                }
                if ((e.Cancel = backgroundWorkerUcitavanje.CancellationPending))
                {
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(brojKoraka / KORACI * PROCENTI), "Proces je prekinut");
                    if (konekcija.State.Equals(ConnectionState.Closed)) konekcija.Open();
                    tr.Rollback();
                    throw new OperationCanceledException(PREKINUTO);
                }
                // ažuriranje podataka
                backgroundWorkerUcitavanje.ReportProgress(-1, "U toku je priprema ažuriranja podataka...");
                // pdv and jm hold the ids for the current file row. Once the user ticks "apply to
                // all", each pitati… flag stops further questions of that kind, and the matching
                // answer flag is reused for all later rows.
                BindingSource bs = new BindingSource();
                bs.DataSource = ws.Tables["Artikli"];
                uint pdv, jm;
                bool injekcija = false, korekcija = false, pitati = false, korigovati = false, pitatiKorekcijaSifri = false, korigovatiCenu = false, pitatiKorekcijaCenu = false, pitatiKorekcijaTg = false, korigovatiTg = false, pitatiKorekcijaJm = false, korigovatiJm = false;
                DataRowView drvOdeljenje = null;
                // One dialog instance is reused for every question, and Stikliran is reset before
                // each showing.
                Pitanje_sa_cekiranjem dijalogPitanje = new RMPCSharpMySql.NorrevexUtil.Pitanje_sa_cekiranjem();
                dijalogPitanje.NaslovProzora = "Artikal već postoji...";
                dijalogPitanje.Stikliran = false;
                dijalogPitanje.NatpisOK = "&Da";
                dijalogPitanje.NatpisCancel = "&Ne";
                dijalogPitanje.NaptisStikliranja = "Primeni isto na sve artikle";
                for (int i = 0; i < bs.Count; ++i)
                {
                    if ((e.Cancel = backgroundWorkerUcitavanje.CancellationPending))
                    {
                        backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(brojKoraka / KORACI * PROCENTI), "Proces je prekinut");
                        if (konekcija.State.Equals(ConnectionState.Closed)) konekcija.Open();
                        tr.Rollback();
                        throw new OperationCanceledException(PREKINUTO);
                    }
                    // Spreads the rows across the stage after parsing. With brojKoraka 2, i 5 and
                    // 10 rows, 100 * (2 + 0.5) / 4 = 62.5, which Convert.ToInt32 rounds to 62.
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(PROCENTI * (brojKoraka + decimal.One * i / bs.Count) / KORACI), "U toku je učitavanje podataka u šifrarnik...");
                    drv = ((DataRowView)bs[i]);
                    //PDV
                    dsPdv.Position = dsPdv.Find("Tarifna grupa", Convert.ToInt32(drv["Tarifna grupa"]));
                    if (!Convert.ToInt32(((DataRowView)dsPdv.Current)["Tarifna grupa"]).Equals(Convert.ToInt32(drv["Tarifna grupa"])))
                    {
                        // For a missing tax group, adds a row with a null id, a generated name,
                        // 100 and the group number. da inserts it at once so idPDV comes back, and
                        // then it is looked up again.
                        ds.Tables["PDV"].Rows.Add(new object[] { null, string.Format("Import iz web TG {0}", drv["Tarifna grupa"]), 100, drv["Tarifna grupa"] });
                        dsPdv.EndEdit();
                        da.Update(ds.Tables["PDV"]);
                        dsPdv.Position = dsPdv.Find("Tarifna grupa", Convert.ToInt32(drv["Tarifna grupa"]));
                    }
                    
                    pdv = Convert.ToUInt32(((DataRowView)dsPdv.Current)["idPDV"]);
                    //Jedinica mere
                    dsJm.Position = dsJm.Find("idJedinicaMere", drv["Jedinica mere"]);
                    if (!((DataRowView)dsJm.Current)["idJedinicaMere"].ToString().Trim().Equals(drv["Jedinica mere"].ToString().Trim()))
                    {
                        ds.Tables["JedinicaMere"].Rows.Add(new object[] { drv["Jedinica mere"], string.Format("{0} webimp.", drv["Jedinica mere"]) });
                        dsJm.EndEdit();
                        daJm.Update(ds.Tables["JedinicaMere"]);
                        dsJm.Position = dsJm.Find("idJedinicaMere", drv["Jedinica mere"].ToString().Trim());
                    }
                    
                    jm = Convert.ToUInt32(((DataRowView)dsJm.Current)["idJedinicaMere"]);
                    injekcija = false;
                    // An article is matched first by barcode against SifraRobe. An empty barcode,
                    // or sixteen F characters, counts as no barcode, and matching falls back to
                    // PLU against StaraSifra.
                    dsArtikli.Position = dsArtikli.Find("SifraRobe", drv["Barkod"].ToString());
                    drvOdeljenje = (DataRowView)dsArtikli.Current;
                    //Artikal
                    if (drvOdeljenje == null || string.IsNullOrEmpty(drv["Barkod"].ToString().Trim()) ||
                        drv["Barkod"].ToString().Trim().ToUpper().Equals("FFFFFFFFFFFFFFFF") ||
                        !drvOdeljenje["SifraRobe"].ToString().Trim().Equals(drv["Barkod"].ToString().Trim()))
                    {
                        dsArtikli.Position = dsArtikli.Find("StaraSifra", drv["PLU"].ToString());
                        drvOdeljenje = (DataRowView)dsArtikli.Current;
                        if (drvOdeljenje == null ||
                            string.IsNullOrEmpty(drv["PLU"].ToString().Trim()) ||
                            !drvOdeljenje["StaraSifra"].ToString().Trim().Equals(drv["PLU"].ToString().Trim()))
                        {
                            // Neither key matched, so a new unsaved Roba row is added. Values
                            // follow the SELECT column order: zero stock, file price as
                            // ProdajnaCena and MaloprodajnaCena, PLU as StaraSifra, type 1,
                            // partner 4, and 1000 as minimum and maximum. A barcode of "0" or all
                            // F is stored as empty SifraRobe.
                            injekcija = true;
                            ds.Tables["Roba"].Rows.Add(new object[]
                        {
                            null,
                            pdv,
                            jm,
                            string.IsNullOrEmpty(drv["Barkod"].ToString().Trim()) || drv["Barkod"].ToString().Trim().Equals("0") || drv["Barkod"].ToString().Trim().Equals("FFFFFFFFFFFFFFFF") ? string.Empty : drv["Barkod"].ToString(),
                            drv["Naziv"],
                            0.000M,
                            drv["Cena"],
                            false,
                            Program.SifraMagacina,
                            drv["Cena"],
                            drv["PLU"],
                            1, //TIP ROBE
                            4,
                            string.Empty,
                            1000.000M,
                            1000.000M
                        });
                            // The newly added row is last in the view, so MoveLast makes it
                            // current. injekcija then skips the correction checks for it.
                            dsArtikli.MoveLast();
                            drvOdeljenje = (DataRowView)dsArtikli.Current;
                        }
                    }

                    //Ovde jurimo i korekciju
                    if (!injekcija )
                    {
                        //Barkod
                        if (!string.IsNullOrEmpty(drv["Barkod"].ToString().Trim()) &&
                            !drv["Barkod"].ToString().Trim().ToUpper().Equals("FFFFFFFFFFFFFFFF") &&
                            !drvOdeljenje["SifraRobe"].ToString().Trim().Equals(drv["Barkod"].ToString().Trim()))
                        {
                            // The question is asked only until "apply to all" is ticked; after
                            // that, the last answer in korekcija is applied silently.
                            if(!pitatiKorekcijaSifri)
                            {
                                dijalogPitanje.Stikliran = false;
                                dijalogPitanje.Opis = string.Format("Artikal '{0}' postoji u šifrarniku sa različitim barkodom.\r\nDa li da preuzme barkod iz datoteke?\r\n(Umesto {1} biće {2}.)", drv["Naziv"], drvOdeljenje["SifraRobe"], drv["Barkod"]);
                                dijalogPitanje.ShowDialog();
                                korekcija = dijalogPitanje.DialogResult.Equals(DialogResult.OK);
                                pitatiKorekcijaSifri = dijalogPitanje.Stikliran;
                            }
                            if(korekcija) drvOdeljenje["SifraRobe"] = drv["Barkod"];
                        }
                        //Stara šifra
                        if (string.IsNullOrEmpty(drv["PLU"].ToString().Trim()) ||
                            !drvOdeljenje["StaraSifra"].ToString().Trim().Equals(drv["PLU"].ToString().Trim()))
                        {
                            if (!pitati)
                            {
                                dijalogPitanje.Stikliran = false;
                                dijalogPitanje.Opis = string.Format("Artikal '{0}' postoji u šifrarniku sa različitom šifrom (PLU).\r\nDa li da preuzme šifru (PLU) iz datoteke?\r\n(Umesto {1} biće {2}.)", drv["Naziv"], drvOdeljenje["StaraSifra"], drv["PLU"]);
                                dijalogPitanje.ShowDialog();
                                korigovati = dijalogPitanje.DialogResult.Equals(DialogResult.OK);
                                pitati = dijalogPitanje.Stikliran;
                            }
                            if (korigovati) drvOdeljenje["StaraSifra"] = drv["PLU"];
                        }
                        //Cena
                        if (string.IsNullOrEmpty(drv["Cena"].ToString().Trim()) ||
                            !Convert.ToDecimal(drvOdeljenje["MaloprodajnaCena"]).Equals(Convert.ToDecimal(drv["Cena"])))
                        {
                            if (!pitatiKorekcijaCenu)
                            {
                                dijalogPitanje.Stikliran = false;
                                dijalogPitanje.Opis = string.Format("Artikal '{0}' postoji u šifrarniku sa različitom maloprodajnom cenom.\r\nDa li da preuzme maloprodajnu cenu iz datoteke?\r\n(Umesto {1:##,###,##0.00} biće {2:##,###,##0.00}.)", drv["Naziv"], drvOdeljenje["MaloprodajnaCena"], drv["Cena"]);
                                dijalogPitanje.ShowDialog();
                                korigovatiCenu = dijalogPitanje.DialogResult.Equals(DialogResult.OK);
                                pitatiKorekcijaCenu = dijalogPitanje.Stikliran;
                            }
                            if (korigovatiCenu) drvOdeljenje["MaloprodajnaCena"] = drv["Cena"];
                        }
                        //Tarifna grupa
                        if (string.IsNullOrEmpty(drv["Tarifna grupa"].ToString().Trim()) ||
                            !drvOdeljenje["idPDV"].ToString().Equals(((DataRowView)dsPdv.Current)["idPDV"].ToString()))
                        {
                            if (!pitatiKorekcijaTg)
                            {
                                dijalogPitanje.Stikliran = false;
                                dijalogPitanje.Opis = string.Format("Artikal '{0}' postoji u šifrarniku sa različitom tarifnom grupom (PDV).\r\nDa li da preuzme tarifnu grupu iz datoteke?\r\n(Umesto {1} biće {2}.)", drv["Naziv"], ds.Tables["PDV"].Select("idPDV = " + drvOdeljenje["idPDV"])[0]["Tarifna grupa"], drv["Tarifna grupa"]);
                                dijalogPitanje.ShowDialog();
                                korigovatiTg = dijalogPitanje.DialogResult.Equals(DialogResult.OK);
                                pitatiKorekcijaTg = dijalogPitanje.Stikliran;
                            }
                            if (korigovatiTg) drvOdeljenje["idPDV"] = ((DataRowView)dsPdv.Current)["idPDV"];
                        }
                        //Jedinica mere
                        if (string.IsNullOrEmpty(drv["Jedinica mere"].ToString().Trim()) ||
                            !drvOdeljenje["idJedinicaMere"].ToString().Equals(((DataRowView)dsJm.Current)["idJedinicaMere"].ToString()))
                        {
                            if (!pitatiKorekcijaJm)
                            {
                                dijalogPitanje.Stikliran = false;
                                dijalogPitanje.Opis = string.Format("Artikal '{0}' postoji u šifrarniku sa različitom jedinicom mere.\r\nDa li da preuzme jedinicu mere iz datoteke?\r\n(Umesto '{1}' biće '{2}'.)", drv["Naziv"], ds.Tables["JedinicaMere"].Select("idJedinicaMere = " + drvOdeljenje["idJedinicaMere"])[0]["JedinicaMere"], ((DataRowView)dsJm.Current)["JedinicaMere"]);
                                dijalogPitanje.ShowDialog();
                                korigovatiJm = dijalogPitanje.DialogResult.Equals(DialogResult.OK);
                                pitatiKorekcijaJm = dijalogPitanje.Stikliran;
                            }
                            if (korigovatiJm) drvOdeljenje["idJedinicaMere"] = ((DataRowView)dsJm.Current)["idJedinicaMere"];
                        }
                    }
                }
                if ((e.Cancel = backgroundWorkerUcitavanje.CancellationPending))
                {
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(brojKoraka / KORACI * PROCENTI), "Proces je prekinut");
                    if (konekcija.State.Equals(ConnectionState.Closed)) konekcija.Open();
                    tr.Rollback();
                    throw new OperationCanceledException(PREKINUTO);
                }
                // In the third stage, all new and edited Roba rows are written by one adapter
                // update inside the transaction.
                backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(PROCENTI * ++brojKoraka / KORACI), "U toku je zapisivanje izmene u bazu (može da potraje)...");
                
                // Ends any pending edit on the current article row so that change is included in
                // the update.
                dsArtikli.EndEdit();
                
                daRoba.Update(ds.Tables["Roba"]);

                if ((e.Cancel = backgroundWorkerUcitavanje.CancellationPending))
                {
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(brojKoraka / KORACI * PROCENTI), "Proces je prekinut");
                    if (konekcija.State.Equals(ConnectionState.Closed)) konekcija.Open();
                    tr.Rollback();
                    throw new OperationCanceledException(PREKINUTO);
                }
                backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(PROCENTI * ++brojKoraka / KORACI), "U toku je raspremanje...");
                String odsecanjeKomande = String.Empty;
                if (!string.IsNullOrEmpty(odsecanjeKomande))
                {
                    daRoba.SelectCommand.CommandText = odsecanjeKomande;
                    daRoba.Fill(new DataTable());
                }
                dtArtikli.Clear();
                if (konekcija.State.Equals(ConnectionState.Closed))
                {
                    konekcija.Open();
                }
                // Only here do the inserted tax groups, units and articles become permanent.
                tr.Commit();
                if (!string.IsNullOrEmpty(datoteka) && File.Exists(datoteka))
                {
                    try
                    {
                        // After the commit, the file is renamed by inserting _ucitano_ and the
                        // load time before the last dot; for example, artikli.txt becomes
                        // artikli_ucitano_ddMMyyyy_HHmmss.txt filled from vreme. A failed rename
                        // is ignored.
                        File.Move(datoteka, datoteka.Insert(datoteka.LastIndexOf("."), string.Format("_ucitano_{0:ddMMyyyy_HHmmss}", vreme)));
                    }
                    catch
                    {
                        ;
                    }
                }
                backgroundWorkerUcitavanje.ReportProgress(PROCENTI, "Proces je završen");
                return;
            }
            catch (Exception ex)
            {
                // tr is null only when the failure came before BeginTransaction. Otherwise a
                // rollback is attempted and its own errors are swallowed, since a cancellation
                // path has already rolled back once.
                if (tr != null)
                {
                    try
                    {
                        if (konekcija.State.Equals(ConnectionState.Closed))
                        {
                            konekcija.Open();
                        }
                        tr.Rollback();
                    }
                    catch
                    {
                        ;
                    }
                }
                // Cancellations carry the PREKINI message and end silently. Any other error sets
                // the status text and shows a message box.
                if (!ex.Message.Equals(PREKINUTO))
                {
                    backgroundWorkerUcitavanje.ReportProgress(Convert.ToInt32(brojKoraka / KORACI * PROCENTI), string.Format("Greška... ({0})", ex.Message));
                    MessageBox.Show(string.Format("Greška prilikom otvaranje datoteke:\r\n{0}", ex.Message), "Greška...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                // Runs in every outcome, so the connection never stays open after the worker ends.
                if (!konekcija.State.Equals(ConnectionState.Closed)) konekcija.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer sets up the worker with progress reporting and cancellation enabled, which
        /// ReportProgress and CancelAsync above depend on. CancelButton maps Esc to buttonCancel,
        /// whose DialogResult is Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Prijem_artikala_iz_web_aplikacije));
            this.openFileDialogOtvaranje = new OpenFileDialog();
            this.backgroundWorkerUcitavanje = new BackgroundWorker();
            this.groupBoxOpis = new GroupBox();
            this.labelNapredak = new Label();
            this.progressBar1 = new ProgressBar();
            this.labelOpis = new Label();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.groupBoxOpis.SuspendLayout();
            this.SuspendLayout();
            // openFileDialogOtvaranje
            this.openFileDialogOtvaranje.FileName = "artikli*.txt";
            this.openFileDialogOtvaranje.Filter = "artikli*.txt|artikli*.txt|Tekstualne datoteke (*.txt)|*.txt|Sve datoteke (*.*)|*.*";
            this.openFileDialogOtvaranje.RestoreDirectory = true;
            this.openFileDialogOtvaranje.SupportMultiDottedExtensions = true;
            this.openFileDialogOtvaranje.Title = "Izaberite datokeku";
            // backgroundWorkerUcitavanje
            this.backgroundWorkerUcitavanje.WorkerReportsProgress = true;
            this.backgroundWorkerUcitavanje.WorkerSupportsCancellation = true;
            this.backgroundWorkerUcitavanje.DoWork += new DoWorkEventHandler(this.backgroundWorkerUcitavanje_DoWork);
            this.backgroundWorkerUcitavanje.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorkerUcitavanje_RunWorkerCompleted);
            this.backgroundWorkerUcitavanje.ProgressChanged += new ProgressChangedEventHandler(this.backgroundWorkerUcitavanje_ProgressChanged);
            // groupBoxOpis
            this.groupBoxOpis.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupBoxOpis.Controls.Add(this.labelNapredak);
            this.groupBoxOpis.Controls.Add(this.progressBar1);
            this.groupBoxOpis.Controls.Add(this.labelOpis);
            this.groupBoxOpis.Location = new Point(12, 12);
            this.groupBoxOpis.Name = "groupBoxOpis";
            this.groupBoxOpis.Size = new Size(486, 190);
            this.groupBoxOpis.TabIndex = 0;
            this.groupBoxOpis.TabStop = false;
            this.groupBoxOpis.Text = "Opis";
            // labelNapredak
            this.labelNapredak.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.labelNapredak.Location = new Point(6, 149);
            this.labelNapredak.Name = "labelNapredak";
            this.labelNapredak.Size = new Size(474, 18);
            this.labelNapredak.TabIndex = 2;
            this.labelNapredak.Text = "U toku je učitavanje podataka...";
            this.labelNapredak.TextAlign = ContentAlignment.MiddleCenter;
            this.labelNapredak.Visible = false;
            // progressBar1
            this.progressBar1.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.progressBar1.Location = new Point(6, 170);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(474, 14);
            this.progressBar1.Style = ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 1;
            this.progressBar1.Visible = false;
            this.progressBar1.VisibleChanged += new EventHandler(this.progressBar1_VisibleChanged);
            // labelOpis
            this.labelOpis.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.labelOpis.Location = new Point(6, 16);
            this.labelOpis.Name = "labelOpis";
            this.labelOpis.Size = new Size(474, 133);
            this.labelOpis.TabIndex = 0;
            this.labelOpis.Text = resources.GetString("labelOpis.Text");
            // buttonOK
            this.buttonOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonOK.Location = new Point(342, 208);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "&Uradi";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // buttonCancel
            this.buttonCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(423, 208);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "&Zatvori";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // Prijem_artikala_iz_web_aplikacije
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(510, 243);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBoxOpis);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Prijem_artikala_iz_web_aplikacije";
            this.Text = "Prijem artikala iz web aplikacije";
            this.Load += new EventHandler(this.Prijem_artikala_iz_web_aplikacije_Load);
            this.FormClosing += new FormClosingEventHandler(this.Prijem_artikala_iz_web_aplikacije_FormClosing);
            this.groupBoxOpis.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
