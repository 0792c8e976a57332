/*
 * Runs a data exchange form that either exports a MySQL database into a gzip-compressed XML file
 * (.rmp) or imports such a file, depending on the direction string passed to the constructor.
 * OK_Click checks the chosen path, copies the firm-update checkbox states into fields, and starts
 * backgroundWorker1. DoWork either calls UradiRazmenuPodataka_Slanje to export, or reads the file
 * into a DataSet and imports it. For import, it compares the file's stored version with
 * TRENUTNA_VERZIJA. An older file is first loaded into a temporary database and re-exported in
 * memory before the import.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Data;
using MySql.Data.MySqlClient;
using System.ComponentModel;
using System.IO.Compression;

namespace RMPCSharpMySql
{
    public partial class RazmenaPodataka : Form
    {
        /// <summary>
        /// Direction text as given; it is appended to the form and group box captions and chooses
        /// how the default file name is built.
        /// </summary>
        private string pravac;
        /// <summary>
        /// True only when the direction, lowercased, equals "prijem"; any other value is treated as
        /// export.
        /// </summary>
        private bool prijem;
        private string ConnectionString;
        private string Korisnik;
        private UInt64 TipPrograma;

        private IContainer components;
        private GroupBox groupBoxPutanje;
        private ProgressBar progressBar1;
        private Button OK;
        private Button Odustani;
        private Button buttonPutanje;
        private BackgroundWorker backgroundWorker1;
        private Label labelProgressBar1;
        public TextBox textBoxPutanje;
        private CheckBox checkPoslatiPodatke;
        private CheckBox StaraVerzijaCheckBox;
        private CheckBox checkBoxSamoKalkulacijeIPocetnoStanje;
        private Panel slanje_panel;
        private Panel prijem_panel;
        private Panel azuriraj_firmu_opcije_panel;
        private CheckBox azuriraj_firmu_checkBox;
        private CheckBox azuriraj_skraceni_naziv_firme_checkBox;
        private CheckBox azuriraj_poslovnu_godinu_firme_checkBox;
        private CheckBox azuriraj_naziv_firme_checkBox;
        private Panel azuriranje_firme_panel;
        private CheckBox norrevex_schemaCheckBox;
        private ToolTip toolTip1;

        private StringBuilder sb = new StringBuilder();

        #region - Dictionary za kreiranje tabela u MySql-u...
        /// <summary>
        /// Maps a CLR column type to the MySQL column definition text, including the leading and
        /// trailing spaces, for building CREATE TABLE statements.
        /// </summary>
        Dictionary<Type, string> Tipovi = new Dictionary<Type, string>();
        /// <summary>
        /// Maps a CLR column type to a MySqlDbType plus a size, kept in step with Tipovi for the
        /// same set of types.
        /// </summary>
        Dictionary<Type, RazmenaPodataka.Tip> TipoviPodataka = new Dictionary<Type, RazmenaPodataka.Tip>();
        #endregion - Dictionary za kreiranje tabela u MySql-u...

        public RazmenaPodataka(string pravac, string ConnectionString, string Korisnik, UInt64 TipPrograma)
        {
            InitializeComponent();

            this.ConnectionString = ConnectionString;
            this.Korisnik = Korisnik;
            this.TipPrograma = TipPrograma;

            #region - Dictionary za kreiranje tabela u MySql-u...
            // bool and sbyte both become TINYINT(1), and strings are capped at VARCHAR(200) with
            // utf8_unicode_ci collation.
            Tipovi[typeof(UInt32)] = " INTEGER(11) UNSIGNED ";
            Tipovi[typeof(string)] = " VARCHAR(" + 200 + ")  COLLATE utf8_unicode_ci";
            Tipovi[typeof(int)] = " INTEGER(11) ";
            Tipovi[typeof(decimal)] = " DECIMAL(18,2) ";
            Tipovi[typeof(bool)] = " TINYINT(1) ";
            Tipovi[typeof(DateTime)] = " DATETIME ";
            Tipovi[typeof(sbyte)] = " TINYINT(1) ";
            Tipovi[typeof(TimeSpan)] = " TIME ";
            Tipovi[typeof(byte[])] = " LONGBLOB ";

            TipoviPodataka[typeof(UInt32)] = new Tip(MySqlDbType.UInt32, 10);
            TipoviPodataka[typeof(string)] = new Tip(MySqlDbType.String, 200);
            TipoviPodataka[typeof(int)] = new Tip(MySqlDbType.Int32, 10);
            TipoviPodataka[typeof(decimal)] = new Tip(MySqlDbType.Decimal, 20);
            // bool and sbyte both map to Bit with size 1, matching their shared TINYINT(1) column;
            // byte[] gets size 0 as a LONGBLOB.
            TipoviPodataka[typeof(bool)] = new Tip(MySqlDbType.Bit, 1);
            TipoviPodataka[typeof(DateTime)] = new Tip(MySqlDbType.DateTime, 10);
            TipoviPodataka[typeof(sbyte)] = new Tip(MySqlDbType.Bit, 1);
            TipoviPodataka[typeof(TimeSpan)] = new Tip(MySqlDbType.Time, 10);
            TipoviPodataka[typeof(byte[])] = new Tip(MySqlDbType.LongBlob, 0);
            #endregion - Dictionary za kreiranje tabela u MySql-u...


            this.pravac = pravac;
            this.prijem = pravac.ToLower() == "prijem";

            Namesti_vidljivosti(prijem);

            this.Text = this.Text + pravac;
            this.groupBoxPutanje.Text = this.groupBoxPutanje.Text + pravac;
            this.OK.Text = (prijem ? "Ucitaj" : "Posalji");


            #region Izmenjeno zbog brza na winu xp... trazi se radna povrsina...
            string putanja;
            string ekstenzija = ".rmp";
            string nazivDatoteke;

            // Only the exact direction "slanje" adds a timestamp, giving "<firm> na dan dd.MM.yyyy
            // u HH.mm.ss". Any other direction, including "prijem", uses the bare firm name, so an
            // import proposes a file name without a date.
            if (pravac.ToLower().Equals("slanje"))
            {
                nazivDatoteke = string.Format("{0} na dan {1:dd.MM.yyyy} u {1:HH.mm.ss}", NorrevexUtil.FunkcijeBaze.UkloniVisak(Program.Firma, staDaOstaviUNazivuDatoteke, string.Empty), DateTime.Now);
            }
            else
            {
                nazivDatoteke = string.Format("{0}", NorrevexUtil.FunkcijeBaze.UkloniVisak(Program.Firma, staDaOstaviUNazivuDatoteke, string.Empty));
            }

            // Prefers the Personal folder and falls back to the Desktop if that folder does not
            // exist. The trailing-backslash check covers the Desktop path, which is returned
            // without one.
            putanja = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\";
            if (!Directory.Exists(putanja))
            {
                putanja = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            }
            if (!putanja.EndsWith("\\"))
            {
                putanja += "\\";
            }
            
            this.textBoxPutanje.Text = putanja + nazivDatoteke + ekstenzija;
            #endregion

            // Calls the checkbox handler once with its current state, as if it had changed, so the
            // layout matches the checkbox before the user touches it.
            checkBoxSamoKalkulacijeIPocetnoStanje_CheckedChanged(checkBoxSamoKalkulacijeIPocetnoStanje, null);
        }
         
        private void buttonPutanje_Click(object sender, EventArgs e)
        {
            string put = this.textBoxPutanje.Text;
            // Import shows an open dialog and export shows a save dialog, both starting from the
            // path currently in the text box.
            string izabrano = this.prijem ? OtvoriDatoteku(put) : SnimiDatoteku(put);
            // OtvoriDatoteku returns an empty string on cancel, so the previous path is kept.
            // SnimiDatoteku returns the dialog's FileName even on cancel, which is the path it was
            // given.
            this.textBoxPutanje.Text = izabrano != string.Empty ? izabrano : put;
        }

        /// <summary>
        /// Set of characters passed to UkloniVisak along with the firm name when building file
        /// names and dialog filters.
        /// </summary>
        private string staDaOstaviUNazivuDatoteke = " _-";

        private string SnimiDatoteku(string datoteka)
        {
            SaveFileDialog IzborDatoteke = new SaveFileDialog
            {
                DefaultExt = "rmp",
                Filter = string.Format("{0} datoteke ({0}*.rmp)|{0}*.rmp|RMP datoteke (*.rmp)|*.rmp|" + @"Sve datoteke (*.*)|*.*", NorrevexUtil.FunkcijeBaze.UkloniVisak(Program.Firma, staDaOstaviUNazivuDatoteke, string.Empty)),
                CheckFileExists = false,
                Title = "Izaberite datoteku za slanje podataka",
                FileName = datoteka
            };

            // The dialog result is ignored; after a cancel, FileName still holds the value preset
            // from the argument.
            IzborDatoteke.ShowDialog();
            datoteka = IzborDatoteke.FileName;
            return datoteka;
        }

        private string SnimiDatoteku()
        {
            return SnimiDatoteku(".");
        }

        private string OtvoriDatoteku(string datoteka)
        {
            OpenFileDialog IzborDatoteke = new OpenFileDialog();
            IzborDatoteke.DefaultExt = "rmp";
            IzborDatoteke.Filter = string.Format("{0} datoteke ({0}*.rmp)|{0}*.rmp|RMP datoteke (*.rmp)|*.rmp|" + @"Sve datoteke (*.*)|*.*", NorrevexUtil.FunkcijeBaze.UkloniVisak(Program.Firma, staDaOstaviUNazivuDatoteke, string.Empty));
            IzborDatoteke.Title = "Izaberite datoteku za prijem podataka";
            IzborDatoteke.FileName = datoteka;
            IzborDatoteke.Multiselect = false;
            // Any result other than OK, such as Cancel or closing the dialog, yields an empty
            // string.
            if (IzborDatoteke.ShowDialog().Equals(DialogResult.OK) == false)
            {
                return string.Empty;
            }
            return IzborDatoteke.FileName;
        }


        private string OtvoriDatoteku()
        {
            return OtvoriDatoteku(".");
        }

        private void OK_Click(object sender, EventArgs e)
        {
            // Copies the checkbox states into fields before the worker starts; the static export
            // code reads _norrevex_schema rather than the checkbox.
            Pripremi_uslove_aziriranja_podatke_firme();

            string putanja = this.textBoxPutanje.Text;
            // Import requires an existing file. Export asks before overwriting an existing file
            // and deletes it only on Yes; on No it returns focus to the path box and does nothing.
            if (this.prijem && !File.Exists(putanja))
            {
                MessageBox.Show("Ne postoji datoteka za prijem podataka (\"" + putanja + "\").", "Obaveštanje...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.textBoxPutanje.Focus();

                return;
            }
            else if (!this.prijem && File.Exists(putanja))
            {
                if (MessageBox.Show("Da li želite pregaziti postoješu datoteku (\"" + putanja + "\")?", "Obaveštanje...", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    File.Delete(putanja);
                }
                else
                {
                    this.textBoxPutanje.Focus();
                    
                    return;
                }
            }



            // Only export resets the bar to a continuous style starting at 0; import leaves the
            // bar's style as it is.
            if (!this.prijem)
            {
                progressBar1.Style = ProgressBarStyle.Continuous;
                progressBar1.Value = 0;
            }

            this.labelProgressBar1.Refresh();
            this.progressBar1.Refresh();
            
            // Disables the buttons and the path group so the exchange cannot be started twice or
            // cancelled while the worker runs.
            OK.Enabled = false;
            Odustani.Enabled = false;
            groupBoxPutanje.Enabled = false;

            this.labelProgressBar1.Text = "Razmena podataka je u toku...";
            this.progressBar1.Visible = true;
            backgroundWorker1.RunWorkerAsync();
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Import path: read the file, check its version, and optionally rebuild it through the
            // temporary database before loading.
            if (prijem)
            {
                bool TrebaPromenitiFormuRMPa = false;
                backgroundWorker1.ReportProgress(1, "Provera verzije baze...");
                DataSet dsRazmena = new DataSet("Razmena");
                // The file path is trimmed, and the DataSet is read from the stream returned by
                // CitanjeIDekompresijaZIPa.
                dsRazmena.ReadXml(CitanjeIDekompresijaZIPa(textBoxPutanje.Text.Trim()));
                decimal verzija = new decimal();
                
                // Any failure here, such as a missing VerzijaIvzorneBaze table, no rows, or an
                // unparsable value, leaves the version at 0. A file without version data is
                // therefore treated as old and forced through the conversion below.
                try
                {
                    verzija = Convert.ToDecimal(dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["Verzija"], NorrevexUtil.Program.FormatiranjeURMP);
                }
                catch
                {
                    verzija = new decimal();
                }

                // Both sides are parsed with the same FormatiranjeURMP format, so the comparison
                // does not depend on the machine's culture.
                if (verzija < Convert.ToDecimal(ProveraStruktureBaze.TRENUTNA_VERZIJA, NorrevexUtil.Program.FormatiranjeURMP))
                {
                    TrebaPromenitiFormuRMPa = true;
                    backgroundWorker1.ReportProgress(-1);
                }

                // Conversion runs when the user asks for it or the file is older. The file is
                // loaded into a temporary database, then that database is exported into a fresh
                // in-memory DataSet that replaces the one read from the file.
                if (StaraVerzijaCheckBox.Checked || TrebaPromenitiFormuRMPa)
                {
                    backgroundWorker1.ReportProgress(0, "Ažuriranje stare verzije...");
                    NapraviIPopuniPrivremenuBazu(textBoxPutanje.Text.Trim());
                    backgroundWorker1.ReportProgress(0, "Kreiranje datoteke sa aktuelnom verzijom...");
                    
                    dsRazmena = new DataSet("Razmena");
                    // This overload reads from "bazatemp" and writes no file; if it fails, the
                    // worker result is false and the import is skipped.
                    if (!UradiRazmenuPodataka_Slanje(ConnectionString, backgroundWorker1, ref dsRazmena))
                    {
                        e.Result = false;
                        return;
                    }
                    backgroundWorker1.ReportProgress(0, "Učitavanje samih podataka...");

                }
                else
                { backgroundWorker1.ReportProgress(0, "Učitavanje podataka je u toku..."); }
                // The checkbox chooses between the partial import and the full import; both
                // receive the same DataSet, database name and connection string.
                if (checkBoxSamoKalkulacijeIPocetnoStanje.Checked)
                {
                    e.Result = UradiRazmenuPodataka_PrijemSamoKalkulacijeIPocetnoStanje(dsRazmena,Program.Baza,ConnectionString, backgroundWorker1);
                }
                else
                {
                    e.Result = UradiRazmenuPodataka_Prijem(dsRazmena,Program.Baza, ConnectionString, backgroundWorker1);
                }
            }
            else
            {
                // Export writes to the path in the text box, taking the database name from the
                // current connection string.
                backgroundWorker1.ReportProgress(0, "Slanje podataka (1/1)...");
                MySqlConnectionStringBuilder CSB = new MySqlConnectionStringBuilder(ConnectionString);
                e.Result = UradiRazmenuPodataka_Slanje(textBoxPutanje.Text.Trim(), CSB.Database, ConnectionString, backgroundWorker1);
            }
        }


        #region -------- Ažuriranje firme posle razmene... --------------------------------------------------------------------------

        /// <summary>
        /// Resets _firma_je_azurirana and snapshots the firm-update options for use later in the
        /// exchange.
        /// </summary>
        private void Pripremi_uslove_aziriranja_podatke_firme()
        {
            _firma_je_azurirana = false;

            _azuriraj_podatke_firme = azuriraj_firmu_checkBox.Checked;
            _azuriraj_naziv_firme = azuriraj_naziv_firme_checkBox.Checked;
            _azuriraj_godinu_poslovanja_firme = azuriraj_poslovnu_godinu_firme_checkBox.Checked;
            _azuriraj_skraceni_naziv_firme = azuriraj_skraceni_naziv_firme_checkBox.Checked;
            _norrevex_schema = norrevex_schemaCheckBox.Checked;
        }
        #endregion  -------- Ažuriranje firme posle razmene... -------------------------------------------------------------------
        

        #region -------- Slanje RMP datoteke... -------------------------------------------------------------------------------
        /// <summary>
        /// In-memory variant: reads every table of "bazatemp" into dsRazmena and skips the file, so
        /// the import can continue from the converted data.
        /// </summary>
        private static bool UradiRazmenuPodataka_Slanje(string ConnectionString, BackgroundWorker _backgroundWorker1, ref DataSet dsRazmena)
        {
            return UradiRazmenuPodataka_Slanje_2(string.Empty, "bazatemp", ConnectionString, _backgroundWorker1, ref dsRazmena, true);
        }

        /// <summary>
        /// File variant: exports the named database to Datoteka and discards the DataSet built on
        /// the way.
        /// </summary>
        private static bool UradiRazmenuPodataka_Slanje(string Datoteka, string NazivBaze, string ConnectionString, BackgroundWorker _backgroundWorker1)
        {
            DataSet samo_prazni = null;
            return UradiRazmenuPodataka_Slanje_2(Datoteka, NazivBaze, ConnectionString, _backgroundWorker1, ref samo_prazni, false);
        }

        /// <summary>
        /// Lists the base tables of NazivBaze through information_schema, builds one SELECT per
        /// table, and fills a DataSet table for each. It then either returns the DataSet or
        /// compresses it to a file. Errors during filling or writing are logged and give false.
        /// </summary>
        private static bool UradiRazmenuPodataka_Slanje_2(string Datoteka, string NazivBaze, string ConnectionString, BackgroundWorker _backgroundWorker1, ref DataSet dsRazmena, bool samo_dataset)
        {
            bool Rezultat = true;

            int brojac = 0;

            string datotekaRazmene = Datoteka;

            MySqlConnectionStringBuilder CSB = new MySqlConnectionStringBuilder(ConnectionString);
            CSB.Database = NazivBaze;

            MySqlConnection Konekcija = new MySqlConnection(CSB.ToString());

            // The ref argument is always replaced, so whatever DataSet the caller passed in is not
            // used.
            dsRazmena = new DataSet("Razmena");
            
            MySqlDataAdapter DataAdapter = new MySqlDataAdapter(string.Empty, Konekcija);
            DataTable dtTabeleIUpiti = new DataTable("TabeleIUpiti");

            _backgroundWorker1.ReportProgress(1);
            // One SelectCommand is reused for every query. Parameters added here and below stay
            // attached, so @NazivBaze and @Baza are still available when the per-table queries run
            // in the loop.
            DataAdapter.SelectCommand.Parameters.AddWithValue("@NazivBaze", NazivBaze);
            DataAdapter.SelectCommand.CommandText = "SELECT " +
                                                        "TABLE_NAME AS Tabela," +
                                                        "CONCAT('SELECT * FROM `', @NazivBaze, '`.`', TABLE_NAME, '`') AS `Upit` " +
                                                    "FROM information_schema.`TABLES` T " +
                                                    "WHERE TABLE_SCHEMA = @NazivBaze AND TABLE_TYPE = 'BASE TABLE';";
            DataAdapter.Fill(dtTabeleIUpiti);

            // Adds the shared schema's tables too, with names prefixed by the schema name and an
            // underscore. This keeps them from colliding with same-named tables in the main
            // database.
            if (_norrevex_schema == true)
            { 
                DataAdapter.SelectCommand.CommandText = "SELECT " +
                                                        "concat('" + "norrevex_schema" + "', '_', TABLE_NAME) AS Tabela," +
                                                        "CONCAT('SELECT * FROM `', '" + "norrevex_schema" + "', '`.`', TABLE_NAME, '`') AS `Upit` " +
                                                    "FROM information_schema.`TABLES` T " +
                                                    "WHERE TABLE_SCHEMA = '" + "norrevex_schema" + "' AND TABLE_TYPE = 'BASE TABLE';";
                DataAdapter.Fill(dtTabeleIUpiti);
            }

            // The check only matches an unprefixed name, so a main-database kontrolni_brojevi
            // table takes precedence. Otherwise a table of that name is filled from firma_2 in the
            // shared schema.
            if (dtTabeleIUpiti.Select("Tabela = 'kontrolni_brojevi'", "").GetLength(0).Equals(0))
            {
                //// to znaci ne postoi tabela pa se u razmenu dodaje
                dtTabeleIUpiti.Rows.Add("kontrolni_brojevi", "select * from `norrevex_schema`.`firma_2`");
            }

            // When the database has no VerzijaIvzorneBaze table, one row from the shared baze
            // table for Program.Baza is exported under that name. This is the table the import
            // reads its version from.
            if (dtTabeleIUpiti.Select("Tabela = 'VerzijaIvzorneBaze'", "").GetLength(0).Equals(0))
            {
                DataAdapter.SelectCommand.Parameters.AddWithValue("@Baza", Program.Baza);
                dtTabeleIUpiti.Rows.Add("VerzijaIvzorneBaze", "SELECT * FROM norrevex_schema.baze WHERE NazivBaze = @Baza LIMIT 1");
            }

            try
            {
                // Table names come from dtTabeleIUpiti, so two rows with the same Tabela would
                // make Tables.Add throw and send control to the catch below.
                foreach (DataRow Red in dtTabeleIUpiti.Rows)
                {
                    string Tabela = (string)Red["Tabela"];
                    DataAdapter.SelectCommand.CommandText = (string)Red["Upit"];
                    
                    dsRazmena.Tables.Add(Tabela);
                    DataAdapter.Fill(dsRazmena.Tables[Tabela]);

                    // The divisor is the row count plus one, so the loop never reaches 100. For
                    // example, with 9 queries the third gives ceil(300/10) = 30 and the last gives
                    // 90.
                    _backgroundWorker1.ReportProgress((int)Math.Ceiling((decimal)100 * ++brojac / (decimal)(dtTabeleIUpiti.Rows.Count + 1)));
                }
            
                _backgroundWorker1.ReportProgress(33, "Kreiranje datoteke (2/2)...");

                // Marks all loaded rows as unchanged before they are returned or serialized.
                dsRazmena.AcceptChanges();

                // Only the file variant writes to disk; the in-memory variant returns dsRazmena
                // through the ref parameter.
                if (!samo_dataset)
                {
                    Kompresija_dataseta(_backgroundWorker1, dsRazmena, datotekaRazmene);
                    
                }
            }
            catch (Exception ex)
            {
                // The error is logged; progress is still reported as 100 and false is returned, so
                // the worker can finish normally.
                Rezultat = false;
                ErrorLogger.WriteToLog(ex, NorrevexUtil.Program.ImeRadnogPrograma);
            }
            // Reported on both success and failure.
            _backgroundWorker1.ReportProgress(100);

            return Rezultat;
        }

        #region - Kompresija dataseta u datoteku...
        /// <summary>
        /// Serializes the DataSet as XML with its schema embedded, so the import can rebuild column
        /// types. It then gzips the XML in memory and writes the compressed bytes to the target
        /// path.
        /// </summary>
        private static void Kompresija_dataseta(BackgroundWorker _backgroundWorker1, DataSet dsRazmena, string datotekaRazmene)
        {
            // The 8 MB figure is only the initial capacity; the stream grows as needed for larger
            // exports.
            MemoryStream Fajlovi = new MemoryStream(1024 * 1024 * 8);
            dsRazmena.WriteXml(Fajlovi, XmlWriteMode.WriteSchema);
            _backgroundWorker1.ReportProgress(66);
            FileStream FajloviDatoteke = new FileStream(datotekaRazmene, FileMode.OpenOrCreate);
            MemoryStream msOut = new MemoryStream();

            // leaveOpen keeps msOut usable after the using block. Disposing the GZipStream flushes
            // the remaining compressed data, so msOut must be read only after the block ends.
            using (GZipStream gs = new GZipStream(msOut, CompressionMode.Compress, true))
            {
                gs.Write(Fajlovi.ToArray(), 0, (int)Fajlovi.Length);
            }

            _backgroundWorker1.ReportProgress(100);
            // Writes the whole compressed buffer in one call; the file was deleted beforehand in
            // OK_Click if the user agreed to overwrite it.
            FajloviDatoteke.Write(msOut.ToArray(), 0, (int)msOut.Length);

            FajloviDatoteke.Flush();
            FajloviDatoteke.Close();
        }

        #endregion
        #endregion -------- Slanje RMP datoteke... -------------------------------------------------------------------------------
    }
}
