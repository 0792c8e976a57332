/*
 * Gathers MySQL login data in a dialog and, unless SamoTrebajuPodaci is set, leads the user to a
 * firm and a warehouse. Poveži (button3) tests the data through Povezi, prepares the server
 * through GlavnaForma.PripremiServer, fills TabelaFirmi and keeps the working builder in mscsb.
 * Choosing a firm then loads that database's warehouses into TabelaMagacina, using mscsb. Prijava
 * (button1) repeats the connect step while no warehouse is selected, and sets DialogResult to OK
 * only once one is, or, in data-only mode, once Povezi succeeds. Callers read the result from the
 * public text boxes, ConnectionStringBuilder and IDMagacina.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql.NorrevexUtil
{
    /// <summary>
    /// Asks for the server, the MySQL user and the password. At the program's start it also lets
    /// the user pick the firm and the warehouse; with SamoTrebajuPodaci it only checks that the
    /// given data connect and hands them back in its text boxes.
    /// </summary>
    public class Login : Form, IDisposable
    {
        private readonly string namena;
        private bool samoTrebajuPodaci;
        private readonly DataTable TabelaFirmi = new DataTable("Firme");
        private readonly DataTable TabelaMagacina = new DataTable("Magacin");
        /// <summary>
        /// Set by button3_Click and read by comboBoxFirma_SelectedIndexChanged, so firms and
        /// warehouses are always queried with the data that last connected, not with whatever is
        /// typed now.
        /// </summary>
        private MySqlConnectionStringBuilder mscsb;

        private System.ComponentModel.IContainer components = null;
        public TextBox ServerTextBox;
        public TextBox KorisnikTextBox;
        public TextBox SifraTextBox;
        public TextBox BazaTextBox;
        public Button button1;
        public Button button2;
        public Button button3;
        private ComboBox comboBoxFirma;
        private ComboBox comboBoxMagacin;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;

        public Login(string namena)
        {
            this.namena = namena;
            InitializeComponent();
            Text = "Prijava - " + namena;
            // Suggests the servers kept by Serveri; button3_Click passes each server that
            // connected to Serveri.DodajServer.
            ServerTextBox.AutoCompleteCustomSource = new Serveri().ListaServera;
        }

        /// <summary>
        /// Set by a caller that needs only the login data, not a firm and a warehouse.
        /// </summary>
        public bool SamoTrebajuPodaci
        {
            get { return samoTrebajuPodaci; }
            set
            {
                samoTrebajuPodaci = value;
                // In data-only mode button1_Click never reads the lists, so both are locked.
                comboBoxFirma.Enabled = comboBoxMagacin.Enabled = !value;
            }
        }

        /// <summary>
        /// The login data, without a database.
        /// </summary>
        public MySqlConnectionStringBuilder ConnectionStringBuilder
        {
            get
            {
                // A new builder is made on each read from the current text; server and user are
                // trimmed, the password is taken as typed.
                return new MySqlConnectionStringBuilder
                {
                    Server = ServerTextBox.Text.Trim(),
                    UserID = KorisnikTextBox.Text.Trim(),
                    Password = SifraTextBox.Text,
                    CharacterSet = "utf8",
                    UseCompression = true,
                    TreatTinyAsBoolean = true,
                    Pooling = true
                };
            }
        }

        public uint IDMagacina
        {
            // Convert.ToUInt32 turns a null SelectedValue into 0, so with no warehouse chosen this
            // gives 0 rather than throwing.
            get { return Convert.ToUInt32(comboBoxMagacin.SelectedValue); }
        }

        /// <summary>
        /// Opens a connection with the typed data; a refused login is shown and false returned, so
        /// the user can correct it.
        /// </summary>
        private bool Povezi()
        {
            try
            {
                // Opening and at once disposing the connection only proves the data are accepted.
                using (MySqlConnection conn = new MySqlConnection(ConnectionStringBuilder.ConnectionString))
                    conn.Open();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Prijava nije uspela:" + Environment.NewLine + ex.Message, "Greška", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Connects, prepares the server for the program and lists its firms.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (!Povezi())
                return;
            Cursor = Cursors.WaitCursor;
            try
            {
                mscsb = ConnectionStringBuilder;
                GlavnaForma.PripremiServer(mscsb.ConnectionString);
                TabelaFirmi.Clear();
                new MySqlDataAdapter(string.Format(Izbor_firme_i_magacina.strUpitFirmiInicijalno, string.Empty), mscsb.ConnectionString).Fill(TabelaFirmi);
                // DataSource is cleared before the members are set, so the table is bound again
                // with the right display and value columns.
                comboBoxFirma.DataSource = null;
                comboBoxFirma.DisplayMember = "NazivFirmeSaGodinom";
                comboBoxFirma.ValueMember = "NazivBaze";
                comboBoxFirma.DataSource = TabelaFirmi;
                // Called directly so the first firm's warehouses load; with no firms SelectedValue
                // is null, which empties BazaTextBox and the warehouse list.
                comboBoxFirma_SelectedIndexChanged(null, null);
                new Serveri().DodajServer(mscsb.Server);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void comboBoxFirma_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabelaMagacina.Clear();
            // A firm's value is its database name (NazivBaze), which the warehouse query then
            // uses.
            BazaTextBox.Text = comboBoxFirma.SelectedValue as string ?? string.Empty;
            if (BazaTextBox.Text.Length == 0)
                return;
            // The database name is wrapped in backticks with each backtick doubled, keeping it one
            // identifier; each warehouse shows as "Naziv, Mesto", or just Naziv when Mesto is NULL
            // or empty.
            new MySqlDataAdapter(string.Format("SELECT idMagacin, CONCAT(Naziv, IF(COALESCE(Mesto, '') = '', '', CONCAT(', ', Mesto))) AS Naziv FROM `{0}`.magacin ORDER BY idMagacin",
                BazaTextBox.Text.Replace("`", "``")), mscsb.ConnectionString).Fill(TabelaMagacina);
            comboBoxMagacin.DataSource = null;
            comboBoxMagacin.DisplayMember = "Naziv";
            comboBoxMagacin.ValueMember = "idMagacin";
            comboBoxMagacin.DataSource = TabelaMagacina;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (samoTrebajuPodaci)
            {
                if (Povezi())
                    DialogResult = DialogResult.OK;
                return;
            }
            if (comboBoxMagacin.SelectedValue == null)
            {
                // The first press connects and lists the firms; the next one takes the choice.
                button3_Click(sender, e);
                // The hint shows only when firms were listed but no warehouse got selected, for
                // example when the chosen firm has none.
                if (comboBoxFirma.Items.Count > 0 && comboBoxMagacin.SelectedValue == null)
                    MessageBox.Show("Izaberite firmu i magacin.", "Prijava", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ServerTextBox = new TextBox();
            KorisnikTextBox = new TextBox();
            SifraTextBox = new TextBox();
            BazaTextBox = new TextBox();
            comboBoxFirma = new ComboBox();
            comboBoxMagacin = new ComboBox();
            button1 = new Button();
            button2 = new Button();
            button3 = new Button();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            label5 = new Label();
            label6 = new Label();
            SuspendLayout();
            Label[] natpisi = { label1, label2, label3, label4, label5, label6 };
            string[] tekstovi = { "Server :", "Korisnik :", "Šifra :", "Baza :", "Firma :", "Magacin :" };
            Control[] polja = { ServerTextBox, KorisnikTextBox, SifraTextBox, BazaTextBox, comboBoxFirma, comboBoxMagacin };
            for (int i = 0; i < natpisi.Length; i++)
            {
                natpisi[i].AutoSize = true;
                natpisi[i].Location = new System.Drawing.Point(12, 15 + i * 28);
                natpisi[i].Text = tekstovi[i];
                polja[i].Location = new System.Drawing.Point(90, 12 + i * 28);
                polja[i].Size = new System.Drawing.Size(260, 21);
                polja[i].TabIndex = i;
                Controls.Add(natpisi[i]);
                Controls.Add(polja[i]);
            }
            ServerTextBox.Name = "ServerTextBox";
            ServerTextBox.Text = "localhost";
            ServerTextBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            ServerTextBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
            KorisnikTextBox.Name = "KorisnikTextBox";
            SifraTextBox.Name = "SifraTextBox";
            SifraTextBox.UseSystemPasswordChar = true;
            BazaTextBox.Name = "BazaTextBox";
            BazaTextBox.ReadOnly = true;
            comboBoxFirma.Name = "comboBoxFirma";
            comboBoxFirma.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxFirma.SelectedIndexChanged += comboBoxFirma_SelectedIndexChanged;
            comboBoxMagacin.Name = "comboBoxMagacin";
            comboBoxMagacin.DropDownStyle = ComboBoxStyle.DropDownList;
            //
            // button3
            //
            button3.Location = new System.Drawing.Point(12, 184);
            button3.Name = "button3";
            button3.Size = new System.Drawing.Size(110, 25);
            button3.TabIndex = 8;
            button3.Text = "Poveži";
            button3.Click += button3_Click;
            //
            // button1
            //
            button1.Location = new System.Drawing.Point(164, 184);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(90, 25);
            button1.TabIndex = 6;
            button1.Text = "Prijava";
            button1.Click += button1_Click;
            //
            // button2
            //
            button2.DialogResult = DialogResult.Cancel;
            button2.Location = new System.Drawing.Point(260, 184);
            button2.Name = "button2";
            button2.Size = new System.Drawing.Size(90, 25);
            button2.TabIndex = 7;
            button2.Text = "Odustani";
            //
            // Login
            //
            AcceptButton = button1;
            CancelButton = button2;
            ClientSize = new System.Drawing.Size(364, 221);
            Controls.Add(button1);
            Controls.Add(button2);
            Controls.Add(button3);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Login";
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
