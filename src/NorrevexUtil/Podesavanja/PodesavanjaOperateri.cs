/*
 * A Windows Forms settings panel that lists MySQL login accounts from `norrevex_schema`.korisnici
 * in a grid and lets a privileged user edit them, create new ones and delete them. The constructor
 * builds a fixed table of user types, which feeds both the new-operator combo box and the grid's
 * type column. It also prepares the adapter's SELECT and picks an UPDATE command based on the
 * current user's rights. UcitajPodesavanja must run before the grid is usable, because it loads
 * the rows, sets the visibility filter and binds the grid columns. Password and type edits are
 * written to the database immediately from CellValueChanged; other edits wait until
 * SnimiPodesavanja. The Delete key drops the account, and the create button hands off to
 * FunkcijeBaze.KreirajNovogKorisnika.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql.NorrevexUtil.Podesavanja
{
    [ToolboxBitmap(typeof (Form))]
    internal class PodesavanjaOperateri : PodesavanjaOsnovnaKontrola
    {
        /// <summary>
        /// Login name passed to the constructor; the value "root" widens the SELECT, the UPDATE
        /// command choice, the grid filter and the edit rules.
        /// </summary>
        private string Korisnik;
        /// <summary>
        /// Rows loaded by the adapter; edits stay pending here until Update writes them or
        /// RejectChanges drops them.
        /// </summary>
        private DataTable TabelaKorisnika;
        /// <summary>
        /// Its UpdateCommand is chosen in the constructor by rights, and CellValueChanged rewrites
        /// its text for a moment.
        /// </summary>
        private MySqlDataAdapter AdapterTabeleKorisnika;
        private BindingSource PovezivanjeTabeleKorisnika;
        /// <summary>
        /// True when Privilegije.IscitajPrava returns 1, the "Privilegovan" id; it is refreshed in
        /// UcitajPodesavanja and gates deleting, the create button and saving.
        /// </summary>
        private bool trenutniKorisnikJePrivilegovan;

        /// <summary>
        /// Maps the idTip numbers stored in the Prava column to display text for both combo boxes.
        /// </summary>
        private DataTable TabelaTipovaKorisnika;
        private BindingSource PovezivanjeTabeleTipovaKorisnika;

        private System.ComponentModel.IContainer components;
        private DataGridView dataGridView1;
        private Label label14;
        private Label label15;
        private GroupBox groupBox1;
        private TextBox SifraTextBox;
        private TextBox OperaterTextBox;
        private Button button1;
        private GroupBox OperateriGroupBox;
        private Button buttonSnimi;
        private ComboBox comboBoxTipKorisnika;
        private GroupBox groupBoxTipKorisnika;
        private DataGridViewTextBoxColumn Operater;
        private DataGridViewTextBoxColumn Sifra;
        private DataGridViewComboBoxColumn TipKorisnika;
        private DataGridViewTextBoxColumn ImePrezimeZaStampu;
        private DataGridViewTextBoxColumn BrojLicneKarte;
        private DataGridViewTextBoxColumn JMBG;

        /// <summary>
        /// Builds only the controls; the data fields stay null, so only the layout is usable
        /// through this constructor.
        /// </summary>
        public PodesavanjaOperateri()
        {
            InitializeComponent();
        }

        public PodesavanjaOperateri(string ConnectionString, string Korisnik)
            : base(ConnectionString)
        {
            TabelaTipovaKorisnika = new DataTable("Tipovi");
            PovezivanjeTabeleTipovaKorisnika = new BindingSource();

            TabelaTipovaKorisnika.Columns.Add("idTip", typeof(int));
            TabelaTipovaKorisnika.Columns.Add("Tip", typeof(string));

            PovezivanjeTabeleTipovaKorisnika.DataSource = TabelaTipovaKorisnika;

            // Row order sets combo order, so Običan (id 2) is first and MoveFirst below makes it
            // the default type for a new operator.
            TabelaTipovaKorisnika.Rows.Add(new object[] { 2, "Običan" });
            TabelaTipovaKorisnika.Rows.Add(new object[] { 1, "Privilegovan" });
            TabelaTipovaKorisnika.Rows.Add(new object[] { 3, "Kasir" });
            TabelaTipovaKorisnika.Rows.Add(new object[] { 4, "Konobar" });

            // Must run before the combo box binding, because it creates comboBoxTipKorisnika.
            InitializeComponent();

            comboBoxTipKorisnika.DataSource = PovezivanjeTabeleTipovaKorisnika;
            comboBoxTipKorisnika.DisplayMember = "Tip";
            comboBoxTipKorisnika.ValueMember = "idTip";
            PovezivanjeTabeleTipovaKorisnika.MoveFirst();

            MySqlConnectionStringBuilder msb = new MySqlConnectionStringBuilder(ConnectionString);
            if ((msb.Server.Equals("127.0.0.1") == false) && (msb.UserID.Equals("root") == false))
            {
                button1.Enabled = false;
            }

            this.Korisnik = Korisnik;
            PovezivanjeTabeleKorisnika = new BindingSource();
            TabelaKorisnika            = new DataTable();

            // Non-root viewers get " WHERE Ime <> 'root'" appended, so the root row is never
            // loaded for them.
            AdapterTabeleKorisnika = new MySqlDataAdapter(string.Format("SELECT Ime,\r\n                                                                   Sifra,\r\n                                                                   Prava,\r\n                                                                   BrojLicneKarte,\r\n                                                                   JMBG,\r\n                                                                   ImePrezimeZaStampu\r\n                                                            FROM `norrevex_schema`.korisnici{0}", (Korisnik.Equals("root")) ? string.Empty : " WHERE Ime <> 'root'"
                )
                , conn);

            // The rights choose the command below, so they are read here already.
            trenutniKorisnikJePrivilegovan = new Privilegije(ConnectionString, RMPCSharpMySql.Program.Korisnik).IscitajPrava().Equals(1);
            // For root or privileged users the batch also resets the MySQL account password and
            // flushes privileges; otherwise only the table columns other than Sifra are updated.
            MySqlCommand command = null;
            if (Korisnik.Equals("root", StringComparison.Ordinal) || trenutniKorisnikJePrivilegovan)
            {
                command = new MySqlCommand(
                    "SET PASSWORD FOR ?Korisnik=PASSWORD(?Sifra);"+
                    "UPDATE `norrevex_schema`.korisnici SET Sifra=?Sifra,Prava=?Prava,BrojLicneKarte=?BrojLicneKarte,JMBG=?JMBG,ImePrezimeZaStampu=?ImePrezimeZaStampu WHERE Ime=?Korisnik;"+
                    "FLUSH PRIVILEGES;"
                    ,conn);
                // Each source column binds the parameter to that DataRow field as the adapter
                // walks modified rows; the sizes 16, 30, 12, 13 and 50 match the grid
                // MaxInputLength values.
                command.Parameters.Add("?Korisnik", MySqlDbType.VarChar, 16, "Ime");
                command.Parameters.Add("?Sifra", MySqlDbType.VarChar, 30, "Sifra");
                command.Parameters.Add("?Prava", MySqlDbType.Int32, 4, "Prava");
                command.Parameters.Add("?BrojLicneKarte", MySqlDbType.VarChar, 12, "BrojLicneKarte");
                command.Parameters.Add("?JMBG", MySqlDbType.VarChar, 13, "JMBG");
                command.Parameters.Add("?ImePrezimeZaStampu", MySqlDbType.VarChar, 50, "ImePrezimeZaStampu");
            }
            else if (trenutniKorisnikJePrivilegovan == false)
            {
                // With no Sifra in SET, a password edit made under this command is not stored.
                command = new MySqlCommand("UPDATE `norrevex_schema`.korisnici SET Prava=?Prava,BrojLicneKarte=?BrojLicneKarte,JMBG=?JMBG,ImePrezimeZaStampu=?ImePrezimeZaStampu WHERE Ime=?Korisnik;",conn);
                command.Parameters.Add("?Korisnik",MySqlDbType.VarChar,16,"Ime");
                command.Parameters.Add("?Prava", MySqlDbType.Int32,4, "Prava");
                command.Parameters.Add("?BrojLicneKarte", MySqlDbType.VarChar, 12, "BrojLicneKarte");
                command.Parameters.Add("?JMBG", MySqlDbType.VarChar, 13, "JMBG");
                command.Parameters.Add("?ImePrezimeZaStampu", MySqlDbType.VarChar, 50, "ImePrezimeZaStampu");

            }
            AdapterTabeleKorisnika.UpdateCommand = command;
        }

        /// <summary>
        /// Password and type cells are saved as soon as they change, instead of waiting for
        /// SnimiPodesavanja.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.Columns["Sifra"] != null && (e.ColumnIndex == (dataGridView1.Columns["Sifra"].Index)))
            {
                // Kept so the PASSWORD('') swap below is undone on both the success and the
                // failure path.
                string original = AdapterTabeleKorisnika.UpdateCommand.CommandText;
                try
                {
                    // If the command's connection string lacks "User Id=root",
                    // NovaBazaTraziPodatke is asked, and it may replace ConnectionString through
                    // ref. Any result other than OK discards all pending table changes.
                    if (
                        (AdapterTabeleKorisnika.UpdateCommand.Connection.ConnectionString.IndexOf("User Id=root", StringComparison.OrdinalIgnoreCase) < 0) 
                        && (FunkcijeBaze.NovaBazaTraziPodatke(ref ConnectionString) != DialogResult.OK))
                    {
                        TabelaKorisnika.RejectChanges();
                        return;
                    }

                    // A null or empty password turns the call into the literal PASSWORD(''). The
                    // non-privileged command text has no such substring, so Replace leaves it
                    // unchanged.
                    if (dataGridView1["Sifra", e.RowIndex].Value is DBNull || string.IsNullOrEmpty(dataGridView1["Sifra", e.RowIndex].Value.ToString()))
                    {                        
                        AdapterTabeleKorisnika.UpdateCommand.CommandText = AdapterTabeleKorisnika.UpdateCommand.CommandText.Replace("PASSWORD(?Sifra)", "PASSWORD('')");
                    }

                    // Pushes the grid value into the DataRow, so Update sees the row as modified.
                    PovezivanjeTabeleKorisnika.EndEdit();
                    // Applies the connection string that the prompt above may have replaced.
                    AdapterTabeleKorisnika.UpdateCommand.Connection.ConnectionString = ConnectionString;
                    // Sends every modified row in the table, not only the edited one.
                    AdapterTabeleKorisnika.Update(TabelaKorisnika);

                    AdapterTabeleKorisnika.UpdateCommand.CommandText = original;
                }
                catch (Exception exc)
                {
                    AdapterTabeleKorisnika.UpdateCommand.CommandText = original;
                    MessageBox.Show("Nisam uspeo promeniti šifru!", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    TabelaKorisnika.RejectChanges();
                    ErrorLogger.WriteToLog(exc, Program.ImeRadnogPrograma);
                }
            }
            // After a type change the table is reloaded, so the grid shows the stored Prava
            // values.
            if (dataGridView1.Columns["TipKorisnika"] != null && (e.ColumnIndex == (dataGridView1.Columns["TipKorisnika"].Index)))
            {
                try
                {
                    PovezivanjeTabeleKorisnika.EndEdit();
                    AdapterTabeleKorisnika.Update(TabelaKorisnika);
                    // Cleared first, because Fill into a keyless table appends rows and would
                    // duplicate them.
                    TabelaKorisnika.Clear();
                    AdapterTabeleKorisnika.Fill(TabelaKorisnika);
                }
                catch(Exception ex)
                {
                    MessageBox.Show("Nisam uspeo promeniti prava!", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    TabelaKorisnika.RejectChanges();
                    ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                }
            }
        }

        /// <summary>
        /// Only privileged users can delete, and the root row can never be deleted this way.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (dataGridView1.CurrentRow == null)
            {
                return;
            }
            // Read before the rights check; ToString assumes the Operater cell holds a value.
            string OperaterKojiSeBrise = dataGridView1.CurrentRow.Cells["Operater"].Value.ToString();
            if (trenutniKorisnikJePrivilegovan)
            {
                if (e.KeyCode.Equals(Keys.Delete) && (dataGridView1.CurrentRow != null) && (OperaterKojiSeBrise.Equals("root") == false))
                {
                    if (MessageBox.Show(string.Format("Da li želite obrisati operatera '{0}'?", OperaterKojiSeBrise), "Obaveštenje...", MessageBoxButtons.YesNo, MessageBoxIcon.Question).Equals(DialogResult.Yes))
                    {
                        string OperaterZaUpit = MySqlHelper.EscapeString(OperaterKojiSeBrise);
                        MySqlCommand myCom = new MySqlCommand("DROP USER IF EXISTS '" + OperaterZaUpit + "'@'localhost'; " +
                            "DROP USER IF EXISTS '" + OperaterZaUpit + "'@'127.0.0.1'; " +
                            "DROP USER IF EXISTS '" + OperaterZaUpit + "'@'%';" +
                            "DELETE FROM `norrevex_schema`.korisnici where Ime='" + OperaterZaUpit + "'", conn);
                        try
                        {
                            // The shared conn is opened only if closed, and the finally block
                            // closes it whatever the outcome.
                            if (conn.State.Equals(ConnectionState.Closed))
                            {
                                conn.Open();
                            }
                            myCom.ExecuteNonQuery();
                        }
                        catch (Exception exc)
                        {
                            MessageBox.Show("Došlo je do greške prilikom brisanja korisnika:\r\n" + exc.Message);
                            ErrorLogger.WriteToLog(exc, Program.ImeRadnogPrograma);
                        }
                        finally
                        {
                            if (conn.State.Equals(ConnectionState.Closed) == false)
                            {
                                conn.Close();
                            }
                        }
                        // The reload runs after failures too, so the grid reflects what the
                        // database actually holds.
                        TabelaKorisnika.Clear();
                        AdapterTabeleKorisnika.Fill(TabelaKorisnika);
                    }
                }
            }
        }

        

        /// <summary>
        /// Creates the account from the typed name and password and the type id selected in the
        /// combo box.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Same root check and credential prompt as the password edit; cancelling the prompt
            // stops creation.
            if ((AdapterTabeleKorisnika.UpdateCommand.Connection.ConnectionString.IndexOf("User Id=root", StringComparison.OrdinalIgnoreCase) < 0) && (FunkcijeBaze.NovaBazaTraziPodatke(ref ConnectionString) != DialogResult.OK))
            {
                return;
            }

            if (FunkcijeBaze.KreirajNovogKorisnika(ConnectionString, OperaterTextBox.Text, SifraTextBox.Text, Convert.ToInt32(comboBoxTipKorisnika.SelectedValue), false))
            {
                MessageBox.Show("Korisnik: " + OperaterTextBox.Text + " uspesno kreiran!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // The reload runs whether or not creation succeeded.
            TabelaKorisnika.Clear();
            AdapterTabeleKorisnika.Fill(TabelaKorisnika);
        }


        /// <summary>
        /// Rights are read again first, so a change since construction affects the delete key, the
        /// create button and saving.
        /// </summary>
        public override void UcitajPodesavanja()
        {
            Privilegije proveraPrava = new Privilegije(ConnectionString, RMPCSharpMySql.Program.Korisnik);
            trenutniKorisnikJePrivilegovan = proveraPrava.IscitajPrava().Equals(1);

            try
            {
                TabelaKorisnika.Clear();
                AdapterTabeleKorisnika.Fill(TabelaKorisnika);

                // Full view when Korisnik is root, or when its loaded row has Prava 1. Otherwise
                // the filter shows only that user's own row, with the type column read-only. For
                // example, "kasa1" with Prava 2 sees just Ime='kasa1'. Select finding no row means
                // the narrow view.
                if (Korisnik.Equals("root", StringComparison.Ordinal) 
                    || ((TabelaKorisnika.Select("Ime='" + Korisnik + "'", String.Empty, DataViewRowState.OriginalRows).Length != 0)
                        && ((int)TabelaKorisnika.Select("Ime='" + Korisnik + "'", String.Empty, DataViewRowState.OriginalRows)[0]["Prava"]).Equals(1)
                        ))
                {
                    PovezivanjeTabeleKorisnika.Filter = string.Empty;
                    dataGridView1.Columns["TipKorisnika"].ReadOnly = false;
                }
                else
                {
                    PovezivanjeTabeleKorisnika.Filter = "Ime='" + Korisnik + "'";
                    dataGridView1.Columns["TipKorisnika"].ReadOnly = true;                    
                }

                // Overrides the Enabled value set in the constructor.
                button1.Enabled = trenutniKorisnikJePrivilegovan;
            }
            catch (Exception exc)
            {
                MessageBox.Show("Ne mogu pročitati operatere, došlo je do greške u bazi podataka!", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.WriteToLog(exc, Program.ImeRadnogPrograma);
            }
            // Binding runs even after a load error, so the grid still gets the table, possibly
            // empty.
            PovezivanjeTabeleKorisnika.DataSource = TabelaKorisnika;

            // With auto-generation off, only the designer columns appear; DataPropertyName links
            // each column to a table column by name.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.DataSource = PovezivanjeTabeleKorisnika;

            dataGridView1.Columns["Operater"].DataPropertyName = "Ime";
            dataGridView1.Columns["Sifra"].DataPropertyName = "Sifra";
            ((DataGridViewComboBoxColumn)dataGridView1.Columns["TipKorisnika"]).DataPropertyName = "Prava";
            ((DataGridViewComboBoxColumn)dataGridView1.Columns["TipKorisnika"]).DataSource = PovezivanjeTabeleTipovaKorisnika;
            ((DataGridViewComboBoxColumn)dataGridView1.Columns["TipKorisnika"]).DisplayMember = "Tip";
            ((DataGridViewComboBoxColumn)dataGridView1.Columns["TipKorisnika"]).ValueMember = "idTip";            

            dataGridView1.Columns["ImePrezimeZaStampu"].DataPropertyName = "ImePrezimeZaStampu";
            dataGridView1.Columns["BrojLicneKarte"].DataPropertyName     = "BrojLicneKarte";
            dataGridView1.Columns["JMBG"].DataPropertyName = "JMBG";
            base.UcitajPodesavanja();
        }

        /// <summary>
        /// Only root or privileged users write changes, and Select("Ime &lt;&gt; 'root'") leaves
        /// the root row out. Update accepts the rows it sends, so RejectChanges afterwards reverts
        /// only unsent edits, such as those on the root row. An Update exception reaches the
        /// caller.
        /// </summary>
        public override void SnimiPodesavanja()
        {
            if (Korisnik.Equals("root", StringComparison.Ordinal) || trenutniKorisnikJePrivilegovan)
            {
                AdapterTabeleKorisnika.UpdateCommand.Connection.ConnectionString = ConnectionString;
                AdapterTabeleKorisnika.SelectCommand.Connection.ConnectionString = ConnectionString;
                AdapterTabeleKorisnika.Update(TabelaKorisnika.Select("Ime <> 'root'"));
                TabelaKorisnika.RejectChanges();
            }

        }
        /// <summary>
        /// EndEdit commits the cell being edited, so GetChanges counts it; null means no row is
        /// added, modified or deleted.
        /// </summary>
        public bool TrebaSnimitiPodesavanja()
        {
            dataGridView1.EndEdit();
            return TabelaKorisnika.GetChanges() != null;
        }

        /// <summary>
        /// Reverts every row to its last accepted values.
        /// </summary>
        public void PonistiPodesavanja()
        {
            TabelaKorisnika.RejectChanges();
        }

        private void buttonSnimi_Click(object sender, EventArgs e)
        {
            SnimiPodesavanja();
        }
        /// <summary>
        /// Header cells (negative index) and a grid with no current row are ignored.
        /// </summary>
        private void dataGridView1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridView dgw = (DataGridView)sender;

            if (e.ColumnIndex < 0 || e.RowIndex < 0 || (dgw.CurrentRow == null))
            {
                return;
            }

            // Cancels only root editing the type of the root row; root editing another row's type
            // proceeds.
            e.Cancel = Korisnik.Equals("root") && (dgw["Operater", e.RowIndex].Value.ToString().Equals("root")) && dgw.Columns[e.ColumnIndex].Name.Equals("TipKorisnika");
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
        /// Layout generated by the designer. buttonSnimi starts hidden, and the grid forbids adding
        /// or deleting rows directly.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.dataGridView1 = new DataGridView();
            this.Operater = new DataGridViewTextBoxColumn();
            this.Sifra = new DataGridViewTextBoxColumn();
            this.TipKorisnika = new DataGridViewComboBoxColumn();
            this.ImePrezimeZaStampu = new DataGridViewTextBoxColumn();
            this.BrojLicneKarte = new DataGridViewTextBoxColumn();
            this.JMBG = new DataGridViewTextBoxColumn();
            this.label14 = new Label();
            this.label15 = new Label();
            this.groupBox1 = new GroupBox();
            this.groupBoxTipKorisnika = new GroupBox();
            this.comboBoxTipKorisnika = new ComboBox();
            this.SifraTextBox = new TextBox();
            this.OperaterTextBox = new TextBox();
            this.button1 = new Button();
            this.OperateriGroupBox = new GroupBox();
            this.buttonSnimi = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBoxTipKorisnika.SuspendLayout();
            this.OperateriGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = Color.WhiteSmoke;
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.Operater,
            this.Sifra,
            this.TipKorisnika,
            this.ImePrezimeZaStampu,
            this.BrojLicneKarte,
            this.JMBG});
            this.dataGridView1.Location = new Point(3, 16);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new Size(323, 180);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dataGridView1_CellBeginEdit);
            this.dataGridView1.KeyDown += new KeyEventHandler(this.dataGridView1_KeyDown);
            // 
            // Operater
            // 
            this.Operater.HeaderText = "Operater";
            this.Operater.MaxInputLength = 16;
            this.Operater.Name = "Operater";
            this.Operater.ReadOnly = true;
            // 
            // Sifra
            // 
            this.Sifra.HeaderText = "Šifra";
            this.Sifra.MaxInputLength = 30;
            this.Sifra.Name = "Sifra";
            // 
            // TipKorisnika
            // 
            this.TipKorisnika.HeaderText = "Tip operatera";
            this.TipKorisnika.Name = "TipKorisnika";
            // 
            // ImePrezimeZaStampu
            // 
            this.ImePrezimeZaStampu.HeaderText = "Ime i prezime za štampu";
            this.ImePrezimeZaStampu.MaxInputLength = 50;
            this.ImePrezimeZaStampu.Name = "ImePrezimeZaStampu";
            this.ImePrezimeZaStampu.Width = 130;
            // 
            // BrojLicneKarte
            // 
            this.BrojLicneKarte.HeaderText = "Broj lične karte";
            this.BrojLicneKarte.MaxInputLength = 12;
            this.BrojLicneKarte.Name = "BrojLicneKarte";
            // 
            // JMBG
            // 
            this.JMBG.HeaderText = "JMBG";
            this.JMBG.MaxInputLength = 13;
            this.JMBG.Name = "JMBG";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new Font("Microsoft Sans Serif", 10.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new Point(20, 45);
            this.label14.Name = "label14";
            this.label14.Size = new Size(41, 17);
            this.label14.TabIndex = 16;
            this.label14.Text = "Š&ifra:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new Font("Microsoft Sans Serif", 10.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new Point(20, 19);
            this.label15.Name = "label15";
            this.label15.Size = new Size(69, 17);
            this.label15.TabIndex = 15;
            this.label15.Text = "&Operater:";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.groupBoxTipKorisnika);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.SifraTextBox);
            this.groupBox1.Controls.Add(this.OperaterTextBox);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Location = new Point(6, 202);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(317, 125);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "  Novi operater  ";
            // 
            // groupBoxTipKorisnika
            // 
            this.groupBoxTipKorisnika.Controls.Add(this.comboBoxTipKorisnika);
            this.groupBoxTipKorisnika.Location = new Point(6, 66);
            this.groupBoxTipKorisnika.Name = "groupBoxTipKorisnika";
            this.groupBoxTipKorisnika.Size = new Size(165, 48);
            this.groupBoxTipKorisnika.TabIndex = 18;
            this.groupBoxTipKorisnika.TabStop = false;
            this.groupBoxTipKorisnika.Text = "Tip operatera";
            // 
            // comboBoxTipKorisnika
            // 
            this.comboBoxTipKorisnika.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.comboBoxTipKorisnika.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxTipKorisnika.DropDownWidth = 188;
            this.comboBoxTipKorisnika.FormattingEnabled = true;
            this.comboBoxTipKorisnika.Location = new Point(6, 19);
            this.comboBoxTipKorisnika.Name = "comboBoxTipKorisnika";
            this.comboBoxTipKorisnika.Size = new Size(153, 21);
            this.comboBoxTipKorisnika.TabIndex = 18;
            // 
            // SifraTextBox
            // 
            this.SifraTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.SifraTextBox.Location = new Point(113, 45);
            this.SifraTextBox.MaxLength = 30;
            this.SifraTextBox.Name = "SifraTextBox";
            this.SifraTextBox.Size = new Size(198, 20);
            this.SifraTextBox.TabIndex = 14;
            this.SifraTextBox.UseSystemPasswordChar = true;
            // 
            // OperaterTextBox
            // 
            this.OperaterTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.OperaterTextBox.Location = new Point(113, 19);
            this.OperaterTextBox.MaxLength = 16;
            this.OperaterTextBox.Name = "OperaterTextBox";
            this.OperaterTextBox.Size = new Size(198, 20);
            this.OperaterTextBox.TabIndex = 13;
            // 
            // button1
            // 
            this.button1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.button1.Location = new Point(212, 71);
            this.button1.Name = "button1";
            this.button1.Size = new Size(99, 43);
            this.button1.TabIndex = 12;
            this.button1.Text = "K&reiraj novog operatera";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // OperateriGroupBox
            // 
            this.OperateriGroupBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.OperateriGroupBox.Controls.Add(this.buttonSnimi);
            this.OperateriGroupBox.Controls.Add(this.groupBox1);
            this.OperateriGroupBox.Controls.Add(this.dataGridView1);
            this.OperateriGroupBox.Location = new Point(3, 3);
            this.OperateriGroupBox.Name = "OperateriGroupBox";
            this.OperateriGroupBox.Size = new Size(329, 333);
            this.OperateriGroupBox.TabIndex = 26;
            this.OperateriGroupBox.TabStop = false;
            this.OperateriGroupBox.Text = "Operateri";
            // 
            // buttonSnimi
            // 
            this.buttonSnimi.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonSnimi.Location = new Point(215, 173);
            this.buttonSnimi.Name = "buttonSnimi";
            this.buttonSnimi.Size = new Size(108, 23);
            this.buttonSnimi.TabIndex = 19;
            this.buttonSnimi.Text = "&Sačuvaj izmene";
            this.buttonSnimi.UseVisualStyleBackColor = true;
            this.buttonSnimi.Visible = false;
            this.buttonSnimi.Click += new EventHandler(this.buttonSnimi_Click);
            // 
            // PodesavanjaOperateri
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.OperateriGroupBox);
            this.Name = "PodesavanjaOperateri";
            this.Size = new Size(337, 341);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxTipKorisnika.ResumeLayout(false);
            this.OperateriGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
