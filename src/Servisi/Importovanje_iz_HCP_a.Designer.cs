namespace RMPCSharpMySql.Servisi
{
    partial class Importovanje_iz_HCP_a
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Importovanje_iz_HCP_a));
            this.openFileDialogOtvaranje = new System.Windows.Forms.OpenFileDialog();
            this.backgroundWorkerUcitavanje = new System.ComponentModel.BackgroundWorker();
            this.groupBoxOpis = new System.Windows.Forms.GroupBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelOpis = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.labelNapredak = new System.Windows.Forms.Label();
            this.groupBoxOpis.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialogOtvaranje
            // 
            this.openFileDialogOtvaranje.FileName = "Rezervna kopija*.hcp";
            this.openFileDialogOtvaranje.Filter = "Rezervna kopija*.HCP|Rezervna kopija*.HCP|HCP (*.HCP)|*.HCP|Sve datoteke (*.*)|*.*";
            this.openFileDialogOtvaranje.RestoreDirectory = true;
            this.openFileDialogOtvaranje.SupportMultiDottedExtensions = true;
            this.openFileDialogOtvaranje.Title = "Izaberite datokeku";
            // 
            // backgroundWorkerUcitavanje
            // 
            this.backgroundWorkerUcitavanje.WorkerReportsProgress = true;
            this.backgroundWorkerUcitavanje.WorkerSupportsCancellation = true;
            this.backgroundWorkerUcitavanje.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerUcitavanje_DoWork);
            this.backgroundWorkerUcitavanje.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerUcitavanje_RunWorkerCompleted);
            this.backgroundWorkerUcitavanje.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerUcitavanje_ProgressChanged);
            // 
            // groupBoxOpis
            // 
            this.groupBoxOpis.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxOpis.Controls.Add(this.labelNapredak);
            this.groupBoxOpis.Controls.Add(this.progressBar1);
            this.groupBoxOpis.Controls.Add(this.labelOpis);
            this.groupBoxOpis.Location = new System.Drawing.Point(12, 12);
            this.groupBoxOpis.Name = "groupBoxOpis";
            this.groupBoxOpis.Size = new System.Drawing.Size(486, 127);
            this.groupBoxOpis.TabIndex = 0;
            this.groupBoxOpis.TabStop = false;
            this.groupBoxOpis.Text = "Opis";
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(342, 145);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "&Uradi";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(423, 145);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "&Zatvori";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // labelOpis
            // 
            this.labelOpis.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelOpis.Location = new System.Drawing.Point(6, 16);
            this.labelOpis.Name = "labelOpis";
            this.labelOpis.Size = new System.Drawing.Size(474, 70);
            this.labelOpis.TabIndex = 0;
            this.labelOpis.Text = resources.GetString("labelOpis.Text");
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(6, 107);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(474, 14);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 1;
            this.progressBar1.Visible = false;
            this.progressBar1.VisibleChanged += new System.EventHandler(this.progressBar1_VisibleChanged);
            // 
            // labelNapredak
            // 
            this.labelNapredak.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNapredak.Location = new System.Drawing.Point(6, 86);
            this.labelNapredak.Name = "labelNapredak";
            this.labelNapredak.Size = new System.Drawing.Size(474, 18);
            this.labelNapredak.TabIndex = 2;
            this.labelNapredak.Text = "U toku je učitavanje podataka...";
            this.labelNapredak.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelNapredak.Visible = false;
            // 
            // Importovanje_iz_HCP_a
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(510, 180);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBoxOpis);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Importovanje_iz_HCP_a";
            this.Text = "Importovanje podataka iz HCP Kase (program Kasikom)";
            this.Load += new System.EventHandler(this.Importovanje_iz_HCP_a_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Importovanje_iz_HCP_a_FormClosing);
            this.groupBoxOpis.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.OpenFileDialog openFileDialogOtvaranje;
        private System.ComponentModel.BackgroundWorker backgroundWorkerUcitavanje;
        private System.Windows.Forms.GroupBox groupBoxOpis;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label labelOpis;
        private System.Windows.Forms.Label labelNapredak;
    }
}
