using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.NorrevexUtil.Stampe;
using RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters;
using RMPCSharpMySql.Veleprodaja;

namespace RMPCSharpMySql.Maloprodaja
{
    /// <summary>
    /// The rest of the retail goods receipt (zaglavlje.Opis 'H') of the current store: its
    /// constructors, fields and controls.
    /// </summary>
    public partial class Prijemnica
    {
        private const string OZNAKA_U_ZAGLAVLJU = "H";

        private MySqlConnection conn;
        private MySqlDataAdapter AdapterUlaznihFaktura, AdapterPoslovnihPartnera, AdapterStavkiUlaznihFaktura;
        private DataTable TabelaUlaznihFaktura, TabelaStavkiUlazneFakture, TabelaPoslovnihPartnera;
        private BindingSource PovezivanjeUlaznihFaktura, PovezivanjeStavkiUlaznihFaktura, PovezivanjePoslovnihPartnera;
        private MySqlCommand insertStavke, updateStavke, deleteStavke, insertFakture, updateFakture, deleteFakture;
        private int Prava;
        private PozicioniranjeProzora pozicija;
        private FormWindowState PrethodnoStanje;
        private bool TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera;
        private bool TrebaPronaciOdredjenuKalkulaciju;
        private uint IDKalkulacije, IDRobe;

