using System.Data;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql.Maloplodaja
{
    /// <summary>
    /// The internal delivery notes of warehouse idMagacin (named naziv; the session's) as the
    /// retail KEPU book opens them: the wholesale form of the notes to the warehouse that note
    /// idZaglavlja goes to, on that note (and its goods idRobe).
    /// </summary>
    public class Interna_otpremnica : Veleprodaja.Interna_otpremnica
    {
        public Interna_otpremnica(uint idMagacin, string naziv, uint idZaglavlja, uint idRobe)
            : this(PrijemniMagacin(idZaglavlja), idZaglavlja, idRobe)
        {
        }

        private Interna_otpremnica(DataRow prijemni, uint idZaglavlja, uint idRobe)
            : base((uint)prijemni["idMagacin"], (string)prijemni["Naziv"])
        {
            Load += (s, e) => PronadjiOdredjenuKalkulaciju(idZaglavlja, idRobe);
        }

        private static DataRow PrijemniMagacin(uint idZaglavlja)
        {
            DataTable magacin = new DataTable();
            MySqlDataAdapter upit = new MySqlDataAdapter("SELECT m.idMagacin, m.Naziv FROM zaglavlje z JOIN magacin m ON m.idMagacin = z.idMagacin2 WHERE z.idZaglavlje = @id", Program.ConnectionString);
            upit.SelectCommand.Parameters.AddWithValue("@id", idZaglavlja);
            upit.Fill(magacin);
            return magacin.Rows[0];
        }
    }
}
