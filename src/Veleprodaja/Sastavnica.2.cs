using System;
using System.Collections.Generic;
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
            /// <summary>
            /// Prints the selected bill of materials. Issued items go into the main report and
            /// received items into its subreport, followed by a preview dialog.
            /// </summary>
            private void stampa_Click(object sender, EventArgs e)
            {
            // With no documents in the grid, there is nothing to print.
            if (dataGridView1.RowCount < 1)
            {
                return;
            }
            // A null Status counts as 1, so a row without a status prints; any other value only
            // shows the notice below.
            if (((dataGridView1.CurrentRow.Cells["Status"].Value as sbyte?) ?? 1) == 1)
            {
                    bool ImaModifikacija = false;
                    List<string> stampe = new List<string>();
                    CrystalDecisions.CrystalReports.Engine.ReportDocument rptPreview;

                    string temppath = string.Empty;
                    string imerpt = string.Empty;
                    rptPreview = new RMPCSharpMySql.Stampe.StampaSastavnice();
                    // The report name is the last dot-separated part of the report's ToString,
                    // compared below against the stored list.
                    imerpt = rptPreview.ToString().Split('.')[rptPreview.ToString().Split('.').GetLength(0) - 1];
                    // The stored list of customised layouts is separated by semicolons, and empty
                    // entries are dropped.
                    stampe.AddRange(Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma("Korisnicki obrasci", String.Empty).ToString().Split(new String[] { ";" }, StringSplitOptions.RemoveEmptyEntries));
                    ImaModifikacija = stampe.Contains(imerpt);

                    // A customised layout replaces the built-in report. It is read from the
                    // database into a temporary file and loaded from there.
                    if (ImaModifikacija == true)
                    {
                        rptPreview = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                        temppath = RMPCSharpMySql.NorrevexUtil.Program.IzvuciRPTIzBaze(
                            Program.ImeRadnogPrograma, 
                            imerpt, Program.ConnectionString);

                        // If the layout fails to load, the document is disposed, the temporary
                        // file is removed and nothing is printed.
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

                    this.dataSetCRStampe.InternaOtpremnica.Clear();
                    this.dataSet2.InternaSastavnica.Clear();
                    if (this.dataGridView2.RowCount > 0)
                    {
                        int st;
                        st = this.PovezivanjeStavkiIP.Position;
                        // Binding is suspended while cells are rewritten, and the saved position
                        // is restored after resuming.
                        this.PovezivanjeStavkiIP.SuspendBinding();

                        foreach (DataGridViewRow VarRed in this.dataGridView2.Rows)
                        {
                            if (VarRed.IsNewRow == false)
                            {
                                foreach (DataGridViewColumn VarKolona in this.dataGridView2.Columns)
                                {
                                    if (VarRed.Cells[VarKolona.Index].Value is DBNull)
                                    {
                                        // DBNull cells get a default so that Convert.ToDecimal and
                                        // FormattedValue below have a value; Boolean columns get
                                        // false.
                                        VarRed.Cells[VarKolona.Index].Value = VarRed.Cells[VarKolona.Index].ValueType.Name == "Boolean" ? (object)false : VarRed.Cells[VarKolona.Index].ValueType.GetConstructors()[0].Invoke(new Object[1]);
                                    }
                                }
                                // With PDVIzbiti set, the tax is taken out of the value by
                                // dividing by 1 + rate/100. For example, 120 at 20% gives 120 /
                                // 1.2 = 100.
                                dataSetCRStampe.InternaOtpremnica.AddInternaOtpremnicaRow(VarRed.Cells["idRoba"].FormattedValue.ToString(), VarRed.Cells["Naziv"].FormattedValue.ToString(), VarRed.Cells["SifraRobeOtpremnogMagacina"].FormattedValue.ToString(), VarRed.Cells["JedinicaMere"].FormattedValue.ToString(), Convert.ToDecimal(VarRed.Cells["Kolicina"].Value), Convert.ToDecimal(VarRed.Cells["ProdajnaCena"].Value), Convert.ToDecimal(VarRed.Cells["ProdajnaCena2"].Value), this.PDVIzbiti ? Convert.ToDecimal(VarRed.Cells["ProdajnaVrednostBezPDV"].Value) / (1M + (Convert.ToDecimal(VarRed.Cells["ProcenatPDV"].Value) / 100M)) : Convert.ToDecimal(VarRed.Cells["ProdajnaVrednostBezPDV"].Value), Convert.ToDecimal(VarRed.Cells["IznosPDV"].Value), Convert.ToDecimal(VarRed.Cells["ProdajnaVrednost"].Value), VarRed.Cells["ProcenatPDV"].Value.ToString());
                                // Discards the defaults just written into the cells, so the bound
                                // table is left as it was before printing.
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
                                // The third column of the subreport row is always left empty.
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
                                this.roba_TabelaStavkiIP.RejectChanges();
                            }
                        }
                        this.roba_PovezivanjeStavkiIP.ResumeBinding();
                        this.roba_PovezivanjeStavkiIP.Position = sr;
                    }

                    rptPreview.SetDataSource(this.dataSetCRStampe);
                    // The layout must contain at least one subreport, because the received items
                    // go into the first one.
                    rptPreview.Subreports[0].SetDataSource(this.dataSet2);
                    // These parameter names must exist in the layout, whether built-in or
                    // customised.
                    rptPreview.SetParameterValue("brojDokumenta", "SASTAVNICA BROJ : " + this.BrojKalukulacije.Text.Trim());
                    rptPreview.SetParameterValue("NaslovStampe2", "Datum prometa: " + string.Format("{0:dd.MM.yyyy}", this.DatumPrometa.Value));
                    rptPreview.SetParameterValue("NaslovStampe3", "Iz magacina: " + this.NazivOtpremnogMagacina.Trim() + "    u magacin: " + Program.ImeMagacina);

                    NorrevexUtil.Stampe.crStampa prikaz = new NorrevexUtil.Stampe.crStampa(rptPreview, Program.ConnectionString, Program.StampatiDatumStampeFuter) { Text = "Štampa sastavnice" };
                    prikaz.crystalReportViewer1.Zoom(1);
                    prikaz.ShowDialog();
                    prikaz.Dispose();

                    // The temporary file and the loaded document exist only for a customised
                    // layout, so they are cleaned up only in that case.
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

            protected override void Dispose(bool disposing)
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
        }
}
