/*
 * A fixed-size dialog for picking a single day: the calendar allows only one selected date, and OK
 * or Cancel (also Enter or Esc) close it with the matching DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RMPCSharpMySql.Ugostitelj
{
    /// <summary>
    /// Asks for the day of a new LDPU header: the day marked in the calendar, on OK.
    /// </summary>
    public class LDPUNoviDatum : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Public so that the caller can read the selected date after ShowDialog returns.
        /// </summary>
        public MonthCalendar monthCalendar1;
        private Button buttonOK;
        private Button buttonOdustani;

        public LDPUNoviDatum()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.monthCalendar1 = new MonthCalendar();
            this.buttonOK = new Button();
            this.buttonOdustani = new Button();
            this.SuspendLayout();
            // 
            // monthCalendar1
            // 
            this.monthCalendar1.Location = new Point(9, 9);
            this.monthCalendar1.MaxSelectionCount = 1;
            this.monthCalendar1.Name = "monthCalendar1";
            this.monthCalendar1.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(30, 180);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "&U redu";
            // 
            // buttonOdustani
            // 
            this.buttonOdustani.DialogResult = DialogResult.Cancel;
            this.buttonOdustani.Location = new Point(120, 180);
            this.buttonOdustani.Name = "buttonOdustani";
            this.buttonOdustani.Size = new Size(75, 23);
            this.buttonOdustani.TabIndex = 2;
            this.buttonOdustani.Text = "&Odustani";
            // 
            // LDPUNoviDatum
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonOdustani;
            this.ClientSize = new Size(228, 214);
            this.Controls.Add(this.monthCalendar1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonOdustani);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LDPUNoviDatum";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Dan prometa";
            this.ResumeLayout(false);
        }
    }
}
