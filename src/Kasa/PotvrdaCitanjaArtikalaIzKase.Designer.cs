namespace RMPCSharpMySql.Kasa
{
    partial class PotvrdaCitanjaArtikalaIzKase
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PotvrdaCitanjaArtikalaIzKase));
            this.groupBoxOpis = new System.Windows.Forms.GroupBox();
            this.labelOpis = new System.Windows.Forms.Label();
            this.groupBoxParametri = new System.Windows.Forms.GroupBox();
            this.textBoxDoPLU = new System.Windows.Forms.TextBox();
            this.textBoxOdPLU = new System.Windows.Forms.TextBox();
            this.labelProcenjenoVreme = new System.Windows.Forms.Label();
            this.labelDoPLU = new System.Windows.Forms.Label();
            this.labelOdPLU = new System.Windows.Forms.Label();
            this.labelParametri = new System.Windows.Forms.Label();
            this.buttonDA = new System.Windows.Forms.Button();
            this.buttonNe = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.groupBoxOpis.SuspendLayout();
            this.groupBoxParametri.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxOpis
            // 
            this.groupBoxOpis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxOpis.Controls.Add(this.labelOpis);
            this.groupBoxOpis.Location = new System.Drawing.Point(12, 12);
            this.groupBoxOpis.Name = "groupBoxOpis";
            this.groupBoxOpis.Size = new System.Drawing.Size(454, 124);
            this.groupBoxOpis.TabIndex = 0;
            this.groupBoxOpis.TabStop = false;
            this.groupBoxOpis.Text = "Opis";
            // 
            // labelOpis
            // 
            this.labelOpis.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelOpis.Location = new System.Drawing.Point(6, 16);
            this.labelOpis.Name = "labelOpis";
            this.labelOpis.Size = new System.Drawing.Size(442, 105);
            this.labelOpis.TabIndex = 0;
            this.labelOpis.Text = resources.GetString("labelOpis.Text");
            this.labelOpis.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBoxParametri
            // 
            this.groupBoxParametri.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxParametri.Controls.Add(this.textBoxDoPLU);
            this.groupBoxParametri.Controls.Add(this.textBoxOdPLU);
            this.groupBoxParametri.Controls.Add(this.labelProcenjenoVreme);
            this.groupBoxParametri.Controls.Add(this.labelDoPLU);
            this.groupBoxParametri.Controls.Add(this.labelOdPLU);
            this.groupBoxParametri.Controls.Add(this.labelParametri);
            this.groupBoxParametri.Location = new System.Drawing.Point(12, 142);
            this.groupBoxParametri.Name = "groupBoxParametri";
            this.groupBoxParametri.Size = new System.Drawing.Size(454, 204);
            this.groupBoxParametri.TabIndex = 1;
            this.groupBoxParametri.TabStop = false;
            this.groupBoxParametri.Text = "Parametri";
            // 
            // textBoxDoPLU
            // 
            this.textBoxDoPLU.Location = new System.Drawing.Point(371, 137);
            this.textBoxDoPLU.MaxLength = 10;
            this.textBoxDoPLU.Name = "textBoxDoPLU";
            this.textBoxDoPLU.Size = new System.Drawing.Size(77, 20);
            this.textBoxDoPLU.TabIndex = 7;
            this.textBoxDoPLU.TextChanged += new System.EventHandler(this.textBoxDoPLU_TextChanged);
            // 
            // textBoxOdPLU
            // 
            this.textBoxOdPLU.Location = new System.Drawing.Point(117, 137);
            this.textBoxOdPLU.MaxLength = 10;
            this.textBoxOdPLU.Name = "textBoxOdPLU";
            this.textBoxOdPLU.Size = new System.Drawing.Size(77, 20);
            this.textBoxOdPLU.TabIndex = 6;
            this.textBoxOdPLU.TextChanged += new System.EventHandler(this.textBoxOdPLU_TextChanged);
            // 
            // labelProcenjenoVreme
            // 
            this.labelProcenjenoVreme.AutoSize = true;
            this.labelProcenjenoVreme.Location = new System.Drawing.Point(6, 171);
            this.labelProcenjenoVreme.Name = "labelProcenjenoVreme";
            this.labelProcenjenoVreme.Size = new System.Drawing.Size(130, 13);
            this.labelProcenjenoVreme.TabIndex = 5;
            this.labelProcenjenoVreme.Text = "Procenjeno vreme čitanja:";
            // 
            // labelDoPLU
            // 
            this.labelDoPLU.AutoSize = true;
            this.labelDoPLU.Location = new System.Drawing.Point(260, 140);
            this.labelDoPLU.Name = "labelDoPLU";
            this.labelDoPLU.Size = new System.Drawing.Size(105, 13);
            this.labelDoPLU.TabIndex = 4;
            this.labelDoPLU.Text = "do PLU (uključujući):";
            // 
            // labelOdPLU
            // 
            this.labelOdPLU.AutoSize = true;
            this.labelOdPLU.Location = new System.Drawing.Point(6, 140);
            this.labelOdPLU.Name = "labelOdPLU";
            this.labelOdPLU.Size = new System.Drawing.Size(105, 13);
            this.labelOdPLU.TabIndex = 3;
            this.labelOdPLU.Text = "od PLU (uključujući):";
            // 
            // labelParametri
            // 
            this.labelParametri.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelParametri.Location = new System.Drawing.Point(6, 16);
            this.labelParametri.Name = "labelParametri";
            this.labelParametri.Size = new System.Drawing.Size(442, 106);
            this.labelParametri.TabIndex = 0;
            this.labelParametri.Text = resources.GetString("labelParametri.Text");
            // 
            // buttonDA
            // 
            this.buttonDA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDA.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonDA.Location = new System.Drawing.Point(310, 352);
            this.buttonDA.Name = "buttonDA";
            this.buttonDA.Size = new System.Drawing.Size(75, 23);
            this.buttonDA.TabIndex = 2;
            this.buttonDA.Text = "&U redu";
            this.buttonDA.UseVisualStyleBackColor = true;
            this.buttonDA.Click += new System.EventHandler(this.buttonDA_Click);
            // 
            // buttonNe
            // 
            this.buttonNe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNe.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonNe.Location = new System.Drawing.Point(391, 352);
            this.buttonNe.Name = "buttonNe";
            this.buttonNe.Size = new System.Drawing.Size(75, 23);
            this.buttonNe.TabIndex = 3;
            this.buttonNe.Text = "&Odustani";
            this.buttonNe.UseVisualStyleBackColor = true;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 352);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(194, 23);
            this.progressBar1.TabIndex = 4;
            this.progressBar1.Visible = false;
            // 
            // PotvrdaCitanjaArtikalaIzKase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonNe;
            this.ClientSize = new System.Drawing.Size(478, 387);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.buttonNe);
            this.Controls.Add(this.buttonDA);
            this.Controls.Add(this.groupBoxParametri);
            this.Controls.Add(this.groupBoxOpis);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PotvrdaCitanjaArtikalaIzKase";
            this.Text = "Potvrda čitanja artikala iz kase";
            this.Load += new System.EventHandler(this.PotvrdaCitanjaArtikalaIzKase_Load);
            this.groupBoxOpis.ResumeLayout(false);
            this.groupBoxParametri.ResumeLayout(false);
            this.groupBoxParametri.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxOpis;
        private System.Windows.Forms.GroupBox groupBoxParametri;
        private System.Windows.Forms.Label labelOpis;
        private System.Windows.Forms.Button buttonDA;
        private System.Windows.Forms.Button buttonNe;
        private System.Windows.Forms.Label labelParametri;
        private System.Windows.Forms.Label labelDoPLU;
        private System.Windows.Forms.Label labelOdPLU;
        private System.Windows.Forms.Label labelProcenjenoVreme;
        private System.Windows.Forms.TextBox textBoxDoPLU;
        private System.Windows.Forms.TextBox textBoxOdPLU;
        private System.Windows.Forms.ProgressBar progressBar1;
    }
}
