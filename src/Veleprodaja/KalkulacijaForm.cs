/*
 * Sets up the costing window when it loads: it fills lookup data, then builds every adapter,
 * table, binding and SQL command the window edits through. All adapters and commands share one
 * MySqlConnection, and WinForms data adapters open and close it around each Fill or Update. Header
 * rows are read for the current warehouse and the OZNAKA_U_ZAGLAVLJU document mark, and item rows
 * start empty. Each table is filled before its BindingSource and controls are attached, so the
 * bound grids and controls see real columns. The PositionChanged and ColumnChanged handlers are
 * attached only near the end, so the setup's own fills and bindings do not trigger them.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using MySql.Data.Types;

using RMPCSharpMySql.NorrevexUtil;


namespace RMPCSharpMySql.Veleprodaja
{
    public partial class Kalkulacija : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs on form Load. Everything inside the DesignMode check depends on the database, and
        /// the statements after that block run in both modes.
        /// </summary>
        private void KalkulacijaUlazRobe_Load(object sender, System.EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // Refresh repaints the form right away, so the wait cursor shows before the slow fills
            // below start.
            this.Refresh();
            this.pDVTableAdapter.Fill(this.dataSetCRStampe.PDV);

            // The menu check state comes from a stored per-user setting. "True" is the other
            // argument passed with the setting name, and the result goes through
            // Convert.ToBoolean.
            this.automatskoOsvezavanjeSifrarnikaRobeToolStripMenuItem.Checked = Convert.ToBoolean(Program.podaciNovo.CitajZaTrenutnogKorisnikaNaNivouPrograma("Automatsko osvezavanje sifrarnika robe", "True"));

            // In the designer no connection is made and no adapters are built. Only the flag
            // reset, the focus calls, the visibility lines and OsvezavanjePrikaza run there.
            if (!this.DesignMode)
            {
                Cursor = Cursors.WaitCursor;
                this.Hide();

                // The flag stays true through the whole setup. It is set again before the partner
                // combo is bound and cleared only near the end of the method, so it brackets every
                // binding change made here.
                TrenutnoMenjaDokumenatINeTrebaRegistrovatiPromenuPoslovnogPartnera = true;
                // This one connection is shared by every adapter and command built below.
                conn = new MySqlConnection(Program.ConnectionString);

                // Traffic types for the header mark fill the toolbar combo. It shows OpisPrometa
                // and uses ID as the value.
                toolStripComboBox1.ComboBox.DataSource = FunkcijeBaze.TipoviPrometa(OZNAKA_U_ZAGLAVLJU, null, null, Program.ConnectionString);
                toolStripComboBox1.ComboBox.DisplayMember = "OpisPrometa";
                toolStripComboBox1.ComboBox.ValueMember = "ID";
                // A read-only adapter: no insert, update or delete commands are set on it, and it
                // is not filled here. The amounts are negated, so an advance item stored as 100
                // comes back as -100. The bare WHERE sa2.idZaglavlje2 keeps only rows where that
                // column is neither NULL nor zero.
                this.AdapterTabeleStornoStavkiAvansa =
                    new MySqlDataAdapter(
                      @"SELECT
  sa2.ProcenatPDV,

  -sa2.IznosStavkeBezPDV AS Osnovica,
  -sa2.IznosPDV AS PDV,
  -sa2.IznosStavkeSaPDV AS Ukupno,

  sa2.idZaglavlje2 AS idZaglavlje,

  z.BrojKalkulacijeFakture AS BrojAvansa,
  z.DatumDokumenta AS DatumAvansa

  FROM stavkeavansa sa2
  JOIN zaglavlje z USING(idZaglavlje)
  WHERE sa2.idZaglavlje2
  ORDER BY
    z.DatumDokumenta,
    sa2.idZaglavlje2,
    sa2.idZaglavlje,
    sa2.ProcenatPDV DESC"
                      , conn);

                // Unlike the advance items, the advance links get all three commands, so edits to
                // TabelaVezaAvansa can be written back with Update.
                this.AdapterTabeleVezaAvansa =
                    new MySqlDataAdapter("SELECT * FROM vezaavansa", conn);

                // The key parameter reads the Original row version, so the delete targets the key
                // the row was loaded with, even if the key was edited since.
                this.AdapterTabeleVezaAvansa.DeleteCommand = new MySqlCommand(@"DELETE FROM vezaavansa WHERE idVezaAvansa = ?idVezaAvansa;", conn);
                this.AdapterTabeleVezaAvansa.DeleteCommand.
                    Parameters.Add(new MySqlParameter("?idVezaAvansa", MySqlDbType.UInt32, 10, "idVezaAvansa")).SourceVersion = System.Data.DataRowVersion.Original;


                // The UPDATE parameters read the Current row values, including the key in the
                // WHERE clause.
                this.AdapterTabeleVezaAvansa.UpdateCommand =
                    new MySqlCommand(
                        @"UPDATE vezaavansa 
    SET

    idZaglavlje1 = ?idZaglavlje1,
    idZaglavlje2 = ?idZaglavlje2

    WHERE idVezaAvansa=?idVezaAvansa;
", conn);
                this.AdapterTabeleVezaAvansa.UpdateCommand.Parameters.Add(new MySqlParameter("?idZaglavlje1", MySqlDbType.UInt32, 10, "idZaglavlje1"));
                this.AdapterTabeleVezaAvansa.UpdateCommand.Parameters.Add(new MySqlParameter("?idZaglavlje2", MySqlDbType.UInt32, 10, "idZaglavlje2"));
                this.AdapterTabeleVezaAvansa.UpdateCommand.Parameters.Add(new MySqlParameter("?idVezaAvansa", MySqlDbType.UInt32, 10, "idVezaAvansa"));


                // The batch ends by selecting LAST_INSERT_ID() under the name idVezaAvansa. The
                // adapter copies that returned column into the new DataRow, so the row gets its
                // generated key.
                this.AdapterTabeleVezaAvansa.InsertCommand =
                    new MySqlCommand(
                        @"INSERT INTO vezaavansa (idZaglavlje1, idZaglavlje2) 
    VALUES (?idZaglavlje1, ?idZaglavlje2); 
SELECT LAST_INSERT_ID() AS idVezaAvansa"
                        , conn);

                this.AdapterTabeleVezaAvansa.InsertCommand.Parameters.Add(new MySqlParameter("?idZaglavlje1", MySqlDbType.UInt32, 10, "idZaglavlje1"));
                this.AdapterTabeleVezaAvansa.InsertCommand.Parameters.Add(new MySqlParameter("?idZaglavlje2", MySqlDbType.UInt32, 10, "idZaglavlje2"));

                // The links are loaded once here. Later changes reach the database only through
                // this adapter's Update.
                this.AdapterTabeleVezaAvansa.Fill(TabelaVezaAvansa);
                // Loads the headers whose Opis equals the mark and whose warehouse is
                // Program.SifraMagacina. The inner joins drop any header whose partner has Prikazi
                // other than 1 or whose warehouse rows are missing. The CASE picks Naziv by Opis:
                // the partner's name for 'U', the second warehouse's name for 'C', the warehouse's
                // name for 'v', and NULL for any other mark. Each NabavnaVrednost column sums
                // Kolicina*NabavnaCena over the header's items for one PDV bucket, and COALESCE
                // turns a header without items into 0.00. Sorting by CAST(... AS UNSIGNED) puts
                // number "9" before "10", which a text sort would reverse.
                this.AdapterUlaznihFaktura =
                    new MySqlDataAdapter(
                        String.Format(@"SELECT z.idZaglavlje,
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
                                                                  CONVERT(BrojKalkulacijeFakture,SIGNED) AS BrojKalkulacijeFakturePoKojojSortiraGrid,
                                                                  CASE Opis
                                                                    WHEN 'U' THEN p.Naziv
                                                                    WHEN 'C' THEN m2.Naziv
                                                                    WHEN 'v' THEN m.Naziv
                                                                  END AS Naziv,
                                                                  z.idTipPrometa,
                                                                  z.Placeno

,coalesce((SELECT SUM(IF(pdv.idPDV = 3, s.Kolicina * s.NabavnaCena, 0)) FROM stavke s JOIN roba r USING(idRoba) JOIN pdv USING(idPdv) where s.idZaglavlje = z.idZaglavlje), 0.00) as NabavnaVrednost18
,coalesce((SELECT SUM(IF(pdv.idPDV = 2, s.Kolicina * s.NabavnaCena, 0)) FROM stavke s JOIN roba r USING(idRoba) JOIN pdv USING(idPdv) where s.idZaglavlje = z.idZaglavlje), 0.00) as NabavnaVrednost8
,coalesce((SELECT SUM(IF(pdv.Naziv like '%poljop%', s.Kolicina * s.NabavnaCena, 0)) FROM stavke s JOIN roba r USING(idRoba) JOIN pdv USING(idPdv) where s.idZaglavlje = z.idZaglavlje), 0.00) as NabavnaVrednost5
,coalesce((SELECT SUM(IF(pdv.idPDV = 1, s.Kolicina * s.NabavnaCena, 0)) FROM stavke s JOIN roba r USING(idRoba) JOIN pdv USING(idPdv) where s.idZaglavlje = z.idZaglavlje), 0.00) as NabavnaVrednost0

                                                                FROM zaglavlje z
                                                            JOIN poslovnipartner p USING(idPoslovniPartner)
                                                            JOIN magacin m USING (idMagacin)
                                                            JOIN magacin m2 ON(z.idMagacin2 = m2.idMagacin)

WHERE p.Prikazi=1 AND opis='{0}' AND m.idMagacin={1} ORDER BY CAST(BrojKalkulacijeFakture AS UNSIGNED), BrojKalkulacijeFakture, DatumDokumenta, idZaglavlje", OZNAKA_U_ZAGLAVLJU, Program.SifraMagacina), conn);

                // Partners are limited to Prikazi=1, the same rule the header query applies.
                this.AdapterPoslovnihPartnera =
                    new MySqlDataAdapter(
                        @"SELECT * 
                                                              FROM poslovnipartner p
                                                              WHERE p.Prikazi=1", conn);
                // The "limit 0" fill returns only the schema. The item table thus gets its columns
                // with no rows, so the expression columns and grid mappings below can refer to
                // them before any header is chosen.
                this.AdapterStavkiUlaznihFaktura =
                    new MySqlDataAdapter(String.Format("{0} limit 0", stavkeAdapterCommand), conn);


                TabelaUlaznihFaktura = new DataTable("zaglavlje");

                TabelaStavkiUlazneFakture = new DataTable("zaglavlje");

                TabelaPoslovnihPartnera = new DataTable("poslovnipartneri");

                // Order matters: the tables must be filled before they are given to the
                // BindingSources and before the expression columns are added to the item table.
                this.AdapterUlaznihFaktura.Fill(this.TabelaUlaznihFaktura);
                this.AdapterPoslovnihPartnera.Fill(this.TabelaPoslovnihPartnera);
                this.AdapterStavkiUlaznihFaktura.Fill(this.TabelaStavkiUlazneFakture);

                // There are three BindingSources: headers, items and partners. The header grid,
                // the navigator and the single-value controls all share PovezivanjeKalkulacije, so
                // they always show the same current header.
                this.PovezivanjeKalkulacije = new BindingSource();
                this.PovezivanjeStavkiUlaznihFaktura = new BindingSource();
                this.PovezivanjePoslovnihPartnera = new BindingSource();

                this.PovezivanjeStavkiUlaznihFaktura.DataSource = this.TabelaStavkiUlazneFakture;
                this.PovezivanjeKalkulacije.DataSource = this.TabelaUlaznihFaktura;
                this.PovezivanjePoslovnihPartnera.DataSource = this.TabelaPoslovnihPartnera;

                // With AutoGenerateColumns off, only the columns defined on the grid appear. Each
                // is mapped to a result column by name, and Dobavljac shows the Naziv computed by
                // the CASE in the header query.
                this.dataGridViewZaglavlje.AutoGenerateColumns = false;
                this.dataGridViewZaglavlje.Columns["DatumDokumenta"].DataPropertyName = "DatumDokumenta";
                this.dataGridViewZaglavlje.Columns["BrojKalkulacijeFakture"].DataPropertyName = "BrojKalkulacijeFakture";
                this.dataGridViewZaglavlje.Columns["Dobavljac"].DataPropertyName = "Naziv";
                this.dataGridViewZaglavlje.Columns["BrojFaktureDobavljaca"].DataPropertyName = "BrojDokumenta";
                this.dataGridViewZaglavlje.Columns["Status"].DataPropertyName = "Status";
                this.dataGridViewZaglavlje.DataSource = PovezivanjeKalkulacije;

                // The navigator moves the same BindingSource as the grid, so its buttons change
                // the current row of the grid and of every bound control.
                this.bindingNavigator1.BindingSource = this.PovezivanjeKalkulacije;
                this.brFaktureDobavljaca.DataBindings.Add(new Binding("Text", this.PovezivanjeKalkulacije, "BrojDokumenta"));
                this.BrojKalukulacije.DataBindings.Add(new Binding("Text", this.PovezivanjeKalkulacije, "BrojKalkulacijeFakture"));
                // OnPropertyChanged writes the picked date into the current row at once rather
                // than on validation. DateTime.Now is passed as the binding's null value.
                this.DatumFakture.DataBindings.Add(new Binding("Value", this.PovezivanjeKalkulacije, "DatumDokumenta", true, DataSourceUpdateMode.OnPropertyChanged, DateTime.Now, ""));
                this.DatumValute.DataBindings.Add(new Binding("Value", this.PovezivanjeKalkulacije, "DatumValute", true, DataSourceUpdateMode.OnPropertyChanged, DateTime.Now, ""));
                // The Placeno check box writes into the row as soon as it changes, and 0 is given
                // as its null value.
                this.Placeno.DataBindings.Add(new Binding("Checked", this.PovezivanjeKalkulacije, "Placeno", true, DataSourceUpdateMode.OnPropertyChanged, 0));



                this.DatumPrometa.DataBindings.Add(new Binding("Value", this.PovezivanjeKalkulacije, "DatumPrometaDobara", true, DataSourceUpdateMode.OnPropertyChanged, DateTime.Now, ""));

                // These columns are added after the schema fill, so their expressions can refer to
                // the loaded columns NabavnaCena, Kolicina, Procenat, ZavisniTroskovi and
                // ProdajnaVrednostBezPDV. No insert or update parameter maps to them, so they are
                // never sent to the database. Example for IznosNabavniPDV: NabavnaCena 50,
                // Kolicina 10 and Procenat 20 give 50*10*20/100 = 100.
                this.TabelaStavkiUlazneFakture.Columns.Add("Nabavna Vrednost", typeof(decimal));
                this.TabelaStavkiUlazneFakture.Columns.Add("Marza", typeof(decimal));
                this.TabelaStavkiUlazneFakture.Columns.Add("RazlikaUCeni", typeof(decimal));
                this.TabelaStavkiUlazneFakture.Columns.Add("IznosNabavniPDV", typeof(decimal), @"NabavnaCena*Kolicina*Procenat/100");

                // The column is set up in two steps: it was added empty, and its expression is set
                // here. Example: NabavnaCena 50 and Kolicina 10 give 500.
                this.TabelaStavkiUlazneFakture.Columns["Nabavna Vrednost"].Expression = "NabavnaCena*Kolicina";

                // Marza is a per-unit value: the dependent costs are spread over the quantity.
                // Example: ProdajnaCena 70, NabavnaCena 50, ZavisniTroskovi 30 and Kolicina 10
                // give 70-50-3 = 17. If ZavisniTroskovi is NULL or Kolicina is 0, the cost share
                // is 0.00 and the result is 20.
                this.TabelaStavkiUlazneFakture.Columns["Marza"].Expression = "ProdajnaCena-NabavnaCena-IIF(ZavisniTroskovi IS NULL OR Kolicina = 0,0.00,ZavisniTroskovi/Kolicina)";


                // The backticks are needed because the column name has a space. With
                // ProdajnaVrednostBezPDV 700, Nabavna Vrednost 500 and ZavisniTroskovi 30,
                // RazlikaUCeni is 170. A NULL ZavisniTroskovi counts as 0.00.
                this.TabelaStavkiUlazneFakture.Columns["RazlikaUCeni"].Expression = "ProdajnaVrednostBezPDV-`Nabavna Vrednost`-IIF(ZavisniTroskovi IS NULL,0.00,ZavisniTroskovi)";

                this.dataGridViewStavke.AutoGenerateColumns = false;

                this.dataGridViewStavke.DataSource = PovezivanjeStavkiUlaznihFaktura;

                // Grid column names and data column names differ in places. NabavnaVrednost maps
                // to "Nabavna Vrednost" with a space, ProcenatPDV to Procenat, and Naziv to
                // NazivRobe.
                this.dataGridViewStavke.Columns["Kolicina"].DataPropertyName = "Kolicina";
                this.dataGridViewStavke.Columns["NabavnaCena"].DataPropertyName = "NabavnaCena";
                this.dataGridViewStavke.Columns["ProdajnaCena"].DataPropertyName = "ProdajnaCena";
                this.dataGridViewStavke.Columns["ZavisniTroskovi"].DataPropertyName = "ZavisniTroskovi";
                this.dataGridViewStavke.Columns["NabavnaVrednost"].DataPropertyName = "Nabavna Vrednost";
                this.dataGridViewStavke.Columns["ProdajnaVrednost"].DataPropertyName = "ProdajnaVrednost";
                PromeniKolonuIDRoba();
                this.dataGridViewStavke.Columns["Naziv"].DataPropertyName = "NazivRobe";
                this.dataGridViewStavke.Columns["IznosPDV"].DataPropertyName = "IznosPDV";
                this.dataGridViewStavke.Columns["ProdajnaVrednostBezPDV"].DataPropertyName = "ProdajnaVrednostBezPDV";
                this.dataGridViewStavke.Columns["Marza"].DataPropertyName = "Marza";
                this.dataGridViewStavke.Columns["JedinicaMere"].DataPropertyName = "JedinicaMere";
                this.dataGridViewStavke.Columns["ProcenatPDV"].DataPropertyName = "Procenat";
                this.dataGridViewStavke.Columns["RazlikaUCeni"].DataPropertyName = "RazlikaUCeni";
                this.dataGridViewStavke.Columns["ColumnUsluga"].DataPropertyName = "Usluga";

                // When Program.PDVObveznik is false, the VAT columns are hidden. Replace strips "
                // sa PDV-om" from the ProdajnaVrednost header and leaves the text unchanged if
                // that phrase is absent.
                if (!Program.PDVObveznik)
                {
                    this.dataGridViewStavke.Columns["IznosPDV"].Visible = false;
                    this.dataGridViewStavke.Columns["ProdajnaVrednostBezPDV"].Visible = false;
                    this.dataGridViewStavke.Columns["ProdajnaVrednost"].HeaderText = this.dataGridViewStavke.Columns["ProdajnaVrednost"].HeaderText.Replace(" sa PDV-om", "");
                    this.dataGridViewStavke.Columns["ProcenatPDV"].Visible = false;
                }


                // The handler is called directly, with null sender and args, so the first current
                // header is handled once before the handler is subscribed to PositionChanged. It
                // must therefore tolerate null arguments.
                PovezivanjeUlaznihFaktura_PositionChanged(null, null);
                // The delete key reads the Original row version, so a row is deleted by the
                // idStavke it was loaded with.
                deleteStavke = new MySqlCommand();
                deleteStavke.CommandText = "DELETE FROM stavke WHERE idStavke=?idStavke";
                deleteStavke.Parameters.Add(new MySqlParameter("?idStavke", MySqlDbType.UInt32, 4, "idStavke")).SourceVersion = System.Data.DataRowVersion.Original;
                deleteStavke.Connection = conn;

                updateStavke = new MySqlCommand();
                // idRoba and idRoba2 both take the same ?idRoba parameter, so after an update the
                // two columns always hold the same value. The insert below does the same.
                updateStavke.CommandText = @"UPDATE stavke SET idRoba=?idRoba,
                                                           idRoba2=?idRoba,
                                                           Kolicina=?Kolicina,
                                                           NabavnaCena=?NabavnaCena, 
                                                           ProdajnaCena=?ProdajnaCena,
                                                           ZavisniTroskovi=?ZavisniTroskovi, 
                                                           ProdajnaVrednost=?ProdajnaVrednost,  
                                                           IznosPDV=?IznosPDV, 
                                                           ProdajnaVrednostBezPDV=?ProdajnaVrednostBezPDV 
                                                       WHERE idStavke=?idStavke";
                // Each parameter is tied to a source column, so on Update the adapter fills it
                // from the current values of the row being saved.
                updateStavke.Parameters.Add("?NabavnaCena", MySqlDbType.Decimal, 18, "NabavnaCena");
                updateStavke.Parameters.Add("?Kolicina", MySqlDbType.Decimal, 18, "Kolicina");
                updateStavke.Parameters.Add("?ProdajnaCena", MySqlDbType.Decimal, 18, "ProdajnaCena");
                updateStavke.Parameters.Add("?ZavisniTroskovi", MySqlDbType.Decimal, 18, "ZavisniTroskovi");
                updateStavke.Parameters.Add("?idRoba", MySqlDbType.UInt32, 4, "idRoba");
                updateStavke.Parameters.Add("?ProdajnaVrednost", MySqlDbType.Decimal, 18, "ProdajnaVrednost");
                updateStavke.Parameters.Add("?IznosPDV", MySqlDbType.Decimal, 18, "IznosPDV");
                updateStavke.Parameters.Add("?ProdajnaVrednostBezPDV", MySqlDbType.Decimal, 18, "ProdajnaVrednostBezPDV");
                // Only the key reads the Original version. The SET values are the current ones.
                updateStavke.Parameters.Add(new MySqlParameter("?idStavke", MySqlDbType.UInt32, 4, "idStavke")).SourceVersion = System.Data.DataRowVersion.Original;
                updateStavke.Connection = conn;

                insertStavke = new MySqlCommand();
                // After the insert, the same batch selects the new row back by its generated
                // key. The adapter copies that returned row into the DataRow, which
                // fills idStavke, NazivRobe and idPDV.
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
                                                             ProdajnaVrednostBezPDV) 
                                                 VALUES (?idZaglavlje,
                                                         ?idRoba,
                                                         ?idRoba,
                                                         ?Kolicina,
                                                         ?NabavnaCena,
                                                         ?ProdajnaCena,
                                                         ?ZavisniTroskovi,
                                                         ?CenaSaRabatom,
                                                         ?ProdajnaVrednost,
                                                         ?IznosPDV,
                                                         ?ProdajnaVrednostBezPDV);
                                        SELECT r.idPDV,
                                                r.NazivRobe,
                                                s.* 
                                         FROM stavke AS s 
                                         JOIN roba r USING(idRoba)
                                         WHERE s.idStavke=LAST_INSERT_ID()";
                // idZaglavlje comes from the item row itself, so a new item row must already carry
                // its header's idZaglavlje when Update runs.
                insertStavke.Parameters.Add("?idZaglavlje", MySqlDbType.UInt32, 4, "idZaglavlje");
                insertStavke.Parameters.Add("?idRoba", MySqlDbType.UInt32, 4, "idRoba");
                insertStavke.Parameters.Add("?Kolicina", MySqlDbType.Decimal, 18, "Kolicina");
                insertStavke.Parameters.Add("?NabavnaCena", MySqlDbType.Decimal, 18, "NabavnaCena");
                insertStavke.Parameters.Add("?ProdajnaCena", MySqlDbType.Decimal, 18, "ProdajnaCena");
                insertStavke.Parameters.Add("?ZavisniTroskovi", MySqlDbType.Decimal, 18, "ZavisniTroskovi");
                insertStavke.Parameters.Add("?CenaSaRabatom", MySqlDbType.Decimal, 18, "CenaSaRabatom");
                insertStavke.Parameters.Add("?ProdajnaVrednost", MySqlDbType.Decimal, 18, "ProdajnaVrednost");
                insertStavke.Parameters.Add("?IznosPDV", MySqlDbType.Decimal, 18, "IznosPDV");
                insertStavke.Parameters.Add("?ProdajnaVrednostBezPDV", MySqlDbType.Decimal, 18, "ProdajnaVrednostBezPDV");
                insertStavke.Connection = conn;

                // Once these commands are assigned, calling Update on the item adapter saves
                // added, changed and deleted item rows in one call.
                this.AdapterStavkiUlaznihFaktura.DeleteCommand = deleteStavke;
                this.AdapterStavkiUlaznihFaktura.UpdateCommand = updateStavke;
                this.AdapterStavkiUlaznihFaktura.InsertCommand = insertStavke;
                // update, insert, delete za zaglavlje 
                insertFakture = new MySqlCommand();
                // The mark is written into the SQL text as a literal, and ?idMagacin fills both
                // idMagacin and idMagacin2. The follow-up SELECT finds the new header by mark,
                // number, partner, document number and warehouse, not by LAST_INSERT_ID(). Its
                // first row is copied back into the DataRow, which gives the row its idZaglavlje
                // and the partner's Naziv.
                insertFakture.CommandText = @"INSERT INTO zaglavlje (idZaglavlje,idPoslovniPartner,DatumDokumenta,DatumKnjizenja,DatumPrometaDobara,BrojKalkulacijeFakture,Opis,SaRabatom,BrojDokumenta,Status,idMagacin,DatumValute,idMagacin2,idTipPrometa,Placeno)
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
                                        ?idMagacin,
                                        ?idTipPrometa,
                                        ?Placeno
                                        );
                                        SELECT BrojKalkulacijeFakture,DatumDokumenta,
                                               idZaglavlje,p.idPoslovniPartner,
                                               DatumKnjizenja,OsnovZaFakturisanje,
                                               Iznos,NapomenaPDV,NapomenaGore,
                                               NapomenaDole,SaRabatom,
                                               DatumPrometaDobara,p.Naziv,idTipPrometa,Placeno
                                        FROM zaglavlje z
                                        JOIN poslovnipartner p USING(idPoslovniPartner)
                                        WHERE opis='" + OZNAKA_U_ZAGLAVLJU + "' AND BrojKalkulacijeFakture=?BrojKalkulacijeFakture AND z.idPoslovniPartner=?idPoslovniPartner AND BrojDokumenta=?BrojDokumenta AND idMagacin=" + Program.SifraMagacina.ToString();
                insertFakture.Connection = conn;
                insertFakture.Parameters.Add(new MySqlParameter("?idZaglavlje", MySqlDbType.UInt32, 4, "idZaglavlje"));
                insertFakture.Parameters.Add(new MySqlParameter("?MySqlDatumDokumenta", MySqlDbType.DateTime, 0, "DatumDokumenta"));
                insertFakture.Parameters.Add(new MySqlParameter("?MySqlDatumKnjizenja", MySqlDbType.DateTime, 0, "DatumKnjizenja"));
                insertFakture.Parameters.Add(new MySqlParameter("?MySqlDatumPrometaDobara", MySqlDbType.DateTime, 0, "DatumPrometaDobara"));
                insertFakture.Parameters.Add(new MySqlParameter("?MySqlDatumValute", MySqlDbType.DateTime, 0, "DatumValute"));
                insertFakture.Parameters.Add(new MySqlParameter("?idPoslovniPartner", MySqlDbType.UInt32, 4, "idPoslovniPartner"));
                insertFakture.Parameters.Add(new MySqlParameter("?BrojDokumenta", MySqlDbType.String, 30, "BrojDokumenta"));
                insertFakture.Parameters.Add(new MySqlParameter("?SaRabatom", MySqlDbType.Decimal, 20, "SaRabatom"));
                insertFakture.Parameters.Add(new MySqlParameter("?idMagacin", MySqlDbType.UInt32, 4, "idMagacin"));
                // The number is sent as text of up to 12 characters. The numeric order only comes
                // from the casts in the header query.
                insertFakture.Parameters.Add(new MySqlParameter("?BrojKalkulacijeFakture", MySqlDbType.VarChar, 12, "BrojKalkulacijeFakture"));
                // Status and Placeno go to the database as single bits.
                insertFakture.Parameters.Add(new MySqlParameter("?Status", MySqlDbType.Bit, 1, "Status"));
                insertFakture.Parameters.Add(new MySqlParameter("?idTipPrometa", MySqlDbType.UInt32, 4, "idTipPrometa"));
                insertFakture.Parameters.Add(new MySqlParameter("?Placeno", MySqlDbType.Bit, 1, "Placeno"));

                updateFakture = new MySqlCommand();
                // The update also writes Iznos and DatumKnjizenja, which the insert either leaves
                // out or takes as a date parameter. The row is found by its current idZaglavlje.
                updateFakture.CommandText = @"UPDATE zaglavlje 
                                          SET Status=?Status,
                                              BrojDokumenta=?BrojDokumenta,
                                              idPoslovniPartner=?idPoslovniPartner,
                                              Iznos=?Iznos,
                                              DatumDokumenta=?MySqlDatumDokumenta,
                                              DatumPrometaDobara=?MySqlDatumPrometaDobara,
                                              DatumValute=?MySqlDatumValute,
                                              BrojKalkulacijeFakture=?BrojKalkulacijeFakture,
                                              DatumKnjizenja=?DatumKnjizenja,
                                              idTipPrometa=?idTipPrometa,
                                              Placeno=?Placeno
                                          WHERE idZaglavlje=?idZaglavlje";

                // The MySqlDatum parameters carry full DateTime values to the SET columns of the
                // same names.
                updateFakture.Parameters.Add("?MySqlDatumDokumenta", MySqlDbType.DateTime, 0, "DatumDokumenta");
                updateFakture.Parameters.Add("?MySqlDatumValute", MySqlDbType.DateTime, 0, "DatumValute");
                updateFakture.Parameters.Add("?MySqlDatumPrometaDobara", MySqlDbType.DateTime, 0, "DatumPrometaDobara");
                updateFakture.Parameters.Add("?BrojDokumenta", MySqlDbType.VarChar, 30, "BrojDokumenta");
                updateFakture.Parameters.Add("?idPoslovniPartner", MySqlDbType.UInt32, 4, "idPoslovniPartner");
                updateFakture.Parameters.Add("?DatumDokumenta", MySqlDbType.Date, 10, "DatumDokumenta");
                updateFakture.Parameters.Add("?DatumValute", MySqlDbType.Date, 10, "DatumValute");
                updateFakture.Parameters.Add("?BrojKalkulacijeFakture", MySqlDbType.VarChar, 12, "BrojKalkulacijeFakture");
                updateFakture.Parameters.Add("?idZaglavlje", MySqlDbType.UInt32, 4, "idZaglavlje");
                updateFakture.Parameters.Add("?Iznos", MySqlDbType.Decimal, 20, "Iznos");
                updateFakture.Parameters.Add("?Status", MySqlDbType.Bit, 1, "Status");
                updateFakture.Parameters.Add("?DatumKnjizenja", MySqlDbType.Date, 10, "DatumKnjizenja");
                updateFakture.Parameters.Add("?idTipPrometa", MySqlDbType.UInt32, 4, "idTipPrometa");
                updateFakture.Parameters.Add("?Placeno", MySqlDbType.Bit, 1, "Placeno");

                updateFakture.Connection = conn;

                deleteFakture = new MySqlCommand();
                // The header delete removes only the zaglavlje row. The delete commands shown here
                // do not touch the header's items.
                deleteFakture.CommandText = @"DELETE FROM zaglavlje
                                          WHERE idZaglavlje=?idZaglavlje";
                deleteFakture.Parameters.Add("?idZaglavlje", MySqlDbType.UInt32, 4, "idZaglavlje");
                deleteFakture.Connection = conn;

                // The header adapter now has all three commands, so Update on it saves the header
                // table in a single call.
                this.AdapterUlaznihFaktura.UpdateCommand = this.updateFakture;
                this.AdapterUlaznihFaktura.DeleteCommand = this.deleteFakture;
                this.AdapterUlaznihFaktura.InsertCommand = this.insertFakture;

                // Set again just before the partner combo is bound, since binding its DataSource
                // can move the partner position.
                TrenutnoMenjaDokumenatINeTrebaRegistrovatiPromenuPoslovnogPartnera = true;

                // The partner combo uses the partner BindingSource as its DataSource. Picking a
                // partner moves that source's position, which raises the handler attached a few
                // lines below.
                this.comboBoxDobavljac.DataSource = this.PovezivanjePoslovnihPartnera;
                this.comboBoxDobavljac.DisplayMember = "Naziv";

                Binding osnov = new Binding("Text", this.PovezivanjeKalkulacije, "OsnovZaFakturisanje");
                // An empty basis goes back as empty (Mono's binding writes the empty text it
                // shows into the costing when the window closes, as a change).
                osnov.Parse += (s, a) => { if (string.Empty.Equals(a.Value)) a.Value = DBNull.Value; };
                this.dobavljac_2TextBox.DataBindings.Add(osnov);


                // The events are attached only here, after all fills and bindings, so the setup
                // does not fire them.
                this.PovezivanjeKalkulacije.PositionChanged += new EventHandler(PovezivanjeUlaznihFaktura_PositionChanged);

                this.PovezivanjePoslovnihPartnera.PositionChanged += new EventHandler(PovezivanjePoslovnihPartnera_PositionChanged);

                // ColumnChanged fires for each column change in the header table, including values
                // written through the bound controls.
                this.TabelaUlaznihFaktura.ColumnChanged += new DataColumnChangeEventHandler(TabelaUlaznihFaktura_ColumnChanged);

                this.dataGridViewStavke.Select();
                // ovde proveravati za privilegije
                Privilegije p = new Privilegije(Program.ConnectionString, Program.Korisnik);
                Prava = p.IscitajPrava();
                // The window's saved state is read under the key "KalkulacijaUlazRobe".
                // PrethodnoStanje records the resulting WindowState.
                pozicija = new PozicioniranjeProzora(Program.ImeRadnogPrograma, "KalkulacijaUlazRobe");
                pozicija.ProcitajStanjeProzora(this);
                PrethodnoStanje = WindowState;
                dataGridViewZaglavlje.LostFocus += new EventHandler(dataGridView1_LostFocus);
                // When povezivanjeSaAvansima is true, the existing title is kept. Otherwise the
                // title becomes "Kalkulacije", and in both cases the warehouse name is appended.
                this.Text = (povezivanjeSaAvansima ? this.Text + "       " : "Kalkulacije       ") + Program.ImeMagacina;
                // A caller can set TrebaPronaciOdredjenuKalkulaciju with IDKalkulacije and IDRobe
                // before the form loads, and the window then jumps to that costing and item.
                if (TrebaPronaciOdredjenuKalkulaciju)
                {
                    PronadjiOdredjenuKalkulaciju(IDKalkulacije, IDRobe);
                }


                // The cursor is reset only inside the runtime branch, where it was set for the
                // second time.
                Cursor = Cursors.Default;
            }//!this.DesignMode



            // Cleared only now, after every binding and handler is in place, so later partner
            // changes count as the user's.
            TrenutnoMenjaDokumenatINeTrebaRegistrovatiPromenuPoslovnogPartnera = false;

            dataGridViewZaglavlje.Select();
            dataGridViewZaglavlje.Focus();

            // Like the VAT grid columns, the recap menu item and toolbar button show only when
            // Program.PDVObveznik is true.
            rekapitulacijaToolStripMenuItem.Visible = Program.PDVObveznik;
            toolStripButton12.Visible = Program.PDVObveznik;

            // Called last, once every table, binding and handler exists.
            OsvezavanjePrikaza();
        }





    }
}
