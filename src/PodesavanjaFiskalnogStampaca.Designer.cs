#pragma warning disable 1591

namespace RMPCSharpMySql
{
    partial class PodesavanjaFiskalnogStampaca
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PodesavanjaFiskalnogStampaca));
            this.groupBoxIzborUredjaja = new System.Windows.Forms.GroupBox();
            this.groupBoxParametriPomocnogPrograma = new System.Windows.Forms.GroupBox();
            this.poslink_verzija_groupBox = new System.Windows.Forms.GroupBox();
            this.poslink_stara_verzija_radioButton = new System.Windows.Forms.RadioButton();
            this.poslink_nova_verzija_radioButton = new System.Windows.Forms.RadioButton();
            this.labelPutanjePomocnogProgramaKoren = new System.Windows.Forms.Label();
            this.textBoxPutanjePomocnogPrograma = new System.Windows.Forms.TextBox();
            this.buttonPutanjeRazmene = new System.Windows.Forms.Button();
            this.buttonPutanjePomocnogPrograma = new System.Windows.Forms.Button();
            this.textBoxPutanjeRazmene = new System.Windows.Forms.TextBox();
            this.labelPutanjeRazmene = new System.Windows.Forms.Label();
            this.groupBoxNacinKomunikacije = new System.Windows.Forms.GroupBox();
            this.radioButtonNacinPomocniProgram = new System.Windows.Forms.RadioButton();
            this.radioButtonNacinCOMPort = new System.Windows.Forms.RadioButton();
            this.labelIzborUredjaja = new System.Windows.Forms.Label();
            this.comboBoxIzborUredjaja = new System.Windows.Forms.ComboBox();
            this.groupBoxParametriCOMPorta = new System.Windows.Forms.GroupBox();
            this.buttonPortTest = new System.Windows.Forms.Button();
            this.lblComPort = new System.Windows.Forms.Label();
            this.cmbPortName = new System.Windows.Forms.ComboBox();
            this.lblStopBits = new System.Windows.Forms.Label();
            this.cmbBaudRate = new System.Windows.Forms.ComboBox();
            this.cmbStopBits = new System.Windows.Forms.ComboBox();
            this.lblBaudRate = new System.Windows.Forms.Label();
            this.lblDataBits = new System.Windows.Forms.Label();
            this.cmbParity = new System.Windows.Forms.ComboBox();
            this.cmbDataBits = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.buttonDa = new System.Windows.Forms.Button();
            this.buttonNe = new System.Windows.Forms.Button();
            this.groupBoxPozivanjePomocnogPrograma = new System.Windows.Forms.GroupBox();
            this.radioButtonPoStavkama = new System.Windows.Forms.RadioButton();
            this.radioButtonPoRacunu = new System.Windows.Forms.RadioButton();
            this.groupBoxCekanja = new System.Windows.Forms.GroupBox();
            this.labelZavrsetakStavke = new System.Windows.Forms.Label();
            this.numericUpDownStavka = new System.Windows.Forms.NumericUpDown();
            this.labelZavrsetakPomocnogPrograma = new System.Windows.Forms.Label();
            this.numericUpDownProgram = new System.Windows.Forms.NumericUpDown();
            this.groupBoxIzborUredjaja.SuspendLayout();
            this.groupBoxParametriPomocnogPrograma.SuspendLayout();
            this.poslink_verzija_groupBox.SuspendLayout();
            this.groupBoxNacinKomunikacije.SuspendLayout();
            this.groupBoxParametriCOMPorta.SuspendLayout();
            this.groupBoxPozivanjePomocnogPrograma.SuspendLayout();
            this.groupBoxCekanja.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStavka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownProgram)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxIzborUredjaja
            // 
            this.groupBoxIzborUredjaja.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxIzborUredjaja.Controls.Add(this.groupBoxParametriPomocnogPrograma);
            this.groupBoxIzborUredjaja.Controls.Add(this.groupBoxNacinKomunikacije);
            this.groupBoxIzborUredjaja.Controls.Add(this.labelIzborUredjaja);
            this.groupBoxIzborUredjaja.Controls.Add(this.comboBoxIzborUredjaja);
            this.groupBoxIzborUredjaja.Controls.Add(this.groupBoxParametriCOMPorta);
            this.groupBoxIzborUredjaja.Location = new System.Drawing.Point(12, 12);
            this.groupBoxIzborUredjaja.Name = "groupBoxIzborUredjaja";
            this.groupBoxIzborUredjaja.Size = new System.Drawing.Size(342, 297);
            this.groupBoxIzborUredjaja.TabIndex = 0;
            this.groupBoxIzborUredjaja.TabStop = false;
            this.groupBoxIzborUredjaja.Text = "Izbor uređaja";
            // 
            // groupBoxParametriPomocnogPrograma
            // 
            this.groupBoxParametriPomocnogPrograma.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxParametriPomocnogPrograma.Controls.Add(this.poslink_verzija_groupBox);
            this.groupBoxParametriPomocnogPrograma.Controls.Add(this.labelPutanjePomocnogProgramaKoren);
            this.groupBoxParametriPomocnogPrograma.Controls.Add(this.textBoxPutanjePomocnogPrograma);
            this.groupBoxParametriPomocnogPrograma.Controls.Add(this.buttonPutanjeRazmene);
            this.groupBoxParametriPomocnogPrograma.Controls.Add(this.buttonPutanjePomocnogPrograma);
            this.groupBoxParametriPomocnogPrograma.Controls.Add(this.textBoxPutanjeRazmene);
            this.groupBoxParametriPomocnogPrograma.Controls.Add(this.labelPutanjeRazmene);
            this.groupBoxParametriPomocnogPrograma.Location = new System.Drawing.Point(6, 113);
            this.groupBoxParametriPomocnogPrograma.Name = "groupBoxParametriPomocnogPrograma";
            this.groupBoxParametriPomocnogPrograma.Size = new System.Drawing.Size(330, 178);
            this.groupBoxParametriPomocnogPrograma.TabIndex = 11;
            this.groupBoxParametriPomocnogPrograma.TabStop = false;
            this.groupBoxParametriPomocnogPrograma.Text = "&Parametri pomoćnog programa";
            // 
            // poslink_verzija_groupBox
            // 
            this.poslink_verzija_groupBox.Controls.Add(this.poslink_stara_verzija_radioButton);
            this.poslink_verzija_groupBox.Controls.Add(this.poslink_nova_verzija_radioButton);
            this.poslink_verzija_groupBox.Location = new System.Drawing.Point(9, 119);
            this.poslink_verzija_groupBox.Name = "poslink_verzija_groupBox";
            this.poslink_verzija_groupBox.Size = new System.Drawing.Size(318, 48);
            this.poslink_verzija_groupBox.TabIndex = 8;
            this.poslink_verzija_groupBox.TabStop = false;
            this.poslink_verzija_groupBox.Text = "Verzija POSLINK-a:";
            this.poslink_verzija_groupBox.Visible = false;
            // 
            // poslink_stara_verzija_radioButton
            // 
            this.poslink_stara_verzija_radioButton.AutoSize = true;
            this.poslink_stara_verzija_radioButton.Location = new System.Drawing.Point(192, 19);
            this.poslink_stara_verzija_radioButton.Name = "poslink_stara_verzija_radioButton";
            this.poslink_stara_verzija_radioButton.Size = new System.Drawing.Size(49, 17);
            this.poslink_stara_verzija_radioButton.TabIndex = 1;
            this.poslink_stara_verzija_radioButton.Text = "2.8.1";
            this.poslink_stara_verzija_radioButton.UseVisualStyleBackColor = true;
            // 
            // poslink_nova_verzija_radioButton
            // 
            this.poslink_nova_verzija_radioButton.AutoSize = true;
            this.poslink_nova_verzija_radioButton.Checked = true;
            this.poslink_nova_verzija_radioButton.Location = new System.Drawing.Point(77, 19);
            this.poslink_nova_verzija_radioButton.Name = "poslink_nova_verzija_radioButton";
            this.poslink_nova_verzija_radioButton.Size = new System.Drawing.Size(49, 17);
            this.poslink_nova_verzija_radioButton.TabIndex = 0;
            this.poslink_nova_verzija_radioButton.TabStop = true;
            this.poslink_nova_verzija_radioButton.Text = "3.5.3";
            this.poslink_nova_verzija_radioButton.UseVisualStyleBackColor = true;
            this.poslink_nova_verzija_radioButton.CheckedChanged += new System.EventHandler(this.poslink_nova_verzija_radioButton_CheckedChanged);
            // 
            // labelPutanjePomocnogProgramaKoren
            // 
            this.labelPutanjePomocnogProgramaKoren.AutoSize = true;
            this.labelPutanjePomocnogProgramaKoren.Location = new System.Drawing.Point(9, 27);
            this.labelPutanjePomocnogProgramaKoren.Name = "labelPutanjePomocnogProgramaKoren";
            this.labelPutanjePomocnogProgramaKoren.Size = new System.Drawing.Size(184, 13);
            this.labelPutanjePomocnogProgramaKoren.TabIndex = 2;
            this.labelPutanjePomocnogProgramaKoren.Text = "Po&moćni programa za izabrani uređaj:";
            // 
            // textBoxPutanjePomocnogPrograma
            // 
            this.textBoxPutanjePomocnogPrograma.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPutanjePomocnogPrograma.Location = new System.Drawing.Point(9, 43);
            this.textBoxPutanjePomocnogPrograma.Name = "textBoxPutanjePomocnogPrograma";
            this.textBoxPutanjePomocnogPrograma.Size = new System.Drawing.Size(227, 20);
            this.textBoxPutanjePomocnogPrograma.TabIndex = 3;
            this.toolTip1.SetToolTip(this.textBoxPutanjePomocnogPrograma, "Pomoćni program se instalira posebno, potpuno nezavisno od Norrevex RMP Systema.  Norrevex RMP System samo koristi isto.");
            this.textBoxPutanjePomocnogPrograma.TextChanged += new System.EventHandler(this.textBoxPutanjePomocnogPrograma_TextChanged);
            // 
            // buttonPutanjeRazmene
            // 
            this.buttonPutanjeRazmene.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPutanjeRazmene.Location = new System.Drawing.Point(242, 91);
            this.buttonPutanjeRazmene.Name = "buttonPutanjeRazmene";
            this.buttonPutanjeRazmene.Size = new System.Drawing.Size(75, 23);
            this.buttonPutanjeRazmene.TabIndex = 7;
            this.buttonPutanjeRazmene.Text = "&Putanje";
            this.buttonPutanjeRazmene.UseVisualStyleBackColor = true;
            this.buttonPutanjeRazmene.Click += new System.EventHandler(this.buttonPutanjeRazmene_Click);
            // 
            // buttonPutanjePomocnogPrograma
            // 
            this.buttonPutanjePomocnogPrograma.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPutanjePomocnogPrograma.Location = new System.Drawing.Point(242, 41);
            this.buttonPutanjePomocnogPrograma.Name = "buttonPutanjePomocnogPrograma";
            this.buttonPutanjePomocnogPrograma.Size = new System.Drawing.Size(75, 23);
            this.buttonPutanjePomocnogPrograma.TabIndex = 4;
            this.buttonPutanjePomocnogPrograma.Text = "&Putanje";
            this.buttonPutanjePomocnogPrograma.UseVisualStyleBackColor = true;
            this.buttonPutanjePomocnogPrograma.Click += new System.EventHandler(this.buttonPutanjePomocnogPrograma_Click);
            // 
            // textBoxPutanjeRazmene
            // 
            this.textBoxPutanjeRazmene.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPutanjeRazmene.Location = new System.Drawing.Point(9, 93);
            this.textBoxPutanjeRazmene.Name = "textBoxPutanjeRazmene";
            this.textBoxPutanjeRazmene.Size = new System.Drawing.Size(227, 20);
            this.textBoxPutanjeRazmene.TabIndex = 6;
            this.toolTip1.SetToolTip(this.textBoxPutanjeRazmene, "Pomoćni program se instalira posebno, potpuno nezavisno od Norrevex RMP Systema.  Norrevex RMP System samo koristi isto.");
            this.textBoxPutanjeRazmene.TextChanged += new System.EventHandler(this.textBoxPutanjeRazmene_TextChanged);
            // 
            // labelPutanjeRazmene
            // 
            this.labelPutanjeRazmene.AutoSize = true;
            this.labelPutanjeRazmene.Location = new System.Drawing.Point(9, 77);
            this.labelPutanjeRazmene.Name = "labelPutanjeRazmene";
            this.labelPutanjeRazmene.Size = new System.Drawing.Size(183, 13);
            this.labelPutanjeRazmene.TabIndex = 5;
            this.labelPutanjeRazmene.Text = "Putanje razmene za izabrani program:";
            // 
            // groupBoxNacinKomunikacije
            // 
            this.groupBoxNacinKomunikacije.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxNacinKomunikacije.Controls.Add(this.radioButtonNacinPomocniProgram);
            this.groupBoxNacinKomunikacije.Controls.Add(this.radioButtonNacinCOMPort);
            this.groupBoxNacinKomunikacije.Enabled = false;
            this.groupBoxNacinKomunikacije.Location = new System.Drawing.Point(6, 59);
            this.groupBoxNacinKomunikacije.Name = "groupBoxNacinKomunikacije";
            this.groupBoxNacinKomunikacije.Size = new System.Drawing.Size(330, 48);
            this.groupBoxNacinKomunikacije.TabIndex = 10;
            this.groupBoxNacinKomunikacije.TabStop = false;
            this.groupBoxNacinKomunikacije.Text = "Način komunikacije";
            // 
            // radioButtonNacinPomocniProgram
            // 
            this.radioButtonNacinPomocniProgram.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.radioButtonNacinPomocniProgram.AutoSize = true;
            this.radioButtonNacinPomocniProgram.Checked = true;
            this.radioButtonNacinPomocniProgram.Location = new System.Drawing.Point(38, 19);
            this.radioButtonNacinPomocniProgram.Name = "radioButtonNacinPomocniProgram";
            this.radioButtonNacinPomocniProgram.Size = new System.Drawing.Size(107, 17);
            this.radioButtonNacinPomocniProgram.TabIndex = 8;
            this.radioButtonNacinPomocniProgram.TabStop = true;
            this.radioButtonNacinPomocniProgram.Text = "Pomoćni program";
            this.radioButtonNacinPomocniProgram.UseVisualStyleBackColor = true;
            this.radioButtonNacinPomocniProgram.CheckedChanged += new System.EventHandler(this.radioButtonNacinPomocniProgram_CheckedChanged);
            // 
            // radioButtonNacinCOMPort
            // 
            this.radioButtonNacinCOMPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.radioButtonNacinCOMPort.AutoSize = true;
            this.radioButtonNacinCOMPort.Location = new System.Drawing.Point(174, 19);
            this.radioButtonNacinCOMPort.Name = "radioButtonNacinCOMPort";
            this.radioButtonNacinCOMPort.Size = new System.Drawing.Size(71, 17);
            this.radioButtonNacinCOMPort.TabIndex = 9;
            this.radioButtonNacinCOMPort.Text = "COM Port";
            this.radioButtonNacinCOMPort.UseVisualStyleBackColor = true;
            this.radioButtonNacinCOMPort.CheckedChanged += new System.EventHandler(this.radioButtonNacinPomocniProgram_CheckedChanged);
            // 
            // labelIzborUredjaja
            // 
            this.labelIzborUredjaja.AutoSize = true;
            this.labelIzborUredjaja.Location = new System.Drawing.Point(6, 16);
            this.labelIzborUredjaja.Name = "labelIzborUredjaja";
            this.labelIzborUredjaja.Size = new System.Drawing.Size(83, 13);
            this.labelIzborUredjaja.TabIndex = 1;
            this.labelIzborUredjaja.Text = "Izaberite &uređaj:";
            // 
            // comboBoxIzborUredjaja
            // 
            this.comboBoxIzborUredjaja.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxIzborUredjaja.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxIzborUredjaja.FormattingEnabled = true;
            this.comboBoxIzborUredjaja.Location = new System.Drawing.Point(6, 32);
            this.comboBoxIzborUredjaja.Name = "comboBoxIzborUredjaja";
            this.comboBoxIzborUredjaja.Size = new System.Drawing.Size(330, 21);
            this.comboBoxIzborUredjaja.TabIndex = 0;
            this.comboBoxIzborUredjaja.SelectedIndexChanged += new System.EventHandler(this.comboBoxIzborUredjaja_SelectedIndexChanged);
            // 
            // groupBoxParametriCOMPorta
            // 
            this.groupBoxParametriCOMPorta.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxParametriCOMPorta.Controls.Add(this.buttonPortTest);
            this.groupBoxParametriCOMPorta.Controls.Add(this.lblComPort);
            this.groupBoxParametriCOMPorta.Controls.Add(this.cmbPortName);
            this.groupBoxParametriCOMPorta.Controls.Add(this.lblStopBits);
            this.groupBoxParametriCOMPorta.Controls.Add(this.cmbBaudRate);
            this.groupBoxParametriCOMPorta.Controls.Add(this.cmbStopBits);
            this.groupBoxParametriCOMPorta.Controls.Add(this.lblBaudRate);
            this.groupBoxParametriCOMPorta.Controls.Add(this.lblDataBits);
            this.groupBoxParametriCOMPorta.Controls.Add(this.cmbParity);
            this.groupBoxParametriCOMPorta.Controls.Add(this.cmbDataBits);
            this.groupBoxParametriCOMPorta.Controls.Add(this.label1);
            this.groupBoxParametriCOMPorta.Location = new System.Drawing.Point(6, 113);
            this.groupBoxParametriCOMPorta.Name = "groupBoxParametriCOMPorta";
            this.groupBoxParametriCOMPorta.Size = new System.Drawing.Size(330, 178);
            this.groupBoxParametriCOMPorta.TabIndex = 12;
            this.groupBoxParametriCOMPorta.TabStop = false;
            this.groupBoxParametriCOMPorta.Text = "&Parametri COM porta računara";
            this.groupBoxParametriCOMPorta.Visible = false;
            // 
            // buttonPortTest
            // 
            this.buttonPortTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPortTest.Location = new System.Drawing.Point(216, 154);
            this.buttonPortTest.Name = "buttonPortTest";
            this.buttonPortTest.Size = new System.Drawing.Size(108, 20);
            this.buttonPortTest.TabIndex = 10;
            this.buttonPortTest.Text = "Test veze";
            this.buttonPortTest.UseVisualStyleBackColor = true;
            this.buttonPortTest.Click += new System.EventHandler(this.buttonPortTest_Click);
            // 
            // lblComPort
            // 
            this.lblComPort.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblComPort.AutoSize = true;
            this.lblComPort.Location = new System.Drawing.Point(25, 22);
            this.lblComPort.Name = "lblComPort";
            this.lblComPort.Size = new System.Drawing.Size(56, 13);
            this.lblComPort.TabIndex = 0;
            this.lblComPort.Text = "COM Port:";
            // 
            // cmbPortName
            // 
            this.cmbPortName.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPortName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPortName.FormattingEnabled = true;
            this.cmbPortName.Items.AddRange(new object[] {
            "COM1",
            "COM2",
            "COM3",
            "COM4",
            "COM5",
            "COM6"});
            this.cmbPortName.Location = new System.Drawing.Point(87, 19);
            this.cmbPortName.Name = "cmbPortName";
            this.cmbPortName.Size = new System.Drawing.Size(237, 21);
            this.cmbPortName.TabIndex = 1;
            this.cmbPortName.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // lblStopBits
            // 
            this.lblStopBits.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStopBits.AutoSize = true;
            this.lblStopBits.Location = new System.Drawing.Point(29, 130);
            this.lblStopBits.Name = "lblStopBits";
            this.lblStopBits.Size = new System.Drawing.Size(52, 13);
            this.lblStopBits.TabIndex = 8;
            this.lblStopBits.Text = "Stop Bits:";
            // 
            // cmbBaudRate
            // 
            this.cmbBaudRate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaudRate.FormattingEnabled = true;
            this.cmbBaudRate.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cmbBaudRate.Location = new System.Drawing.Point(87, 46);
            this.cmbBaudRate.Name = "cmbBaudRate";
            this.cmbBaudRate.Size = new System.Drawing.Size(237, 21);
            this.cmbBaudRate.TabIndex = 3;
            this.cmbBaudRate.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // cmbStopBits
            // 
            this.cmbStopBits.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStopBits.FormattingEnabled = true;
            this.cmbStopBits.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.cmbStopBits.Location = new System.Drawing.Point(87, 127);
            this.cmbStopBits.Name = "cmbStopBits";
            this.cmbStopBits.Size = new System.Drawing.Size(237, 21);
            this.cmbStopBits.TabIndex = 9;
            this.cmbStopBits.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // lblBaudRate
            // 
            this.lblBaudRate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBaudRate.AutoSize = true;
            this.lblBaudRate.Location = new System.Drawing.Point(20, 49);
            this.lblBaudRate.Name = "lblBaudRate";
            this.lblBaudRate.Size = new System.Drawing.Size(61, 13);
            this.lblBaudRate.TabIndex = 2;
            this.lblBaudRate.Text = "Baud Rate:";
            // 
            // lblDataBits
            // 
            this.lblDataBits.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDataBits.AutoSize = true;
            this.lblDataBits.Location = new System.Drawing.Point(28, 103);
            this.lblDataBits.Name = "lblDataBits";
            this.lblDataBits.Size = new System.Drawing.Size(53, 13);
            this.lblDataBits.TabIndex = 6;
            this.lblDataBits.Text = "Data Bits:";
            // 
            // cmbParity
            // 
            this.cmbParity.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbParity.FormattingEnabled = true;
            this.cmbParity.Items.AddRange(new object[] {
            "None",
            "Even",
            "Odd"});
            this.cmbParity.Location = new System.Drawing.Point(87, 73);
            this.cmbParity.Name = "cmbParity";
            this.cmbParity.Size = new System.Drawing.Size(237, 21);
            this.cmbParity.TabIndex = 5;
            this.cmbParity.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // cmbDataBits
            // 
            this.cmbDataBits.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbDataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDataBits.FormattingEnabled = true;
            this.cmbDataBits.Items.AddRange(new object[] {
            "7",
            "8",
            "9"});
            this.cmbDataBits.Location = new System.Drawing.Point(87, 100);
            this.cmbDataBits.Name = "cmbDataBits";
            this.cmbDataBits.Size = new System.Drawing.Size(237, 21);
            this.cmbDataBits.TabIndex = 7;
            this.cmbDataBits.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(45, 76);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Parity:";
            // 
            // buttonDa
            // 
            this.buttonDa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDa.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonDa.Location = new System.Drawing.Point(198, 440);
            this.buttonDa.Name = "buttonDa";
            this.buttonDa.Size = new System.Drawing.Size(75, 23);
            this.buttonDa.TabIndex = 5;
            this.buttonDa.Text = "&Sačuvaj";
            this.buttonDa.UseVisualStyleBackColor = true;
            this.buttonDa.Click += new System.EventHandler(this.buttonDa_Click);
            // 
            // buttonNe
            // 
            this.buttonNe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNe.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonNe.Location = new System.Drawing.Point(279, 440);
            this.buttonNe.Name = "buttonNe";
            this.buttonNe.Size = new System.Drawing.Size(75, 23);
            this.buttonNe.TabIndex = 6;
            this.buttonNe.Text = "&Odustani";
            this.buttonNe.UseVisualStyleBackColor = true;
            // 
            // groupBoxPozivanjePomocnogPrograma
            // 
            this.groupBoxPozivanjePomocnogPrograma.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxPozivanjePomocnogPrograma.Controls.Add(this.radioButtonPoStavkama);
            this.groupBoxPozivanjePomocnogPrograma.Controls.Add(this.radioButtonPoRacunu);
            this.groupBoxPozivanjePomocnogPrograma.Location = new System.Drawing.Point(12, 315);
            this.groupBoxPozivanjePomocnogPrograma.Name = "groupBoxPozivanjePomocnogPrograma";
            this.groupBoxPozivanjePomocnogPrograma.Size = new System.Drawing.Size(342, 46);
            this.groupBoxPozivanjePomocnogPrograma.TabIndex = 5;
            this.groupBoxPozivanjePomocnogPrograma.TabStop = false;
            this.groupBoxPozivanjePomocnogPrograma.Text = "Pozivanje pomoćnog programa:";
            // 
            // radioButtonPoStavkama
            // 
            this.radioButtonPoStavkama.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonPoStavkama.AutoSize = true;
            this.radioButtonPoStavkama.Location = new System.Drawing.Point(141, 19);
            this.radioButtonPoStavkama.Name = "radioButtonPoStavkama";
            this.radioButtonPoStavkama.Size = new System.Drawing.Size(86, 17);
            this.radioButtonPoStavkama.TabIndex = 1;
            this.radioButtonPoStavkama.TabStop = true;
            this.radioButtonPoStavkama.Text = "po stavkama";
            this.radioButtonPoStavkama.UseVisualStyleBackColor = true;
            // 
            // radioButtonPoRacunu
            // 
            this.radioButtonPoRacunu.AutoSize = true;
            this.radioButtonPoRacunu.Location = new System.Drawing.Point(6, 19);
            this.radioButtonPoRacunu.Name = "radioButtonPoRacunu";
            this.radioButtonPoRacunu.Size = new System.Drawing.Size(110, 17);
            this.radioButtonPoRacunu.TabIndex = 0;
            this.radioButtonPoRacunu.TabStop = true;
            this.radioButtonPoRacunu.Text = "jednom po računu";
            this.radioButtonPoRacunu.UseVisualStyleBackColor = true;
            // 
            // groupBoxCekanja
            // 
            this.groupBoxCekanja.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxCekanja.Controls.Add(this.labelZavrsetakStavke);
            this.groupBoxCekanja.Controls.Add(this.numericUpDownStavka);
            this.groupBoxCekanja.Controls.Add(this.labelZavrsetakPomocnogPrograma);
            this.groupBoxCekanja.Controls.Add(this.numericUpDownProgram);
            this.groupBoxCekanja.Location = new System.Drawing.Point(12, 367);
            this.groupBoxCekanja.Name = "groupBoxCekanja";
            this.groupBoxCekanja.Size = new System.Drawing.Size(342, 67);
            this.groupBoxCekanja.TabIndex = 7;
            this.groupBoxCekanja.TabStop = false;
            this.groupBoxCekanja.Text = "Čekanja u milisekundima";
            // 
            // labelZavrsetakStavke
            // 
            this.labelZavrsetakStavke.AutoSize = true;
            this.labelZavrsetakStavke.Location = new System.Drawing.Point(6, 42);
            this.labelZavrsetakStavke.Name = "labelZavrsetakStavke";
            this.labelZavrsetakStavke.Size = new System.Drawing.Size(90, 13);
            this.labelZavrsetakStavke.TabIndex = 3;
            this.labelZavrsetakStavke.Text = "Završetak stavke";
            // 
            // numericUpDownStavka
            // 
            this.numericUpDownStavka.Location = new System.Drawing.Point(167, 40);
            this.numericUpDownStavka.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numericUpDownStavka.Name = "numericUpDownStavka";
            this.numericUpDownStavka.Size = new System.Drawing.Size(150, 20);
            this.numericUpDownStavka.TabIndex = 2;
            this.numericUpDownStavka.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // labelZavrsetakPomocnogPrograma
            // 
            this.labelZavrsetakPomocnogPrograma.AutoSize = true;
            this.labelZavrsetakPomocnogPrograma.Location = new System.Drawing.Point(6, 16);
            this.labelZavrsetakPomocnogPrograma.Name = "labelZavrsetakPomocnogPrograma";
            this.labelZavrsetakPomocnogPrograma.Size = new System.Drawing.Size(155, 13);
            this.labelZavrsetakPomocnogPrograma.TabIndex = 1;
            this.labelZavrsetakPomocnogPrograma.Text = "Završetak pomoćnog programa";
            // 
            // numericUpDownProgram
            // 
            this.numericUpDownProgram.Location = new System.Drawing.Point(167, 14);
            this.numericUpDownProgram.Maximum = new decimal(new int[] {
            30000,
            0,
            0,
            0});
            this.numericUpDownProgram.Name = "numericUpDownProgram";
            this.numericUpDownProgram.Size = new System.Drawing.Size(150, 20);
            this.numericUpDownProgram.TabIndex = 0;
            this.numericUpDownProgram.Value = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            // 
            // PodesavanjaFiskalnogStampaca
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonNe;
            this.ClientSize = new System.Drawing.Size(366, 475);
            this.Controls.Add(this.groupBoxCekanja);
            this.Controls.Add(this.groupBoxPozivanjePomocnogPrograma);
            this.Controls.Add(this.buttonNe);
            this.Controls.Add(this.buttonDa);
            this.Controls.Add(this.groupBoxIzborUredjaja);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "PodesavanjaFiskalnogStampaca";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Podešavanja fiskalnog štampača";
            this.Load += new System.EventHandler(this.PodesavanjaFiskalnogStampaca_Load);
            this.Shown += new System.EventHandler(this.PodesavanjaFiskalnogStampaca_Shown);
            this.groupBoxIzborUredjaja.ResumeLayout(false);
            this.groupBoxIzborUredjaja.PerformLayout();
            this.groupBoxParametriPomocnogPrograma.ResumeLayout(false);
            this.groupBoxParametriPomocnogPrograma.PerformLayout();
            this.poslink_verzija_groupBox.ResumeLayout(false);
            this.poslink_verzija_groupBox.PerformLayout();
            this.groupBoxNacinKomunikacije.ResumeLayout(false);
            this.groupBoxNacinKomunikacije.PerformLayout();
            this.groupBoxParametriCOMPorta.ResumeLayout(false);
            this.groupBoxParametriCOMPorta.PerformLayout();
            this.groupBoxPozivanjePomocnogPrograma.ResumeLayout(false);
            this.groupBoxPozivanjePomocnogPrograma.PerformLayout();
            this.groupBoxCekanja.ResumeLayout(false);
            this.groupBoxCekanja.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStavka)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownProgram)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Data.DataTable TabelaUredjaja;
        private System.Windows.Forms.BindingSource PovezivanjeTabeleUredjaja;
        private System.Windows.Forms.GroupBox groupBoxIzborUredjaja;
        private System.Windows.Forms.Label labelIzborUredjaja;
        private System.Windows.Forms.ComboBox comboBoxIzborUredjaja;
        private System.Windows.Forms.Label labelPutanjePomocnogProgramaKoren;
        private System.Windows.Forms.Button buttonPutanjePomocnogPrograma;
        private System.Windows.Forms.TextBox textBoxPutanjePomocnogPrograma;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button buttonDa;
        private System.Windows.Forms.Button buttonNe;
        private System.Windows.Forms.GroupBox groupBoxPozivanjePomocnogPrograma;
        private System.Windows.Forms.RadioButton radioButtonPoStavkama;
        private System.Windows.Forms.RadioButton radioButtonPoRacunu;
        private System.Windows.Forms.GroupBox groupBoxCekanja;
        private System.Windows.Forms.Label labelZavrsetakStavke;
        private System.Windows.Forms.NumericUpDown numericUpDownStavka;
        private System.Windows.Forms.Label labelZavrsetakPomocnogPrograma;
        private System.Windows.Forms.NumericUpDown numericUpDownProgram;
        private System.Windows.Forms.Button buttonPutanjeRazmene;
        private System.Windows.Forms.TextBox textBoxPutanjeRazmene;
        private System.Windows.Forms.Label labelPutanjeRazmene;
        private System.Windows.Forms.GroupBox groupBoxNacinKomunikacije;
        private System.Windows.Forms.RadioButton radioButtonNacinPomocniProgram;
        private System.Windows.Forms.RadioButton radioButtonNacinCOMPort;
        private System.Windows.Forms.GroupBox groupBoxParametriPomocnogPrograma;
        private System.Windows.Forms.GroupBox groupBoxParametriCOMPorta;
        private System.Windows.Forms.Button buttonPortTest;
        private System.Windows.Forms.Label lblComPort;
        private System.Windows.Forms.ComboBox cmbPortName;
        private System.Windows.Forms.Label lblStopBits;
        private System.Windows.Forms.ComboBox cmbBaudRate;
        private System.Windows.Forms.ComboBox cmbStopBits;
        private System.Windows.Forms.Label lblBaudRate;
        private System.Windows.Forms.Label lblDataBits;
        private System.Windows.Forms.ComboBox cmbParity;
        private System.Windows.Forms.ComboBox cmbDataBits;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox poslink_verzija_groupBox;
        private System.Windows.Forms.RadioButton poslink_stara_verzija_radioButton;
        private System.Windows.Forms.RadioButton poslink_nova_verzija_radioButton;
    }
}
