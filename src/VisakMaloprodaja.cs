/*
 * Adapts the inherited surplus form for retail: it relabels the price columns and looks up an item
 * when a code is typed into the grid. The lookup searches the roba table for the current warehouse
 * and fills in the name, retail price, VAT percent and unit. When a value cell is edited, the code
 * works the unit price back from that value and quantity. It then lets RacunajProdajneIznoseMP
 * recompute the row and writes the sum of ProdajnaVrednostBezPDV into the header's Iznos. The grid
 * dataGridView2, the connection conn and the binding sources PovezivanjeStavkiViska and
 * PovezivanjeViska are inherited and shared by every handler here.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data;
using System.Text;

namespace RMPCSharpMySql
{
    public class VisakMaloprodaja : RMPCSharpMySql.Veleprodaja.Visak
    {
        /// <summary>
        /// Designer container, disposed in Dispose; InitializeComponent here never assigns it, so
        /// it stays null unless components are added.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The base constructor runs before this body, so the inherited grid columns that the
        /// relabelling step looks up by name already exist by then.
        /// </summary>
        public VisakMaloprodaja()
        {
            InitializeComponent();
            PodesavanjeSpecificnostiMaloprodaje();
        }

        /// <summary>
        /// Looking up a column by a name the grid lacks returns null, so each line throws unless
        /// ProdajnaCena, ProdajnaVrednost and ProdajnaVrednostBezPDV all exist.
        /// </summary>
        private void PodesavanjeSpecificnostiMaloprodaje()
        {
            dataGridView2.Columns["ProdajnaCena"].HeaderText = "Maloprodajna cena";
            dataGridView2.Columns["ProdajnaVrednost"].HeaderText = "Maloprodajna vrednost";
            dataGridView2.Columns["ProdajnaVrednostBezPDV"].HeaderText = "Maloprodajna vrednost bez PDV-a";
        }

        /// <summary>
        /// Unlike the default constructor, this one sets the inherited flag
        /// TrebaPronaciOdredjenuKalkulaciju and stores the given calculation and item ids on the
        /// base members before relabelling.
        /// </summary>
        public VisakMaloprodaja(uint IDKalkulacije, uint IDRobe)
        {
            InitializeComponent();
            TrebaPronaciOdredjenuKalkulaciju = true;
            this.IDKalkulacije = IDKalkulacije;
            this.IDRobe = IDRobe;
            PodesavanjeSpecificnostiMaloprodaje();
        }

        /// <summary>
        /// An empty override, so none of the base class's computed columns are added to the retail
        /// grid.
        /// </summary>
        protected override void DodajIzracunateKolone()
        {
        }
        /// <summary>
        /// Acts only when the current cell and the event's column are both idRoba; edits to any
        /// other column pass through untouched.
        /// </summary>
        protected override void dataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView2.CurrentCell != null && dataGridView2.Columns["idRoba"] != null)
                if (dataGridView2.CurrentCell.OwningColumn.Name == "idRoba" && e.ColumnIndex == dataGridView2.Columns["idRoba"].Index)
                {
                    try
                    {
                        MySqlDataReader citac;
                        // TipSifriranja 0 matches the typed code exactly against idRoba; any other
                        // value matches it with LIKE against StaraSifra.
                        if (Program.TipSifriranja == 0)
                        {//sifra je int


                            // Reader ordinals are 0 name, 1 VAT percent from the
                            // ProcenatUZavisnostiPDVObveznistva expression, 2 stock from
                            // KolicinaNaZalihama, 3 retail price, 4 unit, and 5 a flag. The flag
                            // is true when idTipRobe, with null counted as 1, equals 4, and it
                            // marks a service.
                            MySqlCommand komanda = new MySqlCommand(string.Format(@"SELECT NazivRobe,
                                                                     {0} as Procenat,
                                                                     " + Program.KolicinaNaZalihama + @"
                                                                     AS KolicinaNaZalihi,
                                                                     MaloProdajnaCena,
                                                                     JedinicaMere,
                                                                     coalesce(r.idTipRobe, 1) = 4
                                                              FROM roba r
                                                              JOIN pdv p USING(idPDV)
                                                              JOIN JedinicaMere j USING(idJedinicaMere)
                                                              WHERE Magacin=" + Program.SifraMagacina.ToString() + " AND  r.idRoba=@sifra AND r.Magacin=" + Program.SifraMagacina.ToString(), ProcenatUZavisnostiPDVObveznistva), conn);
                            komanda.Parameters.AddWithValue("@sifra", dataGridView2.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
                            // Opens the connection only when it is not already open; the finally
                            // block closes it again.
                            if (conn.State != ConnectionState.Open)
                            {
                                conn.Open();
                            }
                            citac = komanda.ExecuteReader();

                            // With no match the cell gets an error text and the name is cleared,
                            // while price, VAT and unit keep their old values.
                            if (!citac.HasRows)
                            {
                                dataGridView2.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "Greska, ta sifra ne postoji";
                                dataGridView2.Rows[e.RowIndex].Cells["Naziv"].Value = "";
                            }
                            else
                            {
                                citac.Read();
                                // A service is refused with an error text alone, and no other cell
                                // of the row is filled.
                                if (citac.GetBoolean(5))
                                {
                                    dataGridView2.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "Nemozete uneti uslugu u obrazac!";
                                }
                                else
                                {
                                    dataGridView2.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "";
                                    dataGridView2.Rows[e.RowIndex].Cells["Naziv"].Value = citac.GetString(0);
                                    // With zero stock the price cell becomes editable so a price
                                    // can be entered by hand; nothing in this handler makes it
                                    // read-only again.
                                    if (citac.GetDecimal(2) == 0.00M)
                                    {
                                        dataGridView2.Rows[e.RowIndex].Cells["ProdajnaCena"].ReadOnly = false;
                                    }
                                    dataGridView2.Rows[e.RowIndex].Cells["ProdajnaCena"].Value = citac.GetDecimal(3);
                                    dataGridView2.Rows[e.RowIndex].Cells["ProcenatPDV"].Value = citac.GetInt32(1);
                                    dataGridView2.Rows[e.RowIndex].Cells["JedinicaMere"].Value = citac.GetString(4);
                                }
                            }
                            // The reader is closed before the finally block closes the connection.
                            if (citac != null) { citac.Close(); citac.Dispose(); }

                        }
                        else
                        {//sifra je string
                            // Same query as the integer branch plus idRoba as ordinal 6, because
                            // here the typed value is the old code, not the key.
                            MySqlCommand komanda = new MySqlCommand(string.Format(@"SELECT NazivRobe,
                                                                     {0} as Procenat,
                                                                     " + Program.KolicinaNaZalihama + @"
                                                                     AS KolicinaNaZalihi,
                                                                     MaloProdajnaCena,
                                                                     JedinicaMere,
                                                                     coalesce(r.idTipRobe, 1) = 4,
                                                                     idRoba
                                                              FROM roba r
                                                              JOIN pdv p USING(idPDV)
                                                              JOIN JedinicaMere j USING(idJedinicaMere)
                                                              WHERE Magacin=" + Program.SifraMagacina.ToString() + " AND  r.StaraSifra LIKE @sifra AND r.Magacin=" + Program.SifraMagacina.ToString(), ProcenatUZavisnostiPDVObveznistva), conn);
                            // The typed text is the LIKE pattern, so % or _ in it act as
                            // wildcards; when several rows match, only the first one read is used.
                            komanda.Parameters.AddWithValue("@sifra", dataGridView2.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
                            if (conn.State != ConnectionState.Open)
                            {
                                conn.Open();
                            }
                            citac = komanda.ExecuteReader();

                            if (!citac.HasRows)
                            {
                                dataGridView2.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "Greska, ta sifra ne postoji";
                                dataGridView2.Rows[e.RowIndex].Cells["Naziv"].Value = "";
                            }
                            else
                            {
                                citac.Read();
                                if (citac.GetBoolean(5))
                                {
                                    dataGridView2.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "Nemozete uneti uslugu u obrazac!";
                                }
                                else
                                {
                                    dataGridView2.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "";
                                    dataGridView2.Rows[e.RowIndex].Cells["Naziv"].Value = citac.GetString(0);
                                    if (citac.GetDecimal(2) == 0.00M)
                                    {
                                        dataGridView2.Rows[e.RowIndex].Cells["ProdajnaCena"].ReadOnly = false;
                                    }
                                    dataGridView2.Rows[e.RowIndex].Cells["ProdajnaCena"].Value = citac.GetDecimal(3);
                                    dataGridView2.Rows[e.RowIndex].Cells["ProcenatPDV"].Value = citac.GetInt32(1);
                                    // After the unit is set, the idRoba found through StaraSifra
                                    // replaces the typed code in the bound row, so the row keeps
                                    // the numeric key.
                                    dataGridView2.Rows[e.RowIndex].Cells["JedinicaMere"].Value = citac.GetString(4);
                                    ((DataRowView)PovezivanjeStavkiViska.Current)["idRoba"] = citac.GetUInt32(6);
                                }
                            }

                            if (citac != null) { citac.Close(); citac.Dispose(); }
                        }
                        // Returning inside try still runs finally, so the edit is always ended,
                        // the connection closed and the form repainted.
                        return;
                    }
                    catch (Exception ex) { ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma); }
                    finally
                    {
                        // Errors above are logged and swallowed, and this block runs on both
                        // paths.
                        PovezivanjeStavkiViska.EndEdit();
                        if (conn.State == ConnectionState.Open) { conn.Close(); }
                        this.Refresh();
                    }


                }
        }



        /// <summary>
        /// Editing a value column sets the unit price from that value, then the row amounts and the
        /// header total are recalculated.
        /// </summary>
        protected override void dataGridView2_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView2.CurrentCell != null && dataGridView2.Columns["ProdajnaVrednostBezPDV"] != null)
                if (dataGridView2.CurrentCell.OwningColumn.Name == "ProdajnaVrednostBezPDV" && e.ColumnIndex == dataGridView2.Columns["ProdajnaVrednostBezPDV"].Index)
                {
                    try
                    {
                        // A zero quantity is skipped to avoid division by zero. Net value is
                        // grossed up by the VAT percent and divided by quantity, e.g. 1000 at 20%
                        // over quantity 4 gives 1000 × 1.20 / 4 = 300.00.
                        if (dataGridView2.Rows[e.RowIndex].Cells["ProdajnaVrednostBezPDV"].Value != null && dataGridView2.Rows[e.RowIndex].Cells["Kolicina"].Value != null && (decimal)dataGridView2.Rows[e.RowIndex].Cells["Kolicina"].Value != 0.000M)
                        {
                            ((DataRowView)PovezivanjeStavkiViska.Current)["ProdajnaCena"] = Math.Round((decimal)dataGridView2.Rows[e.RowIndex].Cells["ProdajnaVrednostBezPDV"].Value * (1.0M + (int)((DataRowView)PovezivanjeStavkiViska.Current)["Procenat"] / 100.0M) / (decimal)dataGridView2.Rows[e.RowIndex].Cells["Kolicina"].Value, 2);
                        }
                    }
                    catch (Exception ex) { ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma); }
                    finally
                    {
                        // Resets the column's binding to its own field whether or not the price
                        // was set.
                        dataGridView2.Columns["ProdajnaVrednostBezPDV"].DataPropertyName = "ProdajnaVrednostBezPDV";
                    }
                }

            if (dataGridView2.CurrentCell != null && dataGridView2.Columns["ProdajnaVrednost"] != null)
                if (dataGridView2.CurrentCell.OwningColumn.Name == "ProdajnaVrednost" && e.ColumnIndex == dataGridView2.Columns["ProdajnaVrednost"].Index)
                {
                    try
                    {
                        // Gross value divided by quantity, rounded to 2 places, e.g. 900 over
                        // quantity 4 gives 225.00.
                        if (dataGridView2.Rows[e.RowIndex].Cells["ProdajnaVrednost"].Value != null && dataGridView2.Rows[e.RowIndex].Cells["Kolicina"].Value != null && (decimal)dataGridView2.Rows[e.RowIndex].Cells["Kolicina"].Value != 0.000M)
                        {
                            ((DataRowView)PovezivanjeStavkiViska.Current)["ProdajnaCena"] = Math.Round((decimal)dataGridView2.Rows[e.RowIndex].Cells["ProdajnaVrednost"].Value / (decimal)dataGridView2.Rows[e.RowIndex].Cells["Kolicina"].Value, 2);
                        }
                    }
                    catch (Exception ex) { ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma); }
                    finally
                    {
                        dataGridView2.Columns["ProdajnaVrednost"].DataPropertyName = "ProdajnaVrednost";
                    }
                }

            // Commits the grid cell and ends the binding edit so the DataTable holds the new
            // values before IzracunajSume reads them.
            dataGridView2.CommitEdit(DataGridViewDataErrorContexts.Commit);


            PovezivanjeStavkiViska.EndEdit();
            IzracunajSume();

            // For any of these six columns, RacunajProdajneIznoseMP recomputes the row's amounts,
            // given which column changed.
            if (dataGridView2.CurrentCell != null)
                if (dataGridView2.Columns["ProdajnaVrednostBezPDV"] != null && dataGridView2.CurrentCell.OwningColumn.Name == "ProdajnaVrednostBezPDV"
                    || dataGridView2.Columns["ProdajnaVrednost"] != null && dataGridView2.CurrentCell.OwningColumn.Name == "ProdajnaVrednost"
                    || (dataGridView2.Columns["IznosPDV"] != null && dataGridView2.CurrentCell.OwningColumn.Name == "IznosPDV")
                    || (dataGridView2.Columns["ProdajnaCena"] != null && dataGridView2.CurrentCell.OwningColumn.Name == "ProdajnaCena")
                    || (dataGridView2.Columns["Kolicina"] != null && dataGridView2.CurrentCell.OwningColumn.Name == "Kolicina")
                    || (dataGridView2.Columns["idRoba"] != null && dataGridView2.CurrentCell.OwningColumn.Name == "idRoba"))
                {
                    NorrevexUtil.Program.RacunajProdajneIznoseMP(dataGridView2, e.RowIndex, dataGridView2.CurrentCell.OwningColumn.Name);
                }

            // The document's amount is taken once RacunajProdajneIznoseMP has set the row values.
            decimal IznosVaz = 0.00M;
            // With no rows or only null values, Compute returns DBNull, which Convert.ToDecimal
            // cannot convert; the catch then uses 0.
            try
            {
                IznosVaz = Convert.ToDecimal(TabelaStavkiViska.Compute("SUM(ProdajnaVrednostBezPDV)", ""));
            }
            catch
            {
                IznosVaz = 0.00M;
            }
            ((DataRowView)PovezivanjeViska.Current)["Iznos"] = IznosVaz;
            // Ends the header edit and totals again so the sums take in the new Iznos.
            PovezivanjeViska.EndEdit();
            IzracunajSume();
        }

        /// <summary>
        /// Frees the designer container, then lets the base class dispose the inherited controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer code that sets only the form's size, scaling, name and caption.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // VisakMaloprodaja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(811, 480);
            this.Name = "VisakMaloprodaja";
            this.Text = "VisakMaloprodaja";
            this.ResumeLayout(false);

        }
    }
}
