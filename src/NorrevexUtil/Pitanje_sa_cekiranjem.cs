/*
 * A modal dialog with a question, a check box and two buttons whose captions the caller sets;
 * ShowDialog returns OK or Cancel, and Stikliran then gives the box's state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RMPCSharpMySql.NorrevexUtil
{
    /// <summary>
    /// A yes/no question with a check box (e.g. "apply the same to all").
    /// </summary>
    public class Pitanje_sa_cekiranjem : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label labelOpis;
        private CheckBox checkBoxStikliran;
        private Button buttonOK;
        private Button buttonCancel;

        public Pitanje_sa_cekiranjem()
        {
            InitializeComponent();
        }

        public string NaslovProzora
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// The question itself.
        /// </summary>
        public string Opis
        {
            get { return labelOpis.Text; }
            set { labelOpis.Text = value; }
        }

        /// <summary>
        /// The check box keeps its state whichever button closes the dialog, so callers read it
        /// together with the DialogResult.
        /// </summary>
        public bool Stikliran
        {
            get { return checkBoxStikliran.Checked; }
            set { checkBoxStikliran.Checked = value; }
        }

        public string NatpisOK
        {
            get { return buttonOK.Text; }
            set { buttonOK.Text = value; }
        }

        public string NatpisCancel
        {
            get { return buttonCancel.Text; }
            set { buttonCancel.Text = value; }
        }

        public string NaptisStikliranja
        {
            get { return checkBoxStikliran.Text; }
            set { checkBoxStikliran.Text = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The question label is 72 pixels tall so longer text wraps over several lines; the check
        /// box shares the bottom row with the buttons, and OK has tab index 0 so it gets focus
        /// first.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelOpis = new Label();
            this.checkBoxStikliran = new CheckBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // labelOpis
            // 
            this.labelOpis.Location = new Point(12, 9);
            this.labelOpis.Name = "labelOpis";
            this.labelOpis.Size = new Size(414, 72);
            // 
            // checkBoxStikliran
            // 
            this.checkBoxStikliran.Location = new Point(12, 87);
            this.checkBoxStikliran.Name = "checkBoxStikliran";
            this.checkBoxStikliran.Size = new Size(250, 20);
            this.checkBoxStikliran.TabIndex = 2;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(270, 85);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "&OK";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(351, 85);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "&Cancel";
            // 
            // Pitanje_sa_cekiranjem
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(438, 120);
            this.Controls.Add(this.labelOpis);
            this.Controls.Add(this.checkBoxStikliran);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Pitanje_sa_cekiranjem";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
