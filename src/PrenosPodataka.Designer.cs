namespace RMPCSharpMySql
{
    partial class PrenosPodataka
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrenosPodataka));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.checkBoxPocetnoStanjeRobe = new System.Windows.Forms.CheckBox();
            this.comboBoxIzBaze = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBoxSaServera = new System.Windows.Forms.ComboBox();
            this.comboBoxObjekat = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.plate_panel = new System.Windows.Forms.Panel();
            this.plate_groupBox = new System.Windows.Forms.GroupBox();
            this.plate_radnici_opcije_panel = new System.Windows.Forms.Panel();
            this.plate_radnici_opcije_po_JMBG_panel = new System.Windows.Forms.Panel();
            this.plate_radnici_opcije_label = new System.Windows.Forms.Label();
            this.plate_radnici_po_JMBG_ignorisi_radioButton = new System.Windows.Forms.RadioButton();
            this.plate_radnici_po_JMBG_azuriraj_radioButton = new System.Windows.Forms.RadioButton();
            this.plate_radnici_opcije_po_podacima_panel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.plate_radnici_po_podacima_ignorisi_radioButton = new System.Windows.Forms.RadioButton();
            this.plate_radnici_po_podacima_azuriraj_radioButton = new System.Windows.Forms.RadioButton();
            this.plate_meseci_opcije_panel = new System.Windows.Forms.Panel();
            this.plate_meseci_prenos_mesec_po_mesec_radioButton = new System.Windows.Forms.RadioButton();
            this.plate_meseci_prenos_decembar_za_svaki_mesec_radioButton = new System.Windows.Forms.RadioButton();
            this.plate_meseci_checkBox = new System.Windows.Forms.CheckBox();
            this.plate_radnici_checkBox = new System.Windows.Forms.CheckBox();
            this.robno_materijalno_panel = new System.Windows.Forms.Panel();
            this.zajednicko_robno_materijalno_finansijsko_groupBox = new System.Windows.Forms.GroupBox();
            this.poslovni_partneri_slova_panel = new System.Windows.Forms.Panel();
            this.poslovni_partneri_ignorisi_slova_radioButton = new System.Windows.Forms.RadioButton();
            this.poslovni_partneri_razlikuj_slova_radioButton = new System.Windows.Forms.RadioButton();
            this.obracunske_jedinice_slova_panel = new System.Windows.Forms.Panel();
            this.obracunske_jedinice_ignorisi_slova_radioButton = new System.Windows.Forms.RadioButton();
            this.obracunske_jedinice_razlikuj_slova_radioButton = new System.Windows.Forms.RadioButton();
            this.checkBoxObracunskeJedinice = new System.Windows.Forms.CheckBox();
            this.checkBoxPoslovniPartneri = new System.Windows.Forms.CheckBox();
            this.robno_materijalno_groupBox = new System.Windows.Forms.GroupBox();
            this.dati_avansiCheckBox = new System.Windows.Forms.CheckBox();
            this.primljeni_avansiCheckBox = new System.Windows.Forms.CheckBox();
            this.roba_slova_panel = new System.Windows.Forms.Panel();
            this.roba_ignorisi_slova_radioButton = new System.Windows.Forms.RadioButton();
            this.roba_razlikuj_slova_radioButton = new System.Windows.Forms.RadioButton();
            this.checkBoxSifrarnikRobe = new System.Windows.Forms.CheckBox();
            this.cbSaKolicinom0 = new System.Windows.Forms.CheckBox();
            this.checkBoxPromet = new System.Windows.Forms.CheckBox();
            this.finansijsko_groupBox = new System.Windows.Forms.GroupBox();
            this.dokumenti_slova_panel = new System.Windows.Forms.Panel();
            this.dokumenti_ignorisi_slova_radioButton = new System.Windows.Forms.RadioButton();
            this.dokumenti_razlikuj_slova_radioButton = new System.Windows.Forms.RadioButton();
            this.kontni_plan_slova_panel = new System.Windows.Forms.Panel();
            this.kontni_plan_ignorisi_slova_radioButton = new System.Windows.Forms.RadioButton();
            this.kontni_plan_razlikuj_slova_radioButton = new System.Windows.Forms.RadioButton();
            this.operacije_poreske_evidencije_checkBox = new System.Windows.Forms.CheckBox();
            this.fkir_fkpr_panel = new System.Windows.Forms.Panel();
            this.fkir_checkBox = new System.Windows.Forms.CheckBox();
            this.fkpr_checkBox = new System.Windows.Forms.CheckBox();
            this.checkBoxKontniPlan = new System.Windows.Forms.CheckBox();
            this.checkBoxSifrarnikDokumenata = new System.Windows.Forms.CheckBox();
            this.checkBoxPocetnoStanjeAnalitike = new System.Windows.Forms.CheckBox();
            this.checkBoxPocetnoStanjePoslovnihPartnera = new System.Windows.Forms.CheckBox();
            this.buttonNe = new System.Windows.Forms.Button();
            this.buttonDa = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.plate_panel.SuspendLayout();
            this.plate_groupBox.SuspendLayout();
            this.plate_radnici_opcije_panel.SuspendLayout();
            this.plate_radnici_opcije_po_JMBG_panel.SuspendLayout();
            this.plate_radnici_opcije_po_podacima_panel.SuspendLayout();
            this.plate_meseci_opcije_panel.SuspendLayout();
            this.robno_materijalno_panel.SuspendLayout();
            this.zajednicko_robno_materijalno_finansijsko_groupBox.SuspendLayout();
            this.poslovni_partneri_slova_panel.SuspendLayout();
            this.obracunske_jedinice_slova_panel.SuspendLayout();
            this.robno_materijalno_groupBox.SuspendLayout();
            this.roba_slova_panel.SuspendLayout();
            this.finansijsko_groupBox.SuspendLayout();
            this.dokumenti_slova_panel.SuspendLayout();
            this.kontni_plan_slova_panel.SuspendLayout();
            this.fkir_fkpr_panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(12, 581);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(709, 23);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 21;
            this.progressBar1.Visible = false;
            // 
            // checkBoxPocetnoStanjeRobe
            // 
            this.checkBoxPocetnoStanjeRobe.AutoSize = true;
            this.checkBoxPocetnoStanjeRobe.Enabled = false;
            this.checkBoxPocetnoStanjeRobe.Location = new System.Drawing.Point(23, 65);
            this.checkBoxPocetnoStanjeRobe.Name = "checkBoxPocetnoStanjeRobe";
            this.checkBoxPocetnoStanjeRobe.Size = new System.Drawing.Size(96, 17);
            this.checkBoxPocetnoStanjeRobe.TabIndex = 5;
            this.checkBoxPocetnoStanjeRobe.Text = "poč&etno stanje";
            this.checkBoxPocetnoStanjeRobe.UseVisualStyleBackColor = true;
            this.checkBoxPocetnoStanjeRobe.CheckedChanged += new System.EventHandler(this.checkBoxPocetnoStanjeRobe_CheckedChanged);
            // 
            // comboBoxIzBaze
            // 
            this.comboBoxIzBaze.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxIzBaze.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxIzBaze.FormattingEnabled = true;
            this.comboBoxIzBaze.Location = new System.Drawing.Point(6, 46);
            this.comboBoxIzBaze.Name = "comboBoxIzBaze";
            this.comboBoxIzBaze.Size = new System.Drawing.Size(697, 21);
            this.comboBoxIzBaze.TabIndex = 0;
            this.comboBoxIzBaze.SelectedIndexChanged += new System.EventHandler(this.comboBoxIzBaze_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.comboBoxSaServera);
            this.groupBox1.Controls.Add(this.comboBoxObjekat);
            this.groupBox1.Controls.Add(this.comboBoxIzBaze);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(709, 105);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Izvorni server, firma (baza) i magacin";
            // 
            // comboBoxSaServera
            // 
            this.comboBoxSaServera.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSaServera.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSaServera.FormattingEnabled = true;
            this.comboBoxSaServera.Location = new System.Drawing.Point(6, 19);
            this.comboBoxSaServera.Name = "comboBoxSaServera";
            this.comboBoxSaServera.Size = new System.Drawing.Size(697, 21);
            this.comboBoxSaServera.TabIndex = 2;
            this.comboBoxSaServera.SelectedIndexChanged += new System.EventHandler(this.comboBoxSaServera_SelectedIndexChanged);
            // 
            // comboBoxObjekat
            // 
            this.comboBoxObjekat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxObjekat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxObjekat.FormattingEnabled = true;
            this.comboBoxObjekat.Location = new System.Drawing.Point(6, 73);
            this.comboBoxObjekat.Name = "comboBoxObjekat";
            this.comboBoxObjekat.Size = new System.Drawing.Size(697, 21);
            this.comboBoxObjekat.TabIndex = 1;
            this.comboBoxObjekat.SelectedIndexChanged += new System.EventHandler(this.comboBoxObjekat_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.plate_panel);
            this.groupBox2.Controls.Add(this.robno_materijalno_panel);
            this.groupBox2.Location = new System.Drawing.Point(12, 123);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(709, 452);
            this.groupBox2.TabIndex = 18;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Za prenos";
            // 
            // plate_panel
            // 
            this.plate_panel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.plate_panel.Controls.Add(this.plate_groupBox);
            this.plate_panel.Enabled = false;
            this.plate_panel.Location = new System.Drawing.Point(670, 19);
            this.plate_panel.Name = "plate_panel";
            this.plate_panel.Size = new System.Drawing.Size(697, 292);
            this.plate_panel.TabIndex = 19;
            this.plate_panel.Visible = false;
            // 
            // plate_groupBox
            // 
            this.plate_groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.plate_groupBox.Controls.Add(this.plate_radnici_opcije_panel);
            this.plate_groupBox.Controls.Add(this.plate_meseci_opcije_panel);
            this.plate_groupBox.Controls.Add(this.plate_meseci_checkBox);
            this.plate_groupBox.Controls.Add(this.plate_radnici_checkBox);
            this.plate_groupBox.Location = new System.Drawing.Point(0, 0);
            this.plate_groupBox.Name = "plate_groupBox";
            this.plate_groupBox.Size = new System.Drawing.Size(697, 287);
            this.plate_groupBox.TabIndex = 17;
            this.plate_groupBox.TabStop = false;
            this.plate_groupBox.Text = "Plate";
            // 
            // plate_radnici_opcije_panel
            // 
            this.plate_radnici_opcije_panel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.plate_radnici_opcije_panel.Controls.Add(this.plate_radnici_opcije_po_JMBG_panel);
            this.plate_radnici_opcije_panel.Controls.Add(this.plate_radnici_opcije_po_podacima_panel);
            this.plate_radnici_opcije_panel.Enabled = false;
            this.plate_radnici_opcije_panel.Location = new System.Drawing.Point(3, 42);
            this.plate_radnici_opcije_panel.Name = "plate_radnici_opcije_panel";
            this.plate_radnici_opcije_panel.Size = new System.Drawing.Size(691, 163);
            this.plate_radnici_opcije_panel.TabIndex = 17;
            // 
            // plate_radnici_opcije_po_JMBG_panel
            // 
            this.plate_radnici_opcije_po_JMBG_panel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.plate_radnici_opcije_po_JMBG_panel.Controls.Add(this.plate_radnici_opcije_label);
            this.plate_radnici_opcije_po_JMBG_panel.Controls.Add(this.plate_radnici_po_JMBG_ignorisi_radioButton);
            this.plate_radnici_opcije_po_JMBG_panel.Controls.Add(this.plate_radnici_po_JMBG_azuriraj_radioButton);
            this.plate_radnici_opcije_po_JMBG_panel.Location = new System.Drawing.Point(0, 0);
            this.plate_radnici_opcije_po_JMBG_panel.Name = "plate_radnici_opcije_po_JMBG_panel";
            this.plate_radnici_opcije_po_JMBG_panel.Size = new System.Drawing.Size(688, 69);
            this.plate_radnici_opcije_po_JMBG_panel.TabIndex = 15;
            // 
            // plate_radnici_opcije_label
            // 
            this.plate_radnici_opcije_label.Location = new System.Drawing.Point(1, 1);
            this.plate_radnici_opcije_label.Name = "plate_radnici_opcije_label";
            this.plate_radnici_opcije_label.Size = new System.Drawing.Size(471, 17);
            this.plate_radnici_opcije_label.TabIndex = 2;
            this.plate_radnici_opcije_label.Text = "Ukoliko nađe radnika u ciljnom šifarniku po JMBG-u iz izvornog šifarnika, onda";
            // 
            // plate_radnici_po_JMBG_ignorisi_radioButton
            // 
            this.plate_radnici_po_JMBG_ignorisi_radioButton.Checked = true;
            this.plate_radnici_po_JMBG_ignorisi_radioButton.Location = new System.Drawing.Point(17, 21);
            this.plate_radnici_po_JMBG_ignorisi_radioButton.Name = "plate_radnici_po_JMBG_ignorisi_radioButton";
            this.plate_radnici_po_JMBG_ignorisi_radioButton.Size = new System.Drawing.Size(222, 18);
            this.plate_radnici_po_JMBG_ignorisi_radioButton.TabIndex = 0;
            this.plate_radnici_po_JMBG_ignorisi_radioButton.TabStop = true;
            this.plate_radnici_po_JMBG_ignorisi_radioButton.Text = "preskoči (ignoriši) radnika";
            this.plate_radnici_po_JMBG_ignorisi_radioButton.UseVisualStyleBackColor = true;
            // 
            // plate_radnici_po_JMBG_azuriraj_radioButton
            // 
            this.plate_radnici_po_JMBG_azuriraj_radioButton.Location = new System.Drawing.Point(17, 45);
            this.plate_radnici_po_JMBG_azuriraj_radioButton.Name = "plate_radnici_po_JMBG_azuriraj_radioButton";
            this.plate_radnici_po_JMBG_azuriraj_radioButton.Size = new System.Drawing.Size(325, 18);
            this.plate_radnici_po_JMBG_azuriraj_radioButton.TabIndex = 1;
            this.plate_radnici_po_JMBG_azuriraj_radioButton.Text = "ažuriraj ciljni šifarnik sa podacima iz izvornog šifarnika";
            this.plate_radnici_po_JMBG_azuriraj_radioButton.UseVisualStyleBackColor = true;
            // 
            // plate_radnici_opcije_po_podacima_panel
            // 
            this.plate_radnici_opcije_po_podacima_panel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.plate_radnici_opcije_po_podacima_panel.Controls.Add(this.label1);
            this.plate_radnici_opcije_po_podacima_panel.Controls.Add(this.plate_radnici_po_podacima_ignorisi_radioButton);
            this.plate_radnici_opcije_po_podacima_panel.Controls.Add(this.plate_radnici_po_podacima_azuriraj_radioButton);
            this.plate_radnici_opcije_po_podacima_panel.Location = new System.Drawing.Point(0, 75);
            this.plate_radnici_opcije_po_podacima_panel.Name = "plate_radnici_opcije_po_podacima_panel";
            this.plate_radnici_opcije_po_podacima_panel.Size = new System.Drawing.Size(688, 85);
            this.plate_radnici_opcije_po_podacima_panel.TabIndex = 16;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(1, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(471, 31);
            this.label1.TabIndex = 2;
            this.label1.Text = "Ukoliko je JMBG prazan u izvornom šifarniku ili ne nađe po njemu, ali nađe radnika" +
                " po podacima (Prezime, Ime, Adresa, Sedište i Opština), onda";
            // 
            // plate_radnici_po_podacima_ignorisi_radioButton
            // 
            this.plate_radnici_po_podacima_ignorisi_radioButton.Checked = true;
            this.plate_radnici_po_podacima_ignorisi_radioButton.Location = new System.Drawing.Point(17, 35);
            this.plate_radnici_po_podacima_ignorisi_radioButton.Name = "plate_radnici_po_podacima_ignorisi_radioButton";
            this.plate_radnici_po_podacima_ignorisi_radioButton.Size = new System.Drawing.Size(222, 18);
            this.plate_radnici_po_podacima_ignorisi_radioButton.TabIndex = 0;
            this.plate_radnici_po_podacima_ignorisi_radioButton.TabStop = true;
            this.plate_radnici_po_podacima_ignorisi_radioButton.Text = "preskoči (ignoriši) radnika";
            this.plate_radnici_po_podacima_ignorisi_radioButton.UseVisualStyleBackColor = true;
            // 
            // plate_radnici_po_podacima_azuriraj_radioButton
            // 
            this.plate_radnici_po_podacima_azuriraj_radioButton.Location = new System.Drawing.Point(17, 59);
            this.plate_radnici_po_podacima_azuriraj_radioButton.Name = "plate_radnici_po_podacima_azuriraj_radioButton";
            this.plate_radnici_po_podacima_azuriraj_radioButton.Size = new System.Drawing.Size(386, 18);
            this.plate_radnici_po_podacima_azuriraj_radioButton.TabIndex = 1;
            this.plate_radnici_po_podacima_azuriraj_radioButton.Text = "ažuriraj ciljni šifarnik sa podacima iz izvornog šifarnika";
            this.plate_radnici_po_podacima_azuriraj_radioButton.UseVisualStyleBackColor = true;
            // 
            // plate_meseci_opcije_panel
            // 
            this.plate_meseci_opcije_panel.Controls.Add(this.plate_meseci_prenos_mesec_po_mesec_radioButton);
            this.plate_meseci_opcije_panel.Controls.Add(this.plate_meseci_prenos_decembar_za_svaki_mesec_radioButton);
            this.plate_meseci_opcije_panel.Enabled = false;
            this.plate_meseci_opcije_panel.Location = new System.Drawing.Point(3, 232);
            this.plate_meseci_opcije_panel.Name = "plate_meseci_opcije_panel";
            this.plate_meseci_opcije_panel.Size = new System.Drawing.Size(472, 49);
            this.plate_meseci_opcije_panel.TabIndex = 17;
            // 
            // plate_meseci_prenos_mesec_po_mesec_radioButton
            // 
            this.plate_meseci_prenos_mesec_po_mesec_radioButton.BackColor = System.Drawing.Color.Transparent;
            this.plate_meseci_prenos_mesec_po_mesec_radioButton.Location = new System.Drawing.Point(17, 27);
            this.plate_meseci_prenos_mesec_po_mesec_radioButton.Name = "plate_meseci_prenos_mesec_po_mesec_radioButton";
            this.plate_meseci_prenos_mesec_po_mesec_radioButton.Size = new System.Drawing.Size(222, 18);
            this.plate_meseci_prenos_mesec_po_mesec_radioButton.TabIndex = 1;
            this.plate_meseci_prenos_mesec_po_mesec_radioButton.Text = "mesec po mesec (kopiranje)";
            this.plate_meseci_prenos_mesec_po_mesec_radioButton.UseVisualStyleBackColor = false;
            // 
            // plate_meseci_prenos_decembar_za_svaki_mesec_radioButton
            // 
            this.plate_meseci_prenos_decembar_za_svaki_mesec_radioButton.BackColor = System.Drawing.Color.Transparent;
            this.plate_meseci_prenos_decembar_za_svaki_mesec_radioButton.Checked = true;
            this.plate_meseci_prenos_decembar_za_svaki_mesec_radioButton.Location = new System.Drawing.Point(17, 3);
            this.plate_meseci_prenos_decembar_za_svaki_mesec_radioButton.Name = "plate_meseci_prenos_decembar_za_svaki_mesec_radioButton";
            this.plate_meseci_prenos_decembar_za_svaki_mesec_radioButton.Size = new System.Drawing.Size(421, 18);
            this.plate_meseci_prenos_decembar_za_svaki_mesec_radioButton.TabIndex = 0;
            this.plate_meseci_prenos_decembar_za_svaki_mesec_radioButton.TabStop = true;
            this.plate_meseci_prenos_decembar_za_svaki_mesec_radioButton.Text = "decembar iz izvornog za svaki mesec u ciljni šifarnik (nova godina)";
            this.plate_meseci_prenos_decembar_za_svaki_mesec_radioButton.UseVisualStyleBackColor = false;
            // 
            // plate_meseci_checkBox
            // 
            this.plate_meseci_checkBox.AutoSize = true;
            this.plate_meseci_checkBox.Location = new System.Drawing.Point(6, 208);
            this.plate_meseci_checkBox.Name = "plate_meseci_checkBox";
            this.plate_meseci_checkBox.Size = new System.Drawing.Size(60, 17);
            this.plate_meseci_checkBox.TabIndex = 14;
            this.plate_meseci_checkBox.Text = "Meseci";
            this.plate_meseci_checkBox.UseVisualStyleBackColor = true;
            this.plate_meseci_checkBox.CheckedChanged += new System.EventHandler(this.plate_meseci_checkBox_CheckedChanged);
            // 
            // plate_radnici_checkBox
            // 
            this.plate_radnici_checkBox.AutoSize = true;
            this.plate_radnici_checkBox.Location = new System.Drawing.Point(6, 19);
            this.plate_radnici_checkBox.Name = "plate_radnici_checkBox";
            this.plate_radnici_checkBox.Size = new System.Drawing.Size(62, 17);
            this.plate_radnici_checkBox.TabIndex = 13;
            this.plate_radnici_checkBox.Text = "Radnici";
            this.plate_radnici_checkBox.UseVisualStyleBackColor = true;
            this.plate_radnici_checkBox.CheckedChanged += new System.EventHandler(this.plate_radnici_checkBox_CheckedChanged);
            // 
            // robno_materijalno_panel
            // 
            this.robno_materijalno_panel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.robno_materijalno_panel.Controls.Add(this.zajednicko_robno_materijalno_finansijsko_groupBox);
            this.robno_materijalno_panel.Controls.Add(this.robno_materijalno_groupBox);
            this.robno_materijalno_panel.Controls.Add(this.finansijsko_groupBox);
            this.robno_materijalno_panel.Location = new System.Drawing.Point(6, 19);
            this.robno_materijalno_panel.Name = "robno_materijalno_panel";
            this.robno_materijalno_panel.Size = new System.Drawing.Size(697, 427);
            this.robno_materijalno_panel.TabIndex = 18;
            // 
            // zajednicko_robno_materijalno_finansijsko_groupBox
            // 
            this.zajednicko_robno_materijalno_finansijsko_groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.zajednicko_robno_materijalno_finansijsko_groupBox.Controls.Add(this.poslovni_partneri_slova_panel);
            this.zajednicko_robno_materijalno_finansijsko_groupBox.Controls.Add(this.obracunske_jedinice_slova_panel);
            this.zajednicko_robno_materijalno_finansijsko_groupBox.Controls.Add(this.checkBoxObracunskeJedinice);
            this.zajednicko_robno_materijalno_finansijsko_groupBox.Controls.Add(this.checkBoxPoslovniPartneri);
            this.zajednicko_robno_materijalno_finansijsko_groupBox.Location = new System.Drawing.Point(0, 0);
            this.zajednicko_robno_materijalno_finansijsko_groupBox.Name = "zajednicko_robno_materijalno_finansijsko_groupBox";
            this.zajednicko_robno_materijalno_finansijsko_groupBox.Size = new System.Drawing.Size(697, 68);
            this.zajednicko_robno_materijalno_finansijsko_groupBox.TabIndex = 14;
            this.zajednicko_robno_materijalno_finansijsko_groupBox.TabStop = false;
            this.zajednicko_robno_materijalno_finansijsko_groupBox.Text = "Zajednički šifrarnici";
            // 
            // poslovni_partneri_slova_panel
            // 
            this.poslovni_partneri_slova_panel.Controls.Add(this.poslovni_partneri_ignorisi_slova_radioButton);
            this.poslovni_partneri_slova_panel.Controls.Add(this.poslovni_partneri_razlikuj_slova_radioButton);
            this.poslovni_partneri_slova_panel.Enabled = false;
            this.poslovni_partneri_slova_panel.Location = new System.Drawing.Point(212, 35);
            this.poslovni_partneri_slova_panel.Name = "poslovni_partneri_slova_panel";
            this.poslovni_partneri_slova_panel.Size = new System.Drawing.Size(473, 24);
            this.poslovni_partneri_slova_panel.TabIndex = 8;
            // 
            // poslovni_partneri_ignorisi_slova_radioButton
            // 
            this.poslovni_partneri_ignorisi_slova_radioButton.AutoSize = true;
            this.poslovni_partneri_ignorisi_slova_radioButton.Checked = true;
            this.poslovni_partneri_ignorisi_slova_radioButton.Location = new System.Drawing.Point(3, 3);
            this.poslovni_partneri_ignorisi_slova_radioButton.Name = "poslovni_partneri_ignorisi_slova_radioButton";
            this.poslovni_partneri_ignorisi_slova_radioButton.Size = new System.Drawing.Size(222, 17);
            this.poslovni_partneri_ignorisi_slova_radioButton.TabIndex = 0;
            this.poslovni_partneri_ignorisi_slova_radioButton.TabStop = true;
            this.poslovni_partneri_ignorisi_slova_radioButton.Text = "ne pravi razliku između velika i mala slova";
            this.toolTip1.SetToolTip(this.poslovni_partneri_ignorisi_slova_radioButton, "Ne pravi razliku između velika i mala slova prilikom pronalaženja na osnovu naziv" +
                    "a.");
            this.poslovni_partneri_ignorisi_slova_radioButton.UseVisualStyleBackColor = true;
            // 
            // poslovni_partneri_razlikuj_slova_radioButton
            // 
            this.poslovni_partneri_razlikuj_slova_radioButton.AutoSize = true;
            this.poslovni_partneri_razlikuj_slova_radioButton.Location = new System.Drawing.Point(272, 3);
            this.poslovni_partneri_razlikuj_slova_radioButton.Name = "poslovni_partneri_razlikuj_slova_radioButton";
            this.poslovni_partneri_razlikuj_slova_radioButton.Size = new System.Drawing.Size(207, 17);
            this.poslovni_partneri_razlikuj_slova_radioButton.TabIndex = 1;
            this.poslovni_partneri_razlikuj_slova_radioButton.Text = "pravi razliku između velika i mala slova";
            this.toolTip1.SetToolTip(this.poslovni_partneri_razlikuj_slova_radioButton, "Razlikuje velika i mala slova prilikom pronalaženja na osnovu naziva.");
            this.poslovni_partneri_razlikuj_slova_radioButton.UseVisualStyleBackColor = true;
            // 
            // obracunske_jedinice_slova_panel
            // 
            this.obracunske_jedinice_slova_panel.Controls.Add(this.obracunske_jedinice_ignorisi_slova_radioButton);
            this.obracunske_jedinice_slova_panel.Controls.Add(this.obracunske_jedinice_razlikuj_slova_radioButton);
            this.obracunske_jedinice_slova_panel.Enabled = false;
            this.obracunske_jedinice_slova_panel.Location = new System.Drawing.Point(212, 12);
            this.obracunske_jedinice_slova_panel.Name = "obracunske_jedinice_slova_panel";
            this.obracunske_jedinice_slova_panel.Size = new System.Drawing.Size(473, 24);
            this.obracunske_jedinice_slova_panel.TabIndex = 2;
            this.obracunske_jedinice_slova_panel.Visible = false;
            // 
            // obracunske_jedinice_ignorisi_slova_radioButton
            // 
            this.obracunske_jedinice_ignorisi_slova_radioButton.AutoSize = true;
            this.obracunske_jedinice_ignorisi_slova_radioButton.Checked = true;
            this.obracunske_jedinice_ignorisi_slova_radioButton.Location = new System.Drawing.Point(3, 3);
            this.obracunske_jedinice_ignorisi_slova_radioButton.Name = "obracunske_jedinice_ignorisi_slova_radioButton";
            this.obracunske_jedinice_ignorisi_slova_radioButton.Size = new System.Drawing.Size(222, 17);
            this.obracunske_jedinice_ignorisi_slova_radioButton.TabIndex = 0;
            this.obracunske_jedinice_ignorisi_slova_radioButton.TabStop = true;
            this.obracunske_jedinice_ignorisi_slova_radioButton.Text = "ne pravi razliku između velika i mala slova";
            this.toolTip1.SetToolTip(this.obracunske_jedinice_ignorisi_slova_radioButton, "Ne pravi razliku između velika i mala slova prilikom pronalaženja na osnovu naziv" +
                    "a.");
            this.obracunske_jedinice_ignorisi_slova_radioButton.UseVisualStyleBackColor = true;
            // 
            // obracunske_jedinice_razlikuj_slova_radioButton
            // 
            this.obracunske_jedinice_razlikuj_slova_radioButton.AutoSize = true;
            this.obracunske_jedinice_razlikuj_slova_radioButton.Location = new System.Drawing.Point(272, 3);
            this.obracunske_jedinice_razlikuj_slova_radioButton.Name = "obracunske_jedinice_razlikuj_slova_radioButton";
            this.obracunske_jedinice_razlikuj_slova_radioButton.Size = new System.Drawing.Size(207, 17);
            this.obracunske_jedinice_razlikuj_slova_radioButton.TabIndex = 1;
            this.obracunske_jedinice_razlikuj_slova_radioButton.Text = "pravi razliku između velika i mala slova";
            this.toolTip1.SetToolTip(this.obracunske_jedinice_razlikuj_slova_radioButton, "Razlikuje velika i mala slova prilikom pronalaženja na osnovu naziva.");
            this.obracunske_jedinice_razlikuj_slova_radioButton.UseVisualStyleBackColor = true;
            // 
            // checkBoxObracunskeJedinice
            // 
            this.checkBoxObracunskeJedinice.AutoSize = true;
            this.checkBoxObracunskeJedinice.Location = new System.Drawing.Point(6, 19);
            this.checkBoxObracunskeJedinice.Name = "checkBoxObracunskeJedinice";
            this.checkBoxObracunskeJedinice.Size = new System.Drawing.Size(123, 17);
            this.checkBoxObracunskeJedinice.TabIndex = 7;
            this.checkBoxObracunskeJedinice.Text = "&Obračunske jedinice";
            this.checkBoxObracunskeJedinice.UseVisualStyleBackColor = true;
            this.checkBoxObracunskeJedinice.CheckedChanged += new System.EventHandler(this.checkBoxObracunskeJedinice_CheckedChanged);
            // 
            // checkBoxPoslovniPartneri
            // 
            this.checkBoxPoslovniPartneri.AutoSize = true;
            this.checkBoxPoslovniPartneri.Location = new System.Drawing.Point(6, 42);
            this.checkBoxPoslovniPartneri.Name = "checkBoxPoslovniPartneri";
            this.checkBoxPoslovniPartneri.Size = new System.Drawing.Size(183, 17);
            this.checkBoxPoslovniPartneri.TabIndex = 1;
            this.checkBoxPoslovniPartneri.Text = "&Poslovni partneri ( tekući računi ):";
            this.checkBoxPoslovniPartneri.UseVisualStyleBackColor = true;
            this.checkBoxPoslovniPartneri.CheckedChanged += new System.EventHandler(this.checkBoxPoslovniPartneri_CheckedChanged);
            // 
            // robno_materijalno_groupBox
            // 
            this.robno_materijalno_groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.robno_materijalno_groupBox.Controls.Add(this.dati_avansiCheckBox);
            this.robno_materijalno_groupBox.Controls.Add(this.primljeni_avansiCheckBox);
            this.robno_materijalno_groupBox.Controls.Add(this.roba_slova_panel);
            this.robno_materijalno_groupBox.Controls.Add(this.checkBoxSifrarnikRobe);
            this.robno_materijalno_groupBox.Controls.Add(this.checkBoxPocetnoStanjeRobe);
            this.robno_materijalno_groupBox.Controls.Add(this.cbSaKolicinom0);
            this.robno_materijalno_groupBox.Controls.Add(this.checkBoxPromet);
            this.robno_materijalno_groupBox.Location = new System.Drawing.Point(0, 74);
            this.robno_materijalno_groupBox.Name = "robno_materijalno_groupBox";
            this.robno_materijalno_groupBox.Size = new System.Drawing.Size(697, 157);
            this.robno_materijalno_groupBox.TabIndex = 15;
            this.robno_materijalno_groupBox.TabStop = false;
            this.robno_materijalno_groupBox.Text = "Robno-materijalno";
            // 
            // dati_avansiCheckBox
            // 
            this.dati_avansiCheckBox.AutoSize = true;
            this.dati_avansiCheckBox.Location = new System.Drawing.Point(6, 134);
            this.dati_avansiCheckBox.Name = "dati_avansiCheckBox";
            this.dati_avansiCheckBox.Size = new System.Drawing.Size(137, 17);
            this.dati_avansiCheckBox.TabIndex = 16;
            this.dati_avansiCheckBox.Text = "Nepovezani dati avansi";
            this.dati_avansiCheckBox.UseVisualStyleBackColor = true;
            this.dati_avansiCheckBox.CheckedChanged += new System.EventHandler(this.dati_avansiCheckBox_CheckedChanged);
            // 
            // primljeni_avansiCheckBox
            // 
            this.primljeni_avansiCheckBox.AutoSize = true;
            this.primljeni_avansiCheckBox.Location = new System.Drawing.Point(6, 111);
            this.primljeni_avansiCheckBox.Name = "primljeni_avansiCheckBox";
            this.primljeni_avansiCheckBox.Size = new System.Drawing.Size(157, 17);
            this.primljeni_avansiCheckBox.TabIndex = 15;
            this.primljeni_avansiCheckBox.Text = "Nepovezani primljeni avansi";
            this.primljeni_avansiCheckBox.UseVisualStyleBackColor = true;
            this.primljeni_avansiCheckBox.CheckedChanged += new System.EventHandler(this.primljeni_avansiCheckBox_CheckedChanged);
            // 
            // roba_slova_panel
            // 
            this.roba_slova_panel.Controls.Add(this.roba_ignorisi_slova_radioButton);
            this.roba_slova_panel.Controls.Add(this.roba_razlikuj_slova_radioButton);
            this.roba_slova_panel.Enabled = false;
            this.roba_slova_panel.Location = new System.Drawing.Point(212, 13);
            this.roba_slova_panel.Name = "roba_slova_panel";
            this.roba_slova_panel.Size = new System.Drawing.Size(473, 24);
            this.roba_slova_panel.TabIndex = 14;
            // 
            // roba_ignorisi_slova_radioButton
            // 
            this.roba_ignorisi_slova_radioButton.AutoSize = true;
            this.roba_ignorisi_slova_radioButton.Checked = true;
            this.roba_ignorisi_slova_radioButton.Location = new System.Drawing.Point(3, 3);
            this.roba_ignorisi_slova_radioButton.Name = "roba_ignorisi_slova_radioButton";
            this.roba_ignorisi_slova_radioButton.Size = new System.Drawing.Size(222, 17);
            this.roba_ignorisi_slova_radioButton.TabIndex = 0;
            this.roba_ignorisi_slova_radioButton.TabStop = true;
            this.roba_ignorisi_slova_radioButton.Text = "ne pravi razliku između velika i mala slova";
            this.toolTip1.SetToolTip(this.roba_ignorisi_slova_radioButton, "Ne pravi razliku između velika i mala slova prilikom pronalaženja na osnovu naziv" +
                    "a.");
            this.roba_ignorisi_slova_radioButton.UseVisualStyleBackColor = true;
            // 
            // roba_razlikuj_slova_radioButton
            // 
            this.roba_razlikuj_slova_radioButton.AutoSize = true;
            this.roba_razlikuj_slova_radioButton.Location = new System.Drawing.Point(272, 3);
            this.roba_razlikuj_slova_radioButton.Name = "roba_razlikuj_slova_radioButton";
            this.roba_razlikuj_slova_radioButton.Size = new System.Drawing.Size(207, 17);
            this.roba_razlikuj_slova_radioButton.TabIndex = 1;
            this.roba_razlikuj_slova_radioButton.Text = "pravi razliku između velika i mala slova";
            this.toolTip1.SetToolTip(this.roba_razlikuj_slova_radioButton, "Razlikuje velika i mala slova prilikom pronalaženja na osnovu naziva.");
            this.roba_razlikuj_slova_radioButton.UseVisualStyleBackColor = true;
            // 
            // checkBoxSifrarnikRobe
            // 
            this.checkBoxSifrarnikRobe.AutoSize = true;
            this.checkBoxSifrarnikRobe.Location = new System.Drawing.Point(6, 19);
            this.checkBoxSifrarnikRobe.Name = "checkBoxSifrarnikRobe";
            this.checkBoxSifrarnikRobe.Size = new System.Drawing.Size(190, 17);
            this.checkBoxSifrarnikRobe.TabIndex = 2;
            this.checkBoxSifrarnikRobe.Text = "Šifrarnik &robe (PDV, jedinice mere):";
            this.checkBoxSifrarnikRobe.UseVisualStyleBackColor = true;
            this.checkBoxSifrarnikRobe.CheckedChanged += new System.EventHandler(this.checkBoxSifrarnikRobe_CheckedChanged);
            // 
            // cbSaKolicinom0
            // 
            this.cbSaKolicinom0.AutoSize = true;
            this.cbSaKolicinom0.Enabled = false;
            this.cbSaKolicinom0.Location = new System.Drawing.Point(23, 42);
            this.cbSaKolicinom0.Name = "cbSaKolicinom0";
            this.cbSaKolicinom0.Size = new System.Drawing.Size(93, 17);
            this.cbSaKolicinom0.TabIndex = 8;
            this.cbSaKolicinom0.Text = "&sa količinom 0";
            this.cbSaKolicinom0.UseVisualStyleBackColor = true;
            this.cbSaKolicinom0.CheckedChanged += new System.EventHandler(this.cbSaKolicinom0_CheckedChanged);
            // 
            // checkBoxPromet
            // 
            this.checkBoxPromet.AutoSize = true;
            this.checkBoxPromet.Enabled = false;
            this.checkBoxPromet.Location = new System.Drawing.Point(23, 88);
            this.checkBoxPromet.Name = "checkBoxPromet";
            this.checkBoxPromet.Size = new System.Drawing.Size(108, 17);
            this.checkBoxPromet.TabIndex = 13;
            this.checkBoxPromet.Text = "pro&met (promene)";
            this.checkBoxPromet.UseVisualStyleBackColor = true;
            this.checkBoxPromet.CheckedChanged += new System.EventHandler(this.checkBoxPromet_CheckedChanged);
            this.checkBoxPromet.EnabledChanged += new System.EventHandler(this.checkBoxPromet_EnabledChanged);
            // 
            // finansijsko_groupBox
            // 
            this.finansijsko_groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.finansijsko_groupBox.Controls.Add(this.dokumenti_slova_panel);
            this.finansijsko_groupBox.Controls.Add(this.kontni_plan_slova_panel);
            this.finansijsko_groupBox.Controls.Add(this.operacije_poreske_evidencije_checkBox);
            this.finansijsko_groupBox.Controls.Add(this.fkir_fkpr_panel);
            this.finansijsko_groupBox.Controls.Add(this.checkBoxKontniPlan);
            this.finansijsko_groupBox.Controls.Add(this.checkBoxSifrarnikDokumenata);
            this.finansijsko_groupBox.Controls.Add(this.checkBoxPocetnoStanjeAnalitike);
            this.finansijsko_groupBox.Controls.Add(this.checkBoxPocetnoStanjePoslovnihPartnera);
            this.finansijsko_groupBox.Location = new System.Drawing.Point(0, 237);
            this.finansijsko_groupBox.Name = "finansijsko_groupBox";
            this.finansijsko_groupBox.Size = new System.Drawing.Size(697, 187);
            this.finansijsko_groupBox.TabIndex = 16;
            this.finansijsko_groupBox.TabStop = false;
            this.finansijsko_groupBox.Text = "Finansijsko";
            // 
            // dokumenti_slova_panel
            // 
            this.dokumenti_slova_panel.Controls.Add(this.dokumenti_ignorisi_slova_radioButton);
            this.dokumenti_slova_panel.Controls.Add(this.dokumenti_razlikuj_slova_radioButton);
            this.dokumenti_slova_panel.Enabled = false;
            this.dokumenti_slova_panel.Location = new System.Drawing.Point(212, 84);
            this.dokumenti_slova_panel.Name = "dokumenti_slova_panel";
            this.dokumenti_slova_panel.Size = new System.Drawing.Size(473, 24);
            this.dokumenti_slova_panel.TabIndex = 16;
            this.dokumenti_slova_panel.Visible = false;
            // 
            // dokumenti_ignorisi_slova_radioButton
            // 
            this.dokumenti_ignorisi_slova_radioButton.AutoSize = true;
            this.dokumenti_ignorisi_slova_radioButton.Checked = true;
            this.dokumenti_ignorisi_slova_radioButton.Location = new System.Drawing.Point(3, 3);
            this.dokumenti_ignorisi_slova_radioButton.Name = "dokumenti_ignorisi_slova_radioButton";
            this.dokumenti_ignorisi_slova_radioButton.Size = new System.Drawing.Size(222, 17);
            this.dokumenti_ignorisi_slova_radioButton.TabIndex = 0;
            this.dokumenti_ignorisi_slova_radioButton.TabStop = true;
            this.dokumenti_ignorisi_slova_radioButton.Text = "ne pravi razliku između velika i mala slova";
            this.toolTip1.SetToolTip(this.dokumenti_ignorisi_slova_radioButton, "Ne pravi razliku između velika i mala slova prilikom pronalaženja na osnovu naziv" +
                    "a.");
            this.dokumenti_ignorisi_slova_radioButton.UseVisualStyleBackColor = true;
            // 
            // dokumenti_razlikuj_slova_radioButton
            // 
            this.dokumenti_razlikuj_slova_radioButton.AutoSize = true;
            this.dokumenti_razlikuj_slova_radioButton.Location = new System.Drawing.Point(272, 3);
            this.dokumenti_razlikuj_slova_radioButton.Name = "dokumenti_razlikuj_slova_radioButton";
            this.dokumenti_razlikuj_slova_radioButton.Size = new System.Drawing.Size(207, 17);
            this.dokumenti_razlikuj_slova_radioButton.TabIndex = 1;
            this.dokumenti_razlikuj_slova_radioButton.Text = "pravi razliku između velika i mala slova";
            this.toolTip1.SetToolTip(this.dokumenti_razlikuj_slova_radioButton, "Razlikuje velika i mala slova prilikom pronalaženja na osnovu naziva.");
            this.dokumenti_razlikuj_slova_radioButton.UseVisualStyleBackColor = true;
            // 
            // kontni_plan_slova_panel
            // 
            this.kontni_plan_slova_panel.Controls.Add(this.kontni_plan_ignorisi_slova_radioButton);
            this.kontni_plan_slova_panel.Controls.Add(this.kontni_plan_razlikuj_slova_radioButton);
            this.kontni_plan_slova_panel.Enabled = false;
            this.kontni_plan_slova_panel.Location = new System.Drawing.Point(212, 15);
            this.kontni_plan_slova_panel.Name = "kontni_plan_slova_panel";
            this.kontni_plan_slova_panel.Size = new System.Drawing.Size(473, 24);
            this.kontni_plan_slova_panel.TabIndex = 15;
            this.kontni_plan_slova_panel.Visible = false;
            // 
            // kontni_plan_ignorisi_slova_radioButton
            // 
            this.kontni_plan_ignorisi_slova_radioButton.AutoSize = true;
            this.kontni_plan_ignorisi_slova_radioButton.Checked = true;
            this.kontni_plan_ignorisi_slova_radioButton.Location = new System.Drawing.Point(3, 3);
            this.kontni_plan_ignorisi_slova_radioButton.Name = "kontni_plan_ignorisi_slova_radioButton";
            this.kontni_plan_ignorisi_slova_radioButton.Size = new System.Drawing.Size(222, 17);
            this.kontni_plan_ignorisi_slova_radioButton.TabIndex = 0;
            this.kontni_plan_ignorisi_slova_radioButton.TabStop = true;
            this.kontni_plan_ignorisi_slova_radioButton.Text = "ne pravi razliku između velika i mala slova";
            this.toolTip1.SetToolTip(this.kontni_plan_ignorisi_slova_radioButton, "Ne pravi razliku između velika i mala slova prilikom pronalaženja na osnovu naziv" +
                    "a.");
            this.kontni_plan_ignorisi_slova_radioButton.UseVisualStyleBackColor = true;
            // 
            // kontni_plan_razlikuj_slova_radioButton
            // 
            this.kontni_plan_razlikuj_slova_radioButton.AutoSize = true;
            this.kontni_plan_razlikuj_slova_radioButton.Location = new System.Drawing.Point(272, 3);
            this.kontni_plan_razlikuj_slova_radioButton.Name = "kontni_plan_razlikuj_slova_radioButton";
            this.kontni_plan_razlikuj_slova_radioButton.Size = new System.Drawing.Size(207, 17);
            this.kontni_plan_razlikuj_slova_radioButton.TabIndex = 1;
            this.kontni_plan_razlikuj_slova_radioButton.Text = "pravi razliku između velika i mala slova";
            this.toolTip1.SetToolTip(this.kontni_plan_razlikuj_slova_radioButton, "Razlikuje velika i mala slova prilikom pronalaženja na osnovu naziva.");
            this.kontni_plan_razlikuj_slova_radioButton.UseVisualStyleBackColor = true;
            // 
            // operacije_poreske_evidencije_checkBox
            // 
            this.operacije_poreske_evidencije_checkBox.AutoSize = true;
            this.operacije_poreske_evidencije_checkBox.Location = new System.Drawing.Point(6, 111);
            this.operacije_poreske_evidencije_checkBox.Name = "operacije_poreske_evidencije_checkBox";
            this.operacije_poreske_evidencije_checkBox.Size = new System.Drawing.Size(163, 17);
            this.operacije_poreske_evidencije_checkBox.TabIndex = 14;
            this.operacije_poreske_evidencije_checkBox.Text = "Opera&cije poreske evidencije";
            this.operacije_poreske_evidencije_checkBox.UseVisualStyleBackColor = true;
            this.operacije_poreske_evidencije_checkBox.CheckedChanged += new System.EventHandler(this.operacije_poreske_evidencije_checkBox_CheckedChanged);
            // 
            // fkir_fkpr_panel
            // 
            this.fkir_fkpr_panel.Controls.Add(this.fkir_checkBox);
            this.fkir_fkpr_panel.Controls.Add(this.fkpr_checkBox);
            this.fkir_fkpr_panel.Enabled = false;
            this.fkir_fkpr_panel.Location = new System.Drawing.Point(6, 134);
            this.fkir_fkpr_panel.Name = "fkir_fkpr_panel";
            this.fkir_fkpr_panel.Size = new System.Drawing.Size(200, 47);
            this.fkir_fkpr_panel.TabIndex = 13;
            // 
            // fkir_checkBox
            // 
            this.fkir_checkBox.AutoSize = true;
            this.fkir_checkBox.Checked = true;
            this.fkir_checkBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.fkir_checkBox.Location = new System.Drawing.Point(17, 23);
            this.fkir_checkBox.Name = "fkir_checkBox";
            this.fkir_checkBox.Size = new System.Drawing.Size(124, 17);
            this.fkir_checkBox.TabIndex = 1;
            this.fkir_checkBox.Text = "Knjiga i&zdatih računa";
            this.fkir_checkBox.UseVisualStyleBackColor = true;
            this.fkir_checkBox.CheckedChanged += new System.EventHandler(this.fkir_checkBox_CheckedChanged);
            // 
            // fkpr_checkBox
            // 
            this.fkpr_checkBox.AutoSize = true;
            this.fkpr_checkBox.Checked = true;
            this.fkpr_checkBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.fkpr_checkBox.Location = new System.Drawing.Point(17, 0);
            this.fkpr_checkBox.Name = "fkpr_checkBox";
            this.fkpr_checkBox.Size = new System.Drawing.Size(137, 17);
            this.fkpr_checkBox.TabIndex = 0;
            this.fkpr_checkBox.Text = "Knjiga prim&ljenih računa";
            this.fkpr_checkBox.UseVisualStyleBackColor = true;
            this.fkpr_checkBox.CheckedChanged += new System.EventHandler(this.fkpr_checkBox_CheckedChanged);
            // 
            // checkBoxKontniPlan
            // 
            this.checkBoxKontniPlan.AutoSize = true;
            this.checkBoxKontniPlan.Location = new System.Drawing.Point(6, 19);
            this.checkBoxKontniPlan.Name = "checkBoxKontniPlan";
            this.checkBoxKontniPlan.Size = new System.Drawing.Size(149, 17);
            this.checkBoxKontniPlan.TabIndex = 9;
            this.checkBoxKontniPlan.Text = "&Kontni plan sa analitikama";
            this.checkBoxKontniPlan.UseVisualStyleBackColor = true;
            this.checkBoxKontniPlan.CheckedChanged += new System.EventHandler(this.checkBoxKontniPlan_CheckedChanged);
            // 
            // checkBoxSifrarnikDokumenata
            // 
            this.checkBoxSifrarnikDokumenata.AutoSize = true;
            this.checkBoxSifrarnikDokumenata.Location = new System.Drawing.Point(6, 88);
            this.checkBoxSifrarnikDokumenata.Name = "checkBoxSifrarnikDokumenata";
            this.checkBoxSifrarnikDokumenata.Size = new System.Drawing.Size(126, 17);
            this.checkBoxSifrarnikDokumenata.TabIndex = 10;
            this.checkBoxSifrarnikDokumenata.Text = "Šifrarnik &dokumenata";
            this.checkBoxSifrarnikDokumenata.UseVisualStyleBackColor = true;
            this.checkBoxSifrarnikDokumenata.CheckedChanged += new System.EventHandler(this.checkBoxSifrarnikDokumenata_CheckedChanged);
            // 
            // checkBoxPocetnoStanjeAnalitike
            // 
            this.checkBoxPocetnoStanjeAnalitike.AutoSize = true;
            this.checkBoxPocetnoStanjeAnalitike.Location = new System.Drawing.Point(23, 42);
            this.checkBoxPocetnoStanjeAnalitike.Name = "checkBoxPocetnoStanjeAnalitike";
            this.checkBoxPocetnoStanjeAnalitike.Size = new System.Drawing.Size(138, 17);
            this.checkBoxPocetnoStanjeAnalitike.TabIndex = 11;
            this.checkBoxPocetnoStanjeAnalitike.Text = "početno stanje analitike";
            this.toolTip1.SetToolTip(this.checkBoxPocetnoStanjeAnalitike, "(Ubacivanje stavke u nalog početnog stanja.)");
            this.checkBoxPocetnoStanjeAnalitike.UseVisualStyleBackColor = true;
            this.checkBoxPocetnoStanjeAnalitike.CheckedChanged += new System.EventHandler(this.checkBoxPocetnoStanjeAnalitike_CheckedChanged);
            // 
            // checkBoxPocetnoStanjePoslovnihPartnera
            // 
            this.checkBoxPocetnoStanjePoslovnihPartnera.AutoSize = true;
            this.checkBoxPocetnoStanjePoslovnihPartnera.Location = new System.Drawing.Point(23, 65);
            this.checkBoxPocetnoStanjePoslovnihPartnera.Name = "checkBoxPocetnoStanjePoslovnihPartnera";
            this.checkBoxPocetnoStanjePoslovnihPartnera.Size = new System.Drawing.Size(186, 17);
            this.checkBoxPocetnoStanjePoslovnihPartnera.TabIndex = 12;
            this.checkBoxPocetnoStanjePoslovnihPartnera.Text = "početno stanje poslovnih partnera";
            this.toolTip1.SetToolTip(this.checkBoxPocetnoStanjePoslovnihPartnera, "(Ubacivanje stavke u nalog početnog stanja.)");
            this.checkBoxPocetnoStanjePoslovnihPartnera.UseVisualStyleBackColor = true;
            this.checkBoxPocetnoStanjePoslovnihPartnera.CheckedChanged += new System.EventHandler(this.checkBoxPocetnoStanjePoslovnihPartnera_CheckedChanged);
            // 
            // buttonNe
            // 
            this.buttonNe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNe.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonNe.Location = new System.Drawing.Point(646, 610);
            this.buttonNe.Name = "buttonNe";
            this.buttonNe.Size = new System.Drawing.Size(75, 24);
            this.buttonNe.TabIndex = 20;
            this.buttonNe.Text = "&Zatvori";
            this.buttonNe.UseVisualStyleBackColor = true;
            // 
            // buttonDa
            // 
            this.buttonDa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDa.Enabled = false;
            this.buttonDa.Location = new System.Drawing.Point(565, 610);
            this.buttonDa.Name = "buttonDa";
            this.buttonDa.Size = new System.Drawing.Size(75, 24);
            this.buttonDa.TabIndex = 19;
            this.buttonDa.Text = "Pre&baci";
            this.buttonDa.UseVisualStyleBackColor = true;
            this.buttonDa.Click += new System.EventHandler(this.prebaci_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // PrenosPodataka
            // 
            this.AcceptButton = this.buttonDa;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonNe;
            this.ClientSize = new System.Drawing.Size(728, 646);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.buttonNe);
            this.Controls.Add(this.buttonDa);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrenosPodataka";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Uvoz podataka iz druge firme RMP systema";
            this.Load += new System.EventHandler(this.PrenosPodataka_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.plate_panel.ResumeLayout(false);
            this.plate_groupBox.ResumeLayout(false);
            this.plate_groupBox.PerformLayout();
            this.plate_radnici_opcije_panel.ResumeLayout(false);
            this.plate_radnici_opcije_po_JMBG_panel.ResumeLayout(false);
            this.plate_radnici_opcije_po_podacima_panel.ResumeLayout(false);
            this.plate_meseci_opcije_panel.ResumeLayout(false);
            this.robno_materijalno_panel.ResumeLayout(false);
            this.zajednicko_robno_materijalno_finansijsko_groupBox.ResumeLayout(false);
            this.zajednicko_robno_materijalno_finansijsko_groupBox.PerformLayout();
            this.poslovni_partneri_slova_panel.ResumeLayout(false);
            this.poslovni_partneri_slova_panel.PerformLayout();
            this.obracunske_jedinice_slova_panel.ResumeLayout(false);
            this.obracunske_jedinice_slova_panel.PerformLayout();
            this.robno_materijalno_groupBox.ResumeLayout(false);
            this.robno_materijalno_groupBox.PerformLayout();
            this.roba_slova_panel.ResumeLayout(false);
            this.roba_slova_panel.PerformLayout();
            this.finansijsko_groupBox.ResumeLayout(false);
            this.finansijsko_groupBox.PerformLayout();
            this.dokumenti_slova_panel.ResumeLayout(false);
            this.dokumenti_slova_panel.PerformLayout();
            this.kontni_plan_slova_panel.ResumeLayout(false);
            this.kontni_plan_slova_panel.PerformLayout();
            this.fkir_fkpr_panel.ResumeLayout(false);
            this.fkir_fkpr_panel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.CheckBox checkBoxPocetnoStanjeRobe;
        private System.Windows.Forms.ComboBox comboBoxIzBaze;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox comboBoxSaServera;
        private System.Windows.Forms.ComboBox comboBoxObjekat;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel plate_panel;
        private System.Windows.Forms.GroupBox plate_groupBox;
        private System.Windows.Forms.Panel plate_radnici_opcije_panel;
        private System.Windows.Forms.Panel plate_radnici_opcije_po_JMBG_panel;
        private System.Windows.Forms.Label plate_radnici_opcije_label;
        private System.Windows.Forms.RadioButton plate_radnici_po_JMBG_ignorisi_radioButton;
        private System.Windows.Forms.RadioButton plate_radnici_po_JMBG_azuriraj_radioButton;
        private System.Windows.Forms.Panel plate_radnici_opcije_po_podacima_panel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton plate_radnici_po_podacima_ignorisi_radioButton;
        private System.Windows.Forms.RadioButton plate_radnici_po_podacima_azuriraj_radioButton;
        private System.Windows.Forms.Panel plate_meseci_opcije_panel;
        private System.Windows.Forms.RadioButton plate_meseci_prenos_mesec_po_mesec_radioButton;
        private System.Windows.Forms.RadioButton plate_meseci_prenos_decembar_za_svaki_mesec_radioButton;
        private System.Windows.Forms.CheckBox plate_meseci_checkBox;
        private System.Windows.Forms.CheckBox plate_radnici_checkBox;
        private System.Windows.Forms.Panel robno_materijalno_panel;
        private System.Windows.Forms.GroupBox zajednicko_robno_materijalno_finansijsko_groupBox;
        private System.Windows.Forms.Panel poslovni_partneri_slova_panel;
        private System.Windows.Forms.RadioButton poslovni_partneri_ignorisi_slova_radioButton;
        private System.Windows.Forms.RadioButton poslovni_partneri_razlikuj_slova_radioButton;
        private System.Windows.Forms.Panel obracunske_jedinice_slova_panel;
        private System.Windows.Forms.RadioButton obracunske_jedinice_ignorisi_slova_radioButton;
        private System.Windows.Forms.RadioButton obracunske_jedinice_razlikuj_slova_radioButton;
        private System.Windows.Forms.CheckBox checkBoxObracunskeJedinice;
        private System.Windows.Forms.CheckBox checkBoxPoslovniPartneri;
        private System.Windows.Forms.GroupBox robno_materijalno_groupBox;
        private System.Windows.Forms.CheckBox dati_avansiCheckBox;
        private System.Windows.Forms.CheckBox primljeni_avansiCheckBox;
        private System.Windows.Forms.Panel roba_slova_panel;
        private System.Windows.Forms.RadioButton roba_ignorisi_slova_radioButton;
        private System.Windows.Forms.RadioButton roba_razlikuj_slova_radioButton;
        private System.Windows.Forms.CheckBox checkBoxSifrarnikRobe;
        private System.Windows.Forms.CheckBox cbSaKolicinom0;
        private System.Windows.Forms.CheckBox checkBoxPromet;
        private System.Windows.Forms.GroupBox finansijsko_groupBox;
        private System.Windows.Forms.Panel dokumenti_slova_panel;
        private System.Windows.Forms.RadioButton dokumenti_ignorisi_slova_radioButton;
        private System.Windows.Forms.RadioButton dokumenti_razlikuj_slova_radioButton;
        private System.Windows.Forms.Panel kontni_plan_slova_panel;
        private System.Windows.Forms.RadioButton kontni_plan_ignorisi_slova_radioButton;
        private System.Windows.Forms.RadioButton kontni_plan_razlikuj_slova_radioButton;
        private System.Windows.Forms.CheckBox operacije_poreske_evidencije_checkBox;
        private System.Windows.Forms.Panel fkir_fkpr_panel;
        private System.Windows.Forms.CheckBox fkir_checkBox;
        private System.Windows.Forms.CheckBox fkpr_checkBox;
        private System.Windows.Forms.CheckBox checkBoxKontniPlan;
        private System.Windows.Forms.CheckBox checkBoxSifrarnikDokumenata;
        private System.Windows.Forms.CheckBox checkBoxPocetnoStanjeAnalitike;
        private System.Windows.Forms.CheckBox checkBoxPocetnoStanjePoslovnihPartnera;
        private System.Windows.Forms.Button buttonNe;
        private System.Windows.Forms.Button buttonDa;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
