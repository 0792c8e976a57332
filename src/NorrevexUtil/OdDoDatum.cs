/*
 * A modal dialog for a date range: the caller sets the titles and whether an extra text field is
 * shown, calls ShowDialog, and on OK reads PocetniDatum, ZavrsniDatum and Podatak. Both dates
 * start at Program.DatumKnjizenja.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RMPCSharpMySql.NorrevexUtil
{
    /// <summary>
    /// Asks for a date range and, when Dodatni_podatak is set, one more piece of text.
    /// </summary>
    public class OdDoDatum : Form
    {
        private IContainer components = null;
        private GroupBox okvir;
        private Label labelOd;
        private DateTimePicker dateTimePickerOd;
        private Label labelDo;
        private DateTimePicker dateTimePickerDo;
        private Label labelDodatniPodatak;
        private TextBox textBoxDodatniPodatak;
        private Button OKButton;
        private Button OdustaniButton;

        public OdDoDatum()
        {
            InitializeComponent();
            PocetniDatum = Program.DatumKnjizenja;
            ZavrsniDatum = Program.DatumKnjizenja;
            // Hides the extra label and box until a caller sets Dodatni_podatak to true.
            Dodatni_podatak = false;
        }

        public string Naslov_forme
        {
            get { return Text; }
            set { Text = value; }
        }

        public string Naslov_okvira
        {
            get { return okvir.Text; }
            set { okvir.Text = value; }
        }

        public string Natpis_dodatnog_podatka
        {
            get { return labelDodatniPodatak.Text; }
            set { labelDodatniPodatak.Text = value; }
        }

        public string Podatak
        {
            // Read trimmed, so leading and trailing spaces never reach the caller; the setter
            // stores the text as given.
            get { return textBoxDodatniPodatak.Text.Trim(); }
            set { textBoxDodatniPodatak.Text = value; }
        }

        /// <summary>
        /// The first day of the range, without the time of day.
        /// </summary>
        public DateTime PocetniDatum
        {
            get { return dateTimePickerOd.Value.Date; }
            // DateTimePicker throws if the date lies outside its MinDate to MaxDate range.
            set { dateTimePickerOd.Value = value.Date; }
        }

        /// <summary>
        /// The last day of the range, without the time of day.
        /// </summary>
        public DateTime ZavrsniDatum
        {
            get { return dateTimePickerDo.Value.Date; }
            set { dateTimePickerDo.Value = value.Date; }
        }

        /// <summary>
        /// Whether the extra text is asked for.
        /// </summary>
        public bool Dodatni_podatak
        {
            get { return dodatni_podatak; }
            // One chained assignment keeps the field and both controls' visibility in step; hiding
            // them leaves their space in the group box empty.
            set { labelDodatniPodatak.Visible = textBoxDodatniPodatak.Visible = dodatni_podatak = value; }
        }

        private bool dodatni_podatak;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK and Odustani carry DialogResult values, so either one closes the dialog without a
        /// handler; Enter and Esc press them through AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.okvir = new GroupBox();
            this.labelOd = new Label();
            this.dateTimePickerOd = new DateTimePicker();
            this.labelDo = new Label();
            this.dateTimePickerDo = new DateTimePicker();
            this.labelDodatniPodatak = new Label();
            this.textBoxDodatniPodatak = new TextBox();
            this.OKButton = new Button();
            this.OdustaniButton = new Button();
            this.okvir.SuspendLayout();
            this.SuspendLayout();
            // 
            // okvir
            // 
            this.okvir.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.okvir.Controls.Add(this.labelOd);
            this.okvir.Controls.Add(this.dateTimePickerOd);
            this.okvir.Controls.Add(this.labelDo);
            this.okvir.Controls.Add(this.dateTimePickerDo);
            this.okvir.Controls.Add(this.labelDodatniPodatak);
            this.okvir.Controls.Add(this.textBoxDodatniPodatak);
            this.okvir.Location = new Point(12, 12);
            this.okvir.Name = "okvir";
            this.okvir.Size = new Size(402, 122);
            this.okvir.TabIndex = 0;
            this.okvir.TabStop = false;
            this.okvir.Text = "Izaberite period";
            // 
            // labelOd
            // 
            this.labelOd.AutoSize = true;
            this.labelOd.Location = new Point(6, 25);
            this.labelOd.Name = "labelOd";
            this.labelOd.Size = new Size(24, 13);
            this.labelOd.Text = "Od:";
            // 
            // dateTimePickerOd
            // 
            this.dateTimePickerOd.Format = DateTimePickerFormat.Short;
            this.dateTimePickerOd.Location = new Point(36, 21);
            this.dateTimePickerOd.Name = "dateTimePickerOd";
            this.dateTimePickerOd.Size = new Size(120, 20);
            this.dateTimePickerOd.TabIndex = 0;
            // 
            // labelDo
            // 
            this.labelDo.AutoSize = true;
            this.labelDo.Location = new Point(180, 25);
            this.labelDo.Name = "labelDo";
            this.labelDo.Size = new Size(24, 13);
            this.labelDo.Text = "Do:";
            // 
            // dateTimePickerDo
            // 
            this.dateTimePickerDo.Format = DateTimePickerFormat.Short;
            this.dateTimePickerDo.Location = new Point(210, 21);
            this.dateTimePickerDo.Name = "dateTimePickerDo";
            this.dateTimePickerDo.Size = new Size(120, 20);
            this.dateTimePickerDo.TabIndex = 1;
            // 
            // labelDodatniPodatak
            // 
            this.labelDodatniPodatak.Location = new Point(6, 52);
            this.labelDodatniPodatak.Name = "labelDodatniPodatak";
            this.labelDodatniPodatak.Size = new Size(390, 30);
            this.labelDodatniPodatak.Text = "Dodatni podatak:";
            // 
            // textBoxDodatniPodatak
            // 
            this.textBoxDodatniPodatak.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxDodatniPodatak.Location = new Point(6, 88);
            this.textBoxDodatniPodatak.Name = "textBoxDodatniPodatak";
            this.textBoxDodatniPodatak.Size = new Size(390, 20);
            this.textBoxDodatniPodatak.TabIndex = 2;
            // 
            // OKButton
            // 
            this.OKButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.OKButton.DialogResult = DialogResult.OK;
            this.OKButton.Location = new Point(258, 143);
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
            this.OdustaniButton.Location = new Point(339, 143);
            this.OdustaniButton.Name = "OdustaniButton";
            this.OdustaniButton.Size = new Size(75, 23);
            this.OdustaniButton.TabIndex = 2;
            this.OdustaniButton.Text = "Odustani";
            this.OdustaniButton.UseVisualStyleBackColor = true;
            // 
            // OdDoDatum
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.OdustaniButton;
            this.ClientSize = new Size(426, 178);
            this.Controls.Add(this.OdustaniButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.okvir);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OdDoDatum";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Izaberite period";
            this.okvir.ResumeLayout(false);
            this.okvir.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
