/*
 * A modal question shown before unsaved settings are dropped; the caller reads the choice from the
 * DialogResult that each button sets. Enter picks "Da" (OK), while Esc picks "Vrati se" (Retry),
 * so Esc returns to editing instead of discarding.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RMPCSharpMySql
{
    /// <summary>
    /// Asks whether unsaved changes are to be saved: "Da" returns OK, "Vrati se" Retry (back to
    /// editing) and "Ne" Cancel (discard).
    /// </summary>
    public class PotvrdaSnimanjaPodataka : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label labelPitanje;
        private Button buttonDa;
        private Button buttonNe;
        private Button buttonVratiSe;

        public PotvrdaSnimanjaPodataka()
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

        private void InitializeComponent()
        {
            labelPitanje = new Label();
            buttonDa = new Button();
            buttonNe = new Button();
            buttonVratiSe = new Button();
            SuspendLayout();
            //
            // labelPitanje
            //
            labelPitanje.Location = new Point(12, 12);
            labelPitanje.Name = "labelPitanje";
            labelPitanje.Size = new Size(300, 40);
            labelPitanje.Text = "Podešavanja su izmenjena. Da li želite da sačuvate izmene?";
            //
            // buttonDa
            //
            buttonDa.DialogResult = DialogResult.OK;
            buttonDa.Location = new Point(12, 60);
            buttonDa.Name = "buttonDa";
            buttonDa.Size = new Size(95, 25);
            buttonDa.TabIndex = 0;
            buttonDa.Text = "&Da";
            //
            // buttonNe
            //
            buttonNe.DialogResult = DialogResult.Cancel;
            buttonNe.Location = new Point(114, 60);
            buttonNe.Name = "buttonNe";
            buttonNe.Size = new Size(95, 25);
            buttonNe.TabIndex = 1;
            buttonNe.Text = "&Ne";
            //
            // buttonVratiSe
            //
            buttonVratiSe.DialogResult = DialogResult.Retry;
            buttonVratiSe.Location = new Point(216, 60);
            buttonVratiSe.Name = "buttonVratiSe";
            buttonVratiSe.Size = new Size(95, 25);
            buttonVratiSe.TabIndex = 2;
            buttonVratiSe.Text = "&Vrati se";
            //
            // PotvrdaSnimanjaPodataka
            //
            AcceptButton = buttonDa;
            CancelButton = buttonVratiSe;
            ClientSize = new Size(324, 97);
            Controls.Add(labelPitanje);
            Controls.Add(buttonDa);
            Controls.Add(buttonNe);
            Controls.Add(buttonVratiSe);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PotvrdaSnimanjaPodataka";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Snimanje podešavanja";
            ResumeLayout(false);
        }
    }
}
