/*
 * Holds two lazily created singletons whose data live in static properties. One loads the license
 * holder's name, tax number and registration number once, from the first row of a database table.
 * The other carries a single site address.
 */
using MySql.Data.MySqlClient;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;

using CrystalDecisions.ReportSource;


namespace RMPCSharpMySql
{
    public class VlasnikLicence
    {
        private static VlasnikLicence instance;

        static string naziv = string.Empty;
        static string pib_jmbg = string.Empty;
        static string maticnibroj = string.Empty;

        private VlasnikLicence() {}

        public static VlasnikLicence Instance 
        {
            get { 
                // The object itself carries no data, since every value is static; Instance only
                // creates it on first read.
                if (instance == null )
                   instance = new VlasnikLicence();

                return instance; 
            }
        }

        public static string Naziv { get => naziv; set => naziv = value; }
        public static string PIB_JMBG { get => pib_jmbg; set => pib_jmbg = value; }
        public static string MaticniBroj { get => maticnibroj; set => maticnibroj = value; }

        /// <summary>
        /// Runs once, before the first use of any static member or Instance. If the table is empty,
        /// Rows[0] throws, and the type then fails on every later access.
        /// </summary>
        static VlasnikLicence()
        {
            DataTable popuni_tablu = new DataTable();

            MySqlDataAdapter podaci_iz_tabele = new MySqlDataAdapter("SELECT * FROM norrevex_schema.firma;", Program.ConnectionString);
            podaci_iz_tabele.Fill(popuni_tablu);
            Naziv = popuni_tablu.Rows[0]["Naziv"].ToString();
            PIB_JMBG = popuni_tablu.Rows[0]["PIB_JMBG"].ToString();
            MaticniBroj = popuni_tablu.Rows[0]["MaticniBroj"].ToString();

        }

    }
    public class NorrevexInfo
    {
        private static NorrevexInfo instance;

        private NorrevexInfo() { }

        public static NorrevexInfo Instance
        {
            get
            {
                if (instance == null)
                    instance = new NorrevexInfo();

                return instance;
            }
        }

        public static string URLDramina { get => urldramina; set => urldramina = value; }

        /// <summary>
        /// Any code can replace this starting value through the setter, for the whole process.
        /// </summary>
        static string urldramina = "vendor-site.example";
    }

}
