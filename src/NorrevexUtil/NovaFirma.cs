/*
 * Collects a new firm's name, year, database name and warehouse, then creates it with
 * SkriptNoveIDemoBaze.NapraviNovuFirmu. Editing the name or the year rebuilds the suggested
 * database name, which the user may still change. Napravi checks the entries and sends a non-root
 * connection through FunkcijeBaze.NovaBazaTraziPodatke. It refuses a schema name that already
 * exists, and only a finished creation closes the dialog with OK.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql.NorrevexUtil
{
    /// <summary>
    /// A new firm on the program's server: its name, business year, database and first
    /// warehouse (of a type the edition has). The firm is chosen at the next login.
    /// </summary>
    public class NovaFirma : Form
    {
        private System.ComponentModel.IContainer components = null;
        public TextBox NazivFirmeTextBox;
        public NumericUpDown GodinaNumericUpDown;
        public TextBox BazaTextBox;
        public TextBox MagacinTextBox;
        public ComboBox TipMagacinaComboBox;
        private Button buttonNapravi;
        private Button buttonOdustani;

        public NovaFirma()
        {
            InitializeComponent();
            // Setting Value raises ValueChanged and so runs Predlozi_naziv_baze, unless the year
            // is already the control's value; a year outside 2000 to 2100 throws here.
            GodinaNumericUpDown.Value = Program.GodinaPoslovanja;
            // Only warehouse types that this program type allows and that Program.TipoviMagacina
            // knows are offered; the selection is later cast to ModulRMP.
            TipMagacinaComboBox.DataSource = RMPCSharpMySql.Program.TipoviPrograma[RMPCSharpMySql.Program.TipPrograma].MoguciTipoviMagacina
                .Where(tip => RMPCSharpMySql.Program.TipoviMagacina.ContainsKey(tip)).ToList();
        }

        /// <summary>
        /// The database is named after the firm and the year, as the demo firm's is: the name's
        /// letters and digits, without marks, the rest as "_".
        /// </summary>
        private void Predlozi_naziv_baze(object sender, EventArgs e)
        {
            string naziv = FunkcijeBaze.UkloniVisak(FunkcijeBaze.PretvoriSlovaSaNaglascima(NazivFirmeTextBox.Text.Trim()).ToLower(), "_", "_");
            // 26 name characters plus a four-digit year make at most 30, the box's MaxLength; e.g.
            // a 40-character name and the year 2024 give its first 26 characters followed by 2024.
            BazaTextBox.Text = naziv.Substring(0, Math.Min(naziv.Length, 26)) + GodinaNumericUpDown.Value;
        }

        private void buttonNapravi_Click(object sender, EventArgs e)
        {
            string greska = null;
            // NovaBazaTraziPodatke may replace connStr through ref, and that value is used for
            // both the existence check and the creation.
            string connStr = Program.ConnectionString;
            if (NazivFirmeTextBox.Text.Trim().Length == 0 || MagacinTextBox.Text.Trim().Length == 0 || TipMagacinaComboBox.SelectedItem == null)
            {
                greska = "Unesite naziv firme, naziv i tip magacina.";
            }
            else if (connStr.IndexOf("User Id=root", StringComparison.OrdinalIgnoreCase) < 0 && FunkcijeBaze.NovaBazaTraziPodatke(ref connStr) != DialogResult.OK)
            {
                // Cancelling the credentials prompt ends the click with no message.
                return;
            }
            else
            {
                using (MySqlConnection conn = new MySqlConnection(connStr))
                {
                    conn.Open();
                    // A schema of that name already on the server blocks the creation; the name
                    // goes in as a parameter after trimming.
                    MySqlCommand postoji = new MySqlCommand("SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = ?baza", conn);
                    postoji.Parameters.AddWithValue("?baza", BazaTextBox.Text.Trim());
                    if (Convert.ToInt32(postoji.ExecuteScalar()) > 0)
                    {
                        greska = "Baza '" + BazaTextBox.Text.Trim() + "' već postoji. Izaberite drugi naziv baze.";
                    }
                }
            }
            if (greska != null)
            {
                MessageBox.Show(greska, "Nova firma", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Cursor = Cursors.WaitCursor;
            try
            {
                if (!SkriptNoveIDemoBaze.NapraviNovuFirmu(connStr, BazaTextBox.Text.Trim(), NazivFirmeTextBox.Text.Trim(), (int)GodinaNumericUpDown.Value,
                    MagacinTextBox.Text.Trim(), (ModulRMP)TipMagacinaComboBox.SelectedItem))
                {
                    // A false result still means the firm exists, so the success message follows
                    // and the dialog closes with OK.
                    MessageBox.Show("Firma je napravljena, ali neke procedure baze nisu (videti dnevnik grešaka).", "Nova firma", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                MessageBox.Show("Firma '" + NazivFirmeTextBox.Text.Trim() + "' je napravljena. Izaberite je pri sledećoj prijavi.", "Nova firma", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // On an exception the dialog stays open with its entries, so the user can correct
                // them and try again.
                MessageBox.Show("Firma nije napravljena:" + Environment.NewLine + ex.Message, "Greška", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the five labels and fields in rows 28 pixels apart with tab indexes 0 to 4; the
        /// buttons follow with 5 and 6.
        /// </summary>
        private void InitializeComponent()
        {
            NazivFirmeTextBox = new TextBox();
            GodinaNumericUpDown = new NumericUpDown();
            BazaTextBox = new TextBox();
            MagacinTextBox = new TextBox();
            TipMagacinaComboBox = new ComboBox();
            buttonNapravi = new Button();
            buttonOdustani = new Button();
            ((System.ComponentModel.ISupportInitialize)GodinaNumericUpDown).BeginInit();
            SuspendLayout();
            string[] tekstovi = { "Naziv firme :", "Godina :", "Baza :", "Magacin :", "Tip magacina :" };
            Control[] polja = { NazivFirmeTextBox, GodinaNumericUpDown, BazaTextBox, MagacinTextBox, TipMagacinaComboBox };
            for (int i = 0; i < polja.Length; i++)
            {
                Controls.Add(new Label { AutoSize = true, Location = new System.Drawing.Point(12, 15 + i * 28), Text = tekstovi[i] });
                polja[i].Location = new System.Drawing.Point(100, 12 + i * 28);
                polja[i].Size = new System.Drawing.Size(250, 21);
                polja[i].TabIndex = i;
                Controls.Add(polja[i]);
            }
            NazivFirmeTextBox.Name = "NazivFirmeTextBox";
            NazivFirmeTextBox.TextChanged += Predlozi_naziv_baze;
            GodinaNumericUpDown.Name = "GodinaNumericUpDown";
            GodinaNumericUpDown.Minimum = 2000;
            GodinaNumericUpDown.Maximum = 2100;
            GodinaNumericUpDown.ValueChanged += Predlozi_naziv_baze;
            BazaTextBox.Name = "BazaTextBox";
            BazaTextBox.MaxLength = 30;
            MagacinTextBox.Name = "MagacinTextBox";
            MagacinTextBox.Text = "Veleprodaja";
            TipMagacinaComboBox.Name = "TipMagacinaComboBox";
            TipMagacinaComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            //
            // buttonNapravi
            //
            buttonNapravi.Location = new System.Drawing.Point(194, 156);
            buttonNapravi.Name = "buttonNapravi";
            buttonNapravi.Size = new System.Drawing.Size(75, 25);
            buttonNapravi.TabIndex = 5;
            buttonNapravi.Text = "&Napravi";
            buttonNapravi.Click += buttonNapravi_Click;
            //
            // buttonOdustani
            //
            buttonOdustani.DialogResult = DialogResult.Cancel;
            buttonOdustani.Location = new System.Drawing.Point(275, 156);
            buttonOdustani.Name = "buttonOdustani";
            buttonOdustani.Size = new System.Drawing.Size(75, 25);
            buttonOdustani.TabIndex = 6;
            buttonOdustani.Text = "Odustani";
            //
            // NovaFirma
            //
            AcceptButton = buttonNapravi;
            CancelButton = buttonOdustani;
            ClientSize = new System.Drawing.Size(364, 193);
            Controls.Add(buttonNapravi);
            Controls.Add(buttonOdustani);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "NovaFirma";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Nova firma";
            ((System.ComponentModel.ISupportInitialize)GodinaNumericUpDown).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
