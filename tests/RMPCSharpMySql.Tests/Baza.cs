using System;
using System.Reflection;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.NorrevexUtil.Podesavanja;

namespace RMPCSharpMySql.Tests
{
    /// <summary>
    /// The test database: the instance of .ci/baza.sh (or RMP_TEST_SERVER), logged in as root.
    /// Pripremi starts the program's state as Program.Main does and readies the server once, with
    /// the demo firm; the tests share it, so they run one after another.
    /// </summary>
    internal static class Baza
    {
        public static readonly MySqlConnectionStringBuilder Prijava = new MySqlConnectionStringBuilder
        {
            Server = Environment.GetEnvironmentVariable("RMP_TEST_SERVER") ?? "127.0.0.1",
            UserID = "root",
            Password = Environment.GetEnvironmentVariable("RMP_TEST_SIFRA") ?? string.Empty,
            CharacterSet = "utf8",
            TreatTinyAsBoolean = true
        };

        public static string DemoBaza { get { return "demo_norrevex_robno" + DateTime.Now.Year; } }

        private static bool pripremljena;

        public static void PokreniProgram()
        {
            if (Program.podaciNovo != null)
                return;
            Program.podaciNovo = new Podesavanja_programa();
            foreach (string metoda in new[] { "DodajPodatkeOProgramima", "DodajPodatkeOTipovimaMagacina", "DodajPodatkeOTipovimaDokumenataZaKontiranje" })
                typeof(Program).GetMethod(metoda, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
        }

        /// <summary>
        /// An empty server readied by the program, and a session in the demo firm's retail
        /// warehouse.
        /// </summary>
        public static void Pripremi()
        {
            PokreniProgram();
            if (pripremljena)
                return;
            Izvrsi("SET foreign_key_checks = 0; DROP DATABASE IF EXISTS `" + DemoBaza + "`; DROP DATABASE IF EXISTS norrevex_schema;");
            GlavnaForma.PripremiServer(Prijava.ConnectionString);
            GlavnaForma.PostaviSesiju(Prijava, DemoBaza, 2, null);
            pripremljena = true;
        }

        /// <summary>
        /// The main window as the program starts it: shown, with its login answered (the test
        /// server, root, the demo firm's warehouse magacin) and its menus built.
        /// </summary>
        public static GlavnaForma GlavniProzor(uint magacin)
        {
            GlavnaForma glavna = new GlavnaForma(null);
            using (new Odgovori(f =>
            {
                NorrevexUtil.Login login = (NorrevexUtil.Login)f;
                login.ServerTextBox.Text = Prijava.Server;
                login.KorisnikTextBox.Text = Prijava.UserID;
                login.button3.PerformClick();
                ((System.Windows.Forms.ComboBox)login.Controls.Find("comboBoxMagacin", true)[0]).SelectedValue = magacin;
                login.button1.PerformClick();
            }))
            {
                glavna.Show();
                for (DateTime rok = DateTime.Now.AddSeconds(20); glavna.MainMenuStrip.Items.Count < 3 && DateTime.Now < rok; )
                    System.Windows.Forms.Application.DoEvents();
            }
            return glavna;
        }

        public static object Skalar(string upit)
        {
            using (MySqlConnection conn = new MySqlConnection(Prijava.ConnectionString))
            {
                conn.Open();
                return new MySqlCommand(upit, conn).ExecuteScalar();
            }
        }

        public static void Izvrsi(string upit)
        {
            using (MySqlConnection conn = new MySqlConnection(Prijava.ConnectionString))
            {
                conn.Open();
                new MySqlCommand(upit, conn).ExecuteNonQuery();
            }
        }
    }
}
