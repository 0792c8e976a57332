/*
 * Lets the user pick a destination: a server, a firm database on that server and a warehouse of
 * one type in that firm. Callers read the choice back through ConnectionString, Server, Baza,
 * IDMagacina and NazivMagacina. On load the target starts as the program's own connection. Filling
 * the server list selects a server, whose handler may ask for a login and then loads the firms;
 * each firm change loads that firm's warehouses. All queries run on connCilj, which is rebuilt
 * from mscsbCilj whenever the server or firm changes, and confirming may update the chosen
 * database's structure before the dialog closes with OK.
 */
#region

using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

#endregion

namespace RMPCSharpMySql.NorrevexUtil
{
    public class Izbor_firme_i_magacina : Form
    {
        /// <summary>
        /// Target connection settings. The server and firm handlers edit it, and callers read the
        /// final choice from it.
        /// </summary>
        private MySqlConnectionStringBuilder mscsbCilj = new MySqlConnectionStringBuilder();

        /// <summary>
        /// Snapshot of the program's connection taken in the constructor. Its Database packs base,
        /// business year and firm as "baza;godina;firma" so the server handler can split them back
        /// into Program.
        /// </summary>
        private readonly MySqlConnectionStringBuilder mscsbInicijalno = new MySqlConnectionStringBuilder();

        /// <summary>
        /// {0} is filled by strUpitFirmi with an extra filter or with nothing. A row is listed only
        /// if Vidljiva is 1, with NULL counting as 0, and postoji_baza returns true for it. The
        /// label falls back to NazivBaze when NazivFirme is empty, so such a row shows as
        /// "NazivBaze, GodinaPoslovanja".
        /// </summary>
        internal const string strUpitFirmiInicijalno =
            @"SELECT 
    NazivBaze, 
    CONCAT(IF(NazivFirme = '', NazivBaze, NazivFirme), ', ', GodinaPoslovanja) AS NazivFirmeSaGodinom, 
    Verzija 

    FROM norrevex_schema.baze b 

    WHERE 
        COALESCE(b.Vidljiva, 0) = 1 {0} 
        AND norrevex_schema.postoji_baza(NazivBaze)
    
    ORDER BY CONCAT(IF(NazivFirme = '', NazivBaze, NazivFirme), ', ', GodinaPoslovanja);";

        /// <summary>
        /// Recreated whenever mscsbCilj changes, and every query of the form runs on it.
        /// </summary>
        private MySqlConnection connCilj;
        private bool sakrijSebe;
        private BindingSource PovezivanjeTabeleFirmi;
        private BindingSource PovezivanjeTabeleMagacina;
        private DataTable TabelaFirmi;
        private DataTable TabelaMagacina;
        /// <summary>
        /// Value of the Tip column that the warehouse query filters on. Set it before the form
        /// loads, because Load already fills the warehouse list.
        /// </summary>
        private int tipMagacina;
        /// <summary>
        /// These flags are read only in Load, so changing them afterwards does not change which
        /// combo boxes are enabled.
        /// </summary>
        private bool _moze_da_bira_server = true;
        private bool _moze_da_bira_firmu = true;

        private System.ComponentModel.IContainer components;
        private ComboBox comboBoxIzBaze;
        private GroupBox groupBox1;
        private Button buttonNe;
        private Button buttonDa;
        private ComboBox comboBoxObjekat;
        private ComboBox comboBoxSaServera;
        private ToolTip toolTip1;
        private Label label3;
        private Label label2;
        private Label label1;

        public Izbor_firme_i_magacina()
        {
            InitializeComponent();
            mscsbInicijalno.Server = Program.Server;
            // The builder keeps a single Database string, so the three values are joined with ';'.
            // The server handler splits them at the same separator, taking indexes 0, 1 and 2.
            mscsbInicijalno.Database = string.Format("{0};{1};{2}", Program.Baza, Program.GodinaPoslovanja,
                                                     Program.Firma);
            mscsbInicijalno.UserID = Program.Korisnik;
            mscsbInicijalno.Password = Program.Sifra;
            mscsbInicijalno.UseCompression = true;
            mscsbInicijalno.TreatTinyAsBoolean = true;
            mscsbInicijalno.Pooling = true;
            Inicijalizacija();
        }

        public int TipMagacina
        {
            get { return tipMagacina; }
            set { tipMagacina = value; }
        }

        public bool SakrijAktuelnuFirmu
        {
            get { return sakrijSebe; }
            set { sakrijSebe = value; }
        }

