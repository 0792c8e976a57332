/*
 * Specialises the RasturKaloLom form. It relabels three price columns, derives ProdajnaCena from
 * an edited value column, and fills item details from the roba table when a code is typed. It also
 * keeps the header's Iznos and the status-bar total equal to the sum of ProdajnaVrednost over
 * TabelaStavkiRKL. Typed codes go through CellValueChanged for the lookup, then CellEndEdit for
 * price, commit, row recalculation and totals. The handlers share the inherited dataGridView2, the
 * binding sources PovezivanjeStavkiRKL and PovezivanjeRKL, the table and the MySQL connection
 * conn. They write to the binding source's current row, taking it to be the edited row.
 */
using RMPCSharpMySql.Veleprodaja;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MySql.Data;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql
{
    public class RasturKaloLomMaloprodaja : RasturKaloLom
    {
        /// <summary>
        /// Designer container; it stays null here because InitializeComponent adds no components,
        /// so Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Header texts are set after InitializeComponent. The three columns must already exist on
        /// dataGridView2, because the name indexer returns null for a missing column and setting
        /// HeaderText would then throw.
        /// </summary>
        public RasturKaloLomMaloprodaja()
        {
            this.InitializeComponent();
            PodesavanjeSpecificnostiMaloprodaje();
        }

        /// <summary>
        /// Only relabels headers; the bound data and column names stay the same, so the handlers
        /// below still look the columns up by their original names.
        /// </summary>
        private void PodesavanjeSpecificnostiMaloprodaje()
        {
            dataGridView2.Columns["ProdajnaVrednost"].HeaderText = "Maloprodajna vrednost";
            dataGridView2.Columns["IznosPDV"].HeaderText = "PDV";
            dataGridView2.Columns["ProdajnaCena"].HeaderText = "Maloprodajna cena";
        }

        /// <summary>
        /// Stores the document and item identifiers and sets TrebaPronaciOdredjenuKalkulaciju
        /// before the headers are relabelled, so the inherited code that reads these fields
        /// receives them.
        /// </summary>
        public RasturKaloLomMaloprodaja(uint IDKalkulacije, uint IDRobe)
        {
            this.InitializeComponent();
            this.TrebaPronaciOdredjenuKalkulaciju = true;
            this.IDKalkulacije = IDKalkulacije;
            this.IDRobe = IDRobe;
            PodesavanjeSpecificnostiMaloprodaje();
        }

        /// <summary>
        /// Deliberately left empty, so base-class calls to this method add no computed columns on
        /// this form.
        /// </summary>
        protected override void DodajIzracunateKolone()
        {
        }

        protected override void dataGridView2_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The first block runs only when the edited cell is in ProdajnaVrednostBezPDV. The
            // column must exist and be both the current cell's column and the event's column.
            if (dataGridView2.CurrentCell != null && dataGridView2.Columns["ProdajnaVrednostBezPDV"] != null &&
                dataGridView2.CurrentCell.OwningColumn.Name == "ProdajnaVrednostBezPDV" && e.ColumnIndex == dataGridView2.Columns["ProdajnaVrednostBezPDV"].Index)
            {
                try
                {
                    // The Kolicina check prevents division by zero. Cell values must be decimal
                    // for the casts to succeed; any other type throws into the catch, which logs
                    // it and leaves ProdajnaCena unchanged.
                    if (dataGridView2.Rows[e.RowIndex].Cells["ProdajnaVrednostBezPDV"].Value != null && dataGridView2.Rows[e.RowIndex].Cells["Kolicina"].Value != null && ((decimal)dataGridView2.Rows[e.RowIndex].Cells["Kolicina"].Value) != 0.000m)
                    {
                        ((DataRowView)PovezivanjeStavkiRKL.Current)["ProdajnaCena"] = Math.Round(((decimal)dataGridView2.Rows[e.RowIndex].Cells["ProdajnaVrednostBezPDV"].Value * (1.0m + ((int)((DataRowView)PovezivanjeStavkiRKL.Current)["Procenat"]) / 100.0m) / (decimal)dataGridView2.Rows[e.RowIndex].Cells["Kolicina"].Value), 2);
                    }
                }
                catch (Exception ex)
                {
                    // Failures are only logged, so editing continues with the previous price.
                    ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                }
                finally
                {
                    // Runs whether or not the price step threw, and re-binds the column to its own
                    // data field.
                    dataGridView2.Columns["ProdajnaVrednostBezPDV"].DataPropertyName = "ProdajnaVrednostBezPDV";
                }
            }
            // Same guard for ProdajnaVrednost. The unit price here is value divided by quantity,
            // e.g. 1200 / 4 = 300.00, with no tax factor.
            if (this.dataGridView2.CurrentCell != null && this.dataGridView2.Columns["ProdajnaVrednost"] != null && this.dataGridView2.CurrentCell.OwningColumn.Name == "ProdajnaVrednost" && e.ColumnIndex == this.dataGridView2.Columns["ProdajnaVrednost"].Index)
            {
                try
                {
                    if (this.dataGridView2.Rows[e.RowIndex].Cells["ProdajnaVrednost"].Value != null && this.dataGridView2.Rows[e.RowIndex].Cells["Kolicina"].Value != null && ((decimal)this.dataGridView2.Rows[e.RowIndex].Cells["Kolicina"].Value) != 0.000m)
                    {
                        ((DataRowView)this.PovezivanjeStavkiRKL.Current)["ProdajnaCena"] = Math.Round(((decimal)this.dataGridView2.Rows[e.RowIndex].Cells["ProdajnaVrednost"].Value / ((decimal)this.dataGridView2.Rows[e.RowIndex].Cells["Kolicina"].Value)), 2);
                    }
                }
                catch (Exception ex)
                {
                    ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                }
                finally
                {
                    this.dataGridView2.Columns["ProdajnaVrednost"].DataPropertyName = "ProdajnaVrednost";
                }
            }
            // Commits the cell to the row, then ends the binding-source edit so that
            // TabelaStavkiRKL holds the new value before any sum is computed.
            this.dataGridView2.CommitEdit(DataGridViewDataErrorContexts.Commit);
            this.PovezivanjeStavkiRKL.EndEdit();
            IzracunajSume();

            // Per-row recalculation needs a non-DBNull ProcenatPDV. It is then limited to edits in
            // the six listed columns, and the edited column's name is passed so the helper knows
            // which value changed.
            if (this.dataGridView2.CurrentCell != null && !(this.dataGridView2.CurrentRow.Cells["ProcenatPDV"].Value is DBNull))
            {
                if ((this.dataGridView2.Columns["ProdajnaVrednostBezPDV"] != null && this.dataGridView2.CurrentCell.OwningColumn.Name == "ProdajnaVrednostBezPDV") ||
                    (this.dataGridView2.Columns["ProdajnaVrednost"] != null && this.dataGridView2.CurrentCell.OwningColumn.Name == "ProdajnaVrednost") ||
                    (this.dataGridView2.Columns["IznosPDV"] != null && this.dataGridView2.CurrentCell.OwningColumn.Name == "IznosPDV") ||
                    (this.dataGridView2.Columns["ProdajnaCena"] != null && this.dataGridView2.CurrentCell.OwningColumn.Name == "ProdajnaCena") ||
                    (this.dataGridView2.Columns["Kolicina"] != null && this.dataGridView2.CurrentCell.OwningColumn.Name == "Kolicina") ||
                    (this.dataGridView2.Columns["idRoba"] != null && this.dataGridView2.CurrentCell.OwningColumn.Name == "idRoba"))
                    NorrevexUtil.Program.RacunajProdajneIznoseMP(this.dataGridView2, e.RowIndex, this.dataGridView2.CurrentCell.OwningColumn.Name);
            }

            // The document's amount is taken once RacunajProdajneIznoseMP has set the row values.
            Decimal Suma = 0.00m;
            // Compute returns DBNull when the table has no rows; Convert.ToDecimal then throws,
            // and the catch turns that into 0.00.
            try { Suma = Convert.ToDecimal(TabelaStavkiRKL.Compute("SUM(ProdajnaVrednost)", "")); }
            catch { Suma = 0.00m; }
            ((DataRowView)this.PovezivanjeRKL.Current)["Iznos"] = Suma;
            // Ends the header edit so Iznos is written to the document row, then refreshes the
            // status-bar total.
            this.PovezivanjeRKL.EndEdit();
            IzracunajSume();
        }

        protected override void dataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            #region Sifra robe
            // Reacts only to changes in the idRoba column of the current cell. The cell's value is
            // the code the user typed.
            if (this.dataGridView2.CurrentCell != null && this.dataGridView2.Columns["idRoba"] != null &&
                this.dataGridView2.CurrentCell.OwningColumn.Name == "idRoba" && e.ColumnIndex == this.dataGridView2.Columns["idRoba"].Index)
            {
                try
                {
                    // With TipSifriranja 0, the code is matched exactly against idRoba. Otherwise
                    // it is matched against StaraSifra with LIKE. The typed text is passed
                    // unchanged, so any wildcard characters in it take part in the match.
                    if (Program.TipSifriranja==0)
                    {
                        // The Procenat expression is inserted into the SQL text with
                        // string.Format; the store and the code go in as parameters.
                        MySqlCommand Komanda = new MySqlCommand(string.Format(@"SELECT NazivRobe,
                                                                         {0} as Procenat,
                                                                         JedinicaMere,
                                                                         MaloProdajnaCena
                                                          FROM roba r 
                                                          JOIN pdv p USING(idPDV) 
                                                          JOIN jedinicamere j USING(idJedinicaMere) 
                                                          WHERE Magacin=@Magacin AND  r.idRoba=@Sifra", ProcenatUZavisnostiPDVObveznistva),conn);
                        Komanda.Parameters.AddWithValue("@Magacin", Program.SifraMagacina);
                        // An empty cell makes ToString throw, which the catch below reports to the
                        // user.
                        Komanda.Parameters.AddWithValue("@Sifra", dataGridView2.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
                        // Opens the shared connection only if it is closed; the finally block
                        // closes it again on every path.
                        if (conn.State == System.Data.ConnectionState.Closed)
                            conn.Open();
                        MySqlDataReader Citac = Komanda.ExecuteReader();
                        // An unknown code marks the cell with error text and leaves the other
                        // cells as they were.
                        if (!Citac.HasRows)
                        {
                            dataGridView2.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "Greska ta sifra ne postoji";
                        }
                        else
                        {
                            // Only the first matching row is read; any further matches are
                            // ignored.
                            Citac.Read();
                            dataGridView2.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "";
                            this.dataGridView2.Rows[e.RowIndex].Cells["Naziv"].Value = Citac.GetString(0);
                            // The Procenat column from the query fills ProcenatPDV, which
                            // CellEndEdit later requires to be non-DBNull before recalculating the
                            // row.
                            dataGridView2.Rows[e.RowIndex].Cells["ProcenatPDV"].Value = Citac.GetInt32(1);
                            dataGridView2.Rows[e.RowIndex].Cells["JedinicaMere"].Value = Citac.GetString(2);
                            dataGridView2.Rows[e.RowIndex].Cells["ProdajnaCena"].Value = Citac.GetDecimal(3);
                        }
                        Citac.Close();
                        Citac.Dispose();
                        if (conn.State == System.Data.ConnectionState.Open)
                            conn.Close();
                        // Commits the filled cells to the bound row.
                        PovezivanjeStavkiRKL.EndEdit();
                        dataGridView1.Invalidate();
                    }
                    else
                    {
                        // Same lookup by StaraSifra, but idRoba is also selected so the item's
                        // real key can be stored.
                        MySqlCommand Komanda = new MySqlCommand(string.Format(@"SELECT NazivRobe,
                                                                         {0} as Procenat,
                                                                         JedinicaMere,
                                                                         MaloProdajnaCena,
                                                                         idRoba
                                                          FROM roba r 
                                                          JOIN pdv p USING(idPDV) 
                                                          JOIN jedinicamere j USING(idJedinicaMere) 
                                                          WHERE Magacin=@Magacin AND  r.StaraSifra LIKE @Sifra", ProcenatUZavisnostiPDVObveznistva), conn);
                        Komanda.Parameters.AddWithValue("@Magacin", Program.SifraMagacina);
                        Komanda.Parameters.AddWithValue("@Sifra", dataGridView2.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
                        if (conn.State == System.Data.ConnectionState.Closed)
                            conn.Open();
                        MySqlDataReader Citac = Komanda.ExecuteReader();
                        if (!Citac.HasRows)
                        {
                            dataGridView2.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "Greska ta sifra ne postoji";
                        }
                        else
                        {
                            Citac.Read();
                            dataGridView2.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "";
                            this.dataGridView2.Rows[e.RowIndex].Cells["Naziv"].Value = Citac.GetString(0);
                            dataGridView2.Rows[e.RowIndex].Cells["ProcenatPDV"].Value = Citac.GetInt32(1);
                            dataGridView2.Rows[e.RowIndex].Cells["JedinicaMere"].Value = Citac.GetString(2);
                            dataGridView2.Rows[e.RowIndex].Cells["ProdajnaCena"].Value = Citac.GetDecimal(3);
                            ((DataRowView)this.PovezivanjeStavkiRKL.Current)["idRoba"] = Citac.GetUInt32(4);
                        }
                        Citac.Close();
                        Citac.Dispose();
                        if (conn.State == System.Data.ConnectionState.Open)
                            conn.Close();
                        PovezivanjeStavkiRKL.EndEdit();
                        dataGridView1.Refresh();
                        dataGridView1.Invalidate();
                    }
                }
                catch (Exception ErrorMsg)
                {
                    // Any lookup or database error is shown to the user and logged; the row keeps
                    // whatever values were already set.
                    MessageBox.Show("Doslo je do greske.", "Greska", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ErrorLogger.WriteToLog(ErrorMsg, Program.ImeRadnogPrograma);
                }
                finally
                {
                    // Closes the connection in every case, including after an exception between
                    // open and close.
                    if (conn.State != System.Data.ConnectionState.Closed)
                        conn.Close();
                }
            }
            #endregion
        }

        /// <summary>
        /// Totals ProdajnaVrednost over all item rows, with an empty table counting as 0.00. The
        /// total is formatted with grouping and two decimals, e.g. 1234567.5 becomes 1,234,567.50
        /// and 0 becomes 0.00, with separators taken from the current culture.
        /// </summary>
        protected override void IzracunajSume()
        {
            Decimal Suma = 0.00m;
            try { Suma = Convert.ToDecimal(TabelaStavkiRKL.Compute("SUM(ProdajnaVrednost)", "")); }
            catch { Suma = 0.00m; }
            this.SumaUStatusBar = String.Format("Ukupna vrednost: {0:###,###,##0.00}", Suma);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only during explicit disposal, then lets the base
            // form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RasturKaloLomMaloprodaja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(811, 480);
            this.Name = "RasturKaloLomMaloprodaja";
            this.Text = "RasturKaloLomMaloprodaja";
            this.ResumeLayout(false);

        }

        #endregion
    }

}
