/*
 * Builds the whole data layer of the internal delivery note form on its first Load and then binds
 * it to the screen. It first reads the receiving warehouse's type three ways, as two yes/no flags
 * and as the raw number, because those values choose how every item line is restated. Next it
 * loads the notes exchanged between the displayed warehouse and the receiving one, and an empty
 * item table that gains computed columns. It attaches insert, update and delete commands to both
 * adapters, binds grids and date pickers, and only then hooks change events, rights, window state
 * and captions. A few small handlers show the posting date and let Enter move focus to the next
 * field.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql.Veleprodaja
{
    public partial class Interna_otpremnica : Form
    {
        /// <summary>
        /// Runs the whole setup once per form instance; any later Load call returns at once because
        /// of the flag. Adapters, tables, bindings and event handlers are all created here, so a
        /// second run would bind the controls twice and add every handler again.
        /// </summary>
        private void InternaOtpremnica_Load(object sender, EventArgs e)
        {

            // Ovaj deo za ucitavanje podataka je za Load event.
            if (_load_je_pozvan)
                return;
            // The flag is set before any query runs, so a Load that is raised again while this one
            // is still working also returns early.
            _load_je_pozvan = true;
            // Fills the print dataset's VAT and company tables, which are separate from the tables
            // the grids use. The company fill is filtered by Program.Baza.
            pDVTableAdapter.Fill(dataSetCRStampe.PDV);
            firmeTableAdapter.Fill(dataSetCRStampe.Firme, Program.Baza);

            // Template for a subquery that picks one row from Roba r2 through tmpWhereOrder. The
            // {1} placeholder is filled later by string.Format, so any literal braces added here
            // would break that call.
            tmpRobaIzDrugogMagacina = @"         (SELECT
              {1}

              FROM
                Roba r2

                " + tmpWhereOrder + @"
              LIMIT 1) 
";
            // One connection serves all three type lookups below. It is opened and closed around
            // each ExecuteScalar and never held open between them.
            MySqlConnection konekcija = new MySqlConnection(Program.ConnectionString);
            // The type list is spliced in with string.Format, but the warehouse id is passed as a
            // parameter. The query returns the text 'True' or 'False', which Convert.ToBoolean
            // parses. If no warehouse has that id, the subquery gives NULL, NULL IN (...) is not
            // true, and the flag comes out false.
            MySqlCommand tipMagacinaUcitaj = new MySqlCommand(string.Format("SELECT IF((SELECT tip FROM magacin WHERE idMagacin = ?idMagacin) IN ({0}), 'True', 'False') AS TipMagacina2JeVeleprodaja;", "1,6,7"), konekcija);
            tipMagacinaUcitaj.Parameters.AddWithValue("?idMagacin", SifraPrijemnogMagacinaID);
            konekcija.Open();
            TipMagacina2JeVeleprodaja = Convert.ToBoolean(tipMagacinaUcitaj.ExecuteScalar());
            konekcija.Close();

            // Same query with a different type list. The alias still says
            // TipMagacina2JeVeleprodaja, but its result goes into TipMagacina2JeMaloprodaja. Later
            // code reads this flag to pick the retail or wholesale formulas for every item line.
            tipMagacinaUcitaj = new MySqlCommand(string.Format("SELECT IF((SELECT tip FROM magacin WHERE idMagacin = ?idMagacin) IN ({0}), 'True', 'False') AS TipMagacina2JeVeleprodaja;", "2,3"), konekcija);
            tipMagacinaUcitaj.Parameters.AddWithValue("?idMagacin", SifraPrijemnogMagacinaID);
            konekcija.Open();
            TipMagacina2JeMaloprodaja = Convert.ToBoolean(tipMagacinaUcitaj.ExecuteScalar());
            konekcija.Close();

            // Tip magacina
            tipMagacinaUcitaj = new MySqlCommand("SELECT tip FROM magacin WHERE idMagacin = ?idMagacin;", konekcija);
            tipMagacinaUcitaj.Parameters.AddWithValue("?idMagacin", SifraPrijemnogMagacinaID);
            konekcija.Open();
            TipMagacina2 = Convert.ToInt32(tipMagacinaUcitaj.ExecuteScalar());
            konekcija.Close();

            // In the Windows Forms designer none of the database work runs. Only the focus and
            // read-only settings after this block apply there.
            if (!DesignMode)
            {
                // The form stays hidden, with a wait cursor, while all queries and bindings are
                // built.
                Cursor = Cursors.WaitCursor;
                Hide();
                conn = new MySqlConnection(Program.ConnectionString);
                // Two branches are joined by UNION. The first lists notes of this form's kind sent
                // from the displayed warehouse to the receiving one. The second lists notes marked
                // 'C' going the other way. In the second SELECT, idMagacin2 and idMagacin are
                // swapped, and UNION takes its column names from the first SELECT. So in every
                // row, idMagacin holds the displayed warehouse and idMagacin2 the other one, and
                // Naziv always names the other warehouse. Rows whose partner has Prikazi other
                // than 1 are left out.
                AdapterIO = new MySqlDataAdapter(@"SELECT z.idZaglavlje,
                                                                  z.idPoslovniPartner,
                                                                  z.DatumDokumenta,
                                                                  z.DatumKnjizenja,
                                                                  z.DatumPrometaDobara,
                                                                  z.BrojDokumenta,
                                                                  z.BrojKalkulacijeFakture,
                                                                  z.Opis,
                                                                  z.PDV,
                                                                  z.Iznos,
                                                                  z.Kepu,
                                                                  z.SaRabatom,
                                                                  z.OsnovZaFakturisanje,
                                                                  z.NapomenaDole,
                                                                  z.NapomenaGore,
                                                                  z.NapomenaPDV,
                                                                  z.UplataNaRacun,
                                                                  z.DatumValute,
                                                                  z.Status,
                                                                  z.idMagacin,
                                                                  z.idMagacin2,
                                                                  CONVERT(BrojKalkulacijeFakture,SIGNED) AS BrojKalkulacijeFakturePoKojojSortiraGrid,
                                                                  m.Naziv 
                                                            FROM zaglavlje z
                                                            JOIN poslovnipartner p USING(idPoslovniPartner)
                                                            JOIN magacin m ON m.idMagacin=z.idMagacin2
                                                            WHERE p.Prikazi=1 AND opis='" + OZNAKA_U_ZAGLAVLJU + @"' AND z.idMagacin=?idMagacinZaPrikaz"
                                                       + @" AND z.idMagacin2=?idPrijemnogMagacina" + @"
                                                            
                                                       UNION

                                                            SELECT z.idZaglavlje,
                                                                  z.idPoslovniPartner,
                                                                  z.DatumDokumenta,
                                                                  z.DatumKnjizenja,
                                                                  z.DatumPrometaDobara,
                                                                  z.BrojDokumenta,
                                                                  z.BrojKalkulacijeFakture,
                                                                  z.Opis,
                                                                  z.PDV,
                                                                  z.Iznos,
                                                                  z.Kepu,
                                                                  z.SaRabatom,
                                                                  z.OsnovZaFakturisanje,
                                                                  z.NapomenaDole,
                                                                  z.NapomenaGore,
                                                                  z.NapomenaPDV,
                                                                  z.UplataNaRacun,
                                                                  z.DatumValute,
                                                                  z.Status,
                                                                  z.idMagacin2,
                                                                  z.idMagacin,
                                                                  CONVERT(BrojKalkulacijeFakture,SIGNED) AS BrojKalkulacijeFakturePoKojojSortiraGrid,
                                                                  m.Naziv 
                                                            FROM zaglavlje z
                                                            JOIN poslovnipartner p USING(idPoslovniPartner)
                                                            JOIN magacin m ON m.idMagacin=z.idMagacin
                                                            WHERE p.Prikazi=1 AND opis='C' AND z.idMagacin2=?idMagacinZaPrikaz"
                                                       + " AND z.idMagacin=?idPrijemnogMagacina", conn);
                // Both parameters are used in both UNION branches, with the roles of the two
                // warehouse columns swapped between them.
                AdapterIO.SelectCommand.Parameters.AddWithValue("?idMagacinZaPrikaz", SifraMagacinaZaPrikaz);
                AdapterIO.SelectCommand.Parameters.AddWithValue("?idPrijemnogMagacina", SifraPrijemnogMagacinaID);
                // LIMIT 0 returns no rows, only the columns of stavke joined with roba and pdv.
                // Procenat is selected twice, and the second copy, Procenat2, is what the computed
                // columns below read.
                AdapterStavkiIO = new MySqlDataAdapter(@"SELECT Procenat,
                                                                        r.idPDV,
                                                                        r.NazivRobe,
                                                                        s.*,
                                                                        Procenat AS Procenat2
                                                                 FROM stavke AS s
                                                                 LEFT JOIN roba r USING(idRoba)
                                                                 JOIN pdv p USING(idPDV) 
                                                                 LIMIT 0
                                                                ", conn);
                AdapterTabelePDVa = new MySqlDataAdapter(@"SELECT * FROM pdv", conn);
                // The header and item tables are separate DataTables, each filled by its own
                // adapter. No relation or constraint links them.
                TabelaIO = new DataTable("zaglavlje");
                TabelaStavkiIO = new DataTable("zaglavlje");
                TabelaPDVa = new DataTable("pdv");
                // The PDV table and the empty item table are filled straight from their adapters.
                // The note list goes through Dokumenti.PopuniSpisak instead.
                Dokumenti.PopuniSpisak(AdapterIO, TabelaIO);
                AdapterTabelePDVa.Fill(TabelaPDVa);
                AdapterStavkiIO.Fill(TabelaStavkiIO);
                PovezivanjeIO = new BindingSource();
                PovezivanjeStavkiIO = new BindingSource();

                // The binding sources sit between the tables and the controls. PovezivanjeIO also
                // drives the navigator and, through PositionChanged, reacts when the selected note
                // changes.
                PovezivanjeStavkiIO.DataSource = TabelaStavkiIO;
                PovezivanjeIO.DataSource = TabelaIO;

                // With AutoGenerateColumns off, only the designer's columns appear. Each one is
                // mapped here to a field of the note list.
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.Columns["DatumDokumenta"].DataPropertyName = "DatumDokumenta";
                dataGridView1.Columns["BrojKalkulacijeFakture"].DataPropertyName = "BrojKalkulacijeFakture";
                dataGridView1.Columns["Status"].DataPropertyName = "Status";
                dataGridView1.DataSource = PovezivanjeIO;
                bindingNavigator1.BindingSource = PovezivanjeIO;
                BrojKalukulacije.DataBindings.Add(new Binding("Text", PovezivanjeIO, "BrojKalkulacijeFakture"));
                // Formatting is on, and DateTime.Now is the NullValue. So a note whose date is
                // DBNull shows the current date and time in the picker. OnPropertyChanged writes
                // each picker change back to the row at once.
                DatumFakture.DataBindings.Add(new Binding("Value", PovezivanjeIO, "DatumDokumenta", true, DataSourceUpdateMode.OnPropertyChanged, DateTime.Now, ""));
                DatumPrometa.DataBindings.Add(new Binding("Value", PovezivanjeIO, "DatumPrometaDobara", true, DataSourceUpdateMode.OnPropertyChanged, DateTime.Now, ""));
                // Called by hand for the first selected note. The same handler is subscribed to
                // PositionChanged only later, after all commands and tables exist.
                PovezivanjeUlaznihFaktura_PositionChanged(null, null);
                // These four columns are added after Fill, so they are not in any SELECT. They
                // exist only in memory and are computed from the loaded columns.
                TabelaStavkiIO.Columns.Add("ProdajnaVrednost2", typeof(decimal));
                TabelaStavkiIO.Columns.Add("IznosPDV2", typeof(decimal));
                TabelaStavkiIO.Columns.Add("ProdajnaVrednostBezPDV2", typeof(decimal));
                TabelaStavkiIO.Columns.Add("RazlikaUCeni", typeof(decimal));



                // Prebacivanje iz veleprodajnog podatka u maloprodajni.
                // Dakle tabele ucatimo u veleprodajnom formatu pa se isti kolcei prebacuju
                // u maloprodajni format
                if (!TipMagacina2JeMaloprodaja)
                {
                    // Wholesale format: the transfer price is treated as excluding VAT. With
                    // NabavnaCena 100, Kolicina 2 and Procenat2 20, ProdajnaVrednostBezPDV2 is
                    // 200, IznosPDV2 is 200*0.2 = 40, and ProdajnaVrednost2 is 240. The DataTable
                    // works out the dependencies between these expressions, so the order they are
                    // set in does not matter.
                    TabelaStavkiIO.Columns["ProdajnaVrednost2"].Expression = "IznosPDV2+ProdajnaVrednostBezPDV2";
                    TabelaStavkiIO.Columns["IznosPDV2"].Expression = "NabavnaCena*Kolicina*(Procenat2/100.0)";
                    TabelaStavkiIO.Columns["ProdajnaVrednostBezPDV2"].Expression = "NabavnaCena*Kolicina";
                    // Ne uzimam na prodajnu cenu vec ProdajnaCena-ZavisniTrosovi zbog faktorske cene
                    TabelaStavkiIO.Columns["RazlikaUCeni"].Expression = "ProdajnaVrednostBezPDV2-`ProdajnaVrednostBezPDV`-IIF(ZavisniTroskovi IS NULL,0.00,ZavisniTroskovi)";
                }
                else
                {
                    // Veleprodajnu cenu transformisem u maloprodajni format

                    // Izracunavam ulaznu vrednost po fakticnoj maloprodajnje ceni
                    TabelaStavkiIO.Columns["ProdajnaVrednost2"].Expression = "NabavnaCena*Kolicina";
                    // Kalkulisem njen PDV
                    TabelaStavkiIO.Columns["IznosPDV2"].Expression = "ProdajnaVrednost2*(1-100/(100+Procenat2))";
                    // Bez PDVa
                    TabelaStavkiIO.Columns["ProdajnaVrednostBezPDV2"].Expression = "ProdajnaVrednost2-IznosPDV2";
                    // Ne uzimam na prodajnu cenu vec ProdajnaCena-ZavisniTrosovi zbog faktorske cene
                    TabelaStavkiIO.Columns["RazlikaUCeni"].Expression = "ProdajnaVrednost2-`ProdajnaVrednostBezPDV`-IIF(ZavisniTroskovi IS NULL,0.00,ZavisniTroskovi)";
                }

                // Grid column ProdajnaCena2 shows NabavnaCena, the transfer price. ProdajnaCena
                // shows the line's own selling price.
                dataGridView2.AutoGenerateColumns = false;
                dataGridView2.DataSource = PovezivanjeStavkiIO;
                dataGridView2.Columns["Kolicina"].DataPropertyName = "Kolicina";
                dataGridView2.Columns["ProdajnaCena"].DataPropertyName = "ProdajnaCena";
                dataGridView2.Columns["ProdajnaCena2"].DataPropertyName = "NabavnaCena";
                dataGridView2.Columns["ProdajnaVrednost"].DataPropertyName = "ProdajnaVrednost";
                dataGridView2.Columns["Naziv"].DataPropertyName = "NazivRobe";
                dataGridView2.Columns["IznosPDV"].DataPropertyName = "IznosPDV";
                dataGridView2.Columns["ProdajnaVrednostBezPDV"].DataPropertyName = "ProdajnaVrednostBezPDV";
                // In retail mode, the column headed ProdajnaVrednostBezPDV2 shows the gross
                // ProdajnaVrednost2 instead of the net value.
                dataGridView2.Columns["ProdajnaVrednostBezPDV2"].DataPropertyName = (!TipMagacina2JeMaloprodaja) ? "ProdajnaVrednostBezPDV2" : "ProdajnaVrednost2";
                dataGridView2.Columns["JedinicaMere"].DataPropertyName = "JedinicaMere";
                dataGridView2.Columns["ProcenatPDV"].DataPropertyName = "Procenat";
                dataGridView2.Columns["RazlikaUCeni"].DataPropertyName = "RazlikaUCeni";

                PromeniKolonuIDRoba();
                // Delete, update and insert commands for item lines, set on AdapterStavkiIO below.
                // Each parameter maps to a column of TabelaStavkiIO by its source-column name.
                deleteStavke = new MySqlCommand();
                deleteStavke.CommandText = "DELETE FROM stavke WHERE idStavke=?idStavke";
                // SourceVersion Original makes the WHERE clause use the idStavke the row had when
                // loaded. An edited key therefore still targets the stored row.
                deleteStavke.Parameters.Add(new MySqlParameter("?idStavke", MySqlDbType.UInt32, 4, "idStavke")).SourceVersion = DataRowVersion.Original;
                deleteStavke.Connection = conn;

                updateStavke = new MySqlCommand();
                // Writes back only the stored price and value columns. The computed columns added
                // above are never written to stavke.
                updateStavke.CommandText = @"UPDATE stavke SET idRoba=?idRoba,
                                                           idRoba2=?idRoba2,
                                                           Kolicina=?Kolicina, 
                                                           NabavnaCena=?NabavnaCena, 
                                                           ProdajnaCena=?ProdajnaCena,
                                                           ZavisniTroskovi=?ZavisniTroskovi ,
                                                           CenaSaRabatom=?CenaSaRabatom,
                                                           ProdajnaVrednost=?ProdajnaVrednost,
                                                           IznosPDV=?IznosPDV,
                                                           ProdajnaVrednostBezPDV=?ProdajnaVrednostBezPDV
                                                       WHERE idStavke=?idStavke";
                updateStavke.Parameters.Add("?NabavnaCena", MySqlDbType.Decimal, 18, "NabavnaCena");
                updateStavke.Parameters.Add("?Kolicina", MySqlDbType.Decimal, 18, "Kolicina");
                updateStavke.Parameters.Add("?ProdajnaCena", MySqlDbType.Decimal, 18, "ProdajnaCena");
                updateStavke.Parameters.Add("?ZavisniTroskovi", MySqlDbType.Decimal, 18, "ZavisniTroskovi");
                updateStavke.Parameters.Add("?CenaSaRabatom", MySqlDbType.Decimal, 18, "CenaSaRabatom");
                updateStavke.Parameters.Add("?idRoba", MySqlDbType.UInt32, 4, "idRoba");
                updateStavke.Parameters.Add("?idRoba2", MySqlDbType.UInt32, 4, "idRoba2");
                updateStavke.Parameters.Add("?ProdajnaVrednost", MySqlDbType.Decimal, 18, "ProdajnaVrednost");
                updateStavke.Parameters.Add("?IznosPDV", MySqlDbType.Decimal, 18, "IznosPDV");
                updateStavke.Parameters.Add("?ProdajnaVrednostBezPDV", MySqlDbType.Decimal, 18, "ProdajnaVrednostBezPDV");
                if (!TipMagacina2JeMaloprodaja)
                {
                    updateStavke.Parameters.Add("?ProdajnaVrednost2", MySqlDbType.Decimal, 18, "NabavnaCena*Kolicina*(1+Procenat2/100.0)");
                    updateStavke.Parameters.Add("?IznosPDV2", MySqlDbType.Decimal, 18, "NabavnaCena*Kolicina*(Procenat2/100.0)");
                    updateStavke.Parameters.Add("?ProdajnaVrednostBezPDV2", MySqlDbType.Decimal, 18, "NabavnaCena*Kolicina");
                }
                else
                {
                    updateStavke.Parameters.Add("?ProdajnaVrednost2", MySqlDbType.Decimal, 18, "NabavnaCena*Kolicina");
                    updateStavke.Parameters.Add("?IznosPDV2", MySqlDbType.Decimal, 18, "NabavnaCena*Kolicina*(1-100/(100+Procenat2))");
                    updateStavke.Parameters.Add("?ProdajnaVrednostBezPDV2", MySqlDbType.Decimal, 18, "NabavnaCena*Kolicina/(1+Procenat2/100.0)");
                }
                // As in the delete command, the row is found by its original idStavke.
                updateStavke.Parameters.Add(new MySqlParameter("?idStavke", MySqlDbType.UInt32, 4, "idStavke")).SourceVersion = DataRowVersion.Original;
                updateStavke.Connection = conn;

                insertStavke = new MySqlCommand();
                // The INSERT and the SELECT run as one batch. The SELECT returns the new row,
                // picked by LAST_INSERT_ID(), so the adapter can copy the generated idStavke and
                // the joined goods fields back into the DataRow.
                insertStavke.CommandText = @"INSERT INTO stavke (idZaglavlje,
                                                             idRoba,
                                                             idRoba2,
                                                             Kolicina,
                                                             NabavnaCena,
                                                             ProdajnaCena,
                                                             ZavisniTroskovi,
                                                              CenaSaRabatom, 
                                                              ProdajnaVrednost, 
                                                              IznosPDV, 
                                                              ProdajnaVrednostBezPDV
                                                              ) 
                                                VALUES(?idZaglavlje,
                                                       ?idRoba,
                                                       ?idRoba2,
                                                       ?Kolicina,
                                                       ?NabavnaCena,
                                                       ?ProdajnaCena,
                                                       ?ZavisniTroskovi,
                                                         ?CenaSaRabatom,
                                                         ?ProdajnaVrednost,
                                                         ?IznosPDV,
                                                         ?ProdajnaVrednostBezPDV
                                                        );

                                         SELECT r.idPDV,
                                                r.NazivRobe,
                                                s.* 
                                         FROM stavke as s 
                                         LEFT JOIN roba r USING(idRoba)
                                         WHERE idZaglavlje=?idZaglavlje AND s.idStavke=LAST_INSERT_ID()";
                // idZaglavlje comes from the item row itself, so each new line must already carry
                // the id of a saved note.
                insertStavke.Parameters.Add("?idZaglavlje", MySqlDbType.UInt32, 4, "idZaglavlje");
                insertStavke.Parameters.Add("?idRoba", MySqlDbType.UInt32, 4, "idRoba");
                insertStavke.Parameters.Add("?idRoba2", MySqlDbType.UInt32, 4, "idRoba2");
                insertStavke.Parameters.Add("?Kolicina", MySqlDbType.Decimal, 18, "Kolicina");
                insertStavke.Parameters.Add("?NabavnaCena", MySqlDbType.Decimal, 18, "NabavnaCena");
                insertStavke.Parameters.Add("?ProdajnaCena", MySqlDbType.Decimal, 18, "ProdajnaCena");
                insertStavke.Parameters.Add("?ZavisniTroskovi", MySqlDbType.Decimal, 18, "ZavisniTroskovi");
                insertStavke.Parameters.Add("?CenaSaRabatom", MySqlDbType.Decimal, 18, "CenaSaRabatom");
                insertStavke.Parameters.Add("?ProdajnaVrednost", MySqlDbType.Decimal, 18, "ProdajnaVrednost");
                insertStavke.Parameters.Add("?IznosPDV", MySqlDbType.Decimal, 18, "IznosPDV");
                insertStavke.Parameters.Add("?ProdajnaVrednostBezPDV", MySqlDbType.Decimal, 18, "ProdajnaVrednostBezPDV");
                if (!TipMagacina2JeMaloprodaja)
                {
                    insertStavke.Parameters.Add("?ProdajnaVrednost2", MySqlDbType.Decimal, 18, "NabavnaCena*Kolicina*(1+Procenat2/100.0)");
                    insertStavke.Parameters.Add("?IznosPDV2", MySqlDbType.Decimal, 18, "NabavnaCena*Kolicina*(Procenat2/100.0)");
                    insertStavke.Parameters.Add("?ProdajnaVrednostBezPDV2", MySqlDbType.Decimal, 18, "NabavnaCena*Kolicina");

                }
                else
                {
                    insertStavke.Parameters.Add("?ProdajnaVrednost2", MySqlDbType.Decimal, 18, "NabavnaCena*Kolicina");
                    insertStavke.Parameters.Add("?IznosPDV2", MySqlDbType.Decimal, 18, "NabavnaCena*Kolicina*(1-100/(100+Procenat2))");
                    insertStavke.Parameters.Add("?ProdajnaVrednostBezPDV2", MySqlDbType.Decimal, 18, "NabavnaCena*Kolicina/(1+Procenat2/100.0)");

                }
                insertStavke.Connection = conn;

                // With these commands assigned, calling Update on AdapterStavkiIO writes every
                // added, changed and deleted item row through them.
                AdapterStavkiIO.DeleteCommand = deleteStavke;
                AdapterStavkiIO.UpdateCommand = updateStavke;
                AdapterStavkiIO.InsertCommand = insertStavke;

                // Opis is set to the same OZNAKA_U_ZAGLAVLJU that the list query filters on, so a
                // newly saved note belongs to the first UNION branch. The trailing SELECT returns
                // the id that MySQL assigned.
                insertIO = new MySqlCommand(@"INSERT INTO zaglavlje (idZaglavlje,
                                                                 idPoslovniPartner,
                                                                 DatumDokumenta,
                                                                 DatumKnjizenja,
                                                                 DatumPrometaDobara,
                                                                 BrojKalkulacijeFakture,
                                                                 Opis,
                                                                 SaRabatom,
                                                                 BrojDokumenta,
                                                                 Status,
                                                                 idMagacin,
                                                                 DatumValute,
                                                                 idMagacin2
                                                                 , NapomenaPDV
                                                                )
                                        VALUES(
                                        ?idZaglavlje,
                                        ?idPoslovniPartner,
                                        ?MySqlDatumDokumenta, 
                                        ?MySqlDatumKnjizenja,
                                        ?MySqlDatumPrometaDobara,
                                        ?BrojKalkulacijeFakture,
                                        '" + OZNAKA_U_ZAGLAVLJU + @"',  
                                        ?SaRabatom,
                                        ?BrojDokumenta,
                                        ?Status,
                                        ?idMagacin,
                                        ?MySqlDatumValute,
                                        ?idMagacin2
                                        , ?NapomenaPDV
                                        );
                                        SELECT LAST_INSERT_ID() as idZaglavlje");
                // Each header parameter is bound by name to a TabelaIO column. The date parameters
                // carry a MySql prefix in their names but read the plain date columns.
                insertIO.Connection = conn;
                insertIO.Parameters.Add(new MySqlParameter("?idZaglavlje", MySqlDbType.UInt32, 4, "idZaglavlje"));
                insertIO.Parameters.Add(new MySqlParameter("?MySqlDatumDokumenta", MySqlDbType.DateTime, 0, "DatumDokumenta"));
                insertIO.Parameters.Add(new MySqlParameter("?MySqlDatumKnjizenja", MySqlDbType.DateTime, 0, "DatumKnjizenja"));
                insertIO.Parameters.Add(new MySqlParameter("?MySqlDatumPrometaDobara", MySqlDbType.DateTime, 0, "DatumPrometaDobara"));
                insertIO.Parameters.Add(new MySqlParameter("?MySqlDatumValute", MySqlDbType.DateTime, 0, "DatumValute"));
                insertIO.Parameters.Add(new MySqlParameter("?idPoslovniPartner", MySqlDbType.UInt32, 4, "idPoslovniPartner"));
                insertIO.Parameters.Add(new MySqlParameter("?BrojDokumenta", MySqlDbType.String, 30, "BrojDokumenta"));
                insertIO.Parameters.Add(new MySqlParameter("?SaRabatom", MySqlDbType.Decimal, 20, "SaRabatom"));
                insertIO.Parameters.Add(new MySqlParameter("?idMagacin", MySqlDbType.UInt32, 4, "idMagacin"));
                insertIO.Parameters.Add(new MySqlParameter("?idMagacin2", MySqlDbType.UInt32, 4, "idMagacin2"));
                insertIO.Parameters.Add(new MySqlParameter("?BrojKalkulacijeFakture", MySqlDbType.VarChar, 12, "BrojKalkulacijeFakture"));
                insertIO.Parameters.Add(new MySqlParameter("?Status", MySqlDbType.Bit, 1, "Status"));
                insertIO.Parameters.Add(new MySqlParameter("?NapomenaPDV", MySqlDbType.String, 255, "NapomenaPDV"));

                // The update changes the status, numbers, partner, dates, amount and VAT note. It
                // never changes the warehouses or Opis, so an existing note keeps its direction.
                updateIO = new MySqlCommand(@"UPDATE zaglavlje 
                                          SET Status=?Status,
                                              BrojDokumenta=?BrojDokumenta,
                                              idPoslovniPartner=?idPoslovniPartner,
                                              DatumDokumenta=?MySqlDatumDokumenta,
                                              DatumKnjizenja=?MySqlDatumKnjizenja,
                                              Iznos=?Iznos,
                                              DatumPrometaDobara=?MySqlDatumPrometaDobara,
                                              DatumValute=?MySqlDatumValute,
                                              BrojKalkulacijeFakture=?BrojKalkulacijeFakture
                                              , NapomenaPDV = ?NapomenaPDV
                                          WHERE idZaglavlje=?idZaglavlje");
                updateIO.Parameters.Add("?MySqlDatumDokumenta", MySqlDbType.DateTime, 0, "DatumDokumenta");
                updateIO.Parameters.Add("?MySqlDatumKnjizenja", MySqlDbType.DateTime, 0, "DatumKnjizenja");
                updateIO.Parameters.Add("?MySqlDatumValute", MySqlDbType.DateTime, 0, "DatumValute");
                updateIO.Parameters.Add("?MySqlDatumPrometaDobara", MySqlDbType.DateTime, 0, "DatumPrometaDobara");
                updateIO.Parameters.Add("?BrojDokumenta", MySqlDbType.VarChar, 30, "BrojDokumenta");
                updateIO.Parameters.Add("?idPoslovniPartner", MySqlDbType.UInt32, 4, "idPoslovniPartner");
                updateIO.Parameters.Add("?DatumDokumenta", MySqlDbType.Date, 10, "DatumDokumenta");
                updateIO.Parameters.Add("?DatumValute", MySqlDbType.Date, 10, "DatumValute");
                updateIO.Parameters.Add("?BrojKalkulacijeFakture", MySqlDbType.VarChar, 12, "BrojKalkulacijeFakture");
                updateIO.Parameters.Add("?idZaglavlje", MySqlDbType.UInt32, 4, "idZaglavlje");
                updateIO.Parameters.Add("?Status", MySqlDbType.Bit, 1, "Status");
                updateIO.Parameters.Add("?Iznos", MySqlDbType.Decimal, 20, "Iznos");
                updateIO.Parameters.Add("?NapomenaPDV", MySqlDbType.String, 255, "NapomenaPDV");
                updateIO.Connection = conn;

                // Deletes only the zaglavlje row. Nothing in this command removes that note's
                // stavke.
                deleteIO = new MySqlCommand(@"DELETE FROM zaglavlje
                                          WHERE idZaglavlje=?idZaglavlje");
                deleteIO.Parameters.Add("?idZaglavlje", MySqlDbType.UInt32, 4, "idZaglavlje");
                deleteIO.Connection = conn;

                // From here on, calling Update on AdapterIO saves header changes through the three
                // commands built above.
                AdapterIO.UpdateCommand = updateIO;
                AdapterIO.DeleteCommand = deleteIO;
                AdapterIO.InsertCommand = insertIO;

                // Change events are hooked only after the tables are filled and the commands
                // built. Loading and binding the data above therefore does not trigger them.
                PovezivanjeIO.PositionChanged += new EventHandler(PovezivanjeUlaznihFaktura_PositionChanged);
                TabelaIO.ColumnChanged += new DataColumnChangeEventHandler(TabelaUlaznihFaktura_ColumnChanged);
                dataGridView2.Select(); // Stavim selektovanim da bise prebacivanje - ali fokus stoji na navigating
                // provera privilegija
                Privilegije privilegije = new Privilegije(Program.ConnectionString, Program.Korisnik);
                Prava = privilegije.IscitajPrava();
                // Restores the saved position and size under the key "InternaOtpremnica".
                // PrethodnoStanje records the window state that results.
                pozicija = new PozicioniranjeProzora(Program.ImeRadnogPrograma, "InternaOtpremnica");
                pozicija.ProcitajStanjeProzora(this);
                PrethodnoStanje = this.WindowState;

                dataGridView1.LostFocus += new EventHandler(dataGridView1_LostFocus);
                // Removing the handler before adding it leaves exactly one subscription, whether
                // or not the designer had already attached it.
                dataGridView2.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView2_CellValueChanged);
                // These headers name the issuing warehouse, Program.ImeMagacina. The menu item
                // below names the receiving one.
                dataGridView2.Columns["idRoba"].HeaderText = "Šifra robe: " + Program.ImeMagacina;
                dataGridView2.Columns["ProdajnaCena"].HeaderText = "Prodajna cena: " + Program.ImeMagacina;
                dataGridView2.Columns["ProdajnaVrednostBezPDV"].HeaderText = "Prodajna vrednost: " + Program.ImeMagacina;
                dataGridView2.CellValueChanged += new DataGridViewCellEventHandler(dataGridView2_CellValueChanged);
                prenesiProdajnuCenuUMagacin2ToolStripMenuItem.Text = "Prenesi prodajnu cenu u " + NazivPrijemnogMagacina;

                // The title shows the direction as issuing warehouse -> receiving warehouse.
                this.Text = "Interna otpremnica    " + Program.ImeMagacina + " -> " + NazivPrijemnogMagacina;
                DodajOpcijeZaPrebacivanjeUDrugiMagacin();
                // Calling the timer handler directly fills the status bar at once instead of
                // waiting for the first tick.
                timerDatum_Tick(null, null);
                IzracunajSume();
                // The flag is cleared after the lookup, so the requested note and goods are sought
                // only once.
                if (TrebaPronaciOdredjenuKalkulaciju)
                {
                    PronadjiOdredjenuKalkulaciju(IDKalkulacije, IDRobe);
                    TrebaPronaciOdredjenuKalkulaciju = false;
                }
                // The Shown handler is called directly here as the last step of the setup.
                KalkulacijaUlazRobe_Shown(null, null);
                Cursor = Cursors.Default;
            }

            // Focus ends on the note list whether or not the database setup above ran.
            dataGridView1.Select();
            dataGridView1.Focus();
            // When program settings forbid changing selling prices, both price columns become
            // read-only. This is checked each time the setup passes the guard.
            dataGridView2.Columns["ProdajnaCena"].ReadOnly = Program.ReagovanjaNaPromeneProdajneCene == ProdajneCeneKolicine.NeDozvoliti;
            dataGridView2.Columns["ProdajnaCena2"].ReadOnly = Program.ReagovanjaNaPromeneProdajneCene == ProdajneCeneKolicine.NeDozvoliti;
            _load_je_pozvan = true;
        }

        /// <summary>
        /// Shows Program.DatumKnjizenja as day.month.year, with two-digit day and month and a
        /// four-digit year.
        /// </summary>
        private void timerDatum_Tick(object sender, EventArgs e)
        {
            statusBarDatum.Text = "Datum knjiženja: " + Program.DatumKnjizenja.ToString("dd.MM.yyyy");
        }
        /// <summary>
        /// Enter acts like Tab here. SelectNextControl moves forward among tab stops, includes
        /// nested controls and wraps at the end. SuppressKeyPress stops the key from reaching the
        /// field itself.
        /// </summary>
        private void brFaktureDobavljaca_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                e.Handled = true;
                this.SelectNextControl((Control)sender, true, true, true, true);
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Same Enter-to-next-field behaviour, applied to the document date picker.
        /// </summary>
        private void DatumFakture_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                // Stavio sam za svaki slucaj obe komande. Sve u svemu, tela Handleda se zove dvaput, i drugaput se nevidi jer nema na sta da se prenese
                e.Handled = true;
                this.SelectNextControl((Control)sender, true, true, true, true);
                e.SuppressKeyPress = true;
            }
        }
    }
}
