/*
 * A delivery-note form for retail prices, built on Otpremnica, hides the discount controls and
 * columns inherited from the base form and relabels the price columns. It adds computed columns to
 * the item table that split VAT-inclusive prices into net value and VAT. When the item-code cell
 * is edited, it looks up that item in MySQL for the current warehouse and fills the row's name,
 * VAT rate, unit, price and service flag. It opens the shared connection only for that lookup and
 * closes it again in finally.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using MySql.Data.MySqlClient;
using RMPCSharpMySql;
using System.Data;
using RMPCSharpMySql.Maloprodaja;
using System.Drawing.Printing;
using RMPCSharpMySql.Veleprodaja;

namespace RMPCSharpMySql
{
    public class OtpremniceMaloprodaja : Otpremnica
    {
        /// <summary>
        /// InitializeComponent never assigns this field, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public OtpremniceMaloprodaja()
        {

            // The base constructor has already built the grids and toolbar, so the columns below
            // are found by name; a missing name would give null and throw. InitializeComponent
            // here only sets the form's size and title.
            InitializeComponent();
            // Hides two toolbar entries and the rabat menu item, matching the discount columns
            // hidden below.
            toolStripButton8.Visible = false;
            toolStripSeparator2.Visible = false;
            rabatToolStripMenuItem.Visible = false;

            dataGridView2.Columns["ProdajnaCena"].HeaderText = "Maloprodajna cena";
            dataGridView2.Columns["ProdajnaVrednost"].HeaderText = "Maloprodajna vrednost";
            // Each assignment moves that column to the last position and shifts the one placed
            // before it left. With 10 columns, each gets index 9 in turn, so the last three end up
            // in the order CenaSaRabatom, IznosRabata, UkupnoRabata.
            dataGridView2.Columns["CenaSaRabatom"].DisplayIndex = dataGridView2.Columns.Count - 1;
            dataGridView2.Columns["IznosRabata"].DisplayIndex = dataGridView2.Columns.Count - 1;
            dataGridView2.Columns["UkupnoRabata"].DisplayIndex = dataGridView2.Columns.Count - 1;

            dataGridView2.Columns["CenaSaRabatom"].Visible = false;
            dataGridView2.Columns["IznosRabata"].Visible = false;
            dataGridView2.Columns["UkupnoRabata"].Visible = false;
        }

        /// <summary>
        /// Expression columns are evaluated by the DataTable for each row from ProdajnaCena,
        /// CenaSaRabatom, Kolicina and Procenat, so those columns must already exist. Adding a name
        /// twice throws, so this must run once per table.
        /// </summary>
        protected override void DodajIzracunateKolone()
        {

            TabelaStavkiOtpremnica.Columns.Add("IznosRabata", typeof(decimal));
            // Per-unit difference between the two prices. For example, price 120 and discounted
            // price 100 give 20, and with Kolicina 3 the next column gives 60.
            TabelaStavkiOtpremnica.Columns["IznosRabata"].Expression = "ProdajnaCena-CenaSaRabatom";

            TabelaStavkiOtpremnica.Columns.Add("UkupnoRabata", typeof(decimal));
            TabelaStavkiOtpremnica.Columns["UkupnoRabata"].Expression = "(ProdajnaCena-CenaSaRabatom)*Kolicina";

            TabelaStavkiOtpremnica.Columns.Add("Vrednost", typeof(decimal));
            // Prices are VAT-inclusive, so this is the gross value; price 120 and quantity 2 give
            // 240.
            TabelaStavkiOtpremnica.Columns["Vrednost"].Expression = "ProdajnaCena*Kolicina";

            TabelaStavkiOtpremnica.Columns.Add("VrednostPDV", typeof(decimal));
            // Extracts the VAT share of the gross value. At 20% on 240 it gives 240*20/120 = 40.
            TabelaStavkiOtpremnica.Columns["VrednostPDV"].Expression = "Kolicina*ProdajnaCena*(Procenat/(100.0+Procenat))";

            // This divides the VAT out of the VAT-inclusive value. Example: 20% rate, price 120,
            // quantity 2 gives 240*100/120 = 200, what VrednostPDV above leaves.
            TabelaStavkiOtpremnica.Columns.Add("ProdajnaVrednostBezPDV", typeof(decimal));
            // Together with VrednostPDV this adds back up to Vrednost: 200 + 40 = 240.
            TabelaStavkiOtpremnica.Columns["ProdajnaVrednostBezPDV"].Expression =
             "ProdajnaCena*Kolicina*(100.0/(100.0+Procenat))";

        }

        /// <summary>
        /// Only acts on a committed edit of the item-code cell in the current row (Mono's grid
        /// no longer counts the row as changed when it reports the edit); programmatic changes to
        /// other cells in this handler do not re-enter the lookup.
        /// </summary>
        protected override void dataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView2.CurrentRow != null &&
                dataGridView2.Columns["idRoba"] != null &&
                dataGridView2.CurrentRow.Index == e.RowIndex &&
                e.ColumnIndex == dataGridView2.Columns["idRoba"].Index)
            {
                try
                {
                    // With mode 0 the typed code is matched exactly against idRoba. Otherwise it
                    // is matched against StaraSifra with LIKE, so % or _ in the cell act as
                    // wildcards and only the first matching row is used.
                    if (Program.TipSifriranja == 0)
                    {
                        // The rate expression is inserted as SQL text, while the warehouse and
                        // code go in as parameters. coalesce treats a missing item type as 1, so
                        // Usluga is true only for type 4.
                        MySqlCommand podaci = new MySqlCommand(string.Format(@"SELECT NazivRobe,
                                                                         {0} as Procenat,
                                                                         JedinicaMere,
                                                                         MaloProdajnaCena,
                                                                         coalesce(r.idTipRobe, 1) = 4 as Usluga
                                                                  FROM roba r 
                                                                  JOIN pdv p USING(idPDV) 
                                                                  JOIN jedinicamere j USING(idJedinicaMere) 
                                                                  WHERE Magacin=@magacin AND  r.idRoba=@sifra", ProcenatUZavisnostiPDVObveznistva), conn);
                        podaci.Parameters.AddWithValue("@magacin", Program.SifraMagacina);
                        // If the cell value is null, ToString throws and the catch below marks the
                        // cell as an error.
                        podaci.Parameters.AddWithValue("@sifra", dataGridView2.Rows[e.RowIndex].Cells["idRoba"].Value.ToString());

                        // The connection is shared with the form and is opened only when closed;
                        // the finally block closes it again.
                        if (conn.State == ConnectionState.Closed)
                        {
                            conn.Open();
                        }

                        MySqlDataReader rezultat = null;
                        rezultat = podaci.ExecuteReader();
                        // If no row is found, only the error text is set and the row's other cells
                        // keep their earlier values.
                        if (!rezultat.HasRows)
                        {
                            dataGridView2.Rows[e.RowIndex].Cells["idRoba"].ErrorText = "Greska ta sifra ne postoji";
                        }
                        else
                        {
                            // Values are read by position, so they must follow the SELECT order.
                            // GetInt32 requires the rate expression to yield a whole number.
                            rezultat.Read();
                            dataGridView2.Rows[e.RowIndex].Cells["idRoba"].ErrorText = "";
                            dataGridView2.Rows[e.RowIndex].Cells["Naziv"].Value = rezultat.GetString(0);
                            dataGridView2.Rows[e.RowIndex].Cells["ProcenatPDV"].Value = rezultat.GetInt32(1);
                            dataGridView2.Rows[e.RowIndex].Cells["JedinicaMere"].Value = rezultat.GetString(2);
                            dataGridView2.Rows[e.RowIndex].Cells["ProdajnaCena"].Value = rezultat.GetDecimal(3);
                            ((DataRowView)PovezivanjeStavkiOtpremnica.Current)["Usluga"] = rezultat.GetBoolean("Usluga");
                        }

                        rezultat.Close();
                        rezultat.Dispose();
                    }
                    else
                    {
                        MySqlCommand podaci = new MySqlCommand(string.Format(@"SELECT NazivRobe,
                                                                         {0} as Procenat,
                                                                         JedinicaMere,
                                                                         MaloProdajnaCena,
                                                                         idRoba,
                                                                         coalesce(r.idTipRobe, 1) = 4 as Usluga
                                                                  FROM roba r 
                                                                  JOIN pdv p USING(idPDV) 
                                                                  JOIN jedinicamere j USING(idJedinicaMere) 
                                                                  WHERE Magacin=@magacin AND  r.StaraSifra LIKE @sifra", ProcenatUZavisnostiPDVObveznistva), conn);
                        podaci.Parameters.AddWithValue("@magacin", Program.SifraMagacina);
                        podaci.Parameters.AddWithValue("@sifra", dataGridView2.Rows[e.RowIndex].Cells["idRoba"].Value.ToString());

                        if (conn.State == ConnectionState.Closed)
                        {
                            conn.Open();
                        }

                        MySqlDataReader rezultat = null;
                        rezultat = podaci.ExecuteReader();
                        if (!rezultat.HasRows)
                        {
                            dataGridView2.Rows[e.RowIndex].Cells["idRoba"].ErrorText = "Greska ta sifra ne postoji";
                        }
                        else
                        {
                            rezultat.Read();
                            dataGridView2.Rows[e.RowIndex].Cells["idRoba"].ErrorText = "";
                            dataGridView2.Rows[e.RowIndex].Cells["Naziv"].Value = rezultat.GetString(0);
                            dataGridView2.Rows[e.RowIndex].Cells["ProcenatPDV"].Value = rezultat.GetInt32(1);
                            dataGridView2.Rows[e.RowIndex].Cells["JedinicaMere"].Value = rezultat.GetString(2);
                            dataGridView2.Rows[e.RowIndex].Cells["ProdajnaCena"].Value = rezultat.GetDecimal(3);
                            // Setting the discounted price equal to the retail price makes
                            // IznosRabata and UkupnoRabata compute to 0. The exact-code branch
                            // does not set it.
                            dataGridView2.Rows[e.RowIndex].Cells["CenaSaRabatom"].Value = rezultat.GetDecimal(3);
                            ((DataRowView)PovezivanjeStavkiOtpremnica.Current)["idRoba"] = rezultat.GetUInt32(4);
                            ((DataRowView)PovezivanjeStavkiOtpremnica.Current)["Usluga"] = rezultat.GetBoolean("Usluga");
                        }

                        rezultat.Close();
                        rezultat.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, including connection, conversion or a missing cell, gets this
                    // one message and is logged.
                    dataGridView2.Rows[e.RowIndex].Cells["idRoba"].ErrorText = "Greska u sifri robe!";
                    ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                }
                finally
                {
                    if (conn.State != ConnectionState.Closed)
                    {
                        conn.Close();
                    }
                    // Commits the pending edit into TabelaStavkiOtpremnica so its expression
                    // columns recompute; the first grid is then repainted.
                    PovezivanjeStavkiOtpremnica.EndEdit();
                    dataGridView1.Refresh();
                    dataGridView1.Invalidate();
                }


            }
           
            return;
        }

        /// <summary>
        /// Disposes the designer container when present, then lets the base form release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Sets only autoscaling, client and minimum size, name and title; it adds no controls.
        /// </summary>
        private void InitializeComponent()
        {

            this.SuspendLayout();
            // 
            // OtpremniceMaloprodaja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 566);
            this.MinimumSize = new System.Drawing.Size(400, 300);
            this.Name = "OtpremniceMaloprodaja";
            this.Text = "OtpremniceMaloprodaja";
            this.ResumeLayout(false);

        }

        #endregion



    }
}
