namespace RMPCSharpMySql.Kasa
{
    partial class Azuriranje_internih_brojaca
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Azuriranje_internih_brojaca));
            this.broj_isecka_groupBox = new System.Windows.Forms.GroupBox();
            this.broj_isecka_opis_label = new System.Windows.Forms.Label();
            this.broj_isecka_numericUpDown = new System.Windows.Forms.NumericUpDown();
            this.broj_isecka_label = new System.Windows.Forms.Label();
            this.broj_bona_groupBox = new System.Windows.Forms.GroupBox();
            this.broj_bona_opis_label = new System.Windows.Forms.Label();
            this.broj_bona_datum_reseta_textBox = new System.Windows.Forms.TextBox();
            this.broj_bona_datum_reseta_label = new System.Windows.Forms.Label();
            this.broj_bona_numericUpDown = new System.Windows.Forms.NumericUpDown();
            this.broj_bona_label = new System.Windows.Forms.Label();
            this.button_DA = new System.Windows.Forms.Button();
            this.button_NE = new System.Windows.Forms.Button();
            this.broj_isecka_groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.broj_isecka_numericUpDown)).BeginInit();
            this.broj_bona_groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.broj_bona_numericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // broj_isecka_groupBox
            // 
            this.broj_isecka_groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.broj_isecka_groupBox.Controls.Add(this.broj_isecka_opis_label);
            this.broj_isecka_groupBox.Controls.Add(this.broj_isecka_numericUpDown);
            this.broj_isecka_groupBox.Controls.Add(this.broj_isecka_label);
            this.broj_isecka_groupBox.Location = new System.Drawing.Point(12, 12);
            this.broj_isecka_groupBox.Name = "broj_isecka_groupBox";
            this.broj_isecka_groupBox.Size = new System.Drawing.Size(526, 110);
            this.broj_isecka_groupBox.TabIndex = 0;
            this.broj_isecka_groupBox.TabStop = false;
            this.broj_isecka_groupBox.Text = "Interni brojač fiskalnog računa";
            // 
            // broj_isecka_opis_label
            // 
            this.broj_isecka_opis_label.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.broj_isecka_opis_label.Location = new System.Drawing.Point(6, 16);
            this.broj_isecka_opis_label.Name = "broj_isecka_opis_label";
            this.broj_isecka_opis_label.Size = new System.Drawing.Size(514, 65);
            this.broj_isecka_opis_label.TabIndex = 2;
            this.broj_isecka_opis_label.Text = resources.GetString("broj_isecka_opis_label.Text");
            // 
            // broj_isecka_numericUpDown
            // 
            this.broj_isecka_numericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.broj_isecka_numericUpDown.Location = new System.Drawing.Point(370, 84);
            this.broj_isecka_numericUpDown.Maximum = new decimal(new int[] {
            -727379969,
            232,
            0,
            0});
            this.broj_isecka_numericUpDown.Name = "broj_isecka_numericUpDown";
            this.broj_isecka_numericUpDown.Size = new System.Drawing.Size(150, 20);
            this.broj_isecka_numericUpDown.TabIndex = 1;
            this.broj_isecka_numericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // broj_isecka_label
            // 
            this.broj_isecka_label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.broj_isecka_label.AutoSize = true;
            this.broj_isecka_label.Location = new System.Drawing.Point(6, 86);
            this.broj_isecka_label.Name = "broj_isecka_label";
            this.broj_isecka_label.Size = new System.Drawing.Size(356, 13);
            this.broj_isecka_label.TabIndex = 0;
            this.broj_isecka_label.Text = "Poslednja vrednost (naredni račun će imati broj iz polja povećan za jedan):";
            // 
            // broj_bona_groupBox
            // 
            this.broj_bona_groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.broj_bona_groupBox.Controls.Add(this.broj_bona_opis_label);
            this.broj_bona_groupBox.Controls.Add(this.broj_bona_datum_reseta_textBox);
            this.broj_bona_groupBox.Controls.Add(this.broj_bona_datum_reseta_label);
            this.broj_bona_groupBox.Controls.Add(this.broj_bona_numericUpDown);
            this.broj_bona_groupBox.Controls.Add(this.broj_bona_label);
            this.broj_bona_groupBox.Location = new System.Drawing.Point(12, 128);
            this.broj_bona_groupBox.Name = "broj_bona_groupBox";
            this.broj_bona_groupBox.Size = new System.Drawing.Size(526, 127);
            this.broj_bona_groupBox.TabIndex = 0;
            this.broj_bona_groupBox.TabStop = false;
            this.broj_bona_groupBox.Text = "Interni brojač bon-a";
            // 
            // broj_bona_opis_label
            // 
            this.broj_bona_opis_label.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.broj_bona_opis_label.Location = new System.Drawing.Point(6, 16);
            this.broj_bona_opis_label.Name = "broj_bona_opis_label";
            this.broj_bona_opis_label.Size = new System.Drawing.Size(514, 56);
            this.broj_bona_opis_label.TabIndex = 5;
            this.broj_bona_opis_label.Text = "Ovaj brojač se koristi za kreiranje bonova (datoteke za fiskalni račun).\r\nSvakog narednog dana kreće od jedan.\r\nUkoliko je neophodno, onda ovde može ručno da se ažurira.";
            // 
            // broj_bona_datum_reseta_textBox
            // 
            this.broj_bona_datum_reseta_textBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.broj_bona_datum_reseta_textBox.Location = new System.Drawing.Point(370, 101);
            this.broj_bona_datum_reseta_textBox.Name = "broj_bona_datum_reseta_textBox";
            this.broj_bona_datum_reseta_textBox.ReadOnly = true;
            this.broj_bona_datum_reseta_textBox.Size = new System.Drawing.Size(150, 20);
            this.broj_bona_datum_reseta_textBox.TabIndex = 4;
            this.broj_bona_datum_reseta_textBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // broj_bona_datum_reseta_label
            // 
            this.broj_bona_datum_reseta_label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.broj_bona_datum_reseta_label.AutoSize = true;
            this.broj_bona_datum_reseta_label.Location = new System.Drawing.Point(6, 104);
            this.broj_bona_datum_reseta_label.Name = "broj_bona_datum_reseta_label";
            this.broj_bona_datum_reseta_label.Size = new System.Drawing.Size(164, 13);
            this.broj_bona_datum_reseta_label.TabIndex = 3;
            this.broj_bona_datum_reseta_label.Text = "Datum i vreme poslednjeg reseta:";
            // 
            // broj_bona_numericUpDown
            // 
            this.broj_bona_numericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.broj_bona_numericUpDown.Location = new System.Drawing.Point(370, 75);
            this.broj_bona_numericUpDown.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.broj_bona_numericUpDown.Name = "broj_bona_numericUpDown";
            this.broj_bona_numericUpDown.Size = new System.Drawing.Size(150, 20);
            this.broj_bona_numericUpDown.TabIndex = 1;
            this.broj_bona_numericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // broj_bona_label
            // 
            this.broj_bona_label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.broj_bona_label.AutoSize = true;
            this.broj_bona_label.Location = new System.Drawing.Point(6, 77);
            this.broj_bona_label.Name = "broj_bona_label";
            this.broj_bona_label.Size = new System.Drawing.Size(347, 13);
            this.broj_bona_label.TabIndex = 0;
            this.broj_bona_label.Text = "Poslednja vrednost (naredni bon će imati broj iz polja povećan za jedan):";
            // 
            // button_DA
            // 
            this.button_DA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_DA.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_DA.Location = new System.Drawing.Point(382, 261);
            this.button_DA.Name = "button_DA";
            this.button_DA.Size = new System.Drawing.Size(75, 23);
            this.button_DA.TabIndex = 0;
            this.button_DA.Text = "&Sačuvaj";
            this.button_DA.UseVisualStyleBackColor = true;
            this.button_DA.Click += new System.EventHandler(this.button_DA_Click);
            // 
            // button_NE
            // 
            this.button_NE.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_NE.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_NE.Location = new System.Drawing.Point(463, 261);
            this.button_NE.Name = "button_NE";
            this.button_NE.Size = new System.Drawing.Size(75, 23);
            this.button_NE.TabIndex = 1;
            this.button_NE.Text = "&Odustani";
            this.button_NE.UseVisualStyleBackColor = true;
            // 
            // Azuriranje_internih_brojaca
            // 
            this.AcceptButton = this.button_DA;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_NE;
            this.ClientSize = new System.Drawing.Size(550, 296);
            this.Controls.Add(this.button_DA);
            this.Controls.Add(this.button_NE);
            this.Controls.Add(this.broj_bona_groupBox);
            this.Controls.Add(this.broj_isecka_groupBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Azuriranje_internih_brojaca";
            this.Text = "Ažuriranje internih brojača";
            this.Load += new System.EventHandler(this.Azuriranje_internih_brojaca_Load);
            this.broj_isecka_groupBox.ResumeLayout(false);
            this.broj_isecka_groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.broj_isecka_numericUpDown)).EndInit();
            this.broj_bona_groupBox.ResumeLayout(false);
            this.broj_bona_groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.broj_bona_numericUpDown)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.GroupBox broj_isecka_groupBox;
        private System.Windows.Forms.GroupBox broj_bona_groupBox;
        private System.Windows.Forms.Button button_DA;
        private System.Windows.Forms.Button button_NE;
        private System.Windows.Forms.NumericUpDown broj_isecka_numericUpDown;
        private System.Windows.Forms.Label broj_isecka_label;
        private System.Windows.Forms.TextBox broj_bona_datum_reseta_textBox;
        private System.Windows.Forms.Label broj_bona_datum_reseta_label;
        private System.Windows.Forms.NumericUpDown broj_bona_numericUpDown;
        private System.Windows.Forms.Label broj_bona_label;
        private System.Windows.Forms.Label broj_isecka_opis_label;
        private System.Windows.Forms.Label broj_bona_opis_label;
    }
}
