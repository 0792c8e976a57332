namespace RMPCSharpMySql.Konobar
{
    using System;
    using System.Windows.Forms;

    public partial class Konobar : Form
    {
        /// <summary>
        /// Designer layout; all the panels, strips and grids start hidden or disabled and are
        /// revealed at runtime.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle17 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle18 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle19 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle20 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle21 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle22 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle23 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle24 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle25 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle26 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle27 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle28 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle29 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle30 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle31 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle32 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle33 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle34 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Konobar));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.statusBarDatum = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.stavkeZaglavljeSplitContainer = new System.Windows.Forms.SplitContainer();
            this.zaglavlje_splitContainer = new System.Windows.Forms.SplitContainer();
            this.zaglavlje_po_stolovima_groupBox = new System.Windows.Forms.GroupBox();
            this.zaglavlje_po_stolovima_providan_grid = new RMPCSharpMySql.NorrevexUtil.Komponente.Providan_grid();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn23 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.konobar_bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetCRStampe = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampe();
            this.dataGridViewTextBoxColumn27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.calendarColumn1 = new RMPCSharpMySql.NorrevexUtil.CalendarColumn();
            this.dataGridViewTextBoxColumn28 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn29 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewCheckBoxColumn2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.zaglavlje_po_stolu_bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetCRStampe_po_stolu = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampe();
            this.zaglavljePorudzbeniceGroupBox = new System.Windows.Forms.GroupBox();
            this.konobar_porudzbenicaDataGridView = new RMPCSharpMySql.NorrevexUtil.Komponente.Providan_grid();
            this.ZaRacun = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Sto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new RMPCSharpMySql.NorrevexUtil.CalendarColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Status = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.konobar_porudzbenicaBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.stavkeSplitContainer = new System.Windows.Forms.SplitContainer();
            this.unosGroupBox = new System.Windows.Forms.GroupBox();
            this.unosTextBox = new System.Windows.Forms.TextBox();
            this.unosButton = new System.Windows.Forms.Button();
            this.stavke_zbirno_pojedinacno_splitContainer = new System.Windows.Forms.SplitContainer();
            this.iznos_zbirnih_stavki_label = new System.Windows.Forms.Label();
            this.stavke_zbirno_groupBox = new System.Windows.Forms.GroupBox();
            this.stavke_za_stampu_zbirno_providan_grid = new RMPCSharpMySql.NorrevexUtil.Komponente.Providan_grid();
            this.dataGridViewTextBoxColumn32 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn35 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn33 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn34 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn31 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stavke_po_stolu_bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.iznos_unosenih_stavki_label = new System.Windows.Forms.Label();
            this.stavkePorudzbeniceGroupBox = new System.Windows.Forms.GroupBox();
            this.stavkeKonobarPorudzbeniceZaStampuDataGridView = new RMPCSharpMySql.NorrevexUtil.Komponente.Providan_grid();
            this.dataGridViewTextBoxColumn18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stavkeKonobarPorudzbeniceZaStampuBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.konobar_stavke_porudzbeniceDataGridView = new RMPCSharpMySql.NorrevexUtil.Komponente.Providan_grid();
            this.idCenovnik = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.cenovnikBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.konobar_stavke_porudzbeniceBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.levo_toolStrip = new System.Windows.Forms.ToolStrip();
            this.kroz_4_toolStripButton = new System.Windows.Forms.ToolStripButton();
            this.plus_1_toolStripButton = new System.Windows.Forms.ToolStripButton();
            this.plus_2_toolStripButton = new System.Windows.Forms.ToolStripButton();
            this.plus_5_toolStripButton = new System.Windows.Forms.ToolStripButton();
            this.plus_10_toolStripButton = new System.Windows.Forms.ToolStripButton();
            this.kroz_5_toolStripButton = new System.Windows.Forms.ToolStripButton();
            this.kroz_2_toolStripButton = new System.Windows.Forms.ToolStripButton();
            this.porudzbenica_toolStripButton = new System.Windows.Forms.ToolStripButton();
            this.gotovina_toolStripButton = new System.Windows.Forms.ToolStripButton();
            this.cek_toolStripButton = new System.Windows.Forms.ToolStripButton();
            this.faktura_toolStripButton = new System.Windows.Forms.ToolStripButton();
            this.kartica_toolStripButton = new System.Windows.Forms.ToolStripButton();
            this.brisi_zadnji_toolStripButton = new System.Windows.Forms.ToolStripButton();
            this.za_poneti_toolStripButton = new System.Windows.Forms.ToolStripButton();
            this.kuver_toolStripButton = new System.Windows.Forms.ToolStripButton();
            this.rashod_toolStripButton = new System.Windows.Forms.ToolStripButton();
            this.brisi_sve_stavke_toolStripButton = new System.Windows.Forms.ToolStripButton();
            this.izlaz_toolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripDesno = new System.Windows.Forms.ToolStrip();
            this.racunToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.racun_karticaToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.racun_cekToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.fakturaToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.stornoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonIzlaz = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripGore = new System.Windows.Forms.ToolStrip();
            this.gore_toolStrip = new System.Windows.Forms.ToolStrip();
            this.naslovna_toolStripButton = new System.Windows.Forms.ToolStripButton();
            this.stolovi_toolStripButton = new System.Windows.Forms.ToolStripButton();
            this.cenovnik_toolStripButton = new System.Windows.Forms.ToolStripButton();
            this.pomoc_toolStripButton = new System.Windows.Forms.ToolStripButton();
            this.sto_broj_toolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.meni_toolStripButton = new System.Windows.Forms.ToolStripButton();
            this.unos_toolStripTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.unos_natpis_toolStripButton = new System.Windows.Forms.ToolStripButton();
            this.prikaziRacuneCheckBoxToolStripItem = new RMPCSharpMySql.NorrevexUtil.CheckBoxToolStripItem();
            this.neStarijeOdCheckBoxToolStripItem = new RMPCSharpMySql.NorrevexUtil.CheckBoxToolStripItem();
            this.izdvojStoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.porudzbeniceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.novaPorudzbenicaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.snimiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorIspodInserta = new System.Windows.Forms.ToolStripSeparator();
            this.racunToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.racun_karticaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.racun_cekToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fakturaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stornoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.prenosUUgostiteljToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorIznadIzlaza = new System.Windows.Forms.ToolStripSeparator();
            this.izlazToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.odjava_linkLabel = new System.Windows.Forms.LinkLabel();
            this.dobrodoslica_label = new System.Windows.Forms.Label();
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.timerNamestiPrikazNaSelektovanuPorudzbenicu = new System.Windows.Forms.Timer(this.components);
            this.timerVreme = new System.Windows.Forms.Timer(this.components);
            this.timerNeStarijeOd = new System.Windows.Forms.Timer(this.components);
            this.copyright_label = new System.Windows.Forms.Label();
            this.firma_label = new System.Windows.Forms.Label();
            this.stolovi_timer = new System.Windows.Forms.Timer(this.components);
            this.konobar_porudzbenicaTableAdapter = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.Konobar_porudzbenicaTableAdapter();
            this.tableAdapterManager = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.TableAdapterManager();
            this.konobar_stavke_porudzbeniceTableAdapter = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.Konobar_stavke_porudzbeniceTableAdapter();
            this.cenovnikTableAdapter = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.CenovnikTableAdapter();
            this.stavkeKonobarPorudzbeniceZaStampuTableAdapter = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.stavkeKonobarPorudzbeniceZaStampuTableAdapter();
            this.konobarTableAdapter = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.KonobarTableAdapter();
            this.statusStrip1.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.LeftToolStripPanel.SuspendLayout();
            this.toolStripContainer1.RightToolStripPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.stavkeZaglavljeSplitContainer.Panel1.SuspendLayout();
            this.stavkeZaglavljeSplitContainer.Panel2.SuspendLayout();
            this.stavkeZaglavljeSplitContainer.SuspendLayout();
            this.zaglavlje_splitContainer.Panel1.SuspendLayout();
            this.zaglavlje_splitContainer.Panel2.SuspendLayout();
            this.zaglavlje_splitContainer.SuspendLayout();
            this.zaglavlje_po_stolovima_groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) this.zaglavlje_po_stolovima_providan_grid).BeginInit();
            ((System.ComponentModel.ISupportInitialize) this.konobar_bindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize) this.dataSetCRStampe).BeginInit();
            ((System.ComponentModel.ISupportInitialize) this.zaglavlje_po_stolu_bindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize) this.dataSetCRStampe_po_stolu).BeginInit();
            this.zaglavljePorudzbeniceGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) this.konobar_porudzbenicaDataGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize) this.konobar_porudzbenicaBindingSource).BeginInit();
            this.stavkeSplitContainer.Panel1.SuspendLayout();
            this.stavkeSplitContainer.Panel2.SuspendLayout();
            this.stavkeSplitContainer.SuspendLayout();
            this.unosGroupBox.SuspendLayout();
            this.stavke_zbirno_pojedinacno_splitContainer.Panel1.SuspendLayout();
            this.stavke_zbirno_pojedinacno_splitContainer.Panel2.SuspendLayout();
            this.stavke_zbirno_pojedinacno_splitContainer.SuspendLayout();
            this.stavke_zbirno_groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) this.stavke_za_stampu_zbirno_providan_grid).BeginInit();
            ((System.ComponentModel.ISupportInitialize) this.stavke_po_stolu_bindingSource).BeginInit();
            this.stavkePorudzbeniceGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) this.stavkeKonobarPorudzbeniceZaStampuDataGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize) this.stavkeKonobarPorudzbeniceZaStampuBindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize) this.konobar_stavke_porudzbeniceDataGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize) this.cenovnikBindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize) this.konobar_stavke_porudzbeniceBindingSource).BeginInit();
            this.levo_toolStrip.SuspendLayout();
            this.toolStripDesno.SuspendLayout();
            this.gore_toolStrip.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripProgressBar1,
            this.statusBarDatum});
            this.statusStrip1.Location = new System.Drawing.Point(0, 591);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(792, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            this.statusStrip1.Visible = false;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(690, 17);
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.Text = "Statusne poruke";
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            this.toolStripProgressBar1.Step = 1;
            this.toolStripProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.toolStripProgressBar1.Visible = false;
            // 
            // statusBarDatum
            // 
            this.statusBarDatum.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.statusBarDatum.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.statusBarDatum.Name = "statusBarDatum";
            this.statusBarDatum.Size = new System.Drawing.Size(87, 17);
            this.statusBarDatum.Text = "Datum knjiženja";
            this.statusBarDatum.Click += new System.EventHandler(this.statusBarDatum_Click);
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.toolStripContainer1.ContentPanel.BackColor = System.Drawing.Color.Transparent;
            this.toolStripContainer1.ContentPanel.Controls.Add(this.stavkeZaglavljeSplitContainer);
            this.toolStripContainer1.ContentPanel.Padding = new System.Windows.Forms.Padding(8);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(612, 374);
            this.toolStripContainer1.ContentPanel.SizeChanged += new System.EventHandler(this.toolStripContainer1_ContentPanel_SizeChanged);
            // 
            // toolStripContainer1.LeftToolStripPanel
            // 
            this.toolStripContainer1.LeftToolStripPanel.Controls.Add(this.levo_toolStrip);
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 154);
            this.toolStripContainer1.Name = "toolStripContainer1";
            // 
            // toolStripContainer1.RightToolStripPanel
            // 
            this.toolStripContainer1.RightToolStripPanel.Controls.Add(this.toolStripDesno);
            this.toolStripContainer1.Size = new System.Drawing.Size(792, 425);
            this.toolStripContainer1.TabIndex = 2;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStripGore);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.gore_toolStrip);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.menuStrip1);
            // 
            // stavkeZaglavljeSplitContainer
            // 
            this.stavkeZaglavljeSplitContainer.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.stavkeZaglavljeSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.stavkeZaglavljeSplitContainer.Location = new System.Drawing.Point(11, 11);
            this.stavkeZaglavljeSplitContainer.Name = "stavkeZaglavljeSplitContainer";
            // 
            // stavkeZaglavljeSplitContainer.Panel1
            // 
            this.stavkeZaglavljeSplitContainer.Panel1.Controls.Add(this.zaglavlje_splitContainer);
            // 
            // stavkeZaglavljeSplitContainer.Panel2
            // 
            this.stavkeZaglavljeSplitContainer.Panel2.Controls.Add(this.stavkeSplitContainer);
            this.stavkeZaglavljeSplitContainer.Size = new System.Drawing.Size(589, 352);
            this.stavkeZaglavljeSplitContainer.SplitterDistance = 379;
            this.stavkeZaglavljeSplitContainer.TabIndex = 0;
            this.stavkeZaglavljeSplitContainer.Visible = false;
            // 
            // zaglavlje_splitContainer
            // 
            this.zaglavlje_splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zaglavlje_splitContainer.Location = new System.Drawing.Point(0, 0);
            this.zaglavlje_splitContainer.Name = "zaglavlje_splitContainer";
            this.zaglavlje_splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // zaglavlje_splitContainer.Panel1
            // 
            this.zaglavlje_splitContainer.Panel1.Controls.Add(this.zaglavlje_po_stolovima_groupBox);
            // 
            // zaglavlje_splitContainer.Panel2
            // 
            this.zaglavlje_splitContainer.Panel2.Controls.Add(this.zaglavljePorudzbeniceGroupBox);
            this.zaglavlje_splitContainer.Panel2Collapsed = true;
            this.zaglavlje_splitContainer.Size = new System.Drawing.Size(379, 352);
            this.zaglavlje_splitContainer.SplitterDistance = 176;
            this.zaglavlje_splitContainer.TabIndex = 1;
            // 
            // zaglavlje_po_stolovima_groupBox
            // 
            this.zaglavlje_po_stolovima_groupBox.Controls.Add(this.zaglavlje_po_stolovima_providan_grid);
            this.zaglavlje_po_stolovima_groupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zaglavlje_po_stolovima_groupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
            this.zaglavlje_po_stolovima_groupBox.Location = new System.Drawing.Point(0, 0);
            this.zaglavlje_po_stolovima_groupBox.Name = "zaglavlje_po_stolovima_groupBox";
            this.zaglavlje_po_stolovima_groupBox.Size = new System.Drawing.Size(379, 352);
            this.zaglavlje_po_stolovima_groupBox.TabIndex = 1;
            this.zaglavlje_po_stolovima_groupBox.TabStop = false;
            this.zaglavlje_po_stolovima_groupBox.Text = "Stolovi";
            // 
            // zaglavlje_po_stolovima_providan_grid
            // 
            this.zaglavlje_po_stolovima_providan_grid.AllowUserToAddRows = false;
            this.zaglavlje_po_stolovima_providan_grid.AllowUserToDeleteRows = false;
            this.zaglavlje_po_stolovima_providan_grid.AutoGenerateColumns = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.zaglavlje_po_stolovima_providan_grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.zaglavlje_po_stolovima_providan_grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.zaglavlje_po_stolovima_providan_grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn1,
            this.dataGridViewTextBoxColumn22,
            this.dataGridViewTextBoxColumn24,
            this.dataGridViewTextBoxColumn25,
            this.dataGridViewTextBoxColumn26,
            this.dataGridViewTextBoxColumn23,
            this.dataGridViewTextBoxColumn27,
            this.calendarColumn1,
            this.dataGridViewTextBoxColumn28,
            this.dataGridViewTextBoxColumn29,
            this.dataGridViewCheckBoxColumn2,
            this.dataGridViewTextBoxColumn30});
            this.zaglavlje_po_stolovima_providan_grid.DataSource = this.zaglavlje_po_stolu_bindingSource;
            this.zaglavlje_po_stolovima_providan_grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zaglavlje_po_stolovima_providan_grid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.zaglavlje_po_stolovima_providan_grid.EnableHeadersVisualStyles = false;
            this.zaglavlje_po_stolovima_providan_grid.Location = new System.Drawing.Point(3, 25);
            this.zaglavlje_po_stolovima_providan_grid.Name = "zaglavlje_po_stolovima_providan_grid";
            this.zaglavlje_po_stolovima_providan_grid.Providna_polja = true;
            this.zaglavlje_po_stolovima_providan_grid.Providna_pozadina = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.zaglavlje_po_stolovima_providan_grid.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.zaglavlje_po_stolovima_providan_grid.RowHeadersVisible = false;
            this.zaglavlje_po_stolovima_providan_grid.Size = new System.Drawing.Size(373, 324);
            this.zaglavlje_po_stolovima_providan_grid.TabIndex = 0;
            this.zaglavlje_po_stolovima_providan_grid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Konobar_MouseMove);
            this.zaglavlje_po_stolovima_providan_grid.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.zaglavlje_po_stolovima_providan_grid_RowPrePaint);
            // 
            // dataGridViewCheckBoxColumn1
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle3.NullValue = false;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.Transparent;
            this.dataGridViewCheckBoxColumn1.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewCheckBoxColumn1.Frozen = true;
            this.dataGridViewCheckBoxColumn1.HeaderText = "Za račun";
            this.dataGridViewCheckBoxColumn1.MinimumWidth = 60;
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCheckBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewCheckBoxColumn1.Visible = false;
            this.dataGridViewCheckBoxColumn1.Width = 60;
            // 
            // dataGridViewTextBoxColumn22
            // 
            this.dataGridViewTextBoxColumn22.DataPropertyName = "idKonobar porudžbenica";
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.Transparent;
            this.dataGridViewTextBoxColumn22.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewTextBoxColumn22.HeaderText = "idKonobar porudžbenica";
            this.dataGridViewTextBoxColumn22.Name = "dataGridViewTextBoxColumn22";
            this.dataGridViewTextBoxColumn22.ReadOnly = true;
            this.dataGridViewTextBoxColumn22.Visible = false;
            this.dataGridViewTextBoxColumn22.Width = 5;
            // 
            // dataGridViewTextBoxColumn24
            // 
            this.dataGridViewTextBoxColumn24.DataPropertyName = "Sto";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.Transparent;
            this.dataGridViewTextBoxColumn24.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewTextBoxColumn24.HeaderText = "Sto";
            this.dataGridViewTextBoxColumn24.MaxInputLength = 50;
            this.dataGridViewTextBoxColumn24.Name = "dataGridViewTextBoxColumn24";
            this.dataGridViewTextBoxColumn24.Width = 50;
            // 
            // dataGridViewTextBoxColumn25
            // 
            this.dataGridViewTextBoxColumn25.DataPropertyName = "Iznos";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle6.Format = "###,###,##0.00";
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.Transparent;
            this.dataGridViewTextBoxColumn25.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewTextBoxColumn25.HeaderText = "Iznos";
            this.dataGridViewTextBoxColumn25.Name = "dataGridViewTextBoxColumn25";
            this.dataGridViewTextBoxColumn25.ReadOnly = true;
            this.dataGridViewTextBoxColumn25.Width = 120;
            // 
            // dataGridViewTextBoxColumn26
            // 
            this.dataGridViewTextBoxColumn26.DataPropertyName = "Datum";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle7.Format = "dd.MM.yyyy. HH:mm:ss";
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.Transparent;
            this.dataGridViewTextBoxColumn26.DefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewTextBoxColumn26.HeaderText = "Datum";
            this.dataGridViewTextBoxColumn26.MinimumWidth = 90;
            this.dataGridViewTextBoxColumn26.Name = "dataGridViewTextBoxColumn26";
            this.dataGridViewTextBoxColumn26.ReadOnly = true;
            this.dataGridViewTextBoxColumn26.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn26.Width = 200;
            // 
            // dataGridViewTextBoxColumn23
            // 
            this.dataGridViewTextBoxColumn23.DataPropertyName = "idKonobar";
            this.dataGridViewTextBoxColumn23.DataSource = this.konobar_bindingSource;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.Transparent;
            this.dataGridViewTextBoxColumn23.DefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewTextBoxColumn23.DisplayMember = "Ime i prezime";
            this.dataGridViewTextBoxColumn23.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.dataGridViewTextBoxColumn23.HeaderText = "Konobar";
            this.dataGridViewTextBoxColumn23.Name = "dataGridViewTextBoxColumn23";
            this.dataGridViewTextBoxColumn23.ReadOnly = true;
            this.dataGridViewTextBoxColumn23.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn23.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewTextBoxColumn23.ValueMember = "idKonobar";
            this.dataGridViewTextBoxColumn23.Width = 220;
            // 
            // konobar_bindingSource
            // 
            this.konobar_bindingSource.AllowNew = false;
            this.konobar_bindingSource.DataMember = "Konobar";
            this.konobar_bindingSource.DataSource = this.dataSetCRStampe;
            // 
            // dataSetCRStampe
            // 
            this.dataSetCRStampe.DataSetName = "DataSetCRStampe";
            this.dataSetCRStampe.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // dataGridViewTextBoxColumn27
            // 
            this.dataGridViewTextBoxColumn27.DataPropertyName = "Broj";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.Transparent;
            this.dataGridViewTextBoxColumn27.DefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridViewTextBoxColumn27.HeaderText = "Broj";
            this.dataGridViewTextBoxColumn27.MaxInputLength = 20;
            this.dataGridViewTextBoxColumn27.Name = "dataGridViewTextBoxColumn27";
            this.dataGridViewTextBoxColumn27.Visible = false;
            // 
            // calendarColumn1
            // 
            this.calendarColumn1.DataPropertyName = "Datum računa";
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.Color.Transparent;
            this.calendarColumn1.DefaultCellStyle = dataGridViewCellStyle10;
            this.calendarColumn1.HeaderText = "Datum računa";
            this.calendarColumn1.Name = "calendarColumn1";
            this.calendarColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.calendarColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.calendarColumn1.Visible = false;
            // 
            // dataGridViewTextBoxColumn28
            // 
            this.dataGridViewTextBoxColumn28.DataPropertyName = "Iznos PDV-a";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle11.Format = "###,###,##0.00";
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.Color.Transparent;
            this.dataGridViewTextBoxColumn28.DefaultCellStyle = dataGridViewCellStyle11;
            this.dataGridViewTextBoxColumn28.HeaderText = "Iznos PDV-a";
            this.dataGridViewTextBoxColumn28.Name = "dataGridViewTextBoxColumn28";
            this.dataGridViewTextBoxColumn28.Visible = false;
            // 
            // dataGridViewTextBoxColumn29
            // 
            this.dataGridViewTextBoxColumn29.DataPropertyName = "idZaglavlje";
            dataGridViewCellStyle12.BackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.Color.Transparent;
            this.dataGridViewTextBoxColumn29.DefaultCellStyle = dataGridViewCellStyle12;
            this.dataGridViewTextBoxColumn29.HeaderText = "idZaglavlje";
            this.dataGridViewTextBoxColumn29.Name = "dataGridViewTextBoxColumn29";
            this.dataGridViewTextBoxColumn29.ReadOnly = true;
            this.dataGridViewTextBoxColumn29.Visible = false;
            // 
            // dataGridViewCheckBoxColumn2
            // 
            this.dataGridViewCheckBoxColumn2.DataPropertyName = "Status";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle13.NullValue = false;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.Color.Transparent;
            this.dataGridViewCheckBoxColumn2.DefaultCellStyle = dataGridViewCellStyle13;
            this.dataGridViewCheckBoxColumn2.HeaderText = "Status";
            this.dataGridViewCheckBoxColumn2.Name = "dataGridViewCheckBoxColumn2";
            this.dataGridViewCheckBoxColumn2.Visible = false;
            // 
            // dataGridViewTextBoxColumn30
            // 
            this.dataGridViewTextBoxColumn30.DataPropertyName = "Broj fiskalnog računa";
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.Color.Transparent;
            this.dataGridViewTextBoxColumn30.DefaultCellStyle = dataGridViewCellStyle14;
            this.dataGridViewTextBoxColumn30.HeaderText = "Broj fiskalnog računa";
            this.dataGridViewTextBoxColumn30.Name = "dataGridViewTextBoxColumn30";
            this.dataGridViewTextBoxColumn30.ReadOnly = true;
            this.dataGridViewTextBoxColumn30.Visible = false;
            // 
            // zaglavlje_po_stolu_bindingSource
            // 
            this.zaglavlje_po_stolu_bindingSource.AllowNew = false;
            this.zaglavlje_po_stolu_bindingSource.DataMember = "Konobar porudzbenica";
            this.zaglavlje_po_stolu_bindingSource.DataSource = this.dataSetCRStampe_po_stolu;
            this.zaglavlje_po_stolu_bindingSource.PositionChanged += new System.EventHandler(this.zaglavlje_po_stolu_bindingSource_PositionChanged);
            // 
            // dataSetCRStampe_po_stolu
            // 
            this.dataSetCRStampe_po_stolu.DataSetName = "DataSetCRStampe";
            this.dataSetCRStampe_po_stolu.EnforceConstraints = false;
            this.dataSetCRStampe_po_stolu.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // zaglavljePorudzbeniceGroupBox
            // 
            this.zaglavljePorudzbeniceGroupBox.Controls.Add(this.konobar_porudzbenicaDataGridView);
            this.zaglavljePorudzbeniceGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zaglavljePorudzbeniceGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
            this.zaglavljePorudzbeniceGroupBox.Location = new System.Drawing.Point(0, 0);
            this.zaglavljePorudzbeniceGroupBox.Name = "zaglavljePorudzbeniceGroupBox";
            this.zaglavljePorudzbeniceGroupBox.Size = new System.Drawing.Size(150, 46);
            this.zaglavljePorudzbeniceGroupBox.TabIndex = 0;
            this.zaglavljePorudzbeniceGroupBox.TabStop = false;
            this.zaglavljePorudzbeniceGroupBox.Text = "Stolovi po porudžbenicama";
            // 
            // konobar_porudzbenicaDataGridView
            // 
            this.konobar_porudzbenicaDataGridView.AllowUserToAddRows = false;
            this.konobar_porudzbenicaDataGridView.AllowUserToDeleteRows = false;
            this.konobar_porudzbenicaDataGridView.AutoGenerateColumns = false;
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.konobar_porudzbenicaDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle15;
            this.konobar_porudzbenicaDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.konobar_porudzbenicaDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ZaRacun,
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.Sto,
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn7,
            this.dataGridViewTextBoxColumn8,
            this.Status,
            this.dataGridViewTextBoxColumn16});
            this.konobar_porudzbenicaDataGridView.DataSource = this.konobar_porudzbenicaBindingSource;
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle16.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle16.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
            dataGridViewCellStyle16.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle16.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle16.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.konobar_porudzbenicaDataGridView.DefaultCellStyle = dataGridViewCellStyle16;
            this.konobar_porudzbenicaDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.konobar_porudzbenicaDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.konobar_porudzbenicaDataGridView.EnableHeadersVisualStyles = false;
            this.konobar_porudzbenicaDataGridView.Location = new System.Drawing.Point(3, 25);
            this.konobar_porudzbenicaDataGridView.Name = "konobar_porudzbenicaDataGridView";
            this.konobar_porudzbenicaDataGridView.Providna_polja = true;
            this.konobar_porudzbenicaDataGridView.Providna_pozadina = true;
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle17.BackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle17.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
            dataGridViewCellStyle17.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle17.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle17.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.konobar_porudzbenicaDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle17;
            this.konobar_porudzbenicaDataGridView.RowHeadersVisible = false;
            this.konobar_porudzbenicaDataGridView.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.konobar_porudzbenicaDataGridView.Size = new System.Drawing.Size(144, 18);
            this.konobar_porudzbenicaDataGridView.TabIndex = 0;
            this.konobar_porudzbenicaDataGridView.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.konobar_porudzbenicaDataGridView_RowPrePaint);
            this.konobar_porudzbenicaDataGridView.ColumnAdded += new System.Windows.Forms.DataGridViewColumnEventHandler(this.konobar_porudzbenicaDataGridView_ColumnAdded);
            this.konobar_porudzbenicaDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.konobar_porudzbenicaDataGridView_CellContentClick);
            // 
            // ZaRacun
            // 
            this.ZaRacun.Frozen = true;
            this.ZaRacun.HeaderText = "Za račun";
            this.ZaRacun.MinimumWidth = 60;
            this.ZaRacun.Name = "ZaRacun";
            this.ZaRacun.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ZaRacun.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ZaRacun.Visible = false;
            this.ZaRacun.Width = 60;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "idKonobar porudžbenica";
            this.dataGridViewTextBoxColumn1.HeaderText = "idKonobar porudžbenica";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Visible = false;
            this.dataGridViewTextBoxColumn1.Width = 5;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "idKonobar";
            this.dataGridViewTextBoxColumn2.HeaderText = "idKonobar";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Visible = false;
            // 
            // Sto
            // 
            this.Sto.DataPropertyName = "Sto";
            this.Sto.HeaderText = "Sto";
            this.Sto.MaxInputLength = 50;
            this.Sto.Name = "Sto";
            this.Sto.Width = 50;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.DataPropertyName = "Iznos";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle18.Format = "###,###,##0.00";
            this.dataGridViewTextBoxColumn6.DefaultCellStyle = dataGridViewCellStyle18;
            this.dataGridViewTextBoxColumn6.HeaderText = "Iznos";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Width = 120;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "Datum";
            dataGridViewCellStyle19.Format = "dd.MM.yyyy. HH:mm:ss";
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle19;
            this.dataGridViewTextBoxColumn3.HeaderText = "Datum";
            this.dataGridViewTextBoxColumn3.MinimumWidth = 90;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn3.Width = 200;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "Broj";
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle20;
            this.dataGridViewTextBoxColumn4.HeaderText = "Broj";
            this.dataGridViewTextBoxColumn4.MaxInputLength = 20;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.Visible = false;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "Datum računa";
            this.dataGridViewTextBoxColumn5.HeaderText = "Datum računa";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewTextBoxColumn5.Visible = false;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.DataPropertyName = "Iznos PDV-a";
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle21.Format = "###,###,##0.00";
            this.dataGridViewTextBoxColumn7.DefaultCellStyle = dataGridViewCellStyle21;
            this.dataGridViewTextBoxColumn7.HeaderText = "Iznos PDV-a";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.Visible = false;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.DataPropertyName = "idZaglavlje";
            this.dataGridViewTextBoxColumn8.HeaderText = "idZaglavlje";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Visible = false;
            // 
            // Status
            // 
            this.Status.DataPropertyName = "Status";
            this.Status.HeaderText = "Status";
            this.Status.Name = "Status";
            this.Status.Visible = false;
            // 
            // dataGridViewTextBoxColumn16
            // 
            this.dataGridViewTextBoxColumn16.DataPropertyName = "Broj fiskalnog računa";
            this.dataGridViewTextBoxColumn16.HeaderText = "Broj fiskalnog računa";
            this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
            this.dataGridViewTextBoxColumn16.ReadOnly = true;
            this.dataGridViewTextBoxColumn16.Visible = false;
            // 
            // konobar_porudzbenicaBindingSource
            // 
            this.konobar_porudzbenicaBindingSource.DataMember = "Konobar porudzbenica";
            this.konobar_porudzbenicaBindingSource.DataSource = this.dataSetCRStampe;
            this.konobar_porudzbenicaBindingSource.PositionChanged += new System.EventHandler(this.konobar_porudzbenicaBindingSource_PositionChanged);
            // 
            // stavkeSplitContainer
            // 
            this.stavkeSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stavkeSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.stavkeSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.stavkeSplitContainer.Name = "stavkeSplitContainer";
            this.stavkeSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // stavkeSplitContainer.Panel1
            // 
            this.stavkeSplitContainer.Panel1.Controls.Add(this.unosGroupBox);
            this.stavkeSplitContainer.Panel1Collapsed = true;
            // 
            // stavkeSplitContainer.Panel2
            // 
            this.stavkeSplitContainer.Panel2.Controls.Add(this.stavke_zbirno_pojedinacno_splitContainer);
            this.stavkeSplitContainer.Size = new System.Drawing.Size(206, 352);
            this.stavkeSplitContainer.SplitterDistance = 75;
            this.stavkeSplitContainer.TabIndex = 1;
            // 
            // unosGroupBox
            // 
            this.unosGroupBox.Controls.Add(this.unosTextBox);
            this.unosGroupBox.Controls.Add(this.unosButton);
            this.unosGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.unosGroupBox.Location = new System.Drawing.Point(0, 0);
            this.unosGroupBox.Name = "unosGroupBox";
            this.unosGroupBox.Size = new System.Drawing.Size(150, 75);
            this.unosGroupBox.TabIndex = 0;
            this.unosGroupBox.TabStop = false;
            this.unosGroupBox.Text = "Unos";
            // 
            // unosTextBox
            // 
            this.unosTextBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.unosTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
            this.unosTextBox.Location = new System.Drawing.Point(12, 26);
            this.unosTextBox.MaxLength = 20;
            this.unosTextBox.Name = "unosTextBox";
            this.unosTextBox.Size = new System.Drawing.Size(78, 29);
            this.unosTextBox.TabIndex = 0;
            this.unosTextBox.Text = "12345678901234567890";
            // 
            // unosButton
            // 
            this.unosButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.unosButton.Image = global::RMPCSharpMySql.Properties.Resources.webdev_add_48x48;
            this.unosButton.Location = new System.Drawing.Point(96, 16);
            this.unosButton.Name = "unosButton";
            this.unosButton.Size = new System.Drawing.Size(48, 48);
            this.unosButton.TabIndex = 1;
            this.unosButton.UseVisualStyleBackColor = true;
            // 
            // stavke_zbirno_pojedinacno_splitContainer
            // 
            this.stavke_zbirno_pojedinacno_splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stavke_zbirno_pojedinacno_splitContainer.Location = new System.Drawing.Point(0, 0);
            this.stavke_zbirno_pojedinacno_splitContainer.Name = "stavke_zbirno_pojedinacno_splitContainer";
            this.stavke_zbirno_pojedinacno_splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // stavke_zbirno_pojedinacno_splitContainer.Panel1
            // 
            this.stavke_zbirno_pojedinacno_splitContainer.Panel1.Controls.Add(this.iznos_zbirnih_stavki_label);
            this.stavke_zbirno_pojedinacno_splitContainer.Panel1.Controls.Add(this.stavke_zbirno_groupBox);
            // 
            // stavke_zbirno_pojedinacno_splitContainer.Panel2
            // 
            this.stavke_zbirno_pojedinacno_splitContainer.Panel2.Controls.Add(this.iznos_unosenih_stavki_label);
            this.stavke_zbirno_pojedinacno_splitContainer.Panel2.Controls.Add(this.stavkePorudzbeniceGroupBox);
            this.stavke_zbirno_pojedinacno_splitContainer.Size = new System.Drawing.Size(206, 352);
            this.stavke_zbirno_pojedinacno_splitContainer.SplitterDistance = 176;
            this.stavke_zbirno_pojedinacno_splitContainer.TabIndex = 1;
            // 
            // iznos_zbirnih_stavki_label
            // 
            this.iznos_zbirnih_stavki_label.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.iznos_zbirnih_stavki_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
            this.iznos_zbirnih_stavki_label.Location = new System.Drawing.Point(0, 149);
            this.iznos_zbirnih_stavki_label.Name = "iznos_zbirnih_stavki_label";
            this.iznos_zbirnih_stavki_label.Size = new System.Drawing.Size(206, 27);
            this.iznos_zbirnih_stavki_label.TabIndex = 2;
            this.iznos_zbirnih_stavki_label.Text = "0,00";
            this.iznos_zbirnih_stavki_label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // stavke_zbirno_groupBox
            // 
            this.stavke_zbirno_groupBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.stavke_zbirno_groupBox.Controls.Add(this.stavke_za_stampu_zbirno_providan_grid);
            this.stavke_zbirno_groupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
            this.stavke_zbirno_groupBox.Location = new System.Drawing.Point(0, 0);
            this.stavke_zbirno_groupBox.Name = "stavke_zbirno_groupBox";
            this.stavke_zbirno_groupBox.Size = new System.Drawing.Size(206, 146);
            this.stavke_zbirno_groupBox.TabIndex = 1;
            this.stavke_zbirno_groupBox.TabStop = false;
            this.stavke_zbirno_groupBox.Text = "Stavke zbirno";
            // 
            // stavke_za_stampu_zbirno_providan_grid
            // 
            this.stavke_za_stampu_zbirno_providan_grid.AllowUserToAddRows = false;
            this.stavke_za_stampu_zbirno_providan_grid.AllowUserToDeleteRows = false;
            this.stavke_za_stampu_zbirno_providan_grid.AutoGenerateColumns = false;
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle22.BackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle22.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
            dataGridViewCellStyle22.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle22.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle22.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle22.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.stavke_za_stampu_zbirno_providan_grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle22;
            this.stavke_za_stampu_zbirno_providan_grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.stavke_za_stampu_zbirno_providan_grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn32,
            this.dataGridViewTextBoxColumn35,
            this.dataGridViewTextBoxColumn33,
            this.dataGridViewTextBoxColumn34,
            this.dataGridViewTextBoxColumn31});
            this.stavke_za_stampu_zbirno_providan_grid.DataSource = this.stavke_po_stolu_bindingSource;
            this.stavke_za_stampu_zbirno_providan_grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stavke_za_stampu_zbirno_providan_grid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.stavke_za_stampu_zbirno_providan_grid.EnableHeadersVisualStyles = false;
            this.stavke_za_stampu_zbirno_providan_grid.Location = new System.Drawing.Point(3, 25);
            this.stavke_za_stampu_zbirno_providan_grid.Name = "stavke_za_stampu_zbirno_providan_grid";
            this.stavke_za_stampu_zbirno_providan_grid.Providna_polja = true;
            this.stavke_za_stampu_zbirno_providan_grid.Providna_pozadina = true;
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle23.BackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle23.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
            dataGridViewCellStyle23.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle23.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle23.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle23.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.stavke_za_stampu_zbirno_providan_grid.RowHeadersDefaultCellStyle = dataGridViewCellStyle23;
            this.stavke_za_stampu_zbirno_providan_grid.RowHeadersVisible = false;
            this.stavke_za_stampu_zbirno_providan_grid.Size = new System.Drawing.Size(200, 118);
            this.stavke_za_stampu_zbirno_providan_grid.TabIndex = 1;
            // 
            // dataGridViewTextBoxColumn32
            // 
            this.dataGridViewTextBoxColumn32.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn32.DataPropertyName = "Naziv";
            this.dataGridViewTextBoxColumn32.HeaderText = "Naziv";
            this.dataGridViewTextBoxColumn32.MinimumWidth = 100;
            this.dataGridViewTextBoxColumn32.Name = "dataGridViewTextBoxColumn32";
            // 
            // dataGridViewTextBoxColumn35
            // 
            this.dataGridViewTextBoxColumn35.DataPropertyName = "Vrednost";
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle24.Format = "###,###,##0.00";
            this.dataGridViewTextBoxColumn35.DefaultCellStyle = dataGridViewCellStyle24;
            this.dataGridViewTextBoxColumn35.HeaderText = "Vrednost";
            this.dataGridViewTextBoxColumn35.Name = "dataGridViewTextBoxColumn35";
            // 
            // dataGridViewTextBoxColumn33
            // 
            this.dataGridViewTextBoxColumn33.DataPropertyName = "Količina";
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle25.Format = "###,###,##0.000";
            this.dataGridViewTextBoxColumn33.DefaultCellStyle = dataGridViewCellStyle25;
            this.dataGridViewTextBoxColumn33.HeaderText = "Količina";
            this.dataGridViewTextBoxColumn33.Name = "dataGridViewTextBoxColumn33";
            // 
            // dataGridViewTextBoxColumn34
            // 
            this.dataGridViewTextBoxColumn34.DataPropertyName = "Cena";
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle26.Format = "###,###,##0.00";
            this.dataGridViewTextBoxColumn34.DefaultCellStyle = dataGridViewCellStyle26;
            this.dataGridViewTextBoxColumn34.HeaderText = "Cena";
            this.dataGridViewTextBoxColumn34.Name = "dataGridViewTextBoxColumn34";
            // 
            // dataGridViewTextBoxColumn31
            // 
            this.dataGridViewTextBoxColumn31.DataPropertyName = "Šifra";
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn31.DefaultCellStyle = dataGridViewCellStyle27;
            this.dataGridViewTextBoxColumn31.HeaderText = "Šifra";
            this.dataGridViewTextBoxColumn31.Name = "dataGridViewTextBoxColumn31";
            this.dataGridViewTextBoxColumn31.Width = 60;
            // 
            // stavke_po_stolu_bindingSource
            // 
            this.stavke_po_stolu_bindingSource.AllowNew = false;
            this.stavke_po_stolu_bindingSource.DataMember = "stavkeKonobarPorudzbeniceZaStampu";
            this.stavke_po_stolu_bindingSource.DataSource = this.dataSetCRStampe_po_stolu;
            // 
            // iznos_unosenih_stavki_label
            // 
            this.iznos_unosenih_stavki_label.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.iznos_unosenih_stavki_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
            this.iznos_unosenih_stavki_label.Location = new System.Drawing.Point(0, 145);
            this.iznos_unosenih_stavki_label.Name = "iznos_unosenih_stavki_label";
            this.iznos_unosenih_stavki_label.Size = new System.Drawing.Size(206, 27);
            this.iznos_unosenih_stavki_label.TabIndex = 3;
            this.iznos_unosenih_stavki_label.Text = "0,00";
            this.iznos_unosenih_stavki_label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // stavkePorudzbeniceGroupBox
            // 
            this.stavkePorudzbeniceGroupBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.stavkePorudzbeniceGroupBox.Controls.Add(this.stavkeKonobarPorudzbeniceZaStampuDataGridView);
            this.stavkePorudzbeniceGroupBox.Controls.Add(this.konobar_stavke_porudzbeniceDataGridView);
            this.stavkePorudzbeniceGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
            this.stavkePorudzbeniceGroupBox.Location = new System.Drawing.Point(0, 0);
            this.stavkePorudzbeniceGroupBox.Name = "stavkePorudzbeniceGroupBox";
            this.stavkePorudzbeniceGroupBox.Size = new System.Drawing.Size(206, 138);
            this.stavkePorudzbeniceGroupBox.TabIndex = 0;
            this.stavkePorudzbeniceGroupBox.TabStop = false;
            this.stavkePorudzbeniceGroupBox.Text = "Unošene stavke";
            // 
            // stavkeKonobarPorudzbeniceZaStampuDataGridView
            // 
            this.stavkeKonobarPorudzbeniceZaStampuDataGridView.AllowUserToAddRows = false;
            this.stavkeKonobarPorudzbeniceZaStampuDataGridView.AllowUserToDeleteRows = false;
            this.stavkeKonobarPorudzbeniceZaStampuDataGridView.AutoGenerateColumns = false;
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle28.BackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle28.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
            dataGridViewCellStyle28.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle28.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle28.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle28.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.stavkeKonobarPorudzbeniceZaStampuDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle28;
            this.stavkeKonobarPorudzbeniceZaStampuDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.stavkeKonobarPorudzbeniceZaStampuDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn18,
            this.dataGridViewTextBoxColumn21,
            this.dataGridViewTextBoxColumn19,
            this.dataGridViewTextBoxColumn20,
            this.dataGridViewTextBoxColumn17});
            this.stavkeKonobarPorudzbeniceZaStampuDataGridView.DataSource = this.stavkeKonobarPorudzbeniceZaStampuBindingSource;
            this.stavkeKonobarPorudzbeniceZaStampuDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stavkeKonobarPorudzbeniceZaStampuDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.stavkeKonobarPorudzbeniceZaStampuDataGridView.EnableHeadersVisualStyles = false;
            this.stavkeKonobarPorudzbeniceZaStampuDataGridView.Location = new System.Drawing.Point(3, 25);
            this.stavkeKonobarPorudzbeniceZaStampuDataGridView.Name = "stavkeKonobarPorudzbeniceZaStampuDataGridView";
            this.stavkeKonobarPorudzbeniceZaStampuDataGridView.Providna_polja = true;
            this.stavkeKonobarPorudzbeniceZaStampuDataGridView.Providna_pozadina = true;
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle29.BackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle29.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
            dataGridViewCellStyle29.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle29.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle29.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle29.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.stavkeKonobarPorudzbeniceZaStampuDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle29;
            this.stavkeKonobarPorudzbeniceZaStampuDataGridView.RowHeadersVisible = false;
            this.stavkeKonobarPorudzbeniceZaStampuDataGridView.Size = new System.Drawing.Size(200, 110);
            this.stavkeKonobarPorudzbeniceZaStampuDataGridView.TabIndex = 1;
            this.stavkeKonobarPorudzbeniceZaStampuDataGridView.DoubleClick += new System.EventHandler(this.stavkeKonobarPorudzbeniceZaStampuDataGridView_DoubleClick);
            this.stavkeKonobarPorudzbeniceZaStampuDataGridView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.stavkeKonobarPorudzbeniceZaStampuDataGridView_RowsAdded);
            this.stavkeKonobarPorudzbeniceZaStampuDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.stavkeKonobarPorudzbeniceZaStampuDataGridView_DataError);
            // 
            // dataGridViewTextBoxColumn18
            // 
            this.dataGridViewTextBoxColumn18.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn18.DataPropertyName = "Naziv";
            this.dataGridViewTextBoxColumn18.HeaderText = "Naziv";
            this.dataGridViewTextBoxColumn18.MinimumWidth = 100;
            this.dataGridViewTextBoxColumn18.Name = "dataGridViewTextBoxColumn18";
            // 
            // dataGridViewTextBoxColumn21
            // 
            this.dataGridViewTextBoxColumn21.DataPropertyName = "Vrednost";
            dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle30.Format = "###,###,##0.00";
            this.dataGridViewTextBoxColumn21.DefaultCellStyle = dataGridViewCellStyle30;
            this.dataGridViewTextBoxColumn21.HeaderText = "Vrednost";
            this.dataGridViewTextBoxColumn21.Name = "dataGridViewTextBoxColumn21";
            // 
            // dataGridViewTextBoxColumn19
            // 
            this.dataGridViewTextBoxColumn19.DataPropertyName = "Količina";
            dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle31.Format = "###,###,##0.000";
            this.dataGridViewTextBoxColumn19.DefaultCellStyle = dataGridViewCellStyle31;
            this.dataGridViewTextBoxColumn19.HeaderText = "Količina";
            this.dataGridViewTextBoxColumn19.Name = "dataGridViewTextBoxColumn19";
            // 
            // dataGridViewTextBoxColumn20
            // 
            this.dataGridViewTextBoxColumn20.DataPropertyName = "Cena";
            dataGridViewCellStyle32.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle32.Format = "###,###,##0.00";
            this.dataGridViewTextBoxColumn20.DefaultCellStyle = dataGridViewCellStyle32;
            this.dataGridViewTextBoxColumn20.HeaderText = "Cena";
            this.dataGridViewTextBoxColumn20.Name = "dataGridViewTextBoxColumn20";
            // 
            // dataGridViewTextBoxColumn17
            // 
            this.dataGridViewTextBoxColumn17.DataPropertyName = "Šifra";
            dataGridViewCellStyle33.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn17.DefaultCellStyle = dataGridViewCellStyle33;
            this.dataGridViewTextBoxColumn17.HeaderText = "Šifra";
            this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
            this.dataGridViewTextBoxColumn17.Width = 60;
            // 
            // stavkeKonobarPorudzbeniceZaStampuBindingSource
            // 
            this.stavkeKonobarPorudzbeniceZaStampuBindingSource.DataMember = "stavkeKonobarPorudzbeniceZaStampu";
            this.stavkeKonobarPorudzbeniceZaStampuBindingSource.DataSource = this.dataSetCRStampe;
            // 
            // konobar_stavke_porudzbeniceDataGridView
            // 
            this.konobar_stavke_porudzbeniceDataGridView.AllowUserToAddRows = false;
            this.konobar_stavke_porudzbeniceDataGridView.AllowUserToDeleteRows = false;
            this.konobar_stavke_porudzbeniceDataGridView.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.konobar_stavke_porudzbeniceDataGridView.AutoGenerateColumns = false;
            this.konobar_stavke_porudzbeniceDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.konobar_stavke_porudzbeniceDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.idCenovnik,
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn11,
            this.dataGridViewTextBoxColumn12,
            this.dataGridViewTextBoxColumn13,
            this.dataGridViewTextBoxColumn14,
            this.dataGridViewTextBoxColumn15});
            this.konobar_stavke_porudzbeniceDataGridView.DataSource = this.konobar_stavke_porudzbeniceBindingSource;
            this.konobar_stavke_porudzbeniceDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.konobar_stavke_porudzbeniceDataGridView.Location = new System.Drawing.Point(3, 16);
            this.konobar_stavke_porudzbeniceDataGridView.Name = "konobar_stavke_porudzbeniceDataGridView";
            this.konobar_stavke_porudzbeniceDataGridView.Providna_polja = false;
            this.konobar_stavke_porudzbeniceDataGridView.Providna_pozadina = true;
            this.konobar_stavke_porudzbeniceDataGridView.RowHeadersVisible = false;
            this.konobar_stavke_porudzbeniceDataGridView.Size = new System.Drawing.Size(195, 119);
            this.konobar_stavke_porudzbeniceDataGridView.TabIndex = 0;
            this.konobar_stavke_porudzbeniceDataGridView.Visible = false;
            // 
            // idCenovnik
            // 
            this.idCenovnik.DataPropertyName = "idCenovnik";
            this.idCenovnik.DataSource = this.cenovnikBindingSource;
            this.idCenovnik.DisplayMember = "Šifra";
            this.idCenovnik.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.idCenovnik.HeaderText = "Šifra";
            this.idCenovnik.Name = "idCenovnik";
            this.idCenovnik.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.idCenovnik.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.idCenovnik.ValueMember = "idCenovnik";
            // 
            // cenovnikBindingSource
            // 
            this.cenovnikBindingSource.DataMember = "Cenovnik";
            this.cenovnikBindingSource.DataSource = this.dataSetCRStampe;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.DataPropertyName = "idKonobar stavke porudžbenice";
            this.dataGridViewTextBoxColumn9.HeaderText = "idKonobar stavke porudžbenice";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.Visible = false;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.DataPropertyName = "idKonobar porudžbenica";
            this.dataGridViewTextBoxColumn11.HeaderText = "idKonobar porudžbenica";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.Visible = false;
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn12.DataPropertyName = "idCenovnik";
            this.dataGridViewTextBoxColumn12.DataSource = this.cenovnikBindingSource;
            this.dataGridViewTextBoxColumn12.DisplayMember = "Naziv";
            this.dataGridViewTextBoxColumn12.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.dataGridViewTextBoxColumn12.HeaderText = "Naziv";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewTextBoxColumn12.ValueMember = "idCenovnik";
            // 
            // dataGridViewTextBoxColumn13
            // 
            this.dataGridViewTextBoxColumn13.DataPropertyName = "Količina";
            this.dataGridViewTextBoxColumn13.HeaderText = "Količina";
            this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            this.dataGridViewTextBoxColumn13.Visible = false;
            // 
            // dataGridViewTextBoxColumn14
            // 
            this.dataGridViewTextBoxColumn14.DataPropertyName = "Vrednost";
            dataGridViewCellStyle34.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle34.Format = "###,###,##0.00";
            this.dataGridViewTextBoxColumn14.DefaultCellStyle = dataGridViewCellStyle34;
            this.dataGridViewTextBoxColumn14.HeaderText = "Vrednost";
            this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            // 
            // dataGridViewTextBoxColumn15
            // 
            this.dataGridViewTextBoxColumn15.DataPropertyName = "Iznos PDV-a";
            this.dataGridViewTextBoxColumn15.HeaderText = "Iznos PDV-a";
            this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            this.dataGridViewTextBoxColumn15.Visible = false;
            // 
            // konobar_stavke_porudzbeniceBindingSource
            // 
            this.konobar_stavke_porudzbeniceBindingSource.DataMember = "Konobar_stavke_porudžbenice_ibfk_1";
            this.konobar_stavke_porudzbeniceBindingSource.DataSource = this.konobar_porudzbenicaBindingSource;
            this.konobar_stavke_porudzbeniceBindingSource.CurrentChanged += new System.EventHandler(this.konobar_stavke_porudzbeniceBindingSource_CurrentChanged);
            // 
            // levo_toolStrip
            // 
            this.levo_toolStrip.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.levo_toolStrip.AutoSize = false;
            this.levo_toolStrip.BackColor = System.Drawing.Color.Transparent;
            this.levo_toolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.levo_toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.levo_toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.kroz_4_toolStripButton,
            this.plus_1_toolStripButton,
            this.plus_2_toolStripButton,
            this.plus_5_toolStripButton,
            this.plus_10_toolStripButton,
            this.kroz_5_toolStripButton,
            this.kroz_2_toolStripButton,
            this.porudzbenica_toolStripButton,
            this.gotovina_toolStripButton,
            this.cek_toolStripButton,
            this.faktura_toolStripButton,
            this.kartica_toolStripButton,
            this.brisi_zadnji_toolStripButton,
            this.za_poneti_toolStripButton,
            this.kuver_toolStripButton,
            this.rashod_toolStripButton,
            this.brisi_sve_stavke_toolStripButton,
            this.izlaz_toolStripButton});
            this.levo_toolStrip.Location = new System.Drawing.Point(0, 3);
            this.levo_toolStrip.Name = "levo_toolStrip";
            this.levo_toolStrip.Padding = new System.Windows.Forms.Padding(3, 0, 1, 0);
            this.levo_toolStrip.Size = new System.Drawing.Size(180, 324);
            this.levo_toolStrip.TabIndex = 0;
            // 
            // kroz_4_toolStripButton
            // 
            this.kroz_4_toolStripButton.AutoSize = false;
            this.kroz_4_toolStripButton.BackColor = System.Drawing.Color.DarkOliveGreen;
            this.kroz_4_toolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.kroz_4_toolStripButton.Enabled = false;
            this.kroz_4_toolStripButton.Font = new System.Drawing.Font("Tahoma", 12, System.Drawing.FontStyle.Bold);
            this.kroz_4_toolStripButton.ForeColor = System.Drawing.Color.Yellow;
            this.kroz_4_toolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.kroz_4_toolStripButton.Margin = new System.Windows.Forms.Padding(0);
            this.kroz_4_toolStripButton.Name = "kroz_4_toolStripButton";
            this.kroz_4_toolStripButton.Size = new System.Drawing.Size(175, 51);
            this.kroz_4_toolStripButton.Text = "Količina 1/4";
            this.kroz_4_toolStripButton.Click += new System.EventHandler(this.kroz_4_toolStripButton_Click);
            // 
            // plus_1_toolStripButton
            // 
            this.plus_1_toolStripButton.AutoSize = false;
            this.plus_1_toolStripButton.BackColor = System.Drawing.Color.DarkOliveGreen;
            this.plus_1_toolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.plus_1_toolStripButton.Enabled = false;
            this.plus_1_toolStripButton.Font = new System.Drawing.Font("Tahoma", 12, System.Drawing.FontStyle.Bold);
            this.plus_1_toolStripButton.ForeColor = System.Drawing.Color.Yellow;
            this.plus_1_toolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.plus_1_toolStripButton.Margin = new System.Windows.Forms.Padding(0);
            this.plus_1_toolStripButton.Name = "plus_1_toolStripButton";
            this.plus_1_toolStripButton.Size = new System.Drawing.Size(175, 51);
            this.plus_1_toolStripButton.Text = "Količina +1";
            this.plus_1_toolStripButton.Visible = false;
            this.plus_1_toolStripButton.Click += new System.EventHandler(this.plus_1_toolStripButton_Click);
            // 
            // plus_2_toolStripButton
            // 
            this.plus_2_toolStripButton.AutoSize = false;
            this.plus_2_toolStripButton.BackColor = System.Drawing.Color.DarkOliveGreen;
            this.plus_2_toolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.plus_2_toolStripButton.Enabled = false;
            this.plus_2_toolStripButton.Font = new System.Drawing.Font("Tahoma", 12, System.Drawing.FontStyle.Bold);
            this.plus_2_toolStripButton.ForeColor = System.Drawing.Color.Yellow;
            this.plus_2_toolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.plus_2_toolStripButton.Margin = new System.Windows.Forms.Padding(0);
            this.plus_2_toolStripButton.Name = "plus_2_toolStripButton";
            this.plus_2_toolStripButton.Size = new System.Drawing.Size(175, 51);
            this.plus_2_toolStripButton.Text = "Količina +2";
            this.plus_2_toolStripButton.Visible = false;
            this.plus_2_toolStripButton.Click += new System.EventHandler(this.plus_2_toolStripButton_Click);
            // 
            // plus_5_toolStripButton
            // 
            this.plus_5_toolStripButton.AutoSize = false;
            this.plus_5_toolStripButton.BackColor = System.Drawing.Color.DarkOliveGreen;
            this.plus_5_toolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.plus_5_toolStripButton.Enabled = false;
            this.plus_5_toolStripButton.Font = new System.Drawing.Font("Tahoma", 12, System.Drawing.FontStyle.Bold);
            this.plus_5_toolStripButton.ForeColor = System.Drawing.Color.Yellow;
            this.plus_5_toolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.plus_5_toolStripButton.Margin = new System.Windows.Forms.Padding(0);
            this.plus_5_toolStripButton.Name = "plus_5_toolStripButton";
            this.plus_5_toolStripButton.Size = new System.Drawing.Size(175, 51);
            this.plus_5_toolStripButton.Text = "Količina +5";
            this.plus_5_toolStripButton.Visible = false;
            this.plus_5_toolStripButton.Click += new System.EventHandler(this.plus_5_toolStripButton_Click);
            // 
            // plus_10_toolStripButton
            // 
            this.plus_10_toolStripButton.AutoSize = false;
            this.plus_10_toolStripButton.BackColor = System.Drawing.Color.DarkOliveGreen;
            this.plus_10_toolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.plus_10_toolStripButton.Enabled = false;
            this.plus_10_toolStripButton.Font = new System.Drawing.Font("Tahoma", 12, System.Drawing.FontStyle.Bold);
            this.plus_10_toolStripButton.ForeColor = System.Drawing.Color.Yellow;
            this.plus_10_toolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.plus_10_toolStripButton.Margin = new System.Windows.Forms.Padding(0);
            this.plus_10_toolStripButton.Name = "plus_10_toolStripButton";
            this.plus_10_toolStripButton.Size = new System.Drawing.Size(175, 51);
            this.plus_10_toolStripButton.Text = "Količina +10";
            this.plus_10_toolStripButton.Visible = false;
            this.plus_10_toolStripButton.Click += new System.EventHandler(this.plus_10_toolStripButton_Click);
            // 
            // kroz_5_toolStripButton
            // 
            this.kroz_5_toolStripButton.AutoSize = false;
            this.kroz_5_toolStripButton.BackColor = System.Drawing.Color.DarkOliveGreen;
            this.kroz_5_toolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.kroz_5_toolStripButton.Enabled = false;
            this.kroz_5_toolStripButton.Font = new System.Drawing.Font("Tahoma", 12, System.Drawing.FontStyle.Bold);
            this.kroz_5_toolStripButton.ForeColor = System.Drawing.Color.Yellow;
            this.kroz_5_toolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.kroz_5_toolStripButton.Margin = new System.Windows.Forms.Padding(0);
            this.kroz_5_toolStripButton.Name = "kroz_5_toolStripButton";
            this.kroz_5_toolStripButton.Size = new System.Drawing.Size(175, 51);
            this.kroz_5_toolStripButton.Text = "Količina 1/5";
            this.kroz_5_toolStripButton.Visible = false;
            this.kroz_5_toolStripButton.Click += new System.EventHandler(this.kroz_5_toolStripButton_Click);
            // 
            // kroz_2_toolStripButton
            // 
            this.kroz_2_toolStripButton.AutoSize = false;
            this.kroz_2_toolStripButton.BackColor = System.Drawing.Color.DarkOliveGreen;
            this.kroz_2_toolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.kroz_2_toolStripButton.Enabled = false;
            this.kroz_2_toolStripButton.Font = new System.Drawing.Font("Tahoma", 12, System.Drawing.FontStyle.Bold);
            this.kroz_2_toolStripButton.ForeColor = System.Drawing.Color.Yellow;
            this.kroz_2_toolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.kroz_2_toolStripButton.Margin = new System.Windows.Forms.Padding(0);
            this.kroz_2_toolStripButton.Name = "kroz_2_toolStripButton";
            this.kroz_2_toolStripButton.Size = new System.Drawing.Size(175, 51);
            this.kroz_2_toolStripButton.Text = "Količina 1/2";
            this.kroz_2_toolStripButton.Click += new System.EventHandler(this.kroz_2_toolStripButton_Click);
            // 
            // porudzbenica_toolStripButton
            // 
            this.porudzbenica_toolStripButton.AutoSize = false;
            this.porudzbenica_toolStripButton.BackColor = System.Drawing.Color.DarkOliveGreen;
            this.porudzbenica_toolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.porudzbenica_toolStripButton.Font = new System.Drawing.Font("Tahoma", 12, System.Drawing.FontStyle.Bold);
            this.porudzbenica_toolStripButton.ForeColor = System.Drawing.Color.Yellow;
            this.porudzbenica_toolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.porudzbenica_toolStripButton.Margin = new System.Windows.Forms.Padding(0);
            this.porudzbenica_toolStripButton.Name = "porudzbenica_toolStripButton";
            this.porudzbenica_toolStripButton.Size = new System.Drawing.Size(175, 51);
            this.porudzbenica_toolStripButton.Text = "Porudžbenica";
            this.porudzbenica_toolStripButton.Visible = false;
            this.porudzbenica_toolStripButton.Click += new System.EventHandler(this.porudzbenica_toolStripButton_Click);
            // 
            // gotovina_toolStripButton
            // 
            this.gotovina_toolStripButton.AutoSize = false;
            this.gotovina_toolStripButton.BackColor = System.Drawing.Color.DarkOliveGreen;
            this.gotovina_toolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.gotovina_toolStripButton.Enabled = false;
            this.gotovina_toolStripButton.Font = new System.Drawing.Font("Tahoma", 12, System.Drawing.FontStyle.Bold);
            this.gotovina_toolStripButton.ForeColor = System.Drawing.Color.Yellow;
            this.gotovina_toolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.gotovina_toolStripButton.Margin = new System.Windows.Forms.Padding(0);
            this.gotovina_toolStripButton.Name = "gotovina_toolStripButton";
            this.gotovina_toolStripButton.Size = new System.Drawing.Size(175, 51);
            this.gotovina_toolStripButton.Text = "Gotovina";
            this.gotovina_toolStripButton.Visible = false;
            this.gotovina_toolStripButton.Click += new System.EventHandler(this.gotovina_toolStripButton_Click);
            // 
            // cek_toolStripButton
            // 
            this.cek_toolStripButton.AutoSize = false;
            this.cek_toolStripButton.BackColor = System.Drawing.Color.DarkOliveGreen;
            this.cek_toolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.cek_toolStripButton.Enabled = false;
            this.cek_toolStripButton.Font = new System.Drawing.Font("Tahoma", 12, System.Drawing.FontStyle.Bold);
            this.cek_toolStripButton.ForeColor = System.Drawing.Color.Yellow;
            this.cek_toolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cek_toolStripButton.Margin = new System.Windows.Forms.Padding(0);
            this.cek_toolStripButton.Name = "cek_toolStripButton";
            this.cek_toolStripButton.Size = new System.Drawing.Size(175, 51);
            this.cek_toolStripButton.Text = "Ček";
            this.cek_toolStripButton.Visible = false;
            this.cek_toolStripButton.Click += new System.EventHandler(this.cek_toolStripButton_Click);
            // 
            // faktura_toolStripButton
            // 
            this.faktura_toolStripButton.AutoSize = false;
            this.faktura_toolStripButton.BackColor = System.Drawing.Color.DarkOliveGreen;
            this.faktura_toolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.faktura_toolStripButton.Enabled = false;
            this.faktura_toolStripButton.Font = new System.Drawing.Font("Tahoma", 12, System.Drawing.FontStyle.Bold);
            this.faktura_toolStripButton.ForeColor = System.Drawing.Color.Yellow;
            this.faktura_toolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.faktura_toolStripButton.Margin = new System.Windows.Forms.Padding(0);
            this.faktura_toolStripButton.Name = "faktura_toolStripButton";
            this.faktura_toolStripButton.Size = new System.Drawing.Size(175, 51);
            this.faktura_toolStripButton.Text = "Faktura";
            this.faktura_toolStripButton.Visible = false;
            this.faktura_toolStripButton.Click += new System.EventHandler(this.faktura_toolStripButton_Click);
            // 
            // kartica_toolStripButton
            // 
            this.kartica_toolStripButton.AutoSize = false;
            this.kartica_toolStripButton.BackColor = System.Drawing.Color.DarkOliveGreen;
            this.kartica_toolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.kartica_toolStripButton.Enabled = false;
            this.kartica_toolStripButton.Font = new System.Drawing.Font("Tahoma", 12, System.Drawing.FontStyle.Bold);
            this.kartica_toolStripButton.ForeColor = System.Drawing.Color.Yellow;
            this.kartica_toolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.kartica_toolStripButton.Margin = new System.Windows.Forms.Padding(0);
            this.kartica_toolStripButton.Name = "kartica_toolStripButton";
            this.kartica_toolStripButton.Size = new System.Drawing.Size(175, 51);
            this.kartica_toolStripButton.Text = "Kartica";
            this.kartica_toolStripButton.Visible = false;
            this.kartica_toolStripButton.Click += new System.EventHandler(this.kartica_toolStripButton_Click);
            // 
            // brisi_zadnji_toolStripButton
            // 
            this.brisi_zadnji_toolStripButton.AutoSize = false;
            this.brisi_zadnji_toolStripButton.BackColor = System.Drawing.Color.DarkOliveGreen;
            this.brisi_zadnji_toolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.brisi_zadnji_toolStripButton.Enabled = false;
            this.brisi_zadnji_toolStripButton.Font = new System.Drawing.Font("Tahoma", 12, System.Drawing.FontStyle.Bold);
            this.brisi_zadnji_toolStripButton.ForeColor = System.Drawing.Color.Yellow;
            this.brisi_zadnji_toolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.brisi_zadnji_toolStripButton.Margin = new System.Windows.Forms.Padding(0);
            this.brisi_zadnji_toolStripButton.Name = "brisi_zadnji_toolStripButton";
            this.brisi_zadnji_toolStripButton.Size = new System.Drawing.Size(175, 51);
            this.brisi_zadnji_toolStripButton.Text = "Briši";
            this.brisi_zadnji_toolStripButton.Visible = false;
            this.brisi_zadnji_toolStripButton.Click += new System.EventHandler(this.brisi_zadnji_toolStripButton_Click);
            // 
            // za_poneti_toolStripButton
            // 
            this.za_poneti_toolStripButton.AutoSize = false;
            this.za_poneti_toolStripButton.BackColor = System.Drawing.Color.DarkOliveGreen;
            this.za_poneti_toolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.za_poneti_toolStripButton.Enabled = false;
            this.za_poneti_toolStripButton.Font = new System.Drawing.Font("Tahoma", 12, System.Drawing.FontStyle.Bold);
            this.za_poneti_toolStripButton.ForeColor = System.Drawing.Color.Yellow;
            this.za_poneti_toolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.za_poneti_toolStripButton.Margin = new System.Windows.Forms.Padding(0);
            this.za_poneti_toolStripButton.Name = "za_poneti_toolStripButton";
            this.za_poneti_toolStripButton.Size = new System.Drawing.Size(175, 51);
            this.za_poneti_toolStripButton.Text = "Za poneti";
            this.za_poneti_toolStripButton.Visible = false;
            this.za_poneti_toolStripButton.Click += new System.EventHandler(this.za_poneti_toolStripButton_Click);
            // 
            // kuver_toolStripButton
            // 
            this.kuver_toolStripButton.AutoSize = false;
            this.kuver_toolStripButton.BackColor = System.Drawing.Color.DarkOliveGreen;
            this.kuver_toolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.kuver_toolStripButton.Enabled = false;
            this.kuver_toolStripButton.Font = new System.Drawing.Font("Tahoma", 12, System.Drawing.FontStyle.Bold);
            this.kuver_toolStripButton.ForeColor = System.Drawing.Color.Yellow;
            this.kuver_toolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.kuver_toolStripButton.Margin = new System.Windows.Forms.Padding(0);
            this.kuver_toolStripButton.Name = "kuver_toolStripButton";
            this.kuver_toolStripButton.Size = new System.Drawing.Size(175, 51);
            this.kuver_toolStripButton.Text = "Kuver";
            this.kuver_toolStripButton.Visible = false;
            this.kuver_toolStripButton.Click += new System.EventHandler(this.kuver_toolStripButton_Click);
            // 
            // rashod_toolStripButton
            // 
            this.rashod_toolStripButton.AutoSize = false;
            this.rashod_toolStripButton.BackColor = System.Drawing.Color.DarkOliveGreen;
            this.rashod_toolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.rashod_toolStripButton.Enabled = false;
            this.rashod_toolStripButton.Font = new System.Drawing.Font("Tahoma", 12, System.Drawing.FontStyle.Bold);
            this.rashod_toolStripButton.ForeColor = System.Drawing.Color.Yellow;
            this.rashod_toolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.rashod_toolStripButton.Margin = new System.Windows.Forms.Padding(0);
            this.rashod_toolStripButton.Name = "rashod_toolStripButton";
            this.rashod_toolStripButton.Size = new System.Drawing.Size(175, 51);
            this.rashod_toolStripButton.Text = "Rashod";
            this.rashod_toolStripButton.Visible = false;
            this.rashod_toolStripButton.Click += new System.EventHandler(this.rashod_toolStripButton_Click);
            // 
            // brisi_sve_stavke_toolStripButton
            // 
            this.brisi_sve_stavke_toolStripButton.AutoSize = false;
            this.brisi_sve_stavke_toolStripButton.BackColor = System.Drawing.Color.DarkOliveGreen;
            this.brisi_sve_stavke_toolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.brisi_sve_stavke_toolStripButton.Enabled = false;
            this.brisi_sve_stavke_toolStripButton.Font = new System.Drawing.Font("Tahoma", 12, System.Drawing.FontStyle.Bold);
            this.brisi_sve_stavke_toolStripButton.ForeColor = System.Drawing.Color.Yellow;
            this.brisi_sve_stavke_toolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.brisi_sve_stavke_toolStripButton.Margin = new System.Windows.Forms.Padding(0);
            this.brisi_sve_stavke_toolStripButton.Name = "brisi_sve_stavke_toolStripButton";
            this.brisi_sve_stavke_toolStripButton.Size = new System.Drawing.Size(175, 51);
            this.brisi_sve_stavke_toolStripButton.Text = "Briši sve stavke";
            this.brisi_sve_stavke_toolStripButton.Visible = false;
            this.brisi_sve_stavke_toolStripButton.Click += new System.EventHandler(this.brisi_sve_stavke_toolStripButton_Click);
            // 
            // izlaz_toolStripButton
            // 
            this.izlaz_toolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.izlaz_toolStripButton.AutoSize = false;
            this.izlaz_toolStripButton.BackColor = System.Drawing.Color.DarkOliveGreen;
            this.izlaz_toolStripButton.Font = new System.Drawing.Font("Tahoma", 12, System.Drawing.FontStyle.Bold);
            this.izlaz_toolStripButton.ForeColor = System.Drawing.Color.Yellow;
            this.izlaz_toolStripButton.Image = global::RMPCSharpMySql.Properties.Resources.cancel;
            this.izlaz_toolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.izlaz_toolStripButton.Margin = new System.Windows.Forms.Padding(0);
            this.izlaz_toolStripButton.Name = "izlaz_toolStripButton";
            this.izlaz_toolStripButton.Size = new System.Drawing.Size(175, 51);
            this.izlaz_toolStripButton.Text = "Izlaz";
            this.izlaz_toolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.izlaz_toolStripButton.Click += new System.EventHandler(this.izlazToolStripMenuItem_Click);
            // 
            // toolStripDesno
            // 
            this.toolStripDesno.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.toolStripDesno.AutoSize = false;
            this.toolStripDesno.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripDesno.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.racunToolStripButton,
            this.racun_karticaToolStripButton,
            this.racun_cekToolStripButton,
            this.fakturaToolStripButton,
            this.toolStripSeparator1,
            this.stornoToolStripButton,
            this.toolStripButtonIzlaz,
            this.toolStripSeparator2,
            this.toolStripSeparator3});
            this.toolStripDesno.Location = new System.Drawing.Point(0, 3);
            this.toolStripDesno.Name = "toolStripDesno";
            this.toolStripDesno.Size = new System.Drawing.Size(121, 349);
            this.toolStripDesno.TabIndex = 0;
            this.toolStripDesno.Visible = false;
            // 
            // racunToolStripButton
            // 
            this.racunToolStripButton.AutoSize = false;
            this.racunToolStripButton.DoubleClickEnabled = true;
            this.racunToolStripButton.Font = new System.Drawing.Font("Tahoma", 14, System.Drawing.FontStyle.Bold);
            this.racunToolStripButton.Image = global::RMPCSharpMySql.Properties.Resources.stampaj;
            this.racunToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.racunToolStripButton.Margin = new System.Windows.Forms.Padding(0, 19, 0, 20);
            this.racunToolStripButton.Name = "racunToolStripButton";
            this.racunToolStripButton.Size = new System.Drawing.Size(120, 60);
            this.racunToolStripButton.Tag = "";
            this.racunToolStripButton.Text = "&Račun";
            this.racunToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.racunToolStripButton.DoubleClick += new System.EventHandler(this.racunToolStripButton_DoubleClick);
            this.racunToolStripButton.Click += new System.EventHandler(this.racunToolStripMenuItem_Click);
            // 
            // racun_karticaToolStripButton
            // 
            this.racun_karticaToolStripButton.AutoSize = false;
            this.racun_karticaToolStripButton.DoubleClickEnabled = true;
            this.racun_karticaToolStripButton.Font = new System.Drawing.Font("Tahoma", 14, System.Drawing.FontStyle.Bold);
            this.racun_karticaToolStripButton.Image = global::RMPCSharpMySql.Properties.Resources.stampaj;
            this.racun_karticaToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.racun_karticaToolStripButton.Margin = new System.Windows.Forms.Padding(0, 19, 0, 20);
            this.racun_karticaToolStripButton.Name = "racun_karticaToolStripButton";
            this.racun_karticaToolStripButton.Size = new System.Drawing.Size(120, 60);
            this.racun_karticaToolStripButton.Tag = "";
            this.racun_karticaToolStripButton.Text = "&Kartica";
            this.racun_karticaToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.racun_karticaToolStripButton.DoubleClick += new System.EventHandler(this.racun_karticaToolStripButton_DoubleClick);
            this.racun_karticaToolStripButton.Click += new System.EventHandler(this.racun_karticaToolStripMenuItem_Click);
            // 
            // racun_cekToolStripButton
            // 
            this.racun_cekToolStripButton.AutoSize = false;
            this.racun_cekToolStripButton.DoubleClickEnabled = true;
            this.racun_cekToolStripButton.Font = new System.Drawing.Font("Tahoma", 14, System.Drawing.FontStyle.Bold);
            this.racun_cekToolStripButton.Image = global::RMPCSharpMySql.Properties.Resources.stampaj;
            this.racun_cekToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.racun_cekToolStripButton.Margin = new System.Windows.Forms.Padding(0, 19, 0, 20);
            this.racun_cekToolStripButton.Name = "racun_cekToolStripButton";
            this.racun_cekToolStripButton.Size = new System.Drawing.Size(120, 60);
            this.racun_cekToolStripButton.Tag = "";
            this.racun_cekToolStripButton.Text = "Č&ek";
            this.racun_cekToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.racun_cekToolStripButton.DoubleClick += new System.EventHandler(this.racun_cekToolStripButton_DoubleClick);
            this.racun_cekToolStripButton.Click += new System.EventHandler(this.racun_cekToolStripMenuItem_Click);
            // 
            // fakturaToolStripButton
            // 
            this.fakturaToolStripButton.AutoSize = false;
            this.fakturaToolStripButton.DoubleClickEnabled = true;
            this.fakturaToolStripButton.Font = new System.Drawing.Font("Tahoma", 14, System.Drawing.FontStyle.Bold);
            this.fakturaToolStripButton.Image = global::RMPCSharpMySql.Properties.Resources.stampaj;
            this.fakturaToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fakturaToolStripButton.Margin = new System.Windows.Forms.Padding(0, 19, 0, 20);
            this.fakturaToolStripButton.Name = "fakturaToolStripButton";
            this.fakturaToolStripButton.Size = new System.Drawing.Size(120, 60);
            this.fakturaToolStripButton.Tag = "";
            this.fakturaToolStripButton.Text = "&Faktura";
            this.fakturaToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.fakturaToolStripButton.DoubleClick += new System.EventHandler(this.fakturaToolStripButton_DoubleClick);
            this.fakturaToolStripButton.Click += new System.EventHandler(this.fakturaToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(119, 6);
            // 
            // stornoToolStripButton
            // 
            this.stornoToolStripButton.AutoSize = false;
            this.stornoToolStripButton.Font = new System.Drawing.Font("Tahoma", 14, System.Drawing.FontStyle.Bold);
            this.stornoToolStripButton.Image = global::RMPCSharpMySql.Properties.Resources.webdev_remove_128x128;
            this.stornoToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.stornoToolStripButton.Margin = new System.Windows.Forms.Padding(0, 21, 0, 2);
            this.stornoToolStripButton.Name = "stornoToolStripButton";
            this.stornoToolStripButton.Size = new System.Drawing.Size(120, 60);
            this.stornoToolStripButton.Tag = "";
            this.stornoToolStripButton.Text = "Briši/&Storno";
            this.stornoToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.stornoToolStripButton.Click += new System.EventHandler(this.stornoToolStripMenuItem_Click);
            // 
            // toolStripButtonIzlaz
            // 
            this.toolStripButtonIzlaz.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonIzlaz.AutoSize = false;
            this.toolStripButtonIzlaz.Font = new System.Drawing.Font("Tahoma", 14, System.Drawing.FontStyle.Bold);
            this.toolStripButtonIzlaz.Image = global::RMPCSharpMySql.Properties.Resources.cancel;
            this.toolStripButtonIzlaz.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonIzlaz.Margin = new System.Windows.Forms.Padding(0, 15, 0, 2);
            this.toolStripButtonIzlaz.Name = "toolStripButtonIzlaz";
            this.toolStripButtonIzlaz.Size = new System.Drawing.Size(120, 60);
            this.toolStripButtonIzlaz.Text = "Izla&z";
            this.toolStripButtonIzlaz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonIzlaz.Click += new System.EventHandler(this.izlazToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(119, 6);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(119, 6);
            // 
            // toolStripGore
            // 
            this.toolStripGore.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripGore.Location = new System.Drawing.Point(3, 0);
            this.toolStripGore.Name = "toolStripGore";
            this.toolStripGore.Size = new System.Drawing.Size(111, 25);
            this.toolStripGore.TabIndex = 1;
            this.toolStripGore.Visible = false;
            // 
            // gore_toolStrip
            // 
            this.gore_toolStrip.AutoSize = false;
            this.gore_toolStrip.BackColor = System.Drawing.Color.Transparent;
            this.gore_toolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.gore_toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.gore_toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.naslovna_toolStripButton,
            this.stolovi_toolStripButton,
            this.cenovnik_toolStripButton,
            this.pomoc_toolStripButton,
            this.sto_broj_toolStripLabel,
            this.meni_toolStripButton,
            this.unos_toolStripTextBox,
            this.unos_natpis_toolStripButton,
            this.prikaziRacuneCheckBoxToolStripItem,
            this.neStarijeOdCheckBoxToolStripItem,
            this.izdvojStoToolStripButton});
            this.gore_toolStrip.Location = new System.Drawing.Point(3, 0);
            this.gore_toolStrip.Name = "gore_toolStrip";
            this.gore_toolStrip.Padding = new System.Windows.Forms.Padding(4, 0, 5, 0);
            this.gore_toolStrip.Size = new System.Drawing.Size(147, 51);
            this.gore_toolStrip.TabIndex = 4;
            // 
            // naslovna_toolStripButton
            // 
            this.naslovna_toolStripButton.AutoSize = false;
            this.naslovna_toolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.naslovna_toolStripButton.Font = new System.Drawing.Font("Tahoma", 12, System.Drawing.FontStyle.Bold);
            this.naslovna_toolStripButton.ForeColor = System.Drawing.Color.DarkOliveGreen;
            this.naslovna_toolStripButton.Image = ((System.Drawing.Image) (resources.GetObject("naslovna_toolStripButton.Image")));
            this.naslovna_toolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.naslovna_toolStripButton.Name = "naslovna_toolStripButton";
            this.naslovna_toolStripButton.Size = new System.Drawing.Size(140, 30);
            this.naslovna_toolStripButton.Text = "Opcije/Šifarnici";
            this.naslovna_toolStripButton.Click += new System.EventHandler(this.naslovna_toolStripButton_Click);
            // 
            // stolovi_toolStripButton
            // 
            this.stolovi_toolStripButton.AutoSize = false;
            this.stolovi_toolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.stolovi_toolStripButton.Font = new System.Drawing.Font("Tahoma", 12, System.Drawing.FontStyle.Bold);
            this.stolovi_toolStripButton.ForeColor = System.Drawing.Color.DarkOliveGreen;
            this.stolovi_toolStripButton.Image = ((System.Drawing.Image) (resources.GetObject("stolovi_toolStripButton.Image")));
            this.stolovi_toolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.stolovi_toolStripButton.Name = "stolovi_toolStripButton";
            this.stolovi_toolStripButton.Size = new System.Drawing.Size(120, 30);
            this.stolovi_toolStripButton.Text = "Stolovi";
            this.stolovi_toolStripButton.Click += new System.EventHandler(this.stolovi_toolStripButton_Click);
            // 
            // cenovnik_toolStripButton
            // 
            this.cenovnik_toolStripButton.AutoSize = false;
            this.cenovnik_toolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.cenovnik_toolStripButton.Font = new System.Drawing.Font("Tahoma", 12, System.Drawing.FontStyle.Bold);
            this.cenovnik_toolStripButton.ForeColor = System.Drawing.Color.DarkOliveGreen;
            this.cenovnik_toolStripButton.Image = ((System.Drawing.Image) (resources.GetObject("cenovnik_toolStripButton.Image")));
            this.cenovnik_toolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cenovnik_toolStripButton.Name = "cenovnik_toolStripButton";
            this.cenovnik_toolStripButton.Size = new System.Drawing.Size(120, 30);
            this.cenovnik_toolStripButton.Text = "Cenovnik";
            this.cenovnik_toolStripButton.Click += new System.EventHandler(this.cenovnikToolStripMenuItem_Click);
            // 
            // pomoc_toolStripButton
            // 
            this.pomoc_toolStripButton.AutoSize = false;
            this.pomoc_toolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.pomoc_toolStripButton.Font = new System.Drawing.Font("Tahoma", 12, System.Drawing.FontStyle.Bold);
            this.pomoc_toolStripButton.ForeColor = System.Drawing.Color.DarkOliveGreen;
            this.pomoc_toolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.pomoc_toolStripButton.Name = "pomoc_toolStripButton";
            this.pomoc_toolStripButton.Size = new System.Drawing.Size(70, 30);
            this.pomoc_toolStripButton.Text = "Pomoć";
            this.pomoc_toolStripButton.Click += new System.EventHandler(this.pomocToolStripMenuItem_Click);
            // 
            // sto_broj_toolStripLabel
            // 
            this.sto_broj_toolStripLabel.AutoSize = false;
            this.sto_broj_toolStripLabel.Font = new System.Drawing.Font("Tahoma", 18, System.Drawing.FontStyle.Bold);
            this.sto_broj_toolStripLabel.ForeColor = System.Drawing.Color.DarkOliveGreen;
            this.sto_broj_toolStripLabel.Name = "sto_broj_toolStripLabel";
            this.sto_broj_toolStripLabel.Size = new System.Drawing.Size(280, 48);
            this.sto_broj_toolStripLabel.Text = "Sto broj";
            this.sto_broj_toolStripLabel.Visible = false;
            this.sto_broj_toolStripLabel.TextChanged += new System.EventHandler(this.sto_broj_toolStripLabel_TextChanged);
            // 
            // meni_toolStripButton
            // 
            this.meni_toolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.meni_toolStripButton.AutoSize = false;
            this.meni_toolStripButton.CheckOnClick = true;
            this.meni_toolStripButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.meni_toolStripButton.ForeColor = System.Drawing.Color.DarkOliveGreen;
            this.meni_toolStripButton.Image = global::RMPCSharpMySql.Properties.Resources.Computer_File_052;
            this.meni_toolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.meni_toolStripButton.Name = "meni_toolStripButton";
            this.meni_toolStripButton.Size = new System.Drawing.Size(48, 48);
            this.meni_toolStripButton.Text = "&Meni";
            this.meni_toolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.meni_toolStripButton.ToolTipText = "Prikaz menija";
            this.meni_toolStripButton.Visible = false;
            this.meni_toolStripButton.CheckedChanged += new System.EventHandler(this.meni_toolStripButton_CheckedChanged);
            // 
            // unos_toolStripTextBox
            // 
            this.unos_toolStripTextBox.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.unos_toolStripTextBox.Font = new System.Drawing.Font("Tahoma", 12, System.Drawing.FontStyle.Bold);
            this.unos_toolStripTextBox.Margin = new System.Windows.Forms.Padding(1, 0, 5, 0);
            this.unos_toolStripTextBox.MaxLength = 20;
            this.unos_toolStripTextBox.Name = "unos_toolStripTextBox";
            this.unos_toolStripTextBox.Size = new System.Drawing.Size(200, 27);
            this.unos_toolStripTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.unos_toolStripTextBox_KeyDown);
            this.unos_toolStripTextBox.DoubleClick += new System.EventHandler(this.unos_toolStripTextBox_DoubleClick);
            this.unos_toolStripTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.unos_toolStripTextBox_KeyUp);
            this.unos_toolStripTextBox.TextChanged += new System.EventHandler(this.unos_toolStripTextBox_TextChanged);
            // 
            // unos_natpis_toolStripButton
            // 
            this.unos_natpis_toolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.unos_natpis_toolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.unos_natpis_toolStripButton.Font = new System.Drawing.Font("Tahoma", 12, System.Drawing.FontStyle.Bold);
            this.unos_natpis_toolStripButton.ForeColor = System.Drawing.Color.DarkOliveGreen;
            this.unos_natpis_toolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.unos_natpis_toolStripButton.Name = "unos_natpis_toolStripButton";
            this.unos_natpis_toolStripButton.Size = new System.Drawing.Size(198, 23);
            this.unos_natpis_toolStripButton.Text = "Unesite šifru konobara";
            this.unos_natpis_toolStripButton.Click += new System.EventHandler(this.unos_natpis_toolStripButton_Click);
            // 
            // prikaziRacuneCheckBoxToolStripItem
            // 
            this.prikaziRacuneCheckBoxToolStripItem.BackColor = System.Drawing.Color.Transparent;
            this.prikaziRacuneCheckBoxToolStripItem.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.prikaziRacuneCheckBoxToolStripItem.ForeColor = System.Drawing.Color.DarkOliveGreen;
            this.prikaziRacuneCheckBoxToolStripItem.Name = "prikaziRacuneCheckBoxToolStripItem";
            this.prikaziRacuneCheckBoxToolStripItem.Size = new System.Drawing.Size(110, 30);
            this.prikaziRacuneCheckBoxToolStripItem.Stikliran = false;
            this.prikaziRacuneCheckBoxToolStripItem.Text = "Prikaži račune";
            this.prikaziRacuneCheckBoxToolStripItem.TextAllign = System.Drawing.ContentAlignment.MiddleLeft;
            this.prikaziRacuneCheckBoxToolStripItem.Visible = false;
            // 
            // neStarijeOdCheckBoxToolStripItem
            // 
            this.neStarijeOdCheckBoxToolStripItem.BackColor = System.Drawing.Color.Transparent;
            this.neStarijeOdCheckBoxToolStripItem.ForeColor = System.Drawing.Color.DarkOliveGreen;
            this.neStarijeOdCheckBoxToolStripItem.Name = "neStarijeOdCheckBoxToolStripItem";
            this.neStarijeOdCheckBoxToolStripItem.Size = new System.Drawing.Size(110, 30);
            this.neStarijeOdCheckBoxToolStripItem.Stikliran = false;
            this.neStarijeOdCheckBoxToolStripItem.Text = "Ne starije od 60 min.";
            this.neStarijeOdCheckBoxToolStripItem.TextAllign = System.Drawing.ContentAlignment.MiddleLeft;
            this.neStarijeOdCheckBoxToolStripItem.ToolTipText = "Promena minutaže se vrši u podešavanjima (Servis).";
            this.neStarijeOdCheckBoxToolStripItem.Visible = false;
            // 
            // izdvojStoToolStripButton
            // 
            this.izdvojStoToolStripButton.AutoSize = false;
            this.izdvojStoToolStripButton.CheckOnClick = true;
            this.izdvojStoToolStripButton.Image = global::RMPCSharpMySql.Properties.Resources.table_icon;
            this.izdvojStoToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.izdvojStoToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.izdvojStoToolStripButton.Margin = new System.Windows.Forms.Padding(15, 1, 0, 2);
            this.izdvojStoToolStripButton.Name = "izdvojStoToolStripButton";
            this.izdvojStoToolStripButton.Size = new System.Drawing.Size(54, 48);
            this.izdvojStoToolStripButton.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.izdvojStoToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.izdvojStoToolStripButton.ToolTipText = "Izdvoj sto koji je upisan ili izabran";
            this.izdvojStoToolStripButton.Visible = false;
            this.izdvojStoToolStripButton.CheckedChanged += new System.EventHandler(this.izdvojStoToolStripButton_CheckedChanged);
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.DarkOliveGreen;
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.Font = new System.Drawing.Font("Tahoma", 12, System.Drawing.FontStyle.Bold);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.porudzbeniceToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 51);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(159, 47);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            this.menuStrip1.VisibleChanged += new System.EventHandler(this.menuStrip1_VisibleChanged);
            // 
            // porudzbeniceToolStripMenuItem
            // 
            this.porudzbeniceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.novaPorudzbenicaToolStripMenuItem,
            this.snimiToolStripMenuItem,
            this.toolStripSeparatorIspodInserta,
            this.racunToolStripMenuItem,
            this.racun_karticaToolStripMenuItem,
            this.racun_cekToolStripMenuItem,
            this.fakturaToolStripMenuItem,
            this.stornoToolStripMenuItem,
            this.prenosUUgostiteljToolStripMenuItem,
            this.toolStripSeparatorIznadIzlaza,
            this.izlazToolStripMenuItem});
            this.porudzbeniceToolStripMenuItem.ForeColor = System.Drawing.Color.Yellow;
            this.porudzbeniceToolStripMenuItem.Margin = new System.Windows.Forms.Padding(10);
            this.porudzbeniceToolStripMenuItem.Name = "porudzbeniceToolStripMenuItem";
            this.porudzbeniceToolStripMenuItem.Size = new System.Drawing.Size(131, 23);
            this.porudzbeniceToolStripMenuItem.Text = "&Porudžbenice";
            // 
            // novaPorudzbenicaToolStripMenuItem
            // 
            this.novaPorudzbenicaToolStripMenuItem.Margin = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.novaPorudzbenicaToolStripMenuItem.Name = "novaPorudzbenicaToolStripMenuItem";
            this.novaPorudzbenicaToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys) ((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Back) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control));
            this.novaPorudzbenicaToolStripMenuItem.Size = new System.Drawing.Size(310, 24);
            this.novaPorudzbenicaToolStripMenuItem.Text = "Nova porudzbenica";
            this.novaPorudzbenicaToolStripMenuItem.Click += new System.EventHandler(this.novaPorudzbenicaToolStripMenuItem_Click);
            // 
            // snimiToolStripMenuItem
            // 
            this.snimiToolStripMenuItem.Margin = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.snimiToolStripMenuItem.Name = "snimiToolStripMenuItem";
            this.snimiToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys) ((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
            this.snimiToolStripMenuItem.Size = new System.Drawing.Size(310, 24);
            this.snimiToolStripMenuItem.Text = "&Snimi";
            this.snimiToolStripMenuItem.Visible = false;
            this.snimiToolStripMenuItem.EnabledChanged += new System.EventHandler(this.snimiToolStripMenuItem_EnabledChanged);
            this.snimiToolStripMenuItem.Click += new System.EventHandler(this.snimiToolStripMenuItem_Click);
            // 
            // toolStripSeparatorIspodInserta
            // 
            this.toolStripSeparatorIspodInserta.Margin = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.toolStripSeparatorIspodInserta.Name = "toolStripSeparatorIspodInserta";
            this.toolStripSeparatorIspodInserta.Size = new System.Drawing.Size(307, 6);
            // 
            // racunToolStripMenuItem
            // 
            this.racunToolStripMenuItem.Margin = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.racunToolStripMenuItem.Name = "racunToolStripMenuItem";
            this.racunToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys) ((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control)));
            this.racunToolStripMenuItem.Size = new System.Drawing.Size(310, 24);
            this.racunToolStripMenuItem.Text = "&Gotovina";
            this.racunToolStripMenuItem.EnabledChanged += new System.EventHandler(this.racunToolStripMenuItem_EnabledChanged);
            this.racunToolStripMenuItem.Click += new System.EventHandler(this.racunToolStripMenuItem_Click);
            // 
            // racun_karticaToolStripMenuItem
            // 
            this.racun_karticaToolStripMenuItem.Margin = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.racun_karticaToolStripMenuItem.Name = "racun_karticaToolStripMenuItem";
            this.racun_karticaToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys) ((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control)));
            this.racun_karticaToolStripMenuItem.Size = new System.Drawing.Size(310, 24);
            this.racun_karticaToolStripMenuItem.Text = "&Kartica";
            this.racun_karticaToolStripMenuItem.EnabledChanged += new System.EventHandler(this.racun_karticaToolStripMenuItem_EnabledChanged);
            this.racun_karticaToolStripMenuItem.Click += new System.EventHandler(this.racun_karticaToolStripMenuItem_Click);
            // 
            // racun_cekToolStripMenuItem
            // 
            this.racun_cekToolStripMenuItem.Margin = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.racun_cekToolStripMenuItem.Name = "racun_cekToolStripMenuItem";
            this.racun_cekToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys) ((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control)));
            this.racun_cekToolStripMenuItem.Size = new System.Drawing.Size(310, 24);
            this.racun_cekToolStripMenuItem.Text = "Č&ek";
            this.racun_cekToolStripMenuItem.EnabledChanged += new System.EventHandler(this.racun_cekToolStripMenuItem_EnabledChanged);
            this.racun_cekToolStripMenuItem.Click += new System.EventHandler(this.racun_cekToolStripMenuItem_Click);
            // 
            // fakturaToolStripMenuItem
            // 
            this.fakturaToolStripMenuItem.Margin = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.fakturaToolStripMenuItem.Name = "fakturaToolStripMenuItem";
            this.fakturaToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys) ((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control)));
            this.fakturaToolStripMenuItem.Size = new System.Drawing.Size(310, 24);
            this.fakturaToolStripMenuItem.Text = "&Faktura";
            this.fakturaToolStripMenuItem.EnabledChanged += new System.EventHandler(this.fakturaToolStripMenuItem_EnabledChanged);
            this.fakturaToolStripMenuItem.Click += new System.EventHandler(this.fakturaToolStripMenuItem_Click);
            // 
            // stornoToolStripMenuItem
            // 
            this.stornoToolStripMenuItem.Margin = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.stornoToolStripMenuItem.Name = "stornoToolStripMenuItem";
            this.stornoToolStripMenuItem.Size = new System.Drawing.Size(310, 24);
            this.stornoToolStripMenuItem.Text = "Briši/&Storno";
            this.stornoToolStripMenuItem.EnabledChanged += new System.EventHandler(this.stornoToolStripMenuItem_EnabledChanged);
            this.stornoToolStripMenuItem.TextChanged += new System.EventHandler(this.stornoToolStripMenuItem_TextChanged);
            this.stornoToolStripMenuItem.Click += new System.EventHandler(this.stornoToolStripMenuItem_Click);
            // 
            // prenosUUgostiteljToolStripMenuItem
            // 
            this.prenosUUgostiteljToolStripMenuItem.Margin = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.prenosUUgostiteljToolStripMenuItem.Name = "prenosUUgostiteljToolStripMenuItem";
            this.prenosUUgostiteljToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys) ((System.Windows.Forms.Keys.U | System.Windows.Forms.Keys.Control)));
            this.prenosUUgostiteljToolStripMenuItem.Size = new System.Drawing.Size(310, 24);
            this.prenosUUgostiteljToolStripMenuItem.Text = "Prenos u &ugostitelj";
            this.prenosUUgostiteljToolStripMenuItem.Click += new System.EventHandler(this.prenosUUgostiteljToolStripMenuItem_Click);
            // 
            // toolStripSeparatorIznadIzlaza
            // 
            this.toolStripSeparatorIznadIzlaza.Margin = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.toolStripSeparatorIznadIzlaza.Name = "toolStripSeparatorIznadIzlaza";
            this.toolStripSeparatorIznadIzlaza.Size = new System.Drawing.Size(307, 6);
            // 
            // izlazToolStripMenuItem
            // 
            this.izlazToolStripMenuItem.Margin = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.izlazToolStripMenuItem.Name = "izlazToolStripMenuItem";
            this.izlazToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys) ((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt)));
            this.izlazToolStripMenuItem.Size = new System.Drawing.Size(310, 24);
            this.izlazToolStripMenuItem.Text = "I&zlaz";
            this.izlazToolStripMenuItem.Click += new System.EventHandler(this.izlazToolStripMenuItem_Click);
            // 
            // odjava_linkLabel
            // 
            this.odjava_linkLabel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.odjava_linkLabel.AutoSize = true;
            this.odjava_linkLabel.BackColor = System.Drawing.Color.Transparent;
            this.odjava_linkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
            this.odjava_linkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.odjava_linkLabel.Location = new System.Drawing.Point(716, 9);
            this.odjava_linkLabel.Name = "odjava_linkLabel";
            this.odjava_linkLabel.Size = new System.Drawing.Size(64, 20);
            this.odjava_linkLabel.TabIndex = 3;
            this.odjava_linkLabel.TabStop = true;
            this.odjava_linkLabel.Text = "Odjava";
            this.odjava_linkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.odjava_linkLabel.Visible = false;
            this.odjava_linkLabel.VisitedLinkColor = System.Drawing.Color.Blue;
            this.odjava_linkLabel.VisibleChanged += new System.EventHandler(this.odjava_linkLabel_VisibleChanged);
            this.odjava_linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.odjava_linkLabel_LinkClicked);
            // 
            // dobrodoslica_label
            // 
            this.dobrodoslica_label.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.dobrodoslica_label.BackColor = System.Drawing.Color.Transparent;
            this.dobrodoslica_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
            this.dobrodoslica_label.Location = new System.Drawing.Point(195, 9);
            this.dobrodoslica_label.Name = "dobrodoslica_label";
            this.dobrodoslica_label.Size = new System.Drawing.Size(582, 20);
            this.dobrodoslica_label.TabIndex = 2;
            this.dobrodoslica_label.Text = "Dobrodošli!";
            this.dobrodoslica_label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // timerNamestiPrikazNaSelektovanuPorudzbenicu
            // 
            this.timerNamestiPrikazNaSelektovanuPorudzbenicu.Interval = 300;
            this.timerNamestiPrikazNaSelektovanuPorudzbenicu.Tick += new System.EventHandler(this.timerNamestiPrikazNaSelektovanuPorudzbenicu_Tick);
            // 
            // timerVreme
            // 
            this.timerVreme.Interval = 1000;
            this.timerVreme.Tick += new System.EventHandler(this.timerVreme_Tick);
            // 
            // timerNeStarijeOd
            // 
            this.timerNeStarijeOd.Enabled = true;
            this.timerNeStarijeOd.Interval = 59000;
            this.timerNeStarijeOd.Tick += new System.EventHandler(this.timerNeStarijeOd_Tick);
            // 
            // copyright_label
            // 
            this.copyright_label.BackColor = System.Drawing.Color.Transparent;
            this.copyright_label.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.copyright_label.Location = new System.Drawing.Point(0, 582);
            this.copyright_label.Name = "copyright_label";
            this.copyright_label.Size = new System.Drawing.Size(792, 31);
            this.copyright_label.TabIndex = 3;
            this.copyright_label.Text = "--- postavlja se iz programa ---\r\n(drugi red)";
            this.copyright_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // firma_label
            // 
            this.firma_label.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.firma_label.BackColor = System.Drawing.Color.Transparent;
            this.firma_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
            this.firma_label.Location = new System.Drawing.Point(371, 40);
            this.firma_label.Name = "firma_label";
            this.firma_label.Size = new System.Drawing.Size(409, 60);
            this.firma_label.TabIndex = 4;
            this.firma_label.Text = "Norrevex d.o.o., Novi Sad";
            this.firma_label.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // stolovi_timer
            // 
            this.stolovi_timer.Interval = 180000;
            this.stolovi_timer.Tick += new System.EventHandler(this.stolovi_timer_Tick);
            // 
            // konobar_porudzbenicaTableAdapter
            // 
            this.konobar_porudzbenicaTableAdapter.ClearBeforeFill = true;
            // 
            // tableAdapterManager
            // 
            this.tableAdapterManager.BackupDataSetBeforeUpdate = false;
            this.tableAdapterManager.CenovnikTableAdapter = null;
            this.tableAdapterManager.doprinos_na_teretTableAdapter = null;
            this.tableAdapterManager.doprinos_nazivTableAdapter = null;
            this.tableAdapterManager.doprinos_u_koristTableAdapter = null;
            this.tableAdapterManager.doprinosiTableAdapter = null;
            this.tableAdapterManager.FirmeTableAdapter = null;
            this.tableAdapterManager.fkir_fkpr_tip_operacijeTableAdapter = null;
            this.tableAdapterManager.fkir_operacijeTableAdapter = null;
            this.tableAdapterManager.fkirTableAdapter = null;
            this.tableAdapterManager.fkpr_operacijeTableAdapter = null;
            this.tableAdapterManager.fkprTableAdapter = null;
            this.tableAdapterManager.grupeTableAdapter = null;
            this.tableAdapterManager.JedinicaMereTableAdapter = null;
            this.tableAdapterManager.konobar_kontrolni_kodoviTableAdapter = null;
            this.tableAdapterManager.Konobar_porudzbenicaTableAdapter = this.konobar_porudzbenicaTableAdapter;
            this.tableAdapterManager.Konobar_stavke_porudzbeniceTableAdapter = this.konobar_stavke_porudzbeniceTableAdapter;
            this.tableAdapterManager.korisniciTableAdapter = null;
            this.tableAdapterManager.MagacinTableAdapter = null;
            this.tableAdapterManager.meseciTableAdapter = null;
            this.tableAdapterManager.obracuniTableAdapter = null;
            this.tableAdapterManager.PDVTableAdapter = null;
            this.tableAdapterManager.podesavanjaNaNivouFirmeOsnovnoTableAdapter = null;
            this.tableAdapterManager.podesavanjaNaNivouFirmeTableAdapter = null;
            this.tableAdapterManager.podesavanjaNaNivouProgramaOsnovnoTableAdapter = null;
            this.tableAdapterManager.podesavanjaNaNivouProgramaTableAdapter = null;
            this.tableAdapterManager.podesavanjaProgramaTableAdapter = null;
            this.tableAdapterManager.PopisRobeStavkeTableAdapter = null;
            this.tableAdapterManager.PopisRobeZaglavljeTableAdapter = null;
            this.tableAdapterManager.PoslovniPartnerTableAdapter = null;
            this.tableAdapterManager.prijava_odjava_radnikaTableAdapter = null;
            this.tableAdapterManager.radniciTableAdapter = null;
            this.tableAdapterManager.RadniNaloziTableAdapter = null;
            this.tableAdapterManager.RobaTableAdapter = null;
            this.tableAdapterManager.sabloni_virmanaTableAdapter = null;
            this.tableAdapterManager.sati_radaTableAdapter = null;
            this.tableAdapterManager.sati_radne_organizacijeTableAdapter = null;
            this.tableAdapterManager.sifrarnikdokumentaTableAdapter = null;
            this.tableAdapterManager.StavkeRadnihNalogaTableAdapter = null;
            this.tableAdapterManager.tekuciracunTableAdapter = null;
            this.tableAdapterManager.tip_obracunaTableAdapter = null;
            this.tableAdapterManager.tipovi_troskaTableAdapter = null;
            this.tableAdapterManager.UpdateOrder = RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.TableAdapterManager.UpdateOrderOption.InsertUpdateDelete;
            this.tableAdapterManager.usaglasavanje_kepuTableAdapter = null;
            this.tableAdapterManager.Veza_cenovnika_i_robeTableAdapter = null;
            this.tableAdapterManager.vlasnik_programaTableAdapter = null;
            this.tableAdapterManager.zaglavljeTableAdapter = null;
            this.tableAdapterManager.zaokruzenjeTableAdapter = null;
            this.tableAdapterManager.zaradeTableAdapter = null;
            // 
            // konobar_stavke_porudzbeniceTableAdapter
            // 
            this.konobar_stavke_porudzbeniceTableAdapter.ClearBeforeFill = true;
            // 
            // cenovnikTableAdapter
            // 
            this.cenovnikTableAdapter.ClearBeforeFill = true;
            // 
            // stavkeKonobarPorudzbeniceZaStampuTableAdapter
            // 
            this.stavkeKonobarPorudzbeniceZaStampuTableAdapter.ClearBeforeFill = true;
            // 
            // konobarTableAdapter
            // 
            this.konobarTableAdapter.ClearBeforeFill = true;
            // 
            // Konobar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::RMPCSharpMySql.Properties.Resources.Konobar_pozadina;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(792, 613);
            this.Controls.Add(this.firma_label);
            this.Controls.Add(this.dobrodoslica_label);
            this.Controls.Add(this.odjava_linkLabel);
            this.Controls.Add(this.copyright_label);
            this.Controls.Add(this.toolStripContainer1);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(640, 500);
            this.Name = "Konobar";
            this.Text = "Porudzbenice";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Porudzbenice_Load);
            this.SizeChanged += new System.EventHandler(this.Porudzbenice_SizeChanged);
            this.Shown += new System.EventHandler(this.Porudzbenice_Shown);
            this.Activated += new System.EventHandler(this.Porudzbenice_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Porudzbenice_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Porudzbenice_FormClosing);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Konobar_MouseMove);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.LeftToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.RightToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.stavkeZaglavljeSplitContainer.Panel1.ResumeLayout(false);
            this.stavkeZaglavljeSplitContainer.Panel2.ResumeLayout(false);
            this.stavkeZaglavljeSplitContainer.ResumeLayout(false);
            this.zaglavlje_splitContainer.Panel1.ResumeLayout(false);
            this.zaglavlje_splitContainer.Panel2.ResumeLayout(false);
            this.zaglavlje_splitContainer.ResumeLayout(false);
            this.zaglavlje_po_stolovima_groupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) this.zaglavlje_po_stolovima_providan_grid).EndInit();
            ((System.ComponentModel.ISupportInitialize) this.konobar_bindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize) this.dataSetCRStampe).EndInit();
            ((System.ComponentModel.ISupportInitialize) this.zaglavlje_po_stolu_bindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize) this.dataSetCRStampe_po_stolu).EndInit();
            this.zaglavljePorudzbeniceGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) this.konobar_porudzbenicaDataGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize) this.konobar_porudzbenicaBindingSource).EndInit();
            this.stavkeSplitContainer.Panel1.ResumeLayout(false);
            this.stavkeSplitContainer.Panel2.ResumeLayout(false);
            this.stavkeSplitContainer.ResumeLayout(false);
            this.unosGroupBox.ResumeLayout(false);
            this.unosGroupBox.PerformLayout();
            this.stavke_zbirno_pojedinacno_splitContainer.Panel1.ResumeLayout(false);
            this.stavke_zbirno_pojedinacno_splitContainer.Panel2.ResumeLayout(false);
            this.stavke_zbirno_pojedinacno_splitContainer.ResumeLayout(false);
            this.stavke_zbirno_groupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) this.stavke_za_stampu_zbirno_providan_grid).EndInit();
            ((System.ComponentModel.ISupportInitialize) this.stavke_po_stolu_bindingSource).EndInit();
            this.stavkePorudzbeniceGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) this.stavkeKonobarPorudzbeniceZaStampuDataGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize) this.stavkeKonobarPorudzbeniceZaStampuBindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize) this.konobar_stavke_porudzbeniceDataGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize) this.cenovnikBindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize) this.konobar_stavke_porudzbeniceBindingSource).EndInit();
            this.levo_toolStrip.ResumeLayout(false);
            this.levo_toolStrip.PerformLayout();
            this.toolStripDesno.ResumeLayout(false);
            this.toolStripDesno.PerformLayout();
            this.gore_toolStrip.ResumeLayout(false);
            this.gore_toolStrip.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
