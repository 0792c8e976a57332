/*
 * Runs the invoice window of one warehouse: the left grid lists invoice headers, and the right
 * side edits the current header, its lines and, when advances are tied to it, their recap.
 * KalkulacijaFaktura_Load builds MySQL adapters for headers, lines, partners and advance links,
 * fills the tables, binds them and only then hooks the change events. After that,
 * OsvezavanjePrikaza reloads everything that depends on the current header whenever the position
 * moves. The flag ucitavanje is raised around every fill or move made by code, so the
 * PositionChanged and ColumnChanged handlers neither refresh again nor mark the invoice changed.
 * Edits stay in the DataTables until SnimiFakturu writes header and lines together; posting and
 * printing refuse to run while anything is pending.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.NorrevexUtil;
using RMPCSharpMySql.NorrevexUtil.Sifrarnici;

namespace RMPCSharpMySql.Veleprodaja
{
    /// <summary>
    /// Invoices (zaglavlje.Opis OZNAKA_U_ZAGLAVLJU, 'i' here) of the warehouse shown. A line's
    /// value is its discounted price times the quantity, without VAT; the header keeps the
    /// total without VAT (Iznos) and the amount to pay with VAT (SaRabatom). A posted invoice
    /// counts in the stock.
    /// </summary>
    public partial class Faktura : Form
    {
        /// <summary>
        /// The warehouse whose invoices are listed, numbered and stocked. The four-argument
        /// constructor replaces these defaults before any invoice is created or saved.
        /// </summary>
        protected uint SifraMagacinaZaPrikaz = Program.SifraMagacina;
        protected string ImeMagacinaZaPrikaz = Program.ImeMagacina;
        /// <summary>
        /// Start filter of the invoice list. Empty shows every loaded header, unless Load replaces
        /// it while an advance is being linked.
        /// </summary>
        private string FILTRIRANJE = string.Empty;
        private bool _levo_podaci_korisnika_je_vlasnik;
        private List<Struktura_lista_magacina> lista_RM_magacina = new List<Struktura_lista_magacina>();

        /// <summary>
        /// One connection shared by every adapter and command of the window. The adapters open and
        /// close it around Fill and Update themselves, while the advance lookup in Load opens and
        /// closes it by hand.
        /// </summary>
        private MySqlConnection conn;
        private MySqlDataAdapter AdapterIzlaznihFaktura, AdapterStavkiIzlaznihFaktura, AdapterTabelePoslovnihPartnera;
        private DataTable TabelaIzlaznihFaktura;
        private DataTable TabelaStavkiIzlaznihFaktura;
        private DataTable TabelaPoslovnihPartnera;
        /// <summary>
        /// Refilled on each refresh from vezaavansa. Only its rows are cleared and reloaded; the
        /// table object itself stays the same.
        /// </summary>
        private readonly DataTable TabelaVezaAvansa = new DataTable("vezaavansa");
        /// <summary>
        /// Negated lines of advances, keyed by the final invoice in idZaglavlje. Only advance lines
        /// with a non-zero idZaglavlje2 are loaded, because MySQL reads the bare column as the
        /// condition. IzracunajSume and Stampaj sum these lines for the current invoice.
        /// </summary>
        private readonly DataTable TabelaStornoStavkiAvansa = new DataTable("stornostavkeavansa");
        private BindingSource PovezivanjeIzlaznihFaktura;
        private BindingSource PovezivanjeStavkiIzlaznihFaktura;
        private BindingSource PovezivanjeTabelePoslovnihPartnera;
        private PozicioniranjeProzora pozicija;
        /// <summary>
        /// True while code, not the user, fills tables or moves positions. It starts true so that
        /// events raised during Load do nothing until Load finishes.
        /// </summary>
        private bool ucitavanje = true;

        /// <summary>
        /// Both ids are 0, so Load refreshes the current invoice instead of seeking one.
        /// </summary>
        public Faktura()
            : this(0, 0)
        {
        }

        /// <summary>
        /// Opens on invoice IDKalkulacije and its line of goods IDRobe when they are given.
        /// </summary>
        public Faktura(uint IDKalkulacije, uint IDRobe)
        {
            // Must run first: it creates the controls and binding source that Load binds.
            InitializeComponent();
            this.IDKalkulacije = IDKalkulacije;
            this.IDRobe = IDRobe;
            // Only a non-zero invoice id makes Load seek that invoice instead of a plain refresh.
            TrebaPronaciOdredjenuKalkulaciju = IDKalkulacije != 0;
        }

        /// <summary>
        /// The invoices of another warehouse (SifraMagacina, named ImeMagacina).
        /// </summary>
        public Faktura(uint IDKalkulacije, uint IDRobe, uint SifraMagacina, string ImeMagacina)
            : this(IDKalkulacije, IDRobe)
        {
            // Runs after the field initializers and the chained constructor, so these values win
            // over the Program defaults.
            SifraMagacinaZaPrikaz = SifraMagacina;
            ImeMagacinaZaPrikaz = ImeMagacina;
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the designer's binding source and context menu; disposing it
            // releases them with the form.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Header columns written on insert and update. The SQL text and its parameter names are
        /// both built from this list, so a column added here must also be returned by the SELECT in
        /// Load and must exist in zaglavlje.
        /// </summary>
        private static readonly string[] KoloneZaglavlja = { "idPoslovniPartner", "DatumDokumenta", "DatumKnjizenja", "DatumPrometaDobara", "BrojDokumenta", "BrojKalkulacijeFakture",
            "Iznos", "SaRabatom", "OsnovZaFakturisanje", "NapomenaDole", "NapomenaGore", "NapomenaPDV", "DatumValute", "Status", "idMagacin", "idTipPrometa", "Privatno" };
        /// <summary>
        /// Line columns for the insert. Vrednost and VrednostPDV are the DataTable's names, which
        /// the insert stores into ProdajnaVrednost and IznosPDV.
        /// </summary>
        private static readonly string[] KoloneStavki = { "idZaglavlje", "idRoba", "Kolicina", "NabavnaCena", "ProdajnaCena", "CenaSaRabatom", "Vrednost", "VrednostPDV", "ProdajnaVrednostBezPDV" };

        protected virtual void KalkulacijaFaktura_Load(object sender, EventArgs e)
        {
            // The designer runs Load too, so it must return here before anything touches the
            // database.
            if (DesignMode)
                return;
            Cursor = Cursors.WaitCursor;
            conn = new MySqlConnection(Program.ConnectionString);
            // VAT rates go into the print data set, which Stampaj hands to the report.
            pDVTableAdapter.Fill(dataSetCRStampe.PDV);
            pdv_bindingSource.DataSource = dataSetCRStampe.PDV;
            pdv_bindingSource.Sort = "idPDV";
            // Turnover types for documents marked OZNAKA_U_ZAGLAVLJU, shown by OpisPrometa with ID
            // as the value.
            toolStripComboBox1.ComboBox.DataSource = FunkcijeBaze.TipoviPrometa(OZNAKA_U_ZAGLAVLJU, null, null, Program.ConnectionString);
            toolStripComboBox1.ComboBox.DisplayMember = "OpisPrometa";
            toolStripComboBox1.ComboBox.ValueMember = "ID";

            // Kupac comes from the expression Polje_naziva_posovnog_partnera, and the WHERE text
            // comes from Uslov_za_zaglavlje. BrojZaSortiranje turns the number into a signed
            // integer so that 2 sorts before 10, where text order would put "10" first. The text
            // and the id break ties.
            AdapterIzlaznihFaktura = new MySqlDataAdapter(string.Format(@"SELECT z.idZaglavlje, z.idPoslovniPartner, z.DatumDokumenta, z.DatumKnjizenja, z.DatumPrometaDobara,
    z.BrojDokumenta, z.BrojKalkulacijeFakture, z.Iznos, z.SaRabatom, z.OsnovZaFakturisanje, z.NapomenaDole, z.NapomenaGore, z.NapomenaPDV, z.DatumValute,
    z.Status, z.idMagacin, z.idTipPrometa, z.Privatno, {0} AS Kupac, CONVERT(z.BrojKalkulacijeFakture, SIGNED) AS BrojZaSortiranje
FROM zaglavlje z JOIN poslovnipartner p USING(idPoslovniPartner) JOIN magacin m USING(idMagacin)
{1} ORDER BY BrojZaSortiranje, z.BrojKalkulacijeFakture, z.idZaglavlje", Polje_naziva_posovnog_partnera, Uslov_za_zaglavlje), conn);
            List<string> zaUpis = new List<string>(KoloneZaglavlja);
            // Opis gets the document kind, and idMagacin2 gets the same value as idMagacin through
            // the ?idMagacin parameter. LAST_INSERT_ID returns the new idZaglavlje, which the
            // adapter maps back into the row.
            AdapterIzlaznihFaktura.InsertCommand = Dizajn.Komanda("INSERT INTO zaglavlje (Opis, idMagacin2, " + string.Join(", ", zaUpis) + ") VALUES (?Opis, ?idMagacin, ?"
                + string.Join(", ?", zaUpis) + "); SELECT LAST_INSERT_ID() AS idZaglavlje", conn, KoloneZaglavlja);
            // A fixed value not bound to any column, so every new header carries this form's
            // document kind.
            AdapterIzlaznihFaktura.InsertCommand.Parameters.AddWithValue("?Opis", OZNAKA_U_ZAGLAVLJU);
            AdapterIzlaznihFaktura.UpdateCommand = Dizajn.Komanda("UPDATE zaglavlje SET " + string.Join(", ", zaUpis.ConvertAll(k => k + " = ?" + k)) + " WHERE idZaglavlje = ?idZaglavlje",
                conn, KoloneZaglavlja);
            // The key is read from the row's original version, so the WHERE still finds the record
            // if idZaglavlje was changed in the row.
            AdapterIzlaznihFaktura.UpdateCommand.Parameters.Add(new MySqlParameter("?idZaglavlje", null) { SourceColumn = "idZaglavlje", SourceVersion = DataRowVersion.Original });
            AdapterIzlaznihFaktura.DeleteCommand = Dizajn.Komanda("DELETE FROM zaglavlje WHERE idZaglavlje = ?idZaglavlje", conn, "idZaglavlje");

            // Starts with id 0 appended, since no invoice is current yet. OsvezavanjePrikaza later
            // swaps in the current IDZaglavlje.
            AdapterStavkiIzlaznihFaktura = new MySqlDataAdapter(stavkeAdapterCommand + "0", conn);
            // idRoba2 gets the same goods id as idRoba, and a missing purchase price is stored as
            // 0. The new line's id is read back the same way as the header's.
            AdapterStavkiIzlaznihFaktura.InsertCommand = Dizajn.Komanda(@"INSERT INTO stavke (idZaglavlje, idRoba, idRoba2, Kolicina, NabavnaCena, ProdajnaCena, CenaSaRabatom, ProdajnaVrednost, IznosPDV, ProdajnaVrednostBezPDV)
VALUES (?idZaglavlje, ?idRoba, ?idRoba, ?Kolicina, COALESCE(?NabavnaCena, 0), ?ProdajnaCena, ?CenaSaRabatom, ?Vrednost, ?VrednostPDV, ?ProdajnaVrednostBezPDV);
SELECT LAST_INSERT_ID() AS idStavke", conn, KoloneStavki);
            // The update leaves NabavnaCena and idZaglavlje as stored and changes only goods,
            // quantity, prices and values.
            AdapterStavkiIzlaznihFaktura.UpdateCommand = Dizajn.Komanda(@"UPDATE stavke SET idRoba = ?idRoba, idRoba2 = ?idRoba, Kolicina = ?Kolicina, ProdajnaCena = ?ProdajnaCena,
    CenaSaRabatom = ?CenaSaRabatom, ProdajnaVrednost = ?Vrednost, IznosPDV = ?VrednostPDV, ProdajnaVrednostBezPDV = ?ProdajnaVrednostBezPDV WHERE idStavke = ?idStavke",
                conn, "idRoba", "Kolicina", "ProdajnaCena", "CenaSaRabatom", "Vrednost", "VrednostPDV", "ProdajnaVrednostBezPDV", "idStavke");
            AdapterStavkiIzlaznihFaktura.DeleteCommand = Dizajn.Komanda("DELETE FROM stavke WHERE idStavke = ?idStavke", conn, "idStavke");
            // A deleted DataRow has only an original version, so the key must be read from it.
            AdapterStavkiIzlaznihFaktura.DeleteCommand.Parameters[0].SourceVersion = DataRowVersion.Original;

            // Each partner with the name the list shows (NazivKupca), which a customer picked takes.
            AdapterTabelePoslovnihPartnera = new MySqlDataAdapter("SELECT p.*, " + Polje_naziva_posovnog_partnera + " AS NazivKupca FROM poslovnipartner p WHERE Prikazi = 1 ORDER BY Naziv", conn);
            // All links between advances and final invoices, reloaded on each refresh.
            AdapterTabeleVezaAvansa = new MySqlDataAdapter("SELECT * FROM vezaavansa", conn);
            // The lines of the advances tied to each final invoice, with their signs turned.
            AdapterTabeleStornoStavkiAvansa = new MySqlDataAdapter(@"SELECT sa.idZaglavlje2 AS idZaglavlje, sa.ProcenatPDV, -sa.IznosStavkeBezPDV AS Osnovica, -sa.IznosPDV AS PDV,
    -sa.IznosStavkeSaPDV AS Ukupno FROM stavkeavansa sa WHERE sa.idZaglavlje2", conn);

            TabelaIzlaznihFaktura = new DataTable("zaglavlje");
            TabelaStavkiIzlaznihFaktura = new DataTable("stavke");
            TabelaPoslovnihPartnera = new DataTable("poslovnipartner");
            // The line fill here returns no rows for id 0 but gives the table its columns. The
            // expression columns below refer to those columns and could not be added before them.
            AdapterIzlaznihFaktura.Fill(TabelaIzlaznihFaktura);
            AdapterTabelePoslovnihPartnera.Fill(TabelaPoslovnihPartnera);
            AdapterStavkiIzlaznihFaktura.Fill(TabelaStavkiIzlaznihFaktura);
            Dizajn.BezLaznihIzmena(TabelaIzlaznihFaktura, TabelaStavkiIzlaznihFaktura);
            // Computed discount columns, never written back. Price 100, discounted price 90 and
            // quantity 3 give 10 per unit and 30 in all. Stampaj sums UkupnoRabata to choose the
            // layout with a discount.
            TabelaStavkiIzlaznihFaktura.Columns.Add("IznosRabata", typeof(decimal), "ProdajnaCena-CenaSaRabatom");
            TabelaStavkiIzlaznihFaktura.Columns.Add("UkupnoRabata", typeof(decimal), "(ProdajnaCena-CenaSaRabatom)*Kolicina");

            PovezivanjeIzlaznihFaktura = new BindingSource(TabelaIzlaznihFaktura, null);
            PovezivanjeIzlaznihFaktura.Filter = FILTRIRANJE;
            // When opened to link an advance, the list is narrowed to the posted invoices of that
            // advance's customer.
            if (povezivanjeSaAvansima && idZaglavljeOdAvansaZaPovezivanje != 0)
            {
                // Linking an advance: the customer's posted invoices.
                MySqlCommand avans = new MySqlCommand("SELECT idPoslovniPartner FROM zaglavlje WHERE idZaglavlje = ?id", conn);
                avans.Parameters.AddWithValue("?id", idZaglavljeOdAvansaZaPovezivanje);
                conn.Open();
                // Status acts as a boolean in the filter, so only posted headers pass.
                PovezivanjeIzlaznihFaktura.Filter = "Status AND idPoslovniPartner = " + Program.BezbedanUInt32(avans.ExecuteScalar());
                conn.Close();
            }
            PovezivanjeStavkiIzlaznihFaktura = new BindingSource(TabelaStavkiIzlaznihFaktura, null);
            PovezivanjeTabelePoslovnihPartnera = new BindingSource(TabelaPoslovnihPartnera, null);

            dataGridView1.DataSource = PovezivanjeIzlaznihFaktura;
            Dokumenti.PromeniKolonuIDRoba(dataGridView2);
            dataGridView2.DataSource = PovezivanjeStavkiIzlaznihFaktura;
            // Without VAT liability, both VAT columns are hidden.
            if (!Program.PDVObveznik)
                dataGridView2.Columns["PDV"].Visible = dataGridView2.Columns["ProcenatPDV"].Visible = false;
            bindingNavigator1.BindingSource = PovezivanjeIzlaznihFaktura;

            KupacComboBox.DataSource = PovezivanjeTabelePoslovnihPartnera;
            KupacComboBox.DisplayMember = "NazivKupca";
            Dizajn.PoveziZaglavlje(PovezivanjeIzlaznihFaktura, brojFaktureTextBox, new[] { dateTimeFakture, dateTimePrometa, dateTimeValute },
                new[] { OsnovZaFakturisanjeTextBox, NapomenaOPoreskomOslobadjanjuTextBox, NapomenaGoreTextBox, NapomenaDoleTextBox });
            // Privatno is written through as soon as the box is clicked, and a null value shows as
            // unchecked.
            privatnoCheckBox.DataBindings.Add("Checked", PovezivanjeIzlaznihFaktura, "Privatno", true, DataSourceUpdateMode.OnPropertyChanged, false);

            // User rights; RasknjiziIliOtkljucaj lets only a value of 1 unlock a posted invoice.
            Prava = new Privilegije(Program.ConnectionString, Program.Korisnik).IscitajPrava();
            pozicija = new PozicioniranjeProzora(Program.ImeRadnogPrograma, Name);
            // Restores the saved window state; FormClosing stores it again.
            pozicija.ProcitajStanjeProzora(this);
            Levo_podaci_korisnika_je_vlasnik = Funkcije.Namesti_levo_podaci_korisnika_da_li_je_vlasnik();
            Text = kalkulisani_naslov;
            // Several invoices can be chosen only while linking advances.
            dataGridView1.MultiSelect = povezivanjeSaAvansima;
            // The grid's context menu and the Servis submenu are usable while linking, or when
            // Moze_povezivanje_sa_avansima allows it.
            contextMenuStrip2.Enabled = povezivanjeSaAvansnimRacunomToolStripMenuItem.Enabled = povezivanjeSaAvansima || Moze_povezivanje_sa_avansima;
            if (Program.PDVObveznik == false)
                dataGridView2.Columns["PDV"].Visible = false;

            // The handlers are attached only now, after every binding is set up, so binding the
            // grids and boxes neither fires refreshes nor marks the invoice changed.
            PovezivanjeIzlaznihFaktura.PositionChanged += new EventHandler(PovezivanjeIzlaznihFaktura_PositionChanged);
            PovezivanjeTabelePoslovnihPartnera.PositionChanged += new EventHandler(PovezivanjeTabelePoslovnihPartnera_PositionChanged);
            TabelaIzlaznihFaktura.ColumnChanged += new DataColumnChangeEventHandler(TabelaIzlaznihFaktura_ColumnChanged);
            // From here on, edits count as the user's.
            ucitavanje = false;
            // An invoice named in the constructor is sought; otherwise the current one is shown
            // with its lines.
            if (TrebaPronaciOdredjenuKalkulaciju)
                PronadjiOdredjenuKalkulaciju(IDKalkulacije, IDRobe);
            else
                OsvezavanjePrikaza();
            Cursor = Cursors.Default;
        }

        private void Faktura_Shown(object sender, EventArgs e)
        {
            // The booking date is a program-wide setting, shown once the window is visible.
            statusBarDatum.Text = "Datum knjiženja: " + Program.DatumKnjizenja.ToString("dd.MM.yyyy");
            // Direct printing waits for Shown, after Load has loaded the invoice and its lines.
            if (direktnaStampa)
                Stampaj();
        }

        private void Faktura_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A false UslovOSnimanju keeps the form open. The window state is stored only when the
            // form really closes.
            e.Cancel = !UslovOSnimanju();
            if (!e.Cancel && pozicija != null)
                pozicija.SnimiStanjeProzora(this);
        }

        /// <summary>
        /// Reloads the current invoice's lines and links, its customer, totals, advances and lock.
        /// </summary>
        public void OsvezavanjePrikaza()
        {
            // Before Load has created the tables there is nothing to refresh.
            if (TabelaIzlaznihFaktura == null)
                return;
            // Keeps the fills and the partner move below away from the handlers. Otherwise the
            // partner's PositionChanged would write the customer into the invoice and mark it
            // changed.
            ucitavanje = true;
            try
            {
                // Advance links and their negated lines are reloaded for all invoices, not only
                // the current one.
                TabelaVezaAvansa.Clear();
                AdapterTabeleVezaAvansa.Fill(TabelaVezaAvansa);
                TabelaStornoStavkiAvansa.Clear();
                AdapterTabeleStornoStavkiAvansa.Fill(TabelaStornoStavkiAvansa);
                // Lines of the previously shown invoice are dropped before the current invoice's
                // lines are read.
                TabelaStavkiIzlaznihFaktura.Clear();
                AdapterStavkiIzlaznihFaktura.SelectCommand.CommandText = stavkeAdapterCommand + IDZaglavlje;
                AdapterStavkiIzlaznihFaktura.Fill(TabelaStavkiIzlaznihFaktura);
                // Makes the freshly read lines count as unchanged, so GetChanges reflects only
                // later edits.
                TabelaStavkiIzlaznihFaktura.AcceptChanges();
                if (PovezivanjeIzlaznihFaktura.Current != null)
                {
                    // The customer box follows the invoice's partner. A partner missing from the
                    // list makes Find return -1 and leaves the box where it was.
                    int partner = PovezivanjeTabelePoslovnihPartnera.Find("idPoslovniPartner", ((DataRowView)PovezivanjeIzlaznihFaktura.Current)["idPoslovniPartner"]);
                    if (partner >= 0)
                        PovezivanjeTabelePoslovnihPartnera.Position = partner;
                    // The stored turnover type becomes the form's idTipPrometa; 1 is passed for a
                    // value that cannot be read.
                    idTipPrometa = Program.BezbedanInt32(((DataRowView)PovezivanjeIzlaznihFaktura.Current)["idTipPrometa"], 1);
                }
            }
            finally
            {
                // Resets the flag even if a fill throws; otherwise every later edit would be
                // ignored.
                ucitavanje = false;
            }
            IzracunajSume();
            // With no invoice the form behaves as locked; otherwise a true Status means posted and
            // locked.
            bool zakljucana = PovezivanjeIzlaznihFaktura.Current == null || Program.BezbedanBool(((DataRowView)PovezivanjeIzlaznihFaktura.Current)["Status"]);
            // Input is also closed while linking advances, where the list only serves to choose
            // invoices.
            PodesiUnos(!zakljucana && !povezivanjeSaAvansima);
            toolStripButtonRasknjizi.Text = zakljucana ? Program.TextZaOtkljucavanje : Program.TextZaRasknjizavanje;
            // Only the header table is checked here. Line edits reach the unsaved state through
            // TabelaIzlaznihFaktura_ColumnChanged, which enables Save by hand.
            bool sacuvana = TabelaIzlaznihFaktura.GetChanges() == null;
            toolStripButtonSnimi.Enabled = snimiIzmeneCtrlSToolStripMenuItem.Enabled = !sacuvana;
            // Printing is offered only for a current invoice with nothing pending in the header
            // table.
            toolStripButtonStampa.Enabled = stampaCtrlPToolStripMenuItem.Enabled = sacuvana && PovezivanjeIzlaznihFaktura.Current != null;
            toolStripButtonRasknjizi.Enabled = rasknjiziOtkljucajToolStripMenuItem.Enabled = PovezivanjeIzlaznihFaktura.Current != null && !povezivanjeSaAvansima;
            unosNoveFaktureInsertToolStripMenuItem.Enabled = toolStripButtonNovaF.Enabled = !povezivanjeSaAvansima;
        }

        /// <summary>
        /// Columns the user may edit in the lines grid while input is allowed.
        /// </summary>
        private static readonly string[] UnosneKolone = { "idRoba", "Kolicina", "ProdajnaCena", "CenaSaRabatom" };

        private void PodesiUnos(bool dozvoljen)
        {
            Dizajn.PodesiUnos(dozvoljen, dataGridView2, UnosneKolone, panelZaglavlje, toolStripComboBox1,
                unosNoveStavkeToolStripMenuItem, toolStripButtonNovaSt, rabatToolStripMenuItem, toolStripButton8);
        }

        /// <summary>
        /// The totals of the current invoice in the status bar; with advances tied to it, their
        /// recap and what is left to pay.
        /// </summary>
        private void IzracunajSume()
        {
            // Three sums over the lines: list price times quantity, discounted value, and VAT.
            decimal bezRabata = 0, vrednost = 0, pdv = 0;
            // Select() with no arguments returns current rows only, so lines deleted but not yet
            // saved do not count.
            foreach (DataRow stavka in TabelaStavkiIzlaznihFaktura.Select())
            {
                bezRabata += Program.BezbedanDecimal(stavka["Kolicina"]) * Program.BezbedanDecimal(stavka["ProdajnaCena"]);
                vrednost += Program.BezbedanDecimal(stavka["Vrednost"]);
                pdv += Program.BezbedanDecimal(stavka["VrednostPDV"]);
            }
            // IznosFakture, the amount with VAT, is what SnimiFakturu stores in SaRabatom.
            IznosFakture = vrednost + pdv;
            statusBarIznosFakture.Text = string.Format("Bez rabata: {0:N2}", bezRabata);
            sumaSaRabatom.Text = string.Format("Sa rabatom: {0:N2}", vrednost);
            sumaPDV.Text = string.Format("PDV: {0:N2}", pdv);
            sumaSaPDV.Text = string.Format("Ukupno: {0:N2}", vrednost + pdv);
            // SUM over no matching rows gives DBNull, so the advance box appears only when some
            // advance line is linked to this invoice.
            object avansOsnovica = TabelaStornoStavkiAvansa.Compute("SUM(Osnovica)", "idZaglavlje = " + IDZaglavlje);
            groupBox4.Visible = avansOsnovica is decimal;
            if (!groupBox4.Visible)
                return;
            decimal avansPDV = Program.BezbedanDecimal(TabelaStornoStavkiAvansa.Compute("SUM(PDV)", "idZaglavlje = " + IDZaglavlje));
            listView1.Items.Clear();
            // Advance amounts are negative, so adding them subtracts. Value 1000, VAT 200, advance
            // base -500 and advance VAT -100 leave 500 without VAT and 600 with VAT to pay.
            foreach (object[] red in new[] { new object[] { "Ukupno bez PDV-a", vrednost }, new object[] { "PDV", pdv }, new object[] { "Ukupno sa PDV-om", vrednost + pdv },
                new object[] { "Avansi bez PDV-a", avansOsnovica }, new object[] { "PDV iz avansa", avansPDV }, new object[] { "Za uplatu bez PDV-a", vrednost + (decimal)avansOsnovica },
                new object[] { "Za uplatu sa PDV-om", vrednost + pdv + (decimal)avansOsnovica + avansPDV } })
                listView1.Items.Add(new ListViewItem(new[] { (string)red[0], ((decimal)red[1]).ToString("N2") }));
        }

        private void PovezivanjeIzlaznihFaktura_PositionChanged(object sender, EventArgs e)
        {
            // Moving to another invoice reloads its lines, except while code moves the position.
            if (!ucitavanje)
                OsvezavanjePrikaza();
        }

        /// <summary>
        /// A customer picked in the customer box becomes the invoice's customer.
        /// </summary>
        private void PovezivanjeTabelePoslovnihPartnera_PositionChanged(object sender, EventArgs e)
        {
            // Skipped during loads, so showing an invoice's partner does not rewrite its customer.
            if (!ucitavanje)
                Dizajn.PreuzmiPartnera(PovezivanjeIzlaznihFaktura, PovezivanjeTabelePoslovnihPartnera, "Kupac", "NazivKupca");
        }

        private void TabelaIzlaznihFaktura_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Also called directly with nulls after line edits, to enable Save and block Print.
            if (ucitavanje)
                return;
            toolStripButtonSnimi.Enabled = snimiIzmeneCtrlSToolStripMenuItem.Enabled = true;
            // Printing stays off until the changes are saved.
            toolStripButtonStampa.Enabled = stampaCtrlPToolStripMenuItem.Enabled = false;
        }

        private void toolStripComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Writes the chosen type into the current invoice only when it differs, so merely
            // showing an invoice does not mark it changed.
            if (!ucitavanje && PovezivanjeIzlaznihFaktura != null && PovezivanjeIzlaznihFaktura.Current != null
                && Program.BezbedanInt32(((DataRowView)PovezivanjeIzlaznihFaktura.Current)["idTipPrometa"]) != idTipPrometa)
                ((DataRowView)PovezivanjeIzlaznihFaktura.Current)["idTipPrometa"] = idTipPrometa;
        }

        private void dataGridView1_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Leaving an invoice row is refused until its pending changes are resolved. The next
            // row's refresh clears the lines table and would otherwise drop them.
            if (!ucitavanje && !UslovOSnimanju())
                e.Cancel = true;
        }

        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Applies only to bound rows: posted invoices get one color, open ones another.
            if (e.RowIndex >= 0 && e.RowIndex < PovezivanjeIzlaznihFaktura.Count)
                e.CellStyle.BackColor = Program.BezbedanBool(((DataRowView)PovezivanjeIzlaznihFaktura[e.RowIndex])["Status"])
                    ? Program.BojaZakljucanihFaktura : Program.BojaOtkljucanihFaktura;
        }

        private void dataGridView2_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The number shown is the grid position plus one, recomputed on every paint, so it
            // follows sorting and deletion. The grid's new row stays blank.
            if (e.ColumnIndex == RedniBroj.Index && e.RowIndex >= 0 && !dataGridView2.Rows[e.RowIndex].IsNewRow)
                e.Value = e.RowIndex + 1;
        }

        /// <summary>
        /// A goods code fills in the goods' name, unit, VAT rate and price; a changed quantity or
        /// price computes the line's value and VAT.
        /// </summary>
        private void dataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores changes made while loading, as well as rows not yet bound to a DataRowView.
            if (ucitavanje || e.RowIndex < 0 || !(dataGridView2.Rows[e.RowIndex].DataBoundItem is DataRowView))
                return;
            DataRowView stavka = (DataRowView)dataGridView2.Rows[e.RowIndex].DataBoundItem;
            string kolona = dataGridView2.Columns[e.ColumnIndex].Name;
            // A goods code fills the line from the goods. A new list price also becomes the
            // discounted price, dropping an earlier discount. Columns other than quantity and the
            // prices end here.
            if (kolona == "idRoba")
                PronadjiRobu(dataGridView2.Rows[e.RowIndex], stavka);
            else if (kolona == "ProdajnaCena")
                stavka["CenaSaRabatom"] = stavka["ProdajnaCena"];
            else if (kolona != "Kolicina" && kolona != "CenaSaRabatom" && kolona != "ProdajnaCena")
                return;
            // Any handled column recomputes the line, marks the invoice changed and refreshes the
            // totals.
            IzracunajStavku(stavka);
            TabelaIzlaznihFaktura_ColumnChanged(null, null);
            IzracunajSume();
        }

        private static void IzracunajStavku(DataRowView stavka)
        {
            // The value is discounted price times quantity, rounded to two places; VAT is that
            // value times the Procenat rate. For example, 90 × 3 = 270.00, and at a rate of 20 the
            // VAT is 54.00.
            decimal vrednost = Math.Round(Program.BezbedanDecimal(stavka["CenaSaRabatom"]) * Program.BezbedanDecimal(stavka["Kolicina"]), 2);
            // The value without VAT is stored twice, as Vrednost and as ProdajnaVrednostBezPDV.
            stavka["Vrednost"] = stavka["ProdajnaVrednostBezPDV"] = vrednost;
            stavka["VrednostPDV"] = Math.Round(vrednost * Program.BezbedanDecimal(stavka["Procenat"]) / 100, 2);
        }

        private void PronadjiRobu(DataGridViewRow red, DataRowView stavka)
        {
            // Null when the code matches no goods. The line then keeps what it had, and the caller
            // still recomputes it.
            DataRow roba = Dizajn.PronadjiRobu(red, SifraMagacinaZaPrikaz, ProcenatUZavisnostiPDVObveznistva);
            if (roba == null)
                return;
            // Copies the goods' code, name, old code, unit, VAT rate, service flag and list price.
            foreach (string kolona in new[] { "idRoba", "NazivRobe", "StaraSifra", "JedinicaMere", "Procenat", "Usluga", "ProdajnaCena" })
                stavka[kolona] = roba[kolona];
            // A freshly picked item starts without a discount.
            stavka["CenaSaRabatom"] = stavka["ProdajnaCena"];
        }

        private void dataGridView2_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Dizajn.IzaberiRobu(dataGridView2, e, SifraMagacinaZaPrikaz);
        }

        private void UkloniPrazneStavke()
        {
            Dizajn.UkloniPrazneStavke(TabelaStavkiIzlaznihFaktura);
        }

        private bool UslovOSnimanju()
        {
            // With no tables yet (before Load) there is nothing to save. Otherwise
            // Dizajn.UslovOSnimanju decides, with SnimiFakturu given as the way to save.
            return TabelaIzlaznihFaktura == null || Dizajn.UslovOSnimanju(panelZaglavlje, dataGridView2, PovezivanjeIzlaznihFaktura, TabelaIzlaznihFaktura, TabelaStavkiIzlaznihFaktura, SnimiFakturu);
        }

        /// <summary>
        /// A new invoice with the next number, dated the booking date, for partner 4 (no customer
        /// yet; the daily takings where the list names it).
        /// </summary>
        private void NovaFaktura()
        {
            // Pending changes of the current invoice are settled first.
            if (!UslovOSnimanju())
                return;
            int redniBroj;
            DataRow faktura = TabelaIzlaznihFaktura.NewRow();
            // The next number comes from the database for this document kind and warehouse, with
            // the typed number passed along. redniBroj feeds the sort column.
            faktura["BrojKalkulacijeFakture"] = FunkcijeBaze.NoviBrojFakture(Program.ConnectionString, OZNAKA_U_ZAGLAVLJU, brojFaktureTextBox.Text, false, SifraMagacinaZaPrikaz, out redniBroj);
            faktura["BrojZaSortiranje"] = redniBroj;
            // 0 until the invoice is stored (IDZaglavlje reads it as "none").
            faktura["idZaglavlje"] = 0u;
            faktura["idPoslovniPartner"] = 4u;
            DataRow[] bezKupca = TabelaPoslovnihPartnera.Select("idPoslovniPartner = 4");
            // Kupac is left empty when partner 4 is not among the shown partners, and SnimiFakturu
            // then refuses to save until a customer is picked.
            faktura["Kupac"] = bezKupca.Length > 0 ? bezKupca[0]["NazivKupca"] : string.Empty;
            // All four dates start at the booking date.
            faktura["DatumDokumenta"] = faktura["DatumKnjizenja"] = faktura["DatumPrometaDobara"] = faktura["DatumValute"] = Program.DatumKnjizenja;
            faktura["BrojDokumenta"] = faktura["OsnovZaFakturisanje"] = faktura["NapomenaDole"] = faktura["NapomenaGore"] = faktura["NapomenaPDV"] = string.Empty;
            faktura["Iznos"] = faktura["SaRabatom"] = 0.00M;
            faktura["Status"] = faktura["Privatno"] = false;
            faktura["idMagacin"] = SifraMagacinaZaPrikaz;
            faktura["idTipPrometa"] = idTipPrometa;
            // Adding the row and moving to it would each trigger a refresh. The flag suppresses
            // both, so the single refresh below runs with the new row current.
            ucitavanje = true;
            TabelaIzlaznihFaktura.Rows.Add(faktura);
            // The new row is found through its DataRow in the view, whose sort may place it
            // anywhere.
            PovezivanjeIzlaznihFaktura.Position = PovezivanjeIzlaznihFaktura.IndexOf(PovezivanjeIzlaznihFaktura.List.Cast<DataRowView>().First(red => red.Row == faktura));
            ucitavanje = false;
            OsvezavanjePrikaza();
            // Focus goes to the customer box, since a customer must be chosen before saving.
            KupacComboBox.Select();
        }

        /// <summary>
        /// Saves the invoice and its lines in one transaction and recomputes the stock. An invoice
        /// without a customer, or lines with errors, are refused.
        /// </summary>
        private bool SnimiFakturu()
        {
            // Header fields and the lines grid push their pending edits into the rows; an empty
            // new row in the grid is cancelled rather than committed.
            Dizajn.UpisiPolja(panelZaglavlje);
            if (dataGridView2.CurrentRow != null && dataGridView2.CurrentRow.IsNewRow)
                dataGridView2.CancelEdit();
            else
                dataGridView2.EndEdit();
            PovezivanjeStavkiIzlaznihFaktura.EndEdit();
            PovezivanjeIzlaznihFaktura.EndEdit();
            // No current invoice means nothing to save, which counts as success for closing and
            // for row changes.
            if (PovezivanjeIzlaznihFaktura.Current == null)
                return true;
            DataRowView faktura = (DataRowView)PovezivanjeIzlaznihFaktura.Current;
            // A blank customer name refuses the save.
            if (Program.BezbedanString(faktura["Kupac"]).Trim().Length == 0)
            {
                MessageBox.Show("Izaberite kupca!", "Greška", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (Dizajn.ImaGresaka(dataGridView2))
                return false;
            // Empty lines are removed and the totals recomputed before the header totals are
            // taken.
            UkloniPrazneStavke();
            IzracunajSume();
            // Iznos gets the sum of line values without VAT, and SaRabatom the amount with VAT;
            // each is assigned only when it differs. Lines worth 270.00 with VAT 54.00 give 270.00
            // and 324.00.
            decimal vrednost = Program.BezbedanDecimal(TabelaStavkiIzlaznihFaktura.Compute("SUM(Vrednost)", string.Empty));
            if (Program.BezbedanDecimal(faktura["Iznos"]) != vrednost)
                faktura["Iznos"] = vrednost;
            if (Program.BezbedanDecimal(faktura["SaRabatom"]) != IznosFakture)
                faktura["SaRabatom"] = IznosFakture;
            faktura.EndEdit();
            // Header, lines and the stock recalculation of this warehouse all go through
            // Dizajn.SnimiDokument. The view is reloaded only on success.
            bool snimljeno = Dizajn.SnimiDokument(conn, AdapterIzlaznihFaktura, faktura.Row, AdapterStavkiIzlaznihFaktura, TabelaStavkiIzlaznihFaktura,
                Program.kolicinaNaZalihamaUpdate(SifraMagacinaZaPrikaz));
            if (snimljeno)
                OsvezavanjePrikaza();
            return snimljeno;
        }

        /// <summary>
        /// Deletes the current line (from the lines' grid) or, with no lines left, the invoice.
        /// A posted invoice is not deleted.
        /// </summary>
        private void Obrisi()
        {
            if (PovezivanjeIzlaznihFaktura.Current == null)
                return;
            // Posted invoices can be neither edited nor deleted.
            if (Program.BezbedanBool(((DataRowView)PovezivanjeIzlaznihFaktura.Current)["Status"]))
            {
                MessageBox.Show("Rasknjižena faktura se ne može brisati.", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            // Nothing happens without a Yes in the confirmation dialog.
            using (DeleteDialog brisanje = new DeleteDialog())
                if (brisanje.ShowDialog() != DialogResult.Yes)
                    return;
            // With focus in the lines grid, only the current line is removed, and only from the
            // table. The removal reaches the database on the next save.
            if (Dizajn.UGridu(dataGridView2))
            {
                if (PovezivanjeStavkiIzlaznihFaktura.Current != null && dataGridView2.CurrentRow != null && !dataGridView2.CurrentRow.IsNewRow)
                {
                    dataGridView2.EndEdit();
                    PovezivanjeStavkiIzlaznihFaktura.RemoveCurrent();
                    TabelaIzlaznihFaktura_ColumnChanged(null, null);
                    IzracunajSume();
                }
                // Returns either way, so deleting a line never falls through to deleting the
                // header.
                return;
            }
            // A header that still has lines, counted without deleted ones, is kept until those
            // lines are gone.
            if (TabelaStavkiIzlaznihFaktura.Select().Length > 0)
            {
                MessageBox.Show("Prvo obrišite stavke fakture!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DataRow zaglavlje = ((DataRowView)PovezivanjeIzlaznihFaktura.Current).Row;
            // Deleting moves the list position, so the flag holds the refresh until the row is
            // settled.
            ucitavanje = true;
            try
            {
                zaglavlje.Delete();
                // The header is deleted in the database at once, not on the next save.
                AdapterIzlaznihFaktura.Update(new[] { zaglavlje });
            }
            catch (Exception ex)
            {
                ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                MessageBox.Show("Ne mogu obrisati fakturu", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                // On failure the row comes back as it was.
                zaglavlje.RejectChanges();
            }
            finally
            {
                ucitavanje = false;
            }
            OsvezavanjePrikaza();
        }

        /// <summary>
        /// Posts the saved invoice (its goods leave the stock), or unlocks a posted one for a user
        /// with full rights who types his name and password again.
        /// </summary>
        private void RasknjiziIliOtkljucaj()
        {
            if (PovezivanjeIzlaznihFaktura.Current == null)
                return;
            DataRowView faktura = (DataRowView)PovezivanjeIzlaznihFaktura.Current;
            bool rasknjizena = Program.BezbedanBool(faktura["Status"]);
            // Unlocking a posted invoice needs full rights, plus the user's name and password
            // typed again and compared with those of the logged-in user.
            if (rasknjizena)
            {
                bool dozvoljeno = false;
                if (Prava == 1)
                    using (ZakljucavanjeFakturaProvera provera = new ZakljucavanjeFakturaProvera(Program.Korisnik))
                        dozvoljeno = provera.ShowDialog() == DialogResult.OK && provera.KorisnikTextBox.Text == Program.Korisnik && provera.SifraTextBox.Text == Program.Sifra;
                if (!dozvoljeno)
                {
                    MessageBox.Show("Fakturu može otključati samo korisnik sa svim pravima, uz svoju šifru.", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
            }
            else if (!UslovOSnimanju() || TabelaIzlaznihFaktura.GetChanges() != null || TabelaStavkiIzlaznihFaktura.GetChanges() != null)
                return;
            // A still-open invoice is posted only when saving is settled and no header or line
            // change is pending. Status then flips, and SnimiFakturu stores it together with the
            // stock recalculation.
            faktura["Status"] = !rasknjizena;
            if (!SnimiFakturu())
                TabelaIzlaznihFaktura.RejectChanges();
            OsvezavanjePrikaza();
        }

        /// <summary>
        /// The discount in percent on the selected lines' prices.
        /// </summary>
        private void Rabat()
        {
            // Nothing is done while the goods-code column is read-only; the same check guards
            // adding a line.
            if (idRoba.ReadOnly)
                return;
            // Ends the cell edit first, so a typed value is in the row before prices are read.
            dataGridView2.EndEdit();
            using (Unos_vrednosti unos = new Unos_vrednosti())
            {
                unos.Naslov_forme = "Rabat (%)";
                if (unos.ShowDialog() != DialogResult.OK)
                    return;
                List<int> redovi = new List<int>();
                // Turns the selected cells into distinct rows and leaves out the grid's new row.
                foreach (DataGridViewCell celija in dataGridView2.SelectedCells)
                    if (!redovi.Contains(celija.RowIndex) && !dataGridView2.Rows[celija.RowIndex].IsNewRow)
                        redovi.Add(celija.RowIndex);
                foreach (int red in redovi)
                {
                    DataRowView stavka = (DataRowView)dataGridView2.Rows[red].DataBoundItem;
                    // The discounted price is the list price times (100 − percent)/100, rounded. A
                    // price of 200 at 15% gives 170.00, and the line is then recomputed.
                    stavka["CenaSaRabatom"] = Math.Round(Program.BezbedanDecimal(stavka["ProdajnaCena"]) * (100.00M - unos.numericUpDown1.Value) / 100.00M, 2);
                    IzracunajStavku(stavka);
                }
            }
            // Commits the line edits, marks the invoice changed and refreshes the totals.
            PovezivanjeStavkiIzlaznihFaktura.EndEdit();
            TabelaIzlaznihFaktura_ColumnChanged(null, null);
            IzracunajSume();
        }

        /// <summary>
        /// The invoice layout (with or without discount, for a VAT payer or not).
        /// </summary>
        protected virtual ReportDocument Dokument_stampe(bool saRabatom)
        {
            // Derived windows can supply another layout.
            return StampaDokumenta.Faktura(saRabatom);
        }

        /// <summary>
        /// Prints the saved invoice to the preview (the user's own layout of the same name when
        /// there is one).
        /// </summary>
        private void Stampaj()
        {
            // Only a current invoice with no pending header or line changes is printed.
            if (PovezivanjeIzlaznihFaktura.Current == null || TabelaIzlaznihFaktura.GetChanges() != null || TabelaStavkiIzlaznihFaktura.GetChanges() != null)
                return;
            // Any discount on the lines selects the layout with a discount column.
            bool saRabatom = Program.BezbedanDecimal(TabelaStavkiIzlaznihFaktura.Compute("SUM(UkupnoRabata)", string.Empty)) != 0;
            // Advance lines are negative, so the sign is turned: linked advances of -600 in all
            // print as 600. The amount to pay is then base plus VAT minus that sum, and konacni
            // marks an invoice with advances.
            decimal avans = -Program.BezbedanDecimal(TabelaStornoStavkiAvansa.Compute("SUM(Ukupno)", "idZaglavlje = " + IDZaglavlje));
            // Lines are passed in idStavke order.
            StampaDokumenta.StampajFakturu(Dokument_stampe(saRabatom), dataSetCRStampe, TabelaStavkiIzlaznihFaktura.Select(string.Empty, "idStavke"),
                (DataRowView)PovezivanjeIzlaznihFaktura.Current, (DataRowView)PovezivanjeTabelePoslovnihPartnera.Current, (osnovica, pdv) => new Dictionary<string, object> {
                { "brojDokumenta", "FAKTURA" }, { "vrstaPrometa", toolStripComboBox1.Text }, { "Visa_stopa", Visa_stopa }, { "Niza_stopa", Niza_stopa },
                { "ZaUplatuOsnovica", osnovica }, { "ZaUplatuPDV", pdv }, { "ZaUplatuUkupno", osnovica + pdv - avans }, { "Avans", avans }, { "konacni", avans != 0 } },
                Levo_podaci_korisnika_je_vlasnik, "Štampa fakture");
        }

        /// <summary>
        /// Receipts are issued as they are: no copies and no turnover type to choose.
        /// </summary>
        protected void podesi_za_fiskalne_racune()
        {
            Kopiranje_vidljivo = false;
            tipPrometaToolStripMenuItem.Visible = false;
        }

        /// <summary>
        /// The chosen invoices with an amount left to pay can be linked with advances, and those
        /// already linked can be unlinked.
        /// </summary>
        protected virtual void contextMenuStrip2_Opening(object sender, CancelEventArgs e)
        {
            // Linking is offered when DaLiJeZaPovezivanje holds; unlinking is offered when
            // invoices are selected and linked advances exist for them.
            poveziSaAvansom.Enabled = DaLiJeZaPovezivanje;
            brisiPovezanostSaAvansom.Enabled = dataGridView1.SelectedCells.Count > 0 && KomplementarniIzabraniIDZaglavljeString.Length > 0;
            // A disabled menu is not shown at all.
            e.Cancel = !contextMenuStrip2.Enabled;
        }

        private void povezivanjeSaAvansnimRacunomToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Reuses the context menu's checks with a throwaway event argument, then copies the
            // results onto the Servis items.
            CancelEventArgs otvaranje = new CancelEventArgs();
            contextMenuStrip2_Opening(sender, otvaranje);
            poveziSaAvansomToolStripMenuItem.Enabled = poveziSaAvansom.Enabled;
            brisiPovezanostSaAvansomToolStripMenuItem.Enabled = brisiPovezanostSaAvansom.Enabled;
        }

        /// <summary>
        /// Opened from an advance, the chosen invoices go back to it (IzabraniDokumenti). Else the
        /// customer's received advances are opened, to link the chosen ones with these invoices.
        /// </summary>
        private void poveziSaAvansom_Click(object sender, EventArgs e)
        {
            // When called from an advance, the OK result closes the window, and the caller reads
            // the chosen invoices.
            if (pozvanIzAvansa)
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            // AvansiKupca may return null; using tolerates null, and the dialog is then skipped.
            using (Avansi.Primljeni avansi = AvansiKupca(null))
                if (avansi != null)
                    avansi.ShowDialog(this);
            // Links may have changed, so advances and totals are reloaded.
            OsvezavanjePrikaza();
        }

        /// <summary>
        /// Opened from an advance, the caller removes the links of the chosen invoices. Else the
        /// advances linked with them are opened, and the links of those chosen there removed.
        /// </summary>
        private void brisiPovezanostSaAvansom_Click(object sender, EventArgs e)
        {
            if (pozvanIzAvansa)
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            // Only advances already linked to the chosen invoices are offered. After OK, each
            // chosen invoice's link row is deleted and the advance lines get idZaglavlje2 = 0,
            // which drops them from the negated lines on the next refresh.
            using (Avansi.Primljeni avansi = AvansiKupca(KomplementarniIzabraniIDZaglavljeString))
                if (avansi != null && avansi.ShowDialog(this) == DialogResult.OK)
                    foreach (uint id in IzabraniIDZaglavlje)
                        avansi.PovezaniAvansi("DELETE FROM vezaavansa WHERE idZaglavlje1 = ?idAvansa AND idZaglavlje2 = ?idKonacnog; UPDATE stavkeavansa SET idZaglavlje2 = 0 WHERE idZaglavlje = ?idAvansa AND idZaglavlje2 = ?idKonacnog", id);
            OsvezavanjePrikaza();
        }

        /// <summary>
        /// The received advances of the current invoice's customer for linking with the chosen
        /// invoices (with povezaniAvansi, the advances linked with them), once the invoice is
        /// saved; null when it is not.
        /// </summary>
        private Avansi.Primljeni AvansiKupca(string povezaniAvansi)
        {
            // Pending changes must be settled and an invoice must be current before advances are
            // opened.
            if (!UslovOSnimanju() || PovezivanjeIzlaznihFaktura.Current == null)
                return null;
            DataRowView faktura = (DataRowView)PovezivanjeIzlaznihFaktura.Current;
            // The current invoice's customer and document date select the advances;
            // IzabraniIDZaglavlje passes the chosen invoices.
            return new Avansi.Primljeni(false, Program.BezbedanUInt32(faktura["idPoslovniPartner"]), Program.BezbedanDateTime(faktura["DatumDokumenta"]), IzabraniIDZaglavlje, povezaniAvansi);
        }

        private void poveziSaAvansomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Delegates to the context-menu item, so both entries run the same code.
            poveziSaAvansom.PerformClick();
        }

        private void brisiPovezanostSaAvansomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            brisiPovezanostSaAvansom.PerformClick();
        }

        private void unosNoveFaktureInsertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NovaFaktura();
        }

        private void unosNoveStavkeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // No new line without an invoice, or while the goods-code column is read-only.
            if (PovezivanjeIzlaznihFaktura.Current == null || idRoba.ReadOnly)
                return;
            Dizajn.NovaStavka(dataGridView2, TabelaStavkiIzlaznihFaktura, IDZaglavlje);
        }

        private void snimiIzmeneCtrlSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SnimiFakturu();
        }

        private void brisanjeDeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Obrisi();
        }

        private void rasknjiziOtkljucajToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RasknjiziIliOtkljucaj();
        }

        private void rabatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Rabat();
        }

        private void stampaCtrlPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Stampaj();
        }

        private void zatvoriToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void osveziPrikazF5ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A full reload needs pending changes settled first.
            if (!UslovOSnimanju())
                return;
            // Clearing and filling the header table moves the position. The flag holds the refresh
            // until both tables are back.
            ucitavanje = true;
            TabelaIzlaznihFaktura.Clear();
            AdapterIzlaznihFaktura.Fill(TabelaIzlaznihFaktura);
            TabelaPoslovnihPartnera.Clear();
            AdapterTabelePoslovnihPartnera.Fill(TabelaPoslovnihPartnera);
            ucitavanje = false;
            OsvezavanjePrikaza();
        }

        private void toolStripButtonSakrij_Click(object sender, EventArgs e)
        {
            // Collapses or restores the invoice list, and the button text follows.
            splitContainer1.Panel1Collapsed = !splitContainer1.Panel1Collapsed;
            toolStripButtonSakrij.Text = splitContainer1.Panel1Collapsed ? "Prikaži" : "Sakrij";
        }

        private void prikaziGlavniToolbarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Checked toggles, and the toolbar's visibility follows it, starting from the
            // designer's checked state.
            toolStrip1.Visible = prikaziGlavniToolbarToolStripMenuItem.Checked = !prikaziGlavniToolbarToolStripMenuItem.Checked;
        }

        private void prikaziNavigacijuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bindingNavigator1.Visible = prikaziNavigacijuToolStripMenuItem.Checked = !prikaziNavigacijuToolStripMenuItem.Checked;
        }

        private void sakrijPrikaziStatusBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            statusStrip1.Visible = sakrijPrikaziStatusBarToolStripMenuItem.Checked = !sakrijPrikaziStatusBarToolStripMenuItem.Checked;
        }
    }
}
