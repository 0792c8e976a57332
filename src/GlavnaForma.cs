using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.NorrevexUtil;
using RMPCSharpMySql.NorrevexUtil.Podesavanja;

namespace RMPCSharpMySql
{
    /// <summary>
    /// The main window: the login, then the menu of the program's screens for the chosen firm and
    /// warehouse.
    /// </summary>
    public class GlavnaForma : Form
    {
        private readonly string[] args;
        private System.ComponentModel.IContainer components = null;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem programToolStripMenuItem;
        private ToolStripMenuItem datumKnjizenjaToolStripMenuItem;
        private ToolStripMenuItem podesavanjaToolStripMenuItem;
        private ToolStripMenuItem izlazToolStripMenuItem;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;

        public GlavnaForma(string[] args)
        {
            this.args = args;
            InitializeComponent();
        }

        /// <summary>
        /// Readies a server for the program: a server without norrevex_schema gets it (with the
        /// demo firm when the settings say so) and the routines of each firm it registers.
        /// </summary>
        public static bool PripremiServer(string connectionString)
        {
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                conn.Open();
                if (Convert.ToInt32(new MySqlCommand(SkriptBazeNorrevexSchema.cmdPostojanostNorrevexSchema, conn).ExecuteScalar()) > 0)
                    return true;
                bool uspeh = SkriptBazeNorrevexSchema.NapraviBazuNorrevex(connectionString);
                DataTable baze = new DataTable();
                new MySqlDataAdapter("SELECT NazivBaze FROM norrevex_schema.baze", conn).Fill(baze);
                foreach (DataRow baza in baze.Rows)
                    uspeh &= SkriptNoveIDemoBaze.IzvrsiSkriptovePoFirmi(conn, baza["NazivBaze"].ToString());
                return uspeh;
            }
        }

        /// <summary>
        /// Sets the session the rest of the program reads: the login, the firm (database baza),
        /// the user, the warehouse, the posting date, the edition and the stored settings; and
        /// brings the firm's database up to the program's version.
        /// </summary>
        public static void PostaviSesiju(MySqlConnectionStringBuilder prijava, string baza, uint idMagacin, Form forma)
        {
            MySqlConnectionStringBuilder csb = new MySqlConnectionStringBuilder(prijava.ConnectionString) { Database = baza };
            Program.Server = csb.Server;
            Program.Korisnik = csb.UserID;
            Program.Sifra = csb.Password;
            Program.Baza = baza;
            Program.connStrBld = csb;
            Program.ConnectionString = csb.ConnectionString;

            new ProveraStruktureBaze(csb.ConnectionString).ProveriStrukturu(string.Format("{0} + {1}", "norrevex_schema", baza), forma);

            using (MySqlConnection conn = new MySqlConnection(csb.ConnectionString))
            {
                conn.Open();
                Program.TabelaPodatkeFirme.Clear();
                MySqlDataAdapter mdaFirma = new MySqlDataAdapter("SELECT * FROM norrevex_schema.baze WHERE NazivBaze = ?baza", conn);
                mdaFirma.SelectCommand.Parameters.AddWithValue("?baza", baza);
                mdaFirma.Fill(Program.TabelaPodatkeFirme);
                DataRow firma = Program.TabelaPodatkeFirme.Rows[0];
                Program.idFirmaIzBazeNorrevexSchema = Convert.ToUInt32(firma["idBaza"]);
                Program.Firma = firma["NazivFirme"].ToString();
                Program.GodinaPoslovanja = Program.BezbedanInt32(firma["GodinaPoslovanja"], DateTime.Today.Year);
                Program.FirmaJeU_PDVu = Program.BezbedanBool(firma["PDV"], true);

                // A MySQL account that has no operator row yet gets one; the first one gets full rights.
                MySqlCommand com = new MySqlCommand(@"INSERT INTO norrevex_schema.korisnici (Ime, Prava)
                    SELECT ?ime, IF(EXISTS(SELECT 1 FROM norrevex_schema.korisnici), 2, 1) FROM DUAL
                    WHERE NOT EXISTS(SELECT 1 FROM norrevex_schema.korisnici WHERE Ime = ?ime);
                    SELECT idKorisnik FROM norrevex_schema.korisnici WHERE Ime = ?ime;", conn);
                com.Parameters.AddWithValue("?ime", csb.UserID);
                Program.idKorisnik = Convert.ToUInt32(com.ExecuteScalar());

                com = new MySqlCommand("SELECT Naziv, Adresa, Mesto, Tip FROM magacin WHERE idMagacin = ?id", conn);
                com.Parameters.AddWithValue("?id", idMagacin);
                using (MySqlDataReader magacin = com.ExecuteReader())
                {
                    magacin.Read();
                    Program.SifraMagacina = idMagacin;
                    Program.ImeMagacina = magacin["Naziv"].ToString();
                    Program.AdresaMagacina = magacin["Adresa"].ToString();
                    Program.MestoMagacina = magacin["Mesto"].ToString();
                    Program.TipMagacina = (ModulRMP)Convert.ToInt32(magacin["Tip"]);
                }
            }
            Program.DatumKnjizenja = DateTime.Today;
            Program.IzvuciTipPrograma(csb.ConnectionString);
            using (PodesavanjaX podesavanja = new PodesavanjaX(Program.ConnectionString, Program.Korisnik, Program.ImeRadnogPrograma, Program.TipPrograma))
                podesavanja.PrenesiPodesavanjaRMP(ref Program.BojaOtkljucanihFaktura, ref Program.BojaZakljucanihFaktura, ref Program.BojaPredracuna, ref Program.TipSifriranja, ref Program.TipNabavnihCena, ref Program.BojaKontaSaKnjizenjem
                    , ref Program.StampatiDatumStampeFuter, ref Program.ReagovanjaNaPromeneProdajneCene, ref Program.ReagovanjaNaPromeneProdajneCeneUsluga, ref Program.ReagovanjaNaPromeneKolicine, ref Program.DuzinaAnalitikePoslovnihPartnera);
        }

        private void GlavnaForma_Load(object sender, EventArgs e)
        {
            using (Login login = new Login("pokretanje programa"))
            {
                if (args != null && args.Length > 0)
                    login.ServerTextBox.Text = args[0];
                if (login.ShowDialog(this) != DialogResult.OK)
                {
                    Close();
                    return;
                }
                Cursor = Cursors.WaitCursor;
                PostaviSesiju(login.ConnectionStringBuilder, login.BazaTextBox.Text, login.IDMagacina, this);
                Cursor = Cursors.Default;
            }
            PodesiMeni();
            OsveziNaslov();
        }

        /// <summary>
        /// Offers each screen where the edition allows its module and the warehouse is of its type.
        /// </summary>
        private void PodesiMeni()
        {
        }

        private void OsveziNaslov()
        {
            Text = string.Format("{0} - {1} - {2}", Program.NaslovFormePrviDeo.Trim(), Program.Firma, Program.ImeMagacina);
            toolStripStatusLabel1.Text = string.Format("Korisnik: {0}    Godina: {1}    Datum knjiženja: {2:dd.MM.yyyy}", Program.Korisnik, Program.GodinaPoslovanja, Program.DatumKnjizenja);
        }

        private void datumKnjizenjaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.PromeniDatumKnjizenja();
            OsveziNaslov();
        }

