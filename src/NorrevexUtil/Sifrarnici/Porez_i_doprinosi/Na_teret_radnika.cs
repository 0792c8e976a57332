/*
 * A grid editor for contribution rows. On load the captions are set, the rows are filled into
 * dataSetCRStampe.doprinosi through doprinosiTableAdapter, and the grid is bound to them through
 * doprinosiBindingSource. Rows can't be added or deleted, and Naziv and "Na teret" are read-only,
 * so only the rate and the account columns change. Snimi (Ctrl+S) writes the changes back through
 * the same adapter, Osveži (F5) refills the table, and F1 opens the help page.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace RMPCSharpMySql.NorrevexUtil.Sifrarnici.Porez_i_doprinosi
{
    /// <summary>
    /// The firm's contributions on the worker's account (doprinosi): rate and payment accounts
    /// are edited in the grid and saved. Subclasses pick the rows (Puni_tabelu), the captions
    /// (Podesi_natpise) and the help page.
    /// </summary>
    public class Na_teret_radnika : Form
    {
        public Na_teret_radnika()
            : this(Program.ConnectionString, false)
        {
        }

        /// <summary>
        /// stampaDatumIVreme belongs to the list's print, which this screen does not offer.
        /// </summary>
        public Na_teret_radnika(string conn, bool stampaDatumIVreme)
        {
            InitializeComponent();
            // The adapter keeps this connection string for both the fill and the save, so it has
            // to be set here, before Load fills the table.
            doprinosiTableAdapter.Konekcija = conn;
        }

        protected virtual string Pomoc_na_internetu
        {
            get { return global::RMPCSharpMySql.NorrevexUtil.Pomoc_na_internetu.NorrevexUtil.Sifrarnici.Porez_i_doprinosi.Na_teret_radnika; }
        }

        public string Naslov_forme
        {
            get { return Text; }
            set { Text = value; }
        }

        public string Naslov_okvira
        {
            get { return groupBox1.Text; }
            set { groupBox1.Text = value; }
        }

        public string Naslov_menija
        {
            get { return meniSifrarnik.Text; }
            set { meniSifrarnik.Text = value; }
        }

        /// <summary>
        /// This runs on every load and refresh. Because the adapter has ClearBeforeFill set, each
        /// fill replaces the table's rows, so unsaved edits are lost on F5.
        /// </summary>
        protected virtual void Puni_tabelu()
        {
            doprinosiTableAdapter.Fill_Na_teret_radnika(dataSetCRStampe.doprinosi);
        }

        protected virtual void Podesi_natpise()
        {
            Naslov_forme = "Doprinosi na teret radnika";
            Naslov_okvira = "Doprinosi";
            Naslov_menija = "&Doprinosi";
        }

        private void Na_teret_radnika_Load(object sender, EventArgs e)
        {
            Podesi_natpise();
            Osvezi();
        }

        private void Osvezi()
        {
            Puni_tabelu();
            // The grid is bound once the first fill has given the table its columns (Mono does
            // not bind the grid's columns to ones added later).
            if (dataGridView1.DataSource == null)
                dataGridView1.DataSource = doprinosiBindingSource;
        }

        private void meniSnimi_Click(object sender, EventArgs e)
        {
            try
            {
                // Validate pushes the cell being edited into its row, and EndEdit commits the
                // row's pending edit. Without them the last typed value would not reach the table,
                // and Update would not write it.
                Validate();
                doprinosiBindingSource.EndEdit();
                doprinosiTableAdapter.Update(dataSetCRStampe.doprinosi);
            }
            catch (Exception ex)
            {
                // The error is logged and shown, but nothing is refilled, so the edits stay in the
                // grid.
                ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                MessageBox.Show(ex.Message, "Greška pri snimanju", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void meniOsvezi_Click(object sender, EventArgs e)
        {
            Osvezi();
        }

        private void meniZatvori_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void meniPomocNaInternetu_Click(object sender, EventArgs e)
        {
            global::RMPCSharpMySql.Program.PozoviWebStranicu(Pomoc_na_internetu);
        }

        private IContainer components = null;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem meniSifrarnik;
        private ToolStripMenuItem meniSnimi;
        private ToolStripMenuItem meniOsvezi;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem meniZatvori;
        private ToolStripMenuItem meniPomoc;
        private ToolStripMenuItem meniPomocNaInternetu;
        private GroupBox groupBox1;
        /// <summary>
        /// This field is protected, like the data set and the adapter, so a subclass can reach the
        /// grid and the data it shows.
        /// </summary>
        protected DataGridView dataGridView1;
        private DataGridViewTextBoxColumn Naziv;
        private DataGridViewTextBoxColumn Na_teret;
        private DataGridViewTextBoxColumn Procenat;
        private DataGridViewTextBoxColumn Tekuci_racun;
        private DataGridViewTextBoxColumn Tekuci_racun_bolovanje;
        private DataGridViewTextBoxColumn Tekuci_racun_porodiljsko;
        private DataGridViewTextBoxColumn Sifra_republike;
        private BindingSource doprinosiBindingSource;
        protected RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampe dataSetCRStampe;
        protected RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.doprinosiTableAdapter doprinosiTableAdapter;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid's DataSource is left unset here and is bound in Osvezi. Its columns are made by
        /// hand with AutoGenerateColumns off and take their values by DataPropertyName, which must
        /// match the doprinosi table's column names, spaces included.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            menuStrip1 = new MenuStrip();
            meniSifrarnik = new ToolStripMenuItem();
            meniSnimi = new ToolStripMenuItem();
            meniOsvezi = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            meniZatvori = new ToolStripMenuItem();
            meniPomoc = new ToolStripMenuItem();
            meniPomocNaInternetu = new ToolStripMenuItem();
            groupBox1 = new GroupBox();
            dataGridView1 = new DataGridView();
            Naziv = new DataGridViewTextBoxColumn();
            Na_teret = new DataGridViewTextBoxColumn();
            Procenat = new DataGridViewTextBoxColumn();
            Tekuci_racun = new DataGridViewTextBoxColumn();
            Tekuci_racun_bolovanje = new DataGridViewTextBoxColumn();
            Tekuci_racun_porodiljsko = new DataGridViewTextBoxColumn();
            Sifra_republike = new DataGridViewTextBoxColumn();
            doprinosiBindingSource = new BindingSource(components);
            dataSetCRStampe = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampe();
            doprinosiTableAdapter = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.doprinosiTableAdapter();
            menuStrip1.SuspendLayout();
            groupBox1.SuspendLayout();
            ((ISupportInitialize)dataGridView1).BeginInit();
            ((ISupportInitialize)doprinosiBindingSource).BeginInit();
            SuspendLayout();

            // menuStrip1
            menuStrip1.Items.AddRange(new ToolStripItem[] { meniSifrarnik, meniPomoc });
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new Size(704, 24);
            menuStrip1.TabIndex = 0;

            // meniSifrarnik
            meniSifrarnik.DropDownItems.AddRange(new ToolStripItem[] { meniSnimi, meniOsvezi, toolStripSeparator1, meniZatvori });
            meniSifrarnik.Name = "meniSifrarnik";
            meniSifrarnik.Text = "&Doprinosi";

            // meniSnimi
            meniSnimi.Name = "meniSnimi";
            meniSnimi.ShortcutKeys = Keys.Control | Keys.S;
            meniSnimi.Text = "&Snimi";
            meniSnimi.Click += new EventHandler(meniSnimi_Click);

            // meniOsvezi
            meniOsvezi.Name = "meniOsvezi";
            meniOsvezi.ShortcutKeys = Keys.F5;
            meniOsvezi.Text = "&Osveži";
            meniOsvezi.Click += new EventHandler(meniOsvezi_Click);

            // toolStripSeparator1
            toolStripSeparator1.Name = "toolStripSeparator1";

            // meniZatvori
            meniZatvori.Name = "meniZatvori";
            meniZatvori.Text = "&Zatvori";
            meniZatvori.Click += new EventHandler(meniZatvori_Click);

            // meniPomoc
            meniPomoc.DropDownItems.AddRange(new ToolStripItem[] { meniPomocNaInternetu });
            meniPomoc.Name = "meniPomoc";
            meniPomoc.Text = "&Pomoć";

            // meniPomocNaInternetu
            meniPomocNaInternetu.Name = "meniPomocNaInternetu";
            meniPomocNaInternetu.ShortcutKeys = Keys.F1;
            meniPomocNaInternetu.Text = "Pomoć na &internetu";
            meniPomocNaInternetu.Click += new EventHandler(meniPomocNaInternetu_Click);

            // groupBox1
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(dataGridView1);
            groupBox1.Location = new Point(12, 27);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(680, 323);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            groupBox1.Text = "Doprinosi";

            // dataGridView1
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { Naziv, Na_teret, Procenat, Tekuci_racun, Tekuci_racun_bolovanje, Tekuci_racun_porodiljsko, Sifra_republike });
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.Name = "dataGridView1";
            dataGridView1.TabIndex = 0;

            // Naziv
            Naziv.DataPropertyName = "Naziv";
            Naziv.HeaderText = "Naziv";
            Naziv.Name = "Naziv";
            Naziv.ReadOnly = true;
            Naziv.Width = 200;

            // Na_teret
            Na_teret.DataPropertyName = "Na teret";
            Na_teret.HeaderText = "Na teret";
            Na_teret.Name = "Na_teret";
            Na_teret.ReadOnly = true;
            Na_teret.Width = 150;

            // Procenat
            Procenat.DataPropertyName = "Procenat";
            Procenat.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Procenat.HeaderText = "Procenat";
            Procenat.Name = "Procenat";
            Procenat.Width = 70;

            // Tekuci_racun
            Tekuci_racun.DataPropertyName = "Tekuci racun";
            Tekuci_racun.HeaderText = "Tekući račun";
            Tekuci_racun.Name = "Tekuci_racun";
            Tekuci_racun.Width = 130;

            // Tekuci_racun_bolovanje
            Tekuci_racun_bolovanje.DataPropertyName = "Tekuci racun bolovanje preko 30 dana";
            Tekuci_racun_bolovanje.HeaderText = "Račun za bolovanje preko 30 dana";
            Tekuci_racun_bolovanje.Name = "Tekuci_racun_bolovanje";
            Tekuci_racun_bolovanje.Width = 130;

            // Tekuci_racun_porodiljsko
            Tekuci_racun_porodiljsko.DataPropertyName = "Tekuci racun porodiljsko bolovanje";
            Tekuci_racun_porodiljsko.HeaderText = "Račun za porodiljsko bolovanje";
            Tekuci_racun_porodiljsko.Name = "Tekuci_racun_porodiljsko";
            Tekuci_racun_porodiljsko.Width = 130;

            // Sifra_republike
            Sifra_republike.DataPropertyName = "Sifra_republike";
            Sifra_republike.HeaderText = "Šifra republike";
            Sifra_republike.Name = "Sifra_republike";
            Sifra_republike.Width = 70;

            // doprinosiBindingSource
            doprinosiBindingSource.AllowNew = false;
            doprinosiBindingSource.DataMember = "doprinosi";
            doprinosiBindingSource.DataSource = dataSetCRStampe;

            // dataSetCRStampe
            dataSetCRStampe.DataSetName = "DataSetCRStampe";

            // doprinosiTableAdapter
            doprinosiTableAdapter.ClearBeforeFill = true;

            // Na_teret_radnika
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(704, 362);
            Controls.Add(groupBox1);
            Controls.Add(menuStrip1);
            MainMenuStrip = menuStrip1;
            MinimumSize = new Size(400, 250);
            Name = "Na_teret_radnika";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Doprinosi na teret radnika";
            Load += new EventHandler(Na_teret_radnika_Load);
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            groupBox1.ResumeLayout(false);
            ((ISupportInitialize)dataGridView1).EndInit();
            ((ISupportInitialize)doprinosiBindingSource).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
