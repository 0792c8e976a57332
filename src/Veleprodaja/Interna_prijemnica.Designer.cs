using System;
using System.Windows.Forms;

namespace RMPCSharpMySql.Veleprodaja
{
    public partial class Interna_prijemnica
    {
        private System.ComponentModel.IContainer components = null;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem prijemnicaToolStripMenuItem;
        private ToolStripMenuItem novaToolStripMenuItem;
        private ToolStripMenuItem brisanjePrijemniceToolStripMenuItem;
        private ToolStripMenuItem unosNoveStavkeToolStripMenuItem;
        private ToolStripMenuItem snimiIzmeneCtrlSToolStripMenuItem;
        private ToolStripMenuItem brisanjeDeleteToolStripMenuItem;
        private ToolStripMenuItem rasknjiziOtkljucajToolStripMenuItem;
        private ToolStripMenuItem stampaCtrlPToolStripMenuItem;
        private ToolStripMenuItem osveziToolStripMenuItem;
        private BindingNavigator bindingNavigator1;
        private ToolStripButton toolStripButtonNova;
        private ToolStripButton toolStripButtonNovaStavka;
        private ToolStripButton toolStripButtonSnimi;
        private ToolStripButton toolStripButtonBrisi;
        private ToolStripButton toolStripButtonRasknjizi;
        private ToolStripButton toolStripButtonStampaj;
        private SplitContainer splitContainer1;
        private Panel panelZaglavlje;
        private GridDokumenta dataGridView1;
        private GridDokumenta dataGridView2;
        private TextBox BrojKalukulacije;
        private DateTimePicker DatumFakture;
        private DateTimePicker DatumPrometa;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel UkupnaProdajnaVrednostLabel;
        private ToolStripStatusLabel UkupnaProdajnaVrednost2Label;
        private NorrevexUtil.Stampe.DataSetCRStampe dataSetCRStampe;
        private NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.PDVTableAdapter pDVTableAdapter;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataSetCRStampe = new NorrevexUtil.Stampe.DataSetCRStampe();
            this.pDVTableAdapter = new NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.PDVTableAdapter();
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
            this.novaToolStripMenuItem = Dizajn.Stavka("novaToolStripMenuItem", "&Nova prijemnica", Keys.Control | Keys.N, this.novaToolStripMenuItem_Click);
            this.brisanjePrijemniceToolStripMenuItem = Dizajn.Stavka("brisanjePrijemniceToolStripMenuItem", "Brisanje &prijemnice", Keys.None, this.brisanjePrijemniceToolStripMenuItem_Click);
            this.unosNoveStavkeToolStripMenuItem = Dizajn.Stavka("unosNoveStavkeToolStripMenuItem", "Unos nove &stavke", Keys.Insert, this.unosNoveStavkeToolStripMenuItem_Click);
            this.snimiIzmeneCtrlSToolStripMenuItem = Dizajn.Stavka("snimiIzmeneCtrlSToolStripMenuItem", "&Snimi izmene", Keys.Control | Keys.S, this.snimiIzmeneCtrlSToolStripMenuItem_Click);
            this.brisanjeDeleteToolStripMenuItem = Dizajn.Stavka("brisanjeDeleteToolStripMenuItem", "&Brisanje stavke", Keys.Control | Keys.Delete, this.brisanjeDeleteToolStripMenuItem_Click);
            this.rasknjiziOtkljucajToolStripMenuItem = Dizajn.Stavka("rasknjiziOtkljucajToolStripMenuItem", Program.TextZaRasknjizavanje, Keys.Control | Keys.K, this.toolStripButtonRasknjizi_Click);
            this.osveziToolStripMenuItem = Dizajn.Stavka("osveziToolStripMenuItem", "Osve&ži", Keys.F5, this.osveziToolStripMenuItem_Click);
            this.stampaCtrlPToolStripMenuItem = Dizajn.Stavka("stampaCtrlPToolStripMenuItem", "Š&tampa", Keys.None, this.stampaCtrlPToolStripMenuItem_Click);
            this.prijemnicaToolStripMenuItem = new ToolStripMenuItem("&Prijemnica");
            this.prijemnicaToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.novaToolStripMenuItem, this.unosNoveStavkeToolStripMenuItem,
                this.snimiIzmeneCtrlSToolStripMenuItem, this.brisanjeDeleteToolStripMenuItem, this.brisanjePrijemniceToolStripMenuItem, new ToolStripSeparator(),
                this.rasknjiziOtkljucajToolStripMenuItem, this.stampaCtrlPToolStripMenuItem, this.osveziToolStripMenuItem });
            this.menuStrip1 = new MenuStrip();
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Items.Add(this.prijemnicaToolStripMenuItem);
            // 
            // bindingNavigator1: the receipts, and the commands
            // 
            this.toolStripButtonNova = Dizajn.Taster("toolStripButtonNova", "Nova", this.novaToolStripMenuItem_Click);
            this.toolStripButtonNovaStavka = Dizajn.Taster("toolStripButtonNovaStavka", "Nova stavka", this.unosNoveStavkeToolStripMenuItem_Click);
            this.toolStripButtonSnimi = Dizajn.Taster("toolStripButtonSnimi", "Snimi", this.snimiIzmeneCtrlSToolStripMenuItem_Click);
            this.toolStripButtonBrisi = Dizajn.Taster("toolStripButtonBrisi", "Briši stavku", this.brisanjeDeleteToolStripMenuItem_Click);
            this.toolStripButtonRasknjizi = Dizajn.Taster("toolStripButtonRasknjizi", Program.TextZaRasknjizavanje, this.toolStripButtonRasknjizi_Click);
            this.toolStripButtonStampaj = Dizajn.Taster("toolStripButtonStampaj", "Štampa", this.stampaCtrlPToolStripMenuItem_Click);
            this.bindingNavigator1 = Dizajn.Navigator("bindingNavigator1");
            this.bindingNavigator1.Items.AddRange(new ToolStripItem[] { new ToolStripSeparator(), this.toolStripButtonNova, this.toolStripButtonNovaStavka,
                this.toolStripButtonSnimi, this.toolStripButtonBrisi, new ToolStripSeparator(), this.toolStripButtonRasknjizi, this.toolStripButtonStampaj });
            // 
            // statusStrip1
            // 
            this.UkupnaProdajnaVrednostLabel = new ToolStripStatusLabel();
            this.UkupnaProdajnaVrednostLabel.Spring = true;
            this.UkupnaProdajnaVrednost2Label = new ToolStripStatusLabel();
            this.UkupnaProdajnaVrednost2Label.Spring = true;
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.UkupnaProdajnaVrednostLabel, this.UkupnaProdajnaVrednost2Label });
            // 
            // dataGridView1: the receipts, and the notes of the issuing warehouse to this one
            // 
            Dizajn.Grid(this.dataGridView1, "dataGridView1", Dizajn.Kolona("BrojKalkulacijeFakture", "Broj", 60, null, true),
                Dizajn.Kolona("DatumDokumenta", "Datum", 75, "dd.MM.yyyy", true), Dizajn.Kvacica("Status", "Rasknjižena", 40, true));
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.RowValidating += new DataGridViewCellCancelEventHandler(this.dataGridView1_RowValidating);
            // 
            // dataGridView2: the lines; the goods and prices of the issuing warehouse are its second ones
            // 
            Dizajn.Grid(this.dataGridView2, "dataGridView2", Dizajn.Kolona("idRoba", "Šifra robe", 70, null, false),
                Dizajn.Kolona("Naziv", "Naziv", 190, null, true), Dizajn.Kolona("JedinicaMere", "JM", 40, null, true),
                Dizajn.Kolona("Kolicina", "Količina", 70, "N3", false), Dizajn.Kolona("ProdajnaCena", "Prodajna cena", 85, "N2", false),
                Dizajn.Kolona("ProdajnaVrednostBezPDV", "Prodajna vrednost", 95, "N2", true), Dizajn.Kolona("ProcenatPDV", "PDV %", 45, null, true),
                Dizajn.Kolona("IznosPDV", "PDV", 75, "N2", true), Dizajn.Kolona("ProdajnaVrednost", "Vrednost sa PDV", 95, "N2", true),
                Dizajn.Kolona("SifraRobeOtpremnogMagacina", "Šifra robe", 70, null, false), Dizajn.Kolona("ProdajnaCena2", "Prodajna cena", 85, "N2", false),
                Dizajn.Kolona("ProdajnaVrednostBezPDV2", "Prodajna vrednost", 95, "N2", true));
            Dizajn.Podaci(this.dataGridView2, "Naziv", "NazivRobe", "ProcenatPDV", "Procenat", "SifraRobeOtpremnogMagacina", "idRoba2", "ProdajnaCena2", "NabavnaCena");
            this.dataGridView2.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridView2_CellValueChanged);
            // 
            // panelZaglavlje: the receipt's header
            // 
            this.panelZaglavlje.Dock = DockStyle.Top;
            this.panelZaglavlje.Height = 48;
            this.BrojKalukulacije = Dizajn.Polje(this.panelZaglavlje, new TextBox(), "BrojKalukulacije", "Broj prijemnice", 6, 4, 90);
            this.DatumFakture = Dizajn.Polje(this.panelZaglavlje, new DateTimePicker(), "DatumFakture", "Datum prijemnice", 104, 4, 110);
            this.DatumPrometa = Dizajn.Polje(this.panelZaglavlje, new DateTimePicker(), "DatumPrometa", "Datum prometa", 220, 4, 110);
            this.DatumFakture.Format = this.DatumPrometa.Format = DateTimePickerFormat.Short;
            this.BrojKalukulacije.TextChanged += new EventHandler(this.BrojKalukulacije_TextChanged);
            this.DatumFakture.ValueChanged += new EventHandler(this.DatumFakture_ValueChanged);
            // 
            // splitContainer1: the receipts beside the chosen one
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView1);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView2);
            this.splitContainer1.Panel2.Controls.Add(this.panelZaglavlje);
            // 
            // Interna_prijemnica
            // 
            Dizajn.Prozor(this, this.splitContainer1, this.statusStrip1, this.menuStrip1, this.bindingNavigator1);
            this.Name = "Interna_prijemnica";
            this.Text = "Interna prijemnica";
            this.Load += new EventHandler(this.Interna_prijemnica_Load);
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
