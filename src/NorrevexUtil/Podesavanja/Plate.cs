/*
 * A settings panel that loads, edits and saves payroll settings: a firm-wide seniority bonus
 * percentage, a per-user checkbox for the individual tax return report, and the rows of the
 * tip_obracuna table shown in a grid. UcitajPodesavanja must run first: it reads the user's
 * rights, fills the controls and the grid, and only then lets grid edits count as changes. Any
 * change to a control or grid cell goes through PromenaVrednosti, which enables the Snimi and
 * Primeni buttons; that enabled state is the only unsaved-changes flag. SnimiPodesavanja writes
 * the grid through the TableAdapterManager and the two values through Program.podaciNovo.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using RMPCSharpMySql.NorrevexUtil.Stampe;

namespace RMPCSharpMySql.NorrevexUtil.Podesavanja
{
    class Plate : PodesavanjaOsnovnaKontrola
    {
        /// <summary>
        /// The form that hosts this panel; Snimi and Odustani close it after they finish.
        /// </summary>
        System.Windows.Forms.Form GlavnaFormaPodesavanja = null;
        #region Promenljive i svojstva
        /// <summary>
        /// The setter clamps values to the control's range, because NumericUpDown.Value throws when
        /// assigned a value outside Minimum..Maximum. For example, with the designer Maximum of 1,
        /// assigning 1.5 stores 1.
        /// </summary>
        private decimal _procenat_dodatka_za_staz
        {
            get { return System.Convert.ToDecimal(procenat_dodatka_za_staz_numericUpDown.Value); }
            set
            {
                if (value > procenat_dodatka_za_staz_numericUpDown.Maximum)
                {
                    procenat_dodatka_za_staz_numericUpDown.Value = procenat_dodatka_za_staz_numericUpDown.Maximum;
                    return;
                }
                if (value < procenat_dodatka_za_staz_numericUpDown.Minimum)
                {
                    procenat_dodatka_za_staz_numericUpDown.Value = procenat_dodatka_za_staz_numericUpDown.Minimum;
                    return;
                }
                procenat_dodatka_za_staz_numericUpDown.Value = value;
            }
        }
        
        /// <summary>
        /// There is no separate unsaved-changes field: this property reads and writes the enabled
        /// state of the Snimi and Primeni buttons together.
        /// </summary>
        public bool TrebaSnimitiPodesavanja
        {
            get { return buttonSnimi.Enabled; }
            set
            {
                buttonSnimi.Enabled =
                    buttonPrimeni.Enabled = value;
            }
        }
        /// <summary>
        /// Stays at 99 until UcitajPodesavanja reads the real rights; only a value of 1 makes the
        /// grid editable.
        /// </summary>
        int Prava = 99;
        #endregion
        public Plate(System.Windows.Forms.Form parent)
        {
            InitializeComponent();
            GlavnaFormaPodesavanja = parent;
        }
        #region funkcije za podešavanje
        /// <summary>
        /// Assigning the control values raises their change events, which PromenaVrednosti ignores
        /// because UcitajPodesavanja is on the stack. The grid fill is covered by ignorisi_izmenu
        /// instead, which is cleared only after Fill so the rows it loads do not count as changes.
        /// </summary>
        public override void UcitajPodesavanja()
        {
            Privilegije p = new Privilegije(RMPCSharpMySql.Program.ConnectionString, RMPCSharpMySql.Program.Korisnik);
            Prava = p.IscitajPrava();
            _procenat_dodatka_za_staz = System.Convert.ToDecimal(RMPCSharpMySql.Program.podaciNovo.CitajZaSveKorisnikeNaNivouFirme(RMPCSharpMySql.Plate.Obracuni.Podesavanja_procenat_dodatka_za_staz, 0.40M));
            obavestenje_ppp_prosle_godine_checkBox.Checked = System.Convert.ToBoolean(RMPCSharpMySql.Program.podaciNovo.CitajZaTrenutnogKorisnikaNaNivouPrograma(RMPCSharpMySql.Izvestaji.Plate.Godisnji_izvestaji.Pojedinacna_poreska_prijava.Podesavanja_obavestenje_prosle_godine, false));
            tip_obracunaDataGridView.EditMode = Prava.Equals(1) ? DataGridViewEditMode.EditOnKeystrokeOrF2 : DataGridViewEditMode.EditProgrammatically;
            tip_obracunaTableAdapter.Fill(dataSetCRStampe.tip_obracuna);
            ignorisi_izmenu = false;
        }
        /// <summary>
        /// The panel is disabled during the save so no edits arrive mid-write. Validate and EndEdit
        /// push a cell still being edited into the dataset; without them UpdateAll would skip that
        /// edit.
        /// </summary>
        public override void SnimiPodesavanja()
        {
            this.Cursor = Cursors.WaitCursor;
            this.Enabled = false;
            this.Refresh();
            this.Validate();
            tip_obracunaBindingSource.EndEdit();
            tableAdapterManager.UpdateAll(dataSetCRStampe);
            RMPCSharpMySql.Program.podaciNovo.UbaciZaSveKorisnikeNaNivouFirme(RMPCSharpMySql.Plate.Obracuni.Podesavanja_procenat_dodatka_za_staz, (object)_procenat_dodatka_za_staz);
            RMPCSharpMySql.Program.podaciNovo.UbaciZaTrenutnogKorisnikaNaNivouPrograma(RMPCSharpMySql.Izvestaji.Plate.Godisnji_izvestaji.Pojedinacna_poreska_prijava.Podesavanja_obavestenje_prosle_godine, obavestenje_ppp_prosle_godine_checkBox.Checked);
            TrebaSnimitiPodesavanja = false;
            this.Enabled = true;
            this.Cursor = Cursors.Default;
        }
        private void buttonSnimi_Click(object sender, EventArgs e)
        {
            SnimiPodesavanja();
            GlavnaFormaPodesavanja.Close();
        }
        /// <summary>
        /// When there are unsaved changes, the confirmation dialog decides the outcome: Retry keeps
        /// the panel open, OK saves first, and any other result discards the changes before
        /// closing.
        /// </summary>
        private void buttonOdustani_Click(object sender, EventArgs e)
        {
            if (buttonPrimeni.Enabled)
            {
                PotvrdaSnimanjaPodataka Pitaj = new PotvrdaSnimanjaPodataka();
                DialogResult DR = Pitaj.ShowDialog();
                if (DR.Equals(DialogResult.Retry)) { return; }
                else if (DR.Equals(DialogResult.OK)) { SnimiPodesavanja(); }
            }
            TrebaSnimitiPodesavanja = false;
            GlavnaFormaPodesavanja.Close();
        }
        /// <summary>
        /// Saves without closing the host form.
        /// </summary>
        private void buttonPrimeni_Click(object sender, EventArgs e)
        {
            SnimiPodesavanja();
            ((Button)sender).Enabled = false;
        }
        /// <summary>
        /// Walks every frame of the current call stack, so a change raised anywhere inside
        /// UcitajPodesavanja is not treated as a user edit.
        /// </summary>
        private void PromenaVrednosti(object sender, EventArgs e)
        {
            //da li je poziv funkcije iz funkcije? proveri sve
            foreach (StackFrame frejm in new System.Diagnostics.StackTrace().GetFrames())
            {
                if (frejm.GetMethod().Name.Equals("UcitajPodesavanja"))
                {
                    return;
                }
            }
            TrebaSnimitiPodesavanja = true;
        }
        /// <summary>
        /// Starts true so grid cell changes before the first load are ignored.
        /// </summary>
        private bool ignorisi_izmenu = true;
        #endregion

        /// <summary>
        /// The designer set up the buttons disabled, so no changes are pending when the panel
        /// opens.
        /// </summary>
        private void FinansijskoPoreskaEvidencija_Load(object sender, EventArgs e)
        {
            TrebaSnimitiPodesavanja = false;
            if (parametri == null || parametri.GetLength(0) == 0)
            {
                return;
            }
        }

        /// <summary>
        /// Grid edits are forwarded only after UcitajPodesavanja has filled the grid.
        /// </summary>
        private void tip_obracunaDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (ignorisi_izmenu) { return; }
            PromenaVrednosti(sender, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// The tableAdapterManager is given only the tip_obracuna adapter and every other adapter
        /// is set to null, so UpdateAll writes only that table.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.buttonPrimeni = new System.Windows.Forms.Button();
            this.buttonOdustani = new System.Windows.Forms.Button();
            this.buttonSnimi = new System.Windows.Forms.Button();
            this.plate_groupBox = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tip_obracunaDataGridView = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Redosled = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.eOVP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.eOL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.eB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tip_obracunaBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetCRStampe = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampe();
            this.procenat_dodatka_za_staz_label = new System.Windows.Forms.Label();
            this.obavestenje_ppp_prosle_godine_checkBox = new System.Windows.Forms.CheckBox();
            this.procenat_dodatka_za_staz_numericUpDown = new System.Windows.Forms.NumericUpDown();
            this.znak_procenta_label = new System.Windows.Forms.Label();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tip_obracunaTableAdapter = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.tip_obracunaTableAdapter();
            this.tableAdapterManager = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.TableAdapterManager();
            this.plate_groupBox.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tip_obracunaDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tip_obracunaBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetCRStampe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.procenat_dodatka_za_staz_numericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonPrimeni
            // 
            this.buttonPrimeni.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPrimeni.Enabled = false;
            this.buttonPrimeni.Location = new System.Drawing.Point(313, 274);
            this.buttonPrimeni.Name = "buttonPrimeni";
            this.buttonPrimeni.Size = new System.Drawing.Size(75, 23);
            this.buttonPrimeni.TabIndex = 35;
            this.buttonPrimeni.Text = "&Primeni";
            this.buttonPrimeni.UseVisualStyleBackColor = true;
            this.buttonPrimeni.Click += new System.EventHandler(this.buttonPrimeni_Click);
            // 
            // buttonOdustani
            // 
            this.buttonOdustani.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOdustani.Location = new System.Drawing.Point(233, 274);
            this.buttonOdustani.Name = "buttonOdustani";
            this.buttonOdustani.Size = new System.Drawing.Size(75, 23);
            this.buttonOdustani.TabIndex = 34;
            this.buttonOdustani.Text = "&Odustani";
            this.buttonOdustani.UseVisualStyleBackColor = true;
            this.buttonOdustani.Click += new System.EventHandler(this.buttonOdustani_Click);
            // 
            // buttonSnimi
            // 
            this.buttonSnimi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSnimi.Enabled = false;
            this.buttonSnimi.Location = new System.Drawing.Point(152, 274);
            this.buttonSnimi.Name = "buttonSnimi";
            this.buttonSnimi.Size = new System.Drawing.Size(75, 23);
            this.buttonSnimi.TabIndex = 33;
            this.buttonSnimi.Text = "&Snimi";
            this.buttonSnimi.UseVisualStyleBackColor = true;
            this.buttonSnimi.Click += new System.EventHandler(this.buttonSnimi_Click);
            // 
            // plate_groupBox
            // 
            this.plate_groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.plate_groupBox.Controls.Add(this.panel1);
            this.plate_groupBox.Location = new System.Drawing.Point(3, 3);
            this.plate_groupBox.Name = "plate_groupBox";
            this.plate_groupBox.Size = new System.Drawing.Size(384, 265);
            this.plate_groupBox.TabIndex = 36;
            this.plate_groupBox.TabStop = false;
            this.plate_groupBox.Text = "Plate";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.procenat_dodatka_za_staz_label);
            this.panel1.Controls.Add(this.obavestenje_ppp_prosle_godine_checkBox);
            this.panel1.Controls.Add(this.procenat_dodatka_za_staz_numericUpDown);
            this.panel1.Controls.Add(this.znak_procenta_label);
            this.panel1.Location = new System.Drawing.Point(6, 19);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(372, 240);
            this.panel1.TabIndex = 4;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.tip_obracunaDataGridView);
            this.groupBox1.Location = new System.Drawing.Point(3, 70);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(366, 170);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tipovi obračuna";
            // 
            // tip_obracunaDataGridView
            // 
            this.tip_obracunaDataGridView.AllowUserToAddRows = false;
            this.tip_obracunaDataGridView.AllowUserToDeleteRows = false;
            this.tip_obracunaDataGridView.AllowUserToOrderColumns = true;
            this.tip_obracunaDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tip_obracunaDataGridView.AutoGenerateColumns = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tip_obracunaDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.tip_obracunaDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tip_obracunaDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.Redosled,
            this.dataGridViewTextBoxColumn2,
            this.eOVP,
            this.eOL,
            this.eB});
            this.tip_obracunaDataGridView.DataSource = this.tip_obracunaBindingSource;
            this.tip_obracunaDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.tip_obracunaDataGridView.Location = new System.Drawing.Point(3, 19);
            this.tip_obracunaDataGridView.Name = "tip_obracunaDataGridView";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tip_obracunaDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.tip_obracunaDataGridView.RowHeadersVisible = false;
            this.tip_obracunaDataGridView.Size = new System.Drawing.Size(357, 145);
            this.tip_obracunaDataGridView.TabIndex = 4;
            this.tip_obracunaDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.tip_obracunaDataGridView_CellValueChanged);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "idTip_obracuna";
            this.dataGridViewTextBoxColumn1.HeaderText = "idTip_obracuna";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Visible = false;
            // 
            // Redosled
            // 
            this.Redosled.DataPropertyName = "Redosled";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "###0";
            this.Redosled.DefaultCellStyle = dataGridViewCellStyle3;
            this.Redosled.HeaderText = "Redosled";
            this.Redosled.MaxInputLength = 4;
            this.Redosled.Name = "Redosled";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Tip obracuna";
            this.dataGridViewTextBoxColumn2.HeaderText = "Tip obračuna";
            this.dataGridViewTextBoxColumn2.MaxInputLength = 255;
            this.dataGridViewTextBoxColumn2.MinimumWidth = 50;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // eOVP
            // 
            this.eOVP.DataPropertyName = "eOVP";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Format = "000";
            this.eOVP.DefaultCellStyle = dataGridViewCellStyle4;
            this.eOVP.HeaderText = "OVP";
            this.eOVP.MaxInputLength = 3;
            this.eOVP.Name = "eOVP";
            // 
            // eOL
            // 
            this.eOL.DataPropertyName = "eOL";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.Format = "00";
            this.eOL.DefaultCellStyle = dataGridViewCellStyle5;
            this.eOL.HeaderText = "OL";
            this.eOL.MaxInputLength = 2;
            this.eOL.Name = "eOL";
            // 
            // eB
            // 
            this.eB.DataPropertyName = "eB";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Format = "0";
            this.eB.DefaultCellStyle = dataGridViewCellStyle6;
            this.eB.HeaderText = "B";
            this.eB.MaxInputLength = 1;
            this.eB.Name = "eB";
            // 
            // tip_obracunaBindingSource
            // 
            this.tip_obracunaBindingSource.DataMember = "tip_obracuna";
            this.tip_obracunaBindingSource.DataSource = this.dataSetCRStampe;
            // 
            // dataSetCRStampe
            // 
            this.dataSetCRStampe.DataSetName = "DataSetCRStampe";
            this.dataSetCRStampe.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // procenat_dodatka_za_staz_label
            // 
            this.procenat_dodatka_za_staz_label.AutoSize = true;
            this.procenat_dodatka_za_staz_label.Location = new System.Drawing.Point(3, 0);
            this.procenat_dodatka_za_staz_label.Name = "procenat_dodatka_za_staz_label";
            this.procenat_dodatka_za_staz_label.Size = new System.Drawing.Size(205, 13);
            this.procenat_dodatka_za_staz_label.TabIndex = 0;
            this.procenat_dodatka_za_staz_label.Text = "Procenat dodatka za staž po godini staža:";
            // 
            // obavestenje_ppp_prosle_godine_checkBox
            // 
            this.obavestenje_ppp_prosle_godine_checkBox.Location = new System.Drawing.Point(6, 24);
            this.obavestenje_ppp_prosle_godine_checkBox.Name = "obavestenje_ppp_prosle_godine_checkBox";
            this.obavestenje_ppp_prosle_godine_checkBox.Size = new System.Drawing.Size(320, 40);
            this.obavestenje_ppp_prosle_godine_checkBox.TabIndex = 3;
            this.obavestenje_ppp_prosle_godine_checkBox.Text = "Ne prikazuj obaveštenje u vezi firme prošle godine u godišnjem izveštaju Pojedinačna poreska prijava";
            this.obavestenje_ppp_prosle_godine_checkBox.UseVisualStyleBackColor = true;
            this.obavestenje_ppp_prosle_godine_checkBox.CheckedChanged += new System.EventHandler(this.PromenaVrednosti);
            // 
            // procenat_dodatka_za_staz_numericUpDown
            // 
            this.procenat_dodatka_za_staz_numericUpDown.DecimalPlaces = 2;
            this.procenat_dodatka_za_staz_numericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.procenat_dodatka_za_staz_numericUpDown.Location = new System.Drawing.Point(214, -2);
            this.procenat_dodatka_za_staz_numericUpDown.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.procenat_dodatka_za_staz_numericUpDown.Name = "procenat_dodatka_za_staz_numericUpDown";
            this.procenat_dodatka_za_staz_numericUpDown.Size = new System.Drawing.Size(85, 20);
            this.procenat_dodatka_za_staz_numericUpDown.TabIndex = 1;
            this.procenat_dodatka_za_staz_numericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.procenat_dodatka_za_staz_numericUpDown.Value = new decimal(new int[] {
            4,
            0,
            0,
            65536});
            this.procenat_dodatka_za_staz_numericUpDown.ValueChanged += new System.EventHandler(this.PromenaVrednosti);
            // 
            // znak_procenta_label
            // 
            this.znak_procenta_label.AutoSize = true;
            this.znak_procenta_label.Location = new System.Drawing.Point(305, 0);
            this.znak_procenta_label.Name = "znak_procenta_label";
            this.znak_procenta_label.Size = new System.Drawing.Size(21, 13);
            this.znak_procenta_label.TabIndex = 2;
            this.znak_procenta_label.Text = "(%)";
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "Konto";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn4.HeaderText = "Opis";
            this.dataGridViewTextBoxColumn4.MinimumWidth = 100;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // tip_obracunaTableAdapter
            // 
            this.tip_obracunaTableAdapter.ClearBeforeFill = true;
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
            this.tableAdapterManager.Konobar_porudzbenicaTableAdapter = null;
            this.tableAdapterManager.Konobar_stavke_porudzbeniceTableAdapter = null;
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
            this.tableAdapterManager.tip_obracunaTableAdapter = this.tip_obracunaTableAdapter;
            this.tableAdapterManager.tipovi_troskaTableAdapter = null;
            this.tableAdapterManager.UpdateOrder = RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.TableAdapterManager.UpdateOrderOption.InsertUpdateDelete;
            this.tableAdapterManager.usaglasavanje_kepuTableAdapter = null;
            this.tableAdapterManager.Veza_cenovnika_i_robeTableAdapter = null;
            this.tableAdapterManager.vlasnik_programaTableAdapter = null;
            this.tableAdapterManager.zaglavljeTableAdapter = null;
            this.tableAdapterManager.zaokruzenjeTableAdapter = null;
            this.tableAdapterManager.zaradeTableAdapter = null;
            // 
            // Plate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.plate_groupBox);
            this.Controls.Add(this.buttonPrimeni);
            this.Controls.Add(this.buttonOdustani);
            this.Controls.Add(this.buttonSnimi);
            this.MinimumSize = new System.Drawing.Size(390, 150);
            this.Name = "Plate";
            this.Size = new System.Drawing.Size(390, 300);
            this.Load += new System.EventHandler(this.FinansijskoPoreskaEvidencija_Load);
            this.plate_groupBox.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tip_obracunaDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tip_obracunaBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetCRStampe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.procenat_dodatka_za_staz_numericUpDown)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonPrimeni;
        private System.Windows.Forms.Button buttonOdustani;
        private System.Windows.Forms.Button buttonSnimi;
        private System.Windows.Forms.GroupBox plate_groupBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.Label procenat_dodatka_za_staz_label;
        private System.Windows.Forms.NumericUpDown procenat_dodatka_za_staz_numericUpDown;
        private System.Windows.Forms.Label znak_procenta_label;
        private System.Windows.Forms.CheckBox obavestenje_ppp_prosle_godine_checkBox;
        private System.Windows.Forms.Panel panel1;
        private RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampe dataSetCRStampe;
        private System.Windows.Forms.BindingSource tip_obracunaBindingSource;
        private RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.tip_obracunaTableAdapter tip_obracunaTableAdapter;
        private RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.TableAdapterManager tableAdapterManager;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView tip_obracunaDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Redosled;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn eOVP;
        private System.Windows.Forms.DataGridViewTextBoxColumn eOL;
        private System.Windows.Forms.DataGridViewTextBoxColumn eB;
    }
}
