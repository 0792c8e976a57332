using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql.NorrevexUtil.Sifrarnici
{
    /// <summary>
    /// The goods of a warehouse to pick one from: the chosen row is the grid's current row when
    /// the dialog closes with OK (double click, Enter or the OK button).
    /// </summary>
    public class Roba : Form
    {
        private System.ComponentModel.IContainer components = null;
        public DataGridView dataGridView1;
        private Button buttonOK;
        private Button buttonOdustani;
        private ToolStrip toolStrip1;
        public ToolStripTextBox toolStripTextBox1;
        private readonly DataTable TabelaRobe = new DataTable("Roba");

        public Roba(string connectionString, uint magacin, bool stampatiDatumStampeFuter)
        {
            InitializeComponent();
            // The VAT rate shows as its percent ("20%").
            MySqlDataAdapter adapter = new MySqlDataAdapter(@"SELECT idRoba, SifraRobe, NazivRobe, idJedinicaMere, CONCAT(p.Procenat, '%') AS PDV, MaloprodajnaCena, idTipRobe AS TipRobe
FROM roba JOIN pdv p USING(idPDV) WHERE Magacin = @Magacin ORDER BY NazivRobe", connectionString);
            adapter.SelectCommand.Parameters.AddWithValue("@Magacin", magacin);
            adapter.Fill(TabelaRobe);
            dataGridView1.DataSource = TabelaRobe;
        }

        /// <summary>
        /// The column that the text typed in toolStripTextBox1 is searched in (NazivRobe unless
        /// set).
        /// </summary>
        public string UslovPretrage { get; set; } = "NazivRobe";

        /// <summary>
        /// The name the caller proposes: the search starts with it when nothing else is typed.
        /// </summary>
        public string PredlogImenaRobe { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (toolStripTextBox1.Text.Length == 0 && !string.IsNullOrEmpty(PredlogImenaRobe))
                toolStripTextBox1.Text = PredlogImenaRobe;
        }

        /// <summary>
        /// Shows the goods whose search column holds the typed text.
        /// </summary>
        private void toolStripTextBox1_TextChanged(object sender, EventArgs e)
        {
            TabelaRobe.DefaultView.RowFilter = toolStripTextBox1.Text.Length == 0 ? string.Empty
                : string.Format("CONVERT([{0}], 'System.String') LIKE '%{1}%'", UslovPretrage, toolStripTextBox1.Text.Replace("'", "''"));
        }

        /// <summary>
        /// Hides the goods code column (when goods are coded by their id).
        /// </summary>
        public void SakrijKolonuSifraRobe(bool sakrij)
        {
            dataGridView1.Columns["SifraRobe"].Visible = !sakrij;
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                DialogResult = DialogResult.OK;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private static DataGridViewTextBoxColumn Kolona(string ime, string naslov, int sirina, bool vidljiva)
        {
            DataGridViewTextBoxColumn kolona = new DataGridViewTextBoxColumn();
            kolona.Name = kolona.DataPropertyName = ime;
            kolona.HeaderText = naslov;
            kolona.Width = sirina;
            kolona.Visible = vidljiva;
            return kolona;
        }

        private void InitializeComponent()
        {
            this.dataGridView1 = new DataGridView();
            this.buttonOK = new Button();
            this.buttonOdustani = new Button();
            this.toolStrip1 = new ToolStrip();
            this.toolStripTextBox1 = new ToolStripTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                Kolona("idRoba", "Šifra", 60, true), Kolona("SifraRobe", "Šifra robe", 110, true), Kolona("NazivRobe", "Naziv", 260, true),
                Kolona("MaloprodajnaCena", "Maloprodajna cena", 90, true), Kolona("idJedinicaMere", "idJedinicaMere", 10, false),
                Kolona("idPDV", "PDV", 60, true), Kolona("TipRobe", "TipRobe", 10, false) });
            this.dataGridView1.Columns["idPDV"].DataPropertyName = "PDV";
            this.dataGridView1.Location = new Point(12, 30);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(560, 282);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.Add(new ToolStripLabel("Traži:"));
            this.toolStrip1.Items.Add(this.toolStripTextBox1);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStripTextBox1.Name = "toolStripTextBox1";
            this.toolStripTextBox1.Size = new Size(250, 23);
            this.toolStripTextBox1.TextChanged += new EventHandler(this.toolStripTextBox1_TextChanged);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(416, 322);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "&U redu";
            // 
            // buttonOdustani
            // 
            this.buttonOdustani.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOdustani.DialogResult = DialogResult.Cancel;
            this.buttonOdustani.Location = new Point(497, 322);
            this.buttonOdustani.Name = "buttonOdustani";
            this.buttonOdustani.Size = new Size(75, 23);
            this.buttonOdustani.TabIndex = 2;
            this.buttonOdustani.Text = "&Odustani";
            // 
            // Roba
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonOdustani;
            this.ClientSize = new Size(584, 357);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonOdustani);
            this.Controls.Add(this.toolStrip1);
            this.MinimizeBox = false;
            this.Name = "Roba";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Roba";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
