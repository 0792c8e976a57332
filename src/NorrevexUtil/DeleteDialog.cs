/*
 * A fixed-size confirmation form, centred on its parent and kept off the taskbar; its buttons
 * close it only through their DialogResult.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RMPCSharpMySql.NorrevexUtil
{
    /// <summary>
    /// Asks before a deletion: "Da" returns Yes, "Ne" No.
    /// </summary>
    public class DeleteDialog : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label labelPitanje;
        private Button buttonDa;
        private Button buttonNe;

        public DeleteDialog()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both AcceptButton and CancelButton are "Ne", which also takes the first tab stop, so
        /// Enter and Escape answer No.
        /// </summary>
        private void InitializeComponent()
        {
            labelPitanje = new Label();
            buttonDa = new Button();
            buttonNe = new Button();
            SuspendLayout();
            //
            // labelPitanje
            //
            labelPitanje.Location = new Point(12, 12);
            labelPitanje.Name = "labelPitanje";
            labelPitanje.Size = new Size(250, 30);
            labelPitanje.Text = "Da li ste sigurni da želite da obrišete izabrano?";
            //
            // buttonDa
            //
            buttonDa.DialogResult = DialogResult.Yes;
            buttonDa.Location = new Point(60, 50);
            buttonDa.Name = "buttonDa";
            buttonDa.Size = new Size(95, 25);
            buttonDa.TabIndex = 1;
            buttonDa.Text = "&Da";
            //
            // buttonNe
            //
            buttonNe.DialogResult = DialogResult.No;
            buttonNe.Location = new Point(162, 50);
            buttonNe.Name = "buttonNe";
            buttonNe.Size = new Size(95, 25);
            buttonNe.TabIndex = 0;
            buttonNe.Text = "&Ne";
            //
            // DeleteDialog
            //
            AcceptButton = buttonNe;
            CancelButton = buttonNe;
            ClientSize = new Size(274, 87);
            Controls.Add(labelPitanje);
            Controls.Add(buttonDa);
            Controls.Add(buttonNe);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DeleteDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Brisanje";
            ResumeLayout(false);
        }
    }
}
