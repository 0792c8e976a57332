/*
 * Base dialog that loads the rows of a query into an editable grid and, when U redu is pressed,
 * writes all changes back through a command builder. Subclasses give only a title and a query. The
 * dialog closes with OK only after the save succeeds; Odustani closes it without saving anything.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql.NorrevexUtil.Sifrarnici
{
    /// <summary>
    /// A code list: the rows of one table in a grid, where they are added, changed and deleted;
    /// "U redu" saves them.
    /// </summary>
    public class Sifrarnik : Form
    {
        private System.ComponentModel.IContainer components = null;
        public DataGridView dataGridView1;
        private Button buttonOK;
        private Button buttonOdustani;
        protected readonly DataTable Tabela = new DataTable();
        private readonly MySqlDataAdapter adapter;

        /// <summary>
        /// The parameters go only to the SELECT; the builder derives the INSERT, UPDATE and DELETE
        /// commands from upit itself.
        /// </summary>
        protected Sifrarnik(string connectionString, string naslov, string upit, params MySqlParameter[] parametri)
        {
            InitializeComponent();
            Text = naslov;
            adapter = new MySqlDataAdapter(upit, connectionString);
            adapter.SelectCommand.Parameters.AddRange(parametri);
            new MySqlCommandBuilder(adapter);
            adapter.Fill(Tabela);
            dataGridView1.DataSource = Tabela;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            dataGridView1.EndEdit();
            // Commits the current row through the form's currency manager for Tabela, the one the
            // grid uses, so a row still being edited is also written.
            BindingContext[Tabela].EndCurrentEdit();
            try
            {
                adapter.Update(Tabela);
            }
            catch (MySqlException ex)
            {
                MessageBox.Show("Promene nisu snimljene: " + ex.Message, Text);
                return;
            }
            // The OK button has no DialogResult of its own, so the dialog closes only here, after
            // a successful save.
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dataGridView1 = new DataGridView();
            this.buttonOK = new Button();
            this.buttonOdustani = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView1.Location = new Point(12, 12);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new Size(560, 380);
            this.dataGridView1.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.Location = new Point(396, 402);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(85, 25);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "U redu";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonOdustani
            // 
            this.buttonOdustani.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOdustani.DialogResult = DialogResult.Cancel;
            this.buttonOdustani.Location = new Point(487, 402);
            this.buttonOdustani.Name = "buttonOdustani";
            this.buttonOdustani.Size = new Size(85, 25);
            this.buttonOdustani.TabIndex = 2;
            this.buttonOdustani.Text = "Odustani";
            // 
            // Sifrarnik
            // 
            this.CancelButton = this.buttonOdustani;
            this.ClientSize = new Size(584, 437);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonOdustani);
            this.Name = "Sifrarnik";
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }

    public class JediniceMere : Sifrarnik
    {
        /// <summary>
        /// Passes no parameters, so the whole table is loaded.
        /// </summary>
        public JediniceMere(string connectionString, bool stampatiDatumStampeFuter) : base(connectionString, "Jedinice mere", "SELECT * FROM jedinicamere") { }
    }

    public class PDV : Sifrarnik
    {
        public PDV(string connectionString, bool stampatiDatumStampeFuter) : base(connectionString, "Poreske stope", "SELECT * FROM pdv") { }
    }
}

namespace RMPCSharpMySql
{
    public class SifrarnikTipoviRobe : NorrevexUtil.Sifrarnici.Sifrarnik
    {
        public SifrarnikTipoviRobe(string connectionString, bool stampatiDatumStampeFuter) : base(connectionString, "Tipovi robe", "SELECT * FROM TipRobe") { }
    }
}
