using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.NorrevexUtil;

namespace RMPCSharpMySql.Veleprodaja.KEPU
{
    /// <summary>
    /// The KEPU book (knjiga evidencije prometa) of the current warehouse: its goods documents
    /// in date order, each with the sale value it charges the warehouse with (zaduženje) or
    /// discharges it of (razduženje), and the totals. Prices are taken without VAT, or with it
    /// ("sa PDV-om") through the multiplier MnozenjeZaPDV. A document reconciled with the
    /// financial postings (usaglasavanje_kepu) is marked.
    /// </summary>
    public class KEPU : Form
    {
        /// <summary>
        /// The documents in the book (zaglavlje.Opis): their type code, and whether they charge
        /// the warehouse (else they discharge it).
        /// </summary>
        private static readonly string[,] Tipovi = { { "N", "1NV", "+" }, { "P", "2PS", "+" }, { "U", "3UF", "+" }, { "i", "4IF", "-" }, { "Z", "5ZR", "-" },
            { "k", "6PK", "+" }, { "D", "7PD", "-" }, { "C", "8IP", "+" }, { "l", "9LO", "-" }, { "m", "9MA", "-" }, { "S", "9VI", "+" }, { "v", "9IO", "-" } };

        private string mnozenjeZaPDV = "(1 + p.Procenat / 100)";
        private DataTable TabelaKEPU;
        protected BindingSource PovezivanjeTabeleKEPU = new BindingSource();

        private System.ComponentModel.IContainer components = null;
        private ToolStrip toolStrip1;
        protected CheckBoxToolStripItem checkBoxToolStripItemSaPDVom;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel statusBarIznos;
        protected DataGridView dataGridView1;

        public KEPU()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The SQL factor of a line's price for its value with VAT (pdv as p).
        /// </summary>
        protected string MnozenjeZaPDV
        {
            set { mnozenjeZaPDV = value; }
        }

        protected bool Usaglasavanje_omoguceno
        {
            set { dataGridView1.Columns["Usaglasen"].Visible = value; }
        }

        /// <summary>
        /// Binds the book and reads it.
        /// </summary>
        protected void Inicijalizacija()
        {
            TabelaKEPU = new DataTable("KEPU");
            Osvezi();
            // Bound once its columns are read (Mono's grid binds its columns only then).
            PovezivanjeTabeleKEPU.DataSource = TabelaKEPU;
            dataGridView1.DataSource = PovezivanjeTabeleKEPU;
        }

        private void Osvezi()
        {
            string tipovi = string.Empty, nazivi = string.Empty, zaduzenja = string.Empty, opisi = string.Empty;
            MySqlDataAdapter adapter = new MySqlDataAdapter(string.Empty, Program.ConnectionString);
            for (int i = 0; i < Tipovi.GetLength(0); i++)
            {
                tipovi += string.Format(" WHEN '{0}' THEN '{1}'", Tipovi[i, 0], Tipovi[i, 1]);
                nazivi += string.Format(" WHEN '{0}' THEN @naziv{1}", Tipovi[i, 0], i);
                adapter.SelectCommand.Parameters.AddWithValue("@naziv" + i, Program.TabelaTipovaDokumenata[Tipovi[i, 0][0]].Naziv);
                opisi += (i == 0 ? "'" : ", '") + Tipovi[i, 0] + "'";
                if (Tipovi[i, 2] == "+")
                    zaduzenja += (zaduzenja.Length == 0 ? "'" : ", '") + Tipovi[i, 0] + "'";
            }
            // A price change is valued at the change of price, an invoice and a return from a
            // customer at the discounted price, a bank account's change at its payment.
            adapter.SelectCommand.CommandText = string.Format(@"SELECT ROW_NUMBER() OVER (ORDER BY k.Datum, k.idZaglavlje) AS RedniBroj, k.*,
    IF(BINARY k.Opis IN ({2}), k.Iznos, 0.00) AS Zaduzenje, IF(BINARY k.Opis IN ({2}), 0.00, k.Iznos) AS Razduzenje FROM (
SELECT z.idZaglavlje, z.Opis, z.idMagacin, z.idMagacin2, m.Naziv, COALESCE(z.DatumKnjizenja, z.DatumDokumenta) AS Datum, CASE BINARY z.Opis{0} END AS Tip,
    CONCAT_WS(' ', CASE BINARY z.Opis{1} END, z.BrojKalkulacijeFakture, NULLIF(p.Naziv, '')) AS OpisKnjizenja,
    IF(BINARY z.Opis = 'Z', z.UplataNaRacun, COALESCE(v.Vrednost, 0.00)) AS Iznos, z.Status,
    EXISTS (SELECT * FROM usaglasavanje_kepu u WHERE u.Tabela = 'zaglavlje' AND u.IDTabela = z.idZaglavlje) AS Usaglasen
FROM zaglavlje z JOIN poslovnipartner p USING(idPoslovniPartner) JOIN magacin m ON m.idMagacin = IF(BINARY z.Opis = 'C', z.idMagacin2, z.idMagacin)
LEFT JOIN (SELECT s.idZaglavlje, ROUND(SUM(s.Kolicina * IF(BINARY z2.Opis = 'N', s.ProdajnaCena - s.NabavnaCena,
        IF(BINARY z2.Opis IN ('i', 'k') AND COALESCE(s.CenaSaRabatom, 0) <> 0, s.CenaSaRabatom, s.ProdajnaCena)) * {3}), 2) AS Vrednost
    FROM stavke s JOIN zaglavlje z2 USING(idZaglavlje) JOIN roba r ON r.idRoba = s.idRoba JOIN pdv p USING(idPDV) WHERE z2.idMagacin = @magacin GROUP BY s.idZaglavlje) v USING(idZaglavlje)
WHERE z.idMagacin = @magacin AND BINARY z.Opis IN ({4}) AND COALESCE(z.KEPUDaNe, 1) = 1) k ORDER BY RedniBroj",
                tipovi, nazivi, zaduzenja, checkBoxToolStripItemSaPDVom.Stikliran ? mnozenjeZaPDV : "1", opisi);
            adapter.SelectCommand.Parameters.AddWithValue("@magacin", Program.SifraMagacina);
            TabelaKEPU.Clear();
            adapter.Fill(TabelaKEPU);
            decimal zaduzenje = 0.00M, razduzenje = 0.00M;
            foreach (DataRow red in TabelaKEPU.Rows)
            {
                zaduzenje += Program.BezbedanDecimal(red["Zaduzenje"]);
                razduzenje += Program.BezbedanDecimal(red["Razduzenje"]);
            }
            statusBarIznos.Text = string.Format("Zaduženje: {0:###,###,##0.00}   Razduženje: {1:###,###,##0.00}   Saldo: {2:###,###,##0.00}", zaduzenje, razduzenje, zaduzenje - razduzenje);
        }

