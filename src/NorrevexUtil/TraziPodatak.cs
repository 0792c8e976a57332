/*
 * A small modal input dialog. The caller sets the title, the group caption, an initial value, the
 * maximum length and the width, shows the dialog, and reads the entered text back once it returns.
 * U redu and Odustani carry DialogResult OK and Cancel and serve as the Enter and Esc buttons, so
 * no click handlers are needed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RMPCSharpMySql.NorrevexUtil
{
    /// <summary>
    /// Generički dijalog za unos podatka
    /// </summary>
    public class TraziPodatak : Form
    {
        private IContainer components;
        private GroupBox okvir;
        private TextBox podatak;
        private Button OKButton;
        private Button OdustaniButton;

        /// <summary>
        /// Postavlja naslov dijaloga
        /// </summary>
        public string NaslovForme
        {
            get { return this.Text; }
            set { this.Text = value; }
        }
        
        /// <summary>
        /// Postavlja tekst u okviru grupe koja sadrži tekst u koji se unosi podatak
        /// </summary>
        public string NatpisOkvira 
        { 
            get { return okvir.Text; }
            set { okvir.Text = value; }
        }

        /// <summary>
        /// Postavlja ili vraća tekst u koji je unet podatak
        /// </summary>
        public string Podatak
        {
            // Leading and trailing whitespace is cut, so "  abc " reads as "abc"; Podatak_bez_trim
            // keeps it.
            get { return podatak.Text.Trim(); }
            set { podatak.Text = value; }
        }

        /// <summary>
        /// Postavlja ili vraća tekst u koji je unet podatak, ali se on neće sečiti
        /// </summary>
        public string Podatak_bez_trim
        {
            get { return podatak.Text; }
            set { podatak.Text = value; }
        }

        /// <summary>
        /// Maksimalna dužina unetog podatka
        /// </summary>
        public int MaksimalnaDuzinaPodatka
        {
            // Limits only what the user types (150 by default); text set through Podatak is not
            // shortened.
            get { return podatak.MaxLength; }
            set { podatak.MaxLength = value; }
        }
        /// <summary>
        /// Vraća ili postavlja širinu Forme, veća širina dozvoljava unošenje većeg broja karaktera
        /// </summary>
        public int Sirina_forme
        {
            // The group and the text box are anchored left and right, so a wider form gives a
            // wider input box.
            get { return this.Width; }
            set { this.Width = value; }
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public TraziPodatak()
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TraziPodatak));
            this.okvir = new GroupBox();
            this.podatak = new TextBox();
            this.OKButton = new Button();
            this.OdustaniButton = new Button();
            this.okvir.SuspendLayout();
            this.SuspendLayout();
            // 
            // okvir
            // 
            this.okvir.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.okvir.Controls.Add(this.podatak);
            this.okvir.Location = new Point(12, 12);
            this.okvir.Name = "okvir";
            this.okvir.Size = new Size(402, 52);
            this.okvir.TabIndex = 0;
            this.okvir.TabStop = false;
            this.okvir.Text = "Unesite podatak ...";
            // 
            // podatak
            // 
            this.podatak.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.podatak.Location = new Point(6, 19);
            this.podatak.MaxLength = 150;
            this.podatak.Name = "podatak";
            this.podatak.Size = new Size(390, 20);
            this.podatak.TabIndex = 0;
            // 
            // OKButton
            // 
            this.OKButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.OKButton.DialogResult = DialogResult.OK;
            this.OKButton.Location = new Point(258, 73);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new Size(75, 23);
            this.OKButton.TabIndex = 1;
            this.OKButton.Text = "U redu";
            this.OKButton.UseVisualStyleBackColor = true;
            // 
            // OdustaniButton
            // 
            this.OdustaniButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.OdustaniButton.DialogResult = DialogResult.Cancel;
            this.OdustaniButton.Location = new Point(339, 73);
            this.OdustaniButton.Name = "OdustaniButton";
            this.OdustaniButton.Size = new Size(75, 23);
            this.OdustaniButton.TabIndex = 2;
            this.OdustaniButton.Text = "Odustani";
            this.OdustaniButton.UseVisualStyleBackColor = true;
            // 
            // TraziPodatak
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.OdustaniButton;
            this.ClientSize = new Size(426, 108);
            this.Controls.Add(this.OdustaniButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.okvir);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "TraziPodatak";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Unesite podatak...";
            this.okvir.ResumeLayout(false);
            this.okvir.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
