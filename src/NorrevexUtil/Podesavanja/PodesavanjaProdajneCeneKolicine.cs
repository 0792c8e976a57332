/*
 * Loads program-wide settings for how the program reacts when the sale price of goods or services
 * is changed and when a quantity goes below zero, plus a default rebate percentage, and lets the
 * user change and save them. UcitajPodesavanja reads each stored value through Program.podaciNovo
 * and checks the matching radio button. Every radio button and the rebate box raise
 * PromenaVrednosti, which enables Save and Apply unless the change came from loading.
 * SnimiPodesavanja writes all four values back and disables both buttons. Cancel and leaving the
 * panel use the enabled Apply button as the sign of unsaved changes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace RMPCSharpMySql.NorrevexUtil.Podesavanja
{
    /// <summary>
    /// Sadrzi funkcionalnosti za menjanje podesavanja Prodajnih Ucena i Kolicina
    /// 
    /// </summary>
    internal class PodesavanjaProdajneCeneKolicine : PodesavanjaOsnovnaKontrola
    {
        /// <summary>
        /// Reaction to goods price changes; filled from the stored text on load and from the radio
        /// buttons on save.
        /// </summary>
        public ProdajneCeneKolicine ProdajneCeneMenjanje;
        public ProdajneCeneKolicine ProdajneCeneMenjanjeUsluga;
        public ProdajneCeneKolicine KolicineMenjanje;
        /// <summary>
        /// Mirror of the goods price setting after each load and save; GroupBox3 mirrors services
        /// and GroupBox2 mirrors quantity.
        /// </summary>
        public ProdajneCeneKolicine PrethodnaVrednostGroupBox1;
        public ProdajneCeneKolicine PrethodnaVrednostGroupBox3;
        public ProdajneCeneKolicine PrethodnaVrednostGroupBox2;
        /// <summary>
        /// Host form that Save and Cancel close.
        /// </summary>
        private Form GlavnaFormaPodesavanja;
        private string korisnik;

        private IContainer components;
        private GroupBox groupBox1;
        private Button buttonSnimi;
        private GroupBox groupBox2;
        private RadioButton radioButton3;
        private ToolTip toolTip1;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private GroupBox groupBoxKolicina;
        private RadioButton radioButton4;
        private RadioButton radioButton5;
        private RadioButton radioButton6;
        private Button buttonOdustani;
        private GroupBox groupBoxRabat;
        private NumericUpDown numericUpDown1;
        private Label label1;
        private Button buttonPrimeni;
        private GroupBox groupBoxUsluge;
        private RadioButton radioButton7;
        private RadioButton radioButton8;
        private RadioButton radioButton9;
        private GroupBox groupBoxRoba;

        public PodesavanjaProdajneCeneKolicine(Form parent, string ConnectionString, string Korisnik)
        {
            InitializeComponent();
            GlavnaFormaPodesavanja = parent;
            korisnik = Korisnik;
            this.ConnectionString = ConnectionString;
            Privilegije pr = new Privilegije(ConnectionString, korisnik);


            // Only rights level 1 may edit. Any other result starts the panel with Save, Apply,
            // the three reaction groups and the rebate group disabled.
            if (pr.IscitajPrava() != 1)
            {
                buttonSnimi.Enabled = false;
                buttonPrimeni.Enabled = false;

                groupBoxKolicina.Enabled = false;
                groupBoxRoba.Enabled = false;
                groupBoxUsluge.Enabled = false;
                groupBoxRabat.Enabled = false;
            }

        }

        #region Overriden Functions
        /// <summary>
        /// Uzima podesavanja za reagovanja na promenu prodajne cene i kolicina i prebacuje sa tip stringa (koji se dobija iz funkcije) u enum tip.    
        /// </summary>
        public override void UcitajPodesavanja()
        {
            // A missing key falls back to "NeDozvoliti"; a stored text that names no enum member
            // makes Enum.Parse throw. The Checked assignments below fire PromenaVrednosti, which
            // returns early because this method is on the call stack, so Save and Apply stay as
            // they were.
            ProdajneCeneMenjanje = (ProdajneCeneKolicine)Enum.Parse(typeof(ProdajneCeneKolicine),
                                                                  Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma("Reagovanja na promene prodajne cene", "NeDozvoliti").ToString());
            // Goods buttons map NeDozvoliti to radioButton1, Nista to radioButton3 and Upozoriti
            // to radioButton2. Any other value leaves the group unchanged.
            if (ProdajneCeneMenjanje == ProdajneCeneKolicine.NeDozvoliti)
            {
                radioButton1.Checked = true;
            }
            if (ProdajneCeneMenjanje == ProdajneCeneKolicine.Nista)
            {
                radioButton3.Checked = true;
            }
            if (ProdajneCeneMenjanje == ProdajneCeneKolicine.Upozoriti)
            {
                radioButton2.Checked = true;
            }

            // Services use the same mapping with radioButton7, radioButton9 and radioButton8.
            ProdajneCeneMenjanjeUsluga = (ProdajneCeneKolicine)Enum.Parse(typeof(ProdajneCeneKolicine),
                                                                             Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma("Reagovanja na promene prodajne cene usluga", "NeDozvoliti").ToString());
            if (ProdajneCeneMenjanjeUsluga == ProdajneCeneKolicine.NeDozvoliti)
            {
                radioButton7.Checked = true;
            }
            if (ProdajneCeneMenjanjeUsluga == ProdajneCeneKolicine.Nista)
            {
                radioButton9.Checked = true;
            }
            if (ProdajneCeneMenjanjeUsluga == ProdajneCeneKolicine.Upozoriti)
            {
                radioButton8.Checked = true;
            }

            // Quantity maps in a different order: NeDozvoliti to radioButton6, Nista to
            // radioButton4 and Upozoriti to radioButton5, matching their places on screen.
            KolicineMenjanje = (ProdajneCeneKolicine)Enum.Parse(typeof(ProdajneCeneKolicine),
                                                                Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma("Reagovanja na promene kolicine", "NeDozvoliti").ToString());
            if (KolicineMenjanje == ProdajneCeneKolicine.NeDozvoliti)
            {
                radioButton6.Checked = true;
            }
            if (KolicineMenjanje == ProdajneCeneKolicine.Nista)
            {
                radioButton4.Checked = true;
            }
            if (KolicineMenjanje == ProdajneCeneKolicine.Upozoriti)
            {
                radioButton5.Checked = true;
            }
            PrethodnaVrednostGroupBox1 = ProdajneCeneMenjanje;
            PrethodnaVrednostGroupBox3 = ProdajneCeneMenjanjeUsluga;
            PrethodnaVrednostGroupBox2 = KolicineMenjanje;

            // Podrazumevani rabat za robu
            numericUpDown1.Value = Convert.ToDecimal(Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma("Podrazumevani rabat", "10.00"), Program.FormatiranjeURMP);
        }

        /// <summary>
        /// Snimanje podesavanja promene prodajne cene i kolicina.  
        /// Funkcija ne proverava da li je bilo promene. 
        /// </summary>
        public override void SnimiPodesavanja()
        {
            // If no button in a group is checked, the field keeps its loaded value and that value
            // is written back unchanged.
            if (radioButton1.Checked)
            {
                ProdajneCeneMenjanje = ProdajneCeneKolicine.NeDozvoliti;
            }
            if (radioButton3.Checked)
            {
                ProdajneCeneMenjanje = ProdajneCeneKolicine.Nista;
            }
            if (radioButton2.Checked)
            {
                ProdajneCeneMenjanje = ProdajneCeneKolicine.Upozoriti;
            }
            // The key must match the one read in UcitajPodesavanja, or the saved value would not
            // be found on the next load.
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma("Reagovanja na promene prodajne cene", ProdajneCeneMenjanje);

            if (radioButton7.Checked)
            {
                ProdajneCeneMenjanjeUsluga = ProdajneCeneKolicine.NeDozvoliti;
            }
            if (radioButton9.Checked)
            {
                ProdajneCeneMenjanjeUsluga = ProdajneCeneKolicine.Nista;
            }
            if (radioButton8.Checked)
            {
                ProdajneCeneMenjanjeUsluga = ProdajneCeneKolicine.Upozoriti;
            }
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma("Reagovanja na promene prodajne cene usluga", ProdajneCeneMenjanjeUsluga);

            if (radioButton6.Checked)
            {
                KolicineMenjanje = ProdajneCeneKolicine.NeDozvoliti;
            }
            if (radioButton4.Checked)
            {
                KolicineMenjanje = ProdajneCeneKolicine.Nista;
            }
            if (radioButton5.Checked)
            {
                KolicineMenjanje = ProdajneCeneKolicine.Upozoriti;
            }
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma("Reagovanja na promene kolicine", KolicineMenjanje); 

            PrethodnaVrednostGroupBox1 = ProdajneCeneMenjanje;
            PrethodnaVrednostGroupBox3 = ProdajneCeneMenjanjeUsluga;
            PrethodnaVrednostGroupBox2 = KolicineMenjanje;

            // Saved as a decimal; on load it is read back with Program.FormatiranjeURMP, for
            // example "10.00" becomes 10.00.
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma("Podrazumevani rabat", numericUpDown1.Value);

            // Disabling Apply marks the panel as saved; DaLiImaIzmena treats an enabled Apply
            // button as unsaved changes.
            buttonPrimeni.Enabled = false;
            buttonSnimi.Enabled = false;
        }
        #endregion

        #region Events
        /// <summary>
        /// Saves everything without asking, then closes the host form.
        /// </summary>
        private void Snimi_Click(object sender, EventArgs e)
        {
            SnimiPodesavanja();
            GlavnaFormaPodesavanja.Close();
        }

        private void Odustani_Click(object sender, EventArgs e)
        {
            // This may save if the user confirms; "go back" keeps the form open.
            if (DaLiImaIzmena())
            {
                GlavnaFormaPodesavanja.Close();
            }
        }

        /// <summary>
        /// Provera da li je bilo promena u podacima od strane korisnika i da li postoji nesnimljeno podesavanje
        /// Returns false when the user chose to go back to the settings.
        /// </summary>
        private bool DaLiImaIzmena()
        {
            // Apply is enabled only after a user edit and disabled again by a save, so no dialog
            // appears when nothing changed.
            if (buttonPrimeni.Enabled)
            {
                PotvrdaSnimanjaPodataka pr = new PotvrdaSnimanjaPodataka();
                DialogResult dr = pr.ShowDialog();
                // Retry means go back to editing. OK saves. Any other result returns true without
                // saving, so the edits are discarded.
                if (dr == DialogResult.Retry)
                {
                    return false;
                }
                if (dr == DialogResult.OK)
                {
                    SnimiPodesavanja();
                }
            }
            return true;
        }

        /// <summary>
        /// Primeni, event intacna metoda SnimiPodesavanja
        /// </summary>
        private void Primeni_Click(object sender, EventArgs e)
        {
            SnimiPodesavanja();
        }

        /// <summary>
        /// Promena podesavanja iz strane korisnika, osim ukoliko se radi o ucitavanju podesavanja iz baze podataka
        /// </summary>
        private void PromenaVrednosti(object sender, EventArgs e)
        {
            // Walks every frame of the current call stack. A match is by method name only, so a
            // change raised from any method named UcitajPodesavanja is ignored.
            StackTrace stackTrace = new StackTrace();           
            foreach (StackFrame s in stackTrace.GetFrames())
            {
                if (s.GetMethod().Name == "UcitajPodesavanja")
                {
                    return;
                }
            }

            // Reached only for user edits. For a user without rights the groups are disabled, so
            // these buttons stay off.
            buttonPrimeni.Enabled = true;
            buttonSnimi.Enabled = true;
        }

        /// <summary>
        /// The result is ignored here. Choosing Retry only skips saving; it does not keep focus on
        /// the panel.
        /// </summary>
        private void PodesavanjaProdajneCeneKolicine_Leave(object sender, EventArgs e)
        {
            DaLiImaIzmena();
        }

        #endregion

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each radio button and the rebate box are wired to PromenaVrednosti. Save and Apply start
        /// disabled. Radio buttons are exclusive within their own group box.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            groupBox1 = new GroupBox();
            groupBoxRabat = new GroupBox();
            label1 = new Label();
            numericUpDown1 = new NumericUpDown();
            groupBoxKolicina = new GroupBox();
            radioButton4 = new RadioButton();
            radioButton5 = new RadioButton();
            radioButton6 = new RadioButton();
            groupBox2 = new GroupBox();
            groupBoxUsluge = new GroupBox();
            radioButton7 = new RadioButton();
            radioButton8 = new RadioButton();
            radioButton9 = new RadioButton();
            groupBoxRoba = new GroupBox();
            radioButton1 = new RadioButton();
            radioButton2 = new RadioButton();
            radioButton3 = new RadioButton();
            buttonOdustani = new Button();
            buttonSnimi = new Button();
            toolTip1 = new ToolTip(components);
            buttonPrimeni = new Button();
            groupBox1.SuspendLayout();
            groupBoxRabat.SuspendLayout();
            ((ISupportInitialize)numericUpDown1).BeginInit();
            groupBoxKolicina.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBoxUsluge.SuspendLayout();
            groupBoxRoba.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(groupBoxRabat);
            groupBox1.Controls.Add(groupBoxKolicina);
            groupBox1.Controls.Add(groupBox2);
            groupBox1.Location = new Point(3, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(332, 307);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Prodajne cene i količine";
            // 
            // groupBoxRabat
            // 
            groupBoxRabat.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxRabat.Controls.Add(label1);
            groupBoxRabat.Controls.Add(numericUpDown1);
            groupBoxRabat.Location = new Point(6, 226);
            groupBoxRabat.Name = "groupBoxRabat";
            groupBoxRabat.Size = new Size(320, 75);
            groupBoxRabat.TabIndex = 3;
            groupBoxRabat.TabStop = false;
            groupBoxRabat.Text = "Rabat";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(6, 16);
            label1.Name = "label1";
            label1.Size = new Size(282, 13);
            label1.TabIndex = 1;
            label1.Text = "Procenat rabata koji je ponuđen kao predložena vrednost:";
            // 
            // numericUpDown1
            // 
            numericUpDown1.DecimalPlaces = 2;
            numericUpDown1.Location = new Point(6, 42);
            numericUpDown1.Name = "numericUpDown1";
            numericUpDown1.RightToLeft = RightToLeft.Yes;
            numericUpDown1.Size = new Size(120, 20);
            numericUpDown1.TabIndex = 0;
            numericUpDown1.UpDownAlign = LeftRightAlignment.Left;
            numericUpDown1.ValueChanged += new EventHandler(PromenaVrednosti);
            // 
            // groupBoxKolicina
            // 
            groupBoxKolicina.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxKolicina.Controls.Add(radioButton4);
            groupBoxKolicina.Controls.Add(radioButton5);
            groupBoxKolicina.Controls.Add(radioButton6);
            groupBoxKolicina.Location = new Point(6, 136);
            groupBoxKolicina.Name = "groupBoxKolicina";
            groupBoxKolicina.Size = new Size(320, 84);
            groupBoxKolicina.TabIndex = 2;
            groupBoxKolicina.TabStop = false;
            groupBoxKolicina.Text = "Količina u minusu";
            // 
            // radioButton4
            // 
            radioButton4.AutoSize = true;
            radioButton4.Location = new Point(6, 59);
            radioButton4.Name = "radioButton4";
            radioButton4.Size = new Size(49, 17);
            radioButton4.TabIndex = 2;
            radioButton4.TabStop = true;
            radioButton4.Text = "Ništa";
            toolTip1.SetToolTip(radioButton4, "Slobodno izdavanje robe bez obzira na kolicine na zalihama");
            radioButton4.UseVisualStyleBackColor = true;
            radioButton4.CheckedChanged += new EventHandler(PromenaVrednosti);
            // 
            // radioButton5
            // 
            radioButton5.AutoSize = true;
            radioButton5.Location = new Point(6, 36);
            radioButton5.Name = "radioButton5";
            radioButton5.Size = new Size(61, 17);
            radioButton5.TabIndex = 1;
            radioButton5.TabStop = true;
            radioButton5.Text = "Upozori";
            toolTip1.SetToolTip(radioButton5, "Samo upozorava da je izdato vise robe nego sto se nalazi na zalihama");
            radioButton5.UseVisualStyleBackColor = true;
            radioButton5.CheckedChanged += new EventHandler(PromenaVrednosti);
            // 
            // radioButton6
            // 
            radioButton6.AutoSize = true;
            radioButton6.Location = new Point(6, 13);
            radioButton6.Name = "radioButton6";
            radioButton6.Size = new Size(178, 17);
            radioButton6.TabIndex = 0;
            radioButton6.TabStop = true;
            radioButton6.Text = "Nemoj dozvoliti prelazak u minus";
            toolTip1.SetToolTip(radioButton6, "Ne dozvoljava izdavanje vece kolicine od kolicine na zalihama");
            radioButton6.UseVisualStyleBackColor = true;
            radioButton6.CheckedChanged += new EventHandler(PromenaVrednosti);
            // 
            // groupBox2
            // 
            groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox2.Controls.Add(groupBoxUsluge);
            groupBox2.Controls.Add(groupBoxRoba);
            groupBox2.Location = new Point(6, 19);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(320, 111);
            groupBox2.TabIndex = 0;
            groupBox2.TabStop = false;
            groupBox2.Text = "Izmena prodajne cene";
            // 
            // groupBoxUsluge
            // 
            groupBoxUsluge.Controls.Add(radioButton7);
            groupBoxUsluge.Controls.Add(radioButton8);
            groupBoxUsluge.Controls.Add(radioButton9);
            groupBoxUsluge.Location = new Point(159, 19);
            groupBoxUsluge.Name = "groupBoxUsluge";
            groupBoxUsluge.Size = new Size(153, 86);
            groupBoxUsluge.TabIndex = 4;
            groupBoxUsluge.TabStop = false;
            groupBoxUsluge.Text = "Usluge";
            // 
            // radioButton7
            // 
            radioButton7.AutoSize = true;
            radioButton7.Location = new Point(6, 17);
            radioButton7.Name = "radioButton7";
            radioButton7.Size = new Size(141, 17);
            radioButton7.TabIndex = 0;
            radioButton7.TabStop = true;
            radioButton7.Text = "Nemoj dozvoliti menjanje";
            toolTip1.SetToolTip(radioButton7, "Ne dozvoljava promenu cene robe.  Promena cene je dozvoljena samo u kalkulaciji i nivelaciji.");
            radioButton7.UseVisualStyleBackColor = true;
            radioButton7.CheckedChanged += new EventHandler(PromenaVrednosti);
            // 
            // radioButton8
            // 
            radioButton8.AutoSize = true;
            radioButton8.Location = new Point(6, 40);
            radioButton8.Name = "radioButton8";
            radioButton8.Size = new Size(61, 17);
            radioButton8.TabIndex = 1;
            radioButton8.TabStop = true;
            radioButton8.Text = "Upozori";
            toolTip1.SetToolTip(radioButton8, "Samo upozorava da je doslo do promene cene");
            radioButton8.UseVisualStyleBackColor = true;
            radioButton8.CheckedChanged += new EventHandler(PromenaVrednosti);
            // 
            // radioButton9
            // 
            radioButton9.AutoSize = true;
            radioButton9.Location = new Point(6, 63);
            radioButton9.Name = "radioButton9";
            radioButton9.Size = new Size(49, 17);
            radioButton9.TabIndex = 2;
            radioButton9.TabStop = true;
            radioButton9.Text = "Ništa";
            toolTip1.SetToolTip(radioButton9, "Slobodno menjanje cena robe bez ikakvih ogranicenja i upozorenja.\r\n\r\nNa Vama je da izvrsite neophodne nivelacije.\r\n");
            radioButton9.UseVisualStyleBackColor = true;
            radioButton9.CheckedChanged += new EventHandler(PromenaVrednosti);
            // 
            // groupBoxRoba
            // 
            groupBoxRoba.Controls.Add(radioButton1);
            groupBoxRoba.Controls.Add(radioButton2);
            groupBoxRoba.Controls.Add(radioButton3);
            groupBoxRoba.Location = new Point(6, 19);
            groupBoxRoba.Name = "groupBoxRoba";
            groupBoxRoba.Size = new Size(148, 86);
            groupBoxRoba.TabIndex = 3;
            groupBoxRoba.TabStop = false;
            groupBoxRoba.Text = "Roba";
            // 
            // radioButton1
            // 
            radioButton1.AutoSize = true;
            radioButton1.Location = new Point(6, 17);
            radioButton1.Name = "radioButton1";
            radioButton1.Size = new Size(141, 17);
            radioButton1.TabIndex = 0;
            radioButton1.TabStop = true;
            radioButton1.Text = "Nemoj dozvoliti menjanje";
            toolTip1.SetToolTip(radioButton1, "Ne dozvoljava promenu cene robe.  Promena cene je dozvoljena samo u kalkulaciji i nivelaciji.");
            radioButton1.UseVisualStyleBackColor = true;
            radioButton1.CheckedChanged += new EventHandler(PromenaVrednosti);
            // 
            // radioButton2
            // 
            radioButton2.AutoSize = true;
            radioButton2.Location = new Point(6, 40);
            radioButton2.Name = "radioButton2";
            radioButton2.Size = new Size(61, 17);
            radioButton2.TabIndex = 1;
            radioButton2.TabStop = true;
            radioButton2.Text = "Upozori";
            toolTip1.SetToolTip(radioButton2, "Samo upozorava da je doslo do promene cene");
            radioButton2.UseVisualStyleBackColor = true;
            radioButton2.CheckedChanged += new EventHandler(PromenaVrednosti);
            // 
            // radioButton3
            // 
            radioButton3.AutoSize = true;
            radioButton3.Location = new Point(6, 63);
            radioButton3.Name = "radioButton3";
            radioButton3.Size = new Size(49, 17);
            radioButton3.TabIndex = 2;
            radioButton3.TabStop = true;
            radioButton3.Text = "Ništa";
            toolTip1.SetToolTip(radioButton3, "Slobodno menjanje cena robe bez ikakvih ogranicenja i upozorenja.\r\n\r\nNa Vama je da izvrsite neophodne nivelacije.\r\n");
            radioButton3.UseVisualStyleBackColor = true;
            radioButton3.CheckedChanged += new EventHandler(PromenaVrednosti);
            // 
            // buttonOdustani
            // 
            buttonOdustani.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOdustani.Location = new Point(180, 316);
            buttonOdustani.Name = "buttonOdustani";
            buttonOdustani.Size = new Size(75, 23);
            buttonOdustani.TabIndex = 3;
            buttonOdustani.Text = "&Odustani";
            buttonOdustani.UseVisualStyleBackColor = true;
            buttonOdustani.Click += new EventHandler(Odustani_Click);
            // 
            // buttonSnimi
            // 
            buttonSnimi.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonSnimi.Enabled = false;
            buttonSnimi.Location = new Point(99, 316);
            buttonSnimi.Name = "buttonSnimi";
            buttonSnimi.Size = new Size(75, 23);
            buttonSnimi.TabIndex = 1;
            buttonSnimi.Text = "&Snimi";
            buttonSnimi.UseVisualStyleBackColor = true;
            buttonSnimi.Click += new EventHandler(Snimi_Click);
            // 
            // buttonPrimeni
            // 
            buttonPrimeni.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonPrimeni.Enabled = false;
            buttonPrimeni.Location = new Point(260, 316);
            buttonPrimeni.Name = "buttonPrimeni";
            buttonPrimeni.Size = new Size(75, 23);
            buttonPrimeni.TabIndex = 33;
            buttonPrimeni.Text = "&Primeni";
            buttonPrimeni.UseVisualStyleBackColor = true;
            buttonPrimeni.Click += new EventHandler(Primeni_Click);
            // 
            // PodesavanjaProdajneCeneKolicine
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(buttonPrimeni);
            Controls.Add(buttonOdustani);
            Controls.Add(groupBox1);
            Controls.Add(buttonSnimi);
            Name = "PodesavanjaProdajneCeneKolicine";
            Size = new Size(338, 342);
            Leave += new EventHandler(PodesavanjaProdajneCeneKolicine_Leave);
            groupBox1.ResumeLayout(false);
            groupBoxRabat.ResumeLayout(false);
            groupBoxRabat.PerformLayout();
            ((ISupportInitialize)numericUpDown1).EndInit();
            groupBoxKolicina.ResumeLayout(false);
            groupBoxKolicina.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBoxUsluge.ResumeLayout(false);
            groupBoxUsluge.PerformLayout();
            groupBoxRoba.ResumeLayout(false);
            groupBoxRoba.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