        public string NaslovForme
        {
            get { return Text; }
            set { Text = value; }
        }

        public string NatpisOkvira
        {
            get { return groupBox1.Text; }
            set { groupBox1.Text = value; }
        }

        public string ConnectionString
        {
            get { return mscsbCilj.ConnectionString; }
            set { mscsbCilj.ConnectionString = value; }
        }

        public MySqlConnectionStringBuilder ConnectionStringBuilder
        {
            get { return mscsbCilj; }
            set { mscsbCilj = value; }
        }

        public string Server
        {
            get { return mscsbCilj.Server; }
            // FindString matches a case-insensitive prefix of the item text; with no match the
            // index becomes -1 and the selection is cleared. A real change runs the server
            // handler, which may show a login and reloads the firms.
            set { comboBoxSaServera.SelectedIndex = comboBoxSaServera.FindString(value); }
        }

        public string Baza
        {
            get { return mscsbCilj.Database; }
            // Matches the displayed NazivFirmeSaGodinom text rather than NazivBaze, so a prefix of
            // the firm name selects the firm. When the firm name is empty, a prefix of the
            // database name does.
            set { comboBoxIzBaze.SelectedIndex = comboBoxIzBaze.FindString(value); }
        }

        public uint IDMagacina
        {
            // Convert.ToUInt32 of a null SelectedValue gives 0, so 0 means no warehouse is
            // selected.
            get { return Convert.ToUInt32(comboBoxObjekat.SelectedValue); }
            set { comboBoxObjekat.SelectedValue = value; }
        }

        public string NazivMagacina
        {
            // Throws NullReferenceException when nothing is selected, because the cast of a null
            // item yields null.
            get { return ((DataRowView)comboBoxObjekat.SelectedItem)["Naziv"].ToString(); }
            set { comboBoxObjekat.SelectedIndex = comboBoxObjekat.FindString(value); }
        }
        public bool Moze_da_bira_server
        {
            get { return _moze_da_bira_server; }
            set { _moze_da_bira_server = value; }
        }

        public bool Moze_da_bira_firmu
        {
            get { return _moze_da_bira_firmu; }
            set { _moze_da_bira_firmu = value; }
        }

        private string strUpitFirmi
        {
            get
            {
                // The current firm is excluded only when hiding is requested and the target server
                // equals Program.Server, ignoring case. On any other server a database with the
                // same name stays in the list.
                return
                    string.Format(strUpitFirmiInicijalno,
                                  (sakrijSebe &&
                                   Program.Server.ToLower().Equals(mscsbCilj.Server.ToLower()))
                                      ? "AND NazivBaze <> @baza"
                                      : string.Empty);
            }
            set { }
        }

        private MySqlCommand UpitFirmi
        {
            get
            {
                // A new command is built on each read, so it always uses the current connCilj and
                // the current query text.
                var upit = new MySqlCommand(strUpitFirmi, connCilj);
                upit.Parameters.AddWithValue("@baza", Program.Baza);
                return upit;
            }
            set { }
        }

        /// <summary>
        /// Tables and binding sources are created once; later loads clear and refill the same
        /// tables.
        /// </summary>
        private void Inicijalizacija()
        {
            TabelaFirmi = new DataTable("Firme");
            PovezivanjeTabeleFirmi = new BindingSource(TabelaFirmi, string.Empty);

            TabelaMagacina = new DataTable("Magacin");
            PovezivanjeTabeleMagacina = new BindingSource(TabelaMagacina, string.Empty);
        }

