using System.Windows.Forms;

namespace RMPCSharpMySql.Kasa
{
    partial class Kasa
    {
        private System.ComponentModel.IContainer components = null;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem kasaToolStripMenuItem;
        private ToolStripMenuItem izdajRacunToolStripMenuItem;
        private ToolStripMenuItem predajaSmeneToolStripMenuItem;
        private ToolStripMenuItem prenosIzKalkulacijeToolStripMenuItem;
        private ToolStripMenuItem pregledPrometaToolStripMenuItem;
        private ToolStripMenuItem izborFiskalnogUređajaToolStripMenuItem;
        private ToolStripMenuItem brojaciFiskalnogRacunaIBonaToolStripMenuItem;
        private ToolStripMenuItem citanjeArtikalaIzKaseToolStripMenuItem;
        private ToolStripMenuItem ubacivanjeArtikalaUKasuToolStripMenuItem;
        private ToolStripMenuItem dozvoliProdajuUslugeToolStripMenuItem;
        private Panel unosPanel;
        private ComboBox kolonaUnosaComboBox;
        private TextBox unosTextBox;
        private TextBox kolicinaTextBox;
        private Button dodajButton;
        private Button obrisiButton;
        private SplitContainer splitContainer1;
        private DataGridView robaDataGridView;
        private DataGridView stavkeDataGridView;
        private Panel naplataPanel;
        private Label ukupnoLabel;
        private TextBox karticaTextBox;
        private TextBox cekTextBox;
        private Button izdajRacunButton;
        private BindingSource PovezivanjeTabeleRobe;
        private BindingSource PovezivanjeTabeleKasaStavke;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            menuStrip1 = new MenuStrip();
            kasaToolStripMenuItem = new ToolStripMenuItem();
            izdajRacunToolStripMenuItem = new ToolStripMenuItem();
            predajaSmeneToolStripMenuItem = new ToolStripMenuItem();
            prenosIzKalkulacijeToolStripMenuItem = new ToolStripMenuItem();
            pregledPrometaToolStripMenuItem = new ToolStripMenuItem();
            izborFiskalnogUređajaToolStripMenuItem = new ToolStripMenuItem();
            brojaciFiskalnogRacunaIBonaToolStripMenuItem = new ToolStripMenuItem();
            citanjeArtikalaIzKaseToolStripMenuItem = new ToolStripMenuItem();
            ubacivanjeArtikalaUKasuToolStripMenuItem = new ToolStripMenuItem();
            dozvoliProdajuUslugeToolStripMenuItem = new ToolStripMenuItem();
            unosPanel = new Panel();
            kolonaUnosaComboBox = new ComboBox();
            unosTextBox = new TextBox();
            kolicinaTextBox = new TextBox();
            dodajButton = new Button();
            obrisiButton = new Button();
            splitContainer1 = new SplitContainer();
            robaDataGridView = new DataGridView();
            stavkeDataGridView = new DataGridView();
            naplataPanel = new Panel();
            ukupnoLabel = new Label();
            karticaTextBox = new TextBox();
            cekTextBox = new TextBox();
            izdajRacunButton = new Button();
            PovezivanjeTabeleRobe = new BindingSource(components);
            PovezivanjeTabeleKasaStavke = new BindingSource(components);
            Label kolonaLabel = new Label();
            Label kolicinaLabel = new Label();
            Label karticaLabel = new Label();
            Label cekLabel = new Label();
            menuStrip1.SuspendLayout();
            unosPanel.SuspendLayout();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)robaDataGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)stavkeDataGridView).BeginInit();
            naplataPanel.SuspendLayout();
            SuspendLayout();
            //
            // menuStrip1
            //
            menuStrip1.Items.AddRange(new ToolStripItem[] { kasaToolStripMenuItem });
            menuStrip1.Name = "menuStrip1";
            kasaToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { izdajRacunToolStripMenuItem, predajaSmeneToolStripMenuItem, prenosIzKalkulacijeToolStripMenuItem, pregledPrometaToolStripMenuItem,
                new ToolStripSeparator(), izborFiskalnogUređajaToolStripMenuItem, brojaciFiskalnogRacunaIBonaToolStripMenuItem, citanjeArtikalaIzKaseToolStripMenuItem, ubacivanjeArtikalaUKasuToolStripMenuItem, dozvoliProdajuUslugeToolStripMenuItem });
            kasaToolStripMenuItem.Name = "kasaToolStripMenuItem";
            kasaToolStripMenuItem.Text = "&Kasa";
            izdajRacunToolStripMenuItem.Name = "izdajRacunToolStripMenuItem";
            izdajRacunToolStripMenuItem.ShortcutKeys = Keys.F12;
            izdajRacunToolStripMenuItem.Text = "&Izdaj račun";
            izdajRacunToolStripMenuItem.Click += izdajRacunButton_Click;
            predajaSmeneToolStripMenuItem.Name = "predajaSmeneToolStripMenuItem";
            predajaSmeneToolStripMenuItem.Text = "&Predaja smene";
            predajaSmeneToolStripMenuItem.Click += predajaSmeneToolStripMenuItem_Click;
            predajaSmeneToolStripMenuItem.EnabledChanged += predajaSmeneToolStripMenuItem_EnabledChanged;
            prenosIzKalkulacijeToolStripMenuItem.Name = "prenosIzKalkulacijeToolStripMenuItem";
            prenosIzKalkulacijeToolStripMenuItem.Text = "Prenos iz &kalkulacije...";
            prenosIzKalkulacijeToolStripMenuItem.Click += prenosIzKalkulacijeToolStripMenuItem_Click;
            pregledPrometaToolStripMenuItem.Name = "pregledPrometaToolStripMenuItem";
            pregledPrometaToolStripMenuItem.Text = "Pregled p&rometa...";
            pregledPrometaToolStripMenuItem.Click += pregledPrometaToolStripMenuItem_Click;
            izborFiskalnogUređajaToolStripMenuItem.Name = "izborFiskalnogUređajaToolStripMenuItem";
            izborFiskalnogUređajaToolStripMenuItem.Text = "Izbor &fiskalnog uređaja...";
            izborFiskalnogUređajaToolStripMenuItem.Click += izborFiskalnogUređajaToolStripMenuItem_Click;
            brojaciFiskalnogRacunaIBonaToolStripMenuItem.Name = "brojaciFiskalnogRacunaIBonaToolStripMenuItem";
            brojaciFiskalnogRacunaIBonaToolStripMenuItem.Text = "&Brojači fiskalnog računa i bona...";
            brojaciFiskalnogRacunaIBonaToolStripMenuItem.Click += brojaciFiskalnogRacunaIBonaToolStripMenuItem_Click;
            citanjeArtikalaIzKaseToolStripMenuItem.Name = "citanjeArtikalaIzKaseToolStripMenuItem";
            citanjeArtikalaIzKaseToolStripMenuItem.Text = "Čitanje artikala iz kase...";
            citanjeArtikalaIzKaseToolStripMenuItem.Click += citanjeArtikalaIzKaseToolStripMenuItem_Click;
            ubacivanjeArtikalaUKasuToolStripMenuItem.Name = "ubacivanjeArtikalaUKasuToolStripMenuItem";
            ubacivanjeArtikalaUKasuToolStripMenuItem.Text = "Ubacivanje izabranih artikala u kasu...";
            ubacivanjeArtikalaUKasuToolStripMenuItem.Click += ubacivanjeArtikalaUKasuToolStripMenuItem_Click;
            dozvoliProdajuUslugeToolStripMenuItem.CheckOnClick = true;
            dozvoliProdajuUslugeToolStripMenuItem.Name = "dozvoliProdajuUslugeToolStripMenuItem";
            dozvoliProdajuUslugeToolStripMenuItem.Text = "Dozvoli prodaju &usluga";
            dozvoliProdajuUslugeToolStripMenuItem.Click += dozvoliProdajuUslugeToolStripMenuItem_Click;
            //
            // unosPanel
            //
            unosPanel.Controls.AddRange(new Control[] { kolonaLabel, kolonaUnosaComboBox, unosTextBox, kolicinaLabel, kolicinaTextBox, dodajButton, obrisiButton });
            unosPanel.Dock = DockStyle.Top;
            unosPanel.Height = 36;
            kolonaLabel.Location = new System.Drawing.Point(8, 10);
            kolonaLabel.AutoSize = true;
            kolonaLabel.Text = "Unos po:";
            kolonaUnosaComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            kolonaUnosaComboBox.Items.AddRange(new object[] { "šifri", "korisničkoj šifri", "barkodu" });
            kolonaUnosaComboBox.Location = new System.Drawing.Point(70, 6);
            kolonaUnosaComboBox.Width = 130;
            kolonaUnosaComboBox.SelectedIndexChanged += kolonaUnosaComboBox_SelectedIndexChanged;
            unosTextBox.Location = new System.Drawing.Point(206, 6);
            unosTextBox.Width = 160;
            unosTextBox.KeyDown += unosTextBox_KeyDown;
            kolicinaLabel.Location = new System.Drawing.Point(376, 10);
            kolicinaLabel.AutoSize = true;
            kolicinaLabel.Text = "Količina:";
            kolicinaTextBox.Location = new System.Drawing.Point(436, 6);
            kolicinaTextBox.Width = 70;
            kolicinaTextBox.Text = "1";
            dodajButton.Location = new System.Drawing.Point(514, 5);
            dodajButton.Size = new System.Drawing.Size(90, 24);
            dodajButton.Text = "&Dodaj";
            dodajButton.Click += dodajButton_Click;
            obrisiButton.Location = new System.Drawing.Point(610, 5);
            obrisiButton.Size = new System.Drawing.Size(110, 24);
            obrisiButton.Text = "&Obriši stavku";
            obrisiButton.Click += obrisiButton_Click;
            //
            // splitContainer1: the goods above, the receipt's lines below
            //
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Orientation = Orientation.Horizontal;
            splitContainer1.Panel1.Controls.Add(robaDataGridView);
            splitContainer1.Panel2.Controls.Add(stavkeDataGridView);
            splitContainer1.SplitterDistance = 200;
            robaDataGridView.AllowUserToAddRows = false;
            robaDataGridView.AllowUserToDeleteRows = false;
            robaDataGridView.AutoGenerateColumns = false;
            robaDataGridView.Columns.AddRange(new DataGridViewColumn[] {
                Kolona("idRoba", "Šifra", 60, null), Kolona("KorisnickaSifra", "Kor. šifra", 80, null), Kolona("Barkod", "Barkod", 110, null), Kolona("NazivRobe", "Naziv", 260, null),
                Kolona("MaloprodajnaCena", "Cena", 90, "N2"), Kolona("KolicinaNaZalihi", "Zaliha", 80, "N3") });
            robaDataGridView.Dock = DockStyle.Fill;
            robaDataGridView.Name = "robaDataGridView";
            robaDataGridView.ReadOnly = true;
            robaDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            robaDataGridView.CellDoubleClick += robaDataGridView_CellDoubleClick;
            stavkeDataGridView.AllowUserToAddRows = false;
            stavkeDataGridView.AllowUserToDeleteRows = false;
            stavkeDataGridView.AutoGenerateColumns = false;
            stavkeDataGridView.Columns.AddRange(new DataGridViewColumn[] {
                Kolona("idRoba", "Šifra", 60, null), Kolona("NazivRobe", "Naziv", 260, null), Kolona("Kolicina", "Količina", 80, "N3"),
                Kolona("ProdajnaCena", "Cena", 90, "N2"), Kolona("ProdajnaVrednost", "Vrednost", 100, "N2") });
            stavkeDataGridView.Dock = DockStyle.Fill;
            stavkeDataGridView.Name = "stavkeDataGridView";
            stavkeDataGridView.ReadOnly = true;
            stavkeDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            //
            // naplataPanel
            //
            naplataPanel.Controls.AddRange(new Control[] { ukupnoLabel, karticaLabel, karticaTextBox, cekLabel, cekTextBox, izdajRacunButton });
            naplataPanel.Dock = DockStyle.Bottom;
            naplataPanel.Height = 40;
            ukupnoLabel.Location = new System.Drawing.Point(8, 10);
            ukupnoLabel.AutoSize = true;
            ukupnoLabel.Font = new System.Drawing.Font(Font.FontFamily, 12f, System.Drawing.FontStyle.Bold);
            ukupnoLabel.Name = "ukupnoLabel";
            karticaLabel.Location = new System.Drawing.Point(260, 12);
            karticaLabel.AutoSize = true;
            karticaLabel.Text = "Kartica:";
            karticaTextBox.Location = new System.Drawing.Point(316, 8);
            karticaTextBox.Width = 90;
            karticaTextBox.Text = "0";
            cekLabel.Location = new System.Drawing.Point(416, 12);
            cekLabel.AutoSize = true;
            cekLabel.Text = "Ček:";
            cekTextBox.Location = new System.Drawing.Point(452, 8);
            cekTextBox.Width = 90;
            cekTextBox.Text = "0";
            izdajRacunButton.Location = new System.Drawing.Point(560, 6);
            izdajRacunButton.Size = new System.Drawing.Size(160, 28);
            izdajRacunButton.Text = "Izdaj račun (F12)";
            izdajRacunButton.Click += izdajRacunButton_Click;
            //
            // Kasa
            //
            ClientSize = new System.Drawing.Size(760, 520);
            Controls.Add(splitContainer1);
            Controls.Add(naplataPanel);
            Controls.Add(unosPanel);
            Controls.Add(menuStrip1);
            MainMenuStrip = menuStrip1;
            Name = "Kasa";
            Text = "Kasa";
            Load += Kasa_Load;
            FormClosing += Kasa_FormClosing;
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            unosPanel.ResumeLayout(false);
            unosPanel.PerformLayout();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)robaDataGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)stavkeDataGridView).EndInit();
            naplataPanel.ResumeLayout(false);
            naplataPanel.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private static DataGridViewTextBoxColumn Kolona(string podatak, string naslov, int sirina, string format)
        {
            DataGridViewTextBoxColumn kolona = new DataGridViewTextBoxColumn { DataPropertyName = podatak, Name = podatak, HeaderText = naslov, Width = sirina };
            kolona.DefaultCellStyle.Format = format;
            return kolona;
        }
    }
}
