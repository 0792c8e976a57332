/*
 * Supplies VAT rate strings and SQL fragments that depend on the configured date of the new rate.
 * In the business year of that date, rows are split by date; outside that year, the plain
 * `Procenat` column is used.
 */
using System;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.Properties;

namespace RMPCSharpMySql
{
    public partial class ProveraStruktureBaze
    {
        public static string _visi_procenat_po_godini
        {
            // Compares years only. For example, a business year equal to the new-rate year still
            // gives "18".
            get { return (Program.GodinaPoslovanja <= Settings.Default.PDV_Novi_procenat_1.Year) ? "18" : "20"; }
        }
        public static string _visi_procenat_po_danu
        {
            // Compares whole dates. A booking date on or after the new-rate date gives "20".
            get { return (Program.DatumKnjizenja >= Settings.Default.PDV_Novi_procenat_1.Date) ? "20" : "18"; }
        }

        private static string _kolona_procenta
        {
            get
            {
                string kolona = "p.Procenat";
                if (Program.GodinaPoslovanja.Equals(Settings.Default.PDV_Novi_procenat_1.Year))
                {
                    // Uses the first non-null date of the header aliased `z`. That alias exists
                    // only when `_join_zaglavlje` adds the join, which it does in this same year.
                    kolona = string.Format("(if(coalesce(z.DatumPrometaDobara, z.DatumDokumenta, z.DatumKnjizenja) >= '{0}', p.`Novi procenat 1`, p.Procenat))",
                                        Settings.Default.PDV_Novi_procenat_1.ToString("yyyy-MM-dd"));
                }
                return kolona;
            }
            // Assignments are ignored; the value is always recomputed from the settings.
            set { ;}
        }
        protected string _kolona_procenta_kasa
        {
            get
            {
                string kolona;
                string izraz = "p.Procenat";

                if (Program.GodinaPoslovanja.Equals(Settings.Default.PDV_Novi_procenat_1.Year))
                {
                    izraz = string.Format("(if(coalesce(k.DatumDokumenta, k.DatumKnjizenja) >= '{0}', p.`Novi procenat 1`, p.Procenat))",
                                        Settings.Default.PDV_Novi_procenat_1.ToString("yyyy-MM-dd"));
                }
                kolona = izraz;
                return kolona;
            }
            set { ;}
        }
        private static string _join_zaglavlje
        {
            get
            {
                // Outside the new-rate year no join is added, matching `_kolona_procenta`, which
                // then needs no `z` alias.
                if (!(Program.GodinaPoslovanja.Equals(Settings.Default.PDV_Novi_procenat_1.Year)))
                    return string.Empty;
                else
                    return @"
                                                                    JOIN zaglavlje z USING(idZaglavlje)
";
            }
        }
    }
}
