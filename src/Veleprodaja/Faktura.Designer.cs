using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RMPCSharpMySql.NorrevexUtil.Stampe;

namespace RMPCSharpMySql.Veleprodaja
{
    public partial class Faktura
    {
        private Panel panelZaglavlje;

        private void InitializeComponent()
        {
            this.components = new Container();
            this.dataSetCRStampe = new DataSetCRStampe();
            this.pDVTableAdapter = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.PDVTableAdapter();
            this.pdv_bindingSource = new BindingSource(this.components);
            this.splitContainer1 = new SplitContainer();
            this.panelZaglavlje = new Panel();
            this.groupBox4 = new GroupBox();
            this.listView1 = new ListView();
            this.dataGridView1 = new DataGridView();
            this.dataGridView2 = new DataGridView();
            this.statusStrip1 = new StatusStrip();
            this.contextMenuStrip2 = new ContextMenuStrip(this.components);
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.unosNoveFaktureInsertToolStripMenuItem = Dizajn.Stavka("unosNoveFaktureInsertToolStripMenuItem", "Unos nove &fakture", Keys.Insert, this.unosNoveFaktureInsertToolStripMenuItem_Click);
            this.unosNoveStavkeToolStripMenuItem = Dizajn.Stavka("unosNoveStavkeToolStripMenuItem", "Unos nove &stavke", Keys.Control | Keys.N, this.unosNoveStavkeToolStripMenuItem_Click);
            this.snimiIzmeneCtrlSToolStripMenuItem = Dizajn.Stavka("snimiIzmeneCtrlSToolStripMenuItem", "&Snimi izmene", Keys.Control | Keys.S, this.snimiIzmeneCtrlSToolStripMenuItem_Click);
            this.brisanjeDeleteToolStripMenuItem = Dizajn.Stavka("brisanjeDeleteToolStripMenuItem", "&Brisanje", Keys.Control | Keys.Delete, this.brisanjeDeleteToolStripMenuItem_Click);
            this.rasknjiziOtkljucajToolStripMenuItem = Dizajn.Stavka("rasknjiziOtkljucajToolStripMenuItem", "Rasknjiži / otključaj", Keys.Control | Keys.K, this.rasknjiziOtkljucajToolStripMenuItem_Click);
            this.rabatToolStripMenuItem = Dizajn.Stavka("rabatToolStripMenuItem", "&Rabat na izabrane stavke...", Keys.Control | Keys.R, this.rabatToolStripMenuItem_Click);
            this.stampaCtrlPToolStripMenuItem = Dizajn.Stavka("stampaCtrlPToolStripMenuItem", "Š&tampa", Keys.Control | Keys.P, this.stampaCtrlPToolStripMenuItem_Click);
            this.zatvoriToolStripMenuItem = Dizajn.Stavka("zatvoriToolStripMenuItem", "&Zatvori", Keys.None, this.zatvoriToolStripMenuItem_Click);
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.toolStripMenuItem3 = new ToolStripSeparator();
            this.fakturaToolStripMenuItem = new ToolStripMenuItem("&Faktura");
            this.fakturaToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.unosNoveFaktureInsertToolStripMenuItem, this.unosNoveStavkeToolStripMenuItem,
                this.snimiIzmeneCtrlSToolStripMenuItem, this.brisanjeDeleteToolStripMenuItem, this.toolStripMenuItem2, this.rasknjiziOtkljucajToolStripMenuItem,
                this.rabatToolStripMenuItem, this.stampaCtrlPToolStripMenuItem, this.toolStripMenuItem3, this.zatvoriToolStripMenuItem });
            this.osveziPrikazF5ToolStripMenuItem = Dizajn.Stavka("osveziPrikazF5ToolStripMenuItem", "&Osveži prikaz", Keys.F5, this.osveziPrikazF5ToolStripMenuItem_Click);
            this.sakrijprikaziIzlazneFaktureToolStripMenuItem = Dizajn.Stavka("sakrijprikaziIzlazneFaktureToolStripMenuItem", "Sakrij / prikaži spisak faktura", Keys.None, this.toolStripButtonSakrij_Click);
            this.prikaziGlavniToolbarToolStripMenuItem = Dizajn.Stavka("prikaziGlavniToolbarToolStripMenuItem", "Glavni toolbar", Keys.None, this.prikaziGlavniToolbarToolStripMenuItem_Click);
            this.prikaziNavigacijuToolStripMenuItem = Dizajn.Stavka("prikaziNavigacijuToolStripMenuItem", "Navigacija", Keys.None, this.prikaziNavigacijuToolStripMenuItem_Click);
            this.sakrijPrikaziStatusBarToolStripMenuItem = Dizajn.Stavka("sakrijPrikaziStatusBarToolStripMenuItem", "Status bar", Keys.None, this.sakrijPrikaziStatusBarToolStripMenuItem_Click);
            this.prikaziGlavniToolbarToolStripMenuItem.Checked = this.prikaziNavigacijuToolStripMenuItem.Checked = this.sakrijPrikaziStatusBarToolStripMenuItem.Checked = true;
            this.prikazToolStripMenuItem = new ToolStripMenuItem("&Prikaz");
            this.prikazToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.osveziPrikazF5ToolStripMenuItem, this.sakrijprikaziIzlazneFaktureToolStripMenuItem,
                this.prikaziGlavniToolbarToolStripMenuItem, this.prikaziNavigacijuToolStripMenuItem, this.sakrijPrikaziStatusBarToolStripMenuItem });
            this.toolStripComboBox1 = new ToolStripComboBox("toolStripComboBox1");
            this.toolStripComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.toolStripComboBox1.Size = new Size(260, 23);
            this.toolStripComboBox1.SelectedIndexChanged += new EventHandler(this.toolStripComboBox1_SelectedIndexChanged);
            this.tipPrometaToolStripMenuItem = new ToolStripMenuItem("&Tip prometa");
            this.tipPrometaToolStripMenuItem.DropDownItems.Add(this.toolStripComboBox1);
            this.poveziSaAvansomToolStripMenuItem = Dizajn.Stavka("poveziSaAvansomToolStripMenuItem", "Poveži sa avansom", Keys.None, this.poveziSaAvansomToolStripMenuItem_Click);
            this.brisiPovezanostSaAvansomToolStripMenuItem = Dizajn.Stavka("brisiPovezanostSaAvansomToolStripMenuItem", "Briši povezanost sa avansom", Keys.None, this.brisiPovezanostSaAvansomToolStripMenuItem_Click);
            this.toolStripMenuItem4 = new ToolStripSeparator();
            this.povezivanjeSaAvansnimRacunomToolStripMenuItem = new ToolStripMenuItem("Povezivanje sa &avansnim računom");
            this.povezivanjeSaAvansnimRacunomToolStripMenuItem.Enabled = false;
            this.povezivanjeSaAvansnimRacunomToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.poveziSaAvansomToolStripMenuItem, this.toolStripMenuItem4,
                this.brisiPovezanostSaAvansomToolStripMenuItem });
            this.povezivanjeSaAvansnimRacunomToolStripMenuItem.DropDownOpening += new EventHandler(this.povezivanjeSaAvansnimRacunomToolStripMenuItem_DropDownOpening);
            // The invoices' posting scheme of this warehouse, retail or wholesale.
            this.kontiranjeDokumenataToolStripMenuItem = Dizajn.Stavka("kontiranjeDokumenataToolStripMenuItem", "&Kontiranje dokumenata", Keys.None, (s, e) =>
            {
                using (Form sema = Program.TipMagacina == ModulRMP.Maloprodaja
                    ? (Form)new Maloprodaja.Kontiranje.Fakture("i", Program.SifraMagacina, Program.SifraMagacina, Program.ConnectionString)
                    : new Kontiranje.Fakture("i", Program.SifraMagacina, Program.SifraMagacina, Program.ConnectionString))
                    sema.ShowDialog(this);
            });
            this.servisToolStripMenuItem = new ToolStripMenuItem("S&ervis");
            this.servisToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.tipPrometaToolStripMenuItem, this.povezivanjeSaAvansnimRacunomToolStripMenuItem, this.kontiranjeDokumenataToolStripMenuItem });
            this.napraviKopijuFaktureToolStripMenuItem = new ToolStripMenuItem("Napravi kopiju fakture");
            this.napraviKopijuFaktureToolStripMenuItem.Visible = false;
            this.menuStrip1 = new MenuStrip();
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.fakturaToolStripMenuItem, this.prikazToolStripMenuItem, this.servisToolStripMenuItem });
            // 
            // toolStrip1
            // 
            this.toolStripButtonNovaF = Dizajn.Taster("toolStripButtonNovaF", "Nova faktura", this.unosNoveFaktureInsertToolStripMenuItem_Click);
            this.toolStripButtonNovaSt = Dizajn.Taster("toolStripButtonNovaSt", "Nova stavka", this.unosNoveStavkeToolStripMenuItem_Click);
            this.toolStripButtonSnimi = Dizajn.Taster("toolStripButtonSnimi", "Snimi", this.snimiIzmeneCtrlSToolStripMenuItem_Click);
            this.toolStripButtonBrisi = Dizajn.Taster("toolStripButtonBrisi", "Briši", this.brisanjeDeleteToolStripMenuItem_Click);
            this.toolStripButtonRasknjizi = Dizajn.Taster("toolStripButtonRasknjizi", Program.TextZaRasknjizavanje, this.rasknjiziOtkljucajToolStripMenuItem_Click);
            this.toolStripButtonStampa = Dizajn.Taster("toolStripButtonStampa", "Štampa", this.stampaCtrlPToolStripMenuItem_Click);
            this.toolStripButtonOsvezi = Dizajn.Taster("toolStripButtonOsvezi", "Osveži", this.osveziPrikazF5ToolStripMenuItem_Click);
            this.toolStripButtonSakrij = Dizajn.Taster("toolStripButtonSakrij", "Sakrij", this.toolStripButtonSakrij_Click);
            this.toolStripButton8 = Dizajn.Taster("toolStripButton8", "Rabat", this.rabatToolStripMenuItem_Click);
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStrip1 = new ToolStrip();
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripButtonNovaF, this.toolStripButtonNovaSt, this.toolStripButtonSnimi, this.toolStripButtonBrisi,
                this.toolStripSeparator1, this.toolStripButtonRasknjizi, this.toolStripButtonStampa, this.toolStripButtonOsvezi, this.toolStripButtonSakrij,
                this.toolStripSeparator2, this.toolStripButton8 });
            this.bindingNavigator1 = Dizajn.Navigator("bindingNavigator1");
            // 
            // statusStrip1
            // 
            this.statusBarDatum = new ToolStripStatusLabel();
            this.statusBarIznosFakture = new ToolStripStatusLabel();
            this.sumaSaRabatom = new ToolStripStatusLabel();
            this.sumaPDV = new ToolStripStatusLabel();
            this.sumaSaPDV = new ToolStripStatusLabel();
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.statusBarDatum, this.statusBarIznosFakture, this.sumaSaRabatom, this.sumaPDV, this.sumaSaPDV });
            // 
            // contextMenuStrip2: linking the chosen invoices with advances
            // 
            this.poveziSaAvansom = Dizajn.Stavka("poveziSaAvansom", "Poveži sa avansom", Keys.None, this.poveziSaAvansom_Click);
            this.brisiPovezanostSaAvansom = Dizajn.Stavka("brisiPovezanostSaAvansom", "Briši povezanost sa avansom", Keys.None, this.brisiPovezanostSaAvansom_Click);
            this.contextMenuStrip2.Items.AddRange(new ToolStripItem[] { this.poveziSaAvansom, this.brisiPovezanostSaAvansom });
            this.contextMenuStrip2.Enabled = false;
            this.contextMenuStrip2.Opening += new CancelEventHandler(this.contextMenuStrip2_Opening);
            // 
            // dataGridView1: the invoices
            // 
            this.BrojKalkulacijeFakture = Dizajn.Kolona("BrojKalkulacijeFakture", "Broj", 60, null, true);
            this.DatumDokumenta = Dizajn.Kolona("DatumDokumenta", "Datum", 75, "dd.MM.yyyy", true);
            this.Kupac = Dizajn.Kolona("Kupac", "Kupac", 150, null, true);
            this.Status = Dizajn.Kolona("Status", "Status", 10, null, true);
            this.Status.Visible = false;
            Dizajn.Grid(this.dataGridView1, "dataGridView1", this.BrojKalkulacijeFakture, this.DatumDokumenta, this.Kupac, this.Status);
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.ContextMenuStrip = this.contextMenuStrip2;
            this.dataGridView1.RowValidating += new DataGridViewCellCancelEventHandler(this.dataGridView1_RowValidating);
            this.dataGridView1.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            // 
            // dataGridView2: the invoice's lines
            // 
            this.RedniBroj = Dizajn.Kolona("RedniBroj", "R.br.", 35, null, true);
            this.idRoba = Dizajn.Kolona("idRoba", "Šifra", 60, null, false);
            this.Naziv = Dizajn.Kolona("Naziv", "Naziv", 200, null, true);
            this.Kolicina = Dizajn.Kolona("Kolicina", "Količina", 70, "N3", false);
            this.JedinicaMere = Dizajn.Kolona("JedinicaMere", "JM", 40, null, true);
            this.ProdajnaCena = Dizajn.Kolona("ProdajnaCena", "Cena", 80, "N2", false);
            this.CenaSaRabatom = Dizajn.Kolona("CenaSaRabatom", "Cena sa rabatom", 80, "N2", false);
            this.IznosRabata = Dizajn.Kolona("IznosRabata", "Rabat po JM", 70, "N2", true);
            this.UkupnoRabata = Dizajn.Kolona("UkupnoRabata", "Ukupno rabata", 80, "N2", true);
            this.ProdajnaVrednost = Dizajn.Kolona("ProdajnaVrednost", "Vrednost", 90, "N2", true);
            this.ProcenatPDV = Dizajn.Kolona("ProcenatPDV", "PDV %", 45, "0'%'", true);
            this.PDV = Dizajn.Kolona("PDV", "PDV", 70, "N2", true);
            this.Usluga = Dizajn.Kvacica("Usluga", "Usluga", 45, true);
            Dizajn.Grid(this.dataGridView2, "dataGridView2", this.RedniBroj, this.idRoba, this.Naziv, this.Kolicina, this.JedinicaMere, this.ProdajnaCena,
                this.CenaSaRabatom, this.IznosRabata, this.UkupnoRabata, this.ProdajnaVrednost, this.ProcenatPDV, this.PDV, this.Usluga);
            Dizajn.Podaci(this.dataGridView2, "Naziv", "NazivRobe", "ProdajnaVrednost", "Vrednost", "PDV", "VrednostPDV", "ProcenatPDV", "Procenat");
            this.dataGridView2.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridView2_CellValueChanged);
            this.dataGridView2.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dataGridView2_CellFormatting);
            this.dataGridView2.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridView2_CellDoubleClick);
            // 
            // panelZaglavlje: the invoice's header
            // 
            this.panelZaglavlje.Dock = DockStyle.Top;
            this.panelZaglavlje.Height = 130;
            this.brojFaktureTextBox = Dizajn.Polje(this.panelZaglavlje, new TextBox(), "brojFaktureTextBox", "Broj fakture", 6, 4, 90);
            this.KupacComboBox = Dizajn.Polje(this.panelZaglavlje, new ComboBox(), "KupacComboBox", "Kupac", 104, 4, 260);
            this.KupacComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.KupacComboBox.SelectedValueChanged += new EventHandler(this.KupacComboBox_SelectedValueChanged);
            this.privatnoCheckBox = new CheckBox();
            this.privatnoCheckBox.Name = "privatnoCheckBox";
            this.privatnoCheckBox.Text = "Privatno";
            this.privatnoCheckBox.Location = new Point(372, 18);
            this.privatnoCheckBox.Width = 80;
            this.panelZaglavlje.Controls.Add(this.privatnoCheckBox);
            this.dateTimeFakture = Dizajn.Polje(this.panelZaglavlje, new DateTimePicker(), "dateTimeFakture", "Datum fakture", 456, 4, 110);
            this.dateTimePrometa = Dizajn.Polje(this.panelZaglavlje, new DateTimePicker(), "dateTimePrometa", "Datum prometa", 572, 4, 110);
            this.dateTimeValute = Dizajn.Polje(this.panelZaglavlje, new DateTimePicker(), "dateTimeValute", "Datum valute", 688, 4, 110);
            foreach (DateTimePicker datum in new[] { this.dateTimeFakture, this.dateTimePrometa, this.dateTimeValute })
                datum.Format = DateTimePickerFormat.Short;
            TextBox[] napomene = Dizajn.Napomene(this.panelZaglavlje, 390);
            this.OsnovZaFakturisanjeTextBox = napomene[0];
            this.NapomenaOPoreskomOslobadjanjuTextBox = napomene[1];
            this.NapomenaGoreTextBox = napomene[2];
            this.NapomenaDoleTextBox = napomene[3];
            // 
            // groupBox4: the invoice's advances
            // 
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader1.Text = "Rekapitulacija";
            this.columnHeader1.Width = 200;
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader2.Text = "Iznos";
            this.columnHeader2.Width = 120;
            this.columnHeader2.TextAlign = HorizontalAlignment.Right;
            this.listView1.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2 });
            this.listView1.Dock = DockStyle.Fill;
            this.listView1.View = View.Details;
            this.listView1.Name = "listView1";
            this.groupBox4.Controls.Add(this.listView1);
            this.groupBox4.Dock = DockStyle.Bottom;
            this.groupBox4.Height = 170;
            this.groupBox4.Text = "Avansi";
            this.groupBox4.Visible = false;
            // 
            // splitContainer1: the list on the left, the invoice on the right
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.SplitterDistance = 300;
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView1);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView2);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox4);
            this.splitContainer1.Panel2.Controls.Add(this.panelZaglavlje);
            // 
            // Faktura
            // 
            Dizajn.Prozor(this, this.splitContainer1, this.statusStrip1, this.menuStrip1, this.toolStrip1, this.bindingNavigator1);
            this.Name = "Faktura";
            this.Text = "Fakturisanje";
            this.Load += new EventHandler(this.KalkulacijaFaktura_Load);
            this.Shown += new EventHandler(this.Faktura_Shown);
            this.FormClosing += new FormClosingEventHandler(this.Faktura_FormClosing);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
