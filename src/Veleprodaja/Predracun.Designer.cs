using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RMPCSharpMySql.NorrevexUtil.Stampe;

namespace RMPCSharpMySql.Veleprodaja
{
    public partial class Predracun
    {
        private IContainer components = null;
        protected DataSetCRStampe dataSetCRStampe;
        private RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.PDVTableAdapter pDVTableAdapter;
        private MenuStrip menuStrip1;
        private ToolStrip toolStrip1;
        private BindingNavigator bindingNavigator1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel statusBarIznos, sumaSaRabatom, sumaPDV, sumaSaPDV;
        private SplitContainer splitContainer1;
        private Panel panelZaglavlje;
        protected DataGridView dataGridViewZaglavlje;
        protected DataGridView dataGridViewStavke;
        private TextBox brojTextBox;
        private TextBox[] napomene;
        private ComboBox KupacComboBox;
        private DateTimePicker dateTimeDokumenta, dateTimePrometa, dateTimeValute;
        private ToolStripMenuItem noviPredracunToolStripMenuItem, novaStavkaToolStripMenuItem, snimiToolStripMenuItem, brisanjeToolStripMenuItem, stampaToolStripMenuItem;
        private ToolStripButton toolStripButtonNovi, toolStripButtonNovaStavka, toolStripButtonSnimi, toolStripButtonBrisi, toolStripButtonStampa;

