/*
 * Maintains accounting entries from the Promene table, grouped by their BrojNaloga value, in a
 * form with two grids. The dataGridViewBrojNaloga grid lists the distinct numbers whose entries
 * are not marked Rasknjizen. Entering a cell loads that number's entries into TabelaPregledNaloga
 * by formatting cmdPregledNaloga with the number, and dataGridViewNalog shows them. Edits go back
 * through AdapterTabelePregledNaloga, which uses hand-written insert, update and delete commands.
 * Leaving a grid cell while changes are pending asks whether to save them. Column visibility,
 * order, width, colours and font of the entry grid come from stored per-user settings, and each
 * new row is prefilled with the amount that balances the totals so far.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using RMPCSharpMySql.NorrevexUtil;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.NorrevexUtil.Stampe;

namespace RMPCSharpMySql
{
    public partial class Nalog : Form
    {

        #region Deklaracije promenljivih

        private NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.UpitiTableAdapter upitiTableAdapter = 
            new NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.UpitiTableAdapter();

        private bool _pitaj_konto = true;

        private uint _tmp_ID_dokumenata = uint.MaxValue;

        /// <summary>
        /// Query template for the entries grid: only {0} is substituted, inside quotes, with the
        /// selected BrojNaloga, and only rows not marked Rasknjizen and with a Konto are returned.
        /// COALESCE turns NULL text into '', amounts into 0.00 and KursValute into 1.00, so bound
        /// cells and the Compute sums see values rather than DBNull, while date columns may still
        /// be NULL.
        /// </summary>
        private string cmdPregledNaloga = @"SELECT 
    p.idPromene, 
    COALESCE(p.Konto, '') AS Konto, 
    COALESCE(p.BrojNaloga, '') AS BrojNaloga, 
    p.DatumKnjizenja,
    p.DatumValute,
    p.DatumDPO,
    p.DatumDokumenta,
    COALESCE(p.Duguje, 0.00) AS Duguje, 
    COALESCE(p.Potrazuje, 0.00) AS Potrazuje, 
    COALESCE(p.Opis, '') AS Opis, 
    COALESCE(p.Rasknjizen, 0) AS Rasknjizen, 
    COALESCE(p.BrojPovezivanja, 0) AS BrojPovezivanja, 
    COALESCE(p.RadniNalog, '') AS RadniNalog, 
    COALESCE(p.ProtivKonto, '') AS ProtivKonto, 
    COALESCE(p.ValutaDuguje, 0.00) AS ValutaDuguje, 
    COALESCE(p.ValutaPotrazuje, 0.00) AS ValutaPotrazuje, 
    COALESCE(p.KursValute, 1.00) AS KursValute,

    COALESCE(p.BrojRacuna, '') AS BrojRacuna,
    p.DatumPriUvozu,
    COALESCE(p.PDVNeOdbiti, 0.00) AS PDVNeOdbiti,

    k.Opis AS NazivKonta
    
    FROM Promene p
    LEFT JOIN kontni_plan AS k USING(Konto)
   WHERE COALESCE(Rasknjizen,0)=0 AND Konto IS NOT NULL AND BrojNaloga='{0}'
    order by idPromene;";

        private string podrazumevani_konto_zbireva = "2410";
        private string podrazumevani_konto_poste = "2020121";
        private string _konto_zbireva = "2410";
        private string _konto_poste = "2020121";

        private List<string> DozvoljenaTrocifrenaKonta = new List<string>(new string[] { "730", "700", "710", "699", "599", "712", "720" });

        private DataTable TabelaDetaljiFKPR = new DataTable("FKPRDetalji");
        private BindingSource PovezivanjeTabeleDetaljaFKPR = new BindingSource();
        private DataTable TabelaDokumenataFKPR = new DataTable("DokumentiFKPR");
        private BindingSource PovezivanjeTabeleDokumenataFKPR = new BindingSource();
        private List<string> ListaDokumenataFKPR = new List<string>();

        private DataTable TabelaDetaljiFKIR = new DataTable("FKIRDetalji");
        private BindingSource PovezivanjeTabeleDetaljaFKIR = new BindingSource();
        private DataTable TabelaDokumenataFKIR = new DataTable("DokumentiFKIR");
        private BindingSource PovezivanjeTabeleDokumenataFKIR = new BindingSource();
        private List<string> ListaDokumenataFKIR = new List<string>();

        private List<string> ListaDokumenataFKPRiFKIR = new List<string>();
        private List<string> ListaSpecificnihKolonaSamoZaFKPR = new List<string>() { "DatumPriUvozu", "PDVNeOdbiti" };
        private List<string> ListaSpecificnihKolonaSamoZaFKIR = new List<string>();
        private List<string> ListaSpecificnihKolonaZajednickihZaFKPRiFKIR = new List<string>();
        /// <summary>
        /// Columns that get extra handling for FKPR and FKIR; SkrivanjeKolona copies those the user
        /// has set visible into ListaKorisnickoVidljiveKoloneFKRPiFKIR.
        /// </summary>
        private List<string> ListaSpecificnihKolonaZaFKPRiFKIR = new List<string>() { "DatumPriUvozu", "PDVNeOdbiti" };
        private List<string> ListaKorisnickoVidljiveKoloneFKRPiFKIR = new List<string>();

        #endregion Deklaracije promenljivih

        #region Konstruktor

        /// <summary>
        /// Loads the lookup and list tables, builds the entries adapter and its commands, then
        /// binds the grids and applies the column and window settings.
        /// </summary>
        public Nalog()
        {
            //Incijalizacija i setovanje DataTable-ova
            conn = new MySqlConnection(Program.ConnectionString);
            
            // Fills the kontrolaknjizenja rows with idTipMagacina 0 into a table exposed through
            // PovezivanjeKontrolaKnjizenja.
            TabelaKontrolaKnjizenja = new DataTable("KontrolaKnjizenja");
            AdapterTabeleKontrolaKnjizenja =
                new MySqlDataAdapter(String.Format("SELECT * FROM kontrolaknjizenja k WHERE idTipMagacina = {0};",
                                                    0), conn);
            // Fill opens and closes the connection itself when it is closed, so no explicit Open
            // is needed for these loads.
            AdapterTabeleKontrolaKnjizenja.Fill(TabelaKontrolaKnjizenja);
            PovezivanjeKontrolaKnjizenja = new BindingSource();
            PovezivanjeKontrolaKnjizenja.DataSource = TabelaKontrolaKnjizenja;

            TabelaNaloga = new DataTable("Nalog");
            TabelaPregledNaloga = new DataTable();
            AdapterTabelePregledNaloga = new MySqlDataAdapter(String.Empty, conn);

            // Left-hand list: each distinct non-empty BrojNaloga that still has at least one entry
            // not marked Rasknjizen, sorted as text.
            AdapterTabeleNaloga = new MySqlDataAdapter(@"SELECT DISTINCT(BrojNaloga) as BrojNaloga
                                                         FROM Promene 
                                                         WHERE coalesce(BrojNaloga, '') <> '' and coalesce(Rasknjizen, 0) = 0
                                                         ORDER BY BrojNaloga", conn);
            AdapterTabeleNaloga.Fill(TabelaNaloga);

            // The initial load uses "-1" as the number, so the entries grid starts with the
            // query's column schema and, unless some entry carries that number, no rows.
            String ntpn = "-1";
            PovezivanjeTabeleNaloga = new BindingSource();
            PovezivanjeTabelePregledNaloga = new BindingSource();
            PovezivanjeTabeleNaloga.DataSource = TabelaNaloga;

            TabelaPregledNaloga.Clear();
            // Only {0} occurs in the template, so the posting date and length arguments after it
            // do not appear in the resulting command text.
            AdapterTabelePregledNaloga.SelectCommand.CommandText = String.Format(cmdPregledNaloga, ntpn,
                                                                                                   Program.DatumKnjizenja.ToString("yyyy-MM-dd"),
                                                                                                   Program.DuzinaAnalitikePoslovnihPartnera + 1);
            AdapterTabelePregledNaloga.Fill(TabelaPregledNaloga);
            PovezivanjeTabelePregledNaloga.DataSource = TabelaPregledNaloga;

            // Grids are created here, so every binding and column setup below must come after this
            // call.
            InitializeComponent();
            this.statusBarDatum.Text = "Datum knjiženja: " + Program.DatumKnjizenja.ToString("dd.MM.yyyy");
            
            bindingNavigator1.BindingSource = PovezivanjeTabeleNaloga;

            // The builder generates an insert command for the list adapter; its clone gets a
            // LAST_INSERT_ID select appended, and FirstReturnedRecord copies that returned value
            // into the inserted row's idPromene column.
            mscb = new MySqlCommandBuilder(AdapterTabeleNaloga);
            MySqlCommand tmp = (MySqlCommand)mscb.GetInsertCommand().Clone();
            tmp.CommandText += ";SELECT LAST_INSERT_ID() AS `idPromene`;";
            tmp.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;
            AdapterTabeleNaloga.InsertCommand = tmp;

            // Columns come from the designer, not the table, so each grid column is mapped to its
            // source column by name.
            dataGridViewBrojNaloga.AutoGenerateColumns = false;
            dataGridViewBrojNaloga.DataSource = PovezivanjeTabeleNaloga;
            dataGridViewBrojNaloga.Columns["BrojNaloga"].DataPropertyName = "BrojNaloga";
            
            dataGridViewNalog.AutoGenerateColumns = false;
            dataGridViewNalog.DataSource = PovezivanjeTabelePregledNaloga;
            dataGridViewNalog.Columns["Konto"].DataPropertyName = "Konto";
            dataGridViewNalog.Columns["Opis"].DataPropertyName = "Opis";
            dataGridViewNalog.Columns["Duguje"].DataPropertyName = "Duguje";
            dataGridViewNalog.Columns["Potrazuje"].DataPropertyName = "Potrazuje";
            dataGridViewNalog.Columns["DatumDokumenta"].DataPropertyName = "DatumDokumenta";
            dataGridViewNalog.Columns["NazivKonta"].DataPropertyName = "NazivKonta";
            dataGridViewNalog.Columns["DatumValute"].DataPropertyName = "DatumValute";
            dataGridViewNalog.Columns["DatumDPO"].DataPropertyName = "DatumDPO";
            dataGridViewNalog.Columns["idPromene"].DataPropertyName = "idPromene";
            // The grid column is named brNaloga but reads the BrojNaloga field.
            dataGridViewNalog.Columns["brNaloga"].DataPropertyName = "BrojNaloga";
            dataGridViewNalog.Columns["DatumKnjizenja"].DataPropertyName = "DatumKnjizenja";
            dataGridViewNalog.Columns["RadniNalog"].DataPropertyName = "RadniNalog";
            dataGridViewNalog.Columns["ProtivKonto"].DataPropertyName = "ProtivKonto";
            dataGridViewNalog.Columns["BrojRacuna"].DataPropertyName = "BrojRacuna";
            dataGridViewNalog.Columns["DatumPriUvozu"].DataPropertyName = "DatumPriUvozu";
            dataGridViewNalog.Columns["PDVNeOdbiti"].DataPropertyName = "PDVNeOdbiti";

            // Rows removed from TabelaPregledNaloga are deleted by their original idPromene.
            deleteCMD = new MySqlCommand("DELETE FROM Promene WHERE idPromene=?idPromene;", conn);
            deleteCMD.Parameters.Add(new MySqlParameter("?idPromene", MySqlDbType.UInt32, 4, "idPromene"));

            // Saving an edited row writes every editable field, replaces NULL amounts and text
            // with 0.00 or '', and always resets Rasknjizen to 0.
            updateCMD = new MySqlCommand(@"UPDATE Promene SET Konto=?Konto,
                                                              Opis=?Opis,
                                                              Duguje=coalesce(?Duguje, 0.00),
                                                              Potrazuje=coalesce(?Potrazuje, 0.00),
                                                              DatumDokumenta=?DatumDokumenta,
                                                              DatumValute=?DatumValute,
                                                              DatumDPO=?DatumDPO,
                                                              Rasknjizen=0,
                                                              RadniNalog=coalesce(?RadniNalog, ''),
                                                              ProtivKonto=coalesce(?ProtivKonto, ''),
                                                              BrojRacuna=coalesce(?BrojRacuna, ''),
                                                              DatumPriUvozu=?DatumPriUvozu,
                                                              PDVNeOdbiti=coalesce(?PDVNeOdbiti, 0.00)
                                                          WHERE idPromene=?idPromene", conn);

            // Each parameter takes its value from the DataRow column named in its last argument
            // when the adapter runs Update.
            updateCMD.Parameters.Add(new MySqlParameter("?Konto", MySqlDbType.VarChar, 9, "Konto"));
            updateCMD.Parameters.Add(new MySqlParameter("?Opis", MySqlDbType.VarChar, 50, "Opis"));
            updateCMD.Parameters.Add(new MySqlParameter("?Duguje", MySqlDbType.Decimal, 20, "Duguje"));
            updateCMD.Parameters.Add(new MySqlParameter("?Potrazuje", MySqlDbType.Decimal, 20, "Potrazuje"));
            updateCMD.Parameters.Add(new MySqlParameter("?DatumDokumenta", MySqlDbType.DateTime, 0, "DatumDokumenta"));
            updateCMD.Parameters.Add(new MySqlParameter("?DatumValute", MySqlDbType.DateTime, 0, "DatumValute"));
            updateCMD.Parameters.Add(new MySqlParameter("?DatumDPO", MySqlDbType.DateTime, 0, "DatumDPO"));
            updateCMD.Parameters.Add(new MySqlParameter("?idPromene", MySqlDbType.UInt32, 4, "idPromene"));
            updateCMD.Parameters.Add(new MySqlParameter("?RadniNalog", MySqlDbType.String, 16, "RadniNalog"));
            updateCMD.Parameters.Add(new MySqlParameter("?ProtivKonto", MySqlDbType.String, 12, "ProtivKonto"));
            updateCMD.Parameters.Add(new MySqlParameter("?BrojRacuna", MySqlDbType.String, 255, "BrojRacuna"));
            updateCMD.Parameters.Add(new MySqlParameter("?DatumPriUvozu", MySqlDbType.DateTime, 0, "DatumPriUvozu"));
            updateCMD.Parameters.Add(new MySqlParameter("?PDVNeOdbiti", MySqlDbType.Decimal, 18, "PDVNeOdbiti"));

            // New rows get idPromene NULL, Rasknjizen 0 and BrojPovezivanja NULL from the
            // statement; only the remaining fields come from the row.
            insertCMD = new MySqlCommand(@"INSERT INTO Promene (idPromene,
                                                                Konto,
                                                                BrojNaloga,
                                                                DatumKnjizenja,
                                                                DatumDokumenta,
                                                                DatumValute,
                                                                DatumDPO,
                                                                Duguje,
                                                                Potrazuje,
                                                                Opis,
                                                                Rasknjizen,
                                                                BrojPovezivanja,
                                                                RadniNalog,
                                                                ProtivKonto, BrojRacuna, DatumPriUvozu, PDVNeOdbiti)
                                          VALUES( null,
                                                  ?Konto,
                                                  ?BrojNaloga,
                                                  ?DatumKnjizenja,
                                                  ?DatumDokumenta,
                                                  ?DatumValute,
                                                  ?DatumDPO,
                                                  coalesce(?Duguje, 0.00),
                                                  coalesce(?Potrazuje, 0.00),
                                                  coalesce(?Opis, ''),
                                                  0,
                                                  NULL,
                                                  coalesce(?RadniNalog, ''),
                                                  coalesce(?ProtivKonto, ''), coalesce(?BrojRacuna, ''), ?DatumPriUvozu, coalesce(?PDVNeOdbiti, 0.00));
                                                ", conn);

            insertCMD.Parameters.Add(new MySqlParameter("?Konto", MySqlDbType.VarChar, 9, "Konto"));
            insertCMD.Parameters.Add(new MySqlParameter("?Opis", MySqlDbType.VarChar, 50, "Opis"));
            insertCMD.Parameters.Add(new MySqlParameter("?Duguje", MySqlDbType.Decimal, 20, "Duguje"));
            insertCMD.Parameters.Add(new MySqlParameter("?Potrazuje", MySqlDbType.Decimal, 20, "Potrazuje"));
            insertCMD.Parameters.Add(new MySqlParameter("?DatumDokumenta", MySqlDbType.DateTime, 0, "DatumDokumenta"));
            insertCMD.Parameters.Add(new MySqlParameter("?DatumValute", MySqlDbType.DateTime, 0, "DatumValute"));
            insertCMD.Parameters.Add(new MySqlParameter("?DatumDPO", MySqlDbType.DateTime, 0, "DatumDPO"));
            insertCMD.Parameters.Add(new MySqlParameter("?BrojNaloga", MySqlDbType.VarChar, 6, "BrojNaloga"));
            insertCMD.Parameters.Add(new MySqlParameter("?DatumKnjizenja", MySqlDbType.DateTime, 0, "DatumKnjizenja"));
            insertCMD.Parameters.Add(new MySqlParameter("?RadniNalog", MySqlDbType.String, 16, "RadniNalog"));
            insertCMD.Parameters.Add(new MySqlParameter("?ProtivKonto", MySqlDbType.String, 12, "ProtivKonto"));
            insertCMD.Parameters.Add(new MySqlParameter("?BrojRacuna", MySqlDbType.String, 255, "BrojRacuna"));
            insertCMD.Parameters.Add(new MySqlParameter("?DatumPriUvozu", MySqlDbType.DateTime, 0, "DatumPriUvozu"));
            insertCMD.Parameters.Add(new MySqlParameter("?PDVNeOdbiti", MySqlDbType.Decimal, 18, "PDVNeOdbiti"));

            // These three commands are what AdapterTabelePregledNaloga.Update runs for deleted,
            // modified and added rows respectively.
            AdapterTabelePregledNaloga.DeleteCommand = deleteCMD;
            AdapterTabelePregledNaloga.UpdateCommand = updateCMD;
            AdapterTabelePregledNaloga.InsertCommand = insertCMD;

            // Every column change in the loaded entries raises TabelaPregledNaloga_ColumnChanged.
            TabelaPregledNaloga.ColumnChanged +=
                new DataColumnChangeEventHandler(TabelaPregledNaloga_ColumnChanged);

            // Runs after the column mappings above, because it hides, reorders and resizes those
            // same grid columns.
            SkrivanjeKolona();

            // Window size and state are restored from the "Finansijsko"/"Nalog" settings, and the
            // resulting WindowState is kept in PrethodnoStanje.
            pozicija = new PozicioniranjeProzora("Finansijsko", "Nalog");
			pozicija.ProcitajStanjeProzora(this);
			PrethodnoStanje = this.WindowState;
        }

        /// <summary>
        /// metoda koja omogucava da se sakriju kolone koje nisu zeljene od strane korisnika
        /// </summary>
        private void SkrivanjeKolona()
        {
            // Default order for the configurable columns; the index is the fallback when no stored
            // index exists, while the 80 width here is not used later.
            List<Kolone> listaGridViewKolona = new List<Kolone>();
            listaGridViewKolona.Add(new Kolone("Konto", 0, 80));
            listaGridViewKolona.Add(new Kolone("NazivKonta", 1, 80));
            listaGridViewKolona.Add(new Kolone("Opis", 2, 80));
            listaGridViewKolona.Add(new Kolone("DatumDokumenta", 3, 80));
            listaGridViewKolona.Add(new Kolone("Duguje", 4, 80));
            listaGridViewKolona.Add(new Kolone("Potrazuje", 5, 80));
            listaGridViewKolona.Add(new Kolone("DatumValute", 6, 80));
            listaGridViewKolona.Add(new Kolone("DatumDPO", 7, 80));
            listaGridViewKolona.Add(new Kolone("DatumKnjizenja", 8, 80));
            listaGridViewKolona.Add(new Kolone("RadniNalog", 9, 80));
            listaGridViewKolona.Add(new Kolone("ProtivKonto", 10, 80));
            listaGridViewKolona.Add(new Kolone("BrojRacuna", 11, 80));
            listaGridViewKolona.Add(new Kolone("DatumPriUvozu", 12, 80));
            listaGridViewKolona.Add(new Kolone("PDVNeOdbiti", 13, 80));

            // Kolone koje su dostupne na DataGridView-u Naloga
            // a za otvaranje FKPR i FKIR VIDLJIVE na metode SkrivanjeKolona();
            ListaKorisnickoVidljiveKoloneFKRPiFKIR.Clear();
            List<Kolone> ListaVidljivihKolona = new List<Kolone>();
            Program.podaciNovo.CitajZaTrenutnogKorisnikaNaNivouFirme("Nalog - Tabela Konto", "prikazati");
            // A column counts as visible only when its stored "Nalog - Tabela: <name>" value
            // equals "prikazati", which is also the default, so columns without a setting are
            // shown.
            foreach (Kolone kolona in listaGridViewKolona)
            {
                if (Program.podaciNovo.CitajZaTrenutnogKorisnikaNaNivouFirme("Nalog - Tabela: " + kolona.Kolona, "prikazati")
                    .ToString().Equals("prikazati"))
                {
                    // The stored index replaces the default; for example, a stored index of 2 for
                    // DatumValute makes it sort as the third visible column.
                    ListaVidljivihKolona.Add(new Kolone(kolona.Kolona,
                        Convert.ToInt32( Program.podaciNovo.CitajZaTrenutnogKorisnikaNaNivouFirme("Nalog - Tabela index: " + kolona.Kolona, kolona.Index) ), 80));
                    if (ListaSpecificnihKolonaZaFKPRiFKIR.Contains(kolona.Kolona))
                    {
                        ListaKorisnickoVidljiveKoloneFKRPiFKIR.Add(kolona.Kolona);
                    }
                }
            }

            // Sorting by stored index decides the order in which DisplayIndex is assigned below.
            ListaVidljivihKolona.Sort(delegate(Kolone k1, Kolone k2) { return k1.Index.CompareTo(k2.Index); });
            // Everything except RedniBroj is hidden first, so only columns that passed the setting
            // check reappear.
            foreach (DataGridViewColumn column in dataGridViewNalog.Columns)
            {
                if (column.Name != "RedniBroj")
                {
                    column.Visible = false;
                }
            }
            foreach (Kolone kolona in ListaVidljivihKolona)
            {
                dataGridViewNalog.Columns[kolona.Kolona].Visible = true;
                // Stored indexes start at 0, and adding one leaves display position 0 to
                // RedniBroj, the only column not hidden above; with index 2 the column lands at
                // display position 3.
                dataGridViewNalog.Columns[kolona.Kolona].DisplayIndex = kolona.Index + 1;
                // Width comes from its own setting, defaulting to 90 pixels, not from the list's
                // 80.
                dataGridViewNalog.Columns[kolona.Kolona].Width = Convert.ToInt32(Program.podaciNovo.CitajZaTrenutnogKorisnikaNaNivouFirme("Nalog - Tabela sirina: " + kolona.Kolona, 90));
            }

            // Colours are kept as ARGB integers at program level, with white background and black
            // text as defaults.
            dataGridViewNalog.DefaultCellStyle.BackColor = Color.FromArgb(Convert.ToInt32(Program.podaciNovo.CitajZaTrenutnogKorisnikaNaNivouPrograma("Nalog - boja pozadine tabele naloga", Color.White.ToArgb())));
            dataGridViewNalog.DefaultCellStyle.ForeColor = Color.FromArgb(Convert.ToInt32(Program.podaciNovo.CitajZaTrenutnogKorisnikaNaNivouPrograma("Nalog - boja slova tabele naloga", Color.Black.ToArgb())));
            // The font is stored as a string and rebuilt with Font's TypeConverter, defaulting to
            // "Microsoft Sans Serif, 8.25pt".
            System.ComponentModel.TypeConverter converter = TypeDescriptor.GetConverter(typeof(Font));
            string deserializedFont = Program.podaciNovo.CitajZaTrenutnogKorisnikaNaNivouPrograma("Nalog - font tabele naloga", "Microsoft Sans Serif, 8.25pt").ToString();
            dataGridViewNalog.Font = (Font)converter.ConvertFromString(deserializedFont);
        }

        #endregion Konstruktor

        #region Osnovne metode forme

        /// <summary>
        /// Metoda koja se desava kada je novi celij izabran u tabeli brojeva naloga
        /// Ako nema nesnimljenih izmena u pregledu naloga i izabran je drugi nalog, osvezava se prikaz
        /// Ako nijedan nalog nije izabran, sakrivaju se opcije
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Reloads only when a cell is selected, there are no unsaved entry changes, and the
            // current command text does not already filter on this number; re-entering the nalog
            // already loaded therefore does nothing.
            if (dataGridViewBrojNaloga.CurrentCell != null && TabelaPregledNaloga.GetChanges() == null
                && !AdapterTabelePregledNaloga.SelectCommand.CommandText.Contains(
                 String.Format(" AND BrojNaloga='{0}'", dataGridViewBrojNaloga.CurrentCell.Value)))
            {
                OsveziPrikaz();
            }
            else
            {
                // Position -1 means the list binding has no current nalog, and only then are the
                // options hidden.
                if (PovezivanjeTabeleNaloga.Position == -1)
                {
                    SakrijOpcije();
                }
            }
        }

        /// <summary>
        /// Proverava da li je na dataGridView-u pritisnut taster Insert i ako jeste pokrece unos novog naloga
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Insert)
            {
                // PerformClick raises the new-nalog button's Click handlers as if the button had
                // been clicked.
                toolStripButtonNovNalog.PerformClick();
            }
        }

        /// <summary>
        /// Cita da li su podaci u pregledu naloga promenjeni, ako jesu iskace prozor
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // A pending new row is discarded instead of committed, so an untouched blank row does
            // not count as a change.
            if (dataGridViewNalog.CurrentRow != null && dataGridViewNalog.CurrentRow.IsNewRow)
            {
                dataGridViewNalog.CancelEdit();
            }
            else
            {
                dataGridViewNalog.EndEdit();
            }
            // Pushes grid edits into TabelaPregledNaloga so that GetChanges below sees them.
            PovezivanjeTabelePregledNaloga.EndEdit();

            // GetChanges returns null when nothing was added, edited or deleted, so the dialog
            // appears only for real changes.
            if (TabelaPregledNaloga.GetChanges() != null)
            {
                PotvrdaSnimanjaPodataka potvrda = new PotvrdaSnimanjaPodataka();
                DialogResult povratnaVrednost = potvrda.ShowDialog();
                if (povratnaVrednost == DialogResult.OK)
                {
                    // The assignment sets e.Cancel to the inverse of SnimiPodatke's result: a
                    // failed save keeps the user in the cell and discards the changes, and a
                    // successful one marks them as saved.
                    if (e.Cancel = !SnimiPodatke())
                    {
                        TabelaPregledNaloga.RejectChanges();
                    }
                    else
                    {
                        TabelaPregledNaloga.AcceptChanges();
                    }
                }
                // Retry keeps the user in the cell with the changes still pending.
                if (povratnaVrednost == DialogResult.Retry)
                {
                    e.Cancel = true;
                }
                // Cancel discards the changes and lets the cell change go ahead, with saving
                // disabled and printing enabled again; any other dialog result leaves the changes
                // pending.
                if (povratnaVrednost == DialogResult.Cancel)
                {
                    e.Cancel = false;
                    TabelaPregledNaloga.RejectChanges();
                    toolStripButtonSnimi.Enabled = false;
                    toolStripButtonStampa.Enabled = true;
                }
            }
        }

        /// <summary>
        /// prilikom duplog klika na tabelu poziva se spiskovnik za kontne planove
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView2_DoubleClick(object sender, EventArgs e)
        {
            PozivKontnogPlana();
        }

        #region Metode

        private void PozivKontnogPlana()
        {
            // Runs only when a row is current and the current cell belongs to the Konto column.
            if (dataGridViewNalog.CurrentRow == null || dataGridViewNalog.Columns["Konto"].Index != dataGridViewNalog.CurrentCell.ColumnIndex)
            {
                return;
            }

            SifrarniciKontoPlan kontoSifrarnik = new SifrarniciKontoPlan();
            // Commits the cell being typed in so that the Konto value read next holds the text
            // just entered.
            dataGridViewNalog.CommitEdit(DataGridViewDataErrorContexts.Commit);
            dataGridViewNalog.EndEdit();
            // The typed Konto text is the search term the lookup form starts with.
            kontoSifrarnik.PretraziPoAutomatski(dataGridViewNalog.CurrentRow.Cells["Konto"].Value.ToString());
            
            prikaziIUbaciKontoIzSifrarnika(dataGridViewNalog, kontoSifrarnik);
        }

        /// <summary>
        /// Prikazuje sifarnik kontnog plana i upisuje izabrani konto i njegov naziv u tekuci red,
        /// pa prelazi na sledecu kolonu
        /// </summary>
        /// <param name="gridObrade"></param>
        /// <param name="sifrarnik"></param>
        private void prikaziIUbaciKontoIzSifrarnika(DataGridView gridObrade, SifrarniciKontoPlan sifrarnik)
        {
            // Nothing is changed unless the dialog closes with OK and a real, non-new row is
            // selected in it.
            if (sifrarnik.ShowDialog() == DialogResult.OK)
            {
                if (sifrarnik.dataGridViewKontniPlan.CurrentRow != null && !sifrarnik.dataGridViewKontniPlan.CurrentRow.IsNewRow)
                {
                    gridObrade.CurrentRow.Cells["Konto"].Value = sifrarnik.dataGridViewKontniPlan.CurrentRow.Cells["Konto"].Value;
                    // The current column's display position is read before moving, as the base for
                    // finding the next column.
                    int tmpcurrentcell = gridObrade.CurrentCell.OwningColumn.DisplayIndex;
                    gridObrade.CurrentRow.Cells["NazivKonta"].Value = sifrarnik.dataGridViewKontniPlan.CurrentRow.Cells["Naziv"].Value; 
                    // PronadjiPrvuSledecuKolonu's result, computed from that display position,
                    // picks the cell that becomes current.
                    gridObrade.CurrentCell = gridObrade.CurrentRow.Cells[PronadjiPrvuSledecuKolonu(tmpcurrentcell)];
                    toolStripStatusLabel5.Text = "Konto: " + sifrarnik.dataGridViewKontniPlan.CurrentRow.Cells["Naziv"].Value;
                    // SendWait queues an Enter keystroke to the focused control and waits until it
                    // has been processed.
                    SendKeys.SendWait("{ENTER}");
                }
            }
        }

        #endregion Metode

        private void dataGridView2_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // RedniBroj is not bound to data; its text is produced here from the row position, so
            // the third row shows 3.
            if (dataGridViewNalog.Columns["RedniBroj"] != null && e.ColumnIndex == dataGridViewNalog.Columns["RedniBroj"].Index)
            {
                if (!dataGridViewNalog.Rows[e.RowIndex].IsNewRow)
                {
                    // The new-row placeholder gets no number.
                    e.Value = e.RowIndex + 1;
                }
            }
        }

        /// <summary>
        /// Metoda koja se desava prilikom default vrednosti
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView2_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
            // Without a selected nalog there is no number to give the row, so no defaults are set.
            if (dataGridViewBrojNaloga.CurrentCell == null)
            {
                return;
            }
            e.Row.Cells["RedniBroj"].Value = e.Row.Index + 1;
            // The new row takes the selected list cell's value as its BrojNaloga.
            e.Row.Cells["brNaloga"].Value = dataGridViewBrojNaloga.CurrentCell.Value;

            // Despite their names, sumP holds the Duguje total and sumD the Potrazuje total.
            object sumP = 0.00M;
            object sumD = 0.00M;

            if (TabelaPregledNaloga.Columns.Contains("Duguje"))
            {
                sumP = TabelaPregledNaloga.Compute("SUM(Duguje)", string.Empty);
            }
            if (TabelaPregledNaloga.Columns.Contains("Potrazuje"))
            {
                sumD = TabelaPregledNaloga.Compute("SUM(Potrazuje)", string.Empty);
            }

            // Compute returns DBNull when there are no rows to sum, so both fall back to zero
            // before the decimal casts below.
            if(sumP == System.DBNull.Value) { sumP = 0.00M; }
            if(sumD == System.DBNull.Value) { sumD = 0.00M; }

            e.Row.Cells["Duguje"].Value = 0.00M;
            // The first row gets zero amounts, the current time for the document and DPO dates,
            // and the posting date for DatumKnjizenja and DatumPriUvozu; DatumValute stays unset.
            if (e.Row.Index == 0 || dataGridViewNalog.Rows[e.Row.Index - 1] == null)
            {
                e.Row.Cells["Potrazuje"].Value = 0.00M;
                DateTime datumUnosa = System.DateTime.Now;
                e.Row.Cells["DatumDokumenta"].Value = datumUnosa;
                e.Row.Cells["Opis"].Value = String.Empty;
                e.Row.Cells["DatumDPO"].Value = datumUnosa;
                e.Row.Cells["DatumKnjizenja"].Value = Program.DatumKnjizenja;
                e.Row.Cells["DatumPriUvozu"].Value = Program.DatumKnjizenja;
            }
            else
            {
                // Later rows get the amount that balances the nalog: with Duguje totals of 1000.00
                // and Potrazuje totals of 400.00 the new row's Potrazuje is 600.00, and it is
                // negative when Potrazuje already exceeds Duguje.
                e.Row.Cells["Potrazuje"].Value = (decimal)sumP - (decimal)sumD;
                // Dates, description, invoice number and import date are copied from the row
                // directly above.
                e.Row.Cells["DatumDokumenta"].Value = dataGridViewNalog.Rows[e.Row.Index - 1].Cells["DatumDokumenta"].Value;
                e.Row.Cells["Opis"].Value = dataGridViewNalog.Rows[e.Row.Index - 1].Cells["Opis"].Value;
                e.Row.Cells["DatumValute"].Value = dataGridViewNalog.Rows[e.Row.Index - 1].Cells["DatumValute"].Value;
                e.Row.Cells["DatumDPO"].Value = dataGridViewNalog.Rows[e.Row.Index - 1].Cells["DatumDPO"].Value;
                e.Row.Cells["DatumKnjizenja"].Value = dataGridViewNalog.Rows[e.Row.Index - 1].Cells["DatumKnjizenja"].Value;
                e.Row.Cells["BrojRacuna"].Value = dataGridViewNalog.Rows[e.Row.Index - 1].Cells["BrojRacuna"].Value;
                e.Row.Cells["DatumPriUvozu"].Value = dataGridViewNalog.Rows[e.Row.Index - 1].Cells["DatumPriUvozu"].Value;
            }
        }

        #endregion Osnovne metode forme
    }
}
