/*
 * Looks up a user's privilege level from the korisnici table by name. The user "root" gets 1
 * without any query. Every other user gets the Prava value of the matching row, and the connection
 * is opened and closed within the call.
 */
using System;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql
{
    public class Privilegije
    {
        MySqlConnection conn;
        private string ConnectionString;
        private string Korisnik;

        public Privilegije(string ConnectionString, string Korisnik)
        {
            this.ConnectionString = ConnectionString;
            this.Korisnik = Korisnik;
        }

        public Int32 IscitajPrava()
        {
            if (Korisnik == "root")
            {
                return 1;
            }
            else
            {
                conn = new MySqlConnection(ConnectionString);
                MySqlCommand cmd = new MySqlCommand(@"SELECT Prava 
                                                                    FROM norrevex_schema.korisnici 
                                                                    WHERE Ime=@Ime", conn);
                cmd.Parameters.AddWithValue("@Ime", Korisnik);
                Int32 prava = 0;
                try
                {
                    if (conn.State == System.Data.ConnectionState.Closed)
                    {
                        conn.Open();
                    }
                    Object ret = cmd.ExecuteScalar();
                    // ExecuteScalar gives null when no row matches Ime, so an unknown user falls
                    // through to 0, as does any non-Int32 value.
                    prava = ret is Int32 ? (Int32)ret : 0;
                }
                catch (Exception e)
                {
                    // Any database failure also yields 0, so callers cannot tell an error from a
                    // missing user except through the log.
                    prava = 0;
                    ErrorLogger.WriteToLog(e, NorrevexUtil.Program.ImeRadnogPrograma);
                }
                finally
                {
                    // Runs on both the success and the exception path, so no call leaves the
                    // connection open.
                    if (conn.State != System.Data.ConnectionState.Closed)
                    {
                        conn.Close();
                    }
                }
                return prava;
            }
        }
    }
}