        private void prebaci_Click(object sender, EventArgs e)
        {
            // The structure check runs synchronously on the UI thread, so the controls are
            // disabled first. Refresh repaints at once, so the disabled state and the wait cursor
            // show while it runs.
            buttonDa.Enabled = false;
            buttonNe.Enabled = false;
            groupBox1.Enabled = false;
            Cursor = Cursors.WaitCursor;
            Refresh();

            Text = "Ažuriranje strukture baze...";
            ProveriVerzijuIzabraneBaze();

            // OK is returned whether or not the structure was updated.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void PrenosPodataka_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void PrenosPodataka_Load(object sender, EventArgs e)
        {
            // Order matters. The target connection must exist before the servers are filled,
            // because selecting a server runs its handler, which loads firms and warehouses. Only
            // after that can Baza pick the program's firm from the filled list.
            PostaviIzvornuKonekcijuInicijalno();
            PuniListuServera();
            Baza = Program.Firma;

            podesi_omogucenost_izbora();
            podesiOmogucenostPokretanja();
        }

        private void PuniListuBaze()
        {
            TabelaFirmi.Clear();
            var mdaBaze = new MySqlDataAdapter(UpitFirmi);
            mdaBaze.Fill(TabelaFirmi);
            comboBoxIzBaze.DataSource = PovezivanjeTabeleFirmi;
            comboBoxIzBaze.DisplayMember = "NazivFirmeSaGodinom";
            comboBoxIzBaze.ValueMember = "NazivBaze";
            if (comboBoxIzBaze.Items.Count > 0)
            {
                comboBoxIzBaze.SelectedIndex = 0;
                // The warehouse query names the database itself, so it works before
                // mscsbCilj.Database is switched. The handler is then called directly because
                // SelectedIndex may already have been 0; in that case no change event fires, and
                // Database would otherwise keep its old value.
                UbaciMagacineBaze((string) comboBoxIzBaze.SelectedValue);
                comboBoxIzBaze_SelectedIndexChanged(null, null);
            }
        }

        private void PuniListuServera()
        {
            // Configured servers come first. Workgroup computers are searched only when there are
            // none, under a wait cursor because the search can take time.
            comboBoxSaServera.Items.Clear();
            comboBoxSaServera.Items.AddRange(new Serveri().ListaServeraNiz);
            if (comboBoxSaServera.Items.Count < 1)
            {
                Cursor = Cursors.WaitCursor;
                Refresh();
                comboBoxSaServera.Items.AddRange(FunkcijeBaze.PostojeciRacunariURadnojGrupi().ToArray());
                Cursor = Cursors.Default;
            }
            try
            {
                // Setting the index fires the server handler, which builds the connection and
                // fills the firm list. FindString returns -1 when Program.Server is not listed.
                comboBoxSaServera.SelectedIndex = comboBoxSaServera.FindString(Program.Server);
            }
            catch
            {
                if (comboBoxSaServera.Items.Count > 0)
                {
                    comboBoxSaServera.SelectedIndex = 0;
                }
            }
        }

        private void UbaciMagacineBaze(string baza)
        {
            TabelaMagacina.Clear();
            // Backticks in the name are doubled so it stays one quoted identifier, and a null name
            // becomes an empty one. For example, a database named a`b gives `a``b`.magacin.
            var mdaMagacin = new MySqlDataAdapter(string.Format(@"SELECT Naziv,idMagacin FROM `{0}`.magacin WHERE Tip={1};",
                                                                 (baza ?? string.Empty).Replace("`", "``"), tipMagacina), connCilj);
            mdaMagacin.Fill(TabelaMagacina);
            comboBoxObjekat.DataSource = PovezivanjeTabeleMagacina;
            comboBoxObjekat.DisplayMember = "Naziv";
            comboBoxObjekat.ValueMember = "idMagacin";
            // The first warehouse is preselected; with no rows the next call disables OK.
            if (comboBoxObjekat.Items.Count > 0)
            {
                comboBoxObjekat.SelectedItem = comboBoxObjekat.Items[0];
            }
            podesiOmogucenostPokretanja();
        }

        private bool ProveriVerzijuIzabraneBaze()
        {
            // Both versions are compared as decimals. With application version 3.2 and stored 3.1
            // the structure is updated; with stored 3.2, or with 3.3 which is newer than the
            // application, nothing is run.
            bool azurirana = Convert.ToDecimal(ProveraStruktureBaze.TRENUTNA_VERZIJA).Equals(
                Convert.ToDecimal(((DataRowView)comboBoxIzBaze.SelectedItem)["Verzija"]));
            bool naprednaVerzija = Convert.ToDecimal(ProveraStruktureBaze.TRENUTNA_VERZIJA) >
                                   Convert.ToDecimal(((DataRowView)comboBoxIzBaze.SelectedItem)["Verzija"]);

            if (!azurirana && naprednaVerzija)
            {
                // The target is passed as "norrevex_schema + NazivBaze", meaning the schema
                // followed by the chosen firm database.
                new ProveraStruktureBaze(mscsbCilj.ConnectionString).ProveriStrukturu(
                    string.Format("{0} + {1}", "norrevex_schema",
                                  ((DataRowView)comboBoxIzBaze.SelectedItem)["NazivBaze"]), this);
            }
            return azurirana;
        }

        private void comboBoxIzBaze_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While DataSource is being bound, this event can fire before ValueMember is set, when
            // SelectedValue is the row view instead of a database name. Such calls, and empty
            // selections, are ignored.
            if (!(comboBoxIzBaze.SelectedValue is string))
                return;

            mscsbCilj.Database = (string)comboBoxIzBaze.SelectedValue;
            connCilj = new MySqlConnection(mscsbCilj.ConnectionString);
            UbaciMagacineBaze(mscsbCilj.Database);
        }

