/*
 * Reads the tables of DataSetCRStampe from MySQL and writes their changes back. TableAdapterOsnova
 * does the work for every adapter: its Fill optionally clears the table, runs a parameterized
 * query on a new data adapter and loads the result, and its Update has MySqlCommandBuilder derive
 * the write statements from the adapter's base SELECT. Each derived adapter supplies that base
 * query, and some add Fill overloads with parameters or an Update that stores new database ids in
 * the rows. TableAdapterManager writes a whole data set by finding each adapter property through
 * reflection and pairing it with the table of the matching name.
 */
using System.Data;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters
{
    /// <summary>
    /// Fills a table of DataSetCRStampe from one query over the program's connection and writes
    /// the table's changes back to the one database table that query reads.
    /// </summary>
    public abstract class TableAdapterOsnova : System.ComponentModel.Component
    {
        /// <summary>
        /// The base query. Adapters built with null have no base query, so only their own Fill
        /// overloads give them something to run.
        /// </summary>
        private readonly string upit;

        protected TableAdapterOsnova(string upit)
        {
            this.upit = upit;
            // A new adapter empties a table before each fill unless a caller sets this to false.
            // With false, results are added to the existing rows, and rows with the same key are
            // refreshed.
            ClearBeforeFill = true;
        }

        public bool ClearBeforeFill { get; set; }

        /// <summary>
        /// The connection the adapter uses; the program's connection when not set.
        /// </summary>
        public string Konekcija { get; set; }

        /// <summary>
        /// Every get creates a new, unopened connection, which the caller owns and disposes.
        /// </summary>
        public MySqlConnection Connection { get { return new MySqlConnection(Konekcija ?? RMPCSharpMySql.Program.ConnectionString); } }

        /// <summary>
        /// A new adapter is built for each call from the query text and the connection string. The
        /// data adapter opens the connection for Fill or Update and closes it afterwards.
        /// </summary>
        protected MySqlDataAdapter Adapter(string tekstUpita)
        {
            return new MySqlDataAdapter(tekstUpita, Konekcija ?? RMPCSharpMySql.Program.ConnectionString);
        }

        protected int Fill(DataTable tabela, string tekstUpita, params MySqlParameter[] parametri)
        {
            // Clear removes every row, so refilling a table that has no key does not duplicate
            // rows.
            if (ClearBeforeFill)
                tabela.Clear();
            MySqlDataAdapter adapter = Adapter(tekstUpita);
            // The parameters are attached to the select command. Their names use the ? prefix the
            // queries are written with.
            adapter.SelectCommand.Parameters.AddRange(parametri);
            // AddWithKey lets an untyped table take the query's columns and primary key, and a key
            // lets later fills merge rows by key.
            adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            // A table that already has rows, which happens only with ClearBeforeFill off, is
            // filled directly.
            if (tabela.Rows.Count > 0)
                return adapter.Fill(tabela);
            // An empty table gets its first row alone, then the rest in bulk. A list bound while
            // empty sits at position -1; .NET moves it to the first row on the bulk load's reset,
            // Mono only when a single row is added.
            DataTable ucitano = tabela.Clone();
            // The clone copies only the schema, so the result is read into a separate empty table.
            // The adapter adds to it any columns the query has beyond those.
            int broj = adapter.Fill(ucitano);
            // Merging an empty copy carries the query's extra columns and key into tabela before
            // any row is imported, because ImportRow copies only the columns the target has.
            tabela.Merge(ucitano.Clone(), false, MissingSchemaAction.AddWithKey);
            // When the query returns no rows, only the schema is taken over and 0 is returned.
            if (broj > 0)
            {
                tabela.ImportRow(ucitano.Rows[0]);
                // BeginLoadData suspends notifications, index upkeep and constraint checks.
                // EndLoadData checks the constraints again and throws there if a row breaks one.
                // With 5 rows read, row 0 is imported on its own and rows 1 to 4 inside this
                // block.
                tabela.BeginLoadData();
                for (int i = 1; i < ucitano.Rows.Count; i++)
                    tabela.ImportRow(ucitano.Rows[i]);
                tabela.EndLoadData();
            }
            return broj;
        }

        /// <summary>
        /// Runs the base query with no parameters. An adapter whose base query contains ?parameters
        /// has to be filled through its own overload instead.
        /// </summary>
        public virtual int Fill(DataTable tabela)
        {
            return Fill(tabela, upit);
        }

        public virtual int Update(DataTable tabela)
        {
            MySqlDataAdapter adapter = Adapter(upit);
            // The builder attaches itself to the adapter and derives INSERT, UPDATE and DELETE
            // from the SELECT's single table. Updates and deletes need the key column to be in the
            // query.
            new MySqlCommandBuilder(adapter);
            return adapter.Update(tabela);
        }

        /// <summary>
        /// Writes the table's changes; the id a new row gets in the database goes into its column
        /// kolonaId.
        /// </summary>
        protected int Update(DataTable tabela, string kolonaId, ConflictOption uslovIzmene)
        {
            MySqlDataAdapter adapter = Adapter(upit);
            // OverwriteChanges matches a row by key alone. CompareAllSearchableValues also
            // requires every searchable column to still hold the value that was read.
            new MySqlCommandBuilder(adapter) { ConflictOption = uslovIzmene };
            // After each successful insert, the id the server gave the row replaces the row's
            // negative number, so -1 might become 57.
            adapter.RowUpdated += (s, e) => { if (e.StatementType == StatementType.Insert && e.Status == UpdateStatus.Continue) e.Row[kolonaId] = (int)e.Command.LastInsertedId; };
            return adapter.Update(tabela);
        }
    }

    public class tip_obracunaTableAdapter : TableAdapterOsnova { public tip_obracunaTableAdapter() : base("SELECT * FROM norrevex_schema.tip_obracuna ORDER BY Redosled") { } }
    /// <summary>
    /// Naziv_Procenat joins the name, a space, the rate and "%", so name A with rate 20 gives "A
    /// 20%".
    /// </summary>
    public class PDVTableAdapter : TableAdapterOsnova { public PDVTableAdapter() : base("SELECT *, CONCAT(Naziv, ' ', Procenat, '%') AS Naziv_Procenat FROM pdv") { } }
    public class kontni_planTableAdapter : TableAdapterOsnova { public kontni_planTableAdapter() : base("SELECT Konto, Opis, CONCAT(Konto, ' ', Opis) AS Konto_Opis FROM kontni_plan ORDER BY Konto") { } }
    // The cost-type groups are the firm's groups (grupe); tipovi_troska.idGrupa holds idGrupe.
    public class grupa_tipa_troskaTableAdapter : TableAdapterOsnova { public grupa_tipa_troskaTableAdapter() : base("SELECT idGrupe AS idGrupa_tipa_troska, Naziv AS Opis FROM grupe ORDER BY Naziv") { } }
    public class CenovnikTableAdapter : TableAdapterOsnova
    {
        public CenovnikTableAdapter() : base("SELECT * FROM `Cenovnik`") { }
        /// <summary>
        /// The waiter's price list of a warehouse.
        /// </summary>
        public int FillZaProdaju(DataTable tabela, uint idMagacin)
        {
            // Returns only four columns, with Sifra renamed Šifra, ordered by code.
            return Fill(tabela, "SELECT idCenovnik, Sifra AS `Šifra`, Naziv, Cena FROM `Cenovnik` WHERE idMagacin = ?idMagacin ORDER BY Sifra", new MySqlParameter("?idMagacin", idMagacin));
        }
    }
    public class doprinos_na_teretTableAdapter : TableAdapterOsnova { public doprinos_na_teretTableAdapter() : base("SELECT * FROM norrevex_schema.doprinos_na_teret") { } }
    public class doprinos_nazivTableAdapter : TableAdapterOsnova { public doprinos_nazivTableAdapter() : base("SELECT * FROM norrevex_schema.doprinos_naziv") { } }
    public class doprinos_u_koristTableAdapter : TableAdapterOsnova { public doprinos_u_koristTableAdapter() : base("SELECT * FROM norrevex_schema.doprinos_u_korist") { } }
    public class doprinosiTableAdapter : TableAdapterOsnova
    {
        // The firm's contributions with their name and payer. The payer ids follow plate_procenti:
        // 3 is the wage tax; the worker's share is 1 plus PIO by the firm's form (7 and founders'
        // 6 for a company, else 4).
        private const string upitSaNazivom = "SELECT d.*, n.Naziv AS Naziv, t.`Na teret 2` AS `Na teret` FROM doprinosi d"
            + " LEFT JOIN norrevex_schema.doprinos_naziv n ON n.idDoprinos_naziv = d.idDoprinos_naziv"
            + " LEFT JOIN norrevex_schema.doprinos_na_teret t ON t.idDoprinos_na_teret = d.idDoprinos_na_teret ";

        public doprinosiTableAdapter() : base("SELECT * FROM doprinosi") { }

        /// <summary>
        /// upitSaNazivom ends in a space, so the JOIN or WHERE appended to it starts a new clause.
        /// Ties in Redosled are broken by id.
        /// </summary>
        public int Fill_Porez(DataTable tabela)
        {
            return Fill(tabela, upitSaNazivom + "WHERE d.idDoprinos_na_teret = 3 ORDER BY d.Redosled, d.idDoprinosi");
        }

        public int Fill_Na_teret_radnika(DataTable tabela)
        {
            // Joining baze on DATABASE() picks the row of the firm whose database the connection
            // is using. When idOblik_organizovanosti is 2 the list is (1, 7, 6), otherwise (1, 4,
            // 4).
            return Fill(tabela, upitSaNazivom + "JOIN norrevex_schema.baze f ON f.nazivbaze = DATABASE()"
                + " WHERE d.idDoprinos_na_teret IN (1, IF(f.idOblik_organizovanosti = 2, 7, 4), IF(f.idOblik_organizovanosti = 2, 6, 4))"
                + " ORDER BY d.Redosled, d.idDoprinosi");
        }
    }
    public class FirmeTableAdapter : TableAdapterOsnova
    {
        public FirmeTableAdapter() : base("SELECT * FROM norrevex_schema.baze") { }
        /// <summary>
        /// The row of the firm whose database is nazivBaze.
        /// </summary>
        public int Fill(DataTable tabela, string nazivBaze)
        {
            // The name is passed as a parameter. With no match the table ends up empty, after the
            // clear, and 0 is returned.
            return Fill(tabela, "SELECT * FROM norrevex_schema.baze WHERE NazivBaze = ?NazivBaze", new MySqlParameter("?NazivBaze", nazivBaze));
        }
    }
    public class fkir_fkpr_tip_operacijeTableAdapter : TableAdapterOsnova { public fkir_fkpr_tip_operacijeTableAdapter() : base("SELECT * FROM norrevex_schema.fkir_fkpr_tip_operacije") { } }
    public class fkir_operacijeTableAdapter : TableAdapterOsnova { public fkir_operacijeTableAdapter() : base("SELECT * FROM fkir_operacije") { } }
    public class fkirTableAdapter : TableAdapterOsnova { public fkirTableAdapter() : base("SELECT * FROM fkir") { } }
    public class fkpr_operacijeTableAdapter : TableAdapterOsnova { public fkpr_operacijeTableAdapter() : base("SELECT * FROM fkpr_operacije") { } }
    public class fkprTableAdapter : TableAdapterOsnova { public fkprTableAdapter() : base("SELECT * FROM fkpr") { } }
    public class grupeTableAdapter : TableAdapterOsnova { public grupeTableAdapter() : base("SELECT * FROM grupe") { } }
    public class JedinicaMereTableAdapter : TableAdapterOsnova { public JedinicaMereTableAdapter() : base("SELECT * FROM jedinicamere") { } }
    public class konobar_kontrolni_kodoviTableAdapter : TableAdapterOsnova { public konobar_kontrolni_kodoviTableAdapter() : base("SELECT * FROM konobar_kontrolni_kodovi") { } }
    public class Konobar_porudzbenicaTableAdapter : TableAdapterOsnova
    {
        /// <summary>
        /// The aliases give the columns the names the typed order table uses, with 'ž' and 'č'.
        /// </summary>
        private const string upit = "SELECT `idKonobar porudzbenica` AS `idKonobar porudžbenica`, idKonobar, Datum, Broj, Sto, `Datum racuna` AS `Datum računa`, `Broj fiskalnog racuna` AS `Broj fiskalnog računa`, Iznos, `Iznos PDV-a`, idZaglavlje, Status, idMagacin FROM `Konobar porudzbenica`";
        public Konobar_porudzbenicaTableAdapter() : base(upit) { }
        /// <summary>
        /// Orders are written by their id alone: Datum holds the time to the millisecond, the
        /// table to the second.
        /// </summary>
        public override int Update(DataTable tabela)
        {
            return Update(tabela, "idKonobar porudžbenica", ConflictOption.OverwriteChanges);
        }
        /// <summary>
        /// The orders of a warehouse: the waiter's, or every waiter's with sviKonobari.
        /// </summary>
        public int Fill(DataTable tabela, uint idKonobar, uint idMagacin, bool sviKonobari)
        {
            // When ?sviKonobari is true the OR holds for every row, so the waiter filter drops
            // out. When it is false and idKonobar is 5, only waiter 5's orders are kept.
            return Fill(tabela, upit + " WHERE idMagacin = ?idMagacin AND (?sviKonobari OR idKonobar = ?idKonobar) ORDER BY `idKonobar porudzbenica`",
                new MySqlParameter("?idMagacin", idMagacin), new MySqlParameter("?sviKonobari", sviKonobari), new MySqlParameter("?idKonobar", idKonobar));
        }
        /// <summary>
        /// The orders summed by table (norrevex_schema.konobar_zaglavlje_po_stolu).
        /// </summary>
        public int Fill_Po_stolu(DataTable tabela, string baza, uint idKonobar, uint idMagacin, string sto, bool zaSveKonobare, bool zaSveStolove, bool razduzeni, bool naplaceni)
        {
            // The procedure's arguments are bound by position in the CALL text. Their order there
            // is what counts, not the order of the parameter list.
            return Fill(tabela, "CALL norrevex_schema.konobar_zaglavlje_po_stolu(?baza, ?idKonobar, ?idMagacin, ?sto, ?zaSveKonobare, ?zaSveStolove, ?razduzeni, ?naplaceni)",
                new MySqlParameter("?baza", baza), new MySqlParameter("?idKonobar", idKonobar), new MySqlParameter("?idMagacin", idMagacin), new MySqlParameter("?sto", sto),
                new MySqlParameter("?zaSveKonobare", zaSveKonobare), new MySqlParameter("?zaSveStolove", zaSveStolove), new MySqlParameter("?razduzeni", razduzeni), new MySqlParameter("?naplaceni", naplaceni));
        }
    }
    public class Konobar_stavke_porudzbeniceTableAdapter : TableAdapterOsnova
    {
        private const string upit = "SELECT `idKonobar stavke porudzbenice` AS `idKonobar stavke porudžbenice`, `idKonobar porudzbenica` AS `idKonobar porudžbenica`, idCenovnik, Kolicina AS `Količina`, Vrednost, `Iznos PDV-a` FROM `Konobar stavke porudzbenice`";
        public Konobar_stavke_porudzbeniceTableAdapter() : base(upit) { }
        public override int Update(DataTable tabela)
        {
            // An item is updated or deleted only if every searchable column still holds the value
            // that was read. If another change got there first, the write affects no row and the
            // adapter reports a concurrency error.
            return Update(tabela, "idKonobar stavke porudžbenice", ConflictOption.CompareAllSearchableValues);
        }
    }
    /// <summary>
    /// The waiters: the program's users, signed in with their password as the waiter's code.
    /// </summary>
    public class KonobarTableAdapter : TableAdapterOsnova { public KonobarTableAdapter() : base("SELECT idKorisnik AS idKonobar, Sifra AS `Šifra`, IF(ImePrezimeZaStampu = '', Ime, ImePrezimeZaStampu) AS `Ime i prezime` FROM norrevex_schema.korisnici ORDER BY Ime") { } }
    /// <summary>
    /// Order items summed by price-list entry and price, as the order and the bill print them.
    /// </summary>
    public class stavkeKonobarPorudzbeniceZaStampuTableAdapter : TableAdapterOsnova
    {
        /// <summary>
        /// Cena is value divided by quantity, rounded to 2 places: 7.50 over 3 gives 2.50. A
        /// quantity of 0 gives NULL in MySQL.
        /// </summary>
        private const string upit = "SELECT c.Sifra AS `Šifra`, c.Naziv, SUM(s.Kolicina) AS `Količina`, ROUND(s.Vrednost / s.Kolicina, 2) AS Cena, SUM(s.Vrednost) AS Vrednost"
            + " FROM `Konobar stavke porudzbenice` s JOIN `Konobar porudzbenica` k USING(`idKonobar porudzbenica`) JOIN `Cenovnik` c USING(idCenovnik)";
        /// <summary>
        /// Grouping by the rounded price as well keeps one entry sold at different prices on
        /// separate lines. Two at 2.50 and one at 3.00 make two lines.
        /// </summary>
        private const string grupisanje = " GROUP BY s.idCenovnik, ROUND(s.Vrednost / s.Kolicina, 2) ORDER BY c.Sifra";
        private const string poPorudzbenici = upit + " WHERE k.`idKonobar porudzbenica` = ?id" + grupisanje;
        public stavkeKonobarPorudzbeniceZaStampuTableAdapter() : base(poPorudzbenici) { }
        /// <summary>
        /// Returns a new adapter on the per-order query without its ?id parameter, which the caller
        /// adds before filling.
        /// </summary>
        public new MySqlDataAdapter Adapter { get { return Adapter(poPorudzbenici); } }
        public int Fill(DataTable tabela, int id)
        {
            return Fill(tabela, poPorudzbenici, new MySqlParameter("?id", id));
        }
        /// <summary>
        /// The waiter's unbilled orders at the table.
        /// </summary>
        public int Fill_Po_stolu(DataTable tabela, string sto, uint idKonobar)
        {
            // A NULL `Datum racuna` marks the orders that have not been billed yet.
            return Fill(tabela, upit + " WHERE k.Sto = ?sto AND k.idKonobar = ?idKonobar AND k.`Datum racuna` IS NULL" + grupisanje, new MySqlParameter("?sto", sto), new MySqlParameter("?idKonobar", idKonobar));
        }
        /// <summary>
        /// The waiter's orders at the table billed at datumRacuna ("0001-01-01 00:00:00": unbilled).
        /// </summary>
        public int Fill_Po_stolu_placene(DataTable tabela, string sto, uint idKonobar, string datumRacuna)
        {
            // NULL never equals a value, so COALESCE first turns an unbilled order's NULL into the
            // default text that ?datum can match.
            return Fill(tabela, upit + " WHERE k.Sto = ?sto AND k.idKonobar = ?idKonobar AND COALESCE(k.`Datum racuna`, '0001-01-01 00:00:00') = ?datum" + grupisanje,
                new MySqlParameter("?sto", sto), new MySqlParameter("?idKonobar", idKonobar), new MySqlParameter("?datum", datumRacuna));
        }
    }
    /// <summary>
    /// The lines of a waiter's order as a fiscal receipt takes them; the tax group is that of the
    /// goods its price-list entry is made of.
    /// </summary>
    public class metalink_bonTableAdapter : TableAdapterOsnova
    {
        /// <summary>
        /// Built with no base query. Only the Fill overload below runs a query.
        /// </summary>
        public metalink_bonTableAdapter() : base(null) { }
        public int Fill(DataTable tabela, int idPorudzbenice)
        {
            // TAX_ID is the tax group of one linked goods item (LIMIT 1 with no ORDER BY), or ''
            // when there is none. CAST AS CHAR makes it a string. Lines are grouped by entry and
            // unit price, as on the printed order.
            return Fill(tabela, "SELECT c.Sifra AS ART_ID, CAST(COALESCE((SELECT p.`Tarifna grupa` FROM `Veza cenovnika i robe` v JOIN roba r USING(idRoba) JOIN pdv p USING(idPDV) WHERE v.idCenovnik = c.idCenovnik LIMIT 1), '') AS CHAR) AS TAX_ID,"
                + " c.Naziv AS ART_DESC, ROUND(s.Vrednost / s.Kolicina, 2) AS SALE_PRICE, SUM(s.Kolicina) AS SALE_QTY FROM `Konobar stavke porudzbenice` s JOIN `Cenovnik` c USING(idCenovnik)"
                + " WHERE s.`idKonobar porudzbenica` = ?id GROUP BY s.idCenovnik, ROUND(s.Vrednost / s.Kolicina, 2)", new MySqlParameter("?id", idPorudzbenice));
        }
    }
    /// <summary>
    /// The cash register's paid receipts summed, each receipt once: those booked from od to do,
    /// then those not yet handed over with a shift.
    /// </summary>
    public class kasa_prometTableAdapter : TableAdapterOsnova
    {
        /// <summary>
        /// {0} receives the selecting condition. MAX for each BrojRacuna and VremeNaplate counts a
        /// receipt's amounts once: three lines each holding UkupanIznos 900 give 900, not 2700.
        /// </summary>
        private const string racuni = "SELECT SUM(u) AS Ukupno, SUM(g) AS Gotovina, SUM(k) AS Kartica, SUM(c) AS Cek FROM (SELECT MAX(UkupanIznos) AS u, MAX(Gotovina) AS g, MAX(Kartica) AS k, MAX(Cek) AS c"
            + " FROM KasaStavke WHERE idMagacin = ?idMagacin AND Status = 1 AND {0} GROUP BY BrojRacuna, VremeNaplate) r";
        public kasa_prometTableAdapter() : base(null) { }
        public int Fill(DataTable tabela, uint idMagacin, System.DateTime od, System.DateTime @do)
        {
            // Returns two rows: first the period from midnight of od to do, then the receipts with
            // idZaglavlje = 0. When nothing matches, a row still comes back with its sums as
            // DBNull.
            return Fill(tabela, string.Format(racuni, "DatumKnjizenja BETWEEN DATE(?od) AND ?do") + " UNION ALL " + string.Format(racuni, "idZaglavlje = 0"),
                new MySqlParameter("?idMagacin", idMagacin), new MySqlParameter("?od", od), new MySqlParameter("?do", @do));
        }
    }
    public class korisniciTableAdapter : TableAdapterOsnova { public korisniciTableAdapter() : base("SELECT * FROM norrevex_schema.korisnici") { } }
    public class MagacinTableAdapter : TableAdapterOsnova { public MagacinTableAdapter() : base("SELECT * FROM magacin") { } }
    public class meseciTableAdapter : TableAdapterOsnova { public meseciTableAdapter() : base("SELECT * FROM meseci") { } }
    public class obracuniTableAdapter : TableAdapterOsnova { public obracuniTableAdapter() : base("SELECT * FROM obracuni") { } }
    public class podesavanjaNaNivouFirmeOsnovnoTableAdapter : TableAdapterOsnova { public podesavanjaNaNivouFirmeOsnovnoTableAdapter() : base("SELECT * FROM `Podesavanja` WHERE idKorisnik IS NULL") { } }
    public class podesavanjaNaNivouFirmeTableAdapter : TableAdapterOsnova { public podesavanjaNaNivouFirmeTableAdapter() : base("SELECT * FROM `Podesavanja`") { } }
    public class podesavanjaNaNivouProgramaOsnovnoTableAdapter : TableAdapterOsnova { public podesavanjaNaNivouProgramaOsnovnoTableAdapter() : base("SELECT * FROM norrevex_schema.`Podesavanja` WHERE idKorisnik IS NULL") { } }
    public class podesavanjaNaNivouProgramaTableAdapter : TableAdapterOsnova { public podesavanjaNaNivouProgramaTableAdapter() : base("SELECT * FROM norrevex_schema.`Podesavanja`") { } }
    public class podesavanjaProgramaTableAdapter : TableAdapterOsnova { public podesavanjaProgramaTableAdapter() : base("SELECT * FROM norrevex_schema.`Podesavanja`") { } }
    public class PopisRobeStavkeTableAdapter : TableAdapterOsnova { public PopisRobeStavkeTableAdapter() : base("SELECT * FROM `PopisRobeStavke`") { } }
    public class PopisRobeZaglavljeTableAdapter : TableAdapterOsnova { public PopisRobeZaglavljeTableAdapter() : base("SELECT * FROM `PopisRobeZaglavlje`") { } }
    public class PoslovniPartnerTableAdapter : TableAdapterOsnova { public PoslovniPartnerTableAdapter() : base("SELECT * FROM poslovnipartner") { } }
    public class prijava_odjava_radnikaTableAdapter : TableAdapterOsnova { public prijava_odjava_radnikaTableAdapter() : base("SELECT * FROM prijava_odjava_radnika") { } }
    public class radniciTableAdapter : TableAdapterOsnova { public radniciTableAdapter() : base("SELECT * FROM radnici") { } }
    public class RadniNaloziTableAdapter : TableAdapterOsnova { public RadniNaloziTableAdapter() : base("SELECT * FROM radninalozi") { } }
    public class RobaTableAdapter : TableAdapterOsnova { public RobaTableAdapter() : base("SELECT * FROM roba") { } }
    public class sabloni_virmanaTableAdapter : TableAdapterOsnova { public sabloni_virmanaTableAdapter() : base("SELECT * FROM norrevex_schema.sabloni_virmana") { } }
    public class sati_radaTableAdapter : TableAdapterOsnova { public sati_radaTableAdapter() : base("SELECT * FROM sati_rada") { } }
    public class sati_radne_organizacijeTableAdapter : TableAdapterOsnova { public sati_radne_organizacijeTableAdapter() : base("SELECT * FROM sati_radne_organizacije") { } }
    public class sifrarnikdokumentaTableAdapter : TableAdapterOsnova
    {
        public sifrarnikdokumentaTableAdapter() : base("SELECT * FROM sifrarnikdokumenta") { }
        /// <summary>
        /// Writes only the sifrarnikdokumenta table of the given data set.
        /// </summary>
        public int Update(DataSetCRStampe dataSet) { return Update(dataSet.sifrarnikdokumenta); }
    }
    public class StavkeRadnihNalogaTableAdapter : TableAdapterOsnova { public StavkeRadnihNalogaTableAdapter() : base("SELECT * FROM stavkeradnihnaloga") { } }
    public class tekuciracunTableAdapter : TableAdapterOsnova { public tekuciracunTableAdapter() : base("SELECT * FROM tekuciracun") { } }
    public class tipovi_troskaTableAdapter : TableAdapterOsnova { public tipovi_troskaTableAdapter() : base("SELECT * FROM tipovi_troska") { } }
    public class usaglasavanje_kepuTableAdapter : TableAdapterOsnova { public usaglasavanje_kepuTableAdapter() : base("SELECT * FROM usaglasavanje_kepu") { } }
    public class Veza_cenovnika_i_robeTableAdapter : TableAdapterOsnova { public Veza_cenovnika_i_robeTableAdapter() : base("SELECT * FROM `Veza cenovnika i robe`") { } }
    public class vlasnik_programaTableAdapter : TableAdapterOsnova { public vlasnik_programaTableAdapter() : base("SELECT * FROM norrevex_schema.firma") { } }
    public class zaglavljeTableAdapter : TableAdapterOsnova { public zaglavljeTableAdapter() : base("SELECT * FROM zaglavlje") { } }
    public class zaokruzenjeTableAdapter : TableAdapterOsnova { public zaokruzenjeTableAdapter() : base("SELECT * FROM norrevex_schema.zaokruzenje") { } }
    public class zaradeTableAdapter : TableAdapterOsnova { public zaradeTableAdapter() : base("SELECT * FROM zarade") { } }
    /// <summary>
    /// The base CALL has a parameter, which only the overload taking idMagacina supplies.
    /// </summary>
    public class Dnevnik_blagajneTableAdapter : TableAdapterOsnova { public Dnevnik_blagajneTableAdapter() : base("CALL Dnevnik_blagajne(?idMagacina)") { } public int Fill(DataTable tabela, uint idMagacina) { return Fill(tabela, "CALL Dnevnik_blagajne(?idMagacina)", new MySqlParameter("?idMagacina", idMagacina)); } }
    public class Stampa_naloga_blagajniTableAdapter : TableAdapterOsnova { public Stampa_naloga_blagajniTableAdapter() : base("CALL Stampa_naloga_blagajni(?opisi, ?idMagacin, ?idZaglavlje)") { } public int Fill(DataTable tabela, string opisi, uint idMagacin, string idZaglavlje) { return Fill(tabela, "CALL Stampa_naloga_blagajni(?opisi, ?idMagacin, ?idZaglavlje)", new MySqlParameter("?opisi", opisi), new MySqlParameter("?idMagacin", idMagacin), new MySqlParameter("?idZaglavlje", idZaglavlje)); } }
    // A bank account of a statement line (18 digits, as 3-13-2 without the dashes) and the account
    // it is posted to: the firm's accounts with their bank account (KontniPlan.Racun), and the
    // partners' bank accounts as "dp" and the partner's analytic after 204/435.
    public class uvoz_izvoda_TRTableAdapter : TableAdapterOsnova
    {
        /// <summary>
        /// Normalizes the account number in {0}. With two dashes it becomes the first part, the
        /// middle part left-padded with zeros to 13 digits, and the last part, so "123-4567-89"
        /// gives "123" + "0000000004567" + "89". Otherwise the dashes are simply removed.
        /// </summary>
        private const string racun = "IF({0} LIKE '%-%-%', CONCAT(SUBSTRING_INDEX({0}, '-', 1), LPAD(SUBSTRING_INDEX(SUBSTRING_INDEX({0}, '-', 2), '-', -1), 13, '0'), SUBSTRING_INDEX({0}, '-', -1)), REPLACE({0}, '-', ''))";
        public uvoz_izvoda_TRTableAdapter() : base(null) { }
        public int Fill(DataTable tabela, string baza)
        {
            // A database name cannot be a parameter, so it goes into the SQL as a backquoted
            // identifier with each ` doubled.
            string b = "`" + baza.Replace("`", "``") + "`";
            // A partner's account maps to "dp", then ?analitika - 3 zeros (none when that is 3 or
            // less), then the partner id padded to ?dopuna digits. Analitika 5, dopuna 4 and id 12
            // give "dp000012". LPAD cuts an id longer than ?dopuna down to that many characters.
            return Fill(tabela, "SELECT " + string.Format(racun, "k.Racun") + " AS BrojTekucegRacuna, k.Konto FROM " + b + ".KontniPlan k WHERE COALESCE(k.Racun, '') <> ''"
                + " UNION ALL SELECT " + string.Format(racun, "t.BrojTekucegRacuna") + ", CONCAT('dp', REPEAT('0', GREATEST(?analitika - 3, 0)), LPAD(t.idPoslovniPartner, ?dopuna, '0'))"
                + " FROM " + b + ".tekuciracun t WHERE COALESCE(t.BrojTekucegRacuna, '') <> ''",
                new MySqlParameter("?analitika", RMPCSharpMySql.Program.DuzinaAnalitikePoslovnihPartnera), new MySqlParameter("?dopuna", Promenljive.Duzina_dopunjavanja_sifre_u_kontu));
        }
    }

    /// <summary>
    /// Statements that fill no table.
    /// </summary>
    public class UpitiTableAdapter : System.ComponentModel.Component
    {
        /// <summary>
        /// Moves the unposted lines of order stari_broj into order novi_broj; returns their count.
        /// </summary>
        public int Spajanje_naloga(string novi_broj, string stari_broj)
        {
            // Opens a connection for this one statement, and the using block closes it.
            using (MySqlConnection conn = new MySqlConnection(RMPCSharpMySql.Program.ConnectionString))
            {
                // COALESCE treats a NULL Rasknjizen as 0, so lines with NULL are moved too.
                MySqlCommand komanda = new MySqlCommand("UPDATE Promene SET BrojNaloga = ?novi WHERE BrojNaloga = ?stari AND COALESCE(Rasknjizen, 0) = 0", conn);
                komanda.Parameters.AddWithValue("?novi", novi_broj);
                komanda.Parameters.AddWithValue("?stari", stari_broj);
                conn.Open();
                return komanda.ExecuteNonQuery();
            }
        }
    }

    /// <summary>
    /// Writes the changes of a DataSetCRStampe through the adapters it is given: each adapter
    /// property that is set writes the data set's table of the same name (the property's name
    /// without "TableAdapter", '_' read as a space when no table has the name as it is).
    /// </summary>
    public class TableAdapterManager : System.ComponentModel.Component
    {
        public enum UpdateOrderOption
        {
            InsertUpdateDelete = 0,
            UpdateInsertDelete = 1
        }

        /// <summary>
        /// Kept for the designer code: each table is written whole, its rows in their order.
        /// </summary>
        public UpdateOrderOption UpdateOrder { get; set; }

        /// <summary>
        /// When set, a failed UpdateAll puts the data set back as it was before the call.
        /// </summary>
        public bool BackupDataSetBeforeUpdate { get; set; }

        /// <summary>
        /// Kept for the designer code: each adapter uses its own connection.
        /// </summary>
        public MySqlConnection Connection { get; set; }

        /// <summary>
        /// Each property keeps the name of its adapter type, ending in TableAdapter, because
        /// UpdateAll derives the table name from the property's name. A property that is not set
        /// stays null and is skipped.
        /// </summary>
        public CenovnikTableAdapter CenovnikTableAdapter { get; set; }
        public doprinos_na_teretTableAdapter doprinos_na_teretTableAdapter { get; set; }
        public doprinos_nazivTableAdapter doprinos_nazivTableAdapter { get; set; }
        public doprinos_u_koristTableAdapter doprinos_u_koristTableAdapter { get; set; }
        public doprinosiTableAdapter doprinosiTableAdapter { get; set; }
        public FirmeTableAdapter FirmeTableAdapter { get; set; }
        public fkirTableAdapter fkirTableAdapter { get; set; }
        public fkir_fkpr_tip_operacijeTableAdapter fkir_fkpr_tip_operacijeTableAdapter { get; set; }
        public fkir_operacijeTableAdapter fkir_operacijeTableAdapter { get; set; }
        public fkprTableAdapter fkprTableAdapter { get; set; }
        public fkpr_operacijeTableAdapter fkpr_operacijeTableAdapter { get; set; }
        public grupeTableAdapter grupeTableAdapter { get; set; }
        public JedinicaMereTableAdapter JedinicaMereTableAdapter { get; set; }
        public konobar_kontrolni_kodoviTableAdapter konobar_kontrolni_kodoviTableAdapter { get; set; }
        public Konobar_porudzbenicaTableAdapter Konobar_porudzbenicaTableAdapter { get; set; }
        public Konobar_stavke_porudzbeniceTableAdapter Konobar_stavke_porudzbeniceTableAdapter { get; set; }
        public korisniciTableAdapter korisniciTableAdapter { get; set; }
        public MagacinTableAdapter MagacinTableAdapter { get; set; }
        public meseciTableAdapter meseciTableAdapter { get; set; }
        public obracuniTableAdapter obracuniTableAdapter { get; set; }
        public PDVTableAdapter PDVTableAdapter { get; set; }
        public podesavanjaNaNivouFirmeTableAdapter podesavanjaNaNivouFirmeTableAdapter { get; set; }
        public podesavanjaNaNivouFirmeOsnovnoTableAdapter podesavanjaNaNivouFirmeOsnovnoTableAdapter { get; set; }
        public podesavanjaNaNivouProgramaTableAdapter podesavanjaNaNivouProgramaTableAdapter { get; set; }
        public podesavanjaNaNivouProgramaOsnovnoTableAdapter podesavanjaNaNivouProgramaOsnovnoTableAdapter { get; set; }
        public podesavanjaProgramaTableAdapter podesavanjaProgramaTableAdapter { get; set; }
        public PopisRobeStavkeTableAdapter PopisRobeStavkeTableAdapter { get; set; }
        public PopisRobeZaglavljeTableAdapter PopisRobeZaglavljeTableAdapter { get; set; }
        public PoslovniPartnerTableAdapter PoslovniPartnerTableAdapter { get; set; }
        public prijava_odjava_radnikaTableAdapter prijava_odjava_radnikaTableAdapter { get; set; }
        public radniciTableAdapter radniciTableAdapter { get; set; }
        public RadniNaloziTableAdapter RadniNaloziTableAdapter { get; set; }
        public RobaTableAdapter RobaTableAdapter { get; set; }
        public sabloni_virmanaTableAdapter sabloni_virmanaTableAdapter { get; set; }
        public sati_radaTableAdapter sati_radaTableAdapter { get; set; }
        public sati_radne_organizacijeTableAdapter sati_radne_organizacijeTableAdapter { get; set; }
        public sifrarnikdokumentaTableAdapter sifrarnikdokumentaTableAdapter { get; set; }
        public StavkeRadnihNalogaTableAdapter StavkeRadnihNalogaTableAdapter { get; set; }
        public tekuciracunTableAdapter tekuciracunTableAdapter { get; set; }
        public tip_obracunaTableAdapter tip_obracunaTableAdapter { get; set; }
        public tipovi_troskaTableAdapter tipovi_troskaTableAdapter { get; set; }
        public usaglasavanje_kepuTableAdapter usaglasavanje_kepuTableAdapter { get; set; }
        public Veza_cenovnika_i_robeTableAdapter Veza_cenovnika_i_robeTableAdapter { get; set; }
        public vlasnik_programaTableAdapter vlasnik_programaTableAdapter { get; set; }
        public zaglavljeTableAdapter zaglavljeTableAdapter { get; set; }
        public zaokruzenjeTableAdapter zaokruzenjeTableAdapter { get; set; }
        public zaradeTableAdapter zaradeTableAdapter { get; set; }

        /// <summary>
        /// Writes the changes of every table that has an adapter set; returns the number of rows
        /// written.
        /// </summary>
        public virtual int UpdateAll(DataSetCRStampe dataSet)
        {
            if (dataSet == null)
                throw new System.ArgumentNullException("dataSet");
            // With no pending changes nothing is written, no copy is made and 0 is returned.
            if (!dataSet.HasChanges())
                return 0;
            // Copy keeps the row states as well as the values, so a restore brings back the
            // pending changes themselves.
            DataSet kopija = BackupDataSetBeforeUpdate ? dataSet.Copy() : null;
            int ukupno = 0;
            try
            {
                // Reflection returns the public properties in no guaranteed order, and the tables
                // are written in the order it gives.
                foreach (System.Reflection.PropertyInfo svojstvo in GetType().GetProperties())
                {
                    // Connection, UpdateOrder and BackupDataSetBeforeUpdate are passed over
                    // because their types are not adapters.
                    if (!typeof(TableAdapterOsnova).IsAssignableFrom(svojstvo.PropertyType) || !svojstvo.Name.EndsWith("TableAdapter"))
                        continue;
                    TableAdapterOsnova adapter = (TableAdapterOsnova)svojstvo.GetValue(this, null);
                    // Konobar_porudzbenicaTableAdapter gives "Konobar_porudzbenica", while
                    // tipovi_troskaTableAdapter gives "tipovi_troska", a table that exists, so
                    // that name keeps its '_'.
                    string tabela = svojstvo.Name.Substring(0, svojstvo.Name.Length - "TableAdapter".Length);
                    // A table named with spaces ("Konobar porudzbenica") has '_' in its adapter's name.
                    if (!dataSet.Tables.Contains(tabela))
                        tabela = tabela.Replace('_', ' ');
                    // A name that matches no table even after the replacement, such as korisnici,
                    // adds nothing.
                    if (adapter != null && dataSet.Tables.Contains(tabela))
                        ukupno += adapter.Update(dataSet.Tables[tabela]);
                }
            }
            catch
            {
                // Tables written before the failure have already had their changes accepted by
                // their adapters. Clear and Merge put back the copy's rows with their earlier
                // states. Without a backup, the data set stays as the failure left it.
                if (kopija != null)
                {
                    dataSet.Clear();
                    dataSet.Merge(kopija);
                }
                // Rethrows the original exception with its stack trace.
                throw;
            }
            return ukupno;
        }
    }
}
