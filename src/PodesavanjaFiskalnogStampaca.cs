/*
 * Lets the user pick the fiscal printer or cash register the program talks to and set how it is
 * reached: through a separate helper program (its command line and exchange folder) or through a
 * serial COM port (port, baud rate, parity, data bits, stop bits). A six-row DataTable of known
 * devices, bound to the device combo box, supplies each device's default paths and port values and
 * is keyed by a technical name. Settings are read from and written to program-wide storage through
 * Program.podaciNovo, under keys of the form "Kasa - {device} - {setting}". On Load the stored
 * device and its values are shown. After Shown, picking another device reloads that device's
 * stored values, any edit enables Save and disables the connection test, and Save writes every
 * value back and closes the form.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using RMPCSharpMySql.NorrevexUtil;
using System.IO.Ports;
using RMPCSharpMySql.Kasa;
using System.IO;

namespace RMPCSharpMySql
{
    public partial class PodesavanjaFiskalnogStampaca : Form
    {
        /// <summary>
        /// Technical name of the chosen device (the table's "Tehnicki naziv" column, e.g. "HCP
        /// Register"). It is both the combo box's value and the {0} part of every per-device
        /// storage key.
        /// </summary>
        private string izabraniUredjaj = string.Empty;
        /// <summary>
        /// Helper program command line, kept in step with its text box by the TextChanged handler.
        /// It may carry arguments after the executable, as the BSYS default "C:\bskasa\ecrcomm.exe
        /// /c" does.
        /// </summary>
        private string putanjePomocnogProgramaIzabranogUredjaja = string.Empty;
        private string putanjeRazmene = string.Empty;
        /// <summary>
        /// True until the form has been shown. Binding the combo box during Load raises
        /// SelectedIndexChanged, and this flag makes that handler return at once, so the load path
        /// is not rerun from the handler and Save stays disabled until the user changes something.
        /// </summary>
        private bool nije_se_skocko = true;
        /// <summary>
        /// Registry path exposed through OsnovniKeyFiskalnogUredjaja. The static property's setter
        /// ignores assignments, so the value read is always this constant.
        /// </summary>
        private static string osnovniKeyFiskalnogUredjaja = @"Software\Norrevex\Kasa\Podesavanja\FiskalniUredjaj";

        public String Uredjaj
        {
            // Returns the technical name set by IscitajRegistry, not the combo box's display text.
            get { return izabraniUredjaj; }
            set { comboBoxIzborUredjaja.FindString(value); }
        }

        /// <summary>
        /// Mirrors the COM radio button. Setting it raises CheckedChanged, and the handler then
        /// swaps which parameter panel is visible; setting it to true also clears the
        /// helper-program radio in the same group box.
        /// </summary>
        public bool KomunikacijaPrekoCOMPorta
        {
            get { return radioButtonNacinCOMPort.Checked; }
            set { radioButtonNacinCOMPort.Checked = value; }
        }

        public String Putanje
        {
            // Returns the field that the text box's TextChanged handler keeps current. Assigning
            // writes the text box, which updates the field and enables Save.
            get { return putanjePomocnogProgramaIzabranogUredjaja; }
            set { textBoxPutanjePomocnogPrograma.Text = value; }
        }

        public String PutanjeRazmene
        {
            get { return putanjeRazmene; }
            set { textBoxPutanjeRazmene.Text = value; }
        }

        public String COMPort
        {
            get { return cmbPortName.Text; }
            set { cmbPortName.FindString(value); }
        }

        public Int32 BaudRate
        {
            get
            {
                // Parses the combo box text, so an empty or non-numeric selection makes
                // Int32.Parse throw FormatException.
                return Int32.Parse(cmbBaudRate.Text);
            }
            set
            {
                cmbBaudRate.FindString(value.ToString());
            }
        }

        public Parity Parity
        {
            get
            {
                // Works because InicijalizacijaPodatkePorta fills the list with
                // Enum.GetNames(typeof(Parity)), so the text is a valid name such as "None" or
                // "Even". Empty text makes Enum.Parse throw ArgumentException.
                return (Parity)Enum.Parse(typeof(Parity), cmbParity.Text);
            }
            set
            {
                // ToString yields the enum name, which is one of the list items.
                cmbParity.Text = value.ToString();
            }
        }

        public Int32 DataBits
        {
            get
            {
                // The designer supplies the items "7", "8" and "9". Empty text makes the parse
                // throw.
                return Int32.Parse(cmbDataBits.Text);
            }
            set
            {
                cmbDataBits.Text = value.ToString();
            }
        }

        public StopBits StopBits
        {
            get
            {
                // Same pattern as Parity: the items are the StopBits names, so a stored value like
                // "One" parses straight back.
                return (StopBits)Enum.Parse(typeof(StopBits), cmbStopBits.Text);
            }
            set
            {
                cmbStopBits.Text = value.ToString();
            }
        }

        public static string OsnovniKeyFiskalnogUredjaja { get { return osnovniKeyFiskalnogUredjaja; } set { } }

        public PodesavanjaFiskalnogStampaca()
        {
            // The controls must exist before Inicijalizacija refills the port lists and builds the
            // device table.
            InitializeComponent();
            Inicijalizacija();
        }

        private void Inicijalizacija()
        {
            // Replaces the designer's parity and stop-bit items with enum names and the port list
            // with detected ports, before anything reads them.
            InicijalizacijaPodatkePorta();
            TabelaUredjaja = new DataTable("Uredjaji");
            PovezivanjeTabeleUredjaja = new BindingSource();
            TabelaUredjaja.Columns.Add("Uredjaj", typeof(String));
            TabelaUredjaja.Columns.Add("Putanje", typeof(String));
            TabelaUredjaja.Columns.Add("Razmena", typeof(String));
            TabelaUredjaja.Columns.Add("Komunikacija COM", typeof(Boolean));
            TabelaUredjaja.Columns.Add("COM Port", typeof(String));
            TabelaUredjaja.Columns.Add("Baud Rate", typeof(String));
            TabelaUredjaja.Columns.Add("Parity", typeof(String));
            TabelaUredjaja.Columns.Add("Data Bits", typeof(String));
            TabelaUredjaja.Columns.Add("Stop Bits", typeof(String));
            TabelaUredjaja.Columns.Add("Tehnicki naziv", typeof(String));
            // Row order is display name, helper path, exchange folder, COM default, port, baud
            // rate, parity, data bits, stop bits and technical name. Only the Galeb FP-550 and HCP
            // Printer rows default to COM; the other four default to a helper program.
            TabelaUredjaja.Rows.Add(new object[] { "Galeb FP-550", String.Empty, String.Empty, true, "COM1", "9600", "None", "8", "One", "FP550" });
            TabelaUredjaja.Rows.Add(new object[] { "HCP P2-DS/Flexi (štampač odnosno \"Printer\")", String.Empty, String.Empty, true, "COM1", "115200", "None", "8", "One", "HCP Printer" });
            // The helper path is built from Program Files, a fixed folder and the configured
            // default HCP helper name. IscitajRegistry stores the same value when no device has
            // been chosen yet.
            TabelaUredjaja.Rows.Add(new object[] { "HCP Integra/Best (kasa odnosno \"Register\")", Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "HCP Fiscal Residential Gateway SRB"), Properties.Settings.Default.Kasa_Podrazumevani_HCP_pomocni_program), @"C:\HCP\", false, "COM1", "115200", "None", "8", "One", "HCP Register" });
            TabelaUredjaja.Rows.Add(new object[] { "BSYS UNIdriver", Path.Combine(@"C:\bskasa", "ecrcomm.exe") + " /c", @"C:\bskasa\", false, "COM1", "9600", "None", "8", "One", "BSYS UNIdriver" });
            TabelaUredjaja.Rows.Add(new object[] { "ComTrade", Path.Combine(@"C:\ctt", "bludll.exe"), @"C:\ctt\", false, "COM1", "9600", "None", "8", "One", "ComTrade" });
            TabelaUredjaja.Rows.Add(new object[] { "POSLINK", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\PosLink\\POS.exe", @"C:\IPOS\", false, "COM1", "9600", "None", "8", "One", "POSLINK" });
            PovezivanjeTabeleUredjaja.DataSource = TabelaUredjaja;
        }

        private void PodesavanjaFiskalnogStampaca_Load(object sender, EventArgs e)
        {
            // Load's order matters. Loading raises TextChanged and selection events that enable
            // Save, so Save is disabled afterwards. The test button starts enabled because the
            // values shown are the stored ones.
            UcitajPodesavanja();
            buttonPortTest.Enabled = true;
            buttonDa.Enabled = false;
        }

        private void UcitajPodesavanja()
        {
            IscitajRegistry();
            // The POSLINK version choice is shown only when POSLINK is the stored device.
            poslink_verzija_groupBox.Visible = izabraniUredjaj.Equals("POSLINK");
            // Moves to the row whose technical name matches the stored device. The row's defaults
            // are then overwritten with the stored values, so reselecting this device later puts
            // the saved paths back into the text boxes.
            PovezivanjeTabeleUredjaja.Position = PovezivanjeTabeleUredjaja.Find("Tehnicki naziv", izabraniUredjaj);
            ((DataRowView)PovezivanjeTabeleUredjaja.Current)["Putanje"] = putanjePomocnogProgramaIzabranogUredjaja;
            ((DataRowView)PovezivanjeTabeleUredjaja.Current)["Razmena"] = putanjeRazmene;
            ((DataRowView)PovezivanjeTabeleUredjaja.Current)["Komunikacija COM"] = KomunikacijaPrekoCOMPorta;
            ((DataRowView)PovezivanjeTabeleUredjaja.Current)["COM Port"] = cmbPortName.Text;
            ((DataRowView)PovezivanjeTabeleUredjaja.Current)["Baud Rate"] = cmbBaudRate.Text;
            ((DataRowView)PovezivanjeTabeleUredjaja.Current)["Parity"] = cmbParity.Text;
            ((DataRowView)PovezivanjeTabeleUredjaja.Current)["Data Bits"] = cmbDataBits.Text;
            ((DataRowView)PovezivanjeTabeleUredjaja.Current)["Stop Bits"] = cmbStopBits.Text;
            // EndEdit commits the row edit, and AcceptChanges marks the table as unchanged.
            PovezivanjeTabeleUredjaja.EndEdit();
            TabelaUredjaja.AcceptChanges();
            // Binding raises SelectedIndexChanged, which is ignored here because nije_se_skocko is
            // still true. The combo box shows the current row positioned above.
            comboBoxIzborUredjaja.DataSource = PovezivanjeTabeleUredjaja;
            comboBoxIzborUredjaja.DisplayMember = "Uredjaj";
            comboBoxIzborUredjaja.ValueMember = "Tehnicki naziv";
            textBoxPutanjePomocnogPrograma.Text = putanjePomocnogProgramaIzabranogUredjaja;
            textBoxPutanjeRazmene.Text = putanjeRazmene;
            // Called directly with null arguments to show the panel that matches the communication
            // mode read from storage.
            radioButtonNacinPomocniProgram_CheckedChanged(null, null);
        }

        private void IscitajRegistry()
        {
            // An empty argument means the stored selected device is used.
            IscitajRegistry(String.Empty);
        }

        /// <summary>
        /// The parameter hides the field of the same name, and its final value is copied into the
        /// field further down.
        /// </summary>
        private void IscitajRegistry(String izabraniUredjaj)
        {
            // Startup path. It reads the stored device; if nothing is stored, HCP Register becomes
            // the choice and a full set of its defaults is written, so every key read below
            // exists.
            if (string.IsNullOrEmpty(izabraniUredjaj))
            {
                izabraniUredjaj = Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma("Kasa - Izabrani uredjaj", string.Empty).ToString();
                if (String.IsNullOrEmpty(izabraniUredjaj))
                {
                    izabraniUredjaj = "HCP Register";
                    Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma("Kasa - Izabrani uredjaj", izabraniUredjaj);
                    Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Putanje pomocnog programa", izabraniUredjaj), Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "HCP Fiscal Residential Gateway SRB"), Properties.Settings.Default.Kasa_Podrazumevani_HCP_pomocni_program));
                    Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Putanje razmene", izabraniUredjaj), @"C:\HCP\");
                    Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Jedan racun jedna datoteka", izabraniUredjaj), false);
                    Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Ceka na zavrsetak", izabraniUredjaj), 3000);
                    Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Obavezno cekanje", izabraniUredjaj), 100);
                    // At startup this is the designer default, false, because the helper-program
                    // radio starts checked.
                    Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Komunikacija preko COM Porta", izabraniUredjaj), KomunikacijaPrekoCOMPorta);
                    Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Parity", izabraniUredjaj), Parity.None);
                    Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Stop Bits", izabraniUredjaj), "One");
                    Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Data Bits", izabraniUredjaj), 8);
                    Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Baud Rate", izabraniUredjaj), 115200);
                    Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - COM Port", izabraniUredjaj), "COM1");
                }
            }
            else if (string.IsNullOrEmpty(putanjePomocnogProgramaIzabranogUredjaja = Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Putanje pomocnog programa", izabraniUredjaj), string.Empty).ToString()))
            {
                // A device chosen in the combo box that has no stored helper path is seeded from
                // the text boxes, which the caller has just filled from the table row, plus fixed
                // defaults. The condition above also leaves the read value in the field.
                Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Putanje pomocnog programa", izabraniUredjaj), textBoxPutanjePomocnogPrograma.Text);
                Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Putanje razmene", izabraniUredjaj), textBoxPutanjeRazmene.Text);
                // The POSLINK version key is shared by all devices, not stored per device.
                Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(Kasa.Kasa.Podesavanja_POSLINK_stara_verzija, poslink_stara_verzija_radioButton.Checked);
                Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Jedan racun jedna datoteka", izabraniUredjaj), false);
                Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Ceka na zavrsetak", izabraniUredjaj), 3000);
                Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Obavezno cekanje", izabraniUredjaj), 100);
                Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Komunikacija preko COM Porta", izabraniUredjaj), KomunikacijaPrekoCOMPorta);
                Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Parity", izabraniUredjaj), Parity.None);
                Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Stop Bits", izabraniUredjaj), "One");
                Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Data Bits", izabraniUredjaj), 8);
                Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Baud Rate", izabraniUredjaj), 115200);
                Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - COM Port", izabraniUredjaj), "COM1");
            }

            this.izabraniUredjaj = izabraniUredjaj;

            // The text box value is the fallback when the key is missing.
            putanjePomocnogProgramaIzabranogUredjaja = Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Putanje pomocnog programa", izabraniUredjaj), textBoxPutanjePomocnogPrograma.Text).ToString();

            // A stored value without ".exe" (checked case-insensitively, so an empty string or a
            // bare folder fails) is replaced by the text box value, both in the field and in
            // storage.
            if (!putanjePomocnogProgramaIzabranogUredjaja.ToLower().Contains(".exe"))
            {
                putanjePomocnogProgramaIzabranogUredjaja = textBoxPutanjePomocnogPrograma.Text;
                Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Putanje pomocnog programa", izabraniUredjaj), textBoxPutanjePomocnogPrograma.Text);
            }

            textBoxPutanjePomocnogPrograma.Text = putanjePomocnogProgramaIzabranogUredjaja;
            putanjeRazmene = Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Putanje razmene", izabraniUredjaj), textBoxPutanjeRazmene.Text).ToString();

            // Stari_POSLINK checks the old-version radio when the flag is true and the new-version
            // radio otherwise.
            Stari_POSLINK = Convert.ToBoolean(Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(Kasa.Kasa.Podesavanja_POSLINK_stara_verzija, poslink_stara_verzija_radioButton.Checked));
            textBoxPutanjeRazmene.Text = putanjeRazmene;
            // Calling mode and wait times are editable only for ComTrade. Every other device is
            // forced to one file per receipt, and the radios read that forced value just below.
            groupBoxPozivanjePomocnogPrograma.Enabled = this.izabraniUredjaj.Equals("ComTrade");
            if (!groupBoxPozivanjePomocnogPrograma.Enabled)
            {
                Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Jedan racun jedna datoteka", izabraniUredjaj), true);
            }
            groupBoxCekanja.Enabled = this.izabraniUredjaj.Equals("ComTrade");
            // Both radios read the same key, so exactly one of them ends up checked.
            radioButtonPoRacunu.Checked = Convert.ToBoolean(Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Jedan racun jedna datoteka", izabraniUredjaj), false));
            radioButtonPoStavkama.Checked = !Convert.ToBoolean(Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Jedan racun jedna datoteka", izabraniUredjaj), false));
            // Stored values must fit the designer ranges, 0 to 30000 and 0 to 5000.
            // NumericUpDown.Value throws ArgumentOutOfRangeException for anything outside them.
            numericUpDownProgram.Value = Convert.ToInt32(Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Ceka na zavrsetak", izabraniUredjaj), 3000));
            numericUpDownStavka.Value = Convert.ToInt32(Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Obavezno cekanje", izabraniUredjaj), 100));
            // Setting this raises CheckedChanged, which updates the visible parameter panel.
            KomunikacijaPrekoCOMPorta = Convert.ToBoolean(Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Komunikacija preko COM Porta", izabraniUredjaj), false));
            // For these drop-down lists the text selects the matching item, so stored values must
            // be names from the lists, such as "None", "One", "8" or "115200".
            cmbParity.Text = Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Parity", izabraniUredjaj), Parity.None).ToString();
            cmbStopBits.Text = Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Stop Bits", izabraniUredjaj), "One").ToString();
            cmbDataBits.Text = Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Data Bits", izabraniUredjaj), 8).ToString();
            cmbBaudRate.Text = Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Baud Rate", izabraniUredjaj), 115200).ToString();
            // The local variable hides the COMPort property inside this method.
            String COMPort = Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - COM Port", izabraniUredjaj), "COM1").ToString();
            // Only a port detected on this computer is selected. Otherwise the first detected port
            // is used, and with no port detected the user is told to install one or pick another
            // mode.
            if (cmbPortName.Items.Contains(COMPort))
                cmbPortName.Text = COMPort;
            else
            {
                if (cmbPortName.Items.Count > 0)
                    cmbPortName.SelectedIndex = 0;
                else
                    MessageBox.Show(this, "Nema detektovanih COM porta na računaru.\r\nInstalirajte COM port i pokušajte ponovo,\r\n odnosno izaberite drugi način komunikacije.", "Ne postoji COM port.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads and writes the POSLINK version radios. They share one group box, so checking one
        /// clears the other.
        /// </summary>
        bool Stari_POSLINK
        {
            get
            {
                return poslink_stara_verzija_radioButton.Checked;
            }
            set
            {
                if (value)
                    poslink_stara_verzija_radioButton.Checked = true;
                else
                    poslink_nova_verzija_radioButton.Checked = true;
            }
        }

        private void InicijalizacijaPodatkePorta()
        {
            cmbParity.Items.Clear();
            // Enum names let the Parity and StopBits getters parse the combo box text straight
            // back with Enum.Parse.
            cmbParity.Items.AddRange(Enum.GetNames(typeof(Parity)));
            cmbStopBits.Items.Clear();
            cmbStopBits.Items.AddRange(Enum.GetNames(typeof(StopBits)));
            cmbPortName.Items.Clear();
            // Only ports the system reports are listed, and the list can be empty.
            foreach (String s in SerialPort.GetPortNames())
            {
                cmbPortName.Items.Add(s);
            }
        }

        private void comboBoxIzborUredjaja_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The handler ignores selection changes raised before Shown, such as the one caused by
            // binding the data source in UcitajPodesavanja.
            if (nije_se_skocko)
            {
                return;
            }
            // Proceeds only when SelectedValue is a string, the technical name from the bound row.
            if (comboBoxIzborUredjaja.SelectedValue is String)
            {
                this.izabraniUredjaj = comboBoxIzborUredjaja.SelectedValue.ToString();
                // The row's defaults go into the text boxes before IscitajRegistry runs. That
                // method uses them to seed storage for a device with no stored helper path, and as
                // the fallback when the stored path lacks ".exe".
                textBoxPutanjePomocnogPrograma.Text = (String)((DataRowView)comboBoxIzborUredjaja.SelectedItem)["Putanje"];
                textBoxPutanjeRazmene.Text = (String)((DataRowView)comboBoxIzborUredjaja.SelectedItem)["Razmena"];
                IscitajRegistry(this.izabraniUredjaj);
                // FP550 and HCP Printer get their own baud-rate lists and are switched to COM
                // mode. The SelectedIndex set here replaces the baud rate just read from storage:
                // index 0 gives 9600 for FP550, and index 4 gives 115200 for the printer.
                if (this.izabraniUredjaj.Equals("FP550"))
                {
                    cmbBaudRate.Items.Clear();
                    cmbBaudRate.Items.Add("9600");
                    cmbBaudRate.Items.Add("19200");
                    cmbBaudRate.Items.Add("115200");
                    cmbBaudRate.SelectedIndex = 0;
                    radioButtonNacinPomocniProgram.Checked = false;
                    radioButtonNacinCOMPort.Checked = true;
                    groupBoxParametriCOMPorta.Visible = true;
                }
                else if (this.izabraniUredjaj.Equals("HCP Printer"))
                {
                    cmbBaudRate.Items.Clear();
                    cmbBaudRate.Items.Add("9600");
                    cmbBaudRate.Items.Add("19200");
                    cmbBaudRate.Items.Add("38400");
                    cmbBaudRate.Items.Add("57600");
                    cmbBaudRate.Items.Add("115200");
                    cmbBaudRate.SelectedIndex = 4;
                    radioButtonNacinPomocniProgram.Checked = false;
                    radioButtonNacinCOMPort.Checked = true;
                    groupBoxParametriCOMPorta.Visible = true;
                }
                else if (this.izabraniUredjaj.Equals("POSLINK"))
                {
                    // POSLINK and every remaining device use the helper program, and only POSLINK
                    // shows the version choice.
                    radioButtonNacinPomocniProgram.Checked = true;
                    radioButtonNacinCOMPort.Checked = false;
                    poslink_verzija_groupBox.Visible = true;
                }
                else
                {
                    poslink_verzija_groupBox.Visible = false;
                    radioButtonNacinPomocniProgram.Checked = true;
                    radioButtonNacinCOMPort.Checked = false;
                }
                // A device change enables Save and disables the test. Only Load enables the test
                // again, so it stays off until the form is opened again.
                buttonDa.Enabled = true;
                buttonPortTest.Enabled = false;
                // Syncs the visible panel with the radio states set above.
                radioButtonNacinPomocniProgram_CheckedChanged(null, null);
            }
        }

        private void buttonPutanjePomocnogPrograma_Click(object sender, EventArgs e)
        {
            OpenFileDialog of = new OpenFileDialog();
            of.DefaultExt = "exe";
            // A "/" is treated as the start of arguments, so the dialog starts with the text
            // before the last one. For example, "C:\bskasa\ecrcomm.exe /c" gives
            // "C:\bskasa\ecrcomm.exe " with its trailing space.
            if (putanjePomocnogProgramaIzabranogUredjaja.ToLower().Contains("/"))
                of.FileName = putanjePomocnogProgramaIzabranogUredjaja.Substring(0, putanjePomocnogProgramaIzabranogUredjaja.LastIndexOf("/"));
            else
                of.FileName = putanjePomocnogProgramaIzabranogUredjaja;
            // When the dialog is cancelled, the text box keeps its value.
            if (of.ShowDialog().Equals(DialogResult.OK))
                textBoxPutanjePomocnogPrograma.Text = of.FileName;
            of.Dispose();
        }

        private void textBoxPutanjePomocnogPrograma_TextChanged(object sender, EventArgs e)
        {
            // This also fires when code sets the text during loading and device changes, which is
            // why Load disables Save afterwards.
            putanjePomocnogProgramaIzabranogUredjaja = ((TextBox)sender).Text;
            buttonDa.Enabled = true;
            buttonPortTest.Enabled = false;
        }

        private void buttonDa_Click(object sender, EventArgs e)
        {
            // Writes every setting under the current device's keys, using control values rather
            // than the fields. The waits are stored as decimal and the port settings as combo box
            // text.
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma("Kasa - Izabrani uredjaj", izabraniUredjaj);
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Putanje pomocnog programa", izabraniUredjaj), textBoxPutanjePomocnogPrograma.Text);
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Putanje razmene", izabraniUredjaj), textBoxPutanjeRazmene.Text);
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(Kasa.Kasa.Podesavanja_POSLINK_stara_verzija, poslink_stara_verzija_radioButton.Checked);
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Jedan racun jedna datoteka", izabraniUredjaj), radioButtonPoRacunu.Checked);
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Ceka na zavrsetak", izabraniUredjaj), numericUpDownProgram.Value);
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Obavezno cekanje", izabraniUredjaj), numericUpDownStavka.Value);
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Komunikacija preko COM Porta", izabraniUredjaj), KomunikacijaPrekoCOMPorta);
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Parity", izabraniUredjaj), cmbParity.Text);
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Stop Bits", izabraniUredjaj), cmbStopBits.Text);
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Data Bits", izabraniUredjaj), cmbDataBits.Text);
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Baud Rate", izabraniUredjaj), cmbBaudRate.Text);
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - COM Port", izabraniUredjaj), cmbPortName.Text);

            // The button's DialogResult is OK, so the caller sees OK; the Cancel button closes the
            // form without writing anything.
            Close();
        }

        private void buttonPutanjeRazmene_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fb = new FolderBrowserDialog();

            // The dialog opens at the current exchange folder.
            fb.SelectedPath = putanjeRazmene;

            fb.ShowNewFolderButton = true;

            if (fb.ShowDialog().Equals(DialogResult.OK))
                textBoxPutanjeRazmene.Text = fb.SelectedPath;
            fb.Dispose();
        }

        private void textBoxPutanjeRazmene_TextChanged(object sender, EventArgs e)
        {
            // Mirrors the text into the field that Putanje razmene dialogs start from, and marks
            // the settings as changed.
            putanjeRazmene = ((TextBox)sender).Text;
            buttonDa.Enabled = true;
            buttonPortTest.Enabled = false;
        }

        private void radioButtonNacinPomocniProgram_CheckedChanged(object sender, EventArgs e)
        {
            // Both communication radios share this handler, and it is also called directly with
            // null arguments. The two panels occupy the same place in the device group box, and
            // each is visible only while its radio is checked.
            groupBoxParametriPomocnogPrograma.Visible = radioButtonNacinPomocniProgram.Checked;
            groupBoxParametriCOMPorta.Visible = radioButtonNacinCOMPort.Checked;
        }

        private void buttonPortTest_Click(object sender, EventArgs e)
        {
            // When the cash register form is open, its own connection test is used and the method
            // ends. A false result brings up a checklist covering cables, power and port settings.
            foreach (Form f in Application.OpenForms)
            {
                if (f is Kasa.Kasa)
                {
                    MessageBox.Show("Posle klika na OK fiskalni uređaj treba da odštampa tekst radi provere veze.", "Obaveštenje...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    if (!((Kasa.Kasa)f).TestVezeSaFiskalnimUredjajem())
                        MessageBox.Show("Ukoliko je odštampan tekst na fiskalnom uređaju, utoliko komunikacija je u redu.\r\n\r\n" +
                            "Ukoliko nije odštampan tekst, utoliko proverite" +
                            "\r\n - povezanost sa fiskalnim uređejem (kablovi do računara),\r\n - da li je uređaj uključen u struju i pod naponom\r\n   i da nije u nekom stanju da ne može da štampa\r\n - da su podešavanja porta ispravna (na osnovu korisničkog uputstva uređaja)\r\n i pokušajte ponovo.", "Obaveštenje...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            // Otherwise an existing waiter fiscal device, if there is one, prints the test text.
            if (RMPCSharpMySql.NorrevexUtil.Promenljive.FiskalniUredjaj_Konobar != null)
                RMPCSharpMySql.NorrevexUtil.Promenljive.FiskalniUredjaj_Konobar.OdstampajKomandu(MoguceKomande.StampajSlobodanTekst, "Komunikacija sa fiskalnim uređajem je u redu.", true);
            else
            {
                // Otherwise a temporary device is built for the selected technical name, prints
                // once and is destroyed. The SerialPort is added to the form's components
                // container, so disposing the form also disposes it.
                SerialPort sp = new SerialPort(this.components);
                IFiskalniUredjaj fu = FunkcijeBaze.InicijalizacijaFiskalnogUredjaja(ref izabraniUredjaj, ref sp);
                fu.OdstampajKomandu(MoguceKomande.StampajSlobodanTekst, "Komunikacija sa fiskalnim uređajem je u redu.", true);
                fu.Destroy();
            }
        }

        private void cmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shared by all five port combo boxes: any port change enables Save and disables the
            // test.
            buttonDa.Enabled = true;
            buttonPortTest.Enabled = false;
        }

        private void PodesavanjaFiskalnogStampaca_Shown(object sender, EventArgs e)
        {
            // From this point, device selection changes in the combo box are handled.
            nije_se_skocko = false;
        }

        /// <summary>
        /// Only the new-version radio has this handler. Checking either radio changes its Checked
        /// state, so every version switch ends up here.
        /// </summary>
        private void poslink_nova_verzija_radioButton_CheckedChanged(object sender, EventArgs e)
        {
            buttonDa.Enabled = true;
            buttonPortTest.Enabled = false;
        }
    }
}
