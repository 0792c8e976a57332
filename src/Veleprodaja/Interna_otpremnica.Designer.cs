using RMPCSharpMySql.Maloprodaja;
using System;
using System.Drawing.Printing;
using System.Resources;
using System.Windows.Forms;

namespace RMPCSharpMySql.Veleprodaja {
    public partial class Interna_otpremnica : Form {

        public static String OZNAKA_U_ZAGLAVLJU = "v";

        private System.ComponentModel.IContainer components = null;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem otpremnicaToolStripMenuItem;
        private ToolStripMenuItem novaToolStripMenuItem;
        private ToolStripMenuItem brisanjeOtpremniceToolStripMenuItem;
        private ToolStripMenuItem unosNoveStavkeToolStripMenuItem;
        private ToolStripMenuItem snimiIzmeneCtrlSToolStripMenuItem;
        private ToolStripMenuItem brisanjeDeleteToolStripMenuItem;
        private ToolStripMenuItem rasknjiziOtkljucajToolStripMenuItem;
        private ToolStripMenuItem stampaCtrlPToolStripMenuItem;
        private ToolStripMenuItem prenesiProdajnuCenuUMagacin2ToolStripMenuItem;
        private ToolStripMenuItem osveziToolStripMenuItem;
        private ToolStripMenuItem prijemniMagacinToolStripMenuItem;
        private BindingNavigator bindingNavigator1;
        private ToolStripButton toolStripButtonNova;
        private ToolStripButton toolStripButtonNovaStaka;
        private ToolStripButton toolStripButtonSnimi;
        private ToolStripButton toolStripButtonBrisi;
        private ToolStripButton toolStripButtonZakljucaj;
        private ToolStripButton toolStripButton10;
        private ToolStripButton toolStripButtonStampaj;
        private SplitContainer splitContainer1;
        private Panel panelZaglavlje;
        private GridDokumenta dataGridView1;
        private GridDokumenta dataGridView2;
        private TextBox BrojKalukulacije;
        private DateTimePicker DatumFakture;
        private DateTimePicker DatumPrometa;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel statusBarDatum;
        private ToolStripStatusLabel UkupnaProdajnaVrednostLabel;
        private ToolStripStatusLabel UkupnaProdajnaVrednostLabel2;
        private Timer timerDatum;
        private NorrevexUtil.Stampe.DataSetCRStampe dataSetCRStampe;
        private NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.PDVTableAdapter pDVTableAdapter;
        private NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.FirmeTableAdapter firmeTableAdapter;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataSetCRStampe = new NorrevexUtil.Stampe.DataSetCRStampe();
            this.pDVTableAdapter = new NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.PDVTableAdapter();
            this.firmeTableAdapter = new NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.FirmeTableAdapter();
            this.timerDatum = new Timer(this.components);
            this.timerDatum.Interval = 60000;
            this.timerDatum.Enabled = true;
            this.timerDatum.Tick += new EventHandler(this.timerDatum_Tick);
            this.dataGridView1 = new GridDokumenta();
            this.dataGridView2 = new GridDokumenta();
            this.splitContainer1 = new SplitContainer();
            this.panelZaglavlje = new Panel();
            this.statusStrip1 = new StatusStrip();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.novaToolStripMenuItem = Dizajn.Stavka("novaToolStripMenuItem", "&Nova otpremnica", Keys.Control | Keys.N, this.novaToolStripMenuItem_Click);
            this.brisanjeOtpremniceToolStripMenuItem = Dizajn.Stavka("brisanjeOtpremniceToolStripMenuItem", "Brisanje &otpremnice", Keys.None, this.brisanjeOtpremniceToolStripMenuItem_Click);
            this.unosNoveStavkeToolStripMenuItem = Dizajn.Stavka("unosNoveStavkeToolStripMenuItem", "Unos nove &stavke", Keys.Insert, this.unosNoveStavkeToolStripMenuItem_Click);
            this.snimiIzmeneCtrlSToolStripMenuItem = Dizajn.Stavka("snimiIzmeneCtrlSToolStripMenuItem", "&Snimi izmene", Keys.Control | Keys.S, this.snimiIzmeneCtrlSToolStripMenuItem_Click);
            this.brisanjeDeleteToolStripMenuItem = Dizajn.Stavka("brisanjeDeleteToolStripMenuItem", "&Brisanje stavke", Keys.Control | Keys.Delete, this.brisanjeDeleteToolStripMenuItem_Click);
            this.rasknjiziOtkljucajToolStripMenuItem = Dizajn.Stavka("rasknjiziOtkljucajToolStripMenuItem", Program.TextZaRasknjizavanje, Keys.Control | Keys.K, this.rasknjiziOtkljucajToolStripMenuItem_Click);
            this.osveziToolStripMenuItem = Dizajn.Stavka("osveziToolStripMenuItem", "Osve&ži", Keys.F5, this.osveziToolStripMenuItem_Click);
            this.stampaCtrlPToolStripMenuItem = Dizajn.Stavka("stampaCtrlPToolStripMenuItem", "Š&tampa", Keys.None, this.stampaCtrlPToolStripMenuItem_Click);
            // No price transfer: the item is kept for the code that enables it.
            this.prenesiProdajnuCenuUMagacin2ToolStripMenuItem = Dizajn.Stavka("prenesiProdajnuCenuUMagacin2ToolStripMenuItem", "Prenesi prodajnu cenu", Keys.None, null);
            this.prenesiProdajnuCenuUMagacin2ToolStripMenuItem.Visible = false;
            this.otpremnicaToolStripMenuItem = new ToolStripMenuItem("&Otpremnica");
            this.otpremnicaToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.novaToolStripMenuItem, this.unosNoveStavkeToolStripMenuItem,
                this.snimiIzmeneCtrlSToolStripMenuItem, this.brisanjeDeleteToolStripMenuItem, this.brisanjeOtpremniceToolStripMenuItem, new ToolStripSeparator(),
                this.rasknjiziOtkljucajToolStripMenuItem, this.stampaCtrlPToolStripMenuItem, this.prenesiProdajnuCenuUMagacin2ToolStripMenuItem, this.osveziToolStripMenuItem });
            this.prijemniMagacinToolStripMenuItem = new ToolStripMenuItem("&Prijemni magacin");
            this.prijemniMagacinToolStripMenuItem.Name = "prijemniMagacinToolStripMenuItem";
            this.menuStrip1 = new MenuStrip();
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.otpremnicaToolStripMenuItem, this.prijemniMagacinToolStripMenuItem });
            // 
            // bindingNavigator1: the notes, and the commands
            // 
            this.toolStripButtonNova = Dizajn.Taster("toolStripButtonNova", "Nova", this.novaToolStripMenuItem_Click);
            this.toolStripButtonNovaStaka = Dizajn.Taster("toolStripButtonNovaStaka", "Nova stavka", this.unosNoveStavkeToolStripMenuItem_Click);
            this.toolStripButtonSnimi = Dizajn.Taster("toolStripButtonSnimi", "Snimi", this.snimiIzmeneCtrlSToolStripMenuItem_Click);
            this.toolStripButtonBrisi = Dizajn.Taster("toolStripButtonBrisi", "Briši stavku", this.brisanjeDeleteToolStripMenuItem_Click);
            this.toolStripButtonZakljucaj = Dizajn.Taster("toolStripButtonZakljucaj", Program.TextZaRasknjizavanje, this.toolStripButtonZakljucaj_Click);
            this.toolStripButton10 = Dizajn.Taster("toolStripButton10", Program.TextZaOtkljucavanje, this.toolStripButton10_Click);
            this.toolStripButton10.ToolTipText = "Otključava rasknjiženu otpremnicu i vraća robu na zalihe (uz šifru korisnika)";
            this.toolStripButtonStampaj = Dizajn.Taster("toolStripButtonStampaj", "Štampa", this.stampaCtrlPToolStripMenuItem_Click);
            this.bindingNavigator1 = Dizajn.Navigator("bindingNavigator1");
            this.bindingNavigator1.Items.AddRange(new ToolStripItem[] { new ToolStripSeparator(), this.toolStripButtonNova, this.toolStripButtonNovaStaka,
                this.toolStripButtonSnimi, this.toolStripButtonBrisi, new ToolStripSeparator(), this.toolStripButtonZakljucaj, this.toolStripButton10, this.toolStripButtonStampaj });
            // 
            // statusStrip1
            // 
            this.statusBarDatum = new ToolStripStatusLabel();
            this.UkupnaProdajnaVrednostLabel = new ToolStripStatusLabel();
            this.UkupnaProdajnaVrednostLabel.Spring = true;
            this.UkupnaProdajnaVrednostLabel2 = new ToolStripStatusLabel();
            this.UkupnaProdajnaVrednostLabel2.Spring = true;
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.statusBarDatum, this.UkupnaProdajnaVrednostLabel, this.UkupnaProdajnaVrednostLabel2 });
            // 
            // dataGridView1: the notes
            // 
            Dizajn.Grid(this.dataGridView1, "dataGridView1", Dizajn.Kolona("BrojKalkulacijeFakture", "Broj", 60, null, true),
                Dizajn.Kolona("DatumDokumenta", "Datum", 75, "dd.MM.yyyy", true), Dizajn.Kvacica("Status", "Rasknjižena", 40, true));
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.RowValidating += new DataGridViewCellCancelEventHandler(this.dataGridView1_RowValidating);
            // 
            // dataGridView2: the lines; the goods and prices of the receiving warehouse are its second ones
            // 
            Dizajn.Grid(this.dataGridView2, "dataGridView2", Dizajn.Kolona("idRoba", "Šifra robe", 70, null, false),
                Dizajn.Kolona("Naziv", "Naziv", 190, null, true), Dizajn.Kolona("JedinicaMere", "JM", 40, null, true),
                Dizajn.Kolona("Kolicina", "Količina", 70, "N3", false), Dizajn.Kolona("ProdajnaCena", "Prodajna cena", 85, "N2", false),
                Dizajn.Kolona("ProdajnaVrednostBezPDV", "Prodajna vrednost", 95, "N2", true), Dizajn.Kolona("ProcenatPDV", "PDV %", 45, null, true),
                Dizajn.Kolona("IznosPDV", "PDV", 75, "N2", true), Dizajn.Kolona("ProdajnaVrednost", "Vrednost sa PDV", 95, "N2", true),
                Dizajn.Kolona("SifraPrijemnogMagacina", "Šifra robe", 70, null, false), Dizajn.Kolona("ProdajnaCena2", "Prodajna cena", 85, "N2", false),
                Dizajn.Kolona("ProdajnaVrednostBezPDV2", "Prodajna vrednost", 95, "N2", true), Dizajn.Kolona("RazlikaUCeni", "Razlika u ceni", 85, "N2", true));
            Dizajn.Podaci(this.dataGridView2, "Naziv", "NazivRobe", "ProcenatPDV", "Procenat", "SifraPrijemnogMagacina", "idRoba2", "ProdajnaCena2", "NabavnaCena");
            this.dataGridView2.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridView2_CellValueChanged);
            // 
            // panelZaglavlje: the note's header
            // 
            this.panelZaglavlje.Dock = DockStyle.Top;
            this.panelZaglavlje.Height = 48;
            this.BrojKalukulacije = Dizajn.Polje(this.panelZaglavlje, new TextBox(), "BrojKalukulacije", "Broj otpremnice", 6, 4, 90);
            this.DatumFakture = Dizajn.Polje(this.panelZaglavlje, new DateTimePicker(), "DatumFakture", "Datum otpremnice", 104, 4, 110);
            this.DatumPrometa = Dizajn.Polje(this.panelZaglavlje, new DateTimePicker(), "DatumPrometa", "Datum prometa", 220, 4, 110);
            this.DatumFakture.Format = this.DatumPrometa.Format = DateTimePickerFormat.Short;
            this.BrojKalukulacije.TextChanged += new EventHandler(this.BrojKalukulacije_TextChanged);
            this.BrojKalukulacije.KeyDown += new KeyEventHandler(this.brFaktureDobavljaca_KeyDown);
            this.DatumFakture.ValueChanged += new EventHandler(this.DatumFakture_ValueChanged);
            this.DatumFakture.KeyDown += new KeyEventHandler(this.DatumFakture_KeyDown);
            this.DatumPrometa.KeyDown += new KeyEventHandler(this.DatumFakture_KeyDown);
            // 
            // splitContainer1: the notes beside the chosen one
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView1);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView2);
            this.splitContainer1.Panel2.Controls.Add(this.panelZaglavlje);
            // 
            // Interna_otpremnica
            // 
            Dizajn.Prozor(this, this.splitContainer1, this.statusStrip1, this.menuStrip1, this.bindingNavigator1);
            this.Name = "Interna_otpremnica";
            this.Text = "Interna otpremnica";
            this.Load += new EventHandler(this.InternaOtpremnica_Load);
            this.FormClosing += new FormClosingEventHandler(this.KalkulacijaUlazRobe_FormClosing);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
