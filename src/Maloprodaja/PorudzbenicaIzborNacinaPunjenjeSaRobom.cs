/*
 * A fixed-size dialog that gathers four choices about how an order is filled with goods. The first
 * is whether goods come from all suppliers or only the selected one. If only the selected one, the
 * second is whether to use goods ever bought from it or only those currently marked. The third is
 * which stock-versus-minimum/maximum condition applies, and the fourth is whether new lines are
 * added or replace existing ones. Public properties translate the radio buttons to plain values
 * and back, and the two buttons close the dialog with OK or Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RMPCSharpMySql.Maloprodaja
{
    public class PorudzbenicaIzborNacinaPunjenjeSaRobom : Form
    {
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private IContainer components = null;
        private GroupBox groupBoxIzborRobe;
        private RadioButton radioButtonOdIzabranogDobavljaca;
        private RadioButton radioButtonOdSvihDobavljaca;
        private GroupBox groupBoxTrenutoObelezeno;
        private RadioButton radioButtonTrenutnoObelezenoDobavljac;
        private RadioButton radioButtonIkadKupljenoOdDobavljaca;
        private GroupBox groupBoxGazi;
        private RadioButton radioButtonPregazi;
        private RadioButton radioButtonDodaj;
        private Button buttonDa;
        private Button buttonNe;
        private GroupBox groupBoxKolicinaIMinMaks;
        private RadioButton radioButtonKolicinaIspodMaksimuma;
        private RadioButton radioButtonKolicinaManjeJednakoMinimuma;
        private RadioButton radioButtonKolicinaIspodMinimuma;
        private RadioButton radioButtonKolicinaNebitno;
        private RadioButton radioButtonKolicinaManjeJednakoMaksimuma;

        /// <summary>
        /// The getter reports whether the selected-supplier option is enabled, not whether it is
        /// checked. The setter always resets the choice to all suppliers, whatever value is set, so
        /// setting this after SamoIzabraniDobavljac overwrites that choice.
        /// </summary>
        public bool MozeDaBiraSamoIzabranogDobavljaca
        {
            get
            {
                return radioButtonOdIzabranogDobavljaca.Enabled;
            }
            set
            {
                radioButtonOdIzabranogDobavljaca.Enabled = value;
                radioButtonOdIzabranogDobavljaca.Checked = false;
                radioButtonOdSvihDobavljaca.Checked = true; 
            }
        }
        public bool SamoIzabraniDobavljac
        {
            get
            {
                return radioButtonOdIzabranogDobavljaca.Checked;
            }
            set
            {
                if (value == true)
                {
                    radioButtonOdSvihDobavljaca.Checked = false;
                    radioButtonOdIzabranogDobavljaca.Checked = true;
                }
                else
                {
                    radioButtonOdIzabranogDobavljaca.Checked = false;
                    radioButtonOdSvihDobavljaca.Checked = true; 
                }
            }
        }
        /// <summary>
        /// The getter does not look at whether the nested group is enabled, so it returns the
        /// nested choice even while all suppliers is selected.
        /// </summary>
        public bool IkadKupljeno
        {
            get
            {
                return radioButtonIkadKupljenoOdDobavljaca.Checked;
            }
            set
            {
                if (value == true)
                {
                    radioButtonTrenutnoObelezenoDobavljac.Checked = false;
                    radioButtonIkadKupljenoOdDobavljaca.Checked = true;
                }
                else
                {
                    radioButtonIkadKupljenoOdDobavljaca.Checked = false;
                    radioButtonTrenutnoObelezenoDobavljac.Checked = true;
                }
            }
        }
        /// <summary>
        /// Codes are 0 for below minimum, 1 for at or below minimum, 2 for below maximum, 3 for at
        /// or below maximum and 4 for quantity ignored; -1 comes back only if no button is checked.
        /// In the setter, any value outside 0–4 falls to the default branch, so setting 7 and
        /// reading back gives 0.
        /// </summary>
        public int KolicinaIMinMaks
        {
            get
            {
                return
                    radioButtonKolicinaIspodMinimuma.Checked ? 
                    0 : radioButtonKolicinaManjeJednakoMinimuma.Checked ?
                    1 : radioButtonKolicinaIspodMaksimuma.Checked ?
                    2 : radioButtonKolicinaManjeJednakoMaksimuma.Checked ? 
                    3 : radioButtonKolicinaNebitno.Checked ?
                    4 : -1;
            }
            set
            {
                switch (value)
                {
                    case 0: radioButtonKolicinaIspodMinimuma.Checked = true; break;
                    case 1: radioButtonKolicinaManjeJednakoMinimuma.Checked = true; break;
                    case 2: radioButtonKolicinaIspodMaksimuma.Checked = true; break;
                    case 3: radioButtonKolicinaManjeJednakoMaksimuma.Checked = true; break;
                    case 4: radioButtonKolicinaNebitno.Checked = true; break;
                    default: radioButtonKolicinaIspodMinimuma.Checked = true; break;
                }
            }
        }
        /// <summary>
        /// True selects replacing existing lines (Pregazi), and false selects adding to them
        /// (Dodaj).
        /// </summary>
        public bool Gazi
        {
            get
            {
                return radioButtonPregazi.Checked; 
            }
            set
            {
                if (value == true)
                {
                    radioButtonDodaj.Checked = false;
                    radioButtonPregazi.Checked = true; 
                }
                else
                {
                    radioButtonPregazi.Checked = false;
                    radioButtonDodaj.Checked = true;
                }
            }
        }

        public PorudzbenicaIzborNacinaPunjenjeSaRobom()
        {
            InitializeComponent();
            
        }

        /// <summary>
        /// Keeps the nested group enabled only while the selected-supplier option is checked. This
        /// also fires when the MozeDaBiraSamoIzabranogDobavljaca setter unchecks that option, which
        /// disables the group again.
        /// </summary>
        private void radioButtonOdIzabranogDobavljaca_CheckedChanged(object sender, EventArgs e)
        {
            groupBoxTrenutoObelezeno.Enabled = ((RadioButton)sender).Checked; 
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the starting choices to all suppliers, ever bought, below minimum and add. The
        /// nested group starts disabled to match. AcceptButton and CancelButton let Enter and Esc
        /// act as the OK and Cancel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(PorudzbenicaIzborNacinaPunjenjeSaRobom));
            this.groupBoxIzborRobe = new System.Windows.Forms.GroupBox();
            this.radioButtonOdIzabranogDobavljaca = new System.Windows.Forms.RadioButton();
            this.radioButtonOdSvihDobavljaca = new System.Windows.Forms.RadioButton();
            this.groupBoxTrenutoObelezeno = new System.Windows.Forms.GroupBox();
            this.radioButtonTrenutnoObelezenoDobavljac = new System.Windows.Forms.RadioButton();
            this.radioButtonIkadKupljenoOdDobavljaca = new System.Windows.Forms.RadioButton();
            this.groupBoxGazi = new System.Windows.Forms.GroupBox();
            this.radioButtonPregazi = new System.Windows.Forms.RadioButton();
            this.radioButtonDodaj = new System.Windows.Forms.RadioButton();
            this.buttonDa = new System.Windows.Forms.Button();
            this.buttonNe = new System.Windows.Forms.Button();
            this.groupBoxKolicinaIMinMaks = new System.Windows.Forms.GroupBox();
            this.radioButtonKolicinaNebitno = new System.Windows.Forms.RadioButton();
            this.radioButtonKolicinaManjeJednakoMaksimuma = new System.Windows.Forms.RadioButton();
            this.radioButtonKolicinaIspodMaksimuma = new System.Windows.Forms.RadioButton();
            this.radioButtonKolicinaManjeJednakoMinimuma = new System.Windows.Forms.RadioButton();
            this.radioButtonKolicinaIspodMinimuma = new System.Windows.Forms.RadioButton();
            this.groupBoxIzborRobe.SuspendLayout();
            this.groupBoxTrenutoObelezeno.SuspendLayout();
            this.groupBoxGazi.SuspendLayout();
            this.groupBoxKolicinaIMinMaks.SuspendLayout();
            base.SuspendLayout();
            this.groupBoxIzborRobe.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxIzborRobe.Controls.Add(this.radioButtonOdIzabranogDobavljaca);
            this.groupBoxIzborRobe.Controls.Add(this.radioButtonOdSvihDobavljaca);
            this.groupBoxIzborRobe.Controls.Add(this.groupBoxTrenutoObelezeno);
            this.groupBoxIzborRobe.Location = new System.Drawing.Point(12, 12);
            this.groupBoxIzborRobe.Name = "groupBoxIzborRobe";
            this.groupBoxIzborRobe.Size = new System.Drawing.Size(516, 136);
            this.groupBoxIzborRobe.TabIndex = 0;
            this.groupBoxIzborRobe.TabStop = false;
            this.groupBoxIzborRobe.Text = "Izbor robe za uvoz";
            this.radioButtonOdIzabranogDobavljaca.AutoSize = true;
            this.radioButtonOdIzabranogDobavljaca.Location = new System.Drawing.Point(6, 42);
            this.radioButtonOdIzabranogDobavljaca.Name = "radioButtonOdIzabranogDobavljaca";
            this.radioButtonOdIzabranogDobavljaca.Size = new System.Drawing.Size(171, 17);
            this.radioButtonOdIzabranogDobavljaca.TabIndex = 1;
            this.radioButtonOdIzabranogDobavljaca.Text = "Samo od izabranog dobavljača";
            this.radioButtonOdIzabranogDobavljaca.UseVisualStyleBackColor = true;
            this.radioButtonOdIzabranogDobavljaca.CheckedChanged += new System.EventHandler(this.radioButtonOdIzabranogDobavljaca_CheckedChanged);
            this.radioButtonOdSvihDobavljaca.AutoSize = true;
            this.radioButtonOdSvihDobavljaca.Checked = true;
            this.radioButtonOdSvihDobavljaca.Location = new System.Drawing.Point(6, 19);
            this.radioButtonOdSvihDobavljaca.Name = "radioButtonOdSvihDobavljaca";
            this.radioButtonOdSvihDobavljaca.Size = new System.Drawing.Size(116, 17);
            this.radioButtonOdSvihDobavljaca.TabIndex = 0;
            this.radioButtonOdSvihDobavljaca.TabStop = true;
            this.radioButtonOdSvihDobavljaca.Text = "Od svih dobavljača";
            this.radioButtonOdSvihDobavljaca.UseVisualStyleBackColor = true;
            this.groupBoxTrenutoObelezeno.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxTrenutoObelezeno.Controls.Add(this.radioButtonTrenutnoObelezenoDobavljac);
            this.groupBoxTrenutoObelezeno.Controls.Add(this.radioButtonIkadKupljenoOdDobavljaca);
            this.groupBoxTrenutoObelezeno.Enabled = false;
            this.groupBoxTrenutoObelezeno.Location = new System.Drawing.Point(6, 65);
            this.groupBoxTrenutoObelezeno.Name = "groupBoxTrenutoObelezeno";
            this.groupBoxTrenutoObelezeno.Size = new System.Drawing.Size(504, 65);
            this.groupBoxTrenutoObelezeno.TabIndex = 2;
            this.groupBoxTrenutoObelezeno.TabStop = false;
            this.groupBoxTrenutoObelezeno.Text = "Ikad kupljene ili samo trenutno obeležene robe od izabranog dobavljača";
            this.radioButtonTrenutnoObelezenoDobavljac.AutoSize = true;
            this.radioButtonTrenutnoObelezenoDobavljac.Location = new System.Drawing.Point(6, 42);
            this.radioButtonTrenutnoObelezenoDobavljac.Name = "radioButtonTrenutnoObelezenoDobavljac";
            this.radioButtonTrenutnoObelezenoDobavljac.Size = new System.Drawing.Size(288, 17);
            this.radioButtonTrenutnoObelezenoDobavljac.TabIndex = 1;
            this.radioButtonTrenutnoObelezenoDobavljac.Text = "Samo trenutno obeležene robe za izabranog dobavljača";
            this.radioButtonTrenutnoObelezenoDobavljac.UseVisualStyleBackColor = true;
            this.radioButtonIkadKupljenoOdDobavljaca.AutoSize = true;
            this.radioButtonIkadKupljenoOdDobavljaca.Checked = true;
            this.radioButtonIkadKupljenoOdDobavljaca.Location = new System.Drawing.Point(6, 19);
            this.radioButtonIkadKupljenoOdDobavljaca.Name = "radioButtonIkadKupljenoOdDobavljaca";
            this.radioButtonIkadKupljenoOdDobavljaca.Size = new System.Drawing.Size(232, 17);
            this.radioButtonIkadKupljenoOdDobavljaca.TabIndex = 0;
            this.radioButtonIkadKupljenoOdDobavljaca.TabStop = true;
            this.radioButtonIkadKupljenoOdDobavljaca.Text = "Ikad kupljene robe od izabranog dobavljača";
            this.radioButtonIkadKupljenoOdDobavljaca.UseVisualStyleBackColor = true;
            this.groupBoxGazi.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxGazi.Controls.Add(this.radioButtonPregazi);
            this.groupBoxGazi.Controls.Add(this.radioButtonDodaj);
            this.groupBoxGazi.Location = new System.Drawing.Point(12, 308);
            this.groupBoxGazi.Name = "groupBoxGazi";
            this.groupBoxGazi.Size = new System.Drawing.Size(516, 65);
            this.groupBoxGazi.TabIndex = 2;
            this.groupBoxGazi.TabStop = false;
            this.groupBoxGazi.Text = "Način dodavanja nove stavke";
            this.radioButtonPregazi.AutoSize = true;
            this.radioButtonPregazi.ForeColor = Color.Red;
            this.radioButtonPregazi.Location = new System.Drawing.Point(6, 42);
            this.radioButtonPregazi.Name = "radioButtonPregazi";
            this.radioButtonPregazi.Size = new System.Drawing.Size(178, 17);
            this.radioButtonPregazi.TabIndex = 1;
            this.radioButtonPregazi.Text = "Pregazi (izbriši) postojeće stavke";
            this.radioButtonPregazi.UseVisualStyleBackColor = true;
            this.radioButtonDodaj.AutoSize = true;
            this.radioButtonDodaj.Checked = true;
            this.radioButtonDodaj.Location = new System.Drawing.Point(6, 19);
            this.radioButtonDodaj.Name = "radioButtonDodaj";
            this.radioButtonDodaj.Size = new System.Drawing.Size(155, 17);
            this.radioButtonDodaj.TabIndex = 0;
            this.radioButtonDodaj.TabStop = true;
            this.radioButtonDodaj.Text = "Dodaj postojećim stavkama";
            this.radioButtonDodaj.UseVisualStyleBackColor = true;
            this.buttonDa.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonDa.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonDa.Location = new System.Drawing.Point(372, 379);
            this.buttonDa.Name = "buttonDa";
            this.buttonDa.Size = new System.Drawing.Size(75, 23);
            this.buttonDa.TabIndex = 3;
            this.buttonDa.Text = "&U redu";
            this.buttonDa.UseVisualStyleBackColor = true;
            this.buttonNe.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonNe.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonNe.Location = new System.Drawing.Point(453, 379);
            this.buttonNe.Name = "buttonNe";
            this.buttonNe.Size = new System.Drawing.Size(75, 23);
            this.buttonNe.TabIndex = 4;
            this.buttonNe.Text = "&Odustani";
            this.buttonNe.UseVisualStyleBackColor = true;
            this.groupBoxKolicinaIMinMaks.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxKolicinaIMinMaks.Controls.Add(this.radioButtonKolicinaNebitno);
            this.groupBoxKolicinaIMinMaks.Controls.Add(this.radioButtonKolicinaManjeJednakoMaksimuma);
            this.groupBoxKolicinaIMinMaks.Controls.Add(this.radioButtonKolicinaIspodMaksimuma);
            this.groupBoxKolicinaIMinMaks.Controls.Add(this.radioButtonKolicinaManjeJednakoMinimuma);
            this.groupBoxKolicinaIMinMaks.Controls.Add(this.radioButtonKolicinaIspodMinimuma);
            this.groupBoxKolicinaIMinMaks.Location = new System.Drawing.Point(12, 154);
            this.groupBoxKolicinaIMinMaks.Name = "groupBoxKolicinaIMinMaks";
            this.groupBoxKolicinaIMinMaks.Size = new System.Drawing.Size(516, 148);
            this.groupBoxKolicinaIMinMaks.TabIndex = 1;
            this.groupBoxKolicinaIMinMaks.TabStop = false;
            this.groupBoxKolicinaIMinMaks.Text = "Kako da uzima u obzir robu na osnovu odnosa količine na zalihama i minimalne/maksimalne količine";
            this.radioButtonKolicinaNebitno.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.radioButtonKolicinaNebitno.Location = new System.Drawing.Point(6, 111);
            this.radioButtonKolicinaNebitno.Name = "radioButtonKolicinaNebitno";
            this.radioButtonKolicinaNebitno.Size = new System.Drawing.Size(504, 31);
            this.radioButtonKolicinaNebitno.TabIndex = 4;
            this.radioButtonKolicinaNebitno.Text = "Nebitno (uzima robu bez obzira na odnos količine na zalihama i minimalne/maksimalne količine)";
            this.radioButtonKolicinaNebitno.UseVisualStyleBackColor = true;
            this.radioButtonKolicinaManjeJednakoMaksimuma.AutoSize = true;
            this.radioButtonKolicinaManjeJednakoMaksimuma.Location = new System.Drawing.Point(6, 88);
            this.radioButtonKolicinaManjeJednakoMaksimuma.Name = "radioButtonKolicinaManjeJednakoMaksimuma";
            this.radioButtonKolicinaManjeJednakoMaksimuma.Size = new System.Drawing.Size(413, 17);
            this.radioButtonKolicinaManjeJednakoMaksimuma.TabIndex = 3;
            this.radioButtonKolicinaManjeJednakoMaksimuma.Text = "Količina je manje ili jednako maksimalnoj količini (nije veće od maksimalne količine)";
            this.radioButtonKolicinaManjeJednakoMaksimuma.UseVisualStyleBackColor = true;
            this.radioButtonKolicinaIspodMaksimuma.AutoSize = true;
            this.radioButtonKolicinaIspodMaksimuma.Location = new System.Drawing.Point(6, 65);
            this.radioButtonKolicinaIspodMaksimuma.Name = "radioButtonKolicinaIspodMaksimuma";
            this.radioButtonKolicinaIspodMaksimuma.Size = new System.Drawing.Size(395, 17);
            this.radioButtonKolicinaIspodMaksimuma.TabIndex = 2;
            this.radioButtonKolicinaIspodMaksimuma.Text = "Količina je ispod maksimalne količine (nije jednako ili veće maksimalnoj količini)";
            this.radioButtonKolicinaIspodMaksimuma.UseVisualStyleBackColor = true;
            this.radioButtonKolicinaManjeJednakoMinimuma.AutoSize = true;
            this.radioButtonKolicinaManjeJednakoMinimuma.ForeColor = SystemColors.ControlText;
            this.radioButtonKolicinaManjeJednakoMinimuma.Location = new System.Drawing.Point(6, 42);
            this.radioButtonKolicinaManjeJednakoMinimuma.Name = "radioButtonKolicinaManjeJednakoMinimuma";
            this.radioButtonKolicinaManjeJednakoMinimuma.Size = new System.Drawing.Size(240, 17);
            this.radioButtonKolicinaManjeJednakoMinimuma.TabIndex = 1;
            this.radioButtonKolicinaManjeJednakoMinimuma.Text = "Količina je manje ili jednako minimalnoj količini";
            this.radioButtonKolicinaManjeJednakoMinimuma.UseVisualStyleBackColor = true;
            this.radioButtonKolicinaIspodMinimuma.AutoSize = true;
            this.radioButtonKolicinaIspodMinimuma.Checked = true;
            this.radioButtonKolicinaIspodMinimuma.Location = new System.Drawing.Point(6, 19);
            this.radioButtonKolicinaIspodMinimuma.Name = "radioButtonKolicinaIspodMinimuma";
            this.radioButtonKolicinaIspodMinimuma.Size = new System.Drawing.Size(189, 17);
            this.radioButtonKolicinaIspodMinimuma.TabIndex = 0;
            this.radioButtonKolicinaIspodMinimuma.TabStop = true;
            this.radioButtonKolicinaIspodMinimuma.Text = "Količina je ispod minimalne količine";
            this.radioButtonKolicinaIspodMinimuma.UseVisualStyleBackColor = true;
            base.AcceptButton = this.buttonDa;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.CancelButton = this.buttonNe;
            base.ClientSize = new System.Drawing.Size(540, 414);
            base.Controls.Add(this.groupBoxKolicinaIMinMaks);
            base.Controls.Add(this.buttonNe);
            base.Controls.Add(this.buttonDa);
            base.Controls.Add(this.groupBoxGazi);
            base.Controls.Add(this.groupBoxIzborRobe);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            base.Name = "PorudzbenicaIzborNacinaPunjenjeSaRobom";
            this.Text = "Izbor načina punjenje stavke";
            this.groupBoxIzborRobe.ResumeLayout(false);
            this.groupBoxIzborRobe.PerformLayout();
            this.groupBoxTrenutoObelezeno.ResumeLayout(false);
            this.groupBoxTrenutoObelezeno.PerformLayout();
            this.groupBoxGazi.ResumeLayout(false);
            this.groupBoxGazi.PerformLayout();
            this.groupBoxKolicinaIMinMaks.ResumeLayout(false);
            this.groupBoxKolicinaIMinMaks.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
