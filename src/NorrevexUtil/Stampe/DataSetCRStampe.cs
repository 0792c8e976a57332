/*
 * Defines DataSetCRStampe, the data set whose tables prints and shared screens are filled into.
 * The constructor puts every table field into Tables and relates waiters' order items to their
 * orders. Most tables are plain DataTables with no columns until an adapter fills them. The nested
 * typed tables declare their columns in their constructors, and several have an Add…Row helper
 * that fills columns by position. The two waiter tables number unsaved rows downward from -1, and
 * their adapters replace that number with the database's id when the row is inserted.
 */
using System.Data;

namespace RMPCSharpMySql.NorrevexUtil.Stampe
{
    /// <summary>
    /// The data that prints and the shared screens work on. Each table takes its columns from the
    /// query its table adapter fills it with.
    /// </summary>
    public partial class DataSetCRStampe : DataSet
    {
        public DataSetCRStampe()
        {
            // DataSetName becomes the root element name when the data set is written as XML.
            DataSetName = "DataSetCRStampe";
            // Field initializers run before the constructor body, so every table already exists
            // here. The order of adding is the order of Tables.
            Tables.AddRange(new DataTable[] { Firme, tip_obracuna, grupa_tipa_troska, PDV, kontni_plan, doprinosi, tipovi_troska, Dnevnik_blagajne, Stampa_naloga_blagajni, uvoz_izvoda_TR, PoslovniPartner, sifrarnikdokumenta, LDPU,
                Konobar, Konobar_porudzbenica, Konobar_stavke_porudzbenice, Cenovnik, stavkeKonobarPorudzbeniceZaStampu, konobar_kontrolni_kodovi });
            Tables.Add(slike);
            Tables.Add(Otpremnica);
            Tables.Add(KalkulacijaFakturaSaRabatom);
            Tables.AddRange(new DataTable[] { PopisRobeStavke, PPPDV });
            Tables.Add(kasa_promet);
            Tables.Add(Avansi);
            // No constraint: the items of every order are loaded, their orders only as the screen
            // shows them.
            Relations.Add("Konobar_stavke_porudžbenice_ibfk_1", Konobar_porudzbenica.Columns["idKonobar porudžbenica"], Konobar_stavke_porudzbenice.Columns["idKonobar porudžbenica"], false);
            // Added last. Its field is declared in the other part of this partial class, and like
            // every field it is initialized before this body runs.
            Tables.Add(InternaOtpremnica);
        }

        public readonly FirmeDataTable Firme = new FirmeDataTable();
        /// <summary>
        /// This and the other plain DataTables start with no columns. TableAdapterOsnova.Fill adds
        /// the query's columns and key with MissingSchemaAction.AddWithKey the first time it fills
        /// them.
        /// </summary>
        public readonly DataTable tip_obracuna = new DataTable("tip_obracuna");
        public readonly DataTable grupa_tipa_troska = new DataTable("grupa_tipa_troska");
        public readonly DataTable PDV = new DataTable("PDV");
        public readonly DataTable kontni_plan = new DataTable("kontni_plan");
        public readonly DataTable doprinosi = new DataTable("doprinosi");
        public readonly DataTable tipovi_troska = new DataTable("tipovi_troska");
        public readonly DataTable Dnevnik_blagajne = new DataTable("Dnevnik_blagajne");
        public readonly DataTable Stampa_naloga_blagajni = new DataTable("Stampa_naloga_blagajni");
        public readonly DataTable uvoz_izvoda_TR = new DataTable("uvoz_izvoda_TR");
        public readonly DataTable PoslovniPartner = new DataTable("PoslovniPartner");
        public readonly DataTable sifrarnikdokumenta = new DataTable("sifrarnikdokumenta");
        public readonly LDPUDataTable LDPU = new LDPUDataTable();
        public readonly DataTable Konobar = new DataTable("Konobar");
        public readonly Konobar_porudzbenicaDataTable Konobar_porudzbenica = new Konobar_porudzbenicaDataTable();
        public readonly Konobar_stavke_porudzbeniceDataTable Konobar_stavke_porudzbenice = new Konobar_stavke_porudzbeniceDataTable();
        public readonly DataTable Cenovnik = new DataTable("Cenovnik");
        public readonly DataTable stavkeKonobarPorudzbeniceZaStampu = new DataTable("stavkeKonobarPorudzbeniceZaStampu");
        public readonly DataTable konobar_kontrolni_kodovi = new DataTable("konobar_kontrolni_kodovi");
        public readonly slikeDataTable slike = new slikeDataTable();
        public readonly OtpremnicaDataTable Otpremnica = new OtpremnicaDataTable();
        public readonly KalkulacijaFakturaSaRabatomDataTable KalkulacijaFakturaSaRabatom = new KalkulacijaFakturaSaRabatomDataTable();
        public readonly DataTable PopisRobeStavke = new DataTable("PopisRobeStavke");
        public readonly DataTable PPPDV = new DataTable("PPPDV");
        public readonly kasa_prometDataTable kasa_promet = new kasa_prometDataTable();
        /// <summary>
        /// The advances a printed invoice is settled with (their amount with VAT, Ukupno).
        /// </summary>
        public readonly DataTable Avansi = new DataTable("Avansi") { Columns = { { "Ukupno", typeof(decimal) } } };

