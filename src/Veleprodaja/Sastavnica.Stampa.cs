/*
 * Prints and maintains bills of materials for the session's warehouse: each document's goods are
 * listed together with the goods they are made of. Sastavnica_Load loads the warehouse list and
 * the documents, and builds the adapter for the composition query. It binds the grids and wires
 * PositionChanged so that moving between documents offers to save and then calls
 * OsvezavanjePrikaza. OsvezavanjePrikaza refills the item and composition tables for the current
 * header and sets which controls are enabled. stampa_Click copies the rows of both grids into the
 * Crystal Reports datasets and shows the report modally, using a customized report from the
 * database when one is registered.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.IO;
using System.Reflection;
using RMPCSharpMySql.Properties;
using RMPCSharpMySql.NorrevexUtil.Stampe;
using RMPCSharpMySql.NorrevexUtil;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql.Veleprodaja
{
    public partial class Sastavnica : Form
    {
            private void stampa_Click(object sender, EventArgs e)
            {
            // With no documents there is nothing to print, and CurrentRow is read right after this
            // check.
            if (dataGridView1.RowCount < 1)
            {
                return;
            }
            // A Status that is null, or that is not an sbyte, counts as 1 here, so such a row
            // prints; any other value shows the message in the else branch.
            if (((dataGridView1.CurrentRow.Cells["Status"].Value as sbyte?) ?? 1) == 1)
            {
                    bool ImaModifikacija = false;
                    List<string> stampe = new List<string>();
                    CrystalDecisions.CrystalReports.Engine.ReportDocument rptPreview;

                    string temppath = string.Empty;
                    string imerpt = string.Empty;
                    rptPreview = new RMPCSharpMySql.Stampe.StampaSastavnice();
                    // The report's name is the text after the last dot of rptPreview.ToString();
                    // for example "A.B.StampaSastavnice" gives "StampaSastavnice".
                    imerpt = rptPreview.ToString().Split('.')[rptPreview.ToString().Split('.').GetLength(0) - 1];
                    // The program keeps a semicolon-separated list of customized report names for
                    // all users; empty entries are dropped before the lookup.
                    stampe.AddRange(Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma("Korisnicki obrasci", String.Empty).ToString().Split(new String[] { ";" }, StringSplitOptions.RemoveEmptyEntries));
                    ImaModifikacija = stampe.Contains(imerpt);

                    // When the report is listed as customized, the built-in report is replaced by
                    // an empty ReportDocument loaded from a temporary file extracted from the
                    // database.
                    if (ImaModifikacija == true)
                    {
                        rptPreview = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                        temppath = RMPCSharpMySql.NorrevexUtil.Program.IzvuciRPTIzBaze(
                            Program.ImeRadnogPrograma, 
                            imerpt, Program.ConnectionString);

                        // If the file cannot be loaded, the report is disposed and the temporary
                        // file is deleted before returning, so nothing is left behind.
                        try
                        {
                        rptPreview.Load(temppath);
                        }
                        catch
                        {
                            MessageBox.Show(@"Ne mogu da otvorim stampu." + Environment.NewLine + Environment.NewLine + @"(Privremena datoteka stampe:" + Environment.NewLine + @"  """ + temppath + @""".)");
                            rptPreview.Dispose();
                            if (File.Exists(temppath))
                            {
                                File.Delete(temppath);
                            }
                            return;
                        }
                    }

                    // Both print tables are cleared first, so each print holds only the current
                    // document's rows.
                    this.dataSetCRStampe.InternaOtpremnica.Clear();
                    this.dataSet2.InternaSastavnica.Clear();
                    if (this.dataGridView2.RowCount > 0)
                    {
                        int st;
                        // The binding position is saved and binding is suspended while cells are
                        // rewritten; position st is restored at 86.
                        st = this.PovezivanjeStavkiIP.Position;
                        this.PovezivanjeStavkiIP.SuspendBinding();

                        foreach (DataGridViewRow VarRed in this.dataGridView2.Rows)
                        {
                            if (VarRed.IsNewRow == false)
                            {
                                foreach (DataGridViewColumn VarKolona in this.dataGridView2.Columns)
                                {
                                    if (VarRed.Cells[VarKolona.Index].Value is DBNull)
                                    {
                                        // DBNull cells get a value so that the Convert and
                                        // FormattedValue calls below have something to read:
                                        // booleans become false, and other types get what their
                                        // first public constructor returns for a single null
                                        // argument.
                                        VarRed.Cells[VarKolona.Index].Value = VarRed.Cells[VarKolona.Index].ValueType.Name == "Boolean" ? (object)false : VarRed.Cells[VarKolona.Index].ValueType.GetConstructors()[0].Invoke(new Object[1]);
                                    }
                                }
                                // With PDVIzbiti set, VAT is taken out of the value: 120 at 20%
                                // becomes 120 / (1 + 20/100) = 100. Otherwise the value is passed
                                // through unchanged.
                                dataSetCRStampe.InternaOtpremnica.AddInternaOtpremnicaRow(VarRed.Cells["idRoba"].FormattedValue.ToString(), VarRed.Cells["Naziv"].FormattedValue.ToString(), VarRed.Cells["SifraRobeOtpremnogMagacina"].FormattedValue.ToString(), VarRed.Cells["JedinicaMere"].FormattedValue.ToString(), Convert.ToDecimal(VarRed.Cells["Kolicina"].Value), Convert.ToDecimal(VarRed.Cells["ProdajnaCena"].Value), Convert.ToDecimal(VarRed.Cells["ProdajnaCena2"].Value), this.PDVIzbiti ? Convert.ToDecimal(VarRed.Cells["ProdajnaVrednostBezPDV"].Value) / (1M + (Convert.ToDecimal(VarRed.Cells["ProcenatPDV"].Value) / 100M)) : Convert.ToDecimal(VarRed.Cells["ProdajnaVrednostBezPDV"].Value), Convert.ToDecimal(VarRed.Cells["IznosPDV"].Value), Convert.ToDecimal(VarRed.Cells["ProdajnaVrednost"].Value), VarRed.Cells["ProcenatPDV"].Value.ToString());
                                // RejectChanges undoes the DBNull replacements written into the
                                // bound table, so printing leaves no pending edits.
                                this.TabelaStavkiIP.RejectChanges();
                            }
                        }
                        this.PovezivanjeStavkiIP.ResumeBinding();
                        this.PovezivanjeStavkiIP.Position = st;
                    }
                    if (this.dataGridView3.RowCount > 0)
                    {
                        int sr;
                        sr = this.roba_PovezivanjeStavkiIP.Position;
                        this.roba_PovezivanjeStavkiIP.SuspendBinding();

                        foreach (DataGridViewRow VarRed in this.dataGridView3.Rows)
                        {
                            if (VarRed.IsNewRow == false)
                            {
                                foreach (DataGridViewColumn VarKolona in this.dataGridView3.Columns)
                                {
                                    if (VarRed.Cells[VarKolona.Index].Value is DBNull)
                                    {
                                        VarRed.Cells[VarKolona.Index].Value = VarRed.Cells[VarKolona.Index].ValueType.Name == "Boolean" ? (object)false : VarRed.Cells[VarKolona.Index].ValueType.GetConstructors()[0].Invoke(new Object[1]);
                                    }
                                }
                                // Ingredient rows fill the subreport's table; the third column,
                                // the other warehouse's code, is left empty. The VAT is taken out
                                // as on 81.
                                dataSet2.InternaSastavnica.AddInternaSastavnicaRow(
                                    VarRed.Cells["roba_sifraRobe"].FormattedValue.ToString(),
                                    VarRed.Cells["roba_nazivRobe"].FormattedValue.ToString(),
                                    string.Empty, VarRed.Cells["roba_jedinicaMere"].FormattedValue.ToString(),
                                    Convert.ToDecimal(VarRed.Cells["roba_kolicina"].Value),
                                    Convert.ToDecimal(VarRed.Cells["roba_prodajnaCena"].Value),
                                    Convert.ToDecimal(VarRed.Cells["roba_nabavnaCena"].Value),
                                    this.PDVIzbiti ? Convert.ToDecimal(VarRed.Cells["roba_prodajnaVrednost"].Value) / (1M + (Convert.ToDecimal(VarRed.Cells["roba_procenatPDV"].Value) / 100M)) : Convert.ToDecimal(VarRed.Cells["roba_prodajnaVrednost"].Value),
                                    Convert.ToDecimal(VarRed.Cells["roba_iznosPDV"].Value),
                                    Convert.ToDecimal(VarRed.Cells["roba_prodajnaVrednost"].Value),
                                    VarRed.Cells["roba_procenatPDV"].Value.ToString());
                                // As on 82, this undoes the placeholder values written into the
                                // composition table.
                                this.roba_TabelaStavkiIP.RejectChanges();
                            }
                        }
                        this.roba_PovezivanjeStavkiIP.ResumeBinding();
                        this.roba_PovezivanjeStavkiIP.Position = sr;
                    }

                    // The main report shows the document's goods; its first subreport shows the
                    // ingredients from dataSet2.
                    rptPreview.SetDataSource(this.dataSetCRStampe);
                    rptPreview.Subreports[0].SetDataSource(this.dataSet2);
                    rptPreview.SetParameterValue("brojDokumenta", "SASTAVNICA BROJ : " + this.BrojKalukulacije.Text.Trim());
                    rptPreview.SetParameterValue("NaslovStampe2", "Datum prometa: " + string.Format("{0:dd.MM.yyyy}", this.DatumPrometa.Value));
                    rptPreview.SetParameterValue("NaslovStampe3", "Iz magacina: " + this.NazivOtpremnogMagacina.Trim() + "    u magacin: " + Program.ImeMagacina);

                    // The viewer is shown as a modal dialog, and it is disposed once the user
                    // closes it.
                    NorrevexUtil.Stampe.crStampa prikaz = new NorrevexUtil.Stampe.crStampa(rptPreview, Program.ConnectionString, Program.StampatiDatumStampeFuter) { Text = "Štampa sastavnice" };
                    prikaz.crystalReportViewer1.Zoom(1);
                    prikaz.ShowDialog();
                    prikaz.Dispose();

                    // Only the report loaded from a temporary file is disposed here, and that file
                    // is deleted. The built-in report object is left as it is.
                    if (ImaModifikacija == true)
                    {
                        if (File.Exists(temppath))
                        {
                            File.Delete(temppath);
                        }
                        rptPreview.Dispose();
                    }
                    return;
                }
                else
                {
                    // Ne može da se štampa
                    MessageBox.Show(@"Samo rasknjižena sastavnica može da se štampa.", @"Obaveštenje...");
                }
            }

        /// <summary>
        /// Holds the composition rows that AdapterSastava returns for the current document; bound
        /// to dataGridView3 through roba_PovezivanjeStavkiIP.
        /// </summary>
        private DataTable roba_TabelaStavkiIP;
        private BindingSource roba_PovezivanjeStavkiIP;
        /// <summary>
        /// Its two parameters are set in OsvezavanjePrikaza before every fill.
        /// </summary>
        private MySqlDataAdapter AdapterSastava;
        /// <summary>
        /// The print takes the VAT out of the lines' values (they are without it here).
        /// </summary>
        private bool PDVIzbiti;
        /// <summary>
        /// Stays empty when the production warehouse is not found in the magacin table; it is used
        /// in column headers, the window title and the report title.
        /// </summary>
        private string NazivOtpremnogMagacina = string.Empty;
        /// <summary>
        /// The receiving warehouse (the session's) sells at retail prices, with VAT.
        /// </summary>
        private bool maloprodaja;
        /// <summary>
        /// Stays -1 until Load records the first position; it is passed by ref so that the
        /// position-change handler can compare it with the new position and update it.
        /// </summary>
        private int TrenutnaPozicijaPovezivanja = -1;

        /// <summary>
        /// The bills of materials of the session's warehouse: the internal receipts from the
        /// production warehouse and its internal delivery notes to this one, with what their goods
        /// are made of.
        /// </summary>
        public Sastavnica()
        {
            InitializeComponent();
        }

        private void Sastavnica_Load(object sender, EventArgs e)
        {
            DataTable magacini = new DataTable("magacin");
            new MySqlDataAdapter("SELECT idMagacin, Naziv, Tip, Tip IN (1, 6, 7) AS TipMagacina2JeVeleprodaja, Tip IN (2, 3) AS TipMagacina2JeMaloprodaja FROM magacin",
                Program.ConnectionString).Fill(magacini);
            Povezivanje_tabela_magacina = new BindingSource(magacini, null);
            // Find returns -1 when SifraOtpremnogMagacina matches no idMagacin, and then the name
            // stays empty.
            int otpremni = Povezivanje_tabela_magacina.Find("idMagacin", SifraOtpremnogMagacina);
            if (otpremni >= 0)
                NazivOtpremnogMagacina = ((DataRowView)Povezivanje_tabela_magacina[otpremni])["Naziv"].ToString();
            // Decides whether the other side's items are read with retail prices; see 246.
            maloprodaja = Dokumenti.Maloprodajni(Dokumenti.TipMagacina(Program.SifraMagacina));
            conn = new MySqlConnection(Program.ConnectionString);
            Dokumenti.AdapteriPrijema(conn, Program.SifraMagacina, SifraOtpremnogMagacina, out AdapterIP, out AdapterStavkiIP);
            // The goods that the goods of this warehouse on the document are made of, their
            // quantities for the document's quantities; the price of an ingredient is a retail one
            // in a retail warehouse, and its purchase price the last posted costing's.
            AdapterSastava = new MySqlDataAdapter(@"SELECT *, ROUND(roba_prodajnaVrednost * roba_procenatPDV / (100 + roba_procenatPDV), 2) AS roba_iznosPDV FROM (
    SELECT r2.idRoba AS roba_sifraRobe, r2.NazivRobe AS roba_nazivRobe, j.JedinicaMere AS roba_jedinicaMere, SUM(s.Kolicina * rs.Kolicina) AS roba_kolicina,
        IF(m2.Tip IN (2, 3), r2.MaloprodajnaCena, r2.ProdajnaCena) AS roba_prodajnaCena,
        COALESCE((SELECT s3.NabavnaCena FROM stavke s3 JOIN zaglavlje z3 USING(idZaglavlje) WHERE s3.idRoba = r2.idRoba AND z3.Opis = 'U' AND z3.Status = 1
            ORDER BY z3.DatumDokumenta DESC, s3.idStavke DESC LIMIT 1), 0) AS roba_nabavnaCena,
        ROUND(SUM(s.Kolicina * rs.Kolicina) * IF(m2.Tip IN (2, 3), r2.MaloprodajnaCena, r2.ProdajnaCena * (1 + p.Procenat / 100)), 2) AS roba_prodajnaVrednost,
        p.Procenat AS roba_procenatPDV
    FROM stavke s
    JOIN roba_sastoji_se_od rs ON rs.idRoba = IF(?svoja, s.idRoba, s.idRoba2)
    JOIN roba r2 ON r2.idRoba = rs.idRoba2
    JOIN magacin m2 ON m2.idMagacin = r2.Magacin
    JOIN jedinicamere j ON j.idJedinicaMere = r2.idJedinicaMere
    JOIN pdv p ON p.idPDV = r2.idPDV
    WHERE s.idZaglavlje = ?idZaglavlje
    GROUP BY r2.idRoba) AS sastav
ORDER BY roba_nazivRobe", conn);
            // These starting values only let the first fill at 213 run and give the table its
            // columns; real values are set per document at 249 and 250.
            AdapterSastava.SelectCommand.Parameters.AddWithValue("?svoja", true);
            AdapterSastava.SelectCommand.Parameters.AddWithValue("?idZaglavlje", 0);
            TabelaIP = new DataTable("zaglavlje");
            TabelaStavkiIP = new DataTable("stavke");
            roba_TabelaStavkiIP = new DataTable("sastav");
            AdapterIP.Fill(TabelaIP);
            AdapterStavkiIP.Fill(TabelaStavkiIP);
            AdapterSastava.Fill(roba_TabelaStavkiIP);
            // These three decimal columns are added to the item table after it is filled and
            // before Postavi_formule_TabelaStavkiIP runs.
            foreach (string kolona in new[] { "ProdajnaVrednost2", "IznosPDV2", "ProdajnaVrednostBezPDV2" })
                TabelaStavkiIP.Columns.Add(kolona, typeof(decimal));
            Postavi_formule_TabelaStavkiIP();
            PovezivanjeIP = new BindingSource(TabelaIP, null);
            PovezivanjeStavkiIP = new BindingSource(TabelaStavkiIP, null);
            roba_PovezivanjeStavkiIP = new BindingSource(roba_TabelaStavkiIP, null);
            Dokumenti.Povezi(PovezivanjeIP, PovezivanjeStavkiIP, dataGridView1, dataGridView2, bindingNavigator1, BrojKalukulacije, DatumFakture, DatumPrometa);
            dataGridView3.DataSource = roba_PovezivanjeStavkiIP;
            dataGridView2.Columns["SifraRobeOtpremnogMagacina"].HeaderText = "Šifra robe: " + NazivOtpremnogMagacina;
            dataGridView2.Columns["ProdajnaCena2"].HeaderText = "Prodajna cena: " + NazivOtpremnogMagacina;
            dataGridView2.Columns["ProdajnaVrednostBezPDV2"].HeaderText = "Prodajna vrednost: " + NazivOtpremnogMagacina;
            Dizajn.BezLaznihIzmena(TabelaIP, TabelaStavkiIP);
            Text = "Sastavnica    " + Program.ImeMagacina + " <- " + NazivOtpremnogMagacina;
            // The starting position is recorded before the handler is attached at 229, so the
            // first change is compared with it and not with -1.
            TrenutnaPozicijaPovezivanja = PovezivanjeIP.Position;
            OsvezavanjePrikaza();
            // On every move the handler gets the save condition, the refresh method and both
            // tables.
            PovezivanjeIP.PositionChanged += (s, a) => Dokumenti.PromenaPozicije(PovezivanjeIP, ref TrenutnaPozicijaPovezivanja,
                () => Dokumenti.UslovOSnimanju(SnimiIP, TabelaIP, TabelaStavkiIP), OsvezavanjePrikaza, TabelaIP, TabelaStavkiIP);
        }

        /// <summary>
        /// Shows the current document: its goods (a note of the production warehouse with the
        /// sides swapped), their composition and totals; a posted one cannot be changed, and only
        /// a posted one prints.
        /// </summary>
        private void OsvezavanjePrikaza()
        {
            // Both tables are emptied first; with no current header they stay empty, and
            // IzracunajSume runs on empty tables.
            TabelaStavkiIP.Clear();
            roba_TabelaStavkiIP.Clear();
            DataRowView zaglavlje = PovezivanjeIP.Current as DataRowView;
            if (zaglavlje != null)
            {
                // A header whose Opis equals the receipt mark is this warehouse's own document;
                // any other header is read from the other side, with 1 or 0 formatted into the
                // query for retail or not.
                bool svoja = zaglavlje["Opis"].ToString() == Interna_prijemnica.OZNAKA_U_ZAGLAVLJU;
                AdapterStavkiIP.SelectCommand.CommandText = (svoja ? Dokumenti.StavkeSvojeStrane : string.Format(Dokumenti.StavkeDrugeStrane, maloprodaja ? 1 : 0))
                    + zaglavlje["idZaglavlje"] + " ORDER BY idStavke ASC";
                AdapterStavkiIP.Fill(TabelaStavkiIP);
                // In the composition query, svoja chooses whether ingredients are looked up by the
                // item's own goods or by its idRoba2. Quantities are multiplied and summed per
                // ingredient: 3 of a product made of 2 of an ingredient gives 6. The VAT amount is
                // value × rate / (100 + rate), so 120 at 20 gives 20.
                AdapterSastava.SelectCommand.Parameters["?svoja"].Value = svoja;
                AdapterSastava.SelectCommand.Parameters["?idZaglavlje"].Value = zaglavlje["idZaglavlje"];
                AdapterSastava.Fill(roba_TabelaStavkiIP);
            }
            IzracunajSume();
            // Only a header whose Status is not 1 can be edited; with no header, nothing can be
            // edited.
            bool izmene = zaglavlje != null && Convert.ToInt32(zaglavlje["Status"]) != 1;
            BrojKalukulacije.Enabled = DatumFakture.Enabled = DatumPrometa.Enabled = izmene;
            // Saving is offered only for an editable document whose header table has pending
            // changes.
            toolStripButtonSnimi.Enabled = snimiIzmeneCtrlSToolStripMenuItem.Enabled = izmene && TabelaIP.GetChanges() != null;
            // Printing is enabled for any current document; stampa_Click itself refuses a document
            // whose status is not 1.
            toolStripButtonStampaj.Enabled = stampaCtrlPToolStripMenuItem.Enabled = zaglavlje != null;
        }

        private void snimiIzmeneCtrlSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Dizajn.UpisiPolja runs on the header panel before SnimiIP saves.
            Dizajn.UpisiPolja(panelZaglavlje);
            SnimiIP();
        }

        private void osveziToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OsveziPrikazPozivIzMenija();
        }

            protected override void Dispose(bool disposing)
            {
                // Disposes the designer's components container, then lets the base Form release
                // the rest.
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
        }
}
