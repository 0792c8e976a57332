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
    }
}
