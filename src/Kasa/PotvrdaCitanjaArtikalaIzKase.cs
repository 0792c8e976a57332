/*
 * Dialog that reads a range of articles by PLU from the fiscal device and writes them into the
 * MySQL Roba table. Load prepares the device, enables import only for the "BSYS UNIdriver" device
 * and seeds both PLU boxes with 1. The TextChanged handlers keep each box within 1 to the device
 * maximum, mark an inverted range in red and refresh the time estimate. The OK button calls
 * UradiUcitavanje on the UI thread. That method takes the device's rows, matches them to Roba by
 * StaraSifra and runs one script of UPDATEs plus one multi-row INSERT.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.NorrevexUtil;

namespace RMPCSharpMySql.Kasa
{
    public partial class PotvrdaCitanjaArtikalaIzKase : Form
    {
        #region Deklaracija promenljivih
        /// <summary>
        /// Starts as the program-wide connection string; the constructor replaces it with its
        /// argument.
        /// </summary>
        private string ConnectionString = Program.ConnectionString;
        /// <summary>
        /// Assigned in Load before any PLU text is set, because both TextChanged handlers read its
        /// maximum article count.
        /// </summary>
        private IFiskalniUredjaj FiskalniUredjaj;
        /// <summary>
        /// Filled by reference at Load; compared with "BSYS UNIdriver" to allow import and with
        /// "HCP Register" to choose how the time estimate is computed.
        /// </summary>
        private string IzabraniUredjaj = string.Empty;
        /// <summary>
        /// Handed to the device as part of the command parameters; its handlers show elapsed and
        /// remaining time and close the form when it completes.
        /// </summary>
        BackgroundWorker backgroundWorkerCitanjeIzKase = new BackgroundWorker();
        #endregion

        #region Konstruktori
        public PotvrdaCitanjaArtikalaIzKase(string ConnectionString)
        {
            InitializeComponent();

            this.ConnectionString = ConnectionString;
        }
        #endregion

        #region Podesavanja forme
        private void PotvrdaCitanjaArtikalaIzKase_Load(object sender, EventArgs e)
        {
            // Inicijalizacija BackgroundWorker-a
            backgroundWorkerCitanjeIzKase.WorkerReportsProgress = true;
            backgroundWorkerCitanjeIzKase.WorkerSupportsCancellation = true;
            backgroundWorkerCitanjeIzKase.DoWork += new DoWorkEventHandler(backgroundWorkerCitanjeIzKase_DoWork);
            backgroundWorkerCitanjeIzKase.ProgressChanged += new ProgressChangedEventHandler(backgroundWorkerCitanjeIzKase_ProgressChanged);
            backgroundWorkerCitanjeIzKase.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorkerCitanjeIzKase_RunWorkerCompleted);

            FiskalniUredjaj = FunkcijeBaze.InicijalizacijaFiskalnogUredjaja(ref IzabraniUredjaj);

            if (!IzabraniUredjaj.Equals("BSYS UNIdriver"))
            {
                // Iskljucivanje
                buttonDA.Enabled = false;

                labelOpis.Text = "Izabrana opcija trenutno je podržana samo uz fiskalni uređaj \"BSYS UNIdriver\".";
            }

            // Fills any {0} placeholder in the resource text with the device's maximum article
            // count.
            labelParametri.Text = string.Format(labelParametri.Text, FiskalniUredjaj.MAKSIMALNI_BROJ_ARTIKALA);

            // Handlers are off while the From box gets its first value, because the From handler
            // converts the To box, which is still empty and would fail to convert.
            Iskljuci_TextChanged();
            textBoxOdPLU.Text = "1";
            Ukljuci_TextChanged();
            // Handlers are on again, so this assignment runs the To handler, which checks the 1..1
            // range and writes the first estimate.
            textBoxDoPLU.Text = "1";
            textBoxOdPLU.Focus();
            textBoxOdPLU.Select();
            groupBoxParametri.Enabled = buttonDA.Enabled;
        }
        #endregion

        #region UI logika
        private void backgroundWorkerCitanjeIzKase_DoWork(object sender, DoWorkEventArgs e)
        {
            // The argument must be an object array of from-PLU string, to-PLU string and estimated
            // TimeSpan, in that order.
            UradiUcitavanje((string)((object[])e.Argument)[0], (string)((object[])e.Argument)[1], (TimeSpan)((object[])e.Argument)[2]);
        }

        private void backgroundWorkerCitanjeIzKase_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // UserState must hold elapsed and remaining TimeSpans. Only their Hours component is
            // shown, so 26 hours displays as 02h. ProgressPercentage must fit the bar's range.
            object[] VremenaObject = (object[])e.UserState;
            TimeSpan Proteklo = (TimeSpan)VremenaObject[0];
            TimeSpan Preostalo = (TimeSpan)VremenaObject[1];

            labelProcenjenoVreme.Text = string.Format("Proteklo vreme: {0:00}h {1:00}m {2:00}s; Procenjeno preostalo vreme: {3:00}h {4:00}m {5:00}s", Proteklo.Hours, Proteklo.Minutes, Proteklo.Seconds, Preostalo.Hours, Preostalo.Minutes, Preostalo.Seconds);
            progressBar1.Value = e.ProgressPercentage;
        }

        private void backgroundWorkerCitanjeIzKase_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBar1.Visible = false;
            progressBar1.Value = 0;
            labelProcenjenoVreme.Text = "Završeno.";

            // Restores the form and cursor, then repaints before closing so the "Završeno." text
            // is drawn.
            this.Enabled = true;
            this.Cursor = Cursors.Default;

            this.Refresh();

            Close();
        }

        /// <summary>
        /// Konvertuje broj u broj PLU. Ostavlja samo cifre i pazi da je broj veci od 0.
        /// </summary>
        private void textBoxOdPLU_TextChanged(object sender, EventArgs e)
        {
            // Handlers are detached while this method rewrites the text, so the assignments below
            // do not re-enter it; they are reattached at the end.
            Iskljuci_TextChanged();

            TextBox tbtemp = (TextBox)sender;
            tbtemp.Text = FunkcijeBaze.OstaviSamoCifre(tbtemp.Text);

            // An empty or zero value becomes 1 with all text selected, so the next keystroke
            // replaces it. A value above the maximum becomes the maximum with the caret at the
            // end; with a maximum of 3000, typing 5000 gives 3000.
            if (string.IsNullOrEmpty(tbtemp.Text) || Convert.ToUInt32(tbtemp.Text) < 1)
            {
                tbtemp.Text = "1";
                tbtemp.SelectAll();
            }
            else if (Convert.ToUInt32(tbtemp.Text) > FiskalniUredjaj.MAKSIMALNI_BROJ_ARTIKALA)
            {
                tbtemp.Text = FiskalniUredjaj.MAKSIMALNI_BROJ_ARTIKALA.ToString();
                tbtemp.Select(tbtemp.Text.Length, 0);
            }

            // Red marks From greater than To. A valid range resets both boxes, so fixing either
            // one clears the mark on the other.
            if (Convert.ToUInt32(tbtemp.Text) > Convert.ToUInt32(textBoxDoPLU.Text))
            {
                tbtemp.ForeColor = Color.Red;
            }
            else
            {
                tbtemp.ForeColor = textBoxDoPLU.ForeColor = SystemColors.ControlText;
            }

            IzracunajProcenjenoVreme();

            Ukljuci_TextChanged();
        }

        /// <summary>
        /// Konvertuje broj u broj PLU. Ostavlja samo cifre i pazi da je broj veci od 0.
        /// </summary>
        private void textBoxDoPLU_TextChanged(object sender, EventArgs e)
        {
            Iskljuci_TextChanged();

            TextBox tbtemp = (TextBox)sender;
            tbtemp.Text = FunkcijeBaze.OstaviSamoCifre(tbtemp.Text);

            if (string.IsNullOrEmpty(tbtemp.Text) || Convert.ToUInt32(tbtemp.Text) < 1)
            {
                tbtemp.Text = "1";
                tbtemp.SelectAll();
            }
            else if (Convert.ToUInt32(tbtemp.Text) > FiskalniUredjaj.MAKSIMALNI_BROJ_ARTIKALA)
            {
                tbtemp.Text = FiskalniUredjaj.MAKSIMALNI_BROJ_ARTIKALA.ToString();
                tbtemp.Select(tbtemp.Text.Length, 0);
            }

            // Mirror of the From check: red marks To smaller than From.
            if (Convert.ToUInt32(tbtemp.Text) < Convert.ToUInt32(textBoxOdPLU.Text))
            {
                tbtemp.ForeColor = Color.Red;
            }
            else
            {
                tbtemp.ForeColor = textBoxOdPLU.ForeColor = SystemColors.ControlText;
            }

            IzracunajProcenjenoVreme();

            Ukljuci_TextChanged();
        }

        /// <summary>
        /// Returns zero, and shows an empty estimate, whenever either box is red. For "HCP
        /// Register" the full maximum count is used whatever the range; otherwise the count is To −
        /// From + 1. Either count is multiplied by the device's per-article time in milliseconds.
        /// </summary>
        private TimeSpan IzracunajProcenjenoVreme()
        {
            string VremeString = string.Empty;
            TimeSpan TimeSpanFromCounter = new TimeSpan(0);

            if (!textBoxOdPLU.ForeColor.Equals(Color.Red))
            {
                if (!textBoxDoPLU.ForeColor.Equals(Color.Red))
                {
                    if (IzabraniUredjaj.Equals("HCP Register"))
                    {
                        TimeSpanFromCounter = TimeSpan.FromMilliseconds(FiskalniUredjaj.MAKSIMALNI_BROJ_ARTIKALA * FiskalniUredjaj.JEDINICNO_VREME_CITANJA_ARTIKLA);
                    }
                    else
                    {
                        // For example, From 1, To 100 and 250 ms per article give 25,000 ms, shown
                        // as "25 s".
                        TimeSpanFromCounter = TimeSpan.FromMilliseconds((Convert.ToUInt32(textBoxDoPLU.Text) - Convert.ToUInt32(textBoxOdPLU.Text) + 1) * FiskalniUredjaj.JEDINICNO_VREME_CITANJA_ARTIKLA);
                    }
                }
            }

            if (!TimeSpanFromCounter.Days.Equals(0))
            {
                VremeString += string.Format("{0} d ", TimeSpanFromCounter.Days.ToString());
            }
            // Once a larger unit is written, every smaller one follows even when zero: 3,600,000
            // ms gives "1 h 0 m 0 s", and 3,725,000 ms gives "1 h 2 m 5 s".
            if (!string.IsNullOrEmpty(VremeString) || !TimeSpanFromCounter.Hours.Equals(0))
            {
                VremeString += string.Format("{0} h ", TimeSpanFromCounter.Hours.ToString());
            }
            if (!string.IsNullOrEmpty(VremeString) || !TimeSpanFromCounter.Minutes.Equals(0))
            {
                VremeString += string.Format("{0} m ", TimeSpanFromCounter.Minutes.ToString());
            }
            if (!string.IsNullOrEmpty(VremeString) || !TimeSpanFromCounter.Seconds.Equals(0))
            {
                VremeString += string.Format("{0} s", TimeSpanFromCounter.Seconds.ToString());
            }

            if (string.IsNullOrEmpty(VremeString)) // Ako je prazan string, TimeSpan je izracunat za manje od sekunde
            {
                // A nonzero estimate under one second is rounded up to "1 s"; a zero estimate
                // leaves the text empty.
                if (!TimeSpanFromCounter.Milliseconds.Equals(0))
                {
                    VremeString += "1 s";
                }
            }

            labelProcenjenoVreme.Text = string.Format("Procenjeno vreme: {0}", VremeString);

            return TimeSpanFromCounter;
        }

        /// <summary>
        /// Must be paired with Ukljuci_TextChanged so that each handler stays subscribed exactly
        /// once.
        /// </summary>
        private void Iskljuci_TextChanged()
        {
            textBoxOdPLU.TextChanged -= textBoxOdPLU_TextChanged;
            textBoxDoPLU.TextChanged -= textBoxDoPLU_TextChanged;
        }

        private void Ukljuci_TextChanged()
        {
            textBoxOdPLU.TextChanged += textBoxOdPLU_TextChanged;
            textBoxDoPLU.TextChanged += textBoxDoPLU_TextChanged;
        }

        private void buttonDA_Click(object sender, EventArgs e)
        {
            // Refresh draws the wait cursor before the import blocks the UI thread.
            this.Cursor = Cursors.WaitCursor;
            this.Refresh();

            if (!UradiUcitavanje(textBoxOdPLU.Text, textBoxDoPLU.Text, IzracunajProcenjenoVreme()))
            {
                // The button's own DialogResult is OK, so a failed import overrides it with Cancel
                // before closing.
                DialogResult = DialogResult.Cancel;
            }

            this.Cursor = Cursors.Default;

            Close();
        }
        #endregion

        #region Logika citanja iz kase
        /// <summary>
        /// Returns false when the device command fails or the SQL script throws. Otherwise it
        /// returns true, including when there was nothing to write.
        /// </summary>
        private bool UradiUcitavanje(string odPLU, string doPLU, TimeSpan procenjenoVreme)
        {
            bool Success = true;

            DataTable AllArtikliMySql = new DataTable("Roba");
            MySqlConnection conn = new MySqlConnection(ConnectionString);
            MySqlDataAdapter MySqlAdapter = new MySqlDataAdapter("SELECT idRoba, idPDV, idJedinicaMere, SifraRobe, NazivRobe, KolicinaNaZalihi, ProdajnaCena, coalesce(idTipRobe, 1) = 4 as Usluga, Magacin, MaloprodajnaCena, StaraSifra, idTipRobe, idPoslovniPartner, KataloskiBroj, MinimalnaKolicina, MaksimalnaKolicina FROM Roba;", conn);
            BindingSource MySqlBindingSource = new BindingSource();

            // Daj mi sve artikle od odPLU do doPLU iz kase.
            DataTable ArtikliFromKasa;
            // The parameter array carries the PLU range, the worker and the estimate. On failure,
            // clicking Cancel sets the form's DialogResult to Cancel.
            if (!FiskalniUredjaj.OdstampajKomandu((Enum)MoguceKomande.SifrarnikArtikalaIzKase, out ArtikliFromKasa, new object[] { odPLU, doPLU, backgroundWorkerCitanjeIzKase, procenjenoVreme }))
            {
                Success = false;
                buttonNe.PerformClick();
                return Success = false;
            }

            // Matches on StaraSifra = PLU. {4} is always passed as false, so idTipRobe keeps its
            // current value.
            string UpdateCommand = @"UPDATE roba SET idPDV = {0}, idJedinicaMere = {1}, SifraRobe = '{2}', NazivRobe = '{3}', idTipRobe = if({4}, 4, idTipRobe), MaloprodajnaCena = '{5}' WHERE StaraSifra = '{6}';";
            // Each row ends with a comma, which is stripped from the last row below. With {4}
            // false, idTipRobe becomes 1 and Usluga false.
            string InsertCommandValues = @"(null, {0}, {1}, '{2}', '{3}', '0.000', '0.00', if({4}, 4, 1), {5}, '{6}', '{7}', {4}, 4, '', '1.000', '1.000'),";

            StringBuilder InsertBuilder = new StringBuilder(500);
            StringBuilder UpdateBuilder = new StringBuilder(500);

            UpdateBuilder.Append(string.Empty);
            InsertBuilder.Append(@"INSERT INTO roba (idRoba, idPDV, idJedinicaMere, SifraRobe, NazivRobe, KolicinaNaZalihi, ProdajnaCena, idTipRobe, Magacin, MaloprodajnaCena, StaraSifra, Usluga, idPoslovniPartner, KataloskiBroj, MinimalnaKolicina, MaksimalnaKolicina) 
    VALUES
");

            // Loads every Roba row so that each device article can be looked up locally.
            MySqlAdapter.Fill(AllArtikliMySql);

            MySqlCommandBuilder commandBuilder = new MySqlCommandBuilder(MySqlAdapter);
            MySqlCommand insertCommand = (MySqlCommand)commandBuilder.GetInsertCommand().Clone();
            insertCommand.CommandText = insertCommand.CommandText + ";SELECT LAST_INSERT_ID() AS `idRoba`;";
            insertCommand.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;
            MySqlAdapter.InsertCommand = insertCommand;

            MySqlBindingSource.DataSource = AllArtikliMySql;

            foreach (DataRow ArtikalFromKasa in ArtikliFromKasa.Rows)
            {
                // Find returns -1 when no row matches. A match counts only when trimmed StaraSifra
                // equals trimmed PLU.
                MySqlBindingSource.Position = MySqlBindingSource.Find("StaraSifra", ArtikalFromKasa["PLU"]);
                if (MySqlBindingSource.Position > -1 && ((DataRowView)MySqlBindingSource.Current)["StaraSifra"].ToString().Trim().Equals(ArtikalFromKasa["PLU"].ToString().Trim())) // Ako je nadjen i postoji - UPDATE
                {
                    // The device unit index is shifted by one, so unit 0 becomes idJedinicaMere 1.
                    // Text values are escaped before being placed inside quotes.
                    UpdateBuilder.AppendLine(string.Format(UpdateCommand, FunkcijeBaze.NamestiIdPdv(Convert.ToUInt32(ArtikalFromKasa["PG"])), Convert.ToUInt32(ArtikalFromKasa["JM"]) + 1, MySqlHelper.EscapeString(ArtikalFromKasa["barcode"].ToString()), MySqlHelper.EscapeString(ArtikalFromKasa["naziv"].ToString().TrimEnd()), false, MySqlHelper.EscapeString(ArtikalFromKasa["cena"].ToString()), MySqlHelper.EscapeString(ArtikalFromKasa["PLU"].ToString())));
                }
                else // Ako nije nadjen - INSERT
                {
                    InsertBuilder.AppendLine(string.Format(InsertCommandValues, FunkcijeBaze.NamestiIdPdv(Convert.ToUInt32(ArtikalFromKasa["PG"])), Convert.ToUInt32(ArtikalFromKasa["JM"]) + 1, MySqlHelper.EscapeString(ArtikalFromKasa["barcode"].ToString()), MySqlHelper.EscapeString(ArtikalFromKasa["naziv"].ToString().TrimEnd()), false, Program.SifraMagacina, MySqlHelper.EscapeString(ArtikalFromKasa["cena"].ToString()), MySqlHelper.EscapeString(ArtikalFromKasa["PLU"].ToString())));
                }
            }

            string Command = InsertBuilder.ToString().Trim();

            // A trailing ")," means at least one insert row was appended. For two known PLUs and
            // one new one, the script is two UPDATE lines followed by an INSERT whose single row
            // has no trailing comma.
            if (Command.EndsWith("),")) // Ako se zavrsava na proizvod ODMAH
            {
                Command = UpdateBuilder.ToString().Trim() + Environment.NewLine + Command.Remove(Command.Length - 1);
            }
            else // Ako se zavrsava na update
            {
                // With no insert rows, only the updates run. If those are also empty, the command
                // is empty and nothing executes.
                Command = UpdateBuilder.ToString();
            }

            if (!string.IsNullOrEmpty(Command))
            {
                try
                {
                    if (conn.State.Equals(ConnectionState.Closed))
                    {
                        conn.Open();
                    }

                    // MySqlScript runs the multi-statement text, splitting it on its ";"
                    // delimiter.
                    new MySqlScript(conn, Command).Execute();
                }
                catch (Exception ex)
                {
                    // The error is logged and shown, and false is returned; the finally block
                    // closes the connection either way.
                    Success = false;
                    ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                    MessageBox.Show("Došlo je do greške:" + Environment.NewLine + Environment.NewLine + ex.Message, "Greška", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    if (!conn.State.Equals(ConnectionState.Closed))
                    {
                        conn.Close();
                    }
                }
            }

            return Success;
        }
        #endregion
    }
}
