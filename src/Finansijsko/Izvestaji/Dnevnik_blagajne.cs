/*
 * Prints the cash-book journal for the current warehouse code through Crystal Reports, using
 * either the built-in layout or a user layout stored in the database. Pripremi picks the layout,
 * fills the print dataset, then walks the journal rows to stamp each one with the day's opening
 * balance, the previous day's date and the closing balance in words. Stampaj shows the resulting
 * preview modally and then cleans up. The fields carry state from Pripremi to Stampaj, so Pripremi
 * must run first on the same instance.
 */
using System;
using System.Collections.Generic;
using RMPCSharpMySql.NorrevexUtil.Stampe;
using CrystalDecisions.CrystalReports.Engine;
using System.Data;
using System.Windows.Forms;
using System.IO;

namespace RMPCSharpMySql.Finansijsko.Izvestaji
{
    public class Dnevnik_blagajne
    {
        /// <summary>
        /// True only when the layout came from the database; Stampaj then owns the temp file and
        /// the loaded report.
        /// </summary>
        private bool cr_iz_baze;
        private CrystalDecisions.CrystalReports.Engine.ReportDocument cryRpt;
        private string fajl_za_rad;

        public Dnevnik_blagajne()
        {
        }

        public void Stampaj()
        {
            RMPCSharpMySql.NorrevexUtil.Stampe.crStampa crf = Pripremi();
            if (crf == null)
                return;
            crf.ShowDialog();
            crf.Dispose();


            // Cleanup waits until the dialog closes because the viewer still uses the report and
            // its file until then.
            if (cr_iz_baze)
            {
                if (File.Exists(fajl_za_rad))
                {
                    File.Delete(fajl_za_rad);
                }
                cryRpt.Dispose();
            }

        }

        /// <summary>
        /// Builds the print and its preview window, not yet shown; null when the user's layout
        /// cannot be opened (the user has been told).
        /// </summary>
        internal RMPCSharpMySql.NorrevexUtil.Stampe.crStampa Pripremi()
        {
            decimal saldo = 0;
            string datum = string.Empty;
            cr_iz_baze = false;
            List<string> lm = new List<string>();
            fajl_za_rad = string.Empty;
            string ime_crystal_stampe = string.Empty;

            cryRpt = new RMPCSharpMySql.Finansijsko.Stampe.Dnevnik_blagajne();
            // The layout key is the last dot-separated segment of the report's ToString.
            ime_crystal_stampe = cryRpt.ToString().Split('.')[cryRpt.ToString().Split('.').GetLength(0) - 1];

            // The stored setting is a semicolon-separated list of layout keys; empty entries are
            // dropped.
            lm.AddRange(Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma("Korisnicki obrasci", string.Empty).ToString().Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries));
            cr_iz_baze = lm.Contains(ime_crystal_stampe);
            if (cr_iz_baze)
            {
                cryRpt = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                fajl_za_rad = RMPCSharpMySql.NorrevexUtil.Program.IzvuciRPTIzBaze(Program.ImeRadnogPrograma, ime_crystal_stampe, Program.ConnectionString);
                try
                {
                    cryRpt.Load(fajl_za_rad);
                }
                catch
                {
                    MessageBox.Show("Ne mogu da otvorim stampu." + Environment.NewLine + Environment.NewLine + "(Privremena datoteka stampe:"
                        + Environment.NewLine + "  \"" + fajl_za_rad + "\"" + ".)");

                    cryRpt.Dispose();
                    if (File.Exists(fajl_za_rad))
                    {
                        File.Delete(fajl_za_rad);
                    }
                    // On load failure the report and temp file are released here, so Stampaj
                    // returns before any cleanup of its own.
                    return null;
                }
            }

            DataSetCRStampe dataSetPrint = new DataSetCRStampe();
            RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.Dnevnik_blagajneTableAdapter tableAdapter = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.Dnevnik_blagajneTableAdapter();
            RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.Stampa_naloga_blagajniTableAdapter taIzvuciStampuNalogaBlagajni = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.Stampa_naloga_blagajniTableAdapter();

            tableAdapter.Fill(dataSetPrint.Dnevnik_blagajne, Program.SifraMagacina);

            taIzvuciStampuNalogaBlagajni.Fill(dataSetPrint.Stampa_naloga_blagajni, "Q,j", Program.SifraMagacina,string.Empty);

            // Rows must be grouped by date: a date change between consecutive rows starts a new
            // day. An empty pdatum marks the first row.
            if (dataSetPrint.Dnevnik_blagajne.Rows.Count > 0)
            {
                decimal prethodni_saldo = 0;
                string pdatum = string.Empty;
                DateTime BlagajnaDatumPracenja = Convert.ToDateTime(dataSetPrint.Dnevnik_blagajne.Rows[0]["DatumDokumenta"]);

                // Temporary expression column with each row's net movement; it is removed again
                // before binding, so the report's dataset schema is unchanged.
                dataSetPrint.Dnevnik_blagajne.Columns.Add("Saldo", typeof(decimal), "Ulaz-Izlaz");
                foreach (DataRow dr in dataSetPrint.Dnevnik_blagajne.Rows)
                {
                    // Example: day 1 nets 100-30=70 and day 2 nets -20. On the first row, saldo
                    // stays 0, datum is "-" and the words show 70. On the first day-2 row, saldo
                    // becomes 70, datum is day 1's date and the words show 50.
                    if (!BlagajnaDatumPracenja.Date.Equals(Convert.ToDateTime(dr["DatumDokumenta"]).Date)||string.IsNullOrEmpty(pdatum))
                    {
                        saldo += prethodni_saldo;
                        datum = (string.IsNullOrEmpty(pdatum) ? "-" : BlagajnaDatumPracenja.ToString("dd.MM.yyyy."));
                        BlagajnaDatumPracenja = Convert.ToDateTime(dr["DatumDokumenta"]);
                        // The filter uses invariant M/d/yyyy inside # marks, the date-literal form
                        // DataTable expressions expect, so the current UI culture cannot change
                        // it.
                        prethodni_saldo = Convert.ToDecimal(dataSetPrint.Dnevnik_blagajne.Compute("sum(Saldo)", string.Format(System.Globalization.CultureInfo.InvariantCulture, "DatumDokumenta>=#{0:M/d/yyyy} 00:00:00# and DatumDokumenta<=#{0:M/d/yyyy} 23:59:59#", BlagajnaDatumPracenja)));
                        pdatum = RMPCSharpMySql.NorrevexUtil.Program.BrojUSlovo_bez_slovima(saldo + prethodni_saldo);
                    }

                    dr["Slovima"] = pdatum;
                    dr["Prethodni_saldo"] = saldo;
                    dr["Datum_prethodnog_salda"] = datum;
                }

                dataSetPrint.Dnevnik_blagajne.Columns.Remove("Saldo");
            }

            cryRpt.SetDataSource(dataSetPrint);

            RMPCSharpMySql.NorrevexUtil.Stampe.crStampa crf = new RMPCSharpMySql.NorrevexUtil.Stampe.crStampa(cryRpt, Program.ConnectionString,Program.StampatiDatumStampeFuter);
            crf.Text = "Štampa dnevnika blagajne";
            crf.crystalReportViewer1.Zoom(1);
            crf.crystalReportViewer1.DisplayGroupTree = true;
            return crf;
        }
    }
}
