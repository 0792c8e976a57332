/*
 * Loads the account list on a BackgroundWorker, binds it to the grid and writes description edits
 * back. Load restores the window position, then Ucitaj hands the current query to the worker,
 * which fills a fresh table. The completed handler binds that table and selects the account set by
 * PretraziPoAutomatski. Snimi commits pending grid edits before the adapter sends changed rows,
 * and closing the form saves its position.
 */
using MySql.Data.MySqlClient;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace RMPCSharpMySql
{
    /// <summary>
    /// The firm's chart of accounts: the list is loaded in the background from
    /// komandaZaPunjenjeTabeleKontnogPlana, edited in the grid and saved through
    /// AdapterTabeleKontnogPlana. Subclasses change the query, the update command and the grid
    /// after the base constructor; the window is remembered under the two names.
    /// </summary>
    public class SifrarniciKontoPlan : Form
    {
        protected string nazivProzoraZaPamcenjePodesavanjaURegistry1 = "SifrarniciKontoPlan";
        protected string nazivProzoraZaPamcenjePodesavanjaURegistry2 = "SifrarniciKontoPlan";
        /// <summary>
        /// Run by the worker as the select command. The grid binds only Konto and Opis by name, so
        /// a replacement query has to return columns with those names.
        /// </summary>
        protected string komandaZaPunjenjeTabeleKontnogPlana = "SELECT Konto, Opis FROM KontniPlan ORDER BY Konto";
        /// <summary>
        /// One connection serves both the select and the update command. The adapter opens and
        /// closes it itself for Fill and Update when it is closed.
        /// </summary>
        protected MySqlConnection conn;
        protected MySqlDataAdapter AdapterTabeleKontnogPlana;
        protected DataTable tabelaKontnogPlana;
        private PozicioniranjeProzora pozicija;

        public SifrarniciKontoPlan()
        {
            InitializeComponent();
            conn = new MySqlConnection(Program.ConnectionString);
            AdapterTabeleKontnogPlana = new MySqlDataAdapter();
            MySqlCommand izmena = new MySqlCommand("UPDATE KontniPlan SET Opis=?Opis WHERE Konto=?Konto", conn);
            izmena.Parameters.Add(new MySqlParameter("?Opis", MySqlDbType.String, 200, "Opis"));
            // Original version: the WHERE clause uses Konto as it was loaded, so the stored row is
            // found. Only Opis is written.
            izmena.Parameters.Add(new MySqlParameter("?Konto", MySqlDbType.String, 12, "Konto")).SourceVersion = DataRowVersion.Original;
            AdapterTabeleKontnogPlana.UpdateCommand = izmena;
        }

        private void SifrarniciKontoPlan_Load(object sender, EventArgs e)
        {
            // The names are read here: subclasses set them after this constructor has run.
            pozicija = new PozicioniranjeProzora(nazivProzoraZaPamcenjePodesavanjaURegistry1, nazivProzoraZaPamcenjePodesavanjaURegistry2);
            pozicija.ProcitajStanjeProzora(this);
            Ucitaj();
        }

        protected void Ucitaj()
        {
            // A call made while a load is running is ignored. Snimi stays disabled until a load
            // succeeds, and it remains off after a failed load.
            if (backgroundWorker1.IsBusy)
                return;
            Cursor = Cursors.WaitCursor;
            buttonSnimi.Enabled = false;
            backgroundWorker1.RunWorkerAsync(komandaZaPunjenjeTabeleKontnogPlana);
        }

        /// <summary>
        /// Runs on the worker thread and touches no control. An exception thrown here arrives as
        /// e.Error in the completed handler.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            DataTable tabela = new DataTable("KontniPlan");
            AdapterTabeleKontnogPlana.SelectCommand = new MySqlCommand((string)e.Argument, conn);
            AdapterTabeleKontnogPlana.Fill(tabela);
            e.Result = tabela;
        }

        /// <summary>
        /// Binds the loaded table to the grid.
        /// </summary>
        protected virtual void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Cursor = Cursors.Default;
            if (e.Error != null)
            {
                ErrorLogger.WriteToLog(e.Error, NorrevexUtil.Program.ImeRadnogPrograma);
                MessageBox.Show(e.Error.Message, "Greška pri učitavanju kontnog plana", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The new table replaces the old one, so edits that were not saved are dropped.
            tabelaKontnogPlana = (DataTable)e.Result;
            dataGridViewKontniPlan.DataSource = tabelaKontnogPlana;
            buttonSnimi.Enabled = true;
            if (!string.IsNullOrEmpty(trazeno))
            {
                foreach (DataGridViewRow red in dataGridViewKontniPlan.Rows)
                {
                    // Prefix match in grid order, which follows the query's ORDER BY. For example,
                    // with trazeno "20" and rows 2010 and 2020, row 2010 is chosen.
                    if (red.Cells["Konto"].Value.ToString().StartsWith(trazeno))
                    {
                        dataGridViewKontniPlan.CurrentCell = red.Cells["Konto"];
                        break;
                    }
                }
            }
        }

        private string trazeno;

        /// <summary>
        /// Once the list is loaded, puts the cursor on the first account that starts with tekst.
        /// </summary>
        public void PretraziPoAutomatski(string tekst)
        {
            // Only stores the text. It takes effect when a load completes, so it must be called
            // before that load finishes, for example before the form is shown.
            trazeno = tekst;
        }

        /// <summary>
        /// Shown as a dialog, the list is a choice: a double click or Enter on an account returns
        /// it with OK.
        /// </summary>
        private void dataGridViewKontniPlan_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row. Setting DialogResult closes a modal form; a modeless
            // form does nothing.
            if (Modal && e.RowIndex >= 0)
                DialogResult = DialogResult.OK;
        }

        private void dataGridViewKontniPlan_KeyDown(object sender, KeyEventArgs e)
        {
            if (Modal && e.KeyCode == Keys.Enter && dataGridViewKontniPlan.CurrentRow != null)
            {
                e.Handled = true;
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Writes the edited rows; returns the number of rows written.
        /// </summary>
        protected int Snimi()
        {
            if (tabelaKontnogPlana == null)
                return 0;
            // Commits the cell being edited and then the current row's edit, so the last change is
            // in the table before Update reads it.
            dataGridViewKontniPlan.EndEdit();
            BindingContext[tabelaKontnogPlana].EndCurrentEdit();
            // Sends only rows changed since loading and returns their count; exceptions reach the
            // caller.
            return AdapterTabeleKontnogPlana.Update(tabelaKontnogPlana);
        }

        private void buttonSnimi_Click(object sender, EventArgs e)
        {
            try
            {
                Snimi();
            }
            catch (Exception ex)
            {
                ErrorLogger.WriteToLog(ex, NorrevexUtil.Program.ImeRadnogPrograma);
                MessageBox.Show(ex.Message, "Greška pri snimanju kontnog plana", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonZatvori_Click(object sender, EventArgs e)
        {
            // Zatvori is also the CancelButton and has DialogResult Cancel, so Esc or a click
            // closes a dialog with Cancel. Closing runs FormClosing, which saves the position.
            Close();
        }

        private void SifrarniciKontoPlan_FormClosing(object sender, FormClosingEventArgs e)
        {
            // pozicija is null if the form closes before Load has run.
            if (pozicija != null)
                pozicija.SnimiStanjeProzora(this);
        }

        private IContainer components = null;
        private BackgroundWorker backgroundWorker1;
        protected internal DataGridView dataGridViewKontniPlan;
        private DataGridViewTextBoxColumn Konto;
        private DataGridViewTextBoxColumn Naziv;
        /// <summary>
        /// Racun and DoznakaRacun are hidden and have no DataPropertyName, so they stay empty
        /// unless a subclass binds them.
        /// </summary>
        private DataGridViewTextBoxColumn Racun;
        private DataGridViewTextBoxColumn DoznakaRacun;
        private Button buttonSnimi;
        private Button buttonZatvori;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid allows no adding or deleting of rows and generates no columns itself. Konto is
        /// read-only, and Naziv shows Opis.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            backgroundWorker1 = new BackgroundWorker();
            dataGridViewKontniPlan = new DataGridView();
            Konto = new DataGridViewTextBoxColumn();
            Naziv = new DataGridViewTextBoxColumn();
            Racun = new DataGridViewTextBoxColumn();
            DoznakaRacun = new DataGridViewTextBoxColumn();
            buttonSnimi = new Button();
            buttonZatvori = new Button();
            ((ISupportInitialize)dataGridViewKontniPlan).BeginInit();
            SuspendLayout();

            // backgroundWorker1
            backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);

            // dataGridViewKontniPlan
            dataGridViewKontniPlan.AllowUserToAddRows = false;
            dataGridViewKontniPlan.AllowUserToDeleteRows = false;
            dataGridViewKontniPlan.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridViewKontniPlan.AutoGenerateColumns = false;
            dataGridViewKontniPlan.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewKontniPlan.Columns.AddRange(new DataGridViewColumn[] { Konto, Naziv, Racun, DoznakaRacun });
            dataGridViewKontniPlan.Location = new Point(12, 12);
            dataGridViewKontniPlan.Name = "dataGridViewKontniPlan";
            dataGridViewKontniPlan.Size = new Size(600, 380);
            dataGridViewKontniPlan.TabIndex = 0;
            dataGridViewKontniPlan.CellDoubleClick += new DataGridViewCellEventHandler(dataGridViewKontniPlan_CellDoubleClick);
            dataGridViewKontniPlan.KeyDown += new KeyEventHandler(dataGridViewKontniPlan_KeyDown);

            // Konto
            Konto.DataPropertyName = "Konto";
            Konto.HeaderText = "Konto";
            Konto.Name = "Konto";
            Konto.ReadOnly = true;
            Konto.Width = 80;

            // Naziv
            Naziv.DataPropertyName = "Opis";
            Naziv.HeaderText = "Naziv";
            Naziv.Name = "Naziv";
            Naziv.Width = 250;

            // Racun
            Racun.HeaderText = "Račun";
            Racun.Name = "Racun";
            Racun.Visible = false;
            Racun.Width = 130;

            // DoznakaRacun
            DoznakaRacun.HeaderText = "Doznaka računa";
            DoznakaRacun.Name = "DoznakaRacun";
            DoznakaRacun.Visible = false;

            // buttonSnimi
            buttonSnimi.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonSnimi.Location = new Point(456, 401);
            buttonSnimi.Name = "buttonSnimi";
            buttonSnimi.Size = new Size(75, 23);
            buttonSnimi.TabIndex = 1;
            buttonSnimi.Text = "Snimi";
            buttonSnimi.UseVisualStyleBackColor = true;
            buttonSnimi.Click += new EventHandler(buttonSnimi_Click);

            // buttonZatvori
            buttonZatvori.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonZatvori.DialogResult = DialogResult.Cancel;
            buttonZatvori.Location = new Point(537, 401);
            buttonZatvori.Name = "buttonZatvori";
            buttonZatvori.Size = new Size(75, 23);
            buttonZatvori.TabIndex = 2;
            buttonZatvori.Text = "Zatvori";
            buttonZatvori.UseVisualStyleBackColor = true;
            buttonZatvori.Click += new EventHandler(buttonZatvori_Click);

            // SifrarniciKontoPlan
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonZatvori;
            ClientSize = new Size(624, 436);
            Controls.Add(dataGridViewKontniPlan);
            Controls.Add(buttonSnimi);
            Controls.Add(buttonZatvori);
            MinimumSize = new Size(640, 475);
            Name = "SifrarniciKontoPlan";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Kontni plan";
            Load += new EventHandler(SifrarniciKontoPlan_Load);
            FormClosing += new FormClosingEventHandler(SifrarniciKontoPlan_FormClosing);
            ((ISupportInitialize)dataGridViewKontniPlan).EndInit();
            ResumeLayout(false);
        }
    }
}
