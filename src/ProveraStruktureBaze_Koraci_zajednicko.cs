using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql
{
    public partial class ProveraStruktureBaze
    {
        public const string TRENUTNA_VERZIJA = "7.82";
        public const string OZNAKA_ZA_SVE_BAZE = "ALL";

        /// <summary>
        /// The databases a step works on: the chosen one, or every registered firm database that
        /// exists on the server.
        /// </summary>
        private List<string> ListaBaza()
        {
            List<string> lista = new List<string>();
            if (samoIskljucivuBazu)
            {
                lista.Add(nazivIskljuciveBaze);
                return lista;
            }
            MySqlCommand com = new MySqlCommand("SELECT SCHEMA_NAME FROM information_schema.SCHEMATA S WHERE CONVERT(`SCHEMA_NAME` USING utf8) COLLATE utf8_unicode_ci IN (SELECT CONVERT(NazivBaze USING utf8) COLLATE utf8_unicode_ci FROM norrevex_schema.baze WHERE NazivBaze <> ?NazivBaze)", conn);
            com.Parameters.AddWithValue("?NazivBaze", nazivIskljuciveBaze ?? string.Empty);
            using (MySqlDataReader rdr = com.ExecuteReader())
                while (rdr.Read())
                    lista.Add(rdr.GetString(0));
            return lista;
        }

        private bool PostojiTabela(string baza, string tabela)
        {
            MySqlCommand com = new MySqlCommand("SELECT COUNT(*) FROM information_schema.TABLES WHERE TABLE_SCHEMA = ?baza AND TABLE_NAME = ?tabela", conn);
            com.Parameters.AddWithValue("?baza", baza);
            com.Parameters.AddWithValue("?tabela", tabela);
            return Convert.ToInt32(com.ExecuteScalar()) > 0;
        }

        private bool PostojiKolona(string baza, string tabela, string kolona)
        {
            MySqlCommand com = new MySqlCommand("SELECT COUNT(*) FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = ?baza AND TABLE_NAME = ?tabela AND COLUMN_NAME = ?kolona", conn);
            com.Parameters.AddWithValue("?baza", baza);
            com.Parameters.AddWithValue("?tabela", tabela);
            com.Parameters.AddWithValue("?kolona", kolona);
            return Convert.ToInt32(com.ExecuteScalar()) > 0;
        }

        /// <summary>
        /// Runs one version-gated step on every database of ListaBaza. skript gives the script for
        /// a database, or null or empty when that database needs nothing; vrednosti are bound as
        /// ?p0, ?p1, ... A failure is logged and makes the step return false; the other databases
        /// still get their script.
        /// </summary>
        private bool IzvrsiKorak(decimal Verzija_promene, string opis, Func<string, string> skript, params object[] vrednosti)
        {
            return IzvrsiKorakNaBazama(Verzija_promene > 0.0m && Verzija_iz_baze >= Verzija_promene, opis, ListaBaza, skript, vrednosti);
        }

        /// <summary>
        /// The log entry of a change to a database's structure.
        /// </summary>
        private void Zabelezi(string opis, string baza)
        {
            ErrorLogger.WriteToEventLog("Izmena strukture baze, " + opis + "  Baza: " + baza + "  Server: " + conn.DataSource, NorrevexUtil.Program.ImeRadnogPrograma, EventLogEntryType.Information, "NorrevexLog");
        }
    }
}
