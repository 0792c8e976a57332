namespace RMPCSharpMySql.Repromaterijal.Izvestaji
{
	partial class PopisMaterijalaPitajDatum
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PopisMaterijalaPitajDatum));
			this.groupBoxDatumIOpcije = new System.Windows.Forms.GroupBox();
			this.groupBoxNapomenaKorisnika = new System.Windows.Forms.GroupBox();
			this.textBoxNapomenaKorisnika = new System.Windows.Forms.TextBox();
			this.groupBoxOpcije = new System.Windows.Forms.GroupBox();
			this.checkBoxSaKolicinomNula = new System.Windows.Forms.CheckBox();
			this.checkBoxUsluge = new System.Windows.Forms.CheckBox();
			this.checkBoxSaNegativnomKolicinom = new System.Windows.Forms.CheckBox();
			this.monthCalendarDatum = new System.Windows.Forms.MonthCalendar();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.groupBoxDatumIOpcije.SuspendLayout();
			this.groupBoxNapomenaKorisnika.SuspendLayout();
			this.groupBoxOpcije.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxDatumIOpcije
			// 
			this.groupBoxDatumIOpcije.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxDatumIOpcije.Controls.Add(this.groupBoxNapomenaKorisnika);
			this.groupBoxDatumIOpcije.Controls.Add(this.groupBoxOpcije);
			this.groupBoxDatumIOpcije.Controls.Add(this.monthCalendarDatum);
			this.groupBoxDatumIOpcije.Location = new System.Drawing.Point(12, 12);
			this.groupBoxDatumIOpcije.Name = "groupBoxDatumIOpcije";
			this.groupBoxDatumIOpcije.Size = new System.Drawing.Size(380, 192);
			this.groupBoxDatumIOpcije.TabIndex = 0;
			this.groupBoxDatumIOpcije.TabStop = false;
			this.groupBoxDatumIOpcije.Text = "Izaberite datum i podesite opcije popisa";
			// 
			// groupBoxNapomenaKorisnika
			// 
			this.groupBoxNapomenaKorisnika.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxNapomenaKorisnika.Controls.Add(this.textBoxNapomenaKorisnika);
			this.groupBoxNapomenaKorisnika.Location = new System.Drawing.Point(188, 95);
			this.groupBoxNapomenaKorisnika.Name = "groupBoxNapomenaKorisnika";
			this.groupBoxNapomenaKorisnika.Size = new System.Drawing.Size(186, 91);
			this.groupBoxNapomenaKorisnika.TabIndex = 5;
			this.groupBoxNapomenaKorisnika.TabStop = false;
			this.groupBoxNapomenaKorisnika.Text = "&Napomena";
			// 
			// textBoxNapomenaKorisnika
			// 
			this.textBoxNapomenaKorisnika.Location = new System.Drawing.Point(6, 19);
			this.textBoxNapomenaKorisnika.Multiline = true;
			this.textBoxNapomenaKorisnika.Name = "textBoxNapomenaKorisnika";
			this.textBoxNapomenaKorisnika.Size = new System.Drawing.Size(174, 66);
			this.textBoxNapomenaKorisnika.TabIndex = 0;
			// 
			// groupBoxOpcije
			// 
			this.groupBoxOpcije.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxOpcije.Controls.Add(this.checkBoxSaKolicinomNula);
			this.groupBoxOpcije.Controls.Add(this.checkBoxUsluge);
			this.groupBoxOpcije.Controls.Add(this.checkBoxSaNegativnomKolicinom);
			this.groupBoxOpcije.Location = new System.Drawing.Point(188, 25);
			this.groupBoxOpcije.Name = "groupBoxOpcije";
			this.groupBoxOpcije.Size = new System.Drawing.Size(186, 64);
			this.groupBoxOpcije.TabIndex = 4;
			this.groupBoxOpcije.TabStop = false;
			this.groupBoxOpcije.Text = "Uzmi u obzir";
			// 
			// checkBoxSaKolicinomNula
			// 
			this.checkBoxSaKolicinomNula.AutoSize = true;
			this.checkBoxSaKolicinomNula.Checked = true;
			this.checkBoxSaKolicinomNula.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxSaKolicinomNula.Location = new System.Drawing.Point(6, 19);
			this.checkBoxSaKolicinomNula.Name = "checkBoxSaKolicinomNula";
			this.checkBoxSaKolicinomNula.Size = new System.Drawing.Size(100, 17);
			this.checkBoxSaKolicinomNula.TabIndex = 1;
			this.checkBoxSaKolicinomNula.Text = "&nula (0) količine";
			this.checkBoxSaKolicinomNula.UseVisualStyleBackColor = true;
			// 
			// checkBoxUsluge
			// 
			this.checkBoxUsluge.AutoSize = true;
			this.checkBoxUsluge.Enabled = false;
			this.checkBoxUsluge.Location = new System.Drawing.Point(6, 65);
			this.checkBoxUsluge.Name = "checkBoxUsluge";
			this.checkBoxUsluge.Size = new System.Drawing.Size(57, 17);
			this.checkBoxUsluge.TabIndex = 3;
			this.checkBoxUsluge.Text = "&usluge";
			this.checkBoxUsluge.UseVisualStyleBackColor = true;
			this.checkBoxUsluge.Visible = false;
			// 
			// checkBoxSaNegativnomKolicinom
			// 
			this.checkBoxSaNegativnomKolicinom.AutoSize = true;
			this.checkBoxSaNegativnomKolicinom.Checked = true;
			this.checkBoxSaNegativnomKolicinom.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxSaNegativnomKolicinom.Location = new System.Drawing.Point(6, 42);
			this.checkBoxSaNegativnomKolicinom.Name = "checkBoxSaNegativnomKolicinom";
			this.checkBoxSaNegativnomKolicinom.Size = new System.Drawing.Size(148, 17);
			this.checkBoxSaNegativnomKolicinom.TabIndex = 2;
			this.checkBoxSaNegativnomKolicinom.Text = "&minus (negativne) količine";
			this.checkBoxSaNegativnomKolicinom.UseVisualStyleBackColor = true;
			// 
			// monthCalendarDatum
			// 
			this.monthCalendarDatum.Location = new System.Drawing.Point(12, 25);
			this.monthCalendarDatum.Name = "monthCalendarDatum";
			this.monthCalendarDatum.TabIndex = 0;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(317, 210);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "&Odustani";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(236, 210);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "&U redu";
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// PopisMaterijalaPitajDatum
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(404, 245);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.groupBoxDatumIOpcije);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "PopisMaterijalaPitajDatum";
			this.Text = "Datum i opcije popisa";
			this.Load += new System.EventHandler(this.PopisRobePitajDatum_Load);
			this.groupBoxDatumIOpcije.ResumeLayout(false);
			this.groupBoxNapomenaKorisnika.ResumeLayout(false);
			this.groupBoxNapomenaKorisnika.PerformLayout();
			this.groupBoxOpcije.ResumeLayout(false);
			this.groupBoxOpcije.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox groupBoxDatumIOpcije;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.MonthCalendar monthCalendarDatum;
        private System.Windows.Forms.CheckBox checkBoxUsluge;
        private System.Windows.Forms.CheckBox checkBoxSaNegativnomKolicinom;
		private System.Windows.Forms.CheckBox checkBoxSaKolicinomNula;
        private System.Windows.Forms.GroupBox groupBoxOpcije;
		private System.Windows.Forms.GroupBox groupBoxNapomenaKorisnika;
		private System.Windows.Forms.TextBox textBoxNapomenaKorisnika;
	}
}
