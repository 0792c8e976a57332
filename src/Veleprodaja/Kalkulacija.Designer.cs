using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RMPCSharpMySql.NorrevexUtil.Stampe;

namespace RMPCSharpMySql.Veleprodaja
{
    public partial class Kalkulacija
    {
        private IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem kalkulacijaToolStripMenuItem;
        private ToolStripMenuItem novaKalkulacijaToolStripMenuItem;
        private ToolStripMenuItem unosNoveStavkeToolStripMenuItem;
        private ToolStripMenuItem snimiIzmeneCtrlSToolStripMenuItem;
        private ToolStripMenuItem brisanjeDeleteToolStripMenuItem;
        private ToolStripMenuItem rasknjiziOtkljucajToolStripMenuItem;
        private ToolStripMenuItem stampaCtrlPToolStripMenuItem;
        private ToolStripMenuItem uvozIzXMLaToolStripMenuItem;
        private ToolStripMenuItem rekapitulacijaToolStripMenuItem;
        private ToolStripMenuItem prenosUFinansijskoToolStripMenuItem;
        private ToolStripMenuItem automatskoOsvezavanjeSifrarnikaRobeToolStripMenuItem;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButtonNova;
        private ToolStripButton toolStripButtonNovaStavka;
        private ToolStripButton toolStripButton4;
        private ToolStripButton toolStripButtonBrisi;
        private ToolStripButton toolStripButtonRasknjizi;
        private ToolStripButton toolStripButtonStampa;
        private ToolStripButton toolStripButton12;
        private ToolStripComboBox toolStripComboBox1;
        private BindingNavigator bindingNavigator1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel statusBarDatum;
        private ToolStripStatusLabel UkupnaNabavnaVrednostLabel;
        private ToolStripStatusLabel UkupniZavisniTroskoviLabel;
        private ToolStripStatusLabel UkupnaProdajnaVrednostLabel;
        private ToolStripStatusLabel RekapitulacijaAvansaLabel;
        private SplitContainer splitContainer1;
        private Panel panelZaglavlje;
        private DataGridView dataGridViewZaglavlje;
        private DataGridView dataGridViewStavke;
        private ComboBox comboBoxDobavljac;
        private PictureBox pictureBoxDobavljac;
        private TextBox dobavljac_2TextBox;
        private TextBox brFaktureDobavljaca;
        private TextBox BrojKalukulacije;
        private DateTimePicker DatumFakture;
        private DateTimePicker DatumValute;
        private DateTimePicker DatumPrometa;
        private CheckBox Placeno;
        private OpenFileDialog openFileDialog1;
        private DataSetCRStampe dataSetCRStampe;
        private RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.PDVTableAdapter pDVTableAdapter;

