/*
 * A modal dialog for choosing a posting date, starting from the given date or from today.
 * Confirming checks the year against Program.GodinaPoslovanja and closes with OK, or with Retry
 * when the warning is declined. The caller then reads DatumKnjizenja.
 */
#region

using System;
using System.Windows.Forms;

#endregion

namespace RMPCSharpMySql
{
    public class PromenaDatumaKnjizenja : Form
    {
        private readonly string imePrograma;

        private System.ComponentModel.IContainer components;
        private Label label1;
        private DateTimePicker dateTimePickerDatum;
        private Button buttonDa;
        private Button buttonNe;

        public PromenaDatumaKnjizenja(DateTime datum, string imePrograma)
        {
            InitializeComponent();
            this.imePrograma = imePrograma;
            // default(DateTime) means no date was given, so the picker starts at today.
            dateTimePickerDatum.Value = datum == default(DateTime) ? DateTime.Today : datum;
        }

        public DateTime DatumKnjizenja
        {
            // Date drops the time of day, so a passed-in 14:30 on a day reads back as midnight of
            // that day.
            get { return dateTimePickerDatum.Value.Date; }
        }

        private void buttonDa_Click(object sender, EventArgs e)
        {
            // A date outside the business year needs confirmation; No returns Retry so the caller
            // reopens the dialog.
            if (dateTimePickerDatum.Value.Year != Program.GodinaPoslovanja &&
                MessageBox.Show(string.Format("Izabrani datum nije u poslovnoj godini {0}. Da li ipak želite taj datum?", Program.GodinaPoslovanja),
                                Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                // Setting any result other than None closes the modal form, so Retry ends
                // ShowDialog just as OK does.
                DialogResult = DialogResult.Retry;
                return;
            }
            DialogResult = DialogResult.OK;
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
        /// Enter runs buttonDa_Click as the AcceptButton, while Esc or Odustani closes with Cancel
        /// and skips the year check.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePickerDatum = new System.Windows.Forms.DateTimePicker();
            this.buttonDa = new System.Windows.Forms.Button();
            this.buttonNe = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Datum knjiženja:";
            // 
            // dateTimePickerDatum
            // 
            this.dateTimePickerDatum.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerDatum.Location = new System.Drawing.Point(115, 14);
            this.dateTimePickerDatum.Name = "dateTimePickerDatum";
            this.dateTimePickerDatum.Size = new System.Drawing.Size(120, 20);
            this.dateTimePickerDatum.TabIndex = 1;
            // 
            // buttonDa
            // 
            this.buttonDa.Location = new System.Drawing.Point(41, 52);
            this.buttonDa.Name = "buttonDa";
            this.buttonDa.Size = new System.Drawing.Size(90, 25);
            this.buttonDa.TabIndex = 2;
            this.buttonDa.Text = "U redu";
            this.buttonDa.UseVisualStyleBackColor = true;
            this.buttonDa.Click += new System.EventHandler(this.buttonDa_Click);
            // 
            // buttonNe
            // 
            this.buttonNe.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonNe.Location = new System.Drawing.Point(145, 52);
            this.buttonNe.Name = "buttonNe";
            this.buttonNe.Size = new System.Drawing.Size(90, 25);
            this.buttonNe.TabIndex = 3;
            this.buttonNe.Text = "Odustani";
            this.buttonNe.UseVisualStyleBackColor = true;
            // 
            // PromenaDatumaKnjizenja
            // 
            this.AcceptButton = this.buttonDa;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonNe;
            this.ClientSize = new System.Drawing.Size(254, 92);
            this.Controls.Add(this.buttonNe);
            this.Controls.Add(this.buttonDa);
            this.Controls.Add(this.dateTimePickerDatum);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PromenaDatumaKnjizenja";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Promena datuma knjiženja";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
