/*
 * Shows cash-register turnover for the program's posting date and warehouse. On load it fills the
 * kasa_promet table for that whole day, and read-only bindings show the current row's totals with
 * two decimals. The radio buttons move the binding between the table's first and last row.
 */
using System;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using RMPCSharpMySql.NorrevexUtil;
using RMPCSharpMySql.NorrevexUtil.Stampe;


namespace RMPCSharpMySql.Kasa
{
    public class Pregled_prometa : Form
    {
        private GroupBox pregled_groupBox;
        private IContainer components;
        private Button buttonNE;
        private System.Windows.Forms.BindingSource kasa_prometBindingSource;
        private DataSetCRStampe dataSetCRStampe;
        private RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.kasa_prometTableAdapter kasa_prometTableAdapter;
        private RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.TableAdapterManager tableAdapterManager;
        private TextBox ukupnoTextBox;
        private TextBox gotovinaTextBox;
        private TextBox karticaTextBox;
        private TextBox cekTextBox;
        private GroupBox od_toga_groupBox;
        private GroupBox groupBox1;
        private RadioButton radioButton2;
        private RadioButton radioButton1;

        public Pregled_prometa()
        {
            InitializeComponent();
        }

        void Pregled_prometa_Load(object sender, EventArgs e)
        {
            DateTime datum = Program.DatumKnjizenja.Date;
            DateTime pocDatum = datum.Date;
            // The end is one second before the next midnight, so the range covers the whole day,
            // from 00:00:00 to 23:59:59.
            DateTime zavDatum = pocDatum.AddDays(1).AddSeconds(-1);
            this.kasa_prometTableAdapter.Fill(dataSetCRStampe.kasa_promet, Program.SifraMagacina, pocDatum, zavDatum);
            // Starting on the first row matches radioButton1, which is checked by default.
            this.kasa_prometBindingSource.MoveFirst();
        }
        void Pregled_prometa_Shown(object sender, EventArgs e)
        {
            buttonNE.Focus();
        }
        /// <summary>
        /// Only radioButton2 is wired, so this handler runs both when it is checked (last row) and
        /// when radioButton1 takes over (first row).
        /// </summary>
        void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                this.kasa_prometBindingSource.MoveLast();

            }
            else
                this.kasa_prometBindingSource.MoveFirst();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// When Ukupno is DBNull, its text box shows the binding's null text instead of a number.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label ukupnoLabel;
            System.Windows.Forms.Label gotovinaLabel;
            System.Windows.Forms.Label karticaLabel;
            System.Windows.Forms.Label cekLabel;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pregled_prometa));
            this.pregled_groupBox = new System.Windows.Forms.GroupBox();
            this.od_toga_groupBox = new System.Windows.Forms.GroupBox();
            this.cekTextBox = new System.Windows.Forms.TextBox();
            this.kasa_prometBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetCRStampe = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampe();
            this.karticaTextBox = new System.Windows.Forms.TextBox();
            this.gotovinaTextBox = new System.Windows.Forms.TextBox();
            this.ukupnoTextBox = new System.Windows.Forms.TextBox();
            this.buttonNE = new System.Windows.Forms.Button();
            this.kasa_prometTableAdapter = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.kasa_prometTableAdapter();
            this.tableAdapterManager = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.TableAdapterManager();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            ukupnoLabel = new System.Windows.Forms.Label();
            gotovinaLabel = new System.Windows.Forms.Label();
            karticaLabel = new System.Windows.Forms.Label();
            cekLabel = new System.Windows.Forms.Label();
            this.pregled_groupBox.SuspendLayout();
            this.od_toga_groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kasa_prometBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetCRStampe)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ukupnoLabel
            // 
            ukupnoLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            ukupnoLabel.AutoSize = true;
            ukupnoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            ukupnoLabel.Location = new System.Drawing.Point(14, 78);
            ukupnoLabel.Name = "ukupnoLabel";
            ukupnoLabel.Size = new System.Drawing.Size(55, 13);
            ukupnoLabel.TabIndex = 0;
            ukupnoLabel.Text = "Ukupno:";
            // 
            // gotovinaLabel
            // 
            gotovinaLabel.AutoSize = true;
            gotovinaLabel.Location = new System.Drawing.Point(8, 22);
            gotovinaLabel.Name = "gotovinaLabel";
            gotovinaLabel.Size = new System.Drawing.Size(53, 13);
            gotovinaLabel.TabIndex = 2;
            gotovinaLabel.Text = "Gotovina:";
            // 
            // karticaLabel
            // 
            karticaLabel.AutoSize = true;
            karticaLabel.Location = new System.Drawing.Point(8, 48);
            karticaLabel.Name = "karticaLabel";
            karticaLabel.Size = new System.Drawing.Size(43, 13);
            karticaLabel.TabIndex = 4;
            karticaLabel.Text = "Kartica:";
            // 
            // cekLabel
            // 
            cekLabel.AutoSize = true;
            cekLabel.Location = new System.Drawing.Point(8, 74);
            cekLabel.Name = "cekLabel";
            cekLabel.Size = new System.Drawing.Size(29, 13);
            cekLabel.TabIndex = 6;
            cekLabel.Text = "Ček:";
            // 
            // pregled_groupBox
            // 
            this.pregled_groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pregled_groupBox.Controls.Add(this.groupBox1);
            this.pregled_groupBox.Controls.Add(this.od_toga_groupBox);
            this.pregled_groupBox.Controls.Add(ukupnoLabel);
            this.pregled_groupBox.Controls.Add(this.ukupnoTextBox);
            this.pregled_groupBox.Location = new System.Drawing.Point(12, 12);
            this.pregled_groupBox.Name = "pregled_groupBox";
            this.pregled_groupBox.Size = new System.Drawing.Size(244, 211);
            this.pregled_groupBox.TabIndex = 0;
            this.pregled_groupBox.TabStop = false;
            this.pregled_groupBox.Text = "Ostvareni promet";
            // 
            // od_toga_groupBox
            // 
            this.od_toga_groupBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.od_toga_groupBox.Controls.Add(gotovinaLabel);
            this.od_toga_groupBox.Controls.Add(this.cekTextBox);
            this.od_toga_groupBox.Controls.Add(cekLabel);
            this.od_toga_groupBox.Controls.Add(this.karticaTextBox);
            this.od_toga_groupBox.Controls.Add(this.gotovinaTextBox);
            this.od_toga_groupBox.Controls.Add(karticaLabel);
            this.od_toga_groupBox.Location = new System.Drawing.Point(6, 101);
            this.od_toga_groupBox.Name = "od_toga_groupBox";
            this.od_toga_groupBox.Size = new System.Drawing.Size(232, 104);
            this.od_toga_groupBox.TabIndex = 8;
            this.od_toga_groupBox.TabStop = false;
            this.od_toga_groupBox.Text = "od toga";
            // 
            // cekTextBox
            // 
            this.cekTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.kasa_prometBindingSource, "Cek", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "N2"));
            this.cekTextBox.Location = new System.Drawing.Point(101, 71);
            this.cekTextBox.Name = "cekTextBox";
            this.cekTextBox.Size = new System.Drawing.Size(125, 20);
            this.cekTextBox.TabIndex = 7;
            this.cekTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // kasa_prometBindingSource
            // 
            this.kasa_prometBindingSource.DataMember = "kasa_promet";
            this.kasa_prometBindingSource.DataSource = this.dataSetCRStampe;
            // 
            // dataSetCRStampe
            // 
            this.dataSetCRStampe.DataSetName = "DataSetCRStampe";
            this.dataSetCRStampe.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // karticaTextBox
            // 
            this.karticaTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.kasa_prometBindingSource, "Kartica", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "N2"));
            this.karticaTextBox.Location = new System.Drawing.Point(101, 45);
            this.karticaTextBox.Name = "karticaTextBox";
            this.karticaTextBox.Size = new System.Drawing.Size(125, 20);
            this.karticaTextBox.TabIndex = 5;
            this.karticaTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // gotovinaTextBox
            // 
            this.gotovinaTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.kasa_prometBindingSource, "Gotovina", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "N2"));
            this.gotovinaTextBox.Location = new System.Drawing.Point(101, 19);
            this.gotovinaTextBox.Name = "gotovinaTextBox";
            this.gotovinaTextBox.Size = new System.Drawing.Size(125, 20);
            this.gotovinaTextBox.TabIndex = 3;
            this.gotovinaTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ukupnoTextBox
            // 
            this.ukupnoTextBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.ukupnoTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.kasa_prometBindingSource, "Ukupno", true, System.Windows.Forms.DataSourceUpdateMode.Never, "--  Nema prodaje  --", "N2"));
            this.ukupnoTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ukupnoTextBox.Location = new System.Drawing.Point(107, 75);
            this.ukupnoTextBox.Name = "ukupnoTextBox";
            this.ukupnoTextBox.Size = new System.Drawing.Size(125, 20);
            this.ukupnoTextBox.TabIndex = 1;
            this.ukupnoTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // buttonNE
            // 
            this.buttonNE.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNE.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonNE.Location = new System.Drawing.Point(97, 229);
            this.buttonNE.Name = "buttonNE";
            this.buttonNE.Size = new System.Drawing.Size(75, 23);
            this.buttonNE.TabIndex = 2;
            this.buttonNE.Text = "&Zatvori";
            this.buttonNE.UseVisualStyleBackColor = true;
            // 
            // kasa_prometTableAdapter
            // 
            this.kasa_prometTableAdapter.ClearBeforeFill = true;
            // 
            // tableAdapterManager
            // 
            this.tableAdapterManager.BackupDataSetBeforeUpdate = false;
            this.tableAdapterManager.CenovnikTableAdapter = null;
            this.tableAdapterManager.Connection = null;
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
            this.tableAdapterManager.sati_radaTableAdapter = null;
            this.tableAdapterManager.sati_radne_organizacijeTableAdapter = null;
            this.tableAdapterManager.StavkeRadnihNalogaTableAdapter = null;
            this.tableAdapterManager.tip_obracunaTableAdapter = null;
            this.tableAdapterManager.UpdateOrder = RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.TableAdapterManager.UpdateOrderOption.InsertUpdateDelete;
            this.tableAdapterManager.usaglasavanje_kepuTableAdapter = null;
            this.tableAdapterManager.Veza_cenovnika_i_robeTableAdapter = null;
            this.tableAdapterManager.vlasnik_programaTableAdapter = null;
            this.tableAdapterManager.zaradeTableAdapter = null;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Location = new System.Drawing.Point(6, 19);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(232, 48);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Period";
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(6, 19);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(54, 17);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "danas";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(69, 19);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(157, 17);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.Text = "od poslednje predaje smene";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // Pregled_prometa
            // 
            this.AcceptButton = this.buttonNE;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonNE;
            this.ClientSize = new System.Drawing.Size(268, 264);
            this.Controls.Add(this.buttonNE);
            this.Controls.Add(this.pregled_groupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Pregled_prometa";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pregled prometa";
            this.Load += new System.EventHandler(this.Pregled_prometa_Load);
            this.Shown += new System.EventHandler(this.Pregled_prometa_Shown);
            this.pregled_groupBox.ResumeLayout(false);
            this.pregled_groupBox.PerformLayout();
            this.od_toga_groupBox.ResumeLayout(false);
            this.od_toga_groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kasa_prometBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetCRStampe)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

    }
}
