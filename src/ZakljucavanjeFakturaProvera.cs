/*
 * A fixed-size dialog that shows the given user name and a masked password box. The buttons'
 * DialogResult values close it with OK or Cancel, and as the form's accept and cancel buttons they
 * also answer Enter and Escape.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RMPCSharpMySql
{
    /// <summary>
    /// Asks the user to type the user name and password again before a locked document is
    /// unlocked; the caller compares what was typed.
    /// </summary>
    public class ZakljucavanjeFakturaProvera : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Public, so the caller can read both boxes once the dialog returns.
        /// </summary>
        public TextBox KorisnikTextBox;
        public TextBox SifraTextBox;
        private Label labelKorisnik;
        private Label labelSifra;
        private Button buttonOK;
        private Button buttonOdustani;

        public ZakljucavanjeFakturaProvera(string korisnik)
        {
            InitializeComponent();
            KorisnikTextBox.Text = korisnik;
            // Focus starts in the password box because the user name is already filled in.
            this.ActiveControl = SifraTextBox;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelKorisnik = new Label();
            this.labelSifra = new Label();
            this.KorisnikTextBox = new TextBox();
            this.SifraTextBox = new TextBox();
            this.buttonOK = new Button();
            this.buttonOdustani = new Button();
            this.SuspendLayout();
            // 
            // labelKorisnik
            // 
            this.labelKorisnik.Location = new Point(12, 15);
            this.labelKorisnik.Name = "labelKorisnik";
            this.labelKorisnik.Size = new Size(70, 20);
            this.labelKorisnik.Text = "Korisnik :";
            // 
            // labelSifra
            // 
            this.labelSifra.Location = new Point(12, 44);
            this.labelSifra.Name = "labelSifra";
            this.labelSifra.Size = new Size(70, 20);
            this.labelSifra.Text = "Šifra :";
            // 
            // KorisnikTextBox
            // 
            this.KorisnikTextBox.Location = new Point(88, 12);
            this.KorisnikTextBox.Name = "KorisnikTextBox";
            this.KorisnikTextBox.Size = new Size(160, 20);
            this.KorisnikTextBox.TabIndex = 0;
            // 
            // SifraTextBox
            // 
            this.SifraTextBox.Location = new Point(88, 41);
            this.SifraTextBox.Name = "SifraTextBox";
            this.SifraTextBox.PasswordChar = '*';
            this.SifraTextBox.Size = new Size(160, 20);
            this.SifraTextBox.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(88, 74);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "&U redu";
            // 
            // buttonOdustani
            // 
            this.buttonOdustani.DialogResult = DialogResult.Cancel;
            this.buttonOdustani.Location = new Point(173, 74);
            this.buttonOdustani.Name = "buttonOdustani";
            this.buttonOdustani.Size = new Size(75, 23);
            this.buttonOdustani.TabIndex = 3;
            this.buttonOdustani.Text = "&Odustani";
            // 
            // ZakljucavanjeFakturaProvera
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonOdustani;
            this.ClientSize = new Size(262, 108);
            this.Controls.AddRange(new Control[] { this.labelKorisnik, this.labelSifra, this.KorisnikTextBox, this.SifraTextBox, this.buttonOK, this.buttonOdustani });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ZakljucavanjeFakturaProvera";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Otključavanje";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