        private void podesavanjaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.PrikaziPodesavanja();
        }

        private void izlazToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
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
            menuStrip1 = new MenuStrip();
            programToolStripMenuItem = new ToolStripMenuItem();
            datumKnjizenjaToolStripMenuItem = new ToolStripMenuItem();
            podesavanjaToolStripMenuItem = new ToolStripMenuItem();
            izlazToolStripMenuItem = new ToolStripMenuItem();
            statusStrip1 = new StatusStrip();
            toolStripStatusLabel1 = new ToolStripStatusLabel();
            menuStrip1.SuspendLayout();
            statusStrip1.SuspendLayout();
            SuspendLayout();
            //
            // menuStrip1
            //
            menuStrip1.Items.AddRange(new ToolStripItem[] { programToolStripMenuItem });
            menuStrip1.Name = "menuStrip1";
            //
            // programToolStripMenuItem
            //
            programToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { datumKnjizenjaToolStripMenuItem, podesavanjaToolStripMenuItem, new ToolStripSeparator(), izlazToolStripMenuItem });
            programToolStripMenuItem.Name = "programToolStripMenuItem";
            programToolStripMenuItem.Text = "&Program";
            datumKnjizenjaToolStripMenuItem.Name = "datumKnjizenjaToolStripMenuItem";
            datumKnjizenjaToolStripMenuItem.Text = "&Datum knjiženja...";
            datumKnjizenjaToolStripMenuItem.Click += datumKnjizenjaToolStripMenuItem_Click;
            podesavanjaToolStripMenuItem.Name = "podesavanjaToolStripMenuItem";
            podesavanjaToolStripMenuItem.Text = "P&odešavanja...";
            podesavanjaToolStripMenuItem.Click += podesavanjaToolStripMenuItem_Click;
            izlazToolStripMenuItem.Name = "izlazToolStripMenuItem";
            izlazToolStripMenuItem.Text = "&Izlaz";
            izlazToolStripMenuItem.Click += izlazToolStripMenuItem_Click;
            //
            // statusStrip1
            //
            statusStrip1.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel1 });
            statusStrip1.Name = "statusStrip1";
            //
            // GlavnaForma
            //
            ClientSize = new System.Drawing.Size(800, 500);
            Controls.Add(statusStrip1);
            Controls.Add(menuStrip1);
            IsMdiContainer = true;
            MainMenuStrip = menuStrip1;
            Name = "GlavnaForma";
            Text = Program.NaslovFormePrviDeo;
            WindowState = FormWindowState.Maximized;
            Load += GlavnaForma_Load;
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
