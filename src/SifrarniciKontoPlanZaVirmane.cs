/*
 * Lists the chart-of-accounts entries linked in analitike with tabela=2 and lets the user edit
 * their Racun and DoznakaRacun values. The constructor sets the registry names and then calls
 * PodesiSpecificnosti. That method sets the SELECT text, configures the grid columns and assigns
 * the adapter's UPDATE command. Grid settings are applied again each time the background load
 * completes.
 */
using MySql.Data.MySqlClient;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace RMPCSharpMySql
{
    public class SifrarniciKontoPlanZaVirmane : SifrarniciKontoPlan
    {
        private IContainer components = null;

        public SifrarniciKontoPlanZaVirmane()
        {
            // Both registry names get the same value, so this window's settings are saved under
            // one name.
            this.nazivProzoraZaPamcenjePodesavanjaURegistry1 = "SifrarniciKontoPlanZaVirmane";
            this.nazivProzoraZaPamcenjePodesavanjaURegistry2 = this.nazivProzoraZaPamcenjePodesavanjaURegistry1;
            InitializeComponent();
            PodesiSpecificnosti();
        }

        private void PodesiSpecificnosti()
        {
            komandaSelect();
            svojstvaGrida();
            komandeIzmene();
        }

        private void komandaSelect()
        {
            // ORDER BY 1 sorts by the first selected column, Konto.
            this.komandaZaPunjenjeTabeleKontnogPlana = @"SELECT a.Konto AS Konto, k.Opis AS Opis, k.Racun AS Racun, k.DoznakaRacun AS DoznakaRacun FROM analitike a JOIN kontniplan k ON a.Konto = k.Konto WHERE tabela=2
                                                               ORDER BY 1 ASC";
        }

        private void komandeIzmene()
        {
            conn = new MySqlConnection(Program.ConnectionString);

            MySqlCommand izmena = new MySqlCommand(@"UPDATE KontniPlan SET Racun=?Racun, DoznakaRacun=?DoznakaRacun WHERE Konto=?Konto", conn);
            
            // The fourth argument names the DataTable column each parameter reads its value from
            // when the adapter saves a changed row.
            izmena.Parameters.Add(new MySqlParameter("?Racun", MySqlDbType.String, 50, "Racun"));
            izmena.Parameters.Add(new MySqlParameter("?DoznakaRacun", MySqlDbType.String, 200, "DoznakaRacun"));
            // Konto is taken from the original row version, so the WHERE clause matches the row by
            // the key it had when loaded.
            izmena.Parameters.Add(new MySqlParameter("?Konto", MySqlDbType.String, 9, "Konto")).SourceVersion = DataRowVersion.Original;
            izmena.CommandType = CommandType.Text;

            this.AdapterTabeleKontnogPlana.UpdateCommand = izmena;
        }

        private void svojstvaGrida()
        {
            foreach (DataGridViewRow red in dataGridViewKontniPlan.Rows)
            {
                red.ReadOnly = false;
            }

            // Konto and Naziv are locked, which leaves only the two account fields editable.
            dataGridViewKontniPlan.Columns["Konto"].ReadOnly = true;
            dataGridViewKontniPlan.Columns["Naziv"].ReadOnly = true;
            dataGridViewKontniPlan.Columns["Racun"].DataPropertyName = "Racun";
            dataGridViewKontniPlan.Columns["Racun"].Visible = true;
            dataGridViewKontniPlan.Columns["Racun"].ReadOnly = false;
            dataGridViewKontniPlan.Columns["DoznakaRacun"].DataPropertyName = "DoznakaRacun";   
            dataGridViewKontniPlan.Columns["DoznakaRacun"].Visible = true;
            dataGridViewKontniPlan.Columns["DoznakaRacun"].ReadOnly = false;
            dataGridViewKontniPlan.Columns["DoznakaRacun"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

       protected override void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The base handler runs first, and the column settings are then applied again to the
            // freshly loaded rows.
            base.backgroundWorker1_RunWorkerCompleted(sender, e);
            svojstvaGrida();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
