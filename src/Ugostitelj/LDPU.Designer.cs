using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql.Ugostitelj
{
    public partial class LDPU
    {
        private System.ComponentModel.IContainer components = null;

        private MySqlConnection conn;
        private bool _po_konobarima = false;
        private int Prava;
        private int PrethodnaPozicija = -1;
        private PozicioniranjeProzora pozicija;
        private FormWindowState PrethodnoStanje;

        private DataTable TabelaDatuma;
        private BindingSource PovezivanjeTabeleDatuma;
        private MySqlDataAdapter AdapterTabeleDatuma;
        private DataTable TabelaUgostitelja;
        private BindingSource PovezivanjeTabeleUgostitelja;
        private MySqlDataAdapter AdapterTabeleUgostitelja;

        /// <summary>
        /// The day's lines: the stored lines of the day's header (Kolicina is the used quantity,
        /// NabavnaVrednostBezPDV the intake difference), with the carried stock, the day's intake
        /// and the end-of-day stock worked out by the formulas of PrenosZaliha and SnimiPromene.
        /// {0} is the day (yyyy-MM-dd), {1} the warehouse.
        /// </summary>
        private string cmdUgostiteljaInicijalno
        {
            get
            {
                return @"SELECT s.idStavke, s.idRoba, r.NazivRobe, s.ProdajnaCena AS MaloprodajnaCena,
    IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'P' AND r.idRoba = stavke.idRoba AND Status=1 AND DATE(COALESCE(DatumPrometaDobara, DatumDokumenta))<'{0}' AND idMagacin={1}  GROUP BY idRoba), 0)
            + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'U' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<'{0}' ) AND idMagacin={1}  GROUP BY idRoba), 0)
            + IFNULL((SELECT SUM(NabavnaVrednostBezPDV) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'i' and SaRabatom=999999999.99 AND r.idRoba = stavke.idRoba AND (DATE(DatumPrometaDobara)<'{0}' ) AND idMagacin={1}  GROUP BY idRoba), 0)
            + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'S' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<'{0}' OR (CAST(DatumPrometaDobara AS DATE)='{0}'  )) AND idMagacin={1}  GROUP BY idRoba), 0) 
            - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE binary Opis = 'l' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<'{0}' OR (CAST(DatumPrometaDobara AS DATE)='{0}'  )) AND idMagacin={1}  GROUP BY idRoba), 0) 
            - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'm' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<'{0}' OR (CAST(DatumPrometaDobara AS DATE)='{0}'  )) AND idMagacin={1}  GROUP BY idRoba), 0) 
            - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'o' AND r.idRoba = stavke.idRoba AND (Status=0 AND COALESCE(ZavisniTroskovi,0)<1.0) AND (DATE(DatumPrometaDobara)<'{0}' OR (CAST(DatumPrometaDobara AS DATE)='{0}'  )) AND idMagacin={1}  GROUP BY idRoba), 0) 
            - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'i' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<'{0}' ) AND idMagacin={1}  GROUP BY idRoba), 0)
            + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'k' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<'{0}' ) AND idMagacin={1}  GROUP BY idRoba), 0)
            - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'D' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<'{0}' OR (CAST(DatumPrometaDobara AS DATE)='{0}'  )) AND idMagacin={1}  GROUP BY idRoba), 0)
            + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'C' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<'{0}' OR (CAST(DatumPrometaDobara AS DATE)='{0}'  )) AND idMagacin={1}  GROUP BY idRoba), 0)
            - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'C' AND r.idRoba = stavke.idRoba2 AND Status=1 AND (DATE(DatumPrometaDobara)<'{0}' OR (CAST(DatumPrometaDobara AS DATE)='{0}' )) AND idMagacin2={1}  GROUP BY idRoba), 0)
            - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'v' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<'{0}' OR (CAST(DatumPrometaDobara AS DATE)='{0}'  )) AND idMagacin={1}  GROUP BY idRoba), 0)
            + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'v' AND r.idRoba = stavke.idRoba2 AND Status=1 AND (DATE(DatumPrometaDobara)<'{0}' OR (CAST(DatumPrometaDobara AS DATE)='{0}' )) AND idMagacin2={1}  GROUP BY idRoba), 0) AS KolicinaNaZalihi,
    j.JedinicaMere, " + ProcenatUZavisnostiPDVObveznistva + @" AS Procenat,
    IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'P' AND r.idRoba = stavke.idRoba AND Status=1 AND DATE(COALESCE(DatumPrometaDobara, DatumDokumenta))='{0}' AND idMagacin={1}  GROUP BY idRoba), 0)
            + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'U' AND r.idRoba = stavke.idRoba AND Status=1 AND DATE(DatumPrometaDobara)='{0}' AND idMagacin={1}  GROUP BY idRoba), 0)
            + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'k' AND r.idRoba = stavke.idRoba AND Status=1 AND DATE(DatumPrometaDobara)='{0}' AND idMagacin={1}  GROUP BY idRoba), 0)
            + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'C' AND r.idRoba = stavke.idRoba AND Status=1 AND DATE(DatumPrometaDobara)='{0}' AND idMagacin={1}  GROUP BY idRoba), 0)
            + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'v' AND r.idRoba = stavke.idRoba2 AND Status=1 AND DATE(DatumPrometaDobara)='{0}' AND idMagacin2={1}  GROUP BY idRoba), 0) AS NabavljenaKolicina,
    IF(r.idTipRobe=3,0,1) AS Jelo,
    s.Kolicina AS UtrosenaKolicina,
    (IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'P' AND r.idRoba = stavke.idRoba AND Status=1 AND DATE(COALESCE(DatumPrometaDobara, DatumDokumenta))<='{0}' AND idMagacin={1}  GROUP BY idRoba), 0)
        + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'U' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<='{0}') AND idMagacin={1}  GROUP BY idRoba), 0)
        + IFNULL((SELECT SUM(NabavnaVrednostBezPDV) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'i' AND SaRabatom=999999999.99 AND r.idRoba = stavke.idRoba AND (DATE(DatumPrometaDobara)<'{0}') AND idMagacin={1}  GROUP BY idRoba), 0)
        + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'S' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<='{0}') AND idMagacin={1}  GROUP BY idRoba), 0) 
        - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE binary Opis = 'l' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<='{0}') AND idMagacin={1}  GROUP BY idRoba), 0) 
        - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'm' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<='{0}') AND idMagacin={1}  GROUP BY idRoba), 0) 
        - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'o' AND r.idRoba = stavke.idRoba AND (Status=0 AND COALESCE(ZavisniTroskovi,0)<1.0) AND (DATE(DatumPrometaDobara)<='{0}') AND idMagacin={1}  GROUP BY idRoba), 0) 
        - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'i' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<'{0}' OR (CAST(DatumPrometaDobara AS DATE)='{0}'  AND NOT SaRabatom=999999999.99)) AND idMagacin={1}  GROUP BY idRoba), 0)
        + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'k' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<='{0}') AND idMagacin={1}  GROUP BY idRoba), 0)
        - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'D' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<='{0}') AND idMagacin={1}  GROUP BY idRoba), 0)
        + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'C' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<='{0}') AND idMagacin={1}  GROUP BY idRoba), 0)
        - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'C' AND r.idRoba = stavke.idRoba2 AND Status=1 AND (DATE(DatumPrometaDobara)<='{0}') AND idMagacin2={1}  GROUP BY idRoba), 0)
        - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'v' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<='{0}') AND idMagacin={1}  GROUP BY idRoba), 0)
        + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'v' AND r.idRoba = stavke.idRoba2 AND Status=1 AND (DATE(DatumPrometaDobara)<='{0}') AND idMagacin2={1}  GROUP BY idRoba), 0)) - s.Kolicina + s.NabavnaVrednostBezPDV AS KolicinaNaKrajuDana,
    s.idZaglavlje, z.Opis, z.Status, s.NabavnaVrednostBezPDV AS Nabavljena_kolicina_razlika
