/*
 * Keeps the advance invoices of the session's warehouse: header rows in zaglavlje carrying the
 * form's marker, their lines in stavkeavansa, and links to final invoices in vezaavansa. The load
 * handler builds one adapter per table, fills and binds them to the two grids, the header text
 * boxes and the partner combo, and attaches the change handlers only after everything is filled.
 * The connection conn serves the links, the partners and the number query, and con2 serves the
 * advances and their lines. When a final invoice opens the form, the chosen grid rows
 * (izabraniDokumenti) drive every link and unlink step, first through single statements on their
 * own connection and then through the link table's adapter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.NorrevexUtil;

namespace RMPCSharpMySql.Veleprodaja.Avansi
{
    public partial class Primljeni : Form
    {
        #region Ostali dogadjaji
        /// <summary>
        /// Builds all data access in one pass when the form loads, and the Load lambda from the
        /// constructor depends on it: that lambda touches TabelaAvansa and PovezivanjeAvansa, which
        /// exist only after this method has run.
        /// </summary>
        private void Avansi_Load(object sender, EventArgs e)
        {
            pDVTableAdapter.Fill(dataSetCRStampe.PDV);
            // The menu item's Enabled value is captured before
            // PodesiOmogucenostPovezivanjaSaAvansima overwrites it. Without this capture, that
            // method would combine the invoice flag with its own earlier result instead of with
            // the form's setting.
            povezivanjeJeDozvoljeno = povezivanjeSaKonacnimRacunomToolStripMenuItem.Enabled;
            if (!DesignMode)
            {

                Hide();
                #region prilagodjavanje zavisno od podesavanja PDV, ukoliko je prijem robe PDV obveznik
                // Without VAT liability, the three VAT columns, the VAT total and the status bar
                // amount are hidden. The data is still loaded and saved.
                if (!Program.PDVObveznik)
                {
                    dataGridView2.Columns["ProcenatPDV"].Visible = false;
                    dataGridView2.Columns["IznosPDV"].Visible = false;
                    dataGridView2.Columns["IznosStavkeBezPDV"].Visible = false;
                    sumaSaPDV.Visible = false;
                    statusBarIznosFakture.Visible = false;
                }
                #endregion
                #region inicijalne postavke veza za form...
                TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera = true;
                toolTip1.SetToolTip(pictureBox1, "Otvara sifrarnik poslovnih partnera");
                // Two connections let the adapters of one group work apart from the other group's:
                // links, partners and the highest-number query use conn, while advances and their
                // lines use con2.
                conn = new MySqlConnection(Program.ConnectionString);
                con2 = new MySqlConnection(Program.ConnectionString);
                AdapterTabeleVezaAvansa = new MySqlDataAdapter("SELECT * FROM vezaavansa", conn);
                // A deleted DataRow has only original values, so the key is read from the Original
                // version. The Current version of a deleted row cannot be read.
                AdapterTabeleVezaAvansa.DeleteCommand = new MySql.Data.MySqlClient.MySqlCommand("DELETE FROM vezaavansa WHERE idVezaAvansa = ?idVezaAvansa;", conn);
                AdapterTabeleVezaAvansa.DeleteCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?idVezaAvansa", MySql.Data.MySqlClient.MySqlDbType.UInt32, 10, "idVezaAvansa")).SourceVersion = System.Data.DataRowVersion.Original;
                // Only the two header ids of a link can change, and the row is found by its own
                // key idVezaAvansa.
                AdapterTabeleVezaAvansa.UpdateCommand = new MySql.Data.MySqlClient.MySqlCommand("UPDATE vezaavansa \r\n    SET\r\n\r\n    idZaglavlje1 = ?idZaglavlje1,\r\n    idZaglavlje2 = ?idZaglavlje2\r\n\r\n    WHERE idVezaAvansa=?idVezaAvansa;\r\n", conn);
                AdapterTabeleVezaAvansa.UpdateCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?idZaglavlje1", MySql.Data.MySqlClient.MySqlDbType.UInt32, 10, "idZaglavlje1"));
                AdapterTabeleVezaAvansa.UpdateCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?idZaglavlje2", MySql.Data.MySqlClient.MySqlDbType.UInt32, 10, "idZaglavlje2"));
                AdapterTabeleVezaAvansa.UpdateCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?idVezaAvansa", MySql.Data.MySqlClient.MySqlDbType.UInt32, 10, "idVezaAvansa"));
                // LAST_INSERT_ID() is returned under the column name idVezaAvansa. The adapter
                // copies the first returned row into the inserted DataRow, so a row added with a
                // null id gets its database key.
                AdapterTabeleVezaAvansa.InsertCommand = new MySql.Data.MySqlClient.MySqlCommand("INSERT INTO vezaavansa (idZaglavlje1, idZaglavlje2) \r\n    VALUES (?idZaglavlje1, ?idZaglavlje2); \r\nSELECT LAST_INSERT_ID() AS idVezaAvansa", conn);
                AdapterTabeleVezaAvansa.InsertCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?idZaglavlje1", MySql.Data.MySqlClient.MySqlDbType.UInt32, 10, "idZaglavlje1"));
                AdapterTabeleVezaAvansa.InsertCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?idZaglavlje2", MySql.Data.MySqlClient.MySqlDbType.UInt32, 10, "idZaglavlje2"));
                // All links are held in memory, so DaLiSuUParu can test a pair without a query.
                AdapterTabeleVezaAvansa.Fill(TabelaVezaAvansa);
                // BrojKalkulacijeFakture is text, so it is also converted to a signed number for
                // sorting. For example, numbers "9" and "10" sort as 9, 10 instead of "10", "9".
                string select = @"SELECT z.BrojKalkulacijeFakture,
         z.DatumDokumenta,
         z.idZaglavlje,
         p.idPoslovniPartner,
         p.Kupac,
         z.DatumKnjizenja,
         z.OsnovZaFakturisanje,
         z.Iznos,
         z.NapomenaPDV,
         z.NapomenaGore,
         z.NapomenaDole,
         z.SaRabatom,
         z.DatumPrometaDobara,
         p.Naziv,
         z.Status,
         CONVERT(z.BrojKalkulacijeFakture,signed) AS BrojKalkulacijeFakturePoKojojSortiraGrid,
         z.idMagacin
         
  FROM zaglavlje z
  JOIN poslovnipartner p USING (idPoslovniPartner)
  JOIN magacin m USING(idMagacin)
";
                // Shows only advances of visible partners (Prikazi=1), with this form's marker
                // ('a' or 'b') and in the session's warehouse. The marker and warehouse are placed
                // into the text when the adapter is built, not at each fill.
                AdapterTabeleAvansa = new MySqlDataAdapter(select + "WHERE p.Prikazi=1 AND z.Opis='" + OZNAKA_U_ZAGLAVLJU + "' AND m.idMagacin=" + Program.SifraMagacina, con2);
                // The combo offers the same visible partners that the advance query admits, so
                // every listed advance's partner can be found in it.
                AdapterTabelePoslovnihPartnera = new MySqlDataAdapter(@"SELECT * 
                                                                    FROM poslovnipartner p
                                                                    WHERE p.Prikazi=1", conn);

                PoslednjiBrojKalkulacije = new MySqlCommand(cmdPoslednjiBrojKalkulacije, conn);
                TabelaAvansa = new DataTable();
                TabelaPoslovnihPartnera = new DataTable();
                TabelaStavkiAvansa = new DataTable();

                PovezivanjeAvansa = new BindingSource();
                PovezivanjeStavkiAvansa = new BindingSource();
                PovezivanjeTabelePoslovnihPartnera = new BindingSource();
                AdapterTabeleAvansa.Fill(TabelaAvansa);
                PovezivanjeAvansa.DataSource = TabelaAvansa;
                // With no advance, the id "0" keeps the lines query complete. Fill then still
                // gives TabelaStavkiAvansa its columns, which the line grid's bindings and the
                // update commands need.
                string ident = "";
                if (PovezivanjeAvansa.Position != -1)
                {
                    ident = ((DataRowView)PovezivanjeAvansa.Current)["idZaglavlje"].ToString();
                }
                else { ident = "0"; }
                AdapterTabeleStavkiAvansa = new MySqlDataAdapter(stavkeAdapterCommand + ident, con2);
                AdapterTabeleStavkiAvansa.Fill(TabelaStavkiAvansa);
                PovezivanjeStavkiAvansa.DataSource = TabelaStavkiAvansa;

                // With AutoGenerateColumns off, only the designer's columns show, each tied to a
                // data column by name. A column renamed in the query must be renamed here too.
                dataGridView2.AutoGenerateColumns = false;
                dataGridView2.DataSource = PovezivanjeStavkiAvansa;
                dataGridView2.Columns["NazivStavkeAvansa"].DataPropertyName = "NazivStavkeAvansa";
                dataGridView2.Columns["IznosStavkeSaPDV"].DataPropertyName = "IznosStavkeSaPDV";
                dataGridView2.Columns["ProcenatPDV"].DataPropertyName = "ProcenatPDV";
                dataGridView2.Columns["IznosPDV"].DataPropertyName = "IznosPDV";
                dataGridView2.Columns["IznosStavkeBezPDV"].DataPropertyName = "IznosStavkeBezPDV";

                bindingNavigator1.BindingSource = PovezivanjeAvansa;
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = PovezivanjeAvansa;
                dataGridView1.Columns["BrojKalkulacijeFakture"].DataPropertyName = "BrojKalkulacijeFakture";
                dataGridView1.Columns["DatumDokumenta"].DataPropertyName = "DatumDokumenta";
                dataGridView1.Columns["Status"].DataPropertyName = "Status";
                // The grid column named Kupac shows the partner's Naziv, not the Kupac field of
                // the query.
                dataGridView1.Columns["Kupac"].DataPropertyName = "Naziv";

                AdapterTabelePoslovnihPartnera.Fill(TabelaPoslovnihPartnera);
                PovezivanjeTabelePoslovnihPartnera.DataSource = TabelaPoslovnihPartnera;
                // The combo is bound only to the partner list, not to the advance's
                // idPoslovniPartner. Which partner it shows for an advance is left to the position
                // handlers attached below.
                KupacComboBox.DataSource = PovezivanjeTabelePoslovnihPartnera;
                KupacComboBox.DisplayMember = "Naziv";
                brojFaktureTextBox.DataBindings.Add(new Binding("Text", PovezivanjeAvansa, "BrojKalkulacijeFakture"));
                NapomenaOPoreskomOslobadjanjuTextBox.DataBindings.Add(new Binding("Text", PovezivanjeAvansa, "NapomenaPDV"));
                NapomenaGoreTextBox.DataBindings.Add(new Binding("Text", PovezivanjeAvansa, "NapomenaGore"));
                NapomenaDoleTextBox.DataBindings.Add(new Binding("Text", PovezivanjeAvansa, "NapomenaDole"));
                OsnovZaFakturisanjeTextBox.DataBindings.Add(new Binding("Text", PovezivanjeAvansa, "OsnovZaFakturisanje"));
                // Formatting is enabled and the value goes to the row as soon as the picker
                // changes. For an advance whose DatumDokumenta is DBNull, the picker shows
                // DateTime.Now, taken when this binding is made.
                dateTimePicker1.DataBindings.Add(new Binding("Value", PovezivanjeAvansa, "DatumDokumenta", true, DataSourceUpdateMode.OnPropertyChanged, DateTime.Now, ""));
                #region Pravljenje komandi
                deleteStavke = new MySqlCommand();
                deleteStavke.CommandText = "DELETE FROM stavkeavansa WHERE idStavkeAvansa=?idStavkeAvansa";
                deleteStavke.Parameters.Add(new MySqlParameter("?idStavkeAvansa", MySqlDbType.UInt32, 4, "idStavkeAvansa"));
                deleteStavke.Connection = con2;
                updateStavke = new MySqlCommand();
                // Every editable field of a line is written, including idZaglavlje2, the final
                // invoice it is linked with. The row is found by the original idStavkeAvansa, so a
                // key changed in memory still matches its database row.
                updateStavke.CommandText = @"UPDATE stavkeavansa SET NazivStavkeAvansa=?NazivStavkeAvansa
    , IznosStavkeSaPDV=?IznosStavkeSaPDV
    , ProcenatPDV=?ProcenatPDV
    , IznosPDV=?IznosPDV
    , IznosStavkeBezPDV=?IznosStavkeBezPDV
    , idZaglavlje2=?idZaglavlje2
    , idTipRobe = ?idTipRobe

    WHERE idStavkeAvansa=?idStavkeAvansa";
                updateStavke.Parameters.Add(new MySqlParameter("?NazivStavkeAvansa", MySqlDbType.VarChar, 200, "NazivStavkeAvansa"));
                updateStavke.Parameters.Add(new MySqlParameter("?IznosStavkeSaPDV", MySqlDbType.Decimal, 18, "IznosStavkeSaPDV"));
                updateStavke.Parameters.Add(new MySqlParameter("?ProcenatPDV", MySqlDbType.Int32, 2, "ProcenatPDV"));
                updateStavke.Parameters.Add(new MySqlParameter("?IznosPDV", MySqlDbType.Decimal, 18, "IznosPDV"));
                updateStavke.Parameters.Add(new MySqlParameter("?IznosStavkeBezPDV", MySqlDbType.Decimal, 18, "IznosStavkeBezPDV"));
                updateStavke.Parameters.Add(new MySqlParameter("?idTipRobe", MySqlDbType.UInt32, 10, "idTipRobe"));
                updateStavke.Parameters.Add(new MySqlParameter("?idZaglavlje2", MySqlDbType.UInt32, 10, "idZaglavlje2"));
                updateStavke.Parameters.Add(new MySqlParameter("?idStavkeAvansa", MySqlDbType.UInt32, 10, "idStavkeAvansa")).SourceVersion = DataRowVersion.Original;
                updateStavke.Connection = con2;
                insertStavke = new MySqlCommand();
                // The key is sent as null so the database assigns it. The statement then appends
                // stavkeAdapterCommand with the parameter ?idZaglavlje in place of the id, so the
                // advance's lines are selected right after the insert.
                insertStavke.CommandText = @"INSERT INTO stavkeavansa 
    (idStavkeAvansa
    ,idZaglavlje
    ,NazivStavkeAvansa
    ,IznosStavkeSaPDV
    ,ProcenatPDV
    ,IznosPDV
    ,IznosStavkeBezPDV
    ,idZaglavlje2
    ,idTipRobe)

    VALUES
    (null
    ,?idZaglavlje
    ,?NazivStavkeAvansa
    ,?IznosStavkeSaPDV
    ,?ProcenatPDV
    ,?IznosPDV
    ,?IznosStavkeBezPDV
    ,?idZaglavlje2
    ,?idTipRobe)
;" + stavkeAdapterCommand + "?idZaglavlje";
                insertStavke.Parameters.Add(new MySqlParameter("?idZaglavlje", MySqlDbType.UInt32, 10, "idZaglavlje"));
                insertStavke.Parameters.Add(new MySqlParameter("?NazivStavkeAvansa", MySqlDbType.VarChar, 200, "NazivStavkeAvansa"));
                insertStavke.Parameters.Add(new MySqlParameter("?IznosStavkeSaPDV", MySqlDbType.Decimal, 18, "IznosStavkeSaPDV"));
                insertStavke.Parameters.Add(new MySqlParameter("?ProcenatPDV", MySqlDbType.Int32, 2, "ProcenatPDV"));
                insertStavke.Parameters.Add(new MySqlParameter("?IznosPDV", MySqlDbType.Decimal, 18, "IznosPDV"));
                insertStavke.Parameters.Add(new MySqlParameter("?IznosStavkeBezPDV", MySqlDbType.Decimal, 18, "IznosStavkeBezPDV"));
                insertStavke.Parameters.Add(new MySqlParameter("?idTipRobe", MySqlDbType.UInt32, 10, "idTipRobe"));
                insertStavke.Parameters.Add(new MySqlParameter("?idZaglavlje2", MySqlDbType.UInt32, 10, "idZaglavlje2"));
                insertStavke.Connection = con2;
                AdapterTabeleStavkiAvansa.UpdateCommand = updateStavke;
                AdapterTabeleStavkiAvansa.DeleteCommand = deleteStavke;
                AdapterTabeleStavkiAvansa.InsertCommand = insertStavke;
                deleteAvansa = new MySqlCommand();
                // Deletes only the header row. Its lines and links are not touched by this
                // statement.
                deleteAvansa.CommandText = "DELETE FROM zaglavlje WHERE idZaglavlje=?idZaglavlje";
                deleteAvansa.Parameters.Add("?idZaglavlje", MySqlDbType.UInt32, 4, "idZaglavlje");
                deleteAvansa.Connection = con2;
                updateAvansa = new MySqlCommand();
                // After the update, the header id is selected again by marker, number, partner and
                // warehouse, and the adapter maps that returned row back onto the updated DataRow.
                updateAvansa.CommandText = @"UPDATE zaglavlje SET
                                                DatumDokumenta=?MySqlDatumDokumenta,
                                                Status=?Status,
                                                Iznos=?Iznos,
                                                NapomenaGore=?NapomenaGore,
                                                NapomenaDole=?NapomenaDole,
                                                NapomenaPDV=?NapomenaPDV,
                                                DatumPrometaDobara=?MySqlDatumPrometaDobara,
                                                OsnovZaFakturisanje=?OsnovZaFakturisanje,
                                                DatumKnjizenja=?MySqlDatumKnjizenja,
                                                idPoslovniPartner=?idPoslovniPartner,
                                                BrojKalkulacijeFakture=?BrojKalkulacijeFakture
                                         WHERE idZaglavlje=?idZaglavlje;
SELECT idZaglavlje
    FROM zaglavlje z
    WHERE z.opis='" + OZNAKA_U_ZAGLAVLJU + "' AND z.BrojKalkulacijeFakture=?BrojKalkulacijeFakture AND z.idPoslovniPartner=?idPoslovniPartner AND z.idMagacin=" + Program.SifraMagacina;
                updateAvansa.Parameters.Add(new MySqlParameter("?MySqlDatumDokumenta", MySqlDbType.DateTime, 0, "DatumDokumenta"));
                updateAvansa.Parameters.Add(new MySqlParameter("?NapomenaGore", MySqlDbType.String, 120, "NapomenaGore"));
                updateAvansa.Parameters.Add(new MySqlParameter("?NapomenaDole", MySqlDbType.String, 120, "NapomenaDole"));
                updateAvansa.Parameters.Add(new MySqlParameter("?NapomenaPDV", MySqlDbType.String, 120, "NapomenaPDV"));
                updateAvansa.Parameters.Add(new MySqlParameter("?MySqlDatumPrometaDobara", MySqlDbType.DateTime, 0, "DatumPrometaDobara"));
                updateAvansa.Parameters.Add(new MySqlParameter("?MySqlDatumKnjizenja", MySqlDbType.DateTime, 0, "DatumKnjizenja"));
                updateAvansa.Parameters.Add(new MySqlParameter("?OsnovZaFakturisanje", MySqlDbType.String, 120, "OsnovZaFakturisanje"));
                updateAvansa.Parameters.Add(new MySqlParameter("?idPoslovniPartner", MySqlDbType.UInt32, 4, "idPoslovniPartner"));
                updateAvansa.Parameters.Add(new MySqlParameter("?BrojKalkulacijeFakture", MySqlDbType.String, 30, "BrojKalkulacijeFakture"));
                updateAvansa.Parameters.Add(new MySqlParameter("?Status", MySqlDbType.Bit, 1, "Status"));
                updateAvansa.Parameters.Add(new MySqlParameter("?Iznos", MySqlDbType.Decimal, 20, "Iznos"));
                updateAvansa.Parameters.Add(new MySqlParameter("?idZaglavlje", MySqlDbType.UInt32, 4, "idZaglavlje"));
                updateAvansa.Connection = con2;
                insertAvansa = new MySqlCommand();
                // The new header gets an empty BrojDokumenta, the form's marker as Opis and 0.00
                // as SaRabatom. The same ?idMagacin fills both idMagacin and idMagacin2. The new
                // id is then found by marker, number, partner and warehouse. If two advances share
                // a number and partner, more rows come back, and only the first is mapped onto the
                // new row.
                insertAvansa.CommandText = @"INSERT INTO zaglavlje (idPoslovniPartner,
                                                                DatumDokumenta,
                                                                DatumKnjizenja,
                                                                DatumPrometaDobara,
                                                                BrojDokumenta,
                                                                BrojKalkulacijeFakture,
                                                                Opis,
                                                                SaRabatom,
                                                                OsnovZaFakturisanje,
                                                                NapomenaDole,
                                                                NapomenaGore,
                                                                NapomenaPDV,
                                                                Status,
                                                                idMagacin,
                                                                DatumValute,
                                                                idMagacin2)
                                        VALUES(
                                        ?idPoslovniPartner,
                                        ?MySqlDatumDokumenta, 
                                        ?MySqlDatumKnjizenja,
                                        ?MySqlDatumPrometaDobara,
                                        '',
                                        ?BrojKalkulacijeFakture,
                                        '" + OZNAKA_U_ZAGLAVLJU + @"',  
                                        0.00,
                                        ?OsnovZaFakturisanje,
                                        ?NapomenaDole,
                                        ?NapomenaGore,
                                        ?NapomenaPDV,
                                        ?Status,
                                        ?idMagacin,
                                        ?MySqlDatumValute,
                                        ?idMagacin);


                                        SELECT z.idZaglavlje
                                        FROM zaglavlje z
                                        WHERE opis='" + OZNAKA_U_ZAGLAVLJU + "' AND BrojKalkulacijeFakture=?BrojKalkulacijeFakture AND z.idPoslovniPartner=?idPoslovniPartner AND idMagacin=" + Program.SifraMagacina;
                insertAvansa.Parameters.Add(new MySqlParameter("?MySqlDatumDokumenta", MySqlDbType.DateTime, 0, "DatumDokumenta"));
                insertAvansa.Parameters.Add(new MySqlParameter("?MySqlDatumPrometaDobara", MySqlDbType.DateTime, 0, "DatumPrometaDobara"));
                insertAvansa.Parameters.Add(new MySqlParameter("?MySqlDatumKnjizenja", MySqlDbType.DateTime, 0, "DatumKnjizenja"));
                // DatumValute has a fixed value rather than a source column. It is the time the
                // form loaded, so every advance inserted in this window gets that same date.
                insertAvansa.Parameters.Add(new MySqlParameter("?MySqlDatumValute", DateTime.Now));
                insertAvansa.Parameters.Add(new MySqlParameter("?idPoslovniPartner", MySqlDbType.UInt32, 4, "idPoslovniPartner"));
                // The number parameter here has size 12, while the update command's has 30, so the
                // two commands send the number with different sizes.
                insertAvansa.Parameters.Add(new MySqlParameter("?BrojKalkulacijeFakture", MySqlDbType.String, 12, "BrojKalkulacijeFakture"));
                insertAvansa.Parameters.Add(new MySqlParameter("?OsnovZaFakturisanje", MySqlDbType.String, 120, "OsnovZaFakturisanje"));
                insertAvansa.Parameters.Add(new MySqlParameter("?NapomenaDole", MySqlDbType.String, 120, "NapomenaDole"));
                insertAvansa.Parameters.Add(new MySqlParameter("?NapomenaGore", MySqlDbType.String, 120, "NapomenaGore"));
                insertAvansa.Parameters.Add(new MySqlParameter("?NapomenaPDV", MySqlDbType.String, 120, "NapomenaPDV"));
                insertAvansa.Parameters.Add(new MySqlParameter("?idMagacin", MySqlDbType.UInt32, 4, "idMagacin"));
                insertAvansa.Parameters.Add(new MySqlParameter("?Status", MySqlDbType.Bit, 1, "Status"));
                insertAvansa.Connection = con2;
                AdapterTabeleAvansa.UpdateCommand = updateAvansa;
                AdapterTabeleAvansa.DeleteCommand = deleteAvansa;
                AdapterTabeleAvansa.InsertCommand = insertAvansa;
                #endregion
                // The timer's handler runs once at once, so its work is done before the first
                // tick.
                timerDatum_Tick(null, null);
                // The handlers are attached only after all tables are filled and bound, so filling
                // and first binding raise none of them. Changes in both the advance table and the
                // line table go to the same ColumnChanged handler.
                PovezivanjeTabelePoslovnihPartnera.PositionChanged += PovezivanjeTabelePoslovnihPartnera_PositionChanged;
                PovezivanjeAvansa.PositionChanged += PovezivanjeAvansa_PositionChanged;
                TabelaAvansa.ColumnChanged += TabelaAvansa_ColumnChanged;
                TabelaStavkiAvansa.ColumnChanged += TabelaAvansa_ColumnChanged;
                #endregion
                Privilegije pr = new Privilegije(Program.ConnectionString, Program.Korisnik);
                // Prava holds what IscitajPrava returns for the session's user.
                Prava = pr.IscitajPrava();
                TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera = true;
                // The saved size and position of the window named "Avansi" are applied.
                // PrethodnoStanje is then seeded so that the first SizeChanged compares against
                // the restored state.
                pozicija = new PozicioniranjeProzora(Program.ImeRadnogPrograma, "Avansi");
                pozicija.ProcitajStanjeProzora(this);
                PrethodnoStanje = this.WindowState;
                // Closed maximized, it opens maximized again.
                FormClosed += (s, e) => pozicija.SnimiStanjeProzora(this);
                // Leaving the advance grid ends the current edit, so a value typed in the grid
                // reaches the DataRow before a menu command saves.
                dataGridView1.LostFocus += dataGridView1_LostFocus;
                PostaviNatpisProzora();
                PostaviNatpiseUMenijimaINaOstalimMestima();
                // For given advances, the line grid headers read "isplate" where they say
                // "uplate". Replace is case-sensitive, so "Uplate" with a capital letter stays as
                // it is.
                if (UPitanjuSuDatiAvansi)
                {
                    foreach (DataGridViewColumn col in dataGridView2.Columns)
                    {
                        col.HeaderText = col.HeaderText.Replace("uplate", "isplate");
                    }
                }
            }
        }

        protected void PostaviNatpisProzora()
        {
            // A form opened for linking keeps its title and adds five spaces and the warehouse
            // name. Otherwise the title is rebuilt, for example "Primljeni avansi" plus seven
            // spaces plus the warehouse name.
            this.Text = (povezivanjeSaAvansima ? this.Text + "     " : PrviDeoNatpisaProzora + "       ") + Program.ImeMagacina;
        }

        private void PostaviNatpiseUMenijimaINaOstalimMestima()
        {
            // The captions speak of costings (kalkulacija) for given advances and of final
            // invoices for received ones. Only the given case renames label4, to "Dobavljač".
            if (UPitanjuSuDatiAvansi)
            {
                poveziSaAvansom.Text = "Poveži sa kalkulacijom";
                poveziSaAvansom.ToolTipText = "Poveži izabrani avans sa kalkulacijom";
                brisiPovezanostSaAvansom.Text = "Briši povezanost sa kalkulacijom";
                brisiPovezanostSaAvansom.ToolTipText = "Izbriše povezanost izabranih avansa sa trenutno izabranom kalkulacijom";
                povezivanjeSaKonacnimRacunomToolStripMenuItem.Text = "Povezivanje sa kalkulacijom";
                poveziSaKonacnimRacunomToolStripMenuItem.ToolTipText = "Povezuje izabrani avansni račun sa izabranom kalkulacijom";
                brisiPovezanostSaKonacnimRacunomToolStripMenuItem.ToolTipText = "Izbriše povezanost izabranih avansnih računa sa izabranom kalkulacijom";
                label4.Text = "Dobavljač";
            }
            else
            {
                poveziSaAvansom.Text = "Poveži sa konačnim računom";
                poveziSaAvansom.ToolTipText = "Poveži izabrani avans sa konačnim računom";
                brisiPovezanostSaAvansom.Text = "Briši povezanost sa konačnim računom";
                brisiPovezanostSaAvansom.ToolTipText = "Izbriše povezanost izabranih avansa sa trenutno izabranim konačnim računom";
                povezivanjeSaKonacnimRacunomToolStripMenuItem.Text = "Povezivanje sa konačnim računom";
                poveziSaKonacnimRacunomToolStripMenuItem.ToolTipText = "Povezuje izabrani avansni račun sa izabranim konačnim računom";
                brisiPovezanostSaKonacnimRacunomToolStripMenuItem.ToolTipText = "Izbriše povezanost izabranih avansnih računa sa izabranim konačnim računom";
            }

        }
        private void Avansi_SizeChanged(object sender, EventArgs e)
        {
            // Only a change out of the maximized state reloads the saved position, so a window
            // leaving maximized returns to its saved bounds. A change that starts from a normal
            // window keeps its new size. The state is recorded after each change for the next
            // comparison.
            if (PrethodnoStanje == FormWindowState.Maximized)
            {
                pozicija.ProcitajStanjeProzoraPozicija(this);
            }
            PrethodnoStanje = this.WindowState;
        }
        private void toolStripStatusLabel1_Click(object sender, EventArgs e)
        {
            Program.PozoviWebStranicu(Pomoc_na_internetu.Draminova_prezentacija);
        }

        private void dataGridView2_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
        }

        /// <summary>
        /// Linking from the menu is enabled only when the form was not opened from an invoice and
        /// the menu item was enabled at load. For example, opened from an invoice it is always
        /// disabled.
        /// </summary>
        private void PodesiOmogucenostPovezivanjaSaAvansima()
        {
            povezivanjeSaKonacnimRacunomToolStripMenuItem.Enabled = !pozvanIzFakture && povezivanjeJeDozvoljeno;
        }

        /// <summary>
        /// The menu item forwards to the button, so both go through poveziSaAvansom_Click.
        /// </summary>
        private void poveziSaKonacnimRacunomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            poveziSaAvansom.PerformClick();
        }

        private void poveziSaAvansom_Click(object sender, EventArgs e)
        {
            // Outside invoice mode nothing is linked, and the click only refreshes the view.
            if (pozvanIzFakture)
            {
                // Lines are moved to the invoice before the link rows are added.
                NapraviStavkeVezanogKonacnogRacuna();
                // One link row is added for each chosen advance and each target invoice, skipping
                // pairs already stored. For example, advances {5, 7} and invoice {20} with (5, 20)
                // already linked add only (7, 20). The null id is filled from LAST_INSERT_ID when
                // the adapter inserts the row.
                foreach (object[] idAvansa in izabraniDokumenti)
                {
                    foreach (uint idKonacnogRacuna in IzabraniIDZaglavlje)
                    {
                        // idAvansa[0] is safe to unbox as uint because izabraniDokumenti stores it
                        // through Convert.ToUInt32.
                        if (!DaLiSuUParu((uint)idAvansa[0], idKonacnogRacuna))
                        {
                            TabelaVezaAvansa.Rows.Add(new object[] { null, (uint)idAvansa[0], idKonacnogRacuna });
                        }
                    }
                }
                // Only the rows added above are pending in TabelaVezaAvansa, so this sends them
                // through the insert command on conn.
                AdapterTabeleVezaAvansa.Update(TabelaVezaAvansa);
                SnimiFakturu();
            }
            OsvezavanjePrikaza();
            Refresh();
        }

        private void brisiPovezanostSaKonacnimRacunomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            brisiPovezanostSaAvansom.PerformClick();
        }

        /// <summary>
        /// The same button has two meanings. Opened from an invoice, it returns OK and leaves the
        /// unlinking of IzabraniDokumenti to the caller. Otherwise it unlinks the chosen advances
        /// itself after a yes/no question.
        /// </summary>
        private void brisiPovezanostSaAvansom_Click(object sender, EventArgs e)
        {
            if (pozvanIzFakture)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                // The question names costings for given advances and final invoices for received
                // ones.
                if (MessageBox.Show(string.Format("Da li želite izbrisati povezanost izabranih avansa sa {0}?", UPitanjuSuDatiAvansi ? "kalkulacijama" : "konačnim računima"), "Obaveštenje...", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    IzbrisiPovezanostIzabranih();
                    OsvezavanjePrikaza();
                    Refresh();
                }
            }
        }

        #endregion

        /// <summary>
        /// The value is the column expression for the VAT percent. Assignments to it are ignored.
        /// </summary>
        protected string deo_za_procenat_PDV
        {
            get
            {
                return ProcenatUZavisnostiPDVObveznistva;
            }
            set
            {
            }
        }
        /// <summary>
        /// The base form gives no price expression, and assignments to it are ignored.
        /// </summary>
        protected virtual string deo_za_cenu
        {
            get
            {
                return string.Empty;
            }
            set { }
        }

        private MySqlConnection conn, con2;
        private MySqlDataAdapter AdapterTabeleAvansa, AdapterTabeleStavkiAvansa, AdapterTabelePoslovnihPartnera, AdapterTabeleVezaAvansa;
        private DataTable TabelaAvansa, TabelaStavkiAvansa, TabelaPoslovnihPartnera;
        /// <summary>
        /// This table is created with the form, unlike the other tables, which are created in the
        /// load handler. Its rows carry null idVezaAvansa until the adapter inserts them.
        /// </summary>
        private DataTable TabelaVezaAvansa = new DataTable("vezaavansa");
        private BindingSource PovezivanjeAvansa, PovezivanjeStavkiAvansa, PovezivanjeTabelePoslovnihPartnera;
        private MySqlCommand insertAvansa, updateAvansa, deleteAvansa, insertStavke, updateStavke, deleteStavke, PoslednjiBrojKalkulacije;
        /// <summary>
        /// The load handler sets this flag before binding and sets it again after reading the
        /// privileges.
        /// </summary>
        private bool TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera;
        private int TrenutnaPozicijaPovezivanja = -1;
        private int Prava;
        private PozicioniranjeProzora pozicija;
        private FormWindowState PrethodnoStanje;
        private readonly bool UPitanjuSuDatiAvansi;
        /// <summary>
        /// zaglavlje.Opis of received advances ('a'), or of given ones ('b').
        /// </summary>
        private readonly string OZNAKA_U_ZAGLAVLJU;
        private readonly string PrviDeoNatpisaProzora;
        // Linking with a final invoice, as the invoice that opens this form asks.
        private readonly bool pozvanIzFakture, povezivanjeSaAvansima, BrisanjeVezeSaAvansima;
        /// <summary>
        /// datumKonacne holds the final invoice's date in the invariant MM/dd/yyyy form.
        /// idZaglavljeZaPovezivanje holds the ids of the already linked advances as text.
        /// </summary>
        private readonly string datumKonacne, idZaglavljeZaPovezivanje;
        private readonly uint idKupcaZaPovezivanje;
        /// <summary>
        /// The menu item's Enabled value as found at load. PodesiOmogucenostPovezivanjaSaAvansima
        /// combines it with the invoice flag.
        /// </summary>
        private bool povezivanjeJeDozvoljeno;

        /// <summary>
        /// The received advances of the session's warehouse, or the given ones (datiAvansi).
        /// </summary>
        public Primljeni(bool datiAvansi)
        {
            InitializeComponent();
            UPitanjuSuDatiAvansi = datiAvansi;
            // The marker decides which zaglavlje rows every query, insert and number lookup of
            // this form reads and writes.
            OZNAKA_U_ZAGLAVLJU = datiAvansi ? "b" : "a";
            PrviDeoNatpisaProzora = datiAvansi ? "Dati avansi" : "Primljeni avansi";
            // The link button starts hidden, and only the invoice constructor can show it.
            poveziSaAvansom.Visible = false;
            // After the load the first advance is shown (the load attaches the position's handler
            // last). Mono's bound text boxes mark a document changed when they are only left,
            // and its grid keeps a typed value in the cell.
            Load += (s, e) =>
            {
                // The linking menu is set first, then the first advance is shown by calling the
                // position handler directly, because the handler was not attached when the binding
                // took its first position.
                PodesiOmogucenostPovezivanjaSaAvansima();
                PovezivanjeAvansa_PositionChanged(null, null);
                Dizajn.BezLaznihIzmena(TabelaAvansa, TabelaStavkiAvansa);
            };
            Dizajn.UpisujUStavke(dataGridView2);
        }

        /// <summary>
        /// Opened from a final invoice (or from a costing for given advances) to link advances
        /// with it: the posted advances of the partner idKupca, of a positive amount, dated no
        /// later than datumKonacne. "Poveži" links the chosen ones with the invoices
        /// idKonacnihRacuna. With povezaniAvansi (ids "1, 2") the advances already linked are
        /// shown instead, and "Briši povezanost" closes with OK: the caller removes the links of
        /// IzabraniDokumenti.
        /// </summary>
        public Primljeni(bool datiAvansi, uint idKupca, DateTime datumKonacne, IEnumerable<uint> idKonacnihRacuna, string povezaniAvansi) : this(datiAvansi)
        {
            // Both flags are set together, since a form opened from an invoice is always in
            // linking mode.
            pozvanIzFakture = povezivanjeSaAvansima = true;
            idKupcaZaPovezivanje = idKupca;
            // A DataView filter takes its dates so, whatever the culture.
            this.datumKonacne = datumKonacne.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            IzabraniIDZaglavlje = idKonacnihRacuna;
            // Any non-null povezaniAvansi, even an empty string, switches the form to unlinking,
            // and only one of the two buttons is visible.
            BrisanjeVezeSaAvansima = povezaniAvansi != null;
            idZaglavljeZaPovezivanje = povezaniAvansi;
            poveziSaAvansom.Visible = !BrisanjeVezeSaAvansima;
            brisiPovezanostSaAvansom.Visible = BrisanjeVezeSaAvansima;
        }

        /// <summary>
        /// The final invoices that the chosen advances are linked with.
        /// </summary>
        private IEnumerable<uint> IzabraniIDZaglavlje { get; set; }

        /// <summary>
        /// The chosen advances, as Faktura.IzabraniDokumenti gives its invoices: {idZaglavlje, 0,
        /// Iznos, SaRabatom, false, BrojKalkulacijeFakture}.
        /// </summary>
        public object[][] IzabraniDokumenti
        {
            get { return izabraniDokumenti; }
        }

        private object[][] izabraniDokumenti
        {
            get
            {
                // Each selected grid row gives {idZaglavlje, 0, Iznos, SaRabatom, false,
                // BrojKalkulacijeFakture}, in the order of SelectedRows.
                List<object[]> avansi = new List<object[]>();
                foreach (DataGridViewRow red in dataGridView1.SelectedRows)
                {
                    DataRowView avans = (DataRowView)red.DataBoundItem;
                    avansi.Add(new object[] { Convert.ToUInt32(avans["idZaglavlje"]), 0u, Convert.ToDecimal(avans["Iznos"]), Convert.ToDecimal(avans["SaRabatom"]), false,
                        Convert.ToString(avans["BrojKalkulacijeFakture"]) });
                }
                // With no row selected, the current advance is used alone, with zero amounts and
                // an empty number. For example, one selected row with id 5 gives {5, 0, its Iznos,
                // its SaRabatom, false, its number}, while nothing selected gives {current id, 0,
                // 0.00, 0.00, false, ""}.
                if (avansi.Count == 0 && PovezivanjeAvansa.Current != null)
                    avansi.Add(new object[] { Convert.ToUInt32(((DataRowView)PovezivanjeAvansa.Current)["idZaglavlje"]), 0u, 0.00M, 0.00M, false, string.Empty });
                return avansi.ToArray();
            }
        }

        /// <summary>
        /// The lines of an advance; its id follows.
        /// </summary>
        private string stavkeAdapterCommand
        {
            // The id is appended as text. Callers add either a literal id or the parameter name
            // ?idZaglavlje.
            get { return "SELECT * FROM stavkeavansa WHERE idZaglavlje="; }
        }

        private string cmdPoslednjiBrojKalkulacije
        {
            // Gives the highest number of this marker in the session's warehouse, compared as
            // integers. For example, numbers "9" and "10" give 10, where a text MAX would give
            // "9".
            get { return "SELECT MAX(CONVERT(BrojKalkulacijeFakture, SIGNED)) FROM zaglavlje WHERE Opis = '" + OZNAKA_U_ZAGLAVLJU + "' AND idMagacin = " + Program.SifraMagacina; }
        }

        /// <summary>
        /// The VAT percent of a goods' pdv row (p).
        /// </summary>
        private string ProcenatUZavisnostiPDVObveznistva
        {
            get { return "p.Procenat"; }
        }

        private static class Pomoc_na_internetu
        {
            public static string Draminova_prezentacija { get { return "http://" + Program.URLDramina; } }
        }

        private bool UslovOSnimanju()
        {
            // Hands SnimiFakturu and both tables to Dokumenti.UslovOSnimanju and returns its
            // answer.
            return Dokumenti.UslovOSnimanju(SnimiFakturu, TabelaAvansa, TabelaStavkiAvansa);
        }

        private bool DaLiSuUParu(uint idAvansa, uint idKonacnog)
        {
            // Both ids are unsigned integers, so the filter holds only digits. For example, (5,
            // 20) becomes "idZaglavlje1 = 5 AND idZaglavlje2 = 20", and any matching row means the
            // pair already exists.
            return TabelaVezaAvansa.Select(string.Format("idZaglavlje1 = {0} AND idZaglavlje2 = {1}", idAvansa, idKonacnog)).Length > 0;
        }

        /// <summary>
        /// The lines of the chosen advances not yet linked go to the (first) final invoice.
        /// </summary>
        private void NapraviStavkeVezanogKonacnogRacuna()
        {
            // The return inside the loop means only the first invoice id is used, and an empty
            // sequence updates nothing. The condition idZaglavlje2 = 0 leaves lines that are
            // already linked with their current invoice.
            foreach (uint idKonacnog in IzabraniIDZaglavlje)
            {
                PovezaniAvansi("UPDATE stavkeavansa SET idZaglavlje2 = ?idKonacnog WHERE idZaglavlje = ?idAvansa AND idZaglavlje2 = 0", idKonacnog);
                return;
            }
        }

        /// <summary>
        /// The chosen advances' links with final invoices are deleted, and their lines unlinked.
        /// </summary>
        private void IzbrisiPovezanostIzabranih()
        {
            // The invoice id 0 is bound but unused. Every link of each chosen advance is deleted
            // whatever invoice it points to, and its lines go back to idZaglavlje2 = 0.
            PovezaniAvansi("DELETE FROM vezaavansa WHERE idZaglavlje1 = ?idAvansa; UPDATE stavkeavansa SET idZaglavlje2 = 0 WHERE idZaglavlje = ?idAvansa", 0);
        }

        /// <summary>
        /// Runs upit for each chosen advance (?idAvansa) and the final invoice ?idKonacnog.
        /// </summary>
        internal void PovezaniAvansi(string upit, uint idKonacnog)
        {
            // One connection and one command serve all chosen advances, and only ?idAvansa changes
            // between runs. The statements are not wrapped together, so if one advance fails, the
            // statements already run for earlier advances stay in the database.
            using (MySqlConnection veza = new MySqlConnection(Program.ConnectionString))
            {
                MySqlCommand komanda = new MySqlCommand(upit, veza);
                komanda.Parameters.AddWithValue("?idKonacnog", idKonacnog);
                // The placeholder 0u only gives the parameter an unsigned value before the loop
                // sets each id.
                komanda.Parameters.AddWithValue("?idAvansa", 0u);
                veza.Open();
                foreach (object[] avans in izabraniDokumenti)
                {
                    komanda.Parameters["?idAvansa"].Value = avans[0];
                    komanda.ExecuteNonQuery();
                }
            }
        }

        private void dataGridView1_LostFocus(object sender, EventArgs e)
        {
            PovezivanjeAvansa.EndEdit();
        }

        private void noviAvansToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NovaFaktura();
        }

        private void brisanjeAvansaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Deletion is asked for only when an advance is current.
            if (PovezivanjeAvansa.Current != null)
                ObrisiFakturu();
        }

        private void unosNoveStavkeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new line is started only when dataGridView2.DodajStavku returns true.
            if (dataGridView2.DodajStavku())
                NovaStavka();
        }

        private void snimiIzmeneCtrlSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The header panel's fields are written into the current advance before saving, so a
            // value still in an edited control is saved too.
            Dizajn.UpisiPolja(panelZaglavlje);
            SnimiFakturu();
        }

        private void brisanjeDeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ObrisiStavkuFakture();
        }

        private void osveziToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OsvezavanjePrikaza();
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            PronadjiPoslovnogPartnera();
        }

        /// <summary>
        /// Locks (posts) the advance, or unlocks it, and saves it.
        /// </summary>
        private void rasknjiziOtkljucajToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (PovezivanjeAvansa.Current == null)
                return;
            DataRowView avans = (DataRowView)PovezivanjeAvansa.Current;
            // Status is read as a bool, so it must not be DBNull here. For example, a locked
            // advance (true) becomes false and is saved unlocked.
            bool zakljucan = (bool)avans["Status"];
            avans["Status"] = !zakljucan;
            Dizajn.UpisiPolja(panelZaglavlje);
            // If saving fails, the old Status is put back, so the row does not show a lock state
            // the database did not take.
            if (!SnimiFakturu())
                avans["Status"] = zakljucan;
        }
    }
}
