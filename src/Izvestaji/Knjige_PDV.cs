using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.NorrevexUtil;

namespace RMPCSharpMySql.Izvestaji
{
    /// <summary>
    /// The VAT books of the posted journal for a period, as the procedures p_fkir (KIR, issued
    /// invoices) and p_fkpr (KPR, received invoices) give them by document date: their electronic
    /// export and the recapitulation of KPR.
    /// </summary>
    public static class Knjige_PDV
    {
        /// <summary>
        /// Asks for the period and opens the electronic export of that book.
        /// </summary>
        public static void Izvod(bool kir)
        {
            DateTime od, @do;
            if (!Period(kir ? "Elektronski izvod KIR" : "Elektronski izvod KPR", out od, out @do))
                return;
            using (ElektronskiIzvodPodataka izvod = new ElektronskiIzvodPodataka(kir ? "KIR" : "KPR", Knjiga(kir, od, @do)))
                izvod.ShowDialog();
        }

        /// <summary>
        /// Asks for the period and shows the KPR's column totals.
        /// </summary>
        public static void RekapitulacijaKPR()
        {
            DateTime od, @do;
            if (!Period("Rekapitulacija KPR", out od, out @do))
                return;
            using (Repromaterijal.Izvestaji.KPR_rekapitulacija rekapitulacija = new Repromaterijal.Izvestaji.KPR_rekapitulacija(Rekapitulacija(od, @do)))
                rekapitulacija.ShowDialog();
        }

        private static bool Period(string naslov, out DateTime od, out DateTime @do)
        {
            using (OdDoDatum period = new OdDoDatum { Naslov_forme = naslov, Naslov_okvira = "Period" })
            {
                period.PocetniDatum = new DateTime(Program.DatumKnjizenja.Year, Program.DatumKnjizenja.Month, 1);
                bool izabran = period.ShowDialog() == DialogResult.OK;
                od = period.PocetniDatum;
                @do = period.ZavrsniDatum;
                return izabran;
            }
        }

        /// <summary>
        /// The book's rows (its total rows left out) or, with samoZbir, its one row of sums.
        /// </summary>
        private static DataTable Procedura(bool kir, DateTime od, DateTime @do, bool samoZbir)
        {
            MySqlDataAdapter adapter = new MySqlDataAdapter(string.Format("CALL {0}('DatumDokumenta', ?od, ?do, '--', 'month', ?samoZbir, ?promenaStope)", kir ? "p_fkir" : "p_fkpr"), Program.ConnectionString);
            adapter.SelectCommand.Parameters.AddWithValue("?od", od.Date);
            adapter.SelectCommand.Parameters.AddWithValue("?do", @do.Date);
            adapter.SelectCommand.Parameters.AddWithValue("?samoZbir", samoZbir);
            adapter.SelectCommand.Parameters.AddWithValue("?promenaStope", Properties.Settings.Default.PDV_Novi_procenat_1.Date);
            DataTable tabela = new DataTable();
            adapter.Fill(tabela);
            foreach (DataRow zbir in tabela.Select("Tabela = 'ukupno'"))
                tabela.Rows.Remove(zbir);
            return tabela;
        }

        /// <summary>
        /// The book for the export: its columns in the book's order after the row number, dates
        /// written ddMMyyyy as in the general ledger export, under the name of the export file.
        /// </summary>
        internal static DataTable Knjiga(bool kir, DateTime od, DateTime @do)
        {
            List<string> kolone = new List<string> { "DatumKnjizenja" };
            if (!kir)
                kolone.Add("Column3");
            kolone.AddRange(new[] { "BrojRacuna", "DatumDPO" });
            for (int kolona = kir ? 5 : 6; kolona <= (kir ? 17 : 18); kolona++)
                kolone.Add("Column" + kolona);

            DataTable redovi = Procedura(kir, od, @do, false);
            DataTable knjiga = new DataTable(kir ? "ISPIS OBRAČUNATOG PDV" : "ISPIS ODBITKA PDV");
            knjiga.Columns.Add("RedniBroj", typeof(int));
            foreach (string kolona in kolone)
                knjiga.Columns.Add(kolona, redovi.Columns[kolona].DataType == typeof(DateTime) ? typeof(string) : redovi.Columns[kolona].DataType);
            foreach (DataRow red in redovi.Rows)
            {
                DataRow novi = knjiga.Rows.Add(knjiga.Rows.Count + 1);
                foreach (string kolona in kolone)
                    novi[kolona] = red[kolona] is DateTime ? ((DateTime)red[kolona]).ToString("ddMMyyyy") : red[kolona];
            }
            return knjiga;
        }

        /// <summary>
        /// The KPR's amount columns, each under its title in fkpr, with the period's total.
        /// </summary>
        internal static DataTable Rekapitulacija(DateTime od, DateTime @do)
        {
            DataTable naslovi = new DataTable();
            new MySqlDataAdapter("SELECT Kolona, MIN(Opis) AS Opis FROM fkpr GROUP BY Kolona", Program.ConnectionString).Fill(naslovi);
            DataRow zbirovi = Procedura(false, od, @do, true).Rows[0];
            DataTable rekapitulacija = new DataTable("Rekapitulacija");
            rekapitulacija.Columns.Add("Naziv", typeof(string));
            rekapitulacija.Columns.Add("Iznos", typeof(decimal));
            for (int kolona = 8; kolona <= 18; kolona++)
                foreach (DataRow naslov in naslovi.Select("Kolona = '" + kolona + "'"))
                    rekapitulacija.Rows.Add(naslov["Opis"], zbirovi["Column" + kolona] is DBNull ? 0m : Convert.ToDecimal(zbirovi["Column" + kolona]));
            return rekapitulacija;
        }
    }
}
