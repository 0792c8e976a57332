/*
 * Prints a dated stock count for the current warehouse. One of two dialog pairs, for materials or
 * for goods, collects the date, row filters and note, and then the layout options; cancelling
 * either dialog stops without printing. The chosen options pick one of three layouts and its
 * parameters. Popuni fills the report's item table from the database, and the preview is shown
 * modally and then disposed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.NorrevexUtil.Stampe;

namespace RMPCSharpMySql.Izvestaji
{
    /// <summary>
    /// The stock count on a date of the warehouse's goods, or of its materials in a materials
    /// warehouse: asks for the date and the options, then for the print options, and shows one of
    /// the three Popis_na_dan layouts with each item's stock as of that date.
    /// </summary>
    public class Stampa_popisa_na_dan
    {
        /// <summary>
        /// Chooses only the dialogs and the window title; the query in Popuni is the same in both
        /// cases.
        /// </summary>
        private readonly bool materijal;

        public Stampa_popisa_na_dan(bool materijal)
        {
            this.materijal = materijal;
        }

        public void Stampaj()
        {
            DateTime datum;
            bool nulaKolicine, negativneKolicine, usluge;
            string napomena;
            // Both branches set the same five values, so the rest of the method does not depend on
            // which dialog ran.
            if (materijal)
                using (Repromaterijal.Izvestaji.PopisMaterijalaPitajDatum pitaj = new Repromaterijal.Izvestaji.PopisMaterijalaPitajDatum())
                {
                    if (pitaj.ShowDialog() != DialogResult.OK)
                        return;
                    datum = pitaj.Datum; nulaKolicine = pitaj.NulaKolicine; negativneKolicine = pitaj.NegativneKolicine; usluge = pitaj.Usluge; napomena = pitaj.Napomena;
                }
            else
                using (PopisRobePitajDatum pitaj = new PopisRobePitajDatum())
                {
                    if (pitaj.ShowDialog() != DialogResult.OK)
                        return;
                    datum = pitaj.Datum; nulaKolicine = pitaj.NulaKolicine; negativneKolicine = pitaj.NegativneKolicine; usluge = pitaj.Usluge; napomena = pitaj.Napomena;
                }

            bool lista, knjigovodstvenaKolicina, nabavnaCena, nabavnaCenaPoslednja;
            if (materijal)
                using (Repromaterijal.Izvestaji.Popis_materijala_dan_Opcije_stampe opcije = new Repromaterijal.Izvestaji.Popis_materijala_dan_Opcije_stampe())
                {
                    if (opcije.ShowDialog() != DialogResult.OK)
                        return;
                    lista = opcije.Lista; knjigovodstvenaKolicina = opcije.KnjigovodstvenaKolicina; nabavnaCena = opcije.NabavnaCena; nabavnaCenaPoslednja = opcije.NabavnaCenaPoslednja;
                }
            else
                using (Popis_robe_na_dan_Opcije_stampe opcije = new Popis_robe_na_dan_Opcije_stampe())
                {
                    if (opcije.ShowDialog() != DialogResult.OK)
                        return;
                    lista = opcije.Lista; knjigovodstvenaKolicina = opcije.KnjigovodstvenaKolicina; nabavnaCena = opcije.NabavnaCena; nabavnaCenaPoslednja = opcije.NabavnaCenaPoslednja;
                }

            // The column options count only for a full count.
            ReportDocument izvestaj;
            // A list takes precedence over the column options. Otherwise the purchase price layout
            // takes precedence over the book quantity layout, so with both price and quantity
            // ticked, the price layout is used.
            if (lista)
                izvestaj = new Stampe.Popis_na_dan();
            else if (nabavnaCena)
            {
                izvestaj = new Stampe.Popis_na_dan_sa_nabavnom_cenom();
                izvestaj.SetParameterValue("PoslednjaNabavnaCena", nabavnaCenaPoslednja);
            }
            else if (knjigovodstvenaKolicina)
                izvestaj = new Stampe.Popis_na_dan_sa_knjigovodstvenom_kolicinom();
            else
                izvestaj = new Stampe.Popis_na_dan();
            // The user code flag is true when Program.TipSifriranja is not zero. It is set on
            // every layout except the purchase price one.
            if (!(izvestaj is Stampe.Popis_na_dan_sa_nabavnom_cenom))
                izvestaj.SetParameterValue("korisnickeSifre", Program.TipSifriranja != 0);
            // The header is "Popisna lista" or "Popis", followed by "na dan" and the date as
            // dd.MM.yyyy. A non-empty note follows on its own line.
            izvestaj.SetParameterValue("kojeZaglavlje", string.Format("{0} na dan {1:dd.MM.yyyy.}", lista ? "Popisna lista" : "Popis", datum)
                + (string.IsNullOrEmpty(napomena) ? string.Empty : Environment.NewLine + napomena));

            DataSetCRStampe podaci = new DataSetCRStampe();
            // The last-price choice reaches the query even when the layout shows no prices,
            // because Popuni always computes Nabavna vrednost.
            Popuni(podaci.PopisRobeStavke, datum, nulaKolicine, negativneKolicine, usluge, nabavnaCenaPoslednja);
            izvestaj.SetDataSource(podaci);

            using (crStampa crf = new crStampa(izvestaj, Program.ConnectionString, Program.StampatiDatumStampeFuter))
            {
                crf.Text = (materijal ? "Popis materijala na dan " : "Popis robe na dan ") + datum.ToString("dd.MM.yyyy.");
                crf.ShowDialog();
            }
        }

        /// <summary>
        /// The warehouse's items with their stock at the end of the day and their purchase price
        /// (the last one up to that day, or the average), numbered by name.
        /// </summary>
        internal static void Popuni(DataTable tabela, DateTime datum, bool nulaKolicine, bool negativneKolicine, bool usluge, bool poslednjaNabavnaCena)
        {
            // The stock column is SQL text from Program.KolicinaNaZalihamaNaDan spliced into the
            // query. With ?poslednja, the price comes from the newest line among documents with
            // Opis P or U and Status 1, dated up to the day, ordered by document date and then by
            // line id. Otherwise the price comes from prosecna_nabavna_cena, and it is 0 when
            // neither gives one. Items of type 4 are left out unless usluge is set, with a missing
            // type counting as 1. HAVING then drops zero and negative quantities unless the caller
            // asked to keep them.
            MySqlDataAdapter adapter = new MySqlDataAdapter(@"SELECT r.idRoba, r.StaraSifra AS `Korisnička šifra`, r.NazivRobe AS `Naziv robe`, j.JedinicaMere AS `Jedinica mere`,
                    " + Program.KolicinaNaZalihamaNaDan(datum) + @" AS `Količina`,
                    COALESCE(IF(?poslednja,
                        (SELECT s.NabavnaCena FROM stavke s JOIN zaglavlje z USING(idZaglavlje)
                            WHERE s.idRoba = r.idRoba AND z.Opis IN ('P', 'U') AND z.Status = 1 AND DATE(z.DatumDokumenta) <= ?datum
                            ORDER BY z.DatumDokumenta DESC, s.idStavke DESC LIMIT 1),
                        prosecna_nabavna_cena(r.idRoba, ?datum)), 0) AS `Nabavna cena`
                FROM roba r JOIN jedinicamere j USING(idJedinicaMere)
                WHERE r.Magacin = ?idMagacin AND (?usluge OR COALESCE(r.idTipRobe, 1) <> 4)
                HAVING (?nula OR `Količina` <> 0) AND (?negativne OR `Količina` >= 0)
                ORDER BY r.NazivRobe, r.idRoba", Program.ConnectionString);
            adapter.SelectCommand.Parameters.AddWithValue("?poslednja", poslednjaNabavnaCena);
            adapter.SelectCommand.Parameters.AddWithValue("?datum", datum.Date);
            adapter.SelectCommand.Parameters.AddWithValue("?idMagacin", Program.SifraMagacina);
            adapter.SelectCommand.Parameters.AddWithValue("?usluge", usluge);
            adapter.SelectCommand.Parameters.AddWithValue("?nula", nulaKolicine);
            adapter.SelectCommand.Parameters.AddWithValue("?negativne", negativneKolicine);
            adapter.Fill(tabela);
            // The number column is placed first and numbered 1, 2, ... in the query's order, which
            // is by name and then by id.
            tabela.Columns.Add("Redni broj", typeof(int)).SetOrdinal(0);
            tabela.Columns.Add("Nabavna vrednost", typeof(decimal));
            for (int i = 0; i < tabela.Rows.Count; i++)
            {
                tabela.Rows[i]["Redni broj"] = i + 1;
                // Math.Round rounds halves to even, so 3 × 1.255 = 3.765 gives 3.76.
                tabela.Rows[i]["Nabavna vrednost"] = Math.Round(Convert.ToDecimal(tabela.Rows[i]["Količina"]) * Convert.ToDecimal(tabela.Rows[i]["Nabavna cena"]), 2);
            }
        }
    }
}