        /// <summary>
        /// Firms as norrevex_schema.baze holds them.
        /// </summary>
        public class FirmeDataTable : DataTable
        {
            public FirmeDataTable() : base("Firme")
            {
            }

            /// <summary>
            /// Returns the row at that position in Rows. An index outside 0 to Rows.Count - 1
            /// throws, as the Rows indexer does.
            /// </summary>
            public DataRow this[int indeks] { get { return Rows[indeks]; } }
        }

        /// <summary>
        /// The cash register's turnover: the first row for a period, the last since the last
        /// shift handover.
        /// </summary>
        public class kasa_prometDataTable : DataTable
        {
            /// <summary>
            /// Four decimal columns named like the aliases in kasa_prometTableAdapter's query, so
            /// Fill puts each sum into its column by name.
            /// </summary>
            public kasa_prometDataTable() : base("kasa_promet")
            {
                foreach (string kolona in new[] { "Ukupno", "Gotovina", "Kartica", "Cek" })
                    Columns.Add(kolona, typeof(decimal));
            }
        }

        /// <summary>
        /// The lines of a fiscal receipt as the devices take them: article, tax group,
        /// description, price and quantity.
        /// </summary>
        public class metalink_bonDataTable : DataTable
        {
            /// <summary>
            /// ART_ID, TAX_ID and ART_DESC are strings, and price and quantity are decimal. These
            /// are the names and types metalink_bonTableAdapter's query returns.
            /// </summary>
            public metalink_bonDataTable() : base("metalink_bon")
            {
                foreach (string kolona in new[] { "ART_ID", "TAX_ID", "ART_DESC" })
                    Columns.Add(kolona, typeof(string));
                Columns.Add("SALE_PRICE", typeof(decimal));
                Columns.Add("SALE_QTY", typeof(decimal));
            }
        }

        /// <summary>
        /// Waiters' orders; a new row gets a negative id until it is saved.
        /// </summary>
        public class Konobar_porudzbenicaDataTable : DataTable
        {
            /// <summary>
            /// The table name contains a space. TableAdapterManager finds it from the adapter
            /// property Konobar_porudzbenicaTableAdapter by reading '_' as a space.
            /// </summary>
            public Konobar_porudzbenicaDataTable() : base("Konobar porudzbenica")
            {
                // The name is written with 'ž' while the database column is not. The adapter's
                // query renames the column with AS, and the relation in the data set's constructor
                // looks the column up by this name.
                DataColumn id = Columns.Add("idKonobar porudžbenica", typeof(int));
                id.AutoIncrement = true;
                // A seed of -1 and a step of -1 give new rows -1, -2, -3 and so on. This keeps
                // them apart from rows that are already saved until an insert writes the real id.
                id.AutoIncrementSeed = -1;
                id.AutoIncrementStep = -1;
                Columns.Add("idKonobar", typeof(uint));
                Columns.Add("Datum", typeof(System.DateTime));
                Columns.Add("Broj", typeof(string));
                Columns.Add("Sto", typeof(string));
                Columns.Add("Datum računa", typeof(System.DateTime));
                Columns.Add("Broj fiskalnog računa", typeof(string));
                Columns.Add("Iznos", typeof(decimal));
                Columns.Add("Iznos PDV-a", typeof(decimal));
                Columns.Add("idZaglavlje", typeof(uint));
                Columns.Add("Status", typeof(bool));
                Columns.Add("idMagacin", typeof(uint));
                // With a primary key, Fill and Merge match rows by id instead of appending them.
                // Adding a second row with an id that already exists throws.
                PrimaryKey = new DataColumn[] { id };
            }
        }

