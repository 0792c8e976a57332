/*
 * Lets the user edit one stored posting scheme and write it back. The constructor only keeps the
 * keys and builds the controls, and touches no database. OnLoad then fills the journal list, puts
 * the current VAT rates into the row labels, lays the stored rows over the defaults and sets the
 * title. Save deletes and re-inserts the scheme in one transaction. The arrays labele, duguje and
 * potrazuje are indexed in step, so index i is row i+1. Every query goes through Komanda, which
 * binds the same three keys.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.Properties;

namespace RMPCSharpMySql.Kontiranje
{
    /// <summary>
    /// The posting scheme of one document type (opis, its letter in zaglavlje.Opis) in a pair of
    /// warehouses: the journal type of the order it posts into (comboBox1, sifrarnikdokumenta) and
    /// twenty rows, each a description with a debit (d) and a credit (p) account, stored in
    /// KontiranjeDokumenata one row per line with Redosled = its number. An account ending in "_"
    /// takes the partner's analytic, a leading "-" posts the amount negative; both are kept as
    /// typed. Each screen sets its titles, default accounts and hidden rows in its own
    /// InitializeComponent, which runs after this constructor, so the stored scheme is loaded
    /// over those defaults in OnLoad.
    /// </summary>
    public class OsnovnaForma : Form
    {
        /// <summary>
        /// Only its first character is used, as the lookup key in IdDokumenta and as the stored
        /// Opis, so it must not be empty.
        /// </summary>
        private readonly string opis;
        /// <summary>
        /// Together with IdDokumenta these pick one scheme, and every query here filters on all
        /// three.
        /// </summary>
        private readonly ulong sifraMagacina, sifraMagacina2;
        /// <summary>
        /// Each handler opens its own connection with this string and disposes it when done.
        /// </summary>
        private readonly string connectionString;

        private System.ComponentModel.IContainer components = null;
        protected Panel panel1;
        protected GroupBox groupBox1;
        protected ComboBox comboBox1;
        protected Label labelDuguje, labelPotrazuje;
        protected Button buttonSnimi, buttonOdustani;
        protected Label label001, label002, label003, label004, label005, label006, label007, label008, label009, label010,
            label011, label012, label013, label014, label015, label016, label017, label018, label019, label020;
        protected TextBox textBox001d, textBox002d, textBox003d, textBox004d, textBox005d, textBox006d, textBox007d, textBox008d, textBox009d, textBox010d,
            textBox011d, textBox012d, textBox013d, textBox014d, textBox015d, textBox016d, textBox017d, textBox018d, textBox019d, textBox020d;
        protected TextBox textBox001p, textBox002p, textBox003p, textBox004p, textBox005p, textBox006p, textBox007p, textBox008p, textBox009p, textBox010p,
            textBox011p, textBox012p, textBox013p, textBox014p, textBox015p, textBox016p, textBox017p, textBox018p, textBox019p, textBox020p;
        /// <summary>
        /// Built in InitializeComponent in the order of label001..label020, so loops can go by
        /// index instead of by name.
        /// </summary>
        private Label[] labele;
        private TextBox[] duguje, potrazuje;

        /// <summary>
        /// The window's title; shown with the warehouse's name once loaded.
        /// </summary>
        public string NaslovProzora { get; set; }

        public OsnovnaForma(object opis, ulong sifraMagacina, ulong sifraMagacina2, string ConnectionString)
        {
            this.opis = opis.ToString();
            this.sifraMagacina = sifraMagacina;
            this.sifraMagacina2 = sifraMagacina2;
            connectionString = ConnectionString;
            InitializeComponent();
        }

        private uint IdDokumenta
        {
            // Looked up again on every Komanda call, by the first character of opis.
            get { return Program.TabelaTipovaDokumenata[opis[0]].IdDokumenta; }
        }

        /// <summary>
        /// Binds the three keys to every command, so any query here may use ?idDokumenta,
        /// ?idMagacin and ?idMagacin2. Callers add their own extra parameters afterwards.
        /// </summary>
        private MySqlCommand Komanda(string upit, MySqlConnection conn)
        {
            MySqlCommand com = new MySqlCommand(upit, conn);
            com.Parameters.AddWithValue("?idDokumenta", IdDokumenta);
            com.Parameters.AddWithValue("?idMagacin", sifraMagacina);
            com.Parameters.AddWithValue("?idMagacin2", sifraMagacina2);
            return com;
        }

        /// <summary>
        /// The journal types, the current VAT rates in the row labels (general: pdv 3, special:
        /// pdv 2, the new rate from the day of the change), the stored scheme and the title.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // One connection serves all four reads, and the using disposes it even if a query
            // throws.
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                conn.Open();
                DataTable sifrarnik = new DataTable();
                new MySqlDataAdapter("SELECT idSifrarnik, Naziv FROM sifrarnikdokumenta ORDER BY Sifra", conn).Fill(sifrarnik);
                // Bound before the scheme is read, so that setting SelectedValue below can find
                // the stored idSifrarnik.
                comboBox1.DataSource = sifrarnik;

                DataTable pdv = new DataTable();
                // On or after the posting date of the change, `Novi procenat 1` is used, falling
                // back to Procenat where that column is NULL. Before that date Procenat alone is
                // used.
                new MySqlDataAdapter("SELECT idPDV, " + (Program.DatumKnjizenja >= Settings.Default.PDV_Novi_procenat_1.Date ? "COALESCE(`Novi procenat 1`, Procenat)" : "Procenat")
                    + " AS Procenat FROM pdv WHERE idPDV IN (2, 3)", conn).Fill(pdv);
                // Each returned rate fills its placeholder in every label. With a Procenat of 20
                // for idPDV 3, "(_visa_stopa_%)" becomes "(20%)". A rate missing from pdv leaves
                // its placeholder as typed.
                foreach (DataRow stopa in pdv.Rows)
                    foreach (Label labela in labele)
                        labela.Text = labela.Text.Replace(Convert.ToInt32(stopa["idPDV"]) == 3 ? "_visa_stopa_" : "_niza_stopa_", stopa["Procenat"].ToString());

                using (MySqlDataReader red = Komanda(@"SELECT idSifrarnik, KontoDuguje, KontoPotrazuje, Redosled FROM KontiranjeDokumenata
                    WHERE idDokumenta = ?idDokumenta AND idMagacin = ?idMagacin AND idMagacin2 = ?idMagacin2 ORDER BY Redosled", conn).ExecuteReader())
                    while (red.Read())
                    {
                        // Every stored row sets the combo again, so the last row's value is the
                        // one shown. Save writes that one value to all rows.
                        comboBox1.SelectedValue = red["idSifrarnik"];
                        // Redosled is 1-based: Redosled 3 gives i = 2 and fills textBox003d and
                        // textBox003p. Values outside 1..20 are skipped. Rows with no stored
                        // record keep their InitializeComponent defaults.
                        int i = Convert.ToInt32(red["Redosled"]) - 1;
                        if (i < 0 || i >= labele.Length)
                            continue;
                        duguje[i].Text = red["KontoDuguje"].ToString();
                        potrazuje[i].Text = red["KontoPotrazuje"].ToString();
                    }

                // `idMagacin <> ?idMagacin` is 0 for the first warehouse and 1 for the second, so
                // the first name comes first, as in "A / B". When both keys are equal, only one
                // row matches and one name is shown.
                MySqlCommand magacini = Komanda("SELECT GROUP_CONCAT(Naziv ORDER BY idMagacin <> ?idMagacin SEPARATOR ' / ') FROM magacin WHERE idMagacin IN (?idMagacin, ?idMagacin2)", conn);
                // NaslovProzora has to be set before the form loads, or the title starts with " -
                // ".
                Text = NaslovProzora + " - " + magacini.ExecuteScalar();
            }
            // Called after the data is in place, so Load handlers see a filled form.
            base.OnLoad(e);
        }

        /// <summary>
        /// Writes the scheme anew: each visible row that has a description or an account, with
        /// its label as the description, in one transaction.
        /// </summary>
        private void buttonSnimi_Click(object sender, EventArgs e)
        {
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                conn.Open();
                using (MySqlTransaction transakcija = conn.BeginTransaction())
                {
                    // Delete-then-insert replaces the whole scheme. Commit is reached only after
                    // every insert; an exception skips it, and disposing the uncommitted
                    // transaction rolls the delete back.
                    Komanda("DELETE FROM KontiranjeDokumenata WHERE idDokumenta = ?idDokumenta AND idMagacin = ?idMagacin AND idMagacin2 = ?idMagacin2", conn).ExecuteNonQuery();
                    // One command is reused for all rows, and only the four typed parameters below
                    // change per row.
                    MySqlCommand upis = Komanda(@"INSERT INTO KontiranjeDokumenata (idDokumenta, idSifrarnik, idMagacin, OpisPromene, KontoDuguje, KontoPotrazuje, idMagacin2, Opis, Redosled)
                        VALUES (?idDokumenta, ?idSifrarnik, ?idMagacin, ?OpisPromene, ?KontoDuguje, ?KontoPotrazuje, ?idMagacin2, ?Opis, ?Redosled)", conn);
                    upis.Parameters.AddWithValue("?idSifrarnik", comboBox1.SelectedValue);
                    upis.Parameters.AddWithValue("?Opis", opis.Substring(0, 1));
                    upis.Parameters.Add("?OpisPromene", MySqlDbType.VarChar);
                    upis.Parameters.Add("?KontoDuguje", MySqlDbType.VarChar);
                    upis.Parameters.Add("?KontoPotrazuje", MySqlDbType.VarChar);
                    upis.Parameters.Add("?Redosled", MySqlDbType.Int32);
                    for (int i = 0; i < labele.Length; i++)
                    {
                        // Hidden rows are skipped, as are rows whose label and both accounts are
                        // all blank after trimming. A visible row with a label but no accounts is
                        // still written.
                        if (!labele[i].Visible || labele[i].Text.Trim() + duguje[i].Text.Trim() + potrazuje[i].Text.Trim() == string.Empty)
                            continue;
                        // The label is stored untrimmed and with the rate already filled in, so
                        // OpisPromene keeps the percentage in force when it was saved.
                        upis.Parameters["?OpisPromene"].Value = labele[i].Text;
                        upis.Parameters["?KontoDuguje"].Value = duguje[i].Text.Trim();
                        upis.Parameters["?KontoPotrazuje"].Value = potrazuje[i].Text.Trim();
                        // Stored as i + 1, which OnLoad maps back to the same row.
                        upis.Parameters["?Redosled"].Value = i + 1;
                        upis.ExecuteNonQuery();
                    }
                    transakcija.Commit();
                }
            }
            // Reached only after Commit; an exception leaves the form open.
            Zatvori(DialogResult.OK);
        }

        private void buttonOdustani_Click(object sender, EventArgs e)
        {
            Zatvori(DialogResult.Cancel);
        }

        /// <summary>
        /// A dialog closes by its result; a window inside the main one is closed.
        /// </summary>
        private void Zatvori(DialogResult rezultat)
        {
            DialogResult = rezultat;
            // On a modal form, setting DialogResult already ends ShowDialog. A non-modal form
            // ignores it for closing, so it needs Close.
            if (!Modal)
                Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Row n sits at y = 55 + 26·(n−1) in groupBox1: its label at x 6, 192 wide, the debit box
        /// at x 211 and the credit box at x 336. Rows 1-9 carry the labels of a goods receipt's
        /// scheme and its usual accounts 1320 and 433_; rows 10-20 start empty.
        /// </summary>
        private void InitializeComponent()
        {
            string[] opisi = { "Prodajna vrednost robe :", "Ukalkulisana razlika u ceni :", "Dobavljač :", "Dobavljači u inostranstvu :",
                "PDV po opštoj stopi (_visa_stopa_%) :", "PDV po posebnoj stopi (_niza_stopa_%) :", "PDV pri uvozu po opštoj stopi (_visa_stopa_%) :",
                "PDV pri uvozu po posebnoj stopi (_niza_stopa_%) :", "PDV nadoknada poljoprivredniku (5%) :" };
            panel1 = new Panel();
            groupBox1 = new GroupBox();
            comboBox1 = new ComboBox();
            labelDuguje = new Label();
            labelPotrazuje = new Label();
            buttonSnimi = new Button();
            buttonOdustani = new Button();
            labele = new[] { label001 = new Label(), label002 = new Label(), label003 = new Label(), label004 = new Label(), label005 = new Label(),
                label006 = new Label(), label007 = new Label(), label008 = new Label(), label009 = new Label(), label010 = new Label(),
                label011 = new Label(), label012 = new Label(), label013 = new Label(), label014 = new Label(), label015 = new Label(),
                label016 = new Label(), label017 = new Label(), label018 = new Label(), label019 = new Label(), label020 = new Label() };
            duguje = new[] { textBox001d = new TextBox(), textBox002d = new TextBox(), textBox003d = new TextBox(), textBox004d = new TextBox(), textBox005d = new TextBox(),
                textBox006d = new TextBox(), textBox007d = new TextBox(), textBox008d = new TextBox(), textBox009d = new TextBox(), textBox010d = new TextBox(),
                textBox011d = new TextBox(), textBox012d = new TextBox(), textBox013d = new TextBox(), textBox014d = new TextBox(), textBox015d = new TextBox(),
                textBox016d = new TextBox(), textBox017d = new TextBox(), textBox018d = new TextBox(), textBox019d = new TextBox(), textBox020d = new TextBox() };
            potrazuje = new[] { textBox001p = new TextBox(), textBox002p = new TextBox(), textBox003p = new TextBox(), textBox004p = new TextBox(), textBox005p = new TextBox(),
                textBox006p = new TextBox(), textBox007p = new TextBox(), textBox008p = new TextBox(), textBox009p = new TextBox(), textBox010p = new TextBox(),
                textBox011p = new TextBox(), textBox012p = new TextBox(), textBox013p = new TextBox(), textBox014p = new TextBox(), textBox015p = new TextBox(),
                textBox016p = new TextBox(), textBox017p = new TextBox(), textBox018p = new TextBox(), textBox019p = new TextBox(), textBox020p = new TextBox() };
            panel1.SuspendLayout();
            groupBox1.SuspendLayout();
            SuspendLayout();
            //
            // panel1
            //
            panel1.Controls.Add(groupBox1);
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(475, 589);
            panel1.TabIndex = 0;
            //
            // groupBox1
            //
            groupBox1.Controls.Add(comboBox1);
            groupBox1.Controls.Add(labelDuguje);
            groupBox1.Controls.Add(labelPotrazuje);
            groupBox1.Location = new Point(12, 8);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(452, 574);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            //
            // comboBox1
            //
            comboBox1.DisplayMember = "Naziv";
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.Location = new Point(6, 19);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new Size(192, 21);
            comboBox1.TabIndex = 0;
            comboBox1.ValueMember = "idSifrarnik";
            //
            // labelDuguje, labelPotrazuje
            //
            labelDuguje.AutoSize = true;
            labelDuguje.Location = new Point(241, 22);
            labelDuguje.Name = "labelDuguje";
            labelDuguje.Text = "Duguje";
            labelPotrazuje.AutoSize = true;
            labelPotrazuje.Location = new Point(355, 22);
            labelPotrazuje.Name = "labelPotrazuje";
            labelPotrazuje.Text = "Potražuje";
            //
            // label001-020, textBox001d-020d, textBox001p-020p
            //
            for (int i = 0; i < labele.Length; i++)
            {
                string broj = (i + 1).ToString("000");
                int y = 55 + 26 * i;
                labele[i].Location = new Point(6, y + 3);
                labele[i].Name = "label" + broj;
                labele[i].Size = new Size(192, 13);
                labele[i].Text = i < opisi.Length ? opisi[i] : string.Empty;
                duguje[i].Location = new Point(211, y);
                duguje[i].Name = "textBox" + broj + "d";
                duguje[i].Size = new Size(100, 20);
                duguje[i].TabIndex = 1 + 2 * i;
                potrazuje[i].Location = new Point(336, y);
                potrazuje[i].Name = "textBox" + broj + "p";
                potrazuje[i].Size = new Size(100, 20);
                potrazuje[i].TabIndex = 2 + 2 * i;
                groupBox1.Controls.Add(labele[i]);
                groupBox1.Controls.Add(duguje[i]);
                groupBox1.Controls.Add(potrazuje[i]);
            }
            textBox001d.Text = "1320";
            textBox003p.Text = "433_";
            //
            // buttonSnimi
            //
            buttonSnimi.Location = new Point(307, 595);
            buttonSnimi.Name = "buttonSnimi";
            buttonSnimi.Size = new Size(75, 23);
            buttonSnimi.TabIndex = 1;
            buttonSnimi.Text = "Snimi";
            buttonSnimi.Click += buttonSnimi_Click;
            //
            // buttonOdustani
            //
            buttonOdustani.Location = new Point(388, 595);
            buttonOdustani.Name = "buttonOdustani";
            buttonOdustani.Size = new Size(75, 23);
            buttonOdustani.TabIndex = 2;
            buttonOdustani.Text = "Odustani";
            buttonOdustani.Click += buttonOdustani_Click;
            //
            // OsnovnaForma
            //
            // The screen's own AutoScaleDimensions scales the form once, after it has moved the rows.
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonOdustani;
            ClientSize = new Size(475, 630);
            Controls.Add(panel1);
            Controls.Add(buttonSnimi);
            Controls.Add(buttonOdustani);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "OsnovnaForma";
            StartPosition = FormStartPosition.CenterScreen;
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
