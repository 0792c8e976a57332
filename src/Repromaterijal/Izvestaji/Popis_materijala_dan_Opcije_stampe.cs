/*
 * Modal print-options dialog for a material inventory report. The public properties read and write
 * the option controls directly, so a caller can preset them before ShowDialog and read them once
 * the buttons return OK or Cancel. The two handlers enable each nested option group only when its
 * parent choice is selected. This mirrors the designer defaults, where Lista is checked and the
 * column group starts disabled.
 */
using System;
using System.Windows.Forms;

namespace RMPCSharpMySql.Repromaterijal.Izvestaji
{   public class Popis_materijala_dan_Opcije_stampe : System.Windows.Forms.Form
    {   private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBoxOpcije;
        private System.Windows.Forms.CheckBox checkBoxKnjigovodstvenaKolicina;
        private System.Windows.Forms.Panel panelNabavnaCenaTip;
        private System.Windows.Forms.RadioButton radioButtonNabavnaCenaProsecna;
        private System.Windows.Forms.RadioButton radioButtonNabavnaCenaPoslednja;
        private System.Windows.Forms.CheckBox checkBoxNabavnaCena;
        private System.Windows.Forms.RadioButton radioButtonPopis;
        private System.Windows.Forms.RadioButton radioButtonLista;
        private System.Windows.Forms.Button buttonNe;
        private System.Windows.Forms.Button buttonDA;
        private System.Windows.Forms.GroupBox groupBoxKolone;

        /// <summary>
        /// Lista and Popis share groupBoxOpcije, so checking one radio clears the other.
        /// </summary>
        public bool Lista
        {   get { return radioButtonLista.Checked; }
            set { radioButtonLista.Checked = value; }
        }
        public bool KnjigovodstvenaKolicina
        {   get { return checkBoxKnjigovodstvenaKolicina.Checked; }
            set { checkBoxKnjigovodstvenaKolicina.Checked = value; }
        }
        /// <summary>
        /// The properties report Checked state even while their group is disabled. Callers should
        /// read NabavnaCena before trusting NabavnaCenaPoslednja.
        /// </summary>
        public bool NabavnaCena
        {   get { return checkBoxNabavnaCena.Checked; }
            set { checkBoxNabavnaCena.Checked = value; }
        }
        /// <summary>
        /// False means the average-price radio is selected, since both price radios share
        /// panelNabavnaCenaTip.
        /// </summary>
        public bool NabavnaCenaPoslednja
        {   get { return radioButtonNabavnaCenaPoslednja.Checked; }
            set { radioButtonNabavnaCenaPoslednja.Checked = value; }
        }
        public Popis_materijala_dan_Opcije_stampe()
        {   InitializeComponent();
        }

        /// <summary>
        /// This handler is wired only to Popis. It fires whenever Popis turns on or off, including
        /// when Lista is checked, so the optional columns are enabled exactly while Popis is
        /// chosen.
        /// </summary>
        private void radioButtonPopis_CheckedChanged(object sender, EventArgs e)
        {   groupBoxKolone.Enabled = ((RadioButton)sender).Checked;
        }

        /// <summary>
        /// This enables the price-type choice only while the purchase-price column is requested.
        /// The panel starts disabled to match the unchecked box.
        /// </summary>
        private void checkBoxNabavnaCena_CheckedChanged(object sender, EventArgs e)
        {   panelNabavnaCenaTip.Enabled = ((CheckBox)sender).Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Popis_materijala_dan_Opcije_stampe));
            this.groupBoxOpcije = new System.Windows.Forms.GroupBox();
            this.groupBoxKolone = new System.Windows.Forms.GroupBox();
            this.checkBoxKnjigovodstvenaKolicina = new System.Windows.Forms.CheckBox();
            this.panelNabavnaCenaTip = new System.Windows.Forms.Panel();
            this.radioButtonNabavnaCenaProsecna = new System.Windows.Forms.RadioButton();
            this.radioButtonNabavnaCenaPoslednja = new System.Windows.Forms.RadioButton();
            this.checkBoxNabavnaCena = new System.Windows.Forms.CheckBox();
            this.radioButtonLista = new System.Windows.Forms.RadioButton();
            this.radioButtonPopis = new System.Windows.Forms.RadioButton();
            this.buttonNe = new System.Windows.Forms.Button();
            this.buttonDA = new System.Windows.Forms.Button();
            this.groupBoxOpcije.SuspendLayout();
            this.groupBoxKolone.SuspendLayout();
            this.panelNabavnaCenaTip.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxOpcije
            // 
            this.groupBoxOpcije.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxOpcije.Controls.Add(this.groupBoxKolone);
            this.groupBoxOpcije.Controls.Add(this.radioButtonLista);
            this.groupBoxOpcije.Controls.Add(this.radioButtonPopis);
            this.groupBoxOpcije.Location = new System.Drawing.Point(12, 12);
            this.groupBoxOpcije.Name = "groupBoxOpcije";
            this.groupBoxOpcije.Size = new System.Drawing.Size(294, 139);
            this.groupBoxOpcije.TabIndex = 0;
            this.groupBoxOpcije.TabStop = false;
            this.groupBoxOpcije.Text = "&Izaberite opcije štampe";
            // 
            // groupBoxKolone
            // 
            this.groupBoxKolone.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxKolone.Controls.Add(this.checkBoxKnjigovodstvenaKolicina);
            this.groupBoxKolone.Controls.Add(this.panelNabavnaCenaTip);
            this.groupBoxKolone.Controls.Add(this.checkBoxNabavnaCena);
            this.groupBoxKolone.Enabled = false;
            this.groupBoxKolone.Location = new System.Drawing.Point(23, 65);
            this.groupBoxKolone.Name = "groupBoxKolone";
            this.groupBoxKolone.Size = new System.Drawing.Size(265, 68);
            this.groupBoxKolone.TabIndex = 10;
            this.groupBoxKolone.TabStop = false;
            this.groupBoxKolone.Text = "&Opcionalne kolone";
            // 
            // checkBoxKnjigovodstvenaKolicina
            // 
            this.checkBoxKnjigovodstvenaKolicina.AutoSize = true;
            this.checkBoxKnjigovodstvenaKolicina.Checked = true;
            this.checkBoxKnjigovodstvenaKolicina.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxKnjigovodstvenaKolicina.Location = new System.Drawing.Point(6, 19);
            this.checkBoxKnjigovodstvenaKolicina.Name = "checkBoxKnjigovodstvenaKolicina";
            this.checkBoxKnjigovodstvenaKolicina.Size = new System.Drawing.Size(144, 17);
            this.checkBoxKnjigovodstvenaKolicina.TabIndex = 2;
            this.checkBoxKnjigovodstvenaKolicina.Text = "Knjigovodstvena &količina";
            this.checkBoxKnjigovodstvenaKolicina.UseVisualStyleBackColor = true;
            // 
            // panelNabavnaCenaTip
            // 
            this.panelNabavnaCenaTip.Controls.Add(this.radioButtonNabavnaCenaProsecna);
            this.panelNabavnaCenaTip.Controls.Add(this.radioButtonNabavnaCenaPoslednja);
            this.panelNabavnaCenaTip.Enabled = false;
            this.panelNabavnaCenaTip.Location = new System.Drawing.Point(109, 36);
            this.panelNabavnaCenaTip.Name = "panelNabavnaCenaTip";
            this.panelNabavnaCenaTip.Size = new System.Drawing.Size(155, 31);
            this.panelNabavnaCenaTip.TabIndex = 8;
            // 
            // radioButtonNabavnaCenaProsecna
            // 
            this.radioButtonNabavnaCenaProsecna.AutoSize = true;
            this.radioButtonNabavnaCenaProsecna.Checked = true;
            this.radioButtonNabavnaCenaProsecna.Location = new System.Drawing.Point(3, 7);
            this.radioButtonNabavnaCenaProsecna.Name = "radioButtonNabavnaCenaProsecna";
            this.radioButtonNabavnaCenaProsecna.Size = new System.Drawing.Size(69, 17);
            this.radioButtonNabavnaCenaProsecna.TabIndex = 4;
            this.radioButtonNabavnaCenaProsecna.TabStop = true;
            this.radioButtonNabavnaCenaProsecna.Text = "p&rosečna";
            this.radioButtonNabavnaCenaProsecna.UseVisualStyleBackColor = true;
            // 
            // radioButtonNabavnaCenaPoslednja
            // 
            this.radioButtonNabavnaCenaPoslednja.AutoSize = true;
            this.radioButtonNabavnaCenaPoslednja.Location = new System.Drawing.Point(78, 7);
            this.radioButtonNabavnaCenaPoslednja.Name = "radioButtonNabavnaCenaPoslednja";
            this.radioButtonNabavnaCenaPoslednja.Size = new System.Drawing.Size(70, 17);
            this.radioButtonNabavnaCenaPoslednja.TabIndex = 5;
            this.radioButtonNabavnaCenaPoslednja.Text = "po&slednja";
            this.radioButtonNabavnaCenaPoslednja.UseVisualStyleBackColor = true;
            // 
            // checkBoxNabavnaCena
            // 
            this.checkBoxNabavnaCena.AutoSize = true;
            this.checkBoxNabavnaCena.Location = new System.Drawing.Point(6, 42);
            this.checkBoxNabavnaCena.Name = "checkBoxNabavnaCena";
            this.checkBoxNabavnaCena.Size = new System.Drawing.Size(97, 17);
            this.checkBoxNabavnaCena.TabIndex = 3;
            this.checkBoxNabavnaCena.Text = "Nabavna &cena";
            this.checkBoxNabavnaCena.UseVisualStyleBackColor = true;
            this.checkBoxNabavnaCena.CheckedChanged += new System.EventHandler(this.checkBoxNabavnaCena_CheckedChanged);
            // 
            // radioButtonLista
            // 
            this.radioButtonLista.AutoSize = true;
            this.radioButtonLista.Checked = true;
            this.radioButtonLista.Location = new System.Drawing.Point(6, 19);
            this.radioButtonLista.Name = "radioButtonLista";
            this.radioButtonLista.Size = new System.Drawing.Size(149, 17);
            this.radioButtonLista.TabIndex = 0;
            this.radioButtonLista.TabStop = true;
            this.radioButtonLista.Text = "Popisna &lista - bez količine";
            this.radioButtonLista.UseVisualStyleBackColor = true;
            // 
            // radioButtonPopis
            // 
            this.radioButtonPopis.AutoSize = true;
            this.radioButtonPopis.Location = new System.Drawing.Point(6, 42);
            this.radioButtonPopis.Name = "radioButtonPopis";
            this.radioButtonPopis.Size = new System.Drawing.Size(51, 17);
            this.radioButtonPopis.TabIndex = 1;
            this.radioButtonPopis.Text = "&Popis";
            this.radioButtonPopis.UseVisualStyleBackColor = true;
            this.radioButtonPopis.CheckedChanged += new System.EventHandler(this.radioButtonPopis_CheckedChanged);
            // 
            // buttonNe
            // 
            this.buttonNe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNe.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonNe.Location = new System.Drawing.Point(231, 161);
            this.buttonNe.Name = "buttonNe";
            this.buttonNe.Size = new System.Drawing.Size(75, 23);
            this.buttonNe.TabIndex = 1;
            this.buttonNe.Text = "&Odustani";
            this.buttonNe.UseVisualStyleBackColor = true;
            // 
            // buttonDA
            // 
            this.buttonDA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDA.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonDA.Location = new System.Drawing.Point(150, 161);
            this.buttonDA.Name = "buttonDA";
            this.buttonDA.Size = new System.Drawing.Size(75, 23);
            this.buttonDA.TabIndex = 2;
            this.buttonDA.Text = "Š&tampaj";
            this.buttonDA.UseVisualStyleBackColor = true;
            // 
            // Popis_materijala_dan_Opcije_stampe
            // 
            this.AcceptButton = this.buttonDA;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonNe;
            this.ClientSize = new System.Drawing.Size(318, 196);
            this.Controls.Add(this.buttonDA);
            this.Controls.Add(this.buttonNe);
            this.Controls.Add(this.groupBoxOpcije);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Popis_materijala_dan_Opcije_stampe";
            this.Text = "Opcije štampe";
            this.groupBoxOpcije.ResumeLayout(false);
            this.groupBoxOpcije.PerformLayout();
            this.groupBoxKolone.ResumeLayout(false);
            this.groupBoxKolone.PerformLayout();
            this.panelNabavnaCenaTip.ResumeLayout(false);
            this.panelNabavnaCenaTip.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