FROM stavke s
    JOIN zaglavlje z ON z.idZaglavlje = s.idZaglavlje
    JOIN roba r ON r.idRoba = s.idRoba
    JOIN pdv p ON p.idPDV = r.idPDV
    JOIN jedinicamere j ON j.idJedinicaMere = r.idJedinicaMere
WHERE z.Opis = 'i' AND z.SaRabatom = 999999999.99 AND z.DatumPrometaDobara = '{0}' AND z.idMagacin = {1}
ORDER BY s.idRoba";
            }
        }

        /// <summary>
        /// The tax rate column of pdv p for the current day: the new rate from its date on, in the
        /// business year of that setting.
        /// </summary>
        private string ProcenatUZavisnostiPDVObveznistva
        {
            get
            {
                string str = "p.Procenat";
                if (PovezivanjeTabeleDatuma.Current != null && Program.GodinaPoslovanja.Equals(Properties.Settings.Default.PDV_Novi_procenat_1.Year)
                    && (DateTime)((DataRowView)PovezivanjeTabeleDatuma.Current)["DatumPrometaDobara"] >= Properties.Settings.Default.PDV_Novi_procenat_1.Date)
                {
                    str = "p.`Novi procenat 1`";
                }
                return str;
            }
        }

        public LDPU()
        {
            InitializeComponent();
            conn = new MySqlConnection(Program.ConnectionString);
            PripremiTabele();

            AdapterTabeleDatuma.Fill(TabelaDatuma);
            PovezivanjeTabeleDatuma.MoveLast();
            PrethodnaPozicija = PovezivanjeTabeleDatuma.Position;

            Prava = new Privilegije(Program.ConnectionString, Program.Korisnik).IscitajPrava();
            pozicija = new PozicioniranjeProzora(Program.ImeRadnogPrograma, "LDPU");
            pozicija.ProcitajStanjeProzora(this);
            PrethodnoStanje = this.WindowState;
            // Closed maximized, it opens maximized again.
            FormClosed += (s, e) => pozicija.SnimiStanjeProzora(this);
            this.Text = "List dnevnog prometa ugostitelja    " + Program.ImeMagacina;

            OsveziPrikaz();
        }

        /// <summary>
        /// The per-waiter view (OdabirKonobaraZaLDPU): the last day's lines built from the chosen
        /// waiters' orders paid in the chosen ways within the period; read only, nothing is saved.
        /// </summary>
        public LDPU(string izabrani_konobari, bool faktura, bool gotovina, bool kartica, bool cek, bool neplaceni, DateTime od_period, DateTime do_period)
            : this()
        {
            _po_konobarima = true;
            PrenosZaliha_Po_konobarima(izabrani_konobari, faktura, gotovina, kartica, cek, neplaceni, od_period, do_period);
            IzracunajSume();
            ZakljucavanjeForme();
        }

        /// <summary>
        /// The days (the warehouse's LDPU headers) and the lines of the chosen day, with the
        /// adapter that writes the lines into stavke.
        /// </summary>
        private void PripremiTabele()
        {
            TabelaDatuma = new DataTable("Datumi");
            TabelaDatuma.Columns.Add("DatumPrometaDobara", typeof(DateTime));
            TabelaDatuma.Columns.Add("idZaglavlje", typeof(uint));
            TabelaDatuma.Columns.Add("Status", typeof(bool));
            MySqlCommand datumi = new MySqlCommand(@"SELECT DatumPrometaDobara, idZaglavlje, Status FROM zaglavlje
WHERE Opis = 'i' AND SaRabatom = 999999999.99 AND idMagacin = @Magacin ORDER BY DatumPrometaDobara, idZaglavlje", conn);
            datumi.Parameters.AddWithValue("@Magacin", Program.SifraMagacina);
            AdapterTabeleDatuma = new MySqlDataAdapter(datumi);
            PovezivanjeTabeleDatuma.DataSource = TabelaDatuma;

            TabelaUgostitelja = new DataTable("Ugostitelj");
            // The first fifteen columns are in the order NovaStavka and PrenosZaliha add their values.
            TabelaUgostitelja.Columns.Add("idRoba", typeof(uint));
            TabelaUgostitelja.Columns.Add("NazivRobe", typeof(string));
            TabelaUgostitelja.Columns.Add("MaloprodajnaCena", typeof(decimal));
            TabelaUgostitelja.Columns.Add("KolicinaNaZalihi", typeof(decimal));
            TabelaUgostitelja.Columns.Add("JedinicaMere", typeof(string));
            TabelaUgostitelja.Columns.Add("Procenat", typeof(decimal));
            TabelaUgostitelja.Columns.Add("NabavljenaKolicina", typeof(decimal));
            TabelaUgostitelja.Columns.Add("Jelo", typeof(int));
            TabelaUgostitelja.Columns.Add("UtrosenaKolicina", typeof(decimal));
            TabelaUgostitelja.Columns.Add("KolicinaNaKrajuDana", typeof(decimal));
            TabelaUgostitelja.Columns.Add("idZaglavlje", typeof(uint));
            TabelaUgostitelja.Columns.Add("Opis", typeof(string));
            TabelaUgostitelja.Columns.Add("Status", typeof(bool));
            TabelaUgostitelja.Columns.Add("NabavljenaKolicinaKontrola", typeof(decimal));
            TabelaUgostitelja.Columns.Add("Nabavljena_kolicina_razlika", typeof(decimal));
            TabelaUgostitelja.Columns.Add("idStavke", typeof(uint));
            TabelaUgostitelja.Columns.Add("Ukupno", typeof(decimal), "ISNULL(KolicinaNaZalihi, 0) + ISNULL(NabavljenaKolicina, 0)");
            TabelaUgostitelja.Columns.Add("ProdajnaVrednost", typeof(decimal), "ISNULL(UtrosenaKolicina, 0) * ISNULL(MaloprodajnaCena, 0)");
            // Jelo is 0 for drinks (idTipRobe 3) and 1 for food.
            TabelaUgostitelja.Columns.Add("PrometOdPica", typeof(decimal), "IIF(ISNULL(Jelo, 1) = 0, ProdajnaVrednost, 0)");
            TabelaUgostitelja.Columns.Add("PrometOdJela", typeof(decimal), "IIF(ISNULL(Jelo, 1) = 0, 0, ProdajnaVrednost)");
            PovezivanjeTabeleUgostitelja.DataSource = TabelaUgostitelja;
            TabelaUgostitelja.RowChanged += new DataRowChangeEventHandler(this.TabelaUgostitelja_RowChanged);
            TabelaUgostitelja.RowDeleted += new DataRowChangeEventHandler(this.TabelaUgostitelja_RowChanged);

            AdapterTabeleUgostitelja = new MySqlDataAdapter(new MySqlCommand(string.Empty, conn));
            MySqlCommand unos = new MySqlCommand(@"INSERT INTO stavke (idZaglavlje, idRoba, idRoba2, Kolicina, ProdajnaCena, CenaSaRabatom, ProdajnaVrednost, NabavnaVrednostBezPDV)
VALUES (@idZaglavlje, @idRoba, @idRoba, @Kolicina, @Cena, @Cena, @Kolicina * @Cena, @Razlika)", conn);
            MySqlCommand izmena = new MySqlCommand(@"UPDATE stavke SET Kolicina = @Kolicina, ProdajnaCena = @Cena, CenaSaRabatom = @Cena, ProdajnaVrednost = @Kolicina * @Cena,
NabavnaVrednostBezPDV = @Razlika WHERE idStavke = @idStavke", conn);
            foreach (MySqlCommand komanda in new MySqlCommand[] { unos, izmena })
            {
                komanda.Parameters.Add("@idZaglavlje", MySqlDbType.UInt32, 10, "idZaglavlje");
                komanda.Parameters.Add("@idRoba", MySqlDbType.UInt32, 10, "idRoba");
                komanda.Parameters.Add("@Kolicina", MySqlDbType.Decimal, 18, "UtrosenaKolicina");
                komanda.Parameters.Add("@Cena", MySqlDbType.Decimal, 18, "MaloprodajnaCena");
                komanda.Parameters.Add("@Razlika", MySqlDbType.Decimal, 18, "Nabavljena_kolicina_razlika");
                komanda.Parameters.Add("@idStavke", MySqlDbType.UInt32, 10, "idStavke").SourceVersion = DataRowVersion.Original;
            }
            AdapterTabeleUgostitelja.InsertCommand = unos;
            AdapterTabeleUgostitelja.UpdateCommand = izmena;
            AdapterTabeleUgostitelja.DeleteCommand = new MySqlCommand("DELETE FROM stavke WHERE idStavke = @idStavke", conn);
            AdapterTabeleUgostitelja.DeleteCommand.Parameters.Add("@idStavke", MySqlDbType.UInt32, 10, "idStavke").SourceVersion = DataRowVersion.Original;
        }

        /// <summary>
        /// An edited or deleted line can be saved.
        /// </summary>
        private void TabelaUgostitelja_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            snimiToolStripMenuItem.Enabled = !_po_konobarima && TabelaUgostitelja.GetChanges() != null;
        }

        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex >= 0 && dataGridView1.Columns[e.ColumnIndex].Name == "RedniBroj")
            {
                e.Value = e.RowIndex + 1;
            }
        }

        private void novaStavkaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NovaStavka();
        }

        private void snimiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SnimiPromene();
        }

        private void brisiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Brisanje();
        }

        private void prenesiZaliheToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrenosZaliha();
        }

        private void osvezavanjePrikazaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OsveziPrikaz();
        }

        /// <summary>
        /// The handler of the menu item reads its caption (Rasknjiži or Otključaj).
        /// </summary>
        private void toolStripButton7_Click(object sender, EventArgs e)
        {
            rasknjiziToolStripMenuItem.PerformClick();
        }

        #region Windows Form Designer generated code

        private MenuStrip menuStrip1;
        private ToolStripMenuItem ldpuToolStripMenuItem;
        private ToolStripMenuItem novoZaglavljeToolStripMenuItem;
        private ToolStripMenuItem novaStavkaToolStripMenuItem;
        private ToolStripMenuItem snimiToolStripMenuItem;
        private ToolStripMenuItem brisiToolStripMenuItem;
        private ToolStripMenuItem prenesiZaliheToolStripMenuItem;
        private ToolStripMenuItem poKonobarimaToolStripMenuItem;
        private ToolStripMenuItem osvezavanjePrikazaToolStripMenuItem;
        private ToolStripMenuItem rasknjiziToolStripMenuItem;
        private ToolStripMenuItem stampaToolStripMenuItem;
        private ToolStripMenuItem promenaDatumaKnjiženjaToolStripMenuItem;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton8;
        private ToolStripButton toolStripButton1;
        private ToolStripButton tsBtnSnimi;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton4;
        private ToolStripButton toolStripButton6;
        private ToolStripButton toolStripButton7;
        private ToolStripButton toolStripButton3;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel statusBarDatum;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private SplitContainer splitContainer1;
        private DataGridView dataGridView2;
        private DataGridViewTextBoxColumn DatumPrometaDobara;
        private DataGridViewCheckBoxColumn Status;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn idRoba;
        private DataGridViewTextBoxColumn RedniBroj;
        private DataGridViewTextBoxColumn NazivJelaPica;
        private DataGridViewTextBoxColumn StopaPDV;
        private DataGridViewTextBoxColumn JedinicaMere;
        private DataGridViewTextBoxColumn PrenetaKolicina;
        private DataGridViewTextBoxColumn NabavljenaKolicina;
        private DataGridViewTextBoxColumn Ukupno;
        private DataGridViewTextBoxColumn ZaliheNaKrajuDana;
        private DataGridViewTextBoxColumn UtrosenaKolicina;
        private DataGridViewTextBoxColumn ProdajnaCenaJM;
        private DataGridViewTextBoxColumn PrometOdPica;
        private DataGridViewTextBoxColumn PrometOdJela;
        private DataGridViewTextBoxColumn ProdajnaVrednost;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.PovezivanjeTabeleDatuma = new BindingSource(this.components);
            this.PovezivanjeTabeleUgostitelja = new BindingSource(this.components);
            this.menuStrip1 = new MenuStrip();
            this.toolStrip1 = new ToolStrip();
            this.statusStrip1 = new StatusStrip();
            this.splitContainer1 = new SplitContainer();
            this.dataGridView2 = new DataGridView();
            this.dataGridView1 = new DataGridView();
            this.statusBarDatum = new ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.PovezivanjeTabeleDatuma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PovezivanjeTabeleUgostitelja)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.novoZaglavljeToolStripMenuItem = Veleprodaja.Dizajn.Stavka("novoZaglavljeToolStripMenuItem", "Novi &dan...", Keys.Control | Keys.D, this.novoZaglavljeToolStripMenuItem_Click);
            this.novaStavkaToolStripMenuItem = Veleprodaja.Dizajn.Stavka("novaStavkaToolStripMenuItem", "&Nova stavka...", Keys.Control | Keys.N, this.novaStavkaToolStripMenuItem_Click);
            this.snimiToolStripMenuItem = Veleprodaja.Dizajn.Stavka("snimiToolStripMenuItem", "&Snimi", Keys.Control | Keys.S, this.snimiToolStripMenuItem_Click);
            this.snimiToolStripMenuItem.Enabled = false;
            this.snimiToolStripMenuItem.EnabledChanged += new EventHandler(this.snimiToolStripMenuItem_EnabledChanged);
            this.brisiToolStripMenuItem = Veleprodaja.Dizajn.Stavka("brisiToolStripMenuItem", "&Briši", Keys.Control | Keys.Delete, this.brisiToolStripMenuItem_Click);
            this.prenesiZaliheToolStripMenuItem = Veleprodaja.Dizajn.Stavka("prenesiZaliheToolStripMenuItem", "&Prenos zaliha", Keys.Control | Keys.P, this.prenesiZaliheToolStripMenuItem_Click);
            this.poKonobarimaToolStripMenuItem = Veleprodaja.Dizajn.Stavka("poKonobarimaToolStripMenuItem", "Po &konobarima...", Keys.None, this.poKonobarimaToolStripMenuItem_Click);
            this.osvezavanjePrikazaToolStripMenuItem = Veleprodaja.Dizajn.Stavka("osvezavanjePrikazaToolStripMenuItem", "&Osvežavanje prikaza", Keys.F5, this.osvezavanjePrikazaToolStripMenuItem_Click);
            this.rasknjiziToolStripMenuItem = Veleprodaja.Dizajn.Stavka("rasknjiziToolStripMenuItem", "Rasknjiži", Keys.Control | Keys.R, this.rasknjiziToolStripMenuItem_Click);
            this.stampaToolStripMenuItem = Veleprodaja.Dizajn.Stavka("stampaToolStripMenuItem", "Š&tampa...", Keys.Control | Keys.T, this.stampaToolStripMenuItem_Click);
            this.stampaToolStripMenuItem.Enabled = false;
            this.promenaDatumaKnjiženjaToolStripMenuItem = Veleprodaja.Dizajn.Stavka("promenaDatumaKnjiženjaToolStripMenuItem", "Promena datuma &knjiženja...", Keys.None, this.promenaDatumaKnjiženjaToolStripMenuItem_Click);
            this.ldpuToolStripMenuItem = new ToolStripMenuItem("&LDPU");
            this.ldpuToolStripMenuItem.Name = "ldpuToolStripMenuItem";
            this.ldpuToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.novoZaglavljeToolStripMenuItem, this.novaStavkaToolStripMenuItem, this.snimiToolStripMenuItem, this.brisiToolStripMenuItem,
                new ToolStripSeparator(), this.prenesiZaliheToolStripMenuItem, this.poKonobarimaToolStripMenuItem, this.osvezavanjePrikazaToolStripMenuItem,
                new ToolStripSeparator(), this.rasknjiziToolStripMenuItem, this.stampaToolStripMenuItem,
                new ToolStripSeparator(), this.promenaDatumaKnjiženjaToolStripMenuItem });
            this.menuStrip1.Items.Add(this.ldpuToolStripMenuItem);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Dock = DockStyle.Top;
            // 
            // toolStrip1
            // 
            this.toolStripButton8 = Veleprodaja.Dizajn.Taster("toolStripButton8", "Novi dan", this.novoZaglavljeToolStripMenuItem_Click);
            this.toolStripButton1 = Veleprodaja.Dizajn.Taster("toolStripButton1", "Nova stavka", this.novaStavkaToolStripMenuItem_Click);
            this.tsBtnSnimi = Veleprodaja.Dizajn.Taster("tsBtnSnimi", "Snimi", this.snimiToolStripMenuItem_Click);
            this.tsBtnSnimi.Enabled = false;
            this.toolStripButton2 = Veleprodaja.Dizajn.Taster("toolStripButton2", "Briši", this.brisiToolStripMenuItem_Click);
            this.toolStripButton4 = Veleprodaja.Dizajn.Taster("toolStripButton4", "Prenos zaliha", this.prenesiZaliheToolStripMenuItem_Click);
            this.toolStripButton6 = Veleprodaja.Dizajn.Taster("toolStripButton6", "Osveži", this.osvezavanjePrikazaToolStripMenuItem_Click);
            this.toolStripButton7 = Veleprodaja.Dizajn.Taster("toolStripButton7", "Rasknjiži", this.toolStripButton7_Click);
            this.toolStripButton3 = Veleprodaja.Dizajn.Taster("toolStripButton3", "Štampa", this.stampaToolStripMenuItem_Click);
            this.toolStripButton3.Enabled = false;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolStripButton8, this.toolStripButton1, this.tsBtnSnimi, this.toolStripButton2, new ToolStripSeparator(),
                this.toolStripButton4, this.toolStripButton6, new ToolStripSeparator(), this.toolStripButton7, this.toolStripButton3 });
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Dock = DockStyle.Top;
            // 
            // statusStrip1
            // 
            this.statusBarDatum.Name = "statusBarDatum";
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.statusBarDatum, this.toolStripStatusLabel2, this.toolStripStatusLabel3 });
            this.statusStrip1.Name = "statusStrip1";
            // 
            // dataGridView2
            // 
            this.DatumPrometaDobara = Veleprodaja.Dizajn.Kolona("DatumPrometaDobara", "DatumPrometaDobara", "Dan", 80, "dd.MM.yyyy", true);
            this.Status = new DataGridViewCheckBoxColumn();
            this.Status.Name = "Status";
            this.Status.DataPropertyName = "Status";
            this.Status.HeaderText = "Zaključan";
            this.Status.ReadOnly = true;
            this.Status.Visible = false;
            this.dataGridView2.AutoGenerateColumns = false;
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.Columns.AddRange(new DataGridViewColumn[] { this.DatumPrometaDobara, this.Status });
            this.dataGridView2.DataSource = this.PovezivanjeTabeleDatuma;
            this.dataGridView2.Dock = DockStyle.Fill;
            this.dataGridView2.MultiSelect = false;
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.RowHeadersWidth = 20;
            this.dataGridView2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView2.CellEnter += new DataGridViewCellEventHandler(this.dataGridView2_CellEnter);
            this.dataGridView2.CellPainting += new DataGridViewCellPaintingEventHandler(this.dataGridView2_CellPainting);
            this.dataGridView2.CellValidating += new DataGridViewCellValidatingEventHandler(this.dataGridView2_CellValidating);
            // 
            // dataGridView1
            // 
            this.idRoba = Veleprodaja.Dizajn.Kolona("idRoba", "idRoba", "Šifra", 50, null, true);
            this.idRoba.Visible = false;
            this.RedniBroj = Veleprodaja.Dizajn.Kolona("RedniBroj", null, "R. br.", 40, null, true);
            this.NazivJelaPica = Veleprodaja.Dizajn.Kolona("NazivJelaPica", "NazivRobe", "Naziv jela i pića", 220, null, true);
            this.StopaPDV = Veleprodaja.Dizajn.Kolona("StopaPDV", "Procenat", "Stopa PDV", 60, "N2", true);
            this.JedinicaMere = Veleprodaja.Dizajn.Kolona("JedinicaMere", "JedinicaMere", "Jed. mere", 50, null, true);
            this.PrenetaKolicina = Veleprodaja.Dizajn.Kolona("PrenetaKolicina", "KolicinaNaZalihi", "Preneta količina", 80, "N3", true);
            this.NabavljenaKolicina = Veleprodaja.Dizajn.Kolona("NabavljenaKolicina", "NabavljenaKolicina", "Nabavljena količina", 80, "N3", true);
            this.Ukupno = Veleprodaja.Dizajn.Kolona("Ukupno", "Ukupno", "Ukupno", 80, "N3", true);
            this.ZaliheNaKrajuDana = Veleprodaja.Dizajn.Kolona("ZaliheNaKrajuDana", "KolicinaNaKrajuDana", "Zalihe na kraju dana", 80, "N3", false);
            this.UtrosenaKolicina = Veleprodaja.Dizajn.Kolona("UtrosenaKolicina", "UtrosenaKolicina", "Utrošena količina", 80, "N3", true);
            this.ProdajnaCenaJM = Veleprodaja.Dizajn.Kolona("ProdajnaCenaJM", "MaloprodajnaCena", "Prodajna cena po JM", 80, "N2", false);
            this.PrometOdPica = Veleprodaja.Dizajn.Kolona("PrometOdPica", "PrometOdPica", "Promet od pića", 90, "N2", true);
            this.PrometOdJela = Veleprodaja.Dizajn.Kolona("PrometOdJela", "PrometOdJela", "Promet od jela", 90, "N2", true);
            this.ProdajnaVrednost = Veleprodaja.Dizajn.Kolona("ProdajnaVrednost", "ProdajnaVrednost", "Prodajna vrednost", 90, "N2", true);
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                this.idRoba, this.RedniBroj, this.NazivJelaPica, this.StopaPDV, this.JedinicaMere, this.PrenetaKolicina, this.NabavljenaKolicina,
                this.Ukupno, this.ZaliheNaKrajuDana, this.UtrosenaKolicina, this.ProdajnaCenaJM, this.PrometOdPica, this.PrometOdJela, this.ProdajnaVrednost });
            this.dataGridView1.DataSource = this.PovezivanjeTabeleUgostitelja;
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidth = 20;
            this.dataGridView1.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            // The totals are summed from the grid's lines, which a day opened with the form has only once it is bound.
            this.dataGridView1.DataBindingComplete += (s, e) => IzracunajSume();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView2);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView1);
            this.splitContainer1.Size = new Size(1000, 520);
            this.splitContainer1.SplitterDistance = 130;
            // 
            // LDPU
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1000, 600);
            this.MinimumSize = new Size(800, 500);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.statusStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "LDPU";
            this.Text = "List dnevnog prometa ugostitelja";
            this.Load += new EventHandler(this.LDPU_Load);
            this.SizeChanged += new EventHandler(this.LDPUTemp_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.PovezivanjeTabeleDatuma)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PovezivanjeTabeleUgostitelja)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

