using System;
using System.Drawing;
using System.Windows.Forms;

namespace RMPCSharpMySql.Veleprodaja.Avansi
{
    public partial class Primljeni
    {
        private System.ComponentModel.IContainer components = null;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem avansToolStripMenuItem;
        private ToolStripMenuItem noviAvansToolStripMenuItem;
        private ToolStripMenuItem brisanjeAvansaToolStripMenuItem;
        private ToolStripMenuItem unosNoveStavkeToolStripMenuItem;
        private ToolStripMenuItem snimiIzmeneCtrlSToolStripMenuItem;
        private ToolStripMenuItem brisanjeDeleteToolStripMenuItem;
        private ToolStripMenuItem rasknjiziOtkljucajToolStripMenuItem;
        private ToolStripMenuItem stampaCtrlPToolStripMenuItem;
        private ToolStripMenuItem rabatToolStripMenuItem;
        private ToolStripMenuItem brziUnosRobe3SlovaToolStripMenuItem;
        private ToolStripMenuItem povezivanjeSaKonacnimRacunomToolStripMenuItem;
        private ToolStripMenuItem poveziSaKonacnimRacunomToolStripMenuItem;
        private ToolStripMenuItem brisiPovezanostSaKonacnimRacunomToolStripMenuItem;
        private ToolStripMenuItem osveziToolStripMenuItem;
        private BindingNavigator bindingNavigator1;
        private ToolStripButton toolStripButtonNovi;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton4;
        private ToolStripButton toolStripButton8;
        private ToolStripButton toolStripButton9;
        private ToolStripButton poveziSaAvansom;
        private ToolStripButton brisiPovezanostSaAvansom;
        private SplitContainer splitContainer1;
        private Panel panelZaglavlje;
        private GridDokumenta dataGridView1;
        private GridDokumenta dataGridView2;
        private Label label4;
        private ComboBox KupacComboBox;
        private PictureBox pictureBox1;
        private TextBox brojFaktureTextBox;
        private DateTimePicker dateTimePicker1;
        private TextBox OsnovZaFakturisanjeTextBox;
        private TextBox NapomenaOPoreskomOslobadjanjuTextBox;
        private TextBox NapomenaGoreTextBox;
        private TextBox NapomenaDoleTextBox;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel statusBarDatum;
        private ToolStripStatusLabel statusBarIznosFakture;
        private ToolStripStatusLabel sumaSaPDV;
        private ToolStripStatusLabel sumaPDV;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolTip toolTip1;
        private Timer timerDatum;
        private NorrevexUtil.Stampe.DataSetCRStampe dataSetCRStampe;
        private NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.PDVTableAdapter pDVTableAdapter;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataSetCRStampe = new NorrevexUtil.Stampe.DataSetCRStampe();
            this.pDVTableAdapter = new NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.PDVTableAdapter();
            this.toolTip1 = new ToolTip(this.components);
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
            this.noviAvansToolStripMenuItem = Dizajn.Stavka("noviAvansToolStripMenuItem", "&Novi avans", Keys.Control | Keys.N, this.noviAvansToolStripMenuItem_Click);
            this.brisanjeAvansaToolStripMenuItem = Dizajn.Stavka("brisanjeAvansaToolStripMenuItem", "Brisanje &avansa", Keys.None, this.brisanjeAvansaToolStripMenuItem_Click);
            this.unosNoveStavkeToolStripMenuItem = Dizajn.Stavka("unosNoveStavkeToolStripMenuItem", "Unos nove &stavke", Keys.Insert, this.unosNoveStavkeToolStripMenuItem_Click);
            this.snimiIzmeneCtrlSToolStripMenuItem = Dizajn.Stavka("snimiIzmeneCtrlSToolStripMenuItem", "&Snimi izmene", Keys.Control | Keys.S, this.snimiIzmeneCtrlSToolStripMenuItem_Click);
            this.brisanjeDeleteToolStripMenuItem = Dizajn.Stavka("brisanjeDeleteToolStripMenuItem", "&Brisanje stavke", Keys.Control | Keys.Delete, this.brisanjeDeleteToolStripMenuItem_Click);
            this.rasknjiziOtkljucajToolStripMenuItem = Dizajn.Stavka("rasknjiziOtkljucajToolStripMenuItem", Program.TextZaRasknjizavanje + " / " + Program.TextZaOtkljucavanje, Keys.Control | Keys.K, this.rasknjiziOtkljucajToolStripMenuItem_Click);
            this.brziUnosRobe3SlovaToolStripMenuItem = Dizajn.Stavka("brziUnosRobe3SlovaToolStripMenuItem", "Brzi unos robe (3 slova)", Keys.None, null);
            this.brziUnosRobe3SlovaToolStripMenuItem.CheckOnClick = true;
            this.brziUnosRobe3SlovaToolStripMenuItem.Checked = true;
            this.osveziToolStripMenuItem = Dizajn.Stavka("osveziToolStripMenuItem", "Osve&ži", Keys.F5, this.osveziToolStripMenuItem_Click);
            // No print and no discount on advances: the items are kept for the code that enables them.
            this.stampaCtrlPToolStripMenuItem = Dizajn.Stavka("stampaCtrlPToolStripMenuItem", "Š&tampa", Keys.None, null);
            this.stampaCtrlPToolStripMenuItem.Visible = false;
            this.rabatToolStripMenuItem = Dizajn.Stavka("rabatToolStripMenuItem", "&Rabat", Keys.None, null);
            this.rabatToolStripMenuItem.Visible = false;
            this.poveziSaKonacnimRacunomToolStripMenuItem = Dizajn.Stavka("poveziSaKonacnimRacunomToolStripMenuItem", "Poveži", Keys.None, this.poveziSaKonacnimRacunomToolStripMenuItem_Click);
            this.brisiPovezanostSaKonacnimRacunomToolStripMenuItem = Dizajn.Stavka("brisiPovezanostSaKonacnimRacunomToolStripMenuItem", "Briši povezanost", Keys.None, this.brisiPovezanostSaKonacnimRacunomToolStripMenuItem_Click);
            this.povezivanjeSaKonacnimRacunomToolStripMenuItem = new ToolStripMenuItem("Povezivanje");
            this.povezivanjeSaKonacnimRacunomToolStripMenuItem.Name = "povezivanjeSaKonacnimRacunomToolStripMenuItem";
            this.povezivanjeSaKonacnimRacunomToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.poveziSaKonacnimRacunomToolStripMenuItem,
                this.brisiPovezanostSaKonacnimRacunomToolStripMenuItem });
            this.avansToolStripMenuItem = new ToolStripMenuItem("&Avans");
            this.avansToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.noviAvansToolStripMenuItem, this.unosNoveStavkeToolStripMenuItem,
                this.snimiIzmeneCtrlSToolStripMenuItem, this.brisanjeDeleteToolStripMenuItem, this.brisanjeAvansaToolStripMenuItem, new ToolStripSeparator(),
                this.rasknjiziOtkljucajToolStripMenuItem, this.stampaCtrlPToolStripMenuItem, this.rabatToolStripMenuItem, this.povezivanjeSaKonacnimRacunomToolStripMenuItem,
                this.brziUnosRobe3SlovaToolStripMenuItem, this.osveziToolStripMenuItem });
            this.menuStrip1 = new MenuStrip();
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Items.Add(this.avansToolStripMenuItem);
            // 
            // bindingNavigator1: the advances, and the commands
            // 
            this.toolStripButtonNovi = Dizajn.Taster("toolStripButtonNovi", "Novi", this.noviAvansToolStripMenuItem_Click);
            this.toolStripButton1 = Dizajn.Taster("toolStripButton1", "Nova stavka", this.unosNoveStavkeToolStripMenuItem_Click);
            this.toolStripButton2 = Dizajn.Taster("toolStripButton2", "Snimi", this.snimiIzmeneCtrlSToolStripMenuItem_Click);
            this.toolStripButton3 = Dizajn.Taster("toolStripButton3", "Briši stavku", this.brisanjeDeleteToolStripMenuItem_Click);
            this.toolStripButton4 = Dizajn.Taster("toolStripButton4", "Štampa", null);
            this.toolStripButton4.Visible = false;
            this.toolStripButton8 = Dizajn.Taster("toolStripButton8", "Rabat", null);
            this.toolStripButton8.Visible = false;
            this.toolStripButton9 = Dizajn.Taster("toolStripButton9", Program.TextZaRasknjizavanje + " / " + Program.TextZaOtkljucavanje, this.rasknjiziOtkljucajToolStripMenuItem_Click);
            this.poveziSaAvansom = Dizajn.Taster("poveziSaAvansom", "Poveži", this.poveziSaAvansom_Click);
            this.brisiPovezanostSaAvansom = Dizajn.Taster("brisiPovezanostSaAvansom", "Briši povezanost", this.brisiPovezanostSaAvansom_Click);
            this.bindingNavigator1 = Dizajn.Navigator("bindingNavigator1");
            this.bindingNavigator1.Items.AddRange(new ToolStripItem[] { new ToolStripSeparator(), this.toolStripButtonNovi, this.toolStripButton1, this.toolStripButton2,
                this.toolStripButton3, this.toolStripButton4, this.toolStripButton8, new ToolStripSeparator(), this.toolStripButton9, new ToolStripSeparator(),
                this.poveziSaAvansom, this.brisiPovezanostSaAvansom });
            // 
            // statusStrip1
            // 
            this.statusBarDatum = new ToolStripStatusLabel();
            this.statusBarIznosFakture = new ToolStripStatusLabel();
            this.statusBarIznosFakture.Spring = true;
            this.sumaSaPDV = new ToolStripStatusLabel();
            this.sumaPDV = new ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel("Pomoć");
            this.toolStripStatusLabel1.IsLink = true;
            this.toolStripStatusLabel1.Click += new EventHandler(this.toolStripStatusLabel1_Click);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.statusBarDatum, this.statusBarIznosFakture, this.sumaSaPDV, this.sumaPDV, this.toolStripStatusLabel1 });
            // 
            // dataGridView1: the advances
            // 
            Dizajn.Grid(this.dataGridView1, "dataGridView1", Dizajn.Kolona("BrojKalkulacijeFakture", "Broj", 60, null, true),
                Dizajn.Kolona("DatumDokumenta", "Datum", 75, "dd.MM.yyyy", true), Dizajn.Kvacica("Status", "Rasknjižen", 40, true),
                Dizajn.Kolona("Kupac", "Kupac", 140, null, true));
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 
            // dataGridView2: the advance's lines
            // 
            Dizajn.Grid(this.dataGridView2, "dataGridView2", Dizajn.Kolona("NazivStavkeAvansa", "Naziv (uplate)", 260, null, false),
                Dizajn.Kolona("IznosStavkeSaPDV", "Iznos uplate sa PDV", 110, "N2", false), Dizajn.Kolona("ProcenatPDV", "PDV %", 50, null, false),
                Dizajn.Kolona("IznosPDV", "PDV", 90, "N2", true), Dizajn.Kolona("IznosStavkeBezPDV", "Iznos bez PDV", 110, "N2", true));
            this.dataGridView2.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.dataGridView2_EditingControlShowing);
            this.dataGridView2.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridView2_CellValueChanged);
            this.dataGridView2.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridView2_CellDoubleClick);
            // 
            // panelZaglavlje: the advance's header
            // 
            this.panelZaglavlje.Dock = DockStyle.Top;
            this.panelZaglavlje.Height = 130;
            this.brojFaktureTextBox = Dizajn.Polje(this.panelZaglavlje, new TextBox(), "brojFaktureTextBox", "Broj avansa", 6, 4, 90);
            this.KupacComboBox = Dizajn.Polje(this.panelZaglavlje, new ComboBox(), "KupacComboBox", "Kupac", 104, 4, 260);
            this.KupacComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.label4 = (Label)this.panelZaglavlje.Controls[this.panelZaglavlje.Controls.Count - 2];
            this.pictureBox1 = Dizajn.Polje(this.panelZaglavlje, new PictureBox(), "pictureBox1", string.Empty, 368, 4, 20);
            this.pictureBox1.Height = 20;
            this.pictureBox1.BackColor = SystemColors.ControlDark;
            this.pictureBox1.Cursor = Cursors.Hand;
            this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
            this.dateTimePicker1 = Dizajn.Polje(this.panelZaglavlje, new DateTimePicker(), "dateTimePicker1", "Datum avansa", 396, 4, 110);
            this.dateTimePicker1.Format = DateTimePickerFormat.Short;
            this.OsnovZaFakturisanjeTextBox = Dizajn.Polje(this.panelZaglavlje, new TextBox(), "OsnovZaFakturisanjeTextBox", "Osnov za fakturisanje", 6, 46, 360);
            this.NapomenaOPoreskomOslobadjanjuTextBox = Dizajn.Polje(this.panelZaglavlje, new TextBox(), "NapomenaOPoreskomOslobadjanjuTextBox", "Napomena o poreskom oslobađanju", 378, 46, 360);
            this.NapomenaGoreTextBox = Dizajn.Polje(this.panelZaglavlje, new TextBox(), "NapomenaGoreTextBox", "Napomena gore", 6, 88, 360);
            this.NapomenaDoleTextBox = Dizajn.Polje(this.panelZaglavlje, new TextBox(), "NapomenaDoleTextBox", "Napomena dole", 378, 88, 360);
            // 
            // splitContainer1: the advances beside the chosen one
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView1);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView2);
            this.splitContainer1.Panel2.Controls.Add(this.panelZaglavlje);
            // 
            // Primljeni
            // 
            Dizajn.Prozor(this, this.splitContainer1, this.statusStrip1, this.menuStrip1, this.bindingNavigator1);
            this.Name = "Primljeni";
            this.Text = "Avansi";
            this.Load += new EventHandler(this.Avansi_Load);
            this.SizeChanged += new EventHandler(this.Avansi_SizeChanged);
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
