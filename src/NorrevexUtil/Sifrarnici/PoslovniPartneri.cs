/*
 * Loads the partners flagged for display into an editable grid, narrows the grid by a text search,
 * and writes back what was edited when the dialog closes with OK. The constructor fills the table
 * through the adapter, and the close handler later pushes that same table back through the same
 * adapter. The grid reads the table through the binding source, whose Filter the search box sets.
 * Double clicking a row or pressing OK closes the dialog, and the save runs in OnFormClosing. The
 * miniMAX import is separate: it opens its own connection and uses neither the grid nor the
 * adapter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql.NorrevexUtil.Sifrarnici
{
    /// <summary>
    /// The firm's business partners (PoslovniPartner): a dialog to pick one, where partners may
    /// also be added and edited (stored when it closes with OK), and the miniMAX import.
    /// </summary>
    public class PoslovniPartneri : Form
    {
        private System.ComponentModel.IContainer components = null;
        public DataGridView dataGridView1;
        public BindingSource PovezivanjeTabelePoslovnihPartnera;
        private ToolStrip toolStrip1;
        private ToolStripTextBox toolStripTextBoxTrazi;
        private Button buttonOK;
        private Button buttonOdustani;
        private MySqlDataAdapter AdapterPoslovnihPartnera;
        private readonly DataTable TabelaPoslovnihPartnera = new DataTable("PoslovniPartner");

        public PoslovniPartneri()
        {
        }

        public PoslovniPartneri(string connectionString, bool stampatiDatumStampeFuter)
        {
            InitializeComponent();
            AdapterPoslovnihPartnera = new MySqlDataAdapter("SELECT idPoslovniPartner, Naziv, PIB_JMBG, MaticniBroj, Adresa, Sediste, Telefon FROM poslovnipartner WHERE Prikazi = 1 ORDER BY Naziv", connectionString);
            // The builder attaches itself to the adapter and derives from this SELECT the INSERT,
            // UPDATE and DELETE commands that Update uses at close, so it needs no variable.
            new MySqlCommandBuilder(AdapterPoslovnihPartnera);
            AdapterPoslovnihPartnera.Fill(TabelaPoslovnihPartnera);
            PovezivanjeTabelePoslovnihPartnera.DataSource = TabelaPoslovnihPartnera;
            dataGridView1.DataSource = PovezivanjeTabelePoslovnihPartnera;
        }

        /// <summary>
        /// The column that Trazi is searched in.
        /// </summary>
        public string PretragaPo { get; set; } = "Naziv";

        /// <summary>
        /// The text searched for: the list shows the partners whose PretragaPo holds it.
        /// </summary>
        public string Trazi
        {
            get { return toolStripTextBoxTrazi.Text; }
            set { toolStripTextBoxTrazi.Text = value; }
        }

        private void toolStripTextBoxTrazi_TextChanged(object sender, EventArgs e)
        {
            // An empty search clears the filter. Otherwise the column is converted to text so
            // numeric columns can be matched too, and quotes are doubled: typing O'Neil gives LIKE
            // '%O''Neil%'.
            PovezivanjeTabelePoslovnihPartnera.Filter = Trazi.Length == 0 ? null
                : string.Format("CONVERT([{0}], 'System.String') LIKE '%{1}%'", PretragaPo, Trazi.Replace("'", "''"));
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row -1 is the header, and the new row is the empty row at the bottom for adding, so
            // neither is a partner. Setting DialogResult closes the modal dialog, which runs the
            // save in OnFormClosing.
            if (e.RowIndex >= 0 && !dataGridView1.Rows[e.RowIndex].IsNewRow)
            {
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// On OK the partners added or edited here are stored; a failure keeps the dialog open.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The base call comes first so FormClosing handlers can cancel the close. Nothing is
            // saved on Cancel, or when a handler has already cancelled.
            base.OnFormClosing(e);
            if (DialogResult != DialogResult.OK || e.Cancel)
                return;
            try
            {
                // The cell being edited and then the current row are committed before Update;
                // otherwise the last typed value would be left out of the save.
                dataGridView1.EndEdit();
                PovezivanjeTabelePoslovnihPartnera.EndEdit();
                AdapterPoslovnihPartnera.Update(TabelaPoslovnihPartnera);
            }
            catch (Exception ex)
            {
                ErrorLogger.WriteToLog(ex, RMPCSharpMySql.Program.ImeRadnogPrograma);
                MessageBox.Show("Nije uspelo snimanje poslovnih partnera:" + Environment.NewLine + ex.Message, "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The dialog stays open with the edits still in the table, so OK can be pressed
                // again.
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataGridView1 = new DataGridView();
            this.PovezivanjeTabelePoslovnihPartnera = new BindingSource(this.components);
            this.toolStrip1 = new ToolStrip();
            this.toolStripTextBoxTrazi = new ToolStripTextBox();
            this.buttonOK = new Button();
            this.buttonOdustani = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.Add(new ToolStripLabel("Traži:"));
            this.toolStrip1.Items.Add(this.toolStripTextBoxTrazi);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStripTextBoxTrazi.Name = "toolStripTextBoxTrazi";
            this.toolStripTextBoxTrazi.Size = new Size(250, 23);
            this.toolStripTextBoxTrazi.TextChanged += new EventHandler(this.toolStripTextBoxTrazi_TextChanged);
            // 
            // dataGridView1
            // 
            this.dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView1.AutoGenerateColumns = false;
            foreach (string[] kolona in new[] { new[] { "Naziv", "Naziv", "240" }, new[] { "PIB_JMBG", "PIB / JMBG", "100" }, new[] { "MaticniBroj", "Matični broj", "80" },
                new[] { "Adresa", "Adresa", "160" }, new[] { "Sediste", "Sedište", "110" }, new[] { "Telefon", "Telefon", "100" } })
            {
                DataGridViewTextBoxColumn k = new DataGridViewTextBoxColumn();
                k.Name = k.DataPropertyName = kolona[0];
                k.HeaderText = kolona[1];
                k.Width = int.Parse(kolona[2]);
                this.dataGridView1.Columns.Add(k);
            }
            this.dataGridView1.Location = new Point(12, 30);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new Size(840, 400);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(696, 440);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "&U redu";
            // 
            // buttonOdustani
            // 
            this.buttonOdustani.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOdustani.DialogResult = DialogResult.Cancel;
            this.buttonOdustani.Location = new Point(777, 440);
            this.buttonOdustani.Name = "buttonOdustani";
            this.buttonOdustani.Size = new Size(75, 23);
            this.buttonOdustani.TabIndex = 2;
            this.buttonOdustani.Text = "&Odustani";
            // 
            // PoslovniPartneri
            // 
            this.CancelButton = this.buttonOdustani;
            this.ClientSize = new Size(864, 475);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonOdustani);
            this.Controls.Add(this.toolStrip1);
            this.MinimizeBox = false;
            this.Name = "PoslovniPartneri";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Poslovni partneri";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Adds the partners of a miniMAX bookkeeping export that the firm does not have yet. A
        /// partner is known by its code (PoslovniPartner.Sifra): every SifraStranke and
        /// SifraDelavca in the file, with the Naziv beside it where the file gives one (its partner
        /// list), else the code as the name. Existing partners stay as they are. tiho: show no
        /// message.
        /// </summary>
        public void Uvoz_iz_miniMAXa(string datoteka, bool tiho)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(datoteka);
            Dictionary<string, string> partneri = new Dictionary<string, string>();
            foreach (string oznaka in new[] { "SifraStranke", "SifraDelavca" })
            {
                foreach (XmlElement sifra in xml.GetElementsByTagName(oznaka))
                {
                    string kod = sifra.InnerText.Trim();
                    XmlElement naziv = ((XmlElement)sifra.ParentNode)["Naziv"];
                    // Empty codes are skipped. A code seen without a name keeps its first entry,
                    // but an element with a Naziv sibling always overwrites it. For example, code
                    // 0042 first met alone as SifraStranke maps to "0042"; met later beside Naziv
                    // "Kupac", it maps to "Kupac".
                    if (kod.Length > 0 && (!partneri.ContainsKey(kod) || naziv != null))
                        partneri[kod] = naziv != null ? naziv.InnerText.Trim() : kod;
                }
            }
            int dodato = 0;
            // Uses Program.ConnectionString, not the connection string given to the constructor.
            using (MySqlConnection conn = new MySqlConnection(Program.ConnectionString))
            {
                conn.Open();
                foreach (KeyValuePair<string, string> partner in partneri)
                {
                    // The row is inserted only when no partner has this Sifra. ExecuteNonQuery
                    // therefore returns 1 for a new partner and 0 for a known one, and dodato
                    // counts only the new ones. Names already stored are never changed.
                    MySqlCommand komanda = new MySqlCommand("INSERT INTO PoslovniPartner (Sifra, Naziv) SELECT ?Sifra, ?Naziv FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM PoslovniPartner WHERE Sifra = ?Sifra)", conn);
                    komanda.Parameters.AddWithValue("?Sifra", partner.Key);
                    komanda.Parameters.AddWithValue("?Naziv", partner.Value);
                    dodato += komanda.ExecuteNonQuery();
                }
            }
            if (!tiho)
            {
                MessageBox.Show(string.Format("Uvezeno je {0} novih poslovnih partnera.", dodato), "Obaveštenje...");
            }
        }
    }
}
