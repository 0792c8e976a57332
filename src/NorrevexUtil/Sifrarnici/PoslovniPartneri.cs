using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql.NorrevexUtil.Sifrarnici
{
    /// <summary>
    /// The firm's business partners (PoslovniPartner).
    /// </summary>
    public class PoslovniPartneri
    {
        /// <summary>
        /// Adds the partners of a miniMAX bookkeeping export that the firm does not have yet. A
        /// partner is known by its code (PoslovniPartner.Sifra): every SifraStranke and
        /// SifraDelavca in the file, with the Naziv beside it where the file gives one (its partner
        /// list), else the code as the name. Existing partners stay as they are. tiho: show no
        /// message.
        /// </summary>
        public void Uvoz_iz_miniMAXa(string datoteka, bool tiho)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(datoteka);
            Dictionary<string, string> partneri = new Dictionary<string, string>();
            foreach (string oznaka in new[] { "SifraStranke", "SifraDelavca" })
            {
                foreach (XmlElement sifra in xml.GetElementsByTagName(oznaka))
                {
                    string kod = sifra.InnerText.Trim();
                    XmlElement naziv = ((XmlElement)sifra.ParentNode)["Naziv"];
                    if (kod.Length > 0 && (!partneri.ContainsKey(kod) || naziv != null))
                        partneri[kod] = naziv != null ? naziv.InnerText.Trim() : kod;
                }
            }
            int dodato = 0;
            using (MySqlConnection conn = new MySqlConnection(Program.ConnectionString))
            {
                conn.Open();
                foreach (KeyValuePair<string, string> partner in partneri)
                {
                    MySqlCommand komanda = new MySqlCommand("INSERT INTO PoslovniPartner (Sifra, Naziv) SELECT ?Sifra, ?Naziv FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM PoslovniPartner WHERE Sifra = ?Sifra)", conn);
                    komanda.Parameters.AddWithValue("?Sifra", partner.Key);
                    komanda.Parameters.AddWithValue("?Naziv", partner.Value);
                    dodato += komanda.ExecuteNonQuery();
                }
            }
            if (!tiho)
            {
                MessageBox.Show(string.Format("Uvezeno je {0} novih poslovnih partnera.", dodato), "Obaveštenje...");
            }
        }
    }
}
