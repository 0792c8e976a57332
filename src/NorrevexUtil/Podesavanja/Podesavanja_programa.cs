using System;
using System.Globalization;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql.NorrevexUtil.Podesavanja
{
    /// <summary>
    /// The settings store: name and value rows of the Podesavanja table, in norrevex_schema for
    /// the program level and in the firm's database for the firm level. A row with idKorisnik
    /// NULL holds the value for all users, one with the user's id the value for that user alone.
    /// Values are kept as invariant text.
    /// </summary>
    public class Podesavanja_programa
    {
        public string Firma { get; set; }

        /// <summary>
        /// The known servers, ';'-separated. They are needed before any database can be reached,
        /// so they are kept in this computer's user settings.
        /// </summary>
        public string Serveri
        {
            get { return Properties.Settings.Default.Serveri; }
            set
            {
                Properties.Settings.Default.Serveri = value;
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Whether a new norrevex_schema is created together with the demo firm.
        /// </summary>
        public bool KreirajDemoBazu
        {
            get { return Properties.Settings.Default.KreirajDemoBazu; }
        }

        private const string NivoPrograma = "`norrevex_schema`";

        private static string NivoFirme
        {
            get { return "`" + Program.Baza.Replace("`", "``") + "`"; }
        }

        public object CitajZaSveKorisnikeNaNivouPrograma(string naziv, object podrazumevano) { return Citaj(NivoPrograma, naziv, null, podrazumevano); }
        public object CitajZaTrenutnogKorisnikaNaNivouPrograma(string naziv, object podrazumevano) { return Citaj(NivoPrograma, naziv, RMPCSharpMySql.Program.idKorisnik, podrazumevano); }
        public object CitajZaSveKorisnikeNaNivouFirme(string naziv, object podrazumevano) { return Citaj(NivoFirme, naziv, null, podrazumevano); }
        public object CitajZaTrenutnogKorisnikaNaNivouFirme(string naziv, object podrazumevano) { return Citaj(NivoFirme, naziv, RMPCSharpMySql.Program.idKorisnik, podrazumevano); }

        public void UbaciZaSveKorisnikeNaNivouPrograma(string naziv, object vrednost) { Ubaci(NivoPrograma, naziv, null, vrednost); }
        public void UbaciZaTrenutnogKorisnikaNaNivouPrograma(string naziv, object vrednost) { Ubaci(NivoPrograma, naziv, RMPCSharpMySql.Program.idKorisnik, vrednost); }
        public void UbaciZaSveKorisnikeNaNivouFirme(string naziv, object vrednost) { Ubaci(NivoFirme, naziv, null, vrednost); }

        /// <summary>
        /// The stored text, or podrazumevano when there is none or the database can't be read.
        /// </summary>
        private object Citaj(string baza, string naziv, uint? idKorisnik, object podrazumevano)
        {
            try
            {
                using (MySqlConnection conn = new MySqlConnection(RMPCSharpMySql.Program.ConnectionString))
                {
                    MySqlCommand com = new MySqlCommand("SELECT Vrednost FROM " + baza + ".Podesavanja WHERE Naziv = ?Naziv AND idKorisnik <=> ?idKorisnik ORDER BY idPodesavanja DESC LIMIT 1", conn);
                    com.Parameters.AddWithValue("?Naziv", naziv);
                    com.Parameters.AddWithValue("?idKorisnik", idKorisnik);
                    conn.Open();
                    object vrednost = com.ExecuteScalar();
                    return vrednost == null || vrednost is DBNull ? podrazumevano : vrednost;
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma, naziv);
                return podrazumevano;
            }
        }

        private void Ubaci(string baza, string naziv, uint? idKorisnik, object vrednost)
        {
            string tekst = vrednost == null ? null
                : vrednost is IFormattable ? ((IFormattable)vrednost).ToString(null, CultureInfo.InvariantCulture)
                : vrednost.ToString();
            try
            {
                using (MySqlConnection conn = new MySqlConnection(RMPCSharpMySql.Program.ConnectionString))
                {
                    MySqlCommand com = new MySqlCommand("DELETE FROM " + baza + ".Podesavanja WHERE Naziv = ?Naziv AND idKorisnik <=> ?idKorisnik; " +
                        "INSERT INTO " + baza + ".Podesavanja (Naziv, Vrednost, idKorisnik) VALUES (?Naziv, ?Vrednost, ?idKorisnik);", conn);
                    com.Parameters.AddWithValue("?Naziv", naziv);
                    com.Parameters.AddWithValue("?Vrednost", tekst);
                    com.Parameters.AddWithValue("?idKorisnik", idKorisnik);
                    conn.Open();
                    com.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma, naziv);
            }
        }
    }
}