        private void InitializeComponent()
        {
            this.components = new Container();
            this.dataSetCRStampe = new DataSetCRStampe();
            this.pDVTableAdapter = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.PDVTableAdapter();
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
            this.noviPredracunToolStripMenuItem = Dizajn.Stavka("noviPredracunToolStripMenuItem", "Novi &predračun", Keys.Insert, this.noviPredracun_Click);
            this.novaStavkaToolStripMenuItem = Dizajn.Stavka("novaStavkaToolStripMenuItem", "Unos nove &stavke", Keys.Control | Keys.N, this.novaStavka_Click);
            this.snimiToolStripMenuItem = Dizajn.Stavka("snimiToolStripMenuItem", "&Snimi izmene", Keys.Control | Keys.S, this.snimi_Click);
            this.brisanjeToolStripMenuItem = Dizajn.Stavka("brisanjeToolStripMenuItem", "&Brisanje", Keys.Control | Keys.Delete, this.brisanje_Click);
            this.stampaToolStripMenuItem = Dizajn.Stavka("stampaToolStripMenuItem", "Š&tampa", Keys.Control | Keys.P, this.Stampa_Click);
            ToolStripMenuItem predracun = new ToolStripMenuItem("&Predračun");
            predracun.DropDownItems.AddRange(new ToolStripItem[] { this.noviPredracunToolStripMenuItem, this.novaStavkaToolStripMenuItem, this.snimiToolStripMenuItem,
                this.brisanjeToolStripMenuItem, new ToolStripSeparator(), this.stampaToolStripMenuItem, new ToolStripSeparator(),
                Dizajn.Stavka("zatvoriToolStripMenuItem", "&Zatvori", Keys.None, (s, e) => Close()) });
            this.menuStrip1 = new MenuStrip();
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Items.Add(predracun);
            // 
            // toolStrip1
            // 
            this.toolStripButtonNovi = Dizajn.Taster("toolStripButtonNovi", "Novi predračun", this.noviPredracun_Click);
            this.toolStripButtonNovaStavka = Dizajn.Taster("toolStripButtonNovaStavka", "Nova stavka", this.novaStavka_Click);
            this.toolStripButtonSnimi = Dizajn.Taster("toolStripButtonSnimi", "Snimi", this.snimi_Click);
            this.toolStripButtonBrisi = Dizajn.Taster("toolStripButtonBrisi", "Briši", this.brisanje_Click);
            this.toolStripButtonStampa = Dizajn.Taster("toolStripButtonStampa", "Štampa", this.Stampa_Click);
            this.toolStrip1 = new ToolStrip();
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripButtonNovi, this.toolStripButtonNovaStavka, this.toolStripButtonSnimi,
                this.toolStripButtonBrisi, new ToolStripSeparator(), this.toolStripButtonStampa });
            this.bindingNavigator1 = Dizajn.Navigator("bindingNavigator1");
            // 
            // statusStrip1: the totals
            // 
            this.statusBarIznos = new ToolStripStatusLabel("Iznos predračuna: 0");
            this.sumaSaRabatom = new ToolStripStatusLabel("Rabat: 0");
            this.sumaPDV = new ToolStripStatusLabel("PDV: 0");
            this.sumaSaPDV = new ToolStripStatusLabel("Ukupno: 0");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.statusBarIznos, this.sumaSaRabatom, this.sumaPDV, this.sumaSaPDV });
            // 
            // dataGridViewZaglavlje: the pro-forma invoices
            // 
            DataGridViewColumn status = Dizajn.Kolona("Status", "Status", 10, null, true);
            status.Visible = false;
            Dizajn.Grid(this.dataGridViewZaglavlje, "dataGridViewZaglavlje", Dizajn.Kolona("BrojKalkulacijeFakture", "Broj", 60, null, true),
                Dizajn.Kolona("DatumDokumenta", "Datum", 75, "dd.MM.yyyy", true), Dizajn.Kolona("Kupac", "Kupac", 150, null, true), status);
            this.dataGridViewZaglavlje.MultiSelect = false;
            this.dataGridViewZaglavlje.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewZaglavlje.DefaultCellStyle.BackColor = Program.BojaPredracuna;
            this.dataGridViewZaglavlje.RowValidating += new DataGridViewCellCancelEventHandler(this.dataGridViewZaglavlje_RowValidating);
            // 
            // dataGridViewStavke: the pro-forma's lines
            // 
            Dizajn.Grid(this.dataGridViewStavke, "dataGridViewStavke", Dizajn.Kolona("idRoba", "Šifra", 60, null, false), Dizajn.Kolona("Naziv", "Naziv", 200, null, true),
                Dizajn.Kolona("Kolicina", "Količina", 70, "N3", false), Dizajn.Kolona("JedinicaMere", "JM", 40, null, true),
                Dizajn.Kolona("ProdajnaCena", "Cena", 80, "N2", false), Dizajn.Kolona("CenaSaRabatom", "Cena sa rabatom", 80, "N2", false),
                Dizajn.Kolona("IznosRabata", "Rabat po JM", 70, "N2", true), Dizajn.Kolona("UkupnoRabata", "Ukupno rabata", 80, "N2", true),
                Dizajn.Kolona("ProdajnaVrednost", "Vrednost", 90, "N2", true), Dizajn.Kolona("ProcenatPDV", "PDV %", 45, "0'%'", true),
                Dizajn.Kolona("PDV", "PDV", 70, "N2", true));
            Dizajn.Podaci(this.dataGridViewStavke, "Naziv", "NazivRobe", "ProdajnaVrednost", "Vrednost", "PDV", "VrednostPDV", "ProcenatPDV", "Procenat");
            Dizajn.UpisujUStavke(this.dataGridViewStavke);
            this.dataGridViewStavke.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridView2_CellValueChanged);
            this.dataGridViewStavke.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridViewStavke_CellDoubleClick);
            // 
            // panelZaglavlje: the pro-forma's header
            // 
            this.panelZaglavlje.Dock = DockStyle.Top;
            this.panelZaglavlje.Height = 130;
            this.brojTextBox = Dizajn.Polje(this.panelZaglavlje, new TextBox(), "brojTextBox", "Broj predračuna", 6, 4, 90);
            this.KupacComboBox = Dizajn.Polje(this.panelZaglavlje, new ComboBox(), "KupacComboBox", "Kupac", 104, 4, 300);
            this.KupacComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.dateTimeDokumenta = Dizajn.Polje(this.panelZaglavlje, new DateTimePicker(), "dateTimeDokumenta", "Datum predračuna", 416, 4, 110);
            this.dateTimePrometa = Dizajn.Polje(this.panelZaglavlje, new DateTimePicker(), "dateTimePrometa", "Datum prometa", 532, 4, 110);
            this.dateTimeValute = Dizajn.Polje(this.panelZaglavlje, new DateTimePicker(), "dateTimeValute", "Datum valute", 648, 4, 110);
            foreach (DateTimePicker datum in new[] { this.dateTimeDokumenta, this.dateTimePrometa, this.dateTimeValute })
                datum.Format = DateTimePickerFormat.Short;
            this.napomene = Dizajn.Napomene(this.panelZaglavlje, 370);
            // 
            // splitContainer1: the list on the left, the pro-forma on the right
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.dataGridViewZaglavlje);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridViewStavke);
            this.splitContainer1.Panel2.Controls.Add(this.panelZaglavlje);
            // 
            // Predracun
            // 
            Dizajn.Prozor(this, this.splitContainer1, this.statusStrip1, this.menuStrip1, this.toolStrip1, this.bindingNavigator1);
            this.Name = "Predracun";
            this.Text = "Predračuni";
            this.Load += new EventHandler(this.Predracun_Load);
            this.FormClosing += new FormClosingEventHandler(this.Predracun_FormClosing);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