        private void comboBoxSaServera_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cbSender = ((ComboBox)sender);
            // The index is -1 after the list is cleared or when no item matched, and then there is
            // nothing to connect to.
            if (cbSender.SelectedIndex < 0)
                return;
            string strSelektovanServer = cbSender.Items[cbSender.SelectedIndex].ToString();
            // Going back to the program's own server restores its original credentials without a
            // login. Choosing the server that is already the target skips the login and only
            // reloads.
            if (strSelektovanServer.ToLower().Equals(Program.Server.ToLower()))
            {
                PostaviIzvornuKonekcijuInicijalno();
            }
            else
                if (!strSelektovanServer.ToLower().Equals(mscsbCilj.Server.ToLower()))
                {
                    using (Login loginform = new Login("pristup serveru"))
                    {
                        // The login form only collects credentials here. Its server field is fixed
                        // to the chosen server and the password starts empty.
                        loginform.ServerTextBox.Text = strSelektovanServer;
                        loginform.KorisnikTextBox.Text = Program.Korisnik;
                        loginform.SifraTextBox.Text = string.Empty;
                        loginform.BazaTextBox.Text = string.Empty;
                        loginform.button3.Enabled = false;
                        loginform.SamoTrebajuPodaci = true;
                        loginform.ServerTextBox.Enabled = false;
                        if (loginform.ShowDialog().Equals(System.Windows.Forms.DialogResult.OK))
                        {
                            // Program's connection values are reset from the constructor snapshot,
                            // splitting Database at ';' into base, year and firm. Only mscsbCilj
                            // receives the credentials just entered.
                            Program.Server = mscsbInicijalno.Server;
                            Program.Baza = mscsbInicijalno.Database.Split(';')[0];
                            Program.GodinaPoslovanja = Convert.ToInt32(mscsbInicijalno.Database.Split(';')[1]);
                            Program.Firma = mscsbInicijalno.Database.Split(';')[2];
                            Program.Korisnik = mscsbInicijalno.UserID;
                            Program.Sifra = mscsbInicijalno.Password;
                            mscsbCilj.Server = loginform.ServerTextBox.Text;
                            // Database is cleared because the firm query names norrevex_schema
                            // explicitly and the previous server's database may not exist here.
                            mscsbCilj.Database = string.Empty;
                            mscsbCilj.UserID = loginform.KorisnikTextBox.Text;
                            mscsbCilj.Password = loginform.SifraTextBox.Text;
                            mscsbCilj.UseCompression = true;
                            mscsbCilj.TreatTinyAsBoolean = true;
                            mscsbCilj.Pooling = true;
                        }
                        else
                        {
                            // On cancel the selection returns to the current target server. This
                            // assignment fires the handler again, which finds that server
                            // unchanged and reloads without a login.
                            cbSender.SelectedIndex = cbSender.FindString(mscsbCilj.Server);
                        }

                        loginform.Dispose();
                    }
                }
            // Runs for every selection with an index of 0 or more, so the firm list is reloaded
            // for whatever the target now is.
            connCilj = new MySqlConnection(mscsbCilj.ConnectionString);
            PuniListuBaze();
        }

        private void PostaviIzvornuKonekcijuInicijalno()
        {
            // Copies Program's current values, not the constructor snapshot, and here Database
            // holds only the base name.
            mscsbCilj.Server = Program.Server;
            mscsbCilj.Database = Program.Baza;
            mscsbCilj.UserID = Program.Korisnik;
            mscsbCilj.Password = Program.Sifra;
            mscsbCilj.UseCompression = true;
            mscsbCilj.TreatTinyAsBoolean = true;
            mscsbCilj.Pooling = true;
        }

