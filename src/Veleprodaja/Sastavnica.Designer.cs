using System;
using System.Data;
using System.Windows.Forms;

namespace RMPCSharpMySql.Veleprodaja
{
    public partial class Sastavnica
    {
        private System.ComponentModel.IContainer components = null;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem sastavnicaToolStripMenuItem;
        private ToolStripMenuItem osveziToolStripMenuItem;
        private BindingNavigator bindingNavigator1;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainerStavke;
        private Panel panelZaglavlje;
        private DateTimePicker DatumPrometa;
        private DataGridView dataGridView3;
        private StatusStrip statusStrip1;
        private NorrevexUtil.Stampe.DataSetCRStampe dataSetCRStampe;
        private NorrevexUtil.DataSet2 dataSet2;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataSetCRStampe = new NorrevexUtil.Stampe.DataSetCRStampe();
            this.dataSet2 = new NorrevexUtil.DataSet2();
            this.dataGridView1 = new DataGridView();
            this.dataGridView2 = new DataGridView();
            this.dataGridView3 = new DataGridView();
            this.splitContainer1 = new SplitContainer();
            this.splitContainerStavke = new SplitContainer();
            this.panelZaglavlje = new Panel();
            this.statusStrip1 = new StatusStrip();
            this.splitContainer1.SuspendLayout();
            this.splitContainerStavke.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.snimiIzmeneCtrlSToolStripMenuItem = Dizajn.Stavka("snimiIzmeneCtrlSToolStripMenuItem", "&Snimi izmene", Keys.Control | Keys.S, this.snimiIzmeneCtrlSToolStripMenuItem_Click);
            this.stampaCtrlPToolStripMenuItem = Dizajn.Stavka("stampaCtrlPToolStripMenuItem", "Š&tampa", Keys.Control | Keys.P, this.stampa_Click);
            this.osveziToolStripMenuItem = Dizajn.Stavka("osveziToolStripMenuItem", "Osve&ži", Keys.F5, this.osveziToolStripMenuItem_Click);
            this.sastavnicaToolStripMenuItem = new ToolStripMenuItem("&Sastavnica");
            this.sastavnicaToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.snimiIzmeneCtrlSToolStripMenuItem, this.stampaCtrlPToolStripMenuItem,
                this.osveziToolStripMenuItem });
            this.menuStrip1 = new MenuStrip();
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Items.Add(this.sastavnicaToolStripMenuItem);
            // 
            // bindingNavigator1: the documents, and the commands
            // 
            this.toolStripButtonSnimi = Dizajn.Taster("toolStripButtonSnimi", "Snimi", this.snimiIzmeneCtrlSToolStripMenuItem_Click);
            this.toolStripButtonStampaj = Dizajn.Taster("toolStripButtonStampaj", "Štampa", this.stampa_Click);
            this.bindingNavigator1 = Dizajn.Navigator("bindingNavigator1");
            this.bindingNavigator1.Items.AddRange(new ToolStripItem[] { new ToolStripSeparator(), this.toolStripButtonSnimi, this.toolStripButtonStampaj });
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
            // dataGridView1: the receipts and notes from the production warehouse
            // 
            this.BrojKalkulacijeFakture = Dizajn.Kolona("BrojKalkulacijeFakture", "Broj", 60, null, true);
            this.DatumDokumenta = Dizajn.Kolona("DatumDokumenta", "Datum", 75, "dd.MM.yyyy", true);
            Dizajn.Grid(this.dataGridView1, "dataGridView1", this.BrojKalkulacijeFakture, this.DatumDokumenta, Dizajn.Kvacica("Status", "Rasknjižena", 40, true));
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 
            // dataGridView2: the document's goods; those of the production warehouse are the second ones
            // 
            this.idRoba = Dizajn.Kolona("idRoba", "Šifra robe", 70, null, true);
            this.Kolicina = Dizajn.Kolona("Kolicina", "Količina", 70, "N3", true);
            this.ProdajnaCena = Dizajn.Kolona("ProdajnaCena", "Prodajna cena", 85, "N2", true);
            this.ProdajnaVrednostBezPDV = Dizajn.Kolona("ProdajnaVrednostBezPDV", "Prodajna vrednost", 95, "N2", true);
            this.IznosPDV = Dizajn.Kolona("IznosPDV", "PDV", 75, "N2", true);
            this.ProdajnaVrednost = Dizajn.Kolona("ProdajnaVrednost", "Vrednost sa PDV", 95, "N2", true);
            this.ProdajnaVrednostBezPDV2 = Dizajn.Kolona("ProdajnaVrednostBezPDV2", "Prodajna vrednost", 95, "N2", true);
            Dizajn.Grid(this.dataGridView2, "dataGridView2", this.idRoba, Dizajn.Kolona("Naziv", "Naziv", 190, null, true), Dizajn.Kolona("JedinicaMere", "JM", 40, null, true),
                this.Kolicina, this.ProdajnaCena, this.ProdajnaVrednostBezPDV, Dizajn.Kolona("ProcenatPDV", "PDV %", 45, null, true), this.IznosPDV, this.ProdajnaVrednost,
                Dizajn.Kolona("SifraRobeOtpremnogMagacina", "Šifra robe", 70, null, true), Dizajn.Kolona("ProdajnaCena2", "Prodajna cena", 85, "N2", true), this.ProdajnaVrednostBezPDV2);
            Dizajn.Podaci(this.dataGridView2, "Naziv", "NazivRobe", "ProcenatPDV", "Procenat", "SifraRobeOtpremnogMagacina", "idRoba2", "ProdajnaCena2", "NabavnaCena");
            this.dataGridView2.ReadOnly = true;
            // 
            // dataGridView3: what the document's goods are made of (roba_sastoji_se_od)
            // 
            Dizajn.Grid(this.dataGridView3, "dataGridView3", Dizajn.Kolona("roba_sifraRobe", "Šifra sastojka", 70, null, true),
                Dizajn.Kolona("roba_nazivRobe", "Sastojak", 190, null, true), Dizajn.Kolona("roba_jedinicaMere", "JM", 40, null, true),
                Dizajn.Kolona("roba_kolicina", "Količina", 70, "N3", true), Dizajn.Kolona("roba_prodajnaCena", "Prodajna cena", 85, "N2", true),
                Dizajn.Kolona("roba_nabavnaCena", "Nabavna cena", 85, "N2", true), Dizajn.Kolona("roba_prodajnaVrednost", "Vrednost sa PDV", 95, "N2", true),
                Dizajn.Kolona("roba_procenatPDV", "PDV %", 45, null, true), Dizajn.Kolona("roba_iznosPDV", "PDV", 75, "N2", true));
            this.dataGridView3.ReadOnly = true;
            // 
            // panelZaglavlje: the document's header
            // 
            this.panelZaglavlje.Dock = DockStyle.Top;
            this.panelZaglavlje.Height = 48;
            this.BrojKalukulacije = Dizajn.Polje(this.panelZaglavlje, new TextBox(), "BrojKalukulacije", "Broj", 6, 4, 90);
            this.DatumFakture = Dizajn.Polje(this.panelZaglavlje, new DateTimePicker(), "DatumFakture", "Datum dokumenta", 104, 4, 110);
            this.DatumPrometa = Dizajn.Polje(this.panelZaglavlje, new DateTimePicker(), "DatumPrometa", "Datum prometa", 220, 4, 110);
            this.DatumFakture.Format = this.DatumPrometa.Format = DateTimePickerFormat.Short;
            this.BrojKalukulacije.TextChanged += new EventHandler(this.BrojKalukulacije_TextChanged);
            this.DatumFakture.ValueChanged += new EventHandler(this.DatumFakture_ValueChanged);
            // 
            // splitContainerStavke: the goods above, their composition below
            // 
            this.splitContainerStavke.Dock = DockStyle.Fill;
            this.splitContainerStavke.Orientation = Orientation.Horizontal;
            this.splitContainerStavke.Name = "splitContainerStavke";
            this.splitContainerStavke.Panel1.Controls.Add(this.dataGridView2);
            this.splitContainerStavke.Panel2.Controls.Add(this.dataGridView3);
            // 
            // splitContainer1: the documents beside the chosen one
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView1);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainerStavke);
            this.splitContainer1.Panel2.Controls.Add(this.panelZaglavlje);
            // 
            // Sastavnica
            // 
            Dizajn.Prozor(this, this.splitContainer1, this.statusStrip1, this.menuStrip1, this.bindingNavigator1);
            this.Name = "Sastavnica";
            this.Text = "Sastavnica";
            this.Load += new EventHandler(this.Sastavnica_Load);
            this.FormClosing += new FormClosingEventHandler(this.KalkulacijaUlazRobe_FormClosing);
            this.splitContainerStavke.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
