/*
 * Lets the user pick waiters, payment methods and a time range, then opens the LDPU form with
 * those choices. The constructor loads every row of the users table into the checked list and sets
 * the range to cover the whole posting day. The OK handler turns the ticked rows into an id list
 * and passes it, along with the five payment flags and both picker values, to the LDPU form, which
 * it shows modally.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql.Ugostitelj
{
    /// <summary>
    /// The choice for the LDPU built from waiters' orders: the waiters (users of the program),
    /// the payment methods and the period.
    /// </summary>
    public class OdabirKonobaraZaLDPU : Form
    {
        private System.ComponentModel.IContainer components = null;
        private CheckedListBox checkedListBoxKonobari;
        private CheckBox checkBoxFaktura;
        private CheckBox checkBoxGotovina;
        private CheckBox checkBoxKartica;
        private CheckBox checkBoxCek;
        private CheckBox checkBoxNeplaceni;
        private DateTimePicker dateTimePickerOd;
        private DateTimePicker dateTimePickerDo;
        private Button buttonOK;
        private Button buttonOdustani;
        /// <summary>
        /// Filled once in the constructor and bound to the waiter list, so each list item is one of
        /// its rows.
        /// </summary>
        private readonly DataTable TabelaKonobara = new DataTable("Konobari");

        public OdabirKonobaraZaLDPU()
        {
            InitializeComponent();
            // Fill opens and closes the connection itself when given only a connection string.
            new MySqlDataAdapter("SELECT idKorisnik, Ime FROM norrevex_schema.korisnici ORDER BY Ime", Program.ConnectionString).Fill(TabelaKonobara);
            // Because the list is bound to a DataTable, its items are DataRowView objects, which
            // the OK handler casts back.
            checkedListBoxKonobari.DataSource = TabelaKonobara;
            checkedListBoxKonobari.DisplayMember = "Ime";
            checkedListBoxKonobari.ValueMember = "idKorisnik";
            dateTimePickerOd.Value = Program.DatumKnjizenja.Date;
            // For a posting time of day D 14:30, the range is D 00:00:00 to D 23:59:59.
            dateTimePickerDo.Value = Program.DatumKnjizenja.Date.AddDays(1).AddSeconds(-1);
        }

        /// <summary>
        /// OK shows the LDPU of the ticked waiters (their ids as "1, 7"), payment methods and period.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // If no waiter is ticked, this passes an empty string to LDPU.
            string izabrani_konobari = String.Join(", ", checkedListBoxKonobari.CheckedItems.Cast<DataRowView>().Select(r => r["idKorisnik"].ToString()));
            // The using block disposes the report form once its dialog closes.
            using (LDPU poKonobarima = new LDPU(izabrani_konobari, checkBoxFaktura.Checked, checkBoxGotovina.Checked, checkBoxKartica.Checked,
                checkBoxCek.Checked, checkBoxNeplaceni.Checked, dateTimePickerOd.Value, dateTimePickerDo.Value))
                poKonobarima.ShowDialog();
        }

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds one payment-method checkbox in the right-hand column; callers space them 24
        /// pixels apart.
        /// </summary>
        private CheckBox Nacin(string ime, string tekst, int y)
        {
            CheckBox polje = new CheckBox();
            polje.Name = ime;
            polje.Text = tekst;
            polje.Location = new Point(220, y);
            polje.Size = new Size(150, 20);
            return polje;
        }

        private void InitializeComponent()
        {
            this.checkedListBoxKonobari = new CheckedListBox();
            this.checkBoxFaktura = Nacin("checkBoxFaktura", "Faktura", 12);
            this.checkBoxGotovina = Nacin("checkBoxGotovina", "Gotovina", 36);
            this.checkBoxKartica = Nacin("checkBoxKartica", "Kartica", 60);
            this.checkBoxCek = Nacin("checkBoxCek", "Ček", 84);
            this.checkBoxNeplaceni = Nacin("checkBoxNeplaceni", "Neplaćeni", 108);
            this.dateTimePickerOd = new DateTimePicker();
            this.dateTimePickerDo = new DateTimePicker();
            this.buttonOK = new Button();
            this.buttonOdustani = new Button();
            this.SuspendLayout();
            // 
            // checkedListBoxKonobari
            // 
            this.checkedListBoxKonobari.CheckOnClick = true;
            this.checkedListBoxKonobari.Location = new Point(12, 12);
            this.checkedListBoxKonobari.Name = "checkedListBoxKonobari";
            this.checkedListBoxKonobari.Size = new Size(195, 184);
            // 
            // dateTimePickerOd, dateTimePickerDo
            // 
            this.dateTimePickerOd.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dateTimePickerOd.Format = DateTimePickerFormat.Custom;
            this.dateTimePickerOd.Location = new Point(220, 140);
            this.dateTimePickerOd.Name = "dateTimePickerOd";
            this.dateTimePickerOd.Size = new Size(150, 20);
            this.dateTimePickerDo.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dateTimePickerDo.Format = DateTimePickerFormat.Custom;
            this.dateTimePickerDo.Location = new Point(220, 166);
            this.dateTimePickerDo.Name = "dateTimePickerDo";
            this.dateTimePickerDo.Size = new Size(150, 20);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(214, 206);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.Text = "&U redu";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonOdustani
            // 
            this.buttonOdustani.DialogResult = DialogResult.Cancel;
            this.buttonOdustani.Location = new Point(295, 206);
            this.buttonOdustani.Name = "buttonOdustani";
            this.buttonOdustani.Size = new Size(75, 23);
            this.buttonOdustani.Text = "&Odustani";
            // 
            // OdabirKonobaraZaLDPU
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonOdustani;
            this.ClientSize = new Size(384, 241);
            this.Controls.AddRange(new Control[] { this.checkedListBoxKonobari, this.checkBoxFaktura, this.checkBoxGotovina, this.checkBoxKartica,
                this.checkBoxCek, this.checkBoxNeplaceni, this.dateTimePickerOd, this.dateTimePickerDo, this.buttonOK, this.buttonOdustani });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OdabirKonobaraZaLDPU";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "LDPU po konobarima";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
