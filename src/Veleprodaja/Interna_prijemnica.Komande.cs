/*
 * A Windows form for internal receipts into the session's warehouse (Program.SifraMagacina) from
 * the one issuing warehouse passed to the constructor. The constructor only stores that warehouse;
 * all data work waits for Load. Load resolves both warehouses' types, gets header and line
 * adapters from Dokumenti, fills two DataTables, adds computed value columns and binds everything
 * to two grids and a navigator. Header moves go through Dokumenti.PromenaPozicije with this form's
 * save condition and refresh callbacks, and the menu and toolbar handlers hand off to saving,
 * deleting, posting and printing helpers.
 */
using System;
using System.Data;
using System.Linq.Expressions;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql.Veleprodaja
{
    public partial class Interna_prijemnica : Form
    {
        public static string OZNAKA_U_ZAGLAVLJU = "C";

        private MySqlConnection conn;
        private MySqlDataAdapter AdapterIP;
        private MySqlDataAdapter AdapterStavkiIP;
        private DataTable TabelaIP;
        private DataTable TabelaStavkiIP;
        private BindingSource PovezivanjeIP;
        private BindingSource PovezivanjeStavkiIP;
        private NorrevexUtil.DataSet2TableAdapters.QueriesTableAdapter dataset2_upiti = new NorrevexUtil.DataSet2TableAdapters.QueriesTableAdapter();
        /// <summary>
        /// Fixed for the form's lifetime; every adapter, title and print call uses this issuing
        /// warehouse.
        /// </summary>
        private readonly uint SifraOtpremnogMagacina;
        private readonly string NazivOtpremnogMagacina;
        /// <summary>
        /// Set in Load from the issuing warehouse's type, before the computed columns are built.
        /// </summary>
        private bool TipMagacina2JeVeleprodaja;
        private bool TipMagacina2JeMaloprodaja;
        /// <summary>
        /// The receiving warehouse (the session's) sells at retail prices, with VAT.
        /// </summary>
        private bool maloprodaja;
        /// <summary>
        /// Stays -1 until Load records the binding position; it is then passed by ref, so the
        /// position-change helper can update it.
        /// </summary>
        private int TrenutnaPozicijaPovezivanja = -1;

        /// <summary>
        /// The internal receipts of the session's warehouse from warehouse sifraOtpremnogMagacina
        /// (named nazivOtpremnogMagacina), with that warehouse's internal delivery notes to this one.
        /// </summary>
        public Interna_prijemnica(uint sifraOtpremnogMagacina, string nazivOtpremnogMagacina)
        {
            InitializeComponent();
            SifraOtpremnogMagacina = sifraOtpremnogMagacina;
            NazivOtpremnogMagacina = nazivOtpremnogMagacina;
        }

        /// <summary>
        /// The lines of a receipt; the header id follows.
        /// </summary>
        private string stavkeAdapterCommand { get { return Dokumenti.StavkeSvojeStrane; } }

        /// <summary>
        /// The lines of a delivery note of the issuing warehouse ('v'), seen from this one.
        /// </summary>
        private string stavkeAdapterCommand2 { get { return string.Format(Dokumenti.StavkeDrugeStrane, maloprodaja ? 1 : 0); } }

        private void Interna_prijemnica_Load(object sender, EventArgs e)
        {
            int tip = Dokumenti.TipMagacina(SifraOtpremnogMagacina);
            TipMagacina2JeVeleprodaja = Dokumenti.Veleprodajni(tip);
            TipMagacina2JeMaloprodaja = Dokumenti.Maloprodajni(tip);
            // Unlike the two flags above, this one describes the session's own warehouse, not the
            // issuing one.
            maloprodaja = Dokumenti.Maloprodajni(Dokumenti.TipMagacina(Program.SifraMagacina));
            conn = new MySqlConnection(Program.ConnectionString);
            Dokumenti.AdapteriPrijema(conn, Program.SifraMagacina, SifraOtpremnogMagacina, out AdapterIP, out AdapterStavkiIP);
            TabelaIP = new DataTable("zaglavlje");
            TabelaStavkiIP = new DataTable("stavke");
            Dokumenti.PopuniSpisak(AdapterIP, TabelaIP);
            AdapterStavkiIP.Fill(TabelaStavkiIP);
            // The issuing warehouse's side: a wholesale price is without VAT, a retail one holds it.
            TabelaStavkiIP.Columns.Add("ProdajnaVrednost2", typeof(decimal));
            TabelaStavkiIP.Columns.Add("IznosPDV2", typeof(decimal));
            TabelaStavkiIP.Columns.Add("ProdajnaVrednostBezPDV2", typeof(decimal));
            // Retail side, price 120, quantity 1, rate 20: value 120, VAT 120*(1-100/120)=20, net
            // 100. Wholesale side with price 100: net 100, VAT 100*0.2=20, value 120.
            TabelaStavkiIP.Columns["ProdajnaVrednost2"].Expression = TipMagacina2JeMaloprodaja ? "NabavnaCena*Kolicina" : "IznosPDV2+ProdajnaVrednostBezPDV2";
            // The 100.0 in the wholesale branch keeps the rate from being cut to zero by
            // whole-number division.
            TabelaStavkiIP.Columns["IznosPDV2"].Expression = TipMagacina2JeMaloprodaja ? "ProdajnaVrednost2*(1-100/(100+Procenat2))" : "NabavnaCena*Kolicina*(Procenat2/100.0)";
            TabelaStavkiIP.Columns["ProdajnaVrednostBezPDV2"].Expression = TipMagacina2JeMaloprodaja ? "ProdajnaVrednost2-IznosPDV2" : "NabavnaCena*Kolicina";
            PovezivanjeIP = new BindingSource(TabelaIP, null);
            PovezivanjeStavkiIP = new BindingSource(TabelaStavkiIP, null);
            Dokumenti.Povezi(PovezivanjeIP, PovezivanjeStavkiIP, dataGridView1, dataGridView2, bindingNavigator1, BrojKalukulacije, DatumFakture, DatumPrometa);
            Dizajn.BezLaznihIzmena(TabelaIP, TabelaStavkiIP);
            Text = "Interna prijemnica    " + Program.ImeMagacina + " <- " + NazivOtpremnogMagacina;
            // Recorded before the handler is attached, so the position change helper starts from
            // the row shown after binding.
            TrenutnaPozicijaPovezivanja = PovezivanjeIP.Position;
            OsvezavanjePrikaza();
            // Attached last, so filling and binding in Load do not fire the save check or the
            // refresh.
            PovezivanjeIP.PositionChanged += new EventHandler(PovezivanjeUlaznihFaktura_PositionChanged);
        }

        private void PovezivanjeUlaznihFaktura_PositionChanged(object sender, EventArgs e)
        {
            // Receives the save condition and the refresh method as callbacks, with both tables.
            Dokumenti.PromenaPozicije(PovezivanjeIP, ref TrenutnaPozicijaPovezivanja, UslovOSnimanju, OsvezavanjePrikaza, TabelaIP, TabelaStavkiIP);
        }

        private bool UslovOSnimanju()
        {
            // Hands SnimiIP to the shared check, which can save the pending header and lines.
            return Dokumenti.UslovOSnimanju(SnimiIP, TabelaIP, TabelaStavkiIP);
        }

        private void ZakljucavanjeForme()
        {
            Zakljucaj(true);
        }

        private void OtkljucavanjeForme()
        {
            Zakljucaj(false);
        }

        private void Zakljucaj(bool zakljucano)
        {
            // The same controls are switched for both states; true and false differ only in the
            // flag.
            Dokumenti.Zakljucaj(zakljucano, dataGridView2, null, BrojKalukulacije, DatumFakture, DatumPrometa, toolStripButtonNovaStavka, toolStripButtonBrisi,
                toolStripButtonRasknjizi, unosNoveStavkeToolStripMenuItem, brisanjeDeleteToolStripMenuItem, rasknjiziOtkljucajToolStripMenuItem);
        }

        private void dataGridView1_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Commits pending header edits into TabelaIP before the grid leaves the row.
            PovezivanjeIP.EndEdit();
        }

        private void dataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // When the shared helper returns false, the totals are not recomputed and saving stays
            // as it was.
            if (!Dokumenti.PromenaStavke(dataGridView2, e, "SifraRobeOtpremnogMagacina", Program.SifraMagacina, SifraOtpremnogMagacina, maloprodaja, TipMagacina2JeMaloprodaja, Dokumenti.RobaIzDrugogMagacina))
                return;
            IzracunajSume();
            // The chained assignment enables both the toolbar button and the menu item at once.
            toolStripButtonSnimi.Enabled = snimiIzmeneCtrlSToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Posts the receipt; the stock of both warehouses follows.
        /// </summary>
        private void toolStripButtonRasknjizi_Click(object sender, EventArgs e)
        {
            // Runs on the header panel before posting, the same step the save command takes before
            // SnimiIP.
            Dizajn.UpisiPolja(panelZaglavlje);
            // SnimiIP is passed in, so the posting helper can save before it posts.
            Dokumenti.Rasknjizi(PovezivanjeIP, SnimiIP, Program.SifraMagacina, SifraOtpremnogMagacina);
        }

        private void novaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NovoZaglavlje();
        }

        private void brisanjePrijemniceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With an empty list there is no current receipt, and nothing is deleted.
            if (PovezivanjeIP.Current != null)
                ObrisiIP();
        }

        private void unosNoveStavkeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts a new line in the lines grid at column idRoba.
            dataGridView2.NovaStavka("idRoba");
        }

        private void snimiIzmeneCtrlSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Dizajn.UpisiPolja(panelZaglavlje);
            SnimiIP();
        }

        private void brisanjeDeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ObrisiStavkuIP();
        }

        private void osveziToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OsveziPrikazPozivIzMenija();
        }

        private void stampaCtrlPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Prints the bound lines with the header's number and transaction date, the issuing
            // warehouse as sender and the session's warehouse as receiver.
            StampaDokumenta.StampajInterni(dataSetCRStampe, PovezivanjeStavkiIP, "INTERNA PRIJEMNICA", BrojKalukulacije.Text, DatumPrometa.Value, NazivOtpremnogMagacina,
                Program.ImeMagacina, "Štampa interne prijemnice");
        }
    }
}