        /// <summary>
        /// OK is possible only when a firm is selected and at least one warehouse of the requested
        /// type exists.
        /// </summary>
        private void podesiOmogucenostPokretanja()
        {
            buttonDa.Enabled = comboBoxObjekat.Items.Count > 0 && comboBoxIzBaze.SelectedItem != null;
        }
        private void podesi_omogucenost_izbora()
        {
            comboBoxSaServera.Enabled = _moze_da_bira_server;
            comboBoxIzBaze.Enabled = _moze_da_bira_firmu;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls and wires the Load, OK click and both selection-change
        /// handlers. The cancel button returns DialogResult.Cancel through its DialogResult
        /// property, and the OK button starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(Izbor_firme_i_magacina));
            comboBoxIzBaze = new ComboBox();
            groupBox1 = new GroupBox();
            label3 = new Label();
            label2 = new Label();
            label1 = new Label();
            comboBoxSaServera = new ComboBox();
            comboBoxObjekat = new ComboBox();
            buttonNe = new Button();
            buttonDa = new Button();
            toolTip1 = new ToolTip(components);
            groupBox1.SuspendLayout();
            SuspendLayout();
            //
            // comboBoxIzBaze
            //
            comboBoxIzBaze.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            comboBoxIzBaze.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxIzBaze.DropDownWidth = 480;
            comboBoxIzBaze.FormattingEnabled = true;
            comboBoxIzBaze.Location = new System.Drawing.Point(6, 77);
            comboBoxIzBaze.Name = "comboBoxIzBaze";
            comboBoxIzBaze.Size = new System.Drawing.Size(356, 21);
            comboBoxIzBaze.TabIndex = 0;
            comboBoxIzBaze.SelectedIndexChanged += comboBoxIzBaze_SelectedIndexChanged;
            //
            // groupBox1
            //
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(comboBoxSaServera);
            groupBox1.Controls.Add(comboBoxObjekat);
            groupBox1.Controls.Add(comboBoxIzBaze);
            groupBox1.Location = new System.Drawing.Point(12, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(368, 154);
            groupBox1.TabIndex = 17;
            groupBox1.TabStop = false;
            groupBox1.Text = "Izaberite destinaciju";
            //
            // label3
            //
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(6, 106);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(54, 13);
            label3.TabIndex = 5;
            label3.Text = "Magacin :";
            //
            // label2
            //
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(6, 61);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(38, 13);
            label2.TabIndex = 4;
            label2.Text = "Firma :";
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 16);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(44, 13);
            label1.TabIndex = 3;
            label1.Text = "Server :";
            //
            // comboBoxSaServera
            //
            comboBoxSaServera.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            comboBoxSaServera.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxSaServera.DropDownWidth = 480;
            comboBoxSaServera.FormattingEnabled = true;
            comboBoxSaServera.Location = new System.Drawing.Point(6, 32);
            comboBoxSaServera.Name = "comboBoxSaServera";
            comboBoxSaServera.Size = new System.Drawing.Size(356, 21);
            comboBoxSaServera.TabIndex = 2;
            comboBoxSaServera.SelectedIndexChanged += comboBoxSaServera_SelectedIndexChanged;
            //
            // comboBoxObjekat
            //
            comboBoxObjekat.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            comboBoxObjekat.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxObjekat.DropDownWidth = 480;
            comboBoxObjekat.FormattingEnabled = true;
            comboBoxObjekat.Location = new System.Drawing.Point(6, 122);
            comboBoxObjekat.Name = "comboBoxObjekat";
            comboBoxObjekat.Size = new System.Drawing.Size(356, 21);
            comboBoxObjekat.TabIndex = 1;
            //
            // buttonNe
            //
            buttonNe.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonNe.DialogResult = DialogResult.Cancel;
            buttonNe.Location = new System.Drawing.Point(305, 172);
            buttonNe.Name = "buttonNe";
            buttonNe.Size = new System.Drawing.Size(75, 24);
            buttonNe.TabIndex = 20;
            buttonNe.Text = "&Odustani";
            buttonNe.UseVisualStyleBackColor = true;
            //
            // buttonDa
            //
            buttonDa.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonDa.Enabled = false;
            buttonDa.Location = new System.Drawing.Point(224, 172);
            buttonDa.Name = "buttonDa";
            buttonDa.Size = new System.Drawing.Size(75, 24);
            buttonDa.TabIndex = 19;
            buttonDa.Text = "&U redu";
            buttonDa.UseVisualStyleBackColor = true;
            buttonDa.Click += prebaci_Click;
            //
            // Izbor_firme_i_magacina
            //
            AcceptButton = buttonDa;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonNe;
            ClientSize = new System.Drawing.Size(387, 208);
            Controls.Add(groupBox1);
            Controls.Add(buttonNe);
            Controls.Add(buttonDa);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Izbor_firme_i_magacina";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Izbor destinacije";
            Load += PrenosPodataka_Load;
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
