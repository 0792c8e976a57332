namespace RMPCSharpMySql
{
    partial class Nalog
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindingNavigator1 = new System.Windows.Forms.BindingNavigator(this.components);
            this.bindingNavigatorCountItem = new System.Windows.Forms.ToolStripLabel();
            this.bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripTextBox();
            this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonNovNalog = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSnimi = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonStampa = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUvozIzvoda = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dataGridViewBrojNaloga = new System.Windows.Forms.DataGridView();
            this.BrojNaloga = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStripNalozi = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.spajanjeNalogaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.promenaBrojaNalogaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridViewNalog = new System.Windows.Forms.DataGridView();
            this.RedniBroj = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Konto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NazivKonta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Opis = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DatumDokumenta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Duguje = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Potrazuje = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DatumValute = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DatumDPO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idPromene = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.brNaloga = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DatumKnjizenja = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RadniNalog = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProtivKonto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BrojRacuna = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DatumPriUvozu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PDVNeOdbiti = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusBarDatum = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.dataSetCRStampe = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampe();
            this.uvoz_izvoda_TRBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.poslovniPartnerBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.sifrarnikdokumentaBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.uvoz_izvoda_TRTableAdapter = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.uvoz_izvoda_TRTableAdapter();
            this.poslovniPartnerTableAdapter = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.PoslovniPartnerTableAdapter();
            this.sifrarnikdokumentaTableAdapter = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.sifrarnikdokumentaTableAdapter();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).BeginInit();
            this.bindingNavigator1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBrojNaloga)).BeginInit();
            this.contextMenuStripNalozi.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewNalog)).BeginInit();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uvoz_izvoda_TRBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.poslovniPartnerBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sifrarnikdokumentaBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingNavigator1
            // 
            this.bindingNavigator1.AddNewItem = null;
            this.bindingNavigator1.CountItem = this.bindingNavigatorCountItem;
            this.bindingNavigator1.DeleteItem = null;
            this.bindingNavigator1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bindingNavigatorMoveFirstItem,
            this.bindingNavigatorMovePreviousItem,
            this.bindingNavigatorSeparator,
            this.bindingNavigatorPositionItem,
            this.bindingNavigatorCountItem,
            this.bindingNavigatorSeparator1,
            this.bindingNavigatorMoveNextItem,
            this.bindingNavigatorMoveLastItem,
            this.bindingNavigatorSeparator2,
            this.toolStripButtonNovNalog,
            this.toolStripButtonSnimi,
            this.toolStripButtonStampa,
            this.toolStripButtonUvozIzvoda});
            this.bindingNavigator1.Location = new System.Drawing.Point(0, 0);
            this.bindingNavigator1.MoveFirstItem = this.bindingNavigatorMoveFirstItem;
            this.bindingNavigator1.MoveLastItem = this.bindingNavigatorMoveLastItem;
            this.bindingNavigator1.MoveNextItem = this.bindingNavigatorMoveNextItem;
            this.bindingNavigator1.MovePreviousItem = this.bindingNavigatorMovePreviousItem;
            this.bindingNavigator1.Name = "bindingNavigator1";
            this.bindingNavigator1.PositionItem = this.bindingNavigatorPositionItem;
            this.bindingNavigator1.Size = new System.Drawing.Size(884, 25);
            this.bindingNavigator1.TabIndex = 0;
            // 
            // bindingNavigatorCountItem
            // 
            this.bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
            this.bindingNavigatorCountItem.Text = "od {0}";
            // 
            // bindingNavigatorMoveFirstItem
            // 
            this.bindingNavigatorMoveFirstItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
            this.bindingNavigatorMoveFirstItem.Text = "|<";
            this.bindingNavigatorMoveFirstItem.ToolTipText = "Prvi nalog";
            // 
            // bindingNavigatorMovePreviousItem
            // 
            this.bindingNavigatorMovePreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
            this.bindingNavigatorMovePreviousItem.Text = "<";
            this.bindingNavigatorMovePreviousItem.ToolTipText = "Prethodni nalog";
            // 
            // bindingNavigatorPositionItem
            // 
            this.bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
            this.bindingNavigatorPositionItem.Size = new System.Drawing.Size(50, 25);
            this.bindingNavigatorPositionItem.Text = "0";
            this.bindingNavigatorPositionItem.ToolTipText = "Redni broj naloga";
            // 
            // bindingNavigatorMoveNextItem
            // 
            this.bindingNavigatorMoveNextItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
            this.bindingNavigatorMoveNextItem.Text = ">";
            this.bindingNavigatorMoveNextItem.ToolTipText = "Sledeći nalog";
            // 
            // bindingNavigatorMoveLastItem
            // 
            this.bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
            this.bindingNavigatorMoveLastItem.Text = ">|";
            this.bindingNavigatorMoveLastItem.ToolTipText = "Poslednji nalog";
            // 
            // toolStripButtonNovNalog
            // 
            this.toolStripButtonNovNalog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonNovNalog.Name = "toolStripButtonNovNalog";
            this.toolStripButtonNovNalog.Text = "Novi nalog";
            this.toolStripButtonNovNalog.ToolTipText = "Novi nalog (Insert)";
            this.toolStripButtonNovNalog.Click += new System.EventHandler(this.toolStripButtonNovNalog_Click);
            // 
            // toolStripButtonSnimi
            // 
            this.toolStripButtonSnimi.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonSnimi.Enabled = false;
            this.toolStripButtonSnimi.Name = "toolStripButtonSnimi";
            this.toolStripButtonSnimi.Text = "Snimi";
            this.toolStripButtonSnimi.Click += new System.EventHandler(this.toolStripButtonSnimi_Click);
            // 
            // toolStripButtonStampa
            // 
            this.toolStripButtonStampa.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonStampa.Name = "toolStripButtonStampa";
            this.toolStripButtonStampa.Text = "Štampa";
            // 
            // toolStripButtonUvozIzvoda
            // 
            this.toolStripButtonUvozIzvoda.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonUvozIzvoda.Name = "toolStripButtonUvozIzvoda";
            this.toolStripButtonUvozIzvoda.Text = "Uvoz izvoda";
            this.toolStripButtonUvozIzvoda.ToolTipText = "Uvoz izvoda banke (txt, pdf, xml) ili naloga iz miniMAX-a (xml)";
            this.toolStripButtonUvozIzvoda.Click += new System.EventHandler(this.toolStripButtonUvozIzvoda_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.dataGridViewBrojNaloga);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridViewNalog);
            this.splitContainer1.Size = new System.Drawing.Size(884, 414);
            this.splitContainer1.SplitterDistance = 130;
            this.splitContainer1.TabIndex = 1;
            // 
            // dataGridViewBrojNaloga
            // 
            this.dataGridViewBrojNaloga.AllowUserToAddRows = false;
            this.dataGridViewBrojNaloga.AllowUserToDeleteRows = false;
            this.dataGridViewBrojNaloga.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewBrojNaloga.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.BrojNaloga});
            this.dataGridViewBrojNaloga.ContextMenuStrip = this.contextMenuStripNalozi;
            this.dataGridViewBrojNaloga.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewBrojNaloga.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewBrojNaloga.MultiSelect = false;
            this.dataGridViewBrojNaloga.Name = "dataGridViewBrojNaloga";
            this.dataGridViewBrojNaloga.ReadOnly = true;
            this.dataGridViewBrojNaloga.RowHeadersWidth = 20;
            this.dataGridViewBrojNaloga.Size = new System.Drawing.Size(130, 414);
            this.dataGridViewBrojNaloga.TabIndex = 0;
            this.dataGridViewBrojNaloga.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridViewBrojNaloga.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDown);
            this.dataGridViewBrojNaloga.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView1_CellValidating);
            this.dataGridViewBrojNaloga.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            // 
            // BrojNaloga
            // 
            this.BrojNaloga.HeaderText = "Broj naloga";
            this.BrojNaloga.Name = "BrojNaloga";
            this.BrojNaloga.ReadOnly = true;
            this.BrojNaloga.Width = 90;
            // 
            // contextMenuStripNalozi
            // 
            this.contextMenuStripNalozi.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.spajanjeNalogaToolStripMenuItem,
            this.promenaBrojaNalogaToolStripMenuItem});
            this.contextMenuStripNalozi.Name = "contextMenuStripNalozi";
            // 
            // spajanjeNalogaToolStripMenuItem
            // 
            this.spajanjeNalogaToolStripMenuItem.Name = "spajanjeNalogaToolStripMenuItem";
            this.spajanjeNalogaToolStripMenuItem.Text = "Spajanje sa nalogom iznad";
            this.spajanjeNalogaToolStripMenuItem.Click += new System.EventHandler(this.spajanjeNalogaToolStripMenuItem_Click);
            // 
            // promenaBrojaNalogaToolStripMenuItem
            // 
            this.promenaBrojaNalogaToolStripMenuItem.Name = "promenaBrojaNalogaToolStripMenuItem";
            this.promenaBrojaNalogaToolStripMenuItem.Text = "Promena broja naloga";
            this.promenaBrojaNalogaToolStripMenuItem.Click += new System.EventHandler(this.promenaBrojaNalogaToolStripMenuItem_Click);
            // 
            // dataGridViewNalog
            // 
            this.dataGridViewNalog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewNalog.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.RedniBroj, this.Konto, this.NazivKonta, this.Opis, this.DatumDokumenta, this.Duguje, this.Potrazuje, this.DatumValute, this.DatumDPO, this.idPromene, this.brNaloga, this.DatumKnjizenja, this.RadniNalog, this.ProtivKonto, this.BrojRacuna, this.DatumPriUvozu, this.PDVNeOdbiti});
            this.dataGridViewNalog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewNalog.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewNalog.Name = "dataGridViewNalog";
            this.dataGridViewNalog.RowHeadersWidth = 20;
            this.dataGridViewNalog.Size = new System.Drawing.Size(750, 414);
            this.dataGridViewNalog.TabIndex = 0;
            this.dataGridViewNalog.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView2_CellFormatting);
            this.dataGridViewNalog.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridView2_DefaultValuesNeeded);
            this.dataGridViewNalog.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView2_CellEnter);
            this.dataGridViewNalog.DoubleClick += new System.EventHandler(this.dataGridView2_DoubleClick);
            // 
            // RedniBroj
            // 
            this.RedniBroj.HeaderText = "R.br.";
            this.RedniBroj.Name = "RedniBroj";
            this.RedniBroj.ReadOnly = true;
            this.RedniBroj.Width = 40;
            // 
            // Konto
            // 
            this.Konto.HeaderText = "Konto";
            this.Konto.Name = "Konto";
            this.Konto.Width = 80;
            // 
            // NazivKonta
            // 
            this.NazivKonta.HeaderText = "Naziv konta";
            this.NazivKonta.Name = "NazivKonta";
            this.NazivKonta.ReadOnly = true;
            this.NazivKonta.Width = 150;
            // 
            // Opis
            // 
            this.Opis.HeaderText = "Opis";
            this.Opis.Name = "Opis";
            this.Opis.Width = 200;
            // 
            // DatumDokumenta
            // 
            this.DatumDokumenta.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle() { Format = "d" };
            this.DatumDokumenta.HeaderText = "Datum dokumenta";
            this.DatumDokumenta.Name = "DatumDokumenta";
            this.DatumDokumenta.Width = 80;
            // 
            // Duguje
            // 
            this.Duguje.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle() { Format = "N2", Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.Duguje.HeaderText = "Duguje";
            this.Duguje.Name = "Duguje";
            this.Duguje.Width = 90;
            // 
            // Potrazuje
            // 
            this.Potrazuje.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle() { Format = "N2", Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.Potrazuje.HeaderText = "Potražuje";
            this.Potrazuje.Name = "Potrazuje";
            this.Potrazuje.Width = 90;
            // 
            // DatumValute
            // 
            this.DatumValute.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle() { Format = "d" };
            this.DatumValute.HeaderText = "Datum valute";
            this.DatumValute.Name = "DatumValute";
            this.DatumValute.Width = 80;
            // 
            // DatumDPO
            // 
            this.DatumDPO.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle() { Format = "d" };
            this.DatumDPO.HeaderText = "Datum DPO";
            this.DatumDPO.Name = "DatumDPO";
            this.DatumDPO.Width = 80;
            // 
            // idPromene
            // 
            this.idPromene.HeaderText = "idPromene";
            this.idPromene.Name = "idPromene";
            this.idPromene.ReadOnly = true;
            this.idPromene.Width = 60;
            // 
            // brNaloga
            // 
            this.brNaloga.HeaderText = "Broj naloga";
            this.brNaloga.Name = "brNaloga";
            this.brNaloga.ReadOnly = true;
            this.brNaloga.Width = 60;
            // 
            // DatumKnjizenja
            // 
            this.DatumKnjizenja.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle() { Format = "d" };
            this.DatumKnjizenja.HeaderText = "Datum knjiženja";
            this.DatumKnjizenja.Name = "DatumKnjizenja";
            this.DatumKnjizenja.Width = 80;
            // 
            // RadniNalog
            // 
            this.RadniNalog.HeaderText = "Radni nalog";
            this.RadniNalog.Name = "RadniNalog";
            this.RadniNalog.Width = 80;
            // 
            // ProtivKonto
            // 
            this.ProtivKonto.HeaderText = "Protiv konto";
            this.ProtivKonto.Name = "ProtivKonto";
            this.ProtivKonto.Width = 80;
            // 
            // BrojRacuna
            // 
            this.BrojRacuna.HeaderText = "Broj računa";
            this.BrojRacuna.Name = "BrojRacuna";
            this.BrojRacuna.Width = 100;
            // 
            // DatumPriUvozu
            // 
            this.DatumPriUvozu.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle() { Format = "d" };
            this.DatumPriUvozu.HeaderText = "Datum pri uvozu";
            this.DatumPriUvozu.Name = "DatumPriUvozu";
            this.DatumPriUvozu.Width = 80;
            // 
            // PDVNeOdbiti
            // 
            this.PDVNeOdbiti.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle() { Format = "N2", Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.PDVNeOdbiti.HeaderText = "PDV ne odbiti";
            this.PDVNeOdbiti.Name = "PDVNeOdbiti";
            this.PDVNeOdbiti.Width = 80;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusBarDatum,
            this.toolStripStatusLabel5});
            this.statusStrip1.Location = new System.Drawing.Point(0, 439);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(884, 22);
            this.statusStrip1.TabIndex = 2;
            // 
            // statusBarDatum
            // 
            this.statusBarDatum.Name = "statusBarDatum";
            this.statusBarDatum.Text = "Datum knjiženja:";
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Spring = true;
            this.toolStripStatusLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Izvodi i nalozi (*.txt;*.pdf;*.xml)|*.txt;*.pdf;*.xml|Sve datoteke (*.*)|*.*";
            this.openFileDialog1.Multiselect = true;
            this.openFileDialog1.Title = "Izaberite izvode za uvoz";
            // 
            // uvoz_izvoda_TRBindingSource
            // 
            this.uvoz_izvoda_TRBindingSource.DataMember = "uvoz_izvoda_TR";
            this.uvoz_izvoda_TRBindingSource.DataSource = this.dataSetCRStampe;
            // 
            // poslovniPartnerBindingSource
            // 
            this.poslovniPartnerBindingSource.DataMember = "PoslovniPartner";
            this.poslovniPartnerBindingSource.DataSource = this.dataSetCRStampe;
            // 
            // sifrarnikdokumentaBindingSource
            // 
            this.sifrarnikdokumentaBindingSource.DataMember = "sifrarnikdokumenta";
            this.sifrarnikdokumentaBindingSource.DataSource = this.dataSetCRStampe;
            this.sifrarnikdokumentaBindingSource.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.sifrarnikdokumentaBindingSource_ListChanged);
            // 
            // Nalog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 461);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.bindingNavigator1);
            this.MinimumSize = new System.Drawing.Size(700, 400);
            this.Name = "Nalog";
            this.Text = "Nalozi za knjiženje";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Nalog_FormClosing);
            this.Load += new System.EventHandler(this.Nalog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
            this.bindingNavigator1.ResumeLayout(false);
            this.bindingNavigator1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBrojNaloga)).EndInit();
            this.contextMenuStripNalozi.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewNalog)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uvoz_izvoda_TRBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.poslovniPartnerBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sifrarnikdokumentaBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.BindingNavigator bindingNavigator1;
        private System.Windows.Forms.ToolStripLabel bindingNavigatorCountItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
        private System.Windows.Forms.ToolStripTextBox bindingNavigatorPositionItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButtonNovNalog;
        private System.Windows.Forms.ToolStripButton toolStripButtonSnimi;
        private System.Windows.Forms.ToolStripButton toolStripButtonStampa;
        private System.Windows.Forms.ToolStripButton toolStripButtonUvozIzvoda;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView dataGridViewBrojNaloga;
        private System.Windows.Forms.DataGridViewTextBoxColumn BrojNaloga;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripNalozi;
        private System.Windows.Forms.ToolStripMenuItem spajanjeNalogaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem promenaBrojaNalogaToolStripMenuItem;
        private System.Windows.Forms.DataGridView dataGridViewNalog;
        private System.Windows.Forms.DataGridViewTextBoxColumn RedniBroj;
        private System.Windows.Forms.DataGridViewTextBoxColumn Konto;
        private System.Windows.Forms.DataGridViewTextBoxColumn NazivKonta;
        private System.Windows.Forms.DataGridViewTextBoxColumn Opis;
        private System.Windows.Forms.DataGridViewTextBoxColumn DatumDokumenta;
        private System.Windows.Forms.DataGridViewTextBoxColumn Duguje;
        private System.Windows.Forms.DataGridViewTextBoxColumn Potrazuje;
        private System.Windows.Forms.DataGridViewTextBoxColumn DatumValute;
        private System.Windows.Forms.DataGridViewTextBoxColumn DatumDPO;
        private System.Windows.Forms.DataGridViewTextBoxColumn idPromene;
        private System.Windows.Forms.DataGridViewTextBoxColumn brNaloga;
        private System.Windows.Forms.DataGridViewTextBoxColumn DatumKnjizenja;
        private System.Windows.Forms.DataGridViewTextBoxColumn RadniNalog;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProtivKonto;
        private System.Windows.Forms.DataGridViewTextBoxColumn BrojRacuna;
        private System.Windows.Forms.DataGridViewTextBoxColumn DatumPriUvozu;
        private System.Windows.Forms.DataGridViewTextBoxColumn PDVNeOdbiti;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel statusBarDatum;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel5;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampe dataSetCRStampe;
        private System.Windows.Forms.BindingSource uvoz_izvoda_TRBindingSource;
        private System.Windows.Forms.BindingSource poslovniPartnerBindingSource;
        private System.Windows.Forms.BindingSource sifrarnikdokumentaBindingSource;
        private RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.uvoz_izvoda_TRTableAdapter uvoz_izvoda_TRTableAdapter;
        private RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.PoslovniPartnerTableAdapter poslovniPartnerTableAdapter;
        private RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.sifrarnikdokumentaTableAdapter sifrarnikdokumentaTableAdapter;
    }
}
