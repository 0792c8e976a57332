/*
 * Retail form for returns from customers, built on the wholesale form of the same name, which
 * supplies the grids, the item table, the binding source and the connection. The constructors
 * build the form and then hide the rebate columns of the item grid. The override of
 * DodajIzracunateKolone defines the computed value columns on the assumption that ProdajnaCena
 * already includes VAT. When an item code is typed, the grid handler looks the item up in the
 * current warehouse and fills in its name, VAT percent, unit, retail price and service flag.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Transactions;

namespace RMPCSharpMySql.Maloprodaja
{
    /// <summary>
    /// Klasa u ovom imenskom prostoru je izvedena iz klase iz nadredjenog imenskog prostora koja nosi isti naziv.
    /// To znaci da se svi metodi i osobine iz klase u nadredjenom imenskom prostoru prenose i u ovu klasu,
    /// a mogu biti izmenjeni ukoliko se poziciraju ubitanjem virtual sa nazivom poziva slicne metode (osobine)
    /// u visoj klasi i unosenjem override i istog naziva metode (osobine sa distinktivnim osobinama)u toj klasi.
    /// </summary>
    public class Povracaj_od_kupaca : Veleprodaja.Povracaj_od_kupaca
    {
        /// <summary>
        /// Holds the components created in InitializeComponent; Dispose releases them before the
        /// base form is disposed.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The base constructor runs first, so the inherited grid and its columns already exist
        /// when the columns are hidden.
        /// </summary>
        public Povracaj_od_kupaca()
            : base()
        {
            InitializeComponent();
            PodesavanjeSpecificnostiMaloprodaje();
        }

        /// <summary>
        /// The columns are looked up by name, so dataGridView2 must already contain all three, or
        /// the Visible assignment fails on a null column.
        /// </summary>
        private void PodesavanjeSpecificnostiMaloprodaje()
        {
            dataGridView2.Columns["CenaSaRabatom"].Visible = false;
            dataGridView2.Columns["IznosRabata"].Visible = false;
            dataGridView2.Columns["UkupnoRabata"].Visible = false;
        }

        /// <summary>
        /// Sets the inherited flag and both ids before the rebate columns are hidden.
        /// </summary>
        public Povracaj_od_kupaca(uint IDKalkulacije, uint IDRobe)
            : base()
        {
            InitializeComponent();

            TrebaPronaciOdredjenuKalkulaciju = true;

            this.IDKalkulacije = IDKalkulacije;
            this.IDRobe = IDRobe;

            PodesavanjeSpecificnostiMaloprodaje();
        }

        /// <summary>
        /// Adding a column whose name already exists throws, and each expression needs its source
        /// columns (ProdajnaCena, CenaSaRabatom, Kolicina, Procenat) to exist already.
        /// </summary>
        protected override void DodajIzracunateKolone()
        {
            // Rebate per unit, the difference between the list price and the price after rebate:
            // 120 - 108 = 12.
            TabelaStavkiPovracaja.Columns.Add("IznosRabata", typeof(decimal));
            TabelaStavkiPovracaja.Columns["IznosRabata"].Expression =
                "ProdajnaCena-CenaSaRabatom";

            // Total rebate for the line: with the same prices and Kolicina 2, (120 - 108) * 2 =
            // 24.
            TabelaStavkiPovracaja.Columns.Add("UkupnoRabata", typeof(decimal));
            TabelaStavkiPovracaja.Columns["UkupnoRabata"].Expression =
                "(ProdajnaCena-CenaSaRabatom)*Kolicina";

            TabelaStavkiPovracaja.Columns.Add("Vrednost", typeof(decimal));
            TabelaStavkiPovracaja.Columns["Vrednost"].Expression =
                "ProdajnaCena*Kolicina";

            TabelaStavkiPovracaja.Columns.Add("VrednostPDV", typeof(decimal));
            // The VAT share is taken out of a gross price rather than added to it: Kolicina 2,
            // ProdajnaCena 120 and Procenat 20 give 240 * 20 / 120 = 40.
            TabelaStavkiPovracaja.Columns["VrednostPDV"].Expression =
                "Kolicina*ProdajnaCena*(Procenat/(100.0+Procenat))";

            TabelaStavkiPovracaja.Columns.Add("ProdajnaVrednostBezPDV", typeof(decimal));
            // Net value of the same line: 240 / ((100 + 20) / 100.0) = 200, which together with
            // the VAT of 40 gives back the gross 240.
            TabelaStavkiPovracaja.Columns["ProdajnaVrednostBezPDV"].Expression =
                "ProdajnaCena*Kolicina/((100+Procenat)/100.0)";
        }

        protected override void dataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Runs only for an edit of the idRoba column; values written programmatically into
            // other cells of the row also raise this event and must not start another lookup.
            // (Mono's grid never reports a bound row dirty, so that is not asked.)
            if (dataGridView2.CurrentRow != null && dataGridView2.Columns["idRoba"] != null && e.ColumnIndex == dataGridView2.Columns["idRoba"].Index)
            {
                try
                {
                    // Mode 0 treats the typed value as the real idRoba; any other mode treats it
                    // as an old code matched with LIKE, so wildcard characters in the input act as
                    // patterns.
                    if (Program.TipSifriranja == 0)
                    {
                        // The VAT percent expression and the warehouse code are formatted into the
                        // SQL text, and only the item id is passed as a parameter; Usluga is true
                        // only for item type 4, and a null type counts as 1, so it is not a
                        // service.
                        MySqlCommand sqlCommand = new MySqlCommand(string.Format(@"SELECT NazivRobe,
                                                                     {0} as Procenat,
                                                                     JedinicaMere,
                                                                     MaloProdajnaCena,
                                                                     coalesce(r.idTipRobe, 1) = 4 as Usluga
                                                              FROM roba r 
                                                              JOIN pdv p USING(idPDV) 
                                                              JOIN jedinicamere j USING(idJedinicaMere) 
                                                              WHERE Magacin={1} AND r.idRoba=@idRoba",
                                                         ProcenatUZavisnostiPDVObveznistva,
                                                         Program.SifraMagacina), conn);
                        sqlCommand.Parameters.AddWithValue("@idRoba", dataGridView2.Rows[e.RowIndex].Cells["idRoba"].Value);

                        // The connection is opened only if it is closed, and the finally block
                        // closes it again whether the lookup succeeds or fails.
                        if (conn.State == ConnectionState.Closed) conn.Open();

                        MySqlDataReader citac = sqlCommand.ExecuteReader();

                        // For an unknown code only the error text is set, so the name, price and
                        // unit already in the row are left as they were.
                        if (!citac.HasRows)
                        {
                            dataGridView2.Rows[e.RowIndex].Cells["idRoba"].ErrorText = "Greska ta sifra ne postoji";
                        }
                        else
                        {
                            // Only the first result row is read.
                            citac.Read();
                            dataGridView2.Rows[e.RowIndex].Cells["idRoba"].ErrorText = "";

                            dataGridView2.Rows[e.RowIndex].Cells["Naziv"].Value = citac.GetString(0);
                            dataGridView2.Rows[e.RowIndex].Cells["ProcenatPDV"].Value = citac.GetInt32(1);
                            dataGridView2.Rows[e.RowIndex].Cells["JedinicaMere"].Value = citac.GetString(2);
                            // The Usluga flag is not written through the grid row; it goes into
                            // the binding source's current DataRowView.
                            dataGridView2.Rows[e.RowIndex].Cells["ProdajnaCena"].Value = citac.GetDecimal(3);
                            ((DataRowView)PovezivanjeStavkiPovracaja.Current)["Usluga"] = citac.GetBoolean("Usluga");
                        }

                        citac.Close();
                        citac.Dispose();
                    }
                    else /* Program.TipSifriranja != 0 */
                    {
                        MySqlCommand sqlCommand = new MySqlCommand(string.Format(@"SELECT NazivRobe,
                                                                         {0} as Procenat,
                                                                         JedinicaMere,
                                                                         MaloProdajnaCena,
                                                                         idRoba,
                                                                         coalesce(r.idTipRobe, 1) = 4 as Usluga
                                                          FROM roba r 
                                                          JOIN pdv p USING(idPDV) 
                                                          JOIN jedinicamere j USING(idJedinicaMere) 
                                                          WHERE Magacin={1} AND r.StaraSifra LIKE @StaraSifra",
                                                 ProcenatUZavisnostiPDVObveznistva,
                                                 Program.SifraMagacina), conn);
                        // Because of the guard above, e.ColumnIndex is the idRoba column, so the
                        // old code typed there is used for the match and is later overwritten with
                        // the real idRoba from the query.
                        sqlCommand.Parameters.AddWithValue("@StaraSifra", dataGridView2.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);

                        if (conn.State == ConnectionState.Closed) conn.Open();

                        MySqlDataReader citac = sqlCommand.ExecuteReader();

                        if (!citac.HasRows)
                        {
                            dataGridView2.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "Greska ta sifra ne postoji";
                        }
                        else
                        {
                            citac.Read();
                            dataGridView2.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "";

                            dataGridView2.Rows[e.RowIndex].Cells["Naziv"].Value = citac.GetString(0);
                            dataGridView2.Rows[e.RowIndex].Cells["ProcenatPDV"].Value = citac.GetInt32(1);
                            dataGridView2.Rows[e.RowIndex].Cells["JedinicaMere"].Value = citac.GetString(2);
                            dataGridView2.Rows[e.RowIndex].Cells["ProdajnaCena"].Value = citac.GetDecimal(3);
                            ((DataRowView)PovezivanjeStavkiPovracaja.Current)["idRoba"] = citac.GetUInt32(4);
                            ((DataRowView)PovezivanjeStavkiPovracaja.Current)["Usluga"] = citac.GetBoolean("Usluga");
                        }

                        citac.Close();
                        citac.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and not rethrown, so a failed lookup leaves the row partly
                    // filled and shows no message.
                    ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                }
                finally
                {
                    if (conn.State != ConnectionState.Closed)
                        conn.Close();

                    // Commits the pending edit to the bound table so the computed columns are
                    // recalculated, then repaints dataGridView1.
                    PovezivanjeStavkiPovracaja.EndEdit();
                    dataGridView1.Refresh();
                    dataGridView1.Invalidate();
                }
            }
        }

        /// <summary>
        /// Disposes the designer components only when called with disposing true, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the component container, sets font-based scaling and sets the window title.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "PovracajOdKupacaMaloprodaja";
        }
    }
}