        /// <summary>
        /// The items of waiters' orders.
        /// </summary>
        public class Konobar_stavke_porudzbeniceDataTable : DataTable
        {
            /// <summary>
            /// As with the orders, the space in the name is reached from the adapter property
            /// through the '_' to space rule.
            /// </summary>
            public Konobar_stavke_porudzbeniceDataTable() : base("Konobar stavke porudzbenice")
            {
                DataColumn id = Columns.Add("idKonobar stavke porudžbenice", typeof(int));
                id.AutoIncrement = true;
                id.AutoIncrementSeed = -1;
                id.AutoIncrementStep = -1;
                // Typed int like the order table's key. A DataRelation needs parent and child
                // columns of the same type.
                Columns.Add("idKonobar porudžbenica", typeof(int));
                Columns.Add("idCenovnik", typeof(int));
                Columns.Add("Količina", typeof(decimal));
                Columns.Add("Vrednost", typeof(decimal));
                Columns.Add("Iznos PDV-a", typeof(decimal));
                PrimaryKey = new DataColumn[] { id };
            }
        }
    
        /// <summary>
        /// The lines of the caterer's daily turnover ledger as the LDPU grid shows them.
        /// </summary>
        public class LDPUDataTable : DataTable
        {
            /// <summary>
            /// Ten text columns followed by three decimal turnover columns. AddLDPURow relies on
            /// this order, because Rows.Add assigns values by position.
            /// </summary>
            public LDPUDataTable() : base("LDPU")
            {
                foreach (string kolona in new[] { "RedniBroj", "NazivJelaPica", "StopaPDV", "JedinicaMere", "PrenetaKolicina", "NabavljenaKolicina", "Ukupno", "ZaliheNaKrajuDana", "UtrosenaKolicina", "ProdajnaCenaJM" })
                    Columns.Add(kolona, typeof(string));
                foreach (string kolona in new[] { "PrometOdPica", "PrometOdJela", "ProdajnaVrednost" })
                    Columns.Add(kolona, typeof(decimal));
            }

            public DataRow AddLDPURow(string RedniBroj, string NazivJelaPica, string StopaPDV, string JedinicaMere, string PrenetaKolicina, string NabavljenaKolicina,
                string Ukupno, string ZaliheNaKrajuDana, string UtrosenaKolicina, string ProdajnaCenaJM, decimal PrometOdPica, decimal PrometOdJela, decimal ProdajnaVrednost)
            {
                // Values go to columns by position, so the parameters must keep the order the
                // constructor added the columns in.
                return Rows.Add(RedniBroj, NazivJelaPica, StopaPDV, JedinicaMere, PrenetaKolicina, NabavljenaKolicina, Ukupno, ZaliheNaKrajuDana, UtrosenaKolicina, ProdajnaCenaJM,
                    PrometOdPica, PrometOdJela, ProdajnaVrednost);
            }
        }

        /// <summary>
        /// The pictures a print shows: the firm's logo on the left and a picture on the right.
        /// </summary>
        public class slikeDataTable : DataTable
        {
            public slikeDataTable() : base("slike")
            {
                // Both columns hold picture data as byte arrays, one row per print.
                Columns.Add("LogoLevo", typeof(byte[]));
                Columns.Add("LogoDesno", typeof(byte[]));
            }

            public DataRow AddslikeRow(byte[] LogoLevo, byte[] LogoDesno)
            {
                return Rows.Add(LogoLevo, LogoDesno);
            }
        }

