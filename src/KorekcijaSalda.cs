/*
 * Lists the partners with their computed balance and writes back only the two editable amounts.
 * The constructor builds one adapter: its select adds Saldo, and its update writes Zaduzenje and
 * Razduzenje by partner id. Osvezi refills the shared table from it. Save first pushes the grid's
 * pending edit into the table, then sends the changed rows through the adapter. It refills
 * afterwards, so Saldo shows the new result.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql
{
    /// <summary>
    /// Correction of the partners' balances in the current warehouse: a partner's balance is his
    /// documents' and books' sum (Program.SaldoPoslovnogPartnera) plus his own charge and discharge
    /// (Zaduzenje, Razduzenje), and these two are what the user corrects here. After a data
    /// exchange (samoSaDokumentima) only the partners with documents in the warehouse are listed.
    /// </summary>
    public class KorekcijaSalda : Form
    {
        private readonly DataTable TabelaPartnera = new DataTable("PoslovniPartner");
        private readonly MySqlDataAdapter AdapterPartnera;

        private System.ComponentModel.IContainer components = null;
        private DataGridView dataGridViewPartneri;
        private Button buttonSnimi;
        private Button buttonZatvori;

        public KorekcijaSalda(bool samoSaDokumentima)
        {
            InitializeComponent();
            // The connection is never opened here; Fill and Update open and close it themselves.
            MySqlConnection conn = new MySqlConnection(Program.ConnectionString);
            // Partners with id 4 or below are left out. Saldo is computed per row in SQL from the
            // expression Program.SaldoPoslovnogPartnera returns.
            AdapterPartnera = new MySqlDataAdapter("SELECT p.idPoslovniPartner, p.Naziv, p.PIB_JMBG, p.Zaduzenje, p.Razduzenje, "
                + Program.SaldoPoslovnogPartnera("p.idPoslovniPartner") + " AS Saldo FROM poslovnipartner p WHERE p.idPoslovniPartner > 4"
                + (samoSaDokumentima ? " AND EXISTS (SELECT 1 FROM zaglavlje z WHERE z.idPoslovniPartner = p.idPoslovniPartner AND z.idMagacin = ?idMagacin)" : string.Empty)
                + " ORDER BY p.Naziv", conn);
            // Added even when the query has no ?idMagacin, in which case it is not used.
            AdapterPartnera.SelectCommand.Parameters.AddWithValue("?idMagacin", Program.SifraMagacina);
            MySqlCommand izmena = new MySqlCommand("UPDATE poslovnipartner SET Zaduzenje = ?Zaduzenje, Razduzenje = ?Razduzenje WHERE idPoslovniPartner = ?idPoslovniPartner", conn);
            izmena.Parameters.Add(new MySqlParameter("?Zaduzenje", MySqlDbType.Decimal, 18, "Zaduzenje"));
            izmena.Parameters.Add(new MySqlParameter("?Razduzenje", MySqlDbType.Decimal, 18, "Razduzenje"));
            // The key is taken from the row as loaded, so the WHERE clause matches the stored
            // partner. Naziv, PIB_JMBG and Saldo are never written.
            izmena.Parameters.Add(new MySqlParameter("?idPoslovniPartner", MySqlDbType.UInt32, 10, "idPoslovniPartner")).SourceVersion = DataRowVersion.Original;
            AdapterPartnera.UpdateCommand = izmena;
            Osvezi();
        }

        private void Osvezi()
        {
            // Without a primary key in the table, Fill would append a second copy of every row, so
            // the table is emptied first.
            TabelaPartnera.Clear();
            AdapterPartnera.Fill(TabelaPartnera);
            dataGridViewPartneri.DataSource = TabelaPartnera;
        }

        /// <summary>
        /// Only the charge and discharge can be edited. The columns are set here, as Mono's grid
        /// makes its columns from the table only once it is shown.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            foreach (DataGridViewColumn kolona in dataGridViewPartneri.Columns)
            {
                // Every other column, Saldo included, is read-only.
                kolona.ReadOnly = kolona.Name != "Zaduzenje" && kolona.Name != "Razduzenje";
            }
            // Hidden but still in the table, because the update command reads it.
            dataGridViewPartneri.Columns["idPoslovniPartner"].Visible = false;
        }

        /// <summary>
        /// Saves the corrected charges and discharges and shows the balances they give. The edit of
        /// the grid's current row is ended first, or a value typed into it stays out of the table.
        /// </summary>
        private void buttonSnimi_Click(object sender, EventArgs e)
        {
            // The order matters: Validate commits the open cell edit to the grid, and
            // EndCurrentEdit then moves the current row's values into TabelaPartnera.
            Validate();
            BindingContext[TabelaPartnera].EndCurrentEdit();
            try
            {
                // Only rows in the Modified state are sent. If a row fails, rows not yet sent keep
                // their changes and are sent again by a later Snimi.
                AdapterPartnera.Update(TabelaPartnera);
                Osvezi();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Došlo je do greške prilikom snimanja salda:" + Environment.NewLine + ex.Message, "Greška", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
            }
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
            this.dataGridViewPartneri = new DataGridView();
            this.buttonSnimi = new Button();
            this.buttonZatvori = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPartneri)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewPartneri
            // 
            this.dataGridViewPartneri.AllowUserToAddRows = false;
            this.dataGridViewPartneri.AllowUserToDeleteRows = false;
            this.dataGridViewPartneri.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridViewPartneri.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewPartneri.Location = new System.Drawing.Point(12, 12);
            this.dataGridViewPartneri.Name = "dataGridViewPartneri";
            this.dataGridViewPartneri.Size = new System.Drawing.Size(600, 300);
            this.dataGridViewPartneri.TabIndex = 0;
            // 
            // buttonSnimi
            // 
            this.buttonSnimi.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonSnimi.Location = new System.Drawing.Point(456, 320);
            this.buttonSnimi.Name = "buttonSnimi";
            this.buttonSnimi.Size = new System.Drawing.Size(75, 24);
            this.buttonSnimi.TabIndex = 1;
            this.buttonSnimi.Text = "&Snimi";
            this.buttonSnimi.Click += new EventHandler(this.buttonSnimi_Click);
            // 
            // buttonZatvori
            // 
            this.buttonZatvori.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonZatvori.DialogResult = DialogResult.Cancel;
            this.buttonZatvori.Location = new System.Drawing.Point(537, 320);
            this.buttonZatvori.Name = "buttonZatvori";
            this.buttonZatvori.Size = new System.Drawing.Size(75, 24);
            this.buttonZatvori.TabIndex = 2;
            this.buttonZatvori.Text = "&Zatvori";
            // 
            // KorekcijaSalda
            // 
            this.CancelButton = this.buttonZatvori;
            this.ClientSize = new System.Drawing.Size(624, 356);
            this.Controls.Add(this.dataGridViewPartneri);
            this.Controls.Add(this.buttonSnimi);
            this.Controls.Add(this.buttonZatvori);
            this.MinimizeBox = false;
            this.Name = "KorekcijaSalda";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Korekcija salda poslovnih partnera";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPartneri)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
