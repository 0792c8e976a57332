using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql
{
    public partial class RazmenaPodataka : Form
    {
        // Static, as the static exchange methods read them; OK_Click sets them before the worker
        // starts, and the shared-schema option follows its check box.
        private static bool _norrevex_schema, _firma_je_azurirana, _azuriraj_podatke_firme, _azuriraj_naziv_firme,
            _azuriraj_godinu_poslovanja_firme, _azuriraj_skraceni_naziv_firme;

        /// <summary>
        /// The MySQL type and size of a parameter for a .NET column type.
        /// </summary>
        private class Tip
        {
            public MySqlDbType MySqlTip;
            public int velicina;

            public Tip(MySqlDbType MySqlTip, int velicina)
            {
                this.MySqlTip = MySqlTip;
                this.velicina = velicina;
            }
        }

        /// <summary>
        /// A step's percentage (kept within 0..100) and its text; -1 has no measure, so the bar
        /// runs as a marquee until the next measured step.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == -1)
            {
                progressBar1.Style = ProgressBarStyle.Marquee;
            }
            else
            {
                progressBar1.Style = ProgressBarStyle.Continuous;
                progressBar1.Value = Math.Max(0, Math.Min(100, e.ProgressPercentage));
            }
            if (e.UserState is string)
            {
                labelProgressBar1.Text = (string)e.UserState;
            }
        }

        /// <summary>
        /// Receives the whole file into the firm's database NazivBaze: every table of the file that
        /// the firm has is emptied and filled with the file's rows, ids kept, so the documents keep
        /// their partners, goods and warehouses. The shared schema's tables, the control numbers and
        /// the version row are not the firm's and stay out. A table that fails is shown and the
        /// exchange reported as failed; after a received file the partners' balances are shown for
        /// correction.
        /// </summary>
        private static bool UradiRazmenuPodataka_Prijem(DataSet dsRazmena, string NazivBaze, string ConnectionString, BackgroundWorker _backgroundWorker1)
        {
            bool uspesnaRazmena = true;
            Azuriraj_podatke_firme(dsRazmena);

            MySqlConnectionStringBuilder CSB = new MySqlConnectionStringBuilder(ConnectionString) { Database = NazivBaze };
            using (MySqlConnection conn = new MySqlConnection(CSB.ConnectionString))
            {
                conn.Open();
                DataTable tabeleBaze = new DataTable();
                MySqlDataAdapter da = new MySqlDataAdapter("SELECT TABLE_NAME FROM information_schema.TABLES WHERE TABLE_SCHEMA = @NazivBaze AND TABLE_TYPE = 'BASE TABLE';", conn);
                da.SelectCommand.Parameters.AddWithValue("@NazivBaze", NazivBaze);
                da.Fill(tabeleBaze);

                MySqlCommand cmdBrisanje = new MySqlCommand(string.Empty, conn);
                int brojac = 0;
                foreach (DataTable tabela in dsRazmena.Tables)
                {
                    _backgroundWorker1.ReportProgress((int)Math.Ceiling((decimal)100 * ++brojac / (dsRazmena.Tables.Count + 1)), "Prijem tabele " + tabela.TableName + "...");
                    if (tabeleBaze.Select(string.Format("TABLE_NAME = '{0}'", tabela.TableName.Replace("'", "''"))).Length == 0)
                    {
                        continue;
                    }
                    try
                    {
                        BezbednoPraznjenjeTabele("`" + tabela.TableName.Replace("`", "``") + "`", cmdBrisanje);
                        foreach (DataRow red in tabela.Rows)
                        {
                            if (red.RowState == DataRowState.Unchanged)
                            {
                                red.SetAdded();
                            }
                        }
                        new MySqlCommand("SET foreign_key_checks = 0;", conn).ExecuteNonQuery();
                        UbaciPodatkeTabeleUBazu(tabela, conn);
                        new MySqlCommand("SET foreign_key_checks = 1;", conn).ExecuteNonQuery();
                        uspesnaRazmena &= !tabela.HasErrors;
                    }
                    catch (Exception ex)
                    {
                        uspesnaRazmena = false;
                        ErrorLogger.WriteToLog(ex, NorrevexUtil.Program.ImeRadnogPrograma, tabela.TableName);
                    }
                }
            }

            // The received documents change the partners' balances, as in the receipt of
            // calculations and opening stock.
            if (uspesnaRazmena)
            {
                new KorekcijaSalda(true).ShowDialog();
            }
            _backgroundWorker1.ReportProgress(100);
            return uspesnaRazmena;
        }
    }
}
