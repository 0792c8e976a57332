/*
 * A dialog that collects a single date, three yes/no options and a free-text note, and hands each
 * back through a matching public property. The caller shows it and reads the properties once the
 * OK or Cancel button has set the dialog result. When the form loads, the calendar is reset to
 * Program.DatumKnjizenja, so a date assigned through Datum before the form is shown is replaced.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RMPCSharpMySql.Izvestaji
{
    public class PopisRobePitajDatum : Form
    {
        private IContainer components;
        private GroupBox groupBoxDatumIOpcije;
        private MonthCalendar monthCalendarDatum;
        private CheckBox checkBoxUsluge;
        private CheckBox checkBoxSaNegativnomKolicinom;
        private CheckBox checkBoxSaKolicinomNula;
        private GroupBox groupBoxOpcije;
        private Button buttonCancel;
        private Button buttonOK;
        private GroupBox groupBoxNapomenaKorisnika;
        private TextBox textBoxNapomenaKorisnika;

        public DateTime Datum
        {
            set
            {
                // Both ends of the selection get the same value so that exactly one day is
                // selected, which lets the getter read SelectionStart alone.
                this.monthCalendarDatum.SelectionStart = this.monthCalendarDatum.SelectionEnd = value;
            }
            get
            {
                return this.monthCalendarDatum.SelectionStart;
            }
        }

        /// <summary>
        /// The box starts checked, so this reads true unless a caller or the user clears it.
        /// </summary>
        public bool NulaKolicine
        {
            set
            {
                this.checkBoxSaKolicinomNula.Checked = value;
            }
            get
            {
                return this.checkBoxSaKolicinomNula.Checked;
            }
        }

        /// <summary>
        /// Like NulaKolicine, this also starts checked.
        /// </summary>
        public bool NegativneKolicine
        {
            set
            {
                this.checkBoxSaNegativnomKolicinom.Checked = value;
            }
            get
            {
                return this.checkBoxSaNegativnomKolicinom.Checked;
            }
        }

        /// <summary>
        /// The box is hidden and disabled, so the user cannot change it. Only this setter changes
        /// it, and it defaults to false.
        /// </summary>
        public bool Usluge
        {
            set
            {
                this.checkBoxUsluge.Checked = value;
            }
            get
            {
                return this.checkBoxUsluge.Checked;
            }
        }

        public string Napomena
        {
            set
            {
                this.textBoxNapomenaKorisnika.Text = value;
            }
            get
            {
                return this.textBoxNapomenaKorisnika.Text;
            }
        }

        public PopisRobePitajDatum()
        {
            InitializeComponent();
        }

        private void PopisRobePitajDatum_Load(object sender, EventArgs e)
        {
            // This runs on Load, after the constructor and any property setters, so it sets the
            // date the user first sees.
            this.monthCalendarDatum.SelectionStart = this.monthCalendarDatum.SelectionEnd = Program.DatumKnjizenja;
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(PopisRobePitajDatum));
            groupBoxDatumIOpcije = new GroupBox();
            groupBoxNapomenaKorisnika = new GroupBox();
            textBoxNapomenaKorisnika = new TextBox();
            groupBoxOpcije = new GroupBox();
            checkBoxSaKolicinomNula = new CheckBox();
            checkBoxUsluge = new CheckBox();
            checkBoxSaNegativnomKolicinom = new CheckBox();
            monthCalendarDatum = new MonthCalendar();
            buttonCancel = new Button();
            buttonOK = new Button();
            groupBoxDatumIOpcije.SuspendLayout();
            groupBoxNapomenaKorisnika.SuspendLayout();
            groupBoxOpcije.SuspendLayout();
            SuspendLayout();
            groupBoxDatumIOpcije.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxDatumIOpcije.Controls.Add(groupBoxNapomenaKorisnika);
            groupBoxDatumIOpcije.Controls.Add(groupBoxOpcije);
            groupBoxDatumIOpcije.Controls.Add(monthCalendarDatum);
            groupBoxDatumIOpcije.Location = new Point(12, 12);
            groupBoxDatumIOpcije.Name = "groupBoxDatumIOpcije";
            groupBoxDatumIOpcije.Size = new Size(380, 192);
            groupBoxDatumIOpcije.TabIndex = 0;
            groupBoxDatumIOpcije.TabStop = false;
            groupBoxDatumIOpcije.Text = "Izaberite datum i podesite opcije popisa";
            groupBoxNapomenaKorisnika.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxNapomenaKorisnika.Controls.Add(textBoxNapomenaKorisnika);
            groupBoxNapomenaKorisnika.Location = new Point(188, 95);
            groupBoxNapomenaKorisnika.Name = "groupBoxNapomenaKorisnika";
            groupBoxNapomenaKorisnika.Size = new Size(186, 91);
            groupBoxNapomenaKorisnika.TabIndex = 5;
            groupBoxNapomenaKorisnika.TabStop = false;
            groupBoxNapomenaKorisnika.Text = "&Napomena";
            textBoxNapomenaKorisnika.Location = new Point(6, 19);
            textBoxNapomenaKorisnika.Multiline = true;
            textBoxNapomenaKorisnika.Name = "textBoxNapomenaKorisnika";
            textBoxNapomenaKorisnika.Size = new Size(174, 66);
            textBoxNapomenaKorisnika.TabIndex = 0;
            groupBoxOpcije.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxOpcije.Controls.Add(checkBoxSaKolicinomNula);
            groupBoxOpcije.Controls.Add(checkBoxUsluge);
            groupBoxOpcije.Controls.Add(checkBoxSaNegativnomKolicinom);
            groupBoxOpcije.Location = new Point(188, 25);
            groupBoxOpcije.Name = "groupBoxOpcije";
            groupBoxOpcije.Size = new Size(186, 64);
            groupBoxOpcije.TabIndex = 4;
            groupBoxOpcije.TabStop = false;
            groupBoxOpcije.Text = "Uzmi u obzir";
            checkBoxSaKolicinomNula.AutoSize = true;
            checkBoxSaKolicinomNula.Checked = true;
            checkBoxSaKolicinomNula.CheckState = CheckState.Checked;
            checkBoxSaKolicinomNula.Location = new Point(6, 19);
            checkBoxSaKolicinomNula.Name = "checkBoxSaKolicinomNula";
            checkBoxSaKolicinomNula.Size = new Size(100, 17);
            checkBoxSaKolicinomNula.TabIndex = 1;
            checkBoxSaKolicinomNula.Text = "&nula (0) količine";
            checkBoxSaKolicinomNula.UseVisualStyleBackColor = true;
            checkBoxUsluge.AutoSize = true;
            checkBoxUsluge.Enabled = false;
            checkBoxUsluge.Location = new Point(6, 65);
            checkBoxUsluge.Name = "checkBoxUsluge";
            checkBoxUsluge.Size = new Size(57, 17);
            checkBoxUsluge.TabIndex = 3;
            checkBoxUsluge.Text = "&usluge";
            checkBoxUsluge.UseVisualStyleBackColor = true;
            checkBoxUsluge.Visible = false;
            checkBoxSaNegativnomKolicinom.AutoSize = true;
            checkBoxSaNegativnomKolicinom.Checked = true;
            checkBoxSaNegativnomKolicinom.CheckState = CheckState.Checked;
            checkBoxSaNegativnomKolicinom.Location = new Point(6, 42);
            checkBoxSaNegativnomKolicinom.Name = "checkBoxSaNegativnomKolicinom";
            checkBoxSaNegativnomKolicinom.Size = new Size(148, 17);
            checkBoxSaNegativnomKolicinom.TabIndex = 2;
            checkBoxSaNegativnomKolicinom.Text = "&minus (negativne) količine";
            checkBoxSaNegativnomKolicinom.UseVisualStyleBackColor = true;
            monthCalendarDatum.Location = new Point(12, 25);
            monthCalendarDatum.Name = "monthCalendarDatum";
            monthCalendarDatum.TabIndex = 0;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(317, 210);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(75, 23);
            buttonCancel.TabIndex = 1;
            buttonCancel.Text = "&Odustani";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new Point(236, 210);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(75, 23);
            buttonOK.TabIndex = 2;
            buttonOK.Text = "&U redu";
            buttonOK.UseVisualStyleBackColor = true;
            AcceptButton = buttonOK;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(404, 245);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            Controls.Add(groupBoxDatumIOpcije);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            Name = "PopisMaterijalaPitajDatum";
            Text = "Datum i opcije popisa";
            Load += PopisRobePitajDatum_Load;
            groupBoxDatumIOpcije.ResumeLayout(false);
            groupBoxNapomenaKorisnika.ResumeLayout(false);
            groupBoxNapomenaKorisnika.PerformLayout();
            groupBoxOpcije.ResumeLayout(false);
            groupBoxOpcije.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
