/*
 * Runs a start-up licence check for the current computer against the norrevex_schema.firma_2
 * table. The connection-based namestiPodatke marks the program as on the demo key, makes sure a
 * row exists for Program.IDRacunara, reads that row's serial number and counts how many rows share
 * it. Depending on that count, it passes the serial number to Program.daLiJeValidan. The string
 * overload only wraps a new connection, and neither method reads the static ConnectionString
 * property.
 */
using System;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Data;

namespace RMPCSharpMySql.NorrevexUtil.Licenciranje
{
    class kljuc
    {
        /// <summary>
        /// Copied from Program.ConnectionString when the class is first used, so later changes to
        /// Program's value are not picked up here.
        /// </summary>
        private static string _connectionString = Program.ConnectionString;        
        #region Properties

        /// <summary>
        /// Connection string.
        /// </summary>
        public static string ConnectionString
        {
            get
            {
                return _connectionString;
            }

            set
            {
                _connectionString = value;
            }
        }
        #endregion
        
        /// <summary>
        /// Podesava informacije pri aktivaciji programa.
        /// </summary>
        /// <param name="connectionString">Connection string za mysql server.</param>
        public static void namestiPodatke(string connectionString, ulong TipPrograma, ulong RedniBrojPrograma)
        {
            // The connection is left closed, and the adapter's Fill opens and closes it around
            // each query.
            namestiPodatke(new MySqlConnection(connectionString),TipPrograma,RedniBrojPrograma);
        }
        /// <summary>
        /// Podesava informacije pri aktivaciji programa.
        /// </summary>
        /// <param name="conn">Mysql veza.</param>
        public static void namestiPodatke(MySqlConnection conn, ulong TipPrograma, ulong RedniBrojPrograma)
        {
            Program.InicializujAktivaciju();
            DataTable tabela = new DataTable();
            MySqlConnection conne = conn;
            // The adapter starts with empty text. Each step below rewrites the same SelectCommand,
            // so @id, added once, stays bound for every later query.
            MySqlDataAdapter adap = new MySqlDataAdapter(string.Empty,                       conne);
            {
                try
                {
                    //Prvo postavljam vrednosti koje se koriste u demo periodu
                    {
                            {
                                // Set before any query runs, so if a query throws, the empty catch
                                // leaves the demo flag on.
                                Program.DemoKljuc = true;
                                adap.SelectCommand.Parameters.AddWithValue("@id", Program.IDRacunara);
                                //1.-Fetching ID_racunara
                                adap.SelectCommand.CommandText = "SELECT COALESCE(ID,'') as ID_racunara FROM norrevex_schema.firma_2 WHERE ID=@id LIMIT 1";
                                tabela.Clear();
                                adap.Fill(tabela);
                                string ID_Racunara = string.Empty;
                                if (tabela.Rows.Count >= 1)
                                {
                                    ID_Racunara = tabela.Rows[0]["ID_racunara"].ToString();
                                }
                                adap.SelectCommand.CommandText = string.Empty;
                                // When this computer has no row, the INSERT is put in front of the
                                // SELECT so that one Fill both creates the row and reads its
                                // serial number. A missing serial comes back as an empty string
                                // through COALESCE.
                                if (ID_Racunara==string.Empty)
                                {
                                    adap.SelectCommand.CommandText += "INSERT norrevex_schema.firma_2 SET ID=@id;";
                                }
                                adap.SelectCommand.CommandText += "SELECT COALESCE(SerijskiBroj,'') as serijski_broj " +
                                    "FROM norrevex_schema.firma_2 WHERE ID=@id LIMIT 1";
                                tabela.Clear();
                                adap.Fill(tabela);
                                // From here on ID_Racunara holds the serial number, not the
                                // computer ID.
                                ID_Racunara = string.Empty;
                                if (tabela.Rows.Count >= 1)
                                {
                                    ID_Racunara = tabela.Rows[0]["serijski_broj"].ToString();
                                }
                                adap.SelectCommand.Parameters.AddWithValue("@serijski", ID_Racunara);
                                adap.SelectCommand.CommandText = "SELECT" +
                                    " COUNT(ID) <> 1 as samo_jedanput FROM norrevex_schema.firma_2 WHERE SerijskiBroj=@serijski";
                                tabela.Clear();
                                adap.Fill(tabela);
                                bool SamoJedanputSeNalazi = true;
                                if (tabela.Rows.Count >= 1)
                                {
                                    // samo_jedanput is true when the count is not exactly 1, so
                                    // this is true only for a non-empty serial held by zero or
                                    // several rows. Example: serial shared by two rows gives count
                                    // 2, true, and validation is skipped. An empty serial, or one
                                    // on exactly one row, reaches daLiJeValidan.
                                    SamoJedanputSeNalazi = (ID_Racunara != string.Empty && Convert.ToBoolean(tabela.Rows[0]["samo_jedanput"]));
                                }
                                if (!SamoJedanputSeNalazi)
                                    Program.daLiJeValidan(ID_Racunara, 1,conne, TipPrograma, RedniBrojPrograma);
                            }
                     }
                }
                catch { }
            }

        }
    }
}
