/*
 * Builds the PPPDV VAT return as a report preview. The form proposes the posting date's calendar
 * quarter. Pripremi stores the chosen dates in the protected period fields, asks the subclass for
 * the KIR and KPR column sums, and lays out ten rows of supply and VAT amounts. The preview comes
 * back undisposed, and the print button owns and disposes it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using RMPCSharpMySql.NorrevexUtil.Stampe;

namespace RMPCSharpMySql.Izvestaji.Finansijski_izvestaji
{
    /// <summary>
    /// The VAT return (PPPDV) for a tax period: the period is chosen here, the sums of the VAT
    /// books' columns come from the variant's Kreiraj_zbireve (index = the book's column), and the
    /// return's fields are printed to the preview.
    /// </summary>
    public abstract class Poreska_prijava : Form
    {
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBoxPeriod;
        private Label labelOd;
        private DateTimePicker dateTimePickerOd;
        private Label labelDo;
        private DateTimePicker dateTimePickerDo;
        private Button buttonStampa;
        private Button buttonZatvori;

        protected DateTime Period_pppdv_od;
        protected DateTime Period_pppdv_do;

        protected Poreska_prijava()
        {
            InitializeComponent();
            // The quarter of the posting date.
            DateTime pocetak = new DateTime(Program.DatumKnjizenja.Year, (Program.DatumKnjizenja.Month - 1) / 3 * 3 + 1, 1);
            // Example: a posting date in August gives month (8 - 1) / 3 * 3 + 1 = 7, so the period
            // starts on 1 July. The end is three months later less a day, which is 30 September.
            dateTimePickerOd.Value = pocetak;
            dateTimePickerDo.Value = pocetak.AddMonths(3).AddDays(-1);
        }

        /// <summary>
        /// Whether the variant prepares only the VAT return.
        /// </summary>
        protected virtual bool samo_PPPDV
        {
            get { return false; }
        }

        /// <summary>
        /// The period's sums of the KIR's and the KPR's columns, each at the index of its column.
        /// </summary>
        protected abstract void Kreiraj_zbireve(out decimal[] zbirevi_kir, out decimal[] zbirevi_kpr);

        private void buttonStampa_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the preview closes, and then the using block disposes it.
            using (crStampa crf = Pripremi())
                crf.ShowDialog(this);
        }

        /// <summary>
        /// The return for the chosen period in its preview window, not yet shown: the rows of the
        /// form, each with its amount of supply (fields 001-009) and of VAT (103-110).
        /// </summary>
        internal crStampa Pripremi()
        {
            // .Date drops the pickers' time of day, so the period holds whole days. These
            // assignments come before Kreiraj_zbireve so that the protected fields already hold
            // the chosen period when it is called.
            Period_pppdv_od = dateTimePickerOd.Value.Date;
            Period_pppdv_do = dateTimePickerDo.Value.Date;
            decimal[] kir, kpr;
            Kreiraj_zbireve(out kir, out kpr);

            DataSetCRStampe podaci = new DataSetCRStampe();
            DataTable pppdv = podaci.PPPDV;
            pppdv.Columns.Add("Red", typeof(string));
            pppdv.Columns.Add("Opis", typeof(string));
            pppdv.Columns.Add("Naknada", typeof(decimal));
            pppdv.Columns.Add("PDV", typeof(decimal));
            // Rows 1 and 2 hold exempt supply only, so their VAT cell is left empty. Each of them
            // adds two KIR columns.
            pppdv.Rows.Add("1", "Promet dobara i usluga oslobođen PDV sa pravom na odbitak prethodnog poreza", kir[8] + kir[10], null);
            pppdv.Rows.Add("2", "Promet dobara i usluga oslobođen PDV bez prava na odbitak prethodnog poreza", kir[9] + kir[11], null);
            pppdv.Rows.Add("3", "Promet dobara i usluga po opštoj stopi", kir[12], kir[13]);
            pppdv.Rows.Add("4", "Promet dobara i usluga po posebnoj stopi", kir[14], kir[15]);
            // Row 5 sums the supply of rows 1 to 4 and the VAT of rows 3 and 4. Row 9 below does
            // the same for rows 6 to 8.
            pppdv.Rows.Add("5", "Ukupno", kir[8] + kir[10] + kir[9] + kir[11] + kir[12] + kir[14], kir[13] + kir[15]);
            pppdv.Rows.Add("6", "Prethodni porez plaćen prilikom uvoza", kpr[15], kpr[16]);
            pppdv.Rows.Add("7", "PDV nadoknada plaćena poljoprivredniku", kpr[17], kpr[18]);
            pppdv.Rows.Add("8", "Prethodni porez, osim prethodnog poreza sa red. br. 6. i 7.", kpr[11], kpr[13]);
            pppdv.Rows.Add("9", "Ukupno", kpr[15] + kpr[17] + kpr[11], kpr[16] + kpr[18] + kpr[13]);
            // Row 10 is row 5's VAT less row 9's VAT. For example, KIR VAT of 200 + 10 and KPR VAT
            // of 50 + 0 + 100 give 60. This row has no supply amount.
            pppdv.Rows.Add("10", "Poreska obaveza (5 - 9)", null, kir[13] + kir[15] - kpr[16] - kpr[18] - kpr[13]);

            Stampe.Mina_Konto.Finansijski_izvestaji.Poreska_prijava_PPPDV izvestaj = new Stampe.Mina_Konto.Finansijski_izvestaji.Poreska_prijava_PPPDV();
            izvestaj.SetDataSource(podaci);
            // The period and the posting date reach the report as parameters, separate from the
            // table rows.
            izvestaj.SetParameterValue("periodOd", Period_pppdv_od);
            izvestaj.SetParameterValue("periodDo", Period_pppdv_do);
            izvestaj.SetParameterValue("dana", Program.DatumKnjizenja);
            crStampa crf = new crStampa(izvestaj, Program.ConnectionString, Program.StampatiDatumStampeFuter);
            crf.Text = string.Format("Poreska prijava PPPDV za period {0:dd.MM.yyyy.} - {1:dd.MM.yyyy.}", Period_pppdv_od, Period_pppdv_do);
            return crf;
        }

        private void buttonZatvori_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            groupBoxPeriod = new GroupBox();
            labelOd = new Label();
            dateTimePickerOd = new DateTimePicker();
            labelDo = new Label();
            dateTimePickerDo = new DateTimePicker();
            buttonStampa = new Button();
            buttonZatvori = new Button();
            groupBoxPeriod.SuspendLayout();
            SuspendLayout();
            //
            // groupBoxPeriod
            //
            groupBoxPeriod.Controls.Add(labelOd);
            groupBoxPeriod.Controls.Add(dateTimePickerOd);
            groupBoxPeriod.Controls.Add(labelDo);
            groupBoxPeriod.Controls.Add(dateTimePickerDo);
            groupBoxPeriod.Location = new Point(12, 12);
            groupBoxPeriod.Name = "groupBoxPeriod";
            groupBoxPeriod.Size = new Size(300, 80);
            groupBoxPeriod.TabIndex = 0;
            groupBoxPeriod.TabStop = false;
            groupBoxPeriod.Text = "Poreski period";
            labelOd.AutoSize = true;
            labelOd.Location = new Point(10, 25);
            labelOd.Text = "&Od:";
            dateTimePickerOd.Format = DateTimePickerFormat.Short;
            dateTimePickerOd.Location = new Point(60, 21);
            dateTimePickerOd.Name = "dateTimePickerOd";
            dateTimePickerOd.Size = new Size(120, 20);
            dateTimePickerOd.TabIndex = 1;
            labelDo.AutoSize = true;
            labelDo.Location = new Point(10, 51);
            labelDo.Text = "&Do:";
            dateTimePickerDo.Format = DateTimePickerFormat.Short;
            dateTimePickerDo.Location = new Point(60, 47);
            dateTimePickerDo.Name = "dateTimePickerDo";
            dateTimePickerDo.Size = new Size(120, 20);
            dateTimePickerDo.TabIndex = 3;
            //
            // buttonStampa
            //
            buttonStampa.Location = new Point(156, 100);
            buttonStampa.Name = "buttonStampa";
            buttonStampa.Size = new Size(75, 23);
            buttonStampa.TabIndex = 1;
            buttonStampa.Text = "Š&tampa";
            buttonStampa.Click += new EventHandler(buttonStampa_Click);
            //
            // buttonZatvori
            //
            buttonZatvori.DialogResult = DialogResult.Cancel;
            buttonZatvori.Location = new Point(237, 100);
            buttonZatvori.Name = "buttonZatvori";
            buttonZatvori.Size = new Size(75, 23);
            buttonZatvori.TabIndex = 2;
            buttonZatvori.Text = "&Zatvori";
            buttonZatvori.Click += new EventHandler(buttonZatvori_Click);
            //
            // Poreska_prijava
            //
            AcceptButton = buttonStampa;
            CancelButton = buttonZatvori;
            ClientSize = new Size(324, 135);
            Controls.Add(groupBoxPeriod);
            Controls.Add(buttonStampa);
            Controls.Add(buttonZatvori);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "Poreska_prijava";
            Text = "Poreska prijava PPPDV";
            groupBoxPeriod.ResumeLayout(false);
            groupBoxPeriod.PerformLayout();
            ResumeLayout(false);
        }
    }
}
