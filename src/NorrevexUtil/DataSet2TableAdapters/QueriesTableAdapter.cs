namespace RMPCSharpMySql.NorrevexUtil.DataSet2TableAdapters
{
    /// <summary>
    /// The firm database's stored routines that the documents call.
    /// </summary>
    public class QueriesTableAdapter : System.ComponentModel.Component
    {
        /// <summary>
        /// Marks the record of the document that another one was made from as deleted
        /// (kreirani_dokumenti.Obrisan), once the made document is deleted.
        /// </summary>
        public int kreirani_dokumenti_obrisi_kreiranog_dokumenta(uint idZaglavljeKreiranogDokumenta)
        {
            using (MySql.Data.MySqlClient.MySqlConnection conn = new MySql.Data.MySqlClient.MySqlConnection(Program.ConnectionString))
            {
                MySql.Data.MySqlClient.MySqlCommand com = new MySql.Data.MySqlClient.MySqlCommand("kreirani_dokumenti_obrisi_kreiranog_dokumenta", conn);
                com.CommandType = System.Data.CommandType.StoredProcedure;
                com.Parameters.AddWithValue("_idZaglavlje_kreiranog_dokumenta", idZaglavljeKreiranogDokumenta);
                conn.Open();
                return com.ExecuteNonQuery();
            }
        }
    }
}
