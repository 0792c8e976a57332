/*
 * Shows a dialog that exports accounting data as comma-separated ASCII text files into a folder
 * the user picks, then reports how many records each export file holds and when it was written.
 * The caller passes a report name, which enables and checks just one of three checkboxes, and a
 * DataTable that is the source for the two PDV exports; the general ledger export instead reads
 * posted rows straight from MySQL. Creating asks for a folder, stores it in the shared putanje
 * field, writes the checked files through UradiIspis and then refreshes the count labels through
 * PrebrojZapise. Counting can also be started alone, reusing the stored folder or asking for one.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Text;

namespace RMPCSharpMySql.Izvestaji
{
    public class ElektronskiIzvodPodataka : Form
    {
        /// <summary>
        /// Last folder chosen for export or count, shared by both paths and shown on the status
        /// strip; empty until the user picks one.
        /// </summary>
        private string putanje = string.Empty;
        /// <summary>
        /// Rows for the PDV exports; its TableName becomes the output file name.
        /// </summary>
        DataTable tabela;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBoxIspisObracunatogPDV;
        private System.Windows.Forms.CheckBox checkBoxIspisOdbitkaPDV;
        private System.Windows.Forms.CheckBox checkBoxIspisGlavneKnjige;
        private System.Windows.Forms.Button buttonDa;
        private System.Windows.Forms.Button buttonNe;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label labelKIR;
        private System.Windows.Forms.Label labelKPR;
        private System.Windows.Forms.Label labelGlavnaKnjiga;
        private System.Windows.Forms.Button buttonPrebrojZapise;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;

        /// <summary>
        /// C-tor
        /// </summary>
        /// <param name="kojiIzvestaj">Naziv ispisa koji je pozvao ovu formu</param>
        /// <param name="tabela">Tabela koju koristi izvor za report</param>
        public ElektronskiIzvodPodataka(string kojiIzvestaj, DataTable tabela)
        {
            this.tabela = tabela;

            // Controls must exist before Inicijalizacija sets them, and Text already holds the
            // form title that its log message uses.
            InitializeComponent();

            Inicijalizacija(kojiIzvestaj);
        }

        /// <summary>
        /// Vrši neophodnu inicijalizaciju forme, u skladu sa parametrom datim u konstruktoru.
        /// </summary>
        /// <param name="kojiIzvestaj">Naziv ispisa koji je pozvao ovu formu</param>
        private void Inicijalizacija(string kojiIzvestaj)
        {
            labelKPR.Text = labelKIR.Text = labelGlavnaKnjiga.Text = "--";

            // A null or empty name gets a placeholder so the log entry shows something readable;
            // it then falls through to the default case.
            if (string.IsNullOrEmpty(kojiIzvestaj))
            {
                kojiIzvestaj = "-- bez parametra --";
            }

            // Case-sensitive exact match on the caller's report name.
            switch (kojiIzvestaj)
            {
                case "Glavna knjiga":
                    // Enabled is assigned first and Checked takes that value; the other two boxes
                    // stay disabled from the designer, so the user can only untick the one
                    // matching the caller. Setting Checked raises CheckedChanged, which enables
                    // buttonDa.
                    checkBoxIspisGlavneKnjige.Checked = checkBoxIspisGlavneKnjige.Enabled = true;
                    break;
                case "KPR":
                    checkBoxIspisOdbitkaPDV.Checked = checkBoxIspisOdbitkaPDV.Enabled = true;
                    break;
                case "KIR":
                    checkBoxIspisObracunatogPDV.Checked = checkBoxIspisObracunatogPDV.Enabled = true;
                    break;
                default:
                    // Any other name is written to the event log as a failure audit and the form
                    // closes.
                    ErrorLogger.WriteToEventLog(string.Format("Pozivanje funkcije \"{0}\" sa nedefinisanim parametrom (\"{1}\").", Text, kojiIzvestaj), Program.ImeRadnogPrograma, System.Diagnostics.EventLogEntryType.FailureAudit,
                        "NorrevexLog");
                    Close();
                    break;
            }
        }

        private void buttonDa_Click(object sender, EventArgs e)
        {
            string potPutanja = string.Empty;
            // The dialog starts at the last stored folder; cancelling returns an empty string and
            // nothing else happens.
            potPutanja = Putanje(putanje);

            if (!string.IsNullOrEmpty(potPutanja))
            {
                putanje = potPutanja;

                // Refreshes the status strip with the new folder right away.
                ElektronskiIzvodPodataka_Activated(null, null);

                // Counts are read back from the same folder, so the labels show what was just
                // written.
                UradiIspis(potPutanja);

                PrebrojZapise(potPutanja);

                // After an export the cancel button is relabelled to close.
                buttonNe.Text = "&Zatvori";
            }
        }

        private string Putanje()
        {
            return Putanje(null);
        }
        /// <summary>
        /// The parameter hides the field of the same name and only sets the dialog's starting
        /// folder; the caller updates the field. Null or empty starts in the user's Documents
        /// (Personal) folder.
        /// </summary>
        private string Putanje(string putanje)
        {
            string potPutanja = string.Empty;

            FolderBrowserDialog fBrowserDialog = new FolderBrowserDialog();

            fBrowserDialog.Description = "Izaberite mesto (direktorijum), gde želite sačuvati izabrane datoteke";

            if (string.IsNullOrEmpty(putanje))
            {
                fBrowserDialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            else
            {
                fBrowserDialog.SelectedPath = putanje;
            }

            fBrowserDialog.ShowNewFolderButton = true;

            if (fBrowserDialog.ShowDialog().Equals(DialogResult.OK))
            {
                potPutanja = fBrowserDialog.SelectedPath;
            }

            fBrowserDialog.Dispose();

            return potPutanja;
        }

        private void buttonNe_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs each checked export in turn on the UI thread with controls disabled and a wait
        /// cursor; Refresh repaints before the blocking work starts. Returns false when an export
        /// threw; the error is logged, not shown.
        /// </summary>
        private bool UradiIspis(string putanja)
        {
            bool uspesno = true;

            //Uključivanje/isključivanje kontrola i promenu pokazivača (cursora)
            groupBox1.Enabled = buttonDa.Enabled = buttonNe.Enabled = false;
            Cursor = Cursors.WaitCursor;
            Refresh();
            //Uključivanje/isključivanje kontrola i promenu pokazivača (cursora)
            
            MySql.Data.MySqlClient.MySqlConnection konekcija = new MySql.Data.MySqlClient.MySqlConnection(Program.ConnectionString);
            // Separator written after every field, the last one included.
            string razdvajanjeKolona = ",";
            
            //Isipis Glavne knjige
            if (checkBoxIspisGlavneKnjige.Checked)
            {
                // Journal numbers starting with these two characters are tagged OTV or ZAT in the
                // Tip column; any other gets three spaces, keeping the column three wide.
                string tipOtvaranje = "60";
                string tipZatvaranje = "70";

                // Selects posted rows only (NULL Rasknjizen counts as not posted) ordered by
                // Konto, padding text with RPAD to fixed widths and formatting dates as ddmmyyyy,
                // the booking date falling back to the document date. The account name comes from
                // the partner when analitike.tabela is 1, otherwise from the chart of accounts.
                // The partner id is Konto from position DuzinaAnalitikePoslovnihPartnera + 1
                // onward: with that value at 4, Konto '2020000123' gives '000123', cast to 123.
                string upit = string.Format(
@"SELECT
  RPAD(TRIM(SUBSTRING(p.Konto, 1, 10)), 10, ' ') AS `Konto`,
  RPAD(COALESCE(TRIM(SUBSTRING(if(aa.tabela=1,pp.Naziv,kp.Opis), 1, 50)) , ''), 50, ' ') AS `Naz konta`,
  DATE_FORMAT(COALESCE(p.DatumKnjizenja, p.DatumDokumenta), '%d%m%Y') AS `Dat knjiz`,
  DATE_FORMAT(p.DatumDokumenta, '%d%m%Y') AS `Dat dok`,
  RPAD(TRIM(SUBSTRING(p.Opis, 1, 30)), 30, ' ') AS `Broj dok`,
  IF(LEFT(p.BrojNaloga, 2) = '{0}', 'OTV', IF(LEFT(p.BrojNaloga, 2) = '{1}', 'ZAT', '   ')) AS Tip,
  RPAD(TRIM(SUBSTRING(p.Opis, 1, 50)), 50, ' ') AS `Opis`,  
  COALESCE(p.Duguje, 0.00) AS `Na teret`,
  COALESCE(p.Potrazuje, 0.00) AS `U korist`

  FROM promene p
  JOIN analitike aa on aa.Konto = p.Konto
  LEFT JOIN kontniplan kp ON aa.Konto = kp.Konto
  LEFT JOIN poslovnipartner pp ON pp.idPoslovniPartner = CAST(SUBSTRING(p.Konto, {2}) AS UNSIGNED)
  
  WHERE COALESCE(p.Rasknjizen, 0) = 1
  ORDER BY p.Konto
", tipOtvaranje, tipZatvaranje, Program.DuzinaAnalitikePoslovnihPartnera + 1);

                DataTable tabelaZaPresmetavanje = new DataTable();
                // Counts every Promene row, posted or not, only to size the StringBuilder below;
                // it runs before the try block, so a failure here is not caught by it.
                new MySql.Data.MySqlClient.MySqlDataAdapter(string.Format(@"SELECT COALESCE(COUNT(idPromene), 0) FROM Promene;"),
                        new MySql.Data.MySqlClient.MySqlConnection(Program.ConnectionString)).Fill(tabelaZaPresmetavanje);

                try
                {
                    // Fixed name that PrebrojZapise and FormirajPodatkeZaIspis look for; only this
                    // file gets a header line.
                    string imeDatoteke = Path.Combine(putanja, "ISPIS GLAVNE KNJIGE.TXT");

                    bool brisiNaKraju = false;

                    if (File.Exists(imeDatoteke))
                    {
                        // Yes (overwrite) leaves brisiNaKraju false and deletes the old file
                        // before writing; No sets it true and skips the whole export. No is the
                        // default button.
                        brisiNaKraju = !MessageBox.Show(string.Format("Datoteka \"{0}\" već postoji.{1}{1}Da li želite pregaziti postojeću datoteku?", imeDatoteke, Environment.NewLine), "Upozorenje...",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2).Equals(DialogResult.Yes);
                        if (!brisiNaKraju)
                        {
                            File.Delete(imeDatoteke);
                        }
                    }
                    if (!brisiNaKraju)
                    {
                        // This connection serves only the ledger block and is closed in finally.
                        if (!konekcija.State.Equals(ConnectionState.Open))
                        {
                            konekcija.Open();
                        }

                        MySql.Data.MySqlClient.MySqlDataReader mySqlDataReader = new MySql.Data.MySqlClient.MySqlCommand(upit,
                            konekcija).ExecuteReader();

                        if (mySqlDataReader.HasRows)
                        {
                            string zahtev = string.Empty;

                            // Capacity hint: 363 characters per line (summed field widths, the
                            // 160-character note, separators and CRLF) times rows plus one header
                            // line; 1000 Promene rows give 363 × 1001 = 363,363. A wrong count
                            // changes only allocation, not output.
                            StringBuilder sb = new StringBuilder((10 + 50 + 8 + 8 + 30 + 3 + 50 + 16 + 16 + 160 + 10 + 2)
                                * (Convert.ToInt32(tabelaZaPresmetavanje.Rows[0][0]) + 1));

                            //Logički slog
                            zahtev += "Konto" + razdvajanjeKolona;
                            zahtev += "Naz konta" + razdvajanjeKolona;
                            zahtev += "Dat knjiz" + razdvajanjeKolona;
                            zahtev += "Dat dok" + razdvajanjeKolona;
                            zahtev += "Broj dok" + razdvajanjeKolona;
                            zahtev += "Tip" + razdvajanjeKolona;
                            zahtev += "Opis" + razdvajanjeKolona;
                            zahtev += "Na teret" + razdvajanjeKolona;
                            zahtev += "U korist" + razdvajanjeKolona;
                            zahtev += "Napomena" + razdvajanjeKolona;
                            // Every header name, the last included, is followed by the separator,
                            // so header and data lines all end in ',' before CRLF.
                            zahtev += "\r\n";
                            //Logički slog
                            sb.Append(zahtev);

                            while (mySqlDataReader.Read())
                            {
                                zahtev = string.Empty;

                                // The SQL already padded each text field, so columns sit at fixed
                                // widths; the three free-text fields go through
                                // PretvoriSlovaSaNaglascima before ASCII encoding.
                                zahtev += mySqlDataReader.GetString("Konto") + razdvajanjeKolona;
                                zahtev += RMPCSharpMySql.NorrevexUtil.FunkcijeBaze.PretvoriSlovaSaNaglascima(mySqlDataReader.GetString("Naz konta")) + razdvajanjeKolona;
                                zahtev += mySqlDataReader.GetString("Dat knjiz") + razdvajanjeKolona;
                                zahtev += mySqlDataReader.GetString("Dat dok") + razdvajanjeKolona;
                                zahtev += RMPCSharpMySql.NorrevexUtil.FunkcijeBaze.PretvoriSlovaSaNaglascima(mySqlDataReader.GetString("Broj dok")) + razdvajanjeKolona;
                                zahtev += mySqlDataReader.GetString("Tip") + razdvajanjeKolona;
                                zahtev += RMPCSharpMySql.NorrevexUtil.FunkcijeBaze.PretvoriSlovaSaNaglascima(mySqlDataReader.GetString("Opis")) + razdvajanjeKolona;

                                // The custom format keeps at least one integer digit and exactly
                                // two decimals; its '.' is the culture's decimal separator and
                                // Replace turns a '.' into ','. Example: 1234.5 gives '1234,50',
                                // left-padded with 9 spaces to 16 characters; 0 gives '0,00'.
                                zahtev += mySqlDataReader.GetDecimal("Na teret").ToString("############0.00").Replace('.', ',').PadLeft(16) + razdvajanjeKolona;
                                zahtev += mySqlDataReader.GetDecimal("U korist").ToString("############0.00").Replace('.', ',').PadLeft(16) + razdvajanjeKolona;
                                // The Napomena column is always 160 spaces.
                                zahtev += string.Empty.PadRight(160) + razdvajanjeKolona;

                                zahtev += "\r\n";

                                sb.Append(zahtev);
                            }

                            // ASCIIEncoding turns every character outside 7-bit ASCII into '?', so
                            // any accented letter left in the text becomes '?' in the file.
                            byte[] productRecords = new ASCIIEncoding().GetBytes(sb.ToString());

                            // Reached only when the query returned rows, so with no posted rows no
                            // ledger file is written, and one the user agreed to overwrite is
                            // already deleted.
                            FileStream fs = File.Create(imeDatoteke);
                            fs.Write(productRecords, 0, productRecords.Length);
                            fs.Flush();
                            fs.Close();
                            fs.Dispose();

                            mySqlDataReader.Close();
                            mySqlDataReader.Dispose();
                        }
                    }
                }
                catch (Exception ex)
                {
                    ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                    uspesno = false;
                }
                finally
                {
                    if (!konekcija.State.Equals(ConnectionState.Closed))
                    {
                        konekcija.Close();
                    }
                }
            }
            //Isipis Glavne knjige

            //Isipis KPR i KIR
            if (checkBoxIspisOdbitkaPDV.Checked || checkBoxIspisObracunatogPDV.Checked)
            {
                // Both PDV checkboxes export the same passed-in table to one file named after its
                // TableName; the count labels find it only when that name is ISPIS ODBITKA PDV or
                // ISPIS OBRAČUNATOG PDV. This result replaces the ledger result in uspesno.
                uspesno = KreirajDakotekuIzTabele(tabela, putanja, razdvajanjeKolona);
            }
            //Isipis KPR i KIR

            //Uključivanje/isključivanje kontrola i promenu pokazivača (cursora)
            Cursor = Cursors.Default;
            // Controls come back on whether or not an export failed, since failures are caught
            // inside.
            buttonDa.Enabled = buttonNe.Enabled = groupBox1.Enabled = true;
            //Uključivanje/isključivanje kontrola i promenu pokazivača (cursora)
            
            return uspesno;
        }

        private bool KreirajDakotekuIzTabele(DataTable tabela, string putanja, string razdvajanjeKolona)
        {
            bool uspesno = true;
            try
            {
                // Unlike the ledger file, the name comes from the table; the same prompt decides
                // whether an existing file is replaced.
                string imeDatoteke = Path.Combine(putanja, tabela.TableName + ".TXT");

                bool brisiNaKraju = false;

                if (File.Exists(imeDatoteke))
                {
                    brisiNaKraju = !MessageBox.Show(string.Format("Datoteka \"{0}\" već postoji.{1}{1}Da li želite pregaziti postojeću datoteku?", imeDatoteke, Environment.NewLine), "Upozorenje...",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2).Equals(DialogResult.Yes);
                    if (!brisiNaKraju)
                    {
                        File.Delete(imeDatoteke);
                    }
                }
                // An empty table writes nothing, even after an existing file was deleted above.
                if (!brisiNaKraju && tabela.Rows.Count > 0)
                {
                    string zahtev = string.Empty;
                    int ukupnoKaraktera = 0;

                    // Capacity is estimated from the first row only: each value's length plus one
                    // separator, plus 2 for CRLF, times the row count, plus 1. Values 'A1', '12'
                    // and 'x' give 3 + 3 + 2 = 8, so 10 per row and 501 for 50 rows.
                    for (int iKol = 0; iKol < tabela.Columns.Count; iKol++)
                    {
                        ukupnoKaraktera += tabela.Rows[0][iKol].ToString().Length + 1;
                    }

                    StringBuilder sb = new StringBuilder((ukupnoKaraktera + 2) * tabela.Rows.Count + 1);

                    foreach (DataRow rowWithColumns in tabela.Rows)
                    {
                        zahtev = string.Empty;

                        foreach (DataColumn kolona in tabela.Columns)
                        {
                            // Values are written in column order with their default string form,
                            // with diacritics replaced as in the general ledger. DBNull becomes an
                            // empty string. No header line is written here.
                            zahtev += RMPCSharpMySql.NorrevexUtil.FunkcijeBaze.PretvoriSlovaSaNaglascima(rowWithColumns[kolona].ToString()) + razdvajanjeKolona;
                        }

                        zahtev += "\r\n";

                        sb.Append(zahtev);
                    }

                    // Same ASCII encoding and File.Create write as the ledger export.
                    byte[] productRecords = new ASCIIEncoding().GetBytes(sb.ToString());

                    FileStream fs = File.Create(imeDatoteke);
                    fs.Write(productRecords, 0, productRecords.Length);
                    fs.Flush();
                    fs.Close();
                    fs.Dispose();
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                uspesno = false;
            }

            return uspesno;
        }

        private void checkBoxBiloKoji_CheckedChanged(object sender, EventArgs e)
        {
            // The create button is usable only while at least one export is ticked.
            buttonDa.Enabled = checkBoxIspisGlavneKnjige.Checked || checkBoxIspisObracunatogPDV.Checked
                || checkBoxIspisOdbitkaPDV.Checked;
        }

        /// <summary>
        /// Reuses the folder from the last export or count; only when none is stored does it ask,
        /// without a new-folder button since the files must already exist. A chosen folder is
        /// stored and shown on the status strip; cancelling leaves potPutanja empty, which the
        /// overload treats as nothing to do.
        /// </summary>
        private void PrebrojZapise()
        {
            string potPutanja = string.Empty;

            if (string.IsNullOrEmpty(putanje))
            {
                FolderBrowserDialog fBrowserDialog = new FolderBrowserDialog();

                fBrowserDialog.Description = "Izaberite mesto (direktorijum), gde se nalaze datoteke elektronskih izvoda";

                if (string.IsNullOrEmpty(potPutanja))
                {
                    fBrowserDialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                else
                {
                    fBrowserDialog.SelectedPath = potPutanja;
                }

                fBrowserDialog.ShowNewFolderButton = false;

                if (fBrowserDialog.ShowDialog().Equals(DialogResult.OK))
                {
                    potPutanja = fBrowserDialog.SelectedPath;
                    putanje = potPutanja;

                    ElektronskiIzvodPodataka_Activated(null, null);
                }

                fBrowserDialog.Dispose();
            }
            else
            {
                potPutanja = putanje;
            }

            PrebrojZapise(potPutanja);
        }
        private void PrebrojZapise(string putanja)
        {
            if (string.IsNullOrEmpty(putanja))
            {
                return;
            }

            Cursor = Cursors.WaitCursor;
            buttonPrebrojZapise.Enabled = false;
            Refresh();

            string djokerUpitaUvek = "ISPIS";

            string prazno = "- ne postoji datoteka -";
            string vreme = "--";
            // '--' marks a label not yet filled by the scan below.
            labelKPR.Text = labelKIR.Text = labelGlavnaKnjiga.Text = vreme;

            DirectoryInfo di = new DirectoryInfo(putanja);

            // GetFiles matches ISPIS*.TXT, then each name is upper-cased and compared with the
            // three exact export names; other ISPIS files are ignored.
            foreach (FileInfo fi in di.GetFiles(djokerUpitaUvek + "*" + ".TXT"))
            {
                if (fi.Name.ToUpper().Equals(djokerUpitaUvek + " GLAVNE KNJIGE.TXT"))
                {
                    labelGlavnaKnjiga.Text = FormirajPodatkeZaIspis(fi);
                }
                else if (fi.Name.ToUpper().Equals(djokerUpitaUvek + " ODBITKA PDV.TXT"))
                {
                    labelKPR.Text = FormirajPodatkeZaIspis(fi);
                }
                else if (fi.Name.ToUpper().Equals(djokerUpitaUvek + " OBRAČUNATOG PDV.TXT"))
                {
                    labelKIR.Text = FormirajPodatkeZaIspis(fi);
                }
            }

            // Any label still holding '--' gets the no-file text: if only the ledger file exists,
            // the KPR and KIR labels read '- ne postoji datoteka -'.
            labelGlavnaKnjiga.Text = labelGlavnaKnjiga.Text.Replace(vreme, prazno);
            labelKPR.Text = labelKPR.Text.Replace(vreme, prazno);
            labelKIR.Text = labelKIR.Text.Replace(vreme, prazno);

            buttonNe.Text = "&Zatvori";
            buttonPrebrojZapise.Enabled = true;
            Cursor = Cursors.Default;
        }

        private string FormirajPodatkeZaIspis(FileInfo fi)
        {
            // The arguments are swapped: {1} is the write time and {0} is the record count. Only
            // the general ledger file has a header line.
            return string.Format("Datum i vreme zapisa : {1:dd.MM.yyyy, HH:mm:ss} ; broj zapisa u datoteci : {0}", PrebrojRedoveUDatoteci(fi.FullName, fi.Name.ToUpper().Equals("ISPIS GLAVNE KNJIGE.TXT")), fi.LastWriteTime);
        }

        /// <summary>
        /// Prebrojava redove u datoteci.
        /// </summary>
        /// <param name="putanjeINaziv">Putanja+naziv datoteke</param>
        /// <param name="prviRedJeZaglavlje">[true] ukoliko je prvi red zaglavlje pa se ne broji;</param>
        /// <returns>Broj redova u datoteci.</returns>
        private int PrebrojRedoveUDatoteci(string putanjeINaziv, bool prviRedJeZaglavlje)
        {
            int brojRedova = 0;

            // ReadLine splits on CR, LF or CRLF and a final CRLF adds no empty line, so a file
            // from this form counts one line per record plus the ledger header.
            using (StreamReader sr = File.OpenText(putanjeINaziv))
            {
                while (sr.ReadLine() != null)
                {
                    brojRedova++;
                }
            }

            if (prviRedJeZaglavlje)
            {
                // A ledger file with header and 120 rows reads 121 lines and returns 120; an empty
                // file returns 0 rather than -1.
                brojRedova = brojRedova > 0 ? brojRedova - 1 : 0;
            }

            return brojRedova;
        }

        private void buttonPrebrojZapise_Click(object sender, EventArgs e)
        {
            PrebrojZapise();
        }

        private void ElektronskiIzvodPodataka_Activated(object sender, EventArgs e)
        {
            // Also called directly after a folder is chosen; shows the stored folder, empty until
            // one is picked.
            toolStripStatusLabel1.Text = putanje;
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
        /// Designer layout: all three checkboxes start disabled and share
        /// checkBoxBiloKoji_CheckedChanged, buttonNe is the CancelButton so Esc also closes the
        /// form, and Activated is wired to refresh the status strip.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElektronskiIzvodPodataka));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.checkBoxIspisObracunatogPDV = new System.Windows.Forms.CheckBox();
            this.labelKIR = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkBoxIspisOdbitkaPDV = new System.Windows.Forms.CheckBox();
            this.labelKPR = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.labelGlavnaKnjiga = new System.Windows.Forms.Label();
            this.checkBoxIspisGlavneKnjige = new System.Windows.Forms.CheckBox();
            this.buttonDa = new System.Windows.Forms.Button();
            this.buttonNe = new System.Windows.Forms.Button();
            this.buttonPrebrojZapise = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(439, 223);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Obeležite izveštaje koje želite kreirati";
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.checkBoxIspisObracunatogPDV);
            this.groupBox4.Controls.Add(this.labelKIR);
            this.groupBox4.Location = new System.Drawing.Point(6, 154);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(427, 62);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Obračunati PDV (KIR)";
            // 
            // checkBoxIspisObracunatogPDV
            // 
            this.checkBoxIspisObracunatogPDV.AutoSize = true;
            this.checkBoxIspisObracunatogPDV.Enabled = false;
            this.checkBoxIspisObracunatogPDV.Location = new System.Drawing.Point(6, 19);
            this.checkBoxIspisObracunatogPDV.Name = "checkBoxIspisObracunatogPDV";
            this.checkBoxIspisObracunatogPDV.Size = new System.Drawing.Size(417, 17);
            this.checkBoxIspisObracunatogPDV.TabIndex = 0;
            this.checkBoxIspisObracunatogPDV.Text = "Podaci o o&bračunatom PDV.  Naziv datoteke: \"ISPIS OBRAČUNATOG PDV.TXT\"";
            this.checkBoxIspisObracunatogPDV.UseVisualStyleBackColor = true;
            this.checkBoxIspisObracunatogPDV.CheckedChanged += new System.EventHandler(this.checkBoxBiloKoji_CheckedChanged);
            // 
            // labelKIR
            // 
            this.labelKIR.AutoSize = true;
            this.labelKIR.Location = new System.Drawing.Point(28, 39);
            this.labelKIR.Name = "labelKIR";
            this.labelKIR.Size = new System.Drawing.Size(224, 13);
            this.labelKIR.TabIndex = 1;
            this.labelKIR.Text = "Broj zapisa i datum ispisa - puni se iz programa";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.checkBoxIspisOdbitkaPDV);
            this.groupBox3.Controls.Add(this.labelKPR);
            this.groupBox3.Location = new System.Drawing.Point(6, 86);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(427, 62);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Odbitni PDV (KRP)";
            // 
            // checkBoxIspisOdbitkaPDV
            // 
            this.checkBoxIspisOdbitkaPDV.AutoSize = true;
            this.checkBoxIspisOdbitkaPDV.Enabled = false;
            this.checkBoxIspisOdbitkaPDV.Location = new System.Drawing.Point(6, 19);
            this.checkBoxIspisOdbitkaPDV.Name = "checkBoxIspisOdbitkaPDV";
            this.checkBoxIspisOdbitkaPDV.Size = new System.Drawing.Size(362, 17);
            this.checkBoxIspisOdbitkaPDV.TabIndex = 0;
            this.checkBoxIspisOdbitkaPDV.Text = "Podaci o o&dbitnom PDV.  Naziv datoteke: \"ISPIS ODBITKA PDV.TXT\"";
            this.checkBoxIspisOdbitkaPDV.UseVisualStyleBackColor = true;
            this.checkBoxIspisOdbitkaPDV.CheckedChanged += new System.EventHandler(this.checkBoxBiloKoji_CheckedChanged);
            // 
            // labelKPR
            // 
            this.labelKPR.AutoSize = true;
            this.labelKPR.Location = new System.Drawing.Point(28, 39);
            this.labelKPR.Name = "labelKPR";
            this.labelKPR.Size = new System.Drawing.Size(224, 13);
            this.labelKPR.TabIndex = 1;
            this.labelKPR.Text = "Broj zapisa i datum ispisa - puni se iz programa";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.labelGlavnaKnjiga);
            this.groupBox2.Controls.Add(this.checkBoxIspisGlavneKnjige);
            this.groupBox2.Location = new System.Drawing.Point(6, 19);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(427, 61);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Glavna knjiga (finansijsko)";
            // 
            // labelGlavnaKnjiga
            // 
            this.labelGlavnaKnjiga.AutoSize = true;
            this.labelGlavnaKnjiga.Location = new System.Drawing.Point(22, 39);
            this.labelGlavnaKnjiga.Name = "labelGlavnaKnjiga";
            this.labelGlavnaKnjiga.Size = new System.Drawing.Size(224, 13);
            this.labelGlavnaKnjiga.TabIndex = 1;
            this.labelGlavnaKnjiga.Text = "Broj zapisa i datum ispisa - puni se iz programa";
            // 
            // checkBoxIspisGlavneKnjige
            // 
            this.checkBoxIspisGlavneKnjige.AutoSize = true;
            this.checkBoxIspisGlavneKnjige.Enabled = false;
            this.checkBoxIspisGlavneKnjige.Location = new System.Drawing.Point(6, 19);
            this.checkBoxIspisGlavneKnjige.Name = "checkBoxIspisGlavneKnjige";
            this.checkBoxIspisGlavneKnjige.Size = new System.Drawing.Size(326, 17);
            this.checkBoxIspisGlavneKnjige.TabIndex = 0;
            this.checkBoxIspisGlavneKnjige.Text = "&Glavna knjiga.  Naziv datoteke: \"ISPIS GLAVNE KNJIGE.TXT\"";
            this.checkBoxIspisGlavneKnjige.UseVisualStyleBackColor = true;
            this.checkBoxIspisGlavneKnjige.CheckedChanged += new System.EventHandler(this.checkBoxBiloKoji_CheckedChanged);
            // 
            // buttonDa
            // 
            this.buttonDa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDa.Location = new System.Drawing.Point(295, 241);
            this.buttonDa.Name = "buttonDa";
            this.buttonDa.Size = new System.Drawing.Size(75, 23);
            this.buttonDa.TabIndex = 2;
            this.buttonDa.Text = "&Kreiraj";
            this.buttonDa.UseVisualStyleBackColor = true;
            this.buttonDa.Click += new System.EventHandler(this.buttonDa_Click);
            // 
            // buttonNe
            // 
            this.buttonNe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNe.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonNe.Location = new System.Drawing.Point(376, 241);
            this.buttonNe.Name = "buttonNe";
            this.buttonNe.Size = new System.Drawing.Size(75, 23);
            this.buttonNe.TabIndex = 3;
            this.buttonNe.Text = "&Odustani";
            this.buttonNe.UseVisualStyleBackColor = true;
            this.buttonNe.Click += new System.EventHandler(this.buttonNe_Click);
            // 
            // buttonPrebrojZapise
            // 
            this.buttonPrebrojZapise.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPrebrojZapise.Location = new System.Drawing.Point(12, 241);
            this.buttonPrebrojZapise.Name = "buttonPrebrojZapise";
            this.buttonPrebrojZapise.Size = new System.Drawing.Size(86, 23);
            this.buttonPrebrojZapise.TabIndex = 1;
            this.buttonPrebrojZapise.Text = "&Prebroj zapise";
            this.buttonPrebrojZapise.UseVisualStyleBackColor = true;
            this.buttonPrebrojZapise.Click += new System.EventHandler(this.buttonPrebrojZapise_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 273);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(463, 22);
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.AutoToolTip = true;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(109, 17);
            this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.ToolTipText = "Putanje trenutno izabranog direktorijuma.";
            // 
            // ElektronskiIzvodPodataka
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonNe;
            this.ClientSize = new System.Drawing.Size(463, 295);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.buttonPrebrojZapise);
            this.Controls.Add(this.buttonNe);
            this.Controls.Add(this.buttonDa);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ElektronskiIzvodPodataka";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Elektronski izvod podataka";
            this.Activated += new System.EventHandler(this.ElektronskiIzvodPodataka_Activated);
            this.groupBox1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
