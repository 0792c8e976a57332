using System;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql
{
    internal partial class SkriptNoveIDemoBaze
    {
        /// <summary>
        /// Creates (again) the firm's functions, procedures, views and triggers of
        /// ListaZaMySqlScript in the database baza. The scripts end their statements with "$$",
        /// so each runs inside a delimiter block, with baza as the current database for the
        /// names they leave unqualified. A script that fails is logged and the others still run.
        /// </summary>
        public static bool IzvrsiSkriptovePoFirmi(MySqlConnection conn, string baza)
        {
            bool uspeh = true;
            foreach (var skript in _listaZaMySqlScript)
            {
                try
                {
                    new MySqlScript(conn, "delimiter $$\nUSE `" + baza.Replace("`", "``") + "`$$\n" + string.Format(skript.Value, baza) + "\ndelimiter ;").Execute();
                }
                catch (Exception ex)
                {
                    uspeh = false;
                    ErrorLogger.WriteToLog(ex, NorrevexUtil.Program.ImeRadnogPrograma, skript.Key + " - " + baza);
                }
            }
            return uspeh;
        }

        /// <summary>
        /// Creates a firm as the demo firm is created, without the demo's data: the database
        /// nazivBaze with the tables of strNovaBaza, its first warehouse, its routines, the default
        /// posting schemes of a wholesale or retail warehouse, and its row in norrevex_schema.baze,
        /// so the login lists it. False when a routine failed (logged); an error of the database or
        /// the tables is thrown.
        /// </summary>
        public static bool NapraviNovuFirmu(string connStr, string nazivBaze, string nazivFirme, int godina, string nazivMagacina, ModulRMP tipMagacina)
        {
            string baza = "`" + nazivBaze.Replace("`", "``") + "`";
            using (MySqlConnection conn = new MySqlConnection(connStr))
            {
                conn.Open();
                new MySqlScript(conn, "CREATE DATABASE " + baza + " DEFAULT CHARSET=utf8 DEFAULT COLLATE=utf8_unicode_ci;\nUSE " + baza + ";\n" + strNovaBaza).Execute();
                MySqlCommand com = new MySqlCommand("INSERT INTO magacin (Naziv, Adresa, Mesto, Tip) VALUES (?naziv, '', '', ?tip); SELECT LAST_INSERT_ID();", conn);
                com.Parameters.AddWithValue("?naziv", nazivMagacina);
                com.Parameters.AddWithValue("?tip", (int)tipMagacina);
                ulong idMagacin = Convert.ToUInt64(com.ExecuteScalar());
                bool uspeh = IzvrsiSkriptovePoFirmi(conn, nazivBaze);
                if (tipMagacina == ModulRMP.Veleprodaja || tipMagacina == ModulRMP.Maloprodaja)
                {
                    new MySqlCommand(string.Format(tipMagacina == ModulRMP.Veleprodaja ? str_podrazumevane_seme_kontiranja_VP : str_podrazumevane_seme_kontiranja_MP, baza + ".", idMagacin), conn).ExecuteNonQuery();
                }
                com = new MySqlCommand("INSERT INTO norrevex_schema.baze (NazivBaze, NazivFirme, Vidljiva, PDV, GodinaPoslovanja, Verzija) VALUES (?baza, ?firma, 1, 1, ?godina, ?verzija)", conn);
                com.Parameters.AddWithValue("?baza", nazivBaze);
                com.Parameters.AddWithValue("?firma", nazivFirme);
                com.Parameters.AddWithValue("?godina", godina.ToString());
                com.Parameters.AddWithValue("?verzija", ProveraStruktureBaze.TRENUTNA_VERZIJA);
                com.ExecuteNonQuery();
                return uspeh;
            }
        }
    }
}