        public Prijemnica()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens on receipt IDKalkulacije, at its line of goods IDRobe.
        /// </summary>
        public Prijemnica(uint IDKalkulacije, uint IDRobe)
            : this()
        {
            TrebaPronaciOdredjenuKalkulaciju = true;
            this.IDKalkulacije = IDKalkulacije;
            this.IDRobe = IDRobe;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private IContainer components = null;
        private MenuStrip menuStrip1;
        private ToolStrip toolStrip1;
        private BindingNavigator bindingNavigator1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel statusBarDatum, statusBarIznos;
        private Timer timerDatum;
        private ToolStripMenuItem novaPrijemnicaToolStripMenuItem, novaStavkaToolStripMenuItem, snimiIzmeneCtrlSToolStripMenuItem, brisanjeToolStripMenuItem,
            stampaCtrlPToolStripMenuItem;
        private ToolStripButton toolStripButtonNova, toolStripButtonNovaStavka, toolStripButton4, toolStripButtonBrisi, toolStripButton6;
        private SplitContainer splitContainer1;
        private Panel panelZaglavlje;
        private ComboBox comboBox1;
        private TextBox BrojKalukulacije, brFaktureDobavljaca;
        private DateTimePicker DatumFakture, DatumValute, DatumPrometa;
        private DataGridView dataGridView1, dataGridView2;
        private DataSetCRStampe dataSetCRStampe;
        private PDVTableAdapter pDVTableAdapter;

        private void InitializeComponent()
        {
            this.components = new Container();
            this.dataSetCRStampe = new DataSetCRStampe();
            this.pDVTableAdapter = new PDVTableAdapter();
            this.splitContainer1 = new SplitContainer();
            this.panelZaglavlje = new Panel();
            this.dataGridView1 = new DataGridView();
            this.dataGridView2 = new DataGridView();
            this.statusStrip1 = new StatusStrip();
            this.timerDatum = new Timer(this.components);
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.novaPrijemnicaToolStripMenuItem = Dizajn.Stavka("novaPrijemnicaToolStripMenuItem", "Nova &prijemnica", Keys.Insert, this.novaPrijemnica_Click);
            this.novaStavkaToolStripMenuItem = Dizajn.Stavka("novaStavkaToolStripMenuItem", "Unos nove &stavke", Keys.Control | Keys.N, this.novaStavka_Click);
            this.snimiIzmeneCtrlSToolStripMenuItem = Dizajn.Stavka("snimiIzmeneCtrlSToolStripMenuItem", "&Snimi izmene", Keys.Control | Keys.S, this.snimi_Click);
            this.brisanjeToolStripMenuItem = Dizajn.Stavka("brisanjeToolStripMenuItem", "&Brisanje", Keys.Control | Keys.Delete, this.brisanje_Click);
            this.stampaCtrlPToolStripMenuItem = Dizajn.Stavka("stampaCtrlPToolStripMenuItem", "Š&tampa", Keys.Control | Keys.P, this.stampa_Click);
            ToolStripMenuItem prijemnica = new ToolStripMenuItem("&Prijemnica");
            prijemnica.DropDownItems.AddRange(new ToolStripItem[] { this.novaPrijemnicaToolStripMenuItem, this.novaStavkaToolStripMenuItem,
                this.snimiIzmeneCtrlSToolStripMenuItem, this.brisanjeToolStripMenuItem, new ToolStripSeparator(), this.stampaCtrlPToolStripMenuItem, new ToolStripSeparator(),
                Dizajn.Stavka("zatvoriToolStripMenuItem", "&Zatvori", Keys.None, (s, e) => Close()) });
            this.menuStrip1 = new MenuStrip();
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Items.Add(prijemnica);
            // 
            // toolStrip1
            // 
            this.toolStripButtonNova = Dizajn.Taster("toolStripButtonNova", "Nova prijemnica", this.novaPrijemnica_Click);
            this.toolStripButtonNovaStavka = Dizajn.Taster("toolStripButtonNovaStavka", "Nova stavka", this.novaStavka_Click);
            this.toolStripButton4 = Dizajn.Taster("toolStripButton4", "Snimi", this.snimi_Click);
            this.toolStripButtonBrisi = Dizajn.Taster("toolStripButtonBrisi", "Briši", this.brisanje_Click);
            this.toolStripButton6 = Dizajn.Taster("toolStripButton6", "Štampa", this.stampa_Click);
            this.toolStrip1 = new ToolStrip();
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripButtonNova, this.toolStripButtonNovaStavka, this.toolStripButton4,
                this.toolStripButtonBrisi, new ToolStripSeparator(), this.toolStripButton6 });
            this.bindingNavigator1 = Dizajn.Navigator("bindingNavigator1");
            // 
            // statusStrip1, timerDatum: the booking date, kept current
            // 
            this.statusBarDatum = new ToolStripStatusLabel();
            this.statusBarIznos = new ToolStripStatusLabel();
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.statusBarDatum, this.statusBarIznos });
            this.timerDatum.Interval = 1000;
            this.timerDatum.Enabled = true;
            this.timerDatum.Tick += new EventHandler(this.timerDatum_Tick);
            // 
            // dataGridView1: the receipts; a ticked Status locks one (its goods count in the stock)
            // 
            DataGridViewCheckBoxColumn zaKalkulaciju = Dizajn.Kvacica("ZaKalkulaciju1", "U kalkulaciji", 60, true);
            zaKalkulaciju.ThreeState = true;
            Dizajn.Grid(this.dataGridView1, "dataGridView1", zaKalkulaciju, Dizajn.Kolona("DatumDokumenta", "Datum", 75, "dd.MM.yyyy", true),
                Dizajn.Kolona("BrojKalkulacijeFakture", "Broj", 50, null, true), Dizajn.Kvacica("Status", "Zaključena", 60, false),
                Dizajn.Kolona("Dobavljac", "Dobavljač", 150, null, true), Dizajn.Kolona("BrojFaktureDobavljaca", "Broj dokumenta dobavljača", 110, null, true));
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.RowValidating += new DataGridViewCellCancelEventHandler(this.dataGridView1_RowValidating);
            // A ticked Status goes into the receipt at once (a check box waits for its cell to be left).
            this.dataGridView1.CellContentClick += (s, e) => this.dataGridView1.EndEdit();
            // 
            // dataGridView2: the receipt's lines
            // 
            Dizajn.Grid(this.dataGridView2, "dataGridView2", Dizajn.Kolona("idRoba", "Šifra", 60, null, false), Dizajn.Kolona("Naziv", "Naziv", 200, null, true),
                Dizajn.Kolona("JedinicaMere", "JM", 40, null, true), Dizajn.Kolona("Kolicina", "Količina", 70, "N3", false),
                Dizajn.Kolona("NabavnaCena", "Nabavna cena", 80, "N2", false), Dizajn.Kolona("NabavnaVrednost", "Nabavna vrednost", 90, "N2", true),
                Dizajn.Kolona("ProdajnaCena", "Maloprodajna cena", 80, "N2", false), Dizajn.Kolona("ProcenatPDV", "PDV %", 45, "0'%'", true),
                Dizajn.Kolona("ProdajnaVrednostBezPDV", "Vrednost bez PDV-a", 90, "N2", true), Dizajn.Kolona("IznosPDV", "PDV", 70, "N2", true),
                Dizajn.Kolona("ProdajnaVrednost", "Prodajna vrednost sa PDV-om", 100, "N2", true), Dizajn.Kvacica("ZaKalkulaciju2", "U kalkulaciji", 60, true));
            Dizajn.UpisujUStavke(this.dataGridView2);
            this.dataGridView2.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridView2_CellValueChanged);
            this.dataGridView2.CellDoubleClick += (s, e) => Dizajn.IzaberiRobu(this.dataGridView2, e, Program.SifraMagacina);
            // 
            // panelZaglavlje: the receipt's header
            // 
            this.panelZaglavlje.Dock = DockStyle.Top;
            this.panelZaglavlje.Height = 50;
            this.comboBox1 = Dizajn.Polje(this.panelZaglavlje, new ComboBox(), "comboBox1", "Dobavljač", 6, 4, 260);
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.BrojKalukulacije = Dizajn.Polje(this.panelZaglavlje, new TextBox(), "BrojKalukulacije", "Broj prijemnice", 274, 4, 90);
            this.brFaktureDobavljaca = Dizajn.Polje(this.panelZaglavlje, new TextBox(), "brFaktureDobavljaca", "Broj dokumenta dobavljača", 372, 4, 150);
            this.DatumFakture = Dizajn.Polje(this.panelZaglavlje, new DateTimePicker(), "DatumFakture", "Datum dokumenta", 530, 4, 110);
            this.DatumPrometa = Dizajn.Polje(this.panelZaglavlje, new DateTimePicker(), "DatumPrometa", "Datum prometa", 646, 4, 110);
            this.DatumValute = Dizajn.Polje(this.panelZaglavlje, new DateTimePicker(), "DatumValute", "Datum valute", 762, 4, 110);
            foreach (DateTimePicker datum in new[] { this.DatumFakture, this.DatumPrometa, this.DatumValute })
                datum.Format = DateTimePickerFormat.Short;
            this.brFaktureDobavljaca.KeyDown += new KeyEventHandler(this.brFaktureDobavljaca_KeyDown);
            this.BrojKalukulacije.KeyDown += new KeyEventHandler(this.BrojKalukulacije_KeyDown);
            this.DatumFakture.KeyDown += new KeyEventHandler(this.DatumFakture_KeyDown);
            this.DatumValute.KeyDown += new KeyEventHandler(this.DatumValute_KeyDown);
            // 
            // splitContainer1: the list on the left, the receipt on the right
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView1);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView2);
            this.splitContainer1.Panel2.Controls.Add(this.panelZaglavlje);
            // 
            // Prijemnica
            // 
            Dizajn.Prozor(this, this.splitContainer1, this.statusStrip1, this.menuStrip1, this.toolStrip1, this.bindingNavigator1);
            this.Name = "Prijemnica";
            this.Text = "Prijemnice";
            this.Load += new EventHandler(this.KalkulacijaUlazRobe_Load);
            this.FormClosing += new FormClosingEventHandler(this.KalkulacijaUlazRobe_FormClosing);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