        protected virtual void KEPU_Shown(object sender, EventArgs e)
        {
            if (TabelaKEPU == null)
                Inicijalizacija();
        }

        /// <summary>
        /// The row's document (where a book opens it).
        /// </summary>
        protected virtual void dataGridView1_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        private void Osvezi(object sender, EventArgs e)
        {
            if (TabelaKEPU != null)
                Osvezi();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            dataGridView1 = new DataGridView();
            statusStrip1 = new StatusStrip();
            SuspendLayout();
            checkBoxToolStripItemSaPDVom = new CheckBoxToolStripItem();
            checkBoxToolStripItemSaPDVom.Name = "checkBoxToolStripItemSaPDVom";
            checkBoxToolStripItemSaPDVom.Text = "sa PDV-om";
            checkBoxToolStripItemSaPDVom.cb.CheckedChanged += Osvezi;
            toolStrip1 = new ToolStrip();
            toolStrip1.Name = "toolStrip1";
            ToolStripButton osvezi = Dizajn.Taster("toolStripButtonOsvezi", "Osveži", Osvezi);
            toolStrip1.Items.AddRange(new ToolStripItem[] { osvezi, new ToolStripSeparator(), checkBoxToolStripItemSaPDVom });

            statusBarIznos = new ToolStripStatusLabel();
            statusBarIznos.Name = "statusBarIznos";
            statusBarIznos.Spring = true;
            statusBarIznos.TextAlign = ContentAlignment.MiddleRight;
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Items.Add(statusBarIznos);

            Dizajn.Grid(dataGridView1, "dataGridView1", Dizajn.Kolona("RedniBroj", "R. br.", 45, null, true), Dizajn.Kolona("Datum", "Datum", 75, "dd.MM.yyyy", true),
                Dizajn.Kolona("Tip", "Tip", 40, null, true), Dizajn.Kolona("OpisKnjizenja", "Opis knjiženja", 300, null, true), Dizajn.Kolona("Zaduzenje", "Zaduženje", 100, "N2", true),
                Dizajn.Kolona("Razduzenje", "Razduženje", 100, "N2", true), Dizajn.Kvacica("Status", "Zaključen", 60, true), Dizajn.Kvacica("Usaglasen", "Usaglašen", 60, true));
            dataGridView1.ReadOnly = true;
            dataGridView1.MultiSelect = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.CellMouseDoubleClick += dataGridView1_CellMouseDoubleClick;

            Dizajn.Prozor(this, dataGridView1, statusStrip1, toolStrip1);
            Text = "KEPU - " + Program.ImeMagacina;
            Shown += KEPU_Shown;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
