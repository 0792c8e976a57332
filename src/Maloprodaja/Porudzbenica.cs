using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql.Maloprodaja
{
    /// <summary>
    /// Orders to a supplier (Opis 'E'): goods and their quantities at the goods' price, with no
    /// effect on the stock. An order is filled with goods as chosen in
    /// PorudzbenicaIzborNacinaPunjenjeSaRobom.
    /// </summary>
    public class Porudzbenica : Veleprodaja.DokumentRobe
    {
        public Porudzbenica()
            : base("E", "Porudžbenice", true, true, "IznosPDV", SacuvaneVrednosti, new[] { "idRoba", "Kolicina" }, KoloneProdajnihVrednosti())
        {
            DodajKomandu("PunjenjeRobom", "Punjenje robom...", Keys.Control | Keys.R, PunjenjeRobom);
        }

        protected override void DodajIzracunateKolone()
        {
            DodajProdajneVrednosti();
        }

        /// <summary>
        /// Fills the current order with the warehouse's goods: of all suppliers, or of the order's
        /// supplier (the goods marked for him, or those ever bought from him on a calculation or a
        /// goods receipt), taken by their stock against their minimal and maximal quantity, each
        /// ordered up to its maximal quantity. The order's lines are replaced, or the goods not on
        /// it yet are added to them.
        /// </summary>
        private void PunjenjeRobom(object sender, EventArgs e)
        {
            uint dobavljac = Convert.ToUInt32(Zaglavlje["idPoslovniPartner"]);
            DataTable roba = new DataTable();
            using (PorudzbenicaIzborNacinaPunjenjeSaRobom izbor = new PorudzbenicaIzborNacinaPunjenjeSaRobom())
            {
                izbor.MozeDaBiraSamoIzabranogDobavljaca = dobavljac != 4;
                if (izbor.ShowDialog(this) != DialogResult.OK)
                    return;
                MySqlDataAdapter adapter = new MySqlDataAdapter(string.Format(@"SELECT r.idRoba, r.StaraSifra, r.NazivRobe, j.JedinicaMere, {0} AS Procenat,
    coalesce(r.idTipRobe, 1) = 4 AS Usluga, r.ProdajnaCena, GREATEST(r.MaksimalnaKolicina - r.KolicinaNaZalihi, 0) AS Kolicina
FROM roba r JOIN pdv p USING(idPDV) JOIN jedinicamere j USING(idJedinicaMere)
WHERE r.Magacin = @magacin
    AND (NOT @samoDobavljac OR (@ikad AND r.idRoba IN (SELECT s.idRoba FROM stavke s JOIN zaglavlje z USING(idZaglavlje)
            WHERE BINARY z.Opis IN ('U', 'H') AND z.idPoslovniPartner = @dobavljac AND z.idMagacin = @magacin))
        OR (NOT @ikad AND r.idPoslovniPartner = @dobavljac))
    AND CASE @kolicina WHEN 0 THEN r.KolicinaNaZalihi < r.MinimalnaKolicina WHEN 1 THEN r.KolicinaNaZalihi <= r.MinimalnaKolicina
        WHEN 2 THEN r.KolicinaNaZalihi < r.MaksimalnaKolicina WHEN 3 THEN r.KolicinaNaZalihi <= r.MaksimalnaKolicina ELSE TRUE END
ORDER BY r.idRoba", ProcenatUZavisnostiPDVObveznistva), conn);
                adapter.SelectCommand.Parameters.AddWithValue("@magacin", Program.SifraMagacina);
                adapter.SelectCommand.Parameters.AddWithValue("@samoDobavljac", izbor.SamoIzabraniDobavljac);
                adapter.SelectCommand.Parameters.AddWithValue("@ikad", izbor.IkadKupljeno);
                adapter.SelectCommand.Parameters.AddWithValue("@dobavljac", dobavljac);
                adapter.SelectCommand.Parameters.AddWithValue("@kolicina", izbor.KolicinaIMinMaks);
                adapter.Fill(roba);
                dataGridView2.EndEdit();
                PovezivanjeStavki.EndEdit();
                if (izbor.Gazi)
                    foreach (DataRowView stavka in PovezivanjeStavki.Cast<DataRowView>().ToList())
                        stavka.Row.Delete();
            }
            foreach (DataRow red in roba.Rows)
            {
                if (PovezivanjeStavki.Cast<DataRowView>().Any(s => red["idRoba"].Equals(s["idRoba"])))
                    continue;
                DataRow stavka = TabelaStavki.NewRow();
                stavka["idZaglavlje"] = Zaglavlje["idZaglavlje"];
                foreach (DataColumn kolona in roba.Columns)
                    stavka[kolona.ColumnName] = red[kolona];
                stavka["NabavnaCena"] = 0.00M;
                stavka["CenaSaRabatom"] = red["ProdajnaCena"];
                TabelaStavki.Rows.Add(stavka);
            }
            // Mono's relation view misses the rows added to the table.
            PovezivanjeZaglavlja.CurrencyManager.Refresh();
            PoveziStavke();
            dataGridView2_CellEndEdit(this, null);
        }
    }
}
