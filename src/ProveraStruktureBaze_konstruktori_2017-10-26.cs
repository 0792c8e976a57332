/*
 * Holds the shared state of the structure check: two connections built from one connection string,
 * the target flags, the exclusive database name and the version numbers read and compared by the
 * other methods. The constructor sets the selected database from the connection, falling back to
 * `Program.Baza`.
 */
using System;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql
{
    public partial class ProveraStruktureBaze
    {
        MySqlConnection conn;
        MySqlConnection con2;
        private string nazivIskljuciveBaze = string.Empty;

        bool samoIskljucivuBazu = false;
        string ConnectionString;
        /// <summary>
        /// Stays 0 until a version is read or set, so every positively tagged step would run.
        /// </summary>
        decimal Verzija_iz_baze = 0;
        decimal Verzija_iz_baze_norrevex_schema = 0;
        decimal Trenutna_verzija = Convert.ToDecimal(TRENUTNA_VERZIJA, NorrevexUtil.Program.FormatiranjeURMP);

        string staDaAzurira = string.Empty;
        bool azurirajNorrevexSchemu = false;
        bool azurirajNeSamoNorrevexSchemu = false;

        string izabranaBaza = Program.Baza;

        public ProveraStruktureBaze(string strConnection)
        {
            ConnectionString = strConnection;
            conn = new MySqlConnection(strConnection);
            con2 = new MySqlConnection(strConnection);
            izabranaBaza = string.IsNullOrEmpty(conn.Database) ? Program.Baza : conn.Database;
        }
    }
}