        /// <summary>
        /// The lines of a printed delivery note.
        /// </summary>
        public class OtpremnicaDataTable : DataTable
        {
            /// <summary>
            /// The four loops add, in order: four text columns, four decimal columns, Rabat and
            /// ProcenatPDV as text, then four decimal columns. AddOtpremnicaRow passes its values
            /// in exactly this order.
            /// </summary>
            public OtpremnicaDataTable() : base("Otpremnica")
            {
                foreach (string kolona in new[] { "RedniBroj", "SifraRobe", "NazivRobe", "JedinicaMere" })
                    Columns.Add(kolona, typeof(string));
                foreach (string kolona in new[] { "Kolicina", "NabavnaCena", "ProdajnaCena", "ProdajnaVrednost" })
                    Columns.Add(kolona, typeof(decimal));
                foreach (string kolona in new[] { "Rabat", "ProcenatPDV" })
                    Columns.Add(kolona, typeof(string));
                foreach (string kolona in new[] { "IznosPDV", "Ukupno", "VrednostBezRabata", "UkupnoRabata" })
                    Columns.Add(kolona, typeof(decimal));
            }

            public DataRow AddOtpremnicaRow(string RedniBroj, string SifraRobe, string NazivRobe, string JedinicaMere, decimal Kolicina, decimal NabavnaCena,
                decimal ProdajnaCena, decimal ProdajnaVrednost, string Rabat, string ProcenatPDV, decimal IznosPDV, decimal Ukupno, decimal VrednostBezRabata, decimal UkupnoRabata)
            {
                return Rows.Add(RedniBroj, SifraRobe, NazivRobe, JedinicaMere, Kolicina, NabavnaCena, ProdajnaCena, ProdajnaVrednost, Rabat, ProcenatPDV, IznosPDV, Ukupno,
                    VrednostBezRabata, UkupnoRabata);
            }
        }

        /// <summary>
        /// The lines of a printed invoice.
        /// </summary>
        public class KalkulacijaFakturaSaRabatomDataTable : DataTable
        {
            public KalkulacijaFakturaSaRabatomDataTable() : base("KalkulacijaFakturaSaRabatom")
            {
                // Each pair holds a column name and a type code. "s" gives a string column and any
                // other code gives a decimal, so { "Kolicina", "d" } adds a decimal column
                // Kolicina.
                foreach (string[] kolona in new[] { new[] { "RedniBroj", "s" }, new[] { "SifraRobe", "s" }, new[] { "NazivRobe", "s" }, new[] { "Kolicina", "d" },
                    new[] { "JedinicaMere", "s" }, new[] { "ProdajnaCena", "d" }, new[] { "VrednostBezRabata", "d" }, new[] { "Rabat", "s" }, new[] { "UkupnoRabata", "d" },
                    new[] { "CenaSaRabatom", "d" }, new[] { "Osnovica", "d" }, new[] { "ProcenatPDV", "s" }, new[] { "IznosPDV", "d" }, new[] { "CenaSaPDV", "d" }, new[] { "Ukupno", "d" } })
                    Columns.Add(kolona[0], kolona[1] == "s" ? typeof(string) : typeof(decimal));
            }

            public DataRow AddKalkulacijaFakturaSaRabatomRow(string RedniBroj, string SifraRobe, string NazivRobe, decimal Kolicina, string JedinicaMere, decimal ProdajnaCena,
                decimal VrednostBezRabata, string Rabat, decimal UkupnoRabata, decimal CenaSaRabatom, decimal Osnovica, string ProcenatPDV, decimal IznosPDV, decimal CenaSaPDV, decimal Ukupno)
            {
                // Values are placed by position, following the fifteen pairs in the constructor.
                return Rows.Add(RedniBroj, SifraRobe, NazivRobe, Kolicina, JedinicaMere, ProdajnaCena, VrednostBezRabata, Rabat, UkupnoRabata, CenaSaRabatom, Osnovica, ProcenatPDV,
                    IznosPDV, CenaSaPDV, Ukupno);
            }
        }
    }
}
