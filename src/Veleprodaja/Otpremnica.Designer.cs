using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RMPCSharpMySql.Veleprodaja
{
    public partial class Otpremnica
    {
        private MenuStrip menuStrip1;
        private ToolStripMenuItem otpremnicaToolStripMenuItem;
        private ToolStripMenuItem novaOtpremnicaToolStripMenuItem;
        protected ToolStripMenuItem rabatToolStripMenuItem;
        private ToolStripMenuItem prikazToolStripMenuItem;
        private ToolStripMenuItem brziUnosRobe3SlovaToolStripMenuItem;
        private ToolStripMenuItem prikaziGlavniToolbarToolStripMenuItem;
        private ToolStripMenuItem prikaziNavigacijuToolStripMenuItem;
        private ToolStripMenuItem sakrijPrikaziStatusBarToolStripMenuItem;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButtonNova;
        private ToolStripButton toolStripButton7;
        protected ToolStripButton toolStripButton8;
        protected ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButton11;
        private BindingNavigator bindingNavigator1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel statusBarDatum;
        private ToolStripStatusLabel statusBarIznos;
        private ToolStripStatusLabel norrevexWebStatusLabel;
        private SplitContainer splitContainer1;
        private Panel panelZaglavlje;
        protected DataGridView dataGridView1;
        private TextBox brojFaktureTextBox;
        private DateTimePicker dateTimePicker1;
        private DateTimePicker dateTimePicker2;
        private DateTimePicker dateTimePicker3;
        private PictureBox pictureBox1;
        private ToolTip toolTip1;
        private BackgroundWorker backgroundWorker1;
        private DataGridViewCheckBoxColumn Status;
        private DataGridViewTextBoxColumn Kupac;
        private DataGridViewTextBoxColumn Naziv;
        private DataGridViewTextBoxColumn JedinicaMere;
        private DataGridViewTextBoxColumn CenaSaRabatom;
        private DataGridViewTextBoxColumn IznosRabata;
        private DataGridViewTextBoxColumn UkupnoRabata;
        private DataGridViewTextBoxColumn ProdajnaVrednost;
        private DataGridViewTextBoxColumn ProcenatPDV;
        private DataGridViewTextBoxColumn PDV;
        private DataGridViewTextBoxColumn ZavisniTroskovi;
        private DataGridViewCheckBoxColumn ColumnUsluga;

        private void InitializeComponent()
        {
            this.components = new Container();
            this.toolTip1 = new ToolTip(this.components);
            this.backgroundWorker1 = new BackgroundWorker();
            this.splitContainer1 = new SplitContainer();
            this.panelZaglavlje = new Panel();
            this.dataGridView1 = new DataGridView();
            this.dataGridView2 = new DataGridView();
            this.statusStrip1 = new StatusStrip();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.novaOtpremnicaToolStripMenuItem = Dizajn.Stavka("novaOtpremnicaToolStripMenuItem", "Nova &otpremnica", Keys.Insert, this.novaOtpremnicaToolStripMenuItem_Click);
            this.unosNoveStavkeToolStripMenuItem = Dizajn.Stavka("unosNoveStavkeToolStripMenuItem", "Unos nove &stavke", Keys.Control | Keys.N, this.unosNoveStavkeToolStripMenuItem_Click);
            this.snimiIzmeneCtrlSToolStripMenuItem = Dizajn.Stavka("snimiIzmeneCtrlSToolStripMenuItem", "&Snimi izmene", Keys.Control | Keys.S, this.snimiIzmeneCtrlSToolStripMenuItem_Click);
            this.brisanjeDeleteToolStripMenuItem = Dizajn.Stavka("brisanjeDeleteToolStripMenuItem", "&Brisanje", Keys.Control | Keys.Delete, this.brisanjeDeleteToolStripMenuItem_Click);
            this.rabatToolStripMenuItem = Dizajn.Stavka("rabatToolStripMenuItem", "&Rabat na izabrane stavke...", Keys.Control | Keys.R, this.rabatToolStripMenuItem_Click);
            this.rasknjiziOtkljucajToolStripMenuItem = Dizajn.Stavka("rasknjiziOtkljucajToolStripMenuItem", "Rasknjiži / otključaj", Keys.Control | Keys.K, this.rasknjiziOtkljucajToolStripMenuItem_Click);
            this.stampaCtrlPToolStripMenuItem = Dizajn.Stavka("stampaCtrlPToolStripMenuItem", "Š&tampa", Keys.Control | Keys.P, this.stampaCtrlPToolStripMenuItem_Click);
            this.unosNoveStavkeToolStripMenuItem.EnabledChanged += new EventHandler(this.unosNoveStavkeToolStripMenuItem_EnabledChanged);
            this.snimiIzmeneCtrlSToolStripMenuItem.EnabledChanged += new EventHandler(this.snimiIzmeneCtrlSToolStripMenuItem_EnabledChanged);
            this.brisanjeDeleteToolStripMenuItem.EnabledChanged += new EventHandler(this.brisanjeDeleteToolStripMenuItem_EnabledChanged);
            this.rasknjiziOtkljucajToolStripMenuItem.EnabledChanged += new EventHandler(this.rasknjiziOtkljucajToolStripMenuItem_EnabledChanged);
            this.stampaCtrlPToolStripMenuItem.EnabledChanged += new EventHandler(this.stampaCtrlPToolStripMenuItem_EnabledChanged);
            this.otpremnicaToolStripMenuItem = new ToolStripMenuItem("&Otpremnica");
            this.otpremnicaToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.novaOtpremnicaToolStripMenuItem, this.unosNoveStavkeToolStripMenuItem,
                this.snimiIzmeneCtrlSToolStripMenuItem, this.brisanjeDeleteToolStripMenuItem, new ToolStripSeparator(), this.rabatToolStripMenuItem,
                this.rasknjiziOtkljucajToolStripMenuItem, this.stampaCtrlPToolStripMenuItem });
            this.prikaziGlavniToolbarToolStripMenuItem = Dizajn.Stavka("prikaziGlavniToolbarToolStripMenuItem", "Glavni toolbar", Keys.None, this.prikaziGlavniToolbarToolStripMenuItem_Click);
            this.prikaziNavigacijuToolStripMenuItem = Dizajn.Stavka("prikaziNavigacijuToolStripMenuItem", "Navigacija", Keys.None, this.prikaziNavigacijuToolStripMenuItem_Click);
            this.sakrijPrikaziStatusBarToolStripMenuItem = Dizajn.Stavka("sakrijPrikaziStatusBarToolStripMenuItem", "Status bar", Keys.None, this.sakrijPrikaziStatusBarToolStripMenuItem_Click);
            this.brziUnosRobe3SlovaToolStripMenuItem = Dizajn.Stavka("brziUnosRobe3SlovaToolStripMenuItem", "Brzi unos robe (3 slova)", Keys.None, this.brziUnosRobe3SlovaToolStripMenuItem_Click);
            this.prikazToolStripMenuItem = new ToolStripMenuItem("&Prikaz");
            this.prikazToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.prikaziGlavniToolbarToolStripMenuItem, this.prikaziNavigacijuToolStripMenuItem,
                this.sakrijPrikaziStatusBarToolStripMenuItem, new ToolStripSeparator(), this.brziUnosRobe3SlovaToolStripMenuItem });
            this.menuStrip1 = new MenuStrip();
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.otpremnicaToolStripMenuItem, this.prikazToolStripMenuItem });
            // 
            // toolStrip1: each command button follows its menu item (the EnabledChanged handlers)
            // 
            this.toolStripButtonNova = Dizajn.Taster("toolStripButtonNova", "Nova otpremnica", this.novaOtpremnicaToolStripMenuItem_Click);
            this.toolStripButton1 = Dizajn.Taster("toolStripButton1", "Nova stavka", this.unosNoveStavkeToolStripMenuItem_Click);
            this.toolStripButton2 = Dizajn.Taster("toolStripButton2", "Snimi", this.snimiIzmeneCtrlSToolStripMenuItem_Click);
            this.toolStripButton3 = Dizajn.Taster("toolStripButton3", "Briši", this.brisanjeDeleteToolStripMenuItem_Click);
            this.toolStripButton4 = Dizajn.Taster("toolStripButton4", "Štampa", this.stampaCtrlPToolStripMenuItem_Click);
            this.toolStripButton9 = Dizajn.Taster("toolStripButton9", Program.TextZaRasknjizavanje, this.rasknjiziOtkljucajToolStripMenuItem_Click);
            this.toolStripButton11 = Dizajn.Taster("toolStripButton11", Program.TextZaOtkljucavanje, this.toolStripButton11_Click);
            this.toolStripButton7 = Dizajn.Taster("toolStripButton7", "Sakrij", this.toolStripButton7_Click);
            this.toolStripButton7.ToolTipText = "Sakrij spisak otpremnica";
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripButton8 = Dizajn.Taster("toolStripButton8", "Rabat", this.rabatToolStripMenuItem_Click);
            this.toolStrip1 = new ToolStrip();
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripButtonNova, this.toolStripButton1, this.toolStripButton2, this.toolStripButton3,
                this.toolStripButton4, new ToolStripSeparator(), this.toolStripButton9, this.toolStripButton11, this.toolStripButton7, this.toolStripSeparator2, this.toolStripButton8 });
            this.bindingNavigator1 = Dizajn.Navigator("bindingNavigator1");
            // 
            // statusStrip1
            // 
            this.statusBarDatum = new ToolStripStatusLabel();
            this.statusBarIznos = new ToolStripStatusLabel();
            this.statusBarIznos.Name = "statusBarIznos";
            this.statusBarIznos.Spring = true;
            this.statusBarIznos.TextAlign = ContentAlignment.MiddleRight;
            this.norrevexWebStatusLabel = new ToolStripStatusLabel("Pomoć");
            this.norrevexWebStatusLabel.IsLink = true;
            this.norrevexWebStatusLabel.Click += new EventHandler(this.NorrevexWeb_Click);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.statusBarDatum, this.statusBarIznos, this.norrevexWebStatusLabel });
            // 
            // dataGridView1: the notes
            // 
            this.BrojKalkulacijeFakture = Dizajn.Kolona("BrojKalkulacijeFakture", "Broj", 60, null, true);
            this.DatumDokumenta = Dizajn.Kolona("DatumDokumenta", "Datum", 75, "dd.MM.yyyy", true);
            this.Status = Dizajn.Kvacica("Status", "Rasknjižena", 40, true);
            this.Kupac = Dizajn.Kolona("Kupac", "Kupac", 140, null, true);
            Dizajn.Grid(this.dataGridView1, "dataGridView1", this.BrojKalkulacijeFakture, this.DatumDokumenta, this.Status, this.Kupac);
            Dizajn.Podaci(this.dataGridView1, "Kupac", "Naziv");
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.CellEndEdit += new DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // dataGridView2: the note's lines
            // 
            this.idRoba = Dizajn.Kolona("idRoba", "Šifra", 60, null, false);
            this.Naziv = Dizajn.Kolona("Naziv", "Naziv", 200, null, true);
            this.JedinicaMere = Dizajn.Kolona("JedinicaMere", "JM", 40, null, true);
            this.Kolicina = Dizajn.Kolona("Kolicina", "Količina", 70, "N3", false);
            this.ProdajnaCena = Dizajn.Kolona("ProdajnaCena", "Prodajna cena", 80, "N2", false);
            this.CenaSaRabatom = Dizajn.Kolona("CenaSaRabatom", "Cena sa rabatom", 80, "N2", false);
            this.IznosRabata = Dizajn.Kolona("IznosRabata", "Rabat po JM", 70, "N2", true);
            this.UkupnoRabata = Dizajn.Kolona("UkupnoRabata", "Ukupno rabata", 80, "N2", true);
            this.ProdajnaVrednost = Dizajn.Kolona("ProdajnaVrednost", "Prodajna vrednost", 90, "N2", true);
            this.ProcenatPDV = Dizajn.Kolona("ProcenatPDV", "PDV %", 45, "0'%'", true);
            this.PDV = Dizajn.Kolona("PDV", "PDV", 70, "N2", true);
            this.ZaFakturu = Dizajn.Kvacica("ZaFakturu", "Za fakturu", 50, false);
            this.ZavisniTroskovi = Dizajn.Kolona("ZavisniTroskovi", "ZavisniTroskovi", 10, null, true);
            this.ZavisniTroskovi.Visible = false;
            this.ColumnUsluga = Dizajn.Kvacica("ColumnUsluga", "Usluga", 45, true);
            this.ColumnUsluga.Visible = false;
            Dizajn.Grid(this.dataGridView2, "dataGridView2", this.idRoba, this.Naziv, this.JedinicaMere, this.Kolicina, this.ProdajnaCena, this.CenaSaRabatom,
                this.IznosRabata, this.UkupnoRabata, this.ProdajnaVrednost, this.ProcenatPDV, this.PDV, this.ZaFakturu, this.ZavisniTroskovi, this.ColumnUsluga);
            Dizajn.Podaci(this.dataGridView2, "Naziv", "NazivRobe", "PDV", "VrednostPDV", "ProdajnaVrednost", "Vrednost", "ProcenatPDV", "Procenat", "ColumnUsluga", "Usluga");
            this.dataGridView2.CellEndEdit += new DataGridViewCellEventHandler(this.dataGridView2_CellEndEdit);
            Dizajn.UpisujUStavke(this.dataGridView2);
            this.dataGridView2.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridView2_CellValueChanged);
            this.dataGridView2.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dataGridView2_CellFormatting);
            this.dataGridView2.DataError += new DataGridViewDataErrorEventHandler(this.dataGridView2_DataError);
            this.dataGridView2.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridView2_CellDoubleClick);
            // 
            // panelZaglavlje: the note's header
            // 
            this.panelZaglavlje.Dock = DockStyle.Top;
            this.panelZaglavlje.Height = 130;
            this.brojFaktureTextBox = Dizajn.Polje(this.panelZaglavlje, new TextBox(), "brojFaktureTextBox", "Broj otpremnice", 6, 4, 90);
            this.KupacComboBox = Dizajn.Polje(this.panelZaglavlje, new ComboBox(), "KupacComboBox", "Kupac", 104, 4, 260);
            this.KupacComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.pictureBox1 = Dizajn.Polje(this.panelZaglavlje, new PictureBox(), "pictureBox1", string.Empty, 368, 4, 20);
            this.pictureBox1.Height = 20;
            this.pictureBox1.BackColor = SystemColors.ControlDark;
            this.pictureBox1.Cursor = Cursors.Hand;
            this.dateTimePicker1 = Dizajn.Polje(this.panelZaglavlje, new DateTimePicker(), "dateTimePicker1", "Datum otpremnice", 396, 4, 110);
            this.dateTimePicker2 = Dizajn.Polje(this.panelZaglavlje, new DateTimePicker(), "dateTimePicker2", "Datum prometa", 512, 4, 110);
            this.dateTimePicker3 = Dizajn.Polje(this.panelZaglavlje, new DateTimePicker(), "dateTimePicker3", "Datum valute", 628, 4, 110);
            foreach (DateTimePicker datum in new[] { this.dateTimePicker1, this.dateTimePicker2, this.dateTimePicker3 })
                datum.Format = DateTimePickerFormat.Short;
            TextBox[] napomene = Dizajn.Napomene(this.panelZaglavlje, 360);
            this.OsnovZaFakturisanjeTextBox = napomene[0];
            this.NapomenaOPoreskomOslobadjanjuTextBox = napomene[1];
            this.NapomenaGoreTextBox = napomene[2];
            this.NapomenaDoleTextBox = napomene[3];
            foreach (TextBox napomena in napomene)
            {
                napomena.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                napomena.AutoCompleteSource = AutoCompleteSource.CustomSource;
            }
            this.brojFaktureTextBox.TextChanged += new EventHandler(this.brojFaktureTextBox_TextChanged);
            this.dateTimePicker1.ValueChanged += new EventHandler(this.dateTimePicker1_ValueChanged);
            this.dateTimePicker2.ValueChanged += new EventHandler(this.dateTimePicker2_ValueChanged);
            this.dateTimePicker3.ValueChanged += new EventHandler(this.dateTimePicker3_ValueChanged);
            this.OsnovZaFakturisanjeTextBox.TextChanged += new EventHandler(this.OsnovZaFakturisanjeTextBox_TextChanged);
            this.NapomenaOPoreskomOslobadjanjuTextBox.TextChanged += new EventHandler(this.NapomenaOPoreskomOslobadjanjuTextBox_TextChanged);
            this.NapomenaGoreTextBox.TextChanged += new EventHandler(this.NapomenaGoreTextBox_TextChanged);
            this.NapomenaDoleTextBox.TextChanged += new EventHandler(this.NapomenaDoleTextBox_TextChanged);
            this.KupacComboBox.KeyDown += new KeyEventHandler(this.KupacComboBox_KeyDown);
            this.pictureBox1.Click += new EventHandler(this.poslovniPartneri_Click);
            // 
            // splitContainer1: the list on the left, the note on the right
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.SplitterDistance = 300;
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView1);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView2);
            this.splitContainer1.Panel2.Controls.Add(this.panelZaglavlje);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // Otpremnica
            // 
            Dizajn.Prozor(this, this.splitContainer1, this.statusStrip1, this.menuStrip1, this.toolStrip1, this.bindingNavigator1);
            this.KeyPreview = true;
            this.Name = "Otpremnica";
            this.Text = "Otpremnice";
            this.Load += new EventHandler(this.Otpremnica_Load);
            this.Load += new EventHandler(this.Otpremnica_PosleUcitavanja);
            this.Shown += new EventHandler(this.Otpremnica_Shown);
            this.FormClosing += new FormClosingEventHandler(this.Otpremnica_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.Otpremnica_FormClosed);
            this.SizeChanged += new EventHandler(this.Otpremnica_SizeChanged);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
