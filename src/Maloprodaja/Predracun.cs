/*
 * Runs a form, derived from Veleprodaja.Predracun, that edits item rows with MaloProdajnaCena
 * prices and tax, and prints them as a document titled PREDRAČUN. When an item code is edited in
 * the current grid row, the item is looked up in MySQL by idRoba or by StaraSifra. Its name, tax
 * rate, unit, price and service flag go into the row, the edit is committed to
 * TabelaStavkiPredracuna and IzracunajSume rebuilds the total texts. Row values are computed with
 * the tax rate treated as already contained in the price. Printing works only when neither bound
 * table has unsaved changes. It then picks a Crystal Reports layout, copies grid rows into
 * dataSetCRStampe, sets header, partner and company parameters and shows a modal viewer.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using System.Collections.Generic;
using RMPCSharpMySql.NorrevexUtil.Stampe;
using RMPCSharpMySql.NorrevexUtil;
using System.Data.Common;
using System.IO;
using RMPCSharpMySql.Stampe;

namespace RMPCSharpMySql.Maloprodaja {
    /// <summary>
    /// Specializes the base form by overriding its column setup, cell-edit lookup, print, row-value
    /// and total hooks. The base class owns the grids, bindings, tables, connection and total
    /// strings used here.
    /// </summary>
    public class Predracun : RMPCSharpMySql.Veleprodaja.Predracun {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Columns are addressed by name, so the base form must already have created ProdajnaCena,
        /// ProdajnaVrednost, CenaSaRabatom, UkupnoRabata and IznosRabata. A missing one gives a
        /// null column and an exception here. The three discount columns are hidden, and the
        /// discounted-total display is switched off through Suma_sa_rabatom_vidljivost.
        /// </summary>
        public Predracun() {
            InitializeComponent();
            dataGridViewStavke.Columns["ProdajnaCena"].HeaderText = "Maloprodajna cena";
            dataGridViewStavke.Columns["ProdajnaVrednost"].HeaderText = "Maloprodajna vrednost";

            dataGridViewStavke.Columns["CenaSaRabatom"].Visible = false;
            dataGridViewStavke.Columns["UkupnoRabata"].Visible = false;
            dataGridViewStavke.Columns["IznosRabata"].Visible = false;
            this.Suma_sa_rabatom_vidljivost = false;
        }

        /// <summary>
        /// Adds two expression columns that ADO.NET recomputes whenever their source values change,
        /// so they never need to be written. For example, ProdajnaCena 100, CenaSaRabatom 90 and
        /// Kolicina 3 give IznosRabata 10 and UkupnoRabata 30.
        /// </summary>
        protected override void DodajIzracunateKolone() {
            TabelaStavkiPredracuna.
                                       Columns.Add("IznosRabata", typeof(decimal), "ProdajnaCena-CenaSaRabatom");
            TabelaStavkiPredracuna.
                                       Columns.Add("UkupnoRabata", typeof(decimal),
                                                   "(ProdajnaCena-CenaSaRabatom)*Kolicina");
        }


        /// <summary>
        /// The whole body, including the final IzracunajSume call, runs only for an edit in the
        /// current row of a grid that has an idRoba column. A database lookup happens only when the
        /// edited column is idRoba. Edits to other columns of the current row just refresh the
        /// totals.
        /// </summary>
        protected override void dataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
            // This reacts only to edits of the current row (Mono's grid no longer counts the row
            // as changed when it reports the edit), which skips changes made by loading.
            if (dataGridViewStavke.CurrentRow != null && dataGridViewStavke.Columns["idRoba"] != null &&
                    dataGridViewStavke.CurrentRow.Index == e.RowIndex) {
                if (e.ColumnIndex == dataGridViewStavke.Columns["idRoba"].Index) {
                    // The two branches differ only in the match. SifraArtikala mode matches
                    // r.idRoba exactly. The other mode matches StaraSifra with LIKE, so % or _
                    // typed into the cell act as wildcards, and the found idRoba is written back
                    // into the bound row.
                    if (Program.TipSifriranja == RMPCSharpMySql.NorrevexUtil.Program.TipoviSifriranja.SifraArtikala) {
                        // The {0} placeholder is filled with the SQL text in
                        // ProcenatUZavisnostiPDVObveznistva, which supplies the Procenat column.
                        // Usluga is true only when idTipRobe is 4, and a NULL type is counted as
                        // 1, so it becomes false. Only items of the magacin in
                        // Program.SifraMagacina are searched.
                        string s =
                            String.Format(
                                          @"SELECT NazivRobe,
                                                                     {0} as Procenat,
                                                                     JedinicaMere,
                                                                     MaloProdajnaCena,
                                                                     coalesce(r.idTipRobe, 1) = 4 as Usluga
                                                          FROM roba r 
                                                          JOIN pdv p USING(idPDV) 
                                                          JOIN jedinicamere j USING(idJedinicaMere) 
                                                          WHERE Magacin=@magacin AND r.idRoba=@sifra",
                                          ProcenatUZavisnostiPDVObveznistva);
                        // The cell value is passed as a parameter, not spliced into the SQL text.
                        var komanda = new MySqlCommand(s, conn);
                        komanda.Parameters.AddWithValue("@magacin", Program.SifraMagacina);
                        komanda.Parameters.AddWithValue("@sifra",
                                                        dataGridViewStavke.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                        // The connection is opened only if it was closed and is closed again after
                        // reading, so each lookup leaves it closed.
                        if (conn.State == ConnectionState.Closed) {
                            conn.Open();
                        }

                        MySqlDataReader r = komanda.ExecuteReader();
                        // For an unknown code, the cell only gets an error text, and the row's
                        // other values keep whatever they held before.
                        if (!r.HasRows) {
                            dataGridViewStavke.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText =
                                "Greska ta sifra ne postoji";
                        }
                        else {
                            // Only the first returned row is read. With several matches and no
                            // ORDER BY, which row is used depends on the server.
                            r.Read();
                            dataGridViewStavke.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "";
                            dataGridViewStavke.Rows[e.RowIndex].Cells["Naziv"].Value = r.GetString(0);
                            dataGridViewStavke.Rows[e.RowIndex].Cells["ProcenatPDV"].Value = r.GetInt32(1);
                            dataGridViewStavke.Rows[e.RowIndex].Cells["JedinicaMere"].Value = r.GetString(2);
                            // These writes go through the grid cells. Usluga is written through
                            // the binding source's current row because it has no grid column.
                            dataGridViewStavke.Rows[e.RowIndex].Cells["ProdajnaCena"].Value = r.GetDecimal(3);
                            ((DataRowView)PovezivanjeStavkiPredracuna.Current)["Usluga"] = r.GetBoolean("Usluga");
                        }

                        r.Close();
                        r.Dispose();
                        if (conn.State == ConnectionState.Open) {
                            conn.Close();
                        }

                        // EndEdit commits the pending row edit to TabelaStavkiPredracuna. This
                        // lets its expression columns and the Izracunaj_racunate_kolone hook see
                        // the new price before totals are summed.
                        PovezivanjeStavkiPredracuna.EndEdit();
                        dataGridViewZaglavlje.Invalidate();
                    }
                    else {
                        // Same column list as the idRoba query plus idRoba itself, at reader index
                        // 4. Usluga is read by name, so the extra column does not shift it.
                        string s =
                            String.Format(
                                          @"SELECT NazivRobe,
                                                                     {0} as Procenat,
                                                                     JedinicaMere,
                                                                     MaloProdajnaCena,
                                                                     idRoba,
                                                                     coalesce(r.idTipRobe, 1) = 4 as Usluga
                                                          FROM roba r 
                                                          JOIN pdv p USING(idPDV) 
                                                          JOIN jedinicamere j USING(idJedinicaMere) 
                                                          WHERE Magacin=@magacin AND r.StaraSifra LIKE @sifra",
                                          ProcenatUZavisnostiPDVObveznistva);
                        MySqlCommand komanda = new MySqlCommand(s, conn);
                        komanda.Parameters.AddWithValue("@magacin", Program.SifraMagacina);
                        // The value goes through Convert.ToString because LIKE compares it as
                        // text.
                        komanda.Parameters.AddWithValue("@sifra",
                                                        Convert.ToString(dataGridViewStavke.Rows[e.RowIndex]
                                                                                           .Cells[e.ColumnIndex].Value));
                        if (conn.State == ConnectionState.Closed) {
                            conn.Open();
                        }

                        // Same reader handling as the idRoba branch: an error text when nothing
                        // matches, otherwise the first row fills the grid.
                        MySqlDataReader r = komanda.ExecuteReader();
                        if (!r.HasRows) {
                            dataGridViewStavke.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText =
                                "Greska ta sifra ne postoji";
                        }
                        else {
                            r.Read();
                            dataGridViewStavke.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "";
                            dataGridViewStavke.Rows[e.RowIndex].Cells["Naziv"].Value = r.GetString(0);
                            dataGridViewStavke.Rows[e.RowIndex].Cells["ProcenatPDV"].Value = r.GetInt32(1);
                            dataGridViewStavke.Rows[e.RowIndex].Cells["JedinicaMere"].Value = r.GetString(2);
                            dataGridViewStavke.Rows[e.RowIndex].Cells["ProdajnaCena"].Value = r.GetDecimal(3);
                            ((DataRowView)PovezivanjeStavkiPredracuna.Current)["idRoba"] = r.GetUInt32(4);
                            ((DataRowView)PovezivanjeStavkiPredracuna.Current)["Usluga"] = r.GetBoolean("Usluga");
                        }

                        // Reader and connection are released in the same order as in the idRoba
                        // branch.
                        r.Close();
                        r.Dispose();
                        if (conn.State == ConnectionState.Open) {
                            conn.Close();
                        }

                        // The commit comes before the header grid refresh, so the redraw sees
                        // committed values.
                        PovezivanjeStavkiPredracuna.EndEdit();
                        dataGridViewZaglavlje.Refresh();
                        dataGridViewZaglavlje.Invalidate();
                    }
                }

                // Rebuilds the total texts from the table sums after any edit in the current row.
                IzracunajSume();
            }
        }

        /// <summary>
        /// Builds and shows the print. Nothing happens with an empty header grid, and a message is
        /// shown instead when either bound table holds unsaved changes. The report is chosen,
        /// filled from the visible items grid, parameterized and shown modally. A layout taken from
        /// the database is written to a temporary file, which is deleted once the viewer closes.
        /// </summary>
        protected override void Stampa_Click(Object sender, EventArgs e) {
            // The program-level setting is read for all users with a default of false. The root
            // user's name is never printed, even when the setting is on.
            bool operater_na_stampi = Convert.ToBoolean(Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(
                                                                                                              "StampatiOperateraNaFakturi",
                                                                                                              false));
            operater_na_stampi = operater_na_stampi && !Program.Korisnik.ToLower().Equals("root");
            if (dataGridViewZaglavlje.RowCount < 1) {
                return;
            }

            Object obj = dataGridViewZaglavlje.CurrentRow.Cells["Status"].Value;
            if (obj is bool) {
                bool bl = (bool)obj;
            }

            uint idZaglavlje = (uint)((DataRowView)PovezivanjePredracuna.Current)["idZaglavlje"];
            // konacni stays false, so the "konacni" report parameter is always false for this
            // print.
            Boolean konacni = false;
            // GetChanges returns null only when a table has no added, modified or deleted rows. So
            // printing happens only after both the header and item tables are saved.
            if (TabelaStavkiPredracuna.GetChanges() == null && TabelaPredracuna.GetChanges() == null) {
                // Suma_sa_rabatom is a text whose number follows the last colon. For example,
                // "Rabat: 0,00" parses to 0, meaning no discount, so a layout without discount
                // columns is chosen. The parse uses the current culture, and a text that doesn't
                // parse throws here.
                bool sumaSaRabatom =
                    Convert.ToDecimal(Suma_sa_rabatom.Substring(Suma_sa_rabatom.LastIndexOf(':') + 1)) != 0;
                bool fajlPostojiKorisnicki = false;
                List<String> korisnickiObrasci = new List<string>();
                ReportDocument rDoc;
                String crPutanjaIRM = String.Empty;
                String crIme = String.Empty;
                // Four built-in layouts are chosen by two tests: whether Program.PDVObveznik is
                // set, and whether the discount total is non-zero.
                if (Program.PDVObveznik) {
                    if (sumaSaRabatom) {
                        rDoc = new RMPCSharpMySql.Stampe.StampaMaloprodajneFaktureSaRabatom();
                    }
                    else {
                        rDoc = new RMPCSharpMySql.Stampe.StampaMaloprodajneFaktureBezRabata();
                    }
                }
                else {
                    if (sumaSaRabatom) {
                        rDoc = new RMPCSharpMySql.Stampe.StampaMaloprodajneFaktureSaRabatomNEPDV();
                    }
                    else {
                        rDoc = new RMPCSharpMySql.Stampe.StampaMaloprodajneFaktureBezRabataNEPDV();
                    }
                }

                // crIme is the text after the last dot of rDoc.ToString(). When that is the full
                // type name, for example RMPCSharpMySql.Stampe.StampaMaloprodajneFaktureBezRabata,
                // crIme becomes StampaMaloprodajneFaktureBezRabata.
                crIme =
                    rDoc.ToString().Split(new char[] { '.' })[rDoc.ToString().Split(new char[] { '.' }).GetLength(0) -
                                                                1];

                // The "Korisnicki obrasci" setting is a semicolon-separated list of layout names.
                // Empty entries are dropped, so "A;;B;" yields A and B.
                korisnickiObrasci.AddRange(
                    Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma("Korisnicki obrasci",
                                                                          String.Empty)
                           .ToString()
                           .Split(new string[] { ";" },
                                  StringSplitOptions.RemoveEmptyEntries));
                fajlPostojiKorisnicki = korisnickiObrasci.Contains(crIme);
                // When the chosen layout name is listed, the built-in document is replaced by an
                // empty ReportDocument. It is loaded from the .rpt file that IzvuciRPTIzBaze
                // writes out for this program and name.
                if (fajlPostojiKorisnicki) {
                    rDoc = new ReportDocument();
                    crPutanjaIRM = RMPCSharpMySql.NorrevexUtil.Program.IzvuciRPTIzBaze(Program.ImeRadnogPrograma, crIme,
                                                                                     Program.ConnectionString);
                    try {
                        rDoc.Load(crPutanjaIRM);
                    }
                    catch {
                        MessageBox.Show("Ne mogu da otvorim štampu."
                                        + Environment.NewLine + Environment.NewLine +
                                        "(Privremena datoteka štampe:"
                                        + Environment.NewLine + "  \"" + crPutanjaIRM + "\"."
                                        + ")");
                        rDoc.Dispose();
                        if (File.Exists(crPutanjaIRM)) {
                            File.Delete(crPutanjaIRM);
                        }

                        return;
                    }
                }

                // Both print tables are emptied first, so repeated prints don't accumulate rows.
                dataSetCRStampe.KalkulacijaFakturaSaRabatom.Clear();
                dataSetCRStampe.Avansi.Clear();
                if (dataGridViewStavke.RowCount > 0) {
                    decimal rabat;
                    rabat = new decimal();
                    int brojS = 0;
                    // The current position is saved and binding suspended while cells are
                    // rewritten, then restored after the loop.
                    int pozicija = PovezivanjeStavkiPredracuna.Position;
                    PovezivanjeStavkiPredracuna.SuspendBinding();
                    foreach (DataGridViewRow row in dataGridViewStavke.Rows) {
                        if (!row.IsNewRow) {
                            foreach (DataGridViewColumn kolone in dataGridViewStavke.Columns) {
                                // DBNull cells are replaced so the Convert and cast calls below
                                // don't fail. Boolean cells get false. Other types get the result
                                // of their first public constructor called with one null argument.
                                if (row.Cells[kolone.Index].Value is DBNull) {
                                    row.Cells[kolone.Index].Value = (row.Cells[kolone.Index].ValueType.Name ==
                                                                     "Boolean"
                                                                         ? (Object)false
                                                                         : row.Cells[kolone.Index].ValueType
                                                                              .GetConstructors()[0]
                                                                              .Invoke(new object[1]));
                                }
                            }

                            // Discount percent is 100 minus the discounted price as a percent of
                            // the full price. For example, 90 against 100 gives 10. A zero price,
                            // a null cell or a failed cast falls to 0.
                            try {
                                rabat = 100 - 100 * (decimal)row.Cells["CenaSaRabatom"].Value /
                                        (decimal)row.Cells["ProdajnaCena"].Value;
                            }
                            catch {
                                rabat = 0;
                            }

                            RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampe.KalkulacijaFakturaSaRabatomDataTable tb =
                                dataSetCRStampe.KalkulacijaFakturaSaRabatom;
                            // Item numbers count from 1 over the non-new rows. The gross line
                            // value is Kolicina times ProdajnaCena, and the net value is
                            // ProdajnaVrednost minus PDV.
                            tb.AddKalkulacijaFakturaSaRabatomRow((++brojS).ToString(),
                                                                 row.Cells["idRoba"].FormattedValue.ToString(),
                                                                 row.Cells["Naziv"].FormattedValue.ToString(),
                                                                 Convert.ToDecimal(
                                                                                   row.Cells["Kolicina"]
                                                                                      .Value),
                                                                 row.Cells["JedinicaMere"].FormattedValue.ToString(),
                                                                 Convert.ToDecimal(
                                                                                   row.Cells["ProdajnaCena"].Value),
                                                                 Convert.ToDecimal(row.Cells["Kolicina"].Value) *
                                                                 Convert.ToDecimal(row.Cells["ProdajnaCena"].Value),
                                                                 rabat.ToString(),
                                                                 Convert.ToDecimal(row.Cells["UkupnoRabata"].Value),
                                                                 Convert.ToDecimal(row.Cells["CenaSaRabatom"].Value),
                                                                 Convert.ToDecimal(row.Cells["ProdajnaVrednost"].Value) -
                                                                 Convert.ToDecimal(row.Cells["PDV"].Value),
                                                                 row.Cells["ProcenatPDV"].FormattedValue.ToString(),
                                                                 Convert.ToDecimal(row.Cells["PDV"].Value),
                                                                 Convert.ToDecimal(row.Cells["CenaSaRabatom"].Value) *
                                                                 (DaLijeModul.Veleprodaja()
                                                                      ? 1 + Convert.ToDecimal(
                                                                                              row.Cells[
                                                                                                        "ProcenatPDV"
                                                                                                  ].Value) /
                                                                        100
                                                                      : Convert.ToDecimal(
                                                                                          row.Cells["ProcenatPDV"]
                                                                                             .Value) /
                                                                        (100 +
                                                                         Convert.ToDecimal(
                                                                                           row.Cells["ProcenatPDV"]
                                                                                              .Value))),
                                                                 Convert.ToDecimal(
                                                                                   row.Cells["ProdajnaVrednost"]
                                                                                      .Value) +
                                                                 (DaLijeModul.Veleprodaja()
                                                                      ? Convert.ToDecimal(row.Cells["PDV"].Value)
                                                                      : 0));
                            // Undoes the default values written into the grid cells above, so the
                            // item table returns to its saved state after the copy.
                            TabelaStavkiPredracuna.RejectChanges();
                        }
                    }

                    PovezivanjeStavkiPredracuna.ResumeBinding();
                    PovezivanjeStavkiPredracuna.Position = pozicija;
                }

                // The data source is attached after both print tables are filled.
                rDoc.SetDataSource(dataSetCRStampe);

                // Partner data comes from the row at the partner binding's current position. A
                // missing column, a bad position or a failed parameter set leaves an empty or
                // single-space value instead of stopping the print.
                try {
                    rDoc.SetParameterValue("desnoObveznik",
                                           TabelaPoslovnihPartnera.Rows[PovezivanjeTabelePoslovnihPartnera.Position][
                                                                           "Naziv"]);
                }
                catch {
                    rDoc.SetParameterValue("desnoObveznik", "");
                }

                try {
                    rDoc.SetParameterValue("desnoSediste",
                                           TabelaPoslovnihPartnera.Rows[PovezivanjeTabelePoslovnihPartnera.Position][
                                                                           "Sediste"]);
                }
                catch {
                    rDoc.SetParameterValue("desnoSediste", "");
                }

                try {
                    rDoc.SetParameterValue("desnoPIB",
                                           TabelaPoslovnihPartnera.Rows[PovezivanjeTabelePoslovnihPartnera.Position][
                                                                           "PIB_JMBG"]);
                }
                catch {
                    rDoc.SetParameterValue("desnoPIB", "");
                }

                // A blank address is replaced by a single space rather than an empty string. The
                // fallback set has its own try, so even a failing fallback is ignored.
                try {
                    rDoc.SetParameterValue("desnoAdresa",
                                           TabelaPoslovnihPartnera.Rows[PovezivanjeTabelePoslovnihPartnera.Position
                                                               ][
                                                                 "Adresa"].ToString().Trim() != string.Empty
                                               ? TabelaPoslovnihPartnera.Rows[
                                                                              PovezivanjeTabelePoslovnihPartnera.
                                                                                  Position]["Adresa"]
                                               : " ");
                }
                catch {
                    try {
                        rDoc.SetParameterValue("desnoAdresa", " ");
                    }
                    catch {
                    }
                }

                // Telephone and fax are joined with ", " only when both are non-blank. For
                // example, "011 1" and "011 2" give "011 1, 011 2", while an empty fax gives "011
                // 1" with no separator.
                try {
                    rDoc.SetParameterValue("desnoTelefonFax",
                                           TabelaPoslovnihPartnera.Rows[PovezivanjeTabelePoslovnihPartnera.Position
                                                               ][
                                                                 "Telefon"].ToString().Trim() +
                                           (TabelaPoslovnihPartnera.Rows[PovezivanjeTabelePoslovnihPartnera.Position
                                                            ]["Telefon"].ToString().Trim() !=
                                                    string.Empty &&
                                            TabelaPoslovnihPartnera.Rows[PovezivanjeTabelePoslovnihPartnera.
                                                                             Position]["Fax"].ToString().Trim() !=
                                                    string.Empty
                                                ? ", "
                                                : string.Empty) +
                                           TabelaPoslovnihPartnera.Rows[PovezivanjeTabelePoslovnihPartnera.Position
                                                               ][
                                                                 "Fax"].ToString().Trim());
                }
                catch {
                    try {
                        rDoc.SetParameterValue("desnoTelefonFax", " ");
                    }
                    catch {
                    }
                }

                try {
                    rDoc.SetParameterValue("desnoIme",
                                           TabelaPoslovnihPartnera.Rows[PovezivanjeTabelePoslovnihPartnera.Position
                                                               ][
                                                                 "OvlascenaOsoba"].ToString().Trim() !=
                                           string.Empty
                                               ? TabelaPoslovnihPartnera.Rows[
                                                                              PovezivanjeTabelePoslovnihPartnera.
                                                                                  Position]["OvlascenaOsoba"]
                                               : " ");
                }
                catch {
                    try {
                        rDoc.SetParameterValue("desnoIme", " ");
                    }
                    catch {
                    }
                }

                try {
                    rDoc.SetParameterValue("desnoMaticniBroj",
                                           TabelaPoslovnihPartnera.Rows[PovezivanjeTabelePoslovnihPartnera.Position
                                                               ][
                                                                 "MaticniBroj"]);
                }
                catch {
                    try {
                        rDoc.SetParameterValue("desnoMaticniBroj", " ");
                    }
                    catch {
                    }
                }

                try {
                    rDoc.SetParameterValue("desnoRegistarskiBroj",
                                           TabelaPoslovnihPartnera.Rows[PovezivanjeTabelePoslovnihPartnera.Position
                                                               ][
                                                                 "RegistarskiBroj"]);
                }
                catch {
                    try {
                        rDoc.SetParameterValue("desnoRegistarskiBroj", " ");
                    }
                    catch {
                    }
                }

                // The three amount-due parameters are always sent empty, and any failure in
                // setting them is ignored.
                try {
                    rDoc.SetParameterValue("ZaUplatuOsnovica", String.Empty);
                }
                catch {
                }

                try {
                    rDoc.SetParameterValue("ZaUplatuPDV", String.Empty);
                }
                catch {
                }

                try {
                    rDoc.SetParameterValue("ZaUplatuUkupno", String.Empty);
                }
                catch {
                }

                // The advance parameter is always 0 here, because the Avansi table was cleared
                // above. If the set fails, a single space is tried instead.
                try {
                    dataSetCRStampe.Avansi.Compute("SUM(Ukupno)", String.Empty);
                    rDoc.SetParameterValue("Avans", (decimal)0);
                }
                catch {
                    try {
                        rDoc.SetParameterValue("Avans", " ");
                    }
                    catch {
                        ;
                    }
                }

                try {
                    rDoc.SetParameterValue("vrstaPrometa", "PRODAJA");
                }
                catch {
                    try {
                        rDoc.SetParameterValue("vrstaPrometa", " ");
                    }
                    catch {
                        ;
                    }
                }

                try {
                    // Dates are sent as text in day.month.year. form, for example "05.03.2024.".
                    rDoc.SetParameterValue("datumIzdavanjaRacuna", datum1.Date.ToString("dd.MM.yyyy."));
                }
                catch {
                    try {
                        rDoc.SetParameterValue("datumIzdavanjaRacuna", " ");
                    }
                    catch {
                        ;
                    }
                }


                try {
                    rDoc.SetParameterValue("brojDokumenta2",
                                           dataGridViewZaglavlje.CurrentRow.Cells["BrojKalkulacijeFakture"].Value
                                                                .ToString());
                }
                catch {
                    try {
                        rDoc.SetParameterValue("brojDokumenta2", " ");
                    }
                    catch {
                        ;
                    }
                }

                // This and the unguarded parameter sets below have no try. A failure in them ends
                // the click with the exception before the viewer opens.
                rDoc.SetParameterValue("brojDokumenta", "PREDRAČUN");

                try {
                    rDoc.SetParameterValue("brojDokumenta3", " ");
                }
                catch {
                    try {
                        rDoc.SetParameterValue("brojDokumenta3", " ");
                    }
                    catch {
                        ;
                    }
                }

                try {
                    rDoc.SetParameterValue("konacni", konacni);
                }
                catch {
                    try {
                        rDoc.SetParameterValue("konacni", 0);
                    }
                    catch {
                        ;
                    }
                }

                // Osnov_za_fakturisanje, the three note texts and Program.MestoMagacina are passed
                // as they stand.
                rDoc.SetParameterValue("NaOsnovu", Osnov_za_fakturisanje);
                rDoc.SetParameterValue("DatumPrometa", datum2.Date.ToString("dd.MM.yyyy."));

                try {
                    rDoc.SetParameterValue("DatumDokumenta", datum1.Date.ToString("dd.MM.yyyy."));
                }
                catch {
                }

                rDoc.SetParameterValue("DatumValute", datum3.Date.ToString("dd.MM.yyyy."));
                rDoc.SetParameterValue("NapomenaPDV", Napomena_o_poreskom_oslobadjanju);
                rDoc.SetParameterValue("NapomenaGore", Napomena_gore);
                rDoc.SetParameterValue("NapomenaDole", Napomena_dole);
                rDoc.SetParameterValue("Grad", Program.MestoMagacina);
                // The tax rate and Otpremnica parameters are optional: any failure in setting them
                // is ignored.
                try {
                    rDoc.SetParameterValue("Visa_stopa", Visa_stopa);
                }
                catch {
                    // ignored
                }

                try {
                    rDoc.SetParameterValue("Niza_stopa", Niza_stopa);
                }
                catch {
                    // ignored
                }

                try {
                    rDoc.SetParameterValue("Otpremnica", false);
                }
                catch {
                    // ignored
                }

                // The operator line joins the print name, ID card number and JMBG with ", ".
                // CONCAT_WS skips NULL parts, and the result is wrapped in parentheses. Parameter
                // "a" gets it only when operater_na_stampi is true. Any failure in the query or
                // set is ignored.
                try {
                    if (!conn.State.Equals(ConnectionState.Open)) {
                        conn.Open();
                    }

                    MySqlCommand komanda = new MySqlCommand(
                                                            @"SELECT CONCAT_WS(', ', ImePrezimeZaStampu, BrojLicneKarte, JMBG) FROM norrevex_schema.korisnici WHERE Ime = @ime;",
                                                            conn);
                    komanda.Parameters.AddWithValue("@ime", Program.Korisnik);
                    string ime = "(" + (string)komanda.ExecuteScalar() + ")";
                    rDoc.SetParameterValue("a", operater_na_stampi ? ime : string.Empty);
                }
                catch {
                }

                // This parameter is set only when the layout defines it, so layouts without it
                // still print.
                foreach (ParameterFieldDefinition a in rDoc.DataDefinition.ParameterFields) {
                    if (a.Name.Equals("Stampaj_datum_i_mesto_prometa")) {
                        rDoc.SetParameterValue("Stampaj_datum_i_mesto_prometa", true);
                    }
                }

                // crStampa is the viewer form that shows rDoc. The slike table is cleared and
                // given one row with the left logo before PodesiLogoLevo applies it to the report.
                crStampa s = new crStampa(true, rDoc, Program.ConnectionString, Program.StampatiDatumStampeFuter,
                                          sumaSaRabatom);
                dataSetCRStampe.slike.Clear();
                dataSetCRStampe.slike.AddslikeRow(
                                                  RMPCSharpMySql.NorrevexUtil.Program.levoPodaciKorisnikaLogo, null);
                s.PodesiLogoLevo(rDoc, dataSetCRStampe.slike);
                // levoPodaciKorisnika[5] is shown only when it is non-blank and non-zero. For
                // example, 1500000 prints as "Vrednost kapitala: 1,500,000 EUR", with group
                // separators taken from the current culture. A value that doesn't parse gives an
                // empty parameter.
                try {
                    rDoc.SetParameterValue("vrednostKapitala",
                                           (RMPCSharpMySql.NorrevexUtil.Program.levoPodaciKorisnika[5].ToString().Trim() ==
                                                    string.Empty ||
                                            Convert.ToDecimal(
                                                              RMPCSharpMySql.NorrevexUtil.Program.levoPodaciKorisnika[5
                                                              ]
                                                                          .ToString().Trim()) == 0)
                                               ? ""
                                               : string.Format("Vrednost kapitala: {0:###,###,##0.##} EUR",
                                                               RMPCSharpMySql.NorrevexUtil.Program.levoPodaciKorisnika[
                                                                       5]));
                }
                catch {
                    rDoc.SetParameterValue("vrednostKapitala", "");
                }

                // Entries 18 to 21 of levoPodaciKorisnika are trimmed and joined with single
                // spaces, so blank entries still leave their separating spaces.
                try {
                    rDoc.SetParameterValue("levoTelefonFax",
                                           RMPCSharpMySql.NorrevexUtil.Program.levoPodaciKorisnika[18]
                                                                            .ToString().Trim() + " " +
                                           RMPCSharpMySql.NorrevexUtil.Program.levoPodaciKorisnika[19]
                                                                            .ToString().Trim() + " " +
                                           RMPCSharpMySql.NorrevexUtil.Program.levoPodaciKorisnika[20]
                                                                            .ToString().Trim() + " " +
                                           RMPCSharpMySql.NorrevexUtil.Program.levoPodaciKorisnika[21]
                                                                            .ToString().Trim());
                }
                catch {
                    rDoc.SetParameterValue("levoTelefonFax", "");
                }

                // Entries 7 and 6 are passed as they stand, without the try guard used for the
                // other company values.
                rDoc.SetParameterValue("levoSediste2", RMPCSharpMySql.NorrevexUtil.Program.levoPodaciKorisnika[7]);

                rDoc.SetParameterValue("levoTekuciRacuni", RMPCSharpMySql.NorrevexUtil.Program.levoPodaciKorisnika[6]);

                s.PodesiLogoLevo(rDoc, dataSetCRStampe.slike);

                s.Text = "Štampa predračuna";
                s.crystalReportViewer1.Zoom(1);
                // ShowDialog blocks until the viewer is closed, and only then is the viewer
                // disposed and any temporary .rpt file removed.
                s.ShowDialog();
                s.Dispose();
                // Only a layout loaded from the database is disposed and has its temporary file
                // deleted here.
                if (fajlPostojiKorisnicki) {
                    if (File.Exists(crPutanjaIRM)) {
                        File.Delete(crPutanjaIRM);
                    }

                    rDoc.Dispose();
                    return;
                }
            }
            else {
                // Shown when either bound table holds unsaved changes.
                MessageBox.Show("Trenutni predračun nije snimljen!!!");
            }
        }

        /// <summary>
        /// Called with a changed data row. The row value is price times quantity, and the tax is
        /// taken as already contained in it. For example, ProdajnaCena 120, Kolicina 1 and Procenat
        /// 20 give Vrednost 120, VrednostPDV 20 and ProdajnaVrednostBezPDV 100. Each step rounds to
        /// 2 decimals with halves away from zero, so 2.345 becomes 2.35.
        /// </summary>
        protected override void Izracunaj_racunate_kolone(DataColumnChangeEventArgs e) {
            e.Row["Vrednost"] = Math.Round((Convert.ToDecimal(e.Row["ProdajnaCena"])) *
                                           Convert.ToDecimal(e.Row["Kolicina"]), 2, MidpointRounding.AwayFromZero);

            // Uses the already rounded Vrednost, so the tax and the net value always add back up
            // to Vrednost.
            e.Row["VrednostPDV"] =
                Math.Round((Convert.ToDecimal(e.Row["Vrednost"])) * (Convert.ToDecimal(e.Row["Procenat"]) /
                                                                     (100.00M + Convert.ToDecimal(e.Row["Procenat"]))),
                           2, MidpointRounding.AwayFromZero);

            e.Row["ProdajnaVrednostBezPDV"] = Math.Round(
                                                         (Convert.ToDecimal(e.Row["Vrednost"])) -
                                                         Convert.ToDecimal(e.Row["VrednostPDV"]), 2,
                                                         MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// SUM over an empty table yields DBNull, which Convert.ToDecimal rejects, so the catch
        /// turns both that case and any other failure into 0. Suma_iznos and Suma_PDV both show the
        /// summed Vrednost, and Suma_sa_PDV shows the summed tax. Amounts are formatted with two
        /// decimals, for example "PDV: 20.00" in an invariant culture.
        /// </summary>
        protected override void IzracunajSume() {
            decimal vrednost;
            try {
                vrednost = Convert.ToDecimal(TabelaStavkiPredracuna.Compute("SUM(Vrednost)", String.Empty));
            }
            catch {
                vrednost = 0.00M;
            }

            decimal vredonostPDV;
            try {
                vredonostPDV = Convert.ToDecimal(TabelaStavkiPredracuna.Compute("SUM(VrednostPDV)", String.Empty));
            }
            catch {
                vredonostPDV = 0.00M;
            }

            var suma = vrednost;
            Suma_iznos = String.Format("Iznos predračuna: {0:###,###,##0.00}", suma);
            Suma_sa_PDV = String.Format("PDV: {0:###,###,##0.00}", vredonostPDV);
            Suma_PDV = String.Format("Vrednost: {0:###,###,##0.00}", vrednost);
        }

        /// <summary>
        /// Disposes the designer container, if any, before the base form releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets only the form's layout scaling, size and name, so the grids and controls used above
        /// come from the base form.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(907, 473);
            this.Name = "PredracunMaloprodaja";
            this.Text = "PredracunMaloprodaja";
            this.ResumeLayout(false);
        }
    }
}
