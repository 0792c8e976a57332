/*
 * Imports an XML invoice into the purchase calculation form by reading the same file twice. The
 * first pass walks every Roba element and looks each item up in the roba table by catalog number
 * or bar code. Any item not found is inserted through dodajRobu, so that the second pass can
 * resolve it. The second pass can move the partner binding to the supplier named in the XML, fills
 * the invoice header fields and dates, and appends one grid line per Roba with its quantity and
 * prices. At the end each line's value, percentage amount and total are computed, empty lines are
 * removed and IzracunajSume runs.
 */
using System;
using System.IO;
using System.Globalization;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Xml;
using System.Runtime.Serialization.Json;
using MySql.Data.MySqlClient;
using System.Data;
using System.Linq;
namespace RMPCSharpMySql.Veleprodaja
{
    public partial class Kalkulacija : Form
    {
        /// <summary>
        /// Nothing happens unless the user confirms the file dialog. The import stops early with a
        /// message box if an item has neither identifying attribute or the supplier cannot be
        /// matched. Any lines appended before that point stay in the table.
        /// </summary>
        private void uvozIzXMLaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            object idZaglavlje = ((DataRowView)PovezivanjeKalkulacije.Current)["idZaglavlje"];
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
             {
                dataGridViewStavke.Focus();
                if (dataGridViewStavke.Rows.Count > 0)
                    dataGridViewStavke.CurrentCell = dataGridViewStavke.Rows[0].Cells[1];
                // This reader is opened here but only read after reader1 has finished. The two
                // readers over one file give the two passes.
                XmlReader reader = XmlReader.Create(openFileDialog1.FileName);
                {
                    {
                        bool provera = false;
                        // provera is true only when the partner binding is positioned on the row
                        // whose idPoslovniPartner is 4. Only then does the second pass act on the
                        // Dobavljac element; otherwise the selected partner is kept. Find returns
                        // -1 when no row matches and Position is -1 for an empty list, so an empty
                        // partner list also sets provera.
                        int redniBroj = this.PovezivanjePoslovnihPartnera.Find("idPoslovniPartner", 4);
                        if (this.PovezivanjePoslovnihPartnera.Position == redniBroj)
                         {
                            provera = true;
                        }
                         bool provera2 = false;
                        // These values carry over from one element to a later one in the first
                        // pass. The reader reports Roba, NazivRobe and ZavisniTroskovi as separate
                        // nodes.
                        string nazivRobe = string.Empty;
                        string kataloskiBroj = string.Empty;
                        string barKod = string.Empty;
                        // The first pass only creates missing goods and writes nothing to the
                        // grid. It must finish before the second pass, which looks items up by the
                        // same attributes and falls back to id 1 when none is found.
                        XmlReader reader1 = XmlReader.Create(openFileDialog1.FileName);
                        while (reader1.Read())
                         {
                            if (reader1.NodeType == XmlNodeType.Element && reader1.Name == "Roba")
                             {
                                // Attributes are taken by position, not by name: the first is
                                // treated as the catalog number and the second as the bar code, so
                                // their order in the XML matters. GetAttribute(int) throws
                                // ArgumentOutOfRangeException when the element has fewer than two
                                // attributes.
                                kataloskiBroj = reader1.GetAttribute(0);
                                barKod = reader1.GetAttribute(1);
                                // The catalog number takes precedence, and the bar code is looked
                                // up only when the catalog number is empty. provera2 set to true
                                // marks the item as not yet in roba and stays true until the
                                // item's ZavisniTroskovi element.
                                if (kataloskiBroj.Length > 0)
                                 {
                                    MySqlCommand cmd = new MySqlCommand("SELECT * FROM roba WHERE KataloskiBroj = @KataloskiBroj", conn);
                                    cmd.Parameters.AddWithValue("@KataloskiBroj", kataloskiBroj);
                                    if (conn.State != ConnectionState.Open)
                                     {
                                        conn.Open();
                                    }
                                     if (cmd.ExecuteReader().HasRows == false)
                                     {
                                        provera2 = true;
                                    }
                                     if (conn.State == ConnectionState.Open)
                                     {
                                        conn.Close();
                                    }
                                }

                                else if (barKod.Length > 0)
                                 {
                                    MySqlCommand cmd = new MySqlCommand("SELECT * FROM roba WHERE SifraRobe = @SifraRobe", conn);
                                    cmd.Parameters.AddWithValue("@SifraRobe", barKod);
                                    if (conn.State != ConnectionState.Open)
                                     {
                                        conn.Open();
                                    }
                                     if (cmd.ExecuteReader().HasRows == false)
                                     {
                                        provera2 = true;
                                    }
                                     if (conn.State == ConnectionState.Open)
                                     {
                                        conn.Close();
                                    }
                                }

                                else
                                 {
                                    // An item with neither attribute stops the whole import before
                                    // any line is added, because this pass runs before the second
                                    // one.
                                    MessageBox.Show("Za automatski unos nove robe potrebno je da unesete" + Environment.NewLine + "kataloški broj ili bar kod, kao parametar XML taga Roba", "Podsetnik ...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                            }
                             if (reader1.NodeType == XmlNodeType.Element && reader1.Name == "NazivRobe")
                             {
                                // The name is captured only for items marked missing. Read moves
                                // to the text child, so Value holds the name.
                                if (provera2)
                                 {
                                    reader1.Read();
                                    nazivRobe = reader1.Value;
                                }
                            }
                             // ZavisniTroskovi acts as the end marker of an item. A missing item
                             // is inserted here using the name collected earlier, so NazivRobe
                             // must appear before ZavisniTroskovi inside each Roba. The flag is
                             // reset whether or not an insert happened.
                             if (reader1.NodeType == XmlNodeType.Element && reader1.Name == "ZavisniTroskovi")
                             {
                                if (provera2)
                                 {
                                    reader1.Read();
                                    // The new goods row takes idPoslovniPartner from the partner
                                    // selected now. That is before the second pass may move the
                                    // binding to the supplier from the XML.
                                    dodajRobu(nazivRobe, barKod, kataloskiBroj, Program.ConnectionString);
                                }
                                 provera2 = false;
                            }
                        }
                         // Holds the last purchase price read for the current item and is cleared
                         // by ProdajnaCena. A nonzero value at ZavisniTroskovi therefore means no
                         // sales price followed the purchase price.
                         decimal NabavnaCenaKojaNijeNula = 0;
                        while (reader.Read())
                         {
                            // The second pass fills the header fields and one line per Roba, in
                            // document order.
                            if (provera == true && reader.NodeType == XmlNodeType.Element && reader.Name == "Dobavljac")
                             {
                                // The same positional rule as for Roba applies: the first
                                // attribute is the PIB and the second the MaticniBroj. PIB is used
                                // whenever it is non-empty.
                                string pib = reader.GetAttribute(0);
                                string maticniBroj = reader.GetAttribute(1);
                                if (pib.Length > 0)
                                 {
                                    MySqlCommand cmd = new MySqlCommand("SELECT * FROM poslovnipartner WHERE PIB_JMBG = @PIB", conn);
                                    cmd.Parameters.AddWithValue("@PIB", pib);
                                    if (conn.State != ConnectionState.Open)
                                     {
                                        conn.Open();
                                    }

                                    MySqlDataReader reader4 = cmd.ExecuteReader();
                                    if (reader4.HasRows)
                                     {
                                        reader4.Read();
                                        int idPoslovnogPartneraIzXML = reader4.GetInt32("idPoslovniPartner");
                                        reader4.Close();
                                        // Moving the binding position makes the matched partner
                                        // the form's current partner for the rest of the import
                                        // and for later work on this calculation.
                                        int updatedPosition4 = PovezivanjePoslovnihPartnera.Find("idPoslovniPartner", idPoslovnogPartneraIzXML);
                                        PovezivanjePoslovnihPartnera.Position = updatedPosition4;
                                    }

                                    else
                                     {
                                        MessageBox.Show("Nepostojeći PIB !" + Environment.NewLine + "Ispravite XML ili unesite podatke o novom dobavljaču.", "Podsetnik ...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        reader4.Close();
                                        return;
                                    }
                                }

                                else if (maticniBroj.Length > 0)
                                 {
                                    MySqlCommand cmd = new MySqlCommand("SELECT * FROM poslovnipartner WHERE MaticniBroj = @MaticniBroj", conn);
                                    cmd.Parameters.AddWithValue("@MaticniBroj", maticniBroj);
                                    if (conn.State != ConnectionState.Open)
                                     {
                                        conn.Open();
                                    }

                                    MySqlDataReader reader4 = cmd.ExecuteReader();
                                    if (reader4.HasRows)
                                     {
                                        reader4.Read();
                                        int idPoslovnogPartneraIzXML = reader4.GetInt32("idPoslovniPartner");
                                        reader4.Close();
                                        int updatedPosition4 = PovezivanjePoslovnihPartnera.Find("idPoslovniPartner", idPoslovnogPartneraIzXML);
                                        PovezivanjePoslovnihPartnera.Position = updatedPosition4;
                                    }

                                    else
                                     {
                                        MessageBox.Show("Nepostojeći MB !" + Environment.NewLine + "Ispravite XML ili unesite podatke o novom dobavljaču.", "Podsetnik ...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        reader4.Close();
                                        return;
                                    }
                                }

                                else
                                 {
                                    MessageBox.Show("Za automatski unos poslovnog partnera potrebno je da unesete" + Environment.NewLine + "PIB ili matični broj kao parametar XML taga Dobavljac", "Podsetnik ...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    reader.Close();
                                    return;
                                }
                            }
                             // For each header element, Read moves to its text child, whose Value
                             // is copied into the control.
                             if (reader.NodeType == XmlNodeType.Element && reader.Name == "BrojFaktureDobavljaca")
                             {
                                reader.Read();
                                brFaktureDobavljaca.Text = reader.Value;
                            }
                             if (reader.NodeType == XmlNodeType.Element && reader.Name == "DatumFakture")
                             {
                                reader.Read();
                                string date = reader.Value;
                                // ParseExact accepts only a two-digit day and month and a
                                // four-digit year separated by dots. Any other text throws
                                // FormatException, which is not caught here.
                                DatumFakture.Value = DateTime.ParseExact(date, "dd.MM.yyyy", CultureInfo.CurrentCulture, DateTimeStyles.None);
                            }
                             if (reader.NodeType == XmlNodeType.Element && reader.Name == "DatumValute")
                             {
                                reader.Read();
                                string date = reader.Value;
                                DatumValute.Value = DateTime.ParseExact(date, "dd.MM.yyyy", CultureInfo.CurrentCulture, DateTimeStyles.None);
                            }
                             if (reader.NodeType == XmlNodeType.Element && reader.Name == "DatumPrometa")
                             {
                                reader.Read();
                                string date = reader.Value;
                                DatumPrometa.Value = DateTime.ParseExact(date, "dd.MM.yyyy", CultureInfo.CurrentCulture, DateTimeStyles.None);
                            }
                             // The Roba element starts a new line, and the elements that follow it
                             // fill that line until the next Roba.
                             if (reader.NodeType == XmlNodeType.Element && reader.Name == "Roba")
                             {
                                // A line is appended to the table and made the grid's current row.
                                // Setting Position to Count lands on that last row because
                                // BindingSource clamps out-of-range positions.
                                Dizajn.NovaStavka(dataGridViewStavke, TabelaStavkiUlazneFakture, ID_Zaglavlje);
                                PovezivanjeStavkiUlaznihFaktura.Position = PovezivanjeStavkiUlaznihFaktura.Count;
                                kataloskiBroj = reader.GetAttribute(0);
                                barKod = reader.GetAttribute(1);
                                // idRobe stays 1 when no roba row matches or both attributes are
                                // empty, so such a line gets idRoba 1.
                                int idRobe = 1;
                                if (kataloskiBroj.Length > 0)
                                 {
                                    MySqlCommand cmd = new MySqlCommand("SELECT * FROM roba WHERE KataloskiBroj = @KataloskiBroj", conn);
                                    cmd.Parameters.AddWithValue("@KataloskiBroj", kataloskiBroj);
                                    if (conn.State != ConnectionState.Open)
                                     {
                                        conn.Open();
                                    }
                                     MySqlDataReader reader4 = cmd.ExecuteReader();
                                    if (reader4.HasRows)
                                     {
                                        reader4.Read();
                                        idRobe = reader4.GetInt32("idRoba");
                                    }
                                    reader4.Close();
                                }

                                else if (barKod.Length > 0)
                                 {
                                    MySqlCommand cmd = new MySqlCommand("SELECT * FROM roba WHERE SifraRobe = @SifraRobe", conn);
                                    cmd.Parameters.AddWithValue("@SifraRobe", barKod);
                                    if (conn.State != ConnectionState.Open)
                                     {
                                        conn.Open();
                                    }
                                     MySqlDataReader reader4 = cmd.ExecuteReader();
                                    if (reader4.HasRows)
                                     {
                                        reader4.Read();
                                        idRobe = reader4.GetInt32("idRoba");
                                    }
                                    reader4.Close();
                                }
                                // The value is written to both the grid's current row and the
                                // binding's current row, which the Position assignment above made
                                // the new line.
                                dataGridViewStavke.CurrentRow.Cells["idRoba"].Value = idRobe;
                                ((DataRowView)PovezivanjeStavkiUlaznihFaktura.Current)["idRoba"] = idRobe;
                            }
                             if (reader.NodeType == XmlNodeType.Element && reader.Name == "Kolicina")
                             {
                                reader.Read();
                                // Quantity and prices are assigned as the raw XML text and are not
                                // parsed here.
                                dataGridViewStavke.CurrentRow.Cells["Kolicina"].Value = reader.Value;
                                ((DataRowView)PovezivanjeStavkiUlaznihFaktura.Current)["Kolicina"] = reader.Value;
                            }
                             if (reader.NodeType == XmlNodeType.Element && reader.Name == "NabavnaCena")
                             {
                                reader.Read();
                                dataGridViewStavke.CurrentRow.Cells["NabavnaCena"].Value = reader.Value;
                                ((DataRowView)PovezivanjeStavkiUlaznihFaktura.Current)["NabavnaCena"] = reader.Value;
                                // Convert.ToDecimal(string) parses with the current culture, so
                                // the decimal separator in the XML must match it. A non-numeric
                                // value throws FormatException.
                                NabavnaCenaKojaNijeNula = Convert.ToDecimal(reader.Value);
                            }
                             if (reader.NodeType == XmlNodeType.Element && reader.Name == "ProdajnaCena")
                             {
                                reader.Read();
                                dataGridViewStavke.CurrentRow.Cells["ProdajnaCena"].Value = reader.Value;
                                ((DataRowView)PovezivanjeStavkiUlaznihFaktura.Current)["ProdajnaCena"] = reader.Value;
                                NabavnaCenaKojaNijeNula = 0;
                            }
                             if (reader.NodeType == XmlNodeType.Element && reader.Name == "ZavisniTroskovi")
                             {
                                reader.Read();
                                dataGridViewStavke.CurrentRow.Cells["ZavisniTroskovi"].Value = reader.Value;
                                ((DataRowView)PovezivanjeStavkiUlaznihFaktura.Current)["ZavisniTroskovi"] = reader.Value;
                                // Example: an item with NabavnaCena 120 and no ProdajnaCena
                                // reaches this point with the flag at 120, so ProdajnaCena becomes
                                // 120. If ProdajnaCena came after NabavnaCena the flag is 0 and
                                // the sales price is kept. If it came before NabavnaCena, it is
                                // overwritten here.
                                if (NabavnaCenaKojaNijeNula > 0)
                                 {
                                    dataGridViewStavke.CurrentRow.Cells["ProdajnaCena"].Value = dataGridViewStavke.CurrentRow.Cells["NabavnaCena"].Value;
                                    ((DataRowView)PovezivanjeStavkiUlaznihFaktura.Current)["ProdajnaCena"] = dataGridViewStavke.CurrentRow.Cells["NabavnaCena"].Value;
                                    NabavnaCenaKojaNijeNula = 0;
                                }
                            }
                        }
                         // Recomputes every line in the binding, not just the imported ones.
                         // Example: ProdajnaCena 100, Kolicina 3 and Procenat 20 give
                         // ProdajnaVrednostBezPDV 300, IznosPDV 60 and ProdajnaVrednost 360. A
                         // DBNull in any of these columns makes Convert.ToDecimal throw
                         // InvalidCastException.
                         foreach (DataRowView redUFakturi in this.PovezivanjeStavkiUlaznihFaktura)
                         {
                            redUFakturi["ProdajnaVrednostBezPDV"] = Convert.ToDecimal(redUFakturi["ProdajnaCena"]) * Convert.ToDecimal(redUFakturi["Kolicina"]);
                            dataGridViewStavke.CurrentRow.Cells["ProdajnaVrednostBezPDV"].Value = Convert.ToDecimal(redUFakturi["ProdajnaCena"]) * Convert.ToDecimal(redUFakturi["Kolicina"]);
                            redUFakturi["IznosPDV"] = Convert.ToDecimal(redUFakturi["Procenat"]) / 100 * Convert.ToDecimal(redUFakturi["ProdajnaVrednostBezPDV"]);
                            dataGridViewStavke.CurrentRow.Cells["IznosPDV"].Value = Convert.ToDecimal(redUFakturi["Procenat"]) / 100 * Convert.ToDecimal(redUFakturi["ProdajnaVrednostBezPDV"]);
                            redUFakturi["ProdajnaVrednost"] = Convert.ToDecimal(redUFakturi["IznosPDV"]) + Convert.ToDecimal(redUFakturi["ProdajnaVrednostBezPDV"]);
                            dataGridViewStavke.CurrentRow.Cells["ProdajnaVrednost"].Value = Convert.ToDecimal(redUFakturi["IznosPDV"]) + Convert.ToDecimal(redUFakturi["ProdajnaVrednostBezPDV"]);
                        }
                         // Lines left without goods are dropped.
                         UkloniPrazneStavke();
                         // On the normal path both readers are closed here. IzracunajSume runs
                         // only after the empty lines have been removed.
                         reader1.Close();
                        reader.Close();
                        IzracunajSume();
                    }
                }
            }
        }
        /// <summary>
        /// Inserts one goods row with the given name, bar code and catalog number and fixed values
        /// for the other columns. The warehouse comes from Program.SifraMagacina and the partner
        /// from the current partner row; both are interpolated into the SQL text rather than passed
        /// as parameters. It opens its own connection from connString, separate from the form's
        /// conn used by the caller.
        /// </summary>
        public void dodajRobu(string noviNaziv, string barKod, string kataloskiBroj, string connString)
        {
            object carpe = 0;
            {
                {
                    {
                        // The trailing SELECT LAST_INSERT_ID() makes ExecuteScalar return the key
                        // generated for the row just inserted on this connection.
                        string postoji = $@"INSERT INTO roba (idPDV, idJedinicaMere, SifraRobe, NazivRobe, KolicinaNaZalihi, ProdajnaCena, Usluga, Magacin, MaloprodajnaCena, StaraSifra, idTipRobe, idPoslovniPartner, KataloskiBroj, MinimalnaKolicina, MaksimalnaKolicina) 
            VALUES (3, 1, @SifraRobe, @NazivRobe, 0, 0, 0, {Program.SifraMagacina}, 0, '', 1, {((DataRowView)PovezivanjePoslovnihPartnera.Current)["idPoslovniPartner"].ToString()}, @KataloskiBroj, 1, 1); SELECT LAST_INSERT_ID()";
                        using (MySqlConnection conn = new MySqlConnection(connString))
                         {
                            MySqlCommand cmd = new MySqlCommand(postoji, conn);
                            cmd.Parameters.AddWithValue("@SifraRobe", barKod);
                            cmd.Parameters.AddWithValue("@NazivRobe", noviNaziv);
                            cmd.Parameters.AddWithValue("@KataloskiBroj", kataloskiBroj);
                            {
                                try
                                 {
                                    conn.Open();
                                    carpe = cmd.ExecuteScalar();
                                    conn.Close();
                                }
                                catch (Exception ex)
                                 {
                                    // A failed insert is reported and swallowed, so carpe stays 0
                                    // and the caller's import goes on. The second pass then finds
                                    // no match for that item and gives its line idRobe 1.
                                    MessageBox.Show("Greska u unosu nove robe" + Environment.NewLine + ex.Message);
                                }
                            }
                        }
                    }
                }
            }
             var newIdRobe = Convert.ToInt32(carpe);
        }
        /// <summary>
        /// Disposes the components container only when called with disposing true, then lets Form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
             {
                components.Dispose();
            }
             base.Dispose(disposing);
        }
    }
}