        private void InitializeComponent()
        {
            this.components = new Container();
            this.dataSetCRStampe = new DataSetCRStampe();
            this.pDVTableAdapter = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.PDVTableAdapter();
            this.openFileDialog1 = new OpenFileDialog();
            this.openFileDialog1.Filter = "XML (*.xml)|*.xml|Sve datoteke (*.*)|*.*";
            this.splitContainer1 = new SplitContainer();
            this.panelZaglavlje = new Panel();
            this.dataGridViewZaglavlje = new DataGridView();
            this.dataGridViewStavke = new DataGridView();
            this.statusStrip1 = new StatusStrip();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.novaKalkulacijaToolStripMenuItem = Dizajn.Stavka("novaKalkulacijaToolStripMenuItem", "Nova &kalkulacija", Keys.Insert, this.novaKalkulacijaToolStripMenuItem_Click);
            this.unosNoveStavkeToolStripMenuItem = Dizajn.Stavka("unosNoveStavkeToolStripMenuItem", "Unos nove &stavke", Keys.Control | Keys.N, this.unosNoveStavkeToolStripMenuItem_Click);
            this.snimiIzmeneCtrlSToolStripMenuItem = Dizajn.Stavka("snimiIzmeneCtrlSToolStripMenuItem", "&Snimi izmene", Keys.Control | Keys.S, this.snimiIzmeneCtrlSToolStripMenuItem_Click);
            this.brisanjeDeleteToolStripMenuItem = Dizajn.Stavka("brisanjeDeleteToolStripMenuItem", "&Brisanje", Keys.Control | Keys.Delete, this.brisanjeDeleteToolStripMenuItem_Click);
            this.rasknjiziOtkljucajToolStripMenuItem = Dizajn.Stavka("rasknjiziOtkljucajToolStripMenuItem", "Zaključaj / otključaj", Keys.Control | Keys.K, this.rasknjiziOtkljucajToolStripMenuItem_Click);
            this.stampaCtrlPToolStripMenuItem = Dizajn.Stavka("stampaCtrlPToolStripMenuItem", "Š&tampa", Keys.Control | Keys.P, this.stampaCtrlPToolStripMenuItem_Click);
            this.uvozIzXMLaToolStripMenuItem = Dizajn.Stavka("uvozIzXMLaToolStripMenuItem", "Uvoz fakture dobavljača iz &XML-a...", Keys.None, this.uvozIzXMLaToolStripMenuItem_Click);
            this.rekapitulacijaToolStripMenuItem = Dizajn.Stavka("rekapitulacijaToolStripMenuItem", "&Rekapitulacija PDV-a", Keys.None, this.rekapitulacijaToolStripMenuItem_Click);
            this.prenosUFinansijskoToolStripMenuItem = Dizajn.Stavka("prenosUFinansijskoToolStripMenuItem", "Prenos u finansijsko", Keys.None, null);
            this.prenosUFinansijskoToolStripMenuItem.Visible = false;
            this.automatskoOsvezavanjeSifrarnikaRobeToolStripMenuItem = Dizajn.Stavka("automatskoOsvezavanjeSifrarnikaRobeToolStripMenuItem", "Automatsko osvežavanje šifarnika robe", Keys.None, this.automatskoOsvezavanjeSifrarnikaRobeToolStripMenuItem_Click);
            this.kalkulacijaToolStripMenuItem = new ToolStripMenuItem("&Kalkulacija");
            this.kalkulacijaToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.novaKalkulacijaToolStripMenuItem, this.unosNoveStavkeToolStripMenuItem,
                this.snimiIzmeneCtrlSToolStripMenuItem, this.brisanjeDeleteToolStripMenuItem, new ToolStripSeparator(), this.rasknjiziOtkljucajToolStripMenuItem,
                this.stampaCtrlPToolStripMenuItem, this.rekapitulacijaToolStripMenuItem, this.prenosUFinansijskoToolStripMenuItem, new ToolStripSeparator(),
                this.uvozIzXMLaToolStripMenuItem, this.automatskoOsvezavanjeSifrarnikaRobeToolStripMenuItem });
            this.menuStrip1 = new MenuStrip();
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Items.Add(this.kalkulacijaToolStripMenuItem);
            // 
            // toolStrip1
            // 
            this.toolStripButtonNova = Dizajn.Taster("toolStripButtonNova", "Nova kalkulacija", this.novaKalkulacijaToolStripMenuItem_Click);
            this.toolStripButtonNovaStavka = Dizajn.Taster("toolStripButtonNovaStavka", "Nova stavka", this.unosNoveStavkeToolStripMenuItem_Click);
            this.toolStripButton4 = Dizajn.Taster("toolStripButton4", "Snimi", this.snimiIzmeneCtrlSToolStripMenuItem_Click);
            this.toolStripButtonBrisi = Dizajn.Taster("toolStripButtonBrisi", "Briši", this.brisanjeDeleteToolStripMenuItem_Click);
            this.toolStripButtonRasknjizi = Dizajn.Taster("toolStripButtonRasknjizi", "Zaključaj", this.rasknjiziOtkljucajToolStripMenuItem_Click);
            this.toolStripButtonStampa = Dizajn.Taster("toolStripButtonStampa", "Štampa", this.stampaCtrlPToolStripMenuItem_Click);
            this.toolStripButton12 = Dizajn.Taster("toolStripButton12", "Rekapitulacija PDV-a", this.rekapitulacijaToolStripMenuItem_Click);
            this.toolStripComboBox1 = new ToolStripComboBox("toolStripComboBox1");
            this.toolStripComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.toolStripComboBox1.Size = new Size(220, 23);
            this.toolStripComboBox1.ToolTipText = "Tip prometa";
            this.toolStripComboBox1.SelectedIndexChanged += new EventHandler(this.toolStripComboBox1_SelectedIndexChanged);
            this.toolStrip1 = new ToolStrip();
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripButtonNova, this.toolStripButtonNovaStavka, this.toolStripButton4, this.toolStripButtonBrisi,
                new ToolStripSeparator(), this.toolStripButtonRasknjizi, this.toolStripButtonStampa, this.toolStripButton12, new ToolStripSeparator(), this.toolStripComboBox1 });
            this.bindingNavigator1 = Dizajn.Navigator("bindingNavigator1");
            // 
            // statusStrip1
            // 
            this.statusBarDatum = new ToolStripStatusLabel();
            this.UkupnaNabavnaVrednostLabel = new ToolStripStatusLabel();
            this.UkupniZavisniTroskoviLabel = new ToolStripStatusLabel();
            this.UkupnaProdajnaVrednostLabel = new ToolStripStatusLabel();
            this.RekapitulacijaAvansaLabel = new ToolStripStatusLabel();
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.statusBarDatum, this.UkupnaNabavnaVrednostLabel, this.UkupniZavisniTroskoviLabel,
                this.UkupnaProdajnaVrednostLabel, this.RekapitulacijaAvansaLabel });
            // 
            // dataGridViewZaglavlje: the costings
            // 
            Dizajn.Grid(this.dataGridViewZaglavlje, "dataGridViewZaglavlje", Dizajn.Kolona("DatumDokumenta", "Datum", 75, "dd.MM.yyyy", true),
                Dizajn.Kolona("BrojKalkulacijeFakture", "Broj", 50, null, true), Dizajn.Kolona("Dobavljac", "Dobavljač", 130, null, true),
                Dizajn.Kolona("BrojFaktureDobavljaca", "Faktura dobavljača", 90, null, true), Dizajn.Kvacica("Status", "Zaključana", 40, true));
            Dizajn.Podaci(this.dataGridViewZaglavlje, "Dobavljac", "Naziv", "BrojFaktureDobavljaca", "BrojDokumenta");
            this.dataGridViewZaglavlje.AllowUserToAddRows = false;
            this.dataGridViewZaglavlje.MultiSelect = false;
            this.dataGridViewZaglavlje.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewZaglavlje.RowValidating += new DataGridViewCellCancelEventHandler(this.dataGridView1_RowValidating);
            // 
            // dataGridViewStavke: the costing's lines
            // 
            DataGridViewColumn usluga = Dizajn.Kvacica("ColumnUsluga", "Usluga", 45, true);
            usluga.Visible = false;
            Dizajn.Grid(this.dataGridViewStavke, "dataGridViewStavke", Dizajn.Kolona("idRoba", "Šifra", 60, null, false), Dizajn.Kolona("Naziv", "Naziv", 190, null, true),
                Dizajn.Kolona("JedinicaMere", "JM", 40, null, true), Dizajn.Kolona("Kolicina", "Količina", 70, "N3", false),
                Dizajn.Kolona("NabavnaCena", "Nabavna cena", 80, "N2", false), Dizajn.Kolona("NabavnaVrednost", "Nabavna vrednost", 90, "N2", true),
                Dizajn.Kolona("ZavisniTroskovi", "Zavisni troškovi", 80, "N2", false), Dizajn.Kolona("ProdajnaCena", "Prodajna cena", 80, "N2", false),
                Dizajn.Kolona("Marza", "Marža po JM", 70, "N2", true), Dizajn.Kolona("RazlikaUCeni", "Razlika u ceni", 80, "N2", true),
                Dizajn.Kolona("ProcenatPDV", "PDV %", 45, "0'%'", true), Dizajn.Kolona("ProdajnaVrednostBezPDV", "Prodajna vrednost", 90, "N2", true),
                Dizajn.Kolona("IznosPDV", "PDV", 70, "N2", true), Dizajn.Kolona("ProdajnaVrednost", "Prodajna vrednost sa PDV-om", 100, "N2", true), usluga);
            Dizajn.Podaci(this.dataGridViewStavke, "Naziv", "NazivRobe", "NabavnaVrednost", "Nabavna Vrednost", "ProcenatPDV", "Procenat", "ColumnUsluga", "Usluga");
            this.dataGridViewStavke.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridViewStavke_CellValueChanged);
            this.dataGridViewStavke.DataError += (s, e) => { Console.Error.WriteLine("DATAERROR " + e.Context + " " + e.Exception); };
            this.dataGridViewStavke.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridViewStavke_CellDoubleClick);
            // 
            // panelZaglavlje: the costing's header
            // 
            this.panelZaglavlje.Dock = DockStyle.Top;
            this.panelZaglavlje.Height = 90;
            this.BrojKalukulacije = Dizajn.Polje(this.panelZaglavlje, new TextBox(), "BrojKalukulacije", "Broj kalkulacije", 6, 4, 90);
            this.comboBoxDobavljac = Dizajn.Polje(this.panelZaglavlje, new ComboBox(), "comboBoxDobavljac", "Dobavljač", 104, 4, 250);
            this.comboBoxDobavljac.DropDownStyle = ComboBoxStyle.DropDownList;
            this.pictureBoxDobavljac = Dizajn.Polje(this.panelZaglavlje, new PictureBox(), "pictureBoxDobavljac", string.Empty, 358, 4, 20);
            this.pictureBoxDobavljac.Height = 20;
            this.pictureBoxDobavljac.BackColor = SystemColors.ControlDark;
            this.pictureBoxDobavljac.Cursor = Cursors.Hand;
            this.pictureBoxDobavljac.Click += new EventHandler(this.pictureBoxDobavljac_Click);
            this.brFaktureDobavljaca = Dizajn.Polje(this.panelZaglavlje, new TextBox(), "brFaktureDobavljaca", "Broj fakture dobavljača", 386, 4, 130);
            this.DatumFakture = Dizajn.Polje(this.panelZaglavlje, new DateTimePicker(), "DatumFakture", "Datum fakture", 524, 4, 110);
            this.DatumPrometa = Dizajn.Polje(this.panelZaglavlje, new DateTimePicker(), "DatumPrometa", "Datum prometa", 640, 4, 110);
            this.DatumValute = Dizajn.Polje(this.panelZaglavlje, new DateTimePicker(), "DatumValute", "Datum valute", 756, 4, 110);
            foreach (DateTimePicker datum in new[] { this.DatumFakture, this.DatumPrometa, this.DatumValute })
                datum.Format = DateTimePickerFormat.Short;
            this.dobavljac_2TextBox = Dizajn.Polje(this.panelZaglavlje, new TextBox(), "dobavljac_2TextBox", "Napomena o dobavljaču", 6, 46, 510);
            this.dobavljac_2TextBox.MaxLength = 120;
            this.Placeno = new CheckBox();
            this.Placeno.Name = "Placeno";
            this.Placeno.Text = "Plaćeno";
            this.Placeno.Location = new Point(524, 60);
            this.panelZaglavlje.Controls.Add(this.Placeno);
            this.BrojKalukulacije.TextChanged += new EventHandler(this.BrojKalukulacije_TextChanged);
            this.brFaktureDobavljaca.TextChanged += new EventHandler(this.brFaktureDobavljaca_TextChanged);
            this.DatumFakture.ValueChanged += new EventHandler(this.DatumFakture_ValueChanged);
            this.DatumValute.ValueChanged += new EventHandler(this.DatumValute_ValueChanged);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.SplitterDistance = 360;
            this.splitContainer1.Panel1.Controls.Add(this.dataGridViewZaglavlje);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridViewStavke);
            this.splitContainer1.Panel2.Controls.Add(this.panelZaglavlje);
            // 
            // Kalkulacija
            // 
            Dizajn.Prozor(this, this.splitContainer1, this.statusStrip1, this.menuStrip1, this.toolStrip1, this.bindingNavigator1);
            this.Name = "Kalkulacija";
            this.Text = "Kalkulacije";
            this.Load += new EventHandler(this.KalkulacijaUlazRobe_Load);
            this.Load += new EventHandler(this.Kalkulacija_Load);
            this.FormClosing += new FormClosingEventHandler(this.KalkulacijaUlazRobe_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.Kalkulacija_FormClosed);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
